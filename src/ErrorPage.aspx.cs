/*
 * Error page built on the shared base page; loading it runs no code.
 */
using DevExpress.Web.ASPxEditors;

namespace LANVOVEX
{
	public class ErrorPage : LANVOVEX.Bll.BasePage
	{
        protected System.Web.UI.WebControls.Label ErrorLabel;

		protected void Page_Load(object sender, System.EventArgs e)
		{
		}
	}
}
