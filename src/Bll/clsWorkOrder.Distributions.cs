/*
 * Handles work-order quantity changes. Split moves part of a quantity into a new sibling row, and
 * CreateDist inserts a distribution row copied from an original order. GetOpenQuantity reports how
 * much of an order's original quantity is not yet delivered, and UpdateDists pushes the parent's
 * descriptive fields down to its distribution rows. Instance methods share the class's dc context
 * and _DataRow, and Save commits them. The static methods each open their own data context.
 */
using System;
using System.Linq;
using LANVOVEX.Dal;
using System.Data.Linq;
using DevExpress.Web.ASPxGridView;

namespace LANVOVEX.Bll
{
    public partial class clsWorkOrder
    {
        //Split WO
        public void Split(decimal amount)
        {
            // Only an amount above the current quantity is rejected, so zero or the whole quantity
            // are accepted.
            if(amount> Data.Quantity)
                throw new Exception("Split amount is larger then quantity");

            // All rows sharing this WorkOrderId, highest SplitId first, so rec[0] carries the
            // largest split number used so far.
            var rec = (from p in dc.TableWorkOrders
                       where  p.WorkOrderId == Data.WorkOrderId
                       orderby p.SplitId descending
                       select p).ToList();

            clsWorkOrder split = new clsWorkOrder(this._DataRow);
            // A null SplitId on the top row starts numbering at 1; otherwise the next number is
            // one above the current maximum.
            split._DataRow.SplitId = rec[0].SplitId == null ? 1 : rec[0].SplitId + 1;

            // Example: quantity 10, split 4 leaves 6 here and 4 on the new row.
            Data.Quantity = Data.Quantity -amount;
            split.Data.Quantity = amount;
            split.Data.NewForAlert = false;
            // The new row is saved before this one, and each Save calls SubmitChanges on its own.
            split.Save();
            
            Save();
        }

        public void Save()
        {
            // IsExist picks update or insert; only a new row gets DateCreated and is queued with
            // InsertOnSubmit.
            if (IsExist)
            {
                _DataRow.UpdateBy = SessParam.UserId;
                _DataRow.UpdateDate = DateTime.Now;
            }
            else
            {
                _DataRow.DateCreated = DateTime.Now;
                _DataRow.UpdateDate = DateTime.Now;
                _DataRow.UpdateBy = SessParam.UserId;
                dc.TableWorkOrders.InsertOnSubmit(_DataRow);
            }
            // Commits every pending change tracked by the shared dc, not only this row.
            dc.SubmitChanges();

        }

        public static void CreateDist(int originalWoId ,decimal quantity_sent, DateTime? actualDelivaryDate,
            DateTime? plannedDelivaryDate)
        {
            using (lqCyberioDataContext dc = new lqCyberioDataContext())
            {
                clsWorkOrder original = new clsWorkOrder(originalWoId);
                // Bl_Dist.DuplicateWo builds the new row from the original's data; the stamps and
                // quantity below overwrite what it copied.
                TableWorkOrder toAdd = Bl_Dist.DuplicateWo(original.Data);

                toAdd.UpdateDate = DateTime.Now;
                toAdd.DateCreated = DateTime.Now;
                toAdd.UpdateBy = clsUser.CurrentUserId;

                toAdd.Quantity = quantity_sent;

                // A date that Utils.IsSqlDate rejects is stored as null rather than passed to the
                // database.
                if (Utils.IsSqlDate(actualDelivaryDate)){
                    toAdd.ActualDelivaryDate = actualDelivaryDate;
                }
                else
                {
                    toAdd.ActualDelivaryDate = null;
                }

                dc.TableWorkOrders.InsertOnSubmit(toAdd);
                dc.SubmitChanges();
            }
        }

        public static decimal GetOpenQuantity(object workOrderId)
        {
            var dc= new lqCyberioDataContext();
            try
            {
                // workOrderId must box an int, since the cast to int throws InvalidCastException
                // for any other boxed type.
                var workOrder = (from S in dc.TableWorkOrders
                             where S.WorkOrderId == (int)workOrderId
                             select S).FirstOrDefault();

                var originalQuantity = workOrder.originalQuantity ?? new Decimal(0);
                // Sums the quantity of distribution rows whose actual delivery date is set and
                // falls before the year 2099.
                var Qty= (from S in dc.TableWorkOrders
                     where S.originalWoForDist == workOrder.WorkOrderId && S.ActualDelivaryDate != null && ((DateTime)S.ActualDelivaryDate).Year < 2099
                     select S.Quantity).Sum();

                // The order's own quantity counts as delivered when its actual date is set and
                // differs from CONST_DateDeleted.
                if (workOrder.ActualDelivaryDate != null && workOrder.ActualDelivaryDate != CONST_DateDeleted)
                    Qty = (Qty ?? 0) + workOrder.Quantity;

                // A null sum leaves the full original quantity open. Example: original 100,
                // delivered distributions 30 and 20, gives 50 open.
                return Qty == null ? originalQuantity : originalQuantity - (decimal)Qty;
            }
            finally
            {
                dc.Dispose();
            }
        }

