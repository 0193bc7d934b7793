/*
 * Builds work orders from key/value input, runs filtered work-order queries and computes a
 * delivery balance. InsertWoFromDictionary parses the dictionary into a TableWorkOrder and passes
 * it to add. getDataFromWhere turns a lowercase condition string into raw SQL over a self-join,
 * where t rows are those whose originalWoForDist points at w. GetInventoryBalance applies one
 * due-date rule to a work order and to every row whose originalWoForDist equals its id. Each query
 * method opens its own lqCyberioDataContext.
 */
using LANVOVEX.Dal;
using System.Linq;
using System;
using System.Data.Linq;
using System.Web;
using System.Collections.Generic;
using System.Data.Linq.SqlClient;
using log4net;

namespace LANVOVEX.Bll
{
    public partial class clsWorkOrder
    {
        /// <summary>
        /// True when NewDate is null, equals OldDate, or is on or after Utils.DateXWorkDaysAgo(3),
        /// so an unchanged old date passes however old it is.
        /// </summary>
        private static bool CheckDateForMin(DateTime? NewDate, DateTime? OldDate)
        {
            if (NewDate == null) return true;

            if (OldDate != null && NewDate.Value == OldDate.Value) return true;

            if (NewDate.Value >= Utils.DateXWorkDaysAgo(3)) return true;

            return false;

        }

        /// <summary>
        /// Returns null for the literal string "null", for a missing key, or for a value
        /// Convert.ChangeType cannot convert, because every exception is caught.
        /// </summary>
        private static object GetVal(string t, Dictionary<string, object> dict, Type typeToCast)
        {
            try
            {
                if ((dict[t] as string) == "null")
                    return null;

                return Convert.ChangeType(dict[t], typeToCast);
            }
            catch { return null; }
        }

        public static int InsertWoFromDictionary(Dictionary<string, object> dict)
        {
            TableWorkOrder dtw = new TableWorkOrder();

            string s = "";
            foreach (string b in dict.Keys)
                s = s + b + ",";
            s = s.Substring(0, s.Length - 1);

            string[] dictCols = s.Split(',');

            object[] t= dict.Values.ToArray();
            // Each key read here must be present, or the indexer throws KeyNotFoundException.
            // Numeric fields also throw on text int.Parse or decimal.Parse cannot read.
            dtw.ContractorId = int.Parse(dict["ContractorId"].ToString());
            dtw.CustomerId = int.Parse(dict["CustomerId"].ToString());
            // An empty CustomerPriority becomes 0 instead of failing in int.Parse.
            dtw.CustomerPriority = (dict["CustomerPriority"].ToString() != "") ? int.Parse(dict["CustomerPriority"].ToString()) : 0;
            dtw.SplitId = 0;
            // A direct cast, so a non-string value here throws InvalidCastException.
            dtw.TextFieldA = (string)dict["TextFieldA"];
            dtw.TextFieldB = (string)dict["TextFieldB"];
            dtw.TextFieldC = (string)dict["TextFieldC"];
            dtw.DateFieldA = Utils.ParseDate(dict["DateFieldA"].ToString());
            dtw.DateFieldB = Utils.ParseDate(dict["DateFieldB"].ToString());
            dtw.CustomerWorkOrderNumber = (string)dict["CustomerWorkOrderNumber"];
            dtw.ContractorWorkOrderNumber = (string)dict["ContractorWorkOrderNumber"];
            dtw.SendDate = Utils.ParseDate(dict["SendDate"].ToString());
            dtw.RequestedDelivaryDate = Utils.ParseDate(dict["RequestedDelivaryDate"].ToString());
            dtw.PlannedDelivaryDate = Utils.ParseDate(dict["PlannedDelivaryDate"].ToString());
            dtw.ActualDelivaryDate = Utils.ParseDate (dict["ActualDelivaryDate"].ToString ());
            dtw.Quantity = decimal.Parse(dict["Quantity"].ToString());
            // originalQuantity starts equal to the parsed Quantity.
            dtw.originalQuantity = dtw.Quantity;
            dtw.CustomerCatalougeCode = (string)dict["CustomerCatalougeCode"];
            // The input key is spelled "ContractorCatalougeCode", not like the property, so
            // callers must send that spelling.
            dtw.ContractorCatalogueCode = (string)dict["ContractorCatalougeCode"];
            dtw.ProductDescription = (string)dict["ProductDescription"];
            dtw.Remarks = (string)dict["Remarks"];
            dtw.OrderNumber = (string)dict["OrderNumber"];
            dtw.Project = (string)dict["Project"];
            dtw.debate = false;
            dtw.originalActualDeliveryDate = Utils.ParseDate(dict["originalActualDeliveryDate"].ToString());
            dtw.disqualifyDate = Utils.ParseDate(dict["disqualifyDate"].ToString());
            return add(dtw);
        }
        public static List<TableWorkOrder> getDataFromWhere(string where, string sortDirection)
        {
            lqCyberioDataContext dc = new lqCyberioDataContext();
            dc.Refresh(RefreshMode.OverwriteCurrentValues);
            if (where == "") return null;
            // Splits on the word "and" unless it follows between 'x', so "between 'a' and 'b'"
            // stays whole. "quantity > 5 and customerid = 3" yields two parts. Lowercasing also
            // changes quoted values.
            String[] whereParts = System.Text.RegularExpressions.Regex.Split(where.ToLower(), @"(?<!between\s+'[^']*'\s*)\band\b");
            // The "1=1" seed lets every part be added with a leading AND.
            string w = "1=1";

            foreach (string wherePart in whereParts)
            {
                w += " AND ";
                var wherePartTrim = wherePart.Trim();
                // Parts on these three columns match the parent or any linked row. "quantity > 5"
                // becomes "(t.quantity > 5 OR w.quantity > 5)", and other parts test only w.
                if (!wherePartTrim.StartsWith("actualdelivarydate")
                    && !wherePartTrim.StartsWith("planneddelivarydate")
                    && !wherePartTrim.StartsWith("quantity"))
                    w += "w." + wherePartTrim;
                else
                    w += "(t." + wherePartTrim + " OR w." + wherePartTrim + ")";
            }

            // DISTINCT collapses the repeated parent rows produced by the left join.
            var sql = string.Format(@"select distinct w.* from TableWorkOrder w left join TableWorkOrder t on t.originalWoForDist = w.WorkOrderId {0} ", w != string.Empty ? "where " + w : "");

            try
            {
                // Any SQL or mapping error makes the method return null.
                var workOrders = dc.ExecuteQuery<TableWorkOrder>(sql).ToList();
                // Keeps only rows with no ActualDelivaryDate or one before year 2099. Rows that
                // themselves have originalWoForDist set are dropped.
                return workOrders.Where(S => (!S.ActualDelivaryDate.HasValue || S.ActualDelivaryDate.Value.Year < 2099) && !S.originalWoForDist.HasValue).ToList();
            }
            catch { return null; }
        }

