/*
 * Wraps Google.FlatBuffers in thin subclasses. ByteReader reads primitives at absolute byte
 * indexes. TableAccessor pairs a table's start position with its buffer to look up fields through
 * the vtable. BufferBuilder sends each typed AddField overload to the builder's matching add call.
 */
using Google.FlatBuffers;

namespace Core
{
    // The FlatBuffers types under the names the snapshot code uses, handing on to Google.FlatBuffers.
    public class ByteReader : ByteBuffer
    {
        public ByteReader(byte[] buffer) : base(buffer) { }

        public ulong GetULong(int index) => GetUlong(index);
        public uint GetUInt(int index) => GetUint(index);
        public byte GetByte(int index) => Get(index);
    }

    public struct TableAccessor
    {
        public int bb_pos;
        public ByteReader bb;

        public TableAccessor(int position, ByteReader buffer)
        {
            bb_pos = position;
            bb = buffer;
        }

        /// <summary>
        /// Returns the field's offset relative to bb_pos, or 0 when the vtable has no entry for it,
        /// so callers test for 0 before reading at bb_pos plus the result.
        /// </summary>
        public int FieldOffset(int vtableOffset)
        {
            return new Table(bb_pos, bb).__offset(vtableOffset);
        }
    }

    public struct Offset<T>
    {
        public int Value;

        public Offset(int value)
        {
            Value = value;
        }
    }

    public class BufferBuilder : FlatBufferBuilder
    {
        public BufferBuilder(int initialSize) : base(initialSize) { }

        public void AddField(int o, double x, double d) { AddDouble(o, x, d); }
        public void AddField(int o, ulong x, ulong d) { AddUlong(o, x, d); }
        public void AddField(int o, uint x, uint d) { AddUint(o, x, d); }
        /// <summary>
        /// The default comes in as a double and is narrowed to float, and AddFloat leaves the field
        /// out when x equals that narrowed default.
        /// </summary>
        public void AddField(int o, float x, double d) { AddFloat(o, x, (float)d); }
        public void AddField(int o, bool x, bool d) { AddBool(o, x, d); }
    }

    public static class BufferConstants
    {
        public static void CheckVersion() { FlatBufferConstants.FLATBUFFERS_25_2_10(); }
    }
}
