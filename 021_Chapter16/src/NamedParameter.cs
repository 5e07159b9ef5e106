/*
 * Empty program whose class sets StructLayout's CharSet through a named argument.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Auto, CharSet = CharSet.Unicode)]
class NamedParameter
{
    static void Main(string[] args)
    {
    }
}
