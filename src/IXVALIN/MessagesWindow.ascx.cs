/*
 * Fills a repeater with the messages for the organization id held in session, binding again on
 * every load. GetData returns null when session holds no organization id. BindData binds from the
 * same session value. The message button opens the messages page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LANVOVEX.Bll;
using System.Collections.Generic;

namespace LANVOVEX.IXVALIN
{
    public partial class MessagesWindow : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Repeater1.DataSource = GetData();
            Repeater1.DataBind();
        }

        public List<clsMessageForOrg>GetData()
        {

            if (Session["OrganizationId"] != null)
            {
                return clsMessageForOrg.GetMessages(int.Parse(Session["OrganizationId"].ToString()));
            }
            else   
                return null;
        }

        public void BindData(int OrgId)
        {
            Repeater1.DataSource = clsMessageForOrg.GetMessages(int.Parse(Session["OrganizationId"].ToString()));
            Repeater1.DataBind();
        }

        protected void btnMsg_Click(object sender, EventArgs e)
        {
            Response.RedirectTo("~/IXVALIN/Messages.aspx");
        }
    }
}
