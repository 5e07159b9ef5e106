using System;
using System.Collections;

class CollectGenerations
{
    // The Main method
    static void Main(string[] args)
    {
        // Get the maximum number of generations
        int maxGens = GC.MaxGeneration;
        // The holder keeps every object reachable, so each forced collection promotes the earlier
        // objects instead of reclaiming them.
        ArrayList objectHolder = new ArrayList();

        // Simple string array to use as a source of object names.
        string[] objectNames = { "A", "B", "C", "D", "E", "F",
                "G", "H", "I", "J", "K", "L", "M", "N" };

        // Indicator variable for which GC we are currently performing
        int gcNum = 0;
        int namePos = 0;

        // Runs MaxGeneration + 1 times, adding two names per pass; with MaxGeneration 2 that uses
        // six of the fourteen names, A to F.
        while (gcNum <= maxGens)
        {
            Console.WriteLine("\nGarbage Collection #{0}: \n", gcNum);

            // Add two new objects to the holder.
            objectHolder.Add(new AllocatedObject(objectNames[namePos]));
            objectHolder.Add(new AllocatedObject(objectNames[namePos + 1]));

            // Tell the user the generation of each object
            foreach (AllocatedObject allo in objectHolder)
            {
                // Objects added this pass report generation 0; each collection survived raises an
                // older object's generation by one, capped at MaxGeneration.
                allo.TellGeneration();
            }

            // Collect all generations
            GC.Collect();

            // Increment the number of times GC has been forced
            gcNum++;

            // Skip past the two names just used.
            namePos = namePos + 2;
        }
    }
}

// This a class that the main class uses to keep track of the
// objects that are allocated.
class AllocatedObject
{
    private string name;

    // Constructor initializes the object with a string
    public AllocatedObject(string name)
    {
        this.name = name;
    }

    // Tell the user the name of the object and the generation
    public void TellGeneration()
    {
        Console.WriteLine("Object {0} is Generation {1}.", name, 
            GC.GetGeneration(this));
    }
}