        public static decimal GetOpenQuantity(LANVOVEX.Dal.TableWorkOrder workOrder)
        {
            // Passes the id boxed as an int, which the object overload requires.
            return GetOpenQuantity(workOrder.WorkOrderId);
        }

        public static int add(TableWorkOrder toAdd)
        {
            clsWorkOrder workOrder= new clsWorkOrder(toAdd);
            workOrder.Data.originalQuantity = toAdd.originalQuantity;
            workOrder.Save();
            // The id is read after Save, so it reflects what SubmitChanges wrote back.
            return workOrder.Data.WorkOrderId;
        }

        public static void UpdateDists(int WorkOrderId)
        {
            using (var dc = new lqCyberioDataContext())
            {
                // First throws when no order has this id.
                var wo = (from O in dc.TableWorkOrders
                          where O.WorkOrderId == WorkOrderId
                          select O).First();
                var distsList = from o in dc.TableWorkOrders
                                where o.originalWoForDist == wo.WorkOrderId
                                select o;

                foreach (TableWorkOrder dist in distsList.ToList())
                {
                    // Each field is assigned only when it differs, so unchanged columns are not
                    // marked as modified.
                    if (dist.ContractorCatalogueCode != wo.ContractorCatalogueCode)
                        dist.ContractorCatalogueCode = wo.ContractorCatalogueCode;
                    if (dist.ContractorLotNumber != wo.ContractorLotNumber)
                        dist.ContractorLotNumber = wo.ContractorLotNumber;
                    if (dist.ContractorWorkOrderNumber != wo.ContractorWorkOrderNumber)
                        dist.ContractorWorkOrderNumber = wo.ContractorWorkOrderNumber;
                    if (dist.CustomerCatalougeCode != wo.CustomerCatalougeCode)
                        dist.CustomerCatalougeCode = wo.CustomerCatalougeCode;
                    if (dist.CustomerPriority != wo.CustomerPriority)
                        dist.CustomerPriority = wo.CustomerPriority;
                    if (dist.CustomerWorkOrderNumber != wo.CustomerWorkOrderNumber)
                        dist.CustomerWorkOrderNumber = wo.CustomerWorkOrderNumber;
                    if (dist.OrderNumber != wo.OrderNumber)
                        dist.OrderNumber = wo.OrderNumber;
                    if (dist.ProductDescription != wo.ProductDescription)
                        dist.ProductDescription = wo.ProductDescription;
                    if (dist.Remarks != wo.Remarks)
                        dist.Remarks = wo.Remarks;
                    if (dist.RequestedDelivaryDate != wo.RequestedDelivaryDate)
                        dist.RequestedDelivaryDate = wo.RequestedDelivaryDate;
                    if (dist.SendDate != wo.SendDate)
                        dist.SendDate = wo.SendDate;
                    if (dist.TextFieldA != wo.TextFieldA)
                        dist.TextFieldA = wo.TextFieldA;
                    if (dist.TextFieldB != wo.TextFieldB)
                        dist.TextFieldB = wo.TextFieldB;
                    if (dist.TextFieldC != wo.TextFieldC)
                        dist.TextFieldC = wo.TextFieldC;
                    if (dist.DateFieldA != wo.DateFieldA)
                        dist.DateFieldA = wo.DateFieldA;
                    if (dist.DateFieldB != wo.DateFieldB)
                        dist.DateFieldB = wo.DateFieldB;
                    if (dist.Project != wo.Project)
                        dist.Project = wo.Project;
                    if (dist.debate != wo.debate)
                        dist.debate = wo.debate;
                    if (dist.Project != wo.Project)
                        dist.Project = wo.Project;
                    if (dist.originalWOForDisqualify != wo.originalWOForDisqualify)
                        dist.originalWOForDisqualify = wo.originalWOForDisqualify;
                }

                // One SubmitChanges commits the changes to all distribution rows together.
                dc.SubmitChanges();
            }
        }


        private static bool IsSCDRecor(TableWorkOrder toCheck)
        {
            // Returns true only when both ids are present and equal exactly 25 for the customer
            // and 46 for the contractor.
            if (toCheck.ContractorId != null && toCheck.CustomerId != null && toCheck.CustomerId == 25 && toCheck.ContractorId == 46)
                return true;
            else
                return false;
        }


        
    }
    
}
