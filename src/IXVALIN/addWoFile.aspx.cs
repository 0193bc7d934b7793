/*
 * Runs a three-step wizard that imports work orders from an uploaded CSV or XML file. In the
 * upload step the raw text goes into session state, a copy is written to a per-user folder, and
 * the file is either parsed as XML or its CSV columns are shown for mapping. The user maps file
 * columns to known fields, which builds FieldsToAdd in session, and can save that mapping as a
 * named template. The import step parses the CSV with the chosen template if nothing is parsed
 * yet, gathers the key field names, and inserts each row through clsWorkOrder. Results go to
 * logBox, tblLogger and TableUploadsLogs. Wizard state lives in Session and hidden fields, and a
 * templateIdHidden of "0" means a new template.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Xml;
using LANVOVEX.Dal;
using LANVOVEX.Bll;
using System.IO;
using XmlWriter = System.Xml.XmlWriter;
using Encoding = System.Text.Encoding;

namespace LANVOVEX.IXVALIN
{
    public partial class addWoFile : BasePage
    {
        /// <summary>
        /// Set again on each request, true whenever the query string has an "isclient" key,
        /// whatever its value.
        /// </summary>
        private bool mIsClient = false;
        /// <summary>
        /// hasErrors and mResult collect row failures for one import within a single request.
        /// </summary>
        private bool hasErrors = false;
        private string mResult = "";
        /// <summary>
        /// Set only by fileUploadStep_Activate. MakeFile reads it, so MakeFile must run later in
        /// that same request.
        /// </summary>
        private string mFileName;

        #region Getters and Setters

        /// <summary>
        /// Holds the uploaded file's raw text between wizard steps. Returns null when nothing is
        /// stored.
        /// </summary>
        private string FileTxt
        {
            get
            {
                if (Session["fileTxt"] == null)
                {
                    return null;
                }
                return Session["fileTxt"].ToString();
            }
            set
            {
                Session["fileTxt"] = value;
            }
        }

        /// <summary>
        /// Returns "" when unset. ImportFile clears it after each import.
        /// </summary>
        private string ImportFileName
        {
            get
            {
                if (Session["ImportFileName"] == null)
                {
                    return "";
                }
                return Session["ImportFileName"].ToString();
            }
            set
            {
                Session["ImportFileName"] = value;
            }
        }


        /// <summary>
        /// Holds the column-to-field mapping being built. Page_Load creates an empty list on the
        /// first load when none exists.
        /// </summary>
        private List<TableCsvTemplateForUser> FieldsToAdd
        {
            get
            {
                if (Session["fieldsToAdd"] == null)
                {
                    return null;
                }
                return (List<TableCsvTemplateForUser>)Session["fieldsToAdd"];
            }
            set
            {
                Session["fieldsToAdd"] = value;
            }
        }

        /// <summary>
        /// Convert.ToInt32 turns a missing (null) session entry into 0.
        /// </summary>
        private int TempalteIdSession
        {
            get { return Convert.ToInt32(Session["templateId"]); }
            set { Session["templateId"] = value; }
        }

        private List<Dictionary<string, object>> NewWoList
        {
            get
            {
                return Session["newWoList"] == null ? null : (List<Dictionary<string, object>>)Session["newWoList"];
            }
            set
            {
                Session["newWoList"] = value;
            }
        }


        #endregion

        #region Page load

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (FieldsToAdd == null)
                    FieldsToAdd = new List<TableCsvTemplateForUser>();
            }
            // An empty list replaces the session list on every request, postbacks included. Any
            // list stored by an earlier request is dropped before the event handlers run.
            NewWoList =
                new List<Dictionary<string, object>>();

            if (Request.QueryString["isclient"] != null)
                mIsClient = true;

            BindFieldsToAddGrid();
            // The handlers are attached in code, not markup, so they must be attached again on
            // every request before postback events fire.
            BindDelegates();
            templateSavePanel.Visible = false;
            ErrLbl.Text = "";
            // int.Parse throws if the hidden template id is not numeric.
            if (templateIdHidden.Value != "")
                templateName.Text =
                    clsCsvTemplate.getTemplateName(int.Parse(templateIdHidden.Value));
            LoadTemplates();
            // On the first load the hidden id takes the dropdown's selection, which the DataBound
            // handler sets to the last item.
            if (!IsPostBack)
            {
                templateIdHidden.Value = DropDownList1.SelectedValue;
                itemToAddHidden.Value = "0";
            }

            ConfigCsvReceivedGrids();
            errMsgLbl.Text = "";
            // Only the admin role sees the delete button. For admins the button asks for
            // confirmation first.
            if (SessParam.RoleId != (int)clsUser.enumRoleId.Role60_Admin)
            {
                delTemplateBtn.Visible = false;
            }
            else
            {
                delTemplateBtn.OnClientClick = "return confirm('" + Dictionary.Translate("clientAddWoFile.AreYouSureDeleteTemplate") + "')";
            }

        }

        private void BindFieldsToAddGrid()
        {
            fieldsToAddGrid.DataSource = FieldsToAdd;
            fieldsToAddGrid.DataBind();
        }

        private void BindDelegates()
        {
            delTemplateBtn.Click += delTemplateBtn_Click;
            saveTemplateBtn.Click += saveTemplateBtn_Click;
            DropDownList1.DataBound += DropDownList1_DataBound;
            clearFieldsBtn.Click += clearFieldsBtn_Click;
            myWizard.FinishButtonClick += myWizard_FinishButtonClick;
        }

        /// <summary>
        /// A non-empty hasHeadersHidden means the CSV has a header row. In that case the header
        /// grid is shown, otherwise the template-column grid.
        /// </summary>
        private void ConfigCsvReceivedGrids()
        {
            if (hasHeadersHidden.Value != "")
            {
                userCsvReceived.Visible = true;
                userCsvNoHeaders.Visible = false;
            }
            else
            {
                userCsvReceived.Visible = false;
                userCsvNoHeaders.Visible = true;
            }
        }

        /// <summary>
        /// Runs only when Session["userId"] is set. The first item, valued "0", stands for a new
        /// template.
        /// </summary>
        private void LoadTemplates()
        {

            if (Session["userId"] != null)
            {
                DropDownList1.Items.Clear();
                DropDownList1.Items.Add(new ListItem(Dictionary.Translate("clientAddWoFile.newTemplate "), "0"));
                DropDownList1.DataSource = clsCsvTemplate.getTemplatesForUser(Session["userId"].ToString());
                DropDownList1.SelectedIndex = DropDownList1.Items.Count - 1;
                DropDownList1.DataBind();
            }

        }

        #endregion

        #region delTemplateBtn click

        /// <summary>
        /// "0" is the new-template entry, so nothing is deleted for it.
        /// </summary>
        private void delTemplateBtn_Click(object sender, EventArgs e)
        {
            if (templateIdHidden.Value != "0")
            {
                clsCsvTemplate.DeleteTemplate(int.Parse(templateIdHidden.Value));
                LoadTemplates();
            }
        }

        #endregion

        #region Methods and Events

        #region Wizard Events

        private void myWizard_FinishButtonClick(object sender, WizardNavigationEventArgs e)
        {
            Response.RedirectTo("~/IXVALIN/");
        }

        #endregion Wizard Events

        #region Binding Events

        /// <summary>
        /// After binding, the last entry is selected again, because binding changes the list that
        /// the earlier SelectedIndex referred to.
        /// </summary>
        private void DropDownList1_DataBound(object sender, EventArgs e)
        {
            DropDownList1.SelectedIndex = DropDownList1.Items.Count - 1;
        }

        #endregion binding events

        #region SubProcess Buttons Events

        private void clearFieldsBtn_Click(object sender, EventArgs e)
        {
            FieldsToAdd.Clear();
            BindGridsWithHeaders();
        }

        /// <summary>
        /// Returns the current template's fields whose order equals idx. For example, idx 2 gives
        /// every field mapped to column 2, which may be none or several.
        /// </summary>
        public List<TableCsvTemplateForUser> GetMappedTemplateColumn(int idx)
        {
            var mappedColumns = clsCsvTemplate.GetTemplateFields(int.Parse(templateIdHidden.Value));
            var retList = mappedColumns.Where(S => S.CsvTemplate_FieldOrder == idx).ToList();
            return retList;
        }

        private List<TableCsvTemplateForUser> GetAllTemplateColumn()
        {
            var mappedColumns = clsCsvTemplate.GetTemplateFields(int.Parse(templateIdHidden.Value));
            var retList = mappedColumns.OrderBy(T => T.CsvTemplate_FieldOrder).ToList();
            return retList;
        }

        /// <summary>
        /// Saves FieldsToAdd under the typed name. The new id is stored in both the hidden field
        /// and session, the working mapping is emptied, and the grids are rebound. Any exception is
        /// shown in ErrLbl.
        /// </summary>
        public void AddTemplateClicked(object sender, EventArgs a)
        {

            List<TableCsvTemplateForUser> TemplateForUserList = FieldsToAdd;
            string templateName = templateNameTxt.Text;

            try
            {

                templateIdHidden.Value = clsCsvTemplate.AddTemplate(templateName, TemplateForUserList).ToString();
                //Added for refresh load templates
                LinqDataSource1.DataBind();
                FieldsToAdd.Clear();
                userCsvReceived.DataBind();
                userCsvNoHeaders.DataSource = GetAllTemplateColumn();
                userCsvNoHeaders.DataBind();
                fieldsToAddGrid.DataBind();
                this.templateName.Text = clsCsvTemplate.getTemplateName(int.Parse(templateIdHidden.Value));
                BindGridsWithHeaders();
                TempalteIdSession = int.Parse(templateIdHidden.Value);
            }
            catch (Exception e)
            {
                ErrLbl.Text = e.Message;
            }
        }

        /// <summary>
        /// The save panel opens only if validateCsvFieldsList does not throw. Otherwise its message
        /// is shown.
        /// </summary>
        private void saveTemplateBtn_Click(object sender, EventArgs e)
        {
            try
            {
                clsCsvTemplate.validateCsvFieldsList(FieldsToAdd);
                templateSavePanel.Visible = true;
            }
            catch (Exception Ex)
            {
                ErrLbl.Text = Ex.Message;
            }
        }

        /// <summary>
        /// Jumps to step index 2 and inserts every parsed row. A row counts as a success only when
        /// it returns woStatus.inserted. Any other status counts as a failure, and an exception
        /// counts as neither but is added to mResult with its 1-based row number. For example, with
        /// three rows where the second throws, the text includes "Deal No. 2".
        /// </summary>
        private void FinishWizard()
        {
            myWizard.ActiveStepIndex = 2;
            int countSuccess = 0;
            int countFailed = 0;
            List<string> keysList = LoadKeyFileds();
            for (int i = 0; i < NewWoList.Count; i++)
            {
                try
                {
                    woStatus insertStatus;
                    insertStatus = clsWorkOrder
                        .InsertWoFromDictionaryFile(NewWoList[i], mIsClient, keysList);
                    if (insertStatus == woStatus.inserted)
                    { countSuccess++; }
                    else
                    { countFailed++; }
                }
                catch (Exception Ex)
                {
                    hasErrors = true;
                    string dealFail = Dictionary.Translate("clientAddWoFile.DealFailed");
                    mResult += string.Format("Deal No. {0} {1} " +
                                                                            "Reason:{2}",
                                                                            i + 1, dealFail,
                                                                            Ex.Message);
                    mResult += "\n";
                }
            }

            mResult += "\n";
            if (hasErrors)
            {
                HandleMsg(string.Format("WorkOrders Received Successfully:{0}" + System.Environment.NewLine +
                                        "WorkOrders Received With Errors:  {1}" + System.Environment.NewLine +
                                        "WorkOrders Updated:{2}", countSuccess, mResult, countFailed), true);
                AddUploadLog(countSuccess, countFailed, mResult, true);
            }
            else
            {
                HandleMsg(string.Format("WorkOrders Received Successfully:{0}" + System.Environment.NewLine +
                            "WorkOrders Updated:{1}", countSuccess, countFailed), false);
                AddUploadLog(countSuccess, countFailed, mResult, false);
            }
        }

        /// <summary>
        /// Writes the text to fileStorage/user&lt;currUserId&gt; under the application root and
        /// creates the folder if needed. Path.GetFileName removes any client-side path, and an
        /// existing file with the same name is overwritten.
        /// </summary>
        private void MakeFile(string fileTxt)
        {
            string mySpace = Server.MapPath("~") + "/fileStorage/user" + Utils.currUserId;
            DirectoryInfo info = new DirectoryInfo(mySpace);
            if (!info.Exists)
            {
                info.Create();
            }

            StreamWriter sw = new StreamWriter(mySpace + "/" + Path.GetFileName(mFileName));
            sw.Write(fileTxt);
            sw.Close();
        }

        /// <summary>
        /// Builds one mapping entry from the pending column order, the chosen field id and the
        /// chosen file column. Any exception shows a generic message. The key checkbox is reset in
        /// every case.
        /// </summary>
        public void addFieldBtnClicked(object sender, EventArgs e)
        {
            using (lqCyberioDataContext db = new lqCyberioDataContext())
            {
                try
                {

                    int myOrder = int.Parse(itemToAddHidden.Value);
                    string newFieldId = newFieldDdl.SelectedValue;
                    var field = db.Lookup_CsvFields.Where(S => S.Idx == int.Parse(newFieldId)).FirstOrDefault();
                    var FieldForInsert = new TableCsvTemplateForUser()
                    {
                        Lookup_CsvField = field,
                        CsvTemplate_FieldOrder = myOrder,
                        templateId = int.Parse(templateIdHidden.Value),
                        MappedColName = itemToAddNameHidden.Value,
                        IsKey = IsKeyCheckBox.Checked,
                        FileColumnName = fieldIdxDdl.SelectedItem.Text
                    };

                    FieldsToAdd.Add(FieldForInsert);
                    fieldsToAddGrid.DataBind();

                }
                catch
                {
                    errMsgLbl.Text = "error in template!";
                }
                finally
                {
                    IsKeyCheckBox.Checked = false;
                }
            }
        }

        /// <summary>
        /// Writes only when Session["userId"] parses as an int. If that entry is null, ToString
        /// throws first. The failed count is stored as "updated".
        /// </summary>
        private void AddUploadLog(int _received, int _updated, string _errors, bool _isError)
        {
            int UserId;

            if (int.TryParse(Session["userId"].ToString(), out UserId))
            {
                TableUploadsLog _tableUploadsLog = new TableUploadsLog();
                _tableUploadsLog.errors = _errors;
                _tableUploadsLog.isError = _isError;
                _tableUploadsLog.received = _received;
                _tableUploadsLog.updated = _updated;
                _tableUploadsLog.UserId = UserId;

                using (lqCyberioDataContext db = new lqCyberioDataContext())
                {
                    db.TableUploadsLogs.InsertOnSubmit(_tableUploadsLog);
                    db.SubmitChanges();
                }
            }

        }

        /// <summary>
        /// Key fields are read only for a saved template, using the session id rather than the
        /// hidden field. Fields with IsKey null count as not keys. The template id (null for a new
        /// template) and the keys are logged.
        /// </summary>
        private List<string> LoadKeyFileds()
        {
            int? currTemplateId = null;
            List<string> keysList = new List<string>();
            if (templateIdHidden.Value != "0")
            {
                currTemplateId = TempalteIdSession;
                if (currTemplateId != null)
                {
                    var currTemplateFields =
                        clsCsvTemplate.GetTemplateFields((int)currTemplateId);
                    foreach (var item in currTemplateFields)
                    {
                        if (item.IsKey != null && (bool)item.IsKey)
                            keysList.Add(item.Lookup_CsvField.CsvField_Name);
                    }
                }
            }
            Log.LogTemplate(currTemplateId, keysList);
            return keysList;
        }

        /// <summary>
        /// Follows the same insert and count rules as FinishWizard, then clears the import name.
        /// </summary>
        private void ImportFile()
        {
            if (mIsClient)
                Log.WriteInfo("Import client file \"" + ImportFileName + "\"");
            else
                Log.WriteInfo("Import supplier file \"" + ImportFileName + "\"");

            // Parses FileTxt as CSV only when no rows are loaded yet. It passes a null template id
            // for a new template.
            if (NewWoList.Count == 0)
            {
                int? currTemplateId = null;

                if (templateIdHidden.Value != "0")
                    currTemplateId = TempalteIdSession;

                bool hasHeaders =
                        hasHeadersHidden.Value == "" ? false : true;

                NewWoList = File_Parser.ParseCsv(FileTxt, currTemplateId, hasHeaders);
            }

            List<string> keysList = LoadKeyFileds();

            int countSuccess = 0;
            int countFailed = 0;
            for (int i = 0; i < NewWoList.Count; i++)
            {
                try
                {
                    woStatus insertStatus;
                    insertStatus = clsWorkOrder
                        .InsertWoFromDictionaryFile(NewWoList[i], mIsClient, keysList);
                    if (insertStatus == woStatus.inserted)
                        countSuccess++;
                    else
                        countFailed++;
                }
                catch (Exception Ex)
                {
                    hasErrors = true;
                    string dealFail = Dictionary.Translate("clientAddWoFile.DealFailed");
                    mResult += string.Format("Deal No. {0} {1} " +
                                                                            "Reason:{2}",
                                                                            i + 1, dealFail,
                                                                            Ex.Message);
                    mResult += "\n";
                }
            }

            if (hasErrors)
            {
                HandleMsg(string.Format("WorkOrders Received Successfully:{0}" + System.Environment.NewLine +
                                        "WorkOrders Received With Errors:  {1}" + System.Environment.NewLine +
                                        "WorkOrders Updated:{2}", countSuccess, mResult, countFailed), true);
                AddUploadLog(countSuccess, countFailed, mResult, true);
            }
            else
            {
                HandleMsg(string.Format("WorkOrders Received Successfully:{0}" + System.Environment.NewLine +
                            "WorkOrders Updated:{1}", countSuccess, countFailed), false);
                AddUploadLog(countSuccess, countFailed, mResult, false);
            }

            // clean current import name
            ImportFileName = "";
        }

        /// <summary>
        /// Runs the import, then moves the demo forward only for the one user id checked here while
        /// the demo stage is "DataTransfer".
        /// </summary>
        public void FinishStateActive(object sender, EventArgs e)
        {
            ImportFile();

            if (Session["UserId"].ToString() == "39")
            {
                if ((string)Session["DemoStage"] == "DataTransfer")
                {
                    LANVOVEX.Bll.Demo.MoveToNextDemoSubStage();
                    (Master.FindControl("DemoLabel") as Label).Text = LANVOVEX.Bll.Demo.Text((string)Session["DemoStage"], (string)Session["DemoSubStage"], "DemoLabel");
                    LANVOVEX.Bll.Demo.MoveToNextDemoStage();
                }
            }
        }

        /// <summary>
        /// Saves the chosen template id, reads the upload, and decides the next view. int.Parse
        /// throws if the hidden id is not numeric.
        /// </summary>
        public void fileUploadStep_Activate(object sender, EventArgs e)
        {
            TempalteIdSession = int.Parse(templateIdHidden.Value);

            StreamReader reader = null;
            try
            {
                logBox.Text = "";
                mFileName = FileUpload1.FileName;
                ImportFileName = System.IO.Path.GetFileName(mFileName);
                // This is a case-sensitive suffix check. For example, "orders.csv" passes, while
                // "orders.CSV" throws the translated bad-type message.
                if (!mFileName.EndsWith("xml") && !mFileName.EndsWith("csv"))
                    throw new Exception(Dictionary.Translate("clientAddWoFile.badFileType"));
                if (FileUpload1.HasFile)
                {
                    // The reader uses Utils.currEncoding unless a byte-order mark says otherwise.
                    // With no file posted, FileTxt keeps whatever text is already in session.
                    reader = new StreamReader(FileUpload1.FileContent, Utils.currEncoding, true);
                    FileTxt = reader.ReadToEnd();
                }
                MakeFile(FileTxt);
                if (mFileName.EndsWith("xml"))
                {
                    // The text is re-encoded as UTF-8 and parsed as XML, and the wizard jumps
                    // straight to step index 2 with no mapping.
                    NewWoList = File_Parser.ParseXml(new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(FileTxt)), Encoding.UTF8));
                    myWizard.ActiveStepIndex = 2;
                }
                else
                {
                    if (hasHeadersHidden.Value != "")
                        BindGridsWithHeaders();
                    else
                    {
                        // Without headers, the column choices are just indexes from 0 to
                        // Utils.csvPaths.Length - 1.
                        for (int i = 0; i < Utils.csvPaths.Length; i++)
                            fieldIdxDdl.Items.Add(new ListItem(i.ToString(), i.ToString()));
                        userCsvNoHeaders.DataSource = GetAllTemplateColumn();
                        userCsvNoHeaders.DataBind();
                    }

                    // A saved template already holds the mapping, so the new-template controls are
                    // hidden.
                    if (TempalteIdSession != 0)
                    {
                        NewTemplatePanel.Visible = false;
                        Label3.Visible = false;
                    }
                    else
                    {
                        NewTemplatePanel.Visible = true;
                        Label3.Visible = true;
                    }
                }
            }
            catch (Exception Ex)
            {
                // Any error in this step shows "File Error" and sends the wizard back to step 0.
                HandleMsg(string.Format("File Error:{0}", Ex.Message), true);
                myWizard.ActiveStepIndex = 0;
            }
        }

        /// <summary>
        /// Each dropdown item shows a header name and carries that column's zero-based index as its
        /// value.
        /// </summary>
        private void BindGridsWithHeaders()
        {
            string[] headersStrArr = File_Parser.GetCsvHeaders(FileTxt);
            fieldIdxDdl.Items.Clear();
            for (int i = 0; i < headersStrArr.Length; i++)
            {
                fieldIdxDdl.Items.Add(new ListItem(headersStrArr[i], i.ToString()));
            }
            fieldsToAddGrid.DataBind();

            userCsvReceived.DataSource = headersStrArr;
            userCsvReceived.DataBind();
        }

        #endregion SubProccess Buttons Events

        /// <summary>
        /// Removes the mapping whose CsvTemplate_FieldId text equals the button's CommandArgument.
        /// If none matches, FirstOrDefault returns null and nothing is removed.
        /// </summary>
        public void img_Click(object sender, ImageClickEventArgs e)
        {
            string fieldId = ((ImageButton)sender).CommandArgument;
            FieldsToAdd.Remove(FieldsToAdd.Where(S => S.CsvTemplate_FieldId.ToString() == fieldId).FirstOrDefault());
            BindFieldsToAddGrid();

        }

        #endregion Methods

        protected void myBtn_Click(object sender, EventArgs e)
        {

        }

        #region Logger
        /// <summary>
        /// Writes each message both to the on-page text box and to tblLogger with its error flag.
        /// </summary>
        private void HandleMsg(string Msg, bool isError)
        {
            logBox.Text += string.Format("{0} {1}", Msg, System.Environment.NewLine);
            tblLogger.AddLogEntry(Msg, isError);
        }
        #endregion
    }
}
