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
            var context = WebContext.Start();
            string code = Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var db = new lqCyberioDataContext())
            {
                var cu = new TableOrganization { OrganizationName = "Client " + code, IsClient = true, IsContractor = false };
                var co = new TableOrganization { OrganizationName = "Contractor " + code, IsClient = false, IsContractor = true };
                db.TableOrganizations.InsertAllOnSubmit(new[] { cu, co });
                db.SubmitChanges();
                db.TableOrganizationRelations.InsertOnSubmit(new TableOrganizationRelation { CustomerId = cu.OrganizationId, ContractorId = co.OrganizationId, CustomerCode = "CU" + code, ContarctorCode = "CO" + code, DefaultTimeDurationDays = 9 });
                var user = new TableUser { UserName = "u" + code, FullName = "User " + code, OrganiztionId = cu.OrganizationId, RollId = 10 };
                db.TableUsers.InsertOnSubmit(user);
                db.SubmitChanges();
                client = cu.OrganizationId;
                contractor = co.OrganizationId;
                context.Session["UserId"] = user.UserId;
            }
            context.Session["OrganizationId"] = client;
            SessParam.IsClient = true;
            return code;
        }

        // Lookup_CsvFields ids: 1 ContractorCode, 8 CustomerWorkOrderNumber (key), 13 ProductDescription, 14 Quantity, 10 SendDate, 19 DateFieldA.
        static List<TableCsvTemplateForUser> Fields()
        {
            int[] ids = { 1, 8, 13, 14, 10, 19 };
            return ids.Select((id, i) => new TableCsvTemplateForUser { CsvTemplate_FieldId = id, CsvTemplate_FieldOrder = i, IsKey = id == 8 }).ToList();
        }

        static woStatus[] Import(string csv, int templateId)
        {
            return File_Parser.ParseCsv(csv, templateId, true)
                .Select(row => clsWorkOrder.InsertWoFromDictionaryFile(row, true, new List<string> { "CustomerWorkOrderNumber" })).ToArray();
        }

        [Fact]
        public void ImportInsertsNewOrdersThenUpdatesByKeyAndSplitsOffALoweredQuantity()
        {
            int client, contractor;
            string code = StartAsClient(out client, out contractor);
            int templateId = clsCsvTemplate.AddTemplate("Import " + code, Fields());
            string csv = "ContractorCode,Number,Description,Quantity,SendDate,DateFieldA\r\n"
                + "CO" + code + ",WO-1,\"Bolts, M8\",100,01/12/2026,05/12/2026\r\n"
                + "CO" + code + ",WO-2,ברגים,50,02/12/2026,\r\n";

            Assert.Equal(new[] { woStatus.inserted, woStatus.inserted }, Import(csv, templateId));
            Assert.Equal(new[] { woStatus.updated, woStatus.updated }, Import(csv.Replace(",50,", ",20,"), templateId));

            using (var db = new lqCyberioDataContext())
            {
                var orders = db.TableWorkOrders.Where(w => w.CustomerId == client && w.ContractorId == contractor).OrderBy(w => w.WorkOrderId).ToList();
                Assert.Equal(3, orders.Count);
                Assert.Equal(new DateTime(2026, 12, 5), orders[0].DateFieldA);
                Assert.Equal(100m, orders[0].Quantity);
                Assert.Equal("ברגים", orders[1].ProductDescription);
                Assert.Equal(20m, orders[1].Quantity);
                Assert.Equal(orders[1].WorkOrderId, orders[2].originalWoForDist);
                Assert.Equal(30m, orders[2].Quantity);
            }
        }

        [Fact]
        public void ARowWithoutARelatedContractorCodeFails()
        {
            int client, contractor;
            string code = StartAsClient(out client, out contractor);
            var row = new Dictionary<string, object> { { "ContractorCode", "none" + code }, { "Quantity", "5" } };

            var e = Assert.Throws<Exception>(() => clsWorkOrder.InsertWoFromDictionaryFile(row, true, new List<string>()));
            Assert.StartsWith("Customer\\Contractor Relation Does Not Exist!", e.Message);
        }

        [Fact]
        public void ATemplateSavedUnderANameIsTheUsersLayoutUntilItIsDeleted()
        {
            int client, contractor;
            string code = StartAsClient(out client, out contractor);
            int templateId = clsCsvTemplate.AddTemplate("Mine " + code, Fields());

            Assert.Equal(new[] { "Mine " + code }, clsCsvTemplate.getTemplatesForUser(Utils.currUserId.ToString()).Select(t => t.templateName));
            Assert.Equal(new[] { "ContractorCode", "CustomerWorkOrderNumber", "ProductDescription", "Quantity", "SendDate", "DateFieldA" }, Utils.csvPaths);

            clsCsvTemplate.DeleteTemplate(templateId);
            Assert.Empty(clsCsvTemplate.getTemplatesForUser(Utils.currUserId.ToString()));
            Assert.Empty(clsCsvTemplate.GetTemplateFields(templateId));
        }

        [Fact]
        public void AClientsTemplateNeedsTheContractorCodeAndNotTheCustomerCode()
        {
            int client, contractor;
            StartAsClient(out client, out contractor);
            Func<int[], List<TableCsvTemplateForUser>> fields = ids => ids.Select(id => new TableCsvTemplateForUser { CsvTemplate_FieldId = id }).ToList();

            clsCsvTemplate.validateCsvFieldsList(fields(new[] { 1, 14 }));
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
                Func<int, string, int?, TableWorkOrder> wo = (day, number, dist) => new TableWorkOrder { CustomerId = client, ContractorId = contractor, CustomerWorkOrderNumber = number, SendDate = new DateTime(2026, 12, day), originalWoForDist = dist, Project = "" };
                db.TableWorkOrders.InsertAllOnSubmit(new[] { wo(1, "early", null), wo(5, "inside", null), wo(6, "dist", 1), wo(10, "late", null) });
                db.SubmitChanges();
            }
            string where = " CustomerId = " + client + " AND ContractorId = " + contractor + " "
                + " AND SendDate >= " + Utils.FormatDateToSql(new DateTime(2026, 12, 2)) + " AND SendDate <= " + Utils.FormatDateToSql(new DateTime(2026, 12, 9)) + " ";

            Assert.Equal(new[] { "inside" }, clsWorkOrder.getDataFromWhere(where, "").Select(w => w.CustomerWorkOrderNumber));
        }

        [Fact]
        public void SplitCsvKeepsCommasAndDoubledQuotesOfQuotedFields()
        {
            Assert.Equal(new[] { "CP1", "Bolts, M8", "Washers \"flat\"", "", "30" },
                File_Parser.SplitCSV("CP1,\"Bolts, M8\",\"Washers \"\"flat\"\"\",,30", ",", "\""));
        }

        [Fact]
        public void ADownloadedTextWithAQuoteReadsBackAsOneField()
        {
            WebContext.Start();
            var page = new LANVOVEX.IXVALIN.WoDownload();
            Assert.Equal(new[] { "12\" pipe, steel", "5" }, File_Parser.SplitCSV(page.formatStringToCsv("12\" pipe, steel") + ",5", ",", "\""));
        }
    }
}
