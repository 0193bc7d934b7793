/*
 * Lets the user pick one of the older reports and set its filters, then opens reportsViewer.aspx
 * in a popup with a key to the chosen parameters. On each postback, Page_Load shows or hides the
 * filter controls by the selected report id, before the click handlers run. The submit handler
 * packs the choices into a ReportInfo and registers it with ReportInfo.AddReportInfo. For one
 * session user id the page also moves a demo forward and adds hover hints. The organization
 * dropdown is filled only on the first request.
 */
#region namespaces
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LANVOVEX.Bll;
#endregion

namespace LANVOVEX.Reports
{
    public partial class reportsParams : BasePage
    {
        #region client reports properties
        private ReportInfo repInfo;
        #endregion

        private string userRole = "";
                
        protected void Page_Load(object sender, EventArgs e)
        {
            // Visibility is worked out again on each postback from the current dropdown value,
            // because none of it is set on the first load.
            if (this.Page.IsPostBack)
            {
                // int.Parse throws if the selected value is not numeric. The OpenLateWorkOrder
                // test comes before the range test below.
                if (int.Parse(ddlReports.SelectedValue.ToString()) == (int)ReportInfo.ReportTypes.OpenLateWorkOrder)
                {
                    lblErr.Visible = false;
                    panelErr.Visible = false;

                    lblOrg.Visible = true;
                    ddlOrgs.Visible = true;

                    columnListDdl.Visible = false;
                    columnListDdlValidator.Visible = false;
                    lblBetween.Visible = false;
                    lblBetween2.Visible = false;
                    ddlLateOrderColumnDate.Visible = true;
                }

                else if (int.Parse(ddlReports.SelectedValue.ToString()) == (int)ReportInfo.ReportTypes.InventorySummary || int.Parse(ddlReports.SelectedValue.ToString()) > 1003)
                {
                    // This branch covers InventorySummary and any id above 1003, such as 1004 to
                    // 1006, which btnSubmit handles the same way. It shows the date column list
                    // and the date range.
                    lblOrg.Visible = true;
                    ddlOrgs.Visible = true;
                    columnListDdl.Visible = true;
                    columnListDdlValidator.Visible = true;

                    lblBetween.Visible = true;
                    lblBetween2.Visible = true;
                    ddlLateOrderColumnDate.Visible = false;
                }
                else if (int.Parse(ddlReports.SelectedValue.ToString()) == (int)ReportInfo.ReportTypes.RelatedOrganization)
                {
                    // RelatedOrganization shows only the date range, with no organization choice.
                    lblOrg.Visible = false;
                    ddlOrgs.Visible = false;
                    columnListDdl.Visible = false;
                    columnListDdlValidator.Visible = false;

                    lblBetween.Visible = true;
                    lblBetween2.Visible = true;
                    ddlLateOrderColumnDate.Visible = false;
                }
 
                else if (int.Parse(ddlReports.SelectedValue.ToString()) == (int)ReportInfo.ReportTypes.CanceledOrders)
                {
                    // CanceledOrders hides all filters.
                    lblErr.Visible = false;
                    panelErr.Visible = false;

                    lblOrg.Visible = false;
                    ddlOrgs.Visible = false;
                    columnListDdl.Visible = false;
                    columnListDdlValidator.Visible = false;
                    lblBetween.Visible = false;
                    lblBetween2.Visible = false;

                    ddlLateOrderColumnDate.Visible = false;
                }
                else
                {
                    // Any other report shows only the organization dropdown.
                    lblErr.Visible = false;
                    panelErr.Visible = false;

                    lblOrg.Visible = true;
                    ddlOrgs.Visible = true;
                    lblBetween.Visible = false;
                    lblBetween2.Visible = false;
                    columnListDdl.Visible = false;
                    columnListDdlValidator.Visible = false;

                    ddlLateOrderColumnDate.Visible = false;
                }
            }
            if (!IsPostBack)
            {
                // A page instance lasts one request, so this value is set only on the first
                // request and is not carried to postbacks.
                userRole = (SessParam.IsClient ? "Client" : "Contructor");
            }

            // ToString throws if the session has no UserId. The steps below run only for session
            // user id 39.
            if(Session["UserId"].ToString() == "39")
            {
                // Moves to the next sub-stage only while the demo is in the "Reports" stage. Each
                // link then gets hover handlers that show and hide its hint div.
                if((string)Session["DemoStage"] == "Reports") Demo.MoveToNextDemoSubStage();
                WorkOrderByDatesReportLink.Attributes.Add("onmouseover", "ShowDiv('WorkOrderByDatesReportLinkDiv')");
                WorkOrderByDatesReportLink.Attributes.Add("onmouseout", "HideDiv('WorkOrderByDatesReportLinkDiv')");
                InventoryReportLink.Attributes.Add("onmouseover", "ShowDiv('InventoryReportLinkDiv')");
                InventoryReportLink.Attributes.Add("onmouseout", "HideDiv('InventoryReportLinkDiv')");
                OpenLateWorkOrdersReport.Attributes.Add("onmouseover", "ShowDiv('OpenLateWorkOrdersReportDiv')");
                OpenLateWorkOrdersReport.Attributes.Add("onmouseout", "HideDiv('OpenLateWorkOrdersReportDiv')");
                RelatedOrganizationsSummaryLink.Attributes.Add("onmouseover", "ShowDiv('RelatedOrganizationsSummaryLinkDiv')");
                RelatedOrganizationsSummaryLink.Attributes.Add("onmouseout", "HideDiv('RelatedOrganizationsSummaryLinkDiv')");
                CanceledOrdersReportLink.Attributes.Add("onmouseover", "ShowDiv('CanceledOrdersReportLinkDiv')");
                CanceledOrdersReportLink.Attributes.Add("onmouseout", "HideDiv('CanceledOrdersReportLinkDiv')");
            }
        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            // Runs when the page unloads, after Page_Load may already have moved the sub-stage
            // forward, and moves to the next demo stage if the stage is still "Reports".
            if ((string)Session["DemoStage"] == "Reports")
            {
                Demo.MoveToNextDemoStage();
            }
        }
        #region event handlers
        protected void btnSubmit_OnClick(object sender, EventArgs e)
        {
            repInfo = new ReportInfo();
            repInfo.ReportType = int.Parse(ddlReports.SelectedValue);

            repInfo.OrganizationId = (int)Session["OrganizationId"];
            // The value is 0 when the All item is selected.
            repInfo.SelectedOrganizationId = int.Parse(ddlOrgs.SelectedValue);

            // Only the fields each report type uses are set. CanceledOrders and the other types
            // carry only the organization ids.
            switch (repInfo.ReportType)
            {
                case (int)ReportInfo.ReportTypes.OpenLateWorkOrder:
                    repInfo.DateColumn = ddlLateOrderColumnDate.SelectedItem.Text;
                    break;
                case (int)ReportInfo.ReportTypes.InventorySummary:
                case 1004: case 1005: case 1006:
                    repInfo.DateColumn = columnListDdl.SelectedItem.Text;
                    repInfo.DateFrom = Utils.ParseDate(txtFromDate.Text);
                    repInfo.DateTill = Utils.ParseDate(txtToDate.Text);
                    break;
                case (int)ReportInfo.ReportTypes.RelatedOrganization:
                    repInfo.DateFrom = Utils.ParseDate(txtFromDate.Text);
                    repInfo.DateTill = Utils.ParseDate(txtToDate.Text);
                    break;
            }
            // The returned key is passed to the viewer in the URL so it can find this ReportInfo.
            string reportKey = ReportInfo.AddReportInfo(repInfo);
            // userRole is URL-encoded and defaults to "Contructor" when missing. A new GUID in the
            // window name makes each submit open a fresh window.
            string script = "<script language ='javascript'>window.open('reportsViewer.aspx?userRole=" + HttpUtility.UrlEncode(Request.QueryString["userRole"] ?? "Contructor") + "&repinfo=" + reportKey + "','a" + System.Guid.NewGuid().ToString("N") + "','width=950, height=650,scrollbars=yes,resizable=yes,left=20,top=20')</script>";
            // Registered as a startup script, so the popup opens after the posted-back page loads
            // in the browser.
            ClientScript.RegisterStartupScript(this.GetType(), "myScript", script);
        }

