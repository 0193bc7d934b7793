/*
 * On the first load, shows two grids for the session organization, its clients and its
 * contractors, with the text direction set by culture.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LANVOVEX.Reports.DataReports
{
    public partial class RelatedOrganizationsSummary : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.IsPostBack == false)
            {
                if (SessParam.Culture == "he")
                {
                    DirectionPanel.Direction = ContentDirection.RightToLeft;
                }
                else
                {
                    DirectionPanel.Direction = ContentDirection.LeftToRight;
                }
                CustomersGrid.DataSource = LANVOVEX.Bll.clsOrganization.GetClientsByContractorId((int)Session["OrganizationId"]);
                ContractorsGrid.DataSource = LANVOVEX.Bll.clsOrganization.GetContractorsByClientId((int)Session["OrganizationId"]);
                CustomersGrid.DataBind();
                ContractorsGrid.DataBind();

                // DemoPanel is shown only when the session user id is 39; a missing UserId throws.
                DemoPanel.Visible = Session["UserId"].ToString() == "39";
            }
        }
    }
}
