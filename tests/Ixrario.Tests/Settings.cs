/*
 * Runs a delegate in a fresh application domain whose configuration file holds only the given
 * appSettings pairs, so settings-reading code sees exactly those values. The delegate reports back
 * by setting Result, kept as domain data. RunWith reads that data from the other domain before
 * unloading it and deleting the temporary file.
 */
using System;
using System.IO;

namespace Ixrario.Tests
{
    /// <summary>
    /// Runs code in an application domain of its own whose appSettings are only the given pairs.
    /// </summary>
    static class Settings
    {
        internal static string Result
        {
            get { return (string)AppDomain.CurrentDomain.GetData("result"); }
            set { AppDomain.CurrentDomain.SetData("result", value); }
        }

        /// <summary>
        /// pairs alternate key, then value.
        /// </summary>
        internal static string RunWith(CrossAppDomainDelegate action, params string[] pairs)
        {
            string config = Path.GetTempFileName();
            string settings = "";
            for (int i = 0; i < pairs.Length; i += 2)
                settings += "<add key=\"" + pairs[i] + "\" value=\"" + System.Security.SecurityElement.Escape(pairs[i + 1]) + "\" />";
            File.WriteAllText(config, "<configuration><appSettings>" + settings + "</appSettings></configuration>");
            // ApplicationBase is the current base directory so that the new domain can load the
            // test assemblies.
            AppDomain domain = AppDomain.CreateDomain("settings", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                domain.DoCallBack(action);
                return (string)domain.GetData("result");
            }
            finally
            {
                // Runs even when the action throws, so the domain is unloaded and the config file
                // removed.
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }
    }
}
