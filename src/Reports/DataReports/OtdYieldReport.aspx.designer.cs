// Fields of the controls OtdYieldReport's code uses.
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
