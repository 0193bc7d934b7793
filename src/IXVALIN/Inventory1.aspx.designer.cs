namespace LANVOVEX.IXVALIN
{
    public partial class Inventory1
    {
        protected global::System.Web.UI.WebControls.HiddenField DemoEnabled;
        protected global::System.Web.UI.WebControls.LinqDataSource InventoryDataSource;
        protected global::System.Web.UI.WebControls.SqlDataSource InventorySQLDataSource;
        protected global::System.Web.UI.WebControls.LinqDataSource DistributionDataSource;
        protected global::System.Web.UI.WebControls.HiddenField CheckBoxesHiddenField;
        protected global::System.Web.UI.WebControls.HiddenField WorkOrdersHiddenField;
        protected global::System.Web.UI.WebControls.Label TestLabel;
        protected global::System.Web.UI.UpdatePanel InventoryUpdatePanel;
        protected global::System.Web.UI.WebControls.Label PostDisqualifyMessage;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton ExportToXLS;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton ExportToXLSx;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton ExportToPDF;
        protected global::System.Web.UI.WebControls.HyperLink INV1LinkTMP;
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView InventoryGrid;
        protected global::DevExpress.Web.ASPxGridView.GridViewCommandColumnCustomButton SpliterButton;
        protected global::DevExpress.Web.ASPxGridView.GridViewCommandColumnCustomButton NewCustomButton;
        protected global::DevExpress.Web.ASPxGridView.GridViewCommandColumnCustomButton DisqualificationButton;
        protected global::System.Web.UI.WebControls.Panel DisqualifyPanel;
        protected global::System.Web.UI.WebControls.HiddenField DisqualifyWOId;
        protected global::System.Web.UI.WebControls.Label CFOrderDetailsLabel;
        protected global::System.Web.UI.WebControls.Label QtyLabel;
        protected global::System.Web.UI.WebControls.HiddenField QuantityHF;
        protected global::System.Web.UI.WebControls.TextBox DisqualifyQtyTextBox;
        protected global::System.Web.UI.WebControls.Label ReasonsTitleLabel;
        protected global::System.Web.UI.WebControls.Repeater DeleteReasonsRepeater;
        protected global::System.Web.UI.WebControls.Button DisqualifyButton;
        protected global::System.Web.UI.WebControls.Button DisqualifyCancelButton;
        protected global::System.Web.UI.WebControls.Button DisqualifyCloseButton;
        protected global::System.Web.UI.WebControls.Label DisqualifyMessageLabel;
        protected global::System.Web.UI.WebControls.Label TMPMessageLabel;
        protected global::System.Web.UI.WebControls.HiddenField ToRemoveArrayHiddenField;
        protected global::System.Web.UI.WebControls.HiddenField ToggleDebateArrayHiddenField;
        protected global::System.Web.UI.WebControls.Button DeleteSelectedButton;
        protected global::System.Web.UI.WebControls.Button MarkSelectedDebate;
        protected global::DevExpress.Web.ASPxGridView.Export.ASPxGridViewExporter gridExport;
        protected global::DevExpress.Web.ASPxLoadingPanel.ASPxLoadingPanel LoadingPanel;
        protected global::System.Web.UI.WebControls.Table MainSpliterTable;
        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel SpliterPanelNew;
        protected global::DevExpress.Web.ASPxPanel.PanelContent PanelContent1;
        protected global::System.Web.UI.WebControls.Table SpliterTable;
        protected global::System.Web.UI.WebControls.Table Table1;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel SpliterLabel;
        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox SpliterTextBox;
        protected global::System.Web.UI.WebControls.Table Table3;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton SpliterUpdateButton;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton SpliterCancelButton;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel ErrorMessageLabel;
        protected global::System.Web.UI.WebControls.SqlDataSource DeleteReasonsDataSource;
    }
}
