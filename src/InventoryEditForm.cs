/*
 * Builds the grid's edit form for a work-order row as a fixed 14-by-6 HTML table of translated
 * labels and DevExpress editors, filled from the row's data item. InstantiateIn moves a row/column
 * cursor through the Insert helpers; each helper places a label, then its editor, then advances
 * the cursor, so fields appear two per row in the order they are inserted. Each editor is also
 * registered in mEditFormDictionary by id together with its bound field name, and GetControl and
 * GetDate search that registry to read values back. A second static class adds redirect, substring
 * and empty-to-null helpers for pages and form views.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;

namespace LANVOVEX
{
	public partial class InventoryEditForm : ITemplate
	{
		/// <summary>
		/// Each row holds two label/editor pairs, in columns 1-2 and 4-5, so columns 0 and 3 stay
		/// empty as spacers.
		/// </summary>
		private const int mColumnCount = 6;
        private const int mHalfColumnCount = 3;
        /// <summary>
        /// Evaluates to 6 / 3 - 1 = 1, the first label column of every row.
        /// </summary>
        private const int mFirstCol = mColumnCount / mHalfColumnCount - 1;
		/// <summary>
		/// A new row's 21 fields fill 11 rows and its buttons take a twelfth, which leaves two
		/// spare rows before CheckRows throws.
		/// </summary>
		private const int mRowCount = 14;

		private const int mGapWidth = 50;
		/// <summary>
		/// Fixed pixel widths applied to every label and, through InsertControl, to every editor.
		/// </summary>
		private const int mLabelWidth = 190;
		private const int mEditWidth = 300;

        //Controls
        public const string mSentQuantityTextBox = "SentQuantityTextBox";
        /// <summary>
        /// Because these ids are public, code outside the form can use them to find the editors. A
        /// new row gets QuantityTextBox for its quantity and an existing row gets
        /// SentQuantityTextBox.
        /// </summary>
        public const string mContractorIdTextBox = "ContractorIdTextBox";
        public const string mContractorIdComboBox = "ContractorIdComboBox";
        public const string mClientWorkOrderNumberTextBox = "ClientWorkOrderNumberTextBox";
        public const string mContractorWorkOrderNumberTextBox = "ContractorWorkOrderNumberTextBox";
        public const string mQuantityTextBox = "QuantityTextBox";

		/// <summary>
		/// Replaced on each InstantiateIn, so lookups always see the editors from the latest build.
		/// </summary>
		public EditFormDictionary mEditFormDictionary;

        // Edit form of a work order (WorkOrdersView row of the grid); a new row has no data item and starts empty
        public void InstantiateIn(Control container)
        {
            mEditFormDictionary = new EditFormDictionary();
            object dataItem = DataBinder.GetDataItem(container);
            bool isNew = dataItem == null;
            // An empty view object gives the later DataBinder.Eval calls something to read, so a
            // new form shows default values.
            if (isNew) dataItem = new LANVOVEX.Dal.WorkOrdersView();

            Table table = CreateHtmlTable();
            // The cursor starts at column 1 and is passed by ref, so each Insert call continues
            // from where the previous one stopped.
            int row = 0, col = mFirstCol;
            // A new row first asks for its counterpart organization; existing rows keep theirs.
            if (isNew) InsertSupplierComboBox(table, ref row, ref col, "ContractoreditWoForm.ContractorId", mContractorIdComboBox, true, true);
            // The last argument colours the label red. Clients must give their own work-order
            // number and contractors must give theirs.
            InsertEditBox(table, ref row, ref col, "ClienteditWoForm.clientWoNum", mClientWorkOrderNumberTextBox, true, dataItem, "CustomerWorkOrderNumber", SessParam.IsClient);
            InsertEditBox(table, ref row, ref col, "ContractoreditWoForm.contractorWoNum", mContractorWorkOrderNumberTextBox, true, dataItem, "ContractorWorkOrderNumber", !SessParam.IsClient);
            InsertEditBox(table, ref row, ref col, "ContractoreditWoForm.Quantity", isNew ? mQuantityTextBox : mSentQuantityTextBox, true, dataItem, "Quantity", true);
            InsertSpinEdit(table, ref row, ref col, "ContractoreditWoForm.CustomerPriority", "CustomerPrioritySpinEdit", true, dataItem, "CustomerPriority", false);
            foreach (var field in new[] { "SendDate", "RequestedDelivaryDate", "PlannedDelivaryDate", "ActualDelivaryDate", "DateFieldA", "DateFieldB" })
                InsertDate(table, ref row, ref col, "ContractoreditWoForm." + field, field + "DateEdit", true, dataItem, field, false);
            // Each field name serves both as the translation key suffix and as the id prefix.
            foreach (var field in new[] { "ContractorLotNumber", "OrderNumber", "CustomerOrderNumber", "CustomerCatalougeCode", "ContractorCatalogueCode", "ProductDescription", "TextFieldA", "TextFieldC", "Remarks" })
                InsertEditBox(table, ref row, ref col, "ContractoreditWoForm." + field, field + "TextBox", true, dataItem, field, false);
            InsertQCComboBox(table, ref row, ref col, "ContractoreditWoForm.TextFieldB", "TextFieldBTextBox", true, dataItem, false);

            // If the last field pair was left half filled, the buttons move down to a fresh row.
            if (col != mFirstCol) row += 1;
            AddReplacement(table, row, mFirstCol, GridViewTemplateReplacementType.EditFormUpdateButton);
            AddReplacement(table, row, mFirstCol + 1, GridViewTemplateReplacementType.EditFormCancelButton);
            container.Controls.Add(table);
        }

		/// <summary>
		/// Reports a readable error before Add indexes a row that CreateHtmlTable never created.
		/// Columns are not checked.
		/// </summary>
		private static void CheckRows(int row)
		{
			if (!(row < mRowCount)) throw new Exception("Not enough rows");
		}

		private static void InsertLiteral(Table table, int row, int col, string text)
		{
			var literal = new Literal();
			literal.Text = text;
			Add(table, row, col, literal);
		}

		private static void Add(Table table, int row, int col, Control child)
		{
			CheckRows(row);
            // Only standard DropDownList children get black text here. The DevExpress combo boxes
            // set their own colours.
            if (child is DropDownList) ((DropDownList)child).ControlStyle.ForeColor = Color.Black;
			table.Rows[row].Cells[col].Controls.Add(child);
		}



        /// <summary>
        /// The grid fills this placeholder with its own Update or Cancel button, so saving and
        /// cancelling go through the grid.
        /// </summary>
        private void AddReplacement(Table table, int row, int col, GridViewTemplateReplacementType replacementType)
		{
            var replacement = new ASPxGridViewTemplateReplacement();
			replacement.ReplacementType = replacementType;
			Add(table, row, col, replacement);
		}

        private static void IncColRow(ref int row, ref int col)
        {
            // Starting at column 2 after a label at 1, the result is (2+2)%6 = 4. Starting at 5,
            // the result is (5+2)%6 = 1, which wraps to the next row.
            col = (col + mHalfColumnCount - 1) % mColumnCount;
            if (col == mFirstCol) row += 1;
        }

        private void InsertSpinEdit(Table table, ref int row, ref int col, string text, string id, bool enabled, object dataItem, string fieldName, bool must)
        {
            InsertLabel(table, row, ref col, text, must);
            var spinEdit = new ASPxSpinEdit();
            // Accepts fractional numbers but clamps them to the Int32 range.
            spinEdit.NumberType = SpinEditNumberType.Float;
            spinEdit.MinValue = Int32.MinValue;
            spinEdit.MaxValue = Int32.MaxValue;
            InsertControl(table, row, col, fieldName, spinEdit, id, enabled);
            // The value is set after InsertControl has given the editor its id and registered it.
            spinEdit.Value = DataBinder.Eval(dataItem, fieldName);
            IncColRow(ref row, ref col);
        }

        private void InsertEditBox(Table table, ref int row, ref int col, string text, string id, bool enabled, object dataItem, string fieldName, bool must)
		{
			InsertLabel(table, row, ref col, text, must);
			// The id comes before fieldName here, matching the seven-argument overload further
			// down.
			InsertTextBox(table, row, col, id, enabled, dataItem, fieldName);
			IncColRow(ref row, ref col);
		}
        private void InsertDate(Table table, ref int row, ref int col, string text, string id, bool enabled, object dataItem, string fieldName, bool must)
		{
			InsertLabel(table, row, ref col, text, must);
			var dateEdit = new ASPxDateEdit();
			InsertControl(table, row, col, fieldName, dateEdit, id, enabled);
			// Bounds the picker to dates that SQL Server can store.
			dateEdit.MinDate = Utils.MinSqlDateTime;
			dateEdit.MaxDate = Utils.MaxSqlDateTime;
			dateEdit.Value = DataBinder.Eval(dataItem, fieldName);
            // A missing send date defaults to the current time, which is always the case on a new
            // row.
            if (fieldName == "SendDate" && dateEdit.Value == null) dateEdit.Value = DateTime.Now;
			IncColRow(ref row, ref col);
		}

        protected static void SupplierComboBox_Init(object sender, EventArgs e)
        {
            var selfOrganizationId = SessParam.OrganizationId;
            // A value of -1 leaves the combo without a data source, so it offers no choices.
            if (selfOrganizationId == -1) return;

            List<LANVOVEX.Dal.TableOrganization> suppliers;
            // Clients pick from their contractors, and contractors pick from their clients.
            if (SessParam.IsClient)
                suppliers = LANVOVEX.Bll.clsOrganization.GetContractorsByClientId(selfOrganizationId);
            else
                suppliers = LANVOVEX.Bll.clsOrganization.GetClientsByContractorId(selfOrganizationId);

            var supplierComboBox = (ASPxComboBox)sender;
            supplierComboBox.DataSource = suppliers;
            supplierComboBox.TextField = "OrganizationName";
            supplierComboBox.ValueField = "OrganizationId";
            supplierComboBox.ForeColor = Color.Black;
            supplierComboBox.ItemStyle.ForeColor = Color.Black;
            supplierComboBox.ListBoxStyle.ForeColor = Color.Black;
        }

        private void InsertSupplierComboBox(Table table, ref int row, ref int col, string text, string id, bool enabled, bool must)
        {
            InsertLabel(table, row, ref col, text, must);
            ASPxComboBox supplierComboBox = new ASPxComboBox();
            // Called directly with null args, so the list is bound before the control is placed.
            // It is registered with an empty field name, so GetControl cannot find it by field.
            SupplierComboBox_Init(supplierComboBox, null);
            InsertControl(table, row, col, "", supplierComboBox, id, enabled);
            IncColRow(ref row, ref col);
        }

        private void InsertQCComboBox(Table table, ref int row, ref int col, string text, string id, bool enabled, object dataItem, bool must)
        {
            InsertLabel(table, row, ref col, text, must);
            ASPxComboBox qCComboBox = new ASPxComboBox();
            // A null value starts the combo at "before QC".
            var currentValue = DataBinder.Eval(dataItem, "TextFieldB") != null ? DataBinder.Eval(dataItem, "TextFieldB").ToString() : "before QC";
            List<string> qCActions = new List<string> { "before QC", "in process", "QC" };
            // A stored value outside the fixed list, such as "shipped", is appended as a fourth
            // choice, so it stays selectable.
            if (!qCActions.Contains(currentValue)) qCActions.Add(currentValue);
            qCComboBox.DataSource = qCActions;
            qCComboBox.Value = currentValue;
            qCComboBox.ForeColor = Color.Black;
            qCComboBox.ItemStyle.ForeColor = Color.Black;
            qCComboBox.ListBoxStyle.ForeColor = Color.Black;
            InsertControl(table, row, col, "TextFieldB", qCComboBox, id, enabled);
            IncColRow(ref row, ref col);
        }

        /// <summary>
        /// This overload only creates and registers the box. The overload below also fills in its
        /// value.
        /// </summary>
        private ASPxTextBox InsertTextBox(Table table, int row, int col, string fieldName, string id, bool enabled)
		{
            var editBox = new ASPxTextBox();
			InsertControl(table, row, col, fieldName, editBox, id, enabled);
            return editBox;
		}

        private void InsertControl(Table table, int row, int col, string fieldName, ASPxTextBoxBase control, string id, bool enabled)
        {
            InsertControlEx(table, row, col, fieldName, control, id, enabled, mEditWidth);
        }

        private void InsertControlEx(Table table, int row, int col, string fieldName, ASPxTextBoxBase control, string id, bool enabled, int width)
        {
            control.ID = id;
            control.Width = width;
            // The registry entry ties the id to the bound field so values can be looked up by
            // field later.
            mEditFormDictionary.Add(id, new EditFormControl() { mControl = control, mFieldName = fieldName });
            // Disabled editors are greyed with blue text. Enabled ones keep their default styling.
            if (!enabled)
            {
                control.Enabled = enabled;
                control.DisabledStyle.BackColor = Color.Silver;
                control.DisabledStyle.ForeColor = Color.Blue;
            }
            Add(table, row, col, control);
        }

        /// <summary>
        /// Scans the registry in order and returns the first control whose field name matches, or
        /// null if none does.
        /// </summary>
        private Control GetControl(string fieldName)
        {
            foreach (var controlById in mEditFormDictionary)
            {
                var control = controlById.Value;
                if (control.mFieldName == fieldName)
                {
                    return control.mControl;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null when the field is not registered or is not bound to a date editor.
        /// </summary>
        public DateTime? GetDate(string fieldName)
        {
            var control = GetControl(fieldName);
            if (control is ASPxDateEdit)
            {
                var edit = (ASPxDateEdit)control;
                return edit.Date;
            }
            return null;
        }

        private void InsertTextBox(Table table, int row, int col, string id, bool enabled, object dataItem, string fieldName)
		{
			var editBox = InsertTextBox(table, row, col, fieldName, id, enabled);
			editBox.Value = DataBinder.Eval(dataItem, fieldName);
		}

		private static ASPxLabel InsertLabel(Table table, int row, ref int col, string text, bool must)
		{
			// The label reads as " translated text:". Moving col forward by one puts the editor in
			// the next cell.
			var label = InsertLabelEx(table, row, col, null, " " + Dictionary.Translate(text) + ":", must);
			col += 1;
			return label;
		}

		private static ASPxLabel InsertLabelEx(Table table, int row, int col, string id, string text, bool must)
		{
			var label = new ASPxLabel();
			if (!String.IsNullOrEmpty(id)) label.ID = id;
			label.Text = text;
			// Red marks a required field. Nothing here enforces the requirement.
			if (must) label.ForeColor = Color.Red;
			label.Width = mLabelWidth;
			Add(table, row, col, label);
			return label;
		}

        private static Table CreateHtmlTable()
        {
            Table table = new Table();
			table.CellPadding = 3;

			// Every row and cell is created in advance, because Add indexes Rows[row].Cells[col]
			// directly.
			for (int i = 0; i < mRowCount; i++)
				CreateEmptyRow(table, i);

			return table;
		}

		private static void CreateEmptyRow(Table table, int row)
		{
            table.Rows.Add(new TableRow());
			var cols = new TableCell[mColumnCount];
			for (int i = 0; i < mColumnCount; i++)
			{
				var tableCell = new TableCell();
				tableCell.HorizontalAlign = HorizontalAlign.Left;
				cols[i] = tableCell;
			}
            table.Rows[row].Cells.AddRange(cols);
		}
	}

    static class ExtensionMethods
    {
        /// <summary>
        /// Sends rooted URLs out as absolute URLs and leaves all other URLs unchanged.
        /// </summary>
        internal static void RedirectTo(this HttpResponse response, string url)
        {
            response.Redirect(Whole(url));
        }

        internal static void RedirectTo(this HttpResponse response, string url, bool endResponse)
        {
            response.Redirect(Whole(url), endResponse);
        }

        // Mono folds "//" all through a rooted URL, its query too ("?ReturnTo=http://..."): such a URL goes out with its host.
        private static string Whole(string url)
        {
            return url != null && url.StartsWith("/") ? HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + url : url;
        }

        public static bool Include(this string text, string subString)
        {
            // Unlike string.Contains, an empty or null substring yields false, and the match
            // ignores case.
            if (string.IsNullOrEmpty(subString) || string.IsNullOrEmpty(text)) return false;
            return text.IndexOf(subString, StringComparison.InvariantCultureIgnoreCase) >= 0;
        }

        internal static void SetValueToNull(this FormViewInsertEventArgs e, string key)
        {
            // An empty string becomes null so the data source stores a null. Null or missing
            // values stay as they are.
            if (e.Values[key] != null && e.Values[key].ToString() == "") e.Values[key] = null;
        }

        internal static void SetValueToNull(this FormViewUpdateEventArgs e, string key)
        {
            // Same empty-to-null rule, applied to the new values of an update.
            if (e.NewValues[key] != null && e.NewValues[key].ToString() == "") e.NewValues[key] = null;
        }
    }
}
