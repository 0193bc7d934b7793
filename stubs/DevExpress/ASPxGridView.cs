// Stands in for DevExpress ASPxGridView (DevExpress.Web.ASPxGridView, DevExpress.Web.Data, DevExpress.Data, DevExpress.Utils):
// a grid on Web Forms' Table that lists its data source's rows page by page, with columns by name/index, unbound columns,
// a command column (edit, delete, new, custom buttons), an edit form template, detail rows, and plain postbacks instead of callbacks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.Data;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
}

namespace DevExpress.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.Web.Data
{
    public class ASPxStartRowEditingEventArgs : CancelEventArgs
    {
        public ASPxStartRowEditingEventArgs(object editingKeyValue) { EditingKeyValue = editingKeyValue; }
        public object EditingKeyValue { get; private set; }
    }

    public class ASPxDataInsertingEventArgs : CancelEventArgs
    {
        public OrderedDictionary NewValues { get; } = new OrderedDictionary();
    }

    public class ASPxDataUpdatingEventArgs : CancelEventArgs
    {
        public OrderedDictionary Keys { get; } = new OrderedDictionary();
        public OrderedDictionary OldValues { get; } = new OrderedDictionary();
        public OrderedDictionary NewValues { get; } = new OrderedDictionary();
    }

    public class ASPxDataDeletingEventArgs : CancelEventArgs
    {
        public OrderedDictionary Keys { get; } = new OrderedDictionary();
        public OrderedDictionary Values { get; } = new OrderedDictionary();
    }

    public class ASPxDataInsertedEventArgs : EventArgs
    {
        public int AffectedRecords { get; set; }
        public OrderedDictionary NewValues { get; set; }
    }

    public class ASPxDataUpdatedEventArgs : ASPxDataInsertedEventArgs
    {
        public OrderedDictionary Keys { get; set; }
        public OrderedDictionary OldValues { get; set; }
    }
}

namespace DevExpress.Web.ASPxGridView
{
    using DevExpress.Data;
    using DevExpress.Utils;

    public enum GridViewRowType { Data, Group, Detail, EditForm, InlineEdit, Header }

    [ParseChildren(true)]
    public class GridViewColumn
    {
        internal StateBag VS = new StateBag();
        public string Name { get { return (string)VS["Name"]; } set { VS["Name"] = value; } }
        public string Caption { get { return (string)VS["Caption"]; } set { VS["Caption"] = value; } }
        public bool Visible { get { return (bool?)VS["Visible"] ?? true; } set { VS["Visible"] = value; } }
        public int VisibleIndex { get { return (int?)VS["VisibleIndex"] ?? -1; } set { VS["VisibleIndex"] = value; } }
        public Unit Width { get { return (Unit?)VS["Width"] ?? Unit.Empty; } set { VS["Width"] = value; } }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TableItemStyle CellStyle { get; } = new TableItemStyle();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TableItemStyle HeaderStyle { get; } = new TableItemStyle();
    }

