namespace LANVOVEX.IXVALIN
{
    public partial class WoDownload
    {
        protected global::System.Web.UI.WebControls.HiddenField isClientHidden;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton1;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton2;
        protected global::System.Web.UI.WebControls.Panel fromPanel;
        protected global::System.Web.UI.WebControls.Panel fromToPanel;
        protected global::System.Web.UI.WebControls.TextBox fromDateBox;
        protected global::System.Web.UI.WebControls.TextBox FromDateBoxes;
        protected global::System.Web.UI.WebControls.TextBox ToDateBoxes;
        protected global::System.Web.UI.WebControls.DropDownList ContractorIdDdl;
        protected global::System.Web.UI.WebControls.DropDownList formatDdl;
        protected global::System.Web.UI.WebControls.Label errBox;
    }
}
