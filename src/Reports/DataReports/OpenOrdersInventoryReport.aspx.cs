/*
 * On first load, after a role check, fills ddlOrgs with an All entry (value 0) and the current
 * organization's partners. GenerateReport binds the repeater to every partner or the one chosen,
 * and each repeater item then fills its own GridView with that partner's rows through
 * TableWorkOrdersTableAdapter. The current organization comes from Session["OrganizationId"], and
 * the userRole query string decides which side of each work order it is on.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using LANVOVEX.Bll;
using LANVOVEX.Dal;
using LANVOVEX.Reports.dsReportsLANVOVEXTableAdapters;

namespace LANVOVEX.Reports.DataReports
{
    // The hub's "Open orders inventory" (ReportName=OpenOrders): each partner's open work orders (not delivered, quantity above 0),
    // read as the report viewer's report 1 reads them; userRole=Client lists the customer's contractors, otherwise the contractor's customers.
    public partial class OpenOrdersInventoryReport : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // A negative role id is read as not logged in, and the login page gets the current URL
            // as ReturnTo.
            if (clsUser.CurrentUserRoleId < 0)
            {
                Response.RedirectTo("/IXVALIN/Login.aspx?ReturnTo=" + Request.Url.ToString());
            }
            // Items are added only on the first request; view state keeps them across postbacks,
            // and adding them again would duplicate the list.
            if (!IsPostBack)
            {
                DirectionPanel.Direction = SessParam.Culture == "he" ? ContentDirection.RightToLeft : ContentDirection.LeftToRight;
                // AppendDataBoundItems keeps this All entry when DataBind adds the partners after
                // it.
                ddlOrgs.Items.Add(new ListItem("All", "0"));
                ddlOrgs.AppendDataBoundItems = true;
                ddlOrgs.DataSource = Partners();
                ddlOrgs.DataBind();
            }
        }

        bool IsClient
        {
            get { return Request.QueryString["userRole"] == "Client"; }
        }

        List<TableOrganization> Partners()
        {
            // Unboxing throws NullReferenceException when the session has no OrganizationId.
            int OrganizationId = (int)Session["OrganizationId"];
            // Client: the partners are the customer's contractors; otherwise they are the
            // contractor's customers.
            return IsClient ? clsOrganization.GetContractorsByClientId(OrganizationId) : clsOrganization.GetClientsByContractorId(OrganizationId);
        }

        protected void GenerateReport(object sender, EventArgs e)
        {
            // Value 0 is the All entry; any other value is one partner's OrganizationId.
            int SelectedOrganizationId = int.Parse(ddlOrgs.SelectedValue);
            FullReportRepeater.DataSource = SelectedOrganizationId == 0 ? Partners() : new List<TableOrganization> { clsOrganization.GetOrganizationById(SelectedOrganizationId) };
            FullReportRepeater.DataBind();
        }

        protected void OnFullRepeaterItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Each repeater item is one TableOrganization from the list bound in GenerateReport.
            int PartnerId = ((TableOrganization)e.Item.DataItem).OrganizationId;
            int OrganizationId = (int)Session["OrganizationId"];
            dsReportsLANVOVEX.TableWorkOrdersDataTable dtInventory = new dsReportsLANVOVEX.TableWorkOrdersDataTable();
            TableWorkOrdersTableAdapter adptInventory = new TableWorkOrdersTableAdapter();
            // Both Fill methods take (CustomerId, ContractorId): as client the current
            // organization is the customer, otherwise the partner is.
            if (IsClient)
                adptInventory.FillInventoryByOrgIdCustomer(dtInventory, OrganizationId, PartnerId);
            else
                adptInventory.FillInventoryByOrgIdContractor(dtInventory, PartnerId, OrganizationId);
            // The GridView must exist in the repeater's item template under this id.
            GridView ReportGridview = (GridView)e.Item.FindControl("ReportGridview");
            ReportGridview.DataSource = dtInventory;
            ReportGridview.DataBind();
        }
    }
}
