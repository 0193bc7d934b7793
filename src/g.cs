using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Specialized;
using System.Data.OleDb;
using System.Resources;
using LANVOVEX.Dal;
using System.Web.Configuration;

namespace LANVOVEX
{
	public class g
	{
        static public string AppConnectionString
        {
            // If the config entry is missing, cs is null and this access throws.
            get
            {
                // Get connection string 
                ConnectionStringSettings cs = WebConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"];
                return cs.ConnectionString;
            }
        }
        /// <summary>
        /// Format a decimal with two digits after a decimal point. For example:
        /// When d == null, returns an empty string
        /// When d == 0, returns "0.00"
        /// When d == 0.72, returns "0.72"
        /// When d == 0.7, returns "0.70"
        /// When d == 1.73, returns "1.73"
        /// When d == 1,200,435.33, returns "1,200,435.33"
        /// When d == 50, returns "50.00"
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        static public string FormatDecimalAmount(decimal? d)
        {
            if (!d.HasValue)
            {
                return string.Empty;
            }                
            else
            {
                // Separators come from the current culture. Rounding happens at the second
                // decimal, e.g. 1234.5 gives "1,234.50" and 0.125 gives "0.13".
                return d.Value.ToString("#,##0.00");
            }                
        }

        /// <summary>
        /// Parse a string to an int. Returns null if string is empty.
        /// </summary>
        /// <param name="IntString"></param>
        /// <returns></returns>
        static public int? ParseInt(string IntString)
        {
            // Only null or "" give null. Whitespace or non-digits throw FormatException, and
            // "3000000000" throws OverflowException.
            if (string.IsNullOrEmpty(IntString))
                return null;
            else
                return Int32.Parse(IntString);
        }

        /// <summary>
        /// Parse a string to a decimal. Return null if string is empty.
        /// </summary>
        /// <param name="DecimalString"></param>
        /// <returns></returns>
        static public decimal? ParseDecimal(string DecimalString)
        {
            // Parsed with the current culture, so "1,5" may mean 15 or 1.5 depending on the
            // server.
            if (string.IsNullOrEmpty(DecimalString))
                return null;
            else
                return Decimal.Parse(DecimalString);
        }

        /// <summary>
        /// Parse query string integer parameter. Sets Id to the parsed value; returns true if and only if the string represents a valid parameter.
        /// </summary>
        /// <param name="QueryString"></param>
        /// <param name="Parameter"></param>
        /// <param name="Id"></param>
        /// <returns></returns>
        static public bool ParseQueryString(NameValueCollection QueryString, String Parameter, out int Id)
        {           
            // A missing parameter yields null, so this returns false with Id set to 0.
            return Int32.TryParse(QueryString[Parameter], out Id);
        }
	}
}
