namespace LANVOVEX.Reports.DataReports
{
    public partial class DeliveryDispatch
    {
        protected global::System.Web.UI.WebControls.Literal TitleLiteral;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::AjaxControlToolkit.ToolkitScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label ReportTitleLabel;
        protected global::System.Web.UI.WebControls.HiddenField ReportTypeHiddenField;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label DateTypeTitle;
        protected global::System.Web.UI.WebControls.DropDownList DatesTypeDDL;
        protected global::System.Web.UI.WebControls.Label DispatchTypeSelect;
        protected global::System.Web.UI.WebControls.DropDownList IntervalDDL;
        protected global::System.Web.UI.WebControls.Label ChooseProductTitle;
        protected global::System.Web.UI.WebControls.DropDownList ProductDDL;
        protected global::System.Web.UI.WebControls.Button RefreshButton;
        protected global::DevExpress.Web.ASPxGridView.Export.ASPxGridViewExporter gridExport;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton ExportToXLS;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton ExportToXLSx;
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView ReportGrid;
        protected global::System.Web.UI.WebControls.SqlDataSource ReportDataSource;
    }
}
