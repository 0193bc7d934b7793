/*
 * Splits a work order into distribution rows and keeps the source order's quantity in step with
 * them. DuplicateWo builds a new unsaved row whose originalWoForDist holds the source WorkOrderId,
 * and getDist later reads a source order together with every row pointing at it. editDist changes
 * one split's quantity and dates, then adds to or takes from the source order's Quantity according
 * to the delivery state. Each method opens and disposes its own lqCyberioDataContext, so nothing
 * is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANVOVEX.Dal;

namespace LANVOVEX.Bll
{
    public class Bl_Dist
    {
        /// <summary>
        /// Copies the business fields of t into a new TableWorkOrder that has not been added to any
        /// context, linking it back through originalWoForDist. DateCreated and UpdateDate take the
        /// current time, and UpdateBy takes the current user rather than t's values.
        /// </summary>
        public static TableWorkOrder DuplicateWo(TableWorkOrder t)
        {
            return new TableWorkOrder()
            {
                ActualDelivaryDate = t.ActualDelivaryDate,
                ContractorCatalogueCode = t.ContractorCatalogueCode,
                ContractorId = t.ContractorId,
                ContractorLotNumber = t.ContractorLotNumber,
                ContractorWorkOrderNumber = t.ContractorWorkOrderNumber,
                CustomerCatalougeCode = t.CustomerCatalougeCode,
                CustomerId = t.CustomerId,
                TextFieldA = t.TextFieldA,
                TextFieldB = t.TextFieldB,
                TextFieldC = t.TextFieldC,
                DateFieldA = t.DateFieldA,
                DateFieldB = t.DateFieldB,
                SendDate = t.SendDate,
                SplitId = t.SplitId,
                CustomerPriority = t.CustomerPriority,
                CustomerWorkOrderNumber = t.CustomerWorkOrderNumber,
                DateCreated = DateTime.Now,
                OrderNumber = t.OrderNumber,
                PlannedDelivaryDate = t.PlannedDelivaryDate,
                ProductDescription = t.ProductDescription,
                Quantity = t.Quantity,
                Remarks = t.Remarks,
                RequestedDelivaryDate = t.RequestedDelivaryDate,
                TotalSum = t.TotalSum,
                UpdateBy = clsUser.CurrentUserId,
                UpdateDate = DateTime.Now,
                originalWoForDist = t.WorkOrderId,
                Project = t.Project,
                disqualifyDate = t.disqualifyDate,
                originalActualDeliveryDate=t.originalActualDeliveryDate,
                originalWOForDisqualify=t.originalWOForDisqualify
            };
            

        }

        /// <summary>
        /// woId and sentQuant are parsed text, and sentQuant must be a valid decimal or
        /// decimal.Parse throws before anything is saved.
        /// </summary>
        public static void editDist(string woId, string sentQuant, string actualDate, string plannedDate)
        {
            // d1 is reused as the out target for both the planned and the actual date parse.
            DateTime d1;
            using (lqCyberioDataContext db = new lqCyberioDataContext())
            {

                decimal? diff =0;
                var wo = (from lp in db.TableWorkOrders where lp.WorkOrderId.ToString().Equals(woId) select lp).FirstOrDefault();
                // diff must be taken before Quantity is overwritten on the next line; for example,
                // 10 changed to 15 gives diff 5.
                diff = (decimal.Parse(sentQuant) - wo.Quantity);
                wo.Quantity = decimal.Parse(sentQuant);
                // Only a row whose own originalWoForDist is null counts as the source, so the link
                // must point at the top-level order.
                var originalWo = (from lp in db.TableWorkOrders where lp.WorkOrderId.ToString().Equals(wo.originalWoForDist) && lp.originalWoForDist == null select lp).FirstOrDefault();
                if (DateTime.TryParse(plannedDate, out d1))
                    wo.PlannedDelivaryDate = d1;
                if (DateTime.TryParse(actualDate, out d1))
                {
                    // When the split gets its first actual date, its whole quantity leaves the
                    // source: with source 100 and split 15, the source becomes 85.
                    if (wo.ActualDelivaryDate == null)//became delivered
                    {
                        originalWo.Quantity = originalWo.Quantity - wo.Quantity;
                       
                    }
                    else// modified actual date
                    {
                        // When the split was already delivered, only the change moves: with source
                        // 100 and diff 5, the source becomes 95.
                        originalWo.Quantity = originalWo.Quantity - (diff.HasValue? diff.Value : 0);
                    }
                    wo.ActualDelivaryDate = d1;
                }
                else if (string.IsNullOrEmpty(actualDate) && wo.ActualDelivaryDate != null)// disqualified
                {
                    wo.ActualDelivaryDate = null;
                    originalWo.Quantity = originalWo.Quantity + wo.Quantity;
                }
                // A negative source quantity is moved into originalQuantity and zeroed: Quantity
                // -3 raises originalQuantity by 3 and sets Quantity to 0.
                if (originalWo.Quantity < 0)
                {
                    originalWo.originalQuantity = originalWo.originalQuantity + (-1 * originalWo.Quantity);
                    originalWo.Quantity = 0;
                }
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Returns the order with woId at index 0, followed by all rows whose originalWoForDist
        /// equals woId. If no order has woId, the first element is null.
        /// </summary>
        public static List<TableWorkOrder> getDist(int woId)
        {
            using (lqCyberioDataContext mydb = new lqCyberioDataContext())
            {
                var originalWo = (from s in mydb.TableWorkOrders where s.WorkOrderId == woId select s).FirstOrDefault();
                var res = new List<TableWorkOrder>();
                res.Add(originalWo);
                res.AddRange((from s in mydb.TableWorkOrders where s.originalWoForDist == woId select s).ToList());
                return res;
            }
        }
    }
}
