// Stand-in for the gate and game servers: the frame format of the game's NetBitStream, written independently.
// Frame: ushort total length (header included), ushort message code, payload; little-endian;
// a string is a ushort byte count followed by its UTF-8 bytes.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Text;

namespace GameServer
{
    public class Writer
    {
        readonly List<byte> b = new List<byte>();
        public Writer Byte(byte v) { b.Add(v); return this; }
        public Writer Short(short v) { return UShort((ushort)v); }
        public Writer UShort(ushort v) { b.Add((byte)v); b.Add((byte)(v >> 8)); return this; }
        public Writer Int(int v) { return UInt((uint)v); }
        public Writer UInt(uint v) { UShort((ushort)v); return UShort((ushort)(v >> 16)); }
        public Writer String(string v) { var s = Encoding.UTF8.GetBytes(v ?? ""); UShort((ushort)s.Length); b.AddRange(s); return this; }
        public Writer Bytes(byte[] v) { b.AddRange(v); return this; }
        public byte[] Payload() { return b.ToArray(); }

        public static byte[] Frame(int code, byte[] payload)
        {
            var f = new byte[4 + payload.Length];
            BinaryPrimitives.WriteUInt16LittleEndian(f, (ushort)f.Length);
            BinaryPrimitives.WriteUInt16LittleEndian(f.AsSpan(2), (ushort)code);
            payload.CopyTo(f, 4);
            return f;
        }
    }

    public class Reader
    {
        readonly byte[] b;
        int p;
        public Reader(byte[] payload) { b = payload; }
        public byte Byte() { return b[p++]; }
        public short Short() { p += 2; return BinaryPrimitives.ReadInt16LittleEndian(b.AsSpan(p - 2)); }
        public ushort UShort() { p += 2; return BinaryPrimitives.ReadUInt16LittleEndian(b.AsSpan(p - 2)); }
        public int Int() { p += 4; return BinaryPrimitives.ReadInt32LittleEndian(b.AsSpan(p - 4)); }
        public uint UInt() { p += 4; return BinaryPrimitives.ReadUInt32LittleEndian(b.AsSpan(p - 4)); }
        public string String() { int n = UShort(); p += n; return Encoding.UTF8.GetString(b, p - n, n); }
    }
}
