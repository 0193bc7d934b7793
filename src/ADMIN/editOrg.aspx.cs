/*
 * Creates or edits one organization, chosen by the integer in the "Edit" query string, where -1
 * means a new record. On the first request the form is filled from clsOrganization, and the
 * organization's classification is read straight from the data context. The referring page is kept
 * in ViewState at that point. On OK the form values go back into the organization, which is saved,
 * and then a classification row keyed by the organization id is saved. OK and Cancel both return
 * to the stored referrer, or to a fixed default page when there is none.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Data;
using LANVOVEX.Dal;
using LANVOVEX.Bll;
using LANVOVEX.UserControls;

namespace LANVOVEX.Admin
{
    public class editOrg : Bll.BasePage
    {
        protected Label lblOrgName;
        protected TextBox txtName;
        protected Label lblOrgAddress;
        protected TextBox txtAddress;
        protected Label lblContactPerson;
        protected TextBox txtContactPerson;
        protected Label lblContactPersonPhone;
        protected TextBox txtContactPhone;
        protected Label lblEMail;
        protected TextBox txtContactEMail;
        protected Label lblPaymentTypeId;
        protected DropDownList ddlPayMentType;
        protected LinqDataSource LinqDataSource1;
        protected Label lblTag;
        protected TextBox txtTag;
        protected Label lblWebSite;
        protected TextBox txtWebSite;
        protected StyledCheckBox CheckBoxClient;
        protected StyledCheckBox CheckBoxContractor;
        protected Label Label1;
        protected DropDownList classificationDdl;
        protected LinqDataSource LinqDataSource2;
        protected ImageButton ImageButton3;
        protected Literal Literal20;
        protected ImageButton ImageButton4;
        protected Literal Litearl1;

        /// <summary>
        /// Set in Page_Load on the first request and again in btnOk_Click. A new page instance
        /// handles each request, so nothing loaded here carries over to a postback.
        /// </summary>
        LANVOVEX.Bll.clsOrganization org;
        protected void Page_Load(object sender, EventArgs e)
        {
            lqCyberioDataContext cyberio = new lqCyberioDataContext();
            if (!Page.IsPostBack)
            {
                // Marks the response as already expired, so the browser requests fresh data
                // instead of showing a cached copy of the form.
                Response.Expires = 0;

                // Captured only on the first request, because on a postback the referer would be
                // this page itself; ViewState carries it through to the OK and Cancel handlers.
                ViewState["Referer"] = GetLocalReferer();
                int orgId;

                    // If "Edit" is missing or not a number, or is -1, the fields keep their markup
                    // defaults.
                    if (int.TryParse(Request.QueryString["Edit"], out orgId))
                    {
                        if (orgId != -1)
                        {
                            org = new LANVOVEX.Bll.clsOrganization(orgId);

                            txtName.Text = org.Data.OrganizationName.ToString();
                            ddlPayMentType.SelectedValue = org.Data.PaymentTypeId.ToString();
                            txtTag.Text = org.Data.Tag;
                            txtAddress.Text = org.Data.Address;
                            txtContactEMail.Text = org.Data.ContactPersonEmail;
                            txtContactPhone.Text = org.Data.ContactPersonPhone;
                            txtContactPerson.Text = org.Data.ContactPerson;
                            txtWebSite.Text = org.Data.WebSite;


                            CheckBoxClient.Checked = org.Data.IsClient.GetValueOrDefault();
                            CheckBoxContractor.Checked = org.Data.IsContractor.GetValueOrDefault();

                            // FirstOrDefault on the selected ids yields 0 when the organization
                            // has no classification row, so the list is then set to "0".
                            classificationDdl.SelectedValue = cyberio.TableOrganizationClassifications.Where(S => S.OrganizationId == orgId).Select(S => S.ClassificationId).FirstOrDefault().ToString();
                        }
                    }//Query string is valid
                    
                    
            }
        }

        protected void btnOk_Click(object sender, ImageClickEventArgs e)
        {
            LANVOVEX.Dal.lqCyberioDataContext cyberio = new lqCyberioDataContext();

            // -1 selects the create branch; any other id loads the existing organization, so edits
            // overwrite its stored values.
            int orgId = int.Parse(Request.QueryString["Edit"].ToString());
            if (orgId != -1)
            { //edit mode
                org = new LANVOVEX.Bll.clsOrganization(orgId);
            }
            else
            {//create new
                org = new LANVOVEX.Bll.clsOrganization();
                
            }

            org.Data.OrganizationName = txtName.Text;
            org.Data.Tag = txtTag.Text;
            org.Data.Address = txtAddress.Text;
            org.Data.ContactPersonEmail = txtContactEMail.Text;
            org.Data.ContactPersonPhone = txtContactPhone.Text;
            org.Data.ContactPerson = txtContactPerson.Text;
            org.Data.WebSite = txtWebSite.Text;
            org.Data.IsClient = CheckBoxClient.Checked;
            org.Data.IsContractor = CheckBoxContractor.Checked;
            // Looks up the payment type whose id equals the selected value; if none matches,
            // FirstOrDefault gives the default of the id's type.
            org.Data.PaymentTypeId = cyberio.LookupPaymentTypes.Where(S => S.PaymentTypeId == int.Parse(ddlPayMentType.SelectedValue)).Select(s => s.PaymentTypeId).FirstOrDefault();
            // Saved before the classification, because the classification step reads
            // org.Data.OrganizationId after this call.
            org.Save();





            int classificationId = int.Parse(classificationDdl.SelectedValue);
            // For a new organization the id comes from the just-saved data; in edit mode it is the
            // query-string id.
            LANVOVEX.Bll.clsOrganizationClassification classification = new clsOrganizationClassification((orgId == -1 ? org.Data.OrganizationId : orgId));
            classification.Data.OrganizationId = org.Data.OrganizationId;
            classification.Data.ClassificationId = classificationId;
            classification.Save();



            // RedirectTo receives the stored referrer, or the default page when GetLocalReferer
            // returned null.
            Response.RedirectTo((string)ViewState["Referer"] ?? "~/IXVALIN/default.aspx");
        }

        protected void btnCancel_Click(object sender, ImageClickEventArgs e)
        {
            Response.RedirectTo((string)ViewState["Referer"] ?? "~/IXVALIN/default.aspx");
        }


        public void DeleteOrg(int OrgId)
        {

        }

        /// <summary>
        /// Returns the Referer header only when it is an absolute http or https URL whose host
        /// equals the request's host (compared case-insensitively). Otherwise it returns null; for
        /// example, a referer from another host gives null. The later redirects therefore stay on
        /// this site.
        /// </summary>
        private string GetLocalReferer()
        {
            string referer = Request.ServerVariables["HTTP_REFERER"];
            Uri refererUri;
            if (!string.IsNullOrEmpty(referer)
                && Uri.TryCreate(referer, UriKind.Absolute, out refererUri)
                && (refererUri.Scheme == Uri.UriSchemeHttp || refererUri.Scheme == Uri.UriSchemeHttps)
                && string.Equals(refererUri.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase))
            {
                return referer;
            }
            return null;
        }

    }
}
