namespace Chapter_38 {
    public sealed partial class Workflow1 {
        [System.Diagnostics.DebuggerNonUserCode]
        private void InitializeComponent() {
            this.CanModifyActivities = true;
            System.Workflow.Activities.CodeCondition codeCondition1 = new System.Workflow.Activities.CodeCondition();
            this.Scold = new System.Workflow.Activities.CodeActivity();
            this.Reward = new System.Workflow.Activities.CodeActivity();
            this.ResolveProblem = new System.Workflow.Activities.IfElseBranchActivity();
            this.IsGood = new System.Workflow.Activities.IfElseBranchActivity();
            this.SeeDoctor = new System.Workflow.Activities.CodeActivity();
            this.VerifyPaperwork = new System.Workflow.Activities.IfElseActivity();
            this.CheckIn = new System.Workflow.Activities.CodeActivity();
            this.Scold.Name = "Scold";
            this.Scold.ExecuteCode += new System.EventHandler(this.FixPaperwork);
            this.Reward.Name = "Reward";
            this.Reward.ExecuteCode += new System.EventHandler(this.MoveToFrontOfLine);
            this.ResolveProblem.Activities.Add(this.Scold);
            this.ResolveProblem.Name = "ResolveProblem";
            this.IsGood.Activities.Add(this.Reward);
            codeCondition1.Condition += new System.EventHandler<System.Workflow.Activities.ConditionalEventArgs>(this.CheckPaperwork);
            this.IsGood.Condition = codeCondition1;
            this.IsGood.Name = "IsGood";
            this.SeeDoctor.Name = "SeeDoctor";
            this.SeeDoctor.ExecuteCode += new System.EventHandler(this.ExaminePatient);
            this.VerifyPaperwork.Activities.Add(this.IsGood);
            this.VerifyPaperwork.Activities.Add(this.ResolveProblem);
            this.VerifyPaperwork.Name = "VerifyPaperwork";
            this.CheckIn.Name = "CheckIn";
            this.CheckIn.ExecuteCode += new System.EventHandler(this.DoPaperwork);
            this.Activities.Add(this.CheckIn);
            this.Activities.Add(this.VerifyPaperwork);
            this.Activities.Add(this.SeeDoctor);
            this.Name = "Workflow1";
            this.CanModifyActivities = false;
        }
        
        #region Workflow Designer generated code
        
        private System.Workflow.Activities.IfElseBranchActivity ResolveProblem;
        
        private System.Workflow.Activities.IfElseBranchActivity IsGood;
        
        private System.Workflow.Activities.IfElseActivity VerifyPaperwork;

        private System.Workflow.Activities.CodeActivity Scold;

        private System.Workflow.Activities.CodeActivity Reward;

        private System.Workflow.Activities.CodeActivity SeeDoctor;

        private System.Workflow.Activities.CodeActivity CheckIn;
        #endregion
    }
}
