/*
 * Backs a work order edit form. The data source gets the single order named by the Edit query
 * value, but only if the current organization is its customer or contractor. When an update posts
 * a sent quantity lower than the requested one, that part is split off into a distribution and the
 * remainder stays on the original order. _woId carries the order id from ItemUpdating to the
 * Updated event, where distributions are refreshed.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LANVOVEX.Dal;
using LANVOVEX.Bll;

namespace LANVOVEX.IXVALIN.Clients
{
    public partial class ClienteditWoForm : BasePage
    {
        /// <summary>
        /// Set in FormView1_ItemUpdating and read in LinqDataSource1_Updated during the same
        /// request.
        /// </summary>
        int _woId = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The referrer is captured only on the first load so postbacks do not overwrite
                // it; goBackBtn_Click returns there.
                ViewState["Referer"] = Request.ServerVariables["HTTP_REFERER"];
            }
            errMsg.Visible = false;
            // The Selecting handler is attached on every request because event wiring is not kept
            // across postbacks.
            LinqDataSource1.Selecting += new EventHandler<LinqDataSourceSelectEventArgs>(LinqDataSource1_Selecting);
        }


        private void LinqDataSource1_Selecting(object sender, LinqDataSourceSelectEventArgs e)
        {
            // An empty array leaves the form blank when no Edit id is given.
            if (Request.QueryString["Edit"] == null) { e.Result = new TableWorkOrder[0]; return; }
            int workOrderId = int.Parse(Request.QueryString["Edit"]);
            clsWorkOrder workOrder = new clsWorkOrder(workOrderId, true);
            // An existing order whose customer and contractor both differ from the current
            // organization is also hidden with an empty result.
            if (workOrder.IsExist && workOrder.Data.CustomerId != Utils.currOrgId && workOrder.Data.ContractorId != Utils.currOrgId) { e.Result = new TableWorkOrder[0]; return; }
            e.Result = workOrder.Data;
        }

        protected void FormView1_ItemUpdating(object sender, FormViewUpdateEventArgs e)
        {
            // A missing or non-numeric WorkOrderId makes int.Parse throw.
            _woId = int.Parse(e.NewValues["WorkOrderId"] as string);
            // change empty new values to null
            for (int i = 0; i < e.NewValues.Values.Count; i++)
                if (e.NewValues[i] != null && e.NewValues[i].ToString() == "")
                    e.NewValues[i] = null;
            decimal quantSent;
            // Splitting happens only when quantSent parses as a decimal; otherwise only the date
            // cleanup below applies.
            if (decimal.TryParse(((TextBox)FormView1.FindControl("quantSentTxt")).Text, out quantSent))
            {
                DateTime actDate, plandate;
                DateTime? actualDeliveryDate = null, plannedDeliveryDate = null;
                if (DateTime.TryParse(e.NewValues["ActualDelivaryDate"] as string, out actDate))
                    actualDeliveryDate = actDate;
                if (DateTime.TryParse(e.NewValues["PlannedDelivaryDate"] as string, out plandate))
                    plannedDeliveryDate = plandate;
                decimal quantityReq = e.NewValues["Quantity"] == null ? 0 : decimal.Parse((string)e.NewValues["Quantity"]);
                // With Quantity 100 and quantSent 40, a distribution of 40 is created with the
                // posted dates, the old dates are restored and Quantity becomes 60. With quantSent
                // 120, Quantity becomes 120. Equal values change nothing.
                if (quantSent < quantityReq)
                {
                    clsWorkOrder.CreateDist(_woId, quantSent, actualDeliveryDate, plannedDeliveryDate);
                    // change the delivery date of the original request - we don't want it changed from here now
                    e.NewValues["PlannedDelivaryDate"] = e.OldValues["PlannedDelivaryDate"];
                    e.NewValues["ActualDelivaryDate"] = e.OldValues["ActualDelivaryDate"];
                    e.NewValues["Quantity"] = quantityReq - quantSent;
                }
                else if (quantSent > quantityReq)
                {
                    e.NewValues["Quantity"] = quantSent;
                }
            }
            ExtensionMethods.SetValueToNull(e, "PlannedDelivaryDate");
            ExtensionMethods.SetValueToNull(e, "ActualDelivaryDate");
        }



        protected void goBackBtn_Click(object sender, EventArgs e)
        {
            Response.RedirectTo(ViewState["Referer"] == null ? "~/IXVALIN/default.aspx" : ViewState["Referer"].ToString());
        }

        protected void LinqDataSource1_Updated(object sender, LinqDataSourceStatusEventArgs e)
        {
            successMsg.Visible = true;
            // Runs after the save, using the id captured in ItemUpdating.
            clsWorkOrder.UpdateDists(_woId);
        }
    }
}