        protected override void OnError(EventArgs e)
        {
            base.OnError(e);
        }

        protected void btnClose_OnClick(object sender, EventArgs e)
        {
        }

        protected void ddlReports_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region helpers

        public override void Dispose()
        {
            base.Dispose();
        }

        protected void ddlReports_PreRender(object sender, EventArgs e)
        {
        }

        protected void ddlOrgs_Load(object sender, EventArgs e)
        {
            // The items are filled only on the first request, and the dropdown's view state keeps
            // them on later postbacks.
            if (!this.Page.IsPostBack)
            {
                ddlOrgs.Items.Clear();
                ListItem li = new ListItem("All", "0");
                this.ddlOrgs.Items.Add(li);
                this.ddlOrgs.AppendDataBoundItems = true;

                // Clients get their contractors; a missing role or any other role gets the
                // contractor's clients.
                if ((Request.QueryString["userRole"] != null) && (Request.QueryString["userRole"].ToString() == "Client"))
                {
                    ddlOrgs.DataSource = clsOrganization.GetContractorsByClientId((int)Session["OrganizationId"]);
                    ddlOrgs.DataBind();
                }
                else
                { //contractor
                    ddlOrgs.DataSource = clsOrganization.GetClientsByContractorId((int)Session["OrganizationId"]);
                    ddlOrgs.DataBind();
                }
            }
        }

        protected void ddlOrgs_PreRender(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
