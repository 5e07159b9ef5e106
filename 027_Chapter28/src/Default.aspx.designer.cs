namespace Chapter_28
{
    public partial class Default
    {
        protected global::System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.TextBox txtName;

        protected global::System.Web.UI.WebControls.Label lblResponse;

        protected global::System.Web.UI.WebControls.Button btnHello;

        protected global::System.Web.UI.UpdateProgress UpdateProgress1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel2;

        protected global::System.Web.UI.WebControls.Label lblTime;

        protected global::System.Web.UI.Timer Timer1;
    }
}
