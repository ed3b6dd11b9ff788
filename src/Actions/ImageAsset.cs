/*
 * Wraps a GameResource that names an image file under the project folder and loads its bitmap only
 * when first read, then keeps it until ReleaseImages. The autotile sheet is built from that bitmap
 * the same way. Load errors are swallowed, so the getters return null instead of throwing.
 * firstFrameRect takes a frame from the sprite's action data or else from its cell grid.
 * DeleteFile and ReleaseImages dispose the cached images so the file can be replaced or removed.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Dialogs;
using GameData;
using Localization;

namespace Actions
{
	public class ImageAsset : ChangeTracker
	{
		/// <summary>
		/// Set after the first load attempt even if it failed, so a broken file is tried only once
		/// until ReleaseImages clears this flag.
		/// </summary>
		private bool imageLoaded = false;

		private Image imageCache;

		private GameResource resource;

		private Image autotileCache;

		private bool autotileLoaded = false;

		public int autotileCount;

		public GameResource Data
		{
			get
			{
				return resource;
			}
			private set
			{
				resource = value;
			}
		}

		public string Id => Data.id;

		public GameResource data => Data;

		public string id => Id;

		public string FilePath => System.IO.Path.Combine(Project.instance.ProjectPath, Data.folder, Data.name);

		/// <summary>
		/// The copy wraps the result of Helpers.DeepCloneMessage rather than Data itself, and its
		/// image caches start empty.
		/// </summary>
		public ImageAsset Clone()
		{
			return new ImageAsset(Helpers.DeepCloneMessage(Data));
		}

		public ImageAsset(GameResource data)
		{
			this.Data = data;
		}

		public ImageAsset(string folder, string name)
		{
			Data = new GameResource();
			// New resources get a fresh GUID string as their id.
			Data.id = global::System.Guid.NewGuid().ToString();
			Data.folder = folder;
			// Backslashes become forward slashes, so "chars\hero.png" is stored as
			// "chars/hero.png".
			Data.name = name.Replace('\\', '/');
		}

		public void SetData(GameResource image)
		{
			this.Data = image;
			// This marks the project as changed, not this tracker's own flag.
			Project.instance.MarkChanged();
		}

		public virtual void ExportFile(string url)
		{
			using (SaveFileDialog saveFileDialog = new SaveFileDialog())
			{
				saveFileDialog.Filter = StringTable.ImageFileFilter();
				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					// Copies the file to the path the user picked and overwrites any file already
					// there.
					System.IO.File.Copy(FilePath, saveFileDialog.FileName, true);
				}
			}
		}

		public override string ToString()
		{
			return Data.name;
		}

		public Image image
		{
			get
			{
				if (!imageLoaded)
				{
					try
					{
						string path;
						// Images in the alternate folder load from a sibling file instead: for
						// "dir/hero.png" the path becomes "dir/hero" plus the alternate suffix.
						if (Data.folder == StringTable.AlternateImageFolder())
						{
							path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(FilePath), System.IO.Path.GetFileNameWithoutExtension(FilePath) + StringTable.AlternateImageSuffix());
						}
						else
						{
							path = FilePath;
						}
						// The file is copied into memory so its handle closes when this block
						// ends. Image.FromStream needs its stream open for the image's lifetime,
						// so the memory stream is not disposed.
						using (System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read))
						{
							System.IO.MemoryStream ms = new System.IO.MemoryStream();
							fs.CopyTo(ms);
							ms.Position = 0;
							imageCache = Image.FromStream(ms);
						}
					}
					catch (global::System.Exception)
					{
					}
				}
				imageLoaded = true;
				return imageCache;
			}
		}

		public Image autotileImage
		{
			get
			{
				if (!autotileLoaded)
				{
					// When the base image is missing, autotileLoaded stays false.
					if (image == null)
					{
						return null;
					}
					// The flag is set before the build, so a build that throws is not tried again.
					// autotileCount is filled by the out argument.
					autotileLoaded = true;
					try
					{
						autotileCache = AutoTile.BuildAutoTileSheet(image, 1, out autotileCount);
					}
					catch
					{
					}
				}
				return autotileCache;
			}
		}

		public Rectangle firstFrameRect
		{
			get
			{
				if (image == null)
				{
					return new Rectangle(0, 0, 0, 0);
				}
				// Sprite type 1 uses the first cell of the first action that has any nodes. If no
				// action has nodes, the grid size below is used.
				if (Data.spriteType == 1)
				{
					SpriteAction action = Data.actions.FirstOrDefault((SpriteAction candidate) => candidate.nodes.Count > 0);
					if (action != null)
					{
						SpriteActionCell cell = action.nodes[0];
						return new Rectangle(cell.x, cell.y, cell.width, cell.height);
					}
				}
				// A cell count of zero or less counts as 4. For example, a 128x192 image with
				// spriteCellX 0 and spriteCellY 3 gives a 32x64 frame.
				return new Rectangle(0, 0, image.Width / ((Data.spriteCellX <= 0) ? 4 : Data.spriteCellX), image.Height / ((Data.spriteCellY <= 0) ? 4 : Data.spriteCellY));
			}
		}

		public SpriteAction FindAction(string name)
		{
			// Returns null when no action has this name. When several match, the first one is
			// returned.
			return Data.actions.Find((SpriteAction action) => action.name == name);
		}

		public void DeleteFile()
		{
			// The cached images are disposed before the delete, and any delete error is ignored.
			ReleaseImages();
			try
			{
				System.IO.File.Delete(FilePath);
			}
			catch
			{
			}
		}

		public void ReleaseImages()
		{
			try
			{
				// Clearing both flags makes the next read of image or autotileImage load again
				// from disk.
				imageLoaded = false;
				imageCache?.Dispose();
				imageCache = null;
				autotileLoaded = false;
				autotileCache?.Dispose();
				autotileCache = null;
			}
			catch
			{
			}
		}

		public class FrameMode
		{
			public const int ModeStatic = 0;
			public const int ModeLoop = 1;
			public const int ModeRandom = 2;
		}
	}
}
