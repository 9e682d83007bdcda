// SQL Server stand-in (stands in for Microsoft SQL Server, which can't be had here): the TDS wire
// layer. Reads and writes TDS packets on one TCP connection, with the SMP session multiplexing
// that SqlClient switches on after login when MultipleActiveResultSets=True.
using System.Buffers.Binary;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn;

/// <summary>One TDS message as the client sent it: the packet type, the status of its first
/// packet and the joined payload.</summary>
record TdsMessage(byte Type, byte Status, byte[] Data, ushort Session);

/// <summary>One physical connection: plain TDS packets until login, then (with MARS) SMP frames
/// that each carry one TDS packet of a logical session.</summary>
class TdsStream
{
    const byte SmpId = 0x53, SmpSyn = 1, SmpAck = 2, SmpFin = 4, SmpData = 8;
    readonly NetworkStream net;
    readonly Dictionary<ushort, SmpSession> sessions = new();
    readonly Dictionary<ushort, MemoryStream> partial = new();
    public int PacketSize = 4096;

    class SmpSession { public uint SendSeq, RecvSeq; }

    public TdsStream(NetworkStream stream) { net = stream; }

    void ReadExact(byte[] buf, int off, int len)
    {
        while (len > 0)
        {
            int n = net.Read(buf, off, len);
            if (n <= 0) throw new EndOfStreamException();
            off += n; len -= n;
        }
    }

    /// <summary>Reads packets until one logical session has a whole message.</summary>
    public TdsMessage Read()
    {
        var head = new byte[8];
        while (true)
        {
            ushort sid = ushort.MaxValue;
            ReadExact(head, 0, 1);
            if (head[0] == SmpId)
            {
                var smp = new byte[16]; smp[0] = SmpId;
                ReadExact(smp, 1, 15);
                byte flags = smp[1];
                sid = BinaryPrimitives.ReadUInt16LittleEndian(smp.AsSpan(2));
                uint length = BinaryPrimitives.ReadUInt32LittleEndian(smp.AsSpan(4));
                uint seq = BinaryPrimitives.ReadUInt32LittleEndian(smp.AsSpan(8));
                if (flags == SmpSyn) { sessions[sid] = new SmpSession(); continue; }
                if (flags == SmpAck) continue;
                if (flags == SmpFin)
                {
                    if (sessions.Remove(sid, out var gone)) WriteSmp(sid, SmpFin, gone, ReadOnlySpan<byte>.Empty);
                    continue;
                }
                var s = sessions.TryGetValue(sid, out var found) ? found : sessions[sid] = new SmpSession();
                s.RecvSeq = seq;
                var frame = new byte[length - 16];
                ReadExact(frame, 0, frame.Length);
                Array.Copy(frame, head, 8);
                if (Take(sid, head, frame.AsSpan(8).ToArray(), out var msg)) return msg;
                WriteSmp(sid, SmpAck, s, ReadOnlySpan<byte>.Empty); // opens the client's window
                continue;
            }
            ReadExact(head, 1, 7);
            int len = BinaryPrimitives.ReadUInt16BigEndian(head.AsSpan(2)) - 8;
            var body = new byte[len];
            ReadExact(body, 0, len);
            if (Take(sid, head, body, out var plain)) return plain;
        }
    }

    bool Take(ushort sid, byte[] head, byte[] body, out TdsMessage msg)
    {
        if (!partial.TryGetValue(sid, out var ms)) { partial[sid] = ms = new MemoryStream(); ms.WriteByte(head[0]); ms.WriteByte(head[1]); }
        ms.Write(body);
        msg = null;
        if ((head[1] & 1) == 0) return false;
        partial.Remove(sid);
        var all = ms.ToArray();
        msg = new TdsMessage(all[0], all[1], all[2..], sid);
        return true;
    }

    void WriteSmp(ushort sid, byte flags, SmpSession s, ReadOnlySpan<byte> payload)
    {
        var buf = new byte[16 + payload.Length];
        buf[0] = SmpId; buf[1] = flags;
        BinaryPrimitives.WriteUInt16LittleEndian(buf.AsSpan(2), sid);
        BinaryPrimitives.WriteUInt32LittleEndian(buf.AsSpan(4), (uint)buf.Length);
        if (flags == SmpData) s.SendSeq++;
        BinaryPrimitives.WriteUInt32LittleEndian(buf.AsSpan(8), s.SendSeq);
        BinaryPrimitives.WriteUInt32LittleEndian(buf.AsSpan(12), s.RecvSeq + 4);
        payload.CopyTo(buf.AsSpan(16));
        net.Write(buf);
    }

