/*
 * Shows a modal settings form for a tile map and applies the edits only when the user confirms.
 * EditServer deep-clones the map's data and its project map node, then shows the form. The Load
 * handler binds the controls to those two clones, so typing and sound picks never touch the live
 * map while the form is open. The OK handler resizes the live map, copies a few values back onto
 * the project's node, swaps the edited clone into the map and marks the project changed. The
 * check-box handlers only refresh which controls are enabled.
 */
using System;
using System.Windows.Forms;
using Actions;
using AutoSave;
using GameData;
using Dialogs;
using Localization;
using App.Sheets.Translation;
using Creator.Components;
using System.Linq;

namespace Creator
{
    /// <summary>
    /// Modal form; use EditServer rather than calling ShowDialog directly, because the Load handler
    /// reads data and mapPack, which EditServer fills.
    /// </summary>
    public class CreateMapDialog : Form
    {
        /// <summary>
        /// The live map passed to EditServer; it is changed only in the OK handler.
        /// </summary>
        private TileMap mapData;
        /// <summary>
        /// Deep copy of mapData.data that the controls and sound pickers write to; it becomes
        /// mapData.data only on OK, so Cancel leaves the map untouched.
        /// </summary>
        private GameMap data;
        /// <summary>
        /// Copy of the project's node for this map, or a fresh node when the project has none;
        /// EditServer returns it on OK.
        /// </summary>
        private MapNode mapPack;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label TilesetLabel;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Label tilesetComboBoxLabel;
        private System.Windows.Forms.ComboBox tilesetComboBox;
        private System.Windows.Forms.Button bgmSelectButton;
        private System.Windows.Forms.Button bgsSelectButton;
        private System.Windows.Forms.CheckBox bgmCheckBox;
        private System.Windows.Forms.CheckBox bgsCheckBox;
        private System.Windows.Forms.CheckBox fogCheckBox;
        private NumericInput fogTransparencyNumericUpDown;
        private System.Windows.Forms.Label maxPlayersLabel;
        private System.Windows.Forms.Label maxChannelsLabel;
        private NumericInput maxChannelsNumericUpDown;
        private System.Windows.Forms.CheckBox overlayCheckBox;
        private System.Windows.Forms.Label fogTransparencyLabel;
        private System.Windows.Forms.Label fogSpeedLabel;
        private NumericInput fogSpeedNumericUpDown;
        private System.Windows.Forms.Label parallaxFactorLabel;
        private NumericInput parallaxFactorNumericUpDown;
        private System.Windows.Forms.CheckBox lightingCheckBox;
        private NumericInput maxPlayersNumericUpDown;
        private System.Windows.Forms.Label versionLabel;
        private NumericInput versionNumericUpDown;
        private System.Windows.Forms.Label infoLabel;

