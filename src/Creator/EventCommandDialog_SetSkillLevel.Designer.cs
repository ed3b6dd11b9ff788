using System.ComponentModel;
using System.Windows.Forms;
using App.Sheets.Translation;
using Dialogs;

namespace Creator
{
    public partial class EventCommandDialog_SetSkillLevel
    {
        private IContainer components = null;
        private RadioButtonGroup groupBox1;

        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.RadioButton rb_actor_literal;
        private NumericInput useNumericUpDown;
        private System.Windows.Forms.RadioButton rb_actor_variable;

        private System.Windows.Forms.RadioButton rb_actor_random;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private NumericInput minNumericUpDown;
        private NumericInput maxNumericUpDown;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.RadioButton rb_actor_var;
        private System.Windows.Forms.RadioButton rb_name_actor;
        private System.Windows.Forms.Button buttonPositionCalculator;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label3;
        }
}
