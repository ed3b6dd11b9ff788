/*
 * Holds grid constants and small conversions between numeric ids, slot indices, points and
 * direction codes. RowOf and ColumnOf split ids 1 to 336 into seven groups of 48, while ToSlot
 * places ids into an 8-wide slot grid. DirectionOf and ApplyDirection convert between points and
 * direction codes or bit flags.
 */
using System.Drawing;

namespace GameData
{
    public static class GridMath
    {
        public const int GridSize = 32;

        public const float MoveThreshold = 0.1f;

        public const float MoveLimit = 31.9f;

        public const int CellCount = 8;

        public const int TableSize = 256;

        public const string DefaultToken = "AGARAMU@HALA";

        /// <summary>
        /// Positive Y is checked before X, then positive X, negative Y and negative X, so (1,1)
        /// gives 0, (0,-2) gives 2 and (0,0) gives -1.
        /// </summary>
        public static int DirectionOf(PointF point)
        {
            if (point.Y > float.Epsilon)
            {
                return 0;
            }
            if (point.X > float.Epsilon)
            {
                return 1;
            }
            if ((double)point.Y < -1e-45f)
            {
                return 2;
            }
            if ((double)point.X < -1e-45f)
            {
                return 3;
            }
            return -1;
        }

        public static bool IsValidId(int id)
        {
            return id > 0 && id < 337;
        }

        /// <summary>
        /// Id 0 and ids of 337 or more give 0. Otherwise every 48 ids share a row, so 48 gives 1,
        /// 49 gives 2 and 336 gives 7.
        /// </summary>
        public static int RowOf(int id)
        {
            if (id >= 337)
            {
                return 0;
            }
            if (id == 0)
            {
                return 0;
            }
            return (id - 1) / 48 + 1;
        }

        public static int ColumnOf(int id)
        {
            if (id >= 337)
            {
                return 0;
            }
            if (id == 0)
            {
                return 0;
            }
            // Position within the 48-id group, from 0 to 47, so 49 gives 0.
            return (id - 1) % 48;
        }

        public static int ToSlot(int id)
        {
            int column = id % 8;
            int row = id / 8;
            // Ids from 1 to 336 land in row 0 at the column RowOf would return, so 100 gives slot
            // 3. Ids of 337 and above fill rows from 1 onward, eight per row, so 337 gives 8 and
            // 345 gives 16.
            if (id < 337)
            {
                if (id == 0)
                {
                    column = row = 0;
                }
                else
                {
                    column = (id - 1) / 48 + 1;
                    row = 0;
                }
            }
            else
            {
                id -= 337;
                column = id % 8;
                row = id / 8 + 1;
            }
            return row * 8 + column;
        }

        /// <summary>
        /// For X, bit 2 (-1) wins over bit 1 (+1); for Y, bit 8 (-1) wins over bit 4 (+1). An axis
        /// with neither bit set becomes 0, so flags 3 give (-1, 0) and flags 5 give (1, 1).
        /// </summary>
        public static void ApplyDirection(int flags, ref PointF point)
        {
            if ((flags & 2) != 0)
            {
                point.X = -1f;
            }
            else if ((flags & 1) != 0)
            {
                point.X = 1f;
            }
            else
            {
                point.X = 0f;
            }
            if ((flags & 8) != 0)
            {
                point.Y = -1f;
                return;
            }
            if ((flags & 4) != 0)
            {
                point.Y = 1f;
                return;
            }
            point.Y = 0f;
        }
    }
}
