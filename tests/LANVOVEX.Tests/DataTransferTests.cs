/*
 * Checks the data-transfer layer against a live database: most tests first call StartAsClient,
 * which signs in a new client user under unique names, then drive CSV and XML parsing, work-order
 * import, templates, date parsing and download filtering, and read the stored rows back through
 * new data contexts. Import chains File_Parser.ParseCsv into
 * clsWorkOrder.InsertWoFromDictionaryFile row by row, so the template built from Fields decides
 * which CSV column feeds which work-order field. The session values StartAsClient sets must be in
 * place before the business calls of those tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANVOVEX.Bll;
using LANVOVEX.Dal;
using Xunit;

namespace LANVOVEX.Tests
{
    public class DataTransferTests
    {
        // A client and a contractor related under their own codes, and a signed-in user of the client.
        static string StartAsClient(out int client, out int contractor)
        {
            // WebContext.Start gives the test a request context whose Session carries the sign-in
            // set below.
            var context = WebContext.Start();
            // Eight hex characters of a new GUID make the organization names, user name and
            // relation codes unique, so tests sharing one database never match each other's rows.
            string code = Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var db = new lqCyberioDataContext())
            {
                var cu = new TableOrganization { OrganizationName = "Client " + code, IsClient = true, IsContractor = false };
                var co = new TableOrganization { OrganizationName = "Contractor " + code, IsClient = false, IsContractor = true };
                db.TableOrganizations.InsertAllOnSubmit(new[] { cu, co });
                // This first SubmitChanges is needed before the relation and the user are built,
                // because only then do cu and co hold their generated OrganizationIds.
                db.SubmitChanges();
                // The contractor code "CO"+code is the value the CSV ContractorCode column must
                // carry; DefaultTimeDurationDays 9 is the lead time the requested-date test relies
                // on.
                db.TableOrganizationRelations.InsertOnSubmit(new TableOrganizationRelation { CustomerId = cu.OrganizationId, ContractorId = co.OrganizationId, CustomerCode = "CU" + code, ContarctorCode = "CO" + code, DefaultTimeDurationDays = 9 });
                var user = new TableUser { UserName = "u" + code, FullName = "User " + code, OrganiztionId = cu.OrganizationId, RollId = 10 };
                db.TableUsers.InsertOnSubmit(user);
                db.SubmitChanges();
                client = cu.OrganizationId;
                contractor = co.OrganizationId;
                // UserId is read only after the second SubmitChanges has assigned it.
                context.Session["UserId"] = user.UserId;
            }
            context.Session["OrganizationId"] = client;
            SessParam.IsClient = true;
            return code;
        }

        // Lookup_CsvFields ids: 1 ContractorCode, 8 CustomerWorkOrderNumber (key), 13 ProductDescription, 14 Quantity, 10 SendDate, 19 DateFieldA.
        static List<TableCsvTemplateForUser> Fields()
        {
            // Field ids in CSV column order; the index i becomes CsvTemplate_FieldOrder, so column
            // 0 feeds id 1, column 1 feeds id 8, and so on.
            int[] ids = { 1, 8, 13, 14, 10, 19 };
            // Only id 8 is flagged IsKey, the field an existing order is matched on.
            return ids.Select((id, i) => new TableCsvTemplateForUser { CsvTemplate_FieldId = id, CsvTemplate_FieldOrder = i, IsKey = id == 8 }).ToList();
        }

        static woStatus[] Import(string csv, int templateId)
        {
            // Each parsed row dictionary is inserted on its own with CustomerWorkOrderNumber as
            // the key list, and the statuses come back in file order.
            return File_Parser.ParseCsv(csv, templateId, true)
                .Select(row => clsWorkOrder.InsertWoFromDictionaryFile(row, true, new List<string> { "CustomerWorkOrderNumber" })).ToArray();
        }

        [Fact]
        public void ImportInsertsNewOrdersThenUpdatesByKeyAndSplitsOffALoweredQuantity()
        {
            int client, contractor;
            string code = StartAsClient(out client, out contractor);
            int templateId = clsCsvTemplate.AddTemplate("Import " + code, Fields());
            // The header says Number and Description, not the field names; the template's column
            // order is what maps them.
            string csv = "ContractorCode,Number,Description,Quantity,SendDate,DateFieldA\r\n"
                + "CO" + code + ",WO-1,\"Bolts, M8\",100,01/12/2026,05/12/2026\r\n"
                + "CO" + code + ",WO-2,ברגים,50,02/12/2026,\r\n";

            Assert.Equal(new[] { woStatus.inserted, woStatus.inserted }, Import(csv, templateId));
            // Re-importing the same numbers updates both orders by key, with WO-2's quantity
            // lowered from 50 to 20.
            Assert.Equal(new[] { woStatus.updated, woStatus.updated }, Import(csv.Replace(",50,", ",20,"), templateId));

            using (var db = new lqCyberioDataContext())
            {
                // Ordering by WorkOrderId puts the row created during the second import last.
                var orders = db.TableWorkOrders.Where(w => w.CustomerId == client && w.ContractorId == contractor).OrderBy(w => w.WorkOrderId).ToList();
                // Three rows: WO-1, WO-2 and the part split off WO-2.
                Assert.Equal(3, orders.Count);
                Assert.Equal(new DateTime(2026, 12, 5), orders[0].DateFieldA);
                Assert.Equal(100m, orders[0].Quantity);
                Assert.Equal("ברגים", orders[1].ProductDescription);
                Assert.Equal(20m, orders[1].Quantity);
                // The lowered quantity is split off rather than dropped: 50 - 20 = 30 goes to a
                // new row whose originalWoForDist points back at WO-2.
                Assert.Equal(orders[1].WorkOrderId, orders[2].originalWoForDist);
                Assert.Equal(30m, orders[2].Quantity);
            }
        }

        [Fact]
        public void TheClientsOwnContractorCodeIsFoundWhereAnotherClientUsesItAndARaisedQuantityRaisesTheOriginal()
        {
            int client, contractor;
            string code = StartAsClient(out client, out contractor);
            using (var db = new lqCyberioDataContext()) // an older relation of two other organizations under the same contractor code
            {
                var others = new[] { "Other client ", "Other contractor " }.Select(n => new TableOrganization { OrganizationName = n + code }).ToArray();
                db.TableOrganizations.InsertAllOnSubmit(others);
                db.SubmitChanges();
                // The relation StartAsClient made is handed to two other organizations, so the
                // older relation now carries "CO"+code for another pair, and the client gets a new
                // relation with the same contractor code and no customer code.
                var older = db.TableOrganizationRelations.Single(r => r.CustomerId == client);
                older.CustomerId = others[0].OrganizationId;
                older.ContractorId = others[1].OrganizationId;
                db.SubmitChanges();
                db.TableOrganizationRelations.InsertOnSubmit(new TableOrganizationRelation { CustomerId = client, ContractorId = contractor, ContarctorCode = "CO" + code, DefaultTimeDurationDays = 9 });
                db.SubmitChanges();
            }
            int templateId = clsCsvTemplate.AddTemplate("Raise " + code, Fields());
            string csv = "ContractorCode,Number,Description,Quantity,SendDate,DateFieldA\r\n" + "CO" + code + ",WO-1,Nuts,100,01/12/2026,\r\n";

            Assert.Equal(new[] { woStatus.inserted }, Import(csv, templateId));
            // Raising 100 to 120 is an update of the same order.
            Assert.Equal(new[] { woStatus.updated }, Import(csv.Replace(",100,", ",120,"), templateId));

            using (var db = new lqCyberioDataContext())
            {
                var order = db.TableWorkOrders.Single(w => w.CustomerId == client);
                // The code resolves to the client's own contractor, not to the older pair that
                // shares it.
                Assert.Equal(contractor, order.ContractorId);
                Assert.Equal(120m, order.Quantity);
                // A raised quantity raises originalQuantity with it, where a lowered one split off
                // a new row in the test above.
                Assert.Equal(120m, order.originalQuantity);
            }
        }

        [Fact]
        public void TheRequestedDateCountsTheWeekendFromTheSendDate()
        {
            int client, contractor;
            string code = StartAsClient(out client, out contractor);
            int templateId = clsCsvTemplate.AddTemplate("Lead " + code, Fields());
            // relation of 9 days per 9 units: 3 units are 3 days; 6 December 2026 is a Sunday, 7 December a Monday
            string csv = "ContractorCode,Number,Description,Quantity,SendDate,DateFieldA\r\n"
                + "CO" + code + ",SUN,Nuts,3,06/12/2026,\r\n" + "CO" + code + ",MON,Nuts,3,07/12/2026,\r\n";

            Import(csv, templateId);

            using (var db = new lqCyberioDataContext())
            {
                // Requested dates keyed by order number, so the two rows can be checked by name.
                var requested = db.TableWorkOrders.Where(w => w.CustomerId == client).ToDictionary(w => w.CustomerWorkOrderNumber, w => w.RequestedDelivaryDate);
                // Both expect Thursday 10 December: from Monday the 7th, 3 days reach the 10th,
                // and the Sunday send date lands on the same day rather than on the 9th.
                Assert.Equal(new DateTime(2026, 12, 10), requested["SUN"]);
                Assert.Equal(new DateTime(2026, 12, 10), requested["MON"]);
            }
        }

        [Fact]
        public void FilesParsedAtOnceOnSeveralThreadsKeepTheirOwnRows()
        {
            // Document n holds 2000 orders numbered "n-i" with quantity i, so a row from another
            // file, or out of order, breaks the comparison below.
            Func<int, string> xml = n => "<workorders>" + string.Concat(Enumerable.Range(0, 2000).Select(i => "<wo><CustomerWorkOrderNumber>" + n + "-" + i + "</CustomerWorkOrderNumber><Quantity>" + i + "</Quantity></wo>")) + "</workorders>";
            // Four documents parsed at the same time on four threads.
            var rows = Enumerable.Range(0, 4).AsParallel().WithDegreeOfParallelism(4)
                .Select(n => new { n, rows = File_Parser.ParseXml(new System.IO.StreamReader(new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml(n))))) }).ToList();

            // Every file must come back complete, in its own order, with only its own numbers.
            foreach (var file in rows)
                Assert.Equal(Enumerable.Range(0, 2000).Select(i => file.n + "-" + i + "/" + i),
                    file.rows.Select(r => r["CustomerWorkOrderNumber"] + "/" + r["Quantity"]));
        }

        [Fact]
        public void DatesWithAnAfternoonHourParseAndTextThatIsNoDateThrows()
        {
            int client, contractor;
            // Signed in only for the request context the date parsers run in.
            StartAsClient(out client, out contractor);

            // Both parsers read day/month/year with a 24-hour time, so 14:30 stays in the
            // afternoon.
            Assert.Equal(new DateTime(2026, 12, 7, 14, 30, 0), Utils.ParseDate("07/12/2026 14:30:00"));
            Assert.Equal(new DateTime(2026, 12, 7, 14, 30, 0), Utils.dateParseString("07/12/2026 14:30:00"));
            // Text that is no date throws a plain Exception with this exact message.
            Assert.Equal("unable to Parse Date", Assert.Throws<Exception>(() => Utils.dateParseString("next week")).Message);
        }

        [Fact]
        public void AnOrganizationWithoutUploadsHasNoLastUpload()
        {
            int client, contractor;
            StartAsClient(out client, out contractor);

            // A new organization has no upload rows, and the result is an empty string rather than
            // null.
            Assert.Equal("", UploadLog.getLastUpload(client));
        }

        [Fact]
        public void ARowWithoutARelatedContractorCodeFails()
        {
            int client, contractor;
            string code = StartAsClient(out client, out contractor);
            // "none"+code matches no relation of the signed-in client.
            var row = new Dictionary<string, object> { { "ContractorCode", "none" + code }, { "Quantity", "5" } };

            var e = Assert.Throws<Exception>(() => clsWorkOrder.InsertWoFromDictionaryFile(row, true, new List<string>()));
            // StartsWith, so any detail after the fixed text does not matter.
            Assert.StartsWith("Customer\\Contractor Relation Does Not Exist!", e.Message);
        }

        [Fact]
        public void ATemplateSavedUnderANameIsTheUsersLayoutUntilItIsDeleted()
        {
            int client, contractor;
            string code = StartAsClient(out client, out contractor);
            int templateId = clsCsvTemplate.AddTemplate("Mine " + code, Fields());

            // The user is new, so the one template saved above is the whole list; the user id is
            // passed as a string.
            Assert.Equal(new[] { "Mine " + code }, clsCsvTemplate.getTemplatesForUser(Utils.currUserId.ToString()).Select(t => t.templateName));
            // csvPaths gives the field names of the ids in Fields, in their column order.
            Assert.Equal(new[] { "ContractorCode", "CustomerWorkOrderNumber", "ProductDescription", "Quantity", "SendDate", "DateFieldA" }, Utils.csvPaths);

            // Deleting removes the template and its field rows, as the two checks after it show.
            clsCsvTemplate.DeleteTemplate(templateId);
            Assert.Empty(clsCsvTemplate.getTemplatesForUser(Utils.currUserId.ToString()));
            Assert.Empty(clsCsvTemplate.GetTemplateFields(templateId));
        }

        [Fact]
        public void AClientsTemplateNeedsTheContractorCodeAndNotTheCustomerCode()
        {
            int client, contractor;
            StartAsClient(out client, out contractor);
            // Builds field lists from ids alone, with no order or key.
            Func<int[], List<TableCsvTemplateForUser>> fields = ids => ids.Select(id => new TableCsvTemplateForUser { CsvTemplate_FieldId = id }).ToList();

            // Ids 1 and 14, ContractorCode and Quantity, pass for a client.
            clsCsvTemplate.validateCsvFieldsList(fields(new[] { 1, 14 }));
            // With id 5 in place of 1, ContractorCode is missing and validation throws.
            var e = Assert.Throws<Exception>(() => clsCsvTemplate.validateCsvFieldsList(fields(new[] { 5, 14 })));
            Assert.Equal("Template Does not contain required field:ContractorCode", e.Message);
        }

        [Fact]
        public void DownloadFilterKeepsThePairsOriginalOrdersSentBetweenTheDates()
        {
            int client, contractor;
            StartAsClient(out client, out contractor);
            using (var db = new lqCyberioDataContext())
            {
                // Orders of the pair dated by day of December 2026; dist sets originalWoForDist to
                // mark a distribution row.
                Func<int, string, int?, TableWorkOrder> wo = (day, number, dist) => new TableWorkOrder { CustomerId = client, ContractorId = contractor, CustomerWorkOrderNumber = number, SendDate = new DateTime(2026, 12, day), originalWoForDist = dist, Project = "" };
                // "early" (1st) and "late" (10th) fall outside 2 to 9 December, and "dist" (6th)
                // is inside the dates but is a distribution.
                db.TableWorkOrders.InsertAllOnSubmit(new[] { wo(1, "early", null), wo(5, "inside", null), wo(6, "dist", 1), wo(10, "late", null) });
                db.SubmitChanges();
            }
            // Raw SQL condition text, with dates written through FormatDateToSql.
            string where = " CustomerId = " + client + " AND ContractorId = " + contractor + " "
                + " AND SendDate >= " + Utils.FormatDateToSql(new DateTime(2026, 12, 2)) + " AND SendDate <= " + Utils.FormatDateToSql(new DateTime(2026, 12, 9)) + " ";

            // Only "inside" is returned: the dated bounds drop early and late, and the
            // distribution is left out even though its date fits.
            Assert.Equal(new[] { "inside" }, clsWorkOrder.getDataFromWhere(where, "").Select(w => w.CustomerWorkOrderNumber));
            using (var db = new lqCyberioDataContext())
            {
                db.TableWorkOrders.Single(w => w.CustomerId == client && w.CustomerWorkOrderNumber == "inside").ProductDescription = "Sandpaper";
                db.SubmitChanges();
            }
            // An extra text condition is appended to the same clause and still finds the edited
            // order.
            Assert.Equal(new[] { "inside" }, clsWorkOrder.getDataFromWhere(where + " AND ProductDescription = 'Sandpaper' ", "").Select(w => w.CustomerWorkOrderNumber));
        }

        [Fact]
        public void SplitCsvKeepsCommasAndDoubledQuotesOfQuotedFields()
        {
            // Quoted fields keep their commas, doubled quotes become one quote, and the empty
            // field between two commas stays as "".
            Assert.Equal(new[] { "CP1", "Bolts, M8", "Washers \"flat\"", "", "30" },
                File_Parser.SplitCSV("CP1,\"Bolts, M8\",\"Washers \"\"flat\"\"\",,30", ",", "\""));
        }

        [Fact]
        public void ADownloadedTextWithAQuoteReadsBackAsOneField()
        {
            WebContext.Start();
            // The download page is built directly once WebContext.Start has made a request
            // context.
            var page = new LANVOVEX.IXVALIN.WoDownload();
            // Text with a quote and a comma, formatted for CSV and followed by another column,
            // must read back as exactly one field.
            Assert.Equal(new[] { "12\" pipe, steel", "5" }, File_Parser.SplitCSV(page.formatStringToCsv("12\" pipe, steel") + ",5", ",", "\""));
        }
    }
}
