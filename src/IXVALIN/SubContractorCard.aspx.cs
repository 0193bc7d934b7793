/*
 * Edits or creates the relation between the session's customer organization and one contractor.
 * The ContractorId query parameter selects an existing contractor, while -1 switches to a dropdown
 * for picking a new one. Page_Load fills the contact and relation fields on first load.
 * btnSave_Click writes the four relation values and emails both contact persons and the admin.
 * btnClose_Click returns to the page recorded as referer.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LANVOVEX.Bll;

namespace LANVOVEX.IXVALIN
{
    public partial class SubContractorCard : BasePage
    {
        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Disables browser and proxy caching, so going back does not show a stale copy of the
            // form.
            Response.Expires = 0;
            Response.Cache.SetNoStore();
            Response.AppendHeader("Pragma", "no-cache");

            // Both result labels are hidden on every request and shown only by a save handler in
            // that same postback.
            lblSuccessfullSaving.Visible = false;
            lblRelationExistsErr.Visible = false;
            if (!this.Page.IsPostBack)
            {
                // The referer is captured only on first load, before postbacks would make it this
                // page's own URL, and is kept in view state for btnClose_Click.
                ViewState["Referer"] = Request.ServerVariables["HTTP_REFERER"];
                
                int customerId = SessParam.OrganizationId;

                lblRelationExistsErr.Visible = false;
                lblSuccessfullSaving.Visible = false;
                int contractorId;
                // Nothing is filled unless a customer is in session (id above 0) and ContractorId
                // parses. With -1 only the dropdown row is shown and the fields stay empty.
                if (customerId > 0 && LANVOVEX.g.ParseQueryString(Request.QueryString, "ContractorId", out contractorId))
                {
                    if (contractorId != -1)
                    {

                        subContractorRow.Visible = false;
                        // For an existing contractor the dropdown row is hidden; contact details
                        // come from the contractor organization and the editable values from the
                        // customer–contractor relation.
                        clsOrganization nominatedSupplier = new clsOrganization(contractorId);
                        clsOrganizationRelation orgRelation = new clsOrganizationRelation(customerId, contractorId);
                        lblContactPersonName.Text = nominatedSupplier.Data.ContactPerson;
                        lblContactPersonEmail.Text = nominatedSupplier.Data.ContactPersonEmail;
                        lblContactPersonPhone.Text = nominatedSupplier.Data.ContactPersonPhone;

                        txtContractorCode.Text = orgRelation.Data.ContarctorCode;
                        txtDefaultCost.Text = LANVOVEX.g.FormatDecimalAmount(orgRelation.Data.DefaultCost);
                        txtDefaultPeriodDays.Text = orgRelation.Data.DefaultTimeDurationDays.ToString();
                        txtDeviationParam.Text = orgRelation.Data.DefaultDeviationParameter.ToString();
                    }
                    else
                       subContractorRow.Visible = true;
                }
            }
        }
        /// <summary>
        /// Handles the Click event of the btnSave control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Web.UI.ImageClickEventArgs"/> instance containing the event data.</param>
        protected void btnSave_Click(object sender, ImageClickEventArgs e)
        {
            int customerId = SessParam.OrganizationId;

            clsOrganization customr, contr;

            // Saving is guarded by the same preconditions as Page_Load; if they fail, the click
            // does nothing.
            if (customerId > 0 && LANVOVEX.g.ParseQueryString(Request.QueryString, "ContractorId", out int contractorId))
            {
                if (contractorId != -1)
                {
                   
                    // Loads the existing relation for the pair, overwrites its code, cost,
                    // duration and deviation from the text boxes, and saves it.
                    clsOrganizationRelation orgRelation = new clsOrganizationRelation(customerId, contractorId);
                    orgRelation.Data.ContarctorCode = txtContractorCode.Text;
                    orgRelation.Data.DefaultCost = LANVOVEX.g.ParseDecimal(txtDefaultCost.Text);
                    orgRelation.Data.DefaultTimeDurationDays = LANVOVEX.g.ParseDecimal(txtDefaultPeriodDays.Text);
                    orgRelation.Data.DefaultDeviationParameter = LANVOVEX.g.ParseInt(txtDeviationParam.Text);
                    orgRelation.Save();

                    // Both organizations are loaded to address and word the notification mail
                    // below.
                    customr = new clsOrganization(customerId);
                    contr = new clsOrganization(contractorId);

                    lblSuccessfullSaving.Visible = true;
                    lblRelationExistsErr.Visible = false;

                }
                else
                {
 
                    // A new relation takes its contractor from the dropdown's selected value,
                    // parsed as an int.
                    clsOrganizationRelation orgRelation = new clsOrganizationRelation();
                    orgRelation.Data.CustomerId = customerId;
                    orgRelation.Data.ContractorId = 
                        int.Parse(this.ddlSubContractorsList.SelectedValue );
                    orgRelation.Data.ContarctorCode = txtContractorCode.Text;
                    orgRelation.Data.DefaultCost = LANVOVEX.g.ParseDecimal(txtDefaultCost.Text);
                    orgRelation.Data.DefaultTimeDurationDays = LANVOVEX.g.ParseDecimal(txtDefaultPeriodDays.Text);
                    orgRelation.Data.DefaultDeviationParameter = LANVOVEX.g.ParseInt(txtDeviationParam.Text);
                    try
                    {
                        orgRelation.Save();
                    }
                    catch
                    {
                        // A failed insert is treated as a duplicate only if the pair now exists.
                        // In that case the exists message is shown and the method returns before
                        // any mail is sent; otherwise the exception is rethrown. For example,
                        // customer 12 picking contractor 57 when 12/57 is already stored shows
                        // lblRelationExistsErr.
                        if (!new clsOrganizationRelation(orgRelation.Data.CustomerId.Value, orgRelation.Data.ContractorId.Value).IsExist) throw;
                        lblSuccessfullSaving.Visible = false;
                        lblRelationExistsErr.Visible = true;
                        return;
                    }
                    customr = new clsOrganization(orgRelation.Data.CustomerId.Value );
                    contr = new clsOrganization(orgRelation.Data.ContractorId.Value );
                    lblSuccessfullSaving.Visible = true;
                    lblRelationExistsErr.Visible = false;

                }
                string subject = "LANVOVEX automatic system massage";
                string body =
                string.Format(@"Hello  <br />
          This is automatic system massage <br />
          Your organization's connection with {0} was established or updated. <br /> 
          Best Regards, <br />
          LANVOVEX team", customr.Data.OrganizationName);

                // Recipients form one comma-separated string: contractor contact, customer contact
                // and the admin address. The body names the customer organization.
                Utils.lanvovexSendMail(subject, contr.Data.ContactPersonEmail + "," + customr.Data.ContactPersonEmail +
                    "," + Utils.AdminMail, "",
                    "", body, true, Utils.MailTemplate.AddContractor);

            }
        }
        /// <summary>
        /// Handles the Click event of the btnClose control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Web.UI.ImageClickEventArgs"/> instance containing the event data.</param>
        protected void btnClose_Click(object sender, ImageClickEventArgs e)
        {
            // Returns to the recorded referer, or to the SubContractors list when none was
            // captured.
            if (ViewState["Referer"] != null) Response.RedirectTo((string)ViewState["Referer"]);
            else
                Response.Redirect("~/IXVALIN/SubContractors.aspx?p=1.1.2.1");
        }
        /// <summary>
        /// Handles the SelectedIndexChanged event of the ddlSubContractorsList control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void ddlSubContractorsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refreshes the contact fields from the newly selected contractor, whose value is
            // parsed as an int id.
            clsOrganization nominatedSupplier = new clsOrganization(int.Parse(ddlSubContractorsList.SelectedValue));
            lblContactPersonName.Text = nominatedSupplier.Data.ContactPerson;
            lblContactPersonEmail.Text = nominatedSupplier.Data.ContactPersonEmail;
            lblContactPersonPhone.Text = nominatedSupplier.Data.ContactPersonPhone; 
        }
    }
}
