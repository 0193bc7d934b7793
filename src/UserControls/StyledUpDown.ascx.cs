/*
 * User control that wraps a text box with up and down image buttons, a numeric validator, a
 * required validator and a NumericUpDownExtender. Text reads and writes the text box directly,
 * while isRequired and DoubleDigit hold flags set by the page, and rendering is left to the base
 * user control.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using System.Web.UI.WebControls.WebParts;

namespace LANVOVEX.UserControls
{
    public class StyledUpDown : System.Web.UI.UserControl
    {

        private bool _isRequired = false;
        private bool doubleDigit = false;

        /// <summary>
        /// Passes straight through to ValueTextBox with no parsing, so it returns whatever was
        /// typed and works only once the child controls exist.
        /// </summary>
        public string Text
        {
            set
            {
                ValueTextBox.Text = value;
            }
            get
            {
                return ValueTextBox.Text;
            }
        }

        public bool isRequired
        {
            set
            {
                _isRequired = value;
            }
            get
            {

                return _isRequired;
            }
        }

        public bool DoubleDigit
        {
            get
            {
                return doubleDigit;
            }
            set
            {
                doubleDigit = value;
            }
        }


        protected void Page_Load(object sender, EventArgs e)
        {


        }
        protected override void Render(HtmlTextWriter writer)
        {
            if (DoubleDigit)
            {
                int i = 0;
                while (i < 100)
                {
                    i++;
                }
            }

            base.Render(writer);
        }

        protected System.Web.UI.WebControls.TextBox ValueTextBox;
        protected System.Web.UI.WebControls.ImageButton upBtn;
        protected System.Web.UI.WebControls.ImageButton downBtn;
        protected LANVOVEX.Validators.numericValidator NumericValidator3;
        protected LANVOVEX.Validators.requiredValidator quantityValidator;
        protected AjaxControlToolkit.NumericUpDownExtender NumericUpDownExtender2;
    }


}
