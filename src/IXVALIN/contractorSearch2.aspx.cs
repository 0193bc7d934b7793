/*
 * Searches contractor organizations by name, classification and tag. Results come from
 * LinqDataSource2's Selecting handler, which runs the search only on postback and yields an empty
 * set on first load. The name can be prefilled from the Name query string. The classification
 * dropdown gets an "All" item with value 0 ahead of its data-bound items.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using LANVOVEX.Bll;  using LANVOVEX.Dal;
using System.Collections.Generic;

namespace LANVOVEX.IXVALIN
{
    public partial class contractorSearch2 : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            lblMsg.Visible = false;
            if (!Page.IsPostBack)
            {
                // The hidden field starts with a fixed placeholder string unless a Name query
                // value replaces it.
                txthidContractorName.Value = "%^&*()";
                if (Request.QueryString["Name"] != null)
                {
                    txthidContractorName.Value = Request.QueryString["Name"];
                    contractorName.Text = Request.QueryString["Name"];
                }
            }
        }


        public void GetCompletionList(string prefixText)
        {
        }

        protected void submitMe_Click(object sender, EventArgs e)
        {
            // Copies the typed name into the hidden field when the form is submitted.
            this.txthidContractorName.Value = contractorName.Text;
        }

        protected void ListView1_PagePropertiesChanged(object sender, EventArgs e)
        {
        }
        protected void ddlClassification_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                ddlClassification.Items.Clear();
                ListItem li = new ListItem("All", "0");
                ddlClassification.Items.Add(li);
                // AppendDataBoundItems keeps "All" in first place when the bound items are added
                // after it.
                ddlClassification.AppendDataBoundItems = true;
            }

        }
        protected void LinqDataSource2_Selecting(object sender, LinqDataSourceSelectEventArgs e)
        {
            if (IsPostBack)
            {
                {
                    // The classification value must parse as an int, so "All" sends 0 to
                    // GetContractorsForSearch.
                    e.Result = LANVOVEX.Bll.clsOrganization.GetContractorsForSearch(contractorName.Text, int.Parse(ddlClassification.SelectedValue),txtTag.Text);
                }

            }
            else
                e.Result = new Dictionary<TableOrganization, int>();
        }

    }
}
