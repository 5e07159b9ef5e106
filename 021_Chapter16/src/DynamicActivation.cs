using System;
using System.Reflection;
using System.Reflection.Emit;

class DynamicActivation
{
    static void Main(string[] args)
    {
        DynamicActivation d = new DynamicActivation();
        Assembly refAssem = Assembly.LoadFrom("Chapter 16.exe");
        d.DynamicallyInvokeMembers(refAssem);
        Console.ReadKey();
    }

    void DynamicallyInvokeMembers(Assembly myAssembly)
    {
        // Get the type from the name
        Type reflectedType = myAssembly.GetType("Reflected");
        //Get the property ...
        PropertyInfo theProperty = reflectedType.GetProperty("MyProperty");
        //Get the property's getter method...
        MethodInfo theGetter = theProperty.GetGetMethod();
        //Construct a new instance of the type...
        object refObj = Activator.CreateInstance(reflectedType);
        //Grab the property's value...
        theGetter.Invoke(refObj, null);
        //Grab Type's Method named "MyInstanceMethod"
        MethodInfo refMethod = reflectedType.GetMethod("MyInstanceMethod");
        //Invoke it...
        refMethod.Invoke(refObj, null);
    }
}
