/*
 * Searches contractor organizations by name, classification and tag. Before any postback the
 * search source returns an empty dictionary, so the grid starts empty. After a postback, the
 * current field values are passed to clsOrganization.GetContractorsForSearch.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LANVOVEX.Dal;

namespace LANVOVEX.IXVALIN
{
	public partial class contractorSearch : Bll.BasePage
	{
		protected void Page_Load(object sender, EventArgs e)
		{
		}

		[System.Web.Services.WebMethod]
		public void GetCompletionList(string prefixText)
		{
		}

		protected void submitMe_Click(object sender, EventArgs e)
		{
		}

		protected void ListView1_PagePropertiesChanged(object sender, EventArgs e)
		{
		}

		protected void ddlClassification_Load(object sender, EventArgs e)
		{
			if (!this.Page.IsPostBack)
			{
				ddlClassification.Items.Clear();
				// The "All" item has value 0. AppendDataBoundItems keeps it first when
				// classifications are bound after it.
				ListItem listItem = new ListItem("All", "0");

				ddlClassification.Items.Add(listItem);

				// our DropDownList should append its own items to this item
				ddlClassification.AppendDataBoundItems = true;
			}
		}

		protected void LinqDataSource2_Selecting(object sender, LinqDataSourceSelectEventArgs e)
		{
			if (IsPostBack)
			{
				// A classification value that is not a number makes int.Parse throw.
				e.Result = LANVOVEX.Bll.clsOrganization.GetContractorsForSearch(contractorName.Text, 
					int.Parse(ddlClassification.SelectedValue), txtTag.Text);
			}
			else

				e.Result = new Dictionary<Dal.TableOrganization, int>();

		}


	}
}
