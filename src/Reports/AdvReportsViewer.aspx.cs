/*
 * Shows one report page inside an iframe, chosen by the ReportName query-string value.
 * ReadReportName maps each known name to a fixed relative path. A few paths get userRole added,
 * and three that share the dispatch page get a ReportType. A missing or unknown name falls back to
 * the exceptions process report. Page_Load writes the iframe markup on every request, and the
 * frame calls autoResize with its id when it loads.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LANVOVEX;
using LANVOVEX.Bll;
using LANVOVEX.Dal;

namespace LANVOVEX.Reports
{
    public partial class AdvReportsViewer : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The src is always one of the fixed paths below and never the raw query-string value.
            ReportLiteral.Text = "<iframe id=\"iframe1\" src=\"" + ReadReportName() + "\"  style=\"width:100%;\" onLoad=\"autoResize('iframe1');\"  > </iframe>";
        }

        private string ReadReportName()
        {
            // This default applies both when ReportName is absent and, through the default case,
            // for any name not listed.
            string reportPath = "../IXVALIN/ExceptionsProcessReport.aspx";
            // This role text is added to the reports that take userRole: "Client" when the session
            // flag is set, otherwise "Contructor".
            string currUserRole = SessParam.IsClient ? "Client" : "Contructor";
            if (Request.QueryString["ReportName"] != null)
            {
                    // Matching is exact and case-sensitive, so a name such as "tptrawdata" falls
                    // through to the default report.
                    switch (Request.QueryString["ReportName"]) 
                    {  
                                // TPTReport
                                case "ExceptionsProcessReport":
                                    reportPath = "../IXVALIN/ExceptionsProcessReport.aspx";
                                    break; 
                                case "ApprovedMaterials":
                                    reportPath = "../IXVALIN/ApprovedMaterialsInProcess.aspx";
                                    break; 
                                case "TPTRawData":
                                    reportPath = "../IXVALIN/TPTRawDataView.aspx";
                                    break;
                    
                                // advancedRptParams points its data-flow link here for
                                // organizations 25 and 46. Unlike StepTimeDeviation, this entry
                                // carries no userRole.
                                case "StepTimeDeviationSpecial":          
                                    reportPath = "../Reports/ChartReports/DataFlowReport_Special.aspx";
                                    break;
                                case "OpenLinesWithoutMaterial":
                                    reportPath = "../Reports/DataReports/ExceptionsReportNoWithoutActual.aspx";
                                    break;
                                case "SystemErrors":  
                                    reportPath = "../Reports/DataReports/ErrorsLog.aspx";
                                    break;
                                case "StepTimeDeviation":
                                    // For a client, this gives
                                    // ../Reports/ChartReports/DataFlowReport.aspx?userRole=Client.
                                    reportPath = "../Reports/ChartReports/DataFlowReport.aspx?userRole=" + currUserRole; 
                                    break;
                                case "MissingParts":   
                                    reportPath = "../Reports/DataReports/MissingPartsReport.aspx";
                                    break ;
                                case "BulkUpdate":
                                    reportPath = "../IXVALIN/BulkUpdate2.aspx";
                                    break;
                              
                                // SC Reports
                                case "OrdersByDates":
                                    reportPath = "../Reports/DataReports/WorkOrderByDateReport.aspx"; 
                                    break;
                                case "OpenOrders":
                                    reportPath = "../Reports/DataReports/OpenOrdersInventoryReport.aspx?userRole=" + currUserRole;
                                    break;
                                case "LateOrders":   
                                    reportPath = "../Reports/DataReports/LateOrdersReport.aspx?userRole=" + currUserRole;
                                    break;
                                case "RelatedOrganizationsSummary":
                                    reportPath = "../Reports/DataReports/RelatedOrganizationsSummary.aspx";
                                    break;
                                case "CanceledWorkOrders":
                                    reportPath = "../Reports/DataReports/CanceledOrdersReport.aspx";
                                    break;
                                case "DeadInventory":
                                    // OpenOrders, LateOrders and DeadInventory receive userRole
                                    // the same way StepTimeDeviation does.
                                    reportPath = "../Reports/GalveRoReports/DeadInventoryReport.aspx?userRole=" + currUserRole;
                                    break;
                                case "OpenAlerts":
                                    reportPath = "../Reports/GalveRoReports/OpenUserAlerts.aspx";
                                    break;
                                    
                                case "MissingOrders":
                                    reportPath = "../Reports/GalveRoReports/MissingOrdersReport.aspx";
                                    break ;
                                case "LastOrder":
                                    reportPath = "../Reports/GalveRoReports/LastOrderReport.aspx";
                                    break;
                                case "RowMaterialControl":
                                    reportPath = "../Reports/DataReports/RowMaterialInventoryControlReport.aspx";
                                    break;      

                                // new reports
                                case "DisqualifyReasons":   
                                    reportPath = "../Reports/ChartReports/DisqualifyReasonsReport.aspx";
                                    break;
                                case "MaterialInQC":  
                                    reportPath = "../Reports/DataReports/MaterialInQCReport.aspx";
                                    break;     
                                case "OTDYield": 
                                    reportPath = "../Reports/DataReports/OtdYieldReport.aspx";
                                      break;
                                case "DeliveryDispatch":
                                    // DeliveryDispatch, OpenMaterial and FutureInventory all open
                                    // the same page and differ only in the ReportType value passed
                                    // to it.
                                    reportPath = "../Reports/DataReports/DeliveryDispatch.aspx?ReportType=DeliveryDispatch";
                                    break;                          
                                case "OpenMaterial":                                        
                                    reportPath = "../Reports/DataReports/DeliveryDispatch.aspx?ReportType=OpenMaterial";
                                    break;               
                                case "FutureInventory":                                        
                                    reportPath = "../Reports/DataReports/DeliveryDispatch.aspx?ReportType=FutureInventory";
                                    break;   
                                default:
                                    reportPath = "../IXVALIN/ExceptionsProcessReport.aspx";
                                    break;    
                    }
            }
            // Every path starts with ../ and is resolved against this page's Reports folder, which
            // reaches the site root.
            return reportPath;
        }


    }
}
