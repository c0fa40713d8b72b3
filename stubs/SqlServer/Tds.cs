// Stand-in for Microsoft SQL Server (a TDS front end that hands each request on to PostgreSQL), written for this project.
// This file: TDS packets (message framing), a reader over a received message and a writer that builds the reply tokens.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
    static class PacketType
    {
        public const byte SqlBatch = 1, Rpc = 3, Reply = 4, Attention = 6, TransactionManager = 14, Login7 = 16, PreLogin = 18;
    }

    static class Token
    {
        public const byte ReturnStatus = 0x79, ColMetadata = 0x81, Error = 0xAA, Info = 0xAB, ReturnValue = 0xAC, LoginAck = 0xAD,
            Row = 0xD1, EnvChange = 0xE3, Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
    }

    static class DoneStatus
    {
        public const ushort Final = 0, More = 0x1, Error = 0x2, Count = 0x10, Attention = 0x20;
    }

    /// <summary>Reads and writes whole TDS messages (one or more packets, the last one with the EOM bit).</summary>
    sealed class TdsPackets
    {
        readonly Stream stream;
        byte packetId;
        public int PacketSize = 4096;

        public TdsPackets(Stream stream) { this.stream = stream; }

        /// <summary>Returns null at the end of the stream.</summary>
        public (byte Type, byte[] Data)? ReadMessage()
        {
            var body = new MemoryStream();
            var header = new byte[8];
            while (true)
            {
                if (!ReadExactly(header, 8)) return null;
                int length = (header[2] << 8) | header[3];
                if (length < 8) throw new InvalidDataException("bad TDS packet length " + length);
                var chunk = new byte[length - 8];
                if (!ReadExactly(chunk, chunk.Length)) return null;
                body.Write(chunk, 0, chunk.Length);
                // Only the end-of-message bit of the status byte is read, so the reset-connection
                // bits (0x08, 0x10) are dropped, whereas SQL Server resets the session state when
                // a client sets them.
                if ((header[1] & 0x01) != 0) return (header[0], body.ToArray());
            }
        }

        bool ReadExactly(byte[] buffer, int count)
        {
            int done = 0;
            while (done < count)
            {
                int n = stream.Read(buffer, done, count - done);
                if (n <= 0) return false;
                done += n;
            }
            return true;
        }

        public void Send(byte type, byte[] data)
        {
            int room = Math.Max(512, PacketSize) - 8;
            int offset = 0;
            do
            {
                int n = Math.Min(room, data.Length - offset);
                bool last = offset + n >= data.Length;
                int length = n + 8;
                // Bytes 4 and 5 of each header (the SPID) are always zero here, whereas SQL Server
                // puts the session's SPID there.
                var header = new byte[] { type, (byte)(last ? 1 : 0), (byte)(length >> 8), (byte)length, 0, 0, ++packetId, 0 };
                stream.Write(header, 0, 8);
                stream.Write(data, offset, n);
                offset += n;
            } while (offset < data.Length);
            stream.Flush();
        }
    }

    /// <summary>Little-endian cursor over a received message.</summary>
    sealed class TdsReader
    {
        readonly byte[] data;
        public int Pos;
        public TdsReader(byte[] data, int pos = 0) { this.data = data; Pos = pos; }

        public bool End => Pos >= data.Length;
        public byte Peek() => data[Pos];
        public byte U8() => data[Pos++];
        public ushort U16() { ushort v = BitConverter.ToUInt16(data, Pos); Pos += 2; return v; }
        public int I32() { int v = BitConverter.ToInt32(data, Pos); Pos += 4; return v; }
        public uint U32() { uint v = BitConverter.ToUInt32(data, Pos); Pos += 4; return v; }
        public long I64() { long v = BitConverter.ToInt64(data, Pos); Pos += 8; return v; }
        public ulong U64() { ulong v = BitConverter.ToUInt64(data, Pos); Pos += 8; return v; }
        public byte[] Bytes(int n)
        {
            if (n < 0 || Pos + n > data.Length) throw new InvalidDataException("TDS message too short");
            var b = new byte[n];
            Buffer.BlockCopy(data, Pos, b, 0, n);
            Pos += n;
            return b;
        }
        public string Unicode(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));
        public string BVarChar() => Unicode(U8());

        /// <summary>Skips ALL_HEADERS (TDS 7.2+), which starts SQL batch, RPC and transaction manager requests.</summary>
        public void SkipAllHeaders()
        {
            if (data.Length - Pos < 4) return;
            uint total = BitConverter.ToUInt32(data, Pos);
            if (total >= 4 && Pos + total <= data.Length) Pos += (int)total;
        }

        /// <summary>PLP (partially length-prefixed) value; null for a PLP NULL.</summary>
        public byte[] Plp()
        {
            ulong total = U64();
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            while (true)
            {
                uint chunk = U32();
                if (chunk == 0) break;
                ms.Write(Bytes((int)chunk));
            }
            return ms.ToArray();
        }
    }

    /// <summary>Builds a reply (a sequence of tokens) in memory.</summary>
    sealed class TdsWriter
    {
        readonly MemoryStream ms = new MemoryStream();
        public byte[] ToArray() => ms.ToArray();
        public int Length => (int)ms.Length;
        public void Truncate(int length) => ms.SetLength(length);

        public void U8(byte v) => ms.WriteByte(v);
        public void U16(ushort v) { U8((byte)v); U8((byte)(v >> 8)); }
        public void I32(int v) => ms.Write(BitConverter.GetBytes(v));
        public void U32(uint v) => ms.Write(BitConverter.GetBytes(v));
        public void I64(long v) => ms.Write(BitConverter.GetBytes(v));
        public void U64(ulong v) => ms.Write(BitConverter.GetBytes(v));
        public void Bytes(byte[] b) => ms.Write(b, 0, b.Length);
        public void BVarChar(string s)
        {
            s ??= "";
            if (s.Length > 255) s = s.Substring(0, 255);
            U8((byte)s.Length);
            Bytes(Encoding.Unicode.GetBytes(s));
        }
        public void UsVarChar(string s)
        {
            s ??= "";
            if (s.Length > 65535) s = s.Substring(0, 65535);
            U16((ushort)s.Length);
            Bytes(Encoding.Unicode.GetBytes(s));
        }

        /// <summary>A token whose body starts with a USHORT length: the body is built by <paramref name="body"/>.</summary>
        void Sized(byte token, Action<TdsWriter> body)
        {
            var inner = new TdsWriter();
            body(inner);
            var b = inner.ToArray();
            U8(token);
            U16((ushort)b.Length);
            Bytes(b);
        }

        public void Done(byte token, ushort status, ulong count = 0)
        {
            U8(token);
            U16(status);
            U16(0xC1); // current command: SELECT (informational only)
            U64(count);
        }

        public void Message(bool error, int number, byte state, byte severity, string text, string server, string proc = "", int line = 1)
        {
            Sized(error ? Token.Error : Token.Info, w =>
            {
                w.I32(number);
                w.U8(state);
                w.U8(severity);
                w.UsVarChar(text);
                w.BVarChar(server);
                w.BVarChar(proc);
                w.I32(line);
            });
        }

        public void EnvChangeText(byte type, string newValue, string oldValue)
        {
            Sized(Token.EnvChange, w => { w.U8(type); w.BVarChar(newValue); w.BVarChar(oldValue); });
        }

        public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue)
        {
            Sized(Token.EnvChange, w =>
            {
                w.U8(type);
                w.U8((byte)(newValue?.Length ?? 0)); if (newValue != null) w.Bytes(newValue);
                w.U8((byte)(oldValue?.Length ?? 0)); if (oldValue != null) w.Bytes(oldValue);
            });
        }

        public void LoginAck(uint tdsVersion, string progName)
        {
            Sized(Token.LoginAck, w =>
            {
                w.U8(1); // interface: SQL_TSQL
                w.U8((byte)(tdsVersion >> 24)); w.U8((byte)(tdsVersion >> 16)); w.U8((byte)(tdsVersion >> 8)); w.U8((byte)tdsVersion);
                w.BVarChar(progName);
                w.U8(11); w.U8(0); w.U8(0x0B); w.U8(0xB8); // reports itself as version 11.0.3000
            });
        }

        public void ReturnStatus(int value) { U8(Token.ReturnStatus); I32(value); }

        public void ColMetadata(IList<Column> columns)
        {
            U8(Token.ColMetadata);
            U16((ushort)columns.Count);
            foreach (var c in columns)
            {
                U32(0);         // user type
                // Every column is reported as nullable whatever the data, whereas SQL Server
                // reports each column's declared nullability.
                U16(0x0009);    // flags: nullable, updatability unknown
                c.Type.WriteInfo(this);
                BVarChar(c.Name);
            }
        }

        public void Row(IList<Column> columns, object[] values)
        {
            U8(Token.Row);
            for (int i = 0; i < columns.Count; i++) columns[i].Type.WriteValue(this, values[i]);
        }

        public void ReturnValue(int ordinal, string name, TdsType type, object value)
        {
            U8(Token.ReturnValue);
            U16((ushort)ordinal);
            BVarChar(name);
            U8(1);       // status: output parameter
            U32(0);      // user type
            U16(0x0001); // flags: nullable
            type.WriteInfo(this);
            type.WriteValue(this, value);
        }
    }

    sealed class Column
    {
        public string Name;
        public TdsType Type;
        public Column(string name, TdsType type) { Name = name; Type = type; }
    }

    /// <summary>A result set held in memory before it is written (so that types can follow the values).</summary>
    sealed class ResultSet
    {
        public List<Column> Columns = new List<Column>();
        public List<object[]> Rows = new List<object[]>();

        public void Write(TdsWriter w, byte doneToken)
        {
            w.ColMetadata(Columns);
            foreach (var row in Rows) w.Row(Columns, row);
            // The Count bit is never set and the count stays zero, so the client gets no
            // rows-affected number for a result set, unlike SQL Server, which reports the SELECT's
            // row count in this token while NOCOUNT is off.
            w.Done(doneToken, DoneStatus.More);
        }
    }

    /// <summary>An error reported to the client as ERROR tokens (SQL Server's numbers and texts).</summary>
    sealed class TdsError : Exception
    {
        public readonly List<(int Number, string Text)> Messages = new List<(int, string)>();
        public byte Severity = 16;
        public TdsError(int number, string text) : base(text) { Messages.Add((number, text)); }
        public TdsError Then(int number, string text) { Messages.Add((number, text)); return this; }
    }
}
