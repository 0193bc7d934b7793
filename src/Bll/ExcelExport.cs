using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using System.IO;
using System.Text;

namespace LANVOVEX.Bll
{
    /// <summary>
    /// Builds comma-separated text, either from a jagged string array or from a GridView's header
    /// and cells, and sends it to the browser as a download. Both builders replace commas inside
    /// values with periods so a value stays in one column. They end every cell with a separator, so
    /// each line has a trailing comma, and end rows with a bare line feed. sendFileToClient writes
    /// the text to a timestamped file under the application's Files folder, transmits that file,
    /// and ends the response.
    /// </summary>
    public class ExcelExport
    {
        public static void PrepareCsvFileFromList(string[][] lst,string FileName)
        {
            string separator = ",";
            string newLine = "\n";
            string msg = "";
            for (int r = 0; r < lst.Length; r++)
            {
                for (int c = 0; c < lst[r].Length ; c++)
                {
                    // Trim is called on each cell, so cells must be non-null; for example, " 1,5 "
                    // becomes "1.5", and embedded CRLF pairs are removed so a value cannot break a
                    // row.
                    msg +=lst[r][c].Trim().Replace(",",".").Replace("\r\n","");
                    msg += separator;
                }
                msg +=newLine ;
            }

            sendFileToClient(msg, FileName);
        }

        public static void PrepareCsvFileFromGridview(GridView grid,string FileName)
        {
            string separator = @",";
            string newLine = "\n";
            string msg;
            msg = "";
            string tmp;
            foreach (TableCell c in grid.HeaderRow.Cells)
                msg = msg + c.Text.Replace(@"&nbsp;", "") + separator;
            msg += newLine;


            foreach (GridViewRow eachRow in grid.Rows)
            {
                foreach (TableCell c in eachRow.Cells)
                {
                    tmp = c.Text.Replace(@"&nbsp;", "").Trim().Replace(",",".");
                    // Template fields put their bound values in DataBoundLiteralControl children
                    // rather than in the cell text. The cast throws for any other control type,
                    // and the empty catch skips that control.
                    foreach (System.Web.UI.Control currentControl in c.Controls)
                    {
                        try
                        {
                            tmp += ((DataBoundLiteralControl)currentControl).Text.Replace("\r\n", "").Trim().Replace(",", ".");

                        }
                        catch { }
                    }
                    msg = msg + tmp + separator;
                }
                msg += newLine;
            }
            sendFileToClient(msg, FileName);
        }

        public static void sendFileToClient(string filetext,string FileName)
        {
            // The date and time parts are joined without padding or separators, so the suffix
            // varies in length; it keeps repeated exports with the same FileName in separate
            // files.
            string rsdStr = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString() + System.DateTime.Now.Day.ToString() + System.DateTime.Now.Hour.ToString()
                + System.DateTime.Now.Minute.ToString() + System.DateTime.Now.Second.ToString() + System.DateTime.Now.Millisecond.ToString();
            var tmpFileName = FileName + rsdStr + ".csv";
            
            // The file is opened in append mode with the windows-1255 code page, and the same path
            // is reused below to measure and transmit it.
            StreamWriter sw = new StreamWriter(HttpContext.Current.Request.PhysicalApplicationPath + "Files\\" + tmpFileName, true, System.Text.Encoding.GetEncoding("windows-1255"));
            sw.Write(filetext);
            sw.Flush();
            sw.Close();

            FileInfo fi = new FileInfo(HttpContext.Current.Request.PhysicalApplicationPath + "Files\\" + tmpFileName);

            HttpContext.Current.Response.Clear();
            HttpContext.Current.Response.AddHeader("content-disposition", "attachment;filename=" + tmpFileName);
            HttpContext.Current.Response.ContentType = "application/vnd.xls";
            HttpContext.Current.Response.TransmitFile(HttpContext.Current.Request.PhysicalApplicationPath + "Files\\" + tmpFileName, 0, fi.Length);
            HttpContext.Current.Response.Flush();
            // Response.End ends the request by aborting the thread, so caller code after the
            // export call does not run.
            HttpContext.Current.Response.End();
        }
    }
}
