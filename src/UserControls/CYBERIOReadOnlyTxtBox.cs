/*
 * Renders a TextBox with the HTML readonly attribute added on each load, so typing is blocked in
 * the browser while ReadOnly stays false and posted values still load.
 */
using System;
using System.Web.UI.WebControls;

namespace LANVOVEX.UserControls
{
    public class CYBERIOReadOnlyTxtBox : TextBox
    {
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Attributes.Add("readonly", "readonly");
        }
    }
}