    public class GridViewDataColumn : GridViewColumn
    {
        public string FieldName { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridViewDataItemTemplateContainer))]
        public ITemplate DataItemTemplate { get; set; }
    }

    public class GridViewDataTextColumn : GridViewDataColumn { }
    public class GridViewDataDateColumn : GridViewDataColumn { }

    public class GridViewCommandColumnButton
    {
        public bool Visible { get; set; }
        public string Text { get; set; }
    }

    public class GridViewCommandColumnCustomButton
    {
        public string ID { get; set; }
        public string Text { get; set; }
    }

    public class GridViewCommandColumn : GridViewColumn
    {
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridViewCommandColumnButton EditButton { get; } = new GridViewCommandColumnButton { Text = "Edit" };
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridViewCommandColumnButton NewButton { get; } = new GridViewCommandColumnButton { Text = "New" };
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridViewCommandColumnButton DeleteButton { get; } = new GridViewCommandColumnButton { Text = "Delete" };
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Collection<GridViewCommandColumnCustomButton> CustomButtons { get; } = new Collection<GridViewCommandColumnCustomButton>();
    }

    public class GridViewColumnCollection : Collection<GridViewColumn>
    {
        public GridViewColumn this[string name]
        {
            get
            {
                return this.FirstOrDefault(c => c.Name == name) ?? this.OfType<GridViewDataColumn>().FirstOrDefault(c => c.FieldName == name)
                    ?? this.FirstOrDefault(c => c.Caption == name);
            }
        }
    }

    public class GridViewBaseRowTemplateContainer : Control, IDataItemContainer, INamingContainer
    {
        public ASPxGridView Grid { get; internal set; }
        public object DataItem { get; internal set; }
        public int VisibleIndex { get; internal set; }
        public object KeyValue { get; internal set; }
        int IDataItemContainer.DataItemIndex { get { return VisibleIndex; } }
        int IDataItemContainer.DisplayIndex { get { return VisibleIndex; } }
    }
    public class GridViewEditFormTemplateContainer : GridViewBaseRowTemplateContainer { }
    public class GridViewDetailRowTemplateContainer : GridViewBaseRowTemplateContainer { }
    public class GridViewDataItemTemplateContainer : GridViewBaseRowTemplateContainer { }

    public class GridViewTemplates
    {
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridViewEditFormTemplateContainer), BindingDirection.TwoWay)]
        public ITemplate EditForm { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridViewDetailRowTemplateContainer))]
        public ITemplate DetailRow { get; set; }
    }

    public class ASPxGridViewPagerSettings
    {
        internal StateBag VS = new StateBag();
        public int PageSize { get { return (int?)VS["PageSize"] ?? 10; } set { VS["PageSize"] = value; } }
    }

    public class ASPxGridViewDetailSettings
    {
        public bool ShowDetailRow { get; set; }
    }

    public class GridViewStyles
    {
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TableItemStyle Header { get; } = new TableItemStyle();
    }

    public class ASPxGridViewCustomButtonCallbackEventArgs : EventArgs
    {
        public ASPxGridViewCustomButtonCallbackEventArgs(string buttonID, int visibleIndex) { ButtonID = buttonID; VisibleIndex = visibleIndex; }
        public string ButtonID { get; private set; }
        public int VisibleIndex { get; private set; }
    }

    public class ASPxGridViewColumnDataEventArgs : EventArgs
    {
        readonly object row;
        internal ASPxGridViewColumnDataEventArgs(GridViewDataColumn column, int index, object row) { Column = column; ListSourceRowIndex = index; this.row = row; }
        public GridViewDataColumn Column { get; private set; }
        public int ListSourceRowIndex { get; private set; }
        /// <summary>
        /// IsGetData is fixed at true in this stub, so CustomUnboundColumnData is raised only to
        /// read values, whereas DevExpress also raises it with IsGetData false to hand edited
        /// values of unbound columns back to the handler.
        /// </summary>
        public bool IsGetData { get { return true; } }
        public object Value { get; set; }
        public object GetListSourceFieldValue(string fieldName) { return DataBinder.Eval(row, fieldName); }
    }

    public class ASPxGridViewTableRowEventArgs : EventArgs
    {
        readonly object row;
        internal ASPxGridViewTableRowEventArgs(TableRow tableRow, GridViewRowType type, int index, object key, object row) { Row = tableRow; RowType = type; VisibleIndex = index; KeyValue = key; this.row = row; }
        public TableRow Row { get; private set; }
        public GridViewRowType RowType { get; private set; }
        public int VisibleIndex { get; private set; }
        public object KeyValue { get; private set; }
        public object GetValue(string fieldName) { return row == null ? null : DataBinder.Eval(row, fieldName); }
    }

    // Rows come from DataSourceID (selected again on each request) or from DataSource + DataBind() (kept in view state).
    // Commands post back to the grid itself: Page$n, Edit$i, Delete$i, New, Custom$id$i, Detail$i (i = visible index over all pages).
    [ParseChildren(true), PersistChildren(false)]
    public class ASPxGridView : WebControl, INamingContainer, IPostBackEventHandler
    {
        IList rows;
        bool built, dirty;
        GridViewEditFormTemplateContainer editContainer;

        public ASPxGridView() : base(HtmlTextWriterTag.Div) { }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridViewColumnCollection Columns { get; } = new GridViewColumnCollection();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridViewTemplates Templates { get; } = new GridViewTemplates();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ASPxGridViewPagerSettings SettingsPager { get; } = new ASPxGridViewPagerSettings();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ASPxGridViewDetailSettings SettingsDetail { get; } = new ASPxGridViewDetailSettings();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridViewStyles Styles { get; } = new GridViewStyles();

        public string KeyFieldName { get; set; }
        public string DataSourceID { get { return (string)ViewState["DataSourceID"] ?? ""; } set { ViewState["DataSourceID"] = value; rows = null; dirty = true; } }
        public object DataSource { get; set; }
        public DefaultBoolean RightToLeft { get { return (DefaultBoolean?)ViewState["RightToLeft"] ?? DefaultBoolean.Default; } set { ViewState["RightToLeft"] = value; } }
        public int FocusedRowIndex { get { return (int?)ViewState["FocusedRowIndex"] ?? -1; } set { ViewState["FocusedRowIndex"] = value; } }
        public int PageIndex { get { return (int?)ViewState["PageIndex"] ?? 0; } set { ViewState["PageIndex"] = value; dirty = true; } }
        public int EditingRowVisibleIndex { get { return (int?)ViewState["EditingRow"] ?? -1; } private set { ViewState["EditingRow"] = value; dirty = true; } }
        public bool IsNewRowEditing { get { return (bool?)ViewState["NewRow"] ?? false; } private set { ViewState["NewRow"] = value; dirty = true; } }
        public bool IsEditing { get { return IsNewRowEditing || EditingRowVisibleIndex >= 0; } }
        public int VisibleRowCount { get { return Rows.Count; } }
        ArrayList Expanded { get { return (ArrayList)(ViewState["Expanded"] ?? (ViewState["Expanded"] = new ArrayList())); } }

        public event EventHandler<ASPxDataInsertingEventArgs> RowInserting;
        public event EventHandler<ASPxDataInsertedEventArgs> RowInserted;
        public event EventHandler<ASPxDataUpdatingEventArgs> RowUpdating;
        public event EventHandler<ASPxDataUpdatedEventArgs> RowUpdated;
        public event EventHandler<ASPxDataDeletingEventArgs> RowDeleting;
        public event EventHandler<ASPxStartRowEditingEventArgs> StartRowEditing;
        public event EventHandler<ASPxStartRowEditingEventArgs> CancelRowEditing;
        public event EventHandler<ASPxGridViewCustomButtonCallbackEventArgs> CustomButtonCallback;
        public event EventHandler<ASPxGridViewColumnDataEventArgs> CustomUnboundColumnData;
        public event EventHandler<ASPxGridViewTableRowEventArgs> HtmlRowPrepared;
        public event EventHandler BeforePerformDataSelect;
        public event EventHandler PageIndexChanged;

        // ---- view state: the grid's own, the pager's, the header style's and each column's
        IEnumerable<IStateManager> States()
        {
            yield return SettingsPager.VS;
            yield return Styles.Header;
            foreach (GridViewColumn c in Columns) { yield return c.VS; yield return c.CellStyle; yield return c.HeaderStyle; }
        }
        protected override void TrackViewState() { base.TrackViewState(); foreach (IStateManager s in States()) s.TrackViewState(); }
        protected override object SaveViewState() { return new object[] { base.SaveViewState() }.Concat(States().Select(s => s.SaveViewState())).ToArray(); }
        protected override void LoadViewState(object state)
        {
            object[] a = (object[])state;
            base.LoadViewState(a[0]);
            int i = 1;
            foreach (IStateManager s in States()) if (i < a.Length) s.LoadViewState(a[i++]);
        }

        // ---- data
        // The control id in the naming container of from, or in one around it.
        internal static Control FindAround(Control from, string id)
        {
            for (Control c = from.NamingContainer; c != null; c = c.NamingContainer) { Control f = c.FindControl(id); if (f != null) return f; }
            return null;
        }
        DataSourceView View { get { return DataSourceID == "" ? null : ((IDataSource)FindAround(this, DataSourceID)).GetView(""); } }

        internal IList Rows
        {
            get
            {
                if (rows != null) return rows;
                BeforePerformDataSelect?.Invoke(this, EventArgs.Empty);
                if (View != null)
                {
                    IEnumerable data = null;
                    View.Select(DataSourceSelectArguments.Empty, d => data = d);
                    return rows = data == null ? new List<object>() : data.Cast<object>().ToList();
                }
                DataTable t = (DataTable)ViewState["Data"];
                return rows = t == null ? (IList)new ArrayList() : t.DefaultView;
            }
        }

        public override void DataBind()
        {
            OnDataBinding(EventArgs.Empty);
            if (DataSource != null && DataSourceID == "") ViewState["Data"] = ToTable(DataSource);
            rows = null;
            dirty = true;
        }

        static DataTable ToTable(object source)
        {
            if (source is DataSet) source = ((DataSet)source).Tables[0];
            if (source is DataTable) return ((DataTable)source).Copy();
            if (source is DataView) return ((DataView)source).ToTable();
            var t = new DataTable("Rows");
            PropertyDescriptorCollection props = null;
            foreach (object item in (IEnumerable)source)
            {
                if (props == null)
                {
                    props = TypeDescriptor.GetProperties(item);
                    foreach (PropertyDescriptor p in props)
                    {
                        Type type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                        if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(Guid)) t.Columns.Add(p.Name, type);
                    }
                }
                t.Rows.Add(t.Columns.Cast<DataColumn>().Select(c => props[c.ColumnName].GetValue(item) ?? DBNull.Value).ToArray());
            }
            return t;
        }

        internal object CellValue(GridViewDataColumn column, int index, object row)
        {
            if (column.UnboundType == UnboundColumnType.Bound) return string.IsNullOrEmpty(column.FieldName) ? null : DataBinder.Eval(row, column.FieldName);
            var e = new ASPxGridViewColumnDataEventArgs(column, index, row);
            CustomUnboundColumnData?.Invoke(this, e);
            return e.Value;
        }

        internal static string Text(object value, GridViewColumn column)
        {
            if (value == null || value is DBNull) return "";
            if (value is DateTime) return ((DateTime)value).ToString(column is GridViewDataDateColumn || ((DateTime)value).TimeOfDay == TimeSpan.Zero ? "d" : "g");
            return Convert.ToString(value);
        }

        internal IEnumerable<GridViewColumn> VisibleColumns
        {
            get { return Columns.Where(c => c.Visible).Select((c, i) => new { c, i }).OrderBy(x => x.c.VisibleIndex >= 0 ? x.c.VisibleIndex : x.i).ThenBy(x => x.i).Select(x => x.c); }
        }

        public object GetRowValues(int visibleIndex, params string[] fieldNames)
        {
            if (visibleIndex < 0 || visibleIndex >= Rows.Count) return null;
            object[] values = fieldNames.Select(f => Columns[f] is GridViewDataColumn ? CellValue((GridViewDataColumn)Columns[f], visibleIndex, Rows[visibleIndex]) : DataBinder.Eval(Rows[visibleIndex], f)).ToArray();
            return values.Length == 1 ? values[0] : values;
        }

        IEnumerable<GridViewDataColumn> BoundColumns
        {
            get { return Columns.OfType<GridViewDataColumn>().Where(c => c.UnboundType == UnboundColumnType.Bound && !string.IsNullOrEmpty(c.FieldName)); }
        }

        object KeyOf(int visibleIndex) { return string.IsNullOrEmpty(KeyFieldName) ? null : GetRowValues(visibleIndex, KeyFieldName); }
        /// <summary>
        /// Always 0 in this stub, which has no grouping, unlike DevExpress, which returns the row's
        /// nesting level under its group rows.
        /// </summary>
        public int GetRowLevel(int visibleIndex) { return 0; }
        /// <summary>
        /// Always an empty collection in this stub, unlike DevExpress, which returns the columns
        /// the grid is currently grouped by.
        /// </summary>
        public ReadOnlyCollection<GridViewDataColumn> GetGroupedColumns() { return new List<GridViewDataColumn>().AsReadOnly(); }

        public object GetMasterRowKeyValue()
        {
            for (Control c = Parent; c != null; c = c.Parent) if (c is GridViewDetailRowTemplateContainer) return ((GridViewDetailRowTemplateContainer)c).KeyValue;
            return null;
        }

        // ---- editing
        public void StartEdit(int visibleIndex)
        {
            var e = new ASPxStartRowEditingEventArgs(KeyOf(visibleIndex));
            StartRowEditing?.Invoke(this, e);
            if (e.Cancel) return;
            IsNewRowEditing = false;
            EditingRowVisibleIndex = visibleIndex;
        }

        /// <summary>
        /// This stub only switches the grid into new-row mode; DevExpress also raises InitNewRow
        /// here so handlers can fill in default values, an event this stub does not have.
        /// </summary>
        public void AddNewRow() { EditingRowVisibleIndex = -1; IsNewRowEditing = true; }

        public void CancelEdit()
        {
            CancelRowEditing?.Invoke(this, new ASPxStartRowEditingEventArgs(IsNewRowEditing ? null : KeyOf(EditingRowVisibleIndex)));
            EditingRowVisibleIndex = -1;
            IsNewRowEditing = false;
        }

        public void UpdateEdit()
        {
            if (!IsEditing) return;
            var values = new OrderedDictionary();
            if (Templates.EditForm is IBindableTemplate && editContainer != null)
                foreach (DictionaryEntry d in ((IBindableTemplate)Templates.EditForm).ExtractValues(editContainer)) values[d.Key] = d.Value;
            int affected = 0;
            if (IsNewRowEditing)
            {
                var e = new ASPxDataInsertingEventArgs();
                foreach (DictionaryEntry d in values) e.NewValues[d.Key] = d.Value;
                RowInserting?.Invoke(this, e);
                if (e.Cancel) return;
                if (View != null) View.Insert(e.NewValues, (n, ex) => { affected = n; return false; });
                IsNewRowEditing = false;
                rows = null;
                RowInserted?.Invoke(this, new ASPxDataInsertedEventArgs { AffectedRecords = affected, NewValues = e.NewValues });
            }
            else
            {
                int i = EditingRowVisibleIndex;
                var e = new ASPxDataUpdatingEventArgs();
                if (!string.IsNullOrEmpty(KeyFieldName)) e.Keys[KeyFieldName] = KeyOf(i);
                foreach (GridViewDataColumn c in BoundColumns)
                    e.OldValues[c.FieldName] = GetRowValues(i, c.FieldName);
                foreach (DictionaryEntry d in values) e.NewValues[d.Key] = d.Value;
                RowUpdating?.Invoke(this, e);
                if (e.Cancel) return;
                if (View != null) View.Update(e.Keys, e.NewValues, e.OldValues, (n, ex) => { affected = n; return false; });
                EditingRowVisibleIndex = -1;
                rows = null;
                RowUpdated?.Invoke(this, new ASPxDataUpdatedEventArgs { AffectedRecords = affected, Keys = e.Keys, NewValues = e.NewValues, OldValues = e.OldValues });
            }
        }

        public void DeleteRow(int visibleIndex)
        {
            var e = new ASPxDataDeletingEventArgs();
            if (!string.IsNullOrEmpty(KeyFieldName)) e.Keys[KeyFieldName] = KeyOf(visibleIndex);
            foreach (GridViewDataColumn c in BoundColumns)
                e.Values[c.FieldName] = GetRowValues(visibleIndex, c.FieldName);
            RowDeleting?.Invoke(this, e);
            if (e.Cancel) return;
            if (View != null) View.Delete(e.Keys, e.Values, (n, ex) => false);
            // No RowDeleted event is raised after the delete in this stub, unlike DevExpress,
            // which raises RowDeleted once the data source has deleted the row.
            rows = null;
            dirty = true;
        }

        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            var c = args as CommandEventArgs;
            if (c == null || (c.CommandName != "Update" && c.CommandName != "Cancel")) return false;
            if (c.CommandName == "Update") UpdateEdit(); else CancelEdit();
            return true;
        }

        public void RaisePostBackEvent(string argument)
        {
            Page.ClientScript.ValidateEvent(UniqueID, argument);
            string[] a = argument.Split('$');
            int i = int.Parse(a[a.Length - 1] == "New" ? "-1" : a[a.Length - 1]);
            switch (a[0])
            {
                case "Page": PageIndex = i; PageIndexChanged?.Invoke(this, EventArgs.Empty); break;
                case "Edit": FocusedRowIndex = i; StartEdit(i); break;
                case "Delete": DeleteRow(i); break;
                case "New": AddNewRow(); break;
                case "Detail": object key = KeyOf(i); if (Expanded.Contains(key)) Expanded.Remove(key); else Expanded.Add(key); dirty = true; break; // expanded rows by key, as rows move
                case "Custom": FocusedRowIndex = i; dirty = true; CustomButtonCallback?.Invoke(this, new ASPxGridViewCustomButtonCallbackEventArgs(a[1], i)); break;
            }
        }

        // ---- building the table (again on a postback before its events, so template controls get their posted values)
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Page.IsPostBack && ViewState["Built"] != null) Build();
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (!built || dirty) Build();
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            if (RightToLeft == DefaultBoolean.True) writer.AddAttribute(HtmlTextWriterAttribute.Dir, "rtl");
        }

        class Command : Control
        {
            public string Text, Argument;
            protected override void Render(HtmlTextWriter writer)
            {
                var grid = (ASPxGridView)NamingContainer;
                if (grid.IsEnabled)
                    writer.Write("<a href=\"{0}\">{1}</a> ", HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackClientHyperlink(grid, Argument, true)), HttpUtility.HtmlEncode(Text));
                else
                    writer.Write(HttpUtility.HtmlEncode(Text) + " ");
            }
        }

        T Container<T>(string id, int index, object row) where T : GridViewBaseRowTemplateContainer, new()
        {
            return new T { ID = id, Grid = this, VisibleIndex = index, DataItem = row, KeyValue = row == null ? null : KeyOf(index) };
        }

        void Build()
        {
            Controls.Clear();
            built = true;
            dirty = false;
            editContainer = null;
            ViewState["Built"] = true;
            var table = new Table { CellPadding = 3, BorderWidth = 1, GridLines = GridLines.Both };
            table.Style["border-collapse"] = "collapse";
            Controls.Add(table);
            List<GridViewColumn> columns = VisibleColumns.ToList();
            int span = columns.Count + (SettingsDetail.ShowDetailRow ? 1 : 0);

            var header = new TableRow();
            table.Rows.Add(header);
            if (SettingsDetail.ShowDetailRow) header.Cells.Add(new TableHeaderCell());
            foreach (GridViewColumn c in columns)
            {
                var cell = new TableHeaderCell { Text = HttpUtility.HtmlEncode(c.Caption ?? (c as GridViewDataColumn)?.FieldName ?? ""), Width = c.Width };
                cell.ApplyStyle(Styles.Header);
                cell.MergeStyle(c.HeaderStyle);
                var cc = c as GridViewCommandColumn;
                if (cc != null && cc.NewButton.Visible) cell.Controls.Add(new Command { Text = cc.NewButton.Text, Argument = "New" });
                header.Cells.Add(cell);
            }
            if (IsNewRowEditing) AddForm(table, span, -1, null);

            int size = SettingsPager.PageSize > 0 ? SettingsPager.PageSize : int.MaxValue;
            int count = Rows.Count, pages = (int)Math.Max(1, (count + (long)size - 1) / size);
            if (PageIndex >= pages) ViewState["PageIndex"] = pages - 1;
            for (int i = PageIndex * size; i < count && i < (long)PageIndex * size + size; i++)
            {
                object row = Rows[i];
                // The editing row is replaced only when an EditForm template is set; without one
                // it stays a plain data row in this stub, whereas DevExpress shows its own
                // built-in edit form with editors for the columns.
                if (i == EditingRowVisibleIndex && Templates.EditForm != null) { AddForm(table, span, i, row); continue; }
                var tr = new TableRow();
                if (i == FocusedRowIndex) tr.BackColor = System.Drawing.Color.LightYellow;
                table.Rows.Add(tr);
                if (SettingsDetail.ShowDetailRow)
                {
                    var cell = new TableCell();
                    cell.Controls.Add(new Command { Text = Expanded.Contains(KeyOf(i)) ? "-" : "+", Argument = "Detail$" + i });
                    tr.Cells.Add(cell);
                }
                foreach (GridViewColumn c in columns)
                {
                    var cell = new TableCell();
                    cell.MergeStyle(c.CellStyle);
                    tr.Cells.Add(cell);
                    var cc = c as GridViewCommandColumn;
                    var dc = c as GridViewDataColumn;
                    if (cc != null)
                    {
                        if (cc.EditButton.Visible) cell.Controls.Add(new Command { Text = cc.EditButton.Text, Argument = "Edit$" + i });
                        if (cc.DeleteButton.Visible) cell.Controls.Add(new Command { Text = cc.DeleteButton.Text, Argument = "Delete$" + i });
                        foreach (GridViewCommandColumnCustomButton b in cc.CustomButtons) cell.Controls.Add(new Command { Text = b.Text ?? b.ID, Argument = "Custom$" + b.ID + "$" + i });
                    }
                    else if (dc != null && dc.DataItemTemplate != null)
                    {
                        var container = Container<GridViewDataItemTemplateContainer>("c" + i + "_" + Columns.IndexOf(c), i, row);
                        dc.DataItemTemplate.InstantiateIn(container);
                        cell.Controls.Add(container);
                        container.DataBind();
                    }
                    else if (dc != null) cell.Text = HttpUtility.HtmlEncode(Text(CellValue(dc, i, row), dc));
                }
                // Raised only for data rows in this stub; DevExpress also raises HtmlRowPrepared
                // for other row kinds such as group and detail rows, which RowType tells apart.
                HtmlRowPrepared?.Invoke(this, new ASPxGridViewTableRowEventArgs(tr, GridViewRowType.Data, i, KeyOf(i), row));
                if (SettingsDetail.ShowDetailRow && Expanded.Contains(KeyOf(i)) && Templates.DetailRow != null)
                {
                    var container = Container<GridViewDetailRowTemplateContainer>("d" + i, i, row);
                    Templates.DetailRow.InstantiateIn(container);
                    AddSpanRow(table, span, container);
                    container.DataBind();
                }
            }
            if (pages > 1)
            {
                var cell = AddSpanRow(table, span, null);
                for (int p = 0; p < pages; p++)
                    if (p == PageIndex) cell.Controls.Add(new LiteralControl("<b>" + (p + 1) + "</b> "));
                    else cell.Controls.Add(new Command { Text = (p + 1).ToString(), Argument = "Page$" + p });
            }
        }

        static TableCell AddSpanRow(Table table, int span, Control content)
        {
            var cell = new TableCell { ColumnSpan = Math.Max(1, span) };
            if (content != null) cell.Controls.Add(content);
            var tr = new TableRow();
            tr.Cells.Add(cell);
            table.Rows.Add(tr);
            return cell;
        }

        void AddForm(Table table, int span, int index, object row)
        {
            if (Templates.EditForm == null) return;
            editContainer = Container<GridViewEditFormTemplateContainer>("ef", index, row);
            Templates.EditForm.InstantiateIn(editContainer);
            AddSpanRow(table, span, editContainer);
            editContainer.DataBind();
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (!built) Build();
            base.Render(writer);
        }
    }
}