    /// <summary>Sends a whole message as packets of the negotiated size on the given session.</summary>
    public void Write(byte type, byte[] data, ushort sid)
    {
        int max = PacketSize - 8, off = 0;
        byte id = 1;
        do
        {
            int n = Math.Min(max, data.Length - off);
            var pkt = new byte[8 + n];
            pkt[0] = type;
            pkt[1] = (byte)(off + n >= data.Length ? 1 : 0);
            BinaryPrimitives.WriteUInt16BigEndian(pkt.AsSpan(2), (ushort)pkt.Length);
            pkt[6] = id++;
            Array.Copy(data, off, pkt, 8, n);
            if (sid != ushort.MaxValue && sessions.TryGetValue(sid, out var s)) WriteSmp(sid, SmpData, s, pkt);
            else net.Write(pkt);
            off += n;
        } while (off < data.Length);
        net.Flush();
    }
}

/// <summary>Builds a TDS token stream (a server response).</summary>
class TokenWriter
{
    public readonly MemoryStream Ms = new();
    readonly BinaryWriter w;
    int lastDone = -1;
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // Latin1_General_CI_AS

    public TokenWriter() { w = new BinaryWriter(Ms, Encoding.Unicode); }

    public void Byte(byte b) => w.Write(b);
    public void UShort(int v) => w.Write((ushort)v);
    public void Int(int v) => w.Write(v);
    public void Long(long v) => w.Write(v);
    public void Bytes(byte[] b) => w.Write(b);
    public void BVarChar(string s) { s ??= ""; w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }
    public void UsVarChar(string s) { s ??= ""; w.Write((ushort)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

    public void EnvChange(byte type, string newValue, string oldValue)
    {
        var nv = Encoding.Unicode.GetBytes(newValue); var ov = Encoding.Unicode.GetBytes(oldValue);
        w.Write((byte)0xE3); w.Write((ushort)(3 + nv.Length + ov.Length)); w.Write(type);
        w.Write((byte)newValue.Length); w.Write(nv); w.Write((byte)oldValue.Length); w.Write(ov);
    }

    public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue)
    {
        w.Write((byte)0xE3); w.Write((ushort)(3 + newValue.Length + oldValue.Length)); w.Write(type);
        w.Write((byte)newValue.Length); w.Write(newValue); w.Write((byte)oldValue.Length); w.Write(oldValue);
    }

    public void Message(bool error, int number, byte cls, string text, string proc = "")
    {
        var body = new TokenWriter();
        body.Int(number); body.Byte(1); body.Byte(cls); body.UsVarChar(text); body.BVarChar("SQLSTANDIN"); body.BVarChar(proc); body.Int(1);
        var b = body.Ms.ToArray();
        w.Write((byte)(error ? 0xAA : 0xAB)); w.Write((ushort)b.Length); w.Write(b);
    }

    public const int DoneMore = 1, DoneError = 2, DoneInXact = 4, DoneCount = 0x10, DoneAttn = 0x20;

    public void Done(byte token, int status, int curCmd, long rows)
    {
        w.Flush();
        if (token == 0xFD || token == 0xFE) lastDone = (int)Ms.Position;
        w.Write(token); w.Write((ushort)(status | DoneMore)); w.Write((ushort)curCmd); w.Write(rows);
    }

    /// <summary>The response as bytes, with the MORE bit taken off its last DONE (and a DONE added
    /// where the request gave none or tokens follow the last, e.g. after an IF whose branch did
    /// nothing or a ROLLBACK's ENVCHANGE).</summary>
    public byte[] ToArray()
    {
        w.Flush();
        if (lastDone < 0 || Ms.Length != lastDone + 13) Done(0xFD, 0, 0, 0);
        w.Flush();
        var a = Ms.ToArray();
        if (lastDone >= 0) a[lastDone + 1] &= unchecked((byte)~DoneMore);
        return a;
    }
}
