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
public class Tok { public K K; public string S; public int Pos; }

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

    static readonly HashSet<string> Reserved = new(StringComparer.OrdinalIgnoreCase) {
        "FROM","WHERE","GROUP","ORDER","INNER","LEFT","JOIN","ON","AS","SELECT","INSERT","UPDATE","DELETE","DECLARE","SET","IF",
        "ELSE","BEGIN","END","CREATE","INTO","VALUES","AND","OR","NOT","WHEN","THEN","CASE","IS","NULL","LIKE","BETWEEN","IN" };
    static readonly HashSet<string> StmtStart = new(StringComparer.OrdinalIgnoreCase) {
        "SELECT","INSERT","UPDATE","DELETE","DECLARE","SET","IF","ELSE","BEGIN","END","CREATE" };

    public Parser(string text, Func<string, TInfo> tables) { src = text; t = Lex(text); this.tables = tables; }

    // ---------------- lexer ----------------
    static List<Tok> Lex(string s)
    {
        var r = new List<Tok>(); int i = 0, n = s.Length;
        static bool IdC(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '$' || c == '@';
        while (true)
        {
            while (i < n)
            {
                if (char.IsWhiteSpace(s[i])) i++;
                else if (s[i] == '-' && i + 1 < n && s[i + 1] == '-') while (i < n && s[i] != '\n') i++;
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
            else if (c == '@') { i++; while (i < n && IdC(s[i])) i++; r.Add(new Tok { K = K.Var, S = s[st..i], Pos = st }); }
            else if (char.IsLetter(c) || c == '_') { while (i < n && IdC(s[i]) && s[i] != '@') i++; r.Add(new Tok { K = K.Id, S = s[st..i], Pos = st }); }
            else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
            {
                while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                r.Add(new Tok { K = K.Num, S = s[st..i], Pos = st });
            }
            else
            {
                // Only <=, >= and <> are read as two-character operators. SQL Server also accepts
                // != and bracket-quoted names such as [Item Code]; here these become
                // single-character operator tokens and end in a syntax error.
                string two = i + 1 < n ? s.Substring(i, 2) : "";
                if (two is "<=" or ">=" or "<>") i += 2; else i++;
                r.Add(new Tok { K = K.Op, S = s[st..i], Pos = st });
            }
        }
    }

    // ---------------- helpers ----------------
    Tok Cur => t[p];
    Tok Next => t[Math.Min(p + 1, t.Count - 1)];
    bool Is(string kw) => Cur.K == K.Id && Cur.S.Equals(kw, StringComparison.OrdinalIgnoreCase);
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
            var b = Add();
            return new($"({n}tlike({LikeSrc(a)}, {b.S}))", null);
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
            if (Is("SELECT")) items = Query().Sql;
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
        if (Cur.K == K.Op && Cur.S is "=" or "<>" or "<" or ">" or "<=" or ">=")
        {
            string op = t[p++].S;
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
        return Primary();
    }

    X Primary()
    {
        var c = Cur;
        switch (c.K)
        {
            case K.Num:
                p++;
                if (c.S.Contains('.')) { int sc = c.S.Length - c.S.IndexOf('.') - 1; return new(c.S, $"decimal({Math.Max(c.S.Length - 1, sc)},{sc})"); }
                // An integer literal beyond the int range is typed bigint in this stub; SQL Server
                // types such a constant as decimal.
                return new(c.S, long.TryParse(c.S, out var l) && l <= int.MaxValue ? "int" : "bigint");
            case K.Str: p++; return new(Lit(c.S), "varchar");
            case K.Var:
                p++;
                return new(c.S, VarTypes.GetValueOrDefault(c.S));
            case K.Op when c.S == "(":
                p++;
                if (Is("SELECT")) { var q = Query(); ExpectOp(")"); return new($"({q.Sql})", q.Types.Count > 0 ? q.Types[0] : null); }
                var e = Expr(); ExpectOp(")"); return new($"({e.S})", e.T);
            case K.Id:
                {
                    string u = c.S.ToUpperInvariant();
                    if (u == "NULL") { p++; return new("NULL", null); }
                    if (u == "CASE") { p++; return Case(); }
                    if (Reserved.Contains(u) && !(Next.K == K.Op && Next.S == "(" && u is "LEFT")) throw Syntax();
                }
                if (Next.K == K.Op && Next.S == "(") { p += 2; return Func(c.S); }
                // column reference: col or table.col
                string col = Ident(), qual = null;
                if (AcceptOp(".")) { qual = col; col = Ident(); }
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
                {
                    var ty = TypeName(); ExpectOp(","); var e = Expr(); string st = AcceptOp(",") ? Expr().S : null; ExpectOp(")");
                    return new(ConvSql(e.S, ty, st, e.T), ty);
                }
            case "CAST":
                { var e = Expr(); Expect("AS"); var ty = TypeName(); ExpectOp(")"); return new(ConvSql(e.S, ty, null, e.T), ty); }
            case "COUNT":
                {
                    if (AcceptOp("*")) { ExpectOp(")"); return new("count(*)", "int"); }
                    string d = Accept("DISTINCT") ? "DISTINCT " : ""; var e = Expr(); ExpectOp(")");
                    return new($"count({d}{e.S})", "int");
                }
        }
        var args = new List<X>();
        if (!IsOp(")")) do args.Add(Expr()); while (AcceptOp(","));
        ExpectOp(")");
        string T0 = args.Count > 0 ? args[0].T : null;
        (string fn, string rty) = u switch
        {
            "ISNULL" => ("ifnull", T0 ?? args[1].T),
            "LEN" => ("len", "int"),
            "LEFT" => ("tleft", "varchar"), "SUBSTRING" => ("tsubstr", "varchar"), "PATINDEX" => ("patindex", "int"),
            "ISNUMERIC" => ("isnumeric", "int"),
            "GETDATE" => (null, "datetime"),
            "SUM" => ("sum", T0),
            _ => (name, null)
        };
        return new(u == "GETDATE" ? Now : $"{fn}({string.Join(", ", args.Select(a => a.S))})", rty);
    }

    string OrderList()
    {
        var l = new List<string>();
        do
        {
            var e = Expr();
            string s = e.S.All(char.IsDigit) ? e.S : $"{e.S} COLLATE CI";
            if (Accept("DESC")) s += " DESC";
            l.Add(s);
        } while (AcceptOp(","));
        return string.Join(", ", l);
    }

    // ---------------- queries ----------------
    public Sel Query()
    {
        var first = Core(out string top);
        var sb = new StringBuilder(first.Sql);
        if (Accept("ORDER")) { Expect("BY"); sb.Append(" ORDER BY ").Append(OrderList()); }
        if (top != null) sb.Append($" LIMIT {top}");
        first.Sql = sb.ToString();
        return first;
    }

    int FindFrom()
    {
        int d = 0, cs = 0;
        for (int i = p; i < t.Count; i++)
        {
            var k = t[i];
            if (k.K == K.End) return -1;
            if (k.K == K.Op) { if (k.S == "(") d++; else if (k.S == ")") { if (d == 0) return -1; d--; } continue; }
            if (k.K != K.Id || d > 0) continue;
            string u = k.S.ToUpperInvariant();
            if (u == "CASE") cs++;
            else if (u == "END" && cs > 0) cs--;
            else if (cs > 0) continue;
            else if (u == "FROM") return i;
            else if (u is "WHERE" or "GROUP" or "ORDER" || StmtStart.Contains(u)) return -1;
        }
        return -1;
    }

    Sel Core(out string top)
    {
        Expect("SELECT"); top = null;
        var r = new Sel { Returns = true };
        string dist = Accept("DISTINCT") ? "DISTINCT " : "";
        if (Accept("TOP")) { if (AcceptOp("(")) { top = Expr().S; ExpectOp(")"); } else top = Primary().S; }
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
            string alias = null; X x = Expr();
            if (Accept("AS")) alias = t[p++].S;
            else if (Cur.K == K.Id && !Reserved.Contains(Cur.S)) alias = t[p++].S;
            bool isCol = x.S.StartsWith('"') && x.S.EndsWith('"');
            r.Names.Add(alias ?? (isCol ? x.S[(x.S.LastIndexOf(".\"") + 1)..].Trim('"') : ""));
            r.Types.Add(x.T); r.Unnamed.Add(alias == null && !isCol);
            items.Add(alias != null ? $"{x.S} AS {Q(alias)}" : x.S);
        } while (AcceptOp(","));
        if (after >= 0) { if (!Is("FROM")) throw Syntax(); p = after; }
        var sb = new StringBuilder($"SELECT {dist}{string.Join(", ", items)}{from}");
        if (Accept("WHERE")) sb.Append(" WHERE ").Append(Expr().S);
        if (Accept("GROUP"))
        {
            Expect("BY"); var l = new List<string>(); do l.Add(Expr().S); while (AcceptOp(","));
            sb.Append(" GROUP BY ").Append(string.Join(", ", l));
        }
        scope = sc.Up;
        r.Sql = sb.ToString();
        return r;
    }

    string TableName() => Ident();

    class FromItem { public string Join, Src, On, Alias, Table; }

    List<FromItem> FromClause()
    {
        var l = new List<FromItem> { TableSrc("") };
        while (true)
        {
            string j = null;
            // Only INNER JOIN and LEFT JOIN are read. A bare JOIN, LEFT OUTER JOIN, RIGHT or CROSS
            // JOIN, or a comma list of tables, which SQL Server accepts, ends in a syntax error
            // here.
            if (Accept("INNER")) { Expect("JOIN"); j = "JOIN"; }
            else if (Accept("LEFT")) { Expect("JOIN"); j = "LEFT JOIN"; }
            if (j == null) return l;
            var it = TableSrc(j);
            Expect("ON"); it.On = Expr().S;
            l.Add(it);
        }
    }

    static string EmitFrom(List<FromItem> l) =>
        string.Join("", l.Select((f, i) => (i == 0 ? "" : $" {f.Join} ") + f.Src + (f.On != null ? " ON " + f.On : "")));

    FromItem TableSrc(string join)
    {
        var f = new FromItem { Join = join, Table = TableName() };
        if (Accept("AS")) f.Alias = Ident();
        else if (Cur.K == K.Id && !Reserved.Contains(Cur.S)) f.Alias = Ident();
        var ti = tables(f.Table);
        scope.T.Add((f.Alias ?? f.Table, ti, ti?.Types));
        f.Src = Q(f.Table) + (f.Alias != null ? " AS " + Q(f.Alias) : "");
        return f;
    }

    // value written to a column of type ty: converted as SQL Server would
    static string ToCol(string e, string ty) =>
        ty != null && (IsNum(ty) || IsDate(ty)) && e != "NULL" ? ConvSql(e, ty, null, null) : e;

    Sel Insert()
    {
        Expect("INSERT"); Expect("INTO");
        string table = TableName();
        var ti = tables(table);
        List<string> cols = null;
        if (AcceptOp("(")) { cols = new(); do cols.Add(Ident()); while (AcceptOp(",")); ExpectOp(")"); }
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
        else r.Sql = head + " " + Query().Sql;
        return r;
    }

    Sel Update()
    {
        Expect("UPDATE"); string table = TableName();
        Expect("SET");
        var sets = new List<(string col, X val)>();
        do { string c = Ident(); ExpectOp("="); sets.Add((c, Expr())); } while (AcceptOp(","));
        var sc = new Scope { Up = scope }; scope = sc;
        var ti = tables(table); sc.T.Add((table, ti, ti?.Types));
        string where = Accept("WHERE") ? " WHERE " + Expr().S : "";
        scope = sc.Up;
        string setSql = string.Join(", ", sets.Select(s => $"{Q(s.col)} = {ToCol(s.val.S, ti?.Types.GetValueOrDefault(s.col))}"));
        return new Sel { Cmd = "update", Sql = $"UPDATE {Q(table)} SET {setSql}{where}" };
    }

    Sel Delete()
    {
        Expect("DELETE"); Expect("FROM");
        string table = TableName();
        var sc = new Scope { Up = scope }; scope = sc;
        var ti = tables(table); sc.T.Add((table, ti, ti?.Types));
        string where = Accept("WHERE") ? " WHERE " + Expr().S : "";
        scope = sc.Up;
        return new Sel { Cmd = "delete", Sql = $"DELETE FROM {Q(table)}{where}" };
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
        if (Cur.K != K.Id) throw Syntax();
        switch (Cur.S.ToUpperInvariant())
        {
            case "SELECT": return Sql(Query);
            case "INSERT": return Sql(Insert);
            case "UPDATE": return Sql(Update);
            case "DELETE": return Sql(Delete);
            case "DECLARE":
                {
                    // DECLARE takes one variable with no initial value in this stub; SQL Server
                    // also accepts a comma list and = value, and both fail here as syntax errors.
                    p++; if (Cur.K != K.Var) throw Syntax();
                    string v = t[p++].S, ty = TypeName(); VarTypes[v] = ty;
                    return new Stmt { Kind = "declare", Var = v, Name = ty };
                }
            case "SET":
                {
                    // SET accepts only @variable = expression in this stub; SQL Server options
                    // such as SET NOCOUNT ON throw a syntax error here.
                    p++; if (Cur.K != K.Var) throw Syntax();
                    string v = t[p++].S; ExpectOp("=");
                    return new Stmt { Kind = "set", Var = v, Sql = Expr().S };
                }
            case "IF":
                {
                    p++; var s = new Stmt { Kind = "if", Sql = Expr().S, Body = new() { Statement() } };
                    while (AcceptOp(";")) { }
                    if (Accept("ELSE")) s.Else = new() { Statement() };
                    return s;
                }
            case "BEGIN":
                {
                    p++; var l = new List<Stmt>();
                    while (!Is("END")) { if (Cur.K == K.End) throw Syntax(); if (AcceptOp(";")) continue; l.Add(Statement()); }
                    p++; return new Stmt { Kind = "block", Body = l };
                }
            case "CREATE": return Create();
        }
        // Statements other than those in the switch, such as WHILE, EXEC, RETURN or PRINT, which
        // SQL Server runs, throw a syntax error in this stub.
        throw Syntax();
    }

    // ---------------- DDL ----------------
    Stmt Create()
    {
        int startPos = Cur.Pos; p++;
        if (Accept("PROC") || Accept("PROCEDURE"))
        {
            string text = src[startPos..];
            var def = ParseProc(); // validates now
            p = t.Count - 1;
            return new Stmt { Kind = "proc", Name = def.Name, Sql = text };
        }
        Expect("TABLE");
        string name = TableName(); ExpectOp("(");
        var defs = new List<string>();
        do defs.Add(ColDef()); while (AcceptOp(","));
        ExpectOp(")");
        return new Stmt { Kind = "ddl", Sql = $"CREATE TABLE {Q(name)} ({string.Join(", ", defs)})" };
    }

    string ColDef()
    {
        string col = Ident(); string ty = TypeName(); string def = null;
        if (Accept("IDENTITY"))
        {
            ExpectOp("("); while (!AcceptOp(")")) { if (Cur.K == K.End) throw Syntax(); p++; }
            // The IDENTITY seed and increment are skipped, so SQLite AUTOINCREMENT numbers rows
            // from 1 in steps of 1; SQL Server starts at the given seed and steps by the given
            // increment.
            return $"{Q(col)} INTEGER PRIMARY KEY AUTOINCREMENT";
        }
        if (Accept("DEFAULT")) def = Unary().S;
        return $"{Q(col)} {ty.Replace("(max)", "")}" + (IsStr(ty) ? " COLLATE CI" : "") + (def != null ? $" DEFAULT ({def})" : "");
    }

    public ProcDef ParseProc()
    {
        var d = new ProcDef();
        if (Is("CREATE")) { p++; if (!Accept("PROC")) Expect("PROCEDURE"); }
        d.Name = TableName();
        while (Cur.K == K.Var)
        {
            string v = t[p++].S; string ty = TypeName(); string def = null;
            if (AcceptOp("=")) def = Unary().S;
            // Only OUTPUT marks an output parameter in this stub. SQL Server also accepts OUT;
            // here OUT ends the parameter list and fails at the expected AS.
            bool output = Accept("OUTPUT");
            d.Params.Add((v, ty, def, output)); VarTypes[v] = ty;
            if (!AcceptOp(",")) break;
        }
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
