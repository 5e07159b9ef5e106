using System;

/// <summary>
/// A simple class, "DotNet" in order to illustrate using the global qualifier.
/// </summary>
public class DotNet
{
    public string WhoAmI()
    {
        return "I'm DotNet in your code.";
    }
}

/// <summary>
/// Shows how to use the global namespace alias qualifier
/// accessing the DotNet class through the global qualifier.
/// </summary>
internal class NamespaceAliasQualifiers
{
    static void Main(string[] args)
    {
        // global:: starts lookup at the global namespace, so no alias or nearer DotNet can take
        // its place.
        global::DotNet dotNet = new global::DotNet();

        string whoAmI = dotNet.WhoAmI();

        Console.WriteLine(whoAmI);

        Console.ReadKey();
    }
}
