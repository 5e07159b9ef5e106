/*
 * Checks the remoting client programs end to end by running them as mono processes and comparing
 * their whole output. One test starts the remoting host process itself before the client connects.
 * Another hides the hosted client's config file and runs its Main in process, expecting a
 * RemotingException. A config file moved aside is moved back in finally, so later tests see the
 * folder unchanged.
 */
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting;
using Xunit;

namespace Tests
{
    public class RemotingTests
    {
        static readonly Part Client = new Part("012_HostedClient", "HostedClient.exe");

        [Fact]
        public void HostedClientCallsTheRemotingHost()
        {
            var host = new Part("002_RemotingHost", "RemotingHost.exe");
            using (Process server = host.Start("mono", "RemotingHost.exe"))
            {
                try
                {
                    // Blocks until the host has written its prompt, so the client starts only
                    // after the host is up.
                    Assert.Equal("Press any key to exit...", server.StandardOutput.ReadLine());
                    Assert.Equal("Greetings from the HostedServer component!\n", Client.Exec("HostedClient.exe"));
                }
                finally
                {
                    // The host exits on a line of input; sending it in finally stops the host even
                    // when an assertion failed.
                    server.StandardInput.WriteLine();
                    // The wait is limited to ten seconds, so a stuck host fails the test instead
                    // of hanging the run.
                    Assert.True(server.WaitForExit(10000), "the host did not stop on Enter");
                }
            }
        }

        [Fact]
        public void HostedClientNeedsItsConfigFile()
        {
            string config = Path.Combine(Client.Dir, "HostedClient.exe.config");
            // Renamed rather than deleted so finally can restore it.
            File.Move(config, config + ".away");
            try
            {
                Assert.Throws<RemotingException>(() => Client.Run("HostedClient.HostedClient"));
            }
            finally
            {
                File.Move(config + ".away", config);
            }
        }

        [Fact]
        public void RemotingProxyClientCallsTheServer()
        {
            Assert.Equal("\nServer Response: Greetings from the BasicRemotingServer component!\n",
                new Part("008_RemotingProxyClient", "RemotingProxyClient.exe").Exec("RemotingProxyClient.exe"));
        }

        [Fact]
        public void LeasingDemoSponsorsAnEndlessLease()
        {
            string output = new Part("037_part", "LeasingDemo.exe").Exec("LeasingDemo.exe");
            // "00:00:0" checks the current lease time only to under ten seconds, since it counts
            // down while the program runs.
            Assert.StartsWith("Lease Info\n\n  CurrentLeaseTime: 00:00:0", output);
            Assert.Contains("  InitialLeaseTime: 00:00:00\n   RenewOnCallTime: 00:02:00\nSponsorshipTimeout: 00:02:00\n", output);
            Assert.EndsWith("\nServer Response: Greetings from the BasicRemotingServer component!\n", output);
        }
    }
}
