/*
 * Wraps one work-order record together with its own data context, either loading the record by id
 * or copying fields from an existing record into a fresh one. The static split entry points load
 * an order by id and pass it to the instance split, which uses the copy constructor to create the
 * split-off portion.
 */
using System.Linq;
using System.Web;
using LANVOVEX.Dal;

namespace LANVOVEX.Bll
{
    public partial class clsWorkOrder
    {
        private const bool ToCheckDates = false;
        /// <summary>
        /// Each instance has its own context, and the id constructors replace it before querying,
        /// so a loaded row is tracked by the context of the instance that holds it.
        /// </summary>
        private LANVOVEX.Dal.lqCyberioDataContext dc = new  lqCyberioDataContext();
        /// <summary>
        /// Only the id constructors set this, to true when a row with the given id was found.
        /// </summary>
        public bool IsExist = false;
        /// <summary>
        /// This stays null when the id lookup finds nothing.
        /// </summary>
        private LANVOVEX.Dal.TableWorkOrder _DataRow = null;

        public clsWorkOrder()
        {
            _DataRow = new TableWorkOrder();
        }
        public clsWorkOrder(int woId)
        {
            dc = new lqCyberioDataContext();
            IsExist = false;
            _DataRow = null;
            // FirstOrDefault returns null when no row has this id, and IsExist then stays false.
            _DataRow = (from S in dc.TableWorkOrders
                        where S.WorkOrderId == woId
                        select S).FirstOrDefault();
            if (_DataRow != null)
                IsExist = true;
        }

        public clsWorkOrder(int woId, bool latestDist)
        {
            dc = new lqCyberioDataContext();
            IsExist = false;
            _DataRow = null;

            _DataRow = (from S in dc.TableWorkOrders
                        where S.WorkOrderId == woId
                        select S).FirstOrDefault();
            if (_DataRow != null) IsExist = true;
        }

        /// <summary>
        /// Copies the business fields into a new record; WorkOrderId, debate and NewForAlert are
        /// not copied, so callers set those that they need.
        /// </summary>
        public clsWorkOrder(LANVOVEX.Dal.TableWorkOrder val)
        {
            _DataRow = new TableWorkOrder();
            _DataRow.TotalSum = val.TotalSum;
            _DataRow.TextFieldB = val.TextFieldB;
            _DataRow.TextFieldC = val.TextFieldC;
            _DataRow.TextFieldA = val.TextFieldA;
            _DataRow.DateFieldA = val.DateFieldA;
            _DataRow.DateFieldB = val.DateFieldB;
            _DataRow.SplitId = val.SplitId;
            _DataRow.SendDate = val.SendDate;
            _DataRow.RequestedDelivaryDate = val.RequestedDelivaryDate;
            _DataRow.Remarks = val.Remarks;
            _DataRow.Quantity = val.Quantity;
            _DataRow.ProductDescription = val.ProductDescription;
            _DataRow.PlannedDelivaryDate = val.PlannedDelivaryDate;
            _DataRow.OrderNumber = val.OrderNumber;
            _DataRow.CustomerWorkOrderNumber = val.CustomerWorkOrderNumber;
            _DataRow.CustomerPriority = val.CustomerPriority;
            _DataRow.CustomerId = val.CustomerId;
            _DataRow.CustomerCatalougeCode = val.CustomerCatalougeCode;
            _DataRow.ContractorWorkOrderNumber = val.ContractorWorkOrderNumber;
            _DataRow.ContractorLotNumber = val.ContractorLotNumber;
            _DataRow.ContractorId = val.ContractorId;
            _DataRow.ContractorCatalogueCode = val.ContractorCatalogueCode;
            _DataRow.ActualDelivaryDate = val.ActualDelivaryDate;
            _DataRow.CustomerOrderNumber = val.CustomerOrderNumber;
            _DataRow.Project = val.Project;
            _DataRow.originalActualDeliveryDate = val.originalActualDeliveryDate;
            _DataRow.disqualifyDate = val.disqualifyDate;
            _DataRow.originalWOForDisqualify = val.originalWOForDisqualify;
        }

        /// <summary>
        /// Performs a plain split and discards the new row's id.
        /// </summary>
        public static void SplitWorkOrder(int workOrderID, decimal splitQuantity)
        {
            clsWorkOrder workOrder = new clsWorkOrder(workOrderID);
            workOrder.SplitWorkOrder(splitQuantity, false);
        }

        /// <summary>
        /// Marks the split-off portion as disqualified and returns its id.
        /// </summary>
        public static int SplitWorkOrderWithDisqalify(int workOrderID, decimal splitQuantity)
        {
            clsWorkOrder workOrder = new clsWorkOrder(workOrderID);
            return workOrder.SplitWorkOrder(splitQuantity, true);
        }
    }
}
