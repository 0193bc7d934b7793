/*
 * Reads and changes organization records through a LINQ to SQL data context, and builds the report
 * tables used by the advanced reports. An instance wraps one TableOrganization row with its own
 * long-lived context: you construct it empty or by id, edit the row through Data, and then call
 * Save, which inserts or updates depending on IsExist. The static methods each open and dispose
 * their own context and return lists or filled typed DataTables. The tag ratings chain together:
 * RateContractorsByTag counts each organization's relation rows, RateContractors turns those
 * counts into ranks, and SelfRating looks up one organization's rank for each of its tags.
 */
using System;
using System.Data;
using LANVOVEX.Dal;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Web.UI;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using LANVOVEX.Reports.AdvancedReports;
using System.Security.AccessControl;
using System.Data.SqlClient;


namespace LANVOVEX.Bll
{
    /// <summary>
    /// The DataObject attribute marks the class for design-time binding, such as by an
    /// ObjectDataSource.
    /// </summary>
    [DataObject]
    public class clsOrganization
    {
        /// <summary>
        /// True only when the id constructor found a matching row. Save reads it to choose between
        /// an update and an insert.
        /// </summary>
        public bool IsExist = false;

        /// <summary>
        /// This context stays open for the life of the instance so that changes to the row it
        /// loaded are tracked and written back by Save.
        /// </summary>
        private lqCyberioDataContext _db = null;
        private TableOrganization _DataRow = null;

        /// <summary>
        /// Starts with a blank, untracked row, so a later Save inserts it as a new organization.
        /// </summary>
        public clsOrganization()
        {
            _db = new lqCyberioDataContext();
            _DataRow = new TableOrganization();
            IsExist = false;
        }

        /// <summary>
        /// Loads the organization with the given id. If no row matches, it falls back to a blank
        /// row with IsExist false, so Save inserts instead of updating.
        /// </summary>
        public clsOrganization(int Id)
        {
            IsExist = false;
            _db = null;
            _DataRow = null;

            _db = new lqCyberioDataContext();
            _DataRow = _db.TableOrganizations.Where(o => o.OrganizationId == Id).FirstOrDefault();

            if (_DataRow != null)
            {
                IsExist = true;
            }
            else
            {
                _DataRow = new TableOrganization();
                IsExist = false;
            }
        }

        /// <summary>
        /// IsClient is nullable, so the null check keeps organizations with no value out of the
        /// result, along with those set to false.
        /// </summary>
        public static List<TableOrganization> GetClients()
        {
            using (lqCyberioDataContext db = new lqCyberioDataContext())
            {
                return db.TableOrganizations.Where(o => o.IsClient != null && (Boolean)o.IsClient).ToList();
            }
        }

        public static List<TableOrganization> GetAllOrganizations()
        {
            using (lqCyberioDataContext db = new lqCyberioDataContext())
            {
                return (from p in db.TableOrganizations
                        select p).ToList();
            }
        }

        /// <summary>
        /// Puts an unsaved placeholder with id 0 at index 0, ahead of every real organization, for
        /// drop-down lists. Callers can treat a selected id of 0 as "nothing chosen".
        /// </summary>
        public static List<TableOrganization> GetOrganizationsPlusSelect()
        {
            using (lqCyberioDataContext db = new lqCyberioDataContext())
            {
                List<TableOrganization> List = new List<TableOrganization>();
                TableOrganization selectItem = new TableOrganization();
                selectItem.OrganizationId = 0;
                selectItem.OrganizationName = "<Select Organiztion>";
                List.Add(selectItem);
                List.AddRange((from org in db.TableOrganizations select org).ToList());
                return List;
            }
        }

        public static List<TableOrganization> GetContractors()
        {
            using (lqCyberioDataContext db = new lqCyberioDataContext())
            {
                return db.TableOrganizations.Where(o => o.IsContractor == true).ToList();
            }
        }

        /// <summary>
        /// The name filter is a substring match, so "ab" finds "Cab Co" as well as names that start
        /// with "ab".
        /// </summary>
        public static List<TableOrganization> GetContractors(string prefix)
        {
            using (lqCyberioDataContext db = new lqCyberioDataContext())
            {
                return db.TableOrganizations.Where(o => (o.IsContractor == true && o.OrganizationName.Contains(prefix))).ToList();
            }
        }

