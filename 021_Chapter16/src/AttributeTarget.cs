/// <summary>
/// Empty program: Main receives command-line arguments and returns immediately.
/// </summary>
class AttributeTarget
{
    static void Main(string[] args)
    {
    }
}
