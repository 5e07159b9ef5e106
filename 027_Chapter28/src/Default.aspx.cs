/*
 * Greets the typed name after a three-second server pause and writes the server's current time on
 * each timer tick.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Chapter_28
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnHello_Click(object sender, EventArgs e)
        {
            // Encoding makes typed markup display as text, not HTML.
            lblResponse.Text = "Hello " + HttpUtility.HtmlEncode(txtName.Text);
            System.Threading.Thread.Sleep(3000);
        }

        protected void Timer1_Tick(object sender, EventArgs e)
        {
            lblTime.Text = DateTime.Now.ToString();
        }
    }
}