        /// <summary>
        /// Returns organizations that match the name, classification and tag filters, each paired
        /// with how many relation rows name it as customer or contractor. Keys are inserted in
        /// descending count order.
        /// </summary>
        public static Dictionary<TableOrganization, int> GetContractorsForSearch(String prefix, int classificationId, String Tag)
        {
            // A null prefix becomes empty, and an empty Contains matches every name.
            if (prefix == null)
                prefix = "";
            using (lqCyberioDataContext db = new lqCyberioDataContext())
            {
                // A classificationId of 0 turns off the classification filter, and a Tag of "%"
                // turns off the tag filter. The join returns one pair per classification row, so
                // the same organization can appear more than once.
                List<TableOrganization> ContractorsList = db.TableOrganizations.Join(db.TableOrganizationClassifications, o => o.OrganizationId, p => p.OrganizationId, (o, p) => new { o, p }).
                Where(pair => pair.o.OrganizationName.Contains(prefix) && ((int)pair.p.ClassificationId == classificationId || classificationId == 0) && (pair.o.Tag.Contains(Tag) || Tag == "%")).Select(pair => pair.o).ToList();
                Dictionary<TableOrganization, int> retVal = new Dictionary<TableOrganization, int>();
                foreach (TableOrganization Contractor in ContractorsList)
                {
                    // Within one context, LINQ to SQL returns the same entity instance for the
                    // same row. This check therefore skips organizations already counted through
                    // another classification.
                    if (!retVal.Keys.Contains(Contractor))
                    {
                        int count = db.TableOrganizationRelations.Where(S => S.CustomerId == Contractor.OrganizationId || S.ContractorId == Contractor.OrganizationId).Count();
                        retVal.Add(Contractor, count);
                    }
                }
                // OrderByDescending is stable, so organizations with equal counts keep the order
                // in which they were first found. The second dictionary is then filled in this
                // sorted order.
                IOrderedEnumerable<TableOrganization> SortedRet = retVal.Keys.OrderByDescending(k => retVal[k]);
                Dictionary<TableOrganization, int> retVal2 = new Dictionary<TableOrganization, int>();
                foreach (TableOrganization Key in SortedRet)
                {
                    retVal2.Add(Key, retVal[Key]);
                }
                return retVal2;
            }
        }

