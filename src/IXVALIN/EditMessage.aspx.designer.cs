namespace LANVOVEX.IXVALIN
{
    public partial class EditMessage
    {
        protected global::System.Web.UI.WebControls.Literal SessionLiteral;
        protected global::System.Web.UI.WebControls.Label lblMsgTitle;
        protected global::System.Web.UI.WebControls.TextBox txtMsgTitle;
        protected global::System.Web.UI.WebControls.Label lblMsgText;
        protected global::System.Web.UI.WebControls.TextBox txtMsgText;
        protected global::System.Web.UI.WebControls.Label lblDisplay;
        protected global::LANVOVEX.UserControls.StyledCheckBox ckDisplay;
        protected global::System.Web.UI.WebControls.Label lblExpirationDate;
        protected global::System.Web.UI.WebControls.TextBox calExpirationDate;
        protected global::LANVOVEX.UserControls.CyberioCalendar sendDateCalendar;
        protected global::System.Web.UI.WebControls.Label lblContractorNames;
        protected global::System.Web.UI.WebControls.CheckBoxList CheckBoxListContractors;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
