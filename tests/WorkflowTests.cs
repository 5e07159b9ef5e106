/*
 * Runs the two workflow programs' Main in process and compares the full printed sequence of steps,
 * with carriage returns removed so the expected text uses \n line ends.
 */
using Xunit;

namespace Tests
{
    /// <summary>The two workflows on the Workflow Foundation stand-in (stubs/Workflow).</summary>
    public class WorkflowTests
    {
        [Fact]
        public void SequentialWorkflowVerifiesThePaperworkThenSeesTheDoctor()
        {
            // Both lines must appear in this order, so the paperwork step has to finish before the
            // doctor step.
            Assert.Equal("Hooray, paperwork is correct!\nYou're healthy.\n",
                new Part("030_Chapter38", "Chapter38.exe").Run("Chapter_38.Program").Replace("\r", ""));
        }

        [Fact]
        public void StateMachineWorkflowFollowsTheAppointmentEvents()
        {
            Assert.Equal("Patient Arrived.\nDoing Paperwork.\nWaiting For Doctor\nSeeing Doctor\n",
                new Part("036_HospitalStateWorkflow", "HospitalStateWorkflow.exe").Run("HospitalStateWorkflow.Program").Replace("\r", ""));
        }
    }
}
