using System;
using System.Security.Permissions;

/// <summary>
/// Demonstrates the use of an alias directive for a namespace.
/// </summary>
public class AliasExample
{
   public static int Main()
   {
      //For this to compile, the namespace System.Security.Permissions
      //would have to be the only imported namespace with a FileIOPermissionAccess type.
      FileIOPermissionAccess state;
      state = FileIOPermissionAccess.NoAccess;

      // The enum is formatted by ToString, so its member name prints rather than its number.
      Console.WriteLine("Level of File IO Access: {0}", state);
      
      return 0;
   }
}
