/*
 * Shows a Crystal Reports viewer whose data source is picked from a ReportInfo, looked up by the
 * repinfo query-string key. All selection happens in Page_Init: types below 1000 go to
 * ClientsReports or ContractorsReports according to the userRole query value, and types 1000 and
 * above go to ShowAdvanceReport. Each branch fills a typed DataTable through a table adapter or a
 * business-layer helper, often with a WHERE string built from the ReportInfo's organization ids,
 * date column and range, and assigns it as ReportSource. Closing removes the stored ReportInfo and
 * writes script that closes the browser window.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using CrystalDecisions.Web;
using System.Drawing.Printing;
using System.Security.Principal;
using LANVOVEX.Bll;
using LANVOVEX.Reports.AdvancedReports;




namespace LANVOVEX.Reports
{
    public class reportsViewer : BasePage
    {

        /// <summary>
        /// Read from the query string on every request, postbacks included, so btnClose_Click can
        /// remove the matching stored entry.
        /// </summary>
        private string _reportKey;
        /// <summary>
        /// Stays null when the key is missing or empty, or when the lookup finds nothing; the
        /// viewer is then hidden.
        /// </summary>
        private ReportInfo _repInfo;
        /// <summary>
        /// Only the values "Client" and "Contructor" select a report set; anything else leaves
        /// ReportSource unset for types below 1000.
        /// </summary>
        private string _userRole = "";

        protected HtmlForm form1;
        protected System.Web.UI.WebControls.Button btnClose;
        protected System.Web.UI.WebControls.Label errLbl;
        protected CrystalDecisions.Web.CrystalReportViewer CrystalReportViewer1;



        /// <summary>
        /// The source is assigned during Init on every request, so the viewer already has its data
        /// when it handles its own postback events such as paging.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            if (Request.QueryString["repinfo"] != null)
                _reportKey = Request.QueryString["repinfo"];

            if (!string.IsNullOrEmpty(_reportKey))
                _repInfo = ReportInfo.GetReportInfo(_reportKey);



            if (_repInfo != null)
            {
                // userRole must be in the query whenever a ReportInfo is found; if it is missing,
                // ToString on null throws.
                _userRole = Request.QueryString["userRole"].ToString();
                // The 1000 threshold splits the simple per-role reports from the advanced ones.
                // The advanced branch ignores userRole and reads the side from the organization's
                // own flags.
                if(_repInfo.ReportType < 1000)
                {
                    if (_userRole == "Client")
                    {
                        this.ClientsReports();
                    }
                    else if (_userRole == "Contructor")
                    {
                        this.ContractorsReports();
                    }
                }
                else
                {
                    this.ShowAdvanceReport();
                }

            }
            else
                CrystalReportViewer1.Visible = false;
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected override void OnError(EventArgs e)
        {
            base.OnError(e);
        }

        protected void CrystalReportViewer1_Unload(object sender, EventArgs e)
        {

        }

        protected void btnClose_Click(object sender, EventArgs e)
        {
            // Drops the stored ReportInfo for this key before the response tells the browser to
            // close the window.
            ReportInfo.RemoveReportInfo(_reportKey);
            Response.Write("<script language='javascript'>window.close ();</script>");
        }

        /// <summary>
        /// In this contractor view, OrganizationId is the contractor and SelectedOrganizationId is
        /// the customer. Every adapter call that takes both passes the selected id first. Unlisted
        /// report types leave ReportSource unset.
        /// </summary>
        protected void ContractorsReports()
        {
            switch (_repInfo.ReportType)
            {
                case 1:
                    {
                        dsReportsLANVOVEX.TableWorkOrdersDataTable dtInventoryBalance = new dsReportsLANVOVEX.TableWorkOrdersDataTable();
                        dsReportsLANVOVEXTableAdapters.TableWorkOrdersTableAdapter adptInventoryBalance = new dsReportsLANVOVEXTableAdapters.TableWorkOrdersTableAdapter();
                        adptInventoryBalance.FillInventoryByOrgIdContractor(dtInventoryBalance, _repInfo.SelectedOrganizationId, _repInfo.OrganizationId);
                        CrystalReportViewer1.ReportSource = dtInventoryBalance;
                        break;
                    }
                case (int)ReportInfo.ReportTypes.OpenLateWorkOrder:
                    {
                        dsReportsLANVOVEX.TableWorkOrdersDataTable dtOpenLateOrders = new dsReportsLANVOVEX.TableWorkOrdersDataTable();
                        dsReportsLANVOVEXTableAdapters.TableWorkOrdersTableAdapter adptOpenLateOrders = new dsReportsLANVOVEXTableAdapters.TableWorkOrdersTableAdapter();
                        // The flag is "1" only when the date column is exactly
                        // PlannedDelivaryDate; any other value, null included, gives "0".
                        string plannedDelivery = (_repInfo.DateColumn == "PlannedDelivaryDate") ? "1" : "0";
                        adptOpenLateOrders.FillOpenLateWOContractor(dtOpenLateOrders, _repInfo.SelectedOrganizationId, _repInfo.OrganizationId, plannedDelivery);
                        CrystalReportViewer1.ReportSource = dtOpenLateOrders;
                        break;
                    }
                case (int)ReportInfo.ReportTypes.RelatedOrganization:
                    {
                        dsReportsLANVOVEX.TableOrganizationDataTable dtContractorsForClient = new dsReportsLANVOVEX.TableOrganizationDataTable();
                        dsReportsLANVOVEXTableAdapters.TableOrganizationTableAdapter adptContractorsForClient = new dsReportsLANVOVEXTableAdapters.TableOrganizationTableAdapter();
                        adptContractorsForClient.FillCustomersDetailsForContractor(dtContractorsForClient, _repInfo.SelectedOrganizationId, _repInfo.OrganizationId);
                        CrystalReportViewer1.ReportSource = dtContractorsForClient;
                        break;
                    }
                case (int)ReportInfo.ReportTypes.InventorySummary:
                    {
                        dsReportsLANVOVEX.TableWorkOrdersDataTable dtContractorsForClient = new dsReportsLANVOVEX.TableWorkOrdersDataTable();
                        dsReportsLANVOVEXTableAdapters.TableWorkOrdersTableAdapter adptContractorsForClient = new dsReportsLANVOVEXTableAdapters.TableWorkOrdersTableAdapter();

                        // Adding "OR({0}=0)" makes a selected id of 0 match every customer.
                        // Example: Selected 0 and Org 42 give ((TableWorkOrder.CustomerId =
                        // 0)OR(0=0)) AND ((TableWorkOrder.ContractorId = 42)).
                        string query = string.Format(" ((TableWorkOrder.CustomerId = {0})OR({0}=0)) AND ((TableWorkOrder.ContractorId = {1}))",
                            _repInfo.SelectedOrganizationId, _repInfo.OrganizationId);

                        // The range filter is added only when a column name and both ends are set.
                        // SQL BETWEEN includes both ends.
                        if (!string.IsNullOrEmpty(_repInfo.DateColumn) && _repInfo.DateFrom != null && _repInfo.DateTill != null)
                        {
                            query += string.Format(" And TableWorkOrder.{0} ", _repInfo.DateColumn);
                            query += string.Format(" Between {0} And {1} ",
                            Utils.FormatDateToSql(_repInfo.DateFrom), Utils.FormatDateToSql(_repInfo.DateTill));
                        }

                        // Rows with zero or negative quantity are left out of the summary.
                        query += string.Format(" AND Quantity > 0 ");

                        // Sorts by organization name, then by the date column when one is given;
                        // e.g. DateColumn SendDate gives "OrganizationName, SendDate".
                        var orderBy = "OrganizationName" + (string.IsNullOrEmpty(_repInfo.DateColumn) ? "" : ", " + _repInfo.DateColumn);

                        // The last argument is false here, while ClientsReports passes true for
                        // the same report type.
                        adptContractorsForClient.FillByWhere(dtContractorsForClient, query, orderBy, false);
                        CrystalReportViewer1.ReportSource = dtContractorsForClient;

                        break;
                    }
                case 5:
                    {
                        dsReportsLANVOVEX.logTblDataTable dtLogReport = new dsReportsLANVOVEX.logTblDataTable();
                        dsReportsLANVOVEXTableAdapters.logTblTableAdapter adptLogReport = new dsReportsLANVOVEXTableAdapters.logTblTableAdapter();
                        string query = "";

                        // Only DateFrom is tested here before both dates are formatted. Without a
                        // DateFrom the WHERE string stays empty and the error filter is not
                        // applied.
                        if (_repInfo.DateFrom != null)
                        {
                            query += string.Format(" (isError = 1)");
                            query += string.Format(" AND timeReceived Between {0} And {1} ",
                            Utils.FormatDateToSql(_repInfo.DateFrom), Utils.FormatDateToSql(_repInfo.DateTill));
                        }

                        adptLogReport.FillByWhere(dtLogReport, query, "");
                        CrystalReportViewer1.ReportSource = dtLogReport;
                        break;
                    }
                case (int)ReportInfo.ReportTypes.CanceledOrders:
                    {
                        dsReportsLANVOVEX.TableCanceledWoDataTable dtCanceledWorkOrders = new dsReportsLANVOVEX.TableCanceledWoDataTable();
                        dsReportsLANVOVEXTableAdapters.TableCanceledWoTableAdapter adptCanceledWorkOrders = new dsReportsLANVOVEXTableAdapters.TableCanceledWoTableAdapter();
                        // Only this contractor's id is passed; SelectedOrganizationId plays no
                        // part in this report.
                        adptCanceledWorkOrders.FillCancelledWoContractor(dtCanceledWorkOrders, _repInfo.OrganizationId);
                        CrystalReportViewer1.ReportSource = dtCanceledWorkOrders;
                        break;
                    }
                case 7:
                    {
                        dsReportsLANVOVEX.TableWorkOrdersDataTable dtLateOrders = new dsReportsLANVOVEX.TableWorkOrdersDataTable();
                        dsReportsLANVOVEXTableAdapters.TableWorkOrdersTableAdapter adptLateOrders = new dsReportsLANVOVEXTableAdapters.TableWorkOrdersTableAdapter();
                        // Late work orders for the selected customer and this contractor, in the
                        // same argument order as the other contractor cases.
                        adptLateOrders.FillLateWOContractor(dtLateOrders, _repInfo.SelectedOrganizationId, _repInfo.OrganizationId);
                        CrystalReportViewer1.ReportSource = dtLateOrders;
                        break;
                    }
            }
        }



        /// <summary>
        /// Mirror of ContractorsReports with the roles reversed: OrganizationId is the customer and
        /// is passed first, and SelectedOrganizationId is the contractor. Unlisted report types
        /// leave ReportSource unset.
        /// </summary>
        protected void ClientsReports()
        {
            switch (_repInfo.ReportType)
            {
                // inventory balance - per Contractor
                case 1:
                    {
                        dsReportsLANVOVEX.TableWorkOrdersDataTable dtInventoryBalance = new dsReportsLANVOVEX.TableWorkOrdersDataTable();
                        dsReportsLANVOVEXTableAdapters.TableWorkOrdersTableAdapter adptInventoryBalance = new dsReportsLANVOVEXTableAdapters.TableWorkOrdersTableAdapter();
                        adptInventoryBalance.FillInventoryByOrgIdCustomer(dtInventoryBalance, _repInfo.OrganizationId, _repInfo.SelectedOrganizationId);
                        CrystalReportViewer1.ReportSource = dtInventoryBalance;
                        break;
                    }

                // Open and late work orders
                case (int)ReportInfo.ReportTypes.OpenLateWorkOrder:
                    {
                        dsReportsLANVOVEX.TableWorkOrdersDataTable dtOpenLateOrders = new dsReportsLANVOVEX.TableWorkOrdersDataTable();
                        dsReportsLANVOVEXTableAdapters.TableWorkOrdersTableAdapter adptOpenLateOrders = new dsReportsLANVOVEXTableAdapters.TableWorkOrdersTableAdapter();
                        string plannedDelivery = (_repInfo.DateColumn == "PlannedDelivaryDate") ? "1" : "0";
                        adptOpenLateOrders.FillOpenLateWOCustomers(dtOpenLateOrders, _repInfo.OrganizationId, _repInfo.SelectedOrganizationId, plannedDelivery);
                        CrystalReportViewer1.ReportSource = dtOpenLateOrders;
                        break;
                    }

                //Contractors for the client
                case (int)ReportInfo.ReportTypes.RelatedOrganization:
                    {
                        dsReportsLANVOVEX.TableOrganizationDataTable dtContractorsForClient = new dsReportsLANVOVEX.TableOrganizationDataTable();
                        dsReportsLANVOVEXTableAdapters.TableOrganizationTableAdapter adptContractorsForClient = new dsReportsLANVOVEXTableAdapters.TableOrganizationTableAdapter();
                        adptContractorsForClient.FillContractorsDetailsForClient(dtContractorsForClient, _repInfo.OrganizationId, _repInfo.SelectedOrganizationId);
                        CrystalReportViewer1.ReportSource = dtContractorsForClient;
                        break;
                    }

                //Quantities
                case (int)ReportInfo.ReportTypes.InventorySummary:
                    {
                        dsReportsLANVOVEX.TableWorkOrdersDataTable dtContractorsForClient = new dsReportsLANVOVEX.TableWorkOrdersDataTable();
                        dsReportsLANVOVEXTableAdapters.TableWorkOrdersTableAdapter adptContractorsForClient = new dsReportsLANVOVEXTableAdapters.TableWorkOrdersTableAdapter();

                        // A selected id of 0 means all of this customer's contractors. Example:
                        // Org 42 and Selected 0 give ((TableWorkOrder.CustomerId = 42)) AND
                        // ((TableWorkOrder.ContractorId = 0)OR(0=0)).
                        string query = string.Format(" ((TableWorkOrder.CustomerId = {0})) AND ((TableWorkOrder.ContractorId = {1})OR({1}=0))",
                            _repInfo.OrganizationId, _repInfo.SelectedOrganizationId);

                        // The range is appended when DateColumn is non-null and both ends are set.
                        // The test here is against null only, not against an empty string.
                        if (_repInfo.DateColumn != null && _repInfo.DateFrom != null && _repInfo.DateTill != null)
                        {
                            query += string.Format(" And TableWorkOrder.{0} ", _repInfo.DateColumn);
                            query += string.Format(" Between {0} And {1} ", Utils.FormatDateToSql(_repInfo.DateFrom), Utils.FormatDateToSql(_repInfo.DateTill));
                        }

                        // As in the contractor view, only rows with a positive quantity are kept.
                        query += string.Format(" AND Quantity > 0 ");

                        var orderBy = "OrganizationName" + (string.IsNullOrEmpty(_repInfo.DateColumn) ? "" : ", " + _repInfo.DateColumn);

                        // true is passed as the last argument here, where the contractor view
                        // passes false.
                        adptContractorsForClient.FillByWhere(dtContractorsForClient, query, orderBy, true);
                        CrystalReportViewer1.ReportSource = dtContractorsForClient;

                        break;
                    }
                case 5:
                    {
                        dsReportsLANVOVEX.logTblDataTable dtLogReport = new dsReportsLANVOVEX.logTblDataTable();
                        dsReportsLANVOVEXTableAdapters.logTblTableAdapter adptLogReport = new dsReportsLANVOVEXTableAdapters.logTblTableAdapter();
                        string query = "";

                        // Both DateFrom and DateTill must be set before the error flag and time
                        // range filter are added; otherwise every log row is requested.
                        if (_repInfo.DateFrom != null && _repInfo.DateTill != null)
                        {
                            query += string.Format(" (isError = 1)");
                            query += string.Format(" AND timeReceived Between {0} And {1} ",
                            Utils.FormatDateToSql(_repInfo.DateFrom), Utils.FormatDateToSql(_repInfo.DateTill));
                        }

                        adptLogReport.FillByWhere(dtLogReport, query, "");
                        CrystalReportViewer1.ReportSource = dtLogReport;
                        break;
                    }
                //Canceled work orders
                case (int)ReportInfo.ReportTypes.CanceledOrders:
                    {
                        dsReportsLANVOVEX.TableCanceledWoDataTable tblCanceledWorkOrders = new dsReportsLANVOVEX.TableCanceledWoDataTable();
                        dsReportsLANVOVEXTableAdapters.TableCanceledWoTableAdapter adptCanceledWorkOrders = new dsReportsLANVOVEXTableAdapters.TableCanceledWoTableAdapter();
                        // Uses a different adapter method from the contractor view and passes only
                        // the customer's own id.
                        adptCanceledWorkOrders.FillCanceledWorkOrders(tblCanceledWorkOrders, _repInfo.OrganizationId);
                        CrystalReportViewer1.ReportSource = tblCanceledWorkOrders;
                        break;
                    }

                // Late Work orders - Client
                case 7:
                    {
                        dsReportsLANVOVEX.TableWorkOrdersDataTable dtLateOrders = new dsReportsLANVOVEX.TableWorkOrdersDataTable();
                        dsReportsLANVOVEXTableAdapters.TableWorkOrdersTableAdapter adptLateOrders = new dsReportsLANVOVEXTableAdapters.TableWorkOrdersTableAdapter();
                        adptLateOrders.FillLateWOCustomer(dtLateOrders, _repInfo.OrganizationId, _repInfo.SelectedOrganizationId);
                        CrystalReportViewer1.ReportSource = dtLateOrders;
                        break;
                    }

            }
        }

        /// <summary>
        /// Handles report types 1001 to 1006. The organization is loaded once to decide which side
        /// of each work order it sits on. The clsOrganization constructor runs before the try, so
        /// only failures inside the switch reach the catch; an unlisted type leaves ReportSource
        /// unset.
        /// </summary>
        private void ShowAdvanceReport()
        {
            LANVOVEX.Bll.clsOrganization org = new LANVOVEX.Bll.clsOrganization(_repInfo.OrganizationId);
            try
            {
                switch (_repInfo.ReportType)
                {
                    // On Time Delivery
                    case 1001:
                        {

                            // These are the shared filters for the on-time report. Rows whose
                            // ActualDelivaryDate equals the fixed literal are dropped, while rows
                            // with no delivery yet are kept by the explicit IS NULL test, because
                            // <> against NULL is never true in SQL. A requested date and a
                            // positive quantity are also required.
                            string extraQuery = string.Format(" And ((ActualDelivaryDate <> '01/01/2099') OR (ActualDelivaryDate is NULL ))");

                            extraQuery += string.Format(" AND (dbo.TableWorkOrder.RequestedDelivaryDate is not null) ");

                            extraQuery += string.Format(" AND (Quantity > 0) ");


                            // The date filter is wrapped in its own parentheses; it is added only
                            // when the column and both ends are present.
                            if (_repInfo.DateColumn != null && _repInfo.DateFrom != null && _repInfo.DateTill != null)
                            {
                                extraQuery += string.Format(" And (TableWorkOrder.{0} ", _repInfo.DateColumn);
                                extraQuery += string.Format(" Between {0} And {1}) ",
                                Utils.FormatDateToSql(_repInfo.DateFrom), Utils.FormatDateToSql(_repInfo.DateTill));
                            }

                            // IsClient is tested first, so an organization flagged as both gets
                            // the per-contractor view. If neither flag is true, no source is set.
                            // Calling .Value on a null flag throws, and the catch below reports
                            // it.
                            if (org.Data.IsClient.Value)
                            {
                                dsAdvancedRpt.TableOTDContractorsDataTable dtTableOTDContractors = new dsAdvancedRpt.TableOTDContractorsDataTable();
                                dsAdvancedRptTableAdapters.TableOTDContractorsTableAdapter adptTableOTDContractors = new dsAdvancedRptTableAdapters.TableOTDContractorsTableAdapter();


                                // A SelectedOrganizationId of 0 keeps all contractors. Example:
                                // Org 42 and Selected 7 give (CustomerId = 42) AND (ContractorId =
                                // 7), followed by the shared filters.
                                string query = string.Format("  (dbo.TableWorkOrder.CustomerId  =  {0}) ", org.Data.OrganizationId);

                                if (_repInfo.SelectedOrganizationId != 0)
                                {
                                    query += string.Format(" AND (dbo.TableWorkOrder.ContractorId =  {0}) ", _repInfo.SelectedOrganizationId);
                                }

                                // extraQuery begins with " And", so it can be appended straight
                                // after the id filter.
                                adptTableOTDContractors.FillByWhere(dtTableOTDContractors, query + extraQuery, "");
                                CrystalReportViewer1.ReportSource = dtTableOTDContractors;
                            }
                            else if (org.Data.IsContractor.Value)
                            {
                                dsAdvancedRpt.TableOTDCustomersDataTable TableOTDCustomers = new dsAdvancedRpt.TableOTDCustomersDataTable();
                                dsAdvancedRptTableAdapters.TableOTDCustomersTableAdapter adptTableOTDCustomers = new dsAdvancedRptTableAdapters.TableOTDCustomersTableAdapter();


                                // Same shape as the client branch with the columns swapped: the
                                // organization is matched as ContractorId, and a non-zero selected
                                // id narrows the rows to one CustomerId.
                                string query = string.Format(" (dbo.TableWorkOrder.ContractorId =  {0})  ", org.Data.OrganizationId);

                                if (_repInfo.SelectedOrganizationId != 0)
                                {
                                    query += string.Format(" AND dbo.TableWorkOrder.CustomerId  =  {0} ", _repInfo.SelectedOrganizationId);
                                }

                                adptTableOTDCustomers.FillByWhere(TableOTDCustomers, query + extraQuery, "");
                                CrystalReportViewer1.ReportSource = TableOTDCustomers;
                            }

                            break;
                        }
                    // Self rating
                    case 1002:
                        {

                            // Self rating is built entirely by the business layer from the
                            // organization id; no selected organization or dates are used.
                            dsAdvancedRpt.TableSearchTagRatingDataTable dtSelfRating = LANVOVEX.Bll.clsOrganization.SelfRating(_repInfo.OrganizationId);
                            CrystalReportViewer1.ReportSource = dtSelfRating;

                            break;
                        }

                    // Average Work order fulfillment
                    case 1003:
                        {

                            dsAdvancedRpt.TableAvgWoDurationDataTable dtAvgWoDuration = new dsAdvancedRpt.TableAvgWoDurationDataTable();
                            dsAdvancedRptTableAdapters.TableAvgWoDurationTableAdapter adptAvgWoDuration = new dsAdvancedRptTableAdapters.TableAvgWoDurationTableAdapter();

                            string query = "";

                            // The side is chosen by IsClient alone; any organization not flagged
                            // as a client is filtered as a contractor.
                            if (org.Data.IsClient.Value)
                                query = string.Format(" CustomerId = {0} ", org.Data.OrganizationId);
                            else
                                query = string.Format(" ContractorId = {0} ", org.Data.OrganizationId);

                            // Only delivered orders count toward average fulfilment:
                            // ActualDelivaryDate must be set and must differ from the fixed
                            // literal, and the quantity must be positive.
                            query += string.Format(" And (ActualDelivaryDate <> '01/01/2099') ");

                            query += string.Format(" And (ActualDelivaryDate is not null) ");

                            query += string.Format(" And (Quantity > 0) ");

                            // At most one column condition is added, in this order: a date range,
                            // then a comparison operator from the fixed list with a non-empty
                            // value, then a LIKE pattern. Only an operator found in the list is
                            // written into the SQL text; the value itself travels as the
                            // @ExpressionValue parameter.
                            if (!string.IsNullOrEmpty(_repInfo.DateColumn))
                            {
                                string column = string.Format(" And (TableWorkOrder.{0} ", _repInfo.DateColumn);

                                if (_repInfo.DateFrom != null && _repInfo.DateTill != null)
                                {

                                    query += column + string.Format(" Between {0} And {1}) ",
                                        Utils.FormatDateToSql(_repInfo.DateFrom), Utils.FormatDateToSql(_repInfo.DateTill));
                                }
                                else if (Array.IndexOf(new[] { "=", "<>", "<", ">", "<=", ">=" }, _repInfo.ExpressionText) >= 0 && !string.IsNullOrEmpty(_repInfo.ExpressionValue))
                                {
                                    // Example: DateColumn SendDate, ExpressionText ">=" and a
                                    // value give " And (TableWorkOrder.SendDate  >=
                                    // @ExpressionValue) ".
                                    query += column + string.Format(" {0} @ExpressionValue) ",
                                         _repInfo.ExpressionText);
                                }
                                else if (!string.IsNullOrEmpty(_repInfo.ExpressionLike))
                                {
                                    // Single quotes in the pattern are doubled so it stays one SQL
                                    // string literal; e.g. a'b becomes a''b.
                                    query += column + string.Format(" LIKE '{0}') ",
                                         _repInfo.ExpressionLike.Replace("'", "''"));
                                }
                            }
                            query += " ";
                            // The ExpressionValue parameter name and value are passed on every
                            // call, even when the query does not use @ExpressionValue; IsClient is
                            // passed as well.
                            adptAvgWoDuration.FillByWhere(dtAvgWoDuration, query, "", org.Data.IsClient.Value, "ExpressionValue", _repInfo.ExpressionValue);
                            CrystalReportViewer1.ReportSource = dtAvgWoDuration;

                            break;
                        }
                    // Quantity per month report
                    case 1004:
                        {

                            dsAdvancedRpt.TableQuantityPerMonth2DataTable dtQuantityPerMonth;
                            // With no column, SendDate is used instead. Both paths read
                            // DateFrom.Value and DateTill.Value, so a null date throws and is
                            // reported by the catch.
                            if (!string.IsNullOrEmpty(_repInfo.DateColumn))
                            {
                                dtQuantityPerMonth = clsOrganization.GetQuantityPerMonthReport(_repInfo.OrganizationId, _repInfo.SelectedOrganizationId, _repInfo.DateColumn, _repInfo.DateFrom.Value, _repInfo.DateTill.Value);
                            }
                            else
                            {
                                dtQuantityPerMonth = clsOrganization.GetQuantityPerMonthReport(_repInfo.OrganizationId, _repInfo.SelectedOrganizationId, "SendDate", _repInfo.DateFrom.Value, _repInfo.DateTill.Value);
                            }
                            CrystalReportViewer1.ReportSource = dtQuantityPerMonth;
                            break;
                        }
                    //Inventory balance
                    case 1005:
                        {

                            dsAdvancedRpt.InventoryBalanceDetailsDataTable dtInventoryBalance;
                            // The detail variant is used only for PlannedDelivaryDate; any other
                            // column, or none, uses the summary method. Both need both dates set.
                            if (!string.IsNullOrEmpty(_repInfo.DateColumn) && _repInfo.DateColumn == "PlannedDelivaryDate")
                            {
                                dtInventoryBalance = clsWorkOrder.GetInventoryBalanceDetailsForReport(_repInfo.OrganizationId, _repInfo.SelectedOrganizationId, _repInfo.DateFrom.Value, _repInfo.DateTill.Value);
                            }
                            else
                            {
                                dtInventoryBalance = clsWorkOrder.GetInventoryBalanceForReport(_repInfo.OrganizationId, _repInfo.SelectedOrganizationId, _repInfo.DateFrom.Value, _repInfo.DateTill.Value);
                            }
                            CrystalReportViewer1.ReportSource = dtInventoryBalance;
                            break;
                        }
                    //Delivered quantities
                    case 1006:
                        {

                            dsAdvancedRpt.TableDeliveredQuantities2DataTable dtDelivered;
                            if (!string.IsNullOrEmpty(_repInfo.DateColumn))
                            {
                                // SelectedOrganizationId is passed before OrganizationId here, the
                                // reverse of case 1004. With no column, RequestedDelivaryDate is
                                // used, and both dates must be set.
                                dtDelivered = clsOrganization.GetInventoryBalanceForReport(_repInfo.SelectedOrganizationId, _repInfo.OrganizationId, _repInfo.DateColumn, _repInfo.DateFrom.Value, _repInfo.DateTill.Value);
                            }
                            else
                            {
                                dtDelivered = clsOrganization.GetInventoryBalanceForReport(_repInfo.SelectedOrganizationId, _repInfo.OrganizationId, "RequestedDelivaryDate", _repInfo.DateFrom.Value, _repInfo.DateTill.Value);
                            }
                            CrystalReportViewer1.ReportSource = dtDelivered;
                            break;
                        }
                }


            }
            catch (Exception ex)
            {
                // Any source assigned before the failure is cleared, and only the exception
                // message is shown in errLbl.
                CrystalReportViewer1.ReportSource = null;
                errLbl.Text = ex.Message;
            }
        }






    }

}
