/*
 * Applies .NET Remoting settings from a config file, then blocks on console input to keep the
 * process running.
 */
using System;
using System.Runtime.Remoting;

namespace RemotingHost {
    class Program {
        static void Main(string[] args) {
            RemotingConfiguration.Configure("RemotingHost.exe.config");
            Console.WriteLine("Press any key to exit...");
            // Returning from Main would end the process, taking its configured remoting channels
            // with it.
            Console.ReadLine();
        }
    }
}
