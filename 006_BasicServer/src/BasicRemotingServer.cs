using System;
using System.Runtime.Remoting.Lifetime;

namespace BasicServer {
  public class BasicRemotingServer : MarshalByRefObject {
    /// <summary>
    /// A lease whose InitialLeaseTime is zero never expires, so the object is never collected remotely.
    /// </summary>
    public override Object InitializeLifetimeService() {
      ILease lease = (ILease)base.InitializeLifetimeService();
      lease.InitialLeaseTime = TimeSpan.Zero;
      return lease;
    }
    public String GetServerResponse() {
      return "Greetings from the BasicRemotingServer component!";
    }
  }
}
