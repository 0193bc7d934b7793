// Fields of the controls OtdYieldReport's code uses (the first commit has no designer file for it).
namespace LANVOVEX.Reports.DataReports
{
    public partial class OtdYieldReport
    {
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView ReportGrid;
        protected global::System.Web.UI.WebControls.DropDownList ProductDDL;
        protected global::System.Web.UI.WebControls.SqlDataSource OtdYieldDataSource;
        protected global::DevExpress.Web.ASPxGridView.Export.ASPxGridViewExporter gridExport;
    }
}
