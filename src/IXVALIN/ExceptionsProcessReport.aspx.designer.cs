namespace LANVOVEX.IXVALIN
{
    public partial class ExceptionsProcessReport
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel Report1UpdatePanel;
        protected global::System.Web.UI.WebControls.Label Report1TitleLabel;
        protected global::System.Web.UI.WebControls.Label DaysWait1Label;
        protected global::System.Web.UI.WebControls.DropDownList Report1paramDDL;
        protected global::System.Web.UI.WebControls.DropDownList Report1YNDDL;
        protected global::System.Web.UI.WebControls.ImageButton ExportToExcel1;
        protected global::System.Web.UI.UpdateProgress Report1UpdateProgress;
        protected global::System.Web.UI.WebControls.GridView Report1GridView;
        protected global::System.Web.UI.UpdatePanel Report2UpdatePanel;
        protected global::System.Web.UI.WebControls.Label Report2TitleLabel;
        protected global::System.Web.UI.WebControls.Label Report2ParamTitleLabel;
        protected global::System.Web.UI.WebControls.DropDownList Report2paramDDL;
        protected global::System.Web.UI.WebControls.DropDownList Report2YNDDL;
        protected global::System.Web.UI.WebControls.ImageButton ExportToExcel2;
        protected global::System.Web.UI.UpdateProgress UpdateProgress2;
        protected global::System.Web.UI.WebControls.GridView Report2GridView;
        protected global::System.Web.UI.UpdatePanel Report3Updatepanel;
        protected global::System.Web.UI.WebControls.Label Report3TitleLabel;
        protected global::System.Web.UI.WebControls.Label Report3DateTitleLabel;
        protected global::System.Web.UI.WebControls.DropDownList Report3paramDDL;
        protected global::System.Web.UI.WebControls.DropDownList Report3YNDDL;
        protected global::System.Web.UI.WebControls.ImageButton ExportToExcel3;
        protected global::System.Web.UI.UpdateProgress Report3UpdateProgress;
        protected global::System.Web.UI.WebControls.GridView Report3GridView;
        protected global::System.Web.UI.UpdatePanel Report4Updatepanel;
        protected global::System.Web.UI.WebControls.Label Report4TitleLabel;
        protected global::System.Web.UI.WebControls.Label Report4ParamTitleLabel;
        protected global::System.Web.UI.WebControls.DropDownList Report4paramDDL;
        protected global::System.Web.UI.WebControls.DropDownList Report4YNDDL;
        protected global::System.Web.UI.WebControls.ImageButton ExportToExcel4;
        protected global::System.Web.UI.UpdateProgress Report4UpdateProgress;
        protected global::System.Web.UI.WebControls.GridView Report4GridView;
        protected global::System.Web.UI.UpdatePanel DebatePanel;
        protected global::System.Web.UI.WebControls.Label DebateTitlelabel;
        protected global::System.Web.UI.WebControls.ImageButton ExportToExcelDebate;
        protected global::System.Web.UI.WebControls.GridView DebateGridview;
        protected global::System.Web.UI.WebControls.SqlDataSource Report1DataSource;
        protected global::System.Web.UI.WebControls.SqlDataSource Report2DataSource;
        protected global::System.Web.UI.WebControls.SqlDataSource Report3DataSource;
        protected global::System.Web.UI.WebControls.SqlDataSource Report4DataSource;
        protected global::System.Web.UI.WebControls.SqlDataSource DebateReportDataSource;
    }
}
