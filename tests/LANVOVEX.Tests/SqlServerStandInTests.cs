using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using LANVOVEX.Dal;
using Xunit;

namespace LANVOVEX.Tests
{
    // The SqlClient stand-in (stubs/SqlServer) on MariaDB: its T-SQL translation, LINQ to SQL, procedures, SqlDataSource.
    public class SqlServerStandInTests
    {
        // Taken from LANVOVEX.dll itself: Mono's DbProviderFactories keeps its built-in "System.Data.SqlClient" whatever the config maps.
        static readonly DbProviderFactory Factory = (DbProviderFactory)typeof(lqCyberioDataContext).Assembly
            .GetType("System.Data.SqlClient.SqlClientFactory").GetField("Instance").GetValue(null);
        static readonly string ConnectionString = ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString;

        static string Unique() { return "SI" + Guid.NewGuid().ToString("N").Substring(0, 16); }

        static DbConnection Open()
        {
            var cn = Factory.CreateConnection();
            cn.ConnectionString = ConnectionString;
            cn.Open();
            return cn;
        }

        static DbParameter Add(DbCommand cmd, string name, object value, ParameterDirection direction = ParameterDirection.Input, DbType? type = null)
        {
            var p = cmd.CreateParameter();
            p.ParameterName = name;
            p.Value = value;
            p.Direction = direction;
            if (type != null) p.DbType = type.Value;
            cmd.Parameters.Add(p);
            return p;
        }

        // Runs sql with the values as untyped parameters @p0, @p1, ... and returns its first value as text.
        static string Scalar(string sql, params object[] values)
        {
            using (var cn = Open())
            {
                var cmd = cn.CreateCommand();
                cmd.CommandText = sql;
                for (int i = 0; i < values.Length; i++) Add(cmd, "@p" + i, values[i]);
                object v = cmd.ExecuteScalar();
                return v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fff") : Convert.ToString(v, CultureInfo.InvariantCulture);
            }
        }

        [Theory]
        [InlineData("SELECT COUNT(*) FROM [dbo].[TableOrganizations] AS [t0] WHERE [t0].[OrganizationId] = -1 AND EXISTS (SELECT 1 FROM dbo.TableWorkOrder)", "0")]
        [InlineData("SELECT TOP 1 [x] FROM (SELECT TOP (2) n AS [x] FROM (SELECT 1 AS n UNION ALL SELECT 2 UNION ALL SELECT 3) AS a ORDER BY n DESC) AS b ORDER BY [x]", "2")]
        [InlineData("SELECT CONVERT(DATETIME, '2024-03-05 10:11:12', 102)", "2024-03-05 10:11:12.000")]
        [InlineData("SELECT CONVERT(nvarchar(10), CONVERT(datetime, '05/03/2024', 103), 112)", "20240305")]
        [InlineData("SELECT CONVERT(NVarChar(MAX), 12.5)", "12.5")]
        [InlineData("SELECT CONVERT(Int, '42') + CONVERT(Bit, 5) + CONVERT(Decimal(10,2), 1.234) + CONVERT(Float, 1) / 4", "44.48")]
        [InlineData("SELECT CASE WHEN ABS(DATEDIFF(second, GETDATE(), CURRENT_TIMESTAMP)) < 5 THEN 1 ELSE 0 END", "1")]
        [InlineData("CREATE TEMPORARY TABLE si_t (id INT AUTO_INCREMENT PRIMARY KEY, v INT)\r\nINSERT INTO si_t (v) VALUES (5)\r\nINSERT INTO si_t (v) VALUES (6)\r\n\r\nSELECT CONVERT(Int,SCOPE_IDENTITY()) AS [value]", "2")]
        [InlineData("CREATE TEMPORARY TABLE si_r (v INT)\nINSERT INTO si_r VALUES (1), (2), (3)\nSELECT @@ROWCOUNT", "3")]
        [InlineData("SELECT ISNULL(NULL, 3) + LEN(N'abcd') + CHARINDEX('c', 'abcd') + CONVERT(Int, DATALENGTH(N'abc') / 2)", "13")]
        [InlineData("SELECT COUNT_BIG(*) FROM (SELECT 1 AS a UNION ALL SELECT 2) AS t", "2")]
        [InlineData("SELECT DATEPART(Year, '2024-03-05') + DATEPART(dw, '2024-03-05') + DATEPART(week, '2023-01-08') + DATEPART(dayofyear, '2024-03-01')", "2090")]
        [InlineData("SELECT DATEPART(Millisecond, CONVERT(DATETIME, '2024-03-05 10:11:12.345')) + DATEPART(hh, '2024-03-05 10:11:12')", "355")]
        [InlineData("SELECT DATEADD(month, 1, CONVERT(DATETIME, '2024-01-31'))", "2024-02-29 00:00:00.000")]
        [InlineData("SELECT DATEADD(ms, 1500, DATEADD(DAY, 1.5, CONVERT(DATETIME, '2024-03-05 10:00:00')))", "2024-03-06 10:00:01.500")]
        [InlineData("SELECT DATEDIFF(year, '2023-12-31', '2024-01-01') + DATEDIFF(month, '2023-12-31', '2024-01-01') + DATEDIFF(day, '2024-01-01 23:59', '2024-01-02 00:01') + DATEDIFF(hour, '2024-01-01 10:59', '2024-01-01 11:00') + DATEDIFF(week, '2024-01-06', '2024-01-07')", "5")]
        [InlineData("SELECT COUNT(*) FROM (SELECT 25 AS CustomerId) AS t WHERE CustomerId = 25AND 1 = 1", "1")]
        [InlineData("SELECT v = CASE WHEN LEN('ab') > 1 THEN 'long' ELSE 'short' END, w = 2", "long")]
        [InlineData("SELECT N'it''s ' + 'a\\b'", "it's a\\b")]
        public void TranslatesTSql(string sql, string expected)
        {
            Assert.Equal(expected, Scalar(sql));
        }

