/*
 * Checks the rules in Account's setters through IAccount. Number and RoleId keep only the
 * magnitude of the value they are given, and the string properties are trimmed. PageSize and
 * Timeout keep positive values.
 */
using Ixrario.Security;
using Xunit;

namespace Ixrario.Tests
{
    public class AccountTests
    {
        [Fact]
        public void SettersApplyTheirRules()
        {
            IAccount member = new Account();
            // -12 is stored as 12, and -3 below as 3.
            member.Number = -12;
            member.RoleId = -3;
            member.NickName = "  nick ";
            member.TrueName = " Li Lei ";
            member.RoleName = "admin  ";
            member.Purview = " 0101 ";
            member.Language = " en ";
            Assert.Equal(12, member.Number);
            Assert.Equal(3, member.RoleId);
            Assert.Equal("nick", member.NickName);
            Assert.Equal("Li Lei", member.TrueName);
            Assert.Equal("admin", member.RoleName);
            Assert.Equal("0101", member.Purview);
            Assert.Equal("en", member.Language);
        }

        [Fact]
        public void PageSizeAndTimeoutFallBackToTheirDefaults()
        {
            Account member = new Account();
            member.PageSize = 50;
            member.Timeout = 600;
            Assert.Equal(50, member.PageSize);
            Assert.Equal(600, member.Timeout);
            // For 0 and -1 the setters fall back to their defaults.
            member.PageSize = 0;
            member.Timeout = -1;
            Assert.Equal(20, member.PageSize);
            // 1440 * 60 = 86400 is the Timeout fallback.
            Assert.Equal(1440 * 60, member.Timeout);
        }
    }
}
