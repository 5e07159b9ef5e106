/*
 * Hosts a workflow runtime, starts one Workflow1 instance and blocks until that instance completes
 * or terminates, printing the exception message on termination.
 */
using System.Workflow.Runtime;
using System;
using System.Threading;

namespace Chapter_38 {
    internal class Program {
        private static void Main(string[] args) {
            using (WorkflowRuntime workflowRuntime = new WorkflowRuntime()) {
                AutoResetEvent waitHandle = new AutoResetEvent(false);
                workflowRuntime.WorkflowCompleted += (sender, e) => waitHandle.Set();
                workflowRuntime.WorkflowTerminated += (sender, e) => { Console.WriteLine(e.Exception.Message); waitHandle.Set(); };

                WorkflowInstance instance = workflowRuntime.CreateWorkflow(typeof (Workflow1));
                instance.Start();
                // Both handlers signal the event, so this wait returns on either outcome before
                // the runtime is disposed.
                waitHandle.WaitOne();
            }
        }
    }
}
