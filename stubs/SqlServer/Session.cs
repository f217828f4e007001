// Stand-in for SQL Server (not the product's code): one client connection. Answers PRELOGIN and
// LOGIN7, then runs SQL batches, RPC calls (sp_executesql and friends) and transaction manager
// requests against the session's SQLite database, answering with TDS tokens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    internal sealed class Variable
    {
        public object Value;   // as kept in SQLite
        public SqlType Type;
    }

    internal sealed partial class Session
    {
        /// <summary>
        /// The version is fixed, and this stub reports it in both PRELOGIN and LOGINACK whatever
        /// the client is, where a real SQL Server reports the build it actually runs.
        /// </summary>
        public const string ProductVersion = "16.0.1000.6";
        private static int _nextSpid = 51;
        private static long _nextTransaction = 1;

        private readonly Databases _databases;
        private readonly IDictionary<string, string> _users;
        private readonly TdsTransport _transport;
        private readonly TextWriter _log;

        public string User = "", HostName = "", AppName = "";
        public readonly int Spid = System.Threading.Interlocked.Increment(ref _nextSpid);
        private string _loginDatabase = "master";
        public string Database = "master";
        public SqliteConnection Connection;
        private bool _noCount;
        private bool _implicitTransactions;
        private long _transaction;
        private readonly List<string> _savepoints = new List<string>();
        private long _rowCount;
        private int _lastError;
        private Dictionary<string, Variable> _variables = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<int, string[]> _prepared = new Dictionary<int, string[]>();
        private int _nextHandle = 1;

        public Session(Stream stream, Databases databases, IDictionary<string, string> users, TextWriter log)
        {
            _transport = new TdsTransport(stream);
            _databases = databases;
            _users = users;
            _log = log;
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    var message = _transport.ReadMessage();
                    if (message == null) break;
                    var w = new TdsWriter();
                    try
                    {
                        Handle(message, w);
                    }
                    catch (LoginFailed)
                    {
                        _transport.SendMessage(message.Channel, 0x04, w.ToArray());
                        break;
                    }
                    catch (Exception ex) when (!(ex is IOException || ex is SocketException) && message.Type != 0x10 && message.Type != 0x12)
                    {
                        // Whatever was written for this request is dropped; the client gets the error.
                        w = new TdsWriter();
                        WriteError(w, ex);
                        w.Done(0xFD, TdsWriter.DoneError, 0, 0);
                    }
                    if (w.Length > 0) _transport.SendMessage(message.Channel, 0x04, w.ToArray());
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (Exception ex)
            {
                _log.WriteLine("session " + Spid + " ended: " + ex);
            }
            finally
            {
                _databases.ReleaseAppLocks(this);
                Connection?.Dispose();
            }
        }

        private sealed class LoginFailed : Exception { }

        private void Handle(TdsMessage m, TdsWriter w)
        {
            if (m.ResetConnection && m.Type != 0x12 && m.Type != 0x10) ResetConnection(w, m.KeepTransaction);
            switch (m.Type)
            {
                case 0x12: PreLogin(m.Data, w); break;
                case 0x10: Login(m.Data, w); break;
                case 0x01:
                    {
                        var r = new TdsReader(m.Data);
                        r.AllHeaders();
                        string sql = Encoding.Unicode.GetString(m.Data, r.Pos, m.Data.Length - r.Pos);
                        _variables = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);
                        Trace("batch", sql);
                        ExecuteBatch(sql, w, false);
                        w.Done(0xFD, 0, 0xC1, 0);
                        break;
                    }
                case 0x03: Rpc(m.Data, w); break;
                case 0x0E: TransactionRequest(m.Data, w); break;
                case 0x07:
                    try { BulkLoad(m.Data, w); }
                    catch (Exception ex)
                    {
                        WriteError(w, ex);
                        w.Done(0xFD, TdsWriter.DoneError, 0, 0);
                    }
                    break;
                case 0x06: w.Done(0xFD, TdsWriter.DoneAttn, 0, 0); break;
                default:
                    w.Message(true, 40000, 1, 16, "The stand-in does not handle TDS message type " + m.Type + ".");
                    w.Done(0xFD, TdsWriter.DoneError, 0, 0);
                    break;
            }
        }

        private void Trace(string what, string text)
        {
            if (Program.Verbose) _log.WriteLine("[" + Spid + " " + Database + "] " + what + ": " + text);
        }

        // ---------------------------------------------------------------- PRELOGIN and LOGIN7

        private void PreLogin(byte[] data, TdsWriter w)
        {
            byte mars = 0;
            int i = 0;
            while (i < data.Length && data[i] != 0xFF)
            {
                byte token = data[i];
                int offset = (data[i + 1] << 8) | data[i + 2];
                int length = (data[i + 3] << 8) | data[i + 4];
                if (token == 4 && length > 0) mars = data[offset];
                i += 5;
            }
            // VERSION, ENCRYPTION (NOT_SUP), INSTOPT, THREADID, MARS.
            var options = new List<(byte token, byte[] value)>
            {
                (0, new byte[] { 16, 0, 0x03, 0xE8, 0, 0 }),
                (1, new byte[] { 2 }),
                (2, new byte[] { 0 }),
                (3, new byte[0]),
                (4, new byte[] { mars })
            };
            // ENCRYPTION is always answered with 2 (not supported) whatever the client sent, so
            // the session never switches to TLS; a real SQL Server can negotiate encryption during
            // PRELOGIN.
            int pos = options.Count * 5 + 1;
            foreach (var o in options)
            {
                w.Byte(o.token); w.Byte((byte)(pos >> 8)); w.Byte((byte)pos); w.Byte(0); w.Byte((byte)o.value.Length);
                pos += o.value.Length;
            }
            w.Byte(0xFF);
            foreach (var o in options) w.Bytes(o.value);
        }

        private void Login(byte[] data, TdsWriter w)
        {
            var r = new TdsReader(data);
            r.Int();
            uint tdsVersion = r.UInt();
            int packetSize = r.Int();
            r.Pos = 24;
            byte optionFlags3 = data[27];
            r.Pos = 36;
            string Field()
            {
                int off = r.UShort(), len = r.UShort();
                return Encoding.Unicode.GetString(data, off, len * 2);
            }
            HostName = Field();
            User = Field();
            int pwOff = r.UShort(), pwLen = r.UShort();
            var pw = new byte[pwLen * 2];
            for (int k = 0; k < pw.Length; k++)
            {
                byte b = (byte)(data[pwOff + k] ^ 0xA5);
                pw[k] = (byte)((b << 4) | (b >> 4));
            }
            string password = Encoding.Unicode.GetString(pw);
            AppName = Field();
            Field(); // server name
            int extOff = r.UShort(), extLen = r.UShort();
            Field(); // client interface name
            Field(); // language
            string database = Field();
            r.Pos += 6; // client id
            int sspiOff = r.UShort(), sspiLen = r.UShort();

            // Any SSPI data, and also an empty user name, ends the login here, where a real SQL
            // Server can accept Windows (integrated) authentication.
            if (sspiLen > 0 || User.Length == 0)
            {
                w.Message(true, 18452, 1, 14, "Login failed. The login is from an untrusted domain and cannot be used with Integrated authentication. (The SQL Server stand-in takes SQL logins only: give User ID and Password.)");
                w.Done(0xFD, TdsWriter.DoneError, 0, 0);
                throw new LoginFailed();
            }
            // When _users is null every user name and password is accepted, unlike SQL Server,
            // which always checks the login's credentials.
            if (_users != null && (!_users.TryGetValue(User, out string expected) || expected != password))
            {
                w.Message(true, 18456, 1, 14, "Login failed for user '" + User + "'.");
                w.Done(0xFD, TdsWriter.DoneError, 0, 0);
                throw new LoginFailed();
            }
            if (string.IsNullOrEmpty(database)) database = "master";
            try
            {
                string found = _databases.Find(database) ?? throw new SqlError(4060, "Cannot open database \"" + database + "\" requested by the login. The login failed.", 11);
                Connection = _databases.Open(found, this);
                Database = _loginDatabase = found;
                RegisterFunctions();
            }
            catch (SqlError e)
            {
                w.Message(true, e.Number, 1, e.Severity, e.Message);
                w.Message(true, 18456, 1, 14, "Login failed for user '" + User + "'.");
                w.Done(0xFD, TdsWriter.DoneError, 0, 0);
                throw new LoginFailed();
            }
            if (packetSize < 512 || packetSize > 32767) packetSize = 4096;

            w.EnvChange(1, Database, "master");
            w.Message(false, 5701, 2, 0, "Changed database context to '" + Database + "'.");
            w.EnvChangeBytes(7, TdsWriter.Collation, new byte[0]);
            w.EnvChange(2, "us_english", "");
            w.Message(false, 5703, 1, 0, "Changed language setting to us_english.");
            w.Token(0xAD, t =>
            {
                t.Byte(1);
                t.Byte(0x74); t.Byte(0x00); t.Byte(0x00); t.Byte(0x04);
                t.BVarchar("Microsoft SQL Server");
                t.Byte(16); t.Byte(0); t.Byte(0x03); t.Byte(0xE8);
            });
            w.EnvChange(4, packetSize.ToString(CultureInfo.InvariantCulture), "4096");
            if ((optionFlags3 & 0x10) != 0)
            {
                // Feature extensions asked for: acknowledge none.
                w.Byte(0xAE); w.Byte(0xFF);
            }
            w.Done(0xFD, 0, 0, 0);
            _transport.PacketSize = packetSize;
            _log.WriteLine("session " + Spid + ": login " + User + " to " + Database + " (" + AppName + ")");
        }

        /// <summary>
        /// A reset here restores only the NOCOUNT and implicit-transaction settings, prepared
        /// handles, application locks, the open transaction and the login database, where a real
        /// SQL Server's connection reset also restores further session state, such as dropping the
        /// session's temporary tables.
        /// </summary>
        private void ResetConnection(TdsWriter w, bool keepTransaction)
        {
            if (_transaction != 0 && !keepTransaction) RollbackTransaction(null, null);
            _noCount = false;
            _implicitTransactions = false;
            _prepared.Clear();
            _databases.ReleaseAppLocks(this);
            if (!Database.Equals(_loginDatabase, StringComparison.OrdinalIgnoreCase))
            {
                Connection?.Dispose();
                Connection = _databases.Open(_loginDatabase, this);
                Database = _loginDatabase;
                RegisterFunctions();
            }
            w.EnvChangeBytes(18, new byte[0], new byte[0]);
        }

        // ---------------------------------------------------------------- transactions

        private void BeginTransaction(TdsWriter w)
        {
            if (_transaction != 0)
            {
                return;
            }
            Databases.Exec(Connection, "BEGIN IMMEDIATE");
            _transaction = System.Threading.Interlocked.Increment(ref _nextTransaction);
            _savepoints.Clear();
            w?.EnvChangeBytes(8, BitConverter.GetBytes(_transaction), new byte[0]);
        }

        private void CommitTransaction(TdsWriter w)
        {
            if (_transaction == 0) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            Databases.Exec(Connection, "COMMIT");
            w?.EnvChangeBytes(9, new byte[0], BitConverter.GetBytes(_transaction));
            _transaction = 0;
            _savepoints.Clear();
        }

        private void RollbackTransaction(string savepoint, TdsWriter w)
        {
            if (_transaction == 0) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            // A savepoint name that is not in _savepoints, or a null or empty name, falls through
            // and rolls back the whole transaction, unlike SQL Server, which raises an error for
            // an unknown savepoint or transaction name.
            if (!string.IsNullOrEmpty(savepoint) && _savepoints.Contains(savepoint, StringComparer.OrdinalIgnoreCase))
            {
                Databases.Exec(Connection, "ROLLBACK TO " + Translator.Quote(savepoint));
                return;
            }
            try { Databases.Exec(Connection, "ROLLBACK"); } catch (SqliteException) { }
            w?.EnvChangeBytes(10, new byte[0], BitConverter.GetBytes(_transaction));
            _transaction = 0;
            _savepoints.Clear();
        }

        private void SaveTransaction(string name)
        {
            if (_transaction == 0) throw new SqlError(628, "Cannot issue SAVE TRANSACTION when there is no active transaction.");
            Databases.Exec(Connection, "SAVEPOINT " + Translator.Quote(name));
            _savepoints.Add(name);
        }

        private void TransactionRequest(byte[] data, TdsWriter w)
        {
            var r = new TdsReader(data);
            r.AllHeaders();
            ushort type = r.UShort();
            Trace("transaction request", type switch { 1 => "propagate", 5 => "begin", 7 => "commit", 8 => "rollback", 9 => "save", _ => type.ToString() });
            try
            {
                switch (type)
                {
                    case 5: BeginTransaction(w); break;
                    case 7:
                        {
                            r.BVarchar();
                            bool begin = !r.End && r.Byte() != 0;
                            CommitTransaction(w);
                            if (begin) BeginTransaction(w);
                            break;
                        }
                    case 8:
                        {
                            string name = r.BVarchar();
                            bool begin = !r.End && r.Byte() != 0;
                            RollbackTransaction(name, w);
                            if (begin) BeginTransaction(w);
                            break;
                        }
                    case 9: SaveTransaction(r.BVarchar()); break;
                    // Propagate with no transaction: the connection leaves a distributed transaction it is no longer in.
                    case 1 when r.UShort() == 0: break;
                    default: throw new SqlError(8524, "Distributed transactions are not supported by the SQL Server stand-in.");
                }
                w.Done(0xFD, 0, 0, 0);
            }
            catch (Exception ex)
            {
                WriteError(w, ex);
                w.Done(0xFD, TdsWriter.DoneError, 0, 0);
            }
        }

        // ---------------------------------------------------------------- RPC

        private void Rpc(byte[] data, TdsWriter w)
        {
            var r = new TdsReader(data);
            r.AllHeaders();
            while (!r.End)
            {
                int nameLength = r.UShort();
                string proc;
                if (nameLength == 0xFFFF)
                {
                    int id = r.UShort();
                    proc = id switch
                    {
                        10 => "sp_executesql", 11 => "sp_prepare", 12 => "sp_execute", 13 => "sp_prepexec", 15 => "sp_unprepare",
                        _ => "sp_" + id
                    };
                }
                else proc = r.Unicode(nameLength);
                r.UShort(); // option flags
                var parameters = new List<(string name, byte status, object value, string type)>();
                while (!r.End && r.Data[r.Pos] != 0xFF && r.Data[r.Pos] != 0x80)
                {
                    string name = r.BVarchar();
                    byte status = r.Byte();
                    object value = ParamReader.ReadValue(r, out string type);
                    parameters.Add((name, status, value, type));
                }
                bool last = r.End;
                if (!r.End) r.Byte();
                _variables = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);
                RunProcedure(proc, parameters, w);
                w.Done(0xFE, last ? (ushort)0 : TdsWriter.DoneMore, 0xE0, 0);
            }
        }

        private void RunProcedure(string proc, List<(string name, byte status, object value, string type)> p, TdsWriter w)
        {
            string name = proc.ToLowerInvariant();
            int dot = name.LastIndexOf('.');
            if (dot >= 0) name = name.Substring(dot + 1).Trim('[', ']');
            void Bind(IEnumerable<(string name, byte status, object value, string type)> ps)
            {
                foreach (var q in ps)
                {
                    if (string.IsNullOrEmpty(q.name)) continue;
                    var t = SqlType.Parse(q.type);
                    _variables[q.name] = new Variable { Value = Values.ToStorage(q.value), Type = t };
                }
            }
            try
            {
                switch (name)
                {
                    case "sp_executesql":
                        Bind(p.Skip(2));
                        Trace("rpc", Convert.ToString(p[0].value) + ParamsText(p.Skip(2)));
                        ExecuteBatch(Convert.ToString(p[0].value), w, true);
                        w.Byte(0x79); w.Int(0);
                        ReturnOutputs(w, p, 0, _variables);
                        break;
                    case "sp_prepexec":
                        {
                            int handle = _nextHandle++;
                            _prepared[handle] = new[] { Convert.ToString(p[2].value) };
                            Bind(p.Skip(3));
                            Trace("rpc", Convert.ToString(p[2].value) + ParamsText(p.Skip(3)));
                            ExecuteBatch(Convert.ToString(p[2].value), w, true);
                            w.Byte(0x79); w.Int(0);
                            ReturnValue(w, 0, p[0].name, SqlType.Int, handle);
                            ReturnOutputs(w, p, 3, _variables);
                            break;
                        }
                    case "sp_prepare":
                        {
                            int handle = _nextHandle++;
                            _prepared[handle] = new[] { Convert.ToString(p[2].value) };
                            w.Byte(0x79); w.Int(0);
                            ReturnValue(w, 0, p[0].name, SqlType.Int, handle);
                            break;
                        }
                    case "sp_execute":
                        {
                            int handle = Convert.ToInt32(p[0].value);
                            if (!_prepared.TryGetValue(handle, out var sql)) throw new SqlError(8179, "Could not find prepared statement with handle " + handle + ".");
                            Bind(p.Skip(1));
                            ExecuteBatch(sql[0], w, true);
                            w.Byte(0x79); w.Int(0);
                            ReturnOutputs(w, p, 1, _variables);
                            break;
                        }
                    case "sp_unprepare":
                        _prepared.Remove(Convert.ToInt32(p[0].value));
                        w.Byte(0x79); w.Int(0);
                        break;
                    default:
                        {
                            // A stored procedure called by name (CommandType.StoredProcedure).
                            Trace("rpc", proc + ParamsText(p));
                            var args = p.Select(q => new ProcArg { Name = string.IsNullOrEmpty(q.name) ? null : q.name, Value = Values.ToStorage(q.value), Output = (q.status & 1) != 0 }).ToList();
                            int rc = CallProcedure(proc, args, w, out var scope);
                            w.Byte(0x79); w.Int(rc);
                            ReturnOutputs(w, p, 0, scope, args);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                WriteError(w, ex);
                w.Byte(0x79); w.Int(-6);
            }
        }

        /// <summary>RETURNVALUE tokens for the RPC parameters marked as output.</summary>
        private void ReturnOutputs(TdsWriter w, List<(string name, byte status, object value, string type)> p, int first,
                                   Dictionary<string, Variable> scope, List<ProcArg> args = null)
        {
            for (int i = first; i < p.Count; i++)
            {
                if ((p[i].status & 1) == 0) continue;
                string key = args?[i].BoundTo ?? p[i].name;
                scope.TryGetValue(key ?? "", out var v);
                var type = SqlType.Parse(p[i].type) ?? v?.Type ?? SqlType.NVarChar;
                if (type.IsStringType && type.Length >= 0) type = new SqlType { Name = "nvarchar", Length = 4000 };
                if (SqlType.IsBinary(type.Name)) type = new SqlType { Name = "varbinary", Length = -1 };
                object value;
                try { value = type.Convert(v?.Value); }
                catch { type = new SqlType { Name = "nvarchar", Length = -1 }; value = Values.ToText(v?.Value); }
                ReturnValue(w, i, p[i].name, type, value);
            }
        }

        private static string ParamsText(IEnumerable<(string name, byte status, object value, string type)> ps)
            => string.Concat(ps.Select(q => " " + q.name + "=" + (q.value == null ? "NULL" : Clip(Values.ToText(Values.ToStorage(q.value))))));

        private static string Clip(string s) => s != null && s.Length > 100 ? s.Substring(0, 100) + "..." : s;

        private static void ReturnValue(TdsWriter w, int ordinal, string name, SqlType type, object value)
        {
            w.Byte(0xAC);
            w.UShort(ordinal);
            w.BVarchar(name);
            w.Byte(1);
            w.Int(0);
            w.UShort(0);
            type.WriteTypeInfo(w);
            type.WriteValue(w, value);
        }

        public void WriteError(TdsWriter w, Exception ex)
        {
            int number;
            byte severity = 16;
            string message = ex.Message;
            switch (ex)
            {
                case SqlError se: number = se.Number; severity = se.Severity; break;
                case SqliteException sq:
                    message = sq.Message.Replace("SQLite Error " + sq.SqliteErrorCode + ": ", "");
                    if (message.Contains("no such table:"))
                    {
                        number = 208;
                        message = "Invalid object name '" + message.Substring(message.IndexOf("no such table:") + 14).Trim().TrimEnd('.', '\'') + "'";
                    }
                    else if (message.Contains("no such column")) number = 207;
                    else if (message.Contains("UNIQUE constraint failed")) number = 2627;
                    else if (message.Contains("FOREIGN KEY constraint failed")) number = 547;
                    else if (message.Contains("NOT NULL constraint failed")) number = 515;
                    else if (message.Contains("syntax error")) number = 102;
                    else if (message.Contains("already exists")) number = 2714;
                    else if (sq.SqliteErrorCode == 5 || sq.SqliteErrorCode == 6) number = 1205;
                    else number = 50000;
                    message = message.Replace("'", "'").TrimEnd('.') + ".";
                    break;
                case InvalidOperationException io when io.Message.Contains("Must add values"):
                    number = 137;
                    message = "Must declare the scalar variable. (" + io.Message + ")";
                    break;
                // Exceptions that match no case above reach the client as error 50000, unlike a
                // real SQL Server, whose errors carry their own numbers.
                default: number = 50000; break;
            }
            _lastError = number;
            _log.WriteLine("[" + Spid + " " + Database + "] error " + number + ": " + message);
            w.Message(true, number, 1, severity, message);
        }
    }
}
