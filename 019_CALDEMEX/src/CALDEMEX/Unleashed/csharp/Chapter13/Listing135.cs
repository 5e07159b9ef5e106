using System;
using System.Security.Permissions;
//An alias directive appears at the top of the code file
//together with the using directives.
using FileAccess = System.Security.Permissions.FileIOPermissionAccess;

/// <summary>
/// Demonstrates the use of an alias directive for a namespace.
/// </summary>
public class NewAliasExample
{
    /// <summary>
    /// Instance field: the constructor sets AllAccess and PrintFilePerm prints it; static Main
    /// never reads it.
    /// </summary>
    FileAccess fileAccess;

    //Just by default.
    public NewAliasExample()
    {
        //Here (and everywhere in the class) you can reference 
        //System.Security.Permissions.FileIOPermissionAccess as  
        //FileAccess.
        fileAccess = FileAccess.AllAccess;
    }

    public static int Main()
    {
        //Both FilePerm classes are reached through their full names.
        CALDEMEX.FilePerm rootPerm = new CALDEMEX.FilePerm();
        // Neither CALDEMEX namespace is imported, so each FilePerm needs its namespace path; the
        // two are distinct types.
        CALDEMEX.Unleashed.csharp.Chapter13.FilePerm chapterPerm = new CALDEMEX.Unleashed.csharp.Chapter13.FilePerm();

        //The type used comes from whatever the alias set.
        FileAccess permisson;

        // Through the alias this is FileIOPermissionAccess.NoAccess, printed by member name.
        permisson = FileAccess.NoAccess;
        Console.WriteLine("Level of File IO Access: {0}", permisson);

        return 0;
    }

    //Prints the file access.
    public void PrintFilePerm()
    {
        //Since we are converting a value from an enum to a string
        //we can use ToString on the field.
        string str = fileAccess.ToString();
        Console.WriteLine("Level of File IO Access: {0}", str);
    }

}


namespace CALDEMEX.Unleashed.csharp.Chapter13
{
    /// <summary>
    /// I know we are using the types in the System.Security.Permissions, but 
    /// this composite class makes it easier to figure out what we are doing
    /// and is functional, too.
    /// </summary>
    public class FilePerm
    {
        /// <summary>
        /// A new FilePerm starts at NoAccess until FileAccess is assigned.
        /// </summary>
        private FileIOPermissionAccess fileAccess = FileIOPermissionAccess.NoAccess;
        public FilePerm()
        {
            fileAccess = FileIOPermissionAccess.NoAccess;
        }
        //So we can have an instance of the class and use that.
        public FileIOPermissionAccess FileAccess
        {
            get
            {
                return fileAccess;
            }
            set
            {
                fileAccess = value;
            }
        }

    }
}

namespace CALDEMEX
{
    /// <summary>
    /// Declares a class named FilePerm in the CALDEMEX project.
    /// </summary>
    public class FilePerm
    {
        /// <summary>
        /// Same NoAccess default as the Chapter13 FilePerm; the two classes match in shape but not
        /// in type.
        /// </summary>
        private FileIOPermissionAccess fileAccess = FileIOPermissionAccess.NoAccess;
        public FilePerm()
        {
            fileAccess = FileIOPermissionAccess.NoAccess;
        }
        //So we can have an instance of the class and use that.
        public FileIOPermissionAccess FileAccess
        {
            get
            {
                return fileAccess;
            }
            set
            {
                fileAccess = value;
            }
        }

    }
}
