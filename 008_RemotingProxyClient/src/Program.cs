/*
 * Registers an HTTP remoting channel, then creates a BasicRemotingServer and prints its
 * GetServerResponse result.
 */
using System;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using BasicServer;

namespace RemotingProxyClient {
  class Program {
    static void Main(string[] args) {
      // The false argument registers the channel without requiring security.
      ChannelServices.RegisterChannel(new HttpChannel(), false);

      BasicRemotingServer server = new BasicRemotingServer();
      Console.WriteLine("\nServer Response: {0}", server.GetServerResponse());
      return;
    }
  }
}
