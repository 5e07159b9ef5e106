// Stand-in for SQL Server, which can't be had here: a small TDS server on 127.0.0.1:1433 that runs
// what Mono's SqlClient (and LINQ to SQL over it) sends on SQLite. Each database script given on
// the command line becomes a catalog of that name (Initial Catalog), made anew in a SQLite file at
// every start. Only the T-SQL that the project's statements need is translated; stored procedures
// are the script's CREATE PROCEDURE batches, run with the RPC's parameters. Logins are accepted
// without checking any credentials.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    class Program
    {
        /// <summary>SqlServer.exe DATAFOLDER SCRIPT.sql...</summary>
        static void Main(string[] args)
        {
            var catalogs = new Dictionary<string, Catalog>(StringComparer.OrdinalIgnoreCase);
            foreach (string script in args.Skip(1))
            {
                var catalog = new Catalog(Path.GetFileNameWithoutExtension(script), args[0]);
                catalog.Load(File.ReadAllText(script));
                catalogs.Add(catalog.Name, catalog);
            }
            var listener = new TcpListener(IPAddress.Loopback, 1433);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:1433");
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => new Session(client, catalogs).Run()) { IsBackground = true }.Start();
            }
        }
    }

    /// <summary>One database: a SQLite file and the stored procedures of its script.</summary>
    class Catalog
    {
        public readonly string Name, File;
        public readonly Dictionary<string, string> Procedures = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public Catalog(string name, string folder)
        {
            Name = name;
            File = Path.GetFullPath(Path.Combine(folder, name + ".db"));
            System.IO.File.Delete(File);
        }

        public SqliteConnection Open()
        {
            var connection = new SqliteConnection("Data Source=" + File + ";Default Timeout=10");
            connection.Open();
            return connection;
        }

        static readonly Regex Go = new Regex(@"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
        static readonly Regex Procedure = new Regex(@"^\s*CREATE\s+PROC(EDURE)?\s+(\[?dbo\]?\.)?\[?(\w+)\]?(.*?)\bAS\b(.*)$", RegexOptions.Singleline | RegexOptions.IgnoreCase);

        /// <summary>Runs a script whose batches are separated by GO lines.</summary>
        public void Load(string script)
        {
            using (SqliteConnection connection = Open())
                foreach (string batch in Go.Split(script).Where(b => b.Trim().Length > 0))
                {
                    Match procedure = Procedure.Match(batch);
                    if (procedure.Success)
                        Procedures[procedure.Groups[3].Value] = procedure.Groups[5].Value;
                    else
                        foreach (string statement in Sql.Split(batch))
                            using (var command = new SqliteCommand(Sql.Translate(statement), connection))
                                command.ExecuteNonQuery();
                }
        }
    }

    /// <summary>What SQLite needs changed in the T-SQL that arrives.</summary>
    static class Sql
    {
        static readonly Regex StatementStart = new Regex(@"^(SELECT|INSERT|UPDATE|DELETE|SET|DECLARE|CREATE|DROP|EXEC)\b", RegexOptions.IgnoreCase);

        /// <summary>Splits a batch into statements: at a top-level ';', or where a line starting
        /// a new statement begins outside parentheses and quotes.</summary>
        public static List<string> Split(string batch)
        {
            var statements = new List<string>();
            int depth = 0, start = 0;
            bool quoted = false;
            for (int i = 0; i < batch.Length; i++)
            {
                char c = batch[i];
                if (c == '\'') quoted = !quoted;
                if (quoted) continue;
                if (c == '(') depth++;
                else if (c == ')') depth--;
                else if (depth == 0 && (c == ';' || (c == '\n' && StatementStart.IsMatch(batch.Substring(i + 1)) && batch.Substring(start, i - start).Trim().Length > 0)))
                {
                    statements.Add(batch.Substring(start, i - start));
                    start = i + 1;
                }
            }
            statements.Add(batch.Substring(start));
            return statements.Where(s => s.Trim().Length > 0).Select(s => s.Trim()).ToList();
        }

        static readonly (Regex, string)[] Rules =
        {
            (new Regex(@"\bint\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)(\s+NOT\s+NULL)?\s+PRIMARY\s+KEY", RegexOptions.IgnoreCase), "INTEGER PRIMARY KEY AUTOINCREMENT"),
            (new Regex(@"\bCONVERT\s*\(\s*(\w+)\s*,\s*([^()]*(\([^()]*\))?[^()]*)\)", RegexOptions.IgnoreCase), "CAST($2 AS $1)"),
            (new Regex(@"\bSCOPE_IDENTITY\s*\(\s*\)|@@IDENTITY\b", RegexOptions.IgnoreCase), "last_insert_rowid()"),
            (new Regex(@"\bLEN\s*\(", RegexOptions.IgnoreCase), "LENGTH("),
            (new Regex(@"\bN'"), "'"),
            (new Regex(@"(\[dbo\]|\bdbo)\.", RegexOptions.IgnoreCase), ""),
        };

        static readonly Regex Top = new Regex(@"^(SELECT\s+(DISTINCT\s+)?)TOP\s*\(?\s*(\d+)\s*\)?", RegexOptions.IgnoreCase);

        public static string Translate(string statement)
        {
            foreach (var (pattern, replacement) in Rules)
                statement = pattern.Replace(statement, replacement);
            Match top = Top.Match(statement);
            if (top.Success)
                statement = top.Groups[1].Value + statement.Substring(top.Length) + " LIMIT " + top.Groups[3].Value;
            return statement;
        }
    }

    /// <summary>One client connection: TDS messages in, TDS messages out.</summary>
    class Session
    {
        const int PacketSize = 4096;
        readonly TcpClient client;
        readonly NetworkStream stream;
        readonly Dictionary<string, Catalog> catalogs;
        Catalog catalog;
        SqliteConnection connection;
        SqliteTransaction transaction;
        long transactionId;

        public Session(TcpClient client, Dictionary<string, Catalog> catalogs)
        {
            this.client = client;
            stream = client.GetStream();
            this.catalogs = catalogs;
        }

        public void Run()
        {
            try
            {
                byte type;
                byte[] message;
                while ((message = Receive(out type)) != null)
                {
                    var reply = new Tokens();
                    switch (type)
                    {
                        case 0x12: PreLogin(reply); break;
                        case 0x10: if (!Login(message, reply)) { Send(reply); return; } break;
                        case 0x01: Batch(message, reply); break;
                        case 0x03: Rpc(message, reply); break;
                        case 0x0E: TransactionManager(message, reply); break;
                        case 0x06: reply.Done(0xFD, 0x20, 0, 0); break;
                        default: reply.Error("Unsupported TDS message type " + type); reply.Done(0xFD, 0x02, 0, 0); break;
                    }
                    Send(reply);
                }
            }
            catch (IOException) { }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
            finally
            {
                connection?.Dispose();
                client.Close();
            }
        }

        byte[] Receive(out byte type)
        {
            var message = new MemoryStream();
            type = 0;
            byte status;
            do
            {
                byte[] header = ReadExactly(8);
                if (header == null) return null;
                type = header[0];
                status = header[1];
                int length = header[2] << 8 | header[3];
                byte[] body = ReadExactly(length - 8);
                if (body == null) return null;
                message.Write(body, 0, body.Length);
            } while ((status & 0x01) == 0);
            return message.ToArray();
        }

        byte[] ReadExactly(int count)
        {
            var buffer = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0) return null;
                read += n;
            }
            return buffer;
        }

        void Send(Tokens reply)
        {
            byte[] data = reply.ToArray();
            const byte type = 0x04;
            int offset = 0;
            byte packet = 1;
            do
            {
                int size = Math.Min(PacketSize - 8, data.Length - offset);
                bool last = offset + size == data.Length;
                var header = new byte[] { type, (byte)(last ? 1 : 0), (byte)((size + 8) >> 8), (byte)(size + 8), 0, 0, packet++, 0 };
                stream.Write(header, 0, 8);
                stream.Write(data, offset, size);
                offset += size;
            } while (offset < data.Length);
        }

        void PreLogin(Tokens reply)
        {
            // Options: VERSION, ENCRYPTION (not supported), INSTOPT, THREADID (empty), MARS; then the data.
            reply.Bytes(0x00, 0x00, 26, 0x00, 6, 0x01, 0x00, 32, 0x00, 1, 0x02, 0x00, 33, 0x00, 1,
                0x03, 0x00, 34, 0x00, 0, 0x04, 0x00, 34, 0x00, 1, 0xFF,
                10, 50, 0x06, 0x40, 0, 0, 0x02, 0x00, 0x00);
        }

        bool Login(byte[] login, Tokens reply)
        {
            int offset = BitConverter.ToUInt16(login, 68), length = BitConverter.ToUInt16(login, 70);
            string database = Encoding.Unicode.GetString(login, offset, length * 2);
            // An empty catalog name in the login takes a catalog from this dictionary, unlike SQL
            // Server, which falls back to the login's default database.
            if (database.Length == 0) database = catalogs.Keys.First();
            if (!catalogs.TryGetValue(database, out catalog))
            {
                reply.Error("Cannot open database \"" + database + "\" requested by the login. The login failed.", 4060);
                reply.Done(0xFD, 0x02, 0, 0);
                return false;
            }
            connection = catalog.Open();
            reply.EnvChange(1, catalog.Name, "master");
            reply.Bytes(0xE3, 0x08, 0x00, 0x07, 0x05, 0x09, 0x04, 0xD0, 0x00, 0x34, 0x00);
            reply.EnvChange(2, "us_english", "");
            var ack = new Tokens();
            ack.Bytes(0x01, 0x74, 0x00, 0x00, 0x04);
            ack.BVarChar("Microsoft SQL Server");
            ack.Bytes(10, 50, 0x06, 0x40);
            reply.Bytes(0xAD);
            reply.UInt16(ack.Length);
            reply.Bytes(ack.ToArray());
            reply.EnvChange(4, PacketSize.ToString(), PacketSize.ToString());
            reply.Done(0xFD, 0, 0, 0);
            return true;
        }

        static int SkipAllHeaders(byte[] message) => BitConverter.ToInt32(message, 0);

        void Batch(byte[] message, Tokens reply)
        {
            int start = SkipAllHeaders(message);
            string text = Encoding.Unicode.GetString(message, start, message.Length - start);
            Execute(text, new Dictionary<string, object>(), reply, 0xFD);
        }

        void Rpc(byte[] message, Tokens reply)
        {
            var reader = new BinaryReader(new MemoryStream(message));
            reader.BaseStream.Position = SkipAllHeaders(message);
            int nameLength = reader.ReadUInt16();
            string procedure = nameLength == 0xFFFF ? "#" + reader.ReadUInt16() : Encoding.Unicode.GetString(reader.ReadBytes(nameLength * 2));
            reader.ReadUInt16();
            var parameters = new List<KeyValuePair<string, object>>();
            while (reader.BaseStream.Position < message.Length)
            {
                string name = Encoding.Unicode.GetString(reader.ReadBytes(reader.ReadByte() * 2));
                // The parameter's status flags are read and ignored, so output parameters get no
                // RETURNVALUE tokens, unlike SQL Server, which sends their values back after the
                // call.
                reader.ReadByte();
                parameters.Add(new KeyValuePair<string, object>(name, ReadValue(reader)));
            }
            string text;
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            // Only the well-known procedure id 10 (sp_executesql) is understood; any other id
            // becomes a name such as "#12" and ends in the not-found error, unlike SQL Server,
            // which also runs sp_prepare, sp_execute and the like.
            if (procedure == "#10")
            {
                // sp_executesql: the statement, the declarations, then the parameters themselves.
                text = (string)parameters[0].Value;
                foreach (var parameter in parameters.Skip(2)) values[parameter.Key] = parameter.Value;
            }
            else if (catalog.Procedures.TryGetValue(procedure.Replace("[", "").Replace("]", "").Replace("dbo.", ""), out text))
            {
                foreach (var parameter in parameters) values[parameter.Key] = parameter.Value;
            }
            else
            {
                reply.Error("Could not find stored procedure '" + procedure + "'.", 2812);
                reply.Done(0xFE, 0x02, 0, 0);
                return;
            }
            bool failed = Execute(text, values, reply, 0xFF);
            // The return status is always 0, unlike SQL Server, which sends the value of the
            // procedure's RETURN statement.
            reply.Bytes(0x79, 0, 0, 0, 0);
            reply.Done(0xFE, (ushort)(failed ? 0x02 : 0), 0xE0, 0);
        }

        /// <summary>Reads a parameter's TYPE_INFO and value.</summary>
        static object ReadValue(BinaryReader reader)
        {
            byte type = reader.ReadByte();
            switch (type)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24:
                {
                    reader.ReadByte();
                    int length = reader.ReadByte();
                    if (length == 0) return DBNull.Value;
                    byte[] bytes = reader.ReadBytes(length);
                    switch (type)
                    {
                        case 0x26: return length == 1 ? bytes[0] : length == 2 ? BitConverter.ToInt16(bytes, 0) : length == 4 ? BitConverter.ToInt32(bytes, 0) : BitConverter.ToInt64(bytes, 0);
                        case 0x68: return bytes[0] != 0 ? 1L : 0L;
                        case 0x6D: return length == 4 ? BitConverter.ToSingle(bytes, 0) : BitConverter.ToDouble(bytes, 0);
                        case 0x24: return new Guid(bytes).ToString();
                        default:
                            var day = new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(bytes, 0));
                            return day.AddMilliseconds(BitConverter.ToUInt32(bytes, 4) * 10 / 3).ToString("yyyy-MM-dd HH:mm:ss.fff");
                    }
                }
                case 0x6A: case 0x6C:
                {
                    reader.ReadByte();
                    reader.ReadByte();
                    byte scale = reader.ReadByte();
                    int length = reader.ReadByte();
                    if (length == 0) return DBNull.Value;
                    bool positive = reader.ReadByte() == 1;
                    byte[] magnitude = reader.ReadBytes(length - 1).Concat(new byte[16]).Take(16).ToArray();
                    var value = new decimal(BitConverter.ToInt32(magnitude, 0), BitConverter.ToInt32(magnitude, 4), BitConverter.ToInt32(magnitude, 8), !positive, scale);
                    // Decimal and numeric parameters are handed on as doubles, so a value with
                    // more significant digits than a double holds is rounded, unlike SQL Server,
                    // which keeps it exact.
                    return (double)value;
                }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                {
                    int max = reader.ReadUInt16();
                    bool text = type != 0xA5 && type != 0xAD;
                    if (text) reader.ReadBytes(5);
                    byte[] bytes;
                    if (max == 0xFFFF)
                    {
                        if (reader.ReadUInt64() == ulong.MaxValue) return DBNull.Value;
                        var all = new MemoryStream();
                        for (int chunk; (chunk = reader.ReadInt32()) != 0;) all.Write(reader.ReadBytes(chunk), 0, chunk);
                        bytes = all.ToArray();
                    }
                    else
                    {
                        int length = reader.ReadUInt16();
                        if (length == 0xFFFF) return DBNull.Value;
                        bytes = reader.ReadBytes(length);
                    }
                    if (!text) return bytes;
                    return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(bytes) : Encoding.UTF8.GetString(bytes);
                }
                default:
                    // Parameter types outside this list, such as date or datetime2, throw here;
                    // Run then logs the exception and closes the connection without a reply,
                    // whereas SQL Server accepts them.
                    throw new NotSupportedException("parameter type 0x" + type.ToString("X2"));
            }
        }

        /// <summary>Runs each statement of the text; sends its rows or its count, then DONE (0xFD)
        /// or DONEINPROC (0xFF) tokens. Returns whether a statement failed.</summary>
        bool Execute(string text, Dictionary<string, object> values, Tokens reply, byte done)
        {
            List<string> statements = Sql.Split(text);
            for (int i = 0; i < statements.Count; i++)
            {
                ushort more = (ushort)(i < statements.Count - 1 || done == 0xFF ? 0x01 : 0);
                // SET statements are acknowledged with a DONE and not run, so session options such
                // as NOCOUNT have no effect here, unlike SQL Server.
                if (Regex.IsMatch(statements[i], @"^SET\s", RegexOptions.IgnoreCase))
                {
                    reply.Done(done, more, 0, 0);
                    continue;
                }
                try
                {
                    using (var command = new SqliteCommand(Sql.Translate(statements[i]), connection, transaction))
                    {
                        foreach (var value in values)
                            command.Parameters.Add(new SqliteParameter(value.Key, value.Value));
                        using (SqliteDataReader reader = command.ExecuteReader())
                        {
                            if (reader.FieldCount == 0)
                            {
                                reply.Done(done, (ushort)(0x10 | more), 0xC3, Math.Max(reader.RecordsAffected, 0));
                                continue;
                            }
                            var rows = new List<object[]>();
                            while (reader.Read())
                            {
                                var row = new object[reader.FieldCount];
                                reader.GetValues(row);
                                rows.Add(row);
                            }
                            reply.Rows(Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray(), rows);
                            reply.Done(done, (ushort)(0x10 | more), 0xC1, rows.Count);
                        }
                    }
                }
                catch (SqliteException e)
                {
                    // Every SQLite failure is reported as error 50000, severity 16, state 1, with
                    // SQLite's message, whereas SQL Server gives each kind of error its own
                    // number.
                    reply.Error(e.Message);
                    reply.Done(done, 0x02, 0, 0);
                    return true;
                }
            }
            return false;
        }

        void TransactionManager(byte[] message, Tokens reply)
        {
            int request = BitConverter.ToUInt16(message, SkipAllHeaders(message));
            byte[] descriptor = BitConverter.GetBytes(transactionId);
            // Request 5 begins, 7 commits and 8 rolls back a transaction; the isolation level and
            // name in a begin request are ignored, and any other request, such as saving a
            // savepoint, is answered with a DONE alone, unlike SQL Server, which carries it out.
            if (request == 5)
            {
                transaction = connection.BeginTransaction();
                descriptor = BitConverter.GetBytes(++transactionId);
                reply.Bytes(0xE3, 0x0B, 0x00, 0x08, 0x08);
                reply.Bytes(descriptor);
                reply.Bytes(0x00);
            }
            else if (request == 7 || request == 8)
            {
                // Committing or rolling back with no transaction open does nothing here, where SQL
                // Server reports an error.
                if (request == 7) transaction?.Commit(); else transaction?.Rollback();
                transaction = null;
                reply.Bytes(0xE3, 0x0B, 0x00, (byte)(request == 7 ? 0x09 : 0x0A), 0x00, 0x08);
                reply.Bytes(descriptor);
            }
            reply.Done(0xFD, 0, 0, 0);
        }
    }

    /// <summary>The tokens of one reply message.</summary>
    class Tokens
    {
        readonly MemoryStream data = new MemoryStream();

        public int Length => (int)data.Length;
        public byte[] ToArray() => data.ToArray();

        public void Bytes(params byte[] bytes) => data.Write(bytes, 0, bytes.Length);
        public void UInt16(int value) => Bytes((byte)value, (byte)(value >> 8));
        public void Int32(int value) => Bytes(BitConverter.GetBytes(value));

        public void BVarChar(string text)
        {
            Bytes((byte)text.Length);
            Bytes(Encoding.Unicode.GetBytes(text));
        }

        void UsVarChar(string text)
        {
            UInt16(text.Length);
            Bytes(Encoding.Unicode.GetBytes(text));
        }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            Bytes(0xE3);
            UInt16(3 + 2 * (newValue.Length + oldValue.Length));
            Bytes(type);
            BVarChar(newValue);
            BVarChar(oldValue);
        }

        public void Done(byte token, ushort status, ushort command, long count)
        {
            Bytes(token);
            UInt16(status);
            UInt16(command);
            Bytes(BitConverter.GetBytes(count));
        }

        public void Error(string text, int number = 50000)
        {
            var error = new Tokens();
            error.Int32(number);
            error.Bytes(1, 16);
            error.UsVarChar(text);
            error.BVarChar("dbserver.example");
            error.BVarChar("");
            error.Int32(1);
            Bytes(0xAA);
            UInt16(error.Length);
            Bytes(error.ToArray());
        }

        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        /// <summary>COLMETADATA and ROW tokens; a column's type comes from its values: INTN when all
        /// are integers (4 bytes when they fit), FLTN for reals, varbinary for blobs, else nvarchar.</summary>
        public void Rows(string[] names, List<object[]> rows)
        {
            // Unlike SQL Server, which describes each column by its declared type, the type here
            // depends on the rows, so the same query can report a column as int, bigint, float or
            // nvarchar from one call to the next, and an empty result sends every column as
            // nvarchar.
            var types = new char[names.Length];
            for (int c = 0; c < names.Length; c++)
            {
                var values = rows.Select(r => r[c]).Where(v => !(v is DBNull)).ToList();
                if (values.Count > 0 && values.All(v => v is long || v is int))
                    types[c] = values.All(v => Convert.ToInt64(v) >= int.MinValue && Convert.ToInt64(v) <= int.MaxValue) ? 'i' : 'l';
                else if (values.Count > 0 && values.All(v => v is double || v is long || v is int))
                    types[c] = 'f';
                else if (values.Count > 0 && values.All(v => v is byte[]))
                    types[c] = 'b';
                else
                    types[c] = 's';
            }
            Bytes(0x81);
            UInt16(names.Length);
            for (int c = 0; c < names.Length; c++)
            {
                Int32(0);
                UInt16(0x0009);
                switch (types[c])
                {
                    case 'i': Bytes(0x26, 4); break;
                    case 'l': Bytes(0x26, 8); break;
                    case 'f': Bytes(0x6D, 8); break;
                    case 'b': Bytes(0xA5); UInt16(8000); break;
                    default: Bytes(0xE7); UInt16(8000); Bytes(Collation); break;
                }
                BVarChar(names[c]);
            }
            foreach (object[] row in rows)
            {
                Bytes(0xD1);
                for (int c = 0; c < names.Length; c++)
                {
                    object value = row[c];
                    bool isNull = value is DBNull;
                    switch (types[c])
                    {
                        case 'i': if (isNull) Bytes(0); else { Bytes(4); Int32(Convert.ToInt32(value)); } break;
                        case 'l': if (isNull) Bytes(0); else { Bytes(8); Bytes(BitConverter.GetBytes(Convert.ToInt64(value))); } break;
                        case 'f': if (isNull) Bytes(0); else { Bytes(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(value))); } break;
                        case 'b': if (isNull) UInt16(0xFFFF); else { UInt16(((byte[])value).Length); Bytes((byte[])value); } break;
                        default:
                            if (isNull) { UInt16(0xFFFF); break; }
                            byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
                            UInt16(text.Length);
                            Bytes(text);
                            break;
                    }
                }
            }
        }
    }
}
