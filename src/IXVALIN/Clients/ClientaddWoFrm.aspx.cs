/*
 * Code-behind for a page where the signed-in organization, as customer, adds a work order for a
 * contractor chosen from a drop-down. On first load the referring URL, or this page's own URL, is
 * kept in view state for the back button. The insert is done by hand: form values plus both
 * organization ids go to clsWorkOrder.InsertWoFromDictionary, then the form is cleared and the
 * FormView's own insert is cancelled.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Collections.Specialized;
using LANVOVEX.Bll;
using LANVOVEX.Dal;



namespace LANVOVEX.IXVALIN.Clients
{
  public class ClientaddWoFrm : BasePage
  {
    protected Literal Literal21;
    protected DropDownList orgNameRelations;
    protected Label ErrMsg;
    protected Label SuccessMsg;
    protected Literal myLit;
    protected FormView workOrderFrm;
    protected LinqDataSource LinqDataSource1;
    protected ObjectDataSource ObjectDataSource1;

    protected void Page_Load(object sender, EventArgs e)
    {
      if (!IsPostBack)
      {
        // Set only on first load, so that postbacks keep the original referrer and don't replace
        // it with this page.
        if (Request.ServerVariables["HTTP_REFERER"] == null)
          ViewState["Referer"] = Request.Url;
        else
          ViewState["Referer"] = Request.ServerVariables["HTTP_REFERER"];
      }
    }

    protected void workOrderFrm_ItemInserting(object sender, FormViewInsertEventArgs e)
    {
      try
      {
        IOrderedDictionary NewValues = e.Values;
        Dictionary<string, object> dict = new Dictionary<string, object>();
        // copy the items over from the Orderddict to our dictionary
        foreach (string Key in NewValues.Keys)
          dict.Add(Key, NewValues[Key]);
        // Now use our dynamic values to add what we want
        dict.Add("ContractorId", int.Parse(((DropDownList)workOrderFrm.FindControl("ContractorIdDdl")).SelectedValue));
        // The customer is the session's organization; Add throws if the form already supplied
        // either id, and a non-numeric drop-down value makes int.Parse throw, both landing in the
        // catch.
        dict.Add("CustomerId", SessParam.OrganizationId);

        clsWorkOrder.InsertWoFromDictionary(dict);

        showMsg(Dictionary.Translate("clientAddWo.successAddWo"), false, null);
        // Clear control's values
        foreach (Control c in workOrderFrm.Controls)
        {
          // Only TextBoxes are emptied; every other control is just searched for nested ones.
          ClearControls(c);
        }
        ((DropDownList)workOrderFrm.FindControl("ContractorIdDdl")).SelectedIndex = 0;
        // Fix DateTime Issue
        // Reset the value of the date
        e.SetValueToNull("PlannedDelivaryDate");
        // Nulling the date values in the event arguments resets the date fields.
        e.SetValueToNull("ActualDelivaryDate");
      }
      catch (Exception ex)
      {
        showMsg(Dictionary.Translate("clientAddWo.UnableToAddWoFrm"), true, ex);
      }
      finally
      {
        // Cancelling in finally stops the FormView's data source insert whether or not the manual
        // insert worked.
        e.Cancel = true;
      }
    }

    /// <summary>
    /// When isError is true, myEx.Message is read, so callers must pass the exception.
    /// </summary>
    public void showMsg(string msg, bool isError, Exception myEx)
    {
      if (isError)
      {
        ErrMsg.Visible = true;
        SuccessMsg.Visible = false;
        ErrMsg.Text = msg;
        tblLogger.AddLogEntry(msg + ":" + myEx.Message, true);
      }
      else
      {
        ErrMsg.Visible = false;
        SuccessMsg.Visible = true;
        SuccessMsg.Text = msg;
        tblLogger.AddLogEntry(msg, false);
      }
    }
    public static void ClearControls(Control Parent)
    {
      if (Parent is TextBox)
      {
        (Parent as TextBox).Text = string.Empty;
      }
      else
      {
        foreach (Control c in Parent.Controls)
          ClearControls(c);
      }
    }

    protected void goBckBtn_Click(object sender, EventArgs e)
    {
      // The stored referrer may be a Uri or a string, and ToString handles both.
      Response.RedirectTo(ViewState["Referer"].ToString());
    }
  }
}
