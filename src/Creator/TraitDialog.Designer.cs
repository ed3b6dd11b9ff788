using App.Sheets.Translation;
using Dialogs;
using Localization;

namespace Creator
{
    partial class TraitDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TraitDialog));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabTraits = new System.Windows.Forms.TabControl();
            this.tpgBasic = new System.Windows.Forms.TabPage();
            this.udBasic5 = new NumericInput();
            this.lblScale = new System.Windows.Forms.Label();
            this.udBasic4 = new NumericInput();
            this.udBasic3 = new NumericInput();
            this.rdoMode3 = new AdvancedRadioButton();
            this.rdoMode4 = new AdvancedRadioButton();
            this.lblDuration = new System.Windows.Forms.Label();
            this.lblIntensity = new System.Windows.Forms.Label();
            this.udBasic2 = new NumericInput();
            this.pgParameters = new DelimitedComboBox();
            this.udBasic1 = new NumericInput();
            this.rdoMode2 = new AdvancedRadioButton();
            this.rdoMode1 = new AdvancedRadioButton();
            this.rdoBasic = new AdvancedRadioButton();
            this.tpgSkill = new System.Windows.Forms.TabPage();
            this.cmbSkill2 = new System.Windows.Forms.ComboBox();
            this.cmbSkill1 = new System.Windows.Forms.ComboBox();
            this.rdoSkill2 = new AdvancedRadioButton();
            this.rdoSkill1 = new AdvancedRadioButton();
            this.tpgOther = new System.Windows.Forms.TabPage();
            this.cmbOther = new System.Windows.Forms.ComboBox();
            this.rdoOther = new AdvancedRadioButton();
            this.tpgValues = new System.Windows.Forms.TabPage();
            this.udValue4 = new NumericInput();
            this.rdoValue6 = new AdvancedRadioButton();
            this.lblValue2 = new System.Windows.Forms.Label();
            this.lblValue1 = new System.Windows.Forms.Label();
            this.udValue3 = new NumericInput();
            this.rdoValue5 = new AdvancedRadioButton();
            this.rdoValue4 = new AdvancedRadioButton();
            this.udValue2 = new NumericInput();
            this.rdoValue3 = new AdvancedRadioButton();
            this.udValue1 = new NumericInput();
            this.rdoValue2 = new AdvancedRadioButton();
            this.rdoValue1 = new AdvancedRadioButton();
            this.tpgBuff = new System.Windows.Forms.TabPage();
            this.lblBuff2 = new System.Windows.Forms.Label();
            this.cmbBuff2 = new System.Windows.Forms.ComboBox();
            this.lblBuff1 = new System.Windows.Forms.Label();
            this.cmbBuff1 = new System.Windows.Forms.ComboBox();
            this.udBuff2 = new NumericInput();
            this.rdoBuff2 = new AdvancedRadioButton();
            this.udBuff1 = new NumericInput();
            this.rdoBuff1 = new AdvancedRadioButton();
            this.tpgCommonEvent = new System.Windows.Forms.TabPage();
            this.cmbCEvent3 = new System.Windows.Forms.ComboBox();
            this.cmbCEvent2 = new System.Windows.Forms.ComboBox();
            this.cmbCEvent1 = new System.Windows.Forms.ComboBox();
            this.rdoCEvent3 = new AdvancedRadioButton();
            this.rdoCEvent2 = new AdvancedRadioButton();
            this.rdoCEvent1 = new AdvancedRadioButton();
            this.tpgText = new System.Windows.Forms.TabPage();
            this.chkText3 = new System.Windows.Forms.CheckBox();
            this.chkText2 = new System.Windows.Forms.CheckBox();
            this.chkText1 = new System.Windows.Forms.CheckBox();
            this.txtText3 = new System.Windows.Forms.TextBox();
            this.txtText2 = new System.Windows.Forms.TextBox();
            this.txtText1 = new System.Windows.Forms.TextBox();
            this.rdoText1 = new AdvancedRadioButton();
            this.rdoText2 = new AdvancedRadioButton();
            this.rdoText3 = new AdvancedRadioButton();
            this.tpgJobs = new System.Windows.Forms.TabPage();
            this.udJobs = new NumericInput();
            this.rdoJobsLevel = new AdvancedRadioButton();
            this.lstJobs1 = new System.Windows.Forms.CheckedListBox();
            this.rdoEXValue = new AdvancedRadioButton();
            this.tpgGrowJobs = new System.Windows.Forms.TabPage();
            this.lstJobs2 = new System.Windows.Forms.CheckedListBox();
            this.rdoGrowJobs = new AdvancedRadioButton();
            this.lblParameters = new System.Windows.Forms.Label();
            this.udParameters = new NumericInput();
            this.tabTraits.SuspendLayout();
            this.tpgBasic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udBasic5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udBasic4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udBasic3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udBasic2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udBasic1)).BeginInit();
            this.tpgSkill.SuspendLayout();
            this.tpgOther.SuspendLayout();
            this.tpgValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udValue4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udValue3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udValue2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udValue1)).BeginInit();
            this.tpgBuff.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udBuff2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udBuff1)).BeginInit();
            this.tpgCommonEvent.SuspendLayout();
            this.tpgText.SuspendLayout();
            this.tpgJobs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udJobs)).BeginInit();
            this.tpgGrowJobs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udParameters)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, StringTable.OkButtonName());
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = StringTable.OkButtonName();
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, StringTable.CancelButtonName());
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = StringTable.CancelButtonName();
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tabTraits
            // 
            resources.ApplyResources(this.tabTraits, StringTable.GetString1512());
            this.tabTraits.Controls.Add(this.tpgBasic);
            this.tabTraits.Controls.Add(this.tpgSkill);
            this.tabTraits.Controls.Add(this.tpgOther);
            this.tabTraits.Controls.Add(this.tpgValues);
            this.tabTraits.Controls.Add(this.tpgBuff);
            this.tabTraits.Controls.Add(this.tpgCommonEvent);
            this.tabTraits.Controls.Add(this.tpgText);
            this.tabTraits.Controls.Add(this.tpgJobs);
            this.tabTraits.Controls.Add(this.tpgGrowJobs);
            this.tabTraits.Name = StringTable.GetString1512();
            this.tabTraits.SelectedIndex = 0;
            // 
            // tpgBasic
            // 
            resources.ApplyResources(this.tpgBasic, StringTable.GetString1167());
            this.tpgBasic.Controls.Add(this.udBasic5);
            this.tpgBasic.Controls.Add(this.lblScale);
            this.tpgBasic.Controls.Add(this.udBasic4);
            this.tpgBasic.Controls.Add(this.udBasic3);
            this.tpgBasic.Controls.Add(this.rdoMode3);
            this.tpgBasic.Controls.Add(this.rdoMode4);
            this.tpgBasic.Controls.Add(this.lblDuration);
            this.tpgBasic.Controls.Add(this.lblIntensity);
            this.tpgBasic.Controls.Add(this.udBasic2);
            this.tpgBasic.Controls.Add(this.pgParameters);
            this.tpgBasic.Controls.Add(this.udBasic1);
            this.tpgBasic.Controls.Add(this.rdoMode2);
            this.tpgBasic.Controls.Add(this.rdoMode1);
            this.tpgBasic.Controls.Add(this.rdoBasic);
            this.tpgBasic.Name = StringTable.GetString1167();
            this.tpgBasic.UseVisualStyleBackColor = true;
            // 
            // udBasic5
            // 
            resources.ApplyResources(this.udBasic5, StringTable.GetString1513());
            this.udBasic5.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.udBasic5.Minimum = new decimal(new int[] { 10000000, 0, 0, -2147483648 });
            this.udBasic5.Name = StringTable.GetString1513();
            this.udBasic5.Tag = StringTable.GetString352();
            // 
            // lblScale
            // 
            resources.ApplyResources(this.lblScale, StringTable.ScaleLabelName());
            this.lblScale.Name = StringTable.ScaleLabelName();
            // 
            // udBasic4
            // 
            resources.ApplyResources(this.udBasic4, StringTable.GetString1514());
            this.udBasic4.DecimalPlaces = 2;
            this.udBasic4.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.udBasic4.Minimum = new decimal(new int[] { 10000000, 0, 0, -2147483648 });
            this.udBasic4.Name = StringTable.GetString1514();
            this.udBasic4.Tag = StringTable.GetString354();
            // 
            // udBasic3
            // 
            resources.ApplyResources(this.udBasic3, StringTable.GetString844());
            this.udBasic3.DecimalPlaces = 2;
            this.udBasic3.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.udBasic3.Minimum = new decimal(new int[] { 10000000, 0, 0, -2147483648 });
            this.udBasic3.Name = StringTable.GetString844();
            this.udBasic3.Tag = StringTable.GetString129();
            // 
            // rdoMode3
            // 
            resources.ApplyResources(this.rdoMode3, StringTable.GetString939());
            this.rdoMode3.GroupName = StringTable.GetString846();
            this.rdoMode3.Name = StringTable.GetString939();
            this.rdoMode3.Tag = StringTable.GetString1515();
            this.rdoMode3.UseVisualStyleBackColor = true;
            // 
            // rdoMode4
            // 
            resources.ApplyResources(this.rdoMode4, StringTable.GetString845());
            this.rdoMode4.GroupName = StringTable.GetString846();
            this.rdoMode4.Name = StringTable.GetString845();
            this.rdoMode4.Tag = StringTable.GetString847();
            this.rdoMode4.UseVisualStyleBackColor = true;
            // 
            // lblDuration
            // 
            resources.ApplyResources(this.lblDuration, StringTable.DurationLabelName());
            this.lblDuration.Name = StringTable.DurationLabelName();
            // 
            // lblIntensity
            // 
            resources.ApplyResources(this.lblIntensity, StringTable.IntensityLabelName());
            this.lblIntensity.Name = StringTable.IntensityLabelName();
            // 
            // udBasic2
            // 
            resources.ApplyResources(this.udBasic2, StringTable.GetString1516());
            this.udBasic2.DecimalPlaces = 2;
            this.udBasic2.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.udBasic2.Minimum = new decimal(new int[] { 10000000, 0, 0, -2147483648 });
            this.udBasic2.Name = StringTable.GetString1516();
            this.udBasic2.Tag = StringTable.GetString353();
            // 
            // pgParameters
            // 
            resources.ApplyResources(this.pgParameters, StringTable.GetString125());
            this.pgParameters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pgParameters.FormattingEnabled = true;
            this.pgParameters.Items.AddRange(new object[] {
            resources.GetString(StringTable.GetString1517()),
            resources.GetString(StringTable.GetString1518()),
            resources.GetString(StringTable.GetString1519()),
            resources.GetString(StringTable.GetString1520()),
            resources.GetString(StringTable.GetString1521()),
            resources.GetString(StringTable.GetString1522()),
            resources.GetString(StringTable.GetString1523()),
            resources.GetString(StringTable.GetString1524()),
            resources.GetString(StringTable.GetString1525()),
            resources.GetString(StringTable.GetString1526()),
            resources.GetString(StringTable.GetString1527()),
            resources.GetString(StringTable.GetString1528()),
            resources.GetString(StringTable.GetString1529()),
            resources.GetString(StringTable.GetString1530()),
            resources.GetString(StringTable.GetString1531()),
            resources.GetString(StringTable.GetString1532()),
            resources.GetString(StringTable.GetString1533()),
            resources.GetString(StringTable.GetString1534()),
            resources.GetString(StringTable.GetString1535()),
            resources.GetString(StringTable.GetString1536()),
            resources.GetString(StringTable.GetString1537()),
            resources.GetString(StringTable.GetString1538()),
            resources.GetString(StringTable.GetString1539()),
            resources.GetString(StringTable.GetString1540()),
            resources.GetString(StringTable.GetString1541()),
            resources.GetString(StringTable.GetString1542()),
            resources.GetString(StringTable.GetString1543()),
            resources.GetString(StringTable.GetString1544()),
            resources.GetString(StringTable.GetString1545()),
            resources.GetString(StringTable.GetString1546()),
            resources.GetString(StringTable.GetString1547()),
            resources.GetString(StringTable.GetString1548()),
            resources.GetString(StringTable.GetString1549()),
            resources.GetString(StringTable.GetString1550()),
            resources.GetString(StringTable.GetString1551()),
            resources.GetString(StringTable.GetString1552()),
            resources.GetString(StringTable.GetString1553()),
            resources.GetString(StringTable.GetString1554()),
            resources.GetString(StringTable.GetString1555()),
            resources.GetString(StringTable.GetString1556())});
            this.pgParameters.Name = StringTable.GetString125();
            this.pgParameters.Tag = StringTable.GetString889();
            // 
            // udBasic1
            // 
            resources.ApplyResources(this.udBasic1, StringTable.GetString132());
            this.udBasic1.DecimalPlaces = 2;
            this.udBasic1.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.udBasic1.Minimum = new decimal(new int[] { 10000000, 0, 0, -2147483648 });
            this.udBasic1.Name = StringTable.GetString132();
            this.udBasic1.Tag = StringTable.GetString128();
            // 
            // rdoMode2
            // 
            resources.ApplyResources(this.rdoMode2, StringTable.GetString1557());
            this.rdoMode2.GroupName = StringTable.GetString846();
            this.rdoMode2.Name = StringTable.GetString1557();
            this.rdoMode2.Tag = StringTable.GetString1558();
            this.rdoMode2.UseVisualStyleBackColor = true;
            // 
            // rdoMode1
            // 
            resources.ApplyResources(this.rdoMode1, StringTable.GetString890());
            this.rdoMode1.Checked = true;
            this.rdoMode1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rdoMode1.GroupName = StringTable.GetString846();
            this.rdoMode1.Name = StringTable.GetString890();
            this.rdoMode1.Tag = StringTable.GetString891();
            this.rdoMode1.UseVisualStyleBackColor = true;
            // 
            // rdoBasic
            // 
            resources.ApplyResources(this.rdoBasic, StringTable.GetString910());
            this.rdoBasic.Checked = true;
            this.rdoBasic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rdoBasic.GroupName = null;
            this.rdoBasic.GroupNameLevel = AdvancedRadioButton.RadioGroupScope.Parent;
            this.rdoBasic.Name = StringTable.GetString910();
            this.rdoBasic.Tag = StringTable.GetString1559();
            this.rdoBasic.UseVisualStyleBackColor = true;
            // 
            // tpgSkill
            // 
            resources.ApplyResources(this.tpgSkill, StringTable.GetString1190());
            this.tpgSkill.Controls.Add(this.cmbSkill2);
            this.tpgSkill.Controls.Add(this.cmbSkill1);
            this.tpgSkill.Controls.Add(this.rdoSkill2);
            this.tpgSkill.Controls.Add(this.rdoSkill1);
            this.tpgSkill.Name = StringTable.GetString1190();
            this.tpgSkill.UseVisualStyleBackColor = true;
            // 
            // cmbSkill2
            // 
            resources.ApplyResources(this.cmbSkill2, StringTable.GetString575());
            this.cmbSkill2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSkill2.FormattingEnabled = true;
            this.cmbSkill2.Name = StringTable.GetString575();
            this.cmbSkill2.Tag = StringTable.GetString575();
            // 
            // cmbSkill1
            // 
            resources.ApplyResources(this.cmbSkill1, StringTable.GetString574());
            this.cmbSkill1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSkill1.FormattingEnabled = true;
            this.cmbSkill1.Name = StringTable.GetString574();
            this.cmbSkill1.Tag = StringTable.GetString574();
            // 
            // rdoSkill2
            // 
            resources.ApplyResources(this.rdoSkill2, StringTable.GetString1560());
            this.rdoSkill2.GroupName = null;
            this.rdoSkill2.GroupNameLevel = AdvancedRadioButton.RadioGroupScope.Parent;
            this.rdoSkill2.Name = StringTable.GetString1560();
            this.rdoSkill2.Tag = StringTable.GetString1561();
            this.rdoSkill2.UseVisualStyleBackColor = true;
            // 
            // rdoSkill1
            // 
            resources.ApplyResources(this.rdoSkill1, StringTable.GetString936());
            this.rdoSkill1.GroupName = null;
            this.rdoSkill1.GroupNameLevel = AdvancedRadioButton.RadioGroupScope.Parent;
            this.rdoSkill1.Name = StringTable.GetString936();
            this.rdoSkill1.Tag = StringTable.GetString1562();
            this.rdoSkill1.UseVisualStyleBackColor = true;
            // 
            // tpgOther
            // 
            resources.ApplyResources(this.tpgOther, StringTable.GetString1563());
            this.tpgOther.Controls.Add(this.cmbOther);
            this.tpgOther.Controls.Add(this.rdoOther);
            this.tpgOther.Name = StringTable.GetString1563();
            this.tpgOther.UseVisualStyleBackColor = true;
            // 
            // cmbOther
            // 
            resources.ApplyResources(this.cmbOther, StringTable.GetString1564());
            this.cmbOther.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOther.FormattingEnabled = true;
            this.cmbOther.Name = StringTable.GetString1564();
            this.cmbOther.Tag = StringTable.GetString1565();
            // 
            // rdoOther
            // 
            resources.ApplyResources(this.rdoOther, StringTable.GetString1566());
            this.rdoOther.GroupName = null;
            this.rdoOther.GroupNameLevel = AdvancedRadioButton.RadioGroupScope.Parent;
            this.rdoOther.Name = StringTable.GetString1566();
            this.rdoOther.Tag = StringTable.GetString1567();
            this.rdoOther.UseVisualStyleBackColor = true;
            // 
            // tpgValues
            // 
            resources.ApplyResources(this.tpgValues, StringTable.GetString1238());
            this.tpgValues.Controls.Add(this.udValue4);
            this.tpgValues.Controls.Add(this.rdoValue6);
            this.tpgValues.Controls.Add(this.lblValue2);
            this.tpgValues.Controls.Add(this.lblValue1);
            this.tpgValues.Controls.Add(this.udValue3);
            this.tpgValues.Controls.Add(this.rdoValue5);
            this.tpgValues.Controls.Add(this.rdoValue4);
            this.tpgValues.Controls.Add(this.udValue2);
            this.tpgValues.Controls.Add(this.rdoValue3);
            this.tpgValues.Controls.Add(this.udValue1);
            this.tpgValues.Controls.Add(this.rdoValue2);
            this.tpgValues.Controls.Add(this.rdoValue1);
            this.tpgValues.Name = StringTable.GetString1238();
            this.tpgValues.UseVisualStyleBackColor = true;
            // 
            // udValue4
            // 
            resources.ApplyResources(this.udValue4, StringTable.GetString1568());
            this.udValue4.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.udValue4.Minimum = new decimal(new int[] { 10000000, 0, 0, -2147483648 });
            this.udValue4.Name = StringTable.GetString1568();
            this.udValue4.Tag = StringTable.GetString581();
            // 
            // rdoValue6
            // 
            resources.ApplyResources(this.rdoValue6, StringTable.GetString1569());
            this.rdoValue6.GroupName = StringTable.GetString558();
            this.rdoValue6.Name = StringTable.GetString1569();
            this.rdoValue6.Tag = StringTable.GetString1570();
            this.rdoValue6.UseVisualStyleBackColor = true;
            // 
            // lblValue2
            // 
            resources.ApplyResources(this.lblValue2, StringTable.GetString708());
            this.lblValue2.Name = StringTable.GetString708();
            // 
            // lblValue1
            // 
            resources.ApplyResources(this.lblValue1, StringTable.GetString704());
            this.lblValue1.Name = StringTable.GetString704();
            // 
            // udValue3
            // 
            resources.ApplyResources(this.udValue3, StringTable.GetString1571());
            this.udValue3.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.udValue3.Minimum = new decimal(new int[] { 10000000, 0, 0, -2147483648 });
            this.udValue3.Name = StringTable.GetString1571();
            this.udValue3.Tag = StringTable.GetString580();
            // 
            // rdoValue5
            // 
            resources.ApplyResources(this.rdoValue5, StringTable.GetString1572());
            this.rdoValue5.GroupName = StringTable.GetString558();
            this.rdoValue5.Name = StringTable.GetString1572();
            this.rdoValue5.Tag = StringTable.GetString1573();
            this.rdoValue5.UseVisualStyleBackColor = true;
            // 
            // rdoValue4
            // 
            resources.ApplyResources(this.rdoValue4, StringTable.GetString1574());
            this.rdoValue4.GroupName = null;
            this.rdoValue4.GroupNameLevel = AdvancedRadioButton.RadioGroupScope.Parent;
            this.rdoValue4.Name = StringTable.GetString1574();
            this.rdoValue4.Tag = StringTable.GetString1575();
            this.rdoValue4.UseVisualStyleBackColor = true;
            // 
            // udValue2
            // 
            resources.ApplyResources(this.udValue2, StringTable.GetString1576());
            this.udValue2.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.udValue2.Minimum = new decimal(new int[] { 10000000, 0, 0, -2147483648 });
            this.udValue2.Name = StringTable.GetString1576();
            this.udValue2.Tag = StringTable.GetString578();
            // 
            // rdoValue3
            // 
            resources.ApplyResources(this.rdoValue3, StringTable.GetString1577());
            this.rdoValue3.GroupName = StringTable.GetString557();
            this.rdoValue3.Name = StringTable.GetString1577();
            this.rdoValue3.Tag = StringTable.GetString1578();
            this.rdoValue3.UseVisualStyleBackColor = true;
            // 
            // udValue1
            // 
            resources.ApplyResources(this.udValue1, StringTable.GetString1579());
            this.udValue1.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.udValue1.Minimum = new decimal(new int[] { 10000000, 0, 0, -2147483648 });
            this.udValue1.Name = StringTable.GetString1579();
            this.udValue1.Tag = StringTable.GetString577();
            // 
            // rdoValue2
            // 
            resources.ApplyResources(this.rdoValue2, StringTable.GetString1580());
            this.rdoValue2.GroupName = StringTable.GetString557();
            this.rdoValue2.Name = StringTable.GetString1580();
            this.rdoValue2.Tag = StringTable.GetString1581();
            this.rdoValue2.UseVisualStyleBackColor = true;
            // 
            // rdoValue1
            // 
            resources.ApplyResources(this.rdoValue1, StringTable.GetString1582());
            this.rdoValue1.GroupName = null;
            this.rdoValue1.GroupNameLevel = AdvancedRadioButton.RadioGroupScope.Parent;
            this.rdoValue1.Name = StringTable.GetString1582();
            this.rdoValue1.Tag = StringTable.GetString1583();
            this.rdoValue1.UseVisualStyleBackColor = true;
            // 
            // tpgBuff
            // 
            resources.ApplyResources(this.tpgBuff, StringTable.GetString1262());
            this.tpgBuff.Controls.Add(this.lblBuff2);
            this.tpgBuff.Controls.Add(this.cmbBuff2);
            this.tpgBuff.Controls.Add(this.lblBuff1);
            this.tpgBuff.Controls.Add(this.cmbBuff1);
            this.tpgBuff.Controls.Add(this.udBuff2);
            this.tpgBuff.Controls.Add(this.rdoBuff2);
            this.tpgBuff.Controls.Add(this.udBuff1);
            this.tpgBuff.Controls.Add(this.rdoBuff1);
            this.tpgBuff.Name = StringTable.GetString1262();
            this.tpgBuff.UseVisualStyleBackColor = true;
            // 
            // lblBuff2
            // 
            resources.ApplyResources(this.lblBuff2, StringTable.GetString705());
            this.lblBuff2.Name = StringTable.GetString705();
            // 
            // cmbBuff2
            // 
            resources.ApplyResources(this.cmbBuff2, StringTable.GetString584());
            this.cmbBuff2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBuff2.FormattingEnabled = true;
            this.cmbBuff2.Name = StringTable.GetString584();
            this.cmbBuff2.Tag = StringTable.GetString584();
            // 
            // lblBuff1
            // 
            resources.ApplyResources(this.lblBuff1, StringTable.GetString709());
            this.lblBuff1.Name = StringTable.GetString709();
            // 
            // cmbBuff1
            // 
            resources.ApplyResources(this.cmbBuff1, StringTable.GetString582());
            this.cmbBuff1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBuff1.FormattingEnabled = true;
            this.cmbBuff1.Name = StringTable.GetString582();
            this.cmbBuff1.Tag = StringTable.GetString582();
            // 
            // udBuff2
            // 
            resources.ApplyResources(this.udBuff2, StringTable.GetString1584());
            this.udBuff2.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.udBuff2.Minimum = new decimal(new int[] { 10000000, 0, 0, -2147483648 });
            this.udBuff2.Name = StringTable.GetString1584();
            this.udBuff2.Tag = StringTable.GetString585();
            // 
            // rdoBuff2
            // 
            resources.ApplyResources(this.rdoBuff2, StringTable.GetString1585());
            this.rdoBuff2.GroupName = null;
            this.rdoBuff2.GroupNameLevel = AdvancedRadioButton.RadioGroupScope.Parent;
            this.rdoBuff2.Name = StringTable.GetString1585();
            this.rdoBuff2.Tag = StringTable.GetString1586();
            this.rdoBuff2.UseVisualStyleBackColor = true;
            // 
            // udBuff1
            // 
            resources.ApplyResources(this.udBuff1, StringTable.GetString1587());
            this.udBuff1.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.udBuff1.Minimum = new decimal(new int[] { 10000000, 0, 0, -2147483648 });
            this.udBuff1.Name = StringTable.GetString1587();
            this.udBuff1.Tag = StringTable.GetString583();
            // 
            // rdoBuff1
            // 
            resources.ApplyResources(this.rdoBuff1, StringTable.GetString1588());
            this.rdoBuff1.GroupName = null;
            this.rdoBuff1.GroupNameLevel = AdvancedRadioButton.RadioGroupScope.Parent;
            this.rdoBuff1.Name = StringTable.GetString1588();
            this.rdoBuff1.Tag = StringTable.GetString1589();
            this.rdoBuff1.UseVisualStyleBackColor = true;
            // 
            // tpgCommonEvent
            // 
            resources.ApplyResources(this.tpgCommonEvent, StringTable.GetString1590());
            this.tpgCommonEvent.Controls.Add(this.cmbCEvent3);
            this.tpgCommonEvent.Controls.Add(this.cmbCEvent2);
            this.tpgCommonEvent.Controls.Add(this.cmbCEvent1);
            this.tpgCommonEvent.Controls.Add(this.rdoCEvent3);
            this.tpgCommonEvent.Controls.Add(this.rdoCEvent2);
            this.tpgCommonEvent.Controls.Add(this.rdoCEvent1);
            this.tpgCommonEvent.Name = StringTable.GetString1590();
            this.tpgCommonEvent.UseVisualStyleBackColor = true;
            // 
            // cmbCEvent3
            // 
            resources.ApplyResources(this.cmbCEvent3, StringTable.GetString590());
            this.cmbCEvent3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCEvent3.FormattingEnabled = true;
            this.cmbCEvent3.Name = StringTable.GetString590();
            this.cmbCEvent3.Tag = StringTable.GetString590();
            // 
            // cmbCEvent2
            // 
            resources.ApplyResources(this.cmbCEvent2, StringTable.GetString588());
            this.cmbCEvent2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCEvent2.FormattingEnabled = true;
            this.cmbCEvent2.Name = StringTable.GetString588();
            this.cmbCEvent2.Tag = StringTable.GetString588();
            // 
            // cmbCEvent1
            // 
            resources.ApplyResources(this.cmbCEvent1, StringTable.GetString586());
            this.cmbCEvent1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCEvent1.FormattingEnabled = true;
            this.cmbCEvent1.Name = StringTable.GetString586();
            this.cmbCEvent1.Tag = StringTable.GetString586();
            // 
            // rdoCEvent3
            // 
            resources.ApplyResources(this.rdoCEvent3, StringTable.GetString1591());
            this.rdoCEvent3.GroupName = null;
            this.rdoCEvent3.GroupNameLevel = AdvancedRadioButton.RadioGroupScope.Parent;
            this.rdoCEvent3.Name = StringTable.GetString1591();
            this.rdoCEvent3.Tag = StringTable.GetString1592();
            this.rdoCEvent3.UseVisualStyleBackColor = true;
            // 
            // rdoCEvent2
            // 
            resources.ApplyResources(this.rdoCEvent2, StringTable.GetString1593());
            this.rdoCEvent2.GroupName = null;
            this.rdoCEvent2.GroupNameLevel = AdvancedRadioButton.RadioGroupScope.Parent;
            this.rdoCEvent2.Name = StringTable.GetString1593();
            this.rdoCEvent2.Tag = StringTable.GetString1594();
            this.rdoCEvent2.UseVisualStyleBackColor = true;
            // 
            // rdoCEvent1
            // 
            resources.ApplyResources(this.rdoCEvent1, StringTable.GetString1595());
            this.rdoCEvent1.GroupName = null;
            this.rdoCEvent1.GroupNameLevel = AdvancedRadioButton.RadioGroupScope.Parent;
            this.rdoCEvent1.Name = StringTable.GetString1595();
            this.rdoCEvent1.Tag = StringTable.GetString1596();
            this.rdoCEvent1.UseVisualStyleBackColor = true;
            // 
            // tpgText
            // 
            resources.ApplyResources(this.tpgText, StringTable.GetString1214());
            this.tpgText.Controls.Add(this.chkText3);
            this.tpgText.Controls.Add(this.chkText2);
            this.tpgText.Controls.Add(this.chkText1);
            this.tpgText.Controls.Add(this.txtText3);
            this.tpgText.Controls.Add(this.txtText2);
            this.tpgText.Controls.Add(this.txtText1);
            this.tpgText.Controls.Add(this.rdoText1);
            this.tpgText.Controls.Add(this.rdoText2);
            this.tpgText.Controls.Add(this.rdoText3);
            this.tpgText.Name = StringTable.GetString1214();
            this.tpgText.UseVisualStyleBackColor = true;
            // 
            // chkText3
            // 
            resources.ApplyResources(this.chkText3, StringTable.GetString1597());
            this.chkText3.Name = StringTable.GetString1597();
            this.chkText3.Tag = StringTable.GetString591();
            this.chkText3.UseVisualStyleBackColor = true;
            // 
            // chkText2
            // 
            resources.ApplyResources(this.chkText2, StringTable.GetString1598());
            this.chkText2.Name = StringTable.GetString1598();
            this.chkText2.Tag = StringTable.GetString589();
            this.chkText2.UseVisualStyleBackColor = true;
            // 
            // chkText1
            // 
            resources.ApplyResources(this.chkText1, StringTable.GetString990());
            this.chkText1.Name = StringTable.GetString990();
            this.chkText1.Tag = StringTable.GetString587();
            this.chkText1.UseVisualStyleBackColor = true;
            // 
            // txtText3
            // 
            resources.ApplyResources(this.txtText3, StringTable.GetString1599());
            this.txtText3.Name = StringTable.GetString1599();
            this.txtText3.Tag = StringTable.GetString567();
            // 
            // txtText2
            // 
            resources.ApplyResources(this.txtText2, StringTable.GetString1600());
            this.txtText2.Name = StringTable.GetString1600();
            this.txtText2.Tag = StringTable.GetString566();
            // 
            // txtText1
            // 
            resources.ApplyResources(this.txtText1, StringTable.GetString991());
            this.txtText1.Name = StringTable.GetString991();
            this.txtText1.Tag = StringTable.GetString565();
            // 
            // rdoText1
            // 
            resources.ApplyResources(this.rdoText1, StringTable.GetString1601());
            this.rdoText1.GroupName = null;
            this.rdoText1.GroupNameLevel = AdvancedRadioButton.RadioGroupScope.Parent;
            this.rdoText1.Name = StringTable.GetString1601();
            this.rdoText1.Tag = StringTable.GetString1602();
            this.rdoText1.UseVisualStyleBackColor = true;
            // 
            // rdoText2
            // 
            resources.ApplyResources(this.rdoText2, StringTable.GetString1603());
            this.rdoText2.GroupName = null;
            this.rdoText2.GroupNameLevel = AdvancedRadioButton.RadioGroupScope.Parent;
            this.rdoText2.Name = StringTable.GetString1603();
            this.rdoText2.Tag = StringTable.GetString1604();
            this.rdoText2.UseVisualStyleBackColor = true;
            // 
            // rdoText3
            // 
            resources.ApplyResources(this.rdoText3, StringTable.GetString1605());
            this.rdoText3.GroupName = null;
            this.rdoText3.GroupNameLevel = AdvancedRadioButton.RadioGroupScope.Parent;
            this.rdoText3.Name = StringTable.GetString1605();
            this.rdoText3.Tag = StringTable.GetString1606();
            this.rdoText3.UseVisualStyleBackColor = true;
            // 
            // tpgJobs
            // 
            resources.ApplyResources(this.tpgJobs, StringTable.GetString1607());
            this.tpgJobs.Controls.Add(this.udJobs);
            this.tpgJobs.Controls.Add(this.rdoJobsLevel);
            this.tpgJobs.Controls.Add(this.lstJobs1);
            this.tpgJobs.Controls.Add(this.rdoEXValue);
            this.tpgJobs.Name = StringTable.GetString1607();
            this.tpgJobs.UseVisualStyleBackColor = true;
            // 
            // udJobs
            // 
            resources.ApplyResources(this.udJobs, StringTable.GetString564());
            this.udJobs.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.udJobs.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.udJobs.Name = StringTable.GetString564();
            this.udJobs.Tag = StringTable.GetString564();
            this.udJobs.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // rdoJobsLevel
            // 
            resources.ApplyResources(this.rdoJobsLevel, StringTable.GetString1608());
            this.rdoJobsLevel.GroupName = null;
            this.rdoJobsLevel.GroupNameLevel = AdvancedRadioButton.RadioGroupScope.Parent;
            this.rdoJobsLevel.Name = StringTable.GetString1608();
            this.rdoJobsLevel.Tag = StringTable.GetString1609();
            this.rdoJobsLevel.UseVisualStyleBackColor = true;
            // 
            // lstJobs1
            // 
            resources.ApplyResources(this.lstJobs1, StringTable.GetString1610());
            this.lstJobs1.FormattingEnabled = true;
            this.lstJobs1.Name = StringTable.GetString1610();
            // 
            // rdoEXValue
            // 
            resources.ApplyResources(this.rdoEXValue, StringTable.GetString1611());
            this.rdoEXValue.GroupName = null;
            this.rdoEXValue.GroupNameLevel = AdvancedRadioButton.RadioGroupScope.Parent;
            this.rdoEXValue.Name = StringTable.GetString1611();
            this.rdoEXValue.Tag = StringTable.GetString1612();
            this.rdoEXValue.UseVisualStyleBackColor = true;
            this.rdoEXValue.CheckedChanged += new System.EventHandler(this.rdoEXValue_CheckedChanged);
            // 
            // tpgGrowJobs
            // 
            resources.ApplyResources(this.tpgGrowJobs, StringTable.GetString1613());
            this.tpgGrowJobs.Controls.Add(this.lstJobs2);
            this.tpgGrowJobs.Controls.Add(this.rdoGrowJobs);
            this.tpgGrowJobs.Name = StringTable.GetString1613();
            this.tpgGrowJobs.UseVisualStyleBackColor = true;
            // 
            // lstJobs2
            // 
            resources.ApplyResources(this.lstJobs2, StringTable.GetString1614());
            this.lstJobs2.FormattingEnabled = true;
            this.lstJobs2.Name = StringTable.GetString1614();
            // 
            // rdoGrowJobs
            // 
            resources.ApplyResources(this.rdoGrowJobs, StringTable.GetString1615());
            this.rdoGrowJobs.GroupName = null;
            this.rdoGrowJobs.GroupNameLevel = AdvancedRadioButton.RadioGroupScope.Parent;
            this.rdoGrowJobs.Name = StringTable.GetString1615();
            this.rdoGrowJobs.Tag = StringTable.GetString1616();
            this.rdoGrowJobs.UseVisualStyleBackColor = true;
            // 
            // lblParameters
            // 
            resources.ApplyResources(this.lblParameters, StringTable.GetString837());
            this.lblParameters.Name = StringTable.GetString837();
            // 
            // udParameters
            // 
            resources.ApplyResources(this.udParameters, StringTable.GetString892());
            this.udParameters.DecimalPlaces = 2;
            this.udParameters.Name = StringTable.GetString892();
            this.udParameters.Tag = StringTable.GetString892();
            // 
            // TraitDialog
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, StringTable.FormResourceName());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.udParameters);
            this.Controls.Add(this.lblParameters);
            this.Controls.Add(this.tabTraits);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.GetString1617();
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.TraitDialog_Load);
            this.tabTraits.ResumeLayout(false);
            this.tpgBasic.ResumeLayout(false);
            this.tpgBasic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udBasic5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udBasic4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udBasic3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udBasic2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udBasic1)).EndInit();
            this.tpgSkill.ResumeLayout(false);
            this.tpgSkill.PerformLayout();
            this.tpgOther.ResumeLayout(false);
            this.tpgOther.PerformLayout();
            this.tpgValues.ResumeLayout(false);
            this.tpgValues.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udValue4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udValue3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udValue2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udValue1)).EndInit();
            this.tpgBuff.ResumeLayout(false);
            this.tpgBuff.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udBuff2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udBuff1)).EndInit();
            this.tpgCommonEvent.ResumeLayout(false);
            this.tpgCommonEvent.PerformLayout();
            this.tpgText.ResumeLayout(false);
            this.tpgText.PerformLayout();
            this.tpgJobs.ResumeLayout(false);
            this.tpgJobs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udJobs)).EndInit();
            this.tpgGrowJobs.ResumeLayout(false);
            this.tpgGrowJobs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udParameters)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabControl tabTraits;
        private System.Windows.Forms.TabPage tpgBasic;
        private System.Windows.Forms.TabPage tpgSkill;
        private System.Windows.Forms.TabPage tpgOther;
        private AdvancedRadioButton rdoBasic;
        private AdvancedRadioButton rdoMode2;
        private AdvancedRadioButton rdoMode1;
        private NumericInput udBasic1;
        private System.Windows.Forms.TabPage tpgValues;
        private System.Windows.Forms.TabPage tpgBuff;
        private System.Windows.Forms.TabPage tpgCommonEvent;
        private System.Windows.Forms.Label lblIntensity;
        private NumericInput udBasic2;
        private System.Windows.Forms.Label lblDuration;
        private NumericInput udBasic4;
        private NumericInput udBasic3;
        private AdvancedRadioButton rdoMode3;
        private AdvancedRadioButton rdoMode4;
        private System.Windows.Forms.Label lblScale;
        private NumericInput udBasic5;
        private System.Windows.Forms.ComboBox cmbSkill1;
        private AdvancedRadioButton rdoSkill1;
        private System.Windows.Forms.ComboBox cmbSkill2;
        private AdvancedRadioButton rdoSkill2;
        private System.Windows.Forms.ComboBox cmbOther;
        private AdvancedRadioButton rdoOther;
        private System.Windows.Forms.Label lblValue1;
        private NumericInput udValue1;
        private AdvancedRadioButton rdoValue2;
        private AdvancedRadioButton rdoValue1;
        private NumericInput udValue2;
        private AdvancedRadioButton rdoValue3;
        private NumericInput udValue4;
        private AdvancedRadioButton rdoValue6;
        private System.Windows.Forms.Label lblValue2;
        private NumericInput udValue3;
        private AdvancedRadioButton rdoValue5;
        private AdvancedRadioButton rdoValue4;
        private System.Windows.Forms.Label lblBuff1;
        private System.Windows.Forms.ComboBox cmbBuff1;
        private NumericInput udBuff1;
        private AdvancedRadioButton rdoBuff1;
        private System.Windows.Forms.Label lblBuff2;
        private System.Windows.Forms.ComboBox cmbBuff2;
        private NumericInput udBuff2;
        private AdvancedRadioButton rdoBuff2;
        private System.Windows.Forms.ComboBox cmbCEvent1;
        private AdvancedRadioButton rdoCEvent1;
        private System.Windows.Forms.ComboBox cmbCEvent2;
        private AdvancedRadioButton rdoCEvent2;
        private System.Windows.Forms.ComboBox cmbCEvent3;
        private AdvancedRadioButton rdoCEvent3;
        private DelimitedComboBox pgParameters;
        private System.Windows.Forms.TabPage tpgText;
        private AdvancedRadioButton rdoText1;
        private AdvancedRadioButton rdoText2;
        private AdvancedRadioButton rdoText3;
        private System.Windows.Forms.TextBox txtText3;
        private System.Windows.Forms.TextBox txtText2;
        private System.Windows.Forms.TextBox txtText1;
        private System.Windows.Forms.CheckBox chkText1;
        private System.Windows.Forms.CheckBox chkText3;
        private System.Windows.Forms.CheckBox chkText2;
        private System.Windows.Forms.TabPage tpgJobs;
        private AdvancedRadioButton rdoEXValue;
        private System.Windows.Forms.CheckedListBox lstJobs1;
        private AdvancedRadioButton rdoJobsLevel;
        private NumericInput udJobs;
        private System.Windows.Forms.Label lblParameters;
        private NumericInput udParameters;
        private System.Windows.Forms.TabPage tpgGrowJobs;
        private System.Windows.Forms.CheckedListBox lstJobs2;
        private AdvancedRadioButton rdoGrowJobs;
    }
}
