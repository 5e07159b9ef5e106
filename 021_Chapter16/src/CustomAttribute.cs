/*
 * Defines a tracking attribute and applies it to a class whose Main only creates an instance. The
 * attribute keeps the change date as a DateTime, so reading ChangeDate gives the current culture's
 * short date format rather than the exact text that was assigned.
 */
using System;

/// <summary>
/// The two positional arguments go to the two-string constructor, and the named arguments then set
/// EngineerId and ChangeDate after it runs.
/// </summary>
[TrackerAttribute("CR-0001", "some fix", EngineerId="Joe",ChangeDate="07/04/2008")]
class SomeProgram
{
    static void Main(string[] args)
    {
        SomeProgram someProgram = new SomeProgram();
    }
}

[AttributeUsage(AttributeTargets.All,AllowMultiple=true, Inherited = true)]
class TrackerAttribute : System.Attribute
{
    public string ProblemId;
    public string EngineerId;
    string fixDescription;
    DateTime changeDate;

    public string FixDescription
    {
        get
        {
            return fixDescription;
        }
        set
        {
            fixDescription = value;
        }
    }

    public string ChangeDate
    {
        get
        {
            return changeDate.ToString("d"); // Simple Date Format
        }
        set
        {
            // DateTime.Parse reads the text with the current culture, so text it cannot parse
            // throws FormatException here, including when a constructor or a named argument sets
            // it.
            changeDate = DateTime.Parse(value);
        }
    }

    public TrackerAttribute ()
    {
        ProblemId = "UNASSIGNED";
        EngineerId = "Unidentified Engineer";
        FixDescription = "No description provided";
        ChangeDate = "01/01/2009";
    }

    public TrackerAttribute(string problemId, string fixDescription)
    {
        ProblemId = problemId;
        EngineerId = "Unidentified Engineer";
        FixDescription = fixDescription;
        ChangeDate = "01/01/2009";
    }
}
