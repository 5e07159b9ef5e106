/*
 * Finds a built program from the repository root and gives the tests two ways to use it. They can
 * load its assembly and call a class's Main inside the test process, with the console, working
 * directory and culture swapped for the call. Or they can start a program as a separate mono
 * process with redirected streams and read its output. Root is found once by walking up from the
 * test output folder, and each Part resolves its own bin folder, which Run, Start, Exec and
 * ReadFile all use. Run changes process-wide console and directory state, so the assembly
 * attribute turns off parallel tests.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>A part's built program: runs its Mains in this process or as a Mono process.</summary>
    public class Part
    {
        /// <summary>
        /// Computed once, when the class is first used, and shared by every Part and by tests that
        /// build paths outside a part.
        /// </summary>
        public static readonly string Root = FindRoot();
        /// <summary>
        /// The trailing separator is trimmed first so Name gives the last folder: a base directory
        /// ending in bin/Release/ yields Release, and parts are then looked up in their own
        /// bin/Release.
        /// </summary>
        static readonly string Config = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar)).Name;

        public readonly string Dir;
        /// <summary>
        /// Null when the file is absent, so Type, New and Run fail with NullReferenceException on
        /// first use rather than when the Part is built.
        /// </summary>
        public readonly Assembly Assembly;

        public Part(string folder, string assembly)
        {
            Dir = Path.Combine(Root, folder, "bin", Config);
            // Used when the configuration subfolder is missing; Dir keeps this path even if it
            // does not exist either.
            if (!Directory.Exists(Dir)) Dir = Path.Combine(Root, folder, "bin"); // a web site's bin/
            string file = Path.Combine(Dir, assembly);
            Assembly = File.Exists(file) ? Assembly.LoadFrom(file) : null;
        }

        static string FindRoot()
        {
            // Without the trim, GetDirectoryName would only strip the trailing separator on the
            // first step instead of moving to the parent.
            string dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            // If no ancestor holds the file, GetDirectoryName eventually returns null and
            // Path.Combine throws ArgumentNullException.
            while (!File.Exists(Path.Combine(dir, "Directory.Build.props")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        /// <summary>
        /// With throwOnError true, an unknown name raises TypeLoadException instead of returning
        /// null.
        /// </summary>
        public Type Type(string name) => Assembly.GetType(name, true);

        /// <summary>
        /// Non-public constructors are included, and the runtime types of args choose the overload.
        /// </summary>
        public object New(string type, params object[] args) =>
            Activator.CreateInstance(Type(type), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);

        /// <summary>Runs Main of the named class with the output folder as working directory, the
        /// given text as standard input, and returns what it printed.</summary>
        public string Run(string type, string input = "", params string[] args)
        {
            MethodInfo main = Type(type).GetMethod("Main", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            // The four values saved here are put back in finally, so a Main that throws leaves the
            // test process as it was.
            TextWriter oldOut = Console.Out;
            TextReader oldIn = Console.In;
            string oldDir = Environment.CurrentDirectory;
            CultureInfo oldCulture = Thread.CurrentThread.CurrentCulture;
            var output = new StringWriter();
            try
            {
                Console.SetOut(output);
                // The whole input is available at once; reads past its end get null or end of
                // stream rather than blocking.
                Console.SetIn(new StringReader(input));
                Environment.CurrentDirectory = Dir;
                // Invariant culture makes the program's number and date formatting independent of
                // the machine's settings.
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                // A Main(string[]) gets args as its single argument, and a parameterless Main gets
                // null.
                main.Invoke(null, main.GetParameters().Length == 0 ? null : new object[] { args });
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the program's own exception with its original stack, so tests can use
                // Assert.Throws with the real type, such as FileNotFoundException.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            finally
            {
                Console.SetOut(oldOut);
                Console.SetIn(oldIn);
                Environment.CurrentDirectory = oldDir;
                Thread.CurrentThread.CurrentCulture = oldCulture;
            }
            return output.ToString();
        }

        /// <summary>Starts a program of this part under Mono, in its output folder.</summary>
        public Process Start(string program, string arguments = "")
        {
            // All three streams are redirected, which needs UseShellExecute false, so callers must
            // feed and drain them themselves.
            var info = new ProcessStartInfo(program, arguments)
            {
                WorkingDirectory = Dir,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            return Process.Start(info);
        }

        /// <summary>Runs a program of this part under Mono to its end and returns its output.</summary>
        public string Exec(string program, string input = "")
        {
            // The quotes keep a path with spaces as one argument, and the path resolves against
            // Dir as working directory.
            using (Process process = Start("mono", "\"" + program + "\""))
            {
                process.StandardInput.Write(input);
                // Closing input gives end of stream, so a program waiting for a key or a line
                // continues instead of blocking.
                process.StandardInput.Close();
                // Standard output is read to its end before standard error, so error text always
                // follows output text in the result.
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                return output.Replace("\r", "");
            }
        }

        public string ReadFile(string name) => File.ReadAllText(Path.Combine(Dir, name));

        /// <summary>
        /// Only properties are found; for an unknown name GetProperty returns null and the call
        /// throws NullReferenceException.
        /// </summary>
        public static object Get(object o, string member) =>
            o.GetType().GetProperty(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);

        public static void Set(object o, string member, object value) =>
            o.GetType().GetProperty(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(o, value);

        public static object Call(object o, string method, params object[] args)
        {
            try
            {
                return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                // Throw never returns, but C# cannot see that, so this throw lets the catch block
                // end without a return value.
                throw;
            }
        }

        /// <summary>
        /// Example: "a\r\n\r\nb\n" splits to a, empty, b, empty; trimming and dropping empty lines
        /// leaves a and b.
        /// </summary>
        public static string[] Lines(string text) =>
            text.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0).ToArray();
    }
}
