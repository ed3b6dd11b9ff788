/*
 * Shows the project's resources grouped by folder kind and lets the user add, remove, overwrite,
 * clone, export, preview and clear cached images for them. When it loads, it fills the kind tree,
 * applying the optional filter. It then rescans each allowed folder on disk so that the project
 * registry gains new files and drops entries whose files are gone. Refresh rebuilds the list for
 * the selected kind and UpdateButton syncs the buttons and preview image, and most edits call them
 * afterwards. In selector mode, OK or a double-click writes the chosen id to the static PickedId
 * and closes the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Actions;
using App.Sheets.Translation;
using Creator.Components;
using Dialogs;
using GameData;
using Localization;

namespace Creator
{
	public class ResourceManagerDialog : Form
	{
		/// <summary>
		/// When true, the OK button is shown and a double-click picks the item instead of
		/// previewing it.
		/// </summary>
		private bool isSelector = false;
		/// <summary>
		/// Static, so it is shared by every instance of the dialog; it is reset on each Load and
		/// read by callers after the dialog closes.
		/// </summary>
		public static string PickedId = null;
		/// <summary>
		/// Folder names split on commas and matched exactly; null means every folder is shown and
		/// scanned.
		/// </summary>
		private string[] kindFilter;
		/// <summary>
		/// An id to preselect once; Refresh consumes it and sets it back to null.
		/// </summary>
		private string selectedId;
		/// <summary>
		/// When true, selection changes skip UpdateButton but still update the preview image.
		/// </summary>
		private bool supressUpdateNode;

		private IContainer components = null;
		private Button btnAddNoDuplicate;
		private Button btnCancel;
		private TreeView tvKind;
		private Button btnAdd;
		private Button btnRemove;
		private ListBox lbInstances;
		private Button btnOk;
		private PictureBox pb;
		private Label lblInfo;
		private ColorPanel panelMain;
		private Button btnPreview;
		private ContextMenuStrip contextMenuStrip2;
		private ToolStripMenuItem clearCacheToolStripMenuItem;
		private ToolStripMenuItem cloneToolStripMenuItem;
		private ToolStripMenuItem overwriteToolStripMenuItem;
		private ToolStripMenuItem exportToolStripMenuItem;
		private Button btnMarketBrowser;

		public ResourceManagerDialog(bool isSelector = false, string kindFilter = null, string selectedId = null)
		{
			InitializeComponent();
			this.isSelector = isSelector;
			this.kindFilter = kindFilter?.Split(',');
			this.selectedId = selectedId;
			// OK is both visible and enabled only in selector mode.
			this.btnOk.Visible = btnOk.Enabled = isSelector;
		}

		private void ResourceManagerDialog_Load(object sender, EventArgs e)
		{
			var project = Project.instance;
			PickedId = null;

			// Any failure while reading the process path is only logged, and the market button
			// stays visible.
			try
			{
				// Hide the market browser button for matching executables
				string currEXE = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
				if (currEXE.Contains(StringTable.ExeMarkerA()) &&
					currEXE.Contains(StringTable.ExeMarkerB()))
				{
					btnMarketBrowser.Visible = false;
					btnMarketBrowser.Enabled = false;
				}
			}
			catch (Exception connectEx)
			{
				System.Console.WriteLine(StringTable.LoadErrorLogPrefix() + connectEx.Message);
			}
			
			foreach (var kind in Project.ResourceFolders)
			{
				if (this.kindFilter == null || this.kindFilter.Contains(kind))
				{
					// The node's Tag holds the folder name, and every other method reads the
					// selected kind from it.
					tvKind.Nodes.Add(kind).Tag = kind;

				}
			}

			// Setting SelectedNode raises AfterSelect, whose Refresh consumes selectedId before
			// the disk scan has run. Saving and restoring the id lets the final Refresh apply it.
			// At least one folder must pass the filter, or Nodes[0] throws.
			var _selectedId = this.selectedId;
			tvKind.SelectedNode = tvKind.Nodes[0];
			this.SetImportExportTarget();
			this.selectedId = _selectedId;
			Refresh();
		}

		/// <summary>
		/// For each allowed folder, this collects the lowercase names of registered resources.
		/// SearchFiles registers new files and strikes out the names still found on disk. Whatever
		/// remains had no file, so its resource is removed.
		/// </summary>
		private void SetImportExportTarget()
		{
			var project = Project.instance;

			foreach (var folder in Project.ResourceFolders)
			{
				if(this.kindFilter != null && !this.kindFilter.Contains(folder))
				{
					continue;
				}

				List<string> oldresourceNames = Project.instance.Resources.Values.Where(n => n.Data.folder == folder).Select(n => n.Data.name.ToLower()).ToList();
				// Base URI against which each file path is made relative to form the resource
				// name.
				var folderUri = new Uri(Path.Combine(project.ProjectPath, folder) + StringTable.GetString299());
				
				int totalFilenum = SearchFiles(folder, folderUri, Path.Combine(project.ProjectPath, folder), ref oldresourceNames);
				foreach (var name in oldresourceNames)
				{
					// Matches on folder and lowercase name, the same form in which names were
					// collected.
					var removeID = Project.instance.Resources.Values.FirstOrDefault(n => n.Data.folder == folder && n.Data.name.ToLower() == name)?.Id;

					if (removeID != null)
					{
						project.RemoveResource(removeID);
					}
				}
			}
		}
		/// <summary>
		/// Recurses into subfolders before handling the files of the current folder, and returns
		/// the number of files considered. A resource name is the path relative to the folder root
		/// with forward slashes, for example root/sub/a.png becomes "sub/a.png".
		/// </summary>
		private static int SearchFiles(string targetFolder, Uri folderUri, string searchFolder, ref List<string> oldResourceNames )
		{
			Project project = Project.instance;
			int ret = 0;

			try
			{
				foreach (string nextFolder in Directory.GetDirectories(searchFolder))
				{
					ret += SearchFiles(targetFolder, folderUri, nextFolder, ref oldResourceNames);
				}
				
				foreach (var file in Directory.GetFiles(searchFolder))
				{
					var fileName = Path.GetFileName(file);
					// Files with the GetString29 prefix, or named SkippedFileName (compared
					// case-insensitively), are ignored and not counted.
					if (!fileName.StartsWith(StringTable.GetString29()) && string.Compare(fileName, StringTable.SkippedFileName(), true) != 0)
					{
						var uri = new Uri(file);
						var name = Uri.UnescapeDataString(folderUri.MakeRelativeUri(uri).ToString()).Replace('\\', '/');
						// Names are matched case-insensitively. An unknown file is registered, and
						// a known one is removed from the list of names to delete.
						if (!project.Resources.Values.Any(n => n.Data.folder == targetFolder && string.Equals(n.Data.name, name, StringComparison.OrdinalIgnoreCase)))
						{
							project.AddResource(new ImageAsset(targetFolder, name));
						}
						else
						{
							oldResourceNames.Remove(name.ToLower());
						}
						ret++;
					}
				}

			}
			catch (Exception) when (Directory.Exists(searchFolder))
			{
				var prefix = Uri.UnescapeDataString(folderUri.MakeRelativeUri(new Uri(searchFolder + Path.DirectorySeparatorChar)).ToString()).Replace('\\', '/').ToLower();
				oldResourceNames.RemoveAll(n => n.StartsWith(prefix, StringComparison.Ordinal));
			}
			catch (Exception) {}
			return ret;
		}

		public override void Refresh()
		{
			base.Refresh();
			var project = Project.instance;
			var selected = tvKind.SelectedNode.Tag as string;

			var selectedData = lbInstances.SelectedValue as ImageAsset;
			// Wraps each resource of the selected kind as a name and asset pair for the list box.
			var nodes = project.Resources.Values.Where(n => n.Data.folder == selected).Select(n => new NameData<ImageAsset>(n.Data.name, n, Array.Empty<string>())).ToList();
			// A pending id is selected if found; otherwise the tree moves to the next kind, if
			// there is one. The id is cleared either way, so it applies at most once.
			if (this.selectedId != null)
			{
				var index = nodes.Find(n => n.data.Id == this.selectedId);
				if (index != null)
				{
					selectedData = index.data;
				}
				else
				{
					tvKind.SelectedNode = tvKind.SelectedNode.NextNode != null ? tvKind.SelectedNode.NextNode : tvKind.SelectedNode;
				}
				this.selectedId = null;
			}

			nodes.Sort((a, b) => a.name.CompareTo(b.name));
			// The "none" entry has null data and is placed first after sorting, so selecting it
			// yields a null SelectedValue.
			nodes.Insert(0, new NameData<ImageAsset>(StringTable.NoneItemLabel(), null, Array.Empty<string>()));

			ControlExtensions.FillListBox(lbInstances, nodes, null, false);
			// The list allows multiple selection, so the old selection is cleared before the
			// remembered asset is reselected, if it is still present.
			lbInstances.ClearSelected();
			ControlExtensions.SelectListValueSafe(lbInstances, selectedData);

			this.UpdateButton();
		}

		void UpdateButton()
		{
			var data = lbInstances.SelectedValue as ImageAsset;
			var kind = tvKind.SelectedNode.Tag as string;

			btnAdd.Enabled = data != null;
			btnRemove.Enabled = data != null;
			// Preview is offered only for five specific folder kinds, and only when a real asset
			// is selected.
			btnPreview.Enabled = data != null && (kind == StringTable.MediaFolderA() || kind == StringTable.BundleFolder() || kind == StringTable.MediaFolderC() || kind == StringTable.MediaFolderB() || kind == StringTable.MediaFolderE());

			if (data != null)
			{
				pb.Image = data.image;
			}
			else
			{
				pb.Image = null;
			}
		}

		private void btnExport_Click(object sender, EventArgs e)
		{
			var data = lbInstances.SelectedItem as NameData<ImageAsset>;
			if (data == null)
			{
				return;
			}

			using (var sfd = new SaveFileDialog())
			{
				sfd.Filter = GetFilter();
				if (sfd.ShowDialog() == DialogResult.OK)
				{
					// Overwrites any existing file at the chosen destination.
					File.Copy(data.data.FilePath, sfd.FileName, true);
				}
			}
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			var project = Project.instance;
			pb.Image = null;
			// Removes every selected entry; the "none" entry is skipped because its data is null.
			foreach (var item in lbInstances.SelectedItems)
			{
				var data = item as NameData<ImageAsset>;
				if (data?.data == null)
				{
					continue;
				}
				project.RemoveResource(data.data.Id);
			}
			Refresh();
		}
		/// <summary>
		/// Maps the selected kind to a file-dialog filter; kinds outside the three groups get
		/// GetString34.
		/// </summary>
		private string GetFilter()
		{
			var selectedKind = tvKind.SelectedNode.Tag as string;
			if (selectedKind == StringTable.MediaFolderA() ||
				selectedKind == StringTable.MediaFolderB() ||
				selectedKind == StringTable.MediaFolderC() ||
				selectedKind == StringTable.MediaFolderD() ||
				selectedKind == StringTable.MediaFolderE() ||
				selectedKind == StringTable.MediaFolderF())
			{
				return StringTable.MediaFileFilter();
			}
			if (selectedKind == StringTable.BundleFolder())
			{
				return StringTable.BundleFileFilter();
			}
			if (selectedKind == StringTable.DataFolderA() ||
				selectedKind == StringTable.DataFolderB() ||
				selectedKind == StringTable.DataFolderC() ||
				selectedKind == StringTable.DataFolderD())
			{
				return StringTable.DataFileFilter();
			}
			return StringTable.GetString34();
		}

		/// <summary>
		/// Opens a file dialog only for kinds in the media, bundle or data groups; other kinds do
		/// nothing. onAdd runs once per picked file, and only the last non-null result is kept and
		/// selected in the list.
		/// </summary>
		private void btnAdd_in_Click(bool isMulti, Func<string, string, ImageAsset> onAdd)
		{
			var selectedKind = tvKind.SelectedNode.Tag as string;
			ImageAsset component = null;
			if (selectedKind == StringTable.MediaFolderA() ||
				selectedKind == StringTable.MediaFolderB() ||
				selectedKind == StringTable.MediaFolderC() ||
				selectedKind == StringTable.MediaFolderD() ||
				selectedKind == StringTable.MediaFolderE() ||
				selectedKind == StringTable.MediaFolderF()
				)
			{
				using (var ofd = new OpenFileDialog())
				{
					ofd.Multiselect = isMulti;
					ofd.Filter = GetFilter();
					if (ofd.ShowDialog() == DialogResult.OK)
					{

						foreach (string filename in ofd.FileNames)
						{
							component = onAdd(selectedKind, filename);
						}
					}
				}
			}
			else if (selectedKind == StringTable.BundleFolder())
			{
				using (var ofd = new OpenFileDialog())
				{
					ofd.Multiselect = isMulti;
					ofd.Filter = GetFilter();
					if (ofd.ShowDialog() == DialogResult.OK)
					{
						foreach (string filename in ofd.FileNames)
						{
							component = onAdd(selectedKind, filename);
						}
					}
				}
			}
			else if (
				selectedKind == StringTable.DataFolderA() ||
				selectedKind == StringTable.DataFolderB() ||
				selectedKind == StringTable.DataFolderC() ||
				selectedKind == StringTable.DataFolderD() )
			{
				using (var ofd = new OpenFileDialog())
				{
					ofd.Multiselect = isMulti;
					ofd.Filter = GetFilter();
					if (ofd.ShowDialog() == DialogResult.OK)
					{
						foreach (string filename in ofd.FileNames)
						{
							component = onAdd(selectedKind, filename);
						}
					}
				}
			}
			if (component != null)
			{
				lbInstances.BeginUpdate();
				lbInstances.ClearSelected();
				ControlExtensions.SelectListValueSafe(lbInstances, component);
				lbInstances.EndUpdate();
			}
		}
		private void btnAddNoDuplicate_Click(object sender, EventArgs e)
		{
			// Allows several files to be picked at once.
			this.btnAdd_in_Click(true, this.AddResourceFiles);
		}

		private ImageAsset AddResourceFile(string selectedKind, string fileName, string sameName = null)
		{
			// The excluded file name is compared case-insensitively, and a match imports nothing.
			if (Path.GetFileName(fileName).ToLower() == StringTable.ExcludedImportFileName() )
			{
				return null;
			}
			var com = Project.instance.ImportResource(selectedKind, fileName, sameName);
			this.Refresh();
			// Refreshes the list a second time after the import.
			this.tvKind_AfterSelect(null, null);
			return com;
		}

		private ImageAsset AddResourceFiles(string selectedKind, string fileName)
		{
			// A bundle imports three sibling files that share the picked file's base name, one for
			// each bundle extension, and returns the third. For example, picking x.foo imports x
			// with extensions A, B and C.
			if (selectedKind == StringTable.BundleFolder())
			{
				this.AddResourceFile(selectedKind, Path.ChangeExtension(fileName, StringTable.BundleExtensionA()), null);
				this.AddResourceFile(selectedKind, Path.ChangeExtension(fileName, StringTable.BundleExtensionB()), null);
				return this.AddResourceFile(selectedKind, Path.ChangeExtension(fileName, StringTable.BundleExtensionC()), null);
			}
			return this.AddResourceFile(selectedKind, fileName, null);
		}

		private void btnOverwrite_Click(object sender, EventArgs e)
		{
			var data = lbInstances.SelectedItem as NameData<ImageAsset>;
			if (data == null)
			{
				return;
			}

			// Single-file pick; the asset keeps its id and file path while its file content is
			// replaced.
			this.btnAdd_in_Click(false, (selectedKind, filename) =>
			{
				// Cached images are released before the file is overwritten.
				data.data.ReleaseImages();

				File.Copy(filename, data.data.FilePath, true);

				return data.data;
			});
			this.UpdateButton();

		}
		private void btnClone_Click(object sender, EventArgs e)
		{
			var kind = tvKind.SelectedNode.Tag as string;
			var data = lbInstances.SelectedItem as NameData<ImageAsset>;
			if (data == null)
			{
				return;
			}

			var ext = Path.GetExtension(data.data.FilePath);
			var name = Path.GetFileNameWithoutExtension(data.data.FilePath);


			// Naming examples: "foo_3" tries foo_4, foo_5 and so on until FindResource finds no
			// match, while "foo" or "foo_bar" gets CopySuffix appended.
			var nameParts = name.Split('_');

			if (nameParts.Length >= 2)
			{
				int index = 1;
				if (int.TryParse(nameParts[nameParts.Length - 1], out index))
				{
					do
					{
						index++;
						name = string.Join(StringTable.NameSeparator(), nameParts, 0, nameParts.Length - 1) + StringTable.NameSeparator() + index;
					} while (Project.instance.FindResource(kind, name) != null);
				}
				else
				{
					name = name + StringTable.CopySuffix();
				}
			}
			else
			{
				name = name + StringTable.CopySuffix();
			}

			// Imports the original file again under the new name plus the original extension.
			var com = this.AddResourceFile(kind, data.data.FilePath, name + ext);

			if (com != null) 
			{
				// Copy settings from the original
				var comData = Helpers.DeepCloneMessage<GameResource>(data.data.Data);
				comData.id = com.Data.id;
				comData.name = com.Data.name;
				com.SetData(comData);
			}

		}

		private void tvKind_AfterSelect(object sender, TreeViewEventArgs e)
		{
			Refresh();
		}

		private void lbInstances_DoubleClick(object sender, EventArgs e)
		{
			// In selector mode a double-click picks the item; otherwise it previews the item, but
			// only when Preview is enabled.
			if (isSelector)
			{
				btnOk_Click(sender, e);
				return;
			}
			if (btnPreview.Enabled)
			{
				btnPreview_Click(sender, e);
			}
		}

		private void lbInstances_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!supressUpdateNode)
			{
				UpdateButton();
			}
			var data = lbInstances.SelectedValue as ImageAsset;
			if (data != null)
			{
				pb.Image = data.image;
			}
			else
			{
				pb.Image = null;
			}

		}
		private void lbInstances_DoSelect()
		{
			var data = lbInstances.SelectedValue as ImageAsset;
			if (data == null)
			{
				// The "none" entry yields GetString34 instead of an id.
				PickedId = StringTable.GetString34();
			}
			else
			{
				PickedId = data.Id;
			}

			// Setting DialogResult closes the modal dialog.
			this.DialogResult = DialogResult.OK;
		}
		/// <summary>
		/// The button's own DialogResult (Cancel) is applied before Click handlers run, so the OK
		/// set in DoSelect takes precedence.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			lbInstances_DoSelect();
		}

		private void panelMain_Paint(object sender, PaintEventArgs e)
		{
		}

		private void btnPreview_Click(object sender, EventArgs e)
		{
			var data = lbInstances.SelectedValue as ImageAsset;
			if (data == null || data.image == null)
			{
				return;
			}
			SpriteDialog spriteDialog = new SpriteDialog();
			// Opens the sprite editor on the selected asset, passed by reference.
			spriteDialog.EditSprite(ref data);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
		}
		private void ResourceManagerDialog_KeyDown(object sender, KeyEventArgs e)
		{
			// Delete in the list acts like the Remove button, and the key is marked handled.
			if (e.KeyCode == Keys.Delete)
			{
				btnRemove_Click(sender, e);
				e.Handled = true;
			}
		}

		private void pb_DoubleClick(object sender, EventArgs e)
		{
			lbInstances_DoubleClick(sender, e);
		}

		private void btnClearCache_Click(object sender, EventArgs e)
		{
			foreach (NameData<ImageAsset> item in lbInstances.SelectedItems)
			{
				item.data.ReleaseImages();
			}
			UpdateButton();
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			// The Add button opens the context menu holding clear cache, clone, overwrite and
			// export, offset 20,20 from the button.
			contextMenuStrip2.Show(this.btnAdd, new Point(20, 20));
		}

		private void btnMarketBrowser_Click(object sender, EventArgs e)
		{
			MarketBrowserDialog.ShowInstance(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls, applies localized resources by name and wires the events. The list
		/// uses extended multi-select and forwards its KeyDown events to the form handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ResourceManagerDialog));
			this.btnAddNoDuplicate = new Button();
			this.btnCancel = new Button();
			this.btnAdd = new Button();
			this.btnRemove = new Button();
			this.btnOk = new Button();
			this.btnPreview = new Button();
			this.contextMenuStrip2 = new ContextMenuStrip(this.components);
			this.clearCacheToolStripMenuItem = new ToolStripMenuItem();
			this.cloneToolStripMenuItem = new ToolStripMenuItem();
			this.overwriteToolStripMenuItem = new ToolStripMenuItem();
			this.exportToolStripMenuItem = new ToolStripMenuItem();
			this.panelMain = new ColorPanel();
			this.lblInfo = new Label();
			this.pb = new PictureBox();
			this.tvKind = new TreeView();
			this.lbInstances = new ListBox();
			this.btnMarketBrowser = new Button();
			this.contextMenuStrip2.SuspendLayout();
			this.panelMain.SuspendLayout();
			((ISupportInitialize)this.pb).BeginInit();
			this.SuspendLayout();
			// 
			// btnAddNoDuplicate
			// 
			resources.ApplyResources(this.btnAddNoDuplicate, StringTable.AddFilesButtonName());
			this.btnAddNoDuplicate.Name = StringTable.AddFilesButtonName();
			this.btnAddNoDuplicate.UseVisualStyleBackColor = true;
			this.btnAddNoDuplicate.Click += new EventHandler(this.btnAddNoDuplicate_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, StringTable.CancelButtonName());
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Name = StringTable.CancelButtonName();
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// btnAdd
			// 
			resources.ApplyResources(this.btnAdd, StringTable.MenuButtonName());
			this.btnAdd.Name = StringTable.MenuButtonName();
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
			// 
			// btnRemove
			// 
			resources.ApplyResources(this.btnRemove, StringTable.RemoveButtonName());
			this.btnRemove.Name = StringTable.RemoveButtonName();
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, StringTable.OkButtonName());
			this.btnOk.DialogResult = DialogResult.Cancel;
			this.btnOk.Name = StringTable.OkButtonName();
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new EventHandler(this.btnOk_Click);
			// 
			// btnPreview
			// 
			resources.ApplyResources(this.btnPreview, StringTable.PreviewButtonName());
			this.btnPreview.Name = StringTable.PreviewButtonName();
			this.btnPreview.UseVisualStyleBackColor = true;
			this.btnPreview.Click += new EventHandler(this.btnPreview_Click);
			// 
			// contextMenuStrip2
			// 
			resources.ApplyResources(this.contextMenuStrip2, StringTable.ContextMenuName());
			this.contextMenuStrip2.Items.AddRange(new ToolStripItem[] {
				this.clearCacheToolStripMenuItem,
				this.cloneToolStripMenuItem,
				this.overwriteToolStripMenuItem,
				this.exportToolStripMenuItem});
			this.contextMenuStrip2.Name = StringTable.ContextMenuName();
			// 
			// clearCacheToolStripMenuItem
			// 
			resources.ApplyResources(this.clearCacheToolStripMenuItem, StringTable.ClearCacheItemName());
			this.clearCacheToolStripMenuItem.Name = StringTable.ClearCacheItemName();
			this.clearCacheToolStripMenuItem.Click += new EventHandler(this.btnClearCache_Click);
			// 
			// cloneToolStripMenuItem
			// 
			resources.ApplyResources(this.cloneToolStripMenuItem, StringTable.CloneItemName());
			this.cloneToolStripMenuItem.Name = StringTable.CloneItemName();
			this.cloneToolStripMenuItem.Click += new EventHandler(this.btnClone_Click);
			// 
			// overwriteToolStripMenuItem
			// 
			resources.ApplyResources(this.overwriteToolStripMenuItem, StringTable.OverwriteItemName());
			this.overwriteToolStripMenuItem.Name = StringTable.OverwriteItemName();
			this.overwriteToolStripMenuItem.Click += new EventHandler(this.btnOverwrite_Click);
			// 
			// exportToolStripMenuItem
			// 
			resources.ApplyResources(this.exportToolStripMenuItem, StringTable.ExportItemName());
			this.exportToolStripMenuItem.Name = StringTable.ExportItemName();
			this.exportToolStripMenuItem.Click += new EventHandler(this.btnExport_Click);
			// 
			// panelMain
			// 
			resources.ApplyResources(this.panelMain, StringTable.PanelName());
			this.panelMain.BackColor = Color.White;
			this.panelMain.Controls.Add(this.lblInfo);
			this.panelMain.Controls.Add(this.pb);
			this.panelMain.Controls.Add(this.tvKind);
			this.panelMain.Controls.Add(this.lbInstances);
			this.panelMain.ForeColor = Color.LightGray;
			this.panelMain.Name = StringTable.PanelName();
			this.panelMain.Paint += new PaintEventHandler(this.panelMain_Paint);
			// 
			// lblInfo
			// 
			resources.ApplyResources(this.lblInfo, StringTable.IntensityLabelName());
			this.lblInfo.ForeColor = Color.Black;
			this.lblInfo.Name = StringTable.IntensityLabelName();
			// 
			// pb
			// 
			resources.ApplyResources(this.pb, StringTable.PictureBoxName());
			this.pb.BorderStyle = BorderStyle.FixedSingle;
			this.pb.Name = StringTable.PictureBoxName();
			this.pb.TabStop = false;
			this.pb.DoubleClick += new EventHandler(this.pb_DoubleClick);
			// 
			// tvKind
			// 
			resources.ApplyResources(this.tvKind, StringTable.TreeViewName());
			this.tvKind.HideSelection = false;
			this.tvKind.Name = StringTable.TreeViewName();
			this.tvKind.AfterSelect += new TreeViewEventHandler(this.tvKind_AfterSelect);
			// 
			// lbInstances
			// 
			resources.ApplyResources(this.lbInstances, StringTable.ListBoxName());
			this.lbInstances.FormattingEnabled = true;
			this.lbInstances.Name = StringTable.ListBoxName();
			this.lbInstances.SelectionMode = SelectionMode.MultiExtended;
			this.lbInstances.SelectedIndexChanged += new EventHandler(this.lbInstances_SelectedIndexChanged);
			this.lbInstances.DoubleClick += new EventHandler(this.lbInstances_DoubleClick);
			this.lbInstances.KeyDown += new KeyEventHandler(this.ResourceManagerDialog_KeyDown);
			// 
			// btnMarketBrowser
			// 
			resources.ApplyResources(this.btnMarketBrowser, StringTable.MarketButtonName());
			this.btnMarketBrowser.Name = StringTable.MarketButtonName();
			this.btnMarketBrowser.UseVisualStyleBackColor = true;
			this.btnMarketBrowser.Click += new EventHandler(this.btnMarketBrowser_Click);
			// 
			// ResourceManagerDialog
			// 
			this.AcceptButton = this.btnOk;
			resources.ApplyResources(this, StringTable.FormResourceName());
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.btnMarketBrowser);
			this.Controls.Add(this.btnPreview);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnAddNoDuplicate);
			this.Controls.Add(this.panelMain);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = StringTable.ResourceManagerDialogName();
			this.ShowIcon = false;
			this.SizeGripStyle = SizeGripStyle.Show;
			this.Load += new EventHandler(this.ResourceManagerDialog_Load);
			this.contextMenuStrip2.ResumeLayout(false);
			this.panelMain.ResumeLayout(false);
			this.panelMain.PerformLayout();
			((ISupportInitialize)this.pb).EndInit();
			this.ResumeLayout(false);
		}
	}
}
