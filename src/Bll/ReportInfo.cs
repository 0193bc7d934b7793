using System;
using System.Collections.Generic;
using System.Linq;
using LANVOVEX.Dal;
using System.Web;

namespace LANVOVEX.Bll
{
    /// <summary>
    /// Encapsulates the information relevant to generate a report
    /// </summary>
    public class ReportInfo
    {
        /// <summary>
        /// The values are fixed numbers; ReportType stores them as int, so compare through a cast.
        /// </summary>
        public enum ReportTypes { InventorySummary = 4, OpenLateWorkOrder = 2, RelatedOrganization = 3, CanceledOrders = 6 }

        /// <summary>
        /// Holds a ReportTypes value as int.
        /// </summary>
        int reportType;
        
        // OrganizationId - the dimension of the view from which the report was created
        int organizationId;

        // SelectedOrganizationId - the dimension told specifically in the report creator dialog
        int selectedOrganizationId;

        /// <summary>
        /// Null leaves that side of the date range open.
        /// </summary>
        DateTime? dateFrom;
        DateTime? dateTill;
        string dateColumn;

        // Additional expression
        string expressionText;
        string expressionValue;
        string expressionLike;

        /// <summary>
        /// Default constructor
        /// </summary>
        public ReportInfo()
        {
        }

        /// <summary>
        /// Adds a new instance of reportInfo to the list. Returns the key for getting
        /// it back later if needed.
        /// </summary>
        /// <param name="reportInfo"></param>
        /// <returns></returns>
        public static string AddReportInfo(ReportInfo reportInfo)
        {
            // Each report gets a new GUID key ("D" format, hyphenated), so several reports can be
            // kept in one session at once.
            string Key = Guid.NewGuid().ToString("D");

            // The entry lives in session until RemoveReportInfo is called or the session ends.
            HttpContext.Current.Session.Add(Key, reportInfo);

            return Key;
        }

        /// <summary>
        /// Returns an instance defined by the key.
        /// </summary>
        /// <param name="ReportInfoKey"></param>
        /// <returns></returns>
        public static ReportInfo GetReportInfo(string ReportInfoKey)
        {
            // Null for an unknown key or an expired session; callers must handle it.
            if (HttpContext.Current.Session[ReportInfoKey] != null)
            {
                // The cast throws InvalidCastException if the key holds another type.
                return (ReportInfo)HttpContext.Current.Session[ReportInfoKey];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Removes an instance defined by the key
        /// </summary>
        /// <param name="ReportInfoKey"></param>
        public static void RemoveReportInfo(string ReportInfoKey)
        {
            // Removing a key that is absent is a no-op.
            if (HttpContext.Current.Session[ReportInfoKey] != null)
            {
                HttpContext.Current.Session.Remove(ReportInfoKey);
            }

        }

        /// <summary>
        /// Type of report. Corresponds to the ReportType data dims
        /// </summary>
        public int ReportType
        {
            get { return reportType; }
            set { reportType = value; }
        }

        /// <summary>
        /// Id of the entity (organization/org-type) from which the report was requested.
        /// </summary>
        public int OrganizationId
        {
            get { return organizationId; }
            set { organizationId = value; }
        }

        /// <summary>
        /// Id of an entity which was selected in a specific view.
        /// None-zero only when SelectedOrganizationId != 'OrganizationId'
        /// </summary>
        public int SelectedOrganizationId
        {
            get { return selectedOrganizationId; }
            set { selectedOrganizationId = value; }
        }

        /// <summary>
        /// Lower limit of the requested date range which contains report lines
        /// </summary>
        public DateTime? DateFrom
        {
            get { return dateFrom; }
            set { dateFrom = value; }
        }

        /// <summary>
        /// Upper limit of the requested date range which contains report lines
        /// </summary>
        public DateTime? DateTill
        {
            get { return dateTill; }
            set { dateTill = value; }
        }

        /// <summary>
        /// The date column by which reportLines are searched. None zero only when
        /// DateFrom != null || DateTill != null
        /// </summary>
        public string DateColumn
        {
            get { return dateColumn; }
            set { dateColumn = value; }
        }

        public string ExpressionText
        {
            get
            {
                return expressionText;
            }
            set
            {
                expressionText = value;
            }
        }

        public string ExpressionValue
        {
            get
            {
                return expressionValue;
            }
            set
            {
                expressionValue = value;
            }
        }

        public string ExpressionLike
        {
            get
            {
                return expressionLike;
            }
            set
            {
                expressionLike = value;
            }
        }

    }
}
