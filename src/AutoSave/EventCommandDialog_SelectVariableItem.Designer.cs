using System.ComponentModel;
using System.Windows.Forms;
using App.Sheets.Translation;
using Dialogs;

namespace AutoSave
{
    partial class EventCommandDialog_SelectVariableItem
    {
        private IContainer components = null;
        private Button bt_cancel;
        private Button bt_ok;
        private RadioButton rb_actor;
        private RadioButton rb_leader;
        private RadioButton rb_name_leader;
        private Button bt_random;
        private GroupBox groupBox1;
        private AdvancedRadioButton boolButtonPair1;
        private ComboBox cb_var;
        private AdvancedRadioButton rb_var;
        private AdvancedRadioButton rb_set_name;
        private ComboBox cb_items;
        private DelimitedComboBox cb_mode;
        private Label label2;
    }
}