        [Theory]
        [InlineData("True", "yes")]
        [InlineData("False", "no")]
        public void BitGivenAsTrueOrFalse(string value, string expected)
        {
            Assert.Equal(expected, Scalar("SELECT CASE WHEN @p0 = 1 THEN 'yes' ELSE 'no' END", value));
        }

        [Fact]
        public void LinqToSqlRoundTrip()
        {
            string tag = Unique();
            var sent = new DateTime(2024, 2, 29, 10, 11, 12, 345);
            int orgId;
            using (var db = new lqCyberioDataContext())
            {
                var org = new TableOrganization { OrganizationName = tag, IsClient = true, DateCreated = DateTime.Now };
                db.TableOrganizations.InsertOnSubmit(org);
                db.SubmitChanges();
                orgId = org.OrganizationId;
                var orders = Enumerable.Range(1, 3).Select(i => new TableWorkOrder { CustomerId = orgId, CustomerWorkOrderNumber = tag + "-" + i, SendDate = sent.AddDays(i), Quantity = i * 1.5m, Project = "", UpdateDate = DateTime.Now }).ToList();
                db.TableWorkOrders.InsertAllOnSubmit(orders);
                db.SubmitChanges();
                Assert.True(orgId > 0 && orders.All(o => o.WorkOrderId > 0));
                orders[0].Remarks = "changed"; // the update checks every column, DateTime.Now ones included
                db.SubmitChanges();
            }
            using (var db = new lqCyberioDataContext())
            {
                var mine = db.TableWorkOrders.Where(w => w.CustomerId == orgId);
                Assert.Equal("changed", mine.OrderBy(w => w.WorkOrderId).First().Remarks);
                Assert.Equal(new[] { tag + "-2", tag + "-3" }, mine.OrderBy(w => w.WorkOrderId).Skip(1).Take(2).Select(w => w.CustomerWorkOrderNumber).ToArray());
                var numbers = new[] { tag + "-1", tag + "-3" };
                Assert.Equal(2, mine.Count(w => numbers.Contains(w.CustomerWorkOrderNumber)));
                Assert.Equal(tag + "-2", mine.Single(w => w.SendDate.Value.Year == 2024 && w.SendDate.Value.Month == 3 && w.SendDate.Value.Day == 2 && w.SendDate.Value.Millisecond == 345).CustomerWorkOrderNumber);
                Assert.Equal(tag + "/" + tag + "-3", mine.Where(w => w.Quantity > 4).Select(w => w.TableOrganization.OrganizationName + "/" + w.CustomerWorkOrderNumber).Single());

                var view = db.WorkOrdersViews.Single(v => v.CustomerWorkOrderNumber == tag + "-2"); // CUD through [Function] procedures
                view.Remarks = "via procedure";
                db.SubmitChanges();
                db.TableWorkOrders.DeleteOnSubmit(mine.Single(w => w.CustomerWorkOrderNumber == tag + "-3"));
                db.SubmitChanges();
            }
            using (var db = new lqCyberioDataContext())
            {
                Assert.Equal(new[] { "changed", "via procedure" }, db.TableWorkOrders.Where(w => w.CustomerId == orgId).OrderBy(w => w.WorkOrderId).Select(w => w.Remarks).ToArray());
            }
        }

