/*
 * Wraps a CheckBox and a separate Label as one control whose properties read and write those inner
 * controls directly, so the user control itself holds no state of its own.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace LANVOVEX.UserControls
{
    public partial class StyledCheckBox : System.Web.UI.UserControl
    {
        public string Text
        {
            set
            {
                // The text goes on the separate label, not on the checkbox's own Text.
                this.chckBoxTxt.Text = value;
            }
            get
            {
                return this.chckBoxTxt.Text;
            }
        }

        public bool Checked
        {
            set
            {
                this.myChckBox.Checked = value;
            }
            get
            {
                return this.myChckBox.Checked;
            }
        }

        public String cssClass
        {
            set
            {
                // The class is applied to the checkbox only, not the label.
                this.myChckBox.CssClass = value;

            }
            get
            {
                return this.myChckBox.CssClass;
            }
        }

        public bool readOnly
        {
            set
            {
                // readOnly is the inverse of Enabled: setting it true disables the checkbox so the
                // user cannot change it.
                this.myChckBox.Enabled = !value;
            }
            get
            {
                return !this.myChckBox.Enabled;
            }
        }

        public bool AutoPostBack
        {
            get { return myChckBox.AutoPostBack; }
            set { myChckBox.AutoPostBack = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
