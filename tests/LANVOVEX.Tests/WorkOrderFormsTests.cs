/*
 * Exercises the work-order pages: the customer and contractor add forms, the edit form, bulk
 * update, attachments, disqualified material and alert links. Each test builds the controls a page
 * needs by hand, sets them into its fields by reflection and calls its handlers directly. SignedIn
 * prepares the context and a customer user's session, creating a related customer and contractor
 * organization only once per process and keeping their ids in static fields. NewOrder and the
 * assertions reuse those ids. Results are read back through fresh data contexts, so they reflect
 * what the handlers actually saved.
 */
using System;
using System.IO;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LANVOVEX.Bll;
using LANVOVEX.Dal;
using Xunit;

namespace LANVOVEX.Tests
{
    public class WorkOrderFormsTests
    {
        // A customer and a contractor related to it; the session is the customer's user.
        static int customerId, contractorId;

        /// <summary>
        /// The organizations are created only while customerId is still 0; later calls reuse them.
        /// UserId 1 and IsClient true make the session that of a customer user.
        /// </summary>
        static HttpContext SignedIn(string query = "")
        {
            var context = WebContext.Start("http://127.0.0.1:8080/IXVALIN/Default.aspx", query);
            if (customerId == 0)
                using (var db = new lqCyberioDataContext())
                {
                    var cu = new TableOrganization { OrganizationName = "Forms customer", IsClient = true, IsContractor = false };
                    var co = new TableOrganization { OrganizationName = "Forms contractor", IsClient = false, IsContractor = true };
                    db.TableOrganizations.InsertAllOnSubmit(new[] { cu, co });
                    db.SubmitChanges();
                    // The relation is inserted after the first SubmitChanges because it needs the
                    // organizations' generated ids.
                    db.TableOrganizationRelations.InsertOnSubmit(new TableOrganizationRelation { CustomerId = cu.OrganizationId, ContractorId = co.OrganizationId });
                    db.SubmitChanges();
                    customerId = cu.OrganizationId; contractorId = co.OrganizationId;
                }
            context.Session["OrganizationId"] = customerId;
            context.Session["UserId"] = 1;
            context.Session["IsClient"] = true;
            // The en-GB culture makes day-first strings such as 20/03/2027 parse as 20 March.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            return context;
        }

        /// <summary>
        /// Orders default to the shared customer. A planned date of 10 March 2027 and project T are
        /// the values the bulk update test filters on.
        /// </summary>
        static int NewOrder(decimal quantity, string number, int? customer = null)
        {
            using (var db = new lqCyberioDataContext())
            {
                var wo = new TableWorkOrder { CustomerId = customer ?? customerId, ContractorId = contractorId, CustomerWorkOrderNumber = number, Quantity = quantity,
                    PlannedDelivaryDate = new DateTime(2027, 3, 10), RequestedDelivaryDate = new DateTime(2027, 3, 1), Project = "T" };
                db.TableWorkOrders.InsertOnSubmit(wo);
                db.SubmitChanges();
                return wo.WorkOrderId;
            }
        }

        static TableWorkOrder Order(int id)
        {
            using (var db = new lqCyberioDataContext())
                return db.TableWorkOrders.Single(w => w.WorkOrderId == id);
        }

        static void Set(object page, string field, object value)
        {
            // BaseType is used because the test subclasses declare nothing, so the page's fields
            // sit on the class one level up.
            page.GetType().BaseType.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(page, value);
        }

        static object Call(object page, string method, params object[] args)
        {
            // Like Set, this looks the member up on the direct base class, so it works only for
            // one-level test subclasses.
            return page.GetType().BaseType.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(page, args);
        }

        // The event arguments as the FormView makes them, with their dictionaries (Mono's public constructors leave them null).
        static T New<T>(params object[] args)
        {
            // NonPublic selects the internal constructors that take the dictionaries, so e.Values,
            // NewValues and OldValues exist.
            return (T)Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.NonPublic, null, args, null);
        }

