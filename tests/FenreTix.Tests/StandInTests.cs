using FenreTix.Common;
using FenreTix.Wao;
using Xunit;

namespace FenreTix.Tests
{
    public class StandInTests
    {
        [Fact]
        public void ClientPostReachesTheServerStandInAndCommandsReachTheirStandIns()
        {
            StandIns.Reset();
            StandIns.Reply("ClientLogout.page", "return_code=0");

            Assert.Equal((int)ZENLARIO_RET.OK, new UserWao().logout());
            Assert.Contains("\"page\": \"ClientLogout.page\"", StandIns.Requests()[0]);

            Assert.Equal(0, Utility.executeCommand("reg add \"HKEY_LOCAL_MACHINE\\SOFTWARE\\Test\" /v x /f"));
            Assert.Contains("reg add HKEY_LOCAL_MACHINE\\SOFTWARE\\Test /v x /f", StandIns.Commands());
        }
    }
}