        [Fact]
        public void StoredProcedureWithOutputParameters()
        {
            string proc = Unique();
            Scalar("CREATE PROCEDURE " + proc + "(IN OrderId INT, IN Flag BOOLEAN, OUT Answer BOOLEAN, OUT Msg VARCHAR(255)) SELECT OrderId > 0 AND Flag, CONCAT('order ', OrderId) INTO Answer, Msg");
            try
            {
                using (var cn = Open())
                {
                    foreach (var type in new[] { CommandType.StoredProcedure, CommandType.Text })
                    {
                        var cmd = cn.CreateCommand();
                        cmd.CommandText = type == CommandType.Text ? "[dbo].[" + proc + "]" : proc;
                        cmd.CommandType = type;
                        Add(cmd, "OrderId", 5);
                        Add(cmd, "@Flag", "True");
                        var answer = Add(cmd, "Answer", null, ParameterDirection.Output, DbType.Boolean);
                        var msg = Add(cmd, "@Msg", null, ParameterDirection.Output, DbType.String);
                        cmd.ExecuteNonQuery();
                        Assert.True(answer.Value is bool && (bool)answer.Value);
                        Assert.Equal("order 5", msg.Value);
                    }
                    var exec = cn.CreateCommand();
                    exec.CommandText = "EXEC @RETURN_VALUE = [dbo].[" + proc + "] @Msg = @m OUTPUT, @Flag = @f, @OrderId = 7, @Answer = @a OUTPUT\nSELECT @m";
                    Add(exec, "@f", "False");
                    var ret = Add(exec, "@RETURN_VALUE", null, ParameterDirection.Output, DbType.Int32);
                    Assert.Equal("order 7", exec.ExecuteScalar());
                    Assert.Equal(0, ret.Value);
                }
            }
            finally
            {
                Scalar("DROP PROCEDURE " + proc);
            }
        }

        [Fact]
        public void SqlDataSourceSelectsThroughTheProvider()
        {
            string tag = Unique();
            Scalar("INSERT INTO TableOrganizations (OrganizationName, IsClient) VALUES (@p0, 1)", tag);
            var source = new SqlDataSource { ConnectionString = ConnectionString, ProviderName = "LANVOVEX.SqlClient",
                SelectCommand = "SELECT TOP 1 OrganizationName, IsClient FROM [dbo].[TableOrganizations] WHERE OrganizationName = @Name AND IsClient = @IsClient" };
            source.SelectParameters.Add("Name", tag);
            source.SelectParameters.Add("IsClient", "True");
            var rows = (DataView)source.Select(DataSourceSelectArguments.Empty);
            Assert.Equal(1, rows.Count);
            Assert.True(rows[0]["IsClient"] is bool && (bool)rows[0]["IsClient"]);
        }
    }
}