        /// <summary>
        /// Totals work-order quantity per contractor per calendar month. Each order adds its full
        /// quantity to every month from the month it was sent up to the month of its delivery, or
        /// of today if it is still open. The role of OrgId, contractor or customer, comes from its
        /// IsClient flag.
        /// </summary>
        public static LANVOVEX.Reports.AdvancedReports.dsAdvancedRpt.TableQuantityPerMonth2DataTable GetQuantityPerMonthReport(int OrgId, int SelectedOrgId, String DateColumn, DateTime DateStart, DateTime DateEnd)
        {
            var organization = new clsOrganization(OrgId);

            List<TableWorkOrder> workOrders = null;
            LANVOVEX.Reports.AdvancedReports.dsAdvancedRpt.TableQuantityPerMonth2DataTable dt;
            using (lqCyberioDataContext db = new lqCyberioDataContext())
            {
                IQueryable<TableWorkOrder> query;
                // A SelectedOrgId of zero or less means every counterpart. Otherwise only orders
                // between OrgId and that organization are kept. Every branch drops orders carrying
                // the deleted marker date and orders with no positive quantity.
                if (SelectedOrgId <=0)
                    if (organization.Data.IsClient != true)
                        query = (from wo in db.TableWorkOrders
                                 where wo.ContractorId == OrgId && (wo.ActualDelivaryDate != clsWorkOrder.CONST_DateDeleted || wo.ActualDelivaryDate == null) && wo.Quantity > 0
                                 select wo);
                    else
                        query = (from wo in db.TableWorkOrders
                                 where wo.CustomerId == OrgId && (wo.ActualDelivaryDate != clsWorkOrder.CONST_DateDeleted || wo.ActualDelivaryDate == null) && wo.Quantity > 0
                                 select wo);
                else
                    if (organization.Data.IsClient != true)
                        query = (from wo in db.TableWorkOrders
                                 where (wo.CustomerId == SelectedOrgId) && (wo.ContractorId == OrgId) &&
                                   (wo.ActualDelivaryDate != clsWorkOrder.CONST_DateDeleted || wo.ActualDelivaryDate == null) && wo.Quantity > 0
                                 select wo);
                    else
                        query = (from wo in db.TableWorkOrders
                                 where (wo.CustomerId == OrgId) && (wo.ContractorId == SelectedOrgId) &&
                                   (wo.ActualDelivaryDate != clsWorkOrder.CONST_DateDeleted || wo.ActualDelivaryDate == null) && wo.Quantity > 0
                                 select wo);
                // The name of the date column picks which date is checked against the range. Any
                // unrecognised name falls back to SendDate.
                switch (DateColumn)
                {
                    case "RequestedDelivaryDate":
                        workOrders = query.Where(o => o.RequestedDelivaryDate >= DateStart && o.RequestedDelivaryDate <= DateEnd).ToList();
                        break;
                    case "PlannedDelivaryDate":
                        workOrders = query.Where(o => o.PlannedDelivaryDate >= DateStart && o.PlannedDelivaryDate <= DateEnd).ToList();
                        break;
                    case "ActualDelivaryDate":
                        workOrders = query.Where(o => o.ActualDelivaryDate >= DateStart && o.ActualDelivaryDate <= DateEnd).ToList();
                        break;
                    default:
                        workOrders = query.Where(o => o.SendDate >= DateStart && o.SendDate <= DateEnd).ToList();
                        break;
                }
                dt = new LANVOVEX.Reports.AdvancedReports.dsAdvancedRpt.TableQuantityPerMonth2DataTable();
                foreach (var w in workOrders)
                {
                    // The month loop stops at this date. A missing or future actual delivery is
                    // capped at today, so open orders keep counting up to the current month.
                    DateTime EndDate;
                    if (w.ActualDelivaryDate == null)
                        EndDate = DateTime.Today;
                    else if (w.ActualDelivaryDate > DateTime.Today)
                        EndDate = DateTime.Today;
                    else
                        EndDate = (DateTime)w.ActualDelivaryDate;
                    if (w.SendDate != null)
                    {
                        // Moves back to the first day of the send month. For example, the 15th
                        // minus 14 days gives the 1st.
                        DateTime TempDate = ((DateTime)w.SendDate).AddDays(-((DateTime)w.SendDate).Day + 1);
                        // The quantity is added before the end check, so every order with a
                        // SendDate counts at least once. For example, an order sent mid-March and
                        // delivered mid-May adds to March, April and May, and then 1 June is past
                        // the end, so the loop stops.
                        while (true)
                        {
                            // Looks for an existing row for this contractor and month using a
                            // DataTable filter expression with a #yyyy-MM-dd# date literal. Rows
                            // are keyed by contractor even when the report is run for a client.
                            DataRow[] rows = dt.Select(String.Format("([ContractorId]={0}) and ([WoMonth]=#{1}#)", w.ContractorId, TempDate.ToString("yyyy-MM-dd")));
                            LANVOVEX.Reports.AdvancedReports.dsAdvancedRpt.TableQuantityPerMonth2Row row;
                            if (rows.Length > 0)
                            {
                                row = (LANVOVEX.Reports.AdvancedReports.dsAdvancedRpt.TableQuantityPerMonth2Row)rows[0];
                            }
                            else
                            {
                                // The first order seen for a contractor and month creates the row
                                // with a zero total. Later orders for the same pair add to it.
                                row = dt.NewTableQuantityPerMonth2Row();
                                row.ContractorId = (int)w.ContractorId;
                                row.ContractorName = w.TableOrganization1.OrganizationName;
                                row.WoMonth = TempDate;
                                row.SumOfQuantity = 0;
                                dt.Rows.Add(row);
                            }
                            row.SumOfQuantity += (decimal)w.Quantity;
                            TempDate = TempDate.AddMonths(1);
                            if (TempDate > EndDate)
                                break;
                        }
                    }
                }
            }

            return (dt);
        }
        class ContructorMonth
        {
            int ContructorId { get; set; }
            string MonthId { get; set; }
        }

