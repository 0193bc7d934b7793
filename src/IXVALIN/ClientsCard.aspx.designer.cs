namespace LANVOVEX.IXVALIN
{
    public partial class ClientsCard
    {
        protected global::System.Web.UI.WebControls.Literal Literal21;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow subContractorRow;
        protected global::System.Web.UI.WebControls.Label lblSubContractor;
        protected global::System.Web.UI.WebControls.DropDownList ddlClientsList;
        protected global::System.Web.UI.WebControls.Label lblContactPerson;
        protected global::System.Web.UI.WebControls.TextBox lblContactPersonName;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox lblContactPersonPhone;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox lblContactPersonEmail;
        protected global::System.Web.UI.WebControls.Label lblContractorNumber;
        protected global::System.Web.UI.WebControls.TextBox txtClientCode;
        protected global::System.Web.UI.WebControls.Label lblContactPersonAddress0;
        protected global::System.Web.UI.WebControls.TextBox txtDefaultPeriodDays;
        protected global::System.Web.UI.WebControls.Label lblContactPersonAddress3;
        protected global::System.Web.UI.WebControls.TextBox txtDefaultCost;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtDeviationParam;
        protected global::System.Web.UI.WebControls.ImageButton btnClose;
        protected global::System.Web.UI.WebControls.Literal Literal2;
        protected global::System.Web.UI.WebControls.ImageButton btnSave;
        protected global::System.Web.UI.WebControls.Literal Litearl1;
        protected global::System.Web.UI.WebControls.Label lblRelationExistsErr;
        protected global::System.Web.UI.WebControls.Label lblSuccessfullSaving;
        protected global::System.Web.UI.WebControls.LinqDataSource LinqDataSource1;
    }
}
