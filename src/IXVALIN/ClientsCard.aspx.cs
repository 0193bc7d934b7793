/*
 * Edits the terms between the session organization and one related client, or creates a new
 * relation when ClientId in the query string is -1. On first load, an existing client's contact
 * details and relation terms are copied into the form. For -1, the row with the organization
 * dropdown is shown instead, and picking an organization fills in its contact details. Saving
 * writes the code, cost, duration and deviation through the relation object, then mails both
 * contact persons and the admin address. Close returns to the referring page stored on first load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LANVOVEX.Bll;

namespace LANVOVEX.IXVALIN
{
    public partial class ClientsCard : LANVOVEX.Bll.BasePage
    {
       
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Expires = 0;
            Response.AppendHeader("Pragma", "no-cache");

            if (!Page.IsPostBack)
            {
                // Stored only once, because on later postbacks the referrer is this page itself
                // and would replace the address Close goes back to.
                ViewState["Referer"] = Request.ServerVariables["HTTP_REFERER"];
                lblRelationExistsErr.Visible = false;
                lblSuccessfullSaving.Visible = false;

                int currOrgID =  SessParam.OrganizationId;
              
                int orgId;
                // The form is filled only when the session organization is positive (SessParam
                // gives -1 when unset) and the g.ParseQueryString call for ClientId returns true.
                if (currOrgID > 0 && g.ParseQueryString(Request.QueryString, "ClientId", out orgId))
                {
                    // If clientID = -1 then OutsourceContractor is selected  (We are adding new orgnizarion instead clients)     
                    if (orgId != -1)
                    {
                        subContractorRow.Visible = false;
                        clsOrganization org = new clsOrganization(orgId);
                        // The relation is looked up by the pair of client id and session
                        // organization, and the fields show the terms stored for that pair.
                        clsOrganizationRelation orgRel = new clsOrganizationRelation(orgId, currOrgID);
                        lblContactPersonName.Text = org.Data.ContactPerson;
                        lblContactPersonEmail.Text = org.Data.ContactPersonEmail;
                        lblContactPersonPhone.Text = org.Data.ContactPersonPhone;
                        txtClientCode.Text = orgRel.Data.CustomerCode;
                        txtDefaultCost.Text = g.FormatDecimalAmount(orgRel.Data.DefaultCost);
                        txtDefaultPeriodDays.Text = orgRel.Data.DefaultTimeDurationDays.ToString();
                        txtDeviationParam.Text = orgRel.Data.DefaultDeviationParameter.ToString();
                    }
                    else
                    {
                        subContractorRow.Visible = true;
                    }
                }
            }
        }
        #region Get request params


        /// <summary>
        /// Save new relation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSave_Click(object sender, ImageClickEventArgs e)
        {
            int currOrgId = SessParam.OrganizationId;

            int orgId;
            // The mode is read again from the query string on save, so it follows the URL of the
            // postback rather than anything kept from the first load.
            if (currOrgId > 0 && g.ParseQueryString(Request.QueryString, "ClientId", out orgId))                
            {
                
                // If clientID = -1 then OutsourceContractor is selected  (We are adding new orgnizarion instead clients)  
                clsOrganization  client;
                clsOrganization contractor;
                clsOrganizationRelation  orgRel;
                if (orgId != -1)
                {
                    // For an existing relation only the terms are overwritten. The customer and
                    // contractor ids come from the stored record and are used to load both
                    // organizations for the mail.
                    orgRel = new clsOrganizationRelation(orgId, currOrgId);
                        orgRel.Data.CustomerCode = txtClientCode.Text;
                        orgRel.Data.DefaultCost = g.ParseDecimal(txtDefaultCost.Text);   
                        orgRel.Data.DefaultTimeDurationDays = g.ParseDecimal(txtDefaultPeriodDays.Text); 
                        orgRel.Data.DefaultDeviationParameter = g.ParseInt(txtDeviationParam.Text);
                        orgRel.Save();
                        client = new clsOrganization((int)orgRel.Data.CustomerId);
                        contractor = new clsOrganization((int)orgRel.Data.ContractorId);
                        lblSuccessfullSaving.Visible = true;
                }
                else
                {
                    //New orgnization
                        orgRel = new clsOrganizationRelation();
                        // For a new relation, the customer is the organization picked in the
                        // dropdown and the contractor is the session organization. The dropdown
                        // value must parse as an int.
                        orgRel.Data.CustomerId =int.Parse(ddlClientsList.SelectedValue);
                        orgRel.Data.ContractorId =  currOrgId;
                        orgRel.Data.CustomerCode = txtClientCode.Text;
                        orgRel.Data.DefaultCost = g.ParseDecimal(txtDefaultCost.Text);  
                        orgRel.Data.DefaultTimeDurationDays = g.ParseDecimal(txtDefaultPeriodDays.Text);
                        orgRel.Data.DefaultDeviationParameter = g.ParseInt(txtDeviationParam.Text);
                        orgRel.Save();
                        client = new clsOrganization((int)orgRel.Data.CustomerId);
                        contractor = new clsOrganization((int)orgRel.Data.ContractorId);
                        lblSuccessfullSaving.Visible = true;
                        lblRelationExistsErr.Visible =false;
                }
                string subject = "LANVOVEX automatic system massage";
                string body = string.Format("Hello  <br />This is automatic system massage <br />\r\n          Your organization's connection with {0} was established or updated. <br /> \r\n          Best Regards, <br />\r\n          LANVOVEX team" , contractor.Data.OrganizationName );
                // The recipients are the contractor's contact email, the client's contact email
                // and Utils.AdminMail, joined with commas. The body names the contractor.
                Utils.lanvovexSendMail(subject, contractor.Data.ContactPersonEmail + "," + client.Data.ContactPersonEmail + "," + Utils.AdminMail, "", "", body, true, Utils.MailTemplate.AddContractor);
            }
        }
        #endregion

        protected void btnClose_Click(object sender, ImageClickEventArgs e)
        {
            // Goes back to the page stored on first load, or to the default page when that request
            // had no referrer.
            Response.RedirectTo((string)ViewState["Referer"] ?? "~/IXVALIN/default.aspx");
        }

        protected void ddlClientsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            string ClientID = ddlClientsList.SelectedValue;
            // Fills the contact fields from the organization just chosen, so the form shows which
            // organization the new relation will point to.
            clsOrganization cl = new clsOrganization(int.Parse(ClientID));
            lblContactPersonName.Text = cl.Data.ContactPerson;
            lblContactPersonEmail.Text = cl.Data.ContactPersonEmail;
            lblContactPersonPhone.Text = cl.Data.ContactPersonPhone;
            
        }
    }
}
