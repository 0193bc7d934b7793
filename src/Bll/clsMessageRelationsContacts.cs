/*
 * Holds an organization's id, its name and a flag saying whether a given message is shown to it.
 * GetOrgMessageList takes the organization's related contractors and clients. It marks each one
 * with whether message MsgId, owned by OrgId, is displayed to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANVOVEX.Dal;

namespace LANVOVEX.Bll
{
    [System.ComponentModel.DataObject]
    public class clsMessageRelationsContacts
    {
        int OrgId;
        string OrgName;
        bool display;

        public bool GetDisplay
        {
            get { return display; }
            set { display = value; }
        }

        public int GetOrgId
        {
            get { return OrgId; }
            set { OrgId = value; }
        }

        public string GetOrgName
        {
            get { return OrgName; }
            set { OrgName = value; }
        }

        public clsMessageRelationsContacts(int orgId, string orgName)
        {
            this.GetOrgId = orgId;
            this.GetOrgName = orgName;
        }

        public clsMessageRelationsContacts(int orgId, string orgName,bool display)
        {
            this.GetOrgId = orgId;
            this.GetOrgName = orgName;
            this.GetDisplay = display;
        }

        public static List<clsMessageRelationsContacts> GetOrgMessageList(int OrgId,int MsgId)
        {
            lqCyberioDataContext fdc = new lqCyberioDataContext();
            List<clsMessageRelationsContacts> relationList = clsOrganizationRelation.GetOrgContractorAndClients(OrgId);

            // Holds the ids of organizations the message is shown to. It is empty when MsgId is
            // not owned by OrgId, which leaves every contact flagged false.
            List<int> displayedToOrgIds =
                (from msg in fdc.TableMessages
                 join msgRl in fdc.TableMessagesRelations on msg.MsgId equals msgRl.MsgId
                 where msg.MsgId == MsgId && msg.OrganizationId==OrgId && msgRl.DisplayMsg==true
                 select msgRl.OrganizationId).ToList();

            List<clsMessageRelationsContacts> contacts = new List<clsMessageRelationsContacts>();
            // Each contact is copied, not changed, with the flag set. Relations 5 and 7 with only
            // 7 displayed give 5 false and 7 true, in relationList's order, with duplicates kept.
            foreach (clsMessageRelationsContacts contact in relationList)
            {
                if (displayedToOrgIds.Contains(contact.OrgId))
                {
                    contacts.Add(new clsMessageRelationsContacts(contact.OrgId, contact.OrgName, true));
                }
                else
                {
                    contacts.Add(new clsMessageRelationsContacts(contact.OrgId, contact.OrgName, false));
                }
            }
            return contacts;
        }
    }
}
