/*
 * Greets the user named by the first command-line argument with a fixed password, then waits for a
 * keypress.
 */
using System;

class ChangePasswordOption
{
  static void Main(string[] args)
  {
    string userName = args[0];
    Console.WriteLine("Hi {0}!  Your new password is {1}.", 
      userName, "M3yz*aHc");
    Console.WriteLine("Press any key to continue...");
    Console.ReadKey();
  }
}
