// Stand-in for SQL Server: serves the POS program's queries over SQLite.
// This file: the TDS 7.4 wire format (types, values, tokens) as far as System.Data.SqlClient needs it.
using System.Numerics;
using System.Text;

namespace SqlStandIn;

/// <summary>TYPE_INFO of a column or parameter.</summary>
public class TI
{
    public byte T; public int Len = -1, Fixed = -1; public byte P, S; public byte[] Coll; public string Name;
    public static readonly byte[] Latin1CI = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
    public bool Plp => Len == 0xFFFF && T is 0xE7 or 0xEF or 0xA7 or 0xAF or 0xA5 or 0xAD;
    public bool IsChar => T is 0xE7 or 0xEF or 0xA7 or 0xAF;

    /// <summary>T-SQL type name of a client parameter type, used for the variable it fills.</summary>
    public string SqlType => T switch
    {
        0x26 => Len switch { 1 => "tinyint", 2 => "smallint", 4 => "int", _ => "bigint" },
        0x68 => "bit", 0x6D => "float", 0x6A or 0x6C => $"decimal({P},{S})", 0x6E => "money",
        0x6F or 0x28 or 0x2A => "datetime", 0xA5 or 0xAD or 0x22 => "varbinary(max)",
        _ => "nvarchar(max)"
    };
}

