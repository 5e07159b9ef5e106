/*
 * Paints a green console screen, shows the Caps Lock and Num Lock states, reads a user name at a
 * fixed cursor position and answers with a fixed password after three beeps. Each color change has
 * to come before the write or read it is meant to style. Two plainer variants do the same exchange
 * without color or positioning.
 */
using System;

namespace Chapter_24
{
  class PasswordGenerator
  {
    static void Main(string[] args)
    {
      ShowPasswordWithColorAndPositioning();
    }

    static void ShowPasswordWithColorAndPositioning()
    {
      Console.BackgroundColor = ConsoleColor.DarkGreen;
      Console.ForegroundColor = ConsoleColor.Green;
      // Clear fills the screen with the dark green background just set, so it must follow the
      // color assignment.
      Console.Clear();

      Console.SetCursorPosition(0, 0);
      Console.BackgroundColor = ConsoleColor.Green;
      Console.ForegroundColor = ConsoleColor.DarkGreen;
      // The key states are read once, so this line does not change if the keys are toggled later.
      Console.Write("Caps Lock: {0} - Number Lock: {1}",
         Console.CapsLock, Console.NumberLock);

      Console.BackgroundColor = ConsoleColor.DarkGreen;
      Console.ForegroundColor = ConsoleColor.Green;
      Console.SetCursorPosition(30, 10);
      Console.Write("User Name: ");
      // The colors are swapped before ReadLine so the typed name echoes in the inverted scheme.
      Console.BackgroundColor = ConsoleColor.Green;
      Console.ForegroundColor = ConsoleColor.DarkGreen;
      string userName = Console.ReadLine();

      Console.BackgroundColor = ConsoleColor.DarkGreen;
      Console.ForegroundColor = ConsoleColor.Green;
      Console.SetCursorPosition(20, 12);
      Console.Beep(1000, 100);
      Console.Beep(900, 50);
      Console.Beep(1100, 200);
      Console.Write("Hi {0}!  Your new password is {1}.",
        userName, "M3yz*aHc");

      // WindowHeight - 1 is the last visible row, so the prompt sits at the bottom of the window.
      Console.SetCursorPosition(0, Console.WindowHeight - 1);
      Console.Write("Press any key to continue...");
      Console.ReadKey();
    }

    static void GetInteractivePassword()
    {
      Console.Write("User Name: ");
      string userName = Console.ReadLine();
      Console.WriteLine();
      Console.WriteLine("Hi {0}!  Your new password is {1}.", 
        userName, "M3yz*aHc");
      Console.WriteLine("Press any key to continue...");
      Console.ReadKey();
    }

    static void GetSimplePassword()
    {
      Console.WriteLine("Your new password:  M3yz*aHc");
      Console.ReadKey();
    }
  }
}
