/*
 * One frame: its pixel rectangle, a label span and extra data.
 */
using System.Drawing;

namespace App.Sheets.Translation
{
    public class SpriteFrame
    {
        public Rectangle Bounds;

        public TextSpan Label;
        public Platform Extra;
    }
}
