// Stand-in for SQL Server, for this project's runs and tests (README, "Stand-ins"): a plain TDS 7.4 listener on 127.0.0.1 that
// Mono's System.Data.SqlClient accepts. It evaluates no SQL: SELECT/WITH answers the rows of the data file named after the first
// FROM table, INSERT/UPDATE/DELETE a row count, a procedure call its data file's result sets, return status and output parameters;
// no data file is SQL error 208/2812. Data files: DIR/<database>/NAME.json, else DIR/NAME.json. Every request is logged on one line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JalvaRen.Middleware.Stubs
{
    /// <summary>
    /// Each accepted connection gets its own background thread. That thread reassembles TDS packets
    /// into messages and dispatches on the message type to pre-login, login, SQL batch, RPC or
    /// transaction-manager handling. It collects the answer in a TdsWriter and sends it back split
    /// into packets. Session keeps the per-connection database name and transaction descriptor.
    /// Columns infers column types from JSON values, so that WriteRows can describe and encode
    /// rows. TdsReader decodes RPC parameters for the log and for echoing output parameters.
    /// Nothing a client sends changes the data files.
    /// </summary>
    public class SqlServerStub : IDisposable
    {
        // Chinese_PRC_CI_AS: LCID 0x0804, ignore case/kana/width, sort id 0
        private static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };
        private static readonly Encoding Gbk = Encoding.GetEncoding(936);
        private const int PacketSize = 4096;

        private readonly TcpListener _listener;
        private readonly string _dataDir;
        private readonly string _logFile;
        private readonly List<string> _log = new List<string>();
        private readonly List<TcpClient> _clients = new List<TcpClient>();
        private volatile bool _stopped;

        public int Port { get; private set; }

        /// <summary>Logged lines so far (a copy)</summary>
        public List<string> Log
        {
            get { lock (_log) return new List<string>(_log); }
        }

        /// <summary>port 0 picks a free port</summary>
        public SqlServerStub(int port, string dataDir, string logFile = null)
        {
            _dataDir = dataDir;
            _logFile = logFile;
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public static int Run(string[] args)
        {
            int port = 1433;
            string data = ".", log = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--data") data = args[i + 1];
                else if (args[i] == "--log") log = args[i + 1];
            }
            using (SqlServerStub stub = new SqlServerStub(port, data, log))
            {
                stub.ToConsole = true;
                Console.WriteLine("SQL Server stand-in on 127.0.0.1:" + stub.Port + ", data " + Path.GetFullPath(data));
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }

        private bool ToConsole { get; set; }

        public void Dispose()
        {
            _stopped = true;
            _listener.Stop();
            lock (_clients)
            {
                _clients.ForEach(c => c.Close());
            }
        }

        private void Accept()
        {
            while (!_stopped)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch
                {
                    return;
                }
                lock (_clients)
                {
                    _clients.Add(client);
                }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void WriteLog(string line)
        {
            line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + line;
            lock (_log)
            {
                _log.Add(line);
                if (_logFile != null) File.AppendAllText(_logFile, line + Environment.NewLine);
                if (ToConsole) Console.WriteLine(line);
            }
        }

        // ---- connection ----

        private class Session
        {
            public NetworkStream Stream;
            public string Database = "";
            public long Tran;
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                Session s = new Session { Stream = client.GetStream() };
                try
                {
                    byte type;
                    byte[] msg;
                    while ((msg = ReadMessage(s.Stream, out type)) != null)
                    {
                        TdsWriter w = new TdsWriter();
                        switch (type)
                        {
                            case 0x12: PreLogin(w); break;
                            case 0x10: Login(s, msg, w); break;
                            case 0x01: Batch(s, Encoding.Unicode.GetString(msg, SkipHeaders(msg), msg.Length - SkipHeaders(msg)), w); break;
                            case 0x03: Rpc(s, msg, w); break;
                            case 0x0E: TranManager(s, msg, w); break;
                            // Bulk-load rows are discarded and the DONE reports zero rows, unlike
                            // SQL Server, which inserts them.
                            case 0x07: WriteLog("[" + s.Database + "] bulk load " + msg.Length + " bytes"); w.Done(0xFD, 0, 0, 0); break;
                            case 0x06: w.Done(0xFD, 0x20, 0, 0); break;
                            default: w.Done(0xFD, 0, 0, 0); break;
                        }
                        Send(s.Stream, w.ToArray());
                    }
                }
                catch (Exception ex)
                {
                    if (!_stopped && !(ex is IOException)) WriteLog("[" + s.Database + "] connection ended: " + ex.Message);
                }
                lock (_clients)
                {
                    _clients.Remove(client);
                }
            }
        }

        private static byte[] ReadMessage(Stream stream, out byte type)
        {
            MemoryStream ms = new MemoryStream();
            byte[] head = new byte[8];
            type = 0;
            while (true)
            {
                if (!ReadFull(stream, head, 8)) return null;
                type = head[0];
                byte[] body = new byte[((head[2] << 8) | head[3]) - 8];
                if (!ReadFull(stream, body, body.Length)) return null;
                ms.Write(body, 0, body.Length);
                if ((head[1] & 0x01) != 0) return ms.ToArray();
            }
        }

        private static bool ReadFull(Stream stream, byte[] buf, int count)
        {
            for (int n = 0, r; n < count; n += r)
            {
                if ((r = stream.Read(buf, n, count - n)) <= 0) return false;
            }
            return true;
        }

        private static void Send(Stream stream, byte[] data)
        {
            int id = 1;
            for (int off = 0; off < data.Length || off == 0; id++)
            {
                // Packets are capped at 4096 bytes and no packet-size change is sent at login,
                // whereas SQL Server answers the size requested in the login with an environment
                // change.
                int n = Math.Min(PacketSize - 8, data.Length - off);
                bool last = off + n >= data.Length;
                byte[] p = new byte[n + 8];
                p[0] = 0x04;
                p[1] = (byte)(last ? 1 : 0);
                p[2] = (byte)((n + 8) >> 8);
                p[3] = (byte)(n + 8);
                p[6] = (byte)id;
                Buffer.BlockCopy(data, off, p, 8, n);
                stream.Write(p, 0, p.Length);
                off += n;
                if (last) break;
            }
        }

        private static int SkipHeaders(byte[] msg)
        {
            return msg.Length >= 4 ? BitConverter.ToInt32(msg, 0) : 0;
        }

        // ---- pre-login, login, transactions ----

        private static void PreLogin(TdsWriter w)
        {
            // options: version (6 bytes), encryption (1: not supported), instance (1), thread id (0), MARS (1)
            w.Bytes(0x00, 0, 26, 0, 6, 0x01, 0, 32, 0, 1, 0x02, 0, 33, 0, 1, 0x03, 0, 34, 0, 0, 0x04, 0, 34, 0, 1, 0xFF);
            w.Bytes(15, 0, 0x07, 0xD0, 0, 0, 0x02, 0x00, 0x00);
        }

        /// <summary>
        /// Any user name and password are accepted without a check, and the database is not checked
        /// to exist, unlike SQL Server, which rejects a failed login with error 18456. An empty
        /// database name falls to master rather than to the login's default database.
        /// </summary>
        private void Login(Session s, byte[] msg, TdsWriter w)
        {
            int ib = BitConverter.ToUInt16(msg, 68), cch = BitConverter.ToUInt16(msg, 70);
            s.Database = Encoding.Unicode.GetString(msg, ib, cch * 2);
            if (s.Database == "") s.Database = "master";
            WriteLog("[" + s.Database + "] login " + Encoding.Unicode.GetString(msg, BitConverter.ToUInt16(msg, 40), BitConverter.ToUInt16(msg, 42) * 2));
            int envStart = w.Begin(0xE3);
            w.Byte(1).BVarChar(s.Database).BVarChar("master");
            w.End(envStart);
            envStart = w.Begin(0xE3);
            w.Byte(7).Byte(5).Bytes(Collation).Byte(0);
            w.End(envStart);
            int ack = w.Begin(0xAD);
            w.Byte(1).Bytes(0x74, 0x00, 0x00, 0x04).BVarChar("Microsoft SQL Server").Bytes(15, 0, 0x07, 0xD0);
            w.End(ack);
            w.Done(0xFD, 0, 0, 0);
        }

        private void TranManager(Session s, byte[] msg, TdsWriter w)
        {
            int p = SkipHeaders(msg);
            int kind = BitConverter.ToUInt16(msg, p);
            // Only begin (5), commit (7) and rollback (8) get an environment change. Since no data
            // is kept, commit and rollback change nothing.
            int env = kind == 5 ? 8 : kind == 7 ? 9 : kind == 8 ? 10 : 0;
            WriteLog("[" + s.Database + "] transaction " + (kind == 5 ? "begin" : kind == 7 ? "commit" : kind == 8 ? "rollback" : "request " + kind));
            if (env != 0)
            {
                int start = w.Begin(0xE3);
                w.Byte((byte)env);
                if (env == 8)
                {
                    s.Tran = DateTime.Now.Ticks;
                    w.Byte(8).Bytes(BitConverter.GetBytes(s.Tran)).Byte(0);
                }
                else
                {
                    w.Byte(0).Byte(8).Bytes(BitConverter.GetBytes(s.Tran));
                }
                w.End(start);
            }
            w.Done(0xFD, 0, 0, 0);
        }

        // ---- SQL texts and procedure calls ----

        private void Batch(Session s, string text, TdsWriter w)
        {
            WriteLog("[" + s.Database + "] " + OneLine(text));
            Statement(s, text, w, 0xFD);
        }

        /// <summary>Answers one SQL text; done is 0xFD for a batch, 0xFF inside sp_executesql</summary>
        private void Statement(Session s, string text, TdsWriter w, byte done)
        {
            int more = done == 0xFF ? 0x01 : 0;   // inside a procedure call the DONEPROC ends the answer
            string t = Regex.Replace(text, @"^(\s|--[^\n]*\n|/\*.*?\*/)+", "", RegexOptions.Singleline);
            // Only the first statement's verb is looked at. So in a batch such as INSERT ...;
            // SELECT SCOPE_IDENTITY() the SELECT gets no answer, unlike SQL Server, which answers
            // every statement.
            string verb = Regex.Match(t, @"^\w+").Value.ToUpperInvariant();
            if (text.IndexOf("sp_tablecollations", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                BulkMetadata(s, text, w);
                return;
            }
            if (verb == "SELECT" || verb == "WITH")
            {
                // The select list, WHERE, JOIN and ORDER BY are not evaluated: every row of the
                // first FROM table's file comes back, whereas SQL Server filters and projects
                // them.
                Match m = Regex.Match(t, @"\bFROM\s+((?:\[[^\]]+\]|[\w#@]+)(?:\s*\.\s*(?:\[[^\]]+\]|[\w#@]+)?)*)", RegexOptions.IgnoreCase);
                // A SELECT without FROM, such as SELECT 1 or SELECT SCOPE_IDENTITY(), gets no
                // result set at all, where SQL Server returns one row.
                if (!m.Success)
                {
                    w.Done(done, more, 0xC1, 0);
                    return;
                }
                string table = LastName(m.Groups[1].Value);
                JToken data = ReadData(s, table);
                if (data == null)
                {
                    Error(w, 208, "Invalid object name '" + table + "'.", "", done);
                    return;
                }
                List<JArray> sets = ResultSets(data);
                for (int i = 0; i < sets.Count; i++)
                {
                    WriteRows(w, sets[i], true);
                    w.Done(done, i + 1 < sets.Count ? 0x11 : 0x10 | more, 0xC1, sets[i].Count);
                }
                if (sets.Count == 0) w.Done(done, more, 0xC1, 0);
            }
            else if (verb == "INSERT" || verb == "UPDATE" || verb == "DELETE")
            {
                Match m = Regex.Match(t, @"^\w+\s+(?:TOP\s*\([^)]*\)\s*)?(?:INTO\s+|FROM\s+)?((?:\[[^\]]+\]|[\w#@]+)(?:\s*\.\s*(?:\[[^\]]+\]|[\w#@]+)?)*)", RegexOptions.IgnoreCase);
                JObject data = ReadData(s, LastName(m.Groups[1].Value)) as JObject;
                // The table is not changed, and the reported count is the file's rowsAffected,
                // else 1. A missing file also gives 1 rather than error 208, so DELETE FROM
                // dbo.Orders with no Orders.json reports 1 row.
                long count = data != null && data["rowsAffected"] != null ? (long)data["rowsAffected"] : 1;
                w.Done(done, 0x10 | more, verb == "INSERT" ? 0xC3 : verb == "UPDATE" ? 0xC5 : 0xC4, count);
            }
            else
            {
                // Other statements, such as SET, IF, CREATE or an EXEC inside a batch, are not run
                // and get an empty DONE with no error, unlike SQL Server.
                w.Done(done, more, 0, 0);
            }
        }

        private void Rpc(Session s, byte[] msg, TdsWriter w)
        {
            TdsReader r = new TdsReader(msg, SkipHeaders(msg));
            int len = r.UShort();
            string proc = len == 0xFFFF ? "#" + r.UShort() : r.Chars(len);
            r.UShort();
            List<Param> ps = new List<Param>();
            while (r.Pos < msg.Length && msg[r.Pos] != 0x80 && msg[r.Pos] != 0xFF)
            {
                ps.Add(r.Param());
            }
            bool exec = proc == "#10" || proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase);
            List<Param> args = exec ? ps.Skip(2).ToList() : ps;
            string head = exec ? OneLine(ps.Count > 0 ? Convert.ToString(ps[0].Value) : "") : "exec " + proc;
            WriteLog("[" + s.Database + "] " + head + string.Concat(args.Select(p => " | " + p.Name + " " + p.TypeName + (p.Output ? " out" : " in") + " = " + Show(p.Value))));
            JObject file = null;
            if (exec)
            {
                TdsWriter inner = new TdsWriter();
                // The statement text is answered as written; the parameter values after the first
                // two are only logged and never bound into it, unlike SQL Server.
                Statement(s, ps.Count > 0 ? Convert.ToString(ps[0].Value) : "", inner, 0xFF);
                w.Bytes(inner.ToArray());
            }
            else
            {
                JToken data = ReadData(s, LastName(proc));
                if (data == null)
                {
                    Error(w, 2812, "Could not find stored procedure '" + proc + "'.", proc, 0xFE);
                    return;
                }
                file = data as JObject;
                foreach (JArray set in ResultSets(data))
                {
                    WriteRows(w, set, true);
                    w.Done(0xFF, 0x11, 0xC1, set.Count);
                }
                if (file != null && file["rowsAffected"] != null) w.Done(0xFF, 0x11, 0xC5, (long)file["rowsAffected"]);
            }
            w.Byte(0x79).Int(file != null && file["return"] != null ? (int)file["return"] : 0);
            for (int i = 0; i < ps.Count; i++)
            {
                Param p = ps[i];
                if (!p.Output) continue;
                // Output parameters that the file's output object does not name are sent back with
                // the bytes the client sent, where SQL Server sends what the procedure set.
                JToken v = file != null && file["output"] is JObject ? ((JObject)file["output"])[p.Name] : null;
                w.Byte(0xAC).Short(i).BVarChar(p.Name).Byte(1).Int(0).Short(0x01 | 0x08).Bytes(p.TypeInfo);
                if (v == null) w.Bytes(p.Raw);
                else w.Value(p.Type, p.TypeInfo, v);
            }
            w.Done(0xFE, 0, 0, 0);
        }

        /// <summary>SqlBulkCopy's "select @@trancount; SET FMTONLY ON select * from T SET FMTONLY OFF exec ..sp_tablecollations_100 N'.[T]'"</summary>
        private void BulkMetadata(Session s, string text, TdsWriter w)
        {
            string table = LastName(Regex.Match(text, @"\bfrom\s+(.+?)\s+SET\s+FMTONLY\s+OFF", RegexOptions.IgnoreCase).Groups[1].Value);
            JToken data = ReadData(s, table);
            if (data == null)
            {
                Error(w, 208, "Invalid object name '" + table + "'.", "", 0xFD);
                return;
            }
            List<JArray> sets = ResultSets(data);
            JArray rows = sets.Count > 0 ? sets[0] : new JArray();
            // @@trancount is always answered as 0, even after a begin on this connection, unlike
            // SQL Server.
            WriteRows(w, new JArray(new JObject(new JProperty("trancount", 0))), true);
            w.Done(0xFD, 0x11, 0xC1, 1);
            List<Column> cols = Columns(rows);
            WriteRows(w, rows, false);
            w.Done(0xFD, 0x11, 0xC1, 0);
            JArray colls = new JArray();
            for (int i = 0; i < cols.Count; i++)
            {
                colls.Add(new JObject(new JProperty("colid", i + 1), new JProperty("name", cols[i].Name),
                    new JProperty("tds_collation", null), new JProperty("collation", cols[i].Type == 0xE7 ? "Chinese_PRC_CI_AS" : null)));
            }
            WriteRows(w, colls, true);
            w.Done(0xFD, 0x10, 0xC1, colls.Count);
        }

        private static void Error(TdsWriter w, int number, string message, string proc, byte done)
        {
            int start = w.Begin(0xAA);
            w.Int(number).Byte(1).Byte(16).Short(message.Length).Bytes(Encoding.Unicode.GetBytes(message)).BVarChar("127.0.0.1").BVarChar(proc).Int(1);
            w.End(start);
            w.Done(done, done == 0xFF ? 0x03 : 0x02, 0, 0);
        }

        // ---- data files ----

        private JToken ReadData(Session s, string name)
        {
            if (name == "") return null;
            string path = Path.Combine(Path.Combine(_dataDir, s.Database), name + ".json");
            if (!File.Exists(path)) path = Path.Combine(_dataDir, name + ".json");
            if (!File.Exists(path)) return null;
            using (JsonTextReader reader = new JsonTextReader(new StreamReader(path, Encoding.UTF8)) { DateParseHandling = DateParseHandling.None, FloatParseHandling = FloatParseHandling.Decimal })
            {
                return JToken.ReadFrom(reader);
            }
        }

        private static List<JArray> ResultSets(JToken data)
        {
            if (data is JArray) return new List<JArray> { (JArray)data };
            JArray sets = data["resultsets"] as JArray;
            return sets == null ? new List<JArray>() : sets.OfType<JArray>().ToList();
        }

        private static string LastName(string name)
        {
            string last = name.Split('.').Last().Trim();
            return last.Trim('[', ']', ' ', ';', '\'');
        }

        private static string OneLine(string text)
        {
            return Regex.Replace(text, @"\s+", " ").Trim();
        }

        private static string Show(object v)
        {
            if (v == null) return "NULL";
            if (v is byte[]) return "0x" + BitConverter.ToString((byte[])v).Replace("-", "");
            if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fff");
            if (v is string) return "'" + v + "'";
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        private class Column
        {
            public string Name;
            public byte Type;   // 0xE7 nvarchar, 0x6F datetime, 0x26 int/bigint, 0x6A decimal, 0x68 bit
            public int Size;    // 4/8 for int, scale for decimal
        }

        private static readonly Regex DatePattern = new Regex(@"^\d{4}-\d{2}-\d{2}( \d{2}:\d{2}(:\d{2}(\.\d{1,3})?)?)?$");

        /// <summary>Column order is key order; the type comes from the values</summary>
        private static List<Column> Columns(JArray rows)
        {
            List<Column> cols = new List<Column>();
            foreach (JObject row in rows.OfType<JObject>())
            {
                foreach (JProperty p in row.Properties())
                {
                    if (!cols.Any(c => c.Name == p.Name)) cols.Add(new Column { Name = p.Name });
                }
            }
            foreach (Column c in cols)
            {
                List<JToken> vals = rows.OfType<JObject>().Select(r => r[c.Name]).Where(v => v != null && v.Type != JTokenType.Null).ToList();
                if (vals.Count == 0) c.Type = 0xE7;
                else if (vals.All(v => v.Type == JTokenType.Boolean)) c.Type = 0x68;
                else if (vals.All(v => v.Type == JTokenType.Integer))
                {
                    c.Type = 0x26;
                    c.Size = vals.All(v => (decimal)v >= int.MinValue && (decimal)v <= int.MaxValue) ? 4 : 8;
                }
                else if (vals.All(v => v.Type == JTokenType.Integer || v.Type == JTokenType.Float))
                {
                    c.Type = 0x6A;
                    c.Size = vals.Max(v => (decimal.GetBits((decimal)v)[3] >> 16) & 0xFF);
                }
                else if (vals.All(v => v.Type == JTokenType.String && DatePattern.IsMatch((string)v))) c.Type = 0x6F;
                else c.Type = 0xE7;
            }
            return cols;
        }

        private static void WriteRows(TdsWriter w, JArray rows, bool withRows)
        {
            List<Column> cols = Columns(rows);
            w.Byte(0x81).Short(cols.Count);
            foreach (Column c in cols)
            {
                w.Int(0).Short(0x09);   // nullable, updatable
                w.Byte(c.Type);
                // Column metadata comes from the JSON values, not from a table definition, unlike
                // SQL Server, which describes the declared columns. Text is always declared
                // nvarchar(4000) with the fixed collation, and decimals get precision 38. For
                // example, a column holding 1 and 2.50 becomes decimal(38,2).
                if (c.Type == 0xE7) w.Short(8000).Bytes(Collation);
                else if (c.Type == 0x6A) w.Byte(17).Byte(38).Byte((byte)c.Size);
                else w.Byte((byte)(c.Type == 0x26 ? c.Size : c.Type == 0x68 ? 1 : 8));
                w.BVarChar(c.Name);
            }
            if (!withRows) return;
            foreach (JObject row in rows.OfType<JObject>())
            {
                w.Byte(0xD1);
                foreach (Column c in cols)
                {
                    JToken v = row[c.Name];
                    if (v == null || v.Type == JTokenType.Null)
                    {
                        if (c.Type == 0xE7) w.Short(0xFFFF);
                        else w.Byte(0);
                    }
                    else if (c.Type == 0xE7) w.Value(0xE7, null, v);
                    else if (c.Type == 0x6A) w.Value(0x6A, new byte[] { 17, 38, (byte)c.Size }, v);
                    else w.Value(c.Type, new[] { (byte)(c.Type == 0x26 ? c.Size : c.Type == 0x68 ? 1 : 8) }, v);
                }
            }
        }

        // ---- TDS reading and writing ----

        private class Param
        {
            public string Name;
            public bool Output;
            public byte Type;
            public byte[] TypeInfo;  // type byte and its length/precision/collation bytes
            public byte[] Raw;       // the value as sent
            public object Value;
            public string TypeName;
        }

        private class TdsReader
        {
            private readonly byte[] _b;
            public int Pos;

            public TdsReader(byte[] b, int pos)
            {
                _b = b;
                Pos = pos;
            }

            public byte Byte() { return _b[Pos++]; }
            public int UShort() { Pos += 2; return BitConverter.ToUInt16(_b, Pos - 2); }
            public int Int() { Pos += 4; return BitConverter.ToInt32(_b, Pos - 4); }
            public byte[] Take(int n) { byte[] r = new byte[n]; Buffer.BlockCopy(_b, Pos, r, 0, n); Pos += n; return r; }
            public string Chars(int n) { return Encoding.Unicode.GetString(Take(n * 2)); }

            public Param Param()
            {
                Param p = new Param { Name = Chars(Byte()) };
                p.Output = (Byte() & 0x01) != 0;
                int typeStart = Pos;
                p.Type = Byte();
                int max = 0, scale = 0;
                bool plp = false, collated = false, big = false;
                switch (p.Type)
                {
                    case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                        max = Byte(); break;
                    case 0x6A: case 0x6C:
                        max = Byte(); Byte(); scale = Byte(); break;
                    case 0x28:
                        break;
                    case 0x29: case 0x2A: case 0x2B:
                        scale = Byte(); break;
                    case 0xA5: case 0xAD:
                        max = UShort(); plp = max == 0xFFFF; big = true; break;
                    case 0xA7: case 0xAF: case 0xE7: case 0xEF:
                        max = UShort(); plp = max == 0xFFFF; big = true; collated = true; break;
                    case 0x23: case 0x63: case 0x22:
                        max = Int(); collated = p.Type != 0x22; break;
                    case 0xF1:
                        if (Byte() != 0) { Chars(Byte()); Chars(Byte()); Chars(UShort()); }
                        plp = true; break;
                    default:
                        if ((p.Type & 0x30) != 0x30) throw new NotSupportedException("parameter type 0x" + p.Type.ToString("X2"));
                        break;   // fixed-length types
                }
                if (collated) Pos += 5;
                p.TypeInfo = new byte[Pos - typeStart];
                Buffer.BlockCopy(_b, typeStart, p.TypeInfo, 0, p.TypeInfo.Length);
                int valueStart = Pos;
                byte[] v;
                if (plp)
                {
                    ulong total = BitConverter.ToUInt64(_b, Pos);
                    Pos += 8;
                    MemoryStream ms = new MemoryStream();
                    if (total != ulong.MaxValue)
                    {
                        for (int n; (n = Int()) != 0;) ms.Write(Take(n), 0, n);
                    }
                    v = total == ulong.MaxValue ? null : ms.ToArray();
                }
                else if (big)
                {
                    int n = UShort();
                    v = n == 0xFFFF ? null : Take(n);
                }
                else if (p.Type == 0x23 || p.Type == 0x63 || p.Type == 0x22)
                {
                    int n = Int();
                    v = n == -1 ? null : Take(n);
                }
                else if ((p.Type & 0x30) == 0x30 && p.TypeInfo.Length == 1)
                {
                    v = Take(new Dictionary<byte, int> { { 0x30, 1 }, { 0x32, 1 }, { 0x34, 2 }, { 0x38, 4 }, { 0x3A, 4 }, { 0x3B, 4 }, { 0x3C, 8 }, { 0x3D, 8 }, { 0x3E, 8 }, { 0x7A, 4 }, { 0x7F, 8 } }[p.Type]);
                }
                else
                {
                    int n = Byte();
                    v = n == 0 ? null : Take(n);
                }
                p.Raw = new byte[Pos - valueStart];
                Buffer.BlockCopy(_b, valueStart, p.Raw, 0, p.Raw.Length);
                p.Value = v == null ? null : Decode(p.Type, v, scale);
                p.TypeName = TypeName(p.Type, v == null ? max : v.Length, max);
                return p;
            }

            private static string TypeName(byte type, int len, int max)
            {
                switch (type)
                {
                    case 0x26: case 0x30: case 0x34: case 0x38: case 0x7F: return len == 1 ? "tinyint" : len == 2 ? "smallint" : len == 8 || max == 8 ? "bigint" : "int";
                    case 0x68: case 0x32: return "bit";
                    case 0x6D: case 0x3B: case 0x3E: return "float";
                    case 0x6E: case 0x3C: case 0x7A: return "money";
                    case 0x6F: case 0x3D: case 0x3A: return "datetime";
                    case 0x6A: case 0x6C: return "decimal";
                    case 0x24: return "uniqueidentifier";
                    case 0x28: return "date";
                    case 0x29: return "time";
                    case 0x2A: return "datetime2";
                    case 0x2B: return "datetimeoffset";
                    case 0xA5: return "varbinary";
                    case 0xAD: return "binary";
                    case 0xA7: return "varchar";
                    case 0xAF: return "char";
                    case 0xE7: return "nvarchar";
                    case 0xEF: return "nchar";
                    case 0x23: return "text";
                    case 0x63: return "ntext";
                    case 0x22: return "image";
                    case 0xF1: return "xml";
                    default: return "0x" + type.ToString("X2");
                }
            }

            private static object Decode(byte type, byte[] v, int scale)
            {
                switch (type)
                {
                    case 0x26: case 0x30: case 0x34: case 0x38: case 0x7F:
                        return v.Length == 1 ? v[0] : v.Length == 2 ? BitConverter.ToInt16(v, 0) : v.Length == 4 ? BitConverter.ToInt32(v, 0) : (object)BitConverter.ToInt64(v, 0);
                    case 0x68: case 0x32:
                        return v[0] != 0;
                    case 0x6D: case 0x3B: case 0x3E:
                        return v.Length == 4 ? BitConverter.ToSingle(v, 0) : (object)BitConverter.ToDouble(v, 0);
                    case 0x6E: case 0x3C: case 0x7A:
                        return v.Length == 4 ? BitConverter.ToInt32(v, 0) / 10000m : (((long)BitConverter.ToInt32(v, 0) << 32) | BitConverter.ToUInt32(v, 4)) / 10000m;
                    case 0x6F: case 0x3D: case 0x3A:
                        return v.Length == 4
                            ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(v, 0)).AddMinutes(BitConverter.ToUInt16(v, 2))
                            : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(v, 0)).AddMilliseconds(BitConverter.ToUInt32(v, 4) * 10 / 3.0);
                    case 0x6A: case 0x6C:
                        return new decimal(BitConverter.ToInt32(v, 1), v.Length > 5 ? BitConverter.ToInt32(v, 5) : 0, v.Length > 9 ? BitConverter.ToInt32(v, 9) : 0, v[0] == 0, (byte)scale);
                    case 0x24:
                        return new Guid(v);
                    case 0x28:
                        return new DateTime(1, 1, 1).AddDays(v[0] | (v[1] << 8) | (v[2] << 16));
                    case 0xA7: case 0xAF: case 0x23:
                        return Gbk.GetString(v);
                    case 0xE7: case 0xEF: case 0x63: case 0xF1:
                        return Encoding.Unicode.GetString(v);
                    default:
                        return v;
                }
            }
        }

        private class TdsWriter
        {
            private readonly MemoryStream _ms = new MemoryStream();

            public TdsWriter Byte(byte b) { _ms.WriteByte(b); return this; }
            public TdsWriter Bytes(params byte[] b) { _ms.Write(b, 0, b.Length); return this; }
            public TdsWriter Short(int v) { return Bytes((byte)v, (byte)(v >> 8)); }
            public TdsWriter Int(int v) { return Bytes(BitConverter.GetBytes(v)); }
            public TdsWriter BVarChar(string s) { s = s ?? ""; return Byte((byte)s.Length).Bytes(Encoding.Unicode.GetBytes(s)); }
            public byte[] ToArray() { return _ms.ToArray(); }

            /// <summary>Writes a token byte and room for its 2-byte length; End fills the length in</summary>
            public int Begin(byte token)
            {
                Byte(token).Short(0);
                return (int)_ms.Position;
            }

            public void End(int start)
            {
                long end = _ms.Position;
                _ms.Position = start - 2;
                Short((int)(end - start));
                _ms.Position = end;
            }

            public void Done(byte token, int status, int cmd, long count)
            {
                Byte(token).Short(status).Short(cmd).Bytes(BitConverter.GetBytes(count));
            }

            /// <summary>A value of a non-null JSON token in the given type (typeInfo as declared, after the type byte or with it)</summary>
            public void Value(byte type, byte[] typeInfo, JToken v)
            {
                int info = typeInfo != null && typeInfo.Length > 0 && typeInfo[0] == type ? 1 : 0;
                int max = typeInfo != null && typeInfo.Length > info ? typeInfo[info] : 0;
                if (v.Type == JTokenType.Null)
                {
                    if (type == 0xA5 || type == 0xAD || type == 0xA7 || type == 0xAF || type == 0xE7 || type == 0xEF)
                    {
                        if (typeInfo != null && typeInfo.Length > info + 1 && typeInfo[info] == 0xFF && typeInfo[info + 1] == 0xFF) Bytes(BitConverter.GetBytes(ulong.MaxValue));
                        else Short(0xFFFF);
                    }
                    else Byte(0);
                    return;
                }
                switch (type)
                {
                    case 0x26:
                        Byte((byte)max).Bytes(BitConverter.GetBytes((long)v).Take(max).ToArray());
                        return;
                    case 0x68:
                        Byte(1).Byte((byte)(v.Type == JTokenType.Boolean ? ((bool)v ? 1 : 0) : ((long)v != 0 ? 1 : 0)));
                        return;
                    case 0x6D:
                        if (max == 4) Byte(4).Bytes(BitConverter.GetBytes((float)v));
                        else Byte(8).Bytes(BitConverter.GetBytes((double)v));
                        return;
                    case 0x6E:
                        long money = (long)((decimal)v * 10000);
                        if (max == 4) Byte(4).Int((int)money);
                        else Byte(8).Int((int)(money >> 32)).Int((int)money);
                        return;
                    case 0x6F:
                        DateTime dt = DateTime.Parse((string)v, CultureInfo.InvariantCulture);
                        if (max == 4) Byte(4).Short((dt - new DateTime(1900, 1, 1)).Days).Short((int)dt.TimeOfDay.TotalMinutes);
                        else Byte(8).Int((dt.Date - new DateTime(1900, 1, 1)).Days).Int((int)Math.Round(dt.TimeOfDay.TotalMilliseconds * 0.3));
                        return;
                    case 0x6A: case 0x6C:
                        int scale = typeInfo[info + 2];
                        decimal d = (decimal)v;
                        decimal mag = decimal.Truncate(Math.Abs(d) * (decimal)Math.Pow(10, scale));
                        int[] bits = decimal.GetBits(mag);
                        Byte(17).Byte((byte)(d < 0 ? 0 : 1)).Int(bits[0]).Int(bits[1]).Int(bits[2]).Int(0);
                        return;
                    case 0xE7: case 0xEF: case 0xA7: case 0xAF:
                        byte[] s = (type == 0xA7 || type == 0xAF ? Gbk : Encoding.Unicode).GetBytes((string)v);
                        if (typeInfo != null && typeInfo.Length > info + 1 && typeInfo[info] == 0xFF && typeInfo[info + 1] == 0xFF)
                        {
                            Bytes(BitConverter.GetBytes((ulong)s.Length));
                            if (s.Length > 0) Int(s.Length).Bytes(s);
                            Int(0);
                        }
                        else Short(s.Length).Bytes(s);
                        return;
                    default:
                        throw new NotSupportedException("output of type 0x" + type.ToString("X2") + " from a data file");
                }
            }
        }
    }
}
