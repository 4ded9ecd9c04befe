// Stand-in for SQL Server: serves the POS program's queries over SQLite.
// This file: conversions with SQL Server's rules, the functions registered in SQLite, and the statement runner.
using System.Collections.Concurrent;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlStandIn;

/// <summary>Values are null, long, double, string (dates as yyyy-MM-dd HH:mm:ss.fff) or byte[].</summary>
public static class Cv
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    public static string Fmt(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);
    public static object Num(decimal d) => d == Math.Truncate(d) && d >= long.MinValue && d <= long.MaxValue ? (long)d : (double)d;
    static readonly Regex IsoRx = new(@"^\d{4}-\d\d-\d\d( \d\d:\d\d:\d\d(\.\d{1,7})?)?$");

    public static long? ToLong(object v) => v switch
    {
        long l => l, double d => (long)Math.Truncate(d), bool b => b ? 1 : 0,
        string s when long.TryParse(s.Trim(), NumberStyles.Integer, Inv, out var l) => l,
        string s when decimal.TryParse(s.Trim(), NumberStyles.Float, Inv, out var d) => (long)Math.Truncate(d),
        string s when bool.TryParse(s.Trim(), out var b) => b ? 1 : 0,
        _ => null
    };
    public static double? ToDouble(object v) => v switch
    {
        long l => l, double d => d, string s when double.TryParse(s.Trim(), NumberStyles.Float, Inv, out var d) => d, _ => null
    };
    public static decimal? ToDec(object v)
    {
        try
        {
            return v switch
            {
                long l => l, double d => (decimal)d,
                string s when decimal.TryParse(s.Trim(), NumberStyles.Float, Inv, out var d) => d, _ => null
            };
        }
        catch (OverflowException) { return null; }
    }
    public static bool? ToBool(object v) => v switch
    {
        long l => l != 0, double d => d != 0,
        string s => s.Trim().ToLowerInvariant() switch { "true" or "1" or "y" or "yes" => true, "false" or "0" or "n" or "no" => false, var x => ToDouble(x) is double d ? d != 0 : null },
        _ => null
    };
    public static DateTime? ToDate(object v) => v switch
    {
        string s when TryDate(s, out var d) => d,
        long l => new DateTime(1900, 1, 1).AddDays(l), double d => new DateTime(1900, 1, 1).AddDays(d),
        _ => null
    };
    public static string ToStr(object v) => v switch
    {
        null => null, string s => s, long l => l.ToString(Inv), double d => d.ToString("0.############", Inv),
        byte[] b => Encoding.Latin1.GetString(b), _ => Convert.ToString(v, Inv)
    };

    static readonly string[] DayFirst = { "d/M/yyyy", "d-M-yyyy", "d.M.yyyy", "d/M/yy", "d-M-yy", "d.M.yy" };
    static readonly string[] Other = { "yyyy-M-d", "yyyy/M/d", "yyyyMMdd", "d MMM yyyy", "d MMMM yyyy", "MMM d yyyy", "MMMM d yyyy", "MMM d, yyyy", "MMMM d, yyyy", "d-MMM-yyyy", "d-MMM-yy", "dd MMM yy" };
    static readonly string[] Times = { "", " H:mm", " H:mm:ss", " H:mm:ss.FFFFFFF", " H:mm:ss:FFF", " h:mm tt", " h:mm:ss tt", " h:mmtt", " h:mm:sstt", "'T'H:mm:ss", "'T'H:mm:ss.FFFFFFF" };
    static readonly string[] Formats = DayFirst.Concat(Other).SelectMany(a => Times.Select(b => a + b)).ToArray();

    /// <summary>Parses a date string day first (dd/MM/yyyy), as the program's locale does.</summary>
    public static bool TryDate(string s, out DateTime d)
    {
        s = s.Trim();
        if (s.Length == 0) { d = new DateTime(1900, 1, 1); return true; }
        return DateTime.TryParseExact(s, Formats, Inv, DateTimeStyles.AllowWhiteSpaces, out d);
    }

    /// <summary>A date as text: style 103 is dd/MM/yyyy; without a style, SQL Server's default "Mon dd yyyy hh:mmAM".</summary>
    public static string FmtStyle(DateTime d, long style)
    {
        string S(string f) => d.ToString(f, Inv);
        // Any style other than 103 falls through to the default mon dd yyyy hh:miAM text here. SQL
        // Server has its own layouts for other styles, such as yyyy-mm-dd hh:mi:ss for style 120.
        if (style == 103) return S("dd/MM/yyyy");
        string h12 = (d.Hour % 12 == 0 ? 12 : d.Hour % 12).ToString().PadLeft(2);
        return $"{S("MMM")} {d.Day,2} {S("yyyy")} {h12}:{S("mm")}{S("tt")}";
    }

    static SqlError Fail(object v, string ty) => v is string s
        ? new SqlError(245, $"Conversion failed when converting the varchar value '{s}' to data type {Parser.Base(ty)}.")
        : new SqlError(8114, $"Error converting data type to {Parser.Base(ty)}.");

    static (int a, int b) Args(string ty)
    {
        int i = ty.IndexOf('('); if (i < 0) return (-1, -1);
        var parts = ty[(i + 1)..].TrimEnd(')').Split(',');
        int A(int k) => k < parts.Length && int.TryParse(parts[k], out var n) ? n : -1;
        return (A(0), A(1));
    }

    /// <summary>CONVERT/CAST with SQL Server's rules. from is the static type of the source when known.</summary>
    public static object Conv(object v, string ty, long style = -1, string from = null)
    {
        if (v == null || ty == null) return v;
        string b = Parser.Base(ty);
        if (Parser.IsInt(ty))
        {
            if (v is string s) { s = s.Trim(); if (s == "") return 0L; if (long.TryParse(s, NumberStyles.AllowLeadingSign, Inv, out var l)) return l; throw Fail(v, ty); }
            return ToLong(v) ?? throw Fail(v, ty);
        }
        if (b == "bit")
        {
            if (v is string s && s.Trim() == "") return 0L;
            var x = ToBool(v) ?? throw Fail(v, ty); return x ? 1L : 0L;
        }
        if (Parser.IsDec(ty))
        {
            // Only the scale is applied and the precision in the type is never checked. So 12345
            // converted to decimal(3,0) passes here, whereas SQL Server raises arithmetic overflow
            // error 8115.
            int scale = b is "money" or "smallmoney" ? 4 : Math.Max(Args(ty).b, 0);
            if (v is string s && !decimal.TryParse(s.Trim(), NumberStyles.Float, Inv, out _))
                throw new SqlError(8114, $"Error converting data type varchar to {(b == "decimal" ? "numeric" : b)}.");
            var d = ToDec(v) ?? throw new SqlError(8115, $"Arithmetic overflow error converting expression to data type {b}.");
            return Num(Math.Round(d, Math.Min(scale, 28), MidpointRounding.AwayFromZero));
        }
        if (Parser.IsFloat(ty))
        {
            if (v is string s && s.Trim() == "") return 0.0;
            return ToDouble(v) ?? throw new SqlError(8114, "Error converting data type varchar to float.");
        }
        if (Parser.IsDate(ty))
        {
            DateTime d;
            if (v is string s) { if (!TryDate(s, out d)) throw new SqlError(241, "Conversion failed when converting date and/or time from character string."); }
            else d = ToDate(v) ?? throw Fail(v, ty);
            return Fmt(b == "date" ? d.Date : d);
        }
        if (Parser.IsStr(ty))
        {
            string s = v is string x && (style >= 0 || Parser.IsDate(from)) && IsoRx.IsMatch(x) && TryDate(x, out var dt) ? FmtStyle(dt, style)
                : v is long or double && Parser.IsDec(from) && ToDec(v) is decimal dv ? dv.ToString("F" + (Parser.Base(from) is "money" or "smallmoney" ? 2 : Math.Max(Args(from).b, 0)), Inv)
                : ToStr(v);
            int n = Args(ty).a; if (ty.EndsWith("(max)")) n = -1; else if (n < 0) n = 30;
            // Text longer than n is cut to n whatever the source type. SQL Server does this for
            // strings, but converting an int such as 123 to varchar(2) gives * there instead of
            // 12.
            return n > 0 && s.Length > n ? s[..n] : s;
        }
        if (b is "varbinary" or "binary" or "image") return v is string str ? Encoding.Latin1.GetBytes(str) : v;
        return v;
    }

    /// <summary>T-SQL '+': strings concatenate, numbers add, a string with a number converts to a number.</summary>
    public static object Add(object a, object b)
    {
        if (a == null || b == null) return null;
        if (a is string sa && b is string sb) return sa + sb;
        if (a is byte[] ba && b is byte[] bb) return ba.Concat(bb).ToArray();
        if (a is string da && IsoRx.IsMatch(da) && b is long or double) return Fmt(ToDate(da).Value.AddDays(ToDouble(b).Value));
        object N(object x, object other)
        {
            if (x is not string s) return x;
            if (other is long) return Conv(s, "int");
            return ToDouble(s) ?? throw new SqlError(8114, "Error converting data type varchar to numeric.");
        }
        a = N(a, b); b = N(b, a);
        // Sums are checked only against the long range, and an overflow turns into a double. SQL
        // Server raises an arithmetic overflow error once an int sum leaves the int range, or a
        // bigint sum leaves the bigint range.
        if (a is long x && b is long y) { try { return checked(x + y); } catch (OverflowException) { return (double)x + y; } }
        return ToDouble(a) + ToDouble(b);
    }

    static readonly ConcurrentDictionary<string, Regex> Rx = new();
    public static Regex Like(string pat) => Rx.GetOrAdd(pat, _ =>
    {
        var sb = new StringBuilder("^");
        for (int i = 0; i < pat.Length; i++)
        {
            char c = pat[i];
            if (c == '%') sb.Append(".*");
            else if (c == '_') sb.Append('.');
            else if (c == '[' && pat.IndexOf(']', i + 1) > i + 1)
            {
                int j = pat.IndexOf(']', i + 1); string cls = pat[(i + 1)..j]; sb.Append('[');
                if (cls.StartsWith('^')) { sb.Append('^'); cls = cls[1..]; }
                foreach (char k in cls) sb.Append(k == '-' ? "-" : Regex.Escape(k.ToString()).Replace("]", "\\]"));
                sb.Append(']'); i = j;
            }
            else sb.Append(Regex.Escape(c.ToString()));
        }
        return new Regex(sb.Append('$').ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
    });

    public static long PatIndex(string pat, string s)
    {
        bool lead = pat.StartsWith('%'); var r = Like(lead ? pat[1..] : pat);
        for (int i = 0; i <= s.Length; i++) { if (r.IsMatch(s[i..])) return i + 1; if (!lead) break; }
        return 0;
    }

}

