namespace LANVOVEX.Reports
{
    public partial class advancedRptParams
    {
        protected global::System.Web.UI.WebControls.HyperLink SystemErrorsReportLink;
        protected global::System.Web.UI.WebControls.HyperLink DispatchReportLink;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink2;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink3;
        protected global::System.Web.UI.WebControls.HyperLink YiedOTDLink;
        protected global::System.Web.UI.WebControls.HyperLink ExceptionsReportHyperlink;
        protected global::System.Web.UI.WebControls.HyperLink DataFlowReportLink;
        protected global::System.Web.UI.WebControls.HyperLink ApprovedMaterialsReportHyperlink;
        protected global::System.Web.UI.WebControls.HyperLink DisqualifyReasonLink;
        protected global::System.Web.UI.WebControls.HyperLink MaterialInQCLink;
        protected global::System.Web.UI.WebControls.HyperLink TPTRawDataHyperlink;
        protected global::System.Web.UI.WebControls.HyperLink BulkUpdateReportLink;
        protected global::System.Web.UI.WebControls.HyperLink EceptionsNoWithoutActualLink;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink1;
        protected global::System.Web.UI.WebControls.HyperLink RowMaterialControlReport;
    }
}
