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
            using (var db = new lqLookupsDataContext())
                Assert.Equal("Admin", db.LookupRolls.Single(r => r.RollId == 60).RollDescription);
        }

        [Fact]
        public void DictContextReadsBackAnInsertedTerm()
        {
            string term = "Test." + Guid.NewGuid().ToString("N");
            using (var db = new lqDictDataContext())
            {
                db.Dicts.InsertOnSubmit(new LANVOVEX.Dict.Dict { DictTerm = term, en = "Hello", InsertDate = DateTime.Now });
                db.SubmitChanges();
            }
            using (var db = new lqDictDataContext())
                Assert.Equal("Hello", db.Dicts.Single(d => d.DictTerm == term).en);
        }

        [Fact]
        public void CyberioContextReadsTheSeededAdminWithItsOrganization()
        {
            using (var db = new lqCyberioDataContext())
            {
                var admin = (from u in db.TableUsers
                             join o in db.TableOrganizations on u.OrganiztionId equals o.OrganizationId
                             where u.UserName == "admin"
                             select new { u.Password, u.RollId, o.OrganizationName }).Single();
                Assert.Equal("admin", admin.Password);
                Assert.Equal(60, admin.RollId);
                Assert.Equal("LANVOVEX Admin", admin.OrganizationName);
            }
        }
    }
}
