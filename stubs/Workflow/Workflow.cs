// Stand-in for Windows Workflow Foundation 3 (System.Workflow.Runtime, .Activities, .ComponentModel):
// Mono ships those assemblies as empty placeholders and no package serves them. It holds only the
// types and members that 030_Chapter38 and 036_HospitalStateWorkflow use. A workflow runs on a thread
// of its own as its designer code composes it: children in order; in an if/else the first branch
// whose condition holds (a branch without one is the else); a state machine starts at
// InitialStateName and, in each state, waits for the external event of one of its event-driven
// activities (raised by a service added to ExternalDataExchangeService, matched by interface, event
// name and instance id, queued in order), runs that activity's other children, and moves where a
// SetStateActivity says, until CompletedStateName. An exception from an activity terminates the
// workflow.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Workflow.Activities;
using System.Workflow.ComponentModel;

namespace System.Workflow.ComponentModel
{
    public class Activity
    {
        public string Name { get; set; }

        internal virtual void Execute(Runtime.WorkflowInstance instance)
        {
        }
    }

    public class CompositeActivity : Activity
    {
        public List<Activity> Activities { get; } = new List<Activity>();
        public bool CanModifyActivities { get; set; }

        internal override void Execute(Runtime.WorkflowInstance instance)
        {
            foreach (Activity child in Activities)
                child.Execute(instance);
        }
    }

    public abstract class ActivityCondition
    {
        internal abstract bool Evaluate(Activity activity);
    }
}

namespace System.Workflow.Activities
{
    public class SequentialWorkflowActivity : CompositeActivity
    {
    }

    public class CodeActivity : Activity
    {
        public event EventHandler ExecuteCode;

        internal override void Execute(Runtime.WorkflowInstance instance)
        {
            ExecuteCode?.Invoke(this, EventArgs.Empty);
        }
    }

    public class IfElseActivity : CompositeActivity
    {
        internal override void Execute(Runtime.WorkflowInstance instance)
        {
            Activities.Cast<IfElseBranchActivity>()
                .FirstOrDefault(branch => branch.Condition == null || branch.Condition.Evaluate(branch))
                ?.Execute(instance);
        }
    }

    public class IfElseBranchActivity : CompositeActivity
    {
        public ActivityCondition Condition { get; set; }
    }

    public class CodeCondition : ActivityCondition
    {
        public event EventHandler<ConditionalEventArgs> Condition;

        internal override bool Evaluate(Activity activity)
        {
            var e = new ConditionalEventArgs();
            Condition?.Invoke(activity, e);
            return e.Result;
        }
    }

    public class ConditionalEventArgs : EventArgs
    {
        public bool Result { get; set; }
    }

    public class StateActivity : CompositeActivity
    {
    }

    public class EventDrivenActivity : CompositeActivity
    {
    }

    public class StateMachineWorkflowActivity : StateActivity
    {
        public string InitialStateName { get; set; }
        public string CompletedStateName { get; set; }
        /// <summary>
        /// Stored but never evaluated here, unlike Windows Workflow Foundation, which consults it
        /// before allowing a change to a running instance.
        /// </summary>
        public ActivityCondition DynamicUpdateCondition { get; set; }

        internal override void Execute(Runtime.WorkflowInstance instance)
        {
            instance.State = InitialStateName;
            while (instance.State != CompletedStateName)
            {
                var state = (StateActivity)Activities.Single(a => a.Name == instance.State);
                List<EventDrivenActivity> handlers = state.Activities.OfType<EventDrivenActivity>().ToList();
                HandleExternalEventActivity trigger = instance.WaitFor(handlers.Select(h => (HandleExternalEventActivity)h.Activities[0]).ToList());
                foreach (Activity next in handlers.Single(h => h.Activities[0] == trigger).Activities.Skip(1))
                    next.Execute(instance);
            }
        }
    }

    public class HandleExternalEventActivity : Activity
    {
        public string EventName { get; set; }
        public Type InterfaceType { get; set; }
    }

    public class SetStateActivity : Activity
    {
        public string TargetStateName { get; set; }

        internal override void Execute(Runtime.WorkflowInstance instance)
        {
            instance.State = TargetStateName;
        }
    }

    [AttributeUsage(AttributeTargets.Interface)]
    public sealed class ExternalDataExchangeAttribute : Attribute
    {
    }

    [Serializable]
    public class ExternalDataEventArgs : EventArgs
    {
        public ExternalDataEventArgs(Guid instanceId)
        {
            InstanceId = instanceId;
        }

