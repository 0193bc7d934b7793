/*
 * Points the upload and download buttons' postbacks at the file pages, adding isclient=true when
 * the query string has an isclient key or the session marks the user as a client.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LANVOVEX.Bll;

namespace LANVOVEX.IXVALIN
{
    public partial class dataTransfer : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the key's presence is checked, so any isclient value, even "false", selects the
            // client URLs.
            if (Request.QueryString["isclient"] != null || SessParam.IsClient)
            {
                uploadButton.PostBackUrl = "addWoFile.aspx?isclient=true";
                DownloadButton.PostBackUrl = "WoDownload.aspx?isclient=true";
            }
            else
            {
                uploadButton.PostBackUrl = "addWoFile.aspx";
                DownloadButton.PostBackUrl = "WoDownload.aspx";
            }
        }
    }
}
