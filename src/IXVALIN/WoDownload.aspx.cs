/*
 * Exports the work orders between the current organization and one partner chosen in a drop-down,
 * as a CSV or XML download. The isclient query flag is kept in a hidden field and decides which
 * side the current organization is on. It picks whether the drop-down lists contractors or
 * clients, and which of CustomerId and ContractorId each id is matched against. Two radio buttons
 * switch between a single 'from' date and a 'from-to' range, and Page_Load keeps them and their
 * panels consistent across postbacks. btnOk_Click1 calls sendFile, which builds the filter, loads
 * matching work orders, serialises them and writes the file to the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls; 
using LANVOVEX.Bll;
using LANVOVEX.Dal;
using System.Xml;
using System.IO;
using System.Text;
using System.Collections.Generic;
using LANVOVEX.UserControls;
using System.Web.UI.WebControls.Expressions;
using AjaxControlToolkit;

namespace LANVOVEX.IXVALIN
{
    public partial class WoDownload : BasePage
    {
        /// <summary>
        /// Reset to -1 on each load; sendFile proceeds only while it is non-zero.
        /// </summary>
        int currId;
        private bool isClient
        {
            get
            {
                // Any non-empty hidden value means the isclient flag was present on the first
                // request.
                return !(isClientHidden.Value == "");
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            currId = -1;
            if (!IsPostBack)
            {
                // Without a referrer, the cancel button returns to this page's own URL.
                if (Request.ServerVariables["HTTP_REFERER"] != null)
                    ViewState["Referer"] = Request.ServerVariables["HTTP_REFERER"];
                else ViewState["Referer"] = Request.Url.ToString();
                // The first request starts in 'from' mode, with only the single-date panel
                // enabled.
                RadioButton1.Checked = true;
                fromToPanel.Enabled = false;
                fromPanel.Enabled = true;
                if (Request.QueryString["isclient"] != null)
                    isClientHidden.Value = "true";
                else isClientHidden.Value = "";

                setOrgDdl();
            }
            else
            {
                // On a postback where neither button is checked, the page falls back to 'from'
                // mode.
                if (!RadioButton1.Checked && !RadioButton2.Checked)
                {
                    RadioButton1.Checked = true;
                    RadioButton2.Checked = false;
                    fromToPanel.Enabled = false;
                    fromPanel.Enabled = true;
                }
                else
                {
                    // If both are checked, the mode flips away from the panel that was enabled. An
                    // enabled 'from' panel switches to 'from-to' and unchecks RadioButton1;
                    // otherwise 'from' comes back and RadioButton2 is unchecked.
                    if (RadioButton1.Checked && RadioButton2.Checked)
                    {
                        if (fromPanel.Enabled)
                        {
                            fromPanel.Enabled = false;
                            fromToPanel.Enabled = true;
                            RadioButton1.Checked = false;
                        }
                        else
                        {
                            fromPanel.Enabled = true;
                            fromToPanel.Enabled = false;
                            RadioButton2.Checked = false;
                        }
                    }
                }
            }
            errBox.Text = "";
        }

        private void setOrgDdl()
        {
            // A non-empty flag lists the current organization's contractors, and an empty one
            // lists its clients.
            if (isClientHidden.Value != "")
            {
                //contractor
                ContractorIdDdl.DataSource = clsOrganization.GetContractorsByClientId(SessParam.OrganizationId);
            }
            else {
                //client
                ContractorIdDdl.DataSource = clsOrganization.GetClientsByContractorId(SessParam.OrganizationId);
            }
            ContractorIdDdl.DataBind();
        }

        protected void RadioButton2_CheckedChanged(object sender, EventArgs e)
        {
            // Acts only when checked, so the change event from this button being cleared does
            // nothing.
            if (RadioButton2.Checked)
            {
                RadioButton1.Checked = false;
                fromToPanel.Enabled = true;
                fromPanel.Enabled = false;
            }
        }

        protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
        {
            // As with RadioButton2, only the checked state switches the panels.
            if (RadioButton1.Checked)
            {
                RadioButton2.Checked = false;
                fromToPanel.Enabled = false;
                fromPanel.Enabled = true;
            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Relies on the Referer value that Page_Load stores on the first request.
            Response.RedirectTo(ViewState["Referer"].ToString());
           
        }

        protected void btnOk_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
        }

        private void sendFile()
        {
            if (currId != 0)
            {
                string whereStr = "";
                int selectedOrgId;
                // If the selected value is not a whole number, selectedOrgId stays 0.
                int.TryParse(ContractorIdDdl.SelectedValue, out selectedOrgId);
                // With the flag empty, the current organization is the contractor. For example,
                // selected 7 and own 3 give 'CustomerId = 7 AND ContractorId = 3'. With the flag
                // set, the two ids swap places.
                if (isClientHidden.Value == "")
                {
                    whereStr = $" CustomerId = {selectedOrgId} AND ContractorId = {SessParam.OrganizationId} ";
                }
                else {
                    whereStr = $" CustomerId = {SessParam.OrganizationId} AND ContractorId = {selectedOrgId} ";
                }
                // In 'from' mode only the single box adds a lower bound on SendDate. In range mode
                // either bound may be given alone. A blank box adds no condition.
                if (RadioButton1.Checked)
                {
                    //from
                    if (fromDateBox.Text != "")
                        whereStr += $" AND SendDate >= {Utils.FormatDateToSql(DateTime.Parse(fromDateBox.Text))} ";
                }
                else {
                    //from to
                    if (FromDateBoxes.Text != "")
                        whereStr += $" AND SendDate >= {Utils.FormatDateToSql(DateTime.Parse(FromDateBoxes.Text))} ";
                    if (ToDateBoxes.Text != "")
                        whereStr += $" AND SendDate <= {Utils.FormatDateToSql(DateTime.Parse(ToDateBoxes.Text))} ";
                }

                String filename = "";
                List<TableWorkOrder> results = clsWorkOrder.getDataFromWhere(whereStr, "");
                // An empty result shows a message instead of sending an empty file, and showErr
                // logs it with isError false.
                if (results.Count == 0)
                {
                    showErr("No Deals To Display!", new Exception(), false);
                    return;
                }

                MemoryStream stream = null;
              
                if (formatDdl.SelectedValue.ToLower() == "xml")
                {
                    stream = getXmlstream(results);
                    // Slashes and backslashes in the date and time become underscores. The CSV
                    // name also replaces colons in the time, while this XML name keeps them.
                    filename = $"workOrders{DateTime.Now.ToShortDateString().Replace("\\","_").Replace("/", "_")}_{DateTime.Now.ToShortTimeString().Replace("\\", "_").Replace("/", "_")}.xml";
                }
                else
                {
                    stream = getCsvstream(results);
                    filename = $"workOrders{DateTime.Now.ToShortDateString().Replace("\\", "_").Replace("/", "_")}_{DateTime.Now.ToShortTimeString().Replace("\\", "_").Replace("/", "_").Replace(":", "_")}.csv";
                }
                // Both builders store the text with BinaryWriter.Write(string), which writes a
                // length prefix first. ReadString reads that same length-prefixed form from
                // position 0, so the writer and the reader must stay paired.
                stream.Position = 0;
                BinaryReader streamReader = new BinaryReader(stream);
                String doc = streamReader.ReadString();
                stream.Close();

                System.Text.Encoding encoding = Utils.currEncoding;
                // The text is encoded again with Utils.currEncoding for the response, apart from
                // the encoding the BinaryWriter used inside the stream.
                byte[] data = encoding.GetBytes(doc);

                Response.Clear();
                Response.ContentType = "application/octet-stream";
                Response.AddHeader("Content-Length", data.Length.ToString());
                Response.AppendHeader("Content-Disposition", "attachment; filename=" + filename);
                Response.BinaryWrite(data);
                // Ends the request right after the file bytes, so no page markup follows.
                Response.End();

            }
            
        }
       

        private void showErr(String msg, Exception ex, bool isError)
        {
            this.errBox.Text = msg;
            this.errBox.Visible = true;
            // The log line joins the user message with the exception message; in the empty-result
            // case the exception is new, so its default message is appended.
            tblLogger.AddLogEntry($"Error {msg} : {ex.Message}", isError);
        }

        private XmlElement getElement(string name, XmlDocument doc, object val)
        {
            XmlElement el = doc.CreateElement(name);
            // A null value gives an empty element instead of no element, so every wo element has
            // the same children in the same order.
            if (val != null) el.InnerText = val.ToString();
            return el;
        }

        public string formatStringToCsv(string value)
        {
            // Every text field is quoted with inner quotes doubled; null or empty gives just two
            // quote characters, and He said "hi" becomes "He said ""hi""".
            if (string.IsNullOrEmpty(value))
                return @"""""";
            else
                return "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        private MemoryStream getCsvstream(List<LANVOVEX.Dal.TableWorkOrder> dealsToAdd)
        {

            StringBuilder sb = new StringBuilder();
            StringBuilder woLine;

            foreach (TableWorkOrder d in dealsToAdd)
            {
                // Organization codes come from the customer-contractor relation, and .Value
                // requires both ids on the work order to be set.
                clsOrganizationRelation orgRel = new clsOrganizationRelation(d.CustomerId.Value, d.ContractorId.Value);

                woLine = new StringBuilder();
                // The contractor code column is filled only for clients and the customer code
                // column only otherwise. Both commas are always written, so every line has the
                // same number of columns.
                if (isClient)
                    woLine.Append(orgRel.Data.ContarctorCode);
                woLine.Append(",");
                woLine.Append(formatStringToCsv(d.ContractorCatalogueCode));
                woLine.Append(",");
                woLine.Append(formatStringToCsv(d.ContractorWorkOrderNumber));
                woLine.Append(",");
                woLine.Append(formatStringToCsv(d.ContractorLotNumber));
                woLine.Append(",");
                if (!isClient)
                    woLine.Append(orgRel.Data.CustomerCode);
                woLine.Append(",");
                woLine.Append(formatStringToCsv(d.CustomerCatalougeCode));
                woLine.Append(",");
                // Numbers and dates are written unquoted. Dates use the server's short date
                // format, and a missing date leaves an empty field.
                woLine.Append(d.CustomerPriority.ToString());
                woLine.Append(",");
                woLine.Append(formatStringToCsv(d.CustomerWorkOrderNumber));
                woLine.Append(",");
                woLine.Append(d.RequestedDelivaryDate.HasValue ? d.RequestedDelivaryDate.Value.ToShortDateString() : "");
                woLine.Append(",");
                woLine.Append(d.SendDate.HasValue ? d.SendDate.Value.ToShortDateString() : "");
                woLine.Append(",");
                woLine.Append(d.PlannedDelivaryDate.HasValue ? d.PlannedDelivaryDate.Value.ToShortDateString() : "");
                woLine.Append(",");
                woLine.Append(d.ActualDelivaryDate.HasValue ? d.ActualDelivaryDate.Value.ToShortDateString() : "");
                woLine.Append(",");
                woLine.Append(formatStringToCsv(d.ProductDescription));
                woLine.Append(",");
                woLine.Append(d.Quantity.ToString());
                woLine.Append(",");
                woLine.Append(d.SplitId.ToString());
                woLine.Append(",");
                woLine.Append(formatStringToCsv(d.TextFieldA));
                woLine.Append(",");
                woLine.Append(formatStringToCsv(d.TextFieldB));
                woLine.Append(",");
                woLine.Append(formatStringToCsv(d.TextFieldC));
                woLine.Append(",");
                woLine.Append(d.DateFieldA.HasValue ? d.DateFieldA.Value.ToShortDateString() : "");
                woLine.Append(",");
                woLine.Append(d.DateFieldB.HasValue ? d.DateFieldB.Value.ToShortDateString() : "");
                woLine.Append(",");
                woLine.Append(formatStringToCsv(d.Remarks));
                woLine.Append(",");
                woLine.Append(formatStringToCsv(d.OrderNumber));
                // No header row is written; the column order is fixed by the appends above.
                sb.AppendLine(woLine.ToString());
            }
            MemoryStream stream = new MemoryStream();
            BinaryWriter streamWriter = new BinaryWriter(stream);
            // The whole CSV is one length-prefixed string, and the caller resets Position before
            // reading it back.
            streamWriter.Write(sb.ToString());
            streamWriter.Flush();
            return stream;
        }

        private MemoryStream getXmlstream(List<LANVOVEX.Dal.TableWorkOrder> dealsToAdd)
        {

            XmlDocument doc = new XmlDocument();
            XmlElement workorders = doc.CreateElement("workorders");
            doc.AppendChild(workorders);


            foreach (TableWorkOrder d in dealsToAdd)
            {
                clsOrganizationRelation orgRel = new clsOrganizationRelation(d.CustomerId.Value, d.ContractorId.Value);

                XmlElement wo = doc.CreateElement("wo");
                // Unlike the CSV, the XML writes both organization codes whatever isClient says,
                // and it has no DateFieldA or DateFieldB elements.
                wo.AppendChild(getElement("ContractorCode", doc, orgRel.Data.ContarctorCode));
                wo.AppendChild(getElement("ContractorCatalogueCode", doc, d.ContractorCatalogueCode));
                wo.AppendChild(getElement("ContractorWorkOrderNumber", doc, d.ContractorWorkOrderNumber));
                wo.AppendChild(getElement("ContractorLotNumber", doc, d.ContractorLotNumber));
                wo.AppendChild(getElement("CustomerCode", doc, orgRel.Data.CustomerCode));
                wo.AppendChild(getElement("CustomerCatalougeCode", doc, d.CustomerCatalougeCode));
                wo.AppendChild(getElement("CustomerPriority", doc, d.CustomerPriority));
                wo.AppendChild(getElement("CustomerWorkOrderNumber", doc, d.CustomerWorkOrderNumber));
                // A missing date becomes an empty element, because the empty string is not null.
                wo.AppendChild(getElement("RequestedDelivaryDate", doc, d.RequestedDelivaryDate.HasValue ? d.RequestedDelivaryDate.Value.ToShortDateString() : ""));
                wo.AppendChild(getElement("SendDate", doc, d.SendDate.HasValue ? d.SendDate.Value.ToShortDateString() : ""));
                wo.AppendChild(getElement("PlannedDelivaryDate", doc, d.PlannedDelivaryDate.HasValue ? d.PlannedDelivaryDate.Value.ToShortDateString() : ""));
                wo.AppendChild(getElement("ActualDelivaryDate", doc, d.ActualDelivaryDate.HasValue ? d.ActualDelivaryDate.Value.ToShortDateString() : ""));
                wo.AppendChild(getElement("ProductDescription", doc, d.ProductDescription));
                wo.AppendChild(getElement("Quantity", doc, d.Quantity));
                wo.AppendChild(getElement("SplitId", doc, d.SplitId));
                wo.AppendChild(getElement("TextFieldA", doc, d.TextFieldA));
                wo.AppendChild(getElement("TextFieldB", doc, d.TextFieldB));
                wo.AppendChild(getElement("TextFieldC", doc, d.TextFieldC));

                wo.AppendChild(getElement("Remarks", doc, d.Remarks));
                wo.AppendChild(getElement("OrderNumber", doc, d.OrderNumber));

                

                workorders.AppendChild(wo);
            }
            MemoryStream stream = new MemoryStream();
            BinaryWriter streamWriter = new BinaryWriter(stream);
            // No declaration node was added, so the text starts with the workorders element. It is
            // stored length-prefixed in the same way as the CSV.
            streamWriter.Write(doc.InnerXml);
            streamWriter.Flush();
            return stream;
        }

        protected void ContractorIdDdl_DataBound(object sender, EventArgs e)
        {

            
        }

        protected void btnOk_Click1(object sender, EventArgs e)
        {
            // When a file is sent, the response ends inside sendFile and the page is not rendered
            // again; only the no-results path returns to show errBox.
            sendFile();
        }
    }
}
