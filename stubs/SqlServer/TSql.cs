// Stand-in for SQL Server: serves the POS program's queries over SQLite.
// This file: T-SQL lexer and parser. Statements become Stmt nodes; SELECT/INSERT/UPDATE/DELETE are translated
// into SQLite SQL (T-SQL functions mapped to SQLite or to functions registered in Engine.cs).
using System.Text;

namespace SqlStandIn;

public class SqlError : Exception
{
    public int Number, Class;
    public SqlError(int number, string msg, int cls = 16) : base(msg) { Number = number; Class = cls; }
}

public enum K { Id, Var, Str, Num, Op, End }
public class Tok { public K K; public string S; public bool Q; public int Pos; }

/// <summary>Translated query: SQLite text plus what the engine needs to shape the result.</summary>
public class Sel
{
    public string Sql, Cmd = "select";
    public List<string> Names = new(), Types = new(), Assign;
    public List<bool> Unnamed = new();
    public bool Star, Returns;
}

public class Stmt
{
    public string Kind, Var, Sql, Name;
    public List<Stmt> Body, Else;
    public List<(string name, string type, string init)> Decls;
    public List<(string name, string sql, bool output)> Args;
    public Func<Sel> Make; Sel Q; int Ver = -1;
    public Sel Get() { if (Ver != Session.Version || Q == null) { Ver = Session.Version; Q = Make(); } return Q; }
}

public class ProcDef { public string Name; public List<(string name, string type, string def, bool output)> Params = new(); public List<Stmt> Body; }

public class Parser
{
    readonly List<Tok> t; readonly string src; int p;
    readonly Func<string, TInfo> tables;
    public Dictionary<string, string> VarTypes = new(StringComparer.OrdinalIgnoreCase);
    class Scope { public Scope Up; public List<(string alias, TInfo ti, Dictionary<string, string> cols)> T = new(); }
    Scope scope;
    readonly Dictionary<string, TInfo> ctes = new(StringComparer.OrdinalIgnoreCase);

    static readonly HashSet<string> Reserved = new(StringComparer.OrdinalIgnoreCase) {
        "FROM","WHERE","GROUP","ORDER","HAVING","UNION","EXCEPT","INTERSECT","INNER","LEFT","RIGHT","FULL","OUTER","CROSS",
        "JOIN","ON","AS","WITH","SELECT","INSERT","UPDATE","DELETE","DECLARE","SET","IF","ELSE","WHILE","BEGIN","END","RETURN",
        "EXEC","EXECUTE","PRINT","RAISERROR","THROW","COMMIT","ROLLBACK","CREATE","DROP","ALTER","TRUNCATE","BREAK","CONTINUE",
        "GO","USE","INTO","VALUES","AND","OR","NOT","OPTION","FOR","WHEN","THEN","CASE","COLLATE","IS","NULL","LIKE","BETWEEN",
        "IN","OVER","APPLY","OUTPUT","TRAN","TRANSACTION","LIMIT" };
    static readonly HashSet<string> StmtStart = new(StringComparer.OrdinalIgnoreCase) {
        "SELECT","INSERT","UPDATE","DELETE","DECLARE","SET","IF","ELSE","WHILE","BEGIN","END","RETURN","EXEC","EXECUTE","PRINT",
        "RAISERROR","THROW","COMMIT","ROLLBACK","CREATE","DROP","ALTER","TRUNCATE","BREAK","CONTINUE","USE","WITH" };

    public Parser(string text, Func<string, TInfo> tables) { src = text; t = Lex(text); this.tables = tables; }

