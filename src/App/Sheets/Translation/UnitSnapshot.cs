/*
 * Reads and writes one record of a unit's timestamp, id, state, position, direction, velocity,
 * command and a position flag stored as a table inside a byte buffer. Readers call GetRootAs,
 * which binds a TableAccessor to the table start. Each property then looks up its slot and falls
 * back to zero or false when the slot is absent. Writers call StartSnapshot, any Add methods, then
 * EndSnapshot on one BufferBuilder, or call CreateSnapshot to do all three. The slot index each
 * Add method passes must match the offset its getter reads.
 */
using Core;
using System;

namespace App.Sheets.Translation
{
    public struct UnitSnapshot : Core.IPacketSink
    {
        /// <summary>
        /// Set only by Init, so every getter needs Init, Bind or GetRootAs to have run first.
        /// </summary>
        private Core.TableAccessor table;
        public Core.ByteReader ByteBuffer
        {
            get { return table.bb; }
        }

        public static void Reset() { BufferConstants.CheckVersion(); }

        public static UnitSnapshot GetRootAs(Core.ByteReader buffer) { return GetRootAs(buffer, new UnitSnapshot()); }
        public static UnitSnapshot GetRootAs(Core.ByteReader buffer, UnitSnapshot snapshot)
        {
            // The int at the buffer's current position is an offset relative to that position, so
            // Position 4 holding 12 binds the table at 16. UnitSnapshot is a struct passed by
            // value, so the caller's snapshot argument stays unchanged and only the returned copy
            // is bound.
            return snapshot.Bind(buffer.GetInt(buffer.Position) + buffer.Position, buffer);
        }

        public void Init(int position, Core.ByteReader buffer)
        {
            this.table = new Core.TableAccessor(position, buffer);
        }

        /// <summary>
        /// Returns a copy of this struct after Init, which allows chained reads such as new
        /// UnitSnapshot().Bind(p, bb).PosX.
        /// </summary>
        public UnitSnapshot Bind(int position, Core.ByteReader buffer)
        {
            this.Init(position, buffer);
            return this;
        }

        public double Timestamp
        {
            get
            {
                // FieldOffset is given 4 + 2 × the field's slot index from the Add methods, so
                // slot 0 is 4 and FixPosition, slot 9, is 22. A result of 0 means the field was
                // not stored, and the getter returns the type's zero.
                int offset = this.table.FieldOffset(4);
                return offset != 0 ? this.table.bb.GetDouble(offset + this.table.bb_pos) : (double)0;
            }
        }

        public ulong UnitID
        {
            get
            {
                int offset = this.table.FieldOffset(6);
                return offset != 0 ? this.table.bb.GetULong(offset + this.table.bb_pos) : (ulong)0;
            }
        }

        public uint State
        {
            get
            {
                int offset = this.table.FieldOffset(8);
                return offset != 0 ? this.table.bb.GetUInt(offset + this.table.bb_pos) : (uint)0;
            }
        }

        public int PosX
        {
            get
            {
                int offset = this.table.FieldOffset(10);
                return offset != 0 ? this.table.bb.GetInt(offset + this.table.bb_pos) : (int)0;
            }
        }

        public int PosY
        {
            get
            {
                int offset = this.table.FieldOffset(12);
                return offset != 0 ? this.table.bb.GetInt(offset + this.table.bb_pos) : (int)0;
            }
        }

        public int Direction
        {
            get
            {
                int offset = this.table.FieldOffset(14);
                return offset != 0 ? this.table.bb.GetInt(offset + this.table.bb_pos) : (int)0;
            }
        }

        public float VelX
        {
            get
            {
                int offset = this.table.FieldOffset(16);
                return offset != 0 ? this.table.bb.GetFloat(offset + this.table.bb_pos) : (float)0;
            }
        }

        public float VelY
        {
            get
            {
                int offset = this.table.FieldOffset(18);
                return offset != 0 ? this.table.bb.GetFloat(offset + this.table.bb_pos) : (float)0;
            }
        }

        public int Command
        {
            get
            {
                int offset = this.table.FieldOffset(20);
                return offset != 0 ? this.table.bb.GetInt(offset + this.table.bb_pos) : (int)0;
            }
        }

        public bool FixPosition
        {
            get
            {
                int offset = this.table.FieldOffset(22);
                // Any nonzero stored byte reads as true.
                return offset != 0 ? 0 != this.table.bb.GetByte(offset + this.table.bb_pos) : false;
            }
        }

        public static Offset<UnitSnapshot> CreateSnapshot
        (
            BufferBuilder builder,
            double Timestamp = 0d,
            ulong UnitID = 0,
            uint State = 0,
            int PosX = 0,
            int PosY = 0,
            int Direction = 0,
            float VelX = 0f,
            float VelY = 0f,
            int Command = 0,
            bool FixPosition = false
        )
        {
            // Fields are added largest first: the two 8-byte values, then the 4-byte ones, then
            // the 1-byte bool. Each Add passes its own slot index, so this order changes only the
            // byte layout, never which getter sees which value.
            builder.StartTable(10);
            AddUnitId(builder, UnitID);
            AddTimestamp(builder, Timestamp);
            AddCommand(builder, Command);
            AddVelY(builder, VelY);
            AddVelX(builder, VelX);
            AddDirection(builder, Direction);
            AddPosY(builder, PosY);
            AddPosX(builder, PosX);
            AddState(builder, State);
            AddFixPosition(builder, FixPosition);
            return EndSnapshot(builder);
        }

        /// <summary>
        /// Opens a table with ten slots, indices 0 to 9. Add calls must follow it, and EndSnapshot
        /// must close it on the same builder.
        /// </summary>
        public static void StartSnapshot(Core.BufferBuilder builder) { builder.StartTable(10); }
        /// <summary>
        /// The last argument is the same default the matching getter falls back to, so a field set
        /// to its default reads back the same whether or not the builder stores it.
        /// </summary>
        public static void AddTimestamp(Core.BufferBuilder builder, Double value) { builder.AddField(0, value, 0.0); }
        public static void AddUnitId(Core.BufferBuilder builder, UInt64 value) { builder.AddField(1, value, 0); }
        public static void AddState(Core.BufferBuilder builder, UInt32 value) { builder.AddField(2, value, 0); }
        public static void AddPosX(Core.BufferBuilder builder, Int32 value) { builder.AddInt(3, value, 0); }
        public static void AddPosY(Core.BufferBuilder builder, Int32 value) { builder.AddInt(4, value, 0); }
        public static void AddDirection(Core.BufferBuilder builder, Int32 value) { builder.AddInt(5, value, 0); }
        public static void AddVelX(Core.BufferBuilder builder, Single value) { builder.AddField(6, value, 0.0); }
        public static void AddVelY(Core.BufferBuilder builder, Single value) { builder.AddField(7, value, 0.0); }
        public static void AddCommand(Core.BufferBuilder builder, Int32 value) { builder.AddInt(8, value, 0); }
        public static void AddFixPosition(Core.BufferBuilder builder, Boolean value) { builder.AddField(9, value, false); }
        /// <summary>
        /// Closes the table opened by StartSnapshot and wraps the position the builder returns as a
        /// typed offset.
        /// </summary>
        public static Core.Offset<UnitSnapshot> EndSnapshot(Core.BufferBuilder builder) { return new Core.Offset<UnitSnapshot>(builder.EndTable()); }
    }
}
