/*
 * Builds the list of current messages an organization should see and wraps each one for data
 * binding. GetMessages merges messages the organization owns with messages linked to it through
 * TableMessagesRelations. It pairs each message with its owner's name and returns wrappers whose
 * properties read through to a clsMessageRelationsContacts and a clsMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANVOVEX.Dal;

namespace LANVOVEX.Bll
{
    [System.ComponentModel.DataObject]
    public class clsMessageForOrg
    {
        clsMessageRelationsContacts msgRl = null;
        clsMessage msg = null;
        public clsMessageForOrg(clsMessageRelationsContacts msgRl, clsMessage tmpMsg)
        {
            this.msgRl = msgRl;
            this.msg = tmpMsg;
        }

        public int OrgId { get { return msgRl.GetOrgId; } }
        public string OrgName { get { return msgRl.GetOrgName; } }
        public int MsgId { get { return msg.Data.MsgId; } }
        public string DateCreated { get { return msg.Data.DateCreated.Value.ToShortDateString(); } }
        public string MsgTitle { get { return msg.Data.MsgTitle; } }
        public string MsgText { get { return msg.Data.MsgText; } }
        /// <summary>
        /// Text over 100 characters becomes its first 97 plus three dots, exactly 100 in all, so
        /// 150 characters turn into 97 plus "...". Text of 100 characters or fewer is returned
        /// whole.
        /// </summary>
        public string MsgTextShort
        {
            get
            {
                if (msg.Data.MsgText.Length > 100)
                {
                    return msg.Data.MsgText.Substring(0, 97) + "...";
                }
                else
                {
                    return msg.Data.MsgText;
                }
            }
        }


        public static List<clsMessageForOrg> GetMessages(int OrgId)
        {
            lqCyberioDataContext fdc = new lqCyberioDataContext(LANVOVEX.g.AppConnectionString);
            try
            {
                // ExpirationDate is compared with DateTime.Today inclusively, so a message
                // expiring today still appears.
                List<TableMessage> orgMessages =
                    (from o in fdc.TableMessages
                     where o.OrganizationId == OrgId && o.DisplayMsg==true && o.ExpirationDate >= DateTime.Today
                     select o).ToList();

                // Here DisplayMsg is checked on the relation row, not on the message itself.
                List<TableMessage> relatedMessages =
                    (from msgRl in fdc.TableMessagesRelations
                     join msg in fdc.TableMessages on msgRl.MsgId equals msg.MsgId
                     where msgRl.OrganizationId == OrgId && msgRl.DisplayMsg == true && msg.ExpirationDate >= DateTime.Today
                     select msg).ToList();

                // Union keeps one copy of entries that default equality treats as equal, and both
                // lists come from the same context fdc.
                List<TableMessage> messages = orgMessages.Union(relatedMessages).ToList();

                List<TableOrganization> organizations = (from p in fdc.TableOrganizations select p).ToList();
                Dictionary<int, string> orgNames = new Dictionary<int, string>();
                foreach (TableOrganization org in organizations)
                    orgNames.Add(org.OrganizationId, org.OrganizationName);

                List<clsMessageForOrg> msgList = new List<clsMessageForOrg>();
                foreach (TableMessage tm in messages)
                {
                    // The organization shown is the message's owner, tm.OrganizationId, even for
                    // related messages. The dictionary indexer throws if that id has no row in
                    // TableOrganizations.
                    clsMessageForOrg msg = new clsMessageForOrg(new clsMessageRelationsContacts(tm.OrganizationId.Value, orgNames[tm.OrganizationId.Value]), new clsMessage(tm.MsgId));
                    msgList.Add(msg);
                }
                return msgList;
            }
            finally
            {
                if (fdc != null)
                    fdc.Dispose();
            }
        }
    }
}
