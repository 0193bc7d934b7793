// Stands in for System.Web.UI.WebControls.LinqDataSource where Mono's is unfinished (Selecting never raised, Where/OrderBy
// ignored, update/delete throw): its view raises Selecting/Inserting/Updating/Deleting and their -ed events, selects through
// the DataContext (ContextTypeName/TableName) or the Selecting handler's e.Result, applies Where/OrderBy with their
// parameters (System.Linq.Dynamic.Core), sorts and pages as the bound control asks, and inserts/updates/deletes through the DataContext.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Globalization;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Compilation;
using System.Web.UI;

namespace LANVOVEX.WebControls
{
    public class LinqDataSource : System.Web.UI.WebControls.LinqDataSource
    {
        protected override System.Web.UI.WebControls.LinqDataSourceView CreateView()
        {
            return new LinqDataSourceView(this);
        }
    }

    public class LinqDataSourceView : System.Web.UI.WebControls.LinqDataSourceView
    {
        readonly LinqDataSource owner;
        // Keywords in any case (NULL) and expressions in OrderBy, as LinqDataSource's own parser takes them.
        static readonly ParsingConfig config = new ParsingConfig { IsCaseSensitive = false, RestrictOrderByToPropertyOrField = false };

        public LinqDataSourceView(LinqDataSource owner) : base(owner, "DefaultView", HttpContext.Current) { this.owner = owner; }

        // Mono's and .NET's LinqDataSource declare these on different base classes: read them by name.
        object Prop(string name) { return typeof(System.Web.UI.WebControls.LinqDataSource).GetProperty(name).GetValue(owner, null); }
        string Str(string name) { return (string)Prop(name) ?? ""; }
        IOrderedDictionary Params(string name)
        {
            return ((System.Web.UI.WebControls.ParameterCollection)Prop(name)).GetValues(HttpContext.Current, owner);
        }

        public override bool CanInsert { get { return (bool)Prop("EnableInsert"); } }
        public override bool CanUpdate { get { return (bool)Prop("EnableUpdate"); } }
        public override bool CanDelete { get { return (bool)Prop("EnableDelete"); } }

        DataContext CreateContext() { return (DataContext)Activator.CreateInstance(BuildManager.GetType(Str("ContextTypeName"), true)); }

        ITable Table(DataContext context)
        {
            string name = Str("TableName");
            MemberInfo m = context.GetType().GetMember(name)[0];
            return (ITable)(m is PropertyInfo ? ((PropertyInfo)m).GetValue(context, null) : ((FieldInfo)m).GetValue(context));
        }

        protected override IEnumerable ExecuteSelect(DataSourceSelectArguments arguments)
        {
            IOrderedDictionary where = Params("WhereParameters"), orderBy = Params("OrderByParameters");
            var e = new System.Web.UI.WebControls.LinqDataSourceSelectEventArgs(arguments, ToDict(where), orderBy,
                new Dictionary<string, object>(), new Dictionary<string, object>(), new Dictionary<string, object>());
            OnSelecting(e);
            if (e.Cancel) return null;
            IQueryable q;
            if (e.Result == null) q = (IQueryable)Table(CreateContext());
            else if (e.Result is IEnumerable && !(e.Result is string)) q = ((IEnumerable)e.Result).AsQueryable();
            else q = new[] { e.Result }.AsQueryable();
            string whereText = Str("Where");
            if (whereText.Trim() != "") q = q.Where(config, Expr(whereText, where, q.ElementType, out object[] wv), wv);
            string order = string.Join(",", new[] { arguments.SortExpression, Str("OrderBy") }.Where(s => !string.IsNullOrEmpty(s) && s.Trim() != ""));
            if (order != "") q = q.OrderBy(config, Expr(order, orderBy, q.ElementType, out object[] ov), ov);
            int total = -1;
            if (arguments.RetrieveTotalRowCount) arguments.TotalRowCount = total = q.Count();
            if (arguments.MaximumRows > 0) q = q.Skip(arguments.StartRowIndex).Take(arguments.MaximumRows);
            IList result = q.ToDynamicList();
            OnSelected(new System.Web.UI.WebControls.LinqDataSourceStatusEventArgs(result, total));
            return result;
        }

        static IDictionary<string, object> ToDict(IOrderedDictionary d)
        {
            var r = new Dictionary<string, object>();
            foreach (DictionaryEntry x in d) r[(string)x.Key] = x.Value;
            return r;
        }

        // "@Name" parameters become positional "@0".. for Dynamic LINQ; a string value is converted to the type of the same-named member.
        static string Expr(string text, IOrderedDictionary parameters, Type elementType, out object[] values)
        {
            var list = new List<object>();
            string expr = Regex.Replace(text, @"@([A-Za-z_]\w*)", m =>
            {
                string name = m.Groups[1].Value;
                object v = parameters.Contains(name) ? parameters[name] : null;
                PropertyInfo p = elementType.GetProperty(name);
                if (v is string && p != null) v = Convert(v, p.PropertyType);
                list.Add(v);
                return "@" + (list.Count - 1);
            });
            values = list.ToArray();
            return expr;
        }

