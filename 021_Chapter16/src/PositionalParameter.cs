/*
 * Calls a method marked Obsolete, so compiling gives a warning with that message.
 */
using System;

class PositionalParameter
{
    [Obsolete("Use this method at your own risk!")]
    public static void OldMethod()
    {
    }

    static void Main(string[] args)
    {
        OldMethod();
    }
}
