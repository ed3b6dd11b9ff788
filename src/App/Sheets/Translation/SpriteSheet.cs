/*
 * A sheet's pixel size and frame list; Frames stays null until assigned.
 */
using System.Collections.Generic;

namespace App.Sheets.Translation
{
    public class SpriteSheet
    {
        public int Width;
        public int Height;
       
        public List<SpriteFrame> Frames;
        public SpriteSheet()
        {

        }
    }
}
