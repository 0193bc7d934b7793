namespace LANVOVEX.IXVALIN
{
    public partial class LanvovexIxvalinMaster
    {
        protected global::System.Web.UI.WebControls.Literal Literal3;
        protected global::System.Web.UI.WebControls.Literal cssLiteral;
        protected global::System.Web.UI.WebControls.Literal CSCovercssLiteral;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder titleHolder;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField orgIdHidden;
        protected global::System.Web.UI.WebControls.HiddenField menuopen;
        protected global::AjaxControlToolkit.ToolkitScriptManager ToolkitScriptManager1;
        protected global::System.Web.UI.WebControls.ImageButton btnLanguageHe;
        protected global::System.Web.UI.WebControls.LinkButton HebrewLinkButton;
        protected global::System.Web.UI.WebControls.ImageButton btnLanguageEn;
        protected global::System.Web.UI.WebControls.LinkButton EnglishLinkButton;
        protected global::System.Web.UI.WebControls.HyperLink HomeLink;
        protected global::System.Web.UI.WebControls.Literal TopMenuTitle;
        protected global::System.Web.UI.WebControls.Label lblOrganization;
        protected global::System.Web.UI.WebControls.Label LastLoginLabel;
        protected global::System.Web.UI.WebControls.Literal UserInfoTitle;
        protected global::System.Web.UI.WebControls.LinkButton ChangeToContructorLinkButton;
        protected global::System.Web.UI.WebControls.LinkButton ChangeToClient;
        protected global::System.Web.UI.WebControls.LinkButton logoutLinkButton;
        protected global::System.Web.UI.WebControls.Literal OrgNameLiteral;
        protected global::System.Web.UI.WebControls.Label LastUploadLabel;
        protected global::System.Web.UI.WebControls.Literal OrgInfo;
        protected global::System.Web.UI.WebControls.HyperLink DisqualifiedMaterialLink;
        protected global::System.Web.UI.WebControls.TextBox SupplierSearchTextBox;
        protected global::AjaxControlToolkit.TextBoxWatermarkExtender SupplierSearchExtender;
        protected global::System.Web.UI.WebControls.ImageButton SupplierSearchButton;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSourceOrganizations;
        protected global::LANVOVEX.UserControls.MessagesControl MessagesWindow2;
        protected global::System.Web.UI.WebControls.Label Label27;
        protected MainMenu Menu21;
        protected global::System.Web.UI.WebControls.Panel MainDivPanel;
        protected global::System.Web.UI.WebControls.Panel DemoPanel;
        protected global::System.Web.UI.WebControls.Label DemoLabel;
        protected global::System.Web.UI.WebControls.LinkButton SwitchToNextStepButton;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
        protected global::System.Web.UI.WebControls.Literal InventoryMenu;
        protected global::System.Web.UI.WebControls.Literal DataViewsMenu;
        protected global::System.Web.UI.WebControls.Literal AlertsMenu;
        protected global::System.Web.UI.WebControls.Literal DataTransferMenu;
        protected global::System.Web.UI.WebControls.Literal AdvancedReportsMenu;
        protected global::System.Web.UI.WebControls.Literal MySuppliersMenu;
        protected global::System.Web.UI.WebControls.Literal ExceptionsReportLink;
        protected global::System.Web.UI.WebControls.Literal ApprovedMaterialsReportLink;
        protected global::System.Web.UI.WebControls.Literal TPTDataRawView;
        protected global::System.Web.UI.WebControls.Literal DataFlowLink;
        protected global::System.Web.UI.WebControls.Literal ExceptionsReportNoWithoutActualLink;
        protected global::System.Web.UI.UpdatePanel KeepConnectionPanel;
        protected global::System.Web.UI.WebControls.HiddenField NumTicksHF;
        protected global::System.Web.UI.Timer KeepAliveTimer;
    }
}
