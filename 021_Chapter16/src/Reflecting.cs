/*
 * Loads an assembly file by name and prints, for each type it contains, the constructors, fields,
 * methods, properties and events that reflection reports, with a blank line after each group.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;

class Reflecting
{
    static void Main(string[] args)
    {
        Reflecting r = new Reflecting();
        // LoadFrom resolves a relative path against the current directory and throws if the file
        // cannot be found or loaded.
        Assembly refAssembly = Assembly.LoadFrom("Chapter 16.exe");
        r.GetReflectionInfo(refAssembly);
        Console.ReadKey();
    }

    void GetReflectionInfo(Assembly myAssembly)
    {
        // GetTypes returns non-public types as well, and throws ReflectionTypeLoadException if any
        // type in the assembly cannot be loaded.
        Type[] myTypes = myAssembly.GetTypes();

        foreach (Type t in myTypes)
        {
            Console.WriteLine("\nType: {0}\n", t.FullName);

            // The parameterless Get calls here and below return only public members;
            // GetConstructors returns instance constructors only.
            ConstructorInfo[] constructors = t.GetConstructors();
            foreach (ConstructorInfo constructor in constructors)
            {
                Console.WriteLine("\tConstructor: {0}", constructor.ToString());
            }
            Console.WriteLine();

            FieldInfo[] fields = t.GetFields();
            foreach (FieldInfo field in fields)
            {
                Console.WriteLine("\tField: {0}", field.ToString());
            }
            Console.WriteLine();

            // This list includes property and event accessors such as get_MyProperty and the
            // public methods inherited from Object.
            MethodInfo[] methods = t.GetMethods();
            foreach (MethodInfo method in methods)
            {
                Console.WriteLine("\tMethod: {0}", method.ToString());
            }
            Console.WriteLine();

            PropertyInfo[] properties = t.GetProperties();
            foreach (PropertyInfo property in properties)
            {
                Console.WriteLine("\tProperty: {0}", property.ToString());
            }
            Console.WriteLine();

            EventInfo[] events = t.GetEvents();
            foreach (EventInfo e in events)
            {
                Console.WriteLine("\tEvent: {0}", e.ToString());
            }
            Console.WriteLine();
        }
    }

}
