/*
 * Reads the tracking attribute placed on its own class and prints its values, printing the message
 * and stack trace of any exception instead.
 */
using System;
using System.Reflection;

[TrackerAttribute("CR-0001", "some fix", EngineerId="Joe",ChangeDate="07/04/2008")]
class ReflectingOnAttributes
{
    static void Main(string[] args)
    {
        try
        {
            Type myType = typeof(ReflectingOnAttributes);
            // GetCustomAttribute returns null when the type lacks the attribute and throws
            // AmbiguousMatchException when there is more than one; either case ends in the catch
            // block.
            Type myAttribType = typeof(TrackerAttribute);
            //Retrieve the desired attribute type...
            TrackerAttribute attribInfo = (TrackerAttribute)Attribute.GetCustomAttribute(myType, myAttribType);
            //Grab information from the custom attribute...
            Console.WriteLine("Problem #:    {0}", attribInfo.ProblemId);
            Console.WriteLine("Engineeer ID: {0}", attribInfo.EngineerId);
            // Prints the parsed date in the current culture's short format, not the literal text.
            Console.WriteLine("Change Date:  {0}", attribInfo.ChangeDate);
            Console.WriteLine("Description:  {0}", attribInfo.FixDescription);
        }
        catch (Exception e)
        {
            Console.WriteLine("Generic Exception: {0}\nStack Trace:\n{1}", e.Message, e.StackTrace);
        }
    }
}
