namespace LANVOVEX.IXVALIN
{
    public partial class MessagesWindow
    {
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
    }
}
