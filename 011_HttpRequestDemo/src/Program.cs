/*
 * Fetches a web page over HTTP and prints the first part of its body to the console as ASCII text,
 * printing an exception's message instead if anything fails.
 */
using System;
using System.Text;
using System.IO;
using System.Net;

namespace HttpRequestDemo
{
	class Program
	{
		static void Main()
		{
			try
			{
				ASCIIEncoding ascii = new ASCIIEncoding();
				byte[] responseBytes = new byte[2048];

				HttpWebRequest httpWebRequest
					= WebRequest.Create("http://www.sample-host.example")
					  as HttpWebRequest;
				HttpWebResponse webResponse
					= httpWebRequest.GetResponse() as HttpWebResponse;
				Stream stream = webResponse.GetResponseStream();
					
				// One Read call returns at most 2048 bytes and may return fewer, so longer bodies
				// are cut off; only the bytesreceived count actually read is decoded.
				int bytesreceived = stream.Read(responseBytes, 0,
					responseBytes.Length);
				Console.WriteLine(ascii.GetString(responseBytes, 0,
					bytesreceived));
				// Closing the response closes its stream and frees the connection.
				webResponse.Close();
										
			}
			catch (Exception e)
			{
				Console.WriteLine("Generic Exception: {0}", e.Message);
			}
		}
	}
}
