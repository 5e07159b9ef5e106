/*
 * Runs as a Windows service that listens on the loopback address at port 2010 and hands the
 * accepting work to a background thread. Each connection is read once, its text written to the
 * console, answered with one randomly picked quote, then closed. OnStop sets the shared stop flag
 * and stops the listener so that the loop can end.
 */
using System.ServiceProcess;

namespace MoneyServer {
    internal static class Program {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        private static void Main() {
            ServiceBase[] ServicesToRun = new ServiceBase[] { new Service1() };
            ServiceBase.Run(ServicesToRun);
        }
    }

    public partial class Service1 : ServiceBase {
        System.Net.Sockets.TcpListener m_tcpl;
        bool m_stopping;

        public Service1() {
            InitializeComponent();
        }

        protected override void OnStart(string[] args) {
            System.Net.IPAddress addr;

            // Loopback only, so only clients on the same machine can connect.
            var arrIP = new byte[] { 127, 0, 0, 1 };

            addr = new System.Net.IPAddress(arrIP);

            m_tcpl = new System.Net.Sockets.TcpListener(addr, 2010);
            m_tcpl.Start();

            // Accepting blocks, so it runs on its own thread and OnStart can return.
            new System.Threading.Thread(() => ListenForQuoteRequests()).Start();
        }

        private void ListenForQuoteRequests() {
            System.Random r = null;
            string strGet = string.Empty;
            int intIndex = 0;
            System.Collections.Generic.List<string> lstQuotes =
                new System.Collections.Generic.List<string>();

            lstQuotes.Add("A penny saved is too small, make it a buck.");
            lstQuotes.Add("Keep your wooden nickel. It'll be worth something someday.");
            lstQuotes.Add("It's your dime, but you're better off dialing 10-10-XXX.");

            System.Text.ASCIIEncoding encoder = new System.Text.ASCIIEncoding();
            byte[] buff = new byte[256];
            byte[] nextQuote = new byte[256];

            while (!m_stopping) {
                System.Net.Sockets.Socket s = null;
                try {
                    // recieve the request for a quote
                    s = m_tcpl.AcceptSocket();
                    // A single Receive of at most 256 bytes; a longer request is cut off and the
                    // rest is never read.
                    int iSize = s.Receive(buff, buff.Length, System.Net.Sockets.SocketFlags.None);
                    strGet = encoder.GetString(buff, 0, iSize);
                    System.Console.WriteLine(strGet);

                    // send a random quote in reponse
                    r = new System.Random();
                    // With three quotes, Next(3) returns 0, 1 or 2.
                    intIndex = r.Next(lstQuotes.Count);
                    nextQuote = encoder.GetBytes(lstQuotes[intIndex].ToString());
                    s.Send(nextQuote, nextQuote.Length, System.Net.Sockets.SocketFlags.None);
                } catch (System.Net.Sockets.SocketException se) {
                    System.Console.WriteLine("Generic Exception Message: {0}", se.ToString());
                } finally {
                    // Closing here, after a reply or a caught SocketException, makes every
                    // connection one request and one reply.
                    if (s != null) s.Close();
                }
            }
        }

        protected override void OnStop() {
            // The flag is set before the listener stops, so when the blocked accept fails, the
            // loop test sees it and exits.
            m_stopping = true;
            m_tcpl.Stop();
        }
    }
}
