/*
 * Raises the four appointment events that drive the state machine in Workflow1. Each method builds
 * arguments for one instance and name, and Program calls the methods in the order the states
 * expect.
 */
using System;
using System.Workflow.Activities;

namespace HospitalStateWorkflow
{
    [Serializable]
    class AppointmentManager : IAppointment
    {
        public event EventHandler<AppointmentEventArgs> PatientArrived;
        public event EventHandler<AppointmentEventArgs> PaperworkDone;
        public event EventHandler<AppointmentEventArgs> DoctorReady;
        public event EventHandler<AppointmentEventArgs> AppointmentComplete;

        public void DoPaperwork(Guid instanceID, string name)
        {
            // Handled in the initial state, where StartAppointment runs before the workflow moves
            // to DoingPaperwork.
            PatientArrived(this, new AppointmentEventArgs(instanceID) { PatientName = name });
        }

        public void Wait(Guid instanceID, string name)
        {
            PaperworkDone(this, new AppointmentEventArgs(instanceID) { PatientName = name });
        }

        public void SeeDoctor(Guid instanceID, string name)
        {
            DoctorReady(this, new AppointmentEventArgs(instanceID) { PatientName = name });
        }

        public void GoHome(Guid instanceID, string name)
        {
            // Handled in SeeingDoctor, whose transition leads to the final state and completes the
            // instance.
            AppointmentComplete(this, new AppointmentEventArgs(instanceID) { PatientName = name });
        }
    }
}
