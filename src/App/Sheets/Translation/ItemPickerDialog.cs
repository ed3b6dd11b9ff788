/*
 * A modal dialog that lists the project's items, previews the selected one's name, description,
 * two images, flags, type, animation and traits, and hands the choice back as a string. PickItem
 * parses a starting index before ShowDialog raises Load. OnFormLoad then fills the list and combo
 * boxes, applies that index, and only after that attaches the selection handlers. Each later
 * selection reloads selectedItem from the list and redraws the preview through ShowSelectedItem. A
 * double-click on the list accepts the dialog.
 */
using Creator;
using Creator.Components;
using GameData;
using Localization;
using network;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App.Sheets.Translation
{
	public class ItemPickerDialog : Form
	{
		#region [Right Object]

		private IContainer components;
		#endregion [Right Object]

		#region [Control Variables]

		/// <summary>
		/// The item being previewed; null blanks every preview control.
		/// </summary>
		private TGameItem selectedItem;

		/// <summary>
		/// Written by PickItem before the dialog opens; -1 means no preselection, any other value
		/// is the list index OnFormLoad tries to select.
		/// </summary>
		private int initialIndex;

		private Actions.EntityListControl itemList;

		private Button gotoButton;
		private Label spineImageLabel;
		private PictureBox spineImageBox;
		private Label descriptionLabel;
		private TextBox descriptionTextBox;
		private PictureBox imageBox;
		private Label imageLabel;
		private TextBox nameTextBox;
		private Label nameLabel;
		private Label typeLabel;
		private DelimitedComboBox typeComboBox;
		private Label traitsLabel;
		private TraitListView traitListView;
		private Button cancelButton;
		private Button okButton;
		private CheckBox notConsumedCheckBox;
		private CheckBox canExchangeTradeCheckBox;
		private CheckBox canStorageCheckBox;
		private CheckBox canSellCheckBox;
		private CheckBox canDropCheckBox;
		private CheckBox canTradeCheckBox;
		private ComboBox animationComboBox;
		private Label animationLabel;
		#endregion [Control Variables]

		#region [Life Cycle]

		/// <summary>
		/// 생성자
		/// </summary>
		public ItemPickerDialog()
		{
			InitializeComponent();
		}
		#endregion [Life Cycle]

		#region [Event Listener]

		private void OnFormLoad(object sender, EventArgs e)
		{
			// The result of FillListBox seeds selectedItem; a valid initialIndex replaces it just
			// below.
			selectedItem = ControlExtensions.FillListBox(this.itemList, Actions.Project.instance.ProjectData.items.Select(x => new NameData<TGameItem>(x.name, x)), null, true);
			if (this.initialIndex >= 0)
			{
				ControlExtensions.SelectListIndexSafe(this.itemList, this.initialIndex);
				this.selectedItem = this.itemList.SelectedValue as TGameItem;
			}

			ControlExtensions.FillComboBox(this.animationComboBox, Actions.Project.instance.ProjectData.animations.Select(x => new NameData<Animation>(x.Name, x)), true);
			this.typeComboBox.Populate();

			// The handlers are attached after filling and preselecting, so those steps never reach
			// OnItemSelected; the first preview is drawn by the direct call that follows.
			this.itemList.SelectedIndexChanged += this.OnItemSelected;
			this.itemList.MouseDoubleClick += this.OnItemDoubleClick;
			this.ShowSelectedItem();
		}

		#endregion [Event Listener]

		#region [Control Event Listener]

		private void ShowSelectedItem()
		{
			// Bindings are cleared so the values assigned below are plain copies, not tied to the
			// previously shown item.
			this.nameTextBox.DataBindings.Clear();
			this.descriptionTextBox.DataBindings.Clear();

			this.canTradeCheckBox.DataBindings.Clear();
			this.canExchangeTradeCheckBox.DataBindings.Clear();
			this.canSellCheckBox.DataBindings.Clear();
			this.canDropCheckBox.DataBindings.Clear();
			this.notConsumedCheckBox.DataBindings.Clear();

			this.typeComboBox.DataBindings.Clear();
			this.animationComboBox.DataBindings.Clear();
			this.canStorageCheckBox.DataBindings.Clear();

			this.imageBox.Image = selectedItem != null ? Actions.Project.instance.GetResourceImage(selectedItem.imageID) : null;
			this.spineImageBox.Image = selectedItem != null ? Actions.Project.instance.GetResourceImage(selectedItem.spineImageID) : null;

			// With a null item the trait list stays empty and the text, flag and combo controls
			// keep their earlier values.
			this.traitListView.DataSource = null;
			if (this.selectedItem != null)
			{
				this.nameTextBox.Text = selectedItem.name;
				this.descriptionTextBox.Text = selectedItem.desc;

				this.canTradeCheckBox.Checked = selectedItem.canTrade;
				this.canExchangeTradeCheckBox.Checked = selectedItem.canExchangeTrade;
				this.canSellCheckBox.Checked = selectedItem.canSell;
				this.canDropCheckBox.Checked = selectedItem.canDrop;
				this.notConsumedCheckBox.Checked = selectedItem.notConsumed;
				this.canStorageCheckBox.Checked = selectedItem.canStorage;

				// Uses animationID directly as a combo position, so it must match the order in
				// which OnFormLoad filled the animation list.
				this.animationComboBox.SelectedIndex = selectedItem.animationID;
				this.typeComboBox.SelectedValue = selectedItem.type.ToString();

				this.traitListView.EditorContext = Actions.Project.instance.ProjectData;
				this.traitListView.DataSource = selectedItem.traits;
			}
		}

		private void OnGotoClick(object sender, EventArgs e)
		{
			// The goto dialog returns a list index. A negative result changes nothing; a valid one
			// changes SelectedIndex, which refreshes the preview through OnItemSelected.
			int index = new DatabaseGotoDialog().ChooseIndex(Actions.Project.instance.ProjectData.items.Select(x => new NameData<TGameItem>(x.name, x)));
			if (index >= 0)
			{
				this.itemList.SelectedIndex = index;
			}
		}

		/// <summary>
		/// 약속된 값을 반환하여 부모창에서 후처리할 수 있게 합니다.
		/// </summary>
		/// <returns></returns>
		public string PickItem(string initValue)
		{
			// Only the text before the first ':' is read. "12:Sword" and "12" both give 12; null,
			// empty or non-numeric input gives -1.
			if (string.IsNullOrEmpty(initValue))
			{
				this.initialIndex = -1;
			}
			else
			{
				string[] strings = initValue.Split(':');
				if (strings == null || strings.Length < 1 || !int.TryParse(strings[0], out this.initialIndex))
				{
					this.initialIndex = -1;
				}
			}

			// On OK the result is the list index formatted with StringTable.pex(), then
			// StringTable.pey(), then the item name, or EmptyCellText() when there is no item or
			// its name is empty. Any other result returns null.
			return this.ShowDialog() == DialogResult.OK ? this.itemList.SelectedIndex.ToString(StringTable.pex()) + StringTable.pey() + (selectedItem != null && selectedItem.name != null && selectedItem.name.Length > 0 ? selectedItem.name : StringTable.EmptyCellText()) : null;
		}

		#endregion [Control Event Listener]

		#region [Overrides]

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				components?.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemPickerDialog));
			this.gotoButton = new System.Windows.Forms.Button();
			this.spineImageLabel = new System.Windows.Forms.Label();
			this.spineImageBox = new System.Windows.Forms.PictureBox();
			this.descriptionLabel = new System.Windows.Forms.Label();
			this.descriptionTextBox = new System.Windows.Forms.TextBox();
			this.imageBox = new System.Windows.Forms.PictureBox();
			this.imageLabel = new System.Windows.Forms.Label();
			this.nameTextBox = new System.Windows.Forms.TextBox();
			this.nameLabel = new System.Windows.Forms.Label();
			this.typeLabel = new System.Windows.Forms.Label();
			this.traitsLabel = new System.Windows.Forms.Label();
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.notConsumedCheckBox = new System.Windows.Forms.CheckBox();
			this.canExchangeTradeCheckBox = new System.Windows.Forms.CheckBox();
			this.canStorageCheckBox = new System.Windows.Forms.CheckBox();
			this.canSellCheckBox = new System.Windows.Forms.CheckBox();
			this.canDropCheckBox = new System.Windows.Forms.CheckBox();
			this.canTradeCheckBox = new System.Windows.Forms.CheckBox();
			this.animationComboBox = new System.Windows.Forms.ComboBox();
			this.animationLabel = new System.Windows.Forms.Label();
			this.traitListView = new TraitListView();
			this.typeComboBox = new DelimitedComboBox();
			this.itemList = new Actions.EntityListControl();
			((System.ComponentModel.ISupportInitialize)(this.spineImageBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.traitListView)).BeginInit();
			this.SuspendLayout();
			// 
			// gotoButton
			// 
			resources.ApplyResources(this.gotoButton, StringTable.pez());
			this.gotoButton.Name = StringTable.pez();
			this.gotoButton.UseVisualStyleBackColor = true;
			this.gotoButton.Click += new System.EventHandler(this.OnGotoClick);
			// 
			// spineImageLabel
			// 
			resources.ApplyResources(this.spineImageLabel, StringTable.pfa());
			this.spineImageLabel.Name = StringTable.pfa();
			// 
			// spineImageBox
			// 
			resources.ApplyResources(this.spineImageBox, StringTable.pfb());
			this.spineImageBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.spineImageBox.Name = StringTable.pfb();
			this.spineImageBox.TabStop = false;
			// 
			// descriptionLabel
			// 
			resources.ApplyResources(this.descriptionLabel, StringTable.pfc());
			this.descriptionLabel.Name = StringTable.pfc();
			// 
			// descriptionTextBox
			// 
			resources.ApplyResources(this.descriptionTextBox, StringTable.pfd());
			this.descriptionTextBox.Name = StringTable.pfd();
			// 
			// imageBox
			// 
			resources.ApplyResources(this.imageBox, StringTable.pfe());
			this.imageBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.imageBox.Name = StringTable.pfe();
			this.imageBox.TabStop = false;
			// 
			// imageLabel
			// 
			resources.ApplyResources(this.imageLabel, StringTable.nfl());
			this.imageLabel.Name = StringTable.nfl();
			// 
			// nameTextBox
			// 
			resources.ApplyResources(this.nameTextBox, StringTable.pff());
			this.nameTextBox.Name = StringTable.pff();
			// 
			// nameLabel
			// 
			resources.ApplyResources(this.nameLabel, StringTable.nfm());
			this.nameLabel.Name = StringTable.nfm();
			// 
			// typeLabel
			// 
			resources.ApplyResources(this.typeLabel, StringTable.pfg());
			this.typeLabel.Name = StringTable.pfg();
			// 
			// traitsLabel
			// 
			resources.ApplyResources(this.traitsLabel, StringTable.ovo());
			this.traitsLabel.Name = StringTable.ovo();
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, StringTable.CancelButtonName());
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = StringTable.CancelButtonName();
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, StringTable.OkButtonName());
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Name = StringTable.OkButtonName();
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// notConsumedCheckBox
			// 
			resources.ApplyResources(this.notConsumedCheckBox, StringTable.pfh());
			this.notConsumedCheckBox.Checked = true;
			this.notConsumedCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.notConsumedCheckBox.Name = StringTable.pfh();
			this.notConsumedCheckBox.UseVisualStyleBackColor = true;
			// 
			// canExchangeTradeCheckBox
			// 
			resources.ApplyResources(this.canExchangeTradeCheckBox, StringTable.pfi());
			this.canExchangeTradeCheckBox.Checked = true;
			this.canExchangeTradeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.canExchangeTradeCheckBox.Name = StringTable.pfi();
			this.canExchangeTradeCheckBox.UseVisualStyleBackColor = true;
			// 
			// canStorageCheckBox
			// 
			resources.ApplyResources(this.canStorageCheckBox, StringTable.pfj());
			this.canStorageCheckBox.Checked = true;
			this.canStorageCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.canStorageCheckBox.Name = StringTable.pfj();
			this.canStorageCheckBox.UseVisualStyleBackColor = true;
			// 
			// canSellCheckBox
			// 
			resources.ApplyResources(this.canSellCheckBox, StringTable.pfk());
			this.canSellCheckBox.Name = StringTable.pfk();
			this.canSellCheckBox.UseVisualStyleBackColor = true;
			// 
			// canDropCheckBox
			// 
			resources.ApplyResources(this.canDropCheckBox, StringTable.pfl());
			this.canDropCheckBox.Name = StringTable.pfl();
			this.canDropCheckBox.UseVisualStyleBackColor = true;
			// 
			// canTradeCheckBox
			// 
			resources.ApplyResources(this.canTradeCheckBox, StringTable.pfm());
			this.canTradeCheckBox.Name = StringTable.pfm();
			this.canTradeCheckBox.UseVisualStyleBackColor = true;
			// 
			// animationComboBox
			// 
			resources.ApplyResources(this.animationComboBox, StringTable.pfn());
			this.animationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.animationComboBox.FormattingEnabled = true;
			this.animationComboBox.Name = StringTable.pfn();
			// 
			// animationLabel
			// 
			resources.ApplyResources(this.animationLabel, StringTable.pfo());
			this.animationLabel.Name = StringTable.pfo();
			// 
			// traitListView
			// 
			resources.ApplyResources(this.traitListView, StringTable.pfp());
			this.traitListView.CellEditUseWholeCell = false;
			this.traitListView.CopySelectionOnControlC = false;
			this.traitListView.CopySelectionOnControlCUsesDragSource = false;
			this.traitListView.Cursor = System.Windows.Forms.Cursors.Default;
			this.traitListView.DataSource = null;
			this.traitListView.FullRowSelect = true;
			this.traitListView.HideSelection = false;
			this.traitListView.Name = StringTable.pfp();
			this.traitListView.OverlayText.Text = resources.GetString(StringTable.otq());
			this.traitListView.UseCompatibleStateImageBehavior = false;
			this.traitListView.View = System.Windows.Forms.View.Details;
			// 
			// typeComboBox
			// 
			resources.ApplyResources(this.typeComboBox, StringTable.GetString298());
			this.typeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.typeComboBox.FormattingEnabled = true;
			this.typeComboBox.Items.AddRange(new object[] {
            resources.GetString(StringTable.obx()),
            resources.GetString(StringTable.oby()),
            resources.GetString(StringTable.obz()),
            resources.GetString(StringTable.oca()),
            resources.GetString(StringTable.ocb()),
            resources.GetString(StringTable.occ()),
            resources.GetString(StringTable.ocd()),
            resources.GetString(StringTable.oce()),
            resources.GetString(StringTable.ocf()),
            resources.GetString(StringTable.ocg()),
            resources.GetString(StringTable.och())});
			this.typeComboBox.Name = StringTable.GetString298();
			// 
			// itemList
			// 
			resources.ApplyResources(this.itemList, StringTable.pfq());
			this.itemList.FormattingEnabled = true;
			this.itemList.Name = StringTable.pfq();
			// 
			// ItemPickerDialog
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, StringTable.FormResourceName());
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.animationComboBox);
			this.Controls.Add(this.animationLabel);
			this.Controls.Add(this.notConsumedCheckBox);
			this.Controls.Add(this.canExchangeTradeCheckBox);
			this.Controls.Add(this.canStorageCheckBox);
			this.Controls.Add(this.canSellCheckBox);
			this.Controls.Add(this.canDropCheckBox);
			this.Controls.Add(this.canTradeCheckBox);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.traitsLabel);
			this.Controls.Add(this.traitListView);
			this.Controls.Add(this.typeComboBox);
			this.Controls.Add(this.typeLabel);
			this.Controls.Add(this.spineImageLabel);
			this.Controls.Add(this.spineImageBox);
			this.Controls.Add(this.descriptionLabel);
			this.Controls.Add(this.descriptionTextBox);
			this.Controls.Add(this.imageBox);
			this.Controls.Add(this.imageLabel);
			this.Controls.Add(this.nameTextBox);
			this.Controls.Add(this.nameLabel);
			this.Controls.Add(this.gotoButton);
			this.Controls.Add(this.itemList);
			this.Name = StringTable.pfr();
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Load += new System.EventHandler(this.OnFormLoad);
			((System.ComponentModel.ISupportInitialize)(this.spineImageBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.traitListView)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion [Overrides]

		private void OnItemSelected(object sender, EventArgs e)
		{
			// The value is cast, so a non-item value becomes null and clears the preview.
			this.selectedItem = this.itemList.SelectedValue as TGameItem;
			this.ShowSelectedItem();
		}

		private void OnItemDoubleClick(object sender, MouseEventArgs e)
		{
			// This routes through the OK button so PickItem sees DialogResult.OK. It fires even
			// when the double-click lands on empty list space.
			this.okButton.PerformClick();
		}
	}
}
