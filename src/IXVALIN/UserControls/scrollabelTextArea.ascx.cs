/*
 * Wraps a label inside a panel as one control: text goes to the label, and Width and Height go to
 * the panel, so callers size the box and fill the content separately.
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
    public class scrollabelTextArea : System.Web.UI.UserControl
    {
        protected Panel containerPanel;
        protected Label currLabel;

        public string text {
            get {return currLabel.Text;}
            set {currLabel.Text = value;}
        }

        /// <summary>
        /// Sizes apply to the surrounding panel rather than the label.
        /// </summary>
        public Unit Width
        {
            get { return containerPanel.Width; }
            set { containerPanel.Width = value; }
        }

        public Unit Height
        {
            get { return containerPanel.Height; }
            set { containerPanel.Height = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
