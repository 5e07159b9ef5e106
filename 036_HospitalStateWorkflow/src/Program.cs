/*
 * Hosts one run of the appointment workflow. It registers the event source with the runtime,
 * starts an instance, raises the four events in state order, and blocks until the instance ends.
 */
using System;
using System.Workflow.Runtime;
using System.Threading;
using System.Workflow.Activities;

namespace HospitalStateWorkflow
{
    class Program
    {
        static void Main(string[] args)
        {
            using (WorkflowRuntime workflowRuntime = new WorkflowRuntime())
            {
                // Set when the instance completes or is terminated, so Main does not dispose the
                // runtime while the workflow is still running.
                AutoResetEvent waitHandle = new AutoResetEvent(false);
                workflowRuntime.WorkflowCompleted += 
                  delegate(object sender, WorkflowCompletedEventArgs e) { waitHandle.Set(); };
                workflowRuntime.WorkflowTerminated += 
                  delegate(object sender, WorkflowTerminatedEventArgs e)
                  {
                      Console.WriteLine(e.Exception.Message);
                      waitHandle.Set();
                  };

                ExternalDataExchangeService dataExchangeService = new ExternalDataExchangeService();
                // The exchange service joins the runtime before the manager is registered with it,
                // which lets the manager's events reach waiting instances.
                workflowRuntime.AddService(dataExchangeService);
                AppointmentManager appointmentManager = new AppointmentManager();
                dataExchangeService.AddService(appointmentManager);

                WorkflowInstance instance = workflowRuntime.CreateWorkflow(typeof(HospitalStateWorkflow.Workflow1));
                instance.Start();

                string name = "Joe";

                // The order matters because each state listens only for its own next event.
                appointmentManager.DoPaperwork(instance.InstanceId, name);
                appointmentManager.Wait(instance.InstanceId, name);
                appointmentManager.SeeDoctor(instance.InstanceId, name);
                appointmentManager.GoHome(instance.InstanceId, name);

                waitHandle.WaitOne();

                Console.ReadKey();
            }
        }
    }
}
