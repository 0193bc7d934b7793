using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using LANVOVEX.Dal;

namespace LANVOVEX.Bll
{
    /// <summary>
    /// Wraps one TableOrganizationRelation row together with the LINQ to SQL context that tracks
    /// it, so edits made through Data are written by Save. The parameterless constructor starts a
    /// new, unattached row. The Id constructor loads the first row whose ContractorId matches. Save
    /// stamps the audit fields and submits, queuing an insert first when IsExist is false.
    /// </summary>
    public class clsSubContractor
    {

        lqCyberioDataContext _db = null;
        TableOrganizationRelation _DataRow = null;

        public bool IsExist = false;

        public clsSubContractor()
        {
            _db = new lqCyberioDataContext(g.AppConnectionString);
            _DataRow = new TableOrganizationRelation();
            IsExist = false;

        }

        public clsSubContractor(int Id)
        {
            IsExist = false;
            _db = null;
            _DataRow = null;


            _db = new lqCyberioDataContext(g.AppConnectionString);
            // First throws when no row matches, so IsExist becomes true only after a row has been
            // found.
            _DataRow = _db.TableOrganizationRelations.Where(o => o.ContractorId == Id).First();

            IsExist = true;

        }

        public static List<TableOrganizationRelation> GetContractors()
        {
            using (lqCyberioDataContext db = new lqCyberioDataContext(g.AppConnectionString))
            {
                // ToList materializes the rows before the using block disposes the context.
                return db.TableOrganizationRelations.Select(o => o).ToList<TableOrganizationRelation>();
            }
        }
            
            

        public void Save()
        {
            if (IsExist == true)
            {
                _DataRow.UpdateDate = DateTime.Now;
                _DataRow.UpdateBy = clsUser.CurrentUserId;
                _db.SubmitChanges();

            }
            else
            {
                // DateCreated is set only on the insert path; updates leave it as it is.
                _DataRow.DateCreated = DateTime.Now;
                _DataRow.UpdateDate = DateTime.Now;
                _DataRow.UpdateBy = clsUser.CurrentUserId;

                _db.TableOrganizationRelations.InsertOnSubmit(_DataRow);
                _db.SubmitChanges();
            }


        }

        public TableOrganizationRelation Data
        {
            get 
            { 
                return _DataRow; 
            }


        }
    }
}
