/*
 * Builds the rows of the inventory balance details report for one organization over a date range.
 * It loads the matching top-level work orders and the distribution orders split from them, and
 * turns each order into one or two dated events, each carrying a quantity and a signed value. It
 * then sorts the events by date and writes one report row per event. Whether the organization is
 * flagged as a client decides which side of each order is matched, and which partner name and
 * order number are shown.
 */
using System.Collections.Generic;
using System.Linq;
using LANVOVEX.Dal;
using System;
using LANVOVEX.Reports.AdvancedReports;

namespace LANVOVEX.Bll
{
    public partial class clsWorkOrder
    {
        /// <summary>
        /// SelectedOrgId of 0 means no partner filter. All queries and organization lookups run
        /// inside one data context, and the filled table is returned even when no orders match.
        /// </summary>
        public static dsAdvancedRpt.InventoryBalanceDetailsDataTable GetInventoryBalanceDetailsForReport(int OrgId, int SelectedOrgId, DateTime DateStart, DateTime DateEnd)
        {
            dsAdvancedRpt.InventoryBalanceDetailsDataTable ret = new dsAdvancedRpt.InventoryBalanceDetailsDataTable();

            var organization = new clsOrganization(OrgId);

            DateEnd = Utils.EndOfTheDay(DateEnd);

            using (var Context = new lqCyberioDataContext())
            {
                // These are top-level orders where OrgId is the customer and originalWoForDist is
                // null. Orders whose ActualDelivaryDate equals CONST_DateDeleted are excluded. An
                // order is kept if it was sent by DateEnd and planned on or after DateStart, if it
                // was delivered on or after DateStart, or if it has no actual delivery yet.
                var ordersAll = from o  in Context.TableWorkOrders 
                                where o.CustomerId == OrgId 
                                  && (o.originalWoForDist == null )  
                                  && (o.ActualDelivaryDate == null || o.ActualDelivaryDate != CONST_DateDeleted)
                                  && ((o.SendDate <= DateEnd) && (o.PlannedDelivaryDate >= DateStart) || o.ActualDelivaryDate >= DateStart || o.ActualDelivaryDate == null)
                                select o;

                    if(SelectedOrgId != 0)
                        ordersAll = ordersAll.Where(o => o.ContractorId == SelectedOrgId);

                // The self-join returns the child orders (o2) whose originalWoForDist points to a
                // parent that passes the same customer and date filter. The date test applies to
                // the parent, not the child.
                var ordersPer = from o in Context.TableWorkOrders
                                join o2 in Context.TableWorkOrders on o.WorkOrderId equals o2.originalWoForDist
                                where o.CustomerId == OrgId 
                                    && (o.ActualDelivaryDate == null || o.ActualDelivaryDate != CONST_DateDeleted)
                                    && ((o.SendDate <= DateEnd) && (o.PlannedDelivaryDate >= DateStart) || o.ActualDelivaryDate >= DateStart || o.ActualDelivaryDate == null)
                                select o2;

                        if (SelectedOrgId != 0)
                            ordersPer = ordersPer.Where(o => o.ContractorId == SelectedOrgId);

                // This condition is true whenever IsClient is not true. In that case both queries
                // are rebuilt with OrgId as the contractor, and the partner filter moves to
                // CustomerId. The queries are deferred, so the replaced ones never reach the
                // database.
                if (!(organization.Data.IsClient == true && (!organization.Data.IsClient) != true))
                    {
                        ordersAll = from o in Context.TableWorkOrders
                                        where o.ContractorId == OrgId && (o.originalWoForDist == null) &&
                                            (o.ActualDelivaryDate == null || o.ActualDelivaryDate != CONST_DateDeleted) &&
                                            ((o.SendDate <= DateEnd) && (o.PlannedDelivaryDate >= DateStart) || o.ActualDelivaryDate >= DateStart || o.ActualDelivaryDate == null)
                                        select o;

                        if (SelectedOrgId != 0)
                            ordersAll = ordersAll.Where(o => o.CustomerId == SelectedOrgId);

                        ordersPer = from o in Context.TableWorkOrders
                                        join o2 in Context.TableWorkOrders on o.WorkOrderId equals o2.originalWoForDist
                                        where o.ContractorId == OrgId && (o.ActualDelivaryDate == null || o.ActualDelivaryDate != CONST_DateDeleted) && ((o.SendDate <= DateEnd) && (o.PlannedDelivaryDate >= DateStart) || o.ActualDelivaryDate >= DateStart || o.ActualDelivaryDate == null)
                                        select o2;

                        if (SelectedOrgId != 0)
                            ordersPer = ordersPer.Where(o => o.CustomerId == SelectedOrgId);
                    }

                // Both queries are executed here, once each, and the later steps work on these
                // in-memory lists.
                var oA = ordersAll.ToList();
                var oP = ordersPer.ToList();

                List<DistributionEvent> distributionEvents = new List<DistributionEvent>();

                foreach (var order in oA)
                {
                    // A parent planned and delivered on the same calendar day gets a single event.
                    // Its Quantity is the order quantity, and its Value is minus the total
                    // quantity of its child orders.
                    if ((order.PlannedDelivaryDate != null && order.ActualDelivaryDate != null) && order.PlannedDelivaryDate.Value.Date == order.ActualDelivaryDate.Value.Date)
                    {
                        DistributionEvent de = new DistributionEvent();
                        de.EventDate = order.PlannedDelivaryDate.Value.Date;
                        de.Quantity = order.Quantity ?? 0;
                        de.Value = -(oP.Where(o => o.originalWoForDist == order.WorkOrderId).Sum(o => o.Quantity) ?? 0);
                        de.WorkOrder = order;
                        distributionEvents.Add(de);
                    }
                    else
                    {
                        // Otherwise, a planned date books the whole originalQuantity as a negative
                        // value on that day.
                        if (order.PlannedDelivaryDate != null)
                        {
                            DistributionEvent de = new DistributionEvent();
                            de.EventDate = order.PlannedDelivaryDate.Value.Date;
                            de.Quantity = 0;
                            de.Value = -(order.originalQuantity ?? 0);
                            de.WorkOrder = order;
                            distributionEvents.Add(de);
                        }

                        if (order.ActualDelivaryDate != null)
                        {
                            DistributionEvent de = new DistributionEvent();
                            de.EventDate = order.ActualDelivaryDate.Value.Date;
                            // The actual-delivery event carries what was not distributed to
                            // children. For example, originalQuantity 100 with children summing to
                            // 30, planned on the 5th and delivered on the 8th, gives an event on
                            // the 5th with Quantity 0 and Value -100. It also gives an event on
                            // the 8th with Quantity 70 and Value 70.
                            de.Quantity = (order.originalQuantity ?? 0) - (oP.Where(o => o.originalWoForDist == order.WorkOrderId).Sum(o => o.Quantity) ?? 0);
                            de.Value = de.Quantity;
                            de.WorkOrder = order;
                            distributionEvents.Add(de);
                        }
                    }
                }

                foreach (var order in oP)
                {
                    // A child order delivered on its planned day is shown with its quantity but
                    // adds nothing to the value.
                    if ((order.PlannedDelivaryDate != null && order.ActualDelivaryDate != null) && order.PlannedDelivaryDate.Value.Date == order.ActualDelivaryDate.Value.Date)
                    {
                        DistributionEvent de = new DistributionEvent();
                        de.EventDate = order.ActualDelivaryDate.Value.Date;
                        de.Quantity = (order.Quantity ?? 0);
                        de.Value = 0;
                        de.WorkOrder = order;
                        distributionEvents.Add(de);
                    }
                    else
                    {
                        // For other child orders, the planned date books the quantity as negative
                        // and the actual date books it back as positive. Either event is skipped
                        // when its date is null.
                        if (order.PlannedDelivaryDate != null)
                        {
                            DistributionEvent de = new DistributionEvent();
                            de.EventDate = order.PlannedDelivaryDate.Value.Date;
                            de.Quantity = 0;
                            de.Value = -(order.Quantity ?? 0);
                            de.WorkOrder = order;
                            distributionEvents.Add(de);
                        }

                        if (order.ActualDelivaryDate != null)
                        {
                            DistributionEvent de = new DistributionEvent();
                            de.EventDate = order.ActualDelivaryDate.Value.Date;
                            de.Quantity = (order.Quantity ?? 0);
                            de.Value = (order.Quantity ?? 0);
                            de.WorkOrder = order;
                            distributionEvents.Add(de);
                        }
                    }
                }

                // This caches partner names by organization id, so each partner is loaded once.
                // Ids that do not exist are not cached and are looked up again on each event.
                Dictionary<int, string> organizations = new Dictionary<int, string>();

                // OrderBy is stable, so events on the same day keep their insertion order: parents
                // first, then children.
                foreach(var v in distributionEvents.OrderBy(o => o.EventDate))
                {
                    var r = ret.NewInventoryBalanceDetailsRow();

                    // The ActualDeliveryDate column receives the event date, which may be the
                    // planned date for planned-side events.
                    r.ActualDeliveryDate = v.EventDate;
                    r.ContractorCatalogCode = v.WorkOrder.ContractorCatalogueCode;
                    r.CustomerCatalogCode = v.WorkOrder.CustomerCatalougeCode;
                    r.Description = v.WorkOrder.ProductDescription;

                    int? orgId = 0;
                    string sClientName = "";

                    // A client organization sees the contractor as the partner, and any other
                    // organization sees the customer.
                    if(organization.Data.IsClient == true && (!organization.Data.IsClient) != true )
                        orgId = v.WorkOrder.ContractorId;
                    else
                        orgId = v.WorkOrder.CustomerId;

                    // A null partner id is looked up as 0.
                    if (orgId == null) orgId = 0;

                    if (organizations.ContainsKey(orgId.Value))
                    {
                        sClientName = organizations[orgId.Value];
                    }
                    else
                    {
                        var org = new clsOrganization(orgId.Value);
                        if (org.IsExist)
                        {
                            organizations[orgId.Value] = org.Data.OrganizationName;
                            sClientName = org.Data.OrganizationName;
                        }
                    }
                    r.OrganizationName = sClientName;
                    // Null planned or send dates are written as a fixed default date.
                    r.PlannedDeliveryDate = v.WorkOrder.PlannedDelivaryDate ?? new DateTime(1999, 01, 01);
                    r.Quantity = v.Quantity;
                    r.SendDate = v.WorkOrder.SendDate ?? new DateTime(1999, 01, 01);
                    r.Value = v.Value;

                    // The order number shown is the customer's own number for a client
                    // organization, and the contractor's number otherwise.
                    if (organization.Data.IsClient == true && (!organization.Data.IsClient) != true)
                        r.WorkOrderNumber = v.WorkOrder.CustomerWorkOrderNumber;
                    else
                        r.WorkOrderNumber = v.WorkOrder.ContractorWorkOrderNumber;

                    ret.Rows.Add(r);
                }
            }

            return ret;
        }
    }
}
