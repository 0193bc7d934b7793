/*
 * Lists work orders for the signed-in organization, seen either as customer or as contractor, in a
 * grid with sorting, per-column filters, splitting, cancellation and distribution editing. All
 * page state lives in session keys behind the properties, so it survives postbacks. On each
 * request the party ids are cleared, setClient refills them from the query string, saved filter
 * controls are recreated and the grid is rebound. With no custom filter, LinqDataSource1 gets a
 * Where built from the party ids. Otherwise evalFilter writes Specialwhere, and the grid switches
 * to dynamicWhereObjectSource.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Linq;
using System.Reflection;
using LANVOVEX.Bll;
using LANVOVEX.Dal;
using LANVOVEX.UserControls;
namespace LANVOVEX.IXVALIN
{
    /// <summary>
    /// display all documents that reference the customer or the contractor
    /// </summary>
    public partial class gridBasePage : Bll.BasePage
    {
        /// <summary>
        /// Gives the DbType for each columnSorter, indexed by the column's drop-down position minus
        /// one. Its order must therefore follow the columns that fillDropDown lists from grid
        /// column 2 on. An index past the 16 entries throws in DynamicLoadControl.
        /// </summary>
        protected DbType[] gridColTypes = { 
             DbType.String, DbType.String, DbType.String, DbType.DateTime, DbType.DateTime, DbType.DateTime, DbType.Int32,
             DbType.DateTime, DbType.Int32, DbType.String, DbType.String, DbType.String,  DbType.String,  DbType.String,  DbType.String , 
             DbType.Int32           
                                       };

        /// <summary>
        /// Holds a comma-separated list of the filter controls now shown, each written as column
        /// name, underscore and gridColTypes index, e.g. "Qty_2,SendDate_3". loadFilter rebuilds
        /// the controls from it on every request.
        /// </summary>
        protected string CurrentlyLoadedControls
        {
            get
            {
                if (Session["CURRENTLY_LOADED_CONTROL"] != null)
                    return Session["CURRENTLY_LOADED_CONTROL"].ToString();
                else return "";
            }

            set
            {
                Session["CURRENTLY_LOADED_CONTROL"] = value;
            }
        }
        /// <summary>
        /// Holds the filter text built by evalFilter; any non-empty value makes bindGrid use
        /// dynamicWhereObjectSource. Setting null removes the session entry, so the getter then
        /// returns an empty string.
        /// </summary>
        private string Specialwhere
        {
            get
            {
                return Session["whereClause"] != null ? Session["whereClause"].ToString() : "";
            }

            set
            {
                Session["whereClause"] = value;
            }
        }
        protected string CustomerId
        {
            get
            {
                return Session["CustomerId"] != null ? Session["CustomerId"].ToString() : "";
            }
            set
            {
                Session["CustomerId"] = value;
            }
        }
        protected string ContractorID
        {
            get
            {
                return Session["ContractorID"] != null ? Session["ContractorID"].ToString() : "";
            }
            set
            {
                Session["ContractorID"] = value;
            }
        }
        /// <summary>
        /// Id of the work order whose row shows the split input. -1, which is also the value when
        /// unset, leaves rows in normal view.
        /// </summary>
        protected int SplitOrderNum
        {
            get
            {
                return Session["splitOrderNum"] != null ? Int32.Parse(Session["splitOrderNum"].ToString()) : -1;
            }
            set
            {
                Session["splitOrderNum"] = value;
            }
        }
        protected int pageNum
        {
            get
            {
                return Session["pageNum"] != null ? Int32.Parse(Session["pageNum"].ToString()) : 0;
            }
            set
            {
                Session["pageNum"] = value;
            }
        }
        protected SortDirection sortDirection
        {
            get
            {
                return Session["sortDirection"] != null ? (SortDirection)Session["sortDirection"] : SortDirection.Ascending;
            }
            set
            {
                Session["sortDirection"] = value;
            }
        }
        protected string sortExpression
        {
            get
            {
                return Session["sortExpression"] != null ? Session["sortExpression"].ToString() : "";
            }
            set
            {
                Session["sortExpression"] = value;
            }
        }
        /// <summary>
        /// Re-entry guard for GridView1_Sorting; it is true only while GridView1.Sort runs.
        /// </summary>
        protected bool isSorted
        {
            get
            {
                return Session["isSorted"] != null ? (bool)Session["isSorted"] : false;
            }
            set
            {
                Session["isSorted"] = value;
            }
        }
        /// <summary>
        /// Besides storing the role, the setter points the add-new link at the client form or the
        /// contractor form.
        /// </summary>
        public bool isClient
        {
            get
            {
                return Session["IsClient"]!=null?(bool)Session["IsClient"]:false;
            }
            set
            {
                Session["IsClient"] = value;
                if (value)
                    HyperLinkAddNew.NavigateUrl = "~/IXVALIN/Clients/ClientaddWoFrm.aspx";
                else
                    HyperLinkAddNew.NavigateUrl = "~/IXVALIN/Contractors/ContractoraddWoFrm.aspx";
            }
        }

        /// <summary>
        /// Uses the planned date when ddlCalcField's value is "PlannedDate", and the requested date
        /// for any other value.
        /// </summary>
        public decimal GetInventoryBalance(int WorkOrderId)
        {
            BalanceType whichData = BalanceType.ByRequestedDate;
            if (ddlCalcField.SelectedValue == "PlannedDate")
            {
                whichData = BalanceType.ByPlannedDate;
            }
            return clsWorkOrder.GetInventoryBalance(WorkOrderId, whichData);
           
        }
        /// <summary>
        /// Joins the customer and contractor conditions with &amp;&amp;, then always appends the
        /// exclusion of canceled rows. A row stays only if ActualDelivaryDate is null or earlier
        /// than Utils.CanceledDate, and only if originalWoForDist is null.
        /// </summary>
        public virtual void SetDatasourceToDefault()
        {
            // In the client view any custom filter is dropped here, so this default binding is
            // what bindGrid uses next.
            if (isClient) //clear old filtering when swiching tabs
                Specialwhere = null; 
            GridView1.DataSource = null;
            GridView1.DataSourceID = "LinqDataSource1";
            if (CustomerId != "")
                LinqDataSource1.Where = "  (CustomerId == " + CustomerId + ")";
            if (ContractorID != "")
            {
                if (LinqDataSource1.Where != "")
                    LinqDataSource1.Where += " && ";
                LinqDataSource1.Where += " (ContractorId == " + ContractorID + ")";
            }
            LinqDataSource1.Where += " && (ActualDelivaryDate.Value.CompareTo(  \"" + Utils.CanceledDate.ToString() + "\") == -1 || ActualDelivaryDate == null) && (originalWoForDist == null)";
            // The user's sort comes first when set, e.g. "SendDate Descending ,
            // (ActualDelivaryDate == NULL ? 0 : 1) desc, ActualDelivaryDate desc". After it, rows
            // with a delivery date rank before rows without one (1 before 0 in descending order),
            // newest date first.
            LinqDataSource1.OrderBy = string.Format("{0} (ActualDelivaryDate == NULL ? 0 : 1) desc, ActualDelivaryDate desc",
                (!string.IsNullOrEmpty(sortExpression) ? sortExpression + " " + sortDirection + " , " : ""));
            GridView1.DataBind();
        }


        
        /// <summary>
        /// Fills ddlColumnList once, while it holds no more than its first placeholder item, taking
        /// columns from index 2 on. Item text is the header and item value is the sort expression.
        /// An item's index minus one is later used as its gridColTypes index.
        /// </summary>
        private void fillDropDown()
        {
           
            if (ddlColumnList.Items.Count <= 1) // if the drop down has not been filled yet
            {
                int cols = this.GridView1.Columns.Count;
                string[] headers = new string[cols];
                for (int i = 2; i < cols; i++) // put headers in a string array to be displayed drop down
                {
                    ListItem nItem=new ListItem ();

                    if (GridView1.Columns[i] is TemplateField)
                    {
                        //Check if we can do this trick with any of the ACTUAL controls
                        TemplateField tf = (TemplateField)(GridView1.Columns[i]);
                        // A template column keeps its header in a template, so the template is
                        // instantiated into a throwaway control to read each LinkButton's text and
                        // CommandArgument. Template columns without a header template add no item.
                        Control ctrl = new Control();
                        if (tf.HeaderTemplate == null)
                        {
                            continue;
                        }
                        tf.HeaderTemplate.InstantiateIn(ctrl);
                        foreach (Control ctrlControl in ctrl.Controls)
                        {
                            if (ctrlControl is LinkButton)
                            {
                                nItem = new ListItem(((LinkButton)ctrlControl).Text, ((LinkButton)ctrlControl).CommandArgument);
                                ddlColumnList.Items.Add(nItem);
                            }
                        }
                    }
                    else
                    {
                        nItem = new ListItem(GridView1.Columns[i].HeaderText, GridView1.Columns[i].SortExpression);
                        ddlColumnList.Items.Add(nItem);
                    }
                }
            }
        }

        /// <summary>
        /// Dynamically added controls are not kept across postbacks, so each request recreates them
        /// from CurrentlyLoadedControls. For example, "SendDate_3" loads a sorter for SendDate
        /// typed gridColTypes[3], DateTime.
        /// </summary>
        private void loadFilter()
        {
            string loadedControls = CurrentlyLoadedControls;
            if (!string.IsNullOrEmpty(loadedControls))
            {
                string[] controls = loadedControls.Split(',');
                foreach (string ctrl in controls)
                {
                    string[] pair = ctrl.Split('_');
                    DynamicLoadControl(pair[0], Int32.Parse(pair[1]));
                }
            }
           
        }
        /// <summary>
        /// A non-empty Specialwhere selects dynamicWhereObjectSource; otherwise the default
        /// LinqDataSource filter is rebuilt. The final DataBind binds the page and all its
        /// controls.
        /// </summary>
        private void bindGrid()
        {
            if (Specialwhere != "")//we have some custom date
            {

                GridView1.DataSourceID = "dynamicWhereObjectSource";
                GridView1.DataBind();
            }
            else
            {
                SetDatasourceToDefault();
                GridView1.DataBind();
            }
            DataBind();
        }
       
        /// <summary>
        /// Shows the translated message and logs the exception text together with the session's
        /// organizationId, so ex must not be null.
        /// </summary>
        private void showMsg(string msg, Exception ex, bool isError)
        {
            ErrLbl.Text = LANVOVEX.Dictionary.Translate(msg);
            tblLogger.AddLogEntry(string.Format("User {0} had Error: {1}", Session["organizationId"], ex.Message), isError);
        }

       
        /// <summary>
        /// Creates a columnSorter through the reflection helper, passing the column name and the
        /// DbType at colTypeIdx. It then hooks the sorter's remove event and adds it to
        /// advancedSortPanel.
        /// </summary>
        private void DynamicLoadControl(string colName, int colTypeIdx)
        {
            try
            {

                DbType type;
                type = gridColTypes[colTypeIdx];

                Control nControl = LoadControl(Request.ApplicationPath + "/UserControls/columnsorter.ascx", colName, type);
                ((columnSorter)nControl).clickedX += new EventHandler(clientWoGrid_clickedX);
                advancedSortPanel.Controls.Add(nControl); //now we have the handle to the generic control
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }


        /// <summary>
        /// Rebuilds CurrentlyLoadedControls without the removed sorter's entry. The match is a
        /// substring test on the column name, so every entry containing that name is dropped. The
        /// trailing comma is then cut and the control removed. The filter is cleared when no
        /// control is left, or recomputed otherwise, before the grid is rebound.
        /// </summary>
        private void clientWoGrid_clickedX(object sender, EventArgs e)
        {
            string[] controls = CurrentlyLoadedControls.Split(',');
            CurrentlyLoadedControls = "";
            foreach (string str in controls)
            {
                if (!str.Contains(((columnSorter)sender).colName))
                    CurrentlyLoadedControls += str + ",";
            }
            if (CurrentlyLoadedControls != "")
                CurrentlyLoadedControls = CurrentlyLoadedControls.Remove(CurrentlyLoadedControls.Length - 1);
            advancedSortPanel.Controls.Remove((Control)sender);
            if (advancedSortPanel.Controls.Count == 0)
                Specialwhere = "";
            if (!string.IsNullOrEmpty(Specialwhere))
            {
                evalFilter();
            }
            bindGrid();
            ddlColumnList.SelectedIndex = 0;

        }

        #region helpers
        /// <summary>
        /// Loads the user control and runs the code-behind constructor that matches the runtime
        /// types of the arguments, so no argument may be null.
        /// </summary>
        private UserControl LoadControl(string UserControlPath, params object[] constructorParameters)
        {
            List<Type> constParamTypes = new List<Type>();
            foreach (object param in constructorParameters)
            {
                constParamTypes.Add(param.GetType());
            }

            // Page.LoadControl returns the class generated from the .ascx, which derives from the
            // code-behind class, so the constructor is looked up on BaseType.
            UserControl ctl = Page.LoadControl(UserControlPath) as UserControl;

            // Find the relevant constructor
            ConstructorInfo constructor = ctl.GetType().BaseType.GetConstructor(constParamTypes.ToArray());

            //And then call the relevant constructor
            if (constructor == null)
            {
                throw new MemberAccessException("The requested constructor was not found on : " + ctl.GetType().BaseType.ToString());
            }
            else
            {
                // Invoking with a target runs the constructor on the existing instance instead of
                // creating a new object.
                constructor.Invoke(ctl, constructorParameters);
            }

            // Finally return the fully initialized UC
            return ctl;
        }
        #endregion



        #region controll events
        //Controll events
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only on a first visit without doPostBack: remember the page to go back to, cache the
            // organization relations for RowDataBound, and clear any filter left from an earlier
            // visit.
            if (!IsPostBack && Request.QueryString["doPostBack"] == null)//setup HTML REFERER for back buttons
            {
                if (Request.ServerVariables["HTTP_REFERER"] != null)
                    ViewState["Referer"] = Request.ServerVariables["HTTP_REFERER"];
                else
                    ViewState["Referer"] = Request.Url.ToString();

                using (lqCyberioDataContext dc = new lqCyberioDataContext())
                {
                    relations = dc.TableOrganizationRelations.ToList();
                }
                Specialwhere = "";
                CurrentlyLoadedControls = "";
            }
            // Party ids are reset on every request and refilled by setClient from the query
            // string, so values from an earlier request are not reused.
            ContractorID = CustomerId = "";



            fillDropDown();
            setClient();
            ErrLbl.Text = "";
            // Sorters are recreated before binding so their postback events, such as clickedX, can
            // still fire on this request.
            loadFilter();
            // A split query parameter applies the amount typed into the open split row before the
            // grid is rebound.
            if (Request.QueryString["split"] != null)
                doSplit();
            bindGrid();

            // The handler is attached on every load because event wiring made in code is not kept
            // across postbacks.
            editDistBtn.Click += new EventHandler(editDistBtn_Click);
        }

        /// <summary>
        /// Passes the hidden distribution key and the three text box values to Bl_Dist.editDist as
        /// raw strings, then calls Response.RedirectTo with the current URL.
        /// </summary>
        void editDistBtn_Click(object sender, EventArgs e)
        {
            string whichDist = hiddenDistToEdit.Value;
            string distQuant = sentQuantToEditTxt.Text;
            string plannedDate = distPlannedDateTxt.Text;
            string actualDate = distActualDateTxt.Text;
            Bl_Dist.editDist(whichDist, distQuant, actualDate, plannedDate);
            Response.RedirectTo(Request.Url.ToString());

        }


        /// <summary>
        /// Relations between organizations, loaded once on the first non-postback visit.
        /// RowDataBound reads them to find each row's agreed duration.
        /// </summary>
        public List<TableOrganizationRelation> relations
        {

            get
            {
                return Session["relations"] == null ? null : ((List<TableOrganizationRelation>)Session["relations"]);
            }
            set
            {
                Session["relations"] = value;
            }
        }
        /// <summary>
        /// Any IsClient query parameter, whatever its value, makes the signed-in organization the
        /// customer, and an integer ContractorId narrows the list to one contractor. Otherwise the
        /// organization is the contractor, and an integer ClientID narrows it to one customer.
        /// Non-integer ids are ignored.
        /// </summary>
        private void setClient()
        {
            int parsedId;
            if (Request.QueryString["IsClient"] != null)
            {
                if (Request.QueryString["ContractorId"] != null && int.TryParse(Request.QueryString["ContractorId"], out parsedId))
                    ContractorID = parsedId.ToString();
                CustomerId = SessParam.OrganizationId.ToString();
                isClient = true;
            }
            else
            {
                if (Request.QueryString["ClientID"] != null && int.TryParse(Request.QueryString["ClientID"], out parsedId))
                    CustomerId = parsedId.ToString();
                ContractorID = SessParam.OrganizationId.ToString();
                isClient = false;
            }
        }
        /// <summary>
        /// Index 0 is the placeholder, so a real choice at index n uses gridColTypes[n-1]. For
        /// example, choosing item 3, "Qty", adds a String sorter and the entry "Qty_2". Resetting
        /// to 0 lets the same column be chosen again.
        /// </summary>
        protected void columnListDdl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlColumnList.SelectedIndex > 0)
            {
                string colName = ddlColumnList.SelectedValue;
                DynamicLoadControl(colName, ddlColumnList.SelectedIndex - 1); //- 1 because the headerrow[0] is empty
                if (!string.IsNullOrEmpty(CurrentlyLoadedControls))
                    CurrentlyLoadedControls += ",";
                CurrentlyLoadedControls += string.Format("{0}_{1}", colName, ddlColumnList.SelectedIndex - 1);
            }

            ddlColumnList.SelectedIndex = 0;
        }

        protected void ddlCalcField_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

       
        /// <summary>
        /// Builds Specialwhere as a SQL-style condition: the signed-in organization on its own
        /// side, the other party when set, then each columnSorter's condition joined with AND. For
        /// example, contractor 7 viewing customer 12 with one sorter gives " ContractorId = 7  And
        /// CustomerId = 12 AND " followed by the sorter's condition.
        /// </summary>
        private void evalFilter()
        {
            try
            {
                // With no sorter shown there is nothing to filter, so the custom filter is cleared
                // and the default source applies.
                if (advancedSortPanel.Controls.Count == 0)
                {
                    Specialwhere = string.Empty;
                    return;
                }
                Specialwhere = "";
                if (!isClient)
                {

                    Specialwhere = string.Format(" ContractorId = {0}  ", SessParam.OrganizationId);
                    if (CustomerId != "")
                        Specialwhere += "And CustomerId = " + CustomerId;
                }
                else
                {
                    Specialwhere = string.Format(" CustomerId = {0}", SessParam.OrganizationId);
                    if (ContractorID != "")
                        Specialwhere += " And ContractorId = " + ContractorID;
                }

                foreach (Control ctrl in advancedSortPanel.Controls)
                {
                    if (ctrl is columnSorter)
                    {
                        // The argument is true in the contractor view and false in the client
                        // view.
                        string newWhere = (ctrl as columnSorter).getWhere(!isClient);
                        if (newWhere != "")
                            Specialwhere += " AND " + newWhere;
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the grid falls back to the default filter and the user sees a
                // translated message.
                SetDatasourceToDefault();
                showMsg("Filtering unsuccessfull", ex, true);
            }
        }

        #endregion

        #region WOL Client Grid
        protected void FilterClick(object sender, EventArgs e)
        {
            evalFilter();
            bindGrid();
        }

        /// <summary>
        /// Clears both the filter and the saved sorter list, so loadFilter recreates nothing on the
        /// next request.
        /// </summary>
        protected void ClearClick(object sender, EventArgs e)
        {
            Specialwhere = ""; //no more filter
            CurrentlyLoadedControls = "";
            advancedSortPanel.Controls.Clear();
            SetDatasourceToDefault();
        }

       
        /// <summary>
        /// Runs for every row, including header and footer. Their RowIndex is -1, so the colouring,
        /// cursor and split logic apply only to data rows.
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {

            //if its our data row
            TableWorkOrder to = (TableWorkOrder)e.Row.DataItem;
            if (e.Row.Cells.Count >= 2 && e.Row.RowIndex >= 0)
            {
                TableOrganizationRelation tRel = null;
                // Picks the relation between the row's other party and the signed-in organization
                // from the session cache.
                if (isClient)
                    tRel = relations.Where(S =>
                        S.ContractorId == to.ContractorId && S.CustomerId == SessParam.OrganizationId).FirstOrDefault();
                else
                    tRel = relations.Where(S =>
                        S.CustomerId == to.CustomerId && S.ContractorId == SessParam.OrganizationId).FirstOrDefault();
                try
                {
                    if (tRel != null)
                    {
                        // Days counts whole days from SendDate to RequestedDelivaryDate, and a
                        // null date makes the cast throw, which the empty catch absorbs. For
                        // example, a DefaultTimeDurationDays of 45 gives a limit of 5, so a 3-day
                        // order gets the red background.
                        decimal actWorkOrderDays = ((TimeSpan)(to.RequestedDelivaryDate - to.SendDate)).Days;
                        decimal? limit = tRel.DefaultTimeDurationDays / 9;
                        if (actWorkOrderDays < limit && limit != null)
                        {
                            e.Row.BackColor = Color.FromArgb(255, 140, 140);
                        }
                    }
                }
                catch { }
                e.Row.Attributes["onmouseover"] = "this.style.cursor='pointer';";
                e.Row.Attributes["onmouseout"] = "this.style.cursor='default';";

                int woIndex;
                // The first data key is the work-order id. The row whose id equals SplitOrderNum
                // switches its MultiView to view 1, the split input.
                if (int.TryParse(GridView1.DataKeys[e.Row.RowIndex].Values[0].ToString(), out woIndex))
                {
                    if (woIndex == SplitOrderNum)
                    {
                        ((MultiView)e.Row.Cells[1].Controls[1]).ActiveViewIndex = 1;
                    }
                }
            }

            // The distributions repeater sits in cell 6. Failures here, such as a row without that
            // layout or without a data item, are swallowed.
            try
            {
                Repeater rp = e.Row.Cells[6].Controls[1] as Repeater;
                if (rp != null)
                {
                    rp.DataSource = Bl_Dist.getDist(to.WorkOrderId);
                    rp.DataBind();
                }
            }
            catch
            { }
        }
        #endregion

        /// <summary>
        /// Splits the work order in SplitOrderNum by the amount in splitHidden. A parse or split
        /// failure shows its message in ErrLbl, and SplitOrderNum stays set.
        /// </summary>
        protected void splitSubmit_Click(object sender, EventArgs e)
        {
            GridViewRow row = (GridViewRow)(((Control)sender).NamingContainer);
            MultiView myMultiView = (MultiView)row.Cells[1].Controls[1];
            View myView = myMultiView.Views[1];

            clsWorkOrder wo = new clsWorkOrder(SplitOrderNum);
            try
            {
                decimal amount = decimal.Parse(splitHidden.Value);
                wo.Split(amount);
                // -1 closes the split view on the rebind that follows.
                SplitOrderNum = -1;
                GridView1.DataBind();
            }
            catch (Exception ex)
            {
                ErrLbl.Text = ex.Message;
            }

        }
        /// <summary>
        /// /called after the user splits a wo
        /// </summary>
        private void doSplit()
        {
            // The open split row is the one whose MultiView shows view 1, and with none nothing is
            // split. The amount is read from the fourth control of that view.
            GridViewRow row = null;
            foreach (GridViewRow r in GridView1.Rows)
            {
                if (((MultiView)r.Cells[1].Controls[1]).ActiveViewIndex == 1)
                {
                    row = r;
                    break;
                }
            }
            if (row == null)
                return;
            MultiView myMultiView = (MultiView)row.Cells[1].Controls[1];
            View myView = myMultiView.Views[1];

            clsWorkOrder wo = new clsWorkOrder(SplitOrderNum);
            try
            {
                decimal amount = decimal.Parse(((TextBox)myView.Controls[3]).Text);
                wo.Split(amount);
                SplitOrderNum = -1;
                GridView1.DataBind();
                myMultiView.ActiveViewIndex = 0;
            }
            catch (Exception ex)
            {
                ErrLbl.Text = ex.Message;
            }
            finally
            {

            }

        }
        protected void GridView1_PageIndexChanged(object sender, EventArgs e)
        {
        }
        protected void CancelSplitClicked(object sender, EventArgs e)
        {
            // Resetting to -1 closes the split input when the grid is rebound.
            SplitOrderNum = -1;
            bindGrid();
        }
        /// <summary>
        /// GridView1.Sort raises this event again, so isSorted stops the nested call. The stored
        /// expression and direction feed the OrderBy in SetDatasourceToDefault.
        /// </summary>
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            if (!isSorted)
            {
                sortDirection = e.SortDirection;
                sortExpression = e.SortExpression;
                isSorted = true;
                GridView1.Sort(sortExpression, sortDirection);
                isSorted = false;
            }
        }
        protected void cancelSort_Click(object sender, EventArgs e)
        {
        }

        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
        
        }

        protected void SplitImageButtonClicked(object sender, ImageClickEventArgs e)
        {
            // The button's CommandArgument is the work-order id; storing it opens that row's split
            // input on the rebind.
            SplitOrderNum = Int32.Parse(((ImageButton)sender).CommandArgument);
            bindGrid();
        }
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            switch (e.CommandName.ToLower())
            {
                case "attach":
                    break;
            }
        }
       
        protected void LinqDataSource1_Deleting(object sender, LinqDataSourceDeleteEventArgs e)
        {

        }
        /// <summary>
        /// Cancels rather than deletes the order. ActualDelivaryDate set to Utils.CanceledDate
        /// fails the default filter's earlier-than test, so the order leaves the default view.
        /// </summary>
        protected void delWoBtn_Click(object sender, ImageClickEventArgs e)
        {
            clsWorkOrder wo = new clsWorkOrder(Int32.Parse(((ImageButton)sender).CommandArgument));
            wo.Data.ActualDelivaryDate = Utils.CanceledDate;
            wo.Save();
            GridView1.DataBind();
        }
    }
}
