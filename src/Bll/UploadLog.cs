/*
 * Looks up when an organization last uploaded data and returns it as display text, or an empty
 * string when there is nothing to show. Any query failure is swallowed and leaves that empty
 * string, and the context is disposed in finally.
 */
using System;
using System.Linq;
using LANVOVEX.Dal;

namespace LANVOVEX.Bll
{
    public static class UploadLog
    {
        public static string getLastUpload(int OrganizationId)
        {
            string result = "";
            lqCyberioDataContext dataContext = new lqCyberioDataContext();
            try
            {
                try
                {
                    // Only log rows whose updated plus received is above zero count, across every
                    // user of the organization, and the newest ActivityDate comes first. With no
                    // match, FirstOrDefault yields DateTime.MinValue, whose year is 1.
                    DateTime lastUploadDate = (from l in dataContext.TableUploadsLogs
                                      join u in dataContext.TableUsers on l.UserId equals u.UserId
                                      where (u.OrganiztionId == OrganizationId && ((l.updated + l.received) > 0))
                                      orderby l.ActivityDate descending
                                      select l.ActivityDate).FirstOrDefault();
                    // Year 1 from an empty result, or any date up to 2010, leaves result empty.
                    if (lastUploadDate.Year > 2010)
                    {
                        result = Utils.ShowDatetime(lastUploadDate);
                    }
                }
                catch { }
            }
            finally
            {
                if (dataContext != null)
                {
                    dataContext.Dispose();
                }
            }
            return result;
        }

    }
}
