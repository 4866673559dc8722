// Stand-in for SQL Server, which cannot run here: a small TDS 7.4 server on 127.0.0.1 that speaks
// the part of the protocol Mono's System.Data.SqlClient uses and runs the SQL in SQLite, one
// database file DIR/<database>.db per Initial Catalog.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace TdsServer
{
    public class TdsServer
    {
        private readonly string _DataDir;
        private readonly string _User;
        private readonly string _Password;
        private TcpListener _Listener;

        public TdsServer(string dataDir, string user, string password)
        {
            _DataDir = dataDir;
            _User = user;
            _Password = password;
        }

        public int Port { get; private set; }

        /// <summary>
        /// Listens on 127.0.0.1; port 0 takes a free port, read back from Port.
        /// </summary>
        public void Start(int port)
        {
            Directory.CreateDirectory(_DataDir);
            _Listener = new TcpListener(IPAddress.Loopback, port);
            _Listener.Start();
            Port = ((IPEndPoint)_Listener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _Listener.Stop();
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _Listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() => new Session(client, _DataDir, _User, _Password).Run()) { IsBackground = true }.Start();
            }
        }

        public static void Main(string[] args)
        {
            var opts = new Dictionary<string, string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
                opts[args[i].TrimStart('-').ToLower()] = args[i + 1];
            var server = new TdsServer(opts["data"], opts["user"], opts["password"]);
            server.Start(int.Parse(opts["port"]));
            Console.WriteLine("TdsServer listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }

    internal class Session
    {
        private static readonly Regex ConvertDate = new Regex(@"convert\s*\(\s*DateTime\s*,\s*('(?:[^']|'')*')\s*,\s*121\s*\)", RegexOptions.IgnoreCase);
        private static readonly Regex CheckConstraints = new Regex(@"^\s*DBCC\s+CHECKCONSTRAINTS\s+WITH\s+ALL_CONSTRAINTS\s*;?\s*$", RegexOptions.IgnoreCase);
        // One row per foreign key violation, as SQL Server's Table, Constraint and Where columns.
        private const string ForeignKeyCheck = "SELECT '[' || \"table\" || ']' AS \"Table\", '[FK_' || \"table\" || '_' || parent || ']' AS \"Constraint\", "
            + "'rowid = ' || rowid AS \"Where\" FROM pragma_foreign_key_check";
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        private readonly TcpClient _Client;
        private readonly string _DataDir;
        private readonly string _User;
        private readonly string _Password;
        private NetworkStream _Stream;
        private SqliteConnection _Db;
        private int _PacketSize = 4096;
        private long _TransactionId;

        public Session(TcpClient client, string dataDir, string user, string password)
        {
            _Client = client;
            _DataDir = dataDir;
            _User = user;
            _Password = password;
        }

        public void Run()
        {
            try
            {
                using (_Client)
                using (_Stream = _Client.GetStream())
                {
                    byte type;
                    byte[] message;
                    while (ReadMessage(out type, out message))
                    {
                        switch (type)
                        {
                            // Message types not listed here, such as RPC requests, get no answer
                            // at all, where SQL Server would run or reject them.
                            case 0x12:
                                PreLogin();
                                break;
                            case 0x10:
                                if (!Login(message)) return;
                                break;
                            case 0x01:
                                int headers = BitConverter.ToInt32(message, 0);
                                Batch(Encoding.Unicode.GetString(message, headers, message.Length - headers));
                                break;
                            case 0x0E:
                                TransactionManager(message);
                                break;
                            case 0x06:
                                // An attention is only acknowledged: each batch has already
                                // finished before the next message is read, so nothing is
                                // cancelled.
                                Send(w => Done(w, 0x20, 0));
                                break;
                        }
                    }
                }
            }
            catch (IOException)
            {
                // The client went away.
            }
            finally
            {
                if (_Db != null) _Db.Dispose();
            }
        }

        private bool ReadMessage(out byte type, out byte[] message)
        {
            var data = new MemoryStream();
            var header = new byte[8];
            type = 0;
            do
            {
                if (!ReadFully(header, 8))
                {
                    message = null;
                    return false;
                }
                type = header[0];
                var body = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadFully(body, body.Length)) throw new IOException("Connection closed inside a packet");
                data.Write(body, 0, body.Length);
            } while ((header[1] & 0x01) == 0);
            message = data.ToArray();
            return true;
        }

        private bool ReadFully(byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = _Stream.Read(buffer, read, count - read);
                if (n <= 0) return false;
                read += n;
            }
            return true;
        }

        /// <summary>
        /// Sends one answer (type 0x04), split into packets of the negotiated size.
        /// </summary>
        private void Send(Action<BinaryWriter> tokens)
        {
            var ms = new MemoryStream();
            tokens(new BinaryWriter(ms, Encoding.Unicode));
            byte[] data = ms.ToArray();
            int chunk = _PacketSize - 8;
            byte packetId = 1;
            int offset = 0;
            do
            {
                int length = Math.Min(chunk, data.Length - offset);
                bool last = offset + length >= data.Length;
                var packet = new byte[length + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)(packet.Length >> 8);
                packet[3] = (byte)packet.Length;
                packet[6] = packetId++;
                Buffer.BlockCopy(data, offset, packet, 8, length);
                _Stream.Write(packet, 0, packet.Length);
                offset += length;
            } while (offset < data.Length);
        }

        private void PreLogin()
        {
            Send(w =>
            {
                // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID (empty), MARS (off).
                byte[][] options = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
                int offset = options.Length * 5 + 1;
                for (int i = 0; i < options.Length; i++)
                {
                    w.Write((byte)i);
                    WriteBigEndian(w, offset);
                    WriteBigEndian(w, options[i].Length);
                    offset += options[i].Length;
                }
                w.Write((byte)0xFF);
                foreach (byte[] option in options) w.Write(option);
            });
        }

        private bool Login(byte[] login)
        {
            _PacketSize = BitConverter.ToInt32(login, 8);
            string user = LoginString(login, 40, false);
            string database = LoginString(login, 68, false);
            if (user != _User || LoginString(login, 44, true) != _Password)
            {
                Send(w =>
                {
                    Error(w, 18456, 14, "Login failed for user '" + user + "'.");
                    Done(w, 0x02, 0);
                });
                return false;
            }
            if (database.Length == 0) database = "master";
            // SQLite creates a missing file, so an unknown Initial Catalog gives a new empty
            // database instead of SQL Server's login error.
            _Db = new SqliteConnection("Data Source=" + Path.Combine(_DataDir, database + ".db") + ";Version=3");
            _Db.Open();
            Send(w =>
            {
                EnvChange(w, 1, BVarChar(database), BVarChar("master"));
                EnvChange(w, 7, BVarByte(Collation), BVarByte(new byte[0]));
                // The client's requested packet size is accepted as it is, with no limit applied.
                EnvChange(w, 4, BVarChar(_PacketSize.ToString()), BVarChar(_PacketSize.ToString()));
                var ack = new MemoryStream();
                ack.WriteByte(1);
                ack.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 }, 0, 4);
                byte[] name = BVarChar("TdsServer");
                ack.Write(name, 0, name.Length);
                ack.Write(new byte[] { 15, 0, 0x07, 0xD0 }, 0, 4);
                w.Write((byte)0xAD);
                w.Write((ushort)ack.Length);
                w.Write(ack.ToArray());
                Done(w, 0x00, 0);
            });
            return true;
        }

        /// <summary>
        /// Reads a LOGIN7 string from its offset/length pair; password bytes were sent as
        /// swap-nibbles(b) XOR 0xA5.
        /// </summary>
        private static string LoginString(byte[] login, int position, bool password)
        {
            int offset = BitConverter.ToUInt16(login, position);
            var bytes = new byte[BitConverter.ToUInt16(login, position + 2) * 2];
            Buffer.BlockCopy(login, offset, bytes, 0, bytes.Length);
            if (password)
                for (int i = 0; i < bytes.Length; i++)
                {
                    int b = bytes[i] ^ 0xA5;
                    bytes[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
                }
            return Encoding.Unicode.GetString(bytes);
        }

        /// <summary>
        /// Runs a batch in SQLite: every result set goes back as NVARCHAR columns, an error as an
        /// ERROR token.
        /// </summary>
        private void Batch(string sql)
        {
            // Only that statement standing alone is recognised, and only foreign keys are checked,
            // whereas SQL Server's ALL_CONSTRAINTS also checks CHECK constraints.
            if (CheckConstraints.IsMatch(sql))
                sql = ForeignKeyCheck;
            // The style-121 conversion is dropped, leaving the quoted string, so SQLite keeps the
            // date as text.
            sql = ConvertDate.Replace(sql, "$1");
            Send(w =>
            {
                try
                {
                    using (var cmd = new SqliteCommand(sql, _Db))
                    using (SqliteDataReader reader = cmd.ExecuteReader())
                    {
                        do
                        {
                            if (reader.FieldCount > 0) ResultSet(w, reader);
                        } while (reader.NextResult());
                        Done(w, 0x10, Math.Max(reader.RecordsAffected, 0));
                    }
                }
                catch (Exception ex)
                {
                    // Every failure is reported as number 50000, severity 16, carrying SQLite's
                    // message rather than SQL Server's error numbers and wording.
                    Error(w, 50000, 16, ex.Message);
                    Done(w, 0x02, 0);
                }
            });
        }

        private static void ResultSet(BinaryWriter w, SqliteDataReader reader)
        {
            w.Write((byte)0x81);
            w.Write((ushort)reader.FieldCount);
            for (int i = 0; i < reader.FieldCount; i++)
            {
                w.Write(0);
                w.Write((ushort)0x0001);
                // Every column is declared NVARCHAR of 8000 bytes, with all values sent as text,
                // so the client reads strings where SQL Server would send typed values.
                w.Write((byte)0xE7);
                w.Write((ushort)8000);
                w.Write(Collation);
                w.Write(BVarChar(reader.GetName(i)));
            }
            long rows = 0;
            while (reader.Read())
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    object value = reader.GetValue(i);
                    if (value is DBNull)
                    {
                        w.Write((ushort)0xFFFF);
                        continue;
                    }
                    // Dates are sent as text in the style-121 layout, for example 2000-01-31
                    // 13:05:00.000.
                    string text = value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)
                        : Convert.ToString(value, CultureInfo.InvariantCulture);
                    byte[] bytes = Encoding.Unicode.GetBytes(text);
                    w.Write((ushort)bytes.Length);
                    w.Write(bytes);
                }
                rows++;
            }
            Done(w, 0x11, rows);
        }

        /// <summary>
        /// Begin (5), commit (7) and rollback (8) run as SQLite's BEGIN, COMMIT and ROLLBACK.
        /// </summary>
        private void TransactionManager(byte[] message)
        {
            // The isolation level and transaction name in the request are not read, so every begin
            // is SQLite's plain BEGIN.
            int request = BitConverter.ToUInt16(message, BitConverter.ToInt32(message, 0));
            Send(w =>
            {
                try
                {
                    byte[] descriptor = BitConverter.GetBytes(_TransactionId);
                    switch (request)
                    {
                        case 5:
                            Execute("BEGIN");
                            descriptor = BitConverter.GetBytes(++_TransactionId);
                            EnvChange(w, 8, BVarByte(descriptor), BVarByte(new byte[0]));
                            break;
                        case 7:
                            Execute("COMMIT");
                            EnvChange(w, 9, BVarByte(new byte[0]), BVarByte(descriptor));
                            break;
                        case 8:
                            // SQLite may already have rolled the transaction back after an error.
                            try { Execute("ROLLBACK"); }
                            catch (SqliteException) { }
                            EnvChange(w, 10, BVarByte(new byte[0]), BVarByte(descriptor));
                            break;
                    }
                    Done(w, 0x00, 0);
                }
                catch (Exception ex)
                {
                    Error(w, 50000, 16, ex.Message);
                    Done(w, 0x02, 0);
                }
            });
        }

        private void Execute(string sql)
        {
            using (var cmd = new SqliteCommand(sql, _Db))
                cmd.ExecuteNonQuery();
        }

        private static void Done(BinaryWriter w, int status, long rowCount)
        {
            w.Write((byte)0xFD);
            w.Write((ushort)status);
            w.Write((ushort)0);
            w.Write(rowCount);
        }

        private static void Error(BinaryWriter w, int number, byte severity, string message)
        {
            var body = new MemoryStream();
            var b = new BinaryWriter(body);
            b.Write(number);
            b.Write((byte)1);
            b.Write(severity);
            b.Write((ushort)message.Length);
            b.Write(Encoding.Unicode.GetBytes(message));
            b.Write(BVarChar("TdsServer"));
            b.Write((byte)0);
            b.Write(1);
            w.Write((byte)0xAA);
            w.Write((ushort)body.Length);
            w.Write(body.ToArray());
        }

        private static void EnvChange(BinaryWriter w, byte type, byte[] newValue, byte[] oldValue)
        {
            w.Write((byte)0xE3);
            w.Write((ushort)(1 + newValue.Length + oldValue.Length));
            w.Write(type);
            w.Write(newValue);
            w.Write(oldValue);
        }

        private static byte[] BVarChar(string s)
        {
            byte[] text = Encoding.Unicode.GetBytes(s);
            return BVarByte(text, s.Length);
        }

        private static byte[] BVarByte(byte[] data, int length = -1)
        {
            var result = new byte[data.Length + 1];
            result[0] = (byte)(length < 0 ? data.Length : length);
            Buffer.BlockCopy(data, 0, result, 1, data.Length);
            return result;
        }

        private static void WriteBigEndian(BinaryWriter w, int value)
        {
            w.Write((byte)(value >> 8));
            w.Write((byte)value);
        }
    }
}
