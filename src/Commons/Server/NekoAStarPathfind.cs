/*
 * Defines small value types for tile-based path search. PathTile packs a tile's coordinates into
 * one integer key. AStarNode carries the path cost so far (g), the heuristic (h) and their sum f,
 * and compares nodes by f alone. NekoPlatformer tests whether a tile falls inside a rectangle.
 */
using System;
using Commons.Server;
using common;
using Neko;

namespace Commons.Server
{
    public struct PathTile
    {
        public int x;
        public int y;

        public PathTile(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public int GetKey()
        {
            // With x=3 and y=7 the key is 30007; keys stay distinct only while y is within
            // 0..9999.
            return x * 10000 + y;
        }
    }

    public struct AStarNode : IComparable
    {
        public PathTile tile;
        public PathTile? parent;
        public int g;
        public int h;
        public int f;

        public AStarNode(PathTile tile, PathTile? parent, int g, int h)
        {
            this.tile = tile;
            this.parent = parent;
            this.g = g;
            this.h = h;
            f = g + h;
        }

        public int CompareTo(object obj)
        {
            if (obj is AStarNode)
            {
                return f.CompareTo(((AStarNode)obj).f);
            }
            // Any other argument, null included, sorts before this node.
            return -1;
        }
    }

    public class NekoPlatformer
    {
        public readonly int x;
        public readonly int y;
        public readonly int width;
        public readonly int height;
    
        public NekoPlatformer(int x, int y, int width, int height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(int tileX, int tileY)
        {
            return tileX >= x && tileY >= y && tileX < x + width && tileY < y + height;
        }
    }
}
