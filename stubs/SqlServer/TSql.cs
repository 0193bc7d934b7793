// Stands in for SQL Server's SqlClient (System.Data.SqlClient) on MariaDB: translates the T-SQL that LINQ to SQL and
// the project send into MariaDB SQL (the session runs in sql_mode MSSQL, so [bracketed] names stay as they are).
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Data.SqlClient
{
    internal static class TSql
    {
        internal const string SessionSql = "SET SESSION sql_mode = 'MSSQL,NO_BACKSLASH_ESCAPES,NO_ENGINE_SUBSTITUTION'";
        const RegexOptions I = RegexOptions.IgnoreCase;
        static readonly Regex Literal = new Regex(@"(?:\bN)?'(?:[^']|'')*'");
        static readonly Regex ProcRx = new Regex(@"^\s*(?:\[?\w+\]?\s*\.\s*)*\[?\w+\]?\s*$");
        static readonly Regex ExecRx = new Regex(@"^\s*EXEC(?:UTE)?\s+(?:@\w+\s*=\s*)?([\w\.\[\]]+)(.*)$", I | RegexOptions.Singleline);
        static readonly Regex StmtStart = new Regex(@"\G\s*(?:SELECT|INSERT|UPDATE|DELETE|EXEC|EXECUTE|DECLARE)\b", I);
        static readonly Regex Continues = new Regex(@"(?:[(,]|\b(?:UNION|ALL|EXCEPT|INTERSECT|AS|THEN|ELSE|IN|EXISTS|NOT|AND|OR|FROM|WHERE|JOIN|ON|BY|SET|RETURN|BEGIN))\s*$|^\s*INSERT\b(?![\s\S]*\bVALUES\b)", I);
        static readonly Regex Fn = new Regex(@"\b(CONVERT|DATEPART|DATEADD|DATEDIFF|DATALENGTH)\s*\(", I | RegexOptions.RightToLeft);
        static readonly Regex TopRx = new Regex(@"\bSELECT(\s+DISTINCT)?\s+TOP\s*(?:\(\s*([^()]+?)\s*\)|(\d+))(\s+PERCENT)?", I | RegexOptions.RightToLeft);
        static readonly Regex SelectRx = new Regex(@"\bSELECT(?:\s+DISTINCT)?\s", I | RegexOptions.RightToLeft);
        static readonly Regex ListEnd = new Regex(@"\G(?:FROM|WHERE|INTO|UNION|ORDER|GROUP|HAVING|EXCEPT|INTERSECT)\b", I);
        static readonly Regex AliasRx = new Regex(@"^(\[[^\]]+\]|[A-Za-z_]\w*)\s*=(?![=<>])\s*(.*)$", RegexOptions.Singleline);
        const string Group = @"\((?>[^()]+|\((?<d>)|\)(?<-d>))*(?(d)(?!))\)";
        const string Primary = @"(?:\u0001\d+\u0002|@\w+|(?i:(?!(?:SELECT|FROM|WHERE|AND|OR|NOT|ON|WHEN|THEN|ELSE|IN|EXISTS|AS|BY|LIKE|IS|CASE|END|BETWEEN|VALUES|SET|JOIN)\b))(?:\[[^\]]+\]|\w+)(?:\s*\.\s*(?:\[[^\]]+\]|\w+))*(?:\s*" + Group + ")?|" + Group + ")";
        static readonly Regex ChainRx = new Regex(@"(?<![\w@.\]])" + Primary + @"(?:\s*\+\s*" + Primary + ")+");
        static readonly Regex PrimaryRx = new Regex(Primary);
        static readonly Regex StringyRx = new Regex(@"^(?:\u0001\d+\u0002|(?:CONCAT|UPPER|LOWER|SUBSTRING|LTRIM|RTRIM|TRIM|REPLACE|LEFT|RIGHT|REVERSE|REPLICATE|STUFF|DATE_FORMAT|SPACE)\s*\(.*|CAST\s*\(.*\sAS\s+CHAR\b.*)$", I | RegexOptions.Singleline);
        static readonly string[] Units = { "YEAR yy yyyy", "QUARTER qq q", "MONTH mm m", "DAYOFYEAR dy y", "DAY dd d", "WEEK wk ww", "WEEKDAY dw w", "HOUR hh", "MINUTE mi n", "SECOND ss s", "MILLISECOND ms", "MICROSECOND mcs", "NANOSECOND ns" };
        static readonly Dictionary<string, string> Styles = new Dictionary<string, string> {
            { "101", "%m/%d/%Y" }, { "102", "%Y.%m.%d" }, { "103", "%d/%m/%Y" }, { "104", "%d.%m.%Y" }, { "105", "%d-%m-%Y" }, { "108", "%H:%i:%s" }, { "110", "%m-%d-%Y" },
            { "111", "%Y/%m/%d" }, { "112", "%Y%m%d" }, { "20", "%Y-%m-%d %H:%i:%s" }, { "120", "%Y-%m-%d %H:%i:%s" }, { "121", "%Y-%m-%d %H:%i:%s.%f" }, { "126", "%Y-%m-%dT%H:%i:%s.%f" }, { "23", "%Y-%m-%d" } };
        static readonly KeyValuePair<Regex, string>[] Rules = {
            Rule(@"\[dbo\]\s*\.\s*|\bdbo\s*\.\s*", ""),
            Rule(@"\bGETDATE\s*\(\s*\)", "NOW(3)"),
            Rule(@"\bGETUTCDATE\s*\(\s*\)", "UTC_TIMESTAMP(3)"),
            Rule(@"\bSCOPE_IDENTITY\s*\(\s*\)|@@IDENTITY\b", "LAST_INSERT_ID()"),
            Rule(@"@@ROWCOUNT\b", "ROW_COUNT()"),
            Rule(@"@@DATEFIRST\b", "7"),
            Rule(@"\bISNULL\s*\(", "IFNULL("),
            Rule(@"\bLEN\s*\(", "CHAR_LENGTH("),
            Rule(@"\bCOUNT_BIG\s*\(", "COUNT("),
            Rule(@"\bCHARINDEX\s*\(", "LOCATE("),
            Rule(@"\b(\d+(?:\.\d+)?)(?=(?:AND|OR|ORDER|GROUP|UNION|WHERE|THEN|ELSE|END|WHEN|FROM|DESC|ASC|HAVING)\b)", "$1 ") };

        static KeyValuePair<Regex, string> Rule(string pattern, string replacement) { return new KeyValuePair<Regex, string>(new Regex(pattern, I), replacement); }

        internal static bool IsProcName(string sql) { return sql != null && ProcRx.IsMatch(sql); }
        internal static string Name(string proc) { return Regex.Replace(proc, @"[\[\]\s]", "").Split('.').Last(); }

        public static string Translate(string sql, Func<string, (string Name, string Mode)[]> procParams, Func<string, bool> isStringParam)
        {
            var literals = new List<string>();
            string s = Literal.Replace(sql ?? "", m => { literals.Add(m.Value.TrimStart('N', 'n')); return "\u0001" + (literals.Count - 1) + "\u0002"; });
            s = string.Join(";\n", Split(s).Select(x => Statement(x, procParams, isStringParam)));
            // A 'MM/dd/yyyy' literal is a date to SQL Server (us_english); MariaDB reads dates as 'yyyy-MM-dd'.
            return Regex.Replace(s, "\u0001(\\d+)\u0002", m => Regex.Replace(literals[int.Parse(m.Groups[1].Value)], @"^'(\d{1,2})/(\d{1,2})/(\d{4})'$", "'$3-$1-$2'"));
        }

        // The statements of a batch: split at ';' and where a new statement starts on a new line (SQL Server needs no ';').
        static IEnumerable<string> Split(string s)
        {
            int depth = 0, from = 0;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '(') depth++;
                else if (c == ')') depth--;
                else if (depth == 0 && (c == ';' || c == '\n' && StmtStart.IsMatch(s, i + 1) && !Continues.IsMatch(s.Substring(from, i - from))))
                {
                    if (s.Substring(from, i - from).Trim().Length > 0) yield return s.Substring(from, i - from);
                    from = i + 1;
                }
            }
            if (s.Substring(from).Trim().Length > 0) yield return s.Substring(from);
        }

        static string Statement(string s, Func<string, (string Name, string Mode)[]> procParams, Func<string, bool> isStringParam)
        {
            var exec = ExecRx.Match(s);
            if (exec.Success) return Call(exec.Groups[1].Value, exec.Groups[2].Value, procParams);
            if (IsProcName(s)) return Call(s, "", procParams);
            s = Concat(Aliases(Top(Functions(s))), isStringParam);
            foreach (var rule in Rules) s = rule.Key.Replace(s, rule.Value);
            return s;
        }

        // EXEC [@ret =] proc @a = x, @b = y | x, y  ->  CALL proc(...) with the arguments in the procedure's declared order.
        static string Call(string name, string args, Func<string, (string Name, string Mode)[]> procParams)
        {
            name = Name(name);
            var named = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var positional = new List<string>();
            if (args.Trim().Length > 0)
                foreach (string a in SplitTop(Regex.Replace(args, @"\s+OUT(?:PUT)?\b", "", I)))
                {
                    var m = Regex.Match(a, @"^@(\w+)\s*=\s*(.*)$", RegexOptions.Singleline);
                    if (m.Success) named[m.Groups[1].Value] = m.Groups[2].Value; else positional.Add(a);
                }
            var declared = procParams(name);
            // A declared parameter that the EXEC supplies neither by name nor by position is
            // passed as NULL. SQL Server would use the procedure's declared default, or fail if it
            // has none. When no declaration is known, the positional values go first, followed by
            // the named ones.
            var values = declared == null ? positional.Concat(named.Values)
                : declared.Select((d, i) => named.ContainsKey(d.Name) ? named[d.Name] : i < positional.Count ? positional[i] : "NULL");
            return "CALL " + name + "(" + string.Join(", ", values) + ")";
        }

        static List<string> SplitTop(string s)
        {
            var list = new List<string>();
            int depth = 0, from = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '(') depth++;
                else if (s[i] == ')') depth--;
                else if (s[i] == ',' && depth == 0) { list.Add(s.Substring(from, i - from).Trim()); from = i + 1; }
            }
            list.Add(s.Substring(from).Trim());
            return list;
        }

        // Index of the ')' closing the scope that starts at 'start' (or the end of the text).
        static int ScopeEnd(string s, int start)
        {
            int depth = 0, i = start;
            for (; i < s.Length; i++) if (s[i] == '(') depth++; else if (s[i] == ')' && depth-- == 0) break;
            return i;
        }

        // CONVERT, DATEPART, DATEADD, DATEDIFF, DATALENGTH, innermost first.
        static string Functions(string s)
        {
            for (Match m; (m = Fn.Match(s)).Success;)
            {
                int start = m.Index + m.Length, end = ScopeEnd(s, start);
                var a = SplitTop(s.Substring(start, end - start));
                string f = m.Groups[1].Value.ToUpperInvariant(), r;
                if (f == "CONVERT") r = Convert(a);
                else if (f == "DATALENGTH") r = "(2 * CHAR_LENGTH(" + a[0] + "))"; // LINQ to SQL halves it for NVarChar
                else
                {
                    string p = a[0].Trim('[', ']', '\'', ' '), u = Units.Select(x => x.Split(' ')).First(x => x.Contains(p, StringComparer.OrdinalIgnoreCase))[0];
                    r = f == "DATEPART" ? DatePart(u, a[1]) : f == "DATEADD" ? DateAdd(u, a[1], a[2]) : DateDiff(u, a[1], a[2]);
                }
                s = s.Substring(0, m.Index) + r + s.Substring(Math.Min(end + 1, s.Length));
            }
            return s;
        }

        static string Convert(List<string> a)
        {
            var m = Regex.Match(a[0], @"^\[?(\w+)\]?\s*(?:\(\s*(\w+)\s*(?:,\s*(\d+)\s*)?\))?$");
            string t = m.Groups[1].Value.ToLowerInvariant(), n = m.Groups[2].Value, scale = m.Groups[3].Value, x = a[1], style = a.Count > 2 ? a[2] : "", f;
            Styles.TryGetValue(style, out f);
            switch (t)
            {
                case "int": case "bigint": case "smallint": case "tinyint": return "CAST(" + x + " AS SIGNED)";
                case "bit": return "((" + x + ") <> 0)";
                case "float": case "real": return "CAST(" + x + " AS DOUBLE)";
                case "decimal": case "numeric": return "CAST(" + x + " AS DECIMAL(" + (n == "" ? "18" : n) + ", " + (scale == "" ? "0" : scale) + "))";
                case "money": case "smallmoney": return "CAST(" + x + " AS DECIMAL(19, 4))";
                case "date": return "CAST(" + x + " AS DATE)";
                case "time": return "CAST(" + x + " AS TIME(3))";
                case "datetime": case "datetime2": case "smalldatetime":
                    // Only styles 101, 103, 104, 105 and 110 steer the parse of a datetime; every
                    // other style falls back to a plain CAST. SQL Server applies the given style
                    // when it converts a string to a datetime.
                    return f != null && new[] { "101", "103", "104", "105", "110" }.Contains(style) ? "STR_TO_DATE(" + x + ", '" + f + "')" : "CAST(" + x + " AS DATETIME(3))";
                case "uniqueidentifier": return "CAST(" + x + " AS CHAR(36))";
                default: return f != null ? "DATE_FORMAT(" + x + ", '" + f + "')" : "CAST(" + x + " AS CHAR" + (n == "" || n.Equals("max", StringComparison.OrdinalIgnoreCase) ? "" : "(" + n + ")") + ")";
            }
        }

        static string DatePart(string u, string x)
        {
            switch (u)
            {
                case "DAY": return "DAYOFMONTH(" + x + ")";
                case "DAYOFYEAR": return "DAYOFYEAR(" + x + ")";
                // DAYOFWEEK always counts Sunday as 1. SQL Server's DATEPART(weekday) matches this
                // only when DATEFIRST is 7.
                case "WEEKDAY": return "DAYOFWEEK(" + x + ")";
                case "WEEK": return "(WEEK(" + x + ", 0) + (DAYOFWEEK(MAKEDATE(YEAR(" + x + "), 1)) > 1))";
                case "MILLISECOND": return "(MICROSECOND(" + x + ") DIV 1000)";
                case "NANOSECOND": return "(MICROSECOND(" + x + ") * 1000)";
                default: return "EXTRACT(" + u + " FROM " + x + ")";
            }
        }

        static string DateAdd(string u, string n, string x)
        {
            string k = "TRUNCATE(" + n + ", 0)";
            if (u == "MILLISECOND") { k += " * 1000"; u = "MICROSECOND"; }
            else if (u == "NANOSECOND") { k = "TRUNCATE((" + n + ") / 1000, 0)"; u = "MICROSECOND"; }
            else if (u == "DAYOFYEAR" || u == "WEEKDAY") u = "DAY";
            return "DATE_ADD(" + x + ", INTERVAL (" + k + ") " + u + ")";
        }

        // Counts the boundaries crossed, as SQL Server does.
        static string DateDiff(string u, string a, string b)
        {
            switch (u)
            {
                case "YEAR": return "(YEAR(" + b + ") - YEAR(" + a + "))";
                case "QUARTER": return "((YEAR(" + b + ") * 4 + QUARTER(" + b + ")) - (YEAR(" + a + ") * 4 + QUARTER(" + a + ")))";
                case "MONTH": return "((YEAR(" + b + ") * 12 + MONTH(" + b + ")) - (YEAR(" + a + ") * 12 + MONTH(" + a + ")))";
                case "WEEK": return "(((TO_DAYS(" + b + ") - DAYOFWEEK(" + b + ")) - (TO_DAYS(" + a + ") - DAYOFWEEK(" + a + "))) DIV 7)";
                case "HOUR": case "MINUTE": case "SECOND":
                    string f = u == "HOUR" ? "%Y-%m-%d %H:00:00" : u == "MINUTE" ? "%Y-%m-%d %H:%i:00" : "%Y-%m-%d %H:%i:%s";
                    return "TIMESTAMPDIFF(" + u + ", DATE_FORMAT(" + a + ", '" + f + "'), DATE_FORMAT(" + b + ", '" + f + "'))";
                case "MILLISECOND": return "(TIMESTAMPDIFF(MICROSECOND, " + a + ", " + b + ") DIV 1000)";
                case "MICROSECOND": return "TIMESTAMPDIFF(MICROSECOND, " + a + ", " + b + ")";
                case "NANOSECOND": return "(TIMESTAMPDIFF(MICROSECOND, " + a + ", " + b + ") * 1000)";
                default: return "(TO_DAYS(" + b + ") - TO_DAYS(" + a + "))";
            }
        }

        // a + b + c with a string operand (literal, string parameter, string function) -> CONCAT(a, b, c); innermost groups first.
        static string Concat(string s, Func<string, bool> isStringParam)
        {
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '(') { sb.Append(s[i]); continue; }
                int end = ScopeEnd(s, i + 1);
                sb.Append('(').Append(Concat(s.Substring(i + 1, Math.Min(end, s.Length) - i - 1), isStringParam)).Append(end < s.Length ? ")" : "");
                i = end;
            }
            return ChainRx.Replace(sb.ToString(), m =>
            {
                var terms = PrimaryRx.Matches(m.Value).Cast<Match>().Select(x => x.Value).ToList();
                return terms.Any(t => StringyRx.IsMatch(t.Trim('(', ')', ' ')) || t.StartsWith("@") && isStringParam(t)) ? "CONCAT(" + string.Join(", ", terms) + ")" : m.Value;
            });
        }

        // SELECT TOP (n) ... -> SELECT ... LIMIT n, at the end of that SELECT's own scope.
        static string Top(string s)
        {
            for (Match m; (m = TopRx.Match(s)).Success;)
            {
                int start = m.Index + m.Length, end = ScopeEnd(s, start);
                // With PERCENT no LIMIT is added, so every row comes back. SQL Server returns only
                // that percentage of the rows.
                string limit = m.Groups[4].Success ? "" : " LIMIT " + m.Groups[2].Value + m.Groups[3].Value;
                s = s.Substring(0, m.Index) + "SELECT" + m.Groups[1].Value + s.Substring(start, end - start).TrimEnd() + limit + s.Substring(end);
            }
            return s;
        }

        // SELECT name = expr, ... (SQL Server's alias form) -> SELECT expr AS name, ...
        static string Aliases(string s)
        {
            foreach (Match m in SelectRx.Matches(s))
            {
                int start = m.Index + m.Length, end = start, depth = 0;
                for (; end < s.Length; end++)
                {
                    char c = s[end];
                    if (c == '(') depth++;
                    else if (c == ')' && depth-- == 0) break;
                    else if (depth == 0 && !char.IsLetterOrDigit(s[end - 1]) && s[end - 1] != '_' && ListEnd.IsMatch(s, end)) break;
                }
                var items = SplitTop(s.Substring(start, end - start));
                if (items.Any(x => AliasRx.IsMatch(x)))
                    s = s.Substring(0, start) + string.Join(", ", items.Select(x => AliasRx.Replace(x, "$2 AS $1"))) + " " + s.Substring(end);
            }
            return s;
        }
    }
}
