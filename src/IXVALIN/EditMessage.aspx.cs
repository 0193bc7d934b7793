/*
 * Creates or edits a message owned by the session organization and chooses which related
 * organizations it is linked to. MsgId in the query string selects the mode. With -1, the form
 * starts a new message expiring one month ahead and lists all contractors and clients. Any other
 * id loads that message and ticks its stored selections. Both loading and saving throw a 404
 * HttpException when the message belongs to another organization. Saving stores the message,
 * replaces all its links with the ticked items, then returns to the referring page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using LANVOVEX.Dal;
using System.Web.UI.WebControls.WebParts;
using System.Data.Linq;
using LANVOVEX.Bll;


namespace LANVOVEX.IXVALIN
{
    public partial class EditMessage : LANVOVEX.Bll.BasePage
    {
        /// <summary>
        /// Fields do not survive postbacks, so this is set again during the first load and again in
        /// btnOk_Click.
        /// </summary>
        clsMessage wrapmsg;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Expires = 0;
            if (!Page.IsPostBack)
            {
                ViewState["Referer"] = Request.ServerVariables["HTTP_REFERER"];
                // bind check-boxes to contractors
                int organizationId = int.Parse(Session["OrganizationId"].ToString());
                int msgId;
                // A missing or non-numeric MsgId leaves the form empty without raising an error.
                if (int.TryParse(Request.QueryString["MsgId"], out msgId))
                {
                    if (msgId != -1)
                    {
                        wrapmsg = new clsMessage(msgId);
                        if (wrapmsg.Data.OrganizationId != organizationId)
                            throw new HttpException(404, "The message was not found");
                        txtMsgTitle.Text = wrapmsg.Data.MsgTitle;
                        txtMsgText.Text = wrapmsg.Data.MsgText;
                        ckDisplay.Checked = (bool)wrapmsg.Data.DisplayMsg;
                        // ExpirationDate is nullable (save assigns a DateTime? to it), so this
                        // cast throws for a message stored without an expiry.
                        calExpirationDate.Text = ((DateTime)wrapmsg.Data.ExpirationDate).ToShortDateString();
                        CheckBoxListContractors.DataSource = clsMessageRelationsContacts.GetOrgMessageList(organizationId,msgId);
                        CheckBoxListContractors.DataBind();
                        if (CheckBoxListContractors.Items.Count > 0)
                        {
                            lblContractorNames.Visible = true;
                        }
                        else
                        {
                            lblContractorNames.Visible = false;
                        }
                        // check selected checkboxes                       
                        int i = 0;
                        // The list is fetched a second time and walked in step with the bound
                        // items. Index i matches item i only while both calls return the same rows
                        // in the same order.
                        foreach (clsMessageRelationsContacts org in clsMessageRelationsContacts.GetOrgMessageList(organizationId, msgId))
                        {
                            if (org.GetDisplay)
                            {
                                CheckBoxListContractors.Items[i].Selected = true;
                            }
                            i++;
                        }
                    }
                    else
                    {
                        //add Mode
                        wrapmsg = new clsMessage();
                        CheckBoxListContractors.DataSource = clsOrganizationRelation.GetOrgContractorAndClients(organizationId);
                        CheckBoxListContractors.DataBind();
                        calExpirationDate.Text = DateTime.Today.AddMonths(1).ToShortDateString();
                    }
                }
            }
        }

        protected void btnOk_Click(object sender, EventArgs e)
        {
            lqCyberioDataContext DB = new lqCyberioDataContext();            
            int msgid = int.Parse(Request.QueryString["MsgId"].ToString());
            if (msgid != -1)
                wrapmsg = new clsMessage(msgid);
            else
                wrapmsg = new clsMessage();
            // IsExist is false for a new message, so the ownership check applies only to existing
            // ones.
            if (wrapmsg.IsExist && wrapmsg.Data.OrganizationId != int.Parse(Session["OrganizationId"].ToString()))
                throw new HttpException(404, "The message was not found");

            wrapmsg.Data.MsgTitle = txtMsgTitle.Text;
            wrapmsg.Data.MsgText = txtMsgText.Text;
            wrapmsg.Data.DisplayMsg = ckDisplay.Checked;
            // An empty or unparsable date falls back to the fixed far-future date below.
            DateTime? expireDate = Utils.ParseDate(calExpirationDate.Text);
            if (expireDate.HasValue)
            {
                wrapmsg.Data.ExpirationDate = expireDate;
            }
            else
                wrapmsg.Data.ExpirationDate = new DateTime(2099, 1, 1);
            // Owner and author always come from the session, replacing whatever the record held.
            wrapmsg.Data.OrganizationId = int.Parse(Session["OrganizationId"].ToString());
            wrapmsg.Data.UserId = int.Parse(Session["UserId"].ToString());
            wrapmsg.Save();
            // The id is read back after Save, so a new message's links are stored under the id the
            // save produced.
            msgid = wrapmsg.Data.MsgId;

            // All links are deleted and one is saved per ticked item, so unticking an organization
            // removes its link.
            clsMessage.DeleteMessageRelations(msgid);
            //save  contractors selections
            for (int i = 0; i < CheckBoxListContractors.Items.Count; i++)
            {
                if (CheckBoxListContractors.Items[i].Selected == true)
                {
                    // Each link is built from the item's value parsed as an int, together with the
                    // item's text.
                    clsMessageRelation orgRel = new clsMessageRelation(msgid, new clsMessageRelationsContacts(int.Parse( CheckBoxListContractors.Items[i].Value), CheckBoxListContractors.Items[i].Text.ToString()));
                    orgRel.Data.UpdatedBy = int.Parse(Session["UserId"].ToString());
                    orgRel.Save();
                }
            }

            Response.RedirectTo((string)ViewState["Referer"] ?? "~/IXVALIN/default.aspx");
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.RedirectTo((string)ViewState["Referer"] ?? "~/IXVALIN/default.aspx");
        }
    }
}