        static object Convert(object value, Type type)
        {
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || t.IsInstanceOfType(value)) return value;
            if (!(value is string)) return System.Convert.ChangeType(value, t, CultureInfo.CurrentCulture);
            if ((string)value == "") return null;
            return TypeDescriptor.GetConverter(t).ConvertFromString(null, CultureInfo.CurrentCulture, (string)value);
        }

        static IEnumerable<PropertyInfo> Columns(Type type)
        {
            return type.GetProperties().Where(p => p.IsDefined(typeof(ColumnAttribute), true) && p.CanWrite);
        }

        static void Apply(object target, IDictionary values)
        {
            if (values == null) return;
            foreach (DictionaryEntry x in values)
            {
                PropertyInfo p = target.GetType().GetProperty((string)x.Key);
                if (p != null && p.CanWrite) p.SetValue(target, Convert(x.Value, p.PropertyType), null);
            }
        }

        static object Copy(object source)
        {
            object copy = Activator.CreateInstance(source.GetType());
            foreach (PropertyInfo p in Columns(source.GetType())) p.SetValue(copy, p.GetValue(source, null), null);
            return copy;
        }

        // The stored row whose primary key is given by keys (else old values, else values).
        object Find(ITable table, IDictionary keys, IDictionary oldValues, IDictionary values)
        {
            IQueryable q = (IQueryable)table;
            var pk = Columns(q.ElementType).Where(p => p.GetCustomAttributes(typeof(ColumnAttribute), true).Cast<ColumnAttribute>().Any(c => c.IsPrimaryKey)).ToList();
            var where = new List<string>();
            var args = new List<object>();
            foreach (PropertyInfo p in pk)
            {
                object v = keys != null && keys.Contains(p.Name) ? keys[p.Name] : oldValues != null && oldValues.Contains(p.Name) ? oldValues[p.Name] : values[p.Name];
                where.Add(p.Name + " == @" + args.Count);
                args.Add(Convert(v, p.PropertyType));
            }
            return q.Where(config, string.Join(" && ", where), args.ToArray()).Cast<object>().Single();
        }

        protected override int ExecuteInsert(IDictionary values)
        {
            DataContext context = CreateContext();
            ITable table = Table(context);
            object row = Activator.CreateInstance(((IQueryable)table).ElementType);
            Apply(row, values);
            var e = new System.Web.UI.WebControls.LinqDataSourceInsertEventArgs(row);
            OnInserting(e);
            if (e.Cancel) return 0;
            table.InsertOnSubmit(e.NewObject);
            context.SubmitChanges();
            OnInserted(new System.Web.UI.WebControls.LinqDataSourceStatusEventArgs(e.NewObject));
            return 1;
        }

        protected override int ExecuteUpdate(IDictionary keys, IDictionary values, IDictionary oldValues)
        {
            DataContext context = CreateContext();
            object row = Find(Table(context), keys, oldValues, values);
            object original = Copy(row), changed = Copy(row);
            Apply(changed, values);
            var e = new System.Web.UI.WebControls.LinqDataSourceUpdateEventArgs(original, changed);
            OnUpdating(e);
            if (e.Cancel) return 0;
            foreach (PropertyInfo p in Columns(row.GetType()))
                if (!Equals(p.GetValue(row, null), p.GetValue(e.NewObject, null))) p.SetValue(row, p.GetValue(e.NewObject, null), null);
            context.SubmitChanges();
            OnUpdated(new System.Web.UI.WebControls.LinqDataSourceStatusEventArgs(row));
            return 1;
        }

        protected override int ExecuteDelete(IDictionary keys, IDictionary oldValues)
        {
            DataContext context = null;
            object row;
            if (Str("ContextTypeName") != "") row = Find(Table(context = CreateContext()), keys, oldValues, null);
            else // rows of the Selecting handler: the one whose key fields match
                row = ExecuteSelect(new DataSourceSelectArguments()).Cast<object>().First(r => keys.Cast<DictionaryEntry>()
                    .All(k => System.Convert.ToString(DataBinder.Eval(r, (string)k.Key)) == System.Convert.ToString(k.Value)));
            var e = new System.Web.UI.WebControls.LinqDataSourceDeleteEventArgs(row);
            OnDeleting(e);
            if (e.Cancel) return 0;
            Table(context).DeleteOnSubmit(row);
            context.SubmitChanges();
            OnDeleted(new System.Web.UI.WebControls.LinqDataSourceStatusEventArgs(row));
            return 1;
        }
    }
}
