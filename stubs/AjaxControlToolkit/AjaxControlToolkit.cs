// Stands in for the AjaxControlToolkit: its script manager, extenders as plain controls carrying their properties, AsyncFileUpload as a plain file upload.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class ToolkitScriptManager : ScriptManager
    {
    }

    // Renders nothing; properties the markup sets beyond these are kept as attributes (IAttributeAccessor of WebControl).
    public class ExtenderControlBase : WebControl
    {
        public string TargetControlID { get; set; }

        protected Control TargetControl
        {
            get { return NamingContainer.FindControl(TargetControlID); }
        }

        protected override void Render(HtmlTextWriter writer)
        {
        }
    }

    public class TextBoxWatermarkExtender : ExtenderControlBase
    {
        public string WatermarkText { get; set; }

        protected override void OnPreRender(EventArgs e)
        {
            var target = TargetControl as TextBox;
            if (target != null) target.Attributes["placeholder"] = WatermarkText;
            base.OnPreRender(e);
        }
    }

    public class ToggleButtonExtender : ExtenderControlBase
    {
    }

    public class NumericUpDownExtender : ExtenderControlBase
    {
    }

    // The target text box is typed by hand; SelectedDate fills it when it is empty.
    public class CalendarExtender : ExtenderControlBase
    {
        public string Format { get; set; }
        public DateTime? SelectedDate { get; set; }

        protected override void OnPreRender(EventArgs e)
        {
            var target = TargetControl as TextBox;
            if (target != null && target.Text == "" && SelectedDate.HasValue) target.Text = SelectedDate.Value.ToString(Format ?? "d");
            if (target != null) target.Attributes.Remove("readonly"); // no pop-up calendar here: a read-only target (CYBERIOReadOnlyTxtBox) is typed into
            base.OnPreRender(e);
        }
    }

    public class AsyncFileUploadEventArgs : EventArgs
    {
    }

    // A file input that submits its form when a file is chosen and raises UploadedComplete when a file was posted.
    public class AsyncFileUpload : FileUpload
    {
        public event EventHandler<AsyncFileUploadEventArgs> UploadedComplete;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (HasFile && UploadedComplete != null) UploadedComplete(this, new AsyncFileUploadEventArgs());
        }

        protected override void OnPreRender(EventArgs e)
        {
            Attributes["onchange"] = "this.form.submit()";
            base.OnPreRender(e);
        }
    }
}
