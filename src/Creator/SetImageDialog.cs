/*
 * Lets the user pick an image from the project's resources and mark a rectangle on it, snapped to
 * a grid when asked. ShowFor stores the folder, image id and starting rectangle in fields, then
 * shows the dialog modally. Load fills the list with the images in that folder or the common
 * folder, sorted by name, behind a no-image entry, and selects the requested image. Mouse handlers
 * rebuild k_rect from the drag start point and the pointer. Refresh redraws the canvas and allows
 * OK only when no image is chosen or a rectangle exists. ShowFor then reads the final selection
 * and k_rect.
 */
using Creator.Components;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Actions;
using Localization;
using App.Sheets.Translation;

namespace Creator
{
	public partial class SetImageDialog : Form
	{
		private string k_folderName;
		private string k_imageId;
		/// <summary>
		/// Image point where the current drag began, set by MouseDown and used by every MouseMove.
		/// </summary>
		private Point k_rectBasePoint;
		private Rectangle? k_rect;

		public SetImageDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Returns null on cancel, the image id with its rectangle when both exist, and otherwise
		/// the key from StringTable.GetString34() with an empty rectangle.
		/// </summary>
		public KeyValuePair<string, Rectangle>? ShowFor(string folderName, string imageId = null, Rectangle? rect = null)
		{
			k_folderName = folderName;
			k_imageId = imageId;
			k_rect = rect;
			if (ShowDialog() == DialogResult.OK)
			{
				var data = m_listBox_image.SelectedValue as ImageAsset;
				if (data != null && k_rect.HasValue)
				{
					return new KeyValuePair<string, Rectangle>(data.Id, k_rect.Value);
				}
				
				return new KeyValuePair<string, Rectangle>(StringTable.GetString34(), default(Rectangle));
			}
			else
			{
				return null;
			}
		}

		private void listBox_charaSets_load(object a, EventArgs b)
		{
			// Only images that pass imgForThisForm are listed, each labelled by its data name.
			var list = new List<NameData<ImageAsset>>(Project.instance.Resources.Values.Where(imgForThisForm).Select(p => new NameData<ImageAsset>(p.Data.name, p)));
			list.Sort((l, r) => l.name.CompareTo(r.name));
			// Index 0 holds a no-image entry with a null value, which leaves the image choice
			// empty.
			list.Insert(0, new NameData<ImageAsset>(StringTable.NoImageItemText(), null));
			ControlExtensions.FillListBox(m_listBox_image, list, null, false);
			ControlExtensions.SelectListValueSafe(m_listBox_image, Project.instance.Resources.Values.Where(imgForThisForm).FirstOrDefault(imgForThisForm2));
			// If the selection lands on the no-image entry, the first image is selected instead,
			// when one exists.
			if (m_listBox_image.SelectedIndex == 0)
			{
				ControlExtensions.SelectListIndexSafe(m_listBox_image, 1);
			}

			Refresh();
			// Subscribed only after the first selection, so the rectangle given to ShowFor is not
			// cleared while loading.
			m_listBox_image.SelectedValueChanged += listBox_image_SelectedValueChanged;
		}

		private void pictureBox_image_MouseMove(object a, MouseEventArgs b)
		{
			if (b.Button != MouseButtons.Left) return;

			int wSpan = 1;
			int hSpan = 1;
			var data = m_listBox_image.SelectedValue as ImageAsset;
			if (data == null) return;
			if (data.image == null) return;

			// Snapping happens only when the grid checkbox is enabled and the switch-cell box is
			// checked; otherwise spans of 1 keep exact pixels.
			if (checkBox_showGrid.Enabled && checkBox_switchCell.Checked)
			{
				wSpan = Math.Max(1, data.image.Width / (int)intBox_rows.Value);
				hSpan = Math.Max(1, data.image.Height / (int)intBox_columns.Value);
			}

			// The start rounds down and the end rounds up to cell edges, so the rectangle covers
			// every touched cell; with width 64 and 4 rows, wSpan is 16, and a drag from x 10 to
			// 40 gives x1 0 and x2 ceil(2.5)*16 = 48.
			int x1 = Math.Min(data.image.Width, Math.Min(k_rectBasePoint.X, b.X)) / wSpan * wSpan;
			int y1 = Math.Min(data.image.Height, Math.Min(k_rectBasePoint.Y, b.Y)) / hSpan * hSpan;
			int x2 = (int)Math.Ceiling((float)Math.Min(data.image.Width, Math.Max(k_rectBasePoint.X, b.X)) / wSpan) * wSpan;
			int y2 = (int)Math.Ceiling((float)Math.Min(data.image.Height, Math.Max(k_rectBasePoint.Y, b.Y)) / hSpan) * hSpan;
			k_rect = new Rectangle(x1, y1, x2 - x1, y2 - y1);

			Refresh();
		}

