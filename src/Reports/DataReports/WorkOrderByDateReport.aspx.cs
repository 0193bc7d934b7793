/*
 * Builds a work-order-by-date report for the signed-in organization's counterparties: its
 * contractors when the session organization is a client, its clients otherwise. The organization
 * dropdown is filled once with an "All" entry valued 0 ahead of the bound list. GenerateReport
 * takes either every counterparty or the one selected, binds an anchor list only in the "All"
 * case, and binds a repeater. That repeater's ItemCreated handler fills each item's grid from
 * ReportsGenerator, using the page's date range and chosen date column.
 */
using System;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using LANVOVEX.Dal;

namespace LANVOVEX.Reports.DataReports
{
    public partial class WorkOrderByDateReport : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {

                // A negative role id is treated as not signed in, and the user is sent to login
                // with the current URL as the return target.
                if (Bll.clsUser.CurrentUserRoleId < 0)
                { Response.RedirectTo("/IXVALIN/Login.aspx?ReturnTo=" + Request.Url.ToString()); }
                // The Hebrew culture switches the panel to right-to-left layout.
                if (SessParam.Culture == "he")
                {
                    DirectionPanel.Direction = ContentDirection.RightToLeft;
                }
                else
                {
                    DirectionPanel.Direction = ContentDirection.LeftToRight;
                }
                DemoPanel.Visible = Session["UserId"].ToString() == "39"; 
            }
        }

        protected void ddlOrgs_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                ddlOrgs.Items.Clear();
                ListItem li = new ListItem("All", "0");

                ddlOrgs.Items.Add(li);

                // Keeps the "All" item when DataBind appends the bound organizations after it.
                ddlOrgs.AppendDataBoundItems = true;

                if (SessParam.IsClient)
                {
                    ddlOrgs.DataSource = Bll.clsOrganization.GetContractorsByClientId((int)Session["OrganizationId"]);
                    ddlOrgs.DataBind();
                }
                else
                {
                    ddlOrgs.DataSource = Bll.clsOrganization.GetClientsByContractorId((int)Session["OrganizationId"]);
                    ddlOrgs.DataBind();
                }
            }

        }

        protected void GenerateReport(Object sender, EventArgs e)
        {
            List<TableOrganization> selectedList = new List<TableOrganization>();
            int selectedOrgId = int.Parse(ddlOrgs.SelectedValue);
            // The value 0 is the "All" entry added in ddlOrgs_Load.
            if (selectedOrgId == 0)
            {
                OrgListPanel.Visible = true;
                if (SessParam.IsClient)
                {
                    selectedList = Bll.clsOrganization.GetContractorsByClientId((int)Session["OrganizationId"]);
                }
                else
                {
                    selectedList = Bll.clsOrganization.GetClientsByContractorId((int)Session["OrganizationId"]);
                }
            }
            else
            {
                // For a single organization the anchor list is hidden and the repeater gets one
                // item.
                selectedList.Add(Bll.clsOrganization.GetOrganizationById(selectedOrgId)) ;
                OrgListPanel.Visible = false;
            }
            ReportTablesPanel.Visible = true;

            if (OrgListPanel.Visible)
            {
                ReportOrganizationsAnchorsRepeater.DataSource = selectedList;
                ReportOrganizationsAnchorsRepeater.DataBind();
            } 
            FullReportRepeater.DataSource = selectedList;
            FullReportRepeater.DataBind();

        }
        protected void OnFullRepeaterItemCreated(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                string orgId = (e.Item.FindControl("OrganizationIdHiddenField") as HiddenField).Value;
                string clientIdstring;
                 string contractorIdstring;
                // The session organization takes the role it holds, client or contractor, and the
                // repeater item's organization takes the other.
                if (SessParam.IsClient)
                {
                    clientIdstring = Session["OrganizationId"].ToString();
                    contractorIdstring = orgId;
                }
                else
                {
                    clientIdstring = orgId;
                    contractorIdstring = Session["OrganizationId"].ToString();
                }
                // The dates come from read-only text boxes as text. A value that does not parse
                // throws FormatException.
                DateTime fromDate = DateTime.Parse(txtFromDate.Text.Trim());
                DateTime toDate = DateTime.Parse(txtToDate.Text.Trim());
                GridView grid = (e.Item.FindControl("ActualReportGridview") as GridView);
                grid.DataSource = Bll.ReportsGenerator.WorkordersByDate(clientIdstring,
                    contractorIdstring, fromDate, toDate , ddlLateOrderColumnDate.SelectedValue); 
                grid.DataBind();
            }
        }
        protected string FormatDate(Object Date)
        {
            string returnValue;
            try
            {
                // Uses the current culture's short date pattern. A null or unparseable value makes
                // the try fail, and the catch returns an empty string instead.
                returnValue = String.Format("{0:d}", DateTime.Parse(Date.ToString()));
            }
            catch
            {
                returnValue = "";
            }

            return returnValue;
        }
    }
}