        /// <summary>
        /// The FormView holds the controls, so handlers that look them up in the form find them by
        /// ID.
        /// </summary>
        static FormView Form(params Control[] controls)
        {
            var form = new FormView();
            foreach (var c in controls) form.Controls.Add(c);
            return form;
        }

        /// <summary>
        /// Empty subclasses give each page a concrete type whose BaseType is the page class the
        /// helpers reflect on.
        /// </summary>
        class ClientAdd : LANVOVEX.IXVALIN.Clients.ClientaddWoFrm { }
        class ContractorAdd : LANVOVEX.IXVALIN.Contractors.ContractoraddWoFrm { }

        /// <summary>
        /// Every optional field is an empty string; only the number, quantity, planned date and
        /// project carry values.
        /// </summary>
        static FormViewInsertEventArgs Values(string quantity, string number)
        {
            var e = New<FormViewInsertEventArgs>(null, new OrderedDictionary());
            foreach (var key in new[] { "CustomerPriority", "TextFieldA", "TextFieldB", "TextFieldC", "DateFieldA", "DateFieldB", "ContractorWorkOrderNumber", "SendDate",
                "RequestedDelivaryDate", "ActualDelivaryDate", "CustomerCatalougeCode", "ContractorCatalougeCode", "ProductDescription", "Remarks", "OrderNumber",
                "originalActualDeliveryDate", "disqualifyDate" })
                e.Values[key] = "";
            e.Values["CustomerWorkOrderNumber"] = number;
            e.Values["Quantity"] = quantity;
            // Day first, so under en-GB this is 20 March 2027, as asserted after the insert.
            e.Values["PlannedDelivaryDate"] = "20/03/2027";
            e.Values["Project"] = "P";
            return e;
        }

        [Fact]
        public void ACustomerAddsAWorkOrderForTheChosenContractor()
        {
            SignedIn();
            var page = WebContext.Processed(new ClientAdd());
            var ddl = new DropDownList { ID = "ContractorIdDdl" };
            ddl.Items.Add(new ListItem("c", contractorId.ToString()));
            // The contractor comes from this list's selected value, its only item, and the
            // assertion on ContractorId checks that.
            Set(page, "workOrderFrm", Form(ddl));
            Set(page, "ErrMsg", new Label()); Set(page, "SuccessMsg", new Label());
            string number = "ADD-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var e = Values("12", number);
            Call(page, "workOrderFrm_ItemInserting", page, e);

            // The form's own insert is cancelled, yet the row exists below, so the handler saved
            // the order itself.
            Assert.True(e.Cancel);
            var wo = Order(OrderIdByNumber(number));
            Assert.Equal(customerId, wo.CustomerId);
            Assert.Equal(contractorId, wo.ContractorId);
            Assert.Equal(12m, wo.Quantity);
            Assert.Equal(new DateTime(2027, 3, 20), wo.PlannedDelivaryDate);
            // With no distributions yet, the open quantity equals the whole 12.
            Assert.Equal(12m, clsWorkOrder.GetOpenQuantity(wo.WorkOrderId));
        }

        static int OrderIdByNumber(string number)
        {
            using (var db = new lqCyberioDataContext())
                return db.TableWorkOrders.Single(w => w.CustomerWorkOrderNumber == number).WorkOrderId;
        }

        [Fact]
        public void AContractorsOrderWithABadQuantityShowsTheErrorAndLogsIt()
        {
            SignedIn();
            var page = WebContext.Processed(new ContractorAdd());
            var ddl = new DropDownList { ID = "CustomerIdDdl" };
            ddl.Items.Add(new ListItem("c", customerId.ToString()));
            Set(page, "workOrderFrm", Form(ddl));
            var err = new Label();
            Set(page, "ErrMsg", err); Set(page, "SuccessMsg", new Label());
            string number = "BAD-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // "ten" does not parse as a quantity, so the insert fails.
            Call(page, "workOrderFrm_ItemInserting", page, Values("ten", number));

            Assert.True(err.Visible);
            // The label shows the translated term, and the log row asserted below starts with the
            // same text.
            Assert.Equal(Dictionary.Translate("clientAddWo.UnableToAddWoFrm"), err.Text);
            using (var db = new lqCyberioDataContext())
            {
                // The failed insert leaves no order behind.
                Assert.False(db.TableWorkOrders.Any(w => w.CustomerWorkOrderNumber == number));
                Assert.True(db.logTbls.Any(l => l.isError == true && l.Message.StartsWith(err.Text)));
            }
        }

