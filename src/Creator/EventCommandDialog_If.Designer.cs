namespace Creator {
  partial class EventCommandDialog_If {
    /// <summary>
    /// 必要なデザイナー変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false。</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows フォーム デザイナーで生成されたコード

    /// <summary>
    /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディターで変更しないでください。
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventCommandDialog_If));
      this.JpCommonButton_OK = new System.Windows.Forms.Button();
      this.JpCommonButton_Cancel = new System.Windows.Forms.Button();
      this.FormTabControl = new System.Windows.Forms.TabControl();
      this.NormalPage = new System.Windows.Forms.TabPage();
      this.ConditionOptionCombo = new System.Windows.Forms.ComboBox();
      this.SetFieldVariableButton = new System.Windows.Forms.Button();
      this.FieldVariableOperandCombo = new System.Windows.Forms.ComboBox();
      this.FieldVariableCombo = new System.Windows.Forms.ComboBox();
      this.FieldVariableMethodCombo = new System.Windows.Forms.ComboBox();
      this.FieldVariableValue = new Dialogs.NumericInput();
      this.FieldVariableVariableRadioButton = new Dialogs.AdvancedRadioButton();
      this.FieldVariableValueRadioButton = new Dialogs.AdvancedRadioButton();
      this.FieldVariableConditionRadioButton = new Dialogs.AdvancedRadioButton();
      this.SetWorldVariableButton = new System.Windows.Forms.Button();
      this.SetVariableButton = new System.Windows.Forms.Button();
      this.WorldVariableOperandCombo = new System.Windows.Forms.ComboBox();
      this.WorldVariableCombo = new System.Windows.Forms.ComboBox();
      this.WorldVariableMethodCombo = new System.Windows.Forms.ComboBox();
      this.WorldVariableValue = new Dialogs.NumericInput();
      this.WorldVariableVariableRadioButton = new Dialogs.AdvancedRadioButton();
      this.WorldVariableValueRadioButton = new Dialogs.AdvancedRadioButton();
      this.WorldVariableConditionRadioButton = new Dialogs.AdvancedRadioButton();
      this.VariableOperandCombo = new System.Windows.Forms.ComboBox();
      this.VariableCombo = new System.Windows.Forms.ComboBox();
      this.TimerMethodCombo = new System.Windows.Forms.ComboBox();
      this.TimerSecondValue = new Dialogs.NumericInput();
      this.TimerLabel = new System.Windows.Forms.Label();
      this.TimerMinuteValue = new Dialogs.NumericInput();
      this.TimerRadioButton = new Dialogs.AdvancedRadioButton();
      this.ExtraConditionValueCombo = new System.Windows.Forms.ComboBox();
      this.ExtraConditionCombo = new System.Windows.Forms.ComboBox();
      this.ExtraConditionRadioButton = new Dialogs.AdvancedRadioButton();
      this.VariableMethodCombo = new System.Windows.Forms.ComboBox();
      this.VariableValue = new Dialogs.NumericInput();
      this.VariableVariableRadioButton = new Dialogs.AdvancedRadioButton();
      this.VariableValueRadioButton = new Dialogs.AdvancedRadioButton();
      this.VariableConditionRadioButton = new Dialogs.AdvancedRadioButton();
      this.PlayerPage = new System.Windows.Forms.TabPage();
      this.BuffCombo = new System.Windows.Forms.ComboBox();
      this.BuffRadioButton = new Dialogs.AdvancedRadioButton();
      this.JobCombo = new System.Windows.Forms.ComboBox();
      this.JobRadioButton = new Dialogs.AdvancedRadioButton();
      this.LevelMethodCombo = new System.Windows.Forms.ComboBox();
      this.LevelValue = new Dialogs.NumericInput();
      this.LevelRadioButton = new Dialogs.AdvancedRadioButton();
      this.SkillLevelLabel = new System.Windows.Forms.Label();
      this.SkillLevel = new Dialogs.NumericInput();
      this.SkillCombo = new System.Windows.Forms.ComboBox();
      this.SkillRadioButton = new Dialogs.AdvancedRadioButton();
      this.EquippedItemCombo = new System.Windows.Forms.ComboBox();
      this.ItemCountLabel = new System.Windows.Forms.Label();
      this.ItemCount = new Dialogs.NumericInput();
      this.ItemCombo = new System.Windows.Forms.ComboBox();
      this.EquippedItemRadioButton = new Dialogs.AdvancedRadioButton();
      this.ItemRadioButton = new Dialogs.AdvancedRadioButton();
      this.PlayerConditionRadioButton = new Dialogs.AdvancedRadioButton();
      this.MapPage = new System.Windows.Forms.TabPage();
      this.MapOptionCombo = new System.Windows.Forms.ComboBox();
      this.MapOptionRadioButton = new Dialogs.AdvancedRadioButton();
      this.ScriptTextBox = new System.Windows.Forms.TextBox();
      this.ScriptRadioButton = new Dialogs.AdvancedRadioButton();
      this.EventLabel = new System.Windows.Forms.Label();
      this.EventCombo = new System.Windows.Forms.ComboBox();
      this.EventStateCombo = new System.Windows.Forms.ComboBox();
      this.EventConditionRadioButton = new Dialogs.AdvancedRadioButton();
      this.OtherPage = new System.Windows.Forms.TabPage();
      this.OtherChoiceRadioButton4 = new Dialogs.AdvancedRadioButton();
      this.OtherItemCombo = new System.Windows.Forms.ComboBox();
      this.OtherTextBox = new System.Windows.Forms.TextBox();
      this.OtherChoiceRadioButton3 = new Dialogs.AdvancedRadioButton();
      this.OtherMethodCombo = new System.Windows.Forms.ComboBox();
      this.OtherDelimitedCombo = new App.Sheets.Translation.DelimitedComboBox();
      this.OtherChoiceRadioButton2 = new Dialogs.AdvancedRadioButton();
      this.OtherSetVariableButton = new System.Windows.Forms.Button();
      this.OtherVariableCombo = new System.Windows.Forms.ComboBox();
      this.OtherChoiceRadioButton1 = new Dialogs.AdvancedRadioButton();
      this.OtherEnableRadioButton = new Dialogs.AdvancedRadioButton();
      this.HEADER = new System.Windows.Forms.CheckBox();
      this.TargetLabel = new System.Windows.Forms.Label();
      this.TopicPictureBox = new System.Windows.Forms.PictureBox();
      this.TargetPlayersButton = new System.Windows.Forms.Button();
      this.SpecialConditionCombo = new System.Windows.Forms.ComboBox();
      this.SpecialConditionRadioButton = new Dialogs.AdvancedRadioButton();
      this.FormTabControl.SuspendLayout();
      this.NormalPage.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.FieldVariableValue)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.WorldVariableValue)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.TimerSecondValue)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.TimerMinuteValue)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.VariableValue)).BeginInit();
      this.PlayerPage.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.LevelValue)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.SkillLevel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ItemCount)).BeginInit();
      this.MapPage.SuspendLayout();
      this.OtherPage.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.TopicPictureBox)).BeginInit();
      this.SuspendLayout();
      // 
      // JpCommonButton_OK
      // 
      resources.ApplyResources(this.JpCommonButton_OK, Localization.StringTable.OkButtonName());
      this.JpCommonButton_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.JpCommonButton_OK.Name = Localization.StringTable.OkButtonName();
      this.JpCommonButton_OK.UseVisualStyleBackColor = true;
      this.JpCommonButton_OK.Click += new System.EventHandler(this.DecisionButton_Click);
      // 
      // JpCommonButton_Cancel
      // 
      resources.ApplyResources(this.JpCommonButton_Cancel, Localization.StringTable.CancelButtonName());
      this.JpCommonButton_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.JpCommonButton_Cancel.Name = Localization.StringTable.CancelButtonName();
      this.JpCommonButton_Cancel.UseVisualStyleBackColor = true;
      // 
      // FormTabControl
      // 
      resources.ApplyResources(this.FormTabControl, Localization.StringTable.GetString1512());
      this.FormTabControl.Controls.Add(this.NormalPage);
      this.FormTabControl.Controls.Add(this.PlayerPage);
      this.FormTabControl.Controls.Add(this.MapPage);
      this.FormTabControl.Controls.Add(this.OtherPage);
      this.FormTabControl.Name = Localization.StringTable.GetString1512();
      this.FormTabControl.SelectedIndex = 0;
      // 
      // NormalPage
      // 
      this.NormalPage.Controls.Add(this.ConditionOptionCombo);
      this.NormalPage.Controls.Add(this.SetFieldVariableButton);
      this.NormalPage.Controls.Add(this.FieldVariableOperandCombo);
      this.NormalPage.Controls.Add(this.FieldVariableCombo);
      this.NormalPage.Controls.Add(this.FieldVariableMethodCombo);
      this.NormalPage.Controls.Add(this.FieldVariableValue);
      this.NormalPage.Controls.Add(this.FieldVariableVariableRadioButton);
      this.NormalPage.Controls.Add(this.FieldVariableValueRadioButton);
      this.NormalPage.Controls.Add(this.FieldVariableConditionRadioButton);
      this.NormalPage.Controls.Add(this.SetWorldVariableButton);
      this.NormalPage.Controls.Add(this.SetVariableButton);
      this.NormalPage.Controls.Add(this.WorldVariableOperandCombo);
      this.NormalPage.Controls.Add(this.WorldVariableCombo);
      this.NormalPage.Controls.Add(this.WorldVariableMethodCombo);
      this.NormalPage.Controls.Add(this.WorldVariableValue);
      this.NormalPage.Controls.Add(this.WorldVariableVariableRadioButton);
      this.NormalPage.Controls.Add(this.WorldVariableValueRadioButton);
      this.NormalPage.Controls.Add(this.WorldVariableConditionRadioButton);
      this.NormalPage.Controls.Add(this.VariableOperandCombo);
      this.NormalPage.Controls.Add(this.VariableCombo);
      this.NormalPage.Controls.Add(this.TimerMethodCombo);
      this.NormalPage.Controls.Add(this.TimerSecondValue);
      this.NormalPage.Controls.Add(this.TimerLabel);
      this.NormalPage.Controls.Add(this.TimerMinuteValue);
      this.NormalPage.Controls.Add(this.TimerRadioButton);
      this.NormalPage.Controls.Add(this.ExtraConditionValueCombo);
      this.NormalPage.Controls.Add(this.ExtraConditionCombo);
      this.NormalPage.Controls.Add(this.ExtraConditionRadioButton);
      this.NormalPage.Controls.Add(this.VariableMethodCombo);
      this.NormalPage.Controls.Add(this.VariableValue);
      this.NormalPage.Controls.Add(this.VariableVariableRadioButton);
      this.NormalPage.Controls.Add(this.VariableValueRadioButton);
      this.NormalPage.Controls.Add(this.VariableConditionRadioButton);
      resources.ApplyResources(this.NormalPage, Localization.StringTable.GetString1167());
      this.NormalPage.Name = Localization.StringTable.GetString1167();
      this.NormalPage.UseVisualStyleBackColor = true;
      this.NormalPage.Click += new System.EventHandler(this.NormalPage_Click);
      // 
      // ConditionOptionCombo
      // 
      this.ConditionOptionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ConditionOptionCombo.FormattingEnabled = true;
      this.ConditionOptionCombo.Items.AddRange(new object[] {
            resources.GetString(Localization.StringTable.GetString3152()),
            resources.GetString(Localization.StringTable.GetString3153()),
            resources.GetString(Localization.StringTable.GetString3154())});
      resources.ApplyResources(this.ConditionOptionCombo, Localization.StringTable.GetString3155());
      this.ConditionOptionCombo.Name = Localization.StringTable.GetString3155();
      this.ConditionOptionCombo.Tag = Localization.StringTable.GetString149();
      // 
      // SetFieldVariableButton
      // 
      resources.ApplyResources(this.SetFieldVariableButton, Localization.StringTable.GetString3156());
      this.SetFieldVariableButton.Name = Localization.StringTable.GetString3156();
      this.SetFieldVariableButton.UseVisualStyleBackColor = true;
      this.SetFieldVariableButton.Click += new System.EventHandler(this.SetFieldVariableButton_Click);
      // 
      // FieldVariableOperandCombo
      // 
      this.FieldVariableOperandCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.FieldVariableOperandCombo.FormattingEnabled = true;
      resources.ApplyResources(this.FieldVariableOperandCombo, Localization.StringTable.GetString143());
      this.FieldVariableOperandCombo.Name = Localization.StringTable.GetString143();
      this.FieldVariableOperandCombo.Tag = Localization.StringTable.GetString143();
      // 
      // FieldVariableCombo
      // 
      this.FieldVariableCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.FieldVariableCombo.FormattingEnabled = true;
      resources.ApplyResources(this.FieldVariableCombo, Localization.StringTable.GetString140());
      this.FieldVariableCombo.Name = Localization.StringTable.GetString140();
      this.FieldVariableCombo.Tag = Localization.StringTable.GetString140();
      // 
      // FieldVariableMethodCombo
      // 
      this.FieldVariableMethodCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.FieldVariableMethodCombo.FormattingEnabled = true;
      this.FieldVariableMethodCombo.Items.AddRange(new object[] {
            resources.GetString(Localization.StringTable.GetString3157()),
            resources.GetString(Localization.StringTable.GetString3158()),
            resources.GetString(Localization.StringTable.GetString3159()),
            resources.GetString(Localization.StringTable.GetString3160()),
            resources.GetString(Localization.StringTable.GetString3161()),
            resources.GetString(Localization.StringTable.GetString3162())});
      resources.ApplyResources(this.FieldVariableMethodCombo, Localization.StringTable.GetString144());
      this.FieldVariableMethodCombo.Name = Localization.StringTable.GetString144();
      this.FieldVariableMethodCombo.Tag = Localization.StringTable.GetString144();
      // 
      // FieldVariableValue
      // 
      resources.ApplyResources(this.FieldVariableValue, Localization.StringTable.GetString142());
      this.FieldVariableValue.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
      this.FieldVariableValue.Minimum = new decimal(new int[] {
            2147483647,
            0,
            0,
            -2147483648});
      this.FieldVariableValue.Name = Localization.StringTable.GetString142();
      this.FieldVariableValue.Tag = Localization.StringTable.GetString142();
      // 
      // FieldVariableVariableRadioButton
      // 
      resources.ApplyResources(this.FieldVariableVariableRadioButton, Localization.StringTable.GetString3163());
      this.FieldVariableVariableRadioButton.GroupName = Localization.StringTable.GetString846();
      this.FieldVariableVariableRadioButton.Name = Localization.StringTable.GetString3163();
      this.FieldVariableVariableRadioButton.Tag = Localization.StringTable.GetString3164();
      this.FieldVariableVariableRadioButton.UseVisualStyleBackColor = true;
      this.FieldVariableVariableRadioButton.CheckedChanged += new System.EventHandler(this.FieldVariableRadioButton_CheckedChanged);
      // 
      // FieldVariableValueRadioButton
      // 
      resources.ApplyResources(this.FieldVariableValueRadioButton, Localization.StringTable.GetString3165());
      this.FieldVariableValueRadioButton.Checked = true;
      this.FieldVariableValueRadioButton.CheckState = System.Windows.Forms.CheckState.Checked;
      this.FieldVariableValueRadioButton.GroupName = Localization.StringTable.GetString846();
      this.FieldVariableValueRadioButton.Name = Localization.StringTable.GetString3165();
      this.FieldVariableValueRadioButton.Tag = Localization.StringTable.GetString3166();
      this.FieldVariableValueRadioButton.UseVisualStyleBackColor = true;
      this.FieldVariableValueRadioButton.CheckedChanged += new System.EventHandler(this.FieldVariableRadioButton_CheckedChanged);
      // 
      // FieldVariableConditionRadioButton
      // 
      resources.ApplyResources(this.FieldVariableConditionRadioButton, Localization.StringTable.GetString3167());
      this.FieldVariableConditionRadioButton.GroupName = null;
      this.FieldVariableConditionRadioButton.GroupNameLevel = Dialogs.AdvancedRadioButton.RadioGroupScope.Form;
      this.FieldVariableConditionRadioButton.Name = Localization.StringTable.GetString3167();
      this.FieldVariableConditionRadioButton.Tag = Localization.StringTable.GetString3168();
      this.FieldVariableConditionRadioButton.UseVisualStyleBackColor = true;
      this.FieldVariableConditionRadioButton.CheckedChanged += new System.EventHandler(this.FieldVariableRadioButton_CheckedChanged);
      // 
      // SetWorldVariableButton
      // 
      resources.ApplyResources(this.SetWorldVariableButton, Localization.StringTable.GetString3169());
      this.SetWorldVariableButton.Name = Localization.StringTable.GetString3169();
      this.SetWorldVariableButton.UseVisualStyleBackColor = true;
      this.SetWorldVariableButton.Click += new System.EventHandler(this.SetWorldVariableButton_Click);
      // 
      // SetVariableButton
      // 
      resources.ApplyResources(this.SetVariableButton, Localization.StringTable.GetString915());
      this.SetVariableButton.Name = Localization.StringTable.GetString915();
      this.SetVariableButton.UseVisualStyleBackColor = true;
      this.SetVariableButton.Click += new System.EventHandler(this.SetVariableButton_Click);
      // 
      // WorldVariableOperandCombo
      // 
      this.WorldVariableOperandCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.WorldVariableOperandCombo.FormattingEnabled = true;
      resources.ApplyResources(this.WorldVariableOperandCombo, Localization.StringTable.GetString138());
      this.WorldVariableOperandCombo.Name = Localization.StringTable.GetString138();
      this.WorldVariableOperandCombo.Tag = Localization.StringTable.GetString138();
      // 
      // WorldVariableCombo
      // 
      this.WorldVariableCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.WorldVariableCombo.FormattingEnabled = true;
      resources.ApplyResources(this.WorldVariableCombo, Localization.StringTable.GetString135());
      this.WorldVariableCombo.Name = Localization.StringTable.GetString135();
      this.WorldVariableCombo.Tag = Localization.StringTable.GetString135();
      // 
      // WorldVariableMethodCombo
      // 
      this.WorldVariableMethodCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.WorldVariableMethodCombo.FormattingEnabled = true;
      this.WorldVariableMethodCombo.Items.AddRange(new object[] {
            resources.GetString(Localization.StringTable.GetString3170()),
            resources.GetString(Localization.StringTable.GetString3171()),
            resources.GetString(Localization.StringTable.GetString3172()),
            resources.GetString(Localization.StringTable.GetString3173()),
            resources.GetString(Localization.StringTable.GetString3174()),
            resources.GetString(Localization.StringTable.GetString3175())});
      resources.ApplyResources(this.WorldVariableMethodCombo, Localization.StringTable.GetString139());
      this.WorldVariableMethodCombo.Name = Localization.StringTable.GetString139();
      this.WorldVariableMethodCombo.Tag = Localization.StringTable.GetString139();
      // 
      // WorldVariableValue
      // 
      resources.ApplyResources(this.WorldVariableValue, Localization.StringTable.GetString137());
      this.WorldVariableValue.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
      this.WorldVariableValue.Minimum = new decimal(new int[] {
            2147483647,
            0,
            0,
            -2147483648});
      this.WorldVariableValue.Name = Localization.StringTable.GetString137();
      this.WorldVariableValue.Tag = Localization.StringTable.GetString137();
      // 
      // WorldVariableVariableRadioButton
      // 
      resources.ApplyResources(this.WorldVariableVariableRadioButton, Localization.StringTable.GetString3176());
      this.WorldVariableVariableRadioButton.GroupName = Localization.StringTable.GetString846();
      this.WorldVariableVariableRadioButton.Name = Localization.StringTable.GetString3176();
      this.WorldVariableVariableRadioButton.Tag = Localization.StringTable.GetString3177();
      this.WorldVariableVariableRadioButton.UseVisualStyleBackColor = true;
      this.WorldVariableVariableRadioButton.CheckedChanged += new System.EventHandler(this.WorldVariableVariableRadioButton_CheckedChanged);
      // 
      // WorldVariableValueRadioButton
      // 
      resources.ApplyResources(this.WorldVariableValueRadioButton, Localization.StringTable.GetString3178());
      this.WorldVariableValueRadioButton.Checked = true;
      this.WorldVariableValueRadioButton.CheckState = System.Windows.Forms.CheckState.Checked;
      this.WorldVariableValueRadioButton.GroupName = Localization.StringTable.GetString846();
      this.WorldVariableValueRadioButton.Name = Localization.StringTable.GetString3178();
      this.WorldVariableValueRadioButton.Tag = Localization.StringTable.GetString3179();
      this.WorldVariableValueRadioButton.UseVisualStyleBackColor = true;
      this.WorldVariableValueRadioButton.CheckedChanged += new System.EventHandler(this.WorldVariableValueRadioButton_CheckedChanged);
      // 
      // WorldVariableConditionRadioButton
      // 
      resources.ApplyResources(this.WorldVariableConditionRadioButton, Localization.StringTable.GetString3180());
      this.WorldVariableConditionRadioButton.GroupName = null;
      this.WorldVariableConditionRadioButton.GroupNameLevel = Dialogs.AdvancedRadioButton.RadioGroupScope.Form;
      this.WorldVariableConditionRadioButton.Name = Localization.StringTable.GetString3180();
      this.WorldVariableConditionRadioButton.Tag = Localization.StringTable.GetString3181();
      this.WorldVariableConditionRadioButton.UseVisualStyleBackColor = true;
      this.WorldVariableConditionRadioButton.CheckedChanged += new System.EventHandler(this.WorldVariableConditionRadioButton_CheckedChanged);
      // 
      // VariableOperandCombo
      // 
      this.VariableOperandCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.VariableOperandCombo.FormattingEnabled = true;
      resources.ApplyResources(this.VariableOperandCombo, Localization.StringTable.GetString133());
      this.VariableOperandCombo.Name = Localization.StringTable.GetString133();
      this.VariableOperandCombo.Tag = Localization.StringTable.GetString133();
      // 
      // VariableCombo
      // 
      this.VariableCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.VariableCombo.FormattingEnabled = true;
      resources.ApplyResources(this.VariableCombo, Localization.StringTable.GetString130());
      this.VariableCombo.Name = Localization.StringTable.GetString130();
      this.VariableCombo.Tag = Localization.StringTable.GetString130();
      // 
      // TimerMethodCombo
      // 
      this.TimerMethodCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.TimerMethodCombo.FormattingEnabled = true;
      this.TimerMethodCombo.Items.AddRange(new object[] {
            resources.GetString(Localization.StringTable.GetString3182()),
            resources.GetString(Localization.StringTable.GetString3183())});
      resources.ApplyResources(this.TimerMethodCombo, Localization.StringTable.GetString150());
      this.TimerMethodCombo.Name = Localization.StringTable.GetString150();
      this.TimerMethodCombo.Tag = Localization.StringTable.GetString150();
      // 
      // TimerSecondValue
      // 
      resources.ApplyResources(this.TimerSecondValue, Localization.StringTable.GetString148());
      this.TimerSecondValue.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
      this.TimerSecondValue.Name = Localization.StringTable.GetString148();
      this.TimerSecondValue.Tag = Localization.StringTable.GetString148();
      // 
      // TimerLabel
      // 
      resources.ApplyResources(this.TimerLabel, Localization.StringTable.IntensityLabelName());
      this.TimerLabel.Name = Localization.StringTable.IntensityLabelName();
      // 
      // TimerMinuteValue
      // 
      resources.ApplyResources(this.TimerMinuteValue, Localization.StringTable.GetString147());
      this.TimerMinuteValue.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
      this.TimerMinuteValue.Name = Localization.StringTable.GetString147();
      this.TimerMinuteValue.Tag = Localization.StringTable.GetString147();
      // 
      // TimerRadioButton
      // 
      resources.ApplyResources(this.TimerRadioButton, Localization.StringTable.GetString3184());
      this.TimerRadioButton.GroupName = null;
      this.TimerRadioButton.GroupNameLevel = Dialogs.AdvancedRadioButton.RadioGroupScope.Form;
      this.TimerRadioButton.Name = Localization.StringTable.GetString3184();
      this.TimerRadioButton.Tag = Localization.StringTable.FirstWeatherTag();
      this.TimerRadioButton.UseVisualStyleBackColor = true;
      this.TimerRadioButton.CheckedChanged += new System.EventHandler(this.TimerRadioButton_CheckedChanged);
      // 
      // ExtraConditionValueCombo
      // 
      this.ExtraConditionValueCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ExtraConditionValueCombo.FormattingEnabled = true;
      this.ExtraConditionValueCombo.Items.AddRange(new object[] {
            resources.GetString(Localization.StringTable.GetString3185()),
            resources.GetString(Localization.StringTable.GetString3186())});
      resources.ApplyResources(this.ExtraConditionValueCombo, Localization.StringTable.GetString146());
      this.ExtraConditionValueCombo.Name = Localization.StringTable.GetString146();
      this.ExtraConditionValueCombo.Tag = Localization.StringTable.GetString146();
      // 
      // ExtraConditionCombo
      // 
      this.ExtraConditionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ExtraConditionCombo.FormattingEnabled = true;
      this.ExtraConditionCombo.Items.AddRange(new object[] {
            resources.GetString(Localization.StringTable.GetString3187()),
            resources.GetString(Localization.StringTable.GetString3188()),
            resources.GetString(Localization.StringTable.GetString3189()),
            resources.GetString(Localization.StringTable.GetString3190())});
      resources.ApplyResources(this.ExtraConditionCombo, Localization.StringTable.GetString145());
      this.ExtraConditionCombo.Name = Localization.StringTable.GetString145();
      this.ExtraConditionCombo.Tag = Localization.StringTable.GetString145();
      // 
      // ExtraConditionRadioButton
      // 
      resources.ApplyResources(this.ExtraConditionRadioButton, Localization.StringTable.GetString3191());
      this.ExtraConditionRadioButton.GroupName = null;
      this.ExtraConditionRadioButton.GroupNameLevel = Dialogs.AdvancedRadioButton.RadioGroupScope.Form;
      this.ExtraConditionRadioButton.Name = Localization.StringTable.GetString3191();
      this.ExtraConditionRadioButton.Tag = Localization.StringTable.SecondWeatherTag();
      this.ExtraConditionRadioButton.UseVisualStyleBackColor = true;
      this.ExtraConditionRadioButton.CheckedChanged += new System.EventHandler(this.ExtraConditionRadioButton_CheckedChanged);
      // 
      // VariableMethodCombo
      // 
      this.VariableMethodCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.VariableMethodCombo.FormattingEnabled = true;
      this.VariableMethodCombo.Items.AddRange(new object[] {
            resources.GetString(Localization.StringTable.GetString3192()),
            resources.GetString(Localization.StringTable.GetString3193()),
            resources.GetString(Localization.StringTable.GetString3194()),
            resources.GetString(Localization.StringTable.GetString3195()),
            resources.GetString(Localization.StringTable.GetString3196()),
            resources.GetString(Localization.StringTable.GetString3197())});
      resources.ApplyResources(this.VariableMethodCombo, Localization.StringTable.GetString134());
      this.VariableMethodCombo.Name = Localization.StringTable.GetString134();
      this.VariableMethodCombo.Tag = Localization.StringTable.GetString134();
      // 
      // VariableValue
      // 
      resources.ApplyResources(this.VariableValue, Localization.StringTable.GetString132());
      this.VariableValue.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
      this.VariableValue.Minimum = new decimal(new int[] {
            2147483647,
            0,
            0,
            -2147483648});
      this.VariableValue.Name = Localization.StringTable.GetString132();
      this.VariableValue.Tag = Localization.StringTable.GetString132();
      // 
      // VariableVariableRadioButton
      // 
      resources.ApplyResources(this.VariableVariableRadioButton, Localization.StringTable.GetString1557());
      this.VariableVariableRadioButton.GroupName = Localization.StringTable.GetString846();
      this.VariableVariableRadioButton.Name = Localization.StringTable.GetString1557();
      this.VariableVariableRadioButton.Tag = Localization.StringTable.GetString3198();
      this.VariableVariableRadioButton.UseVisualStyleBackColor = true;
      this.VariableVariableRadioButton.CheckedChanged += new System.EventHandler(this.VariableVariableRadioButton_CheckedChanged);
      // 
      // VariableValueRadioButton
      // 
      resources.ApplyResources(this.VariableValueRadioButton, Localization.StringTable.GetString890());
      this.VariableValueRadioButton.Checked = true;
      this.VariableValueRadioButton.CheckState = System.Windows.Forms.CheckState.Checked;
      this.VariableValueRadioButton.GroupName = Localization.StringTable.GetString846();
      this.VariableValueRadioButton.Name = Localization.StringTable.GetString890();
      this.VariableValueRadioButton.Tag = Localization.StringTable.GetString3199();
      this.VariableValueRadioButton.UseVisualStyleBackColor = true;
      this.VariableValueRadioButton.CheckedChanged += new System.EventHandler(this.VariableValueRadioButton_CheckedChanged);
      // 
      // VariableConditionRadioButton
      // 
      resources.ApplyResources(this.VariableConditionRadioButton, Localization.StringTable.GetString910());
      this.VariableConditionRadioButton.Checked = true;
      this.VariableConditionRadioButton.CheckState = System.Windows.Forms.CheckState.Checked;
      this.VariableConditionRadioButton.GroupName = null;
      this.VariableConditionRadioButton.GroupNameLevel = Dialogs.AdvancedRadioButton.RadioGroupScope.Form;
      this.VariableConditionRadioButton.Name = Localization.StringTable.GetString910();
      this.VariableConditionRadioButton.Tag = Localization.StringTable.DefaultWeatherTag();
      this.VariableConditionRadioButton.UseVisualStyleBackColor = true;
      this.VariableConditionRadioButton.CheckedChanged += new System.EventHandler(this.VariableConditionRadioButton_CheckedChanged);
      // 
      // PlayerPage
      // 
      this.PlayerPage.Controls.Add(this.SpecialConditionCombo);
      this.PlayerPage.Controls.Add(this.SpecialConditionRadioButton);
      this.PlayerPage.Controls.Add(this.BuffCombo);
      this.PlayerPage.Controls.Add(this.BuffRadioButton);
      this.PlayerPage.Controls.Add(this.JobCombo);
      this.PlayerPage.Controls.Add(this.JobRadioButton);
      this.PlayerPage.Controls.Add(this.LevelMethodCombo);
      this.PlayerPage.Controls.Add(this.LevelValue);
      this.PlayerPage.Controls.Add(this.LevelRadioButton);
      this.PlayerPage.Controls.Add(this.SkillLevelLabel);
      this.PlayerPage.Controls.Add(this.SkillLevel);
      this.PlayerPage.Controls.Add(this.SkillCombo);
      this.PlayerPage.Controls.Add(this.SkillRadioButton);
      this.PlayerPage.Controls.Add(this.EquippedItemCombo);
      this.PlayerPage.Controls.Add(this.ItemCountLabel);
      this.PlayerPage.Controls.Add(this.ItemCount);
      this.PlayerPage.Controls.Add(this.ItemCombo);
      this.PlayerPage.Controls.Add(this.EquippedItemRadioButton);
      this.PlayerPage.Controls.Add(this.ItemRadioButton);
      this.PlayerPage.Controls.Add(this.PlayerConditionRadioButton);
      resources.ApplyResources(this.PlayerPage, Localization.StringTable.GetString1190());
      this.PlayerPage.Name = Localization.StringTable.GetString1190();
      this.PlayerPage.UseVisualStyleBackColor = true;
      this.PlayerPage.Click += new System.EventHandler(this.PlayerPage_Click);
      // 
      // BuffCombo
      // 
      this.BuffCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.BuffCombo.FormattingEnabled = true;
      resources.ApplyResources(this.BuffCombo, Localization.StringTable.GetString160());
      this.BuffCombo.Name = Localization.StringTable.GetString160();
      this.BuffCombo.Tag = Localization.StringTable.GetString160();
      // 
      // BuffRadioButton
      // 
      resources.ApplyResources(this.BuffRadioButton, Localization.StringTable.GetString3200());
      this.BuffRadioButton.GroupName = Localization.StringTable.GetString3201();
      this.BuffRadioButton.Name = Localization.StringTable.GetString3200();
      this.BuffRadioButton.Tag = Localization.StringTable.GetString3202();
      this.BuffRadioButton.UseVisualStyleBackColor = true;
      this.BuffRadioButton.CheckedChanged += new System.EventHandler(this.PlayerOptionRadioButton_CheckedChanged);
      // 
      // JobCombo
      // 
      this.JobCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.JobCombo.FormattingEnabled = true;
      resources.ApplyResources(this.JobCombo, Localization.StringTable.GetString159());
      this.JobCombo.Name = Localization.StringTable.GetString159();
      this.JobCombo.Tag = Localization.StringTable.GetString159();
      // 
      // JobRadioButton
      // 
      resources.ApplyResources(this.JobRadioButton, Localization.StringTable.GetString3203());
      this.JobRadioButton.GroupName = Localization.StringTable.GetString3201();
      this.JobRadioButton.Name = Localization.StringTable.GetString3203();
      this.JobRadioButton.Tag = Localization.StringTable.GetString3204();
      this.JobRadioButton.UseVisualStyleBackColor = true;
      this.JobRadioButton.CheckedChanged += new System.EventHandler(this.JobRadioButton_CheckedChanged);
      // 
      // LevelMethodCombo
      // 
      this.LevelMethodCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.LevelMethodCombo.FormattingEnabled = true;
      this.LevelMethodCombo.Items.AddRange(new object[] {
            resources.GetString(Localization.StringTable.GetString3205()),
            resources.GetString(Localization.StringTable.GetString3206())});
      resources.ApplyResources(this.LevelMethodCombo, Localization.StringTable.GetString157());
      this.LevelMethodCombo.Name = Localization.StringTable.GetString157();
      this.LevelMethodCombo.Tag = Localization.StringTable.GetString157();
      // 
      // LevelValue
      // 
      resources.ApplyResources(this.LevelValue, Localization.StringTable.GetString158());
      this.LevelValue.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
      this.LevelValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.LevelValue.Name = Localization.StringTable.GetString158();
      this.LevelValue.Tag = Localization.StringTable.GetString158();
      this.LevelValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // LevelRadioButton
      // 
      resources.ApplyResources(this.LevelRadioButton, Localization.StringTable.GetString3207());
      this.LevelRadioButton.GroupName = Localization.StringTable.GetString3201();
      this.LevelRadioButton.Name = Localization.StringTable.GetString3207();
      this.LevelRadioButton.Tag = Localization.StringTable.GetString3208();
      this.LevelRadioButton.UseVisualStyleBackColor = true;
      this.LevelRadioButton.CheckedChanged += new System.EventHandler(this.LevelRadioButton_CheckedChanged);
      // 
      // SkillLevelLabel
      // 
      resources.ApplyResources(this.SkillLevelLabel, Localization.StringTable.ScaleLabelName());
      this.SkillLevelLabel.Name = Localization.StringTable.ScaleLabelName();
      // 
      // SkillLevel
      // 
      resources.ApplyResources(this.SkillLevel, Localization.StringTable.GetString156());
      this.SkillLevel.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
      this.SkillLevel.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.SkillLevel.Name = Localization.StringTable.GetString156();
      this.SkillLevel.Tag = Localization.StringTable.GetString156();
      this.SkillLevel.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // SkillCombo
      // 
      this.SkillCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.SkillCombo.FormattingEnabled = true;
      resources.ApplyResources(this.SkillCombo, Localization.StringTable.GetString155());
      this.SkillCombo.Name = Localization.StringTable.GetString155();
      this.SkillCombo.Tag = Localization.StringTable.GetString155();
      // 
      // SkillRadioButton
      // 
      resources.ApplyResources(this.SkillRadioButton, Localization.StringTable.GetString3209());
      this.SkillRadioButton.GroupName = Localization.StringTable.GetString3201();
      this.SkillRadioButton.Name = Localization.StringTable.GetString3209();
      this.SkillRadioButton.Tag = Localization.StringTable.GetString3210();
      this.SkillRadioButton.UseVisualStyleBackColor = true;
      this.SkillRadioButton.CheckedChanged += new System.EventHandler(this.SkillRadioButton_CheckedChanged);
      // 
      // EquippedItemCombo
      // 
      this.EquippedItemCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.EquippedItemCombo.FormattingEnabled = true;
      resources.ApplyResources(this.EquippedItemCombo, Localization.StringTable.GetString154());
      this.EquippedItemCombo.Name = Localization.StringTable.GetString154();
      this.EquippedItemCombo.Tag = Localization.StringTable.GetString154();
      // 
      // ItemCountLabel
      // 
      resources.ApplyResources(this.ItemCountLabel, Localization.StringTable.DurationLabelName());
      this.ItemCountLabel.Name = Localization.StringTable.DurationLabelName();
      // 
      // ItemCount
      // 
      resources.ApplyResources(this.ItemCount, Localization.StringTable.GetString153());
      this.ItemCount.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
      this.ItemCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.ItemCount.Name = Localization.StringTable.GetString153();
      this.ItemCount.Tag = Localization.StringTable.GetString153();
      this.ItemCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // ItemCombo
      // 
      this.ItemCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ItemCombo.FormattingEnabled = true;
      resources.ApplyResources(this.ItemCombo, Localization.StringTable.GetString152());
      this.ItemCombo.Name = Localization.StringTable.GetString152();
      this.ItemCombo.Tag = Localization.StringTable.GetString152();
      // 
      // EquippedItemRadioButton
      // 
      resources.ApplyResources(this.EquippedItemRadioButton, Localization.StringTable.GetString3211());
      this.EquippedItemRadioButton.GroupName = Localization.StringTable.GetString3201();
      this.EquippedItemRadioButton.Name = Localization.StringTable.GetString3211();
      this.EquippedItemRadioButton.Tag = Localization.StringTable.GetString3212();
      this.EquippedItemRadioButton.UseVisualStyleBackColor = true;
      this.EquippedItemRadioButton.CheckedChanged += new System.EventHandler(this.EquippedItemRadioButton_CheckedChanged);
      // 
      // ItemRadioButton
      // 
      resources.ApplyResources(this.ItemRadioButton, Localization.StringTable.GetString3213());
      this.ItemRadioButton.Checked = true;
      this.ItemRadioButton.CheckState = System.Windows.Forms.CheckState.Checked;
      this.ItemRadioButton.GroupName = Localization.StringTable.GetString3201();
      this.ItemRadioButton.Name = Localization.StringTable.GetString3213();
      this.ItemRadioButton.Tag = Localization.StringTable.GetString3214();
      this.ItemRadioButton.UseVisualStyleBackColor = true;
      this.ItemRadioButton.CheckedChanged += new System.EventHandler(this.ItemRadioButton_CheckedChanged);
      // 
      // PlayerConditionRadioButton
      // 
      resources.ApplyResources(this.PlayerConditionRadioButton, Localization.StringTable.GetString3215());
      this.PlayerConditionRadioButton.GroupName = null;
      this.PlayerConditionRadioButton.GroupNameLevel = Dialogs.AdvancedRadioButton.RadioGroupScope.Form;
      this.PlayerConditionRadioButton.Name = Localization.StringTable.GetString3215();
      this.PlayerConditionRadioButton.Tag = Localization.StringTable.GetString3216();
      this.PlayerConditionRadioButton.UseVisualStyleBackColor = true;
      this.PlayerConditionRadioButton.CheckedChanged += new System.EventHandler(this.PlayerConditionRadioButton_CheckedChanged);
      // 
      // MapPage
      // 
      this.MapPage.Controls.Add(this.MapOptionCombo);
      this.MapPage.Controls.Add(this.MapOptionRadioButton);
      this.MapPage.Controls.Add(this.ScriptTextBox);
      this.MapPage.Controls.Add(this.ScriptRadioButton);
      this.MapPage.Controls.Add(this.EventLabel);
      this.MapPage.Controls.Add(this.EventCombo);
      this.MapPage.Controls.Add(this.EventStateCombo);
      this.MapPage.Controls.Add(this.EventConditionRadioButton);
      resources.ApplyResources(this.MapPage, Localization.StringTable.GetString1214());
      this.MapPage.Name = Localization.StringTable.GetString1214();
      this.MapPage.UseVisualStyleBackColor = true;
      // 
      // MapOptionCombo
      // 
      this.MapOptionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.MapOptionCombo.FormattingEnabled = true;
      this.MapOptionCombo.Items.AddRange(new object[] {
            resources.GetString(Localization.StringTable.GetString3217()),
            resources.GetString(Localization.StringTable.GetString3218())});
      resources.ApplyResources(this.MapOptionCombo, Localization.StringTable.GetString168());
      this.MapOptionCombo.Name = Localization.StringTable.GetString168();
      this.MapOptionCombo.Tag = Localization.StringTable.GetString168();
      // 
      // MapOptionRadioButton
      // 
      resources.ApplyResources(this.MapOptionRadioButton, Localization.StringTable.GetString3219());
      this.MapOptionRadioButton.GroupName = null;
      this.MapOptionRadioButton.GroupNameLevel = Dialogs.AdvancedRadioButton.RadioGroupScope.Form;
      this.MapOptionRadioButton.Name = Localization.StringTable.GetString3219();
      this.MapOptionRadioButton.Tag = Localization.StringTable.GetString3220();
      this.MapOptionRadioButton.UseVisualStyleBackColor = true;
      // 
      // ScriptTextBox
      // 
      resources.ApplyResources(this.ScriptTextBox, Localization.StringTable.GetString167());
      this.ScriptTextBox.Name = Localization.StringTable.GetString167();
      this.ScriptTextBox.Tag = Localization.StringTable.GetString167();
      // 
      // ScriptRadioButton
      // 
      resources.ApplyResources(this.ScriptRadioButton, Localization.StringTable.GetString3221());
      this.ScriptRadioButton.GroupName = null;
      this.ScriptRadioButton.GroupNameLevel = Dialogs.AdvancedRadioButton.RadioGroupScope.Form;
      this.ScriptRadioButton.Name = Localization.StringTable.GetString3221();
      this.ScriptRadioButton.Tag = Localization.StringTable.GetString3222();
      this.ScriptRadioButton.UseVisualStyleBackColor = true;
      this.ScriptRadioButton.CheckedChanged += new System.EventHandler(this.ScriptRadioButton_CheckedChanged);
      // 
      // EventLabel
      // 
      resources.ApplyResources(this.EventLabel, Localization.StringTable.GetString708());
      this.EventLabel.Name = Localization.StringTable.GetString708();
      // 
      // EventCombo
      // 
      this.EventCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.EventCombo.FormattingEnabled = true;
      resources.ApplyResources(this.EventCombo, Localization.StringTable.GetString162());
      this.EventCombo.Name = Localization.StringTable.GetString162();
      this.EventCombo.Tag = Localization.StringTable.GetString3223();
      // 
      // EventStateCombo
      // 
      this.EventStateCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.EventStateCombo.FormattingEnabled = true;
      this.EventStateCombo.Items.AddRange(new object[] {
            resources.GetString(Localization.StringTable.GetString3224()),
            resources.GetString(Localization.StringTable.GetString3225()),
            resources.GetString(Localization.StringTable.GetString3226()),
            resources.GetString(Localization.StringTable.GetString3227())});
      resources.ApplyResources(this.EventStateCombo, Localization.StringTable.GetString163());
      this.EventStateCombo.Name = Localization.StringTable.GetString163();
      this.EventStateCombo.Tag = Localization.StringTable.GetString163();
      // 
      // EventConditionRadioButton
      // 
      resources.ApplyResources(this.EventConditionRadioButton, Localization.StringTable.GetString3228());
      this.EventConditionRadioButton.GroupName = null;
      this.EventConditionRadioButton.GroupNameLevel = Dialogs.AdvancedRadioButton.RadioGroupScope.Form;
      this.EventConditionRadioButton.Name = Localization.StringTable.GetString3228();
      this.EventConditionRadioButton.Tag = Localization.StringTable.GetString3229();
      this.EventConditionRadioButton.UseVisualStyleBackColor = true;
      this.EventConditionRadioButton.CheckedChanged += new System.EventHandler(this.EventConditionRadioButton_CheckedChanged);
      // 
      // OtherPage
      // 
      this.OtherPage.Controls.Add(this.OtherChoiceRadioButton4);
      this.OtherPage.Controls.Add(this.OtherItemCombo);
      this.OtherPage.Controls.Add(this.OtherTextBox);
      this.OtherPage.Controls.Add(this.OtherChoiceRadioButton3);
      this.OtherPage.Controls.Add(this.OtherMethodCombo);
      this.OtherPage.Controls.Add(this.OtherDelimitedCombo);
      this.OtherPage.Controls.Add(this.OtherChoiceRadioButton2);
      this.OtherPage.Controls.Add(this.OtherSetVariableButton);
      this.OtherPage.Controls.Add(this.OtherVariableCombo);
      this.OtherPage.Controls.Add(this.OtherChoiceRadioButton1);
      this.OtherPage.Controls.Add(this.OtherEnableRadioButton);
      resources.ApplyResources(this.OtherPage, Localization.StringTable.GetString1238());
      this.OtherPage.Name = Localization.StringTable.GetString1238();
      this.OtherPage.UseVisualStyleBackColor = true;
      // 
      // OtherChoiceRadioButton4
      // 
      resources.ApplyResources(this.OtherChoiceRadioButton4, Localization.StringTable.GetString956());
      this.OtherChoiceRadioButton4.GroupName = Localization.StringTable.GetString170();
      this.OtherChoiceRadioButton4.Name = Localization.StringTable.GetString956();
      this.OtherChoiceRadioButton4.Tag = Localization.StringTable.GetString3230();
      this.OtherChoiceRadioButton4.UseVisualStyleBackColor = true;
      // 
      // OtherItemCombo
      // 
      this.OtherItemCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.OtherItemCombo.FormattingEnabled = true;
      resources.ApplyResources(this.OtherItemCombo, Localization.StringTable.GetString177());
      this.OtherItemCombo.Name = Localization.StringTable.GetString177();
      this.OtherItemCombo.Tag = Localization.StringTable.GetString177();
      // 
      // OtherTextBox
      // 
      resources.ApplyResources(this.OtherTextBox, Localization.StringTable.GetString175());
      this.OtherTextBox.Name = Localization.StringTable.GetString175();
      this.OtherTextBox.Tag = Localization.StringTable.GetString175();
      // 
      // OtherChoiceRadioButton3
      // 
      resources.ApplyResources(this.OtherChoiceRadioButton3, Localization.StringTable.GetString1560());
      this.OtherChoiceRadioButton3.GroupName = Localization.StringTable.GetString170();
      this.OtherChoiceRadioButton3.GroupNameLevel = Dialogs.AdvancedRadioButton.RadioGroupScope.Form;
      this.OtherChoiceRadioButton3.Name = Localization.StringTable.GetString1560();
      this.OtherChoiceRadioButton3.Tag = Localization.StringTable.GetString3231();
      this.OtherChoiceRadioButton3.UseVisualStyleBackColor = true;
      // 
      // OtherMethodCombo
      // 
      this.OtherMethodCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.OtherMethodCombo.FormattingEnabled = true;
      this.OtherMethodCombo.Items.AddRange(new object[] {
            resources.GetString(Localization.StringTable.GetString3232()),
            resources.GetString(Localization.StringTable.GetString3233())});
      resources.ApplyResources(this.OtherMethodCombo, Localization.StringTable.GetString169());
      this.OtherMethodCombo.Name = Localization.StringTable.GetString169();
      this.OtherMethodCombo.Tag = Localization.StringTable.GetString169();
      // 
      // OtherDelimitedCombo
      // 
      this.OtherDelimitedCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.OtherDelimitedCombo.FormattingEnabled = true;
      this.OtherDelimitedCombo.Items.AddRange(new object[] {
            resources.GetString(Localization.StringTable.GetString3234()),
            resources.GetString(Localization.StringTable.GetString3235()),
            resources.GetString(Localization.StringTable.GetString3236()),
            resources.GetString(Localization.StringTable.GetString3237()),
            resources.GetString(Localization.StringTable.GetString3238()),
            resources.GetString(Localization.StringTable.GetString3239()),
            resources.GetString(Localization.StringTable.GetString3240())});
      resources.ApplyResources(this.OtherDelimitedCombo, Localization.StringTable.GetString174());
      this.OtherDelimitedCombo.Name = Localization.StringTable.GetString174();
      this.OtherDelimitedCombo.Tag = Localization.StringTable.GetString174();
      // 
      // OtherChoiceRadioButton2
      // 
      resources.ApplyResources(this.OtherChoiceRadioButton2, Localization.StringTable.GetString936());
      this.OtherChoiceRadioButton2.GroupName = Localization.StringTable.GetString170();
      this.OtherChoiceRadioButton2.GroupNameLevel = Dialogs.AdvancedRadioButton.RadioGroupScope.Form;
      this.OtherChoiceRadioButton2.Name = Localization.StringTable.GetString936();
      this.OtherChoiceRadioButton2.Tag = Localization.StringTable.GetString3241();
      this.OtherChoiceRadioButton2.UseVisualStyleBackColor = true;
      // 
      // OtherSetVariableButton
      // 
      resources.ApplyResources(this.OtherSetVariableButton, Localization.StringTable.GetString1251());
      this.OtherSetVariableButton.Name = Localization.StringTable.GetString1251();
      this.OtherSetVariableButton.UseVisualStyleBackColor = true;
      this.OtherSetVariableButton.Click += new System.EventHandler(this.SetVariableButton_Click);
      // 
      // OtherVariableCombo
      // 
      this.OtherVariableCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.OtherVariableCombo.FormattingEnabled = true;
      resources.ApplyResources(this.OtherVariableCombo, Localization.StringTable.GetString172());
      this.OtherVariableCombo.Name = Localization.StringTable.GetString172();
      this.OtherVariableCombo.Tag = Localization.StringTable.GetString172();
      // 
      // OtherChoiceRadioButton1
      // 
      resources.ApplyResources(this.OtherChoiceRadioButton1, Localization.StringTable.GetString845());
      this.OtherChoiceRadioButton1.Checked = true;
      this.OtherChoiceRadioButton1.CheckState = System.Windows.Forms.CheckState.Checked;
      this.OtherChoiceRadioButton1.GroupName = Localization.StringTable.GetString170();
      this.OtherChoiceRadioButton1.GroupNameLevel = Dialogs.AdvancedRadioButton.RadioGroupScope.Form;
      this.OtherChoiceRadioButton1.Name = Localization.StringTable.GetString845();
      this.OtherChoiceRadioButton1.Tag = Localization.StringTable.GetString3242();
      this.OtherChoiceRadioButton1.UseVisualStyleBackColor = true;
      // 
      // OtherEnableRadioButton
      // 
      resources.ApplyResources(this.OtherEnableRadioButton, Localization.StringTable.GetString939());
      this.OtherEnableRadioButton.Checked = true;
      this.OtherEnableRadioButton.CheckState = System.Windows.Forms.CheckState.Checked;
      this.OtherEnableRadioButton.GroupName = null;
      this.OtherEnableRadioButton.GroupNameLevel = Dialogs.AdvancedRadioButton.RadioGroupScope.Form;
      this.OtherEnableRadioButton.Name = Localization.StringTable.GetString939();
      this.OtherEnableRadioButton.Tag = Localization.StringTable.GetString3243();
      this.OtherEnableRadioButton.UseVisualStyleBackColor = true;
      // 
      // HEADER
      // 
      resources.ApplyResources(this.HEADER, Localization.StringTable.GetString214());
      this.HEADER.Name = Localization.StringTable.GetString214();
      this.HEADER.Tag = Localization.StringTable.GetString214();
      this.HEADER.UseVisualStyleBackColor = true;
      // 
      // TargetLabel
      // 
      resources.ApplyResources(this.TargetLabel, Localization.StringTable.GetString2938());
      this.TargetLabel.Name = Localization.StringTable.GetString2938();
      // 
      // TopicPictureBox
      // 
      resources.ApplyResources(this.TopicPictureBox, Localization.StringTable.GetString3244());
      this.TopicPictureBox.BackColor = System.Drawing.SystemColors.ActiveBorder;
      this.TopicPictureBox.Name = Localization.StringTable.GetString3244();
      this.TopicPictureBox.TabStop = false;
      // 
      // TargetPlayersButton
      // 
      resources.ApplyResources(this.TargetPlayersButton, Localization.StringTable.GetString540());
      this.TargetPlayersButton.Name = Localization.StringTable.GetString540();
      this.TargetPlayersButton.UseVisualStyleBackColor = true;
      this.TargetPlayersButton.Click += new System.EventHandler(this.TargetPlayersButton_Click);
      // 
      // SpecialConditionCombo
      // 
      this.SpecialConditionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.SpecialConditionCombo.FormattingEnabled = true;
      this.SpecialConditionCombo.Items.AddRange(new object[] {
            resources.GetString(Localization.StringTable.GetString3245()),
            resources.GetString(Localization.StringTable.GetString3246()),
            resources.GetString(Localization.StringTable.GetString3247()),
            resources.GetString(Localization.StringTable.GetString3248())});
      resources.ApplyResources(this.SpecialConditionCombo, Localization.StringTable.GetString3249());
      this.SpecialConditionCombo.Name = Localization.StringTable.GetString3249();
      this.SpecialConditionCombo.Tag = Localization.StringTable.GetString161();
      // 
      // SpecialConditionRadioButton
      // 
      resources.ApplyResources(this.SpecialConditionRadioButton, Localization.StringTable.GetString3250());
      this.SpecialConditionRadioButton.GroupName = Localization.StringTable.GetString3201();
      this.SpecialConditionRadioButton.Name = Localization.StringTable.GetString3250();
      this.SpecialConditionRadioButton.Tag = Localization.StringTable.GetString3251();
      this.SpecialConditionRadioButton.UseVisualStyleBackColor = true;
      this.SpecialConditionRadioButton.CheckedChanged += new System.EventHandler(this.PlayerOptionRadioButton_CheckedChanged);
      // 
      // EventCommandDialog_If
      // 
      this.AcceptButton = this.JpCommonButton_OK;
      resources.ApplyResources(this, Localization.StringTable.FormResourceName());
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.JpCommonButton_Cancel;
      this.Controls.Add(this.TargetPlayersButton);
      this.Controls.Add(this.TopicPictureBox);
      this.Controls.Add(this.TargetLabel);
      this.Controls.Add(this.HEADER);
      this.Controls.Add(this.FormTabControl);
      this.Controls.Add(this.JpCommonButton_Cancel);
      this.Controls.Add(this.JpCommonButton_OK);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = Localization.StringTable.GetString3252();
      this.ShowIcon = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.Load += new System.EventHandler(this.EventCommandDialog_Load);
      this.FormTabControl.ResumeLayout(false);
      this.NormalPage.ResumeLayout(false);
      this.NormalPage.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.FieldVariableValue)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.WorldVariableValue)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.TimerSecondValue)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.TimerMinuteValue)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.VariableValue)).EndInit();
      this.PlayerPage.ResumeLayout(false);
      this.PlayerPage.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.LevelValue)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.SkillLevel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ItemCount)).EndInit();
      this.MapPage.ResumeLayout(false);
      this.MapPage.PerformLayout();
      this.OtherPage.ResumeLayout(false);
      this.OtherPage.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.TopicPictureBox)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Button JpCommonButton_OK;
    private System.Windows.Forms.Button JpCommonButton_Cancel;
    private System.Windows.Forms.TabControl FormTabControl;
    private System.Windows.Forms.TabPage NormalPage;
    private System.Windows.Forms.TabPage PlayerPage;
    private System.Windows.Forms.CheckBox HEADER;
    private System.Windows.Forms.TabPage MapPage;
    private Dialogs.AdvancedRadioButton VariableConditionRadioButton;
    private Dialogs.AdvancedRadioButton VariableVariableRadioButton;
    private Dialogs.AdvancedRadioButton VariableValueRadioButton;
    private System.Windows.Forms.ComboBox VariableMethodCombo;
    private Dialogs.NumericInput VariableValue;
    private Dialogs.AdvancedRadioButton ExtraConditionRadioButton;
    private System.Windows.Forms.ComboBox ExtraConditionValueCombo;
    private System.Windows.Forms.ComboBox ExtraConditionCombo;
    private Dialogs.AdvancedRadioButton TimerRadioButton;
    private Dialogs.NumericInput TimerSecondValue;
    private System.Windows.Forms.Label TimerLabel;
    private Dialogs.NumericInput TimerMinuteValue;
    private System.Windows.Forms.ComboBox TimerMethodCombo;
    private Dialogs.AdvancedRadioButton PlayerConditionRadioButton;
    private Dialogs.AdvancedRadioButton EquippedItemRadioButton;
    private Dialogs.AdvancedRadioButton ItemRadioButton;
    private System.Windows.Forms.ComboBox ItemCombo;
    private System.Windows.Forms.Label ItemCountLabel;
    private Dialogs.NumericInput ItemCount;
    private System.Windows.Forms.ComboBox EquippedItemCombo;
    private System.Windows.Forms.ComboBox SkillCombo;
    private Dialogs.AdvancedRadioButton SkillRadioButton;
    private System.Windows.Forms.Label SkillLevelLabel;
    private Dialogs.NumericInput SkillLevel;
    private System.Windows.Forms.ComboBox EventCombo;
    private System.Windows.Forms.ComboBox EventStateCombo;
    private Dialogs.AdvancedRadioButton EventConditionRadioButton;
    private System.Windows.Forms.Label EventLabel;
    private Dialogs.NumericInput LevelValue;
    private Dialogs.AdvancedRadioButton LevelRadioButton;
    private System.Windows.Forms.ComboBox LevelMethodCombo;
    private Dialogs.AdvancedRadioButton ScriptRadioButton;
    private System.Windows.Forms.TextBox ScriptTextBox;
    private System.Windows.Forms.ComboBox VariableOperandCombo;
    private System.Windows.Forms.ComboBox VariableCombo;
    private System.Windows.Forms.ComboBox WorldVariableOperandCombo;
    private System.Windows.Forms.ComboBox WorldVariableCombo;
    private System.Windows.Forms.ComboBox WorldVariableMethodCombo;
    private Dialogs.NumericInput WorldVariableValue;
    private Dialogs.AdvancedRadioButton WorldVariableVariableRadioButton;
    private Dialogs.AdvancedRadioButton WorldVariableValueRadioButton;
    private Dialogs.AdvancedRadioButton WorldVariableConditionRadioButton;
    private System.Windows.Forms.Button SetWorldVariableButton;
    private System.Windows.Forms.Button SetVariableButton;
    private System.Windows.Forms.ComboBox JobCombo;
    private Dialogs.AdvancedRadioButton JobRadioButton;
    private System.Windows.Forms.ComboBox BuffCombo;
    private Dialogs.AdvancedRadioButton BuffRadioButton;
    private System.Windows.Forms.Button SetFieldVariableButton;
    private System.Windows.Forms.ComboBox FieldVariableOperandCombo;
    private System.Windows.Forms.ComboBox FieldVariableCombo;
    private System.Windows.Forms.ComboBox FieldVariableMethodCombo;
    private Dialogs.NumericInput FieldVariableValue;
    private Dialogs.AdvancedRadioButton FieldVariableVariableRadioButton;
    private Dialogs.AdvancedRadioButton FieldVariableValueRadioButton;
    private Dialogs.AdvancedRadioButton FieldVariableConditionRadioButton;
    private System.Windows.Forms.ComboBox ConditionOptionCombo;
    private System.Windows.Forms.ComboBox MapOptionCombo;
    private Dialogs.AdvancedRadioButton MapOptionRadioButton;
    private System.Windows.Forms.Label TargetLabel;
    private System.Windows.Forms.PictureBox TopicPictureBox;
    private System.Windows.Forms.Button TargetPlayersButton;
    private System.Windows.Forms.TabPage OtherPage;
    private Dialogs.AdvancedRadioButton OtherEnableRadioButton;
    private System.Windows.Forms.ComboBox OtherMethodCombo;
    private App.Sheets.Translation.DelimitedComboBox OtherDelimitedCombo;
    private Dialogs.AdvancedRadioButton OtherChoiceRadioButton2;
    private System.Windows.Forms.Button OtherSetVariableButton;
    private System.Windows.Forms.ComboBox OtherVariableCombo;
    private Dialogs.AdvancedRadioButton OtherChoiceRadioButton1;
    private System.Windows.Forms.TextBox OtherTextBox;
    private Dialogs.AdvancedRadioButton OtherChoiceRadioButton3;
    private Dialogs.AdvancedRadioButton OtherChoiceRadioButton4;
    private System.Windows.Forms.ComboBox OtherItemCombo;
    private System.Windows.Forms.ComboBox SpecialConditionCombo;
    private Dialogs.AdvancedRadioButton SpecialConditionRadioButton;
  }
}
