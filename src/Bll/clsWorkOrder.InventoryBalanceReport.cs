/*
 * Builds the inventory balance report table for one organization by querying its work orders over
 * a date window and turning each into a report row. The organization's IsClient flag picks the
 * side: a client's orders are matched as customer and labelled with contractor names, and any
 * other organization's orders are matched as contractor and labelled with customer names. Queries
 * are built and narrowed first, then run together inside the data context's using block.
 * Organization names are cached per call, and each row's value comes from GetInventoryBalance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using LANVOVEX.Dal;

namespace LANVOVEX.Bll
{
    /// <summary>
    /// Executing queries on WorkOrders
    /// </summary>
    public partial class clsWorkOrder
    {

        /// <summary>
        /// Get Inventory Balance Details in order to display report
        /// </summary>
        /// <param name="OrgId">OrgId</param>
        /// <param name="SelectedOrgId">SelectedOrgId</param>
        /// <param name="DateStart">DateStart</param>
        /// <param name="DateEnd">DateEnd</param>
        /// <returns>Inventory Balance Details Datatable</returns>
        public static Reports.AdvancedReports.dsAdvancedRpt.InventoryBalanceDetailsDataTable GetInventoryBalanceForReport(int OrgId, int SelectedOrgId, DateTime DateStart, DateTime DateEnd)
        {
            Reports.AdvancedReports.dsAdvancedRpt.InventoryBalanceDetailsDataTable wos = new Reports.AdvancedReports.dsAdvancedRpt.InventoryBalanceDetailsDataTable();

            // The organization is loaded once up front, because its IsClient flag decides the
            // query side, the name lookup and the work order number for every row.
            clsOrganization currentOrg = new clsOrganization(OrgId);

            // DateEnd is replaced by Utils.EndOfTheDay(DateEnd) before any query is built, so
            // every SendDate <= DateEnd test uses the adjusted value.
            DateEnd = Utils.EndOfTheDay(DateEnd);
            using (lqCyberioDataContext dataContext = new lqCyberioDataContext())
            {
              
                    // Customer-side root orders: orders with originalWoForDist set are excluded,
                    // and so are orders whose ActualDelivaryDate equals CONST_DateDeleted. An
                    // order passes the date test if it was sent by DateEnd and either was
                    // requested on or after DateStart, is not yet delivered, or was delivered on
                    // or after DateStart.
                    var workOrders =
                   from o in dataContext.TableWorkOrders
                   where
                       (o.CustomerId == OrgId) && (o.originalWoForDist == null) &&
                       ((o.ActualDelivaryDate == null) || (o.ActualDelivaryDate != CONST_DateDeleted)) && (o.SendDate <= DateEnd) &&
                       ((o.RequestedDelivaryDate >= DateStart) || (o.ActualDelivaryDate == null) || (o.ActualDelivaryDate >= DateStart))
                   select o;

                    // Zero means no partner filter, and the query is left unchanged.
                    if (SelectedOrgId != 0)
                        workOrders =
                          from o in workOrders
                          where (o.ContractorId == SelectedOrgId)
                          select o;


                    // Joins each matching parent order to the orders whose originalWoForDist holds
                    // its WorkOrderId, and returns those child orders rather than the parents.
                    var distWorkOrders =
                        from o in dataContext.TableWorkOrders
                        join o2 in dataContext.TableWorkOrders on o.WorkOrderId equals o2.originalWoForDist
                        where
                            (o.CustomerId == OrgId) &&
                            ((o.ActualDelivaryDate == null) || (o.ActualDelivaryDate != CONST_DateDeleted)) && (o.SendDate <= DateEnd) &&
                            ((o.RequestedDelivaryDate >= DateStart) || (o.ActualDelivaryDate == null) || (o.ActualDelivaryDate >= DateStart))
                        select o2;

                    if (SelectedOrgId != 0)
                        distWorkOrders =
                          from o in distWorkOrders
                          where (o.ContractorId == SelectedOrgId)
                          select o;

                    // A null IsClient counts as not a client, so both customer-side queries above
                    // are replaced with contractor-side versions.
                    if ((currentOrg.Data.IsClient == null) || (currentOrg.Data.IsClient != true))
                    {
                        workOrders =
                          from o in dataContext.TableWorkOrders
                          where
                              (o.ContractorId == OrgId) && (o.originalWoForDist == null) &&
                              ((o.ActualDelivaryDate == null) || (o.ActualDelivaryDate != CONST_DateDeleted)) && (o.SendDate <= DateEnd) &&
                              ((o.RequestedDelivaryDate >= DateStart) || (o.ActualDelivaryDate == null) || (o.ActualDelivaryDate >= DateStart))
                          select o;

                        // On the contractor side the partner is the customer, so SelectedOrgId
                        // filters on CustomerId instead of ContractorId.
                        if (SelectedOrgId != 0)
                            workOrders =
                              from o in workOrders
                              where (o.CustomerId == SelectedOrgId)
                              select o;


                        distWorkOrders =
                        from o in dataContext.TableWorkOrders
                        join o2 in dataContext.TableWorkOrders on o.WorkOrderId equals o2.originalWoForDist
                        where
                            (o.ContractorId == OrgId) && (o.originalWoForDist == null) &&
                            ((o.ActualDelivaryDate == null) || (o.ActualDelivaryDate != CONST_DateDeleted)) && (o.SendDate <= DateEnd) &&
                            ((o.RequestedDelivaryDate >= DateStart) || (o.ActualDelivaryDate == null) || (o.ActualDelivaryDate >= DateStart))
                        select o2;

                        if (SelectedOrgId != 0)
                            distWorkOrders =
                              from o in distWorkOrders
                              where (o.CustomerId == SelectedOrgId)
                              select o;
                    }

                    // The queries run here, while dataContext is still open.
                    List<TableWorkOrder> wol = workOrders.ToList();
                    List<TableWorkOrder> wol2 = distWorkOrders.ToList();

                    // Caches names by organization id so repeated partners cost one
                    // clsOrganization load each. Ids whose organization does not exist are not
                    // cached and get an empty name.
                    Dictionary<int, string> orgNames = new Dictionary<int, string>();

                    foreach (TableWorkOrder o in wol)
                    {
                        Reports.AdvancedReports.dsAdvancedRpt.InventoryBalanceDetailsRow wo = wos.NewInventoryBalanceDetailsRow();
                        if (o.ActualDelivaryDate == null)
                            wo.SetActualDeliveryDateNull();
                        else
                            wo.ActualDeliveryDate = o.ActualDelivaryDate.Value;

                        wo.ContractorCatalogCode = o.ContractorCatalogueCode;
                        wo.CustomerCatalogCode = o.CustomerCatalougeCode;
                        wo.Description = o.ProductDescription;

                        // The partner shown is the contractor for a client and the customer
                        // otherwise. A null id is treated as 0 before the lookup.
                        int? orgId = 0;
                        string orgName = "";
                        if ((currentOrg.Data.IsClient != null) && (currentOrg.Data.IsClient == true))
                            orgId = o.ContractorId;
                        else
                            orgId = o.CustomerId;
                        if (orgId == null)
                            orgId = 0;
                        if (orgNames.ContainsKey(orgId.Value))
                        {
                            orgName = orgNames[orgId.Value];
                        }
                        else
                        {
                            clsOrganization org = new clsOrganization(orgId.Value);
                            // When the organization is not found, orgName keeps its empty default
                            // and nothing is stored, so the same id is looked up again on its next
                            // row.
                            if (org.IsExist)
                            {
                                orgNames[orgId.Value] = org.Data.OrganizationName;
                                orgName = org.Data.OrganizationName;
                            }
                        }
                        wo.OrganizationName = orgName;

                        if (o.PlannedDelivaryDate == null)
                            wo.SetPlannedDeliveryDateNull();
                        else
                            wo.PlannedDeliveryDate = o.PlannedDelivaryDate.Value;
                        if (o.RequestedDelivaryDate == null)
                            wo.SetRequestedDeliveryDateNull();
                        else
                            wo.RequestedDeliveryDate = o.RequestedDelivaryDate.Value;
                        // A null originalQuantity is reported as 0 rather than as a null cell.
                        wo.Quantity = o.originalQuantity == null ? 0 : o.originalQuantity.Value;
                        if (o.SendDate == null)
                            wo.SetSendDateNull();
                        else
                            wo.SendDate = o.SendDate.Value;
                        // Each row triggers its own GetInventoryBalance call for this work order,
                        // computed by requested date.
                        wo.Value = GetInventoryBalance(o.WorkOrderId, BalanceType.ByRequestedDate);

                        // The work order number matches the side: clients see their own customer
                        // number, and others see the contractor number.
                        if ((currentOrg.Data.IsClient != null) && (currentOrg.Data.IsClient == true))
                            wo.WorkOrderNumber = o.CustomerWorkOrderNumber;
                        else
                            wo.WorkOrderNumber = o.ContractorWorkOrderNumber;

                        wos.Rows.Add(wo);
                    }
                }
            
            // The table holds one row per root order in wol, and it is returned empty when no
            // order matches.
            return wos;
        }
    }
}
