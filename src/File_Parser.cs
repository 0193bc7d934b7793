/*
 * Turns uploaded work-order files into lists of dictionaries from field name to value, one
 * dictionary per record. CSV text is split into lines with blank lines dropped, and each line is
 * cut into fields by the SplitCSV state machine. Without a template, fields are named by their
 * position against Utils.csvPaths; with a template, each template field reads the column given by
 * its stored order. XML input yields one dictionary per /workorders/wo element, keyed by child
 * element names. The thread-static newWo holds the record being built.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Xml;
using System.Data.OleDb;
using System.Resources;
using System.Net.Mail;

using System.Collections.Generic;

namespace LANVOVEX
{
    public class File_Parser
    {
        /// <summary>
        /// Thread-static, so parse calls on different threads do not share the record under
        /// construction; each loop assigns a new dictionary before filling it.
        /// </summary>
        [ThreadStatic]
        private static Dictionary<string, object> newWo;

        /// <summary>
        /// SplitCSV states: at the start of a field, inside a quoted field, or inside an unquoted
        /// field.
        /// </summary>
        private enum enumCSVLineState
        {
            FieldStart,
            InQuotedField,
            InField
        }

        /// <summary>
        /// Walks the line one character at a time, comparing each to Delimiter and TextQualifier as
        /// one-character strings. A doubled qualifier inside quotes becomes one literal qualifier:
        /// "a ""b""",c gives [a "b"] and [c]. A line with n delimiters outside quotes gives n+1
        /// fields, so "a,,b" gives [a, "", b], and an empty line gives one empty field.
        /// </summary>
        public static string[] SplitCSV(string Line, string Delimiter, string TextQualifier)
        {
            enumCSVLineState state = enumCSVLineState.FieldStart;
            bool fQuoted = false;
            string strChar = "";
            List<string> aryReturn = new List<string>();
            string strField = "";
            for (int i = 0; i < Line.Length; i++)
            {
                strChar = Line.Substring(i, 1);
                if (state == enumCSVLineState.FieldStart)
                {
                    // A delimiter at the start of a field records an empty field and stays in
                    // FieldStart.
                    if (strChar == Delimiter)
                    {
                        strField = "";
                        aryReturn.Add(strField);
                    }
                    else
                    {
                        if (strChar == TextQualifier)
                            state = enumCSVLineState.InQuotedField;
                        else
                        {
                            strField += strChar;
                            state = enumCSVLineState.InField;
                        }
                    }
                }
                else if (state == enumCSVLineState.InField)
                {
                    if (strChar == Delimiter)
                    {
                        aryReturn.Add(strField);
                        strField = "";
                        state = enumCSVLineState.FieldStart;
                    }
                    else
                        strField += strChar;
                }
                else if (state == enumCSVLineState.InQuotedField)
                {
                    // fQuoted means the previous character was a qualifier. A delimiter now closes
                    // the field, and a second qualifier is kept as a literal.
                    if (fQuoted)
                    {
                        if (strChar == Delimiter)
                        {
                            aryReturn.Add(strField);
                            strField = "";
                            state = enumCSVLineState.FieldStart;
                            fQuoted = false;
                        }
                        else
                        {
                            if (strChar == TextQualifier)
                            {
                                strField += TextQualifier;
                                fQuoted = false;
                            }
                            else
                                strField += strChar;
                        }
                    }
                    else
                    {
                        if (strChar == TextQualifier)
                            fQuoted = true;
                        else
                            strField += strChar;
                    }
                }
            }

            // The last field has no trailing delimiter, so it is added once the line ends. An
            // unclosed quoted field is kept as read.
            aryReturn.Add(strField);

            return aryReturn.ToArray();
        }

        public static string[] GetCsvHeaders(string csvTxt)
        {
            // Because empty lines are removed, input[0] is the first non-blank line. Text without
            // such a line makes this index throw.
            string[] input = csvTxt.Split(new string[] { "\r\n", "\n\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            string line = input[0].Replace("\0", "");
            string TextQualifier = '\"'.ToString();

            return SplitCSV(line, ",", TextQualifier);
        }

        public static List<Dictionary<string, object>> ParseCsv(string dat, int? templateId, bool hasHeaders)
        {
            List<Dictionary<string, object>> workorders = new List<Dictionary<string, object>>();
            string[] input = dat.Split(new string[] { "\r\n", "\n\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            string[] fields = Utils.csvPaths;

            // Column j maps to Utils.csvPaths[j]. Empty or missing cells become the string "null",
            // and cells beyond the path list are ignored. With three paths, the line "5,,x,y"
            // gives {p0:"5", p1:"null", p2:"x"}.
            if (!templateId.HasValue)
            {
                // hasHeaders skips only the first non-blank line.
                for (int i = hasHeaders ? 1 : 0; i < input.Count(); i++)
                {
                    try
                    {
                        string line = input[i];
                        string[] currItemFields = SplitCSV(line.Replace("\0", ""), ",", '\"'.ToString());
                        newWo = new Dictionary<string, object>();
                        for (int j = 0; j < fields.Length; j++)
                        {
                            if (j < currItemFields.Length)
                            {
                                if (currItemFields[j] != "")
                                    newWo.Add(fields[j], currItemFields[j]);
                                else
                                    newWo.Add(fields[j], "null");
                            }
                            else
                            {
                                newWo.Add(fields[j], "null");
                            }
                        }
                        workorders.Add(newWo);
                    }
                    catch (Exception e)
                    {
                        // A line that throws is logged and left out, and parsing goes on with the
                        // next line.
                        Log.WriteError("templateId is null", e);
                    }
                }
            }
            else
            {
                // Each template field supplies the key to write, through Lookup_CsvField, and the
                // zero-based CSV column to read, through CsvTemplate_FieldOrder.
                var tfields = Bll.clsCsvTemplate.GetTemplateFields(templateId.Value);
                for (int i = hasHeaders ? 1 : 0; i < input.Count(); i++)
                {
                    try
                    {
                        string line = input[i];
                        string[] currItemFields = SplitCSV(line.Replace("\0", ""), ",", '\"'.ToString());
                        newWo = new Dictionary<string, object>();
                        for (int j = 0; j < tfields.Count; j++)
                        {
                            string wo_cell_name = tfields[j].Lookup_CsvField.CsvField_Name;
                            try
                            {
                                // A column beyond the line's field count, a null order or a
                                // repeated key throws here. Only that cell is logged and skipped,
                                // so the record lacks that key. Values are stored as read, and
                                // empty cells stay empty strings.
                                object wo_cell_val = currItemFields[tfields[j].CsvTemplate_FieldOrder.Value];
                                newWo.Add(wo_cell_name, wo_cell_val);
                            }
                            catch (Exception e)
                            {
                                Log.WriteError("templateId: " + templateId.ToString(), e);
                            }
                        }
                        workorders.Add(newWo);
                    }
                    catch (Exception e)
                    {
                        Log.WriteError("templateId: " + templateId.ToString(), e);
                    }
                }
            }

            return workorders;
        }

        public static List<Dictionary<string, object>> ParseXml(StreamReader data)
        {
            List<Dictionary<string, object>> workorders = new List<Dictionary<string, object>>();

            XmlDocument doc = new XmlDocument();
            // With a null resolver, external entities and DTDs are not fetched while loading.
            doc.XmlResolver = null;
            doc.Load(data);
            XmlNodeList nodes = doc.SelectNodes("/workorders/wo");
            foreach (XmlNode node in nodes)
            {
                newWo = new Dictionary<string, object>();
                foreach (XmlElement childnode in node.ChildNodes)
                {
                    // Only the first child's Value is taken, so <qty>4</qty> gives "4" and an
                    // empty element gives "null". A repeated element name within one wo makes Add
                    // throw, and that ends the whole parse.
                    if (childnode.HasChildNodes)
                        newWo.Add(childnode.Name, childnode.FirstChild.Value);
                    else
                        newWo.Add(childnode.Name, "null");

                }
                workorders.Add(newWo);
            }

            return workorders;
        }
    }
}
