// Stand-in for SQL Server (not the product's code): the TDS side. Reads and writes TDS packets,
// with the MARS session multiplexer (SMP) that SqlClient puts around them when
// MultipleActiveResultSets=True, and builds the response tokens.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>One complete TDS message (all packets up to end-of-message) from the client.</summary>
    internal sealed class TdsMessage
    {
        public byte Type;
        public bool ResetConnection;
        public bool KeepTransaction;   // reset that leaves the transaction open (RESETCONNECTIONSKIPTRAN)
        public byte[] Data;
        public SmpChannel Channel;
    }

    /// <summary>A MARS (SMP) session inside one TCP connection, or the plain connection (Sid = -1).</summary>
    internal sealed class SmpChannel
    {
        public int Sid = -1;
        public uint SendSeq;
        public uint RecvSeq;
        public MemoryStream Pending = new MemoryStream();
        public byte PendingType;
        public bool PendingReset;
        public bool PendingKeepTransaction;
    }

    /// <summary>Packet layer over one TCP stream.</summary>
    internal sealed class TdsTransport
    {
        private const byte SmpId = 0x53;
        private const byte SmpSyn = 0x01, SmpAck = 0x02, SmpFin = 0x04, SmpData = 0x08;
        private const uint Window = 4;

        private readonly Stream _stream;
        private readonly SmpChannel _plain = new SmpChannel();
        private readonly Dictionary<int, SmpChannel> _channels = new Dictionary<int, SmpChannel>();
        private readonly object _writeLock = new object();
        public int PacketSize = 4096;

        public TdsTransport(Stream stream) { _stream = stream; }

        private bool ReadExact(byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int n = _stream.Read(buffer, offset, count);
                if (n <= 0) return false;
                offset += n; count -= n;
            }
            return true;
        }

        /// <summary>Reads until a whole TDS message is in; null when the client has gone.</summary>
        public TdsMessage ReadMessage()
        {
            var header = new byte[8];
            while (true)
            {
                if (!ReadExact(header, 0, 1)) return null;
                SmpChannel channel = _plain;
                if (header[0] == SmpId)
                {
                    var smp = new byte[16];
                    smp[0] = SmpId;
                    if (!ReadExact(smp, 1, 15)) return null;
                    byte flags = smp[1];
                    int sid = BitConverter.ToUInt16(smp, 2);
                    int length = (int)BitConverter.ToUInt32(smp, 4);
                    uint seq = BitConverter.ToUInt32(smp, 8);
                    if (flags == SmpSyn)
                    {
                        _channels[sid] = new SmpChannel { Sid = sid };
                        SendSmp(_channels[sid], SmpAck, null);
                        continue;
                    }
                    if (!_channels.TryGetValue(sid, out channel))
                    {
                        channel = new SmpChannel { Sid = sid };
                        _channels[sid] = channel;
                    }
                    if (flags == SmpFin)
                    {
                        SendSmp(channel, SmpFin, null);
                        _channels.Remove(sid);
                        continue;
                    }
                    if (flags != SmpData)
                    {
                        // ACK only moves the client's window, which this side does not limit.
                        if (length > 16 && !ReadExact(new byte[length - 16], 0, length - 16)) return null;
                        continue;
                    }
                    channel.RecvSeq = seq;
                    if (!ReadExact(header, 0, 1)) return null;
                }
                if (!ReadExact(header, 1, 7)) return null;
                int packetLength = (header[2] << 8) | header[3];
                var body = new byte[Math.Max(0, packetLength - 8)];
                if (!ReadExact(body, 0, body.Length)) return null;
                if (channel.Pending.Length == 0)
                {
                    channel.PendingType = header[0];
                    channel.PendingReset = (header[1] & 0x18) != 0;
                    channel.PendingKeepTransaction = (header[1] & 0x10) != 0;
                }
                channel.Pending.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0)
                {
                    var message = new TdsMessage
                    {
                        Type = channel.PendingType,
                        ResetConnection = channel.PendingReset,
                        KeepTransaction = channel.PendingKeepTransaction,
                        Data = channel.Pending.ToArray(),
                        Channel = channel
                    };
                    channel.Pending = new MemoryStream();
                    return message;
                }
                if (channel.Sid >= 0)
                {
                    // More packets of this message follow: open the client's send window.
                    SendSmp(channel, SmpAck, null);
                }
            }
        }

        private void SendSmp(SmpChannel channel, byte flags, byte[] payload)
        {
            int length = 16 + (payload?.Length ?? 0);
            var frame = new byte[length];
            frame[0] = SmpId;
            frame[1] = flags;
            BitConverter.GetBytes((ushort)channel.Sid).CopyTo(frame, 2);
            BitConverter.GetBytes((uint)length).CopyTo(frame, 4);
            if (flags == SmpData) channel.SendSeq++;
            BitConverter.GetBytes(channel.SendSeq).CopyTo(frame, 8);
            BitConverter.GetBytes(channel.RecvSeq + Window).CopyTo(frame, 12);
            payload?.CopyTo(frame, 16);
            lock (_writeLock)
            {
                _stream.Write(frame, 0, frame.Length);
                _stream.Flush();
            }
        }

        /// <summary>Sends a whole message as as many packets as the packet size needs.</summary>
        public void SendMessage(SmpChannel channel, byte type, byte[] data)
        {
            channel = channel ?? _plain;
            int chunk = PacketSize - 8;
            int offset = 0;
            byte packetId = 1;
            do
            {
                int n = Math.Min(chunk, data.Length - offset);
                bool last = offset + n >= data.Length;
                var packet = new byte[n + 8];
                packet[0] = type;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)((n + 8) & 0xFF);
                // Bytes 4 and 5 of the header stay zero, where a real SQL Server puts the
                // session's SPID in them.
                packet[6] = packetId++;
                Buffer.BlockCopy(data, offset, packet, 8, n);
                offset += n;
                if (channel.Sid >= 0)
                {
                    SendSmp(channel, SmpData, packet);
                }
                else
                {
                    lock (_writeLock)
                    {
                        _stream.Write(packet, 0, packet.Length);
                    }
                }
            } while (offset < data.Length);
            lock (_writeLock) { _stream.Flush(); }
        }
    }

    /// <summary>Little-endian reader over a message body.</summary>
    internal sealed class TdsReader
    {
        public readonly byte[] Data;
        public int Pos;
        public TdsReader(byte[] data, int pos = 0) { Data = data; Pos = pos; }
        public bool End => Pos >= Data.Length;
        public byte Byte() => Data[Pos++];
        public ushort UShort() { var v = BitConverter.ToUInt16(Data, Pos); Pos += 2; return v; }
        public int Int() { var v = BitConverter.ToInt32(Data, Pos); Pos += 4; return v; }
        public uint UInt() { var v = BitConverter.ToUInt32(Data, Pos); Pos += 4; return v; }
        public long Long() { var v = BitConverter.ToInt64(Data, Pos); Pos += 8; return v; }
        public ulong ULong() { var v = BitConverter.ToUInt64(Data, Pos); Pos += 8; return v; }
        public byte[] Bytes(int n) { var v = new byte[n]; Buffer.BlockCopy(Data, Pos, v, 0, n); Pos += n; return v; }
        public string Unicode(int chars) { var s = Encoding.Unicode.GetString(Data, Pos, chars * 2); Pos += chars * 2; return s; }
        public string BVarchar() => Unicode(Byte());
        public string UsVarchar() => Unicode(UShort());

        /// <summary>Skips ALL_HEADERS, returning the transaction descriptor it carries (0 if none).</summary>
        public long AllHeaders()
        {
            int start = Pos;
            int total = Int();
            long descriptor = 0;
            while (Pos < start + total)
            {
                int headerStart = Pos;
                int length = Int();
                ushort type = UShort();
                if (type == 2) descriptor = BitConverter.ToInt64(Data, Pos);
                Pos = headerStart + length;
            }
            Pos = start + total;
            return descriptor;
        }
    }

    /// <summary>Builds a token stream for one response message.</summary>
    internal sealed class TdsWriter
    {
        public const ushort DoneMore = 0x01, DoneError = 0x02, DoneInXact = 0x04, DoneCount = 0x10, DoneAttn = 0x20;
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private readonly MemoryStream _ms = new MemoryStream();
        /// <summary>
        /// Every message and error token names the server "localhost", where a real SQL Server
        /// gives its own server name.
        /// </summary>
        public string ServerName = "localhost";

        public long Length => _ms.Length;
        public byte[] ToArray() => _ms.ToArray();
        public void Byte(byte b) => _ms.WriteByte(b);
        public void Bytes(byte[] b) => _ms.Write(b, 0, b.Length);
        public void UShort(int v) => Bytes(BitConverter.GetBytes((ushort)v));
        public void Int(int v) => Bytes(BitConverter.GetBytes(v));
        public void UInt(uint v) => Bytes(BitConverter.GetBytes(v));
        public void Long(long v) => Bytes(BitConverter.GetBytes(v));
        public void Unicode(string s) => Bytes(Encoding.Unicode.GetBytes(s ?? ""));
        public void BVarchar(string s) { s = s ?? ""; Byte((byte)s.Length); Unicode(s); }
        public void UsVarchar(string s) { s = s ?? ""; UShort(s.Length); Unicode(s); }

        /// <summary>Writes a token whose body is prefixed by a 2-byte length.</summary>
        public void Token(byte token, Action<TdsWriter> body)
        {
            var inner = new TdsWriter();
            body(inner);
            var bytes = inner.ToArray();
            Byte(token);
            UShort(bytes.Length);
            Bytes(bytes);
        }

        public void EnvChange(byte type, string newValue, string oldValue)
            => Token(0xE3, w => { w.Byte(type); w.BVarchar(newValue); w.BVarchar(oldValue); });

        public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue)
            => Token(0xE3, w =>
            {
                w.Byte(type);
                w.Byte((byte)newValue.Length); w.Bytes(newValue);
                w.Byte((byte)oldValue.Length); w.Bytes(oldValue);
            });

        public void Message(bool error, int number, byte state, byte severity, string text)
            => Token(error ? (byte)0xAA : (byte)0xAB, w =>
            {
                w.Int(number); w.Byte(state); w.Byte(severity);
                // The procedure name is always empty and the line number is always 1, where a real
                // SQL Server reports the procedure and line at which the message arose.
                w.UsVarchar(text); w.BVarchar(ServerName); w.BVarchar(""); w.Int(1);
            });

        public void Done(byte token, ushort status, ushort command, long rowCount)
        {
            Byte(token); UShort(status); UShort(command); Long(rowCount);
        }
    }
}
