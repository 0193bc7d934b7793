/*
 * Error page that shows the message stored in session under "error". It points both back links to
 * the ReturnTo query value, but only when that value stays on this site.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LANVOVEX.Bll;

namespace LANVOVEX
{
  /// <summary>
  /// Represents the Custom Errors screen.
  /// </summary>
  public class CustomErrors : BasePage
  {
    protected HtmlHead Head1;
    protected HtmlForm aspnetForm;
    protected Label ErrorTxtLbl;
    protected LinkButton backLink;
    protected LinkButton backLinkEng;
    protected Literal litExceptionMessge;

    protected void Page_Load(object sender, EventArgs e)
    {
      string returnTo = Request.QueryString["ReturnTo"];
      if (!IsLocalUrl(returnTo))
        returnTo = null;
      this.backLink.PostBackUrl = this.backLinkEng.PostBackUrl = returnTo;
      // Convert.ToString turns a missing session entry into an empty string.
      this.litExceptionMessge.Text = Convert.ToString(Session["error"]);
    }

    private bool IsLocalUrl(string url)
    {
      if (string.IsNullOrEmpty(url))
        return false;
      Uri uri;
      if (!Uri.TryCreate(url, UriKind.RelativeOrAbsolute, out uri))
        return false;
      // An absolute URL passes only with http or https and the same host and port as this request,
      // compared case-insensitively.
      if (uri.IsAbsoluteUri)
        return (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
          && string.Equals(uri.Authority, Request.Url.Authority, StringComparison.OrdinalIgnoreCase);
      // Relative paths that start with "//", "/\" or "\" are refused, since browsers may treat
      // them as links to another host.
      return !url.StartsWith("//") && !url.StartsWith("/\\") && !url.StartsWith("\\");
    }
  }
}
