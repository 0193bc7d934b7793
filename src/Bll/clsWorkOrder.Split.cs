/*
 * Splits a work order into two rows: the loaded order keeps the remaining quantity, and a new copy
 * takes the split amount with the next split number in its group. The group is every stored order
 * that shares this order's customer, contractor and identifying fields, and its highest SplitId
 * drives the numbering. With disqualify set, the new row also keeps its former delivery date, the
 * disqualify time and the source order id, and its delivery date is replaced by the deleted-date
 * marker. Both rows are saved, the new one first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using LANVOVEX.Dal;
namespace LANVOVEX.Bll
{
    public partial class clsWorkOrder
    {
        #region "Public Methods"
        /// <summary>
        /// A splitQuantity equal to the whole quantity is allowed and leaves this order at zero.
        /// The method returns the id the new row has after it is saved.
        /// </summary>
        private int SplitWorkOrder(decimal splitQuantity, bool disqualify)
        {
            if (splitQuantity > Data.Quantity)
                throw new System.Exception("Split amount is larger then quantity");

            // Each nullable field matches null only against null and otherwise by value, so an
            // order with an empty field groups only with other orders whose field is empty.
            var workOrders = dc.TableWorkOrders.Select(p => p).Where(S => S.CustomerId == this.Data.CustomerId)
            .Where(S => S.ContractorId == this.Data.ContractorId)
                .Where(S => (this.Data.CustomerWorkOrderNumber == null) ? S.CustomerWorkOrderNumber == null : S.CustomerWorkOrderNumber == this.Data.CustomerWorkOrderNumber)
                .Where(S => (this.Data.ContractorWorkOrderNumber == null) ? S.ContractorWorkOrderNumber == null : S.ContractorWorkOrderNumber == this.Data.ContractorWorkOrderNumber)
                .Where(S => (this.Data.ContractorLotNumber == null) ? S.ContractorLotNumber == null : S.ContractorLotNumber == this.Data.ContractorLotNumber)
                .Where(S => (this.Data.CustomerPriority == null) ? S.CustomerPriority == null : S.CustomerPriority == this.Data.CustomerPriority)
                .Where(S => (this.Data.CustomerCatalougeCode == null) ? S.CustomerCatalougeCode == null : S.CustomerCatalougeCode == this.Data.CustomerCatalougeCode)
                .Where(S => (this.Data.TextFieldA == null) ? S.TextFieldA == null : S.TextFieldA == this.Data.TextFieldA)
                .Where(S => (this.Data.TextFieldB == null) ? S.TextFieldB == null : S.TextFieldB == this.Data.TextFieldB)
                .Where(S => (this.Data.TextFieldC == null) ? S.TextFieldC == null : S.TextFieldC == this.Data.TextFieldC)
                .Where(S => (this.Data.OrderNumber == null) ? S.OrderNumber == null : S.OrderNumber == this.Data.OrderNumber)
                .Where(S => (this.Data.ContractorCatalogueCode == null) ? S.ContractorCatalogueCode == null : S.ContractorCatalogueCode == this.Data.ContractorCatalogueCode)
                .Where(S => (this.Data.CustomerOrderNumber == null) ? S.CustomerOrderNumber == null : S.CustomerOrderNumber == this.Data.CustomerOrderNumber)
                .OrderByDescending(S => S.SplitId);
            List<TableWorkOrder> rows = workOrders.ToList<TableWorkOrder>();
            // An empty result means no stored order matches this order's field values.
            if (rows.Count == 0)
                throw new System.Exception("Order not found.");

            // The copy constructor builds a new record from this order's fields, which is then
            // adjusted below.
            clsWorkOrder row = new clsWorkOrder(this._DataRow);
            // Descending order puts the highest SplitId first; e.g. if it is 2, the new row gets
            // 3, and a null there starts the numbering at 1.
            if (rows[0].SplitId == null)
                row._DataRow.SplitId = 1;
            else
                row._DataRow.SplitId = (rows[0].SplitId + 1);

            // E.g. a quantity of 100 split by 30 leaves 70 on this order and gives 30 to the new
            // row.
            this.Data.Quantity = this.Data.Quantity - splitQuantity;
            row._DataRow.Quantity = splitQuantity;

            row._DataRow.Project = this.Data.Project;
            // The copy constructor does not copy debate, so it is set here.
            row._DataRow.debate = this.Data.debate;

            row._DataRow.NewForAlert = false;
            if (disqualify)
            {
                // The copy still holds the source's delivery date, which is preserved here before
                // it is overwritten two lines below.
                row._DataRow.originalActualDeliveryDate = row.Data.ActualDelivaryDate;
                row._DataRow.disqualifyDate = DateTime.Now;
                row._DataRow.ActualDelivaryDate = CONST_DateDeleted;
                row._DataRow.originalWOForDisqualify = this.Data.WorkOrderId;
            }

            // The new row is saved before this order's reduced quantity, and its id is read
            // afterwards.
            row.Save();
            this.Save();

            return row.Data.WorkOrderId;
        }
        #endregion
    }
}
