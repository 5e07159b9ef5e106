/*
 * Defines a state machine that runs from the initial state through DoingPaperwork, Waiting and
 * SeeingDoctor to the final state, one step per external event. Each handler below prints a line
 * when its event arrives, before the transition.
 */
using System;
using System.ComponentModel.Design;
using System.Collections.Generic;
using System.Workflow.ComponentModel;
using System.Workflow.Runtime;
using System.Workflow.Activities;

namespace HospitalStateWorkflow
{
    public sealed partial class Workflow1 : StateMachineWorkflowActivity
    {
        private string m_PatientName;
        public string PatientName
        {
            get { return m_PatientName; }
            set { m_PatientName = value; }
        }

        private List<string> m_waitList = new List<string>();

        public Workflow1()
        {
            InitializeComponent();
        }

        private void StartAppointment(object sender, EventArgs e)
        {
            Console.WriteLine("Patient Arrived.");
        }

        /// <summary>
        /// Runs on PaperworkDone, just before the move to Waiting.
        /// </summary>
        private void DoPaperwork(object sender, EventArgs e)
        {
            Console.WriteLine("Doing Paperwork.");
        }
        private void WaitingForDoctor(object sender, EventArgs e)
        {
            Console.WriteLine("Waiting For Doctor");
        }

        /// <summary>
        /// Runs on AppointmentComplete, the last output before the final state.
        /// </summary>
        private void InWithDoctor(object sender, EventArgs e)
        {
            Console.WriteLine("Seeing Doctor");
        }
    }
}