        static clsWorkOrder GetWoByNum(int num)
        {
            lqCyberioDataContext dc = new lqCyberioDataContext();
            // SingleOrDefault throws if two rows share the id. If none match, null reaches the
            // constructor.
            TableWorkOrder res = dc.TableWorkOrders.Where(p => p.WorkOrderId == num).SingleOrDefault();
            return new clsWorkOrder(res);
        }
        public static decimal GetInventoryBalance(int woId, BalanceType balanceType)
        {
            using (lqCyberioDataContext dc = new lqCyberioDataContext())
            {
                TableWorkOrder woRef = dc.TableWorkOrders.Where(S => ((S.WorkOrderId == woId))).FirstOrDefault();
                DateTime? requestedDate = null;
                Decimal currBalance = 0;
                IQueryable<TableWorkOrder> distWorkOrders =
                    dc.TableWorkOrders.Where(o => (o.originalWoForDist == woId && o.WorkOrderId != woId));
                foreach (TableWorkOrder wo in distWorkOrders.ToList())
                {
                    // ByRequestedDate measures every linked row against the referenced order's
                    // requested date. Otherwise each row uses its own planned date.
                    requestedDate = balanceType == BalanceType.ByRequestedDate ? woRef.RequestedDelivaryDate : wo.PlannedDelivaryDate;
                    // A missing date becomes 1 January 2090, so it is never past due. Otherwise it
                    // moves to end of day, so the due day itself is not late.
                    if (requestedDate == null)
                        requestedDate = new DateTime(2090, 1, 1);
                    else
                        requestedDate = Utils.EndOfTheDay(requestedDate.Value);
                    // Past due and undelivered subtracts the quantity. Not yet due and delivered
                    // (not CONST_DateDeleted) adds it. Example: qty 10 due yesterday and
                    // undelivered, plus qty 4 delivered and due next week, gives -10 + 4 = -6.
                    if (DateTime.Today > requestedDate)
                    {
                        if (wo.ActualDelivaryDate == null)
                        {
                            if (wo.Quantity != null)
                                currBalance -= wo.Quantity.Value;
                        }
                    }
                    else
                    {
                        if (wo.ActualDelivaryDate != null && wo.ActualDelivaryDate != CONST_DateDeleted)
                            if (wo.Quantity != null)
                                currBalance += wo.Quantity.Value;
                    }
                }
                // The referenced order itself gets the same rule, always with its own dates.
                requestedDate = balanceType == BalanceType.ByRequestedDate ? woRef.RequestedDelivaryDate : woRef.PlannedDelivaryDate;
                if (requestedDate == null)
                    requestedDate = new DateTime(2090, 1, 1);
                else
                    requestedDate = Utils.EndOfTheDay(requestedDate.Value);
                if (DateTime.Today > requestedDate)
                {
                    if (woRef.ActualDelivaryDate == null)
                    {
                        if (woRef.Quantity != null)
                            currBalance -= woRef.Quantity.Value;
                    }
                }
                else
                {
                    if (woRef.ActualDelivaryDate != null && woRef.ActualDelivaryDate != CONST_DateDeleted)
                        if (woRef.Quantity != null)
                            currBalance += woRef.Quantity.Value;
                }
                return currBalance;
            }
        }
    }
}
