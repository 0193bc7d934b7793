// Stands in for DevExpress panels and data source: ASPxRoundPanel (DevExpress.Web.ASPxRoundPanel) as a div with a header line,
// PanelContent (DevExpress.Web.ASPxPanel), ASPxLoadingPanel (DevExpress.Web.ASPxLoadingPanel, a client-side indicator: renders nothing),
// LinqServerModeDataSource (DevExpress.Data.Linq) selecting the query its Selecting handler gives, inserting and updating rows of its
// ContextTypeName/TableName as a LinqDataSource does.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxPanel
{
    public class PanelContent : Control { }
}

namespace DevExpress.Web.ASPxRoundPanel
{
    using DevExpress.Web.ASPxPanel;

    [ParseChildren(true), PersistChildren(false)]
    public class ASPxRoundPanel : Panel
    {
        public class PanelContentCollection : Collection<PanelContent>
        {
            internal Control Owner;
            protected override void InsertItem(int index, PanelContent item) { base.InsertItem(index, item); Owner.Controls.Add(item); }
        }

        public ASPxRoundPanel() { PanelCollection = new PanelContentCollection { Owner = this }; }
        public string HeaderText { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public PanelContentCollection PanelCollection { get; private set; }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(HeaderText)) writer.Write("<div style=\"font-weight:bold\">" + HttpUtility.HtmlEncode(HeaderText) + "</div>");
            base.RenderContents(writer);
        }
    }
}

namespace DevExpress.Web.ASPxLoadingPanel
{
    public class ASPxLoadingPanel : WebControl
    {
        /// <summary>
        /// DevExpress renders hidden markup and a client object that script shows during callbacks;
        /// this stub writes neither, so no loading indicator ever appears.
        /// </summary>
        protected override void Render(HtmlTextWriter writer) { }
    }
}

namespace DevExpress.Data.Linq
{
    public class LinqServerModeDataSourceSelectEventArgs : EventArgs
    {
        public string KeyExpression { get; set; }
        public IQueryable QueryableSource { get; set; }
    }

    public class LinqServerModeDataSource : DataSourceControl
    {
        public event EventHandler<LinqServerModeDataSourceSelectEventArgs> Selecting;
        public string ContextTypeName { get; set; }
        public string TableName { get; set; }
        public bool EnableInsert { get; set; }
        /// <summary>
        /// There is no EnableDelete here and CanDelete stays false, so delete commands are refused,
        /// whereas DevExpress offers EnableDelete.
        /// </summary>
        public bool EnableUpdate { get; set; }

        DataSourceView Changes()
        {
            var source = new LANVOVEX.WebControls.LinqDataSource { EnableInsert = EnableInsert, EnableUpdate = EnableUpdate };
            // .NET declares these on ContextDataSource, Mono on LinqDataSource: set them by name.
            typeof(System.Web.UI.WebControls.LinqDataSource).GetProperty("ContextTypeName").SetValue(source, ContextTypeName, null);
            typeof(System.Web.UI.WebControls.LinqDataSource).GetProperty("TableName").SetValue(source, TableName, null);
            return ((IDataSource)source).GetView("");
        }

        class View : DataSourceView
        {
            readonly LinqServerModeDataSource owner;
            public View(LinqServerModeDataSource owner) : base(owner, "DefaultView") { this.owner = owner; }
            /// <summary>
            /// KeyExpression is ignored and the whole query is handed back, so paging and sorting
            /// happen in memory rather than in the database as in DevExpress server mode.
            /// </summary>
            protected override IEnumerable ExecuteSelect(DataSourceSelectArguments arguments)
            {
                var e = new LinqServerModeDataSourceSelectEventArgs();
                owner.Selecting?.Invoke(owner, e);
                return (IEnumerable)e.QueryableSource ?? new object[0];
            }
            public override bool CanInsert { get { return owner.EnableInsert; } }
            public override bool CanUpdate { get { return owner.EnableUpdate; } }
            protected override int ExecuteInsert(IDictionary values) { int n = 0; owner.Changes().Insert(values, (a, x) => { n = a; return x == null; }); return n; }
            protected override int ExecuteUpdate(IDictionary keys, IDictionary values, IDictionary oldValues) { int n = 0; owner.Changes().Update(keys, values, oldValues, (a, x) => { n = a; return x == null; }); return n; }
        }

        protected override DataSourceView GetView(string viewName) { return new View(this); }
        protected override ICollection GetViewNames() { return new[] { "DefaultView" }; }
    }
}