        /// <summary>
        /// Builds one row per day of the range. QuantityBase is the cumulative quantity of
        /// top-level work orders due by that day. QuantityAdded is the child deliveries up to that
        /// day minus that same due quantity.
        /// </summary>
        public static LANVOVEX.Reports.AdvancedReports.dsAdvancedRpt.TableDeliveredQuantities2DataTable GetInventoryBalanceForReport(int ContractorId, int CustomerId, String DateColumn, DateTime DateStart, DateTime DateEnd)
        {
            // An anonymous object that bundles the filter values so the queries below all read
            // from one place.
            var Params = new { ContractorId, CustomerId, DateStart, DateEnd };
            Dictionary<DateTime, Decimal> QuantityBaseview = new Dictionary<DateTime, decimal>();
            Dictionary<DateTime, Decimal> QuantityAddedview = new Dictionary<DateTime, decimal>();
            LANVOVEX.Reports.AdvancedReports.dsAdvancedRpt.TableDeliveredQuantities2DataTable retval = null;
            // Pre-fills every day from DateStart.Date to DateEnd.Date with zero, so that days with
            // no activity still produce a row and the += updates below find their keys.
            for (DateTime tempDate = Params.DateStart.Date; tempDate <= Params.DateEnd.Date; tempDate = tempDate.AddDays(1))
            {
                QuantityBaseview[tempDate] = 0;
                QuantityAddedview[tempDate] = 0;
            }
            using (lqCyberioDataContext db = new lqCyberioDataContext())
            {
                IQueryable<TableWorkOrder> list;
                // Only top-level orders are selected: originalWoForDist null, sent by DateEnd,
                // with a positive quantity. The date test also keeps deleted-marker orders whose
                // actual date is on or after DateStart.
                list = (from wo in db.TableWorkOrders
                        where wo.CustomerId == Params.CustomerId && wo.ContractorId == Params.ContractorId &&
                            (wo.ActualDelivaryDate != clsWorkOrder.CONST_DateDeleted || wo.ActualDelivaryDate == null || wo.ActualDelivaryDate >= Params.DateStart)
                            && wo.Quantity > 0 && wo.SendDate <= Params.DateEnd
                             && wo.originalWoForDist == null
                        select wo);
                // A ContractorId of 0 drops the contractor filter. If it is not 0, a CustomerId of
                // 0 drops the customer filter. When both ids are given, the first query is used
                // unchanged.
                if (Params.ContractorId == 0)
                    list = (from wo in db.TableWorkOrders
                            where wo.CustomerId == Params.CustomerId &&
                                (wo.ActualDelivaryDate != clsWorkOrder.CONST_DateDeleted || wo.ActualDelivaryDate == null || wo.ActualDelivaryDate >= Params.DateStart)
                                && wo.Quantity > 0 && wo.SendDate <= Params.DateEnd
                                && wo.originalWoForDist == null
                            select wo);
                else if (Params.CustomerId == 0)
                    list = (from wo in db.TableWorkOrders
                            where wo.ContractorId == Params.ContractorId &&
                                (wo.ActualDelivaryDate != clsWorkOrder.CONST_DateDeleted || wo.ActualDelivaryDate == null || wo.ActualDelivaryDate >= Params.DateStart)
                                && wo.Quantity > 0 && wo.SendDate <= Params.DateEnd
                                && wo.originalWoForDist == null
                            select wo);
                var wos = list.ToList();
                
                foreach (var w in wos)
                {
                    // Child orders point back to their parent through originalWoForDist. Only
                    // children with an actual delivery date and a quantity count as delivered.
                    var ChildWos = (from wo in db.TableWorkOrders
                                    where wo.originalWoForDist == w.WorkOrderId && (wo.ActualDelivaryDate != null) 
                                    && wo.Quantity != null
                                    select wo).ToList();
                    foreach (var wo in ChildWos)
                    {
                        // Each child's quantity is added to every day from its delivery day, or
                        // from DateStart if it was delivered earlier, through DateEnd. The
                        // delivered total therefore accumulates.
                        DateTime tempDate = Params.DateStart;
                        if (((DateTime)wo.ActualDelivaryDate).Date > tempDate)
                            tempDate = ((DateTime)wo.ActualDelivaryDate).Date;
                       
                        for (; tempDate <= Params.DateEnd; tempDate = tempDate.AddDays(1))
                        {
                            QuantityAddedview[tempDate] += (Decimal)wo.Quantity;
                        }
                    }
                    if (w.Quantity != null)
                    {
                        // The day from which the parent's quantity is due. It is the requested
                        // date when DateColumn asks for it, and the planned date otherwise. A
                        // missing date leaves it at DateEnd.
                        DateTime priorization;

                        priorization = Params.DateEnd;

                        if (DateColumn == "RequestedDelivaryDate")
                        {
                            if (w.RequestedDelivaryDate != null)
                            {
                                priorization = ((DateTime)w.RequestedDelivaryDate).Date;
                            }
                        }
                        else
                        {
                            if (w.PlannedDelivaryDate != null)
                            {
                                priorization = ((DateTime)w.PlannedDelivaryDate).Date;
                            }
                        }
                        // A due day before the range is clamped to DateStart, so earlier
                        // obligations still count on every day of the range.
                        if (priorization < Params.DateStart)
                            priorization = Params.DateStart;


                        // For example, take a parent of 100 due on day 3 and a child delivering 40
                        // on day 5, over days 1 to 7. Base is 0, 0, 100, 100, 100, 100, 100 and
                        // Added is 0, 0, -100, -100, -60, -60, -60.
                        for (DateTime tempDate = priorization; tempDate <= Params.DateEnd; tempDate = tempDate.AddDays(1))
                        {
                            QuantityBaseview[tempDate] += (Decimal)w.Quantity;
                            QuantityAddedview[tempDate] -= (Decimal)w.Quantity;
                        }
                    }
                }

               retval = new LANVOVEX.Reports.AdvancedReports.dsAdvancedRpt.TableDeliveredQuantities2DataTable();
               // Copies the two per-day dictionaries into typed rows, pairing each day's base and
               // added values.
               foreach (var pair in QuantityBaseview)
               {
                   var row = retval.NewTableDeliveredQuantities2Row();
                   row.DeliveredDate = pair.Key;
                   row.QuantityBase = pair.Value;
                   row.QuantityAdded = QuantityAddedview[pair.Key];
                   retval.Rows.Add(row);
               }

            }
            
            return (retval);


        }
        /// <summary>
        /// For each comma-separated tag of the organization, rates it by its 1-based position among
        /// all organizations whose Tag contains that tag, in the order the database returns them.
        /// Tags are not trimmed here.
        /// </summary>
        public static LANVOVEX.Reports.AdvancedReports.dsAdvancedRpt.TableSearchTagRatingDataTable GetContractorsForReport(int OrgId)
        {
            using (lqCyberioDataContext db = new lqCyberioDataContext())
            {
                LANVOVEX.Reports.AdvancedReports.dsAdvancedRpt.TableSearchTagRatingDataTable dt = new LANVOVEX.Reports.AdvancedReports.dsAdvancedRpt.TableSearchTagRatingDataTable();

                var row = db.TableOrganizations.Where(org => org.OrganizationId == OrgId).FirstOrDefault();

                // An organization that is missing or has no tags produces an empty table.
                if ((row != null) && (!String.IsNullOrEmpty(row.Tag)))
                {
                    string[] Tag = row.Tag.Split(new char[] { ',' });
                    foreach (var tag in Tag)
                    {
                        var tempTable = db.TableOrganizations.Where(
                            (o) => o.Tag.Contains(tag)).ToList();
                        DataRow r = dt.NewRow();
                        r["Tag"] = tag;
                        // FindIndex returns -1 when the organization is not in the list, which
                        // gives a rating of 0.
                        r["Rating"] = tempTable.FindIndex(S => S.OrganizationId == row.OrganizationId) + 1;
                        dt.Rows.Add(r);
                    }
                }
                return dt;
            }
        }
        /// <summary>
        /// The Dictionary indexer throws KeyNotFoundException when OrgId has no rank in the map.
        /// </summary>
        public static int SelfRatingByTag(Dictionary<int, int> Rating, int OrgId)
        {
            return Rating[OrgId];
        }





