// Stands in for Mono's own rendering of a multi-line System.Web.UI.WebControls.TextBox (mapped in web.config's tagMapping):
// Mono writes the writer's indentation tabs into the <textarea>'s text, so each postback added a tab to the stored value.
using System.Web.UI;

namespace LANVOVEX.WebControls
{
    public class TextBox : System.Web.UI.WebControls.TextBox
    {
        int indent;

        public override void RenderBeginTag(HtmlTextWriter writer)
        {
            indent = writer.Indent;
            // Indentation stays zero until RenderEndTag restores it.
            writer.Indent = 0;
            base.RenderBeginTag(writer);
        }

        public override void RenderEndTag(HtmlTextWriter writer)
        {
            base.RenderEndTag(writer);
            writer.Indent = indent;
        }
    }
}
