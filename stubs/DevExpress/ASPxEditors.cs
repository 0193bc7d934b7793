// Stands in for DevExpress ASP.NET editors (DevExpress.Web.ASPxEditors): plain Web Forms text boxes, label, select and button.
using System;
using System.Collections;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxEditors
{
    public enum SpinEditNumberType { Integer, Float }

    public class ASPxTextBoxBase : TextBox
    {
        public Style DisabledStyle { get; } = new Style();

        public virtual object Value
        {
            get { return Text == "" ? null : Text; }
            set { Text = Convert.ToString(value); }
        }

        protected override void OnPreRender(EventArgs e)
        {
            if (!Enabled) ControlStyle.CopyFrom(DisabledStyle);
            base.OnPreRender(e);
        }
    }

    public class ASPxTextBox : ASPxTextBoxBase
    {
    }

    public class ASPxSpinEdit : ASPxTextBoxBase
    {
        public SpinEditNumberType NumberType { get; set; }
        /// <summary>
        /// MinValue and MaxValue are stored but never applied in this stub, unlike the real
        /// ASPxSpinEdit, which keeps its value within that range.
        /// </summary>
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }

        public decimal Number
        {
            get { decimal number; decimal.TryParse(Text, out number); return number; }
        }

        public override object Value
        {
            get { return Text == "" ? null : (object)Number; }
            set { Text = Convert.ToString(value); }
        }
    }

    public class ASPxDateEdit : ASPxTextBoxBase
    {
        public DateTime MinDate { get; set; }
        public DateTime MaxDate { get; set; }

        public DateTime Date
        {
            // Parses only d/M/yyyy whatever the culture, and unparsable text gives
            // DateTime.MinValue, so Value is null; the real ASPxDateEdit parses by its edit format
            // and culture.
            get { DateTime date; DateTime.TryParseExact(Text, "d/M/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date); return date; }
            set { Text = value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture); }
        }

        public override object Value
        {
            get { return Date == DateTime.MinValue ? null : (object)Date; }
            set { if (value is DateTime) Date = (DateTime)value; else Text = ""; }
        }
    }

    // A select whose posted value is the TextBox's Text; Value is the selected value.
    public class ASPxComboBox : ASPxTextBoxBase
    {
        public object DataSource { get; set; }
        public string TextField { get; set; }
        public string ValueField { get; set; }
        public Style ItemStyle { get; } = new Style();
        public Style ListBoxStyle { get; } = new Style();

        protected override void Render(HtmlTextWriter writer)
        {
            Page.ClientScript.RegisterForEventValidation(UniqueID, String.Empty);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            if (!Enabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            ControlStyle.AddAttributesToRender(writer, this);
            writer.RenderBeginTag(HtmlTextWriterTag.Select);
            writer.Write("<option value=\"\"></option>");
            foreach (object item in (IEnumerable)DataSource ?? new object[0])
            {
                string value = Convert.ToString(String.IsNullOrEmpty(ValueField) ? item : DataBinder.Eval(item, ValueField));
                string text = Convert.ToString(String.IsNullOrEmpty(TextField) ? item : DataBinder.Eval(item, TextField));
                writer.Write("<option value=\"{0}\"{1}>{2}</option>", HttpUtility.HtmlAttributeEncode(value), value == Text ? " selected=\"selected\"" : "", HttpUtility.HtmlEncode(text));
            }
            writer.RenderEndTag();
        }
    }

    public class ASPxLabel : Label
    {
    }

    public class ASPxButton : Button
    {
    }
}
