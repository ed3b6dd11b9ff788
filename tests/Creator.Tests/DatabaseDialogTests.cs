/*
 * Drives the database dialog on a freshly created project through its own controls, then checks
 * either the dialog's projectData or the project reloaded from disk. The constructor creates a
 * project in a unique temp folder, pads nine data lists to three entries each and shows the
 * dialog. Dispose closes the dialog, clears Project.instance and deletes the folder. Controls are
 * found by field name, and Reach first selects the tab pages that hold them. Modal dialogs are
 * driven by WhenOpen, whose Application.Idle handler runs each step while the dialog's own loop
 * waits, so it must be registered before the call that opens the dialog.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Actions;
using Creator;
using Dialogs;
using GameData;
using Xunit;

namespace Creator.Tests
{
    // The database dialog on a new project, driven through its own controls, lists and buttons.
    [Collection("Editor")]
    public class DatabaseDialogTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID folder per test instance keeps tests from sharing project files; Dispose
        /// deletes it recursively.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "creator-db-" + Guid.NewGuid().ToString("N"));
        Project project;
        DatabaseDialog dialog;

        public DatabaseDialogTests() => EditorTests.Ui(() =>
        {
            // Program.Main defines the editor's log repository before any window opens.
            if (log4net.LogManager.GetAllRepositories().Length == 0)
                log4net.LogManager.CreateRepository("");
            project = new Project();
            project.CreateProject(dir, "Test");
            GameProject data = project.ProjectData;
            // Each list is padded to three entries with new instances of its generic element type,
            // so a List<T> gets new T objects; a list already holding three or more is left as is.
            // The list must be generic, or GetGenericArguments()[0] fails.
            foreach (IList list in new IList[] { data.characters, data.items, data.monsters, data.skills, data.buffs, data.collection, data.jobs, data.animations, data.commonEvents })
                while (list.Count < 3)
                    list.Add(Activator.CreateInstance(list.GetType().GetGenericArguments()[0]));
            // The dialog is created only after padding, and the tests select indexes 0 to 2 in its
            // lists.
            dialog = new DatabaseDialog();
            dialog.Show();
            Application.DoEvents();
        });

        public void Dispose() => EditorTests.Ui(() =>
        {
            dialog.Close();
            dialog.Dispose();
            // Project.instance is static, so it outlives this test object and is cleared before
            // the next test builds its own project.
            Project.instance = null;
            Directory.Delete(dir, true);
        });

        T Control<T>(string name) => EditorTests.Field<T>(dialog, name);

        /// <summary>
        /// Reads the dialog's projectData field, so a test can check a change without pressing
        /// apply, unlike Saved, which reloads from disk.
        /// </summary>
        GameProject Data => EditorTests.Field<GameProject>(dialog, "projectData");

        // Selects every tab page holding the control, as the user does to reach it.
        T Show<T>(string name) where T : Control => Reach<T>(dialog, name);

        /// <summary>
        /// Walks from the control up its parent chain and selects every TabPage on the way in its
        /// parent TabControl, so nested tabs all switch. It is static and takes a Form so it also
        /// works on the reopened dialog in the title test.
        /// </summary>
        static T Reach<T>(Form form, string name) where T : Control
        {
            var control = EditorTests.Field<T>(form, name);
            for (Control parent = control; parent != null; parent = parent.Parent)
                if (parent is TabPage)
                    ((TabControl)parent.Parent).SelectedTab = (TabPage)parent;
            Application.DoEvents();
            return control;
        }

        /// <summary>
        /// A new Project loads the same folder, so only what was written to disk is seen; a failed
        /// load fails the test here.
        /// </summary>
        GameProject Saved()
        {
            var saved = new Project();
            Assert.True(saved.LoadProject(dir));
            return saved.ProjectData;
        }

        /// <summary>
        /// Reads a public property by name; GetProperty gives null for a field or an unknown name,
        /// and the GetValue call then throws.
        /// </summary>
        static object Member(object entry, string member) => entry.GetType().GetProperty(member).GetValue(entry);

        [Theory]
        [InlineData("characterList", "nameTextBox", "characters", "name")]
        [InlineData("ItemList", "ItemNameBox", "items", "name")]
        [InlineData("MonsterList", "MonsterNameBox", "monsters", "name")]
        [InlineData("listSelectorD", "summaryTextBox", "skills", "name")]
        [InlineData("listSelectorH", "textBoxM", "buffs", "name")]
        [InlineData("listSelectorI", "textBoxR", "collection", "name")]
        [InlineData("JobList", "JobNameBox", "jobs", "name")]
        [InlineData("animationList", "imageNameTextBox", "animations", "Name")]
        [InlineData("commonEventList", "actionTextBox", "commonEvents", "name")]
        public void EachEntryKeepsWhatWasTypedForItAndApplySavesIt(string listName, string boxName, string collection, string member) => EditorTests.Ui(() =>
        {
            // Typing after each selection and then reselecting entry 0 shows each entry keeps its
            // own text. After apply, the first three saved entries must read Entry0, Entry1,
            // Entry2 (animations use the property Name).
            ListBox list = Show<ListBox>(listName);
            var box = Control<TextBox>(boxName);
            for (int i = 0; i < 3; i++)
            {
                list.SelectedIndex = i;
                box.Text = "Entry" + i;
            }
            list.SelectedIndex = 0;
            Assert.Equal("Entry0", box.Text);
            Control<Button>("applyButton").PerformClick();

            var saved = (IList)typeof(GameProject).GetProperty(collection).GetValue(Saved());
            Assert.Equal(new[] { "Entry0", "Entry1", "Entry2" }, saved.Cast<object>().Take(3).Select(e => Member(e, member)));
        });

        [Theory]
        [InlineData("listSelectorI", "numberBoxAa", "collection", "itemCount1")]
        [InlineData("MonsterList", "MonsterShadowYNumeric", "monsters", "attackOffsetY")]
        public void ANumberTypedIntoASpinnerReachesItsEntry(string listName, string spinnerName, string collection, string member) => EditorTests.Ui(() =>
        {
            ListBox list = Show<ListBox>(listName);
            list.SelectedIndex = 1;
            var spinner = Show<NumericUpDown>(spinnerName);
            // Text goes into the spinner's single inner TextBox, as a user would type it, rather
            // than into Value. Only entry 1 may change: with the default of 0, the member reads 0,
            // 4, 0.
            spinner.Controls.OfType<TextBox>().Single().Text = "4";
            Assert.Equal(4m, spinner.Value);
            var entries = (IList)typeof(GameProject).GetProperty(collection).GetValue(Data);
            Assert.Equal(new object[] { 0, 4, 0 }, entries.Cast<object>().Take(3).Select(e => Member(e, member)));
        });

        [Fact]
        public void BatchEditAppliesTheCheckedValueAndCloses() => EditorTests.Ui(() =>
        {
            ListBox list = Show<ListBox>("animationList");
            Animation animation = Data.animations[list.SelectedIndex];
            animation.commands.Add(new AnimationCommand { lifetime = 1 });
            animation.commands.Add(new AnimationCommand { lifetime = 1 });
            // Reassigning the current index and invoking the private BindEditor with false come
            // after the two commands are added and before the batch button is clicked.
            list.SelectedIndex = list.SelectedIndex;
            typeof(DatabaseDialog).GetMethod("BindEditor", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { false });
            AnimationCommandForm form = null;
            EventHandler idle = null;
            // The handler polls on idle for a visible AnimationCommandForm, which appears only
            // once the click is waiting in the form's own loop. It unhooks itself before acting so
            // it runs once, turns on the lifetime flag with value 3 and clicks OK. Both added
            // commands must then read 3.
            idle = (s, e) =>
            {
                form = Application.OpenForms.OfType<AnimationCommandForm>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                Application.Idle -= idle;
                form.commandFlags.isLifetime = true;
                form.commandWrapper.lifetime = 3;
                EditorTests.Field<Button>(form, "okButton").PerformClick();
            };
            Application.Idle += idle;
            Control<Button>("buttonAk").PerformClick();
            Assert.NotNull(form);
            Assert.False(form.Visible);
            Assert.Equal(new[] { 3f, 3f }, animation.commands.Select(c => c.lifetime));
        });

        // Runs each step, in order, once a visible form of its type is open (the modal dialogs wait in their own loops).
        static void WhenOpen(params (Type form, Action<Form> step)[] steps)
        {
            // next is the index of the step still waiting. Only an exact type match counts, and
            // LastOrDefault takes the most recently opened visible form of that type. next is
            // raised before the step runs because the step's click can open another modal loop
            // whose idle events call this same handler. Example with three steps:
            // SkillCommandDialog, then the effect dialog, then SkillCommandDialog again once the
            // effect dialog has closed.
            int next = 0;
            EventHandler idle = null;
            idle = (s, e) =>
            {
                Form form = next < steps.Length ? Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.GetType() == steps[next].form) : null;
                if (form == null)
                    return;
                if (++next == steps.Length)
                    Application.Idle -= idle;
                steps[next - 1].step(form);
            };
            Application.Idle += idle;
        }

        /// <summary>
        /// First throws when no button has exactly this text.
        /// </summary>
        static Button ButtonOf(Form form, string text) => EditorTests.All(form).OfType<Button>().First(b => b.Text == text);

        [Theory]
        [InlineData(0, typeof(SkillCommandDialog_Damage), "txt_Value", "a.atk * 2", "damageFormula")]
        [InlineData(1, typeof(SkillCommandDialog_Heal), "healValueBox", "50", "healFormula")]
        [InlineData(2, typeof(SkillCommandDialog_Dash), "directionMagnitudeNumeric", "3", "distance")]
        [InlineData(3, typeof(SkillCommandDialog_Stun), "nop_num", "2", "time")]
        [InlineData(5, typeof(SkillCommandDialog_Speed), "nop_value", "1.5", "speedFormula")]
        [InlineData(6, typeof(SkillCommandDialog_Knockback), "knockbackHeightNumeric", "45", "angle")]
        public void SkillCommandHoldsTheKeysTheServerReadsAndEditingShowsThem(int action, Type effectDialog, string controlName, string value, string key) => EditorTests.Ui(() =>
        {
            WhenOpen(
                (typeof(SkillCommandDialog), f =>
                {
                    EditorTests.Field<ComboBox>(f, "cb_Skill_Action").SelectedIndex = action;
                    ButtonOf(f, "Edit...").PerformClick();
                }),
                (effectDialog, f =>
                {
                    foreach (RadioButton number in EditorTests.All(f).OfType<RadioButton>().Where(r => (r.Tag as string) == "valueType=0"))
                        number.Checked = true;
                    Control control = EditorTests.Field<Control>(f, controlName);
                    if (control is NumericUpDown)
                        ((NumericUpDown)control).Value = decimal.Parse(value);
                    else
                        control.Text = value;
                    ButtonOf(f, "OK").PerformClick();
                }),
                (typeof(SkillCommandDialog), f => ButtonOf(f, "OK").PerformClick()));
            // The first pass selects the action, enters the value in the effect dialog and
            // confirms both dialogs. The command must hold skillType equal to the action index and
            // the value as the same string under the key.
            GameMapEventCommand command = new SkillCommandDialog().EditCommand();
            Assert.Equal(action, command.GetArg("skillType", -1));
            Assert.Equal(value, command.GetArg(key, ""));

            string shown = null;
            WhenOpen(
                (typeof(SkillCommandDialog), f => ButtonOf(f, "Edit...").PerformClick()),
                (effectDialog, f =>
                {
                    var control = EditorTests.Field<Control>(f, controlName);
                    // Spinner values are formatted with "0.##" in the invariant culture, so 3
                    // reads "3" and 45 reads "45", matching the strings typed in the first pass.
                    shown = control is NumericUpDown ? ((NumericUpDown)control).Value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) : control.Text;
                    ButtonOf(f, "Cancel").PerformClick();
                }),
                (typeof(SkillCommandDialog), f => ButtonOf(f, "Cancel").PerformClick()));
            // Cancelling both dialogs makes EditCommand give null. The effect dialog must still
            // have shown the stored value.
            Assert.Null(new SkillCommandDialog().EditCommand(command));
            Assert.Equal(value, shown);
        });

        [Fact]
        public void GameTitleTypedInTheReopenedDialogIsSaved() => EditorTests.Ui(() =>
        {
            // The dialog is closed and its cache reset before ShowInstance is used. The first call
            // only clicks toolButtonD. The second call types the title on its tab, then clicks
            // toolButtonD again. Once the cache is reset, the project reloaded from disk must
            // carry the name Quest8.
            dialog.Close();
            DatabaseDialog.ResetCache();
            WhenOpen((typeof(DatabaseDialog), f => EditorTests.Field<Button>(f, "toolButtonD").PerformClick()));
            DatabaseDialog.ShowInstance();
            WhenOpen((typeof(DatabaseDialog), f =>
            {
                Reach<TextBox>(f, "timingTextBox2").Text = "Quest8";
                EditorTests.Field<Button>(f, "toolButtonD").PerformClick();
            }));
            DatabaseDialog.ShowInstance();
            DatabaseDialog.ResetCache();
            Assert.Equal("Quest8", Saved().name);
        });

        [Fact]
        public void HelpLinksReachTheDesktopOpenerWithTheirAddresses() => EditorTests.Ui(() =>
        {
            string bin = Path.Combine(dir, "bin"), opened = Path.Combine(dir, "opened.txt");
            Directory.CreateDirectory(bin);
            // A fake xdg-open script appends each argument to opened.txt. Prepended to PATH and
            // made executable, it takes the place of the desktop opener for any link opened in
            // this test.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" >> '" + opened + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                Show<Button>("buttonU").PerformClick();
                Show<Button>("buttonAh").PerformClick();
                WhenOpen((typeof(DatabaseDialog_AddOption), f =>
                {
                    typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(EditorTests.Field<Label>(f, "helpLabel"), new object[] { EventArgs.Empty });
                    ButtonOf(f, "Cancel").PerformClick();
                }));
                Assert.Null(new DatabaseDialog_AddOption().EditOption(null));
            }
            finally
            {
                // PATH is restored even if a click throws, so later tests see the original opener.
                Environment.SetEnvironmentVariable("PATH", path);
            }
            // Lines can be written after the clicks return, so this waits up to 100 × 100 ms for
            // all three. They are sorted before comparing because the three links may arrive in
            // any order.
            for (int i = 0; i < 100 && (!File.Exists(opened) || File.ReadAllLines(opened).Length < 3); i++)
                System.Threading.Thread.Sleep(100);
            Assert.Equal(new[] { "http://127.0.0.1:5080/help/en/item-option.html", "http://127.0.0.1:5080/wiki/damage-formula", "http://127.0.0.1:5080/wiki/stats" }, File.ReadAllLines(opened).OrderBy(l => l));
        });

        [Fact]
        public void PreviewPlaysTheActionsFramesWithoutASoundDevice() => EditorTests.Ui(() =>
        {
            // The sheet is 256×64 with four solid 64-pixel cells in different colours. The sound
            // holds 1600 bytes, which is 800 16-bit mono samples at 8000 Hz, or 0.1 s.
            string png = Path.Combine(dir, "sheet.png"), wav = Path.Combine(dir, "beep.wav");
            using (var sheet = new Bitmap(256, 64))
            {
                using (Graphics g = Graphics.FromImage(sheet))
                    for (int i = 0; i < 4; i++)
                        g.FillRectangle(new SolidBrush(new[] { Color.Red, Color.Blue, Color.Yellow, Color.Lime }[i]), i * 64, 0, 64, 64);
                sheet.Save(png);
            }
            using (var writer = new NAudio.Wave.WaveFileWriter(wav, new NAudio.Wave.WaveFormat(8000, 16, 1)))
                writer.Write(new byte[1600], 0, 1600);
            ImageAsset sheetAsset = project.ImportResource("Animations", png);
            var action = new SpriteAction { name = "Static", delay = 100, loop = true };
            // The action has four cells at x 0, 64, 128 and 192, each the full 64×64 of one colour
            // block.
            for (int i = 0; i < 4; i++)
                action.nodes.Add(new SpriteActionCell { x = i * 64, width = 64, height = 64 });
            sheetAsset.data.actions.Add(action);
            var animation = new Animation { imageID = sheetAsset.id };
            var command = new AnimationCommand { actionName = "Static", lifetime = 1, startScaleX = 1, startScaleY = 1, endScaleX = 1, endScaleY = 1, startColor = uint.MaxValue, endColor = uint.MaxValue, soundID = project.ImportResource("Sounds", wav).id };
            animation.commands.Add(command);

            var instance = new DatabaseDialog.AnimationInstance(animation, command, 0, new PointF(100, 100), true, true);
            // Draws the instance into a 200×200 bitmap at the given time and samples the pixel at
            // (100, 100), the position given to the instance.
            Func<double, Color> frameAt = time =>
            {
                using (var bitmap = new Bitmap(200, 200))
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                        instance.Draw(g, time, false);
                    return bitmap.GetPixel(100, 100);
                }
            };
            // At 0.05 and 0.15 the sampled pixel must be opaque and of different colours, which
            // shows that a different cell was drawn.
            Color first = frameAt(0.05), second = frameAt(0.15);
            Assert.NotEqual(0, first.A);
            Assert.NotEqual(first.ToArgb(), second.ToArgb());
            instance.Dispose2();
        });
    }
}
