using System;
using SomeThirdPartyLibrary;

namespace Chapter_13
{
    /// <summary>
    /// The namespace and class explicitly call out the Console class
    /// for both the System.Console and SomeThirdPartyLibrary.Console.
    /// </summary>
    class Program
    {

        static void Main(string[] args)
        {
            // Both imported namespaces declare Console, so each call names its own.
            System.Console.WriteLine("Hello from System.");
            SomeThirdPartyLibrary.Console.WriteLine("Hello from SomeThirdPartyLibrary.");
            System.Console.ReadKey(); // Pause to read the ouptut.
        }
    }
}

namespace SomeThirdPartyLibrary
{
    /// <summary>
    /// The Console class of the SomethirdPartyLibrary.
    /// </summary>
    public class Console
    {
        public static void WriteLine(string content)
        {
            // Plain Console here would bind to this class and call itself forever.
            System.Console.WriteLine(content);
        }
    }
}
