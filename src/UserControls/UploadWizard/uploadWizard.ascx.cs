/*
 * A user control whose code-behind adds no behaviour; its load handler is empty.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LANVOVEX.Dal;
using System.Data.Sql;
using System.Data.SqlClient;
using CrystalDecisions.Web;

namespace LANVOVEX.UserControls
{
    public partial class uploadWizard : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
