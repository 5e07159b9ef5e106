using System;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Serialization.Formatters;

using BasicServer;

/// <summary>
/// Serves as both the demo driver and the sponsor of the lease it obtains, so Renewal can print
/// through the shared field.
/// </summary>
class LeasingDemo : ISponsor
{
    ILease lease;

    public void ImplementLease()
    {
        // Activate server object.
        BasicRemotingServer bServer = new BasicRemotingServer();

        // The lease is stored in a field so it can be accessed
        // from other methods.
        lease = (ILease)bServer.InitializeLifetimeService();
        
        // Register this object as a sponsor.
        lease.Register(this, new TimeSpan(0, 0, 3));

        // Display the initial lease times.
        PrintLeaseInfo();

        // Call the server.
        System.Console.WriteLine("\nServer Response: {0}", 
            bServer.GetServerResponse());
    }



    // Implements ISponsor.Renewal() which is called when the lease has expired.
    public TimeSpan Renewal(ILease myLease)
    {
        TimeSpan renewalTime = new TimeSpan(0, 0, 3);
        System.Console.WriteLine("\nLease Renewed.\n");

        // Print the renewed lease times.
        PrintLeaseInfo();
        // The returned span becomes the lease's new lifetime, so the lease lives another three
        // seconds each time this sponsor is asked.
        return renewalTime;
    }

    
    // The PrintLeaseInfo() method displays the lease properties.
    private void PrintLeaseInfo()
    {
        // Guards against calls made before ImplementLease has assigned the field, which would
        // otherwise throw on the first property read.
        if (lease != null)
        {
            System.Console.WriteLine("Lease Info\n");
            System.Console.WriteLine(
                "  CurrentLeaseTime: {0}", lease.CurrentLeaseTime);
            System.Console.WriteLine(
                "  InitialLeaseTime: {0}", lease.InitialLeaseTime);
            System.Console.WriteLine(
                "   RenewOnCallTime: {0}", lease.RenewOnCallTime);
            System.Console.WriteLine(
                "SponsorshipTimeout: {0}", lease.SponsorshipTimeout);
        }
    }


    /// <summary>
    /// The channel is registered before any remoting work, with security disabled by the false
    /// argument.
    /// </summary>
    static void Main(string[] args)
    {
        // Register the channel to use.
        ChannelServices.RegisterChannel(new HttpChannel(), false);

        LeasingDemo ld = new LeasingDemo();
        ld.ImplementLease();
    }

}
