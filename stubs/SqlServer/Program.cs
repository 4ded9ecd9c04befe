// Stand-in for SQL Server: serves the POS program's queries over SQLite.
// Speaks TDS 7.4 on 127.0.0.1 to System.Data.SqlClient and runs the T-SQL it receives on an SQLite file.
// Usage: SqlServer <port> <dbfile> <schema.sql>   (the schema runs only when dbfile does not exist yet)
// TDS_LOG=1 logs requests, translated SQL and reply tokens to stderr.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlStandIn;

public static class Program
{
    public static readonly bool Log = Environment.GetEnvironmentVariable("TDS_LOG") is string l && l != "" && l != "0";
    static string DbFile;

    public static int Main(string[] args)
    {
        if (args.Length < 3) { Console.Error.WriteLine("usage: SqlServer <port> <dbfile> <schema.sql>"); return 2; }
        SQLitePCL.Batteries_V2.Init();
        int port = int.Parse(args[0]); DbFile = Path.GetFullPath(args[1]);
        if (!File.Exists(DbFile))
        {
            try
            {
                using var s = new Session(DbFile);
                var batches = Regex.Split(File.ReadAllText(args[2]), @"^[ \t]*GO[ \t]*(?:\d+)?[ \t]*;?[ \t]*\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
                for (int i = 0; i < batches.Length; i++)
                {
                    if (batches[i].Trim() == "") continue;
                    try { s.RunBatch(batches[i], new Frame()); }
                    catch (SqlError e) { throw new Exception($"{args[2]}, batch {i + 1}: error {e.Number}: {e.Message}\n{batches[i].Trim()[..Math.Min(400, batches[i].Trim().Length)]}"); }
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
                foreach (var f in new[] { "", "-wal", "-shm" }) File.Delete(DbFile + f);
                return 1;
            }
        }
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.Error.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}, database {DbFile}");
        while (true)
        {
            var c = listener.AcceptTcpClient();
            new Thread(() => Serve(c)) { IsBackground = true }.Start();
        }
    }

    static byte[] ReadExact(Stream s, int n)
    {
        var b = new byte[n]; int got = 0;
        while (got < n) { int k = s.Read(b, got, n - got); if (k <= 0) return null; got += k; }
        return b;
    }

    static (byte type, byte status, byte[] data) ReadMessage(Stream s)
    {
        var ms = new MemoryStream(); byte type = 0, status = 0, first = 0; bool start = true;
        while (true)
        {
            var h = ReadExact(s, 8); if (h == null) return (0, 0, null);
            type = h[0]; status = h[1]; if (start) { first = status; start = false; }
            var d = ReadExact(s, ((h[2] << 8) | h[3]) - 8); if (d == null) return (0, 0, null);
            ms.Write(d);
            if ((status & 1) != 0) return (type, first, ms.ToArray());
        }
    }

    static void Send(Stream s, byte[] d, int pkt)
    {
        int max = pkt - 8, off = 0; byte id = 1;
        do
        {
            int n = Math.Min(max, d.Length - off); bool last = off + n >= d.Length;
            s.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0x33, id++, 0 });
            s.Write(d, off, n); off += n;
        } while (off < d.Length);
        s.Flush();
    }

    static int Headers(byte[] d) { int n = d.Length >= 4 ? BitConverter.ToInt32(d, 0) : 0; return n >= 4 && n <= d.Length ? n : 0; }

    static void Serve(TcpClient c)
    {
        Session sess = null; int pkt = 4096;
        try
        {
            using var ns = c.GetStream(); c.NoDelay = true;
            while (true)
            {
                var (type, status, data) = ReadMessage(ns);
                if (data == null) return;
                var w = new TdsWriter();
                if (sess != null) { sess.W = w; if ((status & 0x08) != 0) sess.Tran("rollback"); }
                try
                {
                    switch (type)
                    {
                        case 0x12: Prelogin(w); break;
                        // Login accepts any user name and password without checking them and
                        // always reports the database POS, unlike SQL Server, which authenticates
                        // the login and switches to the login's database.
                        case 0x10:
                            pkt = BitConverter.ToInt32(data, 8); if (pkt < 512 || pkt > 32767) pkt = 4096;
                            sess = new Session(DbFile) { W = w };
                            w.EnvChange(1, "POS", "master");
                            w.EnvChange(7, TI.Latin1CI, Array.Empty<byte>(), true);
                            w.EnvChange(2, "us_english", "");
                            w.LoginAck();
                            w.EnvChange(4, pkt.ToString(), "4096");
                            w.Done(0xFD, 0, 0, 0);
                            break;
                        case 0x01:
                            {
                                int p = Headers(data); string text = Encoding.Unicode.GetString(data, p, data.Length - p);
                                if (Log) Console.Error.WriteLine($"BATCH: {text}");
                                Guard(w, 0xFD, () => { sess.RunBatch(text, new Frame()); w.Done(0xFD, 0, 0, 0); });
                                break;
                            }
                        case 0x03: Rpc(sess, new TdsReader(data, Headers(data))); break;
                        case 0x0E:
                            {
                                // Transaction manager request: begin (5), commit (7), rollback (8).
                                int req = new TdsReader(data, Headers(data)).U16();
                                Guard(w, 0xFD, () =>
                                {
                                    if (req == 5) { sess.Tran("begin"); w.EnvChange(8, BitConverter.GetBytes(1L), Array.Empty<byte>(), true); }
                                    else if (req == 7 || req == 8) { sess.Tran(req == 7 ? "commit" : "rollback"); w.EnvChange(req == 7 ? 9 : 10, Array.Empty<byte>(), BitConverter.GetBytes(1L), true); }
                                    else throw new SqlError(40000, $"Transaction manager request {req} is not supported by this stand-in.");
                                    w.Done(0xFD, 0, 0, 0);
                                });
                                break;
                            }
                        // An attention message gets a DONE with the attention bit and nothing is
                        // cancelled, unlike SQL Server, which stops the running request; here each
                        // request has already run to completion before the next message is read.
                        case 0x06: w.Done(0xFD, 0x20, 0, 0); break;
                        default: throw new SqlError(40000, $"TDS message type {type} is not supported by this stand-in.");
                    }
                }
                catch (SqlError e) { w.Error(e); w.Done(0xFD, 2, 0, 0); }
                if (Log && w.Log != null) Console.Error.WriteLine("  -> " + string.Join(" ", w.Log));
                Send(ns, w.ToArray(), type == 0x12 ? 4096 : pkt);
            }
        }
        catch (Exception e) when (e is IOException or SocketException or ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine("connection error: " + e); }
        finally { sess?.Dispose(); c.Close(); }
    }

    /// <summary>Runs a request; an error becomes an ERROR token and a DONE with the error bit.</summary>
    static void Guard(TdsWriter w, int doneToken, Action a)
    {
        try { a(); }
        catch (SqlError e) { w.Error(e); w.Done(doneToken, 2, 0, 0); }
        catch (Exception e) when (e is not IOException)
        {
            Console.Error.WriteLine("stand-in error: " + e);
            w.Error(new SqlError(50000, "SQL Server stand-in error: " + e.Message)); w.Done(doneToken, 2, 0, 0);
        }
    }

    static void Prelogin(TdsWriter w)
    {
        // The prelogin reply is fixed and ignores the options the client sent, whereas SQL Server
        // negotiates them with the client.
        var opts = new (byte tok, byte[] data)[] { (0, new byte[] { 16, 0, 0x03, 0xE8, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (4, new byte[] { 0 }) };
        int off = opts.Length * 5 + 1;
        foreach (var (tok, data) in opts) { w.B(tok); w.B(off >> 8); w.B(off); w.B(data.Length >> 8); w.B(data.Length); off += data.Length; }
        w.B(0xFF);
        foreach (var (_, data) in opts) w.Bytes(data);
    }

    static string At(string n) => n.StartsWith('@') ? n : "@" + n;

    static void Rpc(Session s, TdsReader r)
    {
        var w = s.W;
        Guard(w, 0xFE, () =>
        {
            int nl = r.U16(); string name = null; int procId = 0;
            if (nl == 0xFFFF) procId = r.U16(); else name = r.Uni(nl);
            r.U16();
            var ps = new List<(string name, byte status, TI ti, object val)>();
            while (r.More && r.Peek is not (0xFF or 0xFE or 0x80))
            {
                string pn = r.BVarchar(); byte st = r.U8(); var ti = r.TypeInfo();
                ps.Add((pn, st, ti, r.Value(ti)));
            }
            if (Log) Console.Error.WriteLine($"RPC {name ?? "#" + procId}: " + string.Join(", ", ps.Select(p => $"{p.name}[{p.ti.T:X2}{((p.status & 1) != 0 ? " OUT" : "")}]={p.val}")));
            var outs = new List<(int ord, string name, string type, object v)>();
            // Of the system procedures called by id, only sp_executesql (id 10) runs; SQL Server
            // also accepts others such as sp_prepare, which here end in error 2812.
            if (procId == 10 || (name != null && name.EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase)))
            {
                var f = new Frame { InProc = true };
                for (int i = 2; i < ps.Count; i++) f.Vars[At(ps[i].name)] = new Var { Type = ps[i].ti.SqlType, Val = ps[i].val };
                s.RunBatch(Cv.ToStr(ps[0].val), f);
                for (int i = 2; i < ps.Count; i++) if ((ps[i].status & 1) != 0) outs.Add((i, At(ps[i].name), f.Vars[At(ps[i].name)].Type, f.Vars[At(ps[i].name)].Val));
            }
            else if (name != null)
            {
                var args = ps.Select(p => new ProcArg { Name = p.name == "" ? null : At(p.name), Value = p.val, Output = (p.status & 1) != 0 }).ToList();
                s.CallProc(name, args);
                for (int i = 0; i < args.Count; i++) if (args[i].Output) outs.Add((i, args[i].Name ?? args[i].Param, args[i].Type, args[i].Out));
            }
            else throw new SqlError(2812, $"System procedure id {procId} is not supported by this stand-in.");
            // The return status is always 0, unlike SQL Server, which sends the value the
            // procedure returned.
            w.ReturnStatus(0);
            foreach (var o in outs) w.ReturnValue(o.ord, o.name, Session.Describe("", o.type, new() { new[] { o.v } }, 0), o.v);
            w.Done(0xFE, 0, 0, 0);
        });
    }
}
