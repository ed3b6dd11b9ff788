/*
 * Paints the image at its own pixel size, centered in the client area, either whole or as the
 * pixel rectangle named by SourceRegion, and repaints on every Paint event over a double-buffered
 * surface.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace App.Sheets.Translation
{
    public class CenteredPictureBox : PictureBox
    {
        /// <summary>
        /// When null the whole Image is drawn; when set, only this rectangle of the image, in
        /// pixels, is copied to the center.
        /// </summary>
        public Rectangle? SourceRegion;
        public CenteredPictureBox()
        {
            this.DoubleBuffered = true;

            this.Paint += OnPaintImage;


        }

        private void OnPaintImage(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // The background is cleared before the null-image check, so removing the image leaves
            // the box empty on the next paint.
            g.Clear(this.BackColor);

            g.InterpolationMode = InterpolationMode.NearestNeighbor; //https://stackoverflow.com/questions/9775143/which-interpolation-mode-should-one-use-in-net-when-resizing-an-image/10560841          

            if (this.Image == null)
                return;

            // Offsets halve the spare space. A 200x100 client with a 50x40 region draws at (75,
            // 30). An image larger than the client gets negative offsets and is clipped evenly on
            // both sides.
            Size size = this.ClientSize;
            if (SourceRegion.HasValue == false)
            {
                g.DrawImage(this.Image,
                            new Rectangle((size.Width - this.Image.Width) / 2,
                                          (size.Height - this.Image.Height) / 2,
                                          this.Image.Width,
                                          this.Image.Height));
            }
            else
            {
                g.DrawImage(this.Image,
                            new Rectangle((size.Width - SourceRegion.Value.Width) / 2,
                                          (size.Height - SourceRegion.Value.Height) / 2,
                                          SourceRegion.Value.Width,
                                          SourceRegion.Value.Height),
                            SourceRegion.Value,
                            GraphicsUnit.Pixel);
            }
        }


    }
}
