using System;

namespace TemplatePatternDemo
{
    class Program
    {
        static void Main(string[] args)
        {
            // The leading and trailing newlines set off each sequence's output from the other.
            Console.WriteLine("\nProcessing Hospital Appointment:\n");
            // Held through the base type so ProcessAppointment dispatches to the overrides of each
            // concrete class.
            Appointments app = new HospitalAppointments();
            app.ProcessAppointment();

            Console.WriteLine("\nProcessing Clinic Appointment:\n");
            // Reusing the same variable shows one call site yielding a different sequence per
            // subclass.
            app = new ClinicAppointments();
            app.ProcessAppointment();

            // Wait for user
            Console.ReadKey();
        }
    }

    /// <summary>
    /// Template base: ProcessAppointment fixes the order schedule, sign in, screen, diagnose,
    /// treat; subclasses supply only the steps, never the order.
    /// </summary>
    public abstract class Appointments
    {
        // Sign Patient in for Appointment
        public abstract void SignPatientIn();

        // Take Vitals
        public abstract void ScreenPatient();

        // Enact the treatment based on the appointment
        public abstract void TreatPatient();

        //The template method.
        public void ProcessAppointment()
        {
            // Schedule appt., if applicable
            this.ScheduleAppointment();

            // Sign in to wait for the doctor
            this.SignPatientIn();

            //Get patient vitals
            this.ScreenPatient();

            // Diagnose the patient
            this.DiagnosePatient();

            // Prescribe procedure
            this.TreatPatient();
        }

        // Elective appointment
        public virtual void ScheduleAppointment()
        {
            // Default hook output; ClinicAppointments keeps it, so the clinic run prints this line
            // first.
            Console.WriteLine("No Schedule - Emergency or Walk-In");
        }

        // Virtual - by default the diagnosis is already on file.
        public virtual void DiagnosePatient()
        {
            // Default hook output; HospitalAppointments keeps it, so only the hospital run prints
            // this between screening and treatment.
            Console.WriteLine("Patient diagnosis is already on file.");
        }
    }

    // Final version of the Hospital sequence
    public class HospitalAppointments : Appointments
    {
        // Override the hook method for scheduling appointments.
        public override void ScheduleAppointment()
        {
            // Replaces the base default, so the hospital sequence always opens with a referral
            // instead of the walk-in line.
            Console.WriteLine("Doctor refers patient and sets up appointment.");
        }

        // Sign in and wait for scheduled appointment time.
        public override void SignPatientIn()
        {
            Console.WriteLine("Sign in and wait for scheduled appointment time.");
        }

        // Just check patient vitals
        public override void ScreenPatient()
        {
            Console.WriteLine("Get vital signs and consult on procedure.");
        }

        // Surgery is the only treatment in the hospital
        public override void TreatPatient()
        {
            Console.WriteLine("Operate.");
        }
    }

    // Final version of the Clinic sequence
    public class ClinicAppointments : Appointments
    {
        // Assume checking in is the same as signing in.
        // Take a number and wait.
        public override void SignPatientIn()
        {
            Console.WriteLine("Take a number and wait.");
        }

        // Nurse gets the height, weight, and takes the blood pressure
        public override void ScreenPatient()
        {
            Console.WriteLine("Get height, weight, and take blood pressure.");
        }

        // Override hook method - doctor sees the patient.
        public override void DiagnosePatient()
        {
            // Replaces the on-file default, so the clinic diagnosis step prints an examination.
            Console.WriteLine("Doctor examines patient.");
        }


        // People out to a clinic only get pills.
        public override void TreatPatient()
        {
            Console.WriteLine("Write subscription for pills.");
        }
    }
}
