/*
 * Prints a title line, then waits for a keypress before exiting.
 */
using System;

namespace SimpleVS2008Program {
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("Simple VS2008 Program");
            Console.ReadKey();
        }
    }
}
