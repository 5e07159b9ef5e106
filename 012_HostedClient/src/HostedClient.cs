using System;
using System.Runtime.Remoting;

namespace HostedClient
{
	/// <summary>
	/// Console client that reaches a HostedServer through .NET Remoting, taking channel settings
	/// from its configuration file before requesting a proxy.
	/// </summary>
	class HostedClient
	{
		/// <summary>
		/// The config file is loaded before Activator.GetObject so its channel settings exist when
		/// the proxy is created.
		/// </summary>
		static void Main(string[] args)
		{
			//Get the type of our HostedServer
			Type hostType = typeof(Host.HostedServer);

			//Define the URL where the server will be
			//hosted
			string uri = "http://localhost:8000/HostedServer/HostedServer.soap";

			//Configure our remoting object
			RemotingConfiguration.Configure("HostedClient.exe.config");

			//Connect to our server object
			Host.HostedServer s = 
			(Host.HostedServer)Activator.GetObject(hostType,uri);

			//Call a method on our server object.
			Console.WriteLine(s.GetServerResponse());

		}
	}
}
