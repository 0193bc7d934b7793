/*
 * Stores and queries customer–contractor links between organizations, built on LINQ to SQL. An
 * instance holds one relation row and the data context it came from: the two-id constructor loads
 * the row or prepares a new one, callers edit it through Data, and Save then updates or inserts
 * depending on IsExist. The static helpers each open and dispose their own context and work only
 * on the ids passed in. DeleteRelation first calls getWorkOrdersCount and removes the link only
 * when no undelivered work orders remain between the pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.ComponentModel;
using System.Data.Linq;
using LANVOVEX.Dal;
namespace LANVOVEX.Bll
{
    [DataObject]
    public class clsOrganizationRelation
    {
        /// <summary>
        /// The context that loaded _DataRow; Save must submit through this same instance, because
        /// only it tracks the changes made to that row.
        /// </summary>
        private lqCyberioDataContext _db = null;
        private TableOrganizationRelation _DataRow = null;
        /// <summary>
        /// True only when the two-id constructor found a stored row; Save uses it to choose between
        /// update and insert.
        /// </summary>
        public Boolean IsExist = false;

        /// <summary>
        /// Starts with an empty, unattached row and IsExist false, so a later Save inserts it as a
        /// new relation.
        /// </summary>
        public clsOrganizationRelation()
        {
            _db = new lqCyberioDataContext();
            _DataRow = new TableOrganizationRelation();
            this.IsExist = false;
        }


        public clsOrganizationRelation(Int32 ClientId, Int32 ContractorId)
        {
            this.IsExist = false;
            _db = null;
            _DataRow = null;
            _db = new lqCyberioDataContext();

            // Looks for the pair in one direction only: ClientId must be the customer and
            // ContractorId the contractor.
            _DataRow = _db.TableOrganizationRelations.Where(o => o.CustomerId == ClientId && o.ContractorId == ContractorId).FirstOrDefault();
            this.IsExist = _DataRow == null ? false : true;
            // The new row is not attached to _db until Save calls InsertOnSubmit, so nothing is
            // written before then.
            if (!this.IsExist) _DataRow = new TableOrganizationRelation { CustomerId = ClientId, ContractorId = ContractorId };
        }

        /// <summary>
        /// Get contarctor and client of a specfied organization
        /// </summary>
        /// <param name="OrgId">organization id </param>
        /// <returns>Return list of Id and organization of clients and list of id and name of contractors in on entity</returns>
        public static List<clsMessageRelationsContacts> GetOrgContractorAndClients(int OrgId)
        {
            List<clsMessageRelationsContacts> result = new List<clsMessageRelationsContacts>();
            using (var db = new lqCyberioDataContext())
            {
                // Finds the contractors of OrgId, which are rows where OrgId is the customer, each
                // paired with the contractor's organization name.
                List<clsMessageRelationsContacts> QueryContractors = db.TableOrganizationRelations.Join(db.TableOrganizations,
                    orgRelation => orgRelation.ContractorId,
                    org => org.OrganizationId,
                    (orgRelation, org) => new
                    {
                        orgRelation = orgRelation,
                        org = org

                    }).Where(h => h.orgRelation.CustomerId == OrgId).
                      Select(h => new clsMessageRelationsContacts(h.orgRelation.ContractorId.Value, h.org.OrganizationName)).ToList();

                // Finds the clients of OrgId, which are rows where OrgId is the contractor, each
                // paired with the customer's organization name.
                List<clsMessageRelationsContacts> QueryClients = db.TableOrganizationRelations.Join(db.TableOrganizations,
                    orgRelation => orgRelation.CustomerId,
                    org => org.OrganizationId,
                    (orgRelation, org) => new
                    {
                        orgRelation = orgRelation,
                        org = org

                    }).Where(h => h.orgRelation.ContractorId == OrgId).
                      Select(h => new clsMessageRelationsContacts(h.orgRelation.CustomerId.Value, h.org.OrganizationName)).ToList();

                var contacts = QueryContractors.Union(QueryClients).ToList();

                // Grouping by organization id leaves one entry per partner. For example, if org 5
                // is both customer and contractor of org 7, both queries yield 7 but only the
                // first entry, the contractor one, is kept.
                var contactsByOrg = contacts.
                     GroupBy(w => w.GetOrgId).ToList();
                foreach (var orgContacts in contactsByOrg)
                {
                    result.Add(orgContacts.ElementAt<clsMessageRelationsContacts>(0));
                }

            }
            return result;
        }

        public static Boolean CheckOrgRelation(Int32 Client, Int32 ContractorId)
        {
            using (var db = new lqCyberioDataContext())
            {
                // The join with TableOrganizations means a relation counts only if its contractor
                // also has an organization row.
                TableOrganizationRelation relation = db.TableOrganizationRelations.Join(db.TableOrganizations,
                    orgRelation => orgRelation.ContractorId,
                    org => org.OrganizationId,
                    (orgRelation, org) => new
                    {
                        orgRelation = orgRelation,
                        org = org

                    }).Where(h => h.orgRelation.CustomerId == Client && h.orgRelation.ContractorId == ContractorId).Select(h => h.orgRelation).FirstOrDefault<TableOrganizationRelation>();
                if (relation != null)
                    return true;
                else return false;
            }
        }

        /// <summary>
        /// Delete Relationship beteen Org1 and Org2 
        /// </summary>
        public static Boolean DeleteRelation(Int32 OrganizationId, Int32 Contractor)
        {
            using (var db = new lqCyberioDataContext())
            {
                // Deletion is refused, returning false, while the pair still has work orders with
                // no actual delivery date. The count is taken in a separate context.
                if (getWorkOrdersCount(OrganizationId, Contractor) == 0)
                {
                    TableOrganizationRelation relation = db.TableOrganizationRelations.Where(orgRl
                        => orgRl.ContractorId == Contractor && orgRl.CustomerId == OrganizationId).FirstOrDefault();
                    if (relation == null)
                        return false;
                    db.TableOrganizationRelations.DeleteOnSubmit(relation);
                    db.SubmitChanges();

                    return true;
                }
                else return false;
            }
        }

        public static Int32 getWorkOrdersCount(Int32 OrganizationId, Int32 Contractor)
        {
            using (var db = new lqCyberioDataContext())
            {
                // The matching rows are loaded into memory and then counted. Only work orders for
                // this exact customer and contractor direction are included.
                List<TableWorkOrder> wo = db.TableWorkOrders.Where(p => p.CustomerId == OrganizationId && p.ContractorId == Contractor && p.ActualDelivaryDate == null).ToList();
                return wo.Count;
            }
        }

        public void Save()
        {
            // Updates set only UpdateDate and UpdateBy, so DateCreated keeps its original value.
            // Any field edits made through Data are submitted here as well.
            if (this.IsExist)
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
                _db.TableOrganizationRelations.InsertOnSubmit(_DataRow);
                _db.SubmitChanges();
            }
        }

        /// <summary>
        /// Returns the tracked row itself, so callers set its fields here before calling Save.
        /// </summary>
        public TableOrganizationRelation Data
        {
            get
            {
                return _DataRow;
            }
        }

    }
}
