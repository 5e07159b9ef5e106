using System;

namespace RemotingClient
{
	class BasicRemotingClient
	{
		/// <summary>
		/// The configuration file path is relative, so it is resolved against the current working
		/// directory, not the executable's folder.
		/// </summary>
		static void Main(string[] args)
		{
			// Create a Type instance for the remote Type.
			Type server_type = typeof(BasicServer.BasicRemotingServer);
			// Specify the URL to reach the remote Type.
			string serverURL = "http://localhost/BasicServerDemo" + 
				"/BasicRemotingServer.soap";
			// Load the client's configuration file. 
			System.Runtime.Remoting.RemotingConfiguration.Configure(
				"BasicRemotingClient.exe.config");
			// Bind to the distributed or remote object.
			BasicServer.BasicRemotingServer svr = 
				(BasicServer.BasicRemotingServer)Activator.GetObject(
				server_type, serverURL);
			// GetObject only builds a proxy without contacting the server, so an unreachable URL
			// or a server error surfaces here, on the first remote call.
			Console.WriteLine(svr.GetServerResponse());
		}
	}
}
