using System;

namespace BasicServer {
  public class BasicRemotingServer : MarshalByRefObject {
    /// <summary>
    /// Returning null gives an infinite lease, so the object is never collected remotely.
    /// </summary>
    public override Object InitializeLifetimeService() {
      return null;
    }
    public String GetServerResponse() {
      return "Greetings from the BasicRemotingServer component!";
    }
  }
}