        public Guid InstanceId { get; }
        /// <summary>
        /// Stored but ignored: the event is queued at once, whereas Windows Workflow Foundation can
        /// hold the raise until the workflow is idle.
        /// </summary>
        public bool WaitForIdle { get; set; }
    }

    /// <summary>Delivers the events of the services added to it to the workflow instances they name.</summary>
    public class ExternalDataExchangeService
    {
        internal Runtime.WorkflowRuntime Runtime;

        public void AddService(object service)
        {
            foreach (Type contract in service.GetType().GetInterfaces().Where(i => i.IsDefined(typeof(ExternalDataExchangeAttribute), false)))
                foreach (EventInfo e in contract.GetEvents())
                {
                    var delivery = new Delivery { Exchange = this, Contract = contract, EventName = e.Name };
                    e.AddEventHandler(service, Delegate.CreateDelegate(e.EventHandlerType, delivery, typeof(Delivery).GetMethod("Raise")));
                }
        }

        class Delivery
        {
            public ExternalDataExchangeService Exchange;
            public Type Contract;
            public string EventName;

            public void Raise(object sender, ExternalDataEventArgs e)
            {
                Exchange.Runtime.Instance(e.InstanceId).Deliver(Contract, EventName);
            }
        }
    }
}

namespace System.Workflow.Runtime
{
    public class WorkflowRuntime : IDisposable
    {
        readonly Dictionary<Guid, WorkflowInstance> instances = new Dictionary<Guid, WorkflowInstance>();

        public event EventHandler<WorkflowCompletedEventArgs> WorkflowCompleted;
        public event EventHandler<WorkflowTerminatedEventArgs> WorkflowTerminated;

        public WorkflowInstance CreateWorkflow(Type workflowType)
        {
            var instance = new WorkflowInstance(this, (Activity)Activator.CreateInstance(workflowType));
            lock (instances) instances.Add(instance.InstanceId, instance);
            return instance;
        }

        /// <summary>
        /// Only an ExternalDataExchangeService is used, and only to learn this runtime; any other
        /// service is dropped, unlike Windows Workflow Foundation, where GetService would return
        /// it.
        /// </summary>
        public void AddService(object service)
        {
            if (service is ExternalDataExchangeService exchange)
                exchange.Runtime = this;
        }

        internal WorkflowInstance Instance(Guid instanceId)
        {
            lock (instances) return instances[instanceId];
        }

        internal void Finished(Exception error)
        {
            if (error == null)
                WorkflowCompleted?.Invoke(this, new WorkflowCompletedEventArgs());
            else
                WorkflowTerminated?.Invoke(this, new WorkflowTerminatedEventArgs(error));
        }

        /// <summary>
        /// Does nothing, unlike Windows Workflow Foundation, where Dispose stops the runtime;
        /// workflows still running here keep their background threads.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class WorkflowInstance
    {
        readonly WorkflowRuntime runtime;
        readonly Activity workflow;
        readonly List<KeyValuePair<Type, string>> events = new List<KeyValuePair<Type, string>>();
        internal string State;

        internal WorkflowInstance(WorkflowRuntime runtime, Activity workflow)
        {
            this.runtime = runtime;
            this.workflow = workflow;
        }

        public Guid InstanceId { get; } = Guid.NewGuid();

        public void Start()
        {
            new Thread(() =>
            {
                Exception error = null;
                try
                {
                    workflow.Execute(this);
                }
                catch (Exception e)
                {
                    error = e;
                }
                runtime.Finished(error);
            }) { IsBackground = true }.Start();
        }

        internal void Deliver(Type contract, string eventName)
        {
            lock (events)
            {
                events.Add(new KeyValuePair<Type, string>(contract, eventName));
                Monitor.PulseAll(events);
            }
        }

        /// <summary>Takes the first queued event that one of the activities handles.</summary>
        internal HandleExternalEventActivity WaitFor(List<HandleExternalEventActivity> handlers)
        {
            lock (events)
                while (true)
                {
                    foreach (var e in events)
                    {
                        HandleExternalEventActivity handler = handlers.FirstOrDefault(h => h.InterfaceType == e.Key && h.EventName == e.Value);
                        if (handler != null)
                        {
                            events.Remove(e);
                            return handler;
                        }
                    }
                    Monitor.Wait(events);
                }
        }
    }

    /// <summary>
    /// Carries nothing, unlike Windows Workflow Foundation, whose completed event gives the
    /// instance and its output parameters.
    /// </summary>
    public class WorkflowCompletedEventArgs : EventArgs
    {
    }

    public class WorkflowTerminatedEventArgs : EventArgs
    {
        internal WorkflowTerminatedEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }
}
