/*
 * Edits one work order in a form view and splits it when fewer units are sent than requested. The
 * selecting handler loads the work order named by the Edit query value. It returns an empty result
 * when that value is absent, or when an existing order belongs to neither the current organization
 * as customer nor as contractor. ItemUpdating clears blank values and, when a sent quantity is
 * entered, either creates a split for the sent part or raises the quantity. The Updated handler
 * then refreshes the splits for the id saved in _woId. The referring page is remembered for the
 * back button.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LANVOVEX.Bll;

namespace LANVOVEX.IXVALIN.Clients
{
    public partial class ContractoreditWoForm : BasePage
    {
        /// <summary>
        /// ItemUpdating sets this, and LinqDataSource1_Updated reads it later in the same postback.
        /// </summary>
        private int _woId = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Attached on every load, postbacks included, because handlers added in code are not
            // kept between requests.
            LinqDataSource1.Selecting += new EventHandler<LinqDataSourceSelectEventArgs>(LinqDataSource1_Selecting);
             
            if (!IsPostBack)
            {
                // Captured only on the first request, so postbacks, whose referrer would be this
                // page, do not replace it.
                ViewState["Referer"] = Request.ServerVariables["HTTP_REFERER"];
 
            }
            errMsg.Visible = false;
        }

        private void LinqDataSource1_Selecting(object sender, LinqDataSourceSelectEventArgs e)
        {

            if (Request.QueryString["Edit"] == null) { e.Result = new LANVOVEX.Dal.TableWorkOrder[0]; return; }
            int id = int.Parse(Request.QueryString["Edit"]);
            var workOrder = new clsWorkOrder(id, true);
            // The organization check applies only when IsExist is true; otherwise workOrder.Data
            // is returned as it is.
            if (workOrder.IsExist && workOrder.Data.CustomerId != Utils.currOrgId && workOrder.Data.ContractorId != Utils.currOrgId) { e.Result = new LANVOVEX.Dal.TableWorkOrder[0]; return; }
          
            e.Result = workOrder.Data;
        }

        protected void FormView1_ItemUpdating(object sender, FormViewUpdateEventArgs e)
        {


            _woId = int.Parse(e.NewValues["WorkOrderId"] as string);

            decimal SentQuantity;
            DateTime parsed;
            DateTime? ActualDelivaryDate = null;
            DateTime? plannedDelivaryDate = null;

            // Empty strings become null, so blank fields reach the data source as nulls, while
            // non-empty values stay as entered.
            for (int i = 0; i < e.NewValues.Values.Count; i++)
                if (e.NewValues[i] != null && e.NewValues[i].ToString() == "")
                    e.NewValues[i] = null;


            // The split logic runs only when the sent-quantity box holds a number; otherwise only
            // the empty-to-null pass and the two calls at the end touch the values.
            if (decimal.TryParse((FormView1.FindControl("quantSentTxt") as TextBox).Text, out SentQuantity))
            {
                if (DateTime.TryParse(e.NewValues["ActualDelivaryDate"] as string, out parsed))
                {
                    ActualDelivaryDate = parsed;
                }

                if (DateTime.TryParse(e.NewValues["PlannedDelivaryDate"] as string, out parsed))
                {
                    plannedDelivaryDate = parsed;
                }

                // A missing quantity counts as zero.
                decimal requestedQuantity = e.NewValues["Quantity"] == null ? 0 : decimal.Parse(((string)e.NewValues["Quantity"]));
                // Example: requested 10 and sent 4 creates a split of 4 with the entered dates.
                // The original keeps its old dates and a quantity of 6. Sent 12 sets the quantity
                // to 12, and sent 10 leaves it unchanged.
                if (SentQuantity < requestedQuantity)
                {
                    clsWorkOrder.CreateDist(_woId, SentQuantity, ActualDelivaryDate, plannedDelivaryDate);
  
                    //do step on the original wo
                    e.NewValues["PlannedDelivaryDate"] = e.OldValues["PlannedDelivaryDate"];
                    e.NewValues["ActualDelivaryDate"] = e.OldValues["ActualDelivaryDate"];
                    e.NewValues["Quantity"] = requestedQuantity - SentQuantity;
                }
                else if (SentQuantity > requestedQuantity)
                {
                    e.NewValues["Quantity"] = SentQuantity;
                }
            }
            e.SetValueToNull("PlannedDelivaryDate");
            e.SetValueToNull("ActualDelivaryDate");
   
        }

        protected void goBackBtn_Click(object sender, EventArgs e)
        {
            // Falls back to the default page when no referrer was recorded on the first request.
            Response.RedirectTo(ViewState["Referer"] == null ? "~/IXVALIN/default.aspx" : ViewState["Referer"].ToString());
        }

       

        protected void LinqDataSource1_Updated(object sender, LinqDataSourceStatusEventArgs e)
        {
            successMsg.Visible = true;
            // _woId was parsed in ItemUpdating during this same postback.
            clsWorkOrder.UpdateDists(_woId);
        }


    }
}