        /// <summary>
        /// Builds one row per tag of the organization. Each rating is the organization's rank,
        /// counting 1 as the most relations, among the organizations that carry that tag.
        /// </summary>
        public static LANVOVEX.Reports.AdvancedReports.dsAdvancedRpt.TableSearchTagRatingDataTable SelfRating(int OrgId)
        {
            using (lqCyberioDataContext db = new lqCyberioDataContext())
            {
                LANVOVEX.Reports.AdvancedReports.dsAdvancedRpt.TableSearchTagRatingDataTable dt = new LANVOVEX.Reports.AdvancedReports.dsAdvancedRpt.TableSearchTagRatingDataTable();

                var row = new clsOrganization(OrgId);
                if ((row.IsExist) && (!String.IsNullOrEmpty(row.Data.Tag)))
                {


                    string[] Tag = row.Data.Tag.Split(new char[] { ',' });

                    foreach (var tag in Tag)
                    {
                        DataRow r = dt.NewRow();
                        r["Tag"] = tag;
                        // The tag is trimmed before ranking, so "a, b" is rated as "a" and "b".
                        // The organization's own Tag contains its trimmed tags, so it appears in
                        // the ranking.
                        r["Rating"] = SelfRatingByTag(RateContractorsByTag(tag.Trim()), row.Data.OrganizationId);
                        dt.Rows.Add(r);


                    }


                }
                return dt;
            }

        }