        public CreateMapDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the edited node when the user confirms, or null when they cancel; the caller
        /// decides what to do with the returned node.
        /// </summary>
        public MapNode EditServer(TileMap map, bool createNew = false)
        {
            if (createNew)
            {
                Text = Creator.Properties.Strings.CreateMap;
            }
            else
            {
                Text = Properties.Strings.MapSettings;
            }

            mapData = map;
            // Editing a clone means nothing reaches the live map until okButton_Click assigns it
            // back.
            data = Helpers.DeepCloneMessage<GameMap>(map.data);

            var existingMap = Project.instance.FindMap(mapData.Id, null);
            // Cloning keeps the project's own node unchanged until OK; the null check covers maps
            // the project has not registered yet.
            mapPack = (existingMap == null ? null : Helpers.DeepCloneMessage<MapNode>(existingMap)) ?? new MapNode();
            // Seeds the node's name from the map data so the name box, which is bound to mapPack,
            // opens with the map's current name.
            mapPack.name = data.name;
            if (!createNew) Text += $@" #{mapPack.id}";

            // ShowDialog blocks here; Load, the bindings and the OK handler all run before it
            // returns.
            return ShowDialog() == DialogResult.OK ? mapPack : null;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (this.mapData != null)
            {
                // Moving focus to the button makes the control being edited lose focus first, so
                // its pending edit is finished before values are read below.
                okButton.Focus();

                // If the resize fails, nothing is applied and the handler exits early.
                if (!this.mapData.Resize(data.width, data.height)) return;
                data.name = nameTextBox.Text; // Accept changes
                data.tilesetID = tilesetComboBox.SelectedIndex;

                // Only the name, channel count and player limit are copied onto the project's own
                // node; other mapPack values reach the caller only through EditServer's return
                // value.
                var createMap = Project.instance.FindMap(mapData.Id, null);
                if (createMap != null)
                {
                    createMap.name = nameTextBox.Text;
                    createMap.channelCount = mapPack.channelCount;
                    createMap.maxPlayers = mapPack.maxPlayers;
                }

                // Apply things to original map.
                mapData.data = data;
                Project.instance.selectedMap = mapData;
            }

            // Runs even when mapData is null, so confirming always flags the project as changed.
            Project.instance.MarkChanged();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Fills the tileset list from the project, then binds each control to either the data
        /// clone or mapPack with OnPropertyChanged, so every edit is written to the clone at once.
        /// </summary>
        private void CreateMapForm_Load(object sender, EventArgs e)
        {
            //Get Tilesets
            var tilesetNames = Project.instance.ProjectData.tilesets.Select(tileset => new NameData<Tileset>(tileset.Name, tileset, Array.Empty<string>()));
            ControlExtensions.FillComboBox<Tileset>(tilesetComboBox, tilesetNames, true);
            // The Safe helper selects the stored tileset index, presumably tolerating an index
            // outside the list's range.
            ControlExtensions.SelectComboIndexSafe(tilesetComboBox, data.tilesetID);
            ControlExtensions.BindControlSafe(tilesetComboBox, @"SelectedIndex", data, @"Tileset", false, DataSourceUpdateMode.OnPropertyChanged);

            bgmSelectButton.Text = Project.instance.GetResourceName(data.bgmID);
            // These handlers are attached here rather than in InitializeComponent, and only once,
            // because Load runs once for each dialog instance.
            bgmSelectButton.Click += BGMSelectButton_Click;

            bgsSelectButton.Text = Project.instance.GetResourceName(data.bgsID);
            bgsSelectButton.Click += BGSSelectButton_Click;

            ControlExtensions.BindControlSafe(nameTextBox, @"Text", mapPack, @"name", false, DataSourceUpdateMode.OnPropertyChanged);

            ControlExtensions.BindControlSafe(fogCheckBox, @"Checked", data, StringTable.FogPropertyName(), false, DataSourceUpdateMode.OnPropertyChanged);
            ControlExtensions.BindControlSafe(lightingCheckBox, @"Checked", data, @"Lighting", false, DataSourceUpdateMode.OnPropertyChanged);
            ControlExtensions.BindControlSafe(overlayCheckBox, @"Checked", data, @"Overlay", false, DataSourceUpdateMode.OnPropertyChanged);

            ControlExtensions.BindControlSafe(fogTransparencyNumericUpDown, @"Value", data, @"FogTrans", false, DataSourceUpdateMode.OnPropertyChanged);
            ControlExtensions.BindControlSafe(maxChannelsNumericUpDown, @"Value", data, @"MaxChannels", false, DataSourceUpdateMode.OnPropertyChanged);
            ControlExtensions.BindControlSafe(parallaxFactorNumericUpDown, @"Value", data, @"ParallaxFactor", false, DataSourceUpdateMode.OnPropertyChanged);
            ControlExtensions.BindControlSafe(fogSpeedNumericUpDown, @"Value", data, @"FogSpeed", false, DataSourceUpdateMode.OnPropertyChanged);

            ControlExtensions.BindControlSafe(bgmCheckBox, @"Checked", data, @"changeBGM", false, DataSourceUpdateMode.OnPropertyChanged);
            ControlExtensions.BindControlSafe(bgsCheckBox, @"Checked", data, @"changeBGS", false, DataSourceUpdateMode.OnPropertyChanged);

            // The player limit and version are bound to mapPack, not to the map data, so they
            // travel with the returned node.
            ControlExtensions.BindControlSafe(maxPlayersNumericUpDown, @"Value", mapPack, @"MaxPlayers", false, DataSourceUpdateMode.OnPropertyChanged);
            ControlExtensions.BindControlSafe(versionNumericUpDown, @"Value", mapPack, StringTable.VersionPropertyName(), false, DataSourceUpdateMode.OnPropertyChanged);

            // Quick and dirty way to update these
            UpdateEnabledStates();
        }

        /// <summary>
        /// The designer attaches this handler to the BGM check box; all three handlers call the
        /// same method, so which handler is attached where does not matter.
        /// </summary>
        private void ParallaxCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEnabledStates();
        }