		private void pictureBox_image_MouseDown(object a, MouseEventArgs b)
		{
			k_rectBasePoint = b.Location;
			// Reuses MouseMove so a left click alone selects the cell under the pointer.
			pictureBox_image_MouseMove(a, b);
		}

		private void imageChanged(object a, EventArgs b)
		{
			var data = m_listBox_image.SelectedValue as ImageAsset;
			if (data == null)
			{
				k_rect = null;
				return;
			}

			// A new image with no rectangle gets the top-left cell, sized as image width over rows
			// by height over columns.
			if (!k_rect.HasValue)
			{
				if (data.image != null)
				{
					int wSpan = data.image.Width / (int)intBox_rows.Value;
					int hSpan = data.image.Height / (int)intBox_columns.Value;
					k_rect = new Rectangle(0, 0, wSpan, hSpan);
				}

				Refresh();
			}
		}

		public override void Refresh()
		{
			base.Refresh();
			m_canvas.Invalidate();
			// OK stays disabled while an image is selected but no rectangle has been drawn.
			button_ok.Enabled = m_listBox_image.SelectedValue == null || k_rect.HasValue;
		}

		private void pictureBox_image_Paint(object a, PaintEventArgs b)
		{
			b.Graphics.Clear(System.Drawing.Color.White);
			var data = m_listBox_image.SelectedValue as ImageAsset;
			if (data == null || data.image == null)
			{
				return;
			}

			b.Graphics.DrawImage(data.image, 0, 0, data.image.Width, data.image.Height);
			if (checkBox_showGrid.Checked)
			{
				// Spans are at least 1 so the loop bounds below never divide by zero.
				int wSpan = Math.Max(1, data.image.Width / (int)intBox_rows.Value);
				int hSpan = Math.Max(1, data.image.Height / (int)intBox_columns.Value);
				using (var pen = new Pen(Color.FromArgb(30, 0, 0, 0)))
				{
					// Draws lines at 0 through the last multiple of wSpan; a 64-pixel width with
					// 16-pixel cells gives 5 lines.
					for (int i = 0; i <= data.image.Width / wSpan; i++)
					{
						b.Graphics.DrawLine(pen, new Point(i * wSpan, 0), new Point(i * wSpan, data.image.Height));
					}

					for (int i = 0; i <= data.image.Height / hSpan; i++)
					{
						b.Graphics.DrawLine(pen, new Point(0, i * hSpan), new Point(data.image.Width, i * hSpan));
					}
				}
			}

			if (k_rect != null)
			{
				b.Graphics.DrawRectangle(Pens.Black, k_rect.Value);
			}
		}

		private bool imgForThisForm(ImageAsset a)
		{
			return a.Data.folder == k_folderName || a.Data.folder == StringTable.CommonFolderName();
		}

		private bool imgForThisForm2(ImageAsset a)
		{
			return a.Id == k_imageId;
		}

		private void pictureBox_image_DoubleClick(object a, EventArgs b)
		{
			// Refresh runs first so the OK state matches the current selection before the double
			// click accepts it.
			Refresh();
			if (button_ok.Enabled)
			{
				DialogResult = DialogResult.OK;
			}
		}

		private void checkBox_showGrid_CheckedChanged(object a, EventArgs b)
		{
			Refresh();
		}

		private void listBox_image_SelectedValueChanged(object sender, EventArgs e)
		{
			k_rect = null;
			Refresh();
		}
	}
}
