namespace LANVOVEX.UserControls
{
    public partial class StyledCheckBox
    {
        protected global::System.Web.UI.WebControls.CheckBox myChckBox;

        protected global::AjaxControlToolkit.ToggleButtonExtender ToggleButtonExtender1;

        protected global::System.Web.UI.WebControls.Label chckBoxTxt;
    }
}
