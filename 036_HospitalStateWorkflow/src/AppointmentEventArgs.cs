/*
 * Carries a patient name with each appointment event so that a workflow instance can receive it
 * through external data exchange.
 */
using System;
using System.Workflow.Activities;

namespace HospitalStateWorkflow
{
    [Serializable]
    public class AppointmentEventArgs : ExternalDataEventArgs
    {
        private string m_PatientName;
        public string PatientName
        {
            get { return m_PatientName; }
            set { m_PatientName = value; }
        }
        public AppointmentEventArgs(Guid instanceID) : base(instanceID)
        {
            this.PatientName = string.Empty;
            // The runtime delivers the event only once the target instance is idle.
            WaitForIdle = true;
        }
    }
}