        /// <summary>
        /// Turns a map of id to score into a map of id to rank, where 1 is the highest score. Ties
        /// get consecutive distinct ranks in enumeration order. For example, scores {5:3, 7:9, 8:3}
        /// give 7→1, 5→2 and 8→3.
        /// </summary>
        public static Dictionary<int, int> RateContractors(Dictionary<int, int> ContList)
        {

            IOrderedEnumerable<KeyValuePair<int, int>> KeyList =
                                                ContList.OrderByDescending
                                                (o => o.Value);

            int i = 1;
            Dictionary<int, int> retVal = new Dictionary<int, int>();
            foreach (var O in KeyList)
            {
                retVal.Add(O.Key, i);
                i++;
            }
            return retVal;
        }



        /// <summary>
        /// Counts the relation rows in which each organization whose Tag contains TagName is the
        /// customer or the contractor, then ranks those counts. Contains is a substring match, so a
        /// short tag also matches longer tags that contain it.
        /// </summary>
        public static Dictionary<int, int> RateContractorsByTag(string TagName)
        {

            using (lqCyberioDataContext db = new lqCyberioDataContext())
            {
                Dictionary<int, int> relationCounts = new Dictionary<int, int>();
                List<TableOrganization> Contractors = db.TableOrganizations.Where((o) => o.Tag.Contains(TagName)).ToList();
                foreach (TableOrganization Contractor in Contractors)
                {
                    if (!relationCounts.Keys.Contains(Contractor.OrganizationId))
                    {
                        int Overlap = db.TableOrganizationRelations.Where(S => S.CustomerId == Contractor.OrganizationId || S.ContractorId == Contractor.OrganizationId).Count();
                        relationCounts.Add(Contractor.OrganizationId, Overlap);
                    }
                }
                return RateContractors(relationCounts);
            }

        }

        /// <summary>
        /// ContractorId is nullable, so the organization id is cast to int? for the join. Each
        /// matching relation row yields an entry, so one contractor can be listed more than once.
        /// </summary>
        public static List<TableOrganization> GetContractorsByClientId(int clientId)
        {
            using (lqCyberioDataContext db = new lqCyberioDataContext())
            {
                var Contractors = db.TableOrganizationRelations.Join(db.TableOrganizations,
                                                                     p => p.ContractorId, q => (int?)q.OrganizationId,
                                                                     (p, q) => new { p, q }).Where(
                                                                        pair => pair.p.CustomerId == clientId
                                                                        ).Select(pair => pair.q).ToList();




                return Contractors;

            }
        }


        /// <summary>
        /// This mirrors GetContractorsByClientId with the roles swapped: it follows CustomerId for
        /// relations whose contractor is ContractorId.
        /// </summary>
        public static List<TableOrganization> GetClientsByContractorId(int ContractorId)
        {
            using (lqCyberioDataContext db = new lqCyberioDataContext())
            {
                var Customers = db.TableOrganizationRelations.Join(db.TableOrganizations,
                                                                      p => p.CustomerId, q => (int?)q.OrganizationId,
                                                                      (p, q) => new { p, q }).Where(
                                                                         pair => pair.p.ContractorId == ContractorId
                                                                         ).Select(pair => pair.q).ToList();


                return Customers;
            }

        }


        /// <summary>
        /// Deletes the organization only when no relation row and no work order refers to it on
        /// either side. It returns false when it is still referenced or not found, and true after
        /// the delete is submitted.
        /// </summary>
        public static Boolean DeleteOrg(int OrgId)
        {
            using (lqCyberioDataContext db = new lqCyberioDataContext())
            {
                var Related = db.TableOrganizationRelations.Where(p => (p.ContractorId == OrgId) || (p.CustomerId == OrgId)).ToList();

                

                if (Related.Count > 0)
                    return false;
                var WorkOrders = (from wo in db.TableWorkOrders
                                  where wo.ContractorId == OrgId || wo.CustomerId == OrgId
                                  select wo).ToList();
                if (WorkOrders.Count > 0)
                    return false;
                TableOrganization organizationInfo = db.TableOrganizations.Where(orgDetails => orgDetails.OrganizationId == OrgId).FirstOrDefault<TableOrganization>();
                if (organizationInfo == null)
                    return false;
                db.TableOrganizations.DeleteOnSubmit(organizationInfo);
                db.SubmitChanges();
                return true;
            }
        }


