/*
 * Writes a message to the application log as info or error, then stores it as a new logTbl row
 * through the data context. Any exception is swallowed, so callers never see logging failures.
 */
using System;
using System.Linq;
using LANVOVEX.Dal;
namespace LANVOVEX.Bll
{
    public class tblLogger
    {
        private static readonly object dcLock = new object();

        /// <summary>
        /// Adding a tblLogger info or error message
        /// </summary>
        /// <param name="msg">The message</param>
        /// <param name="isError">If true its logged as en Error</param>
        public static void AddLogEntry(string msg, bool isError)
        {
            try
            {
                if (isError)
                    Log.WriteError(msg);
                else
                    Log.WriteInfo(msg);

                // The static lock makes reading the highest Idx and inserting the next row one
                // step for all threads in this process.
                lock (dcLock)
                using (lqCyberioDataContext dc = new lqCyberioDataContext())
                {
                    logTbl nLog = new logTbl();
                    int lastIdx = (from p in dc.logTbls
                                   orderby p.Idx descending
                                   select p.Idx).FirstOrDefault<int>();
                    // The new Idx is two above the current maximum. An empty table yields 0, so
                    // the first row gets 2.
                    nLog.Idx = lastIdx + 2;
                    nLog.Message = msg;
                    nLog.isError = isError;
                    nLog.timeReceived = DateTime.Now;
                    dc.logTbls.InsertOnSubmit(nLog);
                    dc.SubmitChanges();
                }
            }
            catch
            { }
        }
    }
}
