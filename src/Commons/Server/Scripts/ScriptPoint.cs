/*
 * A mutable float 2D point passed between Lua scripts and server code. It converts from
 * System.Drawing Point and PointF and back to PointF. The static New gives scripts a factory.
 */
using System.Drawing;

namespace Commons.Server.Scripts
{
    [MoonSharp.Interpreter.MoonSharpUserData]
    public class ScriptPoint
    {
        public float x { get; set; }
        public float y { get; set; }

        public static ScriptPoint New(float x, float y)
        {
            return new ScriptPoint(x, y);
        }

        public ScriptPoint(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public ScriptPoint(Point v)
        {
            this.x = v.X;
            this.y = v.Y;
        }

        public ScriptPoint(PointF v)
        {
            this.x = v.X;
            this.y = v.Y;
        }

        public PointF ToPointF()
        {
            return new PointF(x, y);
        }
    }
}
