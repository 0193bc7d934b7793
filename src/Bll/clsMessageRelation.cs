/*
 * Wraps one TableMessagesRelation row, which links a message to an organization, in its own data
 * context. The row can be loaded or created, edited through Data, and written back by Save.
 * IsExist decides whether Save updates the loaded row or inserts a new one.
 */
using System;
using System.Linq;
using LANVOVEX.Dal;

namespace LANVOVEX.Bll
{
    [System.ComponentModel.DataObject]
    public class clsMessageRelation
    {
        public bool IsExist = false;
        lqCyberioDataContext _db = null;
        TableMessagesRelation _DataRow=null;

        public clsMessageRelation()
        {
            _db = new lqCyberioDataContext(g.AppConnectionString);
            _DataRow = new TableMessagesRelation();
            IsExist = false;
        }

         /// <summary>
         /// Prepares a new, unsaved relation that shows the message to the contact's organization,
         /// with DisplayMsg already true.
         /// </summary>
         public clsMessageRelation(int MsgId, clsMessageRelationsContacts contact)
        {
            _db = new lqCyberioDataContext(g.AppConnectionString);
            _DataRow = new TableMessagesRelation();
            _DataRow.MsgId = MsgId;
            _DataRow.OrganizationId = contact.GetOrgId;
            _DataRow.DisplayMsg = true;
            IsExist = false;
        }

         public clsMessageRelation(int MsgId, int OrgId)
         {
             IsExist = false;
             _db = null;
             _DataRow = null; 
             _db = new lqCyberioDataContext(g.AppConnectionString);
             // Loads the existing link for this message and organization. When none exists, a new
             // row is built with only the two ids, leaving DisplayMsg at its default.
             _DataRow = (from o in _db.TableMessagesRelations where o.MsgId == MsgId && o.OrganizationId == OrgId select o).FirstOrDefault();
             IsExist = _DataRow != null;
             if (!IsExist) _DataRow = new TableMessagesRelation { MsgId = MsgId, OrganizationId = OrgId };
         }

        public void Save()
         {
             if (IsExist)
             {
                 _DataRow.UpdateDate = System.DateTime.Now;
                 _DataRow.UpdatedBy = clsUser.CurrentUserId;
                 _db.SubmitChanges();
             }
             else
             {
                 // Reloads tracked relation rows from the database while keeping local edits, then
                 // stamps the new row and queues it for insert.
                 _db.Refresh(System.Data.Linq.RefreshMode.KeepChanges, _db.TableMessagesRelations);
                 _DataRow.DateCreated = System.DateTime.Now;
                 _DataRow.UpdateDate = System.DateTime.Now;
                 _DataRow.UpdatedBy = clsUser.CurrentUserId;

                 _db.TableMessagesRelations.InsertOnSubmit(_DataRow);
                 _db.SubmitChanges();
             }
         }

         public TableMessagesRelation Data
         {
             get { return _DataRow; }
         }
    }
}