        class ClientEdit : LANVOVEX.IXVALIN.Clients.ClienteditWoForm { }

        [Fact]
        public void SendingLessThanTheQuantityMakesADistributionAndLeavesTheRestOpen()
        {
            SignedIn();
            int id = NewOrder(10, "EDIT-1");
            var page = WebContext.Processed(new ClientEdit());
            // Sending 4 of the order's 10 units.
            Set(page, "FormView1", Form(new TextBox { ID = "quantSentTxt", Text = "4" }));
            var e = New<FormViewUpdateEventArgs>(null, new OrderedDictionary(), new OrderedDictionary(), new OrderedDictionary());
            e.NewValues["WorkOrderId"] = id.ToString(); e.NewValues["Quantity"] = "10";
            e.NewValues["PlannedDelivaryDate"] = "30/03/2027"; e.NewValues["ActualDelivaryDate"] = "11/03/2027"; e.NewValues["Remarks"] = "";
            e.OldValues["PlannedDelivaryDate"] = "10/03/2027"; e.OldValues["ActualDelivaryDate"] = "";
            Call(page, "FormView1_ItemUpdating", page, e);

            // Worked case: 10 − 4 leaves 6 on the original. Its planned date reverts to the old
            // 10/03/2027, and its actual date and remarks are cleared.
            Assert.Equal(6m, e.NewValues["Quantity"]);
            Assert.Equal("10/03/2027", e.NewValues["PlannedDelivaryDate"]);
            Assert.Null(e.NewValues["ActualDelivaryDate"]);
            Assert.Null(e.NewValues["Remarks"]);
            using (var db = new lqCyberioDataContext())
            {
                var dist = db.TableWorkOrders.Single(w => w.originalWoForDist == id);
                // The 4 sent units go to a new row linked through originalWoForDist, carrying the
                // submitted actual date of 11 March.
                Assert.Equal(4m, dist.Quantity);
                Assert.Equal(new DateTime(2027, 3, 11), dist.ActualDelivaryDate);
                // The original is changed after the update so the Updated handler can be seen
                // copying it onto the distribution.
                db.TableWorkOrders.Single(w => w.WorkOrderId == id).Remarks = "after update";
                db.SubmitChanges();
            }
            // This page's field is spelled successMsg, unlike the add forms' SuccessMsg.
            Set(page, "successMsg", new Label { Visible = false });
            // Null event arguments show the handler does not read them.
            Call(page, "LinqDataSource1_Updated", page, null);
            Assert.Equal("after update", Order(DistOf(id)).Remarks);
        }

        [Fact]
        public void BackFromAnEditFormOpenedWithoutAReferringPageGoesHome()
        {
            var context = SignedIn();
            var page = WebContext.Processed(new ClientEdit());
            // With no referring page, Back redirects to the default page.
            Call(page, "goBackBtn_Click", page, EventArgs.Empty);
            Assert.EndsWith("/IXVALIN/default.aspx", context.Response.RedirectLocation);
        }

        /// <summary>
        /// Single throws unless the order has exactly one distribution.
        /// </summary>
        static int DistOf(int id)
        {
            using (var db = new lqCyberioDataContext())
                return db.TableWorkOrders.Single(w => w.originalWoForDist == id).WorkOrderId;
        }

        class Bulk : LANVOVEX.IXVALIN.BulkUpdate2 { }

