using System;
using System.Reflection;
using System.Reflection.Emit;

class Emit
{
    static void Main(string[] args)
    {
        //Get the current domain...
        AppDomain domain = AppDomain.CurrentDomain;

        //Create an AssemblyName object
        AssemblyName assemName = new AssemblyName();
        assemName.Name = "DynamicAssembly";

        // Get the AssemblyBuilder
        AssemblyBuilder assemBuilder = domain.DefineDynamicAssembly(assemName, AssemblyBuilderAccess.RunAndSave);

        // Construct a new module
        ModuleBuilder modBuilder = assemBuilder.DefineDynamicModule("DynamicModule", "emitter.netmodule");

        // Construct a new type
        TypeBuilder typeBuilder = modBuilder.DefineType("EmitTestClass");

        // Construct a new method
        MethodBuilder methodBuilder = typeBuilder.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static);
        ILGenerator methodIL = methodBuilder.GetILGenerator();

        // emit a little bit of CIL
        methodIL.EmitWriteLine("\n\tI must emit, reflection is pretty cool!\n");
        // Every method body has to end in ret, or the IL is invalid when CreateType or Invoke
        // runs.
        methodIL.Emit(OpCodes.Ret);

        //Create the type...
        Type t = typeBuilder.CreateType();
        object o = Activator.CreateInstance(t);

        //Invoke it...
        Console.WriteLine("\nDynamic Invocation:");
        MethodInfo mi = t.GetMethod("Main");
        // Main is public, so GetMethod finds it; it is static, so the instance o is not used.
        mi.Invoke(o, null);

        //Save the EXE based on the same name
        assemBuilder.SetEntryPoint(mi);
        assemBuilder.Save("emitter.exe");

        Console.ReadKey();
    }
}
