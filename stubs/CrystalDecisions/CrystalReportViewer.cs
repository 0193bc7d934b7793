// Stands in for Crystal Reports' CrystalReportViewer (CrystalDecisions.Web): renders its ReportSource (a DataTable, each table of a
// DataSet, or a list of objects) as plain HTML tables, one column per field.
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CrystalDecisions.Web
{
    public class CrystalReportViewer : WebControl
    {
        public object ReportSource { get; set; }

        public CrystalReportViewer() : base(HtmlTextWriterTag.Div) { }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            var set = ReportSource as DataSet;
            // Any other ReportSource, a Crystal report document included, renders an empty div in
            // this stub, where the real viewer renders the report.
            if (set != null) foreach (DataTable t in set.Tables) Write(writer, t.TableName, t.DefaultView);
            else if (ReportSource is DataTable) Write(writer, ((DataTable)ReportSource).TableName, ((DataTable)ReportSource).DefaultView);
            else if (ReportSource is IEnumerable) Write(writer, "", (IEnumerable)ReportSource);
        }

        static void Write(HtmlTextWriter writer, string caption, IEnumerable rows)
        {
            writer.Write("<table border=\"1\" cellpadding=\"3\" style=\"border-collapse:collapse\"><caption>{0}</caption>", HttpUtility.HtmlEncode(caption));
            PropertyDescriptorCollection fields = null;
            foreach (object row in rows)
            {
                if (fields == null)
                {
                    fields = TypeDescriptor.GetProperties(row);
                    writer.Write("<tr>" + string.Concat(fields.Cast<PropertyDescriptor>().Select(f => "<th>" + HttpUtility.HtmlEncode(f.Name) + "</th>")) + "</tr>");
                }
                writer.Write("<tr>" + string.Concat(fields.Cast<PropertyDescriptor>().Select(f => "<td>" + HttpUtility.HtmlEncode(System.Convert.ToString(f.GetValue(row))) + "</td>")) + "</tr>");
            }
            writer.Write("</table>");
        }
    }
}
