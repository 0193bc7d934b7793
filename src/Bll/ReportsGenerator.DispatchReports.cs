// The dispatch and late-order reports of ReportsGenerator.
using System;
using System.Collections.Generic;
using System.Linq;
using LANVOVEX.Dal;

namespace LANVOVEX.Bll
{
    public partial class ReportsGenerator
    {
        /// <summary>
        /// Late work orders of a customer with a contractor. DateType "3" takes the planned delivery date as the due date, else
        /// the requested one. Open: not delivered and due before today; Closed: delivered (not cancelled) after the due date.
        /// </summary>
        public static List<TableWorkOrder> LateOrdersReport(string CustomerId, string ContractorId, string DateType, bool Open, bool Closed)
        {
            // int.Parse throws FormatException on a non-numeric id.
            int customerId = int.Parse(CustomerId), contractorId = int.Parse(ContractorId);
            // Cancelled orders carry an ActualDelivaryDate on or after CONST_DateDeleted, so "<
            // cancelDate" keeps only real deliveries.
            DateTime today = DateTime.Today, cancelDate = clsWorkOrder.CONST_DateDeleted;
            Func<TableWorkOrder, DateTime?> due = wo => DateType == "3" ? wo.PlannedDelivaryDate : wo.RequestedDelivaryDate;
            using (lqCyberioDataContext db = new lqCyberioDataContext())
            {
                // The filter uses the due delegate, which LINQ to SQL cannot translate, so all
                // orders of the pair are loaded before filtering in memory.
                return db.TableWorkOrders.Where(wo => wo.CustomerId == customerId && wo.ContractorId == contractorId).ToList()
                    .Where(wo => due(wo) != null && (Open && wo.ActualDelivaryDate == null && due(wo) < today
                        || Closed && wo.ActualDelivaryDate < cancelDate && wo.ActualDelivaryDate.Value.Date > due(wo).Value.Date))
                    .OrderBy(due).ToList();
            }
        }

        /// <summary>Quantities of open work orders due for delivery in each interval from today (the first column takes the overdue too).
        /// DivisionDate 2 divides by the planned delivery date, else by the requested one.</summary>
        public static List<DispatchReportData> DeliveryDispatchReport(int OrganizationId, bool IsClient, int DivisionDate, double Interval, string ProductName)
        {
            // Note that DivisionDate 2 selects the planned date here, while LateOrdersReport uses
            // DateType "3".
            return Dispatch(OrganizationId, IsClient, Interval, ProductName, (wo, from, till) => DueIn(wo, DivisionDate, from, till));
        }

        /// <summary>As DeliveryDispatchReport, for the open work orders whose material was already sent (SendDate today or before).</summary>
        public static List<DispatchReportData> OpenMaterialReport(int OrganizationId, bool IsClient, int DivisionDate, double Interval, string ProductName)
        {
            // "< tomorrow" means sent today or earlier. A null SendDate fails the comparison.
            DateTime tomorrow = DateTime.Today.AddDays(1);
            return Dispatch(OrganizationId, IsClient, Interval, ProductName, (wo, from, till) => wo.SendDate < tomorrow && DueIn(wo, DivisionDate, from, till));
        }

        /// <summary>Quantities expected at the contractor at the end of each interval: sent before it ends, due after it.</summary>
        public static List<DispatchReportData> FutureInventory(int OrganizationId, bool IsClient, int DivisionDate, double Interval, string ProductName)
        {
            // The from value is not used, so each column is a snapshot at its end, not a disjoint
            // range. Orders due before till drop out of it.
            return Dispatch(OrganizationId, IsClient, Interval, ProductName, (wo, from, till) => wo.SendDate < till && Due(wo, DivisionDate) >= till);
        }

        static DateTime? Due(TableWorkOrder wo, int DivisionDate)
        {
            return DivisionDate == 2 ? wo.PlannedDelivaryDate : wo.RequestedDelivaryDate;
        }

        // Due before till and on or after from (the first interval, from null, takes the overdue too).
        static bool DueIn(TableWorkOrder wo, int DivisionDate, DateTime? from, DateTime till)
        {
            // A null due date is never in any column, since lifted comparisons with null are
            // false.
            return Due(wo, DivisionDate) < till && (from == null || Due(wo, DivisionDate) >= from);
        }

        // One row per related organization with open work orders: Disp0..Disp20 sum the quantities that fall in the 21 intervals.
        static List<DispatchReportData> Dispatch(int OrganizationId, bool IsClient, double Interval, string ProductName, Func<TableWorkOrder, DateTime?, DateTime, bool> InColumn)
        {
            List<DispatchReportData> report = new List<DispatchReportData>();
            using (lqCyberioDataContext dc = new lqCyberioDataContext())
            {
                // Only undelivered orders with positive quantity. "All products" turns off the
                // product filter.
                var wos = (from wo in dc.TableWorkOrders
                           where (IsClient == true && wo.CustomerId == OrganizationId || IsClient == false && wo.ContractorId == OrganizationId)
                           && wo.ActualDelivaryDate == null && wo.Quantity > 0 && (ProductName == "All products" || wo.ProductDescription == ProductName)
                           select wo).ToList();
                // Grouped by the other party of each order; a null id is grouped as 0.
                foreach (var org in wos.GroupBy(wo => (IsClient ? wo.ContractorId : wo.CustomerId) ?? 0))
                {
                    DispatchReportData row = new DispatchReportData();
                    // One query per group. The name is null when no organization has the key.
                    row.OrganizationName = dc.TableOrganizations.Where(o => o.OrganizationId == org.Key).Select(o => o.OrganizationName).FirstOrDefault();
                    for (int i = 0; i <= 20; i++)
                    {
                        // With Interval 7, column 0 covers everything due before today+7 and
                        // column 1 covers today+7 to today+14. Column 20 ends at today+147, and
                        // orders due later are in no column.
                        DateTime? from = i == 0 ? (DateTime?)null : DateTime.Today.AddDays(i * Interval);
                        DateTime till = DateTime.Today.AddDays((i + 1) * Interval);
                        decimal sum = org.Where(wo => InColumn(wo, from, till)).Sum(wo => wo.Quantity ?? 0);
                        // Zero sums become null so empty cells stay blank. Each name Disp0..Disp20
                        // must exist on DispatchReportData, or GetProperty returns null and
                        // SetValue throws.
                        typeof(DispatchReportData).GetProperty("Disp" + i).SetValue(row, sum == 0 ? (decimal?)null : sum, null);
                    }
                    // Rows that fail HasData are left out.
                    if (row.HasData()) report.Add(row);
                }
            }
            // The default comparer puts null names first.
            return report.OrderBy(r => r.OrganizationName).ToList();
        }
    }
}
