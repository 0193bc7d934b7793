/*
 * Lists an organization's messages in a Repeater and can also build a small in-memory DataSet.
 * Both methods go through Session: BindData reads the organization id from it, and GetData writes
 * the table it builds into it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LANVOVEX.Bll;

namespace LANVOVEX.UserControls
{
    public class MessagesControl : System.Web.UI.UserControl
    {
        protected Repeater Repeater1;
        protected ObjectDataSource ObjectDataSource1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        public void BindData(int OrgId)
        {
            // The messages come from clsMessageForOrg for the OrganizationId session value. That
            // value must be present and its text must parse as an int, or this throws before
            // anything is bound.
            Repeater1.DataSource = clsMessageForOrg.GetMessages(int.Parse(Session["OrganizationId"].ToString()));
            Repeater1.DataBind();
        }

        public DataSet GetData()
        {
            DataSet dsNews = new DataSet();
            
            DataTable dt = new DataTable("News");

            dt.Columns.Add(new DataColumn("Id", typeof(Int32)));
            dt.Columns.Add(new DataColumn("Url", typeof(String)));
            dt.Columns.Add(new DataColumn("Desc", typeof(String)));
            DataRow dr;
            // Builds rows numbered 1 to 10, so row 3 holds Id 3, "URL3" and "Description 3". The
            // same table is also stored in Session["dt"].
            for (int i = 1; i <= 10; i++)
            {
                dr = dt.NewRow();
                dr[0] = i;
                dr[1] = "URL" + i.ToString();
                dr[2] = "Description " + i.ToString();
                dt.Rows.Add(dr);

            }
            dsNews.Tables.Add(dt);
            Session["dt"] = dt;
            return dsNews;


        }
    }
}
