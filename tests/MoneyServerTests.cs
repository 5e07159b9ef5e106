/*
 * Starts the money server both as a console process and as a service under mono-service. It talks
 * to the server over a raw TCP socket and through the MoneyClient program, and every answer must
 * be one of the three sayings. The console test waits for the server's first line before
 * connecting. The service test instead polls the kernel's TCP table until the listening socket
 * appears, then stops the service through the process id in its lock file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Tests
{
    public class MoneyServerTests
    {
        static readonly string[] Sayings = {
            "A penny saved is too small, make it a buck.",
            "Keep your wooden nickel. It'll be worth something someday.",
            "It's your dime, but you're better off dialing 10-10-XXX." };

        static readonly Part Server = new Part("013_MoneyServer", "MoneyServer.exe");
        static readonly Part Client = new Part("038_part", "MoneyClient.exe");

        /// <summary>
        /// Keeps only the text after the 17-character "Server Response: " prefix.
        /// </summary>
        static string[] Responses(string clientOutput) =>
            Part.Lines(clientOutput).Where(l => l.StartsWith("Server Response: ")).Select(l => l.Substring(17)).ToArray();

        [Fact]
        public void MoneyClientGetsSayingsFromTheConsoleServerThenStopsIt()
        {
            using (Process server = Server.Start("mono", "MoneyServer.exe"))
            {
                // Reading this line blocks until the server has started, so the connect below
                // cannot come too early.
                Assert.Equal("Server is Running...", server.StandardOutput.ReadLine());
                // The ten-second receive timeout stops a silent server from hanging the test.
                using (var client = new TcpClient("localhost", 2010) { ReceiveTimeout = 10000 })
                {
                    byte[] ask = Encoding.ASCII.GetBytes("What is the secret of making money?");
                    client.GetStream().Write(ask, 0, ask.Length);
                    // The server closes the connection after the saying, so the read ends.
                    Assert.Contains(new StreamReader(client.GetStream()).ReadToEnd(), Sayings);
                }
                // The client asks twice, then Q makes it send bye, which is what ends the console
                // server.
                string output = Client.Run("MoneyClient", "1\n1\nQ\n");
                Assert.Equal(2, Responses(output).Length);
                Assert.All(Responses(output), r => Assert.Contains(r, Sayings));
                Assert.True(server.WaitForExit(10000), "the server did not stop on bye");
                // The server prints each question it received (one from the raw socket, two from
                // the client), then the bye.
                Assert.Equal(string.Concat(Enumerable.Repeat("What is the secret of making money?\n", 3)) + "bye\n",
                    server.StandardOutput.ReadToEnd().Replace("\r", ""));
            }
        }

        [Fact]
        public void MoneyClientReportsAServerThatIsNotRunning()
        {
            Assert.Contains("Generic Exception Message: ", Client.Run("MoneyClient", "Q\n"));
        }

        /// <summary>
        /// /proc/net/tcp lists local addresses as hex IP:port with state 0A for a listening socket.
        /// The search therefore matches a socket listening on the port in that pattern, on any
        /// address.
        /// </summary>
        static bool Listening() => File.ReadAllText("/proc/net/tcp").Contains(":07DA 00000000:0000 0A");

        [Fact]
        public void Service1ServesUntilMonoServiceStopsIt()
        {
            string lockFile = Path.Combine(Path.GetTempPath(), "MoneyServerTest.lock");
            // Removing an old lock file lets the wait after the stop tell when this run's service
            // has exited.
            File.Delete(lockFile);
            using (Process start = Server.Start("mono-service", $"-l:{lockFile} -d:{Server.Dir} -n:Service1 MoneyServerService.exe"))
                start.WaitForExit();
            for (int i = 0; i < 100 && !Listening(); i++) Thread.Sleep(100);
            try
            {
                Assert.True(Listening(), "Service1 did not start listening");
                string[] responses = Responses(Client.Run("MoneyClient", "1\nQ\n"));
                Assert.Contains(Assert.Single(responses), Sayings);
                // The client's bye on quitting must leave the service running.
                Assert.True(Listening(), "bye stops only the console server");
            }
            finally
            {
                // The lock file holds the service's process id; SIGTERM makes mono-service stop
                // the service.
                Process.Start("kill", "-TERM " + File.ReadAllText(lockFile).Trim()).WaitForExit();
            }
            // Waits up to ten seconds for the lock file to disappear before checking that the port
            // is closed.
            for (int i = 0; i < 100 && File.Exists(lockFile); i++) Thread.Sleep(100);
            Assert.False(Listening(), "Service1 still listens after its stop");
        }
    }
}
