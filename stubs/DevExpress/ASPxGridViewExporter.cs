// Stands in for DevExpress ASPxGridViewExporter (DevExpress.Web.ASPxGridView.Export): writes the grid's visible data columns and
// all its rows to the response as CSV text, an .xlsx workbook (for XLS and XLSX), a plain PDF of text lines, or plain RTF.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;
using System.Web;
using System.Web.UI;

namespace DevExpress.Web.ASPxGridView.Export
{
    public class ASPxGridViewExporter : Control
    {
        public string GridViewID { get; set; }
        public string FileName { get; set; }

        List<string[]> Table()
        {
            var g = (ASPxGridView)ASPxGridView.FindAround(this, GridViewID);
            var columns = g.VisibleColumns.OfType<GridViewDataColumn>().ToList();
            var table = new List<string[]> { columns.Select(c => c.Caption ?? c.FieldName ?? "").ToArray() };
            for (int i = 0; i < g.Rows.Count; i++) table.Add(columns.Select(c => ASPxGridView.Text(g.CellValue(c, i, g.Rows[i]), c)).ToArray());
            return table;
        }

        void Write(byte[] data, string contentType, string extension)
        {
            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.ContentType = contentType;
            response.AddHeader("Content-Disposition", "attachment; filename=" + (FileName ?? GridViewID) + "." + extension);
            response.BinaryWrite(data);
            response.End();
        }

        public void WriteCsvToResponse()
        {
            string csv = string.Join("\r\n", Table().Select(r => string.Join(",", r.Select(v => "\"" + v.Replace("\"", "\"\"") + "\""))));
            Write(new UTF8Encoding(true).GetPreamble().Concat(Encoding.UTF8.GetBytes(csv)).ToArray(), "text/csv", "csv");
        }

        /// <summary>
        /// Writes the same .xlsx workbook, file extension and content type as WriteXlsxToResponse
        /// in this stub, whereas DevExpress writes the older binary XLS format here.
        /// </summary>
        public void WriteXlsToResponse() { WriteXlsxToResponse(); }

        public void WriteXlsxToResponse()
        {
            var sheet = new StringBuilder("<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
            foreach (string[] row in Table())
            {
                sheet.Append("<row>");
                foreach (string v in row)
                {
                    decimal d;
                    if (v != "" && decimal.TryParse(v, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture, out d))
                        sheet.Append("<c><v>" + d.ToString(System.Globalization.CultureInfo.InvariantCulture) + "</v></c>");
                    else sheet.Append("<c t=\"inlineStr\"><is><t>" + SecurityElement.Escape(v) + "</t></is></c>");
                }
                sheet.Append("</row>");
            }
            sheet.Append("</sheetData></worksheet>");
            const string rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            var parts = new Dictionary<string, string>
            {
                { "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>" },
                { "_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + rel + "/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>" },
                { "xl/workbook.xml", "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"" + rel + "\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>" },
                { "xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + rel + "/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>" },
                { "xl/worksheets/sheet1.xml", sheet.ToString() },
            };
            var stream = new MemoryStream();
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
                foreach (var part in parts)
                    using (var w = new StreamWriter(zip.CreateEntry(part.Key).Open(), new UTF8Encoding(false)))
                        w.Write("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" + part.Value);
            Write(stream.ToArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", "xlsx");
        }

        // A4 landscape pages of Helvetica text, one line per row, each column at a fixed x (characters outside Latin-1 become '?').
        public void WritePdfToResponse()
        {
            List<string[]> table = Table();
            int cols = Math.Max(1, table[0].Length), perPage = 46;
            float width = 782f / cols;
            var objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>", "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica-Bold /Encoding /WinAnsiEncoding >>" };
            var kids = new List<string>();
            for (int start = 1; start < table.Count || start == 1; start += perPage)
            {
                var text = new StringBuilder("BT\n");
                var lines = new[] { table[0] }.Concat(table.Skip(start).Take(perPage)).ToList();
                for (int l = 0; l < lines.Count; l++)
                    for (int c = 0; c < lines[l].Length; c++)
                    {
                        // Text longer than its column's share of the width is cut off in this
                        // stub, while DevExpress renders the grid into the PDF as a formatted
                        // table.
                        string v = lines[l][c].Length > (int)(width / 4.2f) ? lines[l][c].Substring(0, (int)(width / 4.2f)) : lines[l][c];
                        v = new string(v.Select(ch => ch > 255 ? '?' : ch).ToArray()).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
                        text.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "/F{0} 8 Tf 1 0 0 1 {1:0.#} {2} Tm ({3}) Tj\n", l == 0 ? 2 : 1, 30 + c * width, 560 - l * 11, v);
                    }
                text.Append("ET");
                objects.Add("<< /Length " + text.Length + " >>\nstream\n" + text + "\nendstream");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 842 595] /Resources << /Font << /F1 3 0 R /F2 4 0 R >> >> /Contents " + (objects.Count) + " 0 R >>");
                kids.Add(objects.Count + " 0 R");
            }
            objects[1] = "<< /Type /Pages /Kids [" + string.Join(" ", kids) + "] /Count " + kids.Count + " >>";
            Encoding latin1 = Encoding.GetEncoding(28591);
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++) { offsets.Add(latin1.GetByteCount(pdf.ToString())); pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n"); }
            int xref = latin1.GetByteCount(pdf.ToString());
            pdf.Append("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
            foreach (int o in offsets) pdf.Append(o.ToString("D10") + " 00000 n \n");
            pdf.Append("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF");
            Write(latin1.GetBytes(pdf.ToString()), "application/pdf", "pdf");
        }

        public void WriteRtfToResponse()
        {
            var rtf = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Arial;}}\\fs18\n");
            bool header = true;
            foreach (string[] row in Table())
            {
                rtf.Append(header ? "\\b " : "");
                // Cells are joined with tabs into one paragraph per row in this stub, whereas
                // DevExpress exports the grid as an RTF table.
                rtf.Append(string.Join("\\tab ", row.Select(v => string.Concat(v.Select(ch => ch == '\\' || ch == '{' || ch == '}' ? "\\" + ch : ch > 127 ? "\\u" + (short)ch + "?" : ch.ToString())))));
                rtf.Append(header ? "\\b0" : "").Append("\\par\n");
                header = false;
            }
            Write(Encoding.ASCII.GetBytes(rtf.Append("}").ToString()), "application/rtf", "rtf");
        }
    }
}
