namespace LANVOVEX._404
{
	public partial class _404
	{
		protected global::System.Web.UI.WebControls.Literal UUpsTitle;

		protected global::System.Web.UI.WebControls.Literal UUPsSubtitle;

		protected global::System.Web.UI.WebControls.Literal NoLongerExists;

		protected global::System.Web.UI.WebControls.Literal LostLiteral;

		protected global::System.Web.UI.WebControls.Literal HomeText;

		protected global::System.Web.UI.WebControls.Literal ContactLiteral;
	}
}
