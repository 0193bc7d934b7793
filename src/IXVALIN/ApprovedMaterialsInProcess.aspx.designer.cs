namespace LANVOVEX.IXVALIN
{
    public partial class ApprovedMaterialsInProcess
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel ActualUpdatePanel;
        protected global::System.Web.UI.WebControls.Label ActualTitleLabel;
        protected global::System.Web.UI.WebControls.Label ActualDDLTitleLabel;
        protected global::System.Web.UI.WebControls.DropDownList ActualDropDownList;
        protected global::System.Web.UI.WebControls.Label ActualYesNoTitleLabel;
        protected global::System.Web.UI.WebControls.DropDownList ActualYesNoDDL;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.WebControls.ImageButton ExportToExcel1;
        protected global::System.Web.UI.WebControls.GridView ActualGridview;
        protected global::System.Web.UI.WebControls.Label SupplierApprovalTitleLabel;
        protected global::System.Web.UI.UpdatePanel SupplierApprovalUpdatePanel;
        protected global::System.Web.UI.WebControls.Label SupplierApprovalDDLTitleLabel;
        protected global::System.Web.UI.WebControls.DropDownList SupplierApprovalDropDownList;
        protected global::System.Web.UI.WebControls.Label SupplierApprovalYesNoTitleLabel;
        protected global::System.Web.UI.WebControls.DropDownList SupplierApprovalYeNoDDL;
        protected global::System.Web.UI.WebControls.ImageButton ExportToExcel2;
        protected global::System.Web.UI.UpdateProgress Report1UpdateProgress;
        protected global::System.Web.UI.WebControls.GridView SupplierApprovalGrid;
        protected global::System.Web.UI.WebControls.SqlDataSource ActualDataSource;
        protected global::System.Web.UI.WebControls.SqlDataSource SupplierApprovalDataSource;
    }
}
