using lorrevia.com.Bridge.Common;
using Xunit;

namespace lorreviacom.Tests.Bridge
{
    /// <summary>
    /// J13: NTService is followed through the code (Mono's ServiceController and WMI are not
    /// implemented); the name lookups it starts from run here.
    /// </summary>
    public class J13_NTService
    {
        [Theory]
        [InlineData("UCSAgentSRV", "UCS Agent Service")]
        [InlineData("ucsrelaysrv4cu", "UCS Relay Service")]   // the central-unit build of a service
        [InlineData("LB4AgentSRV", "LB4 Agent Service")]
        [InlineData("OtherSRV", null)]
        public void J13_ServiceNameFromProjectName(string inProjectName, string inServiceName)
        {
            Assert.Equal(inServiceName, BRGEnvironments_Service.GetServiceNameFromProjectName(inProjectName));
        }
    }
}
