/*
 * Static report queries over the lqCyberioDataContext LINQ to SQL context. Each method opens its
 * own context in a using block, runs one filtered query and calls ToList while the context is
 * still open, so the SQL executes before the context is disposed. The methods share no state and
 * can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using LANVOVEX.Dal;

namespace LANVOVEX.Bll
{
    public partial class ReportsGenerator
    {
        /// <summary>
        /// Returns work orders between one customer and one contractor, filtered and sorted by the
        /// date field that DateType selects. Both ids are compared as strings, so "7" matches id 7
        /// but "07" does not.
        /// </summary>
        public static List<TableWorkOrder> WorkordersByDate(string CustomerId, string ContractorId, DateTime From, DateTime Till, string DateType)
        {
            // Any DateType other than "1" to "4" leaves this empty list as the result.
            List<TableWorkOrder> workorders = new List<TableWorkOrder>();
            using (lqCyberioDataContext db = new lqCyberioDataContext())
            {
                try
                {
                    // "1" selects SendDate, "2" RequestedDelivaryDate, "3" PlannedDelivaryDate and
                    // "4" ActualDelivaryDate. Both bounds are inclusive. If Till is midnight of
                    // the last day, an order sent at 10:00 that day falls outside the range.
                    if (DateType == "1")
                        workorders = db.TableWorkOrders.Where(wo =>
                            wo.SendDate >= From &&
                            wo.SendDate <= Till &&
                            wo.CustomerId.ToString() == CustomerId &&
                            wo.ContractorId.ToString() == ContractorId).OrderBy(wo => wo.SendDate).ToList();
                    else if (DateType == "2")
                        workorders = db.TableWorkOrders.Where(wo =>
                            wo.RequestedDelivaryDate >= From &&
                            wo.RequestedDelivaryDate <= Till &&
                            wo.CustomerId.ToString() == CustomerId &&
                            wo.ContractorId.ToString() == ContractorId).OrderBy(wo => wo.RequestedDelivaryDate).ToList();
                    else if (DateType == "3")
                        workorders = db.TableWorkOrders.Where(wo =>
                            wo.PlannedDelivaryDate >= From &&
                            wo.PlannedDelivaryDate <= Till &&
                            wo.CustomerId.ToString() == CustomerId &&
                            wo.ContractorId.ToString() == ContractorId).OrderBy(wo => wo.PlannedDelivaryDate).ToList();
                    else if (DateType == "4")
                        workorders = db.TableWorkOrders.Where(wo =>
                            wo.ActualDelivaryDate >= From &&
                            wo.ActualDelivaryDate <= Till &&
                            wo.CustomerId.ToString() == CustomerId &&
                            wo.ContractorId.ToString() == ContractorId).OrderBy(wo => wo.ActualDelivaryDate).ToList();
                }
                catch
                {
                    // A bare throw rethrows the caught exception with its original stack trace,
                    // after the using block disposes the context.
                    throw;
                }
            }
            return workorders;
        }

        /// <summary>
        /// Returns every organization linked to OrganizationId in either role: its customers when
        /// it is the contractor, and its contractors when it is the customer.
        /// </summary>
        public static List<TableOrganization> OrganizationsSummary(int OrganizationId)
        {
            List<TableOrganization> query = new List<TableOrganization>();
            using (lqCyberioDataContext db = new lqCyberioDataContext())
            {
                var q1 = (from rel in db.TableOrganizationRelations
                          join Customers in db.TableOrganizations on rel.CustomerId equals Customers.OrganizationId
                          where rel.ContractorId == OrganizationId
                          select Customers);
                var q2 = (from rel in db.TableOrganizationRelations
                          join Contractors in db.TableOrganizations on rel.ContractorId equals Contractors.OrganizationId
                          where rel.CustomerId == OrganizationId
                          select Contractors);

                // Union drops duplicates, so a partner that is both customer and contractor
                // appears once. No ordering is applied.
                query = (from x in q1.Union(q2) select x).ToList();
            }
            return query;
        }
        /// <summary>
        /// Returns only rows with isError set, received within the inclusive range, newest first.
        /// </summary>
        public static List<logTbl> SystemErrorsReport(DateTime StartDate, DateTime EndDate)
        {
            List<logTbl> query = new List<logTbl>();
            using (lqCyberioDataContext db = new lqCyberioDataContext())
            {
                query = (from log in db.logTbls
                         where log.timeReceived >= StartDate &&
                         log.timeReceived <= EndDate &&
                         log.isError == true
                         orderby log.timeReceived descending
                         select log).ToList();
            }
            return query;
        }
    }
}
