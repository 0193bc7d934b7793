/*
 * Lists, uploads, downloads and deletes files kept in one folder per work order under the
 * application root. Each load calls validateUser. The first time, it reads woId from the query
 * string and loads the work order. It accepts the visitor only when the current organization is
 * the work order's contractor or customer. It then keeps the id in ViewState, so later postbacks
 * skip the check. currPath turns that id into the folder used by the upload handler, the file data
 * source and the grid commands. If validation fails, an error message is shown and _userValid
 * becomes false.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LANVOVEX.Bll;
using System.IO;

namespace LANVOVEX.IXVALIN
{
    public partial class AttachmentManager : BasePage
    {
        public bool _userValid = true;
        public int woId
        {
            set { ViewState["woId"] = value; }
            // Gives -1 while nothing is stored, and validateUser reads -1 as not yet validated.
            get { return ViewState["woId"] == null ? -1 : (int)ViewState["woId"]; }
        }

        private void validateUser()
        {

            bool valid = this.woId != -1;

            if (!valid)
            {
                try
                {
                    int woId = int.Parse(Request.QueryString["woId"].ToString());
                    clsWorkOrder wo = new clsWorkOrder(woId);

                    // The visitor is valid when the current organization equals a non-null
                    // ContractorId or a non-null CustomerId. Example: contractor 5, customer null
                    // and current organization 5 make the first term false, so valid is true.
                    valid = !((wo.Data.ContractorId != Utils.currOrgId || wo.Data.ContractorId == null) && (wo.Data.CustomerId != Utils.currOrgId || wo.Data.CustomerId == null));

                    if (!valid)
                    {
                        throw new System.Exception("You Are Not Allowed To View This Page!");
                    }

                    this.woId = woId;

                }
                catch
                {
                    // This single message covers every failure: a missing or non-numeric woId, a
                    // failed lookup, or the access exception thrown above.
                    showErrorMsg("a problem occured on viewing this page!");
                    _userValid = false;
                }
            }
            

        }
        
        protected void Page_Load(object sender, EventArgs e)
        { 
            validateUser();
             
        }



        public string currPath
        {
            get
            {
                // For woId 12 this joins the application root and the AttachmentDirectory setting
                // as plain strings, then adds the subfolder WO12. Any separator between the first
                // two parts has to come from one of those values.
                return Path.Combine(Server.MapPath("~") + Utils.AppSettings("AttachmentDirectory"), "WO" + woId);
            }
        }

        protected void uploadTool_UploadedComplete(object sender, AjaxControlToolkit.AsyncFileUploadEventArgs e)
        {
            // create dir if needed
            var upPostedFile = uploadTool.PostedFile;

            // CreateDirectory does nothing when the folder already exists, so it can run on every
            // upload.
            System.IO.Directory.CreateDirectory(currPath);

            // GetFileName keeps only the name part of the posted file name, so the file always
            // lands directly in the work order's folder.
            uploadTool.SaveAs(Path.Combine(currPath, Path.GetFileName(upPostedFile.FileName)));

            filesGridView.DataBind();
        }

        protected void filesDs_Selecting(object sender, LinqDataSourceSelectEventArgs e)
        {
            DirectoryInfo dInfo = new DirectoryInfo(currPath);

            if (!dInfo.Exists) dInfo.Create();

            // Each grid row's data item is therefore a FileInfo, which the delete handler and the
            // selection handler cast back.
            e.Result = dInfo.GetFiles();

        }

        protected void filesGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            FileInfo f = (FileInfo)filesGridView.SelectedRow.DataItem;

            
        }

        protected void filesDs_Deleting(object sender, LinqDataSourceDeleteEventArgs e)
        {
            FileInfo f = (FileInfo)e.OriginalObject;

            f.Delete();
            filesGridView.DataBind();
            // The file is deleted here, and cancelling stops the data source from trying its own
            // delete on the FileInfo object.
            e.Cancel = true;
        }

        protected void filesGridView_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // The command argument is taken as a file name inside the current work order's folder.
            FileInfo f = new FileInfo(Path.Combine(currPath, e.CommandArgument.ToString()));

            // Command names are compared in lower case, so the markup may spell them with any
            // casing.
            if (e.CommandName.ToLower() == "filedelete")
            {
                f.Delete();
                filesGridView.DataBind();
            }
            if (e.CommandName.ToLower() == "filedownload")
            {
                sendFile(f);
            }
            
        }

        private void sendFile(FileInfo file)
        {
            // The whole file is read into one byte array sized from its length, which also
            // supplies the Content-Length header.
            FileStream fs = file.OpenRead();
            byte[] data = new byte[fs.Length];
             fs.Read(data,0, data.Length);
            fs.Close();

            Response.Clear();
            Response.ContentType = "application/octet-stream";
            Response.AddHeader("Content-Length", data.Length.ToString());
            // Spaces become hyphens in the offered name; for example, 'my file.pdf' is downloaded
            // as 'my-file.pdf'.
            Response.AppendHeader("Content-Disposition", "attachment; filename=" + file.Name.Replace(' ','-'));
            Response.BinaryWrite(data);
            // Ending the response here keeps the page's own markup from being appended after the
            // file bytes.
            Response.End();
        }
    }
}
