/*
 * Keeps one message row in memory so it can be created or edited, and provides static helpers that
 * read or delete messages, their relation rows and organization relations, all through LINQ to
 * SQL. The parameterless constructor starts a new row that is not yet attached, and the int
 * constructor loads an existing row and sets IsExist. Callers change fields through Data and then
 * call Save, which fills in the audit fields and submits through the same context that loaded the
 * row. Each static helper opens its own context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANVOVEX.Dal;

namespace LANVOVEX.Bll
{
    [System.ComponentModel.DataObject]
    public class clsMessage
    {
        /// <summary>
        /// Decides whether Save updates or inserts, and is true only after the MsgId constructor
        /// has found a row.
        /// </summary>
        public bool IsExist = false;
        /// <summary>
        /// Kept for the whole life of the object, because Save must submit through the context that
        /// tracks _DataRow.
        /// </summary>
        private lqCyberioDataContext _db = null;
        private TableMessage _DataRow = null;

        public clsMessage()
        {
            _db = new lqCyberioDataContext(g.AppConnectionString);
            _DataRow = new TableMessage();
            IsExist = false;
        }

        public clsMessage(int MsgId)
        {
            _db = new lqCyberioDataContext(g.AppConnectionString);
            // First throws when no message has this MsgId, so an instance is never built with
            // IsExist true and no row.
            _DataRow = _db.TableMessages.Where(o => o.MsgId == MsgId).First();
            IsExist = true;
        }

        public static TableMessage getMsgById(int id)
        {
            using (lqCyberioDataContext db = new lqCyberioDataContext(g.AppConnectionString))
            {
                return db.TableMessages.Where(o => o.MsgId == id).First();
            }
        }

        public static List<TableOrganizationRelation> GetContractors(int OrgId)
        {
            using (lqCyberioDataContext db = new lqCyberioDataContext(g.AppConnectionString))
            {
                // ToList runs the query inside the using block, before the context is disposed.
                return db.TableOrganizationRelations.Where(o => (int)o.CustomerId == OrgId).ToList();
            }
        }

        public static void DeleteMessageRelations(int MsgId)
        {
            lqCyberioDataContext db = new lqCyberioDataContext(g.AppConnectionString);
            // Every relation row for the message is queued for deletion and then removed in one
            // SubmitChanges; if there are no matches, nothing is deleted.
            IQueryable<TableMessagesRelation> relations = db.TableMessagesRelations.Where(OrgMessage => OrgMessage.MsgId == MsgId);
            foreach (TableMessagesRelation relation in relations)
            {
                db.TableMessagesRelations.DeleteOnSubmit(relation);
            }
            try
            {
                db.SubmitChanges();
            }
            catch
            {
                // A failed submit is rethrown as a plain Exception with no message.
                throw new Exception();
            }
        }

        public static bool DeleteMsg(int MsgId)
        {
            lqCyberioDataContext db = new lqCyberioDataContext(g.AppConnectionString);
            TableMessagesRelation relation = db.TableMessagesRelations.Where(OrgMessage => OrgMessage.MsgId == MsgId).FirstOrDefault();
            bool result;
            // A message that still has any relation row is never deleted. For example, message 5
            // with one relation returns false and stays unchanged, so DeleteMessageRelations has
            // to run first.
            if (relation != null)
            {
                result = false;
            }
            else
            {
                TableMessage msg = db.TableMessages.Where(OrgMessage => OrgMessage.MsgId == MsgId).FirstOrDefault();
                // The method also returns false when the message does not exist or the submit
                // fails.
                if (msg == null)
                    return false;
                db.TableMessages.DeleteOnSubmit(msg);
                try
                {
                    db.SubmitChanges();
                    result = true;
                }
                catch
                {
                    result = false;
                }
            }
            return result;
        }

        public void Save()
        {
            if (IsExist)
            {
                _DataRow.UpdateDate = DateTime.Now;
                _DataRow.UpdatedBy = clsUser.CurrentUserId;
            }
            else
            {
                // A new row gets DateCreated and UpdateDate from separate DateTime.Now calls, so
                // the two can differ by a few ticks.
                _DataRow.DateCreated = DateTime.Now;
                _DataRow.UpdateDate = DateTime.Now;
                _DataRow.UpdatedBy = clsUser.CurrentUserId;
                _db.TableMessages.InsertOnSubmit(_DataRow);
            }
            _db.SubmitChanges();
        }

        public TableMessage Data
        {
            get { return _DataRow; }
        }
    }
}
