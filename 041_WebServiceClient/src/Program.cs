/*
 * Sends a fixed name to the SOAP Greetings service, prints the reply, then waits for a keypress.
 */
using System;

namespace WebServiceClient
{
    class Program
    {
        static void Main(string[] args)
        {
            BasicWebService.Service1SoapClient client = new BasicWebService.Service1SoapClient();
            // Wraps "Joe" in a request message and returns the response body's GreetingsResult
            // string.
            string response = client.Greetings("Joe");
            Console.WriteLine(response);
            Console.ReadKey();
        }
    }
}
