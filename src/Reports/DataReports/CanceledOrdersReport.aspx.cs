/*
 * Shows two grids of cancellation rates for the session's organization: one row per customer it
 * serves and one per contractor it uses. Page_Load sends users with a negative role id to login,
 * sets the text direction from the session culture and calls GenerateReport on every request,
 * postbacks included. GenerateReport reads both relation lists and asks ReportsGenerator for each
 * pair's cancelled share, by order count and by quantity. It formats each share as a percentage
 * string in the private OrgData rows and binds them to the grids.
 */
using System;
using System.Collections.Generic;
using LANVOVEX.Dal;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxGridView;
using LANVOVEX.Bll;

namespace LANVOVEX.Reports.DataReports
{
    public class CanceledOrdersReport : System.Web.UI.Page
    {
        protected Literal TitleLiteral;
        protected HtmlForm form1;
        protected Panel DirectionPanel;
        protected Label ReportTitleLabel;
        protected Panel DemoPanel;
        protected Label ContractorsTitleLabel;
        protected ASPxGridView ContractorsGrid;
        protected Label CustomersGridTitle;
        protected ASPxGridView CustomersGridView;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                // DemoPanel is shown for one specific session user id. It is decided on the first
                // load only, and its Visible value is kept in view state across postbacks.
                DemoPanel.Visible = (Convert.ToString(Session["UserId"]) == "39");
            }

            if (clsUser.CurrentUserRoleId < 0)
            {
                // The current URL, URL-encoded, is handed to the login page as ReturnTo.
                Response.RedirectTo("/IXVALIN/Login.aspx?ReturnTo=" + HttpUtility.UrlEncode(Request.Url.ToString()));
            }

            // Only the culture "he" switches to right-to-left; every other value, including null,
            // gives left-to-right.
            if (SessParam.Culture == "he")
            {
                DirectionPanel.Direction = ContentDirection.RightToLeft;
            }
            else
            {
                DirectionPanel.Direction = ContentDirection.LeftToRight;
            }

            // Called on postbacks too, so both grids are rebuilt from fresh queries each time.
            GenerateReport();
        }
        public void GenerateReport()
        {
            // The unboxing cast needs an int in Session; a missing value throws
            // NullReferenceException.
            int organizationId = (int)Session["OrganizationId"];
            List<TableOrganization> customers = clsOrganization.GetClientsByContractorId(organizationId);
            List<TableOrganization> contractors = clsOrganization.GetContractorsByClientId(organizationId);
            List<OrgData> contractorsData = new List<OrgData>();
            List<OrgData> customersData = new List<OrgData>();
            foreach (TableOrganization customer in customers)
            {
                OrgData orgData = new OrgData();
                orgData.OrganizationName = customer.OrganizationName;
                // Each pair is passed as customer then contractor; in this loop the customer comes
                // first and this organization second, and the contractor loop swaps them. The
                // ratio is multiplied by 100 and rounded to one decimal, e.g. 0.12345 gives 12.3
                // and then "12.3%"; Math.Round's default rounds a midpoint to even, so 12.25 gives
                // 12.2.
                orgData.CancelledPercent =
                    (Math.Round(ReportsGenerator.CanceledWorkOrdersPercent(customer.OrganizationId, organizationId) * 100, 1)).ToString() +
                    "%";
                orgData.CanceledByQuantityPercent =
                    (Math.Round(ReportsGenerator.CanceledWorkOrdersPercentByQuantity(customer.OrganizationId, organizationId) * 100, 1)).ToString() +
                    "%";
                customersData.Add(orgData);
            }
            // Same formatting as the customer loop, with this organization now in the customer
            // position.
            foreach (TableOrganization contractor in contractors)
            {
                OrgData orgData = new OrgData();
                orgData.OrganizationName = contractor.OrganizationName;
                orgData.CancelledPercent =
                    (Math.Round(ReportsGenerator.CanceledWorkOrdersPercent(organizationId, contractor.OrganizationId) * 100, 1)).ToString() +
                    "%";
                orgData.CanceledByQuantityPercent =
                    (Math.Round(ReportsGenerator.CanceledWorkOrdersPercentByQuantity(organizationId, contractor.OrganizationId) * 100, 1)).ToString() +
                    "%";
                contractorsData.Add(orgData);
            }

            ContractorsGrid.DataSource = contractorsData;
            ContractorsGrid.DataBind();

            CustomersGridView.DataSource = customersData;
            CustomersGridView.DataBind();
        }

        /// <summary>
        /// Flat row type for the grids. The percentages are stored as preformatted strings, so any
        /// sort on those columns compares text, not numbers.
        /// </summary>
        private class OrgData
        {
            public string OrganizationName
            {
                get;
                set;
            }
            public string CancelledPercent
            {
                get;
                set;
            }
            public string CanceledByQuantityPercent
            {
                get;
                set;
            }
        }
    }
}
