/*
 * Runs a set of standalone samples that start, list and stop operating-system processes, start
 * threads, and guard one shared list with different locks. Main calls the reader-lock sample and
 * then the writer-lock sample one after the other on the calling thread, then waits for a key. The
 * three static fields hold the shared state: a plain object used with lock and Monitor, the list
 * they guard, and a reader/writer lock that guards the same list. Holding the monitor and holding
 * the reader/writer lock do not exclude each other, so every access to the list has to go through
 * the same one of the two.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.Security;

namespace Chapter_39
{
    internal class Program
    {
        #region private fields to support multi-threading samples

        /// <summary>
        /// Literally any object can be used as a "lock" object (see
        /// MonitorThreads and MontitorThreadsWithTimeout below).
        /// </summary>
        private static object m_erPatientsLock = new object();

        /// <summary>
        /// The resource we'll be accessing from multiple threads.
        /// </summary>
        private static List<string> m_erPatients = new List<string>();

        /// <summary>
        /// The R/W lock that we'll be using to synchronize access from multiple
        /// threads.
        /// </summary>
        static ReaderWriterLockSlim m_erPatientsRWLock = new ReaderWriterLockSlim();

        #endregion

        private static void Main(string[] args)
        {
            // Both calls run on the calling thread, so the read finishes before the write starts,
            // and it sees a count of zero because the list starts empty.
            ReaderThread();
            WriterThread();

            System.Console.ReadKey();
        }

        private static void QuickStartProcesses()
        {
            // The characters are appended one at a time, so the password goes into the
            // SecureString without being stored in a separate string variable.
            SecureString secPwd = new SecureString();
            "password".ToCharArray()
                .Cast<char>()
                .ToList()
                .ForEach(ch => secPwd.AppendChar(ch));
            // This overload starts the executable at the given path under the account named by the
            // user name and the domain, using the SecureString as that account's password.
            Process.Start("C:\\Program Files\\Microsoft Visual Studio 9.0\\Common7\\IDE\\devenv.exe", "UserName", secPwd, "MachineOrDomain");
        }

        private static void DiggingIntoProcesses()
        {
            ProcessStartInfo psInfo = new ProcessStartInfo();
            psInfo.FileName         = "devenv";
            psInfo.Arguments        = "Program.cs";
            // A relative working directory is resolved against this process's current directory,
            // so it climbs two levels, and that folder is where the file named in Arguments is
            // looked up.
            psInfo.WorkingDirectory = @"..\..";
            psInfo.WindowStyle      = ProcessWindowStyle.Maximized;
            // ErrorDialog only takes effect when the process is started through the shell.
            psInfo.ErrorDialog      = true;
            
            new Process()
            {
                StartInfo = psInfo
            }.Start();
        }

        private static void HandlingProcessStreams()
        {
            /*
             *  Make sure you install the "Microsoft Sql Server 2000 Sample
             *  Databases" at the URL below:
             *  
             *  http://www.microsoft.com/download/en/details.aspx?displaylang=en&id=23654
             */

            ProcessStartInfo psInfo = new ProcessStartInfo();
            psInfo.FileName               = "osql";
            psInfo.Arguments              = "-E -dNorthwind -Q\"select top 10 * from customers\"";
            psInfo.RedirectStandardOutput = true;
            // Redirecting standard output requires UseShellExecute to be false, and Start throws
            // InvalidOperationException otherwise.
            psInfo.UseShellExecute        = false;

            Process osql          = new Process();
                    osql.StartInfo = psInfo;
                    osql.Start();

            // ReadToEnd blocks until the child closes its output, normally when it exits. Only
            // standard output is redirected, so the child's error output is not captured in this
            // stream.
            using (StreamReader reader = osql.StandardOutput)
            {
                System.Console.WriteLine("--- begin output ---");
                System.Console.WriteLine(reader.ReadToEnd());
                System.Console.WriteLine("--- end output ---");
            }
        }

        private static void GetProcessList()
        {
            Process
                .GetProcesses()
                .ToList()
                .ForEach(
                    proc => 
                        System.Console.WriteLine(proc.ProcessName)
                );
        }

        private static void GetProcessInfo()
        {
            // Each process is printed with its name, its Id and its working set, which is the
            // physical memory it uses, in bytes.
            Process
                .GetProcesses()
                .ToList()
                .ForEach(
                    proc => 
                        System.Console.WriteLine("Name: {0}, ID: {1}, Memory: {2}",
                            proc.ProcessName,
                            proc.Id,
                            proc.WorkingSet64)
                );
        }

        private static void FindFirefoxProcess()
        {
            var firefoxes = from proc in Process.GetProcesses()
                            where proc.ProcessName == "firefox"
                            select proc;
        }

        private static void KillFirefoxProcesses()
        {
            // Kill can throw, for example when access is denied, and an exception stops ForEach
            // before the remaining matches are killed.
            Process
                .GetProcesses()
                .Where(proc => proc.ProcessName == "firefox")
                .ToList()
                .ForEach(ff => ff.Kill());
        }

        private static void StartThread()
        {
            Thread thread = new Thread(new ThreadStart(SayHello));
            thread.Start();
        }

        public static void SayHello()
        {
            System.Console.WriteLine("Hello from a single thread.");
        }

        private static void StartParameterizedThread()
        {
            // ParameterizedThreadStart selects the SayHello(object) overload, and the value passed
            // to Start becomes its parameter.
            Thread thread = new Thread(new ParameterizedThreadStart(SayHello));
            thread.Start("Joe");
        }

        public static void SayHello(object name)
        {
            // The as cast yields null for a non-string argument, and the composite format prints a
            // null argument as an empty string.
            System.Console.WriteLine("Hello {0} from a parameterized thread.",
                name as string);
        }

        private static void ThreadStartWithLambda()
        {
            Thread thread = new Thread(new ThreadStart(() => 
                System.Console.WriteLine("Hello from a single thread via Lambda.")
                ));
            thread.Start();
        }

        private static void StartThreadQueue()
        {
            // The second argument becomes the state object passed to SayHello(object), in the same
            // way as with the parameterized thread.
            ThreadPool.QueueUserWorkItem(new WaitCallback(SayHello), "Joe");

            // No state argument is passed here, so stateInfo is null, and the lambda does not use
            // it.
            ThreadPool.QueueUserWorkItem(new WaitCallback(stateInfo => {
                    int minWT, maxWT, minIO, maxIO;
                    ThreadPool.GetMinThreads(out minWT, out minIO);
                    ThreadPool.GetMaxThreads(out maxWT, out maxIO);

                    System.Console.WriteLine("Worker Threads - Min: {0} Max: {1}\nIO Completion Threads - Min: {2} Max: {3}",
                        minWT,
                        maxWT,
                        minIO,
                        maxIO);
                }));
        }

        private static void LockThreads()
        {
            // lock acts like the Monitor.Enter and Monitor.Exit pair in MonitorThreads and
            // releases the monitor even if Add throws.
            lock (m_erPatientsLock)
            {
                m_erPatients.Add("John Smith");
            }
        }

        private static void MonitorThreads()
        {
            try
            {
                Monitor.Enter(m_erPatientsLock);
                m_erPatients.Add("John Smith");
            }
            finally
            {
                // Releasing in finally means an exception from Add cannot leave the monitor held,
                // which would block every later thread that tries to take it.
                Monitor.Exit(m_erPatientsLock);
            }
        }

        private static void MontitorThreadsWithTimeout()
        {
            // TryEnter waits up to 300 ms. On timeout the method returns without adding and never
            // reaches Exit, because exiting a monitor the thread does not hold throws
            // SynchronizationLockException.
            if(!Monitor.TryEnter(m_erPatientsLock, 300))
                return;
            try
            {
                m_erPatients.Add("John Smith");
            }
            finally
            {
                Monitor.Exit(m_erPatientsLock);
            }
        }

        /// <summary>
        /// Because we're just reading from the resource (ie: no writing is
        /// occuring), we can acquire the read lock - which allows for many
        /// concurrent threads to access the resource.
        /// </summary>
        private static void ReaderThread()
        {
            try
            {
                // Many threads can hold the read lock at once. EnterReadLock waits while a writer
                // holds the lock, and also while a writer is waiting for it.
                m_erPatientsRWLock.EnterReadLock();

                //  Just read the resource
                int erPatientCount = m_erPatients.Count;
            }
            finally
            {
                m_erPatientsRWLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Since we're adding to the resource (ie: writing), we need to acquire
        /// a single write lock.  As soon as this lock is acquired, all reader
        /// locks will block until the write lock is exited.
        /// </summary>
        private static void WriterThread()
        {
            try
            {
                // EnterWriteLock waits until every reader and any other writer has left. Under the
                // default no-recursion policy, a thread that enters the lock a second time gets a
                // LockRecursionException.
                m_erPatientsRWLock.EnterWriteLock();

                //  Just add to the resource
                m_erPatients.Add("John Smith");
            }
            finally
            {
                m_erPatientsRWLock.ExitWriteLock();
            }
        }
    }
}
