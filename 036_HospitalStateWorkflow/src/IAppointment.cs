/*
 * Declares the events a workflow can wait for; the attribute lets HandleExternalEventActivity bind
 * to each event by name.
 */
using System;
using System.Workflow.Activities;

namespace HospitalStateWorkflow
{
    [ExternalDataExchange]
    public interface IAppointment
    {        
        event EventHandler<AppointmentEventArgs> PatientArrived;
        event EventHandler<AppointmentEventArgs> PaperworkDone;
        event EventHandler<AppointmentEventArgs> DoctorReady;
        event EventHandler<AppointmentEventArgs> AppointmentComplete;
    }
}