        private void FogCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEnabledStates();
        }

        private void OverlayCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEnabledStates();
        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The numeric ranges set here are enforced by the controls themselves: the fog and
        /// parallax inputs and the channel input accept -100000 to 100000, because the sign bit in
        /// the last int makes the minimum negative. Players range from 1 to 128 and start at 1, and
        /// the version is capped at 1024 and starts at 1.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateMapDialog));
            this.TilesetLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.tilesetComboBoxLabel = new System.Windows.Forms.Label();
            this.tilesetComboBox = new System.Windows.Forms.ComboBox();
            this.bgmSelectButton = new System.Windows.Forms.Button();
            this.bgsSelectButton = new System.Windows.Forms.Button();
            this.bgmCheckBox = new System.Windows.Forms.CheckBox();
            this.bgsCheckBox = new System.Windows.Forms.CheckBox();
            this.fogCheckBox = new System.Windows.Forms.CheckBox();
            this.fogTransparencyNumericUpDown = new NumericInput();
            this.maxPlayersLabel = new System.Windows.Forms.Label();
            this.maxChannelsLabel = new System.Windows.Forms.Label();
            this.maxChannelsNumericUpDown = new NumericInput();
            this.overlayCheckBox = new System.Windows.Forms.CheckBox();
            this.fogTransparencyLabel = new System.Windows.Forms.Label();
            this.fogSpeedLabel = new System.Windows.Forms.Label();
            this.fogSpeedNumericUpDown = new NumericInput();
            this.parallaxFactorLabel = new System.Windows.Forms.Label();
            this.parallaxFactorNumericUpDown = new NumericInput();
            this.lightingCheckBox = new System.Windows.Forms.CheckBox();
            this.maxPlayersNumericUpDown = new NumericInput();
            this.versionLabel = new System.Windows.Forms.Label();
            this.versionNumericUpDown = new NumericInput();
            this.infoLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.fogTransparencyNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxChannelsNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fogSpeedNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parallaxFactorNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxPlayersNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.versionNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // TilesetLabel
            // 
            resources.ApplyResources(this.TilesetLabel, "TilesetLabel");
            this.TilesetLabel.Name = "TilesetLabel";
            // 
            // nameTextBox
            // 
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.nameTextBox.Name = "nameTextBox";
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // tilesetComboBoxLabel
            // 
            resources.ApplyResources(this.tilesetComboBoxLabel, "tilesetComboBoxLabel");
            this.tilesetComboBoxLabel.Name = "tilesetComboBoxLabel";
            // 
            // tilesetComboBox
            // 
            resources.ApplyResources(this.tilesetComboBox, "tilesetComboBox");
            this.tilesetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tilesetComboBox.FormattingEnabled = true;
            this.tilesetComboBox.Name = "tilesetComboBox";
            // 
            // bgmSelectButton
            // 
            resources.ApplyResources(this.bgmSelectButton, "bgmSelectButton");
            this.bgmSelectButton.Name = "bgmSelectButton";
            this.bgmSelectButton.UseVisualStyleBackColor = true;
            // 
            // bgsSelectButton
            // 
            resources.ApplyResources(this.bgsSelectButton, "bgsSelectButton");
            this.bgsSelectButton.Name = "bgsSelectButton";
            this.bgsSelectButton.UseVisualStyleBackColor = true;
            // 
            // bgmCheckBox
            // 
            resources.ApplyResources(this.bgmCheckBox, "bgmCheckBox");
            this.bgmCheckBox.Name = "bgmCheckBox";
            this.bgmCheckBox.UseVisualStyleBackColor = true;
            this.bgmCheckBox.CheckedChanged += new System.EventHandler(this.ParallaxCheckBox_CheckedChanged);
            // 
            // bgsCheckBox
            // 
            resources.ApplyResources(this.bgsCheckBox, "bgsCheckBox");
            this.bgsCheckBox.Name = "bgsCheckBox";
            this.bgsCheckBox.UseVisualStyleBackColor = true;
            this.bgsCheckBox.CheckedChanged += new System.EventHandler(this.FogCheckBox_CheckedChanged);
            // 
            // fogCheckBox
            // 
            resources.ApplyResources(this.fogCheckBox, "fogCheckBox");
            this.fogCheckBox.Name = "fogCheckBox";
            this.fogCheckBox.UseVisualStyleBackColor = true;
            this.fogCheckBox.CheckedChanged += new System.EventHandler(this.FogCheckBox_CheckedChanged);
            // 
            // fogTransparencyNumericUpDown
            // 
            this.fogTransparencyNumericUpDown.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.fogTransparencyNumericUpDown.Minimum = new decimal(new int[] { 100000, 0, 0, -2147483648 });
            resources.ApplyResources(this.fogTransparencyNumericUpDown, "fogTransparencyNumericUpDown");
            this.fogTransparencyNumericUpDown.Name = "fogTransparencyNumericUpDown";
            // 
            // maxPlayersLabel
            // 
            resources.ApplyResources(this.maxPlayersLabel, "maxPlayersLabel");
            this.maxPlayersLabel.Name = "maxPlayersLabel";
            // 
            // maxChannelsLabel
            // 
            resources.ApplyResources(this.maxChannelsLabel, "maxChannelsLabel");
            this.maxChannelsLabel.Name = "maxChannelsLabel";
            // 
            // maxChannelsNumericUpDown
            // 
            this.maxChannelsNumericUpDown.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.maxChannelsNumericUpDown.Minimum = new decimal(new int[] { 100000, 0, 0, -2147483648 });
            resources.ApplyResources(this.maxChannelsNumericUpDown, "maxChannelsNumericUpDown");
            this.maxChannelsNumericUpDown.Name = "maxChannelsNumericUpDown";
            // 
            // overlayCheckBox
            // 
            resources.ApplyResources(this.overlayCheckBox, "overlayCheckBox");
            this.overlayCheckBox.Name = "overlayCheckBox";
            this.overlayCheckBox.UseVisualStyleBackColor = true;
            this.overlayCheckBox.CheckedChanged += new System.EventHandler(this.OverlayCheckBox_CheckedChanged);
            // 
            // fogTransparencyLabel
            // 
            resources.ApplyResources(this.fogTransparencyLabel, "fogTransparencyLabel");
            this.fogTransparencyLabel.Name = "fogTransparencyLabel";
            // 
            // fogSpeedLabel
            // 
            resources.ApplyResources(this.fogSpeedLabel, "fogSpeedLabel");
            this.fogSpeedLabel.Name = "fogSpeedLabel";
            // 
            // fogSpeedNumericUpDown
            // 
            this.fogSpeedNumericUpDown.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.fogSpeedNumericUpDown.Minimum = new decimal(new int[] { 100000, 0, 0, -2147483648 });
            resources.ApplyResources(this.fogSpeedNumericUpDown, "fogSpeedNumericUpDown");
            this.fogSpeedNumericUpDown.Name = "fogSpeedNumericUpDown";
            // 
            // parallaxFactorLabel
            // 
            resources.ApplyResources(this.parallaxFactorLabel, "parallaxFactorLabel");
            this.parallaxFactorLabel.Name = "parallaxFactorLabel";
            // 
            // parallaxFactorNumericUpDown
            // 
            this.parallaxFactorNumericUpDown.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.parallaxFactorNumericUpDown.Minimum = new decimal(new int[] { 100000, 0, 0, -2147483648 });
            resources.ApplyResources(this.parallaxFactorNumericUpDown, "parallaxFactorNumericUpDown");
            this.parallaxFactorNumericUpDown.Name = "parallaxFactorNumericUpDown";
            // 
            // lightingCheckBox
            // 
            resources.ApplyResources(this.lightingCheckBox, "lightingCheckBox");
            this.lightingCheckBox.Name = "lightingCheckBox";
            this.lightingCheckBox.UseVisualStyleBackColor = true;
            // 
            // maxPlayersNumericUpDown
            // 
            this.maxPlayersNumericUpDown.Maximum = new decimal(new int[] { 128, 0, 0, 0 });
            this.maxPlayersNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            resources.ApplyResources(this.maxPlayersNumericUpDown, "maxPlayersNumericUpDown");
            this.maxPlayersNumericUpDown.Name = "maxPlayersNumericUpDown";
            this.maxPlayersNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // versionLabel
            // 
            resources.ApplyResources(this.versionLabel, "versionLabel");
            this.versionLabel.Name = "versionLabel";
            // 
            // versionNumericUpDown
            // 
            this.versionNumericUpDown.Maximum = new decimal(new int[] { 1024, 0, 0, 0 });
            resources.ApplyResources(this.versionNumericUpDown, "versionNumericUpDown");
            this.versionNumericUpDown.Name = "versionNumericUpDown";
            this.versionNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // infoLabel
            // 
            resources.ApplyResources(this.infoLabel, StringTable.InfoLabelName());
            this.infoLabel.Name = StringTable.InfoLabelName();
            // 
            // CreateMapDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.versionNumericUpDown);
            this.Controls.Add(this.infoLabel);
            this.Controls.Add(this.maxPlayersNumericUpDown);
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.lightingCheckBox);
            this.Controls.Add(this.fogSpeedNumericUpDown);
            this.Controls.Add(this.parallaxFactorNumericUpDown);
            this.Controls.Add(this.fogSpeedLabel);
            this.Controls.Add(this.parallaxFactorLabel);
            this.Controls.Add(this.fogTransparencyLabel);
            this.Controls.Add(this.overlayCheckBox);
            this.Controls.Add(this.maxChannelsLabel);
            this.Controls.Add(this.maxChannelsNumericUpDown);
            this.Controls.Add(this.maxPlayersLabel);
            this.Controls.Add(this.fogTransparencyNumericUpDown);
            this.Controls.Add(this.fogCheckBox);
            this.Controls.Add(this.bgsCheckBox);
            this.Controls.Add(this.bgmCheckBox);
            this.Controls.Add(this.bgsSelectButton);
            this.Controls.Add(this.bgmSelectButton);
            this.Controls.Add(this.tilesetComboBox);
            this.Controls.Add(this.tilesetComboBoxLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.TilesetLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateMapDialog";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.CreateMapForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.fogTransparencyNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxChannelsNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fogSpeedNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parallaxFactorNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxPlayersNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.versionNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void BGMSelectButton_Click(object sender, System.EventArgs e)
        {
            // PickSound returns null when nothing is chosen; otherwise the Key is the resource id
            // and the Value is the volume.
            var newMap = new SetSoundDialog().PickSound(Creator.Properties.Strings.SelectBGM, data.bgmID, data.bgmVolume, true);

            if (newMap != null)
            {
                data.bgmID = newMap.Value.Key;
                data.bgmVolume = newMap.Value.Value;
            }

            // The button label is refreshed even when the pick was cancelled; it then simply shows
            // the unchanged resource.
            bgmSelectButton.Text = Project.instance.GetResourceName(data.bgmID);
        }

        private void BGSSelectButton_Click(object sender, System.EventArgs e)
        {
            var newMap = new SetSoundDialog().PickSound(Creator.Properties.Strings.SelectBGS, data.bgsID, data.bgsVolume, true);

            if (newMap != null)
            {
                data.bgsID = newMap.Value.Key;
                data.bgsVolume = newMap.Value.Value;
            }

            bgsSelectButton.Text = Project.instance.GetResourceName(data.bgsID);
        }

        /// <summary>
        /// Each select button and the fog transparency input is enabled only while its matching
        /// check box is ticked; the null checks let this run before the controls exist.
        /// </summary>
        public void UpdateEnabledStates()
        {
            if (bgsSelectButton != null && bgsCheckBox != null) bgsSelectButton.Enabled = bgsCheckBox.Checked;
            if (bgmSelectButton != null && bgmCheckBox != null) bgmSelectButton.Enabled = bgmCheckBox.Checked;
            if (fogTransparencyNumericUpDown != null && fogCheckBox != null)
                fogTransparencyNumericUpDown.Enabled = fogCheckBox.Checked;
        }
    }
}