    // ---------------- lexer ----------------
    static List<Tok> Lex(string s)
    {
        var r = new List<Tok>(); int i = 0, n = s.Length;
        static bool IdC(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$' || c == '@';
        while (true)
        {
            while (i < n)
            {
                if (char.IsWhiteSpace(s[i])) i++;
                else if (s[i] == '-' && i + 1 < n && s[i + 1] == '-') while (i < n && s[i] != '\n') i++;
                else if (s[i] == '/' && i + 1 < n && s[i + 1] == '*')
                {
                    int d = 0;
                    do
                    {
                        if (i + 1 < n && s[i] == '/' && s[i + 1] == '*') { d++; i += 2; }
                        else if (i + 1 < n && s[i] == '*' && s[i + 1] == '/') { d--; i += 2; }
                        else i++;
                    } while (d > 0 && i < n);
                }
                else break;
            }
            if (i >= n) { r.Add(new Tok { K = K.End, S = "", Pos = n }); return r; }
            int st = i; char c = s[i];
            if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\''))
            {
                if (c != '\'') i++;
                i++; var sb = new StringBuilder();
                while (true)
                {
                    if (i >= n) throw new SqlError(105, "Unclosed quotation mark after the character string '" + sb + "'.", 15);
                    if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { sb.Append('\''); i += 2; } else { i++; break; } }
                    else sb.Append(s[i++]);
                }
                r.Add(new Tok { K = K.Str, S = sb.ToString(), Pos = st });
            }
            else if (c == '[' || c == '"')
            {
                char e = c == '[' ? ']' : '"'; i++; var sb = new StringBuilder();
                while (i < n) { if (s[i] == e) { if (i + 1 < n && s[i + 1] == e) { sb.Append(e); i += 2; } else break; } else sb.Append(s[i++]); }
                i++; r.Add(new Tok { K = K.Id, S = sb.ToString(), Q = true, Pos = st });
            }
            else if (c == '@') { i++; while (i < n && IdC(s[i])) i++; r.Add(new Tok { K = K.Var, S = s[st..i], Pos = st }); }
            else if (char.IsLetter(c) || c == '_' || c == '#') { while (i < n && IdC(s[i]) && s[i] != '@') i++; r.Add(new Tok { K = K.Id, S = s[st..i], Pos = st }); }
            else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
            {
                if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X')) { i += 2; while (i < n && Uri.IsHexDigit(s[i])) i++; }
                else
                {
                    while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < n && (s[i] == 'e' || s[i] == 'E')) { i++; if (i < n && (s[i] == '+' || s[i] == '-')) i++; while (i < n && char.IsDigit(s[i])) i++; }
                }
                r.Add(new Tok { K = K.Num, S = s[st..i], Pos = st });
            }
            else
            {
                string two = i + 1 < n ? s.Substring(i, 2) : "";
                if (two is "<=" or ">=" or "<>" or "!=" or "!<" or "!>" or "+=" or "-=" or "*=" or "/=") i += 2; else i++;
                r.Add(new Tok { K = K.Op, S = s[st..i], Pos = st });
            }
        }
    }

    // ---------------- helpers ----------------
    Tok Cur => t[p];
    Tok Next => t[Math.Min(p + 1, t.Count - 1)];
    bool Is(string kw) => Cur.K == K.Id && !Cur.Q && Cur.S.Equals(kw, StringComparison.OrdinalIgnoreCase);
    bool IsAt(int i, string kw) => i < t.Count && t[i].K == K.Id && !t[i].Q && t[i].S.Equals(kw, StringComparison.OrdinalIgnoreCase);
    bool IsOp(string o) => Cur.K == K.Op && Cur.S == o;
    bool Accept(string kw) { if (Is(kw)) { p++; return true; } return false; }
    bool AcceptOp(string o) { if (IsOp(o)) { p++; return true; } return false; }
    SqlError Syntax() => new(102, Cur.K == K.End ? "Incorrect syntax near the end of the statement." : $"Incorrect syntax near '{Cur.S}'.", 15);
    void Expect(string kw) { if (!Accept(kw)) throw Syntax(); }
    void ExpectOp(string o) { if (!AcceptOp(o)) throw Syntax(); }
    string Ident() { if (Cur.K != K.Id) throw Syntax(); return t[p++].S; }
    public static string Q(string id) => "\"" + id.Replace("\"", "\"\"") + "\"";
    static string Lit(string s) => "'" + s.Replace("'", "''") + "'";

    // ---------------- types ----------------
    public static string Base(string ty) { if (ty == null) return ""; int i = ty.IndexOf('('); return (i < 0 ? ty : ty[..i]).Trim().ToLowerInvariant(); }
    public static bool IsStr(string ty) => Base(ty) is "char" or "varchar" or "nchar" or "nvarchar" or "text" or "ntext" or "sysname" or "uniqueidentifier";
    public static bool IsDate(string ty) => Base(ty) is "datetime" or "smalldatetime" or "date" or "datetime2" or "datetimeoffset";
    public static bool IsInt(string ty) => Base(ty) is "int" or "bigint" or "smallint" or "tinyint" or "integer";
    public static bool IsDec(string ty) => Base(ty) is "decimal" or "numeric" or "money" or "smallmoney";
    public static bool IsFloat(string ty) => Base(ty) is "float" or "real" or "double";
    public static bool IsNum(string ty) => IsInt(ty) || IsDec(ty) || IsFloat(ty) || Base(ty) == "bit";

    public string TypeName()
    {
        string b = Ident().ToLowerInvariant();
        if (b == "double" && Is("PRECISION")) p++;
        if (AcceptOp("("))
        {
            var a = new List<string>();
            do { a.Add(Cur.K == K.Id ? Ident().ToLowerInvariant() : t[p++].S); } while (AcceptOp(","));
            ExpectOp(")"); b += "(" + string.Join(",", a) + ")";
        }
        return b;
    }

    // ---------------- expressions ----------------
    public record X(string S, string T);

    public X Expr() => Or();
    X Or() { var a = And(); while (Accept("OR")) { var b = And(); a = new($"({a.S} OR {b.S})", null); } return a; }
    X And() { var a = Not(); while (Accept("AND")) { var b = Not(); a = new($"({a.S} AND {b.S})", null); } return a; }
    X Not() { if (Accept("NOT")) { var a = Not(); return new($"(NOT {a.S})", null); } return Pred(); }

    // make x comparable with other: T-SQL converts to datetime/bit when the other side has that type
    static string Co(X x, X other)
    {
        if (IsDate(other.T) && !IsDate(x.T) && x.S != "NULL") return $"tconv({x.S}, 'datetime', NULL, NULL)";
        if (Base(other.T) == "bit" && IsStr(x.T)) return $"CAST(tconv({x.S}, 'bit', NULL, NULL) AS INTEGER)";
        if (IsStr(x.T) && IsNum(other.T)) return ConvSql(x.S, IsInt(other.T) ? "int" : "float", null, null);
        return x.S;
    }
    static string LikeSrc(X a) => IsDate(a.T) ? $"tconv({a.S}, 'varchar(30)', NULL, 'datetime')" : a.S;

    X Pred()
    {
        if (Is("EXISTS")) { p++; ExpectOp("("); var q = Query(); ExpectOp(")"); return new($"EXISTS ({q.Sql})", null); }
        var a = Add();
        int save = p; bool not = Accept("NOT"); string n = not ? "NOT " : "";
        if (Accept("LIKE"))
        {
            var b = Add(); string esc = Accept("ESCAPE") ? Add().S : "NULL";
            return new($"({n}tlike({LikeSrc(a)}, {b.S}, {esc}))", null);
        }
        if (Accept("BETWEEN"))
        {
            var lo = Add(); Expect("AND"); var hi = Add();
            return new($"(({Co(a, lo)}) COLLATE CI {n}BETWEEN {Co(lo, a)} AND {Co(hi, a)})", null);
        }
        if (Accept("IN"))
        {
            ExpectOp("(");
            string items;
            if (Is("SELECT") || Is("WITH")) items = Query().Sql;
            else
            {
                var l = new List<X>(); do l.Add(Expr()); while (AcceptOp(","));
                items = string.Join(", ", l.Select(x => Co(x, a))); a = new(Co(a, l[0]), a.T);
            }
            ExpectOp(")");
            return new($"(({a.S}) COLLATE CI {n}IN ({items}))", null);
        }
        if (not) { p = save; return a; }
        if (Accept("IS")) { string nn = Accept("NOT") ? "NOT " : ""; Expect("NULL"); return new($"({a.S} IS {nn}NULL)", null); }
        if (Cur.K == K.Op && Cur.S is "=" or "<>" or "!=" or "<" or ">" or "<=" or ">=" or "!<" or "!>")
        {
            string op = t[p++].S switch { "!=" => "<>", "!<" => ">=", "!>" => "<=", var o => o };
            var b = Add();
            return new($"({Co(a, b)} {op} ({Co(b, a)}) COLLATE CI)", null);
        }
        return a;
    }

    static string NumT(string a, string b)
    {
        if (!IsNum(a) || !IsNum(b)) return null;
        if (IsFloat(a) || IsFloat(b)) return "float";
        if (IsDec(a)) return a; if (IsDec(b)) return b;
        return Base(a) == "bigint" || Base(b) == "bigint" ? "bigint" : "int";
    }

    X Add()
    {
        var a = Mul();
        while (true)
        {
            if (AcceptOp("+"))
            {
                var b = Mul();
                if (IsStr(a.T) && IsStr(b.T)) a = new($"({a.S} || {b.S})", "nvarchar");
                else if (IsNum(a.T) && IsNum(b.T)) a = new($"({a.S} + {b.S})", NumT(a.T, b.T));
                else a = new($"tadd({a.S}, {b.S})", IsStr(a.T) && IsStr(b.T) ? "nvarchar" : NumT(a.T, b.T));
            }
            else if (AcceptOp("-")) { var b = Mul(); a = new($"({a.S} - {b.S})", NumT(a.T, b.T)); }
            else if (AcceptOp("&")) { var b = Mul(); a = new($"({a.S} & {b.S})", a.T); }
            else if (AcceptOp("|")) { var b = Mul(); a = new($"({a.S} | {b.S})", a.T); }
            else return a;
        }
    }

    X Mul()
    {
        var a = Unary();
        while (Cur.K == K.Op && Cur.S is "*" or "/" or "%")
        {
            string op = t[p++].S; var b = Unary();
            bool real = op == "/" && (IsDec(a.T) || IsFloat(a.T) || IsDec(b.T) || IsFloat(b.T));
            a = new(real ? $"(CAST({a.S} AS REAL) / {b.S})" : $"({a.S} {op} {b.S})", NumT(a.T, b.T));
        }
        return a;
    }

    X Unary()
    {
        if (AcceptOp("-")) { var a = Unary(); return new($"(- {a.S})", a.T); }
        if (AcceptOp("+")) return Unary();
        if (AcceptOp("~")) { var a = Unary(); return new($"(~ {a.S})", a.T); }
        return Primary();
    }

    X Primary()
    {
        var c = Cur;
        switch (c.K)
        {
            case K.Num:
                p++;
                if (c.S.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) return new($"X'{(c.S.Length % 2 == 1 ? "0" : "")}{c.S[2..]}'", "varbinary");
                if (c.S.Contains('e') || c.S.Contains('E')) return new(c.S, "float");
                if (c.S.Contains('.')) { int sc = c.S.Length - c.S.IndexOf('.') - 1; return new(c.S, $"decimal({Math.Max(c.S.Length - 1, sc)},{sc})"); }
                return new(c.S, long.TryParse(c.S, out var l) && l <= int.MaxValue ? "int" : "bigint");
            case K.Str: p++; return new(Lit(c.S), "varchar");
            case K.Var:
                p++;
                switch (c.S.ToUpperInvariant())
                {
                    case "@@IDENTITY": return new("last_insert_rowid()", "decimal(38,0)");
                    case "@@ROWCOUNT": return new("@__rowcount", "int");
                    case "@@TRANCOUNT": return new("@__trancount", "int");
                    case "@@ERROR": return new("@__error", "int");
                    case "@@FETCH_STATUS": return new("-1", "int");
                    case "@@VERSION": return new("'Microsoft SQL Server (stand-in over SQLite)'", "nvarchar");
                    case "@@SERVERNAME": return new("'localhost'", "nvarchar");
                }
                return new(c.S, VarTypes.GetValueOrDefault(c.S));
            case K.Op when c.S == "(":
                p++;
                if (Is("SELECT") || Is("WITH")) { var q = Query(); ExpectOp(")"); return new($"({q.Sql})", q.Types.Count > 0 ? q.Types[0] : null); }
                var e = Expr(); ExpectOp(")"); return new($"({e.S})", e.T);
            case K.Id:
                if (!c.Q)
                {
                    string u = c.S.ToUpperInvariant();
                    if (u == "NULL") { p++; return new("NULL", null); }
                    if (u == "CASE") { p++; return Case(); }
                    if (u is "CURRENT_TIMESTAMP") { p++; return new(Now, "datetime"); }
                    if (Reserved.Contains(u) && !(Next.K == K.Op && Next.S == "(" && u is "LEFT" or "RIGHT")) throw Syntax();
                }
                if (Next.K == K.Op && Next.S == "(") { p += 2; return Func(c.S); }
                // column reference: a[.b[.c[.d]]]
                var parts = new List<string> { Ident() };
                while (IsOp(".") && (Next.K == K.Id || (Next.K == K.Op && Next.S == "*")))
                {
                    p++;
                    if (IsOp("*")) { p++; parts.Add("*"); break; }
                    parts.Add(Ident());
                }
                if (parts[^1] == "*") return new(Q(parts[^2]) + ".*", null);
                string col = parts[^1], qual = parts.Count > 1 ? parts[^2] : null;
                return new(qual == null ? Q(col) : Q(qual) + "." + Q(col), ColType(qual, col));
        }
        throw Syntax();
    }

    const string Now = "strftime('%Y-%m-%d %H:%M:%f','now','localtime')";

    string ColType(string qual, string col)
    {
        for (var s = scope; s != null; s = s.Up)
            foreach (var (alias, ti, cols) in s.T)
            {
                if (qual != null && !alias.Equals(qual, StringComparison.OrdinalIgnoreCase)) continue;
                if (cols != null && cols.TryGetValue(col, out var ty)) return ty;
                if (qual != null) return null;
            }
        return null;
    }

    X Case()
    {
        var sb = new StringBuilder("CASE"); string ty = null;
        if (!Is("WHEN")) { var inp = Expr(); sb.Append($" ({inp.S}) COLLATE CI"); }
        while (Accept("WHEN"))
        {
            var w = Expr(); Expect("THEN"); var r = Expr(); ty ??= r.T;
            sb.Append($" WHEN {w.S} THEN {r.S}");
        }
        if (Accept("ELSE")) { var e = Expr(); ty ??= e.T; sb.Append($" ELSE {e.S}"); }
        Expect("END"); sb.Append(" END");
        return new(sb.ToString(), ty);
    }

    public static string ConvSql(string e, string ty, string style, string from)
    {
        string core = $"tconv({e}, {Lit(ty)}, {style ?? "NULL"}, {(from == null ? "NULL" : Lit(from))})";
        if (IsInt(ty) || Base(ty) == "bit") return $"CAST({core} AS INTEGER)";
        if (IsDec(ty) || IsFloat(ty)) return $"CAST({core} AS REAL)";
        if (IsStr(ty)) return $"CAST({core} AS TEXT)";
        return core;
    }

    X Func(string name)
    {
        string u = name.ToUpperInvariant();
        switch (u)
        {
            case "CONVERT":
            case "TRY_CONVERT":
                {
                    var ty = TypeName(); ExpectOp(","); var e = Expr(); string st = AcceptOp(",") ? Expr().S : null; ExpectOp(")");
                    return new(ConvSql(e.S, ty, st, e.T), ty);
                }
            case "CAST":
            case "TRY_CAST":
                { var e = Expr(); Expect("AS"); var ty = TypeName(); ExpectOp(")"); return new(ConvSql(e.S, ty, null, e.T), ty); }
            case "DATEADD": case "DATEDIFF": case "DATEPART": case "DATENAME":
                {
                    string part = t[p++].S.ToLowerInvariant(); var a = new List<string>();
                    while (AcceptOp(",")) a.Add(Expr().S);
                    ExpectOp(")");
                    return new($"t{u.ToLowerInvariant()}({Lit(part)}, {string.Join(", ", a)})", u == "DATEADD" ? "datetime" : u == "DATENAME" ? "nvarchar" : "int");
                }
            case "COUNT":
            case "COUNT_BIG":
                {
                    string ty = u == "COUNT" ? "int" : "bigint";
                    if (AcceptOp("*")) { ExpectOp(")"); return Over(new("count(*)", ty)); }
                    string d = Accept("DISTINCT") ? "DISTINCT " : ""; Accept("ALL"); var e = Expr(); ExpectOp(")");
                    return Over(new($"count({d}{e.S})", ty));
                }
        }
        var args = new List<X>(); string dist = Accept("DISTINCT") ? "DISTINCT " : "";
        if (!IsOp(")")) do args.Add(Expr()); while (AcceptOp(","));
        ExpectOp(")");
        string T0 = args.Count > 0 ? args[0].T : null;
        (string fn, string rty) = u switch
        {
            "ISNULL" => ("ifnull", T0 ?? args[1].T),
            "LEN" or "DATALENGTH" => ("len", "int"),
            "LEFT" => ("tleft", "varchar"), "RIGHT" => ("tright", "varchar"), "SUBSTRING" => ("tsubstr", "varchar"),
            "REPLACE" => ("treplace", "varchar"), "CHARINDEX" => ("charindex", "int"), "PATINDEX" => ("patindex", "int"),
            "ISNUMERIC" => ("isnumeric", "int"), "ROUND" => ("tround", T0), "ABS" or "FLOOR" or "CEILING" or "SIGN" => (u.ToLowerInvariant(), T0),
            "GETDATE" or "SYSDATETIME" or "GETUTCDATE" => (null, "datetime"),
            "YEAR" or "MONTH" or "DAY" => ("tdatepart", "int"),
            "UPPER" or "LOWER" or "LTRIM" or "RTRIM" or "TRIM" or "SPACE" or "REPLICATE" or "REVERSE" or "STR" or "CONCAT" or "NEWID" or "CHAR" or "NCHAR"
                => (u == "CHAR" || u == "NCHAR" ? "char" : u.ToLowerInvariant(), "varchar"),
            "SUM" or "MAX" or "MIN" or "AVG" or "COALESCE" or "NULLIF" => (u.ToLowerInvariant(), T0 ?? (args.Count > 1 ? args[1].T : null)),
            "IIF" => ("iif", args.Count > 1 ? args[1].T : null),
            "ROW_NUMBER" or "RANK" or "DENSE_RANK" or "NTILE" => (u.ToLowerInvariant(), "bigint"),
            "SCOPE_IDENTITY" or "IDENT_CURRENT" => (null, "decimal(38,0)"),
            "ERROR_MESSAGE" => (null, "nvarchar"), "ERROR_NUMBER" => (null, "int"),
            "OBJECT_ID" => ("object_id", "int"), "ASCII" or "UNICODE" => ("unicode", "int"),
            _ => (name, null)
        };
        string sql = u switch
        {
            "GETDATE" or "SYSDATETIME" or "GETUTCDATE" => Now,
            "SCOPE_IDENTITY" or "IDENT_CURRENT" => "last_insert_rowid()",
            "ERROR_MESSAGE" => "@__errmsg", "ERROR_NUMBER" => "@__error",
            "YEAR" or "MONTH" or "DAY" => $"tdatepart({Lit(u.ToLowerInvariant())}, {args[0].S})",
            "OBJECT_ID" => $"object_id({args[0].S})",
            _ => $"{fn}({dist}{string.Join(", ", args.Select(a => a.S))})"
        };
        return Over(new(sql, rty));
    }

    X Over(X f)
    {
        if (!Accept("OVER")) return f;
        ExpectOp("("); var sb = new StringBuilder();
        if (Accept("PARTITION")) { Expect("BY"); var l = new List<string>(); do l.Add(Expr().S); while (AcceptOp(",")); sb.Append("PARTITION BY " + string.Join(", ", l)); }
        if (Accept("ORDER")) { Expect("BY"); sb.Append(" ORDER BY " + OrderList()); }
        ExpectOp(")");
        return new($"{f.S} OVER ({sb})", f.T);
    }

    string OrderList()
    {
        var l = new List<string>();
        do
        {
            var e = Expr();
            string s = e.S.All(char.IsDigit) ? e.S : $"{e.S} COLLATE CI";
            if (Accept("DESC")) s += " DESC"; else Accept("ASC");
            l.Add(s);
        } while (AcceptOp(","));
        return string.Join(", ", l);
    }

    // ---------------- queries ----------------
    public Sel Query()
    {
        string with = Is("WITH") ? Cte() : "";
        var first = Core(out string top);
        var sb = new StringBuilder(first.Sql); bool compound = false;
        while (Is("UNION") || Is("EXCEPT") || Is("INTERSECT"))
        {
            string op = t[p++].S.ToUpperInvariant(); if (Accept("ALL")) op += " ALL";
            if (!compound && top != null) { sb.Insert(0, "SELECT * FROM (").Append($" LIMIT {top})"); top = null; }
            compound = true;
            bool paren = AcceptOp("(");
            var c = Core(out string top2);
            if (paren) ExpectOp(")");
            sb.Append($" {op} ").Append(top2 != null ? $"SELECT * FROM ({c.Sql} LIMIT {top2})" : c.Sql);
        }
        if (Accept("ORDER")) { Expect("BY"); sb.Append(" ORDER BY ").Append(OrderList()); }
        if (top != null) sb.Append($" LIMIT {top}");
        if (Accept("OPTION")) { ExpectOp("("); while (!AcceptOp(")")) p++; }
        first.Sql = with + sb;
        return first;
    }

    string Cte()
    {
        Expect("WITH"); var l = new List<string>();
        do
        {
            string name = Ident(); string cols = "";
            if (AcceptOp("(")) { var c = new List<string>(); do c.Add(Q(Ident())); while (AcceptOp(",")); ExpectOp(")"); cols = "(" + string.Join(", ", c) + ")"; }
            Expect("AS"); ExpectOp("("); var q = Query(); ExpectOp(")");
            l.Add($"{Q(name)}{cols} AS ({q.Sql})");
            var ti = new TInfo(); for (int i = 0; i < q.Names.Count; i++) { ti.Names.Add(q.Names[i]); ti.Types.TryAdd(q.Names[i], q.Types[i]); }
            ctes[name] = ti;
        } while (AcceptOp(","));
        return "WITH " + string.Join(", ", l) + " ";
    }

    int FindFrom()
    {
        int d = 0, cs = 0;
        for (int i = p; i < t.Count; i++)
        {
            var k = t[i];
            if (k.K == K.End) return -1;
            if (k.K == K.Op) { if (k.S == "(") d++; else if (k.S == ")") { if (d == 0) return -1; d--; } continue; }
            if (k.K != K.Id || k.Q || d > 0) continue;
            string u = k.S.ToUpperInvariant();
            if (u == "CASE") cs++;
            else if (u == "END" && cs > 0) cs--;
            else if (cs > 0) continue;
            else if (u == "FROM") return i;
            else if (u is "WHERE" or "GROUP" or "ORDER" or "HAVING" or "UNION" or "EXCEPT" or "INTERSECT" || StmtStart.Contains(u)) return -1;
        }
        return -1;
    }

    Sel Core(out string top)
    {
        Expect("SELECT"); top = null;
        var r = new Sel { Returns = true };
        string dist = Accept("DISTINCT") ? "DISTINCT " : ""; Accept("ALL");
        if (Accept("TOP"))
        {
            if (AcceptOp("(")) { top = Expr().S; ExpectOp(")"); } else top = Primary().S;
            if (Is("PERCENT")) throw new SqlError(40000, "TOP PERCENT is not supported by this SQL Server stand-in.");
            if (Accept("WITH")) Expect("TIES");
        }
        var sc = new Scope { Up = scope }; scope = sc;
        int listStart = p, fromAt = FindFrom(), after = -1; string from = "";
        if (fromAt >= 0) { p = fromAt + 1; from = " FROM " + EmitFrom(FromClause()); after = p; p = listStart; }
        var items = new List<string>();
        do
        {
            if (IsOp("*")) { p++; items.Add("*"); r.Star = true; continue; }
            if (Cur.K == K.Var && Next.K == K.Op && Next.S == "=")
            {
                string v = t[p].S; p += 2; var e = Expr();
                (r.Assign ??= new()).Add(v); items.Add(e.S); continue;
            }
            string alias = null; X x;
            if (Cur.K == K.Id && Next.K == K.Op && Next.S == "=" && !Reserved.Contains(Cur.S)) { alias = Ident(); p++; x = Expr(); }
            else
            {
                x = Expr();
                if (Accept("AS")) alias = t[p++].S;
                else if ((Cur.K == K.Id && (Cur.Q || !Reserved.Contains(Cur.S))) || Cur.K == K.Str) alias = t[p++].S;
            }
            if (x.S.EndsWith(".*")) { r.Star = true; items.Add(x.S); continue; }
            bool isCol = x.S.StartsWith('"') && x.S.EndsWith('"');
            r.Names.Add(alias ?? (isCol ? x.S[(x.S.LastIndexOf(".\"") + 1)..].Trim('"') : ""));
            r.Types.Add(x.T); r.Unnamed.Add(alias == null && !isCol);
            items.Add(alias != null ? $"{x.S} AS {Q(alias)}" : x.S);
        } while (AcceptOp(","));
        string into = null;
        if (Accept("INTO")) into = TableName();
        if (after >= 0) { if (!Is("FROM")) throw Syntax(); p = after; }
        var sb = new StringBuilder($"SELECT {dist}{string.Join(", ", items)}{from}");
        if (Accept("WHERE")) sb.Append(" WHERE ").Append(Expr().S);
        if (Accept("GROUP"))
        {
            Expect("BY"); var l = new List<string>(); do l.Add(Expr().S); while (AcceptOp(","));
            sb.Append(" GROUP BY ").Append(string.Join(", ", l));
        }
        if (Accept("HAVING")) sb.Append(" HAVING ").Append(Expr().S);
        scope = sc.Up;
        r.Sql = sb.ToString();
        if (into != null)
        {
            r.Sql = $"CREATE {(into.StartsWith('#') ? "TEMP " : "")}TABLE {Q(into)} AS {r.Sql}"; r.Returns = false; r.Cmd = "insert";
            if (top != null) { r.Sql += $" LIMIT {top}"; top = null; }
        }
        return r;
    }

    string TableName()
    {
        string n = Ident();
        while (IsOp(".")) { p++; if (IsOp(".")) continue; n = Ident(); }
        return n;
    }

    class FromItem { public string Join, Src, On, Alias, Table; }

    List<FromItem> FromClause()
    {
        var l = new List<FromItem> { TableSrc("") };
        while (true)
        {
            string j = null;
            if (AcceptOp(",")) j = ",";
            else if (Accept("JOIN")) j = "JOIN";
            else if (Accept("INNER")) { Expect("JOIN"); j = "JOIN"; }
            else if (Is("LEFT") || Is("RIGHT") || Is("FULL")) { j = t[p++].S.ToUpperInvariant(); Accept("OUTER"); Expect("JOIN"); j += " JOIN"; }
            else if (Accept("CROSS")) { Expect("JOIN"); j = "CROSS JOIN"; }
            if (j == null) return l;
            var it = TableSrc(j);
            if (j != "," && j != "CROSS JOIN") { Expect("ON"); it.On = Expr().S; }
            l.Add(it);
        }
    }

    static string EmitFrom(List<FromItem> l) =>
        string.Join("", l.Select((f, i) => (i == 0 ? "" : f.Join == "," ? ", " : $" {f.Join} ") + f.Src + (f.On != null ? " ON " + f.On : "")));

    FromItem TableSrc(string join)
    {
        var f = new FromItem { Join = join };
        if (AcceptOp("("))
        {
            if (Is("SELECT") || Is("WITH"))
            {
                var q = Query(); ExpectOp(")"); Accept("AS"); f.Alias = Ident();
                var cols = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < q.Names.Count; i++) cols.TryAdd(q.Names[i], q.Types[i]);
                scope.T.Add((f.Alias, null, cols));
                f.Src = $"({q.Sql}) AS {Q(f.Alias)}"; return f;
            }
            var inner = FromClause(); ExpectOp(")");
            f.Src = "(" + EmitFrom(inner) + ")"; return f;
        }
        f.Table = TableName();
        Hints();
        if (Accept("AS")) f.Alias = Ident();
        else if (Cur.K == K.Id && (Cur.Q || !Reserved.Contains(Cur.S))) f.Alias = Ident();
        Hints();
        var ti = ctes.GetValueOrDefault(f.Table) ?? tables(f.Table);
        scope.T.Add((f.Alias ?? f.Table, ti, ti?.Types));
        f.Src = Q(f.Table) + (f.Alias != null ? " AS " + Q(f.Alias) : "");
        return f;
    }

    void Hints()
    {
        if ((Is("WITH") && Next.K == K.Op && Next.S == "(") || (IsOp("(") && Next.K == K.Id && Next.S.ToUpperInvariant() is "NOLOCK" or "READUNCOMMITTED" or "ROWLOCK" or "UPDLOCK" or "HOLDLOCK" or "NOWAIT"))
        {
            if (Is("WITH")) p++;
            ExpectOp("("); while (!AcceptOp(")")) { if (Cur.K == K.End) throw Syntax(); p++; }
        }
    }

    // value written to a column of type ty: converted as SQL Server would
    static string ToCol(string e, string ty) =>
        ty != null && (IsNum(ty) || IsDate(ty)) && e != "NULL" ? ConvSql(e, ty, null, null) : e;

    Sel Insert()
    {
        Expect("INSERT"); Accept("INTO");
        string table = TableName(); Hints();
        var ti = tables(table);
        List<string> cols = null;
        if (IsOp("(") && !(IsAt(p + 1, "SELECT") || IsAt(p + 1, "WITH")))
        { p++; cols = new(); do cols.Add(Ident()); while (AcceptOp(",")); ExpectOp(")"); }
        if (cols == null && ti != null) cols = ti.Names.Where(n => !n.Equals(ti.Identity, StringComparison.OrdinalIgnoreCase)).ToList();
        string head = $"INSERT INTO {Q(table)}" + (cols != null ? " (" + string.Join(", ", cols.Select(Q)) + ")" : "");
        var r = new Sel { Cmd = "insert" };
        if (Accept("VALUES"))
        {
            var rows = new List<string>();
            do
            {
                ExpectOp("("); var v = new List<string>(); int i = 0;
                do { var e = Expr(); v.Add(ToCol(e.S, cols != null && i < cols.Count ? ti?.Types.GetValueOrDefault(cols[i]) : null)); i++; } while (AcceptOp(","));
                ExpectOp(")"); rows.Add("(" + string.Join(", ", v) + ")");
            } while (AcceptOp(","));
            r.Sql = head + " VALUES " + string.Join(", ", rows);
        }
        else if (Accept("DEFAULT")) { Expect("VALUES"); r.Sql = $"INSERT INTO {Q(table)} DEFAULT VALUES"; }
        else { AcceptOp("("); var q = Query(); AcceptOp(")"); r.Sql = head + " " + q.Sql; }
        return r;
    }

    Sel Update()
    {
        Expect("UPDATE"); string target = TableName(); Hints();
        Expect("SET");
        var sets = new List<(string col, X val)>();
        do
        {
            string c = Ident(); while (AcceptOp(".")) c = Ident();
            string op = Cur.K == K.Op ? t[p++].S : throw Syntax();
            var e = Expr();
            if (op is "+=" or "-=" or "*=" or "/=") e = new($"({Q(c)} {op[0]} {e.S})", e.T);
            else if (op != "=") throw Syntax();
            sets.Add((c, e));
        } while (AcceptOp(","));
        var sc = new Scope { Up = scope }; scope = sc;
        List<FromItem> from = null; string table = target, alias = null;
        if (Accept("FROM"))
        {
            from = FromClause();
            var me = from.FirstOrDefault(f => target.Equals(f.Alias ?? f.Table, StringComparison.OrdinalIgnoreCase));
            if (me != null) { table = me.Table; alias = me.Alias; }
        }
        else { var ti0 = tables(table); sc.T.Add((table, ti0, ti0?.Types)); }
        var ti = tables(table);
        var conds = new List<string>();
        string fromSql = "";
        if (from != null)
        {
            var rest = from.Where(f => !target.Equals(f.Alias ?? f.Table, StringComparison.OrdinalIgnoreCase)).ToList();
            foreach (var f in from) if (f.On != null) conds.Add(f.On);
            if (rest.Count > 0) fromSql = " FROM " + string.Join(", ", rest.Select(f => f.Src));
        }
        if (Accept("WHERE")) conds.Add(Expr().S);
        scope = sc.Up;
        string setSql = string.Join(", ", sets.Select(s => $"{Q(s.col)} = {ToCol(s.val.S, ti?.Types.GetValueOrDefault(s.col))}"));
        return new Sel
        {
            Cmd = "update",
            Sql = $"UPDATE {Q(table)}{(alias != null ? " AS " + Q(alias) : "")} SET {setSql}{fromSql}" + (conds.Count > 0 ? " WHERE " + string.Join(" AND ", conds) : "")
        };
    }

    Sel Delete()
    {
        Expect("DELETE"); Accept("FROM");
        string target = TableName(); Hints();
        var sc = new Scope { Up = scope }; scope = sc;
        string where = null, table = target, alias = null; List<FromItem> from = null;
        if (Accept("FROM"))
        {
            from = FromClause();
            var me = from.FirstOrDefault(f => target.Equals(f.Alias ?? f.Table, StringComparison.OrdinalIgnoreCase));
            if (me != null) { table = me.Table; alias = me.Alias ?? me.Table; }
        }
        else { var ti = tables(table); sc.T.Add((table, ti, ti?.Types)); }
        if (Accept("WHERE")) where = Expr().S;
        scope = sc.Up;
        string sql = from == null
            ? $"DELETE FROM {Q(table)}" + (where != null ? " WHERE " + where : "")
            : $"DELETE FROM {Q(table)} WHERE rowid IN (SELECT {Q(alias ?? table)}.rowid FROM {EmitFrom(from)}" + (where != null ? " WHERE " + where : "") + ")";
        return new Sel { Cmd = "delete", Sql = sql };
    }

    // ---------------- statements ----------------
    public List<Stmt> Batch()
    {
        var l = new List<Stmt>();
        while (Cur.K != K.End) { if (AcceptOp(";")) continue; l.Add(Statement()); }
        return l;
    }

    Stmt Sql(Func<Sel> f)
    {
        int start = p; var s = new Stmt { Kind = "sql" };
        s.Make = () => { int keep = p; p = start; try { return f(); } finally { end = p; p = keep; } };
        s.Get(); p = end;
        return s;
    }
    int end;

    Stmt Statement()
    {
        if (IsOp("(") && (IsAt(p + 1, "SELECT") || IsAt(p + 1, "WITH"))) return Sql(() => { p++; var q = Query(); ExpectOp(")"); return q; });
        if (Cur.K != K.Id) throw Syntax();
        string u = Cur.S.ToUpperInvariant();
        switch (u)
        {
            case "SELECT": return Sql(Query);
            case "INSERT": return Sql(Insert);
            case "UPDATE": return Sql(Update);
            case "DELETE": return Sql(Delete);
            case "WITH":
                return Sql(() =>
                {
                    string w = Cte();
                    var q = Is("SELECT") ? Query() : Is("INSERT") ? Insert() : Is("UPDATE") ? Update() : Is("DELETE") ? Delete() : throw Syntax();
                    q.Sql = w + q.Sql; return q;
                });
            case "DECLARE":
                {
                    p++; var s = new Stmt { Kind = "declare", Decls = new() };
                    do
                    {
                        if (Cur.K != K.Var) throw Syntax();
                        string v = t[p++].S; Accept("AS");
                        if (Is("TABLE") || Is("CURSOR")) throw new SqlError(40000, "Table variables and cursors are not supported by this SQL Server stand-in.");
                        string ty = TypeName(); VarTypes[v] = ty;
                        s.Decls.Add((v, ty, AcceptOp("=") ? Expr().S : null));
                    } while (AcceptOp(","));
                    return s;
                }
            case "SET":
                {
                    p++;
                    if (Cur.K == K.Var)
                    {
                        string v = t[p++].S; string op = Cur.K == K.Op ? t[p++].S : throw Syntax();
                        var e = Expr();
                        string sql = op switch { "=" => e.S, "+=" => $"tadd({v}, {e.S})", "-=" or "*=" or "/=" => $"({v} {op[0]} {e.S})", _ => throw Syntax() };
                        return new Stmt { Kind = "set", Var = v, Sql = sql };
                    }
                    var s = new Stmt { Kind = "nop" };
                    if (Accept("NOCOUNT")) { s.Kind = "nocount"; s.Var = Accept("ON") ? "on" : Accept("OFF") ? "off" : throw Syntax(); return s; }
                    while (Cur.K != K.End && !IsOp(";") && !(Cur.K == K.Id && !Cur.Q && StmtStart.Contains(Cur.S))) p++;
                    return s;
                }
            case "IF":
                {
                    p++; var s = new Stmt { Kind = "if", Sql = Expr().S, Body = new() { Statement() } };
                    while (AcceptOp(";")) { }
                    if (Accept("ELSE")) s.Else = new() { Statement() };
                    return s;
                }
            case "WHILE": { p++; return new Stmt { Kind = "while", Sql = Expr().S, Body = new() { Statement() } }; }
            case "BEGIN":
                {
                    p++;
                    if (Accept("TRAN") || Accept("TRANSACTION")) { if (Cur.K == K.Id && !StmtStart.Contains(Cur.S)) p++; return new Stmt { Kind = "tran", Var = "begin" }; }
                    if (Accept("TRY"))
                    {
                        var s = new Stmt { Kind = "try", Body = Block("TRY") };
                        Expect("BEGIN"); Expect("CATCH"); s.Else = Block("CATCH"); return s;
                    }
                    return new Stmt { Kind = "block", Body = Block(null) };
                }
            case "COMMIT":
            case "ROLLBACK":
                {
                    p++; if (Accept("TRAN") || Accept("TRANSACTION") || Accept("WORK")) { if (Cur.K == K.Id && !StmtStart.Contains(Cur.S)) p++; }
                    return new Stmt { Kind = "tran", Var = u.ToLowerInvariant() };
                }
            case "RETURN":
                {
                    p++; var s = new Stmt { Kind = "return" };
                    if (Cur.K is K.Num or K.Var or K.Str || IsOp("(") || IsOp("-")) s.Sql = Expr().S;
                    return s;
                }
            case "BREAK": case "CONTINUE": p++; return new Stmt { Kind = u.ToLowerInvariant() };
            case "PRINT": p++; Expr(); return new Stmt { Kind = "nop" };
            case "USE": p++; Ident(); return new Stmt { Kind = "nop" };
            case "GO": p++; return new Stmt { Kind = "nop" };
            case "RAISERROR":
                {
                    p++; ExpectOp("("); var msg = Expr(); var rest = new List<string>();
                    while (AcceptOp(",")) rest.Add(Expr().S);
                    ExpectOp(")");
                    if (Accept("WITH")) do Ident(); while (AcceptOp(","));
                    return new Stmt { Kind = "raise", Sql = msg.S, Var = rest.Count > 0 ? rest[0] : "16" };
                }
            case "THROW":
                {
                    p++; if (Cur.K == K.End || IsOp(";") || Is("END")) return new Stmt { Kind = "raise", Sql = "@__errmsg", Var = "16" };
                    Expr(); ExpectOp(","); var msg = Expr(); ExpectOp(","); Expr();
                    return new Stmt { Kind = "raise", Sql = msg.S, Var = "16" };
                }
            case "EXEC":
            case "EXECUTE": return Exec();
            case "CREATE": case "ALTER": case "DROP": case "TRUNCATE": return Ddl();
        }
        throw Syntax();
    }

    List<Stmt> Block(string kind)
    {
        var l = new List<Stmt>();
        while (!Is("END")) { if (Cur.K == K.End) throw Syntax(); if (AcceptOp(";")) continue; l.Add(Statement()); }
        p++; if (kind != null) Expect(kind);
        return l;
    }

    Stmt Exec()
    {
        p++;
        var s = new Stmt { Kind = "exec", Args = new() };
        if (Cur.K == K.Var && Next.K == K.Op && Next.S == "=") { s.Var = t[p].S; p += 2; }
        if (IsOp("(")) throw new SqlError(40000, "Dynamic SQL (EXEC('...')) is not supported by this SQL Server stand-in.");
        s.Name = TableName();
        if (Cur.K == K.End || IsOp(";") || (Cur.K == K.Id && !Cur.Q && (StmtStart.Contains(Cur.S) || Reserved.Contains(Cur.S)) && !Is("DEFAULT") && !Is("NULL"))) return s;
        do
        {
            string name = null;
            if (Cur.K == K.Var && Next.K == K.Op && Next.S == "=") { name = t[p].S; p += 2; }
            string val = Accept("DEFAULT") ? null : Expr().S;
            bool output = Accept("OUTPUT") || Accept("OUT");
            s.Args.Add((name, val, output));
        } while (AcceptOp(","));
        return s;
    }

    // ---------------- DDL ----------------
    Stmt Ddl()
    {
        int startPos = Cur.Pos; string verb = Ident().ToUpperInvariant();
        if (verb == "CREATE" && Accept("OR")) { Expect("ALTER"); verb = "ALTER"; }
        if (verb == "TRUNCATE") { Expect("TABLE"); return new Stmt { Kind = "ddl", Sql = $"DELETE FROM {Q(TableName())}" }; }
        if (Accept("PROC") || Accept("PROCEDURE"))
        {
            if (verb == "DROP")
            {
                bool ifx = Accept("IF") && Accept("EXISTS"); var names = new List<string>();
                do names.Add(TableName()); while (AcceptOp(","));
                return new Stmt { Kind = "dropproc", Name = names[0], Var = ifx ? "ifexists" : null };
            }
            string text = src[startPos..];
            var def = ParseProc(); // validates now
            p = t.Count - 1;
            return new Stmt { Kind = "proc", Name = def.Name, Sql = text.StartsWith("ALTER", StringComparison.OrdinalIgnoreCase) ? "CREATE" + text[5..] : text };
        }
        if (verb == "DROP")
        {
            string what = Ident().ToUpperInvariant(); bool ifx = Accept("IF") && Accept("EXISTS");
            var l = new List<string>();
            do { l.Add($"DROP {what} IF EXISTS {Q(TableName())}"); if (what == "INDEX" && Accept("ON")) TableName(); } while (AcceptOp(","));
            return new Stmt { Kind = "ddl", Sql = string.Join(";", l) };
        }
        if (verb == "ALTER")
        {
            Expect("TABLE"); string table = TableName();
            if (Accept("ADD"))
            {
                if (Is("CONSTRAINT") || Is("PRIMARY") || Is("UNIQUE") || Is("FOREIGN") || Is("CHECK") || Is("DEFAULT")) { SkipToStmtEnd(); return new Stmt { Kind = "nop" }; }
                var l = new List<string>();
                do { string pk = null; l.Add($"ALTER TABLE {Q(table)} ADD COLUMN {ColDef(ref pk, out _)}"); } while (AcceptOp(","));
                return new Stmt { Kind = "ddl", Sql = string.Join(";", l) };
            }
            SkipToStmtEnd(); return new Stmt { Kind = "nop" };
        }
        // CREATE
        bool unique = Accept("UNIQUE"); Accept("CLUSTERED"); Accept("NONCLUSTERED");
        if (Accept("INDEX"))
        {
            string name = Ident(); Expect("ON"); string table = TableName();
            ExpectOp("("); var cols = new List<string>(); do { cols.Add(Q(Ident())); if (!Accept("ASC")) Accept("DESC"); } while (AcceptOp(",")); ExpectOp(")");
            SkipToStmtEnd();
            return new Stmt { Kind = "ddl", Sql = $"CREATE {(unique ? "UNIQUE " : "")}INDEX IF NOT EXISTS {Q(name)} ON {Q(table)} ({string.Join(", ", cols)})" };
        }
        if (Accept("VIEW"))
        {
            string name = TableName(); Expect("AS");
            var q = Query();
            return new Stmt { Kind = "ddl", Sql = $"CREATE VIEW {Q(name)} AS {q.Sql}" };
        }
        if (Accept("TABLE"))
        {
            string name = TableName(); ExpectOp("(");
            var defs = new List<string>(); string tablePk = null; string identCol = null;
            do
            {
                if (IsOp(")")) break;
                if (Accept("CONSTRAINT")) Ident();
                if (Accept("PRIMARY")) { Expect("KEY"); Accept("CLUSTERED"); Accept("NONCLUSTERED"); tablePk = ColList(); SkipWith(); }
                else if (Accept("UNIQUE")) { Accept("CLUSTERED"); Accept("NONCLUSTERED"); defs.Add("UNIQUE " + ColList()); SkipWith(); }
                else if (Is("FOREIGN") || Is("CHECK")) { while (!IsOp(",") && !IsOp(")")) { if (IsOp("(")) SkipParens(); else p++; } }
                else { string pk = null; defs.Add(ColDef(ref pk, out bool ident)); if (ident) identCol = defs.Count.ToString(); if (pk != null) tablePk ??= pk; }
            } while (AcceptOp(","));
            ExpectOp(")");
            SkipToStmtEnd();
            if (tablePk != null)
            {
                bool identIsPk = identCol != null && defs[int.Parse(identCol) - 1].StartsWith(tablePk.Trim('(', ')') + " ");
                if (!identIsPk) defs.Add((identCol != null ? "UNIQUE " : "PRIMARY KEY ") + tablePk);
            }
            string temp = name.StartsWith('#') ? "TEMP " : "";
            return new Stmt { Kind = "ddl", Sql = $"CREATE {temp}TABLE {Q(name)} ({string.Join(", ", defs)})" };
        }
        throw Syntax();
    }

    string ColList() { ExpectOp("("); var l = new List<string>(); do { l.Add(Q(Ident())); if (!Accept("ASC")) Accept("DESC"); } while (AcceptOp(",")); ExpectOp(")"); return "(" + string.Join(", ", l) + ")"; }
    void SkipWith() { if (Accept("WITH")) SkipParens(); if (Accept("ON")) { Ident(); } }
    void SkipParens() { ExpectOp("("); int d = 1; while (d > 0) { if (Cur.K == K.End) throw Syntax(); if (IsOp("(")) d++; else if (IsOp(")")) d--; p++; } }
    void SkipToStmtEnd()
    {
        while (Cur.K != K.End && !IsOp(";") && !(Cur.K == K.Id && !Cur.Q && StmtStart.Contains(Cur.S) && !Is("WITH") && !Is("SET")))
        { if (IsOp("(")) SkipParens(); else p++; }
    }

    string ColDef(ref string pk, out bool identity)
    {
        string col = Ident(); string ty = TypeName(); identity = false;
        bool notNull = false, isPk = false, unique = false; string def = null;
        while (true)
        {
            if (Accept("IDENTITY")) { identity = true; if (IsOp("(")) SkipParens(); }
            else if (Accept("NOT")) { Expect("NULL"); notNull = true; }
            else if (Accept("NULL")) { }
            else if (Accept("CONSTRAINT")) Ident();
            else if (Accept("DEFAULT")) def = Unary().S;
            else if (Accept("PRIMARY")) { Expect("KEY"); Accept("CLUSTERED"); Accept("NONCLUSTERED"); isPk = true; }
            else if (Accept("UNIQUE")) { Accept("CLUSTERED"); Accept("NONCLUSTERED"); unique = true; }
            else if (Accept("COLLATE")) Ident();
            else if (Accept("ROWGUIDCOL") || Accept("SPARSE")) { }
            else if (Accept("REFERENCES")) { TableName(); if (IsOp("(")) SkipParens(); }
            else if (Accept("CHECK")) SkipParens();
            else break;
        }
        if (identity) return $"{Q(col)} INTEGER PRIMARY KEY AUTOINCREMENT";
        if (isPk) pk = $"({Q(col)})";
        return $"{Q(col)} {ty.Replace("(max)", "")}" + (IsStr(ty) ? " COLLATE CI" : "") + (notNull ? " NOT NULL" : "") + (unique ? " UNIQUE" : "") + (def != null ? $" DEFAULT ({def})" : "");
    }

    public ProcDef ParseProc()
    {
        var d = new ProcDef();
        if (Is("CREATE") || Is("ALTER")) { p++; if (Accept("OR")) Expect("ALTER"); if (!Accept("PROC")) Expect("PROCEDURE"); }
        d.Name = TableName();
        if (AcceptOp(";")) p++;
        bool paren = AcceptOp("(");
        while (Cur.K == K.Var)
        {
            string v = t[p++].S; Accept("AS"); string ty = TypeName(); Accept("VARYING"); string def = null; bool output = false;
            if (AcceptOp("=")) def = Unary().S;
            if (Accept("OUTPUT") || Accept("OUT")) output = true;
            Accept("READONLY");
            d.Params.Add((v, ty, def, output)); VarTypes[v] = ty;
            if (!AcceptOp(",")) break;
        }
        if (paren) ExpectOp(")");
        if (Accept("WITH")) do Ident(); while (AcceptOp(","));
        Expect("AS");
        d.Body = Batch();
        return d;
    }
}

public class TInfo
{
    public List<string> Names = new();
    public Dictionary<string, string> Types = new(StringComparer.OrdinalIgnoreCase);
    public string Identity;
}
