using System;
using System.Buffers.Binary;
using System.Net.Sockets;
using System.Text;

// One network message. Frame: ushort total length (header included), ushort message id, payload.
// Numbers are little-endian; a string is a ushort byte count followed by its UTF-8 bytes.
public class NetBitStream
{
    const int HEADER_LENGTH = 2;
    const int MSGID_LENGTH = 2;
    const int MAX_LENGTH = 65535;

    public byte[] BYTES = new byte[MAX_LENGTH];
    public int Length;
    public int MsgLength;
    public int _msgId;
    public ushort ClientId;
    public Socket _socket;
    int pos = HEADER_LENGTH + MSGID_LENGTH;

    public int MsgId { get { return _msgId; } }

    public void BeginWrite(int msgId)
    {
        _msgId = msgId;
        BinaryPrimitives.WriteUInt16LittleEndian(BYTES.AsSpan(HEADER_LENGTH), (ushort)msgId);
        Length = pos = HEADER_LENGTH + MSGID_LENGTH;
    }

    public void WriteByte(byte v) { BYTES[Length++] = v; }
    public void WriteShort(short v) { BinaryPrimitives.WriteInt16LittleEndian(BYTES.AsSpan(Length), v); Length += 2; }
    void WriteUShort(ushort v) { BinaryPrimitives.WriteUInt16LittleEndian(BYTES.AsSpan(Length), v); Length += 2; }
    public void WriteInt(int v) { BinaryPrimitives.WriteInt32LittleEndian(BYTES.AsSpan(Length), v); Length += 4; }
    public void WriteUInt(uint v) { BinaryPrimitives.WriteUInt32LittleEndian(BYTES.AsSpan(Length), v); Length += 4; }

    public void WriteString(string v)
    {
        string s = v ?? string.Empty;
        int n = Encoding.UTF8.GetBytes(s, 0, s.Length, BYTES, Length + 2);
        WriteUShort((ushort)n);
        Length += n;
    }

    // Puts the frame length in front before sending.
    public void EncodeHeader()
    {
        BinaryPrimitives.WriteUInt16LittleEndian(BYTES, (ushort)Length);
    }

    // Reads the frame length from the two header bytes received.
    public void DecodeLenght()
    {
        MsgLength = BinaryPrimitives.ReadUInt16LittleEndian(BYTES);
    }

    // Makes a received frame readable: id and read position. Connection events built by
    // NetTCPClient carry no frame (length 0) and keep the id they were given.
    public void DecodeHeader()
    {
        DecodeLenght();
        if (MsgLength >= HEADER_LENGTH + MSGID_LENGTH)
            _msgId = BinaryPrimitives.ReadUInt16LittleEndian(BYTES.AsSpan(HEADER_LENGTH));
        Length = MsgLength;
        pos = HEADER_LENGTH + MSGID_LENGTH;
    }

    public byte ReadByte() { return BYTES[pos++]; }
    public short ReadShort() { pos += 2; return BinaryPrimitives.ReadInt16LittleEndian(BYTES.AsSpan(pos - 2)); }
    public ushort ReadUShort() { pos += 2; return BinaryPrimitives.ReadUInt16LittleEndian(BYTES.AsSpan(pos - 2)); }
    public int ReadInt() { pos += 4; return BinaryPrimitives.ReadInt32LittleEndian(BYTES.AsSpan(pos - 4)); }
    public uint ReadUInt() { pos += 4; return BinaryPrimitives.ReadUInt32LittleEndian(BYTES.AsSpan(pos - 4)); }

    public string ReadString()
    {
        int n = ReadUShort();
        pos += n;
        return Encoding.UTF8.GetString(BYTES, pos - n, n);
    }
}
