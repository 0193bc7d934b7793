// Stands in for DevExpress ASPxGridViewTemplateReplacement (DevExpress.Web.ASPxGridView): the edit form's Update/Cancel as a submit button whose command bubbles to the grid.
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxGridView
{
    public enum GridViewTemplateReplacementType { EditFormUpdateButton, EditFormCancelButton }

    public class ASPxGridViewTemplateReplacement : Button
    {
        public GridViewTemplateReplacementType ReplacementType
        {
            get { return CommandName == "Update" ? GridViewTemplateReplacementType.EditFormUpdateButton : GridViewTemplateReplacementType.EditFormCancelButton; }
            set { Text = CommandName = value == GridViewTemplateReplacementType.EditFormUpdateButton ? "Update" : "Cancel"; CausesValidation = false; }
        }
    }
}
