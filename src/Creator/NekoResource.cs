/*
 * Wraps one project resource record, finds its file under the project folder, and loads its image
 * and a generated autotile image on first access, then caches them. The autotile image is built
 * from the loaded image. The first-frame rectangle comes from the image size plus the record's
 * sprite settings. Dispose clears the cached images so the next image access reads the file again.
 * Delete calls Dispose before removing the file.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Commons;
using network;

namespace Creator
{
	public class NekoResource : NekoSavableEntity
	{
		public class Type
		{
			public const int PICTURE = 0;
			public const int SPRITE = 1;
			public const int SPINE = 2;
		}

		public TGameResource data { get; private set; }
		public string id { get { return data.id; } }
		/// <summary>
		/// Joins the project folder, the record's folder and its name; names made by the second
		/// constructor use '/' separators.
		/// </summary>
		public string path { get { return Path.Combine(NekoProject.instance.path, data.folder, data.name); } }
		public NekoResource Clone()
		{
			return new NekoResource(Utility.Clone(data));
		}

		public NekoResource(TGameResource data)
		{
			this.data = data;
		}

		/// <summary>
		/// Makes a new record with a fresh GUID id, storing the relative path with every backslash
		/// turned into '/'.
		/// </summary>
		public NekoResource(string folder, string path)
		{
			data = new TGameResource();
			data.id = Guid.NewGuid().ToString();
			data.folder = folder;
			data.name = path.Replace('\\', '/');
		}

		/// <summary>
		/// Replaces the record and marks the whole project as changed; this entity's own flag is
		/// left alone.
		/// </summary>
		public void Refresh(TGameResource data)
		{
			this.data = data;
			NekoProject.instance.MarkAsChanged();
		}

		/// <summary>
		/// Copies the resource file to the chosen target and overwrites any file already there;
		/// cancelling the dialog does nothing.
		/// </summary>
		public virtual void Export(string path)
		{
			using (var dialog = new SaveFileDialog())
			{
				dialog.Filter = "PNG file(*.png)|*.png";
				if (dialog.ShowDialog() == DialogResult.OK)
					File.Copy(this.path, dialog.FileName, true);
			}
		}

		public override string ToString()
		{
			return data.name;
		}

		private bool _loaded;
		private Image _image;
		public Image image
		{
			get
			{
				// _loaded is set even when loading throws, so a missing or unreadable file is
				// tried only once and the image stays null until Dispose resets the flag.
				if (!_loaded)
				{
					try
					{
						string str;
						// Spines resources show the PNG with the same base name in the same
						// folder, so "hero" with any extension gives "hero.png".
						if (data.folder == "Spines")
						{
							var folder = Path.GetDirectoryName(path);
							var filename = Path.GetFileNameWithoutExtension(path);
							str = Path.Combine(folder, filename + ".png");
						}
						else
						{
							str = path;
						}
						// The bytes are copied into memory so the FileStream can close at once;
						// the MemoryStream stays open because Image.FromStream needs its stream
						// for the life of the image.
						using (var stream = new FileStream(str, FileMode.Open, FileAccess.Read))
						{
							var memory = new MemoryStream();
							stream.CopyTo(memory);
							memory.Position = 0;
							_image = Image.FromStream(memory);
						}
					}
					catch (Exception) { }
				}
				_loaded = true;
				return _image;
			}
		}

		private Image _autotileImage;
		public int autotileAniCount;
		private bool _loadedAutotile;
		public Image autotileImage
		{
			get
			{
				if (!_loadedAutotile)
				{
					// This return leaves _loadedAutotile unset, so a later access tries again.
					if (image == null)
						return null;

					// The flag is set before generating, so a generator that throws is not called
					// again; autotileAniCount is filled by the same call.
					_loadedAutotile = true;
					try
					{
						_autotileImage = NekoAutotile.GenerateAutotile(image, 1, out autotileAniCount);
					}
					catch { }
				}
				return _autotileImage;
			}
		}

		public Rectangle firstFrameRect
		{
			get
			{
				if (image == null)
					return new Rectangle();
				// Sprite type 1 takes the first node of the first action that has nodes. Otherwise
				// the image is split into a grid that defaults to 4x4 when a cell count is zero or
				// less, so a 128x192 image gives a 32x48 frame.
				if (data.spriteType == 1)
				{
					var action = data.actions.FirstOrDefault(x => x.nodes.Count > 0);
					if (action != null)
					{
						var node = action.nodes[0];
						return new Rectangle(node.x, node.y, node.width, node.height);
					}
				}
				return new Rectangle(0, 0, image.Width / (data.spriteCellX <= 0 ? 4 : data.spriteCellX), image.Height / (data.spriteCellY <= 0 ? 4 : data.spriteCellY));
			}
		}

		public TGameSpriteAction GetAction(string actionName)
		{
			// Returns the first action whose name matches, or null.
			return data.actions.Find(x => x.name == actionName);
		}

		public void Delete()
		{
			Dispose();
			try
			{
				File.Delete(path);
			}
			catch { }
		}

		public void Dispose()
		{
			try
			{
				// Clearing _loaded makes the next image access read the file again.
				_loaded = false;
				if (_image != null)
				{
					_image.Dispose();
				}
				_image = null;
				if (_autotileImage != null)
				{
					_autotileImage.Dispose();
				}
				_autotileImage = null;
			}
			catch { }
		}
	}
}
