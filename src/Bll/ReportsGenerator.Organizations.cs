/*
 * Computes, for one customer and contractor pair, the share of their work orders treated as
 * canceled, and lists the distinct product descriptions on an organization's work orders. An order
 * counts as canceled when its ActualDelivaryDate is on or after clsWorkOrder.CONST_DateDeleted.
 * The share is computed once by order count and once by summed Quantity. Each method opens its own
 * lqCyberioDataContext and disposes it before returning, so calls share no state and may run in
 * any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANVOVEX.Dal;
namespace LANVOVEX.Bll
{
    public partial class ReportsGenerator
    {

        public static decimal CanceledWorkOrdersPercent(int CustomerId, int ContractorId)
        {
            decimal CanceledWorkOrdersPercentValue = 0.0m;
            // Canceled orders are marked by this date, so the second query counts a subset of the
            // first.
            DateTime CancelDate = clsWorkOrder.CONST_DateDeleted;

            using (lqCyberioDataContext dc = new lqCyberioDataContext())
            {
                var TotalWorkOrderDoneByContractor = (from order in dc.TableWorkOrders
                                                      where order.CustomerId == CustomerId
                                                      && order.ContractorId == ContractorId
                                                      select order).Count();

                var AllWorkOrderThatCanceledByContractor = (from order in dc.TableWorkOrders
                                                            where order.CustomerId == CustomerId
                                                            && order.ContractorId == ContractorId
                                                            && order.ActualDelivaryDate >= CancelDate
                                                            select order).Count();


                // This guard avoids dividing by zero when the pair has no orders. For example, 3
                // canceled out of 12 returns 0.25, a fraction rather than a value times 100.
                if (TotalWorkOrderDoneByContractor > 0)
                    CanceledWorkOrdersPercentValue = (decimal)AllWorkOrderThatCanceledByContractor / TotalWorkOrderDoneByContractor;
                else
                    CanceledWorkOrdersPercentValue = 0.0m;


            }
            return CanceledWorkOrdersPercentValue;
        }



       public static decimal CanceledWorkOrdersPercentByQuantity(int CustomerId, int ContractorId)
        {
            decimal CanceledWorkOrdersPercentValue = 0.0m;
            DateTime CancelDate = clsWorkOrder.CONST_DateDeleted;

            using (lqCyberioDataContext dc = new lqCyberioDataContext())
            {
                // Summing Quantity gives a nullable result, which the check below tests.
                var TotalWorkOrderDoneByContractor = (from order in dc.TableWorkOrders
                                                      where order.CustomerId == CustomerId
                                                      && order.ContractorId == ContractorId
                                                      select order.Quantity).Sum();

                var AllWorkOrderThatCanceledByContractor = (from order in dc.TableWorkOrders
                                                            where order.CustomerId == CustomerId
                                                            && order.ContractorId == ContractorId
                                                            && order.ActualDelivaryDate >= CancelDate
                                                            select order.Quantity).Sum();

                // Both sums must have values and the total must be positive, or the result is 0.
                // For example, a canceled quantity of 10 out of 40 gives 0.25.
                if (TotalWorkOrderDoneByContractor.HasValue && AllWorkOrderThatCanceledByContractor.HasValue && TotalWorkOrderDoneByContractor > 0.0m)
                    CanceledWorkOrdersPercentValue = (decimal)AllWorkOrderThatCanceledByContractor.Value / TotalWorkOrderDoneByContractor.Value;
                else
                    CanceledWorkOrdersPercentValue = 0.0m;


            }
            return CanceledWorkOrdersPercentValue;
        }


        /// <summary>
        /// retrun all the base product that the organization have picled work order service
        /// </summary>
        public static List<string> GetOrganizationProducts(int OrganizationId, bool IsClient)
        {
            List<string> alist = new List<string>();

            using (lqCyberioDataContext dc = new lqCyberioDataContext())
            {
              // IsClient decides which column is matched: CustomerId when true, ContractorId when
              // false. Distinct then drops repeated descriptions.
              alist = (from wo in dc.TableWorkOrders where IsClient == true && wo.CustomerId == OrganizationId
               || IsClient == false && wo.ContractorId == OrganizationId
               select wo.ProductDescription).Distinct().ToList();
            }
            return alist;

        }

    }
}
