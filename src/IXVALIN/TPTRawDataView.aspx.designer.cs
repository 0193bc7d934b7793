namespace LANVOVEX.IXVALIN
{
    public partial class TPTRawDataView
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel;
        protected global::System.Web.UI.WebControls.Label ActualTitleLabel;
        protected global::System.Web.UI.WebControls.Label PickDateTitleLabel;
        protected global::System.Web.UI.WebControls.Label FromDateTitleLabel;
        protected global::System.Web.UI.WebControls.DropDownList DatesFromDDL;
        protected global::System.Web.UI.WebControls.Label TillDateTitleLabel;
        protected global::System.Web.UI.WebControls.DropDownList DatesTillDDL;
        protected global::System.Web.UI.WebControls.Label PickOldLifeCycleStage;
        protected global::System.Web.UI.WebControls.DropDownList OldLifeCycleStageDDL;
        protected global::System.Web.UI.WebControls.Label PickNewLifeCycleStage;
        protected global::System.Web.UI.WebControls.DropDownList NewLifeCycleStageDDL;
        protected global::System.Web.UI.WebControls.Label WorkOrderIdPickTitleLabel;
        protected global::System.Web.UI.WebControls.DropDownList WorkOrderIdDDL;
        protected global::System.Web.UI.WebControls.ImageButton ExportToExcel1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.WebControls.SqlDataSource DatesDataSource;
        protected global::System.Web.UI.WebControls.SqlDataSource WorkOrderIdsDataSource;
        protected global::System.Web.UI.WebControls.GridView RawDataGridview;
        protected global::System.Web.UI.WebControls.SqlDataSource TPTRawDataSource;
    }
}
