// Stand-in for Microsoft SQL Server: the TDS 7.4 protocol side of one client connection
// (PRELOGIN without encryption, LOGIN7, SQL batches, RPC, transaction-manager requests, attention).
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    public class TdsConnection : IResultSink
    {
        const byte DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;
        static readonly byte[] s_bytCollation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        readonly Stream m_stream;
        readonly Server m_server;
        Session m_session;
        Database m_loginDatabase;
        int m_intPacketSize = 4096;
        MemoryStream m_out = new();
        BinaryWriter m_writer;
        bool m_blnError;

        public TdsConnection(Stream stream, Server server)
        {
            m_stream = stream;
            m_server = server;
            m_writer = new BinaryWriter(m_out, Encoding.Unicode);
        }

        #region packets
        byte[] ReadExactly(int count)
        {
            var buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = m_stream.Read(buffer, read, count - read);
                if (n == 0) return null;
                read += n;
            }
            return buffer;
        }

        /// <summary>Reads one message (all packets up to end-of-message); null when the client has gone.</summary>
        (byte Type, byte Status, byte[] Data)? ReadMessage()
        {
            var data = new MemoryStream();
            byte type = 0, status = 0;
            bool first = true;
            while (true)
            {
                byte[] header = ReadExactly(8);
                if (header == null) return null;
                int length = (header[2] << 8) | header[3];
                byte[] body = ReadExactly(length - 8);
                if (body == null) return null;
                if (first) { type = header[0]; status = header[1]; first = false; }
                data.Write(body);
                if ((header[1] & 0x01) != 0) return (type, status, data.ToArray());
            }
        }

        /// <summary>Sends the buffered tokens as one tabular-result message.</summary>
        void Flush()
        {
            byte[] data = m_out.ToArray();
            m_out = new MemoryStream();
            m_writer = new BinaryWriter(m_out, Encoding.Unicode);
            int chunk = m_intPacketSize - 8, offset = 0;
            byte id = 1;
            do
            {
                int count = Math.Min(chunk, data.Length - offset);
                bool last = offset + count >= data.Length;
                var packet = new byte[count + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((count + 8) >> 8);
                packet[3] = (byte)(count + 8);
                // Every packet carries the fixed SPID 51 in this stub, whereas SQL Server puts the
                // session's own id in that header field.
                packet[5] = 51;
                packet[6] = id++;
                Buffer.BlockCopy(data, offset, packet, 8, count);
                m_stream.Write(packet, 0, packet.Length);
                offset += count;
            } while (offset < data.Length);
            m_stream.Flush();
        }
        #endregion

        public void Run()
        {
            try
            {
                while (ReadMessage() is var (type, status, data))
                {
                    switch (type)
                    {
                        case 0x12: PreLogin(); break;
                        case 0x10: if (!Login(data)) return; break;
                        // Attention is answered at once with a DONE. Requests here run to
                        // completion before the next message is read, so nothing is ever
                        // cancelled, whereas SQL Server stops the request that is running.
                        case 0x06: Done(0xFD, DoneAttention, 0, 0); Flush(); break;
                        case 0x01: case 0x03: case 0x0E: Request(type, status, data); break;
                        default: return;
                    }
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (Exception ex) { Console.Error.WriteLine("connection failed: " + ex); }
            finally
            {
                lock (m_server.Gate) m_session?.Close();
                m_stream.Dispose();
            }
        }

        #region login
        /// <summary>
        /// The client's PRELOGIN payload is never read, and every reply is the same fixed option
        /// set, whereas SQL Server answers according to what the client asked for.
        /// </summary>
        void PreLogin()
        {
            // VERSION, ENCRYPTION (2 = not supported), INSTOPT, THREADID, MARS, terminator.
            var options = new (byte Token, byte[] Value)[]
            {
                (0, new byte[] { 16, 0, 0x07, 0xD0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, new byte[4]), (4, new byte[] { 0 })
            };
            int offset = options.Length * 5 + 1;
            foreach (var (token, value) in options)
            {
                m_writer.Write(token);
                m_writer.Write((byte)(offset >> 8)); m_writer.Write((byte)offset);
                m_writer.Write((byte)(value.Length >> 8)); m_writer.Write((byte)value.Length);
                offset += value.Length;
            }
            m_writer.Write((byte)0xFF);
            foreach (var (_, value) in options) m_writer.Write(value);
            Flush();
        }

        /// <summary>
        /// Only the packet size and database name are taken from LOGIN7. User name and password are
        /// ignored, so any login naming an existing database succeeds, unlike SQL Server, which
        /// checks credentials and fails bad ones with error 18456. With no database given, master
        /// is used rather than the login's default database.
        /// </summary>
        bool Login(byte[] data)
        {
            int packetSize = BitConverter.ToInt32(data, 8);
            int dbOffset = BitConverter.ToUInt16(data, 68), dbLength = BitConverter.ToUInt16(data, 70);
            string database = dbLength > 0 ? Encoding.Unicode.GetString(data, dbOffset, dbLength * 2) : "master";
            lock (m_server.Gate)
            {
                Database db = m_server.Get(database);
                if (db == null)
                {
                    Message(new SqlError(4060, "Cannot open database \"" + database + "\" requested by the login. The login failed.", 11));
                    Done(0xFD, DoneError, 0, 0);
                    Flush();
                    return false;
                }
                m_session = new Session(m_server, db, this);
                m_loginDatabase = db;
            }
            EnvChange(1, m_session.Database.Name, "master");
            m_writer.Write((byte)0xE3); m_writer.Write((ushort)(3 + s_bytCollation.Length)); m_writer.Write((byte)7);
            m_writer.Write((byte)s_bytCollation.Length); m_writer.Write(s_bytCollation); m_writer.Write((byte)0);
            // The language is always reported as us_english here, whatever the client requested.
            EnvChange(2, "us_english", "");
            string program = "Microsoft SQL Server";
            m_writer.Write((byte)0xAD); m_writer.Write((ushort)(1 + 4 + 1 + program.Length * 2 + 4));
            m_writer.Write((byte)1); m_writer.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            BVarChar(program);
            m_writer.Write(new byte[] { 16, 0, 0x07, 0xD0 });
            if (packetSize >= 512 && packetSize <= 32767) m_intPacketSize = packetSize;
            EnvChange(4, m_intPacketSize.ToString(), "4096");
            Done(0xFD, 0, 0, 0);
            Flush();
            return true;
        }
        #endregion

        #region requests
        void Request(byte type, byte status, byte[] data)
        {
            int position = BitConverter.ToInt32(data, 0);
            m_blnError = false;
            lock (m_server.Gate)
            {
                Session.Current = m_session;
                // A reset-connection request here only closes the session and restores the login
                // database and NOCOUNT, whereas SQL Server also resets SET options, temporary
                // tables and other session state.
                if ((status & 0x08) != 0)
                {
                    m_session.Close();
                    m_session.Database = m_loginDatabase;
                    m_session.NoCount = false;
                }
                m_session.Database.SchemaChanged();
                m_session.Depth = 0;
                try
                {
                    if (type == 0x01) Batch(Encoding.Unicode.GetString(data, position, data.Length - position));
                    else if (type == 0x03) Rpc(data, position);
                    else Transaction(data, position);
                }
                catch (Exception ex) when (ex is not IOException)
                {
                    Message(ex as SqlError ?? new SqlError(50000, ex.Message));
                    Done(0xFD, DoneError, 0, 0);
                }
                finally { Session.Current = null; }
            }
            Flush();
        }

        void Batch(string text)
        {
            try { m_session.RunBatch(text); }
            catch (SqlError error) { Message(error); }
            Done(0xFD, (byte)(m_blnError ? DoneError : 0), 0, 0);
        }

        void Transaction(byte[] data, int position)
        {
            var reader = new BinaryReader(new MemoryStream(data, position, data.Length - position), Encoding.Unicode);
            ushort request = reader.ReadUInt16();
            try
            {
                // Only begin, commit and rollback requests take effect here. Any other
                // transaction-manager request, such as save-transaction or a
                // distributed-transaction one, gets a plain DONE with no action. A rollback that
                // names a savepoint does nothing, whereas SQL Server rolls back to that savepoint.
                switch (request)
                {
                    case 5: m_session.BeginTran(); break;
                    case 7:
                        ReadBVarChar(reader);
                        m_session.Commit();
                        if ((reader.ReadByte() & 1) != 0) m_session.BeginTran();
                        break;
                    case 8:
                        if (ReadBVarChar(reader).Length == 0) m_session.Rollback();
                        if ((reader.ReadByte() & 1) != 0) m_session.BeginTran();
                        break;
                }
            }
            catch (SqlError error) { Message(error); }
            Done(0xFD, (byte)(m_blnError ? DoneError : 0), 0, 0);
        }

        void Rpc(byte[] data, int position)
        {
            var reader = new BinaryReader(new MemoryStream(data, position, data.Length - position), Encoding.Unicode);
            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                ushort nameLength = reader.ReadUInt16();
                // Procedure id 10 is the only id accepted here. SQL Server also accepts its other
                // well-known procedure ids, such as the cursor and prepare procedures, which this
                // stub rejects with error 2812.
                string name = nameLength == 0xFFFF
                    ? reader.ReadUInt16() switch { 10 => "sp_executesql", var id => throw new SqlError(2812, "Could not find stored procedure with id " + id + ".") }
                    : Encoding.Unicode.GetString(reader.ReadBytes(nameLength * 2));
                reader.ReadUInt16();
                var arguments = new List<Argument>();
                var clientNames = new List<string>();
                while (reader.BaseStream.Position < reader.BaseStream.Length && data[position + reader.BaseStream.Position] is not (0xFF or 0x80))
                {
                    string parameter = ReadBVarChar(reader);
                    byte flags = reader.ReadByte();
                    object value = ReadValue(reader, ReadTypeInfo(reader));
                    clientNames.Add(parameter);
                    arguments.Add(new Argument
                    {
                        Name = parameter.Length == 0 ? null : parameter,
                        Value = value == null ? null : SqlType.OfClr(value).ToStore(value),
                        Output = (flags & 1) != 0,
                        UseDefault = (flags & 2) != 0
                    });
                }
                if (reader.BaseStream.Position < reader.BaseStream.Length) reader.ReadByte();
                bool last = reader.BaseStream.Position >= reader.BaseStream.Length;
                m_session.Depth = 1;
                int status = 0;
                bool failed = false;
                try { status = m_session.CallProcedure(name, arguments); }
                catch (SqlError error) { Message(error); failed = true; }
                m_session.Depth = 0;
                if (!failed)
                {
                    m_writer.Write((byte)0x79); m_writer.Write(status);
                    for (int i = 0; i < arguments.Count; i++)
                    {
                        if (!arguments[i].Output) continue;
                        SqlType type = arguments[i].Type ?? SqlType.NVarCharMax;
                        object value = type.ToClr(arguments[i].Value);
                        m_writer.Write((byte)0xAC); m_writer.Write((ushort)i); BVarChar(clientNames[i]); m_writer.Write((byte)1);
                        m_writer.Write(0); m_writer.Write((ushort)1);
                        var wire = Wire.Of(type, new[] { value });
                        WriteTypeInfo(wire, false);
                        WriteValue(wire, value);
                    }
                }
                Done(0xFE, (byte)((last ? 0 : DoneMore) | (m_blnError ? DoneError : 0)), 0, 0);
                m_blnError = false;
            }
        }
        #endregion

        #region reading values
        record TypeInfo(byte Type, int Length, byte Scale);

        static TypeInfo ReadTypeInfo(BinaryReader r)
        {
            byte type = r.ReadByte();
            switch (type)
            {
                case 0x1F or 0x30 or 0x32 or 0x34 or 0x38 or 0x7F or 0x3A or 0x3B or 0x3D or 0x3E or 0x3C or 0x7A or 0x28:
                    return new TypeInfo(type, 0, 0);
                case 0x24 or 0x26 or 0x68 or 0x6D or 0x6E or 0x6F:
                    return new TypeInfo(type, r.ReadByte(), 0);
                case 0x6A or 0x6C:
                    {
                        int length = r.ReadByte();
                        r.ReadByte();
                        return new TypeInfo(type, length, r.ReadByte());
                    }
                case 0x29 or 0x2A or 0x2B:
                    return new TypeInfo(type, 0, r.ReadByte());
                case 0xA5 or 0xAD:
                    return new TypeInfo(type, r.ReadUInt16(), 0);
                case 0xA7 or 0xAF or 0xE7 or 0xEF:
                    {
                        int length = r.ReadUInt16();
                        r.ReadBytes(5);
                        return new TypeInfo(type, length, 0);
                    }
                case 0x22 or 0x23 or 0x63:
                    {
                        int length = r.ReadInt32();
                        if (type != 0x22) r.ReadBytes(5);
                        return new TypeInfo(type, length, 0);
                    }
            }
            throw new SqlError(8016, "The parameter type 0x" + type.ToString("X2") + " is not supported by the stand-in.");
        }

        static object ReadValue(BinaryReader r, TypeInfo info)
        {
            byte type = info.Type;
            int length;
            byte[] bytes;
            switch (type)
            {
                case 0x1F: return null;
                case 0x30: return r.ReadByte();
                case 0x32: return r.ReadByte() != 0;
                case 0x34: return r.ReadInt16();
                case 0x38: return r.ReadInt32();
                case 0x7F: return r.ReadInt64();
                case 0x3B: return r.ReadSingle();
                case 0x3E: return r.ReadDouble();
                case 0x3D: return DateTimeOf(r.ReadBytes(8), 8);
                case 0x3A: return DateTimeOf(r.ReadBytes(4), 4);
                case 0x3C: return MoneyOf(r.ReadBytes(8));
                case 0x7A: return MoneyOf(r.ReadBytes(4));
                case 0xA5 or 0xAD or 0xA7 or 0xAF or 0xE7 or 0xEF:
                    if (info.Length == 0xFFFF) bytes = ReadPlp(r);
                    else
                    {
                        length = r.ReadUInt16();
                        bytes = length == 0xFFFF ? null : r.ReadBytes(length);
                    }
                    break;
                case 0x22 or 0x23 or 0x63:
                    length = r.ReadInt32();
                    bytes = length == -1 ? null : r.ReadBytes(length);
                    break;
                default:
                    length = r.ReadByte();
                    if (length == 0) return null;
                    bytes = r.ReadBytes(length);
                    return type switch
                    {
                        0x24 => new Guid(bytes),
                        0x26 => length switch { 1 => bytes[0], 2 => BitConverter.ToInt16(bytes), 4 => BitConverter.ToInt32(bytes), _ => (object)BitConverter.ToInt64(bytes) },
                        0x68 => bytes[0] != 0,
                        0x6D => length == 4 ? BitConverter.ToSingle(bytes) : BitConverter.ToDouble(bytes),
                        0x6E => MoneyOf(bytes),
                        0x6F => DateTimeOf(bytes, length),
                        0x6A or 0x6C => (decimal)new BigInteger(bytes.AsSpan(1), true) / (decimal)Math.Pow(10, info.Scale) * (bytes[0] == 1 ? 1 : -1),
                        0x28 => new DateTime(1, 1, 1).AddDays(bytes[0] | bytes[1] << 8 | bytes[2] << 16),
                        0x29 => new DateTime(1900, 1, 1).Add(TimeOf(bytes, info.Scale)),
                        _ => new DateTime(1, 1, 1).AddDays(bytes[^(type == 0x2B ? 5 : 3)] | bytes[^(type == 0x2B ? 4 : 2)] << 8 | bytes[^(type == 0x2B ? 3 : 1)] << 16).Add(TimeOf(bytes, info.Scale))
                    };
            }
            if (bytes == null) return null;
            return type switch
            {
                0xE7 or 0xEF or 0x63 => Encoding.Unicode.GetString(bytes),
                0xA7 or 0xAF or 0x23 => Encoding.Latin1.GetString(bytes),
                _ => bytes
            };
        }

        static byte[] ReadPlp(BinaryReader r)
        {
            ulong total = r.ReadUInt64();
            if (total == ulong.MaxValue) return null;
            var data = new MemoryStream();
            for (uint chunk = r.ReadUInt32(); chunk != 0; chunk = r.ReadUInt32()) data.Write(r.ReadBytes((int)chunk));
            return data.ToArray();
        }

        static TimeSpan TimeOf(byte[] bytes, int scale)
        {
            int length = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
            long value = 0;
            for (int i = length - 1; i >= 0; i--) value = value << 8 | bytes[i];
            return TimeSpan.FromTicks(value * (long)Math.Pow(10, 7 - scale));
        }

        static DateTime DateTimeOf(byte[] b, int length) => length == 4
            ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2))
            : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) * 10 / 3.0));

        static decimal MoneyOf(byte[] b) => b.Length == 4 ? BitConverter.ToInt32(b) / 10000m
            : ((long)BitConverter.ToInt32(b, 0) << 32 | BitConverter.ToUInt32(b, 4)) / 10000m;

        static string ReadBVarChar(BinaryReader r) => Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
        #endregion

        #region writing tokens
        void BVarChar(string s) { m_writer.Write((byte)s.Length); m_writer.Write(Encoding.Unicode.GetBytes(s)); }
        void USVarChar(string s) { m_writer.Write((ushort)s.Length); m_writer.Write(Encoding.Unicode.GetBytes(s)); }

        void EnvChange(byte type, string newValue, string oldValue)
        {
            m_writer.Write((byte)0xE3);
            m_writer.Write((ushort)(3 + (newValue.Length + oldValue.Length) * 2));
            m_writer.Write(type);
            BVarChar(newValue);
            BVarChar(oldValue);
        }

        void Done(byte token, byte status, ushort command, long count)
        {
            m_writer.Write(token);
            m_writer.Write((ushort)status);
            m_writer.Write(command);
            m_writer.Write(count);
        }

        public void StatementDone(long rowCount, ushort command)
        {
            byte status = (byte)(DoneMore | (m_session.NoCount ? 0 : DoneCount));
            Done((byte)(m_session.Depth > 0 ? 0xFF : 0xFD), status, command, rowCount);
        }

        public void Message(SqlError error)
        {
            if (error.Severity > 10) m_blnError = true;
            // The server name is fixed as localhost, the procedure name is empty and the line
            // number is always 1, whereas SQL Server reports its own name and the procedure and
            // line where the error arose.
            string server = "localhost";
            m_writer.Write((byte)(error.Severity > 10 ? 0xAA : 0xAB));
            m_writer.Write((ushort)(4 + 1 + 1 + 2 + error.Message.Length * 2 + 1 + server.Length * 2 + 1 + 4));
            m_writer.Write(error.Number);
            m_writer.Write((byte)error.State);
            m_writer.Write((byte)error.Severity);
            USVarChar(error.Message);
            BVarChar(server);
            BVarChar("");
            m_writer.Write(1);
        }

        public void DatabaseChanged(string oldName, string newName) => EnvChange(1, newName, oldName);

        public void TransactionChanged(byte type, long newId, long oldId)
        {
            m_writer.Write((byte)0xE3);
            m_writer.Write((ushort)(3 + (newId != 0 ? 8 : 0) + (oldId != 0 ? 8 : 0)));
            m_writer.Write(type);
            m_writer.Write((byte)(newId != 0 ? 8 : 0));
            if (newId != 0) m_writer.Write(newId);
            m_writer.Write((byte)(oldId != 0 ? 8 : 0));
            if (oldId != 0) m_writer.Write(oldId);
        }

        public void ResultSet(List<ResultColumn> columns, List<object[]> rows)
        {
            var wires = columns.Select((c, i) => Wire.Of(c.Type, rows.Select(r => r[i]))).ToList();
            m_writer.Write((byte)0x81);
            m_writer.Write((ushort)columns.Count);
            for (int i = 0; i < columns.Count; i++)
            {
                m_writer.Write(0);
                // Every column is sent with user type 0 and only the nullable flag, whereas SQL
                // Server sends each column's own flags, such as identity or updatable.
                m_writer.Write((ushort)0x0001);
                WriteTypeInfo(wires[i], true);
                BVarChar(columns[i].Name);
            }
            foreach (var row in rows)
            {
                m_writer.Write((byte)0xD1);
                for (int i = 0; i < row.Length; i++) WriteValue(wires[i], row[i]);
            }
        }

        /// <summary>How a SQL Server type goes on the wire.</summary>
        record Wire(byte Token, int Length, bool Plp, byte Scale)
        {
            public static Wire Of(SqlType t, IEnumerable<object> values)
            {
                if (t.IsInteger) return new Wire(0x26, t.Name switch { "tinyint" => 1, "smallint" => 2, "int" => 4, _ => 8 }, false, 0);
                if (t.IsBit) return new Wire(0x68, 1, false, 0);
                if (t.IsFloat) return new Wire(0x6D, t.Name == "real" ? 4 : 8, false, 0);
                if (t.IsDecimal) return new Wire(0x6A, 17, false, (byte)t.Scale);
                if (t.IsDate) return new Wire(0x6F, 8, false, 0);
                if (t.IsGuid) return new Wire(0x24, 16, false, 0);
                if (t.Name is "ntext" or "text" or "xml") return new Wire(0x63, 0x7FFFFFFE, false, 0);
                if (t.Name == "image") return new Wire(0x22, 0x7FFFFFFF, false, 0);
                if (t.IsBinary) return new Wire(0xA5, 8000, t.Length < 0 || values.Any(v => v is byte[] b && b.Length > 8000), 0);
                return new Wire(0xE7, 8000, t.Length < 0 || values.Any(v => v is string s && s.Length > 4000), 0);
            }
        }

        void WriteTypeInfo(Wire wire, bool withTable)
        {
            m_writer.Write(wire.Token);
            switch (wire.Token)
            {
                // Decimal columns always claim precision 38 here, whereas SQL Server sends the
                // column's declared precision.
                case 0x6A: m_writer.Write((byte)17); m_writer.Write((byte)38); m_writer.Write(wire.Scale); break;
                case 0x26 or 0x68 or 0x6D or 0x6F or 0x24: m_writer.Write((byte)wire.Length); break;
                case 0xA5: m_writer.Write((ushort)(wire.Plp ? 0xFFFF : wire.Length)); break;
                case 0xE7: m_writer.Write((ushort)(wire.Plp ? 0xFFFF : wire.Length)); m_writer.Write(s_bytCollation); break;
                case 0x63 or 0x22:
                    m_writer.Write(wire.Length);
                    if (wire.Token == 0x63) m_writer.Write(s_bytCollation);
                    // Text, ntext and xml columns here always name the table "t", whereas SQL
                    // Server sends the real table name.
                    if (withTable) { m_writer.Write((byte)1); USVarChar("t"); }
                    break;
            }
        }

        void WriteValue(Wire wire, object value)
        {
            var w = m_writer;
            switch (wire.Token)
            {
                case 0x26:
                    if (value == null) { w.Write((byte)0); return; }
                    w.Write((byte)wire.Length);
                    long n = Convert.ToInt64(value);
                    if (wire.Length == 1) w.Write((byte)n); else if (wire.Length == 2) w.Write((short)n); else if (wire.Length == 4) w.Write((int)n); else w.Write(n);
                    return;
                case 0x68:
                    if (value == null) { w.Write((byte)0); return; }
                    w.Write((byte)1); w.Write((byte)((bool)value ? 1 : 0));
                    return;
                case 0x6D:
                    if (value == null) { w.Write((byte)0); return; }
                    w.Write((byte)wire.Length);
                    if (wire.Length == 4) w.Write(Convert.ToSingle(value)); else w.Write(Convert.ToDouble(value));
                    return;
                case 0x6A:
                    {
                        if (value == null) { w.Write((byte)0); return; }
                        decimal d = Convert.ToDecimal(value);
                        var bytes = new byte[16];
                        SqlType.Unscaled(d, wire.Scale).TryWriteBytes(bytes, out _, true);
                        w.Write((byte)17); w.Write((byte)(d < 0 ? 0 : 1)); w.Write(bytes);
                        return;
                    }
                case 0x6F:
                    {
                        if (value == null) { w.Write((byte)0); return; }
                        var dt = (DateTime)value;
                        int days = (dt.Date - new DateTime(1900, 1, 1)).Days;
                        long ticks = (long)Math.Round(dt.TimeOfDay.TotalMilliseconds * 0.3);
                        if (ticks >= 25920000) { days++; ticks = 0; }
                        w.Write((byte)8); w.Write(days); w.Write((uint)ticks);
                        return;
                    }
                case 0x24:
                    if (value == null) { w.Write((byte)0); return; }
                    w.Write((byte)16); w.Write(((Guid)value).ToByteArray());
                    return;
                case 0x63 or 0x22:
                    {
                        if (value == null) { w.Write((byte)0); return; }
                        byte[] bytes = value as byte[] ?? Encoding.Unicode.GetBytes(Convert.ToString(value));
                        // Text and image values carry a zeroed text pointer and timestamp in this
                        // stub, unlike the real ones SQL Server sends.
                        w.Write((byte)16); w.Write(new byte[16]); w.Write(new byte[8]); w.Write(bytes.Length); w.Write(bytes);
                        return;
                    }
                default:
                    {
                        byte[] bytes = value == null ? null : value as byte[] ?? Encoding.Unicode.GetBytes(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
                        if (!wire.Plp)
                        {
                            if (bytes == null) { w.Write((ushort)0xFFFF); return; }
                            w.Write((ushort)bytes.Length); w.Write(bytes);
                            return;
                        }
                        if (bytes == null) { w.Write(ulong.MaxValue); return; }
                        w.Write((ulong)bytes.Length);
                        if (bytes.Length > 0) { w.Write(bytes.Length); w.Write(bytes); }
                        w.Write(0);
                        return;
                    }
            }
        }
        #endregion
    }
}
