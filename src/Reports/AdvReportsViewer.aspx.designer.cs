namespace LANVOVEX.Reports
{
    public partial class AdvReportsViewer
    {
        protected global::System.Web.UI.WebControls.Literal ReportLiteral;
    }
}
