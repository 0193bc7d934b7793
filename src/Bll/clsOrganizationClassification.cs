/*
 * Holds one organization-classification row looked up by organization id and writes it back by
 * replacing any stored row for that organization. The id constructor loads the first matching row
 * and sets IsExist; when none matches it supplies a new blank row, so Data is never null after
 * either constructor. Save first deletes the stored row for the held OrganizationId through
 * deleteOrganizationClassification, which uses its own data context and commits at once, and then
 * inserts the held row in a second context. IsExist must reflect the database state before Save
 * for the delete step to run.
 */
#region

using System.Data.SqlClient;
using System.Linq;
using LANVOVEX.Dal;

#endregion

namespace LANVOVEX.Bll
{
    [System.ComponentModel.DataObject]
    public class clsOrganizationClassification
    {
        #region Functios and Procedures

        /// <summary>
        /// True only when a row for the organization was found. Save reads it to decide whether to
        /// delete before inserting, and deleteOrganizationClassification overwrites it with its own
        /// lookup result.
        /// </summary>
        public bool IsExist = false;
        private TableOrganizationClassification _DataRow;

        //Default constructor
        public clsOrganizationClassification()
        {
            using (var dc = new lqCyberioDataContext(g.AppConnectionString))
            {
                _DataRow = new TableOrganizationClassification();
                IsExist = false;
            }
        }

        public clsOrganizationClassification(int OrgId)
        {
            _DataRow = null;
            using (var dc = new lqCyberioDataContext(g.AppConnectionString))
            {
                // If several rows share the organization id, only the first one returned is
                // loaded.
                _DataRow =
                       dc.TableOrganizationClassifications.Where(o => o.OrganizationId == OrgId).FirstOrDefault();

                IsExist = (_DataRow != null);
                if (!IsExist) _DataRow = new TableOrganizationClassification();
            }
        }

        //for data base without unique table key
        public void deleteOrganizationClassification(int OrgId)
        {
            using (lqCyberioDataContext dc = new lqCyberioDataContext(g.AppConnectionString))
            {
                //Get the record that must be deleted
                var OrganizationClassification = dc.TableOrganizationClassifications.Where(o => o.OrganizationId == OrgId).FirstOrDefault();

                // Overwrites the instance flag with this lookup's result. When nothing matches,
                // SubmitChanges still runs but has no changes to send.
                IsExist = (OrganizationClassification != null);
                //Delete record from the database
                if (IsExist)
                    dc.TableOrganizationClassifications.DeleteOnSubmit(OrganizationClassification);

                //Submit Changes on database
                //changes are not made until you call this function
                dc.SubmitChanges();

            }
        }

        public void Save()
        {
            using (var dc = new lqCyberioDataContext())
            {
                if (IsExist)
                {
                    // The delete is committed in its own context before the insert below is
                    // submitted, so the two steps are not one transaction.
                    deleteOrganizationClassification(_DataRow.OrganizationId);

                }

                dc.TableOrganizationClassifications.InsertOnSubmit(_DataRow);

                dc.SubmitChanges();
            }
        }

        #endregion Functios and Procedures

        #region Properties

        public TableOrganizationClassification Data
        {
            get
            {
                return _DataRow;
            }
        }

        #endregion Properties
    }
}
