// Stand-in for the Jet engine's SQL dialect and its .mdb file (part of the System.Data.OleDb stand-in):
// opens the SQLite file named by a Jet connection string (made from TelraLio.sql beside the assembly when
// missing) and rewrites the Jet SQL that TelraLio sends into SQLite SQL.
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal static class JetSql
    {
        private static readonly object m_Lock = new object();
        private static bool m_Registered;

        // Jet Date/Time columns: date text written into them (or compared with them) is stored as ISO text
        private static readonly HashSet<string> DateColumns = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "SaveDate", "TransDate", "PaymentDate", "CancelationDate", "LastAutoRunDate", "BllingDate", "DOB1", "DOB2", "DOB3" };

        // Tokens that end an operand of Jet's & (which binds looser than + - * /)
        private static readonly HashSet<string> Stops = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "(", ")", ",", "=", "<>", "<", ">", "<=", ">=", "Select", "From", "Where", "And", "Or", "Not", "As", "On",
              "Order", "Group", "By", "Having", "Asc", "Desc", "Set", "Values", "Into", "Join", "Case", "When", "Then",
              "Else", "End", "Is", "Like", "In", "Between", "Union", "Limit" };

        // Day-first forms (Israeli regional settings), as Jet read date-only text
        private static readonly string[] DayFirst = { "d/M/yyyy", "d/M/yy", "d/M/yyyy H:mm:ss", "d/M/yyyy H:mm", "d/M/yy H:mm:ss", "d.M.yyyy", "d.M.yy" };

        internal static SqliteConnection Connect(string connectionString)
        {
            DbConnectionStringBuilder csb = new DbConnectionStringBuilder { ConnectionString = connectionString };
            string path = Convert.ToString(csb["Data Source"]).Replace('\\', '/');

            lock (m_Lock)
            {
                if (!m_Registered)
                {
                    SqliteFunction.RegisterFunction(typeof(JetVal));
                    SqliteFunction.RegisterFunction(typeof(JetSwitch));
                    m_Registered = true;
                }
                if (!File.Exists(path))
                    Create(path);
            }

            // Many connections share the file (one per clsDBLayer, and the hosting services): a locked
            // database is retried for up to "Default Timeout" seconds
            return new SqliteConnection("Data Source=" + path + ";FailIfMissing=True;Default Timeout=30");
        }

        // A missing database is made from TelraLio.sql, the program's data file beside the assembly; its settings
        // name that folder as {InstallFolder}
        private static void Create(string path)
        {
            string folder = Path.GetDirectoryName(typeof(JetSql).Assembly.Location);
            string script = File.ReadAllText(Path.Combine(folder, "TelraLio.sql")).Replace("{InstallFolder}", folder.Replace("'", "''"));
            string temp = path + "." + Guid.NewGuid().ToString("N");
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + temp))
            {
                conn.Open();
                using (SqliteTransaction tr = conn.BeginTransaction())
                using (SqliteCommand cmd = new SqliteCommand(script, conn, tr))
                {
                    cmd.ExecuteNonQuery();   // runs the statements one after the other
                    tr.Commit();
                }
            }
            try
            {
                File.Move(temp, path);
            }
            finally
            {
                File.Delete(temp);
            }
        }

        internal static string Rewrite(string sql)
        {
            int pos = 0;
            List<object> statement = Nest(Tokenize(sql), ref pos);
            Fix(statement);
            StringBuilder sb = new StringBuilder();
            Write(statement, sb);
            return sb.ToString();
        }

        // Literals ('..', ".."), [names], words/numbers, two-char comparisons, single characters
        private static List<string> Tokenize(string s)
        {
            List<string> tokens = new List<string>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                int j = i + 1;
                if (char.IsWhiteSpace(c))
                {
                    i++;
                    continue;
                }
                if (c == '\'' || c == '"')
                {
                    while (j < s.Length && !(s[j] == c && (j + 1 == s.Length || s[j + 1] != c)))
                        j += s[j] == c ? 2 : 1;     // a doubled quote stays inside
                    j++;
                }
                else if (c == '[')
                    j = s.IndexOf(']', i) < 0 ? s.Length : s.IndexOf(']', i) + 1;
                else if (char.IsLetterOrDigit(c) || c == '_' || c == '.')
                {
                    while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] == '_' || s[j] == '.'))
                        j++;
                }
                else if ((c == '<' || c == '>') && j < s.Length && (s[j] == '=' || s[j] == '>'))
                    j++;
                j = Math.Min(j, s.Length);
                tokens.Add(s.Substring(i, j - i));
                i = j;
            }
            return tokens;
        }

        // Each (...) becomes a list that starts with "(" and ends with ")"
        private static List<object> Nest(List<string> tokens, ref int pos)
        {
            List<object> list = new List<object>();
            while (pos < tokens.Count)
            {
                string t = tokens[pos++];
                if (t == "(")
                {
                    List<object> group = Nest(tokens, ref pos);
                    group.Insert(0, "(");
                    list.Add(group);
                }
                else
                {
                    list.Add(t);
                    if (t == ")")
                        break;
                }
            }
            return list;
        }

        private static void Write(List<object> list, StringBuilder sb)
        {
            foreach (object x in list)
            {
                if (x is List<object>)
                    Write((List<object>)x, sb);
                else
                    sb.Append((string)x).Append(' ');
            }
        }

        private static bool Is(object x, string word)
        {
            return x is string && string.Equals((string)x, word, StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsLiteral(object x)
        {
            return x is string && ((string)x).StartsWith("'");
        }

        private static bool IsDateColumn(object x)
        {
            return x is string && DateColumns.Contains(((string)x).Trim('[', ']'));
        }

        // Rewrites one statement or one parenthesised group, inner groups first
        private static void Fix(List<object> t)
        {
            foreach (List<object> g in t.OfType<List<object>>())
                Fix(g);

            // Select Top n ... -> Select ... Limit n, at the end of the statement or of the sub-select
            int s = t.FindIndex(x => Is(x, "Select"));
            if (s >= 0 && s + 2 < t.Count && Is(t[s + 1], "Top"))
            {
                string n = (string)t[s + 2];
                t.RemoveRange(s + 1, 2);
                t.Insert(Is(t[t.Count - 1], ")") ? t.Count - 1 : t.Count, "Limit " + n);
            }

            // Jet names and functions
            for (int i = 0; i < t.Count; i++)
            {
                List<object> args = i + 1 < t.Count ? t[i + 1] as List<object> : null;
                string w = (t[i] as string ?? "").ToUpperInvariant();
                if (w == "NOW" && args == null)
                    t[i] = "datetime('now','localtime')";
                else if (w == "DATE" && args != null && args.Count == 2)
                {
                    t[i] = "date('now','localtime')";
                    t.RemoveAt(i + 1);
                }
                else if (w == "TRUE" || w == "FALSE")
                    t[i] = w == "TRUE" ? "1" : "0";
                else if ((w == "MID" || w == "CHR") && args != null)
                    t[i] = w == "MID" ? "substr" : "char";
                else if (w == "LEFT" && args != null)             // Left(s, n) -> substr(s, 1, n)
                {
                    t[i] = "substr";
                    args.InsertRange(args.IndexOf(",") + 1, new object[] { "1", "," });
                }
                else if (w == "RIGHT" && args != null)            // Right(s, n) -> substr(s, -(n))
                {
                    t[i] = "substr";
                    args.InsertRange(args.IndexOf(",") + 1, new object[] { "-", "(" });
                    args.Insert(args.Count - 1, ")");
                }
                else if (w == "CDATE" && args != null && args.Count == 3 && IsLiteral(args[1]))
                {
                    t[i] = ToIso((string)args[1]);
                    t.RemoveAt(i + 1);
                }
                // Val and Switch are SQLite functions below; IIf is SQLite's own iif
            }

            // a & b & c -> (ifnull(a,'') || ifnull(b,'') || ifnull(c,'')): Jet joins as text and reads Null as ''
            for (int i = 0; i < t.Count; i++)
            {
                if (!Is(t[i], "&"))
                    continue;
                int a = i;
                while (a > 0 && !Stops.Contains(t[a - 1] as string ?? "?"))
                    a--;
                List<object> join = new List<object> { "(" };
                int e = a;
                while (true)
                {
                    int b = e;
                    while (e < t.Count && !Stops.Contains(t[e] as string ?? "?") && !Is(t[e], "&"))
                        e++;
                    List<object> operand = new List<object> { "(" };
                    operand.AddRange(t.GetRange(b, e - b));
                    operand.AddRange(new object[] { ",", "''", ")" });
                    join.Add("ifnull");
                    join.Add(operand);
                    if (e >= t.Count || !Is(t[e], "&"))
                        break;
                    join.Add("||");
                    e++;
                }
                join.Add(")");
                t.RemoveRange(a, e - a);
                t.Insert(a, join);
                i = a;
            }

            // Date text against a Date/Time column: [SaveDate] = '13/12/2026 20:57:44', and Insert (..) Values (..)
            for (int i = 0; i + 2 < t.Count; i++)
            {
                if (IsDateColumn(t[i]) && new[] { "=", "<>", "<", ">", "<=", ">=" }.Contains(t[i + 1] as string) && IsLiteral(t[i + 2]))
                    t[i + 2] = ToIso((string)t[i + 2]);
            }
            int v = t.FindIndex(x => Is(x, "Values"));
            if (v > 0 && t[v - 1] is List<object> && v + 1 < t.Count && t[v + 1] is List<object>)
            {
                List<object> names = ((List<object>)t[v - 1]).Where(x => !Is(x, "(") && !Is(x, ",") && !Is(x, ")")).ToList();
                List<object> values = (List<object>)t[v + 1];
                for (int j = 1, k = 0; j < values.Count; j++)
                {
                    if (Is(values[j], ","))
                        k++;
                    else if (k < names.Count && IsDateColumn(names[k]) && IsLiteral(values[j]))
                        values[j] = ToIso((string)values[j]);
                }
            }
        }

        // '13/12/2026 20:57:44' -> '2026-12-13 20:57:44'. Text with a time came from DateTime.ToString() in
        // this process's culture; date-only text is read day-first. Anything else stays as it is.
        private static string ToIso(string literal)
        {
            string text = literal.Substring(1, literal.Length - 2);
            DateTime d;
            if ((text.Contains(":") && DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
                || DateTime.TryParseExact(text, DayFirst, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)
                || DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
                return "'" + d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            return literal;
        }
    }

    // Jet's Val(): the number at the start of the text (blanks skipped), 0 when there is none
    [SqliteFunction(Name = "Val", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class JetVal : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            string s = Convert.ToString(args[0], CultureInfo.InvariantCulture).Replace(" ", "");
            Match m = Regex.Match(s, @"^[+-]?(\d+\.?\d*|\.\d+)");
            return m.Success ? double.Parse(m.Value, CultureInfo.InvariantCulture) : 0.0;
        }
    }

    // Jet's Switch(cond1, value1, ...): the value of the first true condition, Null when none is
    [SqliteFunction(Name = "Switch", Arguments = -1, FuncType = FunctionType.Scalar)]
    internal class JetSwitch : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (!(args[i] is DBNull) && Convert.ToDouble(args[i], CultureInfo.InvariantCulture) != 0)
                    return args[i + 1];
            }
            return DBNull.Value;
        }
    }
}
