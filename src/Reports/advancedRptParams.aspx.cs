/*
 * Adjusts the report menu by organization. For organization ids 25 and 46, the data-flow link
 * points at the StepTimeDeviationSpecial report and two links get translated captions. Every other
 * organization has the exceptions, TPT raw data and approved materials links hidden.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using LANVOVEX.Dal;
using System.Web.UI.WebControls.WebParts;
using System.Data.Linq;
using LANVOVEX.Bll;

namespace LANVOVEX.Reports
{
    public partial class advancedRptParams : LANVOVEX.Bll.BasePage
    {
        ReportInfo repInfo;
        protected void Page_Load(object sender, EventArgs e)
        {
            // An unset session organization reads as -1 and so falls into the branch that hides
            // the links.
            if (SessParam.OrganizationId == 25 || SessParam.OrganizationId == 46)
            {
                DataFlowReportLink.NavigateUrl = "~/Reports/AdvReportsViewer.aspx?ReportName=StepTimeDeviationSpecial";
                ExceptionsReportHyperlink.Text = Dictionary.Translate("advancedRptPrams.ExceptionsReport");
                TPTRawDataHyperlink.Text = Dictionary.Translate ("advancedRptPrams.TPTRawDataReport");
            }
            else
            {
                ExceptionsReportHyperlink.Visible = false;
                TPTRawDataHyperlink.Visible = false;
                ApprovedMaterialsReportHyperlink.Visible = false;
            }
           
        }

    }
}
