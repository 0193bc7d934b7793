namespace LANVOVEX.UserControls {
    public partial class columnSorter {
        protected global::System.Web.UI.WebControls.DropDownList operatorDdl;
        protected global::System.Web.UI.WebControls.TextBox dateChooser;
        protected global::System.Web.UI.WebControls.TextBox date2Chooser;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
        protected global::System.Web.UI.WebControls.Label errMsg;
    }
}
