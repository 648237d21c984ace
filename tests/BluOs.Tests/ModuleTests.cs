using System.Net;
using System.Net.Sockets;
using Xunit;

namespace BluOs.Tests
{
    public class ModuleTests
    {
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void UnreachablePlayerGivesErrorMessageAndPulse()
        {
            using (var rig = new ModuleRig("127.0.0.1", FreePort()))
            {
                rig.Processor.SetDigital("INUSE", 0, true);
                rig.WaitFor("ERRORMESSAGE", "Communication Error while receiving data.  Press OK button to retry.");
                ModuleRig.WaitUntil(() => rig.Count("ERROREVENT", "0") > 0, 4000, "ERROREVENT to fall");
                Assert.True(rig.Count("ERROREVENT", "1") > 0);
            }
        }
    }
}
