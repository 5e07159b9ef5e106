using System.Workflow.Activities;

namespace HospitalStateWorkflow
{
    partial class Workflow1 
    {
        #region Designer generated code
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        private void InitializeComponent()
        {
            this.CanModifyActivities = true;
            this.setStateActivity4 = new global::System.Workflow.Activities.SetStateActivity();
            this.codeActivity4 = new global::System.Workflow.Activities.CodeActivity();
            this.handleExternalEventActivity4 = new global::System.Workflow.Activities.HandleExternalEventActivity();
            this.setStateActivity3 = new global::System.Workflow.Activities.SetStateActivity();
            this.codeActivity3 = new global::System.Workflow.Activities.CodeActivity();
            this.handleExternalEventActivity3 = new global::System.Workflow.Activities.HandleExternalEventActivity();
            this.setStateActivity2 = new global::System.Workflow.Activities.SetStateActivity();
            this.codeActivity2 = new global::System.Workflow.Activities.CodeActivity();
            this.handleExternalEventActivity2 = new global::System.Workflow.Activities.HandleExternalEventActivity();
            this.setStateActivity1 = new global::System.Workflow.Activities.SetStateActivity();
            this.codeActivity1 = new global::System.Workflow.Activities.CodeActivity();
            this.handleExternalEventActivity1 = new global::System.Workflow.Activities.HandleExternalEventActivity();
            this.eventDrivenActivity4 = new global::System.Workflow.Activities.EventDrivenActivity();
            this.eventDrivenActivity3 = new global::System.Workflow.Activities.EventDrivenActivity();
            this.eventDrivenActivity2 = new global::System.Workflow.Activities.EventDrivenActivity();
            this.eventDrivenActivity1 = new global::System.Workflow.Activities.EventDrivenActivity();
            this.Workflow1FinalState = new global::System.Workflow.Activities.StateActivity();
            this.SeeingDoctor = new global::System.Workflow.Activities.StateActivity();
            this.Waiting = new global::System.Workflow.Activities.StateActivity();
            this.DoingPaperwork = new global::System.Workflow.Activities.StateActivity();
            this.Workflow1InitialState = new global::System.Workflow.Activities.StateActivity();
            // 
            // setStateActivity4
            // 
            this.setStateActivity4.Name = "setStateActivity4";
            this.setStateActivity4.TargetStateName = "Workflow1FinalState";
            // 
            // codeActivity4
            // 
            this.codeActivity4.Name = "codeActivity4";
            this.codeActivity4.ExecuteCode += new global::System.EventHandler(this.InWithDoctor);
            // 
            // handleExternalEventActivity4
            // 
            this.handleExternalEventActivity4.EventName = "AppointmentComplete";
            this.handleExternalEventActivity4.InterfaceType = typeof(global::HospitalStateWorkflow.IAppointment);
            this.handleExternalEventActivity4.Name = "handleExternalEventActivity4";
            // 
            // setStateActivity3
            // 
            this.setStateActivity3.Name = "setStateActivity3";
            this.setStateActivity3.TargetStateName = "SeeingDoctor";
            // 
            // codeActivity3
            // 
            this.codeActivity3.Name = "codeActivity3";
            this.codeActivity3.ExecuteCode += new global::System.EventHandler(this.WaitingForDoctor);
            // 
            // handleExternalEventActivity3
            // 
            this.handleExternalEventActivity3.EventName = "DoctorReady";
            this.handleExternalEventActivity3.InterfaceType = typeof(global::HospitalStateWorkflow.IAppointment);
            this.handleExternalEventActivity3.Name = "handleExternalEventActivity3";
            // 
            // setStateActivity2
            // 
            this.setStateActivity2.Name = "setStateActivity2";
            this.setStateActivity2.TargetStateName = "Waiting";
            // 
            // codeActivity2
            // 
            this.codeActivity2.Name = "codeActivity2";
            this.codeActivity2.ExecuteCode += new global::System.EventHandler(this.DoPaperwork);
            // 
            // handleExternalEventActivity2
            // 
            this.handleExternalEventActivity2.EventName = "PaperworkDone";
            this.handleExternalEventActivity2.InterfaceType = typeof(global::HospitalStateWorkflow.IAppointment);
            this.handleExternalEventActivity2.Name = "handleExternalEventActivity2";
            // 
            // setStateActivity1
            // 
            this.setStateActivity1.Name = "setStateActivity1";
            this.setStateActivity1.TargetStateName = "DoingPaperwork";
            // 
            // codeActivity1
            // 
            this.codeActivity1.Name = "codeActivity1";
            this.codeActivity1.ExecuteCode += new global::System.EventHandler(this.StartAppointment);
            // 
            // handleExternalEventActivity1
            // 
            this.handleExternalEventActivity1.EventName = "PatientArrived";
            this.handleExternalEventActivity1.InterfaceType = typeof(global::HospitalStateWorkflow.IAppointment);
            this.handleExternalEventActivity1.Name = "handleExternalEventActivity1";
            // 
            // eventDrivenActivity4
            // 
            this.eventDrivenActivity4.Activities.Add(this.handleExternalEventActivity4);
            this.eventDrivenActivity4.Activities.Add(this.codeActivity4);
            this.eventDrivenActivity4.Activities.Add(this.setStateActivity4);
            this.eventDrivenActivity4.Name = "eventDrivenActivity4";
            // 
            // eventDrivenActivity3
            // 
            this.eventDrivenActivity3.Activities.Add(this.handleExternalEventActivity3);
            this.eventDrivenActivity3.Activities.Add(this.codeActivity3);
            this.eventDrivenActivity3.Activities.Add(this.setStateActivity3);
            this.eventDrivenActivity3.Name = "eventDrivenActivity3";
            // 
            // eventDrivenActivity2
            // 
            this.eventDrivenActivity2.Activities.Add(this.handleExternalEventActivity2);
            this.eventDrivenActivity2.Activities.Add(this.codeActivity2);
            this.eventDrivenActivity2.Activities.Add(this.setStateActivity2);
            this.eventDrivenActivity2.Name = "eventDrivenActivity2";
            // 
            // eventDrivenActivity1
            // 
            this.eventDrivenActivity1.Activities.Add(this.handleExternalEventActivity1);
            this.eventDrivenActivity1.Activities.Add(this.codeActivity1);
            this.eventDrivenActivity1.Activities.Add(this.setStateActivity1);
            this.eventDrivenActivity1.Name = "eventDrivenActivity1";
            // 
            // Workflow1FinalState
            // 
            this.Workflow1FinalState.Name = "Workflow1FinalState";
            // 
            // SeeingDoctor
            // 
            this.SeeingDoctor.Activities.Add(this.eventDrivenActivity4);
            this.SeeingDoctor.Name = "SeeingDoctor";
            // 
            // Waiting
            // 
            this.Waiting.Activities.Add(this.eventDrivenActivity3);
            this.Waiting.Name = "Waiting";
            // 
            // DoingPaperwork
            // 
            this.DoingPaperwork.Activities.Add(this.eventDrivenActivity2);
            this.DoingPaperwork.Name = "DoingPaperwork";
            // 
            // Workflow1InitialState
            // 
            this.Workflow1InitialState.Activities.Add(this.eventDrivenActivity1);
            this.Workflow1InitialState.Name = "Workflow1InitialState";
            // 
            // Workflow1
            // 
            this.Activities.Add(this.Workflow1InitialState);
            this.Activities.Add(this.DoingPaperwork);
            this.Activities.Add(this.Waiting);
            this.Activities.Add(this.SeeingDoctor);
            this.Activities.Add(this.Workflow1FinalState);
            this.CompletedStateName = "Workflow1FinalState";
            this.DynamicUpdateCondition = null;
            this.InitialStateName = "Workflow1InitialState";
            this.Name = "Workflow1";
            this.CanModifyActivities = false;

        }

        #endregion

        private StateActivity DoingPaperwork;
        private StateActivity SeeingDoctor;
        private StateActivity Waiting;
        private StateActivity Workflow1FinalState;
        private HandleExternalEventActivity handleExternalEventActivity1;
        private EventDrivenActivity eventDrivenActivity4;
        private EventDrivenActivity eventDrivenActivity3;
        private EventDrivenActivity eventDrivenActivity2;
        private EventDrivenActivity eventDrivenActivity1;
        private CodeActivity codeActivity1;
        private SetStateActivity setStateActivity1;
        private SetStateActivity setStateActivity2;
        private CodeActivity codeActivity2;
        private HandleExternalEventActivity handleExternalEventActivity2;
        private SetStateActivity setStateActivity4;
        private CodeActivity codeActivity4;
        private HandleExternalEventActivity handleExternalEventActivity4;
        private SetStateActivity setStateActivity3;
        private CodeActivity codeActivity3;
        private HandleExternalEventActivity handleExternalEventActivity3;
        private StateActivity Workflow1InitialState;
    }
}
