/*
 * Drives the running web site over HTTP with clients that keep cookies. The tests cover the login
 * error shown to visitors, a full sign-in through the ASP.NET form, a wrong password, the example
 * page that renders every skinned control, and a copy of the site started with the Blue skin.
 * SignIn posts the page's hidden state fields back together with the login fields.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Ixrario.Config;
using Xunit;

namespace Ixrario.Tests
{
    /// <summary>
    /// Runs against the site that `run.sh test` starts on 127.0.0.1:$SITE_PORT.
    /// </summary>
    public class SiteTests
    {
        /// <summary>
        /// Four levels up from the test binaries, where run.sh and the site sources are expected.
        /// </summary>
        static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        /// <summary>
        /// The port comes from SITE_PORT, or 8080 when that is unset.
        /// </summary>
        static readonly string Port = Environment.GetEnvironmentVariable("SITE_PORT") ?? "8080";
        /// <summary>
        /// Prefix of the login control's rendered field names; posted keys must match it exactly to
        /// reach those text boxes.
        /// </summary>
        const string Field = "ctl00$Main$UserLogin$ctl00$";

        static HttpClient Browser()
        {
            // Each client keeps its own cookies, so a sign-in carries over to its later requests
            // but not to other clients.
            return new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
        }

        static string Get(HttpClient browser, string url)
        {
            // .Result blocks on the request, and a non-success status makes it throw.
            return browser.GetStringAsync(url).Result;
        }

        static string SignIn(HttpClient browser, string url, string password)
        {
            string page = Get(browser, url);
            Dictionary<string, string> form = new Dictionary<string, string>();
            // Copies the hidden fields whose names begin with two underscores, such as
            // __VIEWSTATE, so the post passes the page's state checks.
            foreach (Match m in Regex.Matches(page, "name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
                form[m.Groups[1].Value] = m.Groups[2].Value;
            form[Field + "txtName"] = "member";
            form[Field + "txtPassword"] = password;
            // Posting the button's name and value makes ASP.NET raise its click.
            form[Field + "btnSignIn"] = "Sign in";
            HttpResponseMessage answer = browser.PostAsync(url, new FormUrlEncodedContent(form)).Result;
            // The status is OK even for a wrong password, so callers read the outcome from the
            // returned page.
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            return answer.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void VisitorGetsTheLoginError()
        {
            string page = Get(Browser(), "http://127.0.0.1:" + Port + "/Online.aspx");
            Assert.Contains(SR.Portal_Error_Login, page);
            Assert.Contains("name=\"" + Field + "txtPassword\"", page);
        }

        [Fact]
        public void MemberSignsInAndSeesOnline()
        {
            string url = "http://127.0.0.1:" + Port + "/Online.aspx";
            HttpClient browser = Browser();
            // The cookie set by signing in makes the next GET authenticated.
            SignIn(browser, url, "secret");
            string page = Get(browser, url);
            Assert.DoesNotContain(SR.Portal_Error_Login, page);
            // The title is the site name and page name joined by the divider.
            Assert.Matches("<title>\\s*Ixrario - Members online\\s*</title>", page);
            Assert.Contains("<span id=\"ctl00_lblNavigator\">Members online</span>", page);
            Assert.Contains("<span id=\"ctl00_Main_lblNavbar\">Members online</span>", page);
            Assert.Contains("<div class=\"Login\">", page);
            Assert.Contains("<div class=\"ProductClassTree\">Product classes: ExpandDepth 1</div>", page);
            Assert.Contains("<div class=\"AdBanner\">", page);
        }

        [Fact]
        public void WrongPasswordLeavesTheVisitorOut()
        {
            string url = "http://127.0.0.1:" + Port + "/Online.aspx";
            HttpClient browser = Browser();
            Assert.Contains("Wrong name or password.", SignIn(browser, url, "wrong"));
            Assert.Contains(SR.Portal_Error_Login, Get(browser, url));
        }

        [Fact]
        public void ExamplePageRendersEverySkinWithItsValue()
        {
            string page = Get(Browser(), "http://127.0.0.1:" + Port + "/Controls.aspx");
            // ArticleClassTree appears twice, with depths 3 and 4, so each instance must render
            // its own value.
            foreach (string skin in new[] { "AdBanner\">", "ArticleClassTree\">Article classes: ExpandDepth 3", "ArticleDetail\">",
                "ArticleList\">Articles: ClassId 7", "ArticleNew\">New articles: SelectRecordCount 8", "CreateUser\">", "ErrorDetail\">",
                "LeaveMessage\">", "Login\">", "Menu\">", "ProductClassTree\">Product classes: ExpandDepth 2", "ProductDetail\">",
                "ProductList\">Products: ClassId 9", "ProductNew\">New products: SelectRecordCount 6", "ProfileEditor\">", "ResetPassword\">",
                "ArticleClassTree\">Article classes: ExpandDepth 4" })
                Assert.Contains("<div class=\"" + skin, page);
        }

        [Fact]
        public void NonDefaultSkinSetLoadsItsOwnSkins()
        {
            // A unique temporary folder keeps separate runs from colliding.
            string site = Path.Combine(Path.GetTempPath(), "ixrario-skin-" + Guid.NewGuid().ToString("N"));
            Copy(Path.Combine(Root, "002_part/src"), site);
            string config = Path.Combine(site, "web.config");
            // Adding SkinName=Blue at the start of appSettings makes SiteRoot.SkinName return
            // Blue.
            File.WriteAllText(config, File.ReadAllText(config).Replace("<appSettings>", "<appSettings><add key=\"SkinName\" value=\"Blue\" />"));
            Directory.CreateDirectory(Path.Combine(site, "Skins/Blue"));
            // Blue gets only the Logout, AdBanner and ArticleClassTree skins, and the visitor's
            // page must render these instead of the default Login.
            File.WriteAllText(Path.Combine(site, "Skins/Blue/Logout.ascx"), "<%@ Control Language=\"C#\" %><div class=\"Logout\">Blue logout</div>");
            File.WriteAllText(Path.Combine(site, "Skins/Blue/AdBanner.ascx"), "<%@ Control Language=\"C#\" %><div>Blue banner</div>");
            // The skin declares ExpandDepth so that the page's value, 1, renders inside it.
            File.WriteAllText(Path.Combine(site, "Skins/Blue/ArticleClassTree.ascx"),
                "<%@ Control Language=\"C#\" %><script runat=\"server\">public int ExpandDepth { get; set; }</script><div>Blue tree <%= ExpandDepth %></div>");
            // A separate port lets this copy run beside the main site.
            string port = "8090";
            try
            {
                Run("site", site, port);
                string page = Get(Browser(), "http://127.0.0.1:" + port + "/Online.aspx");
                Assert.Contains("Blue logout", page);
                Assert.Contains("Blue tree 1", page);
                Assert.Contains("Blue banner", page);
                Assert.DoesNotContain("<div class=\"Login\">", page);
            }
            finally
            {
                // Stops the copy even when an assertion fails, before its folder is deleted.
                Run("stop", site, port);
                Directory.Delete(site, true);
            }
        }

        static void Copy(string from, string to)
        {
            // Each target path is made by replacing the source prefix.
            foreach (string dir in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
                Directory.CreateDirectory(dir.Replace(from, to));
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
                File.Copy(file, file.Replace(from, to));
        }

        static void Run(string command, string site, string port)
        {
            ProcessStartInfo start = new ProcessStartInfo("bash", Path.Combine(Root, "run.sh") + " " + command) { UseShellExecute = false };
            start.EnvironmentVariables["SITE_ROOT"] = site;
            start.EnvironmentVariables["SITE_PORT"] = port;
            using (Process run = Process.Start(start))
            {
                run.WaitForExit();
                // A nonzero exit from run.sh fails the test.
                Assert.Equal(0, run.ExitCode);
            }
        }
    }
}
