/*
 * Builds a late orders report for the session organization against its related organizations: its
 * contractors when the role is Client, its clients otherwise. On the first load the role is taken
 * from the userRole query value and kept in UserRoleHiddenField for postbacks. GenerateReport
 * binds either the chosen organization or, for 'All', every related one to FullReportRepeater. The
 * repeater's item-created handler fills each item's grid from ReportsGenerator.LateOrdersReport
 * using the date column choice and the open and closed checkboxes. The DemoPanel controls are
 * toggled by the session user id.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Data.Linq;
using System.Web.Configuration;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LANVOVEX.Reports.DataReports;
using LANVOVEX.Bll;



namespace LANVOVEX.Reports.DataReports
{
    public partial class LateOrdersReport : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.IsPostBack == false)
            {
                // A negative role id sends the user to login, with this URL passed as ReturnTo.
                if (clsUser.CurrentUserRoleId < 0)
                {
                    Response.RedirectTo("/IXVALIN/Login.aspx?ReturnTo=" + Request.Url.ToString());
                }
                // The Hebrew culture switches the panel to right-to-left.
                if (SessParam.Culture == "he")
                {
                    DirectionPanel.Direction = ContentDirection.RightToLeft;
                }
                else
                {
                    DirectionPanel.Direction = ContentDirection.LeftToRight;
                }
                // Without a userRole query value the role defaults to Client.
                if (Request.QueryString["userRole"] != null)
                {
                    UserRoleHiddenField.Value = Request.QueryString["userRole"].ToString();
                }
                else
                {
                    UserRoleHiddenField.Value = "Client";
                }

                // Any user id other than 39 hides DemoPanel1 to DemoPanel5. Session UserId must be
                // set, or ToString throws.
                if (!IsPostBack && Session["UserId"].ToString() != "39")
                {
                    DemoPanel1.Visible = false;
                    DemoPanel2.Visible = false;
                    DemoPanel3.Visible = false;
                    DemoPanel4.Visible = false;
                    DemoPanel5.Visible = false;
                }
            }
        }



        /// <summary>
        /// The list is filled once: 'All' with value 0 comes first, and AppendDataBoundItems keeps
        /// it when the data source is bound after it.
        /// </summary>
        protected void ddlOrgs_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                ddlOrgs.Items.Clear();
                ListItem itemAll = new ListItem("All", "0");
                ddlOrgs.Items.Add(itemAll);
                ddlOrgs.AppendDataBoundItems = true;
                // The role is read from the query string with the same Client test Page_Load uses
                // for the hidden field.
                if (Request.QueryString["userRole"] != null && Request.QueryString["userRole"].ToString() == "Client")
                {
                    ddlOrgs.DataSource = LANVOVEX.Bll.clsOrganization.GetContractorsByClientId((int)Session["OrganizationId"]);
                    ddlOrgs.DataBind();
                }
                else
                {
                    ddlOrgs.DataSource = LANVOVEX.Bll.clsOrganization.GetClientsByContractorId((int)Session["OrganizationId"]);
                    ddlOrgs.DataBind();
                }
            }
        }

        protected void GenerateReport(object Sender, EventArgs e)
        {
            List<LANVOVEX.Dal.TableOrganization> LateOrderOrganizations = new List<Dal.TableOrganization>();
            int SelectedOrganizationId = int.Parse(ddlOrgs.SelectedValue);
            // Value 0 means every related organization and shows the anchor list. Any other value
            // gives a one-item list with that organization.
            if (SelectedOrganizationId == 0)
            {
                OrgListPanel.Visible = true;
                if (UserRoleHiddenField.Value == "Client")
                {
                    LateOrderOrganizations = LANVOVEX.Bll.clsOrganization.GetContractorsByClientId((int)Session["OrganizationId"]);
                }
                else
                {
                    LateOrderOrganizations = LANVOVEX.Bll.clsOrganization.GetClientsByContractorId((int)Session["OrganizationId"]);
                }
            }
            else
            {
                LateOrderOrganizations.Add(LANVOVEX.Bll.clsOrganization.GetOrganizationById(SelectedOrganizationId));
                OrgListPanel.Visible = false;
            }
            ReportTablesPanel.Visible = true;
            ReportTablesPanel.Visible = true;

            // The anchor repeater is bound only in the 'All' case.
            if (OrgListPanel.Visible)
            {
                ReportOrganizationsAnchorsRepeater.DataSource = LateOrderOrganizations;
                ReportOrganizationsAnchorsRepeater.DataBind();
            }

            FullReportRepeater.DataSource = LateOrderOrganizations;
            FullReportRepeater.DataBind();
            // For user id 39, generating a report hides DemoPanel1 to DemoPanel5 and shows
            // DemoPanel6.
            if (Session["UserId"].ToString() == "39")
            {
                DemoPanel1.Visible = false;
                DemoPanel2.Visible = false;
                DemoPanel3.Visible = false;
                DemoPanel4.Visible = false;
                DemoPanel5.Visible = false;
                DemoPanel6.Visible = true;
            }
        }

        protected void OnFullRepeaterItemCreated(object sender, RepeaterItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                // The item's organization is paired with the session organization: it is the
                // contractor when the role is Client and the customer otherwise. For example,
                // session org 5 with role Client and item org 12 gives customer 5 and contractor
                // 12.
                string OrganizationId = ((HiddenField)e.Item.FindControl("OrganizationIdHiddenField")).Value;
                string CustomerId;
                string ContractorId;
                if (UserRoleHiddenField.Value == "Client")
                {
                    CustomerId = Session["OrganizationId"].ToString();
                    ContractorId = OrganizationId;
                }
                else
                {
                    CustomerId = OrganizationId;
                    ContractorId = Session["OrganizationId"].ToString();
                }
                GridView ActualReportGridview = ((GridView)e.Item.FindControl("ActualReportGridview"));
                ActualReportGridview.DataSource = LANVOVEX.Bll.ReportsGenerator.LateOrdersReport(CustomerId, ContractorId, ddlLateOrderColumnDate.SelectedValue, OpenOrdersCheckBox.Checked, ClosedCheckbox.Checked);
                ActualReportGridview.DataBind();
            }
        }

        /// <summary>
        /// Formats any value whose text parses as a date in the short date pattern. A null or
        /// unparsable value yields an empty string because the exception is caught.
        /// </summary>
        public string FormatDate(object Date)
        {
            string DateFormatted;
            try
            {
                DateFormatted = string.Format("{0:d}", DateTime.Parse(Date.ToString()));
            }
            catch
            {
                DateFormatted = "";
            }
            return DateFormatted;
        }

    }
}