public class Var { public string Type; public object Val; }
public class Frame { public Dictionary<string, Var> Vars = new(StringComparer.OrdinalIgnoreCase); public bool InProc; }
public class ProcArg { public string Name, Param, Type; public object Value; public bool Output; public object Out; }

public class Session : IDisposable
{
    public static int Version;
    static readonly ConcurrentDictionary<string, TInfo> TableCache = new(StringComparer.OrdinalIgnoreCase);
    static void SchemaChanged() { Interlocked.Increment(ref Version); TableCache.Clear(); }

    readonly SqliteConnection conn; readonly sqlite3 db;
    public TdsWriter W = new();
    bool InTran;

    public Session(string file)
    {
        conn = new SqliteConnection($"Data Source={file};Pooling=False");
        conn.Open(); db = conn.Handle;
        raw.sqlite3_db_config(db, 1013, 0, out _); raw.sqlite3_db_config(db, 1014, 0, out _); // no "strings" in double quotes
        Exec("PRAGMA journal_mode=WAL; PRAGMA busy_timeout=15000; PRAGMA synchronous=NORMAL; CREATE TABLE IF NOT EXISTS __procs(name TEXT PRIMARY KEY COLLATE NOCASE, src TEXT)");
        conn.CreateCollation("CI", (a, b) => string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase));
        void F(string name, Func<object[], object> f) =>
            conn.CreateFunction<object>(name, a =>
            {
                try { return f(a.Select(x => x is DBNull ? null : x).ToArray()) ?? DBNull.Value; }
                catch (SqlError e) { throw new Exception($"#{e.Number}#{e.Message}"); }
            }, true);
        string S(object o) => Cv.ToStr(o);
        F("tadd", a => Cv.Add(a[0], a[1]));
        F("tconv", a => Cv.Conv(a[0], (string)a[1], Cv.ToLong(a[2]) ?? -1, (string)a[3]));
        F("tlike", a => a[0] == null || a[1] == null ? null : Cv.Like(S(a[1])).IsMatch(S(a[0])) ? 1L : 0L);
        F("len", a => a[0] == null ? null : (long)S(a[0]).TrimEnd(' ').Length);
        F("tleft", a => a[0] == null || a[1] == null ? null : Cv.ToLong(a[1]) is long n && n >= 0 ? S(a[0])[..(int)Math.Min(n, S(a[0]).Length)]
            : throw new SqlError(536, "Invalid length parameter passed to the LEFT or SUBSTRING function."));
        F("tsubstr", a =>
        {
            if (a[0] == null || a[1] == null || a[2] == null) return null;
            string s = S(a[0]); long st = Cv.ToLong(a[1]).Value, n = Cv.ToLong(a[2]).Value;
            if (n < 0) throw new SqlError(537, "Invalid length parameter passed to the LEFT or SUBSTRING function.");
            long b = Math.Clamp(st - 1, 0, s.Length), e = Math.Clamp(st - 1 + n, b, s.Length);
            return s[(int)b..(int)e];
        });
        F("patindex", a => a[0] == null || a[1] == null ? null : Cv.PatIndex(S(a[0]), S(a[1])));
        // The text must parse as a double under the invariant culture. So a lone $, + or ., or
        // text such as $5, gives 0 here, while SQL Server's ISNUMERIC returns 1 for them.
        F("isnumeric", a => a[0] is long or double || (a[0] is string s && s.Trim() != "" &&
            double.TryParse(s.Trim(), NumberStyles.Float | NumberStyles.AllowThousands | NumberStyles.AllowCurrencySymbol, CultureInfo.InvariantCulture, out _)) ? 1L : 0L);
    }

    public void Dispose() { Tran("rollback"); conn.Dispose(); }

    /// <summary>Begins the connection's transaction (SqlTransaction), or ends an open one by "commit" or "rollback".</summary>
    public void Tran(string op)
    {
        if (op == "begin") { Exec("BEGIN IMMEDIATE"); InTran = true; }
        else if (InTran) { InTran = false; Exec(op == "commit" ? "COMMIT" : "ROLLBACK"); }
    }

    void Exec(string sql) { using var c = conn.CreateCommand(); c.CommandText = sql; try { c.ExecuteNonQuery(); } catch (SqliteException e) { throw Map(e.Message); } }

    public TInfo Table(string name)
    {
        return TableCache.GetOrAdd(name, Load);
        TInfo Load(string n)
        {
            var r = Query($"PRAGMA table_info({Parser.Q(n)})", new Frame());
            if (r.rows.Count == 0) return null;
            var ti = new TInfo();
            foreach (var row in r.rows)
            {
                string c = (string)row[1], ty = row[2] as string ?? "";
                ti.Names.Add(c); ti.Types[c] = ty.ToLowerInvariant();
                if (ty == "INTEGER" && row[5] is long pk && pk == 1) ti.Identity = c;
            }
            return ti;
        }
    }

    static SqlError Map(string m)
    {
        var x = Regex.Match(m, @"^#(\d+)#(.*)$", RegexOptions.Singleline);
        if (x.Success) return new SqlError(int.Parse(x.Groups[1].Value), x.Groups[2].Value);
        if ((x = Regex.Match(m, @"no such table: (?:\w+\.)?(.+)")).Success) return new SqlError(208, $"Invalid object name '{x.Groups[1].Value}'.");
        if ((x = Regex.Match(m, @"no such column: (?:[^ ]*\.)?""?([^"" ]+)")).Success) return new SqlError(207, $"Invalid column name '{x.Groups[1].Value}'.");
        if ((x = Regex.Match(m, @"no such function: (.+)")).Success) return new SqlError(195, $"'{x.Groups[1].Value}' is not a recognized built-in function name.", 15);
        if ((x = Regex.Match(m, @"UNIQUE constraint failed: (\w+)\.")).Success) return new SqlError(2627, $"Violation of PRIMARY KEY constraint. Cannot insert duplicate key in object 'dbo.{x.Groups[1].Value}'.", 14);
        if ((x = Regex.Match(m, @"NOT NULL constraint failed: (\w+)\.(\w+)")).Success) return new SqlError(515, $"Cannot insert the value NULL into column '{x.Groups[2].Value}', table 'POS.dbo.{x.Groups[1].Value}'; column does not allow nulls.");
        if (m.Contains("values were supplied") || m.Contains("values for")) return new SqlError(213, "Column name or number of supplied values does not match table definition.");
        if (m.Contains("locked") || m.Contains("busy")) return new SqlError(1222, "Lock request time out period exceeded.");
        if (m.Contains("already exists")) return new SqlError(2714, "There is already an object named in the database: " + m);
        return new SqlError(40000, "SQLite: " + m);
    }

    object VarValue(string name, Frame f) => f.Vars.TryGetValue(name, out var v) ? v.Val : throw new SqlError(137, $"Must declare the scalar variable \"{name}\".", 15);

    (List<string> names, List<string> decl, List<object[]> rows, long changes) Query(string sql, Frame f)
    {
        if (Program.Log) Console.Error.WriteLine("  sqlite: " + sql);
        if (raw.sqlite3_prepare_v2(db, sql, out sqlite3_stmt st) != 0) throw Map(raw.sqlite3_errmsg(db).utf8_to_string());
        try
        {
            int np = raw.sqlite3_bind_parameter_count(st);
            for (int i = 1; i <= np; i++)
            {
                object v = VarValue(raw.sqlite3_bind_parameter_name(st, i).utf8_to_string(), f);
                switch (v)
                {
                    case null: raw.sqlite3_bind_null(st, i); break;
                    case long l: raw.sqlite3_bind_int64(st, i, l); break;
                    case double d: raw.sqlite3_bind_double(st, i, d); break;
                    case byte[] b: raw.sqlite3_bind_blob(st, i, b); break;
                    default: raw.sqlite3_bind_text(st, i, Cv.ToStr(v)); break;
                }
            }
            int nc = raw.sqlite3_column_count(st);
            var names = new List<string>(); var decl = new List<string>();
            for (int i = 0; i < nc; i++) { names.Add(raw.sqlite3_column_name(st, i).utf8_to_string()); decl.Add(raw.sqlite3_column_decltype(st, i).utf8_to_string()); }
            var rows = new List<object[]>(); int rc;
            while ((rc = raw.sqlite3_step(st)) == raw.SQLITE_ROW)
            {
                var row = new object[nc];
                for (int i = 0; i < nc; i++)
                    row[i] = raw.sqlite3_column_type(st, i) switch
                    {
                        raw.SQLITE_INTEGER => raw.sqlite3_column_int64(st, i),
                        raw.SQLITE_FLOAT => raw.sqlite3_column_double(st, i),
                        raw.SQLITE_TEXT => raw.sqlite3_column_text(st, i).utf8_to_string(),
                        raw.SQLITE_BLOB => raw.sqlite3_column_blob(st, i).ToArray(),
                        _ => null
                    };
                rows.Add(row);
            }
            if (rc != raw.SQLITE_DONE) throw Map(raw.sqlite3_errmsg(db).utf8_to_string());
            return (names, decl, rows, raw.sqlite3_changes(db));
        }
        finally { raw.sqlite3_finalize(st); }
    }

    object Eval(string expr, Frame f) => Query("SELECT " + expr, f).rows[0][0];
    bool Truth(string cond, Frame f) => Eval($"CASE WHEN {cond} THEN 1 ELSE 0 END", f) is long l && l == 1;

    /// <summary>TDS column type: the static type from the translation, else SQLite's declared type, else the values' storage classes.</summary>
    public static TI Describe(string name, string ty, List<object[]> rows, int i)
    {
        var ti = new TI { Name = name };
        if (string.IsNullOrEmpty(ty))
        {
            var vals = rows.Select(r => r[i]).Where(v => v != null).ToList();
            ty = vals.Count == 0 || vals.Any(v => v is string) ? "nvarchar" : vals.Any(v => v is byte[]) ? "varbinary" : vals.Any(v => v is double) ? "float" : "bigint";
            if (ty == "bigint" && vals.All(v => v is long l && l >= int.MinValue && l <= int.MaxValue)) ty = "int";
        }
        string b = Parser.Base(ty);
        if (Parser.IsInt(ty))
        {
            ti.T = 0x26; ti.Len = b switch { "bigint" => 8, "smallint" => 2, "tinyint" => 1, _ => 4 };
            long lo = ti.Len == 1 ? 0 : -(1L << (8 * ti.Len - 1)), hi = ti.Len == 1 ? 255 : (1L << (8 * ti.Len - 1)) - 1;
            if (ti.Len < 8 && rows.Any(r => Cv.ToLong(r[i]) is long l && (l > hi || l < lo))) ti.Len = 8;
        }
        else if (Parser.IsDec(ty)) { ti.T = 0x6A; ti.Len = 17; ti.P = 38; ti.S = (byte)(b is "money" or "smallmoney" ? 4 : ty.Contains(',') && byte.TryParse(ty.Split(',')[1].TrimEnd(')'), out var s) ? s : 0); }
        else if (Parser.IsFloat(ty)) { ti.T = 0x6D; ti.Len = 8; }
        else if (b == "bit") { ti.T = 0x68; ti.Len = 1; }
        else if (Parser.IsDate(ty)) { ti.T = 0x6F; ti.Len = 8; }
        else if (b is "varbinary" or "binary" or "image" or "blob") { ti.T = 0xA5; ti.Len = rows.Any(r => r[i] is byte[] d && d.Length > 8000) ? 0xFFFF : 8000; }
        else { ti.T = 0xE7; ti.Coll = TI.Latin1CI; ti.Len = rows.Any(r => Cv.ToStr(r[i]) is string s && s.Length > 4000) ? 0xFFFF : 8000; }
        return ti;
    }

    // ---------------- statements ----------------
    public void RunBatch(string text, Frame f)
    {
        var ps = new Parser(text, Table);
        foreach (var v in f.Vars) ps.VarTypes[v.Key] = v.Value.Type;
        ExecList(ps.Batch(), f);
    }

    void ExecList(List<Stmt> l, Frame f) { foreach (var s in l) Exec(s, f); }

    Var GetVar(Frame f, string n) => f.Vars.TryGetValue(n, out var v) ? v : throw new SqlError(137, $"Must declare the scalar variable \"{n}\".", 15);
    int DoneToken(Frame f) => f.InProc ? 0xFF : 0xFD;

    void Exec(Stmt s, Frame f)
    {
        switch (s.Kind)
        {
            case "sql":
                {
                    var q = s.Get();
                    var (names, decl, rows, changes) = Query(q.Sql, f);
                    if (q.Assign != null)
                    {
                        if (rows.Count > 0) for (int i = 0; i < q.Assign.Count; i++) { var v = GetVar(f, q.Assign[i]); v.Val = Cv.Conv(rows[^1][i], v.Type); }
                    }
                    else if (q.Returns)
                    {
                        var cols = new List<TI>();
                        for (int i = 0; i < names.Count; i++)
                        {
                            bool mine = !q.Star && i < q.Types.Count;
                            cols.Add(Describe(mine && q.Unnamed[i] ? "" : names[i], (mine ? q.Types[i] : null) ?? decl[i], rows, i));
                        }
                        W.ColMetadata(cols);
                        foreach (var r in rows) W.Row(cols, r);
                        W.Log?.Add($"ROW x{rows.Count}");
                        W.Done(DoneToken(f), 0x11, 0xC1, rows.Count);
                    }
                    else W.Done(DoneToken(f), 0x11, q.Cmd switch { "insert" => 0xC3, "delete" => 0xC4, _ => 0xC5 }, changes);
                    break;
                }
            case "declare": f.Vars[s.Var] = new Var { Type = s.Name }; break;
            case "set": { var v = GetVar(f, s.Var); v.Val = Cv.Conv(Eval(s.Sql, f), v.Type); break; }
            case "if": ExecList(Truth(s.Sql, f) ? s.Body : s.Else ?? new(), f); break;
            case "block": ExecList(s.Body, f); break;
            case "ddl": Exec(s.Sql); SchemaChanged(); break;
            case "proc":
                Query("INSERT OR REPLACE INTO __procs(name, src) VALUES (@n, @s)", new Frame { Vars = { ["@n"] = new Var { Val = s.Name }, ["@s"] = new Var { Val = s.Sql } } });
                SchemaChanged(); break;
        }
    }

    /// <summary>Runs a stored procedure; fills Out of OUTPUT arguments.</summary>
    public void CallProc(string name, List<ProcArg> args)
    {
        var r = Query("SELECT src FROM __procs WHERE name = @n", new Frame { Vars = { ["@n"] = new Var { Val = name } } });
        if (r.rows.Count == 0) throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
        var def = new Parser((string)r.rows[0][0], Table).ParseProc();
        var f = new Frame { InProc = true };
        int pos = 0;
        foreach (var a in args)
        {
            string an = a.Name == null ? null : a.Name.StartsWith('@') ? a.Name : "@" + a.Name;
            var prm = an != null ? def.Params.FirstOrDefault(x => x.name.Equals(an, StringComparison.OrdinalIgnoreCase))
                : pos < def.Params.Count ? def.Params[pos] : throw new SqlError(8144, $"Procedure or function {def.Name} has too many arguments specified.");
            if (prm.name == null) throw new SqlError(8145, $"{an} is not a parameter for procedure {def.Name}.");
            pos++; a.Param = prm.name; a.Type = prm.type;
            f.Vars[prm.name] = new Var { Type = prm.type, Val = Cv.Conv(a.Value, prm.type) };
        }
        foreach (var (pn, pt, pd, _) in def.Params)
            if (!f.Vars.ContainsKey(pn))
            {
                if (pd == null) throw new SqlError(201, $"Procedure or function '{def.Name}' expects parameter '{pn}', which was not supplied.");
                f.Vars[pn] = new Var { Type = pt, Val = Cv.Conv(Eval(pd, f), pt) };
            }
        ExecList(def.Body, f);
        foreach (var a in args) if (a.Output) a.Out = f.Vars[a.Param].Val;
    }
}
