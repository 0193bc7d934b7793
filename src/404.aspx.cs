/*
 * Renders the error page and logs the error that led to it. On load it reads the exception stored
 * under "currError" in application state, the failing path from the aspxerrorpath query value and
 * the signed-in user's full name. It writes them as one HTML-formatted log entry and then clears
 * the stored exception. Before loading, InitializeCulture switches the thread cultures to the
 * browser's first preferred language when that can be resolved.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Data.OleDb;
using System.Threading;
using System.Globalization;
using System.Resources;
using LANVOVEX.Dal;
using LANVOVEX.Reports;

namespace LANVOVEX._404
{
	public partial class _404 : System.Web.UI.Page
	{
        


		protected void Page_Load(object sender, EventArgs e)
		{
            UUpsTitle.Text = Resources.Resource.P404_UUps;
			string referrerPage = "";
			Exception currError = (Exception)Application["currError"];
			if (Request.QueryString["aspxerrorpath"] != null)
			{
				referrerPage = Request.QueryString["aspxerrorpath"]; 

			}
			// Only this exact path is skipped; every other value, including an empty one when
			// aspxerrorpath is absent, is logged.
			if (referrerPage != "/IXVALIN/undefined"){
				string errorMessage = "";
				string who = "";
				string fullMsg = "";
				string stackTrace = "";
				if (currError != null ){
					errorMessage = currError.Message;
					stackTrace =  currError.StackTrace;
				}
				if (Session["FullName"] != null)
				who = Session["FullName"].ToString();
				fullMsg="<u>Error caught in  LANVOVEX system.</u><br/>" +" StackTrace: "+stackTrace+"<br/>" +" Message: "+errorMessage+"<br/>"+ " Url: "+referrerPage+"<br/>"+ " User: "+who;
				// Removing the stored exception stops a later load of this page from logging it a
				// second time.
				Application.Remove("currError");
				Log.WriteError(fullMsg);

			}


		}
		public static System.Globalization.CultureInfo ResolveCulture()
		{
			string[] languages = HttpContext.Current.Request.UserLanguages;
			if (languages == null || languages.Length == 0)
				return null;


			try
			{
				// Only the first preferred language is tried; an unrecognised tag throws and is
				// turned into null.
				string language = languages[0].ToLowerInvariant().Trim();
				return CultureInfo.CreateSpecificCulture(language);

			}
			catch (ArgumentException)
			{
				return null; // ignore and  don't set a language
			}
		}
		protected override void InitializeCulture()
		{
			CultureInfo adjustedCulture = ResolveCulture();
			if (adjustedCulture != null)
			{
				Thread.CurrentThread.CurrentUICulture = adjustedCulture;
				Thread.CurrentThread.CurrentCulture = adjustedCulture;
			}
			base.InitializeCulture();
		}
	}
}
