/*
 * Gives scripts a plain, mutable rectangle made of an origin plus a width and height.
 */
using MoonSharp.Interpreter;

namespace Commons.Server.Scripts {
    [MoonSharpUserData]
    public class ScriptRect {
        public float x { get; set; }
        public float y { get; set; }
        public float width { get; set; }
        public float height { get; set; }

        /// <summary>
        /// A static factory that scripts can call as ScriptRect.New.
        /// </summary>
        public static ScriptRect New(float x, float y, float width, float height) =>
            new ScriptRect(x, y, width, height);

        public ScriptRect(float x, float y, float width, float height) {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }
}
