/*
 * Defines a class with one member of each kind (field, property, indexer, methods, delegate, event
 * and nested enum) for reflection to list and invoke.
 */
using System;
using System.Collections;

public class Reflected
{
    public int MyField;
    protected ArrayList myArray;

    public Reflected()
    {
        myArray = new ArrayList();
        myArray.Add("Some ArrayList Entry");
    }

    /// <summary>
    /// Reading this raises MyEvent, which starts with MyStaticMethod as its handler, so by default
    /// it prints a line and returns 0.02.
    /// </summary>
    public float MyProperty
    {
        get
        { return MyEvent(); }
    }

    public object this[int index]
    {
        get
        {
            // Handle bad index
            if (index < 0 || index >= myArray.Count)
            {
                return null;
            }
            else
            {
                return myArray[index];
            }
        }
        set
        {
            // The setter ignores index and appends, so every assignment adds one entry.
            myArray.Add(value);
        }
    }

    public float MyInstanceMethod()
    {
        Console.WriteLine("Invoking Instance MyMethod.");
        return 0.02f;
    }

    public static float MyStaticMethod()
    {
        Console.WriteLine("Invoking Static MyMethod.");
        return 0.02f;
    }

    public delegate float MyDelegate();

    public event MyDelegate MyEvent = MyStaticMethod;

    public enum MyEnum
    {
        valOne,
        valTwo,
        valThree
    }
}
