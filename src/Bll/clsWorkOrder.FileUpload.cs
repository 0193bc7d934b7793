/*
 * Creates or updates one work order from a single uploaded file row, given as a dictionary of
 * column name to cell value. The customer and contractor ids are resolved from the session
 * organization and the code in the row, and the relation between them must exist. A new
 * TableWorkOrder is then filled through GetVal and used to build a LINQ query that finds a stored
 * order matching the caller's key fields. No match inserts the new order; exactly one match
 * updates it; more than one throws. On update the stored order is either overwritten when the
 * uploaded quantity is at least the stored one, or split so that the remainder moves to a new
 * linked order; then SubmitChanges runs and UpdateDists is called for that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using LANVOVEX.Dal;
using LANVOVEX.Bll;

namespace LANVOVEX.Bll
{
    public partial class clsWorkOrder
    {
        /// <summary>
        /// יצירה או עדכון של הזמנות מקובץ ממבנה תצוגה במסד הנתונים
        /// </summary>
        /// <param name="keyFileds">הוראה האם שדה משמש כחלק מהזיהוי של הרשומה - רק שדות שהופיעו בקובץ עם משהו נספרים</param>
        public static woStatus InsertWoFromDictionaryFile(Dictionary<string, object> dict, bool isclient, List<string> keyFileds)
        {


            // One data context serves every query and the final SubmitChanges, so the order loaded
            // by the match query is tracked and edits made to it later are saved by that same
            // SubmitChanges call.
            lqCyberioDataContext DB = new lqCyberioDataContext();
            TableWorkOrder toAdd = new TableWorkOrder();
            String st = "";
            String errSt = "";
            int extraWorkDays = 7;
            // The keys are joined with commas and split back into the fields array, which the
            // split branch uses to tell which columns the file contained. With an empty dictionary
            // st stays empty and Substring(0, -1) throws ArgumentOutOfRangeException. A key that
            // itself contains a comma ends up as several entries in fields.
            foreach (String k in dict.Keys)
                st += k + ",";
            st = st.Substring(0, st.Length - 1); // remove last added comma
            string[] fields = st.Split(',');
            object[] values = dict.Values.ToArray();
            // Both codes are read, but only one is used: the contractor code when the uploader is
            // the customer, and the customer code otherwise.
            toAdd.contractorCode = (string)GetVal("ContractorCode", dict, typeof(string));
            toAdd.clientCode = (string)GetVal("CustomerCode", dict, typeof(string));
            // The side the uploading organization stands on is taken from the session; the other
            // side's id is looked up below from the code in the row.
            if (isclient)
                toAdd.CustomerId = SessParam.OrganizationId;
            else
                toAdd.ContractorId = SessParam.OrganizationId;
            try
            {
                if (isclient)
                {

                    // FirstOrDefault gives the default id when no relation row has this code for
                    // this customer, so an unknown code does not throw here; it is rejected by the
                    // relation count check further down.
                    toAdd.ContractorId = (from p in DB.TableOrganizationRelations where p.ContarctorCode == toAdd.contractorCode && p.CustomerId == toAdd.CustomerId select p.ContractorId).FirstOrDefault();

                }
                else
                {
                    toAdd.CustomerId = (from p in DB.TableOrganizationRelations where p.CustomerCode == toAdd.clientCode && p.ContractorId == toAdd.ContractorId select p.CustomerId).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                // The original exception is only written to the log; the caller gets a new
                // exception carrying the two codes instead.
                Log.WriteError("", ex);
                throw new Exception("Customer\\Contractor Code not valid - custCode:" + toAdd.clientCode + " , contactorCode:" + toAdd.contractorCode);
            }
            // Confirms that a relation row links the resolved pair of ids. For example, an unknown
            // contractor code leaves the default ContractorId, the count is 0, and the method
            // throws before anything is written.
            int i = DB.TableOrganizationRelations.Where(p => p.ContractorId == toAdd.ContractorId && p.CustomerId == toAdd.CustomerId).Count();
            if (i == 0)

                throw new Exception("Customer\\Contractor Relation Does Not Exist! - custCode:" + toAdd.clientCode + " , contactorCode:" + toAdd.contractorCode);


            // The Quantity column must exist in the row even if its cell is blank; the raw text
            // read next is later parsed to pick between the overwrite and split paths.
            if (!dict.Keys.Contains("Quantity"))
                throw new Exception("The Template missing 'Quantity' field");
            // The raw text is kept apart from the decimal Quantity read further down, so that a
            // blank cell can be told apart from an explicit number when userQnty is worked out.
            string userQuantity = ((string)GetVal("Quantity", dict, typeof(string)));
            // GetVal is asked for int but cast to int?, so for a missing or empty cell it must
            // hand back null or a boxed int for the cast to succeed.
            toAdd.CustomerPriority = (int?)GetVal("CustomerPriority", dict, typeof(int));
            toAdd.SplitId = (int?)GetVal("SplitId", dict, typeof(int));
            toAdd.TextFieldA = (string)GetVal("TextFieldA", dict, typeof(string));
            toAdd.TextFieldB = (string)GetVal("TextFieldB", dict, typeof(string));
            toAdd.TextFieldC = (string)GetVal("TextFieldC", dict, typeof(string));
            // Date columns are read as text and turned into dates by Utils.ParseDate; these parsed
            // values are the ones compared in the match query.
            toAdd.DateFieldA = Utils.ParseDate((string)GetVal("DateFieldA", dict, typeof(string)));
            toAdd.DateFieldB = Utils.ParseDate((string)GetVal("DateFieldB", dict, typeof(string)));
            toAdd.CustomerWorkOrderNumber = (string)GetVal("CustomerWorkOrderNumber", dict, typeof(string));
            toAdd.SendDate = Utils.ParseDate((string)GetVal("SendDate", dict, typeof(string)));
            toAdd.RequestedDelivaryDate = Utils.ParseDate((string)GetVal("RequestedDelivaryDate", dict, typeof(string)));
            toAdd.ContractorCatalogueCode = (string)GetVal("ContractorCatalogueCode", dict, typeof(string));
            toAdd.ContractorWorkOrderNumber = (string)GetVal("ContractorWorkOrderNumber", dict, typeof(string));
            toAdd.Remarks = (string)GetVal("Remarks", dict, typeof(string));
            toAdd.OrderNumber = (string)GetVal("OrderNumber", dict, typeof(string));
            toAdd.ActualDelivaryDate = Utils.ParseDate((string)GetVal("ActualDelivaryDate", dict, typeof(string)));
            toAdd.originalActualDeliveryDate = Utils.ParseDate((string)GetVal("OriginalActualDeliveryDate", dict, typeof(string)));
            toAdd.disqualifyDate = Utils.ParseDate((string)GetVal("DisqualifyDate", dict, typeof(string)));
            toAdd.originalWOForDisqualify = (int?)GetVal("originalWOForDisqualify", dict, typeof(int));
            toAdd.PlannedDelivaryDate = Utils.ParseDate((string)GetVal("PlannedDelivaryDate", dict, typeof(string)));
            toAdd.ContractorLotNumber = (string)GetVal("ContractorLotNumber", dict, typeof(string));
            // The same Quantity cell is read again as a decimal; this value is what the match
            // query compares and what an insert stores.
            toAdd.Quantity = (decimal?)GetVal("Quantity", dict, typeof(decimal));
            toAdd.CustomerCatalougeCode = (string)GetVal("CustomerCatalougeCode", dict, typeof(string));
            toAdd.ProductDescription = (string)GetVal("ProductDescription", dict, typeof(string));

            // The audit fields come from the session user and the current time, not from the file.
            toAdd.UpdateBy = SessParam.UserId;
            toAdd.UpdateDate = DateTime.Now;
            // Project is never left null: a missing cell becomes an empty string, which the
            // Project key filter treats the same as null.
            toAdd.Project = (string)GetVal("Project", dict, typeof(string)) == null ? string.Empty : (string)GetVal("Project", dict, typeof(string));
            // The overwrite branch copies this value, so updating an order that way also resets
            // debate to false.
            toAdd.debate = false;
            // sqlParams is only text for the debug log and holds the values of the filters that
            // compare against a real value.
            string sqlParams = string.Format("CustomerId: '{0}'", toAdd.CustomerId);
            sqlParams += string.Format(", ContractorId: '{0}'", toAdd.ContractorId);



            IQueryable<TableWorkOrder> query;
            // The base filter limits matches to this customer and contractor and to rows whose
            // originalWoForDist is null. This leaves out rows such as the remainder orders created
            // by the split branch below.
            query = from p in DB.TableWorkOrders
                    select p;
            query = query.Where(S => S.CustomerId == toAdd.CustomerId);
            query = query.Where(S => S.ContractorId == toAdd.ContractorId);
            query = query.Where(S => S.originalWoForDist == null);
            // SplitId always takes part in the match, even when it is not a key field. A row
            // without a SplitId only matches stored orders whose SplitId is null.
            if (toAdd.SplitId == null)
                query = query.Where(S => S.SplitId.Equals(null));
            else
            {
                query = query.Where(S => S.SplitId.Equals(toAdd.SplitId));
                sqlParams += string.Format(", SplitId: '{0}'", toAdd.SplitId);
            }

            // Each key field adds one filter: a non-empty value must match exactly, and an empty
            // one matches stored nulls or empty strings. Names not handled in this chain add no
            // filter. Example: keys TextFieldA and Quantity with cells "X12" and "5" give
            // customer, contractor, originalWoForDist null, SplitId null, TextFieldA equal to
            // "X12" and Quantity equal to 5.
            foreach (string field in keyFileds)
            {

                if (field == "CustomerPriority")
                {
                    if (toAdd.CustomerPriority != null)
                    {
                        query = query.Where(S => S.CustomerPriority.Equals(toAdd.CustomerPriority));
                        sqlParams += string.Format(", CustomerPriority: '{0}'", toAdd.CustomerPriority);
                    }
                    else
                        query = query.Where(S => S.CustomerPriority.Equals(null) || S.CustomerPriority.Equals(""));
                }
                if (field == "TextFieldA")
                {
                    if (string.IsNullOrEmpty(toAdd.TextFieldA))
                        query = query.Where(S => S.TextFieldA.Equals(null) || S.TextFieldA.Equals(""));
                    else
                    {
                        query = query.Where(S => S.TextFieldA.Equals(toAdd.TextFieldA));
                        sqlParams += string.Format(", TextFieldA: '{0}'", toAdd.TextFieldA);
                    }
                }
                if (field == "TextFieldB")
                {
                    if (string.IsNullOrEmpty(toAdd.TextFieldB))
                        query = query.Where(S => S.TextFieldB.Equals(null) || S.TextFieldB.Equals(""));
                    else
                    {
                        query = query.Where(S => S.TextFieldB.Equals(toAdd.TextFieldB));
                        sqlParams += string.Format(", TextFieldB: '{0}'", toAdd.TextFieldB);
                    }
                }
                if (field == "TextFieldC")
                {
                    if (string.IsNullOrEmpty(toAdd.TextFieldC))
                        query = query.Where(S => S.TextFieldC.Equals(null) || S.TextFieldC.Equals(""));
                    else
                    {
                        query = query.Where(S => S.TextFieldC.Equals(toAdd.TextFieldC));
                        sqlParams += string.Format(", TextFieldC: '{0}'", toAdd.TextFieldC);
                    }
                }
                if (field == "DateFieldA")
                {
                    if (toAdd.DateFieldA != null)
                    {
                        query = query.Where(S => S.DateFieldA.Equals(toAdd.DateFieldA));
                        sqlParams += string.Format(", DateFieldA: '{0}'", toAdd.DateFieldA);
                    }
                    else
                        query = query.Where(S => S.DateFieldA.Equals(null) || S.DateFieldA.Equals(""));
                }
                if (field == "DateFieldB")
                {
                    if (toAdd.DateFieldB != null)
                    {
                        query = query.Where(S => S.DateFieldB.Equals(toAdd.DateFieldB));
                        sqlParams += string.Format(", DateFieldB: '{0}'", toAdd.DateFieldB);
                    }
                    else
                        query = query.Where(S => S.DateFieldB.Equals(null));
                }
                if (field == "CustomerWorkOrderNumber")
                {
                    if (string.IsNullOrEmpty(toAdd.CustomerWorkOrderNumber))
                        query = query.Where(S => S.CustomerWorkOrderNumber.Equals(null) || S.CustomerWorkOrderNumber.Equals(""));
                    else
                    {
                        query = query.Where(S => S.CustomerWorkOrderNumber.Equals(toAdd.CustomerWorkOrderNumber));
                        sqlParams += string.Format(", CustomerWorkOrderNumber: '{0}'", toAdd.CustomerWorkOrderNumber);
                    }
                }
                if (field == "SendDate")
                {
                    if (toAdd.SendDate != null)
                    {
                        query = query.Where(S => S.SendDate.Equals(toAdd.SendDate));
                        sqlParams += string.Format(", SendDate: '{0}'", toAdd.SendDate);
                    }
                    else
                        query = query.Where(S => S.SendDate.Equals(null) || S.SendDate.Equals(""));
                }
                if (field == "RequestedDelivaryDate")
                {
                    if (toAdd.RequestedDelivaryDate != null)
                    {
                        query = query.Where(S => S.RequestedDelivaryDate.Equals(toAdd.RequestedDelivaryDate));
                        sqlParams += string.Format(", RequestedDelivaryDate: '{0}'", toAdd.RequestedDelivaryDate);
                    }
                    else
                        query = query.Where(S => S.RequestedDelivaryDate.Equals(null) || S.RequestedDelivaryDate.Equals(""));
                }
                if (field == "ContractorCatalogueCode")
                {
                    if (string.IsNullOrEmpty(toAdd.ContractorCatalogueCode))
                        query = query.Where(S => S.ContractorCatalogueCode.Equals(null) || S.ContractorCatalogueCode.Equals(""));
                    else
                    {
                        query = query.Where(S => S.ContractorCatalogueCode.Equals(toAdd.ContractorCatalogueCode));
                        sqlParams += string.Format(", ContractorCatalogueCode: '{0}'", toAdd.ContractorCatalogueCode);
                    }
                }
                if (field == "ContractorWorkOrderNumber")
                {
                    if (string.IsNullOrEmpty(toAdd.ContractorWorkOrderNumber))
                        query = query.Where(S => S.ContractorWorkOrderNumber.Equals(null) || S.ContractorWorkOrderNumber.Equals(""));
                    else
                    {
                        query = query.Where(S => S.ContractorWorkOrderNumber.Equals(toAdd.ContractorWorkOrderNumber));
                        sqlParams += string.Format(", ContractorWorkOrderNumber: '{0}'", toAdd.ContractorWorkOrderNumber);
                    }
                }
                if (field == "Remarks")
                {
                    if (string.IsNullOrEmpty(toAdd.Remarks))
                        query = query.Where(S => S.Remarks.Equals(null) || S.Remarks.Equals(""));
                    else
                    {
                        query = query.Where(S => S.Remarks.Equals(toAdd.Remarks));
                        sqlParams += string.Format(", Remarks: '{0}'", toAdd.Remarks);
                    }
                }
                if (field == "OrderNumber")
                {
                    if (string.IsNullOrEmpty(toAdd.OrderNumber))
                        query = query.Where(S => S.OrderNumber.Equals(null) || S.OrderNumber.Equals(""));
                    else
                    {
                        query = query.Where(S => S.OrderNumber.Equals(toAdd.OrderNumber));
                        sqlParams += string.Format(", OrderNumber: '{0}'", toAdd.OrderNumber);
                    }
                }
                if (field == "ActualDelivaryDate")
                {
                    if (toAdd.ActualDelivaryDate != null)
                        query = query.Where(S => S.ActualDelivaryDate.Equals(toAdd.ActualDelivaryDate));
                    else
                    {
                        query = query.Where(S => S.ActualDelivaryDate.Equals(null) || S.ActualDelivaryDate.Equals(""));
                        sqlParams += string.Format(", ActualDelivaryDate: '{0}'", toAdd.ActualDelivaryDate);
                    }
                }
                if (field == "PlannedDelivaryDate")
                {
                    if (toAdd.PlannedDelivaryDate != null)
                        query = query.Where(S => S.PlannedDelivaryDate.Equals(toAdd.PlannedDelivaryDate));
                    else
                    {
                        query = query.Where(S => S.PlannedDelivaryDate.Equals(null) || S.PlannedDelivaryDate.Equals(""));
                        sqlParams += string.Format(", PlannedDelivaryDate: '{0}'", toAdd.PlannedDelivaryDate);
                    }
                }
                if (field == "ContractorLotNumber")
                {
                    if (string.IsNullOrEmpty(toAdd.ContractorLotNumber))
                        query = query.Where(S => S.ContractorLotNumber.Equals(null) || S.ContractorLotNumber.Equals(""));
                    else
                    {
                        query = query.Where(S => S.ContractorLotNumber.Equals(toAdd.ContractorLotNumber));
                        sqlParams += string.Format(", ContractorLotNumber: '{0}'", toAdd.ContractorLotNumber);
                    }
                }
                if (field == "Quantity")
                {
                    if (toAdd.Quantity != null)
                    {
                        query = query.Where(S => S.Quantity.Equals(toAdd.Quantity));
                        sqlParams += string.Format(", Quantity: '{0}'", toAdd.Quantity);
                    }
                    else
                        query = query.Where(S => S.Quantity.Equals(null) || S.Quantity.Equals(""));
                }
                if (field == "CustomerCatalougeCode")
                {
                    if (string.IsNullOrEmpty(toAdd.CustomerCatalougeCode))
                        query = query.Where(S => S.CustomerCatalougeCode.Equals(null) || S.CustomerCatalougeCode.Equals(""));
                    else
                    {
                        query = query.Where(S => S.CustomerCatalougeCode.Equals(toAdd.CustomerCatalougeCode));
                        sqlParams += string.Format(", CustomerCatalougeCode: '{0}'", toAdd.CustomerCatalougeCode);
                    }
                }
                if (field == "ProductDescription")
                {
                    if (string.IsNullOrEmpty(toAdd.ProductDescription))
                        query = query.Where(S => S.ProductDescription.Equals(null) || S.ProductDescription.Equals(""));
                    else
                    {
                        query = query.Where(S => S.ProductDescription.Equals(toAdd.ProductDescription));
                        sqlParams += string.Format(", ProductDescription: '{0}'", toAdd.ProductDescription);
                    }
                }
                if (field == "Project")
                {
                    if (string.IsNullOrEmpty(toAdd.Project))
                        query = query.Where(S => S.Project.Equals(null) || S.Project.Equals(""));
                    else
                    {
                        query = query.Where(S => S.Project.Equals(toAdd.Project));
                        sqlParams += string.Format(", ProductDescription: '{0}'", toAdd.Project);
                    }
                }
                if (field == "OriginalActualDeliveryDate")
                {
                    if (toAdd.originalActualDeliveryDate != null)
                    {
                        query = query.Where(S => S.originalActualDeliveryDate.Equals(toAdd.originalActualDeliveryDate));
                        sqlParams += string.Format(", originalPlannedDeliveryDate: '{0}'", toAdd.originalActualDeliveryDate);
                    }
                    else
                        query = query.Where(S => S.originalActualDeliveryDate.Equals(null) || S.originalActualDeliveryDate.Equals(""));
                }

                if (field == "DisqualifyDate")
                {
                    if (toAdd.disqualifyDate != null)
                    {
                        query = query.Where(S => S.disqualifyDate.Equals(toAdd.disqualifyDate));
                        sqlParams += string.Format(", disqualifyDate: '{0}'", toAdd.disqualifyDate);
                    }
                    else
                        query = query.Where(S => S.disqualifyDate.Equals(null) || S.disqualifyDate.Equals(""));
                }
                if (field == "originalWOForDisqualify")
                {
                    if (toAdd.originalWOForDisqualify != null)
                    {
                        query = query.Where(S => S.originalWOForDisqualify.Equals(toAdd.originalWOForDisqualify));
                        sqlParams += string.Format(", originalWOForDisqualify: '{0}'", toAdd.originalWOForDisqualify);
                    }
                    else
                        query = query.Where(S => S.originalWOForDisqualify.Equals(null) || S.originalWOForDisqualify.Equals(""));
                }

            }
            // ToString on a LINQ to SQL query yields the generated command text, which is logged
            // together with the parameter summary before the query runs.
            Log.WriteDebug(query.ToString(), "SQL Parameters: " + sqlParams);
            // The query runs only here; everything above only composed the expression.
            List<TableWorkOrder> workOrders = query.ToList();
            // Ambiguity ends the upload of this row with an exception before any change is made,
            // and the first match is logged only when debug logging is on.
            if (workOrders.Count > 1)
            {
                if (Log.Instance.IsDebugEnabled)
                {
                    Log.WriteDebug("Number of work orders to update: " + workOrders.Count, "First work worder: " + workOrders[0].ToStr());
                }
                throw new Exception("Unable to determine which work order to update. Too many work orders meet the criteria.");
            }
            woStatus status;
            DateTime cutOffDate;
            // No stored order matches, so the row is inserted as a new work order.
            if (workOrders.Count == 0)
            {
                cutOffDate = Utils.DateXWorkDaysAgo(extraWorkDays);
                // Runs on the new order before the requested delivery date is filled in and before
                // the insert.
                IsSCDRecor(toAdd);

                // calculate the Reqested Dilivary date
                if (toAdd.RequestedDelivaryDate == null)
                {
                    // The requested delivery date is computed only when the file left it blank;
                    // the computation uses the lead time for this customer and contractor pair,
                    // the quantity and the send date.
                    toAdd.RequestedDelivaryDate = CalculateLeadTimeDays(toAdd.CustomerId, toAdd.ContractorId, toAdd.Quantity, toAdd.SendDate);
                }
                // On insert originalQuantity starts equal to Quantity; later uploads with a larger
                // quantity raise it in the overwrite branch.
                toAdd.originalQuantity = toAdd.Quantity;
                DB.TableWorkOrders.InsertOnSubmit(toAdd);
                // The insert path commits on its own and does not call UpdateDists.
                DB.SubmitChanges();
                status = woStatus.inserted;
            }
            else //update workorder(s)
            {
                decimal userQnty;
                // A blank or non-numeric quantity falls back to the stored quantity, and so does
                // zero below, so such rows take the overwrite branch. If the stored Quantity is
                // null, the decimal cast throws InvalidOperationException.
                if (!decimal.TryParse(userQuantity, out userQnty))
                    userQnty = (decimal)workOrders[0].Quantity;
                if (userQnty == 0)
                    userQnty = (decimal)workOrders[0].Quantity;
                TableWorkOrder updateWo;
                updateWo = workOrders[0]; //set to update the order found
                decimal? previousQuantity = workOrders[0].Quantity;
                // Picks the path from the quantities. For example, with a stored 10, an upload of
                // 12 or 10 overwrites the order, while an upload of 4 splits it. A null stored
                // Quantity makes the lifted comparison false and leads to the split branch.
                if (userQnty >= workOrders[0].Quantity)
                {
                    // copy the selected fields
                    updateWo.ActualDelivaryDate = toAdd.ActualDelivaryDate != null ? toAdd.ActualDelivaryDate : workOrders[0].ActualDelivaryDate;
                    // Each field takes the uploaded value when it is not null and otherwise keeps
                    // the stored one, so a null cell leaves the stored value unchanged.
                    updateWo.ContractorCatalogueCode = toAdd.ContractorCatalogueCode != null ? toAdd.ContractorCatalogueCode : workOrders[0].ContractorCatalogueCode;
                    updateWo.ContractorId = toAdd.ContractorId != null ? toAdd.ContractorId : workOrders[0].ContractorId;
                    updateWo.ContractorLotNumber = toAdd.ContractorLotNumber != null ? toAdd.ContractorLotNumber : workOrders[0].ContractorLotNumber;
                    updateWo.ContractorWorkOrderNumber = toAdd.ContractorWorkOrderNumber != null ? toAdd.ContractorWorkOrderNumber : workOrders[0].ContractorWorkOrderNumber;
                    updateWo.CustomerCatalougeCode = toAdd.CustomerCatalougeCode != null ? toAdd.CustomerCatalougeCode : workOrders[0].CustomerCatalougeCode;
                    updateWo.CustomerId = toAdd.CustomerId != null ? toAdd.CustomerId : workOrders[0].CustomerId;
                    updateWo.CustomerPriority = toAdd.CustomerPriority != null ? toAdd.CustomerPriority : workOrders[0].CustomerPriority;
                    updateWo.CustomerWorkOrderNumber = toAdd.CustomerWorkOrderNumber != null ? toAdd.CustomerWorkOrderNumber : workOrders[0].CustomerWorkOrderNumber;
                    // DateCreated and TotalSum are never filled from the dictionary above, so
                    // these two lines depend only on how a fresh TableWorkOrder is initialized.
                    updateWo.DateCreated = toAdd.DateCreated != null ? toAdd.DateCreated : workOrders[0].DateCreated;
                    updateWo.OrderNumber = toAdd.OrderNumber != null ? toAdd.OrderNumber : workOrders[0].OrderNumber;
                    updateWo.PlannedDelivaryDate = toAdd.PlannedDelivaryDate != null ? toAdd.PlannedDelivaryDate : workOrders[0].PlannedDelivaryDate;
                    updateWo.ProductDescription = toAdd.ProductDescription != null ? toAdd.ProductDescription : workOrders[0].ProductDescription;
                    // Quantity here comes from the decimal cell value, not from userQnty, which
                    // only steers the branch choice and the originalQuantity increase.
                    updateWo.Quantity = toAdd.Quantity != null ? toAdd.Quantity : workOrders[0].Quantity;
                    updateWo.Remarks = toAdd.Remarks != null ? toAdd.Remarks : workOrders[0].Remarks;
                    updateWo.RequestedDelivaryDate = toAdd.RequestedDelivaryDate != null ? toAdd.RequestedDelivaryDate : workOrders[0].RequestedDelivaryDate;
                    updateWo.SendDate = toAdd.SendDate != null ? toAdd.SendDate : workOrders[0].SendDate;
                    updateWo.SplitId = toAdd.SplitId != null ? toAdd.SplitId : workOrders[0].SplitId;
                    updateWo.TextFieldA = toAdd.TextFieldA != null ? toAdd.TextFieldA : workOrders[0].TextFieldA;
                    updateWo.TextFieldB = toAdd.TextFieldB != null ? toAdd.TextFieldB : workOrders[0].TextFieldB;
                    updateWo.TextFieldC = toAdd.TextFieldC != null ? toAdd.TextFieldC : workOrders[0].TextFieldC;
                    updateWo.DateFieldA = toAdd.DateFieldA != null ? toAdd.DateFieldA : workOrders[0].DateFieldA;
                    updateWo.DateFieldB = toAdd.DateFieldB != null ? toAdd.DateFieldB : workOrders[0].DateFieldB;
                    updateWo.TotalSum = toAdd.TotalSum != null ? toAdd.TotalSum : workOrders[0].TotalSum;
                    updateWo.UpdateBy = SessParam.UserId;
                    updateWo.UpdateDate = DateTime.Now;
                    // Because toAdd.Project is never null, Project is always replaced and becomes
                    // empty when the file has no Project value.
                    updateWo.Project = toAdd.Project != null ? toAdd.Project : string.Empty;
                    updateWo.debate = toAdd.debate;
                    // These three fields are copied without a null check, so a row without them
                    // clears the stored values.
                    updateWo.originalActualDeliveryDate = toAdd.originalActualDeliveryDate;
                    updateWo.disqualifyDate = toAdd.disqualifyDate;
                    updateWo.originalWOForDisqualify = toAdd.originalWOForDisqualify;
                    // update the original quantity as a sum of all chiled nodes + this one
                    if (userQnty > previousQuantity)
                        updateWo.originalQuantity = updateWo.originalQuantity + (userQnty - previousQuantity);
                    if (errSt != "")
                        throw new Exception(errSt);
                }
                else
                {
                    if (errSt != "")
                        throw new Exception(errSt);
                    // The new order is built from the uploaded row by Bl_Dist.DuplicateWo, not
                    // from the stored order.
                    TableWorkOrder newWo = Bl_Dist.DuplicateWo(toAdd);
                    //change on Quantity
                    newWo.Quantity = workOrders[0].Quantity - userQnty;
                    newWo.originalWoForDist = workOrders[0].WorkOrderId;
                    // The new order is queued for insert only when the raw quantity text was
                    // non-blank and userQnty is non-zero. The stored quantity is reduced on the
                    // next line in either case.
                    if (!string.IsNullOrEmpty(userQuantity) && userQnty != 0)
                        DB.TableWorkOrders.InsertOnSubmit(newWo);
                    workOrders[0].Quantity = workOrders[0].Quantity - newWo.Quantity;
                    // all all other field A,B,C - and any other fields can be overwriten
                    if (fields.Contains("ContractorCatalogueCode"))
                        updateWo.ContractorCatalogueCode = toAdd.ContractorCatalogueCode;
                    if (fields.Contains("ContractorLotNumber"))
                        updateWo.ContractorLotNumber = toAdd.ContractorLotNumber;
                    if (fields.Contains("ContractorWorkOrderNumber"))
                        updateWo.ContractorWorkOrderNumber = toAdd.ContractorWorkOrderNumber;
                    if (fields.Contains("CustomerCatalougeCode"))
                        updateWo.CustomerCatalougeCode = toAdd.CustomerCatalougeCode;
                    if (fields.Contains("CustomerPriority"))
                        updateWo.CustomerPriority = toAdd.CustomerPriority;
                    if (fields.Contains("CustomerWorkOrderNumber"))
                        updateWo.CustomerWorkOrderNumber = toAdd.CustomerWorkOrderNumber;
                    if (fields.Contains("OrderNumber"))
                        updateWo.OrderNumber = toAdd.OrderNumber;
                    if (fields.Contains("PlannedDelivaryDate"))
                        updateWo.PlannedDelivaryDate = toAdd.PlannedDelivaryDate;
                    if (fields.Contains("ProductDescription"))
                        updateWo.ProductDescription = toAdd.ProductDescription;
                    if (fields.Contains("Remarks"))
                        updateWo.Remarks = toAdd.Remarks;
                    if (fields.Contains("RequestedDelivaryDate"))
                        updateWo.RequestedDelivaryDate = toAdd.RequestedDelivaryDate;
                    if (fields.Contains("SendDate"))
                        updateWo.SendDate = toAdd.SendDate;
                    if (fields.Contains("TextFieldA"))
                        updateWo.TextFieldA = toAdd.TextFieldA;
                    if (fields.Contains("TextFieldB"))
                        updateWo.TextFieldB = toAdd.TextFieldB;
                    if (fields.Contains("TextFieldC"))
                        updateWo.TextFieldC = toAdd.TextFieldC;
                    if (fields.Contains("DateFieldA"))
                        updateWo.DateFieldA = toAdd.DateFieldA;
                    if (fields.Contains("DateFieldB"))
                        updateWo.DateFieldB = toAdd.DateFieldB;
                    if (fields.Contains("Project"))
                        updateWo.Project = toAdd.Project;
                    if (fields.Contains("originalWOForDisqualify"))
                        updateWo.originalWOForDisqualify = toAdd.originalWOForDisqualify;
                    // update metadata
                    updateWo.UpdateDate = DateTime.Now;
                    updateWo.UpdateBy = SessParam.UserId;
                }
                // A single SubmitChanges saves the edited stored order together with any queued
                // remainder order.
                DB.SubmitChanges();
                // UpdateDists runs after the commit on both update paths and receives the id of
                // the stored order.
                UpdateDists(updateWo.WorkOrderId);
                status = woStatus.updated;
            }
            // Only inserted or updated is returned; every failure leaves the method as an
            // exception.
            return status;
        }
    }
}