        public static TableOrganization GetOrganizationById(int OrgId)
        {
            using (lqCyberioDataContext db = new lqCyberioDataContext())
            {
                return (from o in db.TableOrganizations
                        where o.OrganizationId == OrgId
                        select o).FirstOrDefault();
            }
        }

        public static List<TableOrganization> GetOrgByNameAndClassification(int ClassificationId, String OrgName)
        {
            using (lqCyberioDataContext db = new lqCyberioDataContext())
            {
                List<TableOrganization> l = db.TableOrganizations.Join(db.TableOrganizationClassifications, o => o.OrganizationId, p => p.OrganizationId, (o, p) => new { o, p }).
                Where(pair => pair.o.OrganizationName.Contains(OrgName)
                    && ( (int)pair.p.ClassificationId == ClassificationId || ClassificationId == 0)
                    ).Select(pair => pair.o).ToList();
                return l;
            }
        }

        /// <summary>
        /// FirstOrDefault gives null, not the initial empty string, when no organization has this
        /// id.
        /// </summary>
        public static String GetOrgNameById(int OrgId)
        {
            String retVal = "";
            using (lqCyberioDataContext db = new lqCyberioDataContext())
            {
                retVal = (from o in db.TableOrganizations
                          where o.OrganizationId == OrgId
                          select o.OrganizationName).FirstOrDefault();
            }
            return retVal;
        }

        /// <summary>
        /// Gives false for an unknown id and for a null IsClient, because FirstOrDefault of bool is
        /// false.
        /// </summary>
        public static Boolean IsClient(int OrgId)
        {
            Boolean retVal = false;
            using (lqCyberioDataContext db = new lqCyberioDataContext())
            {
                retVal = (from o in db.TableOrganizations
                              where o.OrganizationId == OrgId
                              select o.IsClient.HasValue ? o.IsClient.Value : false).FirstOrDefault();
            }

            return retVal;
        }
        /// <summary>
        /// This runs the same IsClient query as IsClient, so both return the same value for a given
        /// id.
        /// </summary>
        public static Boolean CanBeClient(int OrgId)
        {
            Boolean retVal = false;
            using (lqCyberioDataContext db = new lqCyberioDataContext())
            {
                retVal = (from o in db.TableOrganizations
                          where o.OrganizationId == OrgId
                          select o.IsClient.HasValue ? o.IsClient.Value : false).FirstOrDefault();
            }

            return retVal;
        }
        /// <summary>
        /// Works like CanBeClient but reads IsContractor.
        /// </summary>
        public static Boolean CanBeContructor(int OrgId)
        {
            Boolean retVal = false;
            using (lqCyberioDataContext db = new lqCyberioDataContext())
            {
                retVal = (from o in db.TableOrganizations
                          where o.OrganizationId == OrgId
                          select o.IsContractor.HasValue ? o.IsContractor.Value : false).FirstOrDefault();
            }

            return retVal;
        }




        /// <summary>
        /// An existing row is already tracked by _db, so SubmitChanges writes the edits made
        /// through Data. A new row is stamped with its creation date and queued for insert first.
        /// Both paths record the update time and clsUser.CurrentUserId.
        /// </summary>
        public void Save()
        {
            if (IsExist)
            {
                _DataRow.UpdateDate = DateTime.Now;
                _DataRow.UpdateBy = clsUser.CurrentUserId;
                _db.SubmitChanges();
            }
            else
            {
                _DataRow.DateCreated = DateTime.Now;
                _DataRow.UpdateDate = DateTime.Now;
                _DataRow.UpdateBy = clsUser.CurrentUserId;
                _db.TableOrganizations.InsertOnSubmit(_DataRow);
                _db.SubmitChanges();
            }
        }

        /// <summary>
        /// The row that Save writes. Callers set its fields through this property and then call
        /// Save.
        /// </summary>
        public TableOrganization Data
        {
            get { return _DataRow; }
        }

    }

}
