/*
 * Checks that the three LINQ to SQL contexts can read seeded rows and that work orders round-trip
 * through the Cyberio context. The round trip covers inserts, updates, queries, deletes and the
 * view whose changes go through procedures. It also checks that log entries written concurrently
 * are all stored. Each test adds its own GUID in names, terms or messages so its assertions match
 * only its own rows in the shared database.
 */
using System;
using System.Linq;
using LANVOVEX.Dal;
using LANVOVEX.Dict;
using Xunit;

namespace LANVOVEX.Tests
{
    public class DataContextTests
    {
        [Fact]
        public void LookupsContextReadsTheAdminRole()
        {
            // Expects role 60 to be seeded with the description "Admin".
            using (var db = new lqLookupsDataContext())
                Assert.Equal("Admin", db.LookupRolls.Single(r => r.RollId == 60).RollDescription);
        }

        [Fact]
        public void DictContextReadsBackAnInsertedTerm()
        {
            // The GUID makes the term unique, so Single finds just this row.
            string term = "Test." + Guid.NewGuid().ToString("N");
            using (var db = new lqDictDataContext())
            {
                db.Dicts.InsertOnSubmit(new LANVOVEX.Dict.Dict { DictTerm = term, en = "Hello", InsertDate = DateTime.Now });
                db.SubmitChanges();
            }
            // A new context reads from the database, not from the first context's cache.
            using (var db = new lqDictDataContext())
                Assert.Equal("Hello", db.Dicts.Single(d => d.DictTerm == term).en);
        }

        [Fact]
        public void CyberioContextReadsTheSeededAdminWithItsOrganization()
        {
            using (var db = new lqCyberioDataContext())
            {
                // The join on OrganiztionId expects exactly one seeded user named "admin".
                var admin = (from u in db.TableUsers
                             join o in db.TableOrganizations on u.OrganiztionId equals o.OrganizationId
                             where u.UserName == "admin"
                             select new { u.Password, u.RollId, o.OrganizationName }).Single();
                Assert.Equal("admin", admin.Password);
                Assert.Equal(60, admin.RollId);
                Assert.Equal("LANVOVEX Admin", admin.OrganizationName);
            }
        }

        [Fact]
        public void LinqToSqlRoundTrip()
        {
            string tag = "RT" + Guid.NewGuid().ToString("N").Substring(0, 16);
            var sent = new DateTime(2024, 2, 29, 10, 11, 12, 345);
            int orgId;
            using (var db = new lqCyberioDataContext())
            {
                var org = new TableOrganization { OrganizationName = tag, IsClient = true, DateCreated = DateTime.Now };
                db.TableOrganizations.InsertOnSubmit(org);
                db.SubmitChanges();
                orgId = org.OrganizationId;
                // Quantities come out as 1.5, 3.0 and 4.5, so only order -3 passes the check
                // Quantity > 4 below.
                var orders = Enumerable.Range(1, 3).Select(i => new TableWorkOrder { CustomerId = orgId, CustomerWorkOrderNumber = tag + "-" + i, SendDate = sent.AddDays(i), Quantity = i * 1.5m, Project = "", UpdateDate = DateTime.Now }).ToList();
                db.TableWorkOrders.InsertAllOnSubmit(orders);
                db.SubmitChanges();
                // SubmitChanges filled the identity ids on both the organization and all three
                // orders.
                Assert.True(orgId > 0 && orders.All(o => o.WorkOrderId > 0));
                orders[0].Remarks = "changed"; // the update checks every column, DateTime.Now ones included
                db.SubmitChanges();
            }
            using (var db = new lqCyberioDataContext())
            {
                var mine = db.TableWorkOrders.Where(w => w.CustomerId == orgId);
                Assert.Equal("changed", mine.OrderBy(w => w.WorkOrderId).First().Remarks);
                // Ordered by id, orders two and three come after "changed", assuming ids grow in
                // insert order.
                Assert.Equal(new[] { tag + "-2", tag + "-3" }, mine.OrderBy(w => w.WorkOrderId).Skip(1).Take(2).Select(w => w.CustomerWorkOrderNumber).ToArray());
                var numbers = new[] { tag + "-1", tag + "-3" };
                // numbers.Contains is translated into an IN list in the query.
                Assert.Equal(2, mine.Count(w => numbers.Contains(w.CustomerWorkOrderNumber)));
                Assert.Equal(tag + "-2", mine.Single(w => w.SendDate.Value.Year == 2024 && w.SendDate.Value.Month == 3 && w.SendDate.Value.Day == 2 && w.SendDate.Value.Millisecond == 345).CustomerWorkOrderNumber);
                // The TableOrganization navigation resolves the customer's name, which is the tag.
                Assert.Equal(tag + "/" + tag + "-3", mine.Where(w => w.Quantity > 4).Select(w => w.TableOrganization.OrganizationName + "/" + w.CustomerWorkOrderNumber).Single());

                var view = db.WorkOrdersViews.Single(v => v.CustomerWorkOrderNumber == tag + "-2"); // CUD through [Function] procedures
                view.Remarks = "via procedure";
                db.SubmitChanges();
                // Deleting order -3 leaves two rows for the final check.
                db.TableWorkOrders.DeleteOnSubmit(mine.Single(w => w.CustomerWorkOrderNumber == tag + "-3"));
                db.SubmitChanges();
            }
            using (var db = new lqCyberioDataContext())
            {
                // Order -1 kept its entity update and order -2 the one made through the view.
                Assert.Equal(new[] { "changed", "via procedure" }, db.TableWorkOrders.Where(w => w.CustomerId == orgId).OrderBy(w => w.WorkOrderId).Select(w => w.Remarks).ToArray());
            }
        }

        [Fact]
        public void AnOrderAddedThroughTheViewKeepsItsQuantityAsTheOriginal()
        {
            string number = "VW" + Guid.NewGuid().ToString("N").Substring(0, 16);
            using (var db = new lqCyberioDataContext())
            {
                // Only the number, quantity and update date are given.
                db.WorkOrdersViews.InsertOnSubmit(new WorkOrdersView { CustomerWorkOrderNumber = number, Quantity = 20, UpdateDate = DateTime.Now });
                db.SubmitChanges();
            }
            using (var db = new lqCyberioDataContext())
                Assert.Equal(20m, db.TableWorkOrders.Single(w => w.CustomerWorkOrderNumber == number).originalQuantity);
        }

        [Fact]
        public void LogEntriesWrittenAtOnceAreAllKept()
        {
            string tag = "Log " + Guid.NewGuid().ToString("N");
            // 40 entries, at most 8 running at once, each message being the tag followed by its
            // index.
            System.Threading.Tasks.Parallel.For(0, 40, new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = 8 },
                i => LANVOVEX.Bll.tblLogger.AddLogEntry(tag + " " + i, false));

            using (var db = new lqCyberioDataContext())
                Assert.Equal(40, db.logTbls.Count(l => l.Message.StartsWith(tag)));
        }
    }
}
