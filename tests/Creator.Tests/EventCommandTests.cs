/*
 * Drives the editor's event-command picker and command dialogs through their own controls, then
 * checks the commands they produce. `Run` works with the `On` queue: a 5 ms timer watches the top
 * visible form and posts each queued step onto the form whose type it expects. `Find`, `Set`, `Ok`
 * and `Cancel` let those steps address controls by tag, name, button text or type index. Each test
 * creates a fresh project holding a Door event and deletes it in `Dispose`. The last test builds
 * an If branch for each condition kind and plays the page on the test server to see which branch
 * each one takes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Actions;
using AutoSave;
using GameData;
using GameMessages;
using MapEvent = GameData.MapEvent;
using Xunit;
using static Creator.Tests.EditorTests;

namespace Creator.Tests
{
    // The event-command picker and the command dialogs, driven as a user would: the picker's button, the dialog's controls, OK or Cancel.
    [Collection("Editor")]
    public class EventCommandTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own project directory, named with a fresh GUID, and
        /// `Dispose` deletes it.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "creator-commands-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Pairs of the form type expected next and what to do on it; `Run` takes them from the
        /// front, one per matching form.
        /// </summary>
        readonly Queue<KeyValuePair<Type, Action<Form>>> steps = new Queue<KeyValuePair<Type, Action<Form>>>();
        /// <summary>
        /// An event with one page, placed at (2, 2) by the constructor; its id is what `{door}` in
        /// the expected arguments is replaced with.
        /// </summary>
        readonly MapEvent door = new MapEvent { id = Project.GenerateId(), name = "Door", pages = { new MapEventPage() } };
        Project project;

        /// <summary>
        /// Builds the project on the UI thread: creates it in `dir`, makes map 1 the selected map
        /// and puts the Door on it.
        /// </summary>
        public EventCommandTests() => EditorTests.Ui(() =>
        {
            project = new Project();
            project.CreateProject(dir, "Test");
            project.selectedMap = project.LoadMapData(1);
            project.selectedMap.SetEvent(2, 2, door);
        });

        public void Dispose() => EditorTests.Ui(() =>
        {
            // The autosave is cancelled before the directory is deleted, and the static project
            // instance is cleared so the next test starts without one.
            AutoSaver.GetInstance().CancelSave();
            Project.instance = null;
            Directory.Delete(dir, true);
        });

        // Queues what the user does on the next form of type T to come up (Form: any dialog but the picker).
        void On<T>(Action<T> step) where T : Form => steps.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => step((T)f)));

        // Runs open() while the queued steps answer the forms it brings up, in order.
        R Run<R>(Func<R> open)
        {
            // Measures the whole `Run` call against the 10-second limit checked on each tick.
            var watch = Stopwatch.StartNew();
            Exception error = null;
            // A Windows Forms timer ticks on the UI thread, and the modal loops of the dialogs
            // that `open()` shows keep pumping its ticks while `open()` is blocked.
            using (var timer = new Timer { Interval = 5 })
            {
                timer.Tick += (s, e) =>
                {
                    // The last visible open form is treated as the one the user faces, which is
                    // the innermost modal dialog.
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                    if (top == null)
                        return;
                    // Once a step has failed or 10 seconds have passed, the queue is emptied and
                    // each later tick cancels whichever form is on top, so the nested dialogs
                    // close one by one and `open()` can return.
                    if (error != null || watch.Elapsed > TimeSpan.FromSeconds(10))
                    {
                        // The first error is kept; a timeout records the form that was still
                        // showing.
                        error = error ?? new TimeoutException(top.GetType().Name + " stayed open");
                        steps.Clear();
                        top.DialogResult = DialogResult.Cancel;
                        return;
                    }
                    if (steps.Count == 0)
                        return;
                    Type type = steps.Peek().Key;
                    // A step queued as `Form` matches any form except the picker, which lets one
                    // row drive every command dialog without naming its class.
                    if (top.GetType() == type || type == typeof(Form) && !(top is EventCommandDialog))
                    {
                        // run it after this tick: a dialog it opens runs its own loop, in which the timer must tick again
                        Action<Form> step = steps.Dequeue().Value;
                        top.BeginInvoke((Action)(() =>
                        {
                            try { step(top); }
                            catch (Exception ex) { error = error ?? ex; }
                        }));
                    }
                };
                timer.Start();
                // Blocks until the dialogs it opens are closed, while the ticks above answer them.
                R result = open();
                if (error != null)
                    throw new InvalidOperationException("while answering the dialogs", error);
                // A step still queued means a form it was waiting for never came up.
                Assert.True(steps.Count == 0, "a dialog did not come up");
                return result;
            }
        }

        // By Tag, Name, a button's text, or "Type#n" (the n-th control of that type).
        static Control Find(Form form, string selector)
        {
            // Splits on "#". Exactly two parts, as in "NumericInput#1", select the control at
            // index 1 among those whose type name is NumericInput. Otherwise the whole selector is
            // matched against a tag, a name or a button's text, and because radio buttons and
            // check boxes derive from `ButtonBase`, their captions match too.
            string[] typed = selector.Split('#');
            return (typed.Length == 2
                ? All(form).Where(c => c.GetType().Name == typed[0]).ElementAtOrDefault(int.Parse(typed[1]))
                : All(form).FirstOrDefault(c => c.Tag as string == selector || c.Name == selector || c is ButtonBase && c.Text == selector))
                ?? throw new InvalidOperationException(form.GetType().Name + " has no control " + selector + " in " + string.Join(",", All(form).Select(c => c.GetType().Name + ":" + c.Text + ":" + c.Tag)));
        }

        // "tag", "name" or "button text", alone (check it, click it) or with ":value" (type it, pick that index, tick it).
        static void Set(Form form, params string[] settings)
        {
            foreach (string setting in settings)
            {
                // Only the first colon splits the setting. "targetID=-:2" selects "targetID=-" and
                // sets it to 2, while "type=1" has no colon and is looked up whole, by a tag such
                // as "type=1".
                int colon = setting.IndexOf(':');
                Control control = Find(form, colon < 0 ? setting : setting.Substring(0, colon));
                string value = colon < 0 ? null : setting.Substring(colon + 1);
                // With no value, a radio button or check box is turned on and any other control is
                // clicked as a `Button`, so "Move down", "Add" or "ON" click buttons of those
                // captions.
                if (value == null && control is RadioButton)
                    ((RadioButton)control).Checked = true;
                else if (value == null && control is CheckBox)
                    ((CheckBox)control).Checked = true;
                else if (value == null)
                    ((Button)control).PerformClick();
                else if (control is NumericUpDown)
                {
                    // The text is put into the inner text box of the numeric control, not into its
                    // `Value`.
                    control.Controls.OfType<TextBox>().Single().Text = value;
                    _ = ((NumericUpDown)control).Value; // leaving the box takes what was typed
                }
                else if (control is ComboBox)
                    ((ComboBox)control).SelectedIndex = int.Parse(value);
                else if (control is TrackBar)
                    ((TrackBar)control).Value = int.Parse(value);
                else if (control is CheckedListBox)
                    ((CheckedListBox)control).SetItemChecked(int.Parse(value), true);
                else if (control is CheckBox)
                    ((CheckBox)control).Checked = bool.Parse(value);
                else
                    control.Text = value;
            }
        }

        /// <summary>
        /// Takes the first button that is either visible and carries the wanted `DialogResult`, or
        /// has the given name whether visible or not, since `&amp;&amp;` binds before `||`.
        /// </summary>
        static Button DialogButton(Form form, DialogResult result, string name) =>
            All(form).OfType<Button>().First(b => b.DialogResult == result && b.Visible || b.Name == name);

        /// <summary>
        /// Prefers the form's `AcceptButton`; `Cancel` below does the same with `CancelButton`.
        /// </summary>
        static void Ok(Form form) => ((form.AcceptButton as Button) ?? DialogButton(form, DialogResult.OK, "okButton")).PerformClick();

        static void Cancel(Form form) => ((form.CancelButton as Button) ?? DialogButton(form, DialogResult.Cancel, "cancelButton")).PerformClick();

        static void Click(EventCommandDialog picker, string text)
        {
            // Only buttons directly inside a `FlowLayoutPanel` count, which keeps other controls
            // with the same caption out.
            Button button = All(picker).OfType<Button>().First(b => b.Text == text && b.Parent is FlowLayoutPanel);
            // `PerformClick` raises `Click` only on a button that can be selected, so the button's
            // tab page is brought to the front first.
            var page = (TabPage)button.Parent.Parent;
            ((TabControl)page.Parent).SelectedTab = page;
            button.PerformClick();
        }

        /// <summary>
        /// Turns the "|"-separated strings of a row into the arrays that `Set` and the argument
        /// check take.
        /// </summary>
        static object[] Row(string button, int type, string settings, string args, string description) => new object[] { button, type, settings.Split('|'), args.Split('|'), description };

        // The picker's button, the command type, what the user sets ("|" between), the arguments its runner branch reads ({door}: the map's event),
        // the command's line in the tree.
        public static IEnumerable<object[]> Dialogs() => new[]
        {
            Row("Show Message", 0, "textBox1:Hello \\V3", "text=Hello \\V3", "Chat: Hello \\V3"),
            Row("Show Choices", 1, "selection1:Yes|selection2:No|cancel:2", "selection1=Yes|selection2=No|cancel=2", "Show choices"),
            Row("Teleport", 19, "type=1|varMapID:1|varMapX:2|varMapY:3|direction:2|partyPlayers:true", "type=1|varMapID=1|varMapX=2|varMapY=3|direction=2|partyPlayers=True", "Teleport: #001:- (#002:-, #003:-)"),
            Row("Set Variable", 15, "targetType=0|variableID:3|controlType=1|valueType=1|valueVariableID:5", "targetType=0|variableID=3|controlType=1|valueType=1|valueVariableID=5", "Variable #003:- += Variable #5"),
            Row("Set Field Variable", 84, "targetType=0|variableID:2|controlType=0|valueType=0|valueInteger:7", "targetType=0|variableID=2|controlType=0|valueType=0|valueInteger=7", "Field variable #002:- = 7"),
            Row("Set World Variable", 69, "targetType=1|variableRangeStart:2|variableRangeEnd:4|controlType=2|valueType=2|valueRandomStart:1|valueRandomEnd:9", "targetType=1|variableRangeStart=2|variableRangeEnd=4|controlType=2|valueType=2|valueRandomStart=1|valueRandomEnd=9", "World variable #002:- ~ #004:- -= Random (1 ~ 9)"),
            Row("Set Self Switch", 65, "selfSwitchID:2|ON", "selfSwitchID=2|state=True", "Self switch C = ON"),
            Row("Set Timer", 16, "targetType:1|Start|time:90", "targetType=1|state=True|time=90", "Timer on: 90 sec"),
            Row("Spawn Monster", 52, "monsterID:0|positionType=0|targetID=-:2", "monsterID=0|positionType=0|targetID={door}", "Spawn monster: #000:- Door"),
            Row("Shake Screen", 31, "intense:5|speed:3|time:1.5", "intense=5|speed=3|time=1.5", "Shake screen: strength 5, speed 3, 1.5 sec"),
            Row("Flash Screen", 30, "NumericInput#0:128|NumericInput#1:1.5", "color=-2130706433|time=1.5", "Flash screen: (255, 255, 255, 128), 1.5 sec"),
            Row("Conditional Branch", 7, "type=0|varID:3|varTarget=0|varTargetInteger:7|varCompare:2|includeElse:true", "type=0|varID=3|varTarget=0|varTargetInteger=7|varCompare=2|includeElse=True", "If Variable #003:- >= 7"),
            Row("Show Picture", 32, "pictureID:2|type=0|x:100|y:50|lock=1", "pictureID=2|type=0|x=100|y=50|lock=1", "Show picture #2: (None) Anchor : TopLeft"),
            Row("Move Picture", 33, "pictureID:2|type=1|xVarID:4|yVarID:5|alpha:128", "pictureID=2|type=1|xVarID=4|yVarID=5|alpha=128", "Move picture: #2"),
            Row("Rotate Picture", 34, "pictureID:1|type=0|angle:90|time:2", "pictureID=1|type=0|angle=90|time=2", "Rotate picture: #1"),
            Row("Set Move Route", 25, "targetID=-:2|Move down|Move left|loop:true", "targetID={door}|pathCount=2|loop=True", "Move route (2 steps)"),
            Row("Tint Screen", 54, "colorSaturationTrackBar:128|redTrackBar:255|greenTrackBar:0|blueTrackBar:0|scaleInput:1.5", "color=-2130771968|time=1.5", "Screen tone: (255, 0, 0, 128), 1.5 sec"),
            Row("Shop", 47, "itemComboBox:0|uiPrice|uiPriceValue:300|Add", "itemCount=1|items=[{\"itemID\":0,\"priceType\":1,\"price\":300}]", "Shop (1 items)"),
            Row("Add Gold", 17, "type=0|amount:250", "type=0|amount=250", "Add gold: 250"),
            Row("Remove Gold", 63, "type=1|varAmountID:4", "type=1|varAmountID=4", "Remove gold: #004:-"),
            Row("Add Item", 18, "itemID:0|type=0|count:3", "itemID=0|type=0|count=3", "Add item: #000:- x 3"),
            Row("Remove Item", 58, "itemID:0|type=1|varCountID:6|equippedItemExclude:true", "itemID=0|type=1|varCountID=6|equippedItemExclude=True", "Remove item: #000:- x #006:-"),
            Row("Add EXP", 79, "type=0|amount:40", "type=0|amount=40", "Add EXP: 40"),
            Row("Remove EXP", 85, "type=1|varAmountID:2", "type=1|varAmountID=2", "Remove EXP: #002:-"),
            Row("Learn Skill", 60, "skillID:0|type=0|level:3", "skillID=0|type=0|level=3", "Add skill: #000:- (level 3)"),
            Row("Change Job", 57, "targetType=0|jobID:0|keepSkills:true", "targetType=0|jobID=0|keepSkills=True", "Set job: #000:-"),
            Row("Show Animation", 23, "animation:0|specific:1", "animationID=0|targetID={door}", "Show animation:  on Door"),
            Row("Set Fog", 62, "transparency:128|blendMode:1|speedX:20|speedY:-5", "transparency=128|blendMode=1|speedX=20|speedY=-5", "Fog: (None)"),
            Row("Script", 51, "script:return 1|client:true", "script=return 1|client=True", "Script: return 1"),
            Row("Show Emoticon", 61, "emoticonID:3|targetID=-:1", "emoticonID=3|targetID={door}", "Show emoticon #3 on Door"),
            Row("Say", 66, "targetID=-:1|text:Hi", "targetID={door}|text=Hi", "Message (Door): Hi"),
            Row("Set Team", 67, "CheckListBox_TeamTag:2", "teamTag=5", "Set team tag: Team 1, Team 3"),
            Row("Show Notification", 70, "targetType:1|text:Welcome", "targetType=1|text=Welcome", "Notification to Map: Welcome"),
            Row("Set Home Position", 72, "type=1|varMapID:1|varMapX:2|varMapY:3", "type=1|varMapID=1|varMapX=2|varMapY=3", "Set home position: #001:- (#002:-, #003:-)"),
            Row("Damage", 49, "type=0|amount:30", "type=0|amount=30", "Damage: 30"),
            Row("Ambient Light", 74, "trackBar4:128|redTrackBar:255|greenTrackBar:0|blueTrackBar:0|scaleInput:2", "color=-2130771968|time=2", "Ambient light: (255, 0, 0, 128), 2 sec"),
            Row("Set Quick Slot", 78, "id:3|type=1|itemID:0", "id=3|type=1|itemID=0", "Set quick slot D Item : #000:-"),
            Row("Comment", 6, "text:note", "text=note", "// note"),
            Row("Set Ranking", 80, "id:2|type=0|value:15|controlType=1", "id=2|type=0|value=15|controlType=1", "Register ranking: #2"),
            Row("Show Rankings", 81, "id:2|name:Top|descending:true|weekly:true", "id=2|name=Top|descending=True|weekly=True", "Show ranking: #2"),
            Row("Select Item", 68, "targetType=0|variableID:3|itemType:1", "targetType=0|variableID=3|itemType=1", "Select item: Armor (#003:-)"),
            Row("Set Item Level", 71, "targetType=0|variableID:3|type:2|txtLevel:5", "targetType=0|variableID=3|type=2|txtLevel=5", "Item level: #003:- = 5"),
            Row("Set Item Options", 82, "targetType=0|variableID:3|controlType=0|controlAddOption:2", "targetType=0|variableID=3|controlType=0|controlAddOption=2", "Item option: #003:- Add option 2"),
            Row("Input Number", 2, "varID:3|maxLength:4|minusPermit:true", "varID=3|maxLength=4|minusPermit=True", "Input number (max 4 digits) into #003:-"),
            Row("Show/Hide Controller", 83, "state=1", "state=1", "Hide Controller"),
            Row("Show/Hide UI", 87, "state=1", "state=1", "Hide UI"),
            Row("Set Weather", 37, "type=2|intensityBox:5", "type=2|intense=0.5", "Snow (50%)"),
            Row("Set Fatigue", 86, "valueType=1|amount:5", "valueType=1|amount=5|enable=False", "Remove fatigue: 5"),
            Row("Show Storage", 88, "id:1|name:Bank|type=0|capacity:20", "id=1|name=Bank|type=0|capacity=20", "Show storage #1 (capacity 20)"),
            Row("Spawn Pet", 89, "targetType=0|petID:2|petCharacterID:0|jobID:0|positionType=0|targetID=-:2", "targetType=0|petID=2|petCharacterID=0|jobID=0|positionType=0|targetID={door}", "Spawn pet 2: #000:- (#000:-) Door"),
            Row("Change Pet", 92, "targetType=0|petID:1|checkName:true|name:Rex", "targetType=0|petID=1|checkName=True|name=Rex", "Change pet: 1, name: Rex"),
            Row("Change Pet", 92, "targetType=0|petID:1|checkName:true|name:{Rex}", "targetType=0|petID=1|checkName=True|name={Rex}", "Change pet: 1, name: {Rex}"),
            Row("Set Clan Ranking", 94, "id:1|type=0|value:9|controlType=0|setRewardVariables:true", "id=1|type=0|value=9|controlType=0|setRewardVariables=True", "Register clan ranking: #1"),
            Row("Show Clan Rankings", 95, "id:1|name:Clans|descending:true", "id=1|name=Clans|descending=True", "Show clan ranking: #1"),
            Row("Use Coupon", 93, "varID:3|maxLength:8", "varID=3|maxLength=8", "Use coupon (max 8 characters) into #003:-"),
            Row("Set Skill Level", 96, "targetType=0|skillID:0|type=2|txtLevel:4", "targetType=0|skillID=0|type=2|txtLevel=4", "Skill level: #000:- = 4"),
            Row("Scoreboard", 98, "state:1|type=1|varID:3", "state=1|type=1|varID=3", "Show scoreboard Player variable: #003:-"),
            Row("End Game", 97, "state=1|scoreType=1|varID:3", "state=1|scoreType=1|varID=3", "End game: Victory"),
            Row("Camera Settings", 103, "type=1|targetType=1|targetUnitID:12", "type=1|targetType=1|targetUnitID=12", "Camera settings: Target type (Target ID: 12)"),
            Row("Camera Size", 104, "type=2|orthographic:300", "type=2|orthographic=300", "Camera size: 300"),
        };

        // Cancel inserts nothing; OK inserts the command with the arguments its EventRunner branch reads and the line that describes them; editing it again shows them.
        [Theory]
        [MemberData(nameof(Dialogs))]
        public void CommandDialogWritesTheArgumentsItsRunnerReads(string button, int type, string[] settings, string[] args, string description) => EditorTests.Ui(() =>
        {
            // The command list starts empty, and the command is inserted at index 0.
            var list = new List<GameMapEventCommand>();
            On<EventCommandDialog>(picker => Click(picker, button));
            // The first command dialog is cancelled; the next queued step expects the picker
            // again, so the test also proves the picker comes back after a Cancel.
            On<Form>(Cancel);
            On<EventCommandDialog>(picker => Click(picker, button));
            On<Form>(dialog => { Set(dialog, settings); Ok(dialog); });
            GameMapEventCommand command = Run(() => new EventCommandDialog().ShowCommandEditor(list, 0));
            // Exactly one command was inserted, and it is the same object that `ShowCommandEditor`
            // returned.
            Assert.Same(command, Assert.Single(list));
            Assert.Equal(type, command.type);
            args = args.Select(a => a.Replace("{door}", door.id)).ToArray();
            // Rebuilds each expected "key=value" from the command. For "amount=250" it reads
            // `amount` as a string and gives "amount=" followed by what was stored; a missing key
            // gives "amount=" alone, so the comparison fails.
            Func<string[]> read = () => args.Select(a => a.Substring(0, a.IndexOf('=') + 1) + command.GetArg<string>(a.Substring(0, a.IndexOf('=')), null)).ToArray();
            Assert.Equal(args, read());
            Assert.Equal(description, global::Dialogs.EventCommandFormatter.GetCommandDescription(command, project.selectedMap, false));
            On<Form>(Ok);
            // Reopening the stored command and pressing OK at once must leave every argument as it
            // was, so the dialog has to load all of them back into its controls.
            Run(() => { EventCommandDialog.EditCommand(command); return 0; });
            Assert.Equal(args, read());
        });

        // The map and cell picked in the location dialog reach the command (the server teleports to mapID, x, y).
        [Fact]
        public void TeleportTakesTheLocationPickedOnTheMap() => EditorTests.Ui(() =>
        {
            // "type=0" picks the radio button tagged so, and clicking `toButton` opens the
            // location dialog as a nested modal, which the next step answers.
            On<EventCommandDialog_Teleport>(dialog => Set(dialog, "type=0", "toButton"));
            On<EventTeleportDIalog>(picker =>
            {
                var tree = (TreeView)Find(picker, "mapTree");
                // Selects the first child of the first node in the map tree.
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                // The click handler is private, so reflection calls it with a left click 5 pixels
                // into the cell at (5, 3): x = 5 * 32 + 5 = 165, y = 3 * 32 + 5 = 101.
                typeof(EventTeleportDIalog).GetMethod("MapPanel_MouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(picker, new object[] { Find(picker, "mapPanel"), new MouseEventArgs(MouseButtons.Left, 1, 5 * 32 + 5, 3 * 32 + 5, 0) });
                Ok(picker);
            });
            On<EventCommandDialog_Teleport>(dialog =>
            {
                // This step runs after the location dialog closes, when the Teleport dialog is on
                // top again.
                Assert.EndsWith("(5, 3)", Find(dialog, "toButton").Text);
                Ok(dialog);
            });
            GameMapEventCommand command = Run(() => new EventCommandDialog_Teleport().EditCommand());
            // -1 is the fallback when a key is missing, so any argument that was not written fails
            // the comparison.
            Assert.Equal(new[] { 0, 1, 5, 3 }, new[] { "type", "mapID", "x", "y" }.Select(key => command.GetArg(key, -1)));
        });

        // The data source and value picked in the game-data dialog reach the command, and show again when it is edited.
        [Fact]
        public void GameDataDialogKeepsTheSourceAndValuePicked() => EditorTests.Ui(() =>
        {
            string[] keys = { "radioButtonGameItem", "comboBoxGameItem" };
            // Ticks the radio button and picks index 0 in the combo box; the command stores each
            // under the control's name.
            On<GetGameDataDialog>(dialog => { Set(dialog, "radioButtonGameItem", "comboBoxGameItem:0"); Ok(dialog); });
            GameMapEventCommand command = Run(() => new GetGameDataDialog().SelectGameData());
            Assert.Equal(new[] { "True", "0" }, keys.Select(key => command.GetArg<string>(key, null)));
            On<GetGameDataDialog>(Ok);
            // The command goes back into the dialog, which is accepted unchanged and must return
            // the same two values.
            command = Run(() => new GetGameDataDialog().SelectGameData(command));
            Assert.Equal(new[] { "True", "0" }, keys.Select(key => command.GetArg<string>(key, null)));
        });

        // The page condition, movement, trigger and move route set in the event dialog reach the map's event;
        // a second page's condition stays on that page.
        [Fact]
        public void EventDialogKeepsConditionMovementTriggerAndRoute() => EditorTests.Ui(() =>
        {
            int touch = -1;
            On<EventDialog>(dialog =>
            {
                // Before `buttonPageAdd` the settings apply to page 1, which gets switch condition
                // 1 with flag 3 and value 4. After it they apply to a new page 2, which gets a
                // world-flag condition of 9. The movement, trigger and route settings that follow
                // belong to the event, not to a page.
                Set(dialog, "checkBoxCondition1ConditionFlagEnabled", "comboBoxCondition1ConditionFlag:3", "numericUpDownCondition1ConditionValue:4",
                    "buttonPageAdd", "checkBoxWorldFlagEnabled", "numericUpDownConditionWorldValue:9", "eventHandlingComboBoxCustomMove:3",
                    "comboBoxMoveMode:4", "comboBoxMoveFrequency:2", "Player touch", "buttonSetMoveRoutePath");
                // The trigger is stored as the number found in the tag of the "Player touch" radio
                // button, so the assertion reads it from there.
                touch = int.Parse((string)Find(dialog, "Player touch").Tag);
            });
            On<EventCommandDialog_MovePath>(route => { Set(route, "Move down", "Move left"); Ok(route); });
            On<EventDialog>(Ok);
            // `ShowEvent` works on cell (4, 4), where the event is found afterwards.
            Run(() => { new EventDialog().ShowEvent(4, 4); return 0; });
            MapEvent ev = project.selectedMap.events[4, 4];
            Assert.Equal(new[] { true, false }, ev.pages.Select(page => page.conditionSwitch1));
            Assert.Equal(new[] { false, true }, ev.pages.Select(page => page.conditionWorldSwitch1));
            Assert.Equal(new[] { 4, 9 }, new[] { ev.pages[0].conditionSwitch1Value, ev.pages[1].conditionWorldSwitch1Value });
            // In order: page 1's switch id 3, move style 3, move speed 4 and move frequency 2 from
            // the combo-box indexes, then the trigger read from the tag.
            Assert.Equal(new[] { 3, 3, 4, 2, touch }, new[] { ev.pages[0].conditionSwitch1ID, ev.moveStyle, ev.moveSpeed, ev.moveFrequency, ev.startCondition });
            Assert.Equal(2, ev.customMovePath.GetArg("pathCount", 0));
        });

        // Each condition kind of the If dialog, around a value typed into Set Variable, runs on the test server as set:
        // the branch each one takes shows its message.
        [Fact]
        public void DialogMadeConditionsRunOnTheTestServer()
        {
            // Eleven conditions, each in the `Set` format of the data rows; `conditions[i]` gives
            // the number that opens its messages.
            var conditions = new[]
            {
                "type=0|varID:3|varTarget=0|varTargetInteger:7|varCompare:0",
                "type=1|selfSwitchID:0|selfSwitchCompare:0",
                "type=2|targetType:0|timerMinute:0|timerSecond:0|timerCompare:0",
                "type=3|heroSubType=3|heroHasGoldCompare:1|heroHasGoldAmount:5",
                "type=3|heroSubType=0|heroHasItemID:0|heroHasItemCount:1",
                "type=4|targetTargetID=-:0|targetDirection:2",
                "type=5|script:1 < 2",
                "type=6|worldVarID:0|worldVarTarget=0|worldVarTargetInteger:0|worldVarCompare:0",
                "type=7|fieldVarID:0|fieldVarTarget=0|fieldVarTargetInteger:1|fieldVarCompare:0",
                "type=8|playerType:0",
                "type=9|compareScoreType=var|compareScoreVarID:3|scoreCompareType:0",
            };
            var page = new MapEventPage();
            // Only the editing runs on the UI thread; the server part below runs outside it.
            EditorTests.Ui(() =>
            {
                // Appends a command made in its dialog at the end of the given list, so the page's
                // commands keep the order they were added in.
                Func<List<GameMapEventCommand>, string, string[], GameMapEventCommand> add = (list, button, settings) =>
                {
                    On<EventCommandDialog>(picker => Click(picker, button));
                    On<Form>(dialog => { Set(dialog, settings); Ok(dialog); });
                    return Run(() => new EventCommandDialog().ShowCommandEditor(list, list.Count, null, false));
                };
                // Sets variable 3 to 7 before any branch. Each "yes" message contains `\V3`, which
                // shows as 7 on the server, so "0 yes 7" proves both the branch taken and the
                // variable's value.
                add(page.commands, "Set Variable", new[] { "targetType=0", "variableID:3", "controlType=0", "valueType=0", "valueInteger:7" });
                for (int i = 0; i < conditions.Length; i++)
                {
                    // "includeElse:true" is added to each condition, and the branch's second list
                    // receives the "no" message.
                    GameMapEventCommand branch = add(page.commands, "Conditional Branch", (conditions[i] + "|includeElse:true").Split('|'));
                    // The page is loaded into a command tree before the branch's two child lists
                    // are filled.
                    using (var tree = new CommandTreeView(false))
                        tree.LoadScript(page, null);
                    add(branch.branches[0].children, "Show Message", new[] { "textBox1:" + i + " yes \\V3" });
                    add(branch.branches[1].children, "Show Message", new[] { "textBox1:" + i + " no" });
                }
            });
            ServerTests.PlayCommonEventOnServer(page, null, stream =>
            {
                var shown = new List<string>();
                // Reads until one message per condition has been collected; packets that carry no
                // Show Message command are skipped.
                while (shown.Count < conditions.Length)
                {
                    GameMapEventCommand message = Helpers.GetExtensionValue<network.GotEventCommand>(ServerTests.ReadUntil(stream, Packet.PacketType.GotEventCommand)).commands.FirstOrDefault(c => c.type == 0);
                    if (message == null)
                        continue;
                    shown.Add(message.GetArg<string>("text", null));
                    // Each shown message is answered with a reply, and only after that does the
                    // server run the following command.
                    ServerTests.Send(stream, Packet.PacketType.NPCCommandReply, new network.NPCCommandReply { type = 0 });
                }
                // The expected order follows the conditions, one line per condition, each line
                // saying which branch that condition took.
                Assert.Equal(new[] { "0 yes 7", "1 no", "2 yes 7", "3 yes 7", "4 no", "5 yes 7", "6 yes 7", "7 yes 7", "8 no", "9 no", "10 yes 7" }, shown);
            });
        }
    }
}
