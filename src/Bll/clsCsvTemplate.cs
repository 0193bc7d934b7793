/*
 * Manages CSV import templates per user, each stored as a TableCsvTemplate header with
 * TableCsvTemplateForUser field rows ordered by CsvTemplate_FieldOrder. Static methods each create
 * their own data context to list, add, delete, name or validate templates. An instance loads the
 * fields of a user's newest template into memory so they can be reordered or removed. Old_DataRow
 * and New_DataRow always point to one list, so removals are seen by toStringArray and count too.
 * Data returns new sorted lists holding the same row objects, so order swaps through it change the
 * rows themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.Linq.SqlClient;
using System.Linq.Expressions;
using LANVOVEX.Dal;
using System.Data.Linq;
using System.Web.UI;

namespace LANVOVEX.Bll
{
    public  class clsCsvTemplate
    {
        lqCyberioDataContext _db = null;

        /// <summary>
        /// True only when the user constructor found a template; the parameterless constructor
        /// leaves it false.
        /// </summary>
        public bool IsExist = false;
        List<TableCsvTemplateForUser> Old_DataRow = null;
        List<TableCsvTemplateForUser> New_DataRow = null;
        public clsCsvTemplate()
        {
            _db = new lqCyberioDataContext();
            // Both names end up referring to one list object, so a change made through either is
            // visible through the other.
            Old_DataRow = New_DataRow = new List<TableCsvTemplateForUser>();
            IsExist = false;
        }

        public clsCsvTemplate(int userId)
        {
            _db = new lqCyberioDataContext();
            // Takes the most recently added template of the user; with none, IsExist is false and
            // the field list is empty.
            TableCsvTemplate template = _db.TableCsvTemplates.Where(S => S.userId == userId).OrderByDescending(T => T.dateAdded).FirstOrDefault();
            IsExist = template != null;
            Old_DataRow = New_DataRow = IsExist ? GetTemplateFields(template.idx) : new List<TableCsvTemplateForUser>();
        }

        public static List<TableCsvTemplate> getTemplatesForUser(string userId)
        {

            using (var db=new lqCyberioDataContext())
            {
                // The stored userId is converted to a string for comparison with the parameter;
                // ToList runs the query before the context is disposed.
                return db.TableCsvTemplates.Where(S => S.userId.ToString() == userId).OrderBy(T => T.dateAdded).ToList();    
            }
            
        }


        public static int AddTemplate(string templateTxt, List<TableCsvTemplateForUser> fields)
        {
            using (var db=new lqCyberioDataContext())
            {
                // FirstOrDefault gives null when no row has the current user id, and that null is
                // then set as the template's user.
                TableUser user = db.TableUsers.Where(S => S.UserId == Utils.currUserId).FirstOrDefault();

                TableCsvTemplate template = new TableCsvTemplate()
                {
                    dateAdded = DateTime.Now,
                    TableUser = user,
                    templateName = templateTxt
                };

                db.TableCsvTemplates.InsertOnSubmit(template);
                // The header is submitted on its own first; the field rows then reference that
                // template object.
                db.SubmitChanges();

                foreach (TableCsvTemplateForUser item in fields)
                {
                    // Copies the values of each passed row into a new row tied to the new
                    // template, so the passed objects themselves are never inserted.
                    TableCsvTemplateForUser FieldRow = new TableCsvTemplateForUser()
                    {
                        TableCsvTemplate = template,
                        CsvTemplate_FieldId = item.CsvTemplate_FieldId,
                        CsvTemplate_FieldOrder = item.CsvTemplate_FieldOrder,
                        IsKey = item.IsKey,
                        FileColumnName = item.FileColumnName

                    };
                    db.TableCsvTemplateForUsers.InsertOnSubmit(FieldRow);
                }


                db.SubmitChanges();

                return template.idx;
            }

        }

        public static void DeleteTemplate(int id)
        {
            using (lqCyberioDataContext cyberio = new lqCyberioDataContext())
            {
                TableCsvTemplate template = cyberio.TableCsvTemplates.Where(S => S.idx == id).FirstOrDefault();
                cyberio.TableCsvTemplates.DeleteOnSubmit(template);
                cyberio.SubmitChanges();
                
            }

        }

        public static List<TableCsvTemplateForUser> GetTemplateFields(int templateId)
        {
            lqCyberioDataContext db = new lqCyberioDataContext();
            // The context is not disposed, so the returned rows stay attached and their
            // Lookup_CsvField navigation can still load, as toStringArray and the duplicate
            // message need.
            return db.TableCsvTemplateForUsers.Where(S => S.templateId == templateId).OrderBy(S => S.CsvTemplate_FieldOrder).ToList();
        }

        public static string getTemplateName(int templateId)
        {
            lqCyberioDataContext db = new lqCyberioDataContext();
            using (db=db)
            {
                // Id 0 returns a fixed label without querying; an unknown id returns null.
                if (templateId == 0)
                    return "Empty Template";
                else
                    return db.TableCsvTemplates.Where(S => S.idx == templateId).Select(S => S.templateName).FirstOrDefault();    
            }
            
        }


        //Validates that the template contains all required fields, no deplicates found
        public static void validateCsvFieldsList(List<TableCsvTemplateForUser> fieldsToCheck)
        {
            using (lqCyberioDataContext cyberio = new lqCyberioDataContext())
            {
                List<Lookup_CsvField> RequiredFields = cyberio.Lookup_CsvFields.Where(p => p.Required != null && p.Required == true).ToList();
                
                //Check that all required fields are in the template being uploaded
                foreach (Lookup_CsvField item in RequiredFields)
                {
                    //Skip client check for nonclients and Skip contractor check for non contractor
                    if (item.CsvField_Name == "CustomerCode" && SessParam.IsClient == true)
                        continue;
                    // With SessParam.IsClient true, CustomerCode is skipped and ContractorCode
                    // stays required; with false, ContractorCode is skipped and CustomerCode stays
                    // required.
                    if (item.CsvField_Name == "ContractorCode" && SessParam.IsClient == false)
                        continue;

                    // Matches template rows to required lookup fields by id and throws on the
                    // first missing one, naming it.
                    if (fieldsToCheck.Select(S => S.CsvTemplate_FieldId).Contains(item.Idx) == false)
                        throw new Exception("Template Does not contain required field:" + item.CsvField_Name);
                }

                //Check that there are no duplicate fields in the uploaded template
                foreach (TableCsvTemplateForUser item in fieldsToCheck)
                {
                    // Compares every pair; the reference check skips a row against itself, so only
                    // two distinct rows with the same field id throw.
                    foreach (TableCsvTemplateForUser item2 in fieldsToCheck)
                    {
                        if (item == item2) continue;

                        if (item.CsvTemplate_FieldId == item2.CsvTemplate_FieldId)
                            throw new Exception(string.Format("Field {0} Is Duplicate in the template", item.Lookup_CsvField.CsvField_Name));
                    }
                }
            }
        }

        
        #region "Move Up/Down Fields Support"

        /// <summary>
        /// Swaps the order value with the next higher one in the sorted Data. Given orders 1, 2, 3,
        /// moveUp(2) gives the row order 3 and the former third row order 2. The highest row has no
        /// higher neighbour and stays unchanged.
        /// </summary>
        public void moveUp(int order)
        {
            TableCsvTemplateForUser old, New;

            old = Data.Where(S => S.CsvTemplate_FieldOrder == order).FirstOrDefault();
            New = Data.Where(S => S.CsvTemplate_FieldOrder > old.CsvTemplate_FieldOrder).FirstOrDefault();

            if (New != null)
            {
                int value = old.CsvTemplate_FieldOrder.Value;
                old.CsvTemplate_FieldOrder = New.CsvTemplate_FieldOrder;
                New.CsvTemplate_FieldOrder = value;
            }
        }

        public void moveDown(int order)
        {
            TableCsvTemplateForUser old, New;
            old = Data.Where(S => S.CsvTemplate_FieldOrder == order).FirstOrDefault();
            // Sorting descending makes the first smaller order the next lower one; with orders 1,
            // 2, 3, moveDown(2) swaps values with the row at 1.
            New = Data.OrderByDescending(S => S.CsvTemplate_FieldOrder).ToList().Where(S => S.CsvTemplate_FieldOrder < old.CsvTemplate_FieldOrder).FirstOrDefault();

            if (New != null)
            {
                int value = old.CsvTemplate_FieldOrder.Value;
                old.CsvTemplate_FieldOrder = New.CsvTemplate_FieldOrder;
                New.CsvTemplate_FieldOrder = value;
            }
        }

        /// <summary>
        /// Returns field names in ascending field order; the array length equals the list count.
        /// </summary>
        public string[] toStringArray()
        {
            string[] lst = new string[Old_DataRow.Count];

            List<TableCsvTemplateForUser> x = Old_DataRow.OrderBy(S => S.CsvTemplate_FieldOrder).ToList();

            for (int i = 0; i < Old_DataRow.Count; i++)
            {
                lst[i] = x[i].Lookup_CsvField.CsvField_Name;
            }

            return lst;
        }


        /// <summary>
        /// Removes only the first row with that field id, and only from the in-memory list.
        /// </summary>
        public void delOrderdField(int fieldId)
        {
            TableCsvTemplateForUser itemToDelete = New_DataRow.Where(S => S.CsvTemplate_FieldId.Value == fieldId).FirstOrDefault();

            if(itemToDelete != null)
                New_DataRow.Remove(itemToDelete);

        }

        public void delAllFields()
        {
            New_DataRow.Clear();
        }

        /// <summary>
        /// Returns 0 when the list field is null.
        /// </summary>
        public int count()
        {
            if (Old_DataRow != null)
                return Old_DataRow.Count();
            return 0;
        }

        #endregion

        public void Save()
        {
           

        }


        /// <summary>
        /// Each read builds a new sorted list, so adding to or removing from it leaves New_DataRow
        /// unchanged, while property changes on its elements do reach the held rows.
        /// </summary>
        public List<TableCsvTemplateForUser> Data
        {
            get { return New_DataRow.OrderBy(S => S.CsvTemplate_FieldOrder).ToList(); }
        }


    }
}
