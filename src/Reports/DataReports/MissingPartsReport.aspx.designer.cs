namespace LANVOVEX.Reports.DataReports
{
    public partial class MissingPartsReport
    {
        protected global::System.Web.UI.WebControls.Literal TitleLiteral;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView MissingPartsGrid;
        protected global::DevExpress.Web.ASPxGridView.Export.ASPxGridViewExporter gridExport;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton ExportToXLS;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton ExportToXLSx;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton ExportToPDF;
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView ClientOrdersDxGridview;
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView ContractorOrdersDXGridview;
        protected global::System.Web.UI.WebControls.SqlDataSource MissingItemsDataSource;
        protected global::System.Web.UI.WebControls.SqlDataSource ClientsOrdersDataSource;
        protected global::System.Web.UI.WebControls.SqlDataSource ContractorOrdersDataSource;
    }
}
