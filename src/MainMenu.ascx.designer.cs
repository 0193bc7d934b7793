namespace LANVOVEX
{
    public partial class MainMenu
    {
        protected global::System.Web.UI.WebControls.Literal InventoryMenuCustomer;
        protected global::System.Web.UI.WebControls.Literal InventoryMenuSupplier;
        protected global::System.Web.UI.WebControls.Literal InventoryMenuDisabled;
        protected global::System.Web.UI.WebControls.Literal DataViewsMenuCustomer;
        protected global::System.Web.UI.WebControls.Literal DataViewsMenuSupplier;
        protected global::System.Web.UI.WebControls.Literal AlertsMenu;
        protected global::System.Web.UI.WebControls.Literal AlertsMenuDisabled;
        protected global::System.Web.UI.WebControls.Literal DataTransferMenuCustomer;
        protected global::System.Web.UI.WebControls.Literal DataTransferMenuSupplier;
        protected global::System.Web.UI.WebControls.Literal DataTransferMenuDisabled;
        protected global::System.Web.UI.WebControls.Literal AdvancedReportsMenu;
        protected global::System.Web.UI.WebControls.Literal AdvancedReportsMenuDisabled;
        protected global::System.Web.UI.WebControls.Literal MySuppliersMenu;
        protected global::System.Web.UI.WebControls.Literal MyClientsMenu;
        protected global::System.Web.UI.WebControls.Literal MyContractorsMenuDisabled;
    }
}
