namespace LANVOVEX.IXVALIN
{
    public partial class gridBasePage
    {
        protected global::System.Web.UI.WebControls.HiddenField splitHidden;
        protected global::System.Web.UI.WebControls.Literal orgNameLit;
        protected global::System.Web.UI.WebControls.DropDownList ddlColumnList;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::System.Web.UI.WebControls.DropDownList ddlCalcField;
        protected global::System.Web.UI.WebControls.HyperLink HyperLinkAddNew;
        protected global::System.Web.UI.WebControls.Button cancelSort;
        protected global::System.Web.UI.WebControls.Label ErrLbl;
        protected global::System.Web.UI.WebControls.PlaceHolder advancedSortPanel;
        protected global::System.Web.UI.WebControls.HiddenField hiddenDistToEdit;
        protected global::System.Web.UI.WebControls.TextBox sentQuantToEditTxt;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox distPlannedDateTxt;
        protected global::LANVOVEX.UserControls.CyberioCalendar CyberioCalendar2;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.TextBox distActualDateTxt;
        protected global::LANVOVEX.UserControls.CyberioCalendar CyberioCalendar1;
        protected global::System.Web.UI.WebControls.Button editDistBtn;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.LinqDataSource LinqDataSource1;
        protected global::System.Web.UI.WebControls.ObjectDataSource dynamicWhereObjectSource;
    }
}
