/*
 * ASP.NET expression builder for the "Dict" prefix: markup such as <%$ Dict: term %> is compiled
 * into a call to GetEvalData, which passes the trimmed term to Translate. Translate looks the term
 * up in the Dict table under the column named after the session culture, and returns the stored
 * text or the term itself. Terms not yet in the table are inserted as new rows. Each thread keeps
 * one cached data context for lookups, while UpdateTerm writes a translation through its own
 * per-call context.
 */
using System;
using System.Web.Compilation;
using System.CodeDom;
using System.Collections.Generic;
using System.Linq;
using System.Web;

using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

using System.Web.UI;

using System.Data.Linq.SqlClient;


namespace LANVOVEX
{
    [ExpressionPrefix("Dict")]
    public class Dictionary : ExpressionBuilder
    {
        public const string ClientWorkOrderNumber = "ClienteditWoForm.clientWoNum";
        public const string SupplierWorkOrderNumber = "ContractoreditWoForm.contractorWoNum";
        public const string Quantity = "ContractoreditWoForm.Quantity";
        public const string SupplierId = "ContractoreditWoForm.ContractorId";

        /// <summary>
        /// ThreadStatic gives each thread its own lazily created context, so no DataContext is used
        /// by two threads at once; the instance lives as long as its thread and is reused by every
        /// request served on it.
        /// </summary>
        [ThreadStatic] static private LANVOVEX.Dict.lqDictDataContext _db;

        static LANVOVEX.Dict.lqDictDataContext mDB
        {
            get
            {
                if (_db == null)
                    _db = CreateDB();
                return _db;

            }
        }

        static LANVOVEX.Dict.lqDictDataContext CreateDB()
        {
            return new LANVOVEX.Dict.lqDictDataContext(LANVOVEX.g.AppConnectionString);
        }

        //called under evaluation eg: Text='<%$ Dict: Task Info %>'
        //called with expresion = expression.Trim()
        public static object GetEvalData(string expression, Type target, string entry) 
        {
            // target and entry are ignored; the result is always the string from Translate, which
            // the generated code casts to the bound property's type.
            return Translate(expression);
        }


        /// <summary>
        /// Saves a translation for the current culture, but only when the culture is en or he; any
        /// other culture does nothing. Any failure, including no row for the term, is swallowed
        /// without logging.
        /// </summary>
        public static void UpdateTerm(string expression, string udpateStr)
        {
            try
            {
                string culture = LANVOVEX.SessParam.Culture;
                if (LANVOVEX.Utils.SameText(culture, "en") || LANVOVEX.Utils.SameText(culture, "he"))
                {
                    LANVOVEX.Dal.lqCyberioDataContext dataContext = new LANVOVEX.Dal.lqCyberioDataContext(LANVOVEX.g.AppConnectionString);
                    LANVOVEX.Dal.Dict dictTerm = dataContext.Dicts.Where(t => t.DictTerm == expression).FirstOrDefault();
                    if (LANVOVEX.Utils.SameText(culture, "en"))
                        dictTerm.en = udpateStr;
                    else
                        if (LANVOVEX.Utils.SameText(culture, "he"))
                            dictTerm.he = udpateStr;
                    dataContext.SubmitChanges();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Returns the term's text for the session culture, falling back to the term itself. For
        /// en, he or ru the column name comes from the culture: "he" gives select [he] from Dict
        /// where [DictTerm]={0}, and ExecuteQuery sends the term as the {0} parameter.
        /// </summary>
        public static string Translate(string expression)
        { 
            string retStr = expression;
            try
            {
                string culture = LANVOVEX.SessParam.Culture;
                string fromQueryStr = null;
                if (LANVOVEX.Utils.SameText(culture, "en") || LANVOVEX.Utils.SameText(culture, "he") ||  LANVOVEX.Utils.SameText(culture, "ru"))
                { 
                    string sqlStr = "select [" + culture + "] from Dict where [DictTerm]={0}";
                    fromQueryStr =  mDB.ExecuteQuery<string>(sqlStr, expression).FirstOrDefault();
                }

                // A null here means no row, a NULL culture column, or a culture outside the three.
                // The table is then checked for the term, and a missing term is inserted with only
                // DictTerm and InsertDate set.
                if (fromQueryStr != null)
                    retStr = fromQueryStr;
                else
                {

                    var ss = from s in mDB.Dicts
                                    where s.DictTerm == expression
                                     select s;


                    if (ss.Count() == 0)
                    {
                        // The insert uses a fresh context rather than the cached mDB, so the
                        // pending row and its SubmitChanges stay out of the thread's shared
                        // context.
                        var db = CreateDB();
                    
                        LANVOVEX.Dict.Dict dict = new LANVOVEX.Dict.Dict();
                        dict.DictTerm = expression;
                        dict.InsertDate = System.DateTime.Now;
                        db.Dicts.InsertOnSubmit(dict);
                        db.SubmitChanges();
                    }
                }
    
            }
            catch (Exception dictException)
            {
                retStr = expression;

                // Errors whose message starts with "Invalid column name " are not logged and every
                // other failure is; the term itself is returned in both cases.
                if (!dictException.Message.StartsWith("Invalid column name ") )
                    LANVOVEX.Log.WriteError(dictException.Message);
            }

            return retStr;

        }

        /// <summary>
        /// Runs when the page is compiled. It emits code equal to
        /// (PropertyType)Dictionary.GetEvalData(trimmed expression, typeof(control type), entry
        /// name), so the lookup happens on each request rather than once at parse time.
        /// </summary>
        public override CodeExpression GetCodeExpression(BoundPropertyEntry entry, object parsedData,
ExpressionBuilderContext context)
        {

            Type controlType = entry.DeclaringType;
            // Finds the bound property by name on the control type to get its declared type for
            // the cast.
            PropertyDescriptor controlProperty = TypeDescriptor.GetProperties(controlType)[entry.PropertyInfo.Name];

            CodeExpression[] inputParams = { new CodePrimitiveExpression(entry.Expression.Trim() ),
/*  The CodeTypeOfExpression class encapsulates a typeof 
 (in C#) or GetType (in Visual Basic) expression, 
 returning the Type object for a particular type.*/
                                            new CodeTypeOfExpression(controlType),
                                            new CodePrimitiveExpression(entry.Name)
                                          };

            CodeExpression codeToEvaluate =

                new CodeMethodInvokeExpression(
                                               new CodeTypeReferenceExpression(GetType()), //this (our ExpressionBuilder object)
                                                "GetEvalData",
                                                inputParams);



            // Normally we should cast the specific value returned by the method
            // call so that databinding behavior behaves correctly.
            CodeCastExpression castToStringValue = new CodeCastExpression(controlProperty.PropertyType, codeToEvaluate);

            return castToStringValue;

        }


        public override bool SupportsEvaluate
        {
            get { return true; }
        }


    }
}
