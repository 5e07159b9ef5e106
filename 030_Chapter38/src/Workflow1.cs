/*
 * Runs a patient visit as a sequence: CheckIn calls DoPaperwork, VerifyPaperwork branches on
 * CheckPaperwork, then SeeDoctor calls ExaminePatient. All handlers share m_waitList, so the name
 * added at check-in makes the later check succeed.
 */
using System.Collections.Generic;
using System.Workflow.Activities;
using System;

namespace Chapter_38 {
    public sealed partial class Workflow1 : SequentialWorkflowActivity {
        public string PatientName { get; set; }
        private List<string> m_waitList = new List<string>();

        public Workflow1() {
            InitializeComponent();
        }

        private void DoPaperwork(object sender, EventArgs e) {
            m_waitList.Add(PatientName);
        }

        /// <summary>
        /// True runs the IsGood branch (MoveToFrontOfLine); false runs ResolveProblem
        /// (FixPaperwork).
        /// </summary>
        private void CheckPaperwork(object sender, ConditionalEventArgs e) {
            e.Result = m_waitList.Contains(PatientName);
        }

        private void MoveToFrontOfLine(object sender, EventArgs e) {
            Console.WriteLine("Hooray, paperwork is correct!");
        }

        private void FixPaperwork(object sender, EventArgs e) {
            // The guard keeps a name from being listed twice.
            if (!m_waitList.Contains(PatientName))
                m_waitList.Add(PatientName);
        }

        private void ExaminePatient(object sender, EventArgs e) {
            Console.WriteLine("You're healthy.");
        }
    }
}