public class TdsReader
{
    readonly byte[] b; public int Pos;
    public TdsReader(byte[] data, int pos = 0) { b = data; Pos = pos; }
    public bool More => Pos < b.Length;
    public byte Peek => b[Pos];
    public byte U8() => b[Pos++];
    public int U16() { int v = b[Pos] | (b[Pos + 1] << 8); Pos += 2; return v; }
    public int I32() { int v = BitConverter.ToInt32(b, Pos); Pos += 4; return v; }
    public long I64() { long v = BitConverter.ToInt64(b, Pos); Pos += 8; return v; }
    public byte[] Bytes(int n) { var r = b[Pos..(Pos + n)]; Pos += n; return r; }
    public string Uni(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));
    public string BVarchar() => Uni(U8());

    public TI TypeInfo()
    {
        var ti = new TI { T = U8() };
        switch (ti.T)
        {
            // fixed-length types: read as their nullable forms
            case 0x30: ti.T = 0x26; ti.Len = 1; ti.Fixed = 1; break;
            case 0x34: ti.T = 0x26; ti.Len = 2; ti.Fixed = 2; break;
            case 0x38: ti.T = 0x26; ti.Len = 4; ti.Fixed = 4; break;
            case 0x7F: ti.T = 0x26; ti.Len = 8; ti.Fixed = 8; break;
            case 0x32: ti.T = 0x68; ti.Len = 1; ti.Fixed = 1; break;
            case 0x3B: ti.T = 0x6D; ti.Len = 4; ti.Fixed = 4; break;
            case 0x3E: ti.T = 0x6D; ti.Len = 8; ti.Fixed = 8; break;
            case 0x3C: ti.T = 0x6E; ti.Len = 8; ti.Fixed = 8; break;
            case 0x7A: ti.T = 0x6E; ti.Len = 4; ti.Fixed = 4; break;
            case 0x3D: ti.T = 0x6F; ti.Len = 8; ti.Fixed = 8; break;
            case 0x3A: ti.T = 0x6F; ti.Len = 4; ti.Fixed = 4; break;
            case 0x1F: ti.Fixed = 0; break;
            case 0x24: case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: ti.Len = U8(); break;
            case 0x6A: case 0x6C: ti.Len = U8(); ti.P = U8(); ti.S = U8(); break;
            case 0x28: break;
            case 0x29: case 0x2A: case 0x2B: ti.S = U8(); break;
            case 0xA5: case 0xAD: ti.Len = U16(); break;
            case 0xA7: case 0xAF: case 0xE7: case 0xEF: ti.Len = U16(); ti.Coll = Bytes(5); break;
            case 0x22: ti.Len = I32(); break;
            case 0x23: case 0x63: ti.Len = I32(); ti.Coll = Bytes(5); break;
            // SQL Server also accepts other parameter types, such as xml and sql_variant; in this
            // stub any type byte not listed above ends the call with error 8016.
            default: throw new SqlError(8016, $"The stand-in does not support parameter data type 0x{ti.T:X2}.");
        }
        return ti;
    }

    /// <summary>A parameter value as the engine keeps values: null, long, double, string or byte[].</summary>
    public object Value(TI ti)
    {
        int len;
        if (ti.T == 0x1F) return null;
        if (ti.Fixed >= 0) len = ti.Fixed;
        else if (ti.T is 0x22 or 0x23 or 0x63) { len = I32(); if (len == -1) return null; }
        else if (ti.Plp) return PlpValue(ti);
        else if (ti.Len >= 0 && ti.T is 0xA5 or 0xAD or 0xA7 or 0xAF or 0xE7 or 0xEF) { len = U16(); if (len == 0xFFFF) return null; }
        else { len = U8(); if (len == 0) return null; }
        var d = Bytes(len);
        switch (ti.T)
        {
            case 0x26: return len switch { 1 => (long)d[0], 2 => (long)BitConverter.ToInt16(d), 4 => (long)BitConverter.ToInt32(d), _ => BitConverter.ToInt64(d) };
            case 0x68: return d[0] != 0 ? 1L : 0L;
            case 0x6D: return len == 4 ? (double)BitConverter.ToSingle(d) : BitConverter.ToDouble(d);
            case 0x6E:
                {
                    long m = len == 4 ? BitConverter.ToInt32(d) : ((long)BitConverter.ToInt32(d, 0) << 32) | BitConverter.ToUInt32(d, 4);
                    return Cv.Num(m / 10000m);
                }
            case 0x6A: case 0x6C:
                {
                    var mag = new BigInteger(d.AsSpan(1), isUnsigned: true);
                    decimal v = (decimal)mag / (decimal)BigInteger.Pow(10, ti.S);
                    return Cv.Num(d[0] == 1 ? v : -v);
                }
            case 0x6F:
                return Cv.Fmt(len == 4
                    ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(d)).AddMinutes(BitConverter.ToUInt16(d, 2))
                    : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(d)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(d, 4) / 0.3)));
            case 0x28: return Cv.Fmt(new DateTime(1, 1, 1).AddDays(d[0] | d[1] << 8 | d[2] << 16));
            case 0x2A:
                {
                    long units = 0; for (int i = len - 4; i >= 0; i--) units = (units << 8) | d[i];
                    int days = d[len - 3] | d[len - 2] << 8 | d[len - 1] << 16;
                    return Cv.Fmt(new DateTime(1, 1, 1).AddDays(days).AddTicks(units * (long)Math.Pow(10, 7 - ti.S)));
                }
            case 0x24: return new Guid(d).ToString().ToUpperInvariant();
            case 0xE7: case 0xEF: case 0x63: return Encoding.Unicode.GetString(d);
            // Varchar bytes are always decoded as Latin-1, whatever collation came with them,
            // whereas SQL Server decodes them by the collation's code page.
            case 0xA7: case 0xAF: case 0x23: return Encoding.Latin1.GetString(d);
            default: return d;
        }
    }

    object PlpValue(TI ti)
    {
        long total = I64(); if (total == -1) return null;
        var ms = new MemoryStream();
        while (true) { int n = I32(); if (n == 0) break; ms.Write(Bytes(n)); }
        var d = ms.ToArray();
        return ti.T switch { 0xE7 or 0xEF => Encoding.Unicode.GetString(d), 0xA7 or 0xAF => Encoding.Latin1.GetString(d), _ => d };
    }
}

