using System;

public class Randomizer
{
    private static int seed;

    // Seed taken from the current time when the class is first used.
    static Randomizer()
    {
        // Runs once, before the first use of Randomizer.
        seed = DateTime.Now.GetHashCode();
    }

    public Randomizer()
    {
    }
}
