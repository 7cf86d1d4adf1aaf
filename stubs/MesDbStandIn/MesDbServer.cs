// Stand-in for the MES SQL Server. It speaks just enough TDS 7.4 for System.Data.SqlClient without TLS:
// PRELOGIN (encryption not supported), LOGIN7 -> ENVCHANGE + LOGINACK + DONE, then RPC and SQL batch requests.
// It keeps no data and knows no procedure: every call is answered with one result set listing what arrived
// (RPC: proc, name, value per input parameter; batch: its text), and every output parameter comes back
// holding the number of rows sent.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MesDbStandIn
{
    public class MesDbServer
    {
        private const byte PreLogin = 0x12, Login7 = 0x10, SqlBatch = 0x01, Rpc = 0x03, Reply = 0x04;
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };   // Latin1_General_CI_AS
        private static readonly Encoding Utf16 = Encoding.Unicode;

        private readonly TcpListener m_listener;
        private readonly List<TcpClient> m_clients = new List<TcpClient>();

        // One line per login and call when set
        public TextWriter Log;

        public MesDbServer(int port)
        {
            m_listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port
        {
            get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; }
        }

        public void Start()
        {
            m_listener.Start();
            Thread accept = new Thread(AcceptLoop);
            accept.IsBackground = true;
            accept.Start();
        }

        public void Stop()
        {
            m_listener.Stop();
            lock (m_clients)
            {
                foreach (TcpClient client in m_clients)
                {
                    client.Close();
                }
                m_clients.Clear();
            }
        }

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    TcpClient client = m_listener.AcceptTcpClient();
                    lock (m_clients)
                    {
                        m_clients.Add(client);
                    }
                    Thread serve = new Thread(() => Serve(client));
                    serve.IsBackground = true;
                    serve.Start();
                }
            }
            catch (SocketException)
            {
                // listener stopped
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
                // stopped between two accepts
            }
        }

        private void Serve(TcpClient client)
        {
            int packetSize = 4096;
            try
            {
                NetworkStream stream = client.GetStream();
                byte type;
                byte[] msg;
                while (ReadMessage(stream, out type, out msg))
                {
                    MemoryStream reply = new MemoryStream();
                    BinaryWriter w = new BinaryWriter(reply, Utf16);
                    if (type == PreLogin)
                    {
                        // SQL Server can negotiate TLS at this step, but this stub never does, so
                        // a client that requires encryption cannot connect.
                        WritePreLogin(w);
                    }
                    else if (type == Login7)
                    {
                        // The password in LOGIN7 is never read, so any user name logs in here,
                        // unlike SQL Server, which rejects unknown logins and wrong passwords.
                        packetSize = BitConverter.ToInt32(msg, 8);
                        WriteLogin(w, msg, packetSize);
                    }
                    else if (type == SqlBatch)
                    {
                        string text = Utf16.GetString(msg, SkipHeaders(msg), msg.Length - SkipHeaders(msg));
                        Say("batch " + text);
                        WriteResult(w, new[] { "text" }, new List<object[]> { new object[] { text } });
                        WriteDone(w, 0xFD, 0x10, 1);
                    }
                    else if (type == Rpc)
                    {
                        AnswerRpc(w, msg);
                    }
                    else
                    {
                        // SQL Server acknowledges an attention with a DONE token carrying the
                        // attention bit. This stub sends nothing back, so a client that cancels a
                        // command gets no acknowledgement.
                        continue;   // attention and others: nothing to answer
                    }
                    WritePackets(stream, reply.ToArray(), packetSize);
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (Exception ex)
            {
                Say("error " + ex.Message);
            }
            finally
            {
                client.Close();
                lock (m_clients)
                {
                    m_clients.Remove(client);
                }
            }
        }

        private void Say(string line)
        {
            TextWriter log = Log;
            if (log != null)
            {
                lock (log)
                {
                    log.WriteLine(line);
                    log.Flush();
                }
            }
        }

        // A message is one or more packets: 8-byte header (type, status, big-endian length, spid, id, window)
        private static bool ReadMessage(Stream stream, out byte type, out byte[] msg)
        {
            MemoryStream body = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            msg = null;
            while (true)
            {
                if (!ReadFull(stream, header, 8))
                {
                    return false;
                }
                type = header[0];
                byte[] part = new byte[(header[2] << 8 | header[3]) - 8];
                if (!ReadFull(stream, part, part.Length))
                {
                    return false;
                }
                body.Write(part, 0, part.Length);
                if ((header[1] & 0x01) != 0)
                {
                    msg = body.ToArray();
                    return true;
                }
            }
        }

        private static bool ReadFull(Stream stream, byte[] buffer, int count)
        {
            int done = 0;
            while (done < count)
            {
                int n = stream.Read(buffer, done, count - done);
                if (n <= 0)
                {
                    return false;
                }
                done += n;
            }
            return true;
        }

        private static void WritePackets(Stream stream, byte[] data, int packetSize)
        {
            int room = packetSize - 8, offset = 0;
            byte id = 1;
            do
            {
                int n = Math.Min(room, data.Length - offset);
                int length = n + 8;
                bool last = offset + n == data.Length;
                byte[] packet = new byte[length];
                packet[0] = Reply;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)(length >> 8);
                packet[3] = (byte)length;
                packet[6] = id++;
                Buffer.BlockCopy(data, offset, packet, 8, n);
                stream.Write(packet, 0, length);
                offset += n;
            }
            while (offset < data.Length);
        }

        // Options VERSION, ENCRYPTION (2 = not supported), INSTOPT, THREADID, MARS; each: token, offset, length (big-endian)
        private static void WritePreLogin(BinaryWriter w)
        {
            byte[][] values = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            int offset = values.Length * 5 + 1;
            for (int i = 0; i < values.Length; i++)
            {
                w.Write((byte)i);
                w.Write((byte)(offset >> 8));
                w.Write((byte)offset);
                w.Write((byte)0);
                w.Write((byte)values[i].Length);
                offset += values[i].Length;
            }
            w.Write((byte)0xFF);
            foreach (byte[] value in values)
            {
                w.Write(value);
            }
        }

        private void WriteLogin(BinaryWriter w, byte[] msg, int packetSize)
        {
            uint tdsVersion = BitConverter.ToUInt32(msg, 4);
            string user = Utf16.GetString(msg, BitConverter.ToUInt16(msg, 40), BitConverter.ToUInt16(msg, 42) * 2);
            string database = Utf16.GetString(msg, BitConverter.ToUInt16(msg, 68), BitConverter.ToUInt16(msg, 70) * 2);
            if (database.Length == 0)
            {
                // An empty database falls back to master here, whereas SQL Server uses the login's
                // default database.
                database = "master";
            }
            Say(string.Format("login tds 0x{0:X8} user {1} database {2} packet {3}", tdsVersion, user, database, packetSize));
            WriteEnvChange(w, 1, database);
            w.Write((byte)0xE3);                    // ENVCHANGE 7: collation
            w.Write((ushort)(1 + 1 + Collation.Length + 1));
            w.Write((byte)7);
            w.Write((byte)Collation.Length);
            w.Write(Collation);
            w.Write((byte)0);
            WriteEnvChange(w, 2, "us_english");
            WriteEnvChange(w, 4, packetSize.ToString(CultureInfo.InvariantCulture));
            string program = "MES stand-in";
            w.Write((byte)0xAD);                    // LOGINACK: interface, TDS 7.4 (big-endian), program name, version
            w.Write((ushort)(1 + 4 + 1 + program.Length * 2 + 4));
            w.Write((byte)1);
            // The reply always reports TDS 7.4, whatever version the client sent, whereas SQL
            // Server answers with the version it agrees on.
            w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            WriteBVarChar(w, program);
            w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
            WriteDone(w, 0xFD, 0, 0);
        }

        private static void WriteEnvChange(BinaryWriter w, byte type, string value)
        {
            w.Write((byte)0xE3);
            w.Write((ushort)(1 + 1 + value.Length * 2 + 1));
            w.Write(type);
            WriteBVarChar(w, value);
            w.Write((byte)0);
        }

        private static void WriteBVarChar(BinaryWriter w, string value)
        {
            w.Write((byte)value.Length);
            w.Write(Utf16.GetBytes(value));
        }

        // DONE (0xFD), DONEPROC (0xFE), DONEINPROC (0xFF): status, current command, 8-byte row count
        private static void WriteDone(BinaryWriter w, byte token, ushort status, long rows)
        {
            w.Write(token);
            w.Write(status);
            w.Write((ushort)0);
            w.Write(rows);
        }

        // ALL_HEADERS (TDS 7.2+): a 4-byte total length in front of batch text and RPC
        private static int SkipHeaders(byte[] msg)
        {
            return BitConverter.ToInt32(msg, 0);
        }

        // RPC: proc name (or 0xFFFF and a proc id), option flags, then parameters: name, status, TYPE_INFO, value
        private void AnswerRpc(BinaryWriter w, byte[] msg)
        {
            BinaryReader r = new BinaryReader(new MemoryStream(msg), Utf16);
            r.BaseStream.Position = SkipHeaders(msg);
            ushort nameLength = r.ReadUInt16();
            string proc = nameLength == 0xFFFF ? "procid " + r.ReadUInt16() : Utf16.GetString(r.ReadBytes(nameLength * 2));
            r.ReadUInt16();
            List<object[]> rows = new List<object[]>();
            List<string> outputs = new List<string>();
            List<int> ordinals = new List<int>();
            for (int ordinal = 0; r.BaseStream.Position < msg.Length; ordinal++)
            {
                string name = Utf16.GetString(r.ReadBytes(r.ReadByte() * 2));
                bool output = (r.ReadByte() & 0x01) != 0;
                object value = ReadValue(r);
                if (output)
                {
                    outputs.Add(name);
                    ordinals.Add(ordinal);
                }
                else
                {
                    rows.Add(new object[] { proc, name, value });
                }
            }
            if (rows.Count == 0)
            {
                rows.Add(new object[] { proc, DBNull.Value, DBNull.Value });
            }
            Say("rpc " + proc + ": " + rows.Count + " rows, " + outputs.Count + " output");
            WriteResult(w, new[] { "proc", "name", "value" }, rows);
            WriteDone(w, 0xFF, 0x11, rows.Count);
            w.Write((byte)0x79);                    // RETURNSTATUS
            w.Write(0);
            for (int i = 0; i < outputs.Count; i++)
            {
                w.Write((byte)0xAC);                // RETURNVALUE: ordinal, name, status, user type, flags, INTN(4), value
                w.Write((ushort)ordinals[i]);
                WriteBVarChar(w, outputs[i]);
                w.Write((byte)0x01);
                w.Write(0);
                w.Write((ushort)0x0009);
                w.Write((byte)0x26);
                w.Write((byte)4);
                w.Write((byte)4);
                w.Write(rows.Count);
            }
            WriteDone(w, 0xFE, 0x10, rows.Count);
        }

        // The types the BLL sends, as text: nvarchar, int, bit, datetime, varbinary (DBNull for NULL)
        private static object ReadValue(BinaryReader r)
        {
            byte type = r.ReadByte();
            switch (type)
            {
                case 0xE7:                          // NVARCHAR: max length, collation; value by length or PLP
                    {
                        ushort max = r.ReadUInt16();
                        r.ReadBytes(5);
                        byte[] data = max == 0xFFFF ? ReadPlp(r) : ReadUShortBytes(r);
                        return data == null ? (object)DBNull.Value : Utf16.GetString(data);
                    }
                case 0xA5:                          // VARBINARY
                    {
                        ushort max = r.ReadUInt16();
                        byte[] data = max == 0xFFFF ? ReadPlp(r) : ReadUShortBytes(r);
                        return data == null ? (object)DBNull.Value : "0x" + BitConverter.ToString(data).Replace("-", "");
                    }
                case 0x26:                          // INTN
                case 0x68:                          // BITN
                case 0x6F:                          // DATETIMN
                    {
                        r.ReadByte();
                        byte length = r.ReadByte();
                        if (length == 0)
                        {
                            return DBNull.Value;
                        }
                        if (type == 0x6F)
                        {
                            int days = r.ReadInt32();
                            uint ticks = r.ReadUInt32();   // 1/300 s
                            DateTime value = new DateTime(1900, 1, 1).AddDays(days).AddMilliseconds(Math.Round(ticks * 10 / 3.0));
                            return value.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                        }
                        long number = length == 1 ? r.ReadByte() : length == 2 ? r.ReadInt16() : length == 4 ? r.ReadInt32() : r.ReadInt64();
                        return number.ToString(CultureInfo.InvariantCulture);
                    }
                default:
                    // Other parameter types, such as float or decimal, throw here and the
                    // connection is closed, while SQL Server accepts them.
                    throw new NotSupportedException("parameter type 0x" + type.ToString("X2"));
            }
        }

        private static byte[] ReadUShortBytes(BinaryReader r)
        {
            ushort length = r.ReadUInt16();
            return length == 0xFFFF ? null : r.ReadBytes(length);
        }

        // PLP: 8-byte total (all ones = NULL), then chunks with a 4-byte length, ended by a zero length
        private static byte[] ReadPlp(BinaryReader r)
        {
            if (r.ReadUInt64() == ulong.MaxValue)
            {
                return null;
            }
            MemoryStream data = new MemoryStream();
            for (int chunk = r.ReadInt32(); chunk != 0; chunk = r.ReadInt32())
            {
                data.Write(r.ReadBytes(chunk), 0, chunk);
            }
            return data.ToArray();
        }

        // COLMETADATA of nullable nvarchar(max) columns, a ROW per row (PLP values), no DONE
        private static void WriteResult(BinaryWriter w, string[] columns, List<object[]> rows)
        {
            w.Write((byte)0x81);
            w.Write((ushort)columns.Length);
            foreach (string column in columns)
            {
                w.Write(0);                         // user type
                w.Write((ushort)0x0001);            // nullable
                w.Write((byte)0xE7);
                w.Write((ushort)0xFFFF);
                w.Write(Collation);
                WriteBVarChar(w, column);
            }
            foreach (object[] row in rows)
            {
                w.Write((byte)0xD1);
                foreach (object cell in row)
                {
                    if (cell is string)
                    {
                        byte[] data = Utf16.GetBytes((string)cell);
                        w.Write((ulong)data.Length);
                        if (data.Length > 0)
                        {
                            w.Write(data.Length);
                            w.Write(data);
                        }
                        w.Write(0);
                    }
                    else
                    {
                        w.Write(ulong.MaxValue);
                    }
                }
            }
        }
    }
}