public class TdsWriter
{
    readonly MemoryStream ms = new();
    public List<string> Log = Program.Log ? new() : null;
    public byte[] ToArray() => ms.ToArray();
    public void B(int v) => ms.WriteByte((byte)v);
    public void U16(int v) { B(v); B(v >> 8); }
    public void I32(int v) { U16(v); U16(v >> 16); }
    public void I64(long v) { I32((int)v); I32((int)(v >> 32)); }
    public void Bytes(byte[] d) => ms.Write(d);
    public void BVarchar(string s) { if (s.Length > 255) s = s[..255]; B(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void UsVarchar(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    void L(string s) => Log?.Add(s);

    public void Done(int token, int status, int cmd, long count)
    {
        L($"{(token == 0xFD ? "DONE" : token == 0xFE ? "DONEPROC" : "DONEINPROC")}(st={status:X},cmd={cmd:X},n={count})");
        B(token); U16(status); U16(cmd); I64(count);
    }

    public void Error(SqlError e)
    {
        L($"ERROR({e.Number}: {e.Message})");
        var body = new TdsWriter(); body.I32(e.Number); body.B(1); body.B(e.Class); body.UsVarchar(e.Message);
        body.BVarchar("localhost"); body.BVarchar(""); body.I32(1);
        var d = body.ToArray(); B(0xAA); U16(d.Length); Bytes(d);
    }

    public void EnvChange(int type, byte[] newV, byte[] oldV, bool bytes)
    {
        L($"ENVCHANGE({type})");
        var body = new TdsWriter(); body.B(type);
        if (bytes) { body.B(newV.Length); body.Bytes(newV); body.B(oldV.Length); body.Bytes(oldV); }
        else { body.B(newV.Length / 2); body.Bytes(newV); body.B(oldV.Length / 2); body.Bytes(oldV); }
        var d = body.ToArray(); B(0xE3); U16(d.Length); Bytes(d);
    }
    public void EnvChange(int type, string newV, string oldV) => EnvChange(type, Encoding.Unicode.GetBytes(newV), Encoding.Unicode.GetBytes(oldV), false);

    public void LoginAck()
    {
        L("LOGINACK");
        // SQL Server reports its own product name and build in this token; this stub always sends
        // the same fixed name and version bytes.
        var body = new TdsWriter(); body.B(1); body.Bytes(new byte[] { 0x74, 0, 0, 4 }); body.BVarchar("Microsoft SQL Server");
        body.Bytes(new byte[] { 16, 0, 0x03, 0xE8 });
        var d = body.ToArray(); B(0xAD); U16(d.Length); Bytes(d);
    }

    public void TypeInfo(TI ti)
    {
        B(ti.T);
        switch (ti.T)
        {
            case 0x24: case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: B(ti.Len); break;
            case 0x6A: case 0x6C: B(ti.Len); B(ti.P); B(ti.S); break;
            case 0x29: case 0x2A: case 0x2B: B(ti.S); break;
            case 0xA5: case 0xAD: U16(ti.Len); break;
            case 0xA7: case 0xAF: case 0xE7: case 0xEF: U16(ti.Len); Bytes(ti.Coll ?? TI.Latin1CI); break;
        }
    }

    public void ColMetadata(List<TI> cols)
    {
        L($"COLMETADATA({string.Join(",", cols.Select(c => $"{c.Name}:{c.T:X2}/{c.Len}"))})");
        B(0x81); U16(cols.Count);
        // SQL Server sets the user type and flags of each column from its definition; here every
        // column gets user type 0 and the same flags word.
        foreach (var c in cols) { I32(0); U16(0x0009); TypeInfo(c); BVarchar(c.Name ?? ""); }
    }

    public void Row(List<TI> cols, object[] row)
    {
        B(0xD1);
        for (int i = 0; i < cols.Count; i++) Value(cols[i], row[i]);
    }

    public void ReturnValue(int ordinal, string name, TI ti, object v)
    {
        L($"RETURNVALUE({name}={v})");
        B(0xAC); U16(ordinal); BVarchar(name); B(1); I32(0); U16(0x0009); TypeInfo(ti); Value(ti, v);
    }

    public void ReturnStatus(int v) { L($"RETURNSTATUS({v})"); B(0x79); I32(v); }

    void Plp(byte[] d)
    {
        if (d == null) { I64(-1); return; }
        I64(d.Length); if (d.Length > 0) { I32(d.Length); Bytes(d); }
        I32(0);
    }

    /// <summary>Writes v in the form of ti, converting it; a value that does not convert goes as NULL.</summary>
    public void Value(TI ti, object v)
    {
        switch (ti.T)
        {
            case 0x26:
                {
                    var l = Cv.ToLong(v); if (l == null) { B(0); return; }
                    B(ti.Len); for (int i = 0; i < ti.Len; i++) B((int)(l.Value >> (8 * i)));
                    return;
                }
            case 0x68: { var b = Cv.ToBool(v); if (b == null) B(0); else { B(1); B(b.Value ? 1 : 0); } return; }
            case 0x6D:
                {
                    var d = Cv.ToDouble(v); if (d == null) { B(0); return; }
                    B(ti.Len); Bytes(ti.Len == 4 ? BitConverter.GetBytes((float)d.Value) : BitConverter.GetBytes(d.Value));
                    return;
                }
            case 0x6A: case 0x6C:
                {
                    var d = Cv.ToDec(v); if (d == null) { B(0); return; }
                    decimal r = Math.Round(d.Value, Math.Min((int)ti.S, 28), MidpointRounding.AwayFromZero);
                    var mag = (BigInteger)(Math.Abs(r) * (decimal)Math.Pow(10, ti.S));
                    var bytes = mag.ToByteArray(isUnsigned: true);
                    B(17); B(r < 0 ? 0 : 1); Bytes(bytes); for (int i = bytes.Length; i < 16; i++) B(0);
                    return;
                }
            case 0x6E:
                {
                    var d = Cv.ToDec(v); if (d == null) { B(0); return; }
                    long m = (long)Math.Round(d.Value * 10000m);
                    B(ti.Len); if (ti.Len == 8) { I32((int)(m >> 32)); I32((int)m); } else I32((int)m);
                    return;
                }
            case 0x6F:
                {
                    var d = Cv.ToDate(v); if (d == null) { B(0); return; }
                    var dt = d.Value;
                    if (ti.Len == 4) { B(4); U16((dt.Date - new DateTime(1900, 1, 1)).Days); U16((int)dt.TimeOfDay.TotalMinutes); return; }
                    int days = (dt.Date - new DateTime(1900, 1, 1)).Days;
                    long ticks = (long)Math.Round(dt.TimeOfDay.TotalMilliseconds * 0.3);
                    if (ticks >= 25920000) { days++; ticks = 0; }
                    B(8); I32(days); I32((int)ticks);
                    return;
                }
            case 0x28:
                {
                    var d = Cv.ToDate(v); if (d == null) { B(0); return; }
                    int days = (d.Value.Date - DateTime.MinValue).Days; B(3); B(days); B(days >> 8); B(days >> 16);
                    return;
                }
            case 0x2A:
                {
                    var d = Cv.ToDate(v); if (d == null) { B(0); return; }
                    int tl = ti.S <= 2 ? 3 : ti.S <= 4 ? 4 : 5;
                    long units = d.Value.TimeOfDay.Ticks / (long)Math.Pow(10, 7 - ti.S);
                    int days = (d.Value.Date - DateTime.MinValue).Days;
                    B(tl + 3); for (int i = 0; i < tl; i++) B((int)(units >> (8 * i)));
                    B(days); B(days >> 8); B(days >> 16);
                    return;
                }
            case 0x24:
                {
                    if (v == null || !Guid.TryParse(Cv.ToStr(v), out var g)) { B(0); return; }
                    B(16); Bytes(g.ToByteArray()); return;
                }
        }
        // strings and binaries
        byte[] data = null;
        if (v != null)
        {
            if (ti.T is 0xA5 or 0xAD) data = v as byte[] ?? Encoding.UTF8.GetBytes(Cv.ToStr(v));
            else
            {
                string s = Cv.ToStr(v);
                int max = ti.Plp ? int.MaxValue : ti.T is 0xE7 or 0xEF ? ti.Len / 2 : ti.Len;
                if (s.Length > max) s = s[..max];
                if (ti.T is 0xEF or 0xAF && s.Length < max) s = s.PadRight(max);
                data = ti.T is 0xE7 or 0xEF ? Encoding.Unicode.GetBytes(s) : Encoding.Latin1.GetBytes(s);
            }
        }
        if (ti.Plp) Plp(data);
        else if (data == null) U16(0xFFFF);
        else { U16(data.Length); Bytes(data); }
    }
}
