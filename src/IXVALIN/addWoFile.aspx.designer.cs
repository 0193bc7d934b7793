namespace LANVOVEX.IXVALIN
{
    public partial class addWoFile
    {
        protected global::System.Web.UI.WebControls.Literal Literal21;
        protected global::System.Web.UI.WebControls.Label errMsgLbl;
        protected global::System.Web.UI.WebControls.Label successMsgLbl;
        protected global::System.Web.UI.WebControls.HiddenField templateIdHidden;
        protected global::System.Web.UI.WebControls.HiddenField hasHeadersHidden;
        protected global::System.Web.UI.WebControls.HiddenField itemToAddHidden;
        protected global::System.Web.UI.WebControls.HiddenField itemToAddNameHidden;
        protected global::System.Web.UI.WebControls.Wizard myWizard;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator FileRequired;
        protected global::System.Web.UI.WebControls.Button delTemplateBtn;
        protected global::System.Web.UI.WebControls.WizardStep fileUploadStep;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label templateName;
        protected global::System.Web.UI.WebControls.GridView userCsvReceived;
        protected global::System.Web.UI.WebControls.GridView userCsvNoHeaders;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Panel NewTemplatePanel;
        protected global::System.Web.UI.WebControls.DropDownList fieldIdxDdl;
        protected global::System.Web.UI.WebControls.DropDownList newFieldDdl;
        protected global::System.Web.UI.WebControls.CheckBox IsKeyCheckBox;
        protected global::System.Web.UI.WebControls.Button clearFieldsBtn;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.GridView fieldsToAddGrid;
        protected global::System.Web.UI.WebControls.LinqDataSource fieldNamesDs;
        protected global::System.Web.UI.WebControls.LinqDataSource LinqDataSource1;
        protected global::System.Web.UI.WebControls.Button saveTemplateBtn;
        protected global::System.Web.UI.WebControls.Label ErrLbl;
        protected global::System.Web.UI.WebControls.Panel templateSavePanel;
        protected global::System.Web.UI.WebControls.TextBox templateNameTxt;
        protected global::System.Web.UI.WebControls.TextBox logBox;
        protected global::System.Web.UI.WebControls.HiddenField Hidden1;
    }
}
