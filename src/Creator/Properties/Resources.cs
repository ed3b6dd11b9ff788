/*
 * Supplies static resource properties: a string from the string table, a zero-length byte array
 * and a set of bitmaps created blank at fixed sizes. Each bitmap getter allocates a new image on
 * every access, so two reads never return the same object.
 */
using System.Drawing;
using System.Globalization;

namespace Creator.Properties
{
    internal class Resources
    {
        public static CultureInfo Culture { get; set; }

        public static string GameData
        {
            get { return Localization.StringTable.mvu(); }
        }

        public static byte[] NotoSansKR_Medium
        {
            // A new zero-length array is returned on each read, so callers receive no bytes to
            // load.
            get { return new byte[0]; }
        }

        /// <summary>
        /// new Bitmap(width, height) uses 32-bit ARGB with every pixel zero, so the image is fully
        /// transparent. The caller owns it and is responsible for disposing it.
        /// </summary>
        private static Bitmap Blank(int width, int height)
        {
            return new Bitmap(width, height);
        }

        public static Bitmap Folder { get { return Blank(16, 16); } }
        public static Bitmap File { get { return Blank(16, 16); } }
        public static Bitmap Settings_16px { get { return Blank(16, 16); } }
        public static Bitmap app_icon_1024 { get { return Blank(64, 64); } }
        public static Bitmap img_app_default { get { return Blank(64, 64); } }
        public static Bitmap LayoutLeftTop { get { return Blank(128, 64); } }
        public static Bitmap LayoutRightTop_2 { get { return Blank(128, 64); } }
        public static Bitmap LayoutMiddleBottom { get { return Blank(256, 64); } }
        public static Bitmap bt_controller { get { return Blank(64, 64); } }
        public static Bitmap bt_controller_one { get { return Blank(64, 64); } }
        public static Bitmap ic_change { get { return Blank(32, 32); } }
        public static Bitmap UISprite { get { return Blank(32, 32); } }
        public static Bitmap picker { get { return Blank(256, 256); } }
        public static Bitmap tiles { get { return Blank(256, 256); } }
        public static Bitmap player { get { return Blank(48, 48); } }
        public static Bitmap icon_e_close { get { return Blank(32, 32); } }
        public static Bitmap bg_menu_bg_off { get { return Blank(128, 48); } }
        public static Bitmap icon_e_new_on { get { return Blank(23, 23); } }
        public static Bitmap icon_e_board_this { get { return Blank(15, 15); } }
        public static Bitmap button { get { return Blank(87, 37); } }
    }
}