        [Fact]
        public void BulkUpdateFindsThePopulationAndShiftsItsPlannedDates()
        {
            SignedIn();
            int id = NewOrder(3, "BULK-1");
            var page = WebContext.Processed(new Bulk());
            // The list's value names the date column to filter on. With both dates set to 10
            // March, project T and the contractor, the filter matches NewOrder's values.
            Set(page, "DateTypeDDL", new DropDownList { Items = { new ListItem("p", "PlannedDelivaryDate") } });
            Set(page, "txtFromDate", new LANVOVEX.UserControls.CYBERIOReadOnlyTxtBox { Text = "10/03/2027" });
            Set(page, "txtToDate", new LANVOVEX.UserControls.CYBERIOReadOnlyTxtBox { Text = "10/03/2027" });
            Set(page, "ProjectTextBox", new TextBox { Text = "T" });
            Set(page, "ddlOrgs", new DropDownList { Items = { new ListItem("c", contractorId.ToString()) } });
            Set(page, "ResultsPanel", new Panel()); Set(page, "ErrorLabel", new Label());
            // SetPopulation fills this source's parameters, and Select below runs the stored
            // procedure through it.
            var source = new SqlDataSource { ProviderName = "LANVOVEX.SqlClient", SelectCommand = "BulkUpdate_Population", SelectCommandType = SqlDataSourceCommandType.StoredProcedure,
                ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString };
            Set(page, "RecordsDataSource", source); Set(page, "PopulationGrid", new GridView());
            Call(page, "SetPopulation", page, EventArgs.Empty);

            // Select returns a DataView, the source's default DataSet mode, so rows can be read by
            // column name.
            var rows = ((System.Data.DataView)source.Select(DataSourceSelectArguments.Empty)).Cast<System.Data.DataRowView>().ToList();
            Assert.Contains(rows, r => (int)r["WorkOrderId"] == id && (string)r["PartnerName"] == "Forms contractor");
            // Every returned row falls on 10 March because the date range covers only that day.
            Assert.All(rows, r => Assert.Equal(new DateTime(2027, 3, 10), r["PlannedDelivaryDate"]));

            // Shifting the order by 3 days moves its planned date from 10 to 13 March; the earlier
            // date is kept in OriginalPlannedDeliveryDate.
            Call(page, "SetDate", id.ToString(), "BulkUpdate_PlannedDeliveryDate", "3");
            // An empty error label means the shift succeeded.
            Assert.Equal("", ((Label)page.GetType().BaseType.GetField("ErrorLabel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).Text);
            Assert.Equal(new DateTime(2027, 3, 13), Order(id).PlannedDelivaryDate);
            Assert.Equal(new DateTime(2027, 3, 10), Order(id).OriginalPlannedDeliveryDate);
        }

        class Attachments : LANVOVEX.IXVALIN.AttachmentManager { }

        [Fact]
        public void AttachmentsOpenForTheOrdersOwnOrganizationAndAreDeletedFromItsFolder()
        {
            int id = NewOrder(1, "ATT-1");
            SignedIn("woId=" + id);
            var page = WebContext.Processed(new Attachments());
            // validateUser reads woId from the query, checks it against the session's organization
            // and sets _userValid, woId and currPath.
            Call(page, "validateUser");
            Assert.True(page._userValid);
            Assert.Equal(id, page.woId);
            // The folder and file are created so the delete command has something to remove.
            Directory.CreateDirectory(page.currPath);
            File.WriteAllText(Path.Combine(page.currPath, "note.txt"), "x");
            Set(page, "filesGridView", new GridView());
            // The fileDelete command carries the file name as its argument.
            Call(page, "filesGridView_RowCommand", page, new GridViewCommandEventArgs(page, new CommandEventArgs("fileDelete", "note.txt")));
            Assert.False(File.Exists(Path.Combine(page.currPath, "note.txt")));
        }

        [Fact]
        public void AnotherOrganizationsOrderIsRefusedEvenAfterAnOwnOrderWasOpened()
        {
            int own = NewOrder(1, "ATT-2");
            var context = SignedIn("woId=" + own);
            Call(WebContext.Processed(new Attachments()), "validateUser");
            // This order's customer is the contractor organization, so it belongs to another
            // organization than the session's.
            int foreign = NewOrder(1, "ATT-3", contractorId);
            WebContext.Start("http://127.0.0.1:8080/IXVALIN/AttachmentManager.aspx", "woId=" + foreign);
            // Start gives an empty session, so the signed-in user's values are copied into it.
            foreach (string key in context.Session.Keys) HttpContext.Current.Session[key] = context.Session[key];
            var page = WebContext.Processed(new Attachments());
            Call(page, "validateUser");
            Assert.False(page._userValid);
            // The earlier valid check does not carry over: the foreign order is refused and woId
            // falls back to −1.
            Assert.Equal(-1, page.woId);
        }

        class Disqualified : LANVOVEX.IXVALIN.DisqualifiedMaterial { }

        [Fact]
        public void UndoingADisqualificationMakesTheSplitRowLiveAgain()
        {
            SignedIn();
            int id = NewOrder(8, "DQ-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            // Splits 2 of the 8 units into a disqualified row.
            int split = clsWorkOrder.SplitWorkOrderWithDisqalify(id, 2);
            Assert.NotNull(Order(split).disqualifyDate);
            var page = WebContext.Processed(new Disqualified());
            Set(page, "DisqualifiedMaterialGridView", new GridView());
            // The undo command carries the split row's id as its argument.
            Call(page, "CancelDisqualify", page, new GridViewCommandEventArgs(page, new CommandEventArgs("undo", split)));

            var row = Order(split);
            Assert.Null(row.disqualifyDate);
            Assert.Null(row.ActualDelivaryDate);
            Assert.Equal(2m, row.Quantity);
            // UpdateBy is the session's UserId of 1, and the split keeps its 2 units.
            Assert.Equal(1, row.UpdateBy);
        }

        /// <summary>
        /// Assigning the page's fields in the constructor lets SubmitChanges find the date, the
        /// comment, the change code and the error label. Error exposes the label to the test.
        /// </summary>
        class AlertChange : LANVOVEX.IXVALIN.AlertChangeWorkOrder
        {
            /// <summary>
            /// The IDs are the ones SubmitChanges looks up inside InfoFormView.
            /// </summary>
            public TextBox Date = new TextBox { ID = "PlannedDelivaryDate" }, Comment = new TextBox { ID = "TextFieldBBox" };
            public AlertChange(string code)
            {
                InfoFormView = Form(Date, Comment);
                alertChangeIdHF = new HiddenField { Value = code };
                ErrorLabel = new Label();
            }
            public Label Error { get { return ErrorLabel; } }
        }

        [Fact]
        public void AnAlertLinkSetsTheNewPlannedDateAndAnUnknownCodeShowsTheError()
        {
            var context = SignedIn();
            int id = NewOrder(5, "ALERT-1");
            string code = Guid.NewGuid().ToString("N");
            using (var db = new lqCyberioDataContext())
                db.ExecuteCommand("INSERT INTO AlertChangeCodes (ChangeId, WorkOrderId, DateCreated) VALUES ({0}, {1}, GETDATE())", code, id);
            var page = WebContext.Processed(new AlertChange(code));
            page.Date.Text = "01/04/2027"; page.Comment.Text = "later";
            // This is the page's SubmitChanges handler, not the data context's.
            Call(page, "SubmitChanges", page, EventArgs.Empty);
            Assert.Equal(new DateTime(2027, 4, 1), Order(id).PlannedDelivaryDate);
            Assert.Equal("later", Order(id).TextFieldB);
            Assert.EndsWith("/IXVALIN/default.aspx", context.Response.RedirectLocation);

            // A fresh SignedIn context gives the second case its own response and session.
            SignedIn();
            var wrong = WebContext.Processed(new AlertChange("no-such-code"));
            wrong.Date.Text = "01/04/2027";
            Call(wrong, "SubmitChanges", wrong, EventArgs.Empty);
            // A code with no row in AlertChangeCodes shows this error instead of saving.
            Assert.Equal("Unknown change code", wrong.Error.Text);
        }
    }
}
