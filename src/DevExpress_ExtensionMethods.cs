/*
 * Helpers for DevExpress grid events: they read a row's WorkOrderId and put values into the
 * NewValues dictionary of update and insert arguments. They also keep dates outside the Utils SQL
 * date range out of the stored values. Every date overload ends in one of the two SetDateTime
 * methods, which replace out-of-range dates with null or with a given default.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.Data;
using System.Collections.Specialized;

namespace LANVOVEX
{
    static class DevExpress_ExtensionMethods
    {
        /// <summary>
        /// The cast throws if the field holds null or anything other than a boxed int.
        /// </summary>
        internal static int GetWorkOrderID(this ASPxGridViewColumnDataEventArgs e)
        {
            return (int)e.GetListSourceFieldValue("WorkOrderId");
        }
        internal static void SetNewValueStr(this ASPxDataUpdatingEventArgs e, string fieldName, string value)
        {
            e.NewValues[fieldName] = value;
        }

        internal static void SetNewValueStr(this ASPxDataInsertingEventArgs e, string fieldName, string value)
        {
            e.NewValues[fieldName] = value;
        }

        internal static void SetNewValueInt(this ASPxDataUpdatingEventArgs e, string fieldName, int value)
        {
            e.NewValues[fieldName] = value;
        }

        internal static void SetNewValueIntNull(this ASPxDataUpdatingEventArgs e, string fieldName)
        {
            e.NewValues[fieldName] = null;
        }

        internal static void SetNewValueInt(this ASPxDataInsertingEventArgs e, string fieldName, int value)
        {
            e.NewValues[fieldName] = value;
        }

        internal static void SetNewValueIntNull(this ASPxDataInsertingEventArgs e, string fieldName)
        {
            e.NewValues[fieldName] = null;
        }
        internal static void SetNewValueDecimal(this ASPxDataUpdatingEventArgs e, string fieldName, decimal value)
        {
            e.NewValues[fieldName] = value;
        }
        /// <summary>
        /// Both bounds are inclusive, so a date equal to either one is treated as out of range and
        /// stored as null. A null value makes both lifted comparisons false, so it is stored as it
        /// is, which is also null.
        /// </summary>
        internal static void SetDateTime(this OrderedDictionary orderedDictionary, string fieldName, DateTime? value)
        {
            if (value <= Utils.MinSqlDateTime || value >= Utils.MaxSqlDateTime)
                orderedDictionary[fieldName] = null;
            else
                orderedDictionary[fieldName] = value;
        }
        /// <summary>
        /// Uses the same inclusive range test, but an out-of-range date is replaced by defaultValue
        /// instead of null.
        /// </summary>
        internal static void SetDateTime(this OrderedDictionary orderedDictionary, string fieldName, DateTime value, DateTime? defaultValue)
        {
            if (value <= Utils.MinSqlDateTime || value >= Utils.MaxSqlDateTime)
                orderedDictionary[fieldName] = defaultValue;
            else
                orderedDictionary[fieldName] = value;
        }
        internal static void SetNewValueDateTime(this ASPxDataUpdatingEventArgs e, string fieldName, DateTime value, DateTime? defaultValue)
        {
            SetDateTime(e.NewValues, fieldName, value, defaultValue);
        }
        internal static void SetNewValueDateTime(this ASPxDataUpdatingEventArgs e, string fieldName, DateTime? value)
        {
            SetDateTime(e.NewValues, fieldName, value);
        }

        /// <summary>
        /// A DateTime argument converts to DateTime? here, so it goes through the three-argument
        /// overload. An out-of-range date therefore becomes null, not a default.
        /// </summary>
        internal static void SetNewValueDateTime(this ASPxDataInsertingEventArgs e, string fieldName, DateTime value)
        {
            SetDateTime(e.NewValues, fieldName, value);
        }
        internal static void SetNewValueDateTime(this ASPxDataUpdatingEventArgs e, string fieldName, DateTime value)
        {
            SetDateTime(e.NewValues, fieldName, value);
        }
    }
}
