/*
 * Returns a fixed greeting string, reachable across application domain boundaries.
 */
using System;

namespace Host {
    /// <summary>
    /// MarshalByRefObject makes callers in other application domains use a proxy.
    /// </summary>
    public class HostedServer : MarshalByRefObject {
        public string GetServerResponse() {
            return "Greetings from the HostedServer component!";
        }
    }
}
