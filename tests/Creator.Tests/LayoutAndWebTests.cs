/*
 * Tests these dialogs on the window thread shared with EditorTests and checks what they leave in
 * the project, in saved files and on a local web service. The helpers send raw mouse and key
 * messages to controls, click buttons by their text, and answer modal windows from a timer while
 * the call that opened them waits. Each test has its own project folder. The web test starts a
 * child process, points the cached WebServiceUrl setting at it and signs in before uploading and
 * fetching event pages.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Actions;
using App.Sheets.Translation;
using Core;
using AutoSave;
using Creator.Components;
using Creator.Components.Wrappers;
using Dialogs;
using GameData;
using Localization;
using Newtonsoft.Json.Linq;
using Xunit;
using static Creator.Tests.EditorTests;

namespace Creator.Tests
{
    // The Languages dialog, the Layout Manager and the Event pages dialog, driven through their own handlers;
    // the event pages go to stubs/WebApi and come back.
    [Collection("Editor")]
    public class LayoutAndWebTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "creator-layout-" + Guid.NewGuid().ToString("N"));
        Project project;

        /// <summary>
        /// The project is created on the window thread; only the web test opens a main window.
        /// </summary>
        public LayoutAndWebTests() => Ui(() =>
        {
            project = new Project();
            project.CreateProject(dir, "Test");
        });

        /// <summary>
        /// Cancels any pending autosave before deleting the folder and clears the static
        /// Project.instance for the next test.
        /// </summary>
        public void Dispose() => Ui(() =>
        {
            AutoSaver.GetInstance().CancelSave();
            Project.instance = null;
            Directory.Delete(dir, true);
        });

        /// <summary>
        /// Control.WndProc is protected, so it is looked up once here and invoked by reflection to
        /// deliver messages straight to a control.
        /// </summary>
        static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// Finds the method by name and by the exact runtime types of the arguments, public or not,
        /// so passing a KeyEventArgs picks the OnKeyDown(KeyEventArgs) overload.
        /// </summary>
        static void Call(object o, string method, params object[] args) =>
            o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(o, args);

        /// <summary>
        /// Packs the point into lParam the way the window system does for mouse messages, with y in
        /// the high 16 bits and x in the low 16; for (5, 3) that is 3 &lt;&lt; 16 | 5 = 196613.
        /// Reading c.Handle creates the control's window if it doesn't have one yet.
        /// </summary>
        static void Send(Control c, int msg, int wParam, Point p) =>
            wndProc.Invoke(c, new object[] { Message.Create(c.Handle, msg, (IntPtr)wParam, (IntPtr)((p.Y << 16) | p.X)) });

        // A mouse click as the window system hands it to the control.
        static void Click(Control c, Point p)
        {
            // 0x201 and 0x202 are the Win32 left-button down and up messages, and wParam 1 marks
            // the left button as held during the press.
            Send(c, 0x201, 1, p);
            Send(c, 0x202, 0, p);
            // Lets messages posted by the click's handlers run before the test goes on.
            Application.DoEvents();
        }

        // Clicks the middle of a control on the Layout Manager's canvas.
        static void ClickOnCanvas(LayoutManagerDialog dialog, ControlData control)
        {
            // GetRect is private. It is asked for the control's rectangle with false as its second
            // argument, and the click lands on the rectangle's centre, rounded to whole pixels.
            var rect = (RectangleF)typeof(LayoutManagerDialog).GetMethod("GetRect", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(ControlData), typeof(bool) }, null).Invoke(dialog, new object[] { control, false });
            Click(Field<Panel>(dialog, "panel1"), Point.Round(new PointF(rect.X + rect.Width / 2, rect.Y + rect.Height / 2)));
        }

        // A key goes to the control that has the keyboard focus; with none, it is lost.
        static void Key(Form form, Keys key)
        {
            Control target = All(form).FirstOrDefault(c => c.Focused);
            if (target == null)
                return;
            // 0x100 is the Win32 key-down message, with the key code in wParam.
            // PreProcessControlMessage first lets the control and its form treat the key as a
            // command or dialog key, as the message loop would; only when that doesn't consume the
            // key does WndProc receive it.
            var msg = Message.Create(target.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
            if (target.PreProcessControlMessage(ref msg) != PreProcessControlState.MessageProcessed)
                wndProc.Invoke(target, new object[] { msg });
            Application.DoEvents();
        }

        // Clicks the button with this text in the newest window, if it has one.
        static Func<Form, bool> Press(string text, Action<Form> before = null) => form =>
        {
            // Mnemonic ampersands are removed so that "&Yes" matches "Yes". Returning false when
            // no such button exists lets Modal try the same step again on a later tick.
            Button button = All(form).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == text);
            if (button == null)
                return false;
            // before runs only once the button is found, so it can set fields in that window just
            // before the click.
            before?.Invoke(form);
            button.PerformClick();
            return true;
        };

        // Runs an action that opens modal windows and answers them in order, each step taking the newest window.
        static void Modal(Action action, params Func<Form, bool>[] steps)
        {
            int next = 0;
            Exception error = null;
            // A Windows Forms timer ticks through the window thread's message loop, so it keeps
            // ticking while a modal window opened by action pumps messages.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The newest visible open form is the window to answer. When none is showing or
                // every step is done, the tick does nothing.
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (top == null || next >= steps.Length)
                    return;
                try
                {
                    if (steps[next](top))
                        next++;
                }
                catch (Exception ex)
                {
                    // On failure the error is kept, the remaining steps are skipped and the window
                    // is closed, so the modal call inside action returns instead of waiting
                    // forever.
                    error = ex;
                    next = steps.Length;
                    top.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            if (error != null)
                throw new Exception("answering a window failed", error);
            // Fails when action returned before every expected window appeared and was answered.
            Assert.True(next == steps.Length, "only " + next + " of the " + steps.Length + " windows awaited came");
        }

        /// <summary>
        /// Opened with "ko", the list shows Korean, English and Japanese. After English and then
        /// Japanese are checked, the dialog returns "ja".
        /// </summary>
        [Fact]
        public void LanguagesDialogNamesTheLanguagesAndKeepsTheLastOneChecked() => Ui(() =>
        {
            string[] names = null;
            string chosen = null;
            Modal(() => chosen = new SetLanguagesDialog().SelectLanguages("ko"), Press("OK", form =>
            {
                var list = Field<CheckedListBox>(form, "checkedListBox1");
                names = list.Items.Cast<object>().Select(x => x.ToString()).ToArray();
                list.SetItemChecked(1, true);
                list.SetItemChecked(2, true);
            }));
            Assert.Equal(new[] { "Korean", "English", "Japanese" }, names);
            Assert.Equal("ja", chosen);
        });

        /// <summary>
        /// Setting the page-count prompt to 3 gives four entries: the default page plus three.
        /// Clicking the third entry through window messages selects and focuses the list, so Delete
        /// reaches it. After confirming, the list numbers the remaining entries 0 to 2 and shows
        /// Page2. Adding a text control and pressing Ctrl+Z undoes the addition on that shown page.
        /// Answering No on closing discards the changes, which the import test relies on.
        /// </summary>
        [Fact]
        public void LayoutPageClickedAfterAPromptIsDeletedByTheKeyAndUndoFollowsTheShownPage() => Ui(() =>
        {
            using (var dialog = new LayoutManagerDialog())
            {
                dialog.Show();
                Application.DoEvents();
                var list = Field<ListBox>(dialog, "pageListBox");
                Modal(() => Field<Button>(dialog, "pageCountButton").PerformClick(),
                    Press("OK", form => All(form).OfType<NumericUpDown>().First().Value = 3));
                Assert.Equal(4, list.Items.Count);

                Click(list, Point.Round(list.GetItemRectangle(2).Location) + new Size(5, 3));
                Modal(() => Key(dialog, Keys.Delete), Press("Yes"));
                Assert.Equal(new[] { "#0Default", "#1Page0", "#2Page2" }, list.Items.Cast<NameData<LayoutPage>>().Select(x => x.name));

                var shown = (LayoutPage)list.SelectedValue;
                Assert.Equal("Page2", shown.name);
                Field<ToolStripButton>(dialog, "textToolStripButton").PerformClick();
                Assert.Single(shown.controls);
                Call(dialog, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Z));
                Assert.Empty(shown.controls);
                Modal(() => dialog.Close(), Press("No"));
            }
        });

        /// <summary>
        /// A panel is added to the first page after the default one and clicked on the canvas, so
        /// the canvas holds the selection. Its end position of (101, 102) after Down, Down, Right
        /// means each arrow press moved it one unit from (100, 100).
        /// </summary>
        [Fact]
        public void ArrowKeysKeepMovingTheControlClickedOnTheCanvas() => Ui(() =>
        {
            using (var dialog = new LayoutManagerDialog())
            {
                dialog.Show();
                Application.DoEvents();
                var list = Field<ListBox>(dialog, "pageListBox");
                list.SelectedIndex = 1;
                Field<ToolStripButton>(dialog, "panelToolStripButton").PerformClick();
                ControlData panel = ((LayoutPage)list.SelectedValue).controls.Single();
                ClickOnCanvas(dialog, panel);
                Key(dialog, Keys.Down);
                Key(dialog, Keys.Down);
                Key(dialog, Keys.Right);
                Assert.Equal(new PointF(101, 102), new PointF(panel.x, panel.y));
                Modal(() => dialog.Close(), Press("No"));
            }
        });

        /// <summary>
        /// First an image control is added and the pages are exported with Yes, which writes
        /// layouts.dat; closing with No then leaves the project's pages without controls. The
        /// second dialog imports that file, and closing with Yes keeps it, giving control counts 0
        /// and 1. The third dialog resets the default page after one of its children was moved, and
        /// that child is back at x 0.
        /// </summary>
        [Fact]
        public void ImportedLayoutPagesAreSavedAndTheDefaultPageResets() => Ui(() =>
        {
            using (var dialog = new LayoutManagerDialog())
            {
                dialog.Show();
                Application.DoEvents();
                var list = Field<ListBox>(dialog, "pageListBox");
                list.SelectedIndex = 1;
                Field<ToolStripButton>(dialog, "imageToolStripButton").PerformClick();
                Modal(() => Field<Button>(dialog, "exportButton").PerformClick(), Press("Yes"));
                Modal(() => dialog.Close(), Press("No"));
            }
            Assert.True(File.Exists(Path.Combine(dir, "layouts.dat")));
            Assert.Empty(project.ProjectData.layoutPages.SelectMany(p => p.controls));

            // Mono's file dialog opens on the desktop folder and first shows a message when that folder is missing.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            using (var dialog = new LayoutManagerDialog())
            {
                dialog.Show();
                Application.DoEvents();
                Modal(() => Field<Button>(dialog, "importButton").PerformClick(), Press("Open", form =>
                    All(form).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = Path.Combine(dir, "layouts.dat")));
                Modal(() => dialog.Close(), Press("Yes"));
            }
            Assert.Equal(new[] { 0, 1 }, project.ProjectData.layoutPages.Select(p => p.controls.Count));

            project.ProjectData.defaultPage.controls[0].children[0].x = 40;
            using (var dialog = new LayoutManagerDialog())
            {
                dialog.Show();
                Application.DoEvents();
                Field<ToolStripMenuItem>(dialog, "resetDefaultToolStripMenuItem").PerformClick();
                Modal(() => dialog.Close(), Press("Yes"));
            }
            Assert.Equal(0f, project.ProjectData.defaultPage.controls[0].children[0].x);
        });

        // Selects a property in the grid and presses its "..." button, or types a value and commits it as the text box does on Enter.
        static void EditInGrid(PropertyGrid grid, string property, string typed = null)
        {
            // The property is looked up among ControlExtensions.AllGridItems of the current
            // selection, and exactly one item may carry that label.
            grid.SelectedGridItem = ControlExtensions.AllGridItems(grid.SelectedGridItem).Single(i => i.Label == property);
            Application.DoEvents();
            // PropertyGridView, PropertyGridTextBox, dialog_button and TrySetEntry are internals
            // of Mono's PropertyGrid, found by their names.
            Control view = All(grid).Single(c => c.GetType().Name == "PropertyGridView");
            Control box = All(grid).Single(c => c.GetType().Name == "PropertyGridTextBox");
            if (typed == null)
                Field<Button>(box, "dialog_button").PerformClick();
            else
            {
                All(box).OfType<TextBox>().Single().Text = typed;
                // TrySetEntry commits the typed text for the selected item, so the value goes
                // through the grid's own conversion and change handling.
                view.GetType().GetMethod("TrySetEntry", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { grid.SelectedGridItem, typed });
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Sky is the only picture imported, and one image property is edited on the picture
        /// control (type 3) and three on the bar (type 6), each picker answered with OK. After
        /// closing with Yes, the reloaded project stores sky's id under each property's name with
        /// an ID suffix.
        /// </summary>
        [Fact]
        public void PicturesChosenInTheLayoutManagerAreKeptAfterClosingAndReopening() => Ui(() =>
        {
            string png = Path.Combine(dir, "sky.png");
            using (var bitmap = new Bitmap(8, 8))
                bitmap.Save(png);
            ImageAsset sky = project.ImportResource("Pictures", png);
            var page = new LayoutPage { name = "Page0" };
            page.controls.Add(new ControlData { id = "Picture", type = 3, x = 100, y = 100, width = 100, height = 100 });
            page.controls.Add(new ControlData { id = "Bar", type = 6, x = 300, y = 300, width = 160, height = 20 });
            project.ProjectData.layoutPages.Add(page);
            // Saved first so the page is already in the project when the dialog opens.
            project.SaveProject();

            using (var dialog = new LayoutManagerDialog())
            {
                dialog.Show();
                Application.DoEvents();
                Field<ListBox>(dialog, "pageListBox").SelectedIndex = 1;
                var grid = Field<PropertyGrid>(dialog, "propertyGrid1");
                foreach (ControlData control in page.controls)
                {
                    ClickOnCanvas(dialog, control);
                    foreach (string property in control.type == 3 ? new[] { "image" } : new[] { "backgroundImage", "fillImage", "handleImage" })
                        Modal(() => EditInGrid(grid, property), Press("OK"));
                }
                Modal(() => dialog.Close(), Press("Yes"));
            }

            var reopened = new Project();
            Assert.True(reopened.LoadProject(dir));
            ControlData[] saved = reopened.ProjectData.layoutPages.Single(p => p.name == "Page0").controls.ToArray();
            Assert.Equal(sky.Id, Helpers.GetArg<string>(saved[0], "imageID", null));
            Assert.All(new[] { "backgroundImageID", "fillImageID", "handleImageID" }, key => Assert.Equal(sky.Id, Helpers.GetArg<string>(saved[1], key, null)));
        });

        /// <summary>
        /// Two committed entries, 40 and then 120, make two undo steps, so one Ctrl+Z brings x back
        /// to 40 rather than to the panel's first position.
        /// </summary>
        [Fact]
        public void AValueTypedInTheLayoutManagersGridIsUndone() => Ui(() =>
        {
            using (var dialog = new LayoutManagerDialog())
            {
                dialog.Show();
                Application.DoEvents();
                Field<ListBox>(dialog, "pageListBox").SelectedIndex = 1;
                Field<ToolStripButton>(dialog, "panelToolStripButton").PerformClick();
                ControlData panel = ((LayoutPage)Field<ListBox>(dialog, "pageListBox").SelectedValue).controls.Single();
                EditInGrid(Field<PropertyGrid>(dialog, "propertyGrid1"), "x", "40");
                EditInGrid(Field<PropertyGrid>(dialog, "propertyGrid1"), "x", "120");
                Assert.Equal(120f, panel.x);
                Call(dialog, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Z));
                Assert.Equal(40f, panel.x);
                Modal(() => dialog.Close(), Press("No"));
            }
        });

        // stubs/WebApi on a free port of this machine, with its data in the test folder, once it listens.
        Process StartWebApi(out int port)
        {
            // Port 0 makes the system choose a free port, which is read and then released so the
            // child process can bind to it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string exe = Path.Combine(Path.GetDirectoryName(typeof(LayoutAndWebTests).Assembly.Location), "WebApi.exe");
            // The stub runs under mono with the port and its data folder as arguments. Standard
            // output is redirected so the test can tell when it is ready.
            var web = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port + " \"" + Path.Combine(dir, "web") + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // Waits for the first line the stub writes, taken as the sign that it is listening.
            // The rest of its output is drained in the background so a full pipe can't block the
            // child.
            web.StandardOutput.ReadLine();
            web.StandardOutput.BaseStream.CopyToAsync(Stream.Null);
            return web;
        }

        // Sets (or with null removes) the editor's appSetting in this process: Mono reads the config file once and
        // never refreshes it, so the setting changes in its cached configuration.
        static void WebServiceUrl(string url)
        {
            // configSystem and its Configuration property are private to ConfigurationManager on
            // Mono. Changing that cached object is what the editor sees the next time it reads the
            // setting.
            object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            var config = (Configuration)system.GetType().GetProperty("Configuration", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(system);
            config.AppSettings.Settings.Remove("WebServiceUrl");
            if (url != null)
                config.AppSettings.Settings.Add("WebServiceUrl", url);
            // Checks that StringTable.ndl() now returns the URL just set, or the built-in default
            // once the setting is removed.
            Assert.Equal(url ?? "http://127.0.0.1:5080/", StringTable.ndl());
        }

        // Signs in as the Publish dialog does and keeps the token where the editor reads it.
        static void SignIn()
        {
            // The request's two keys come from StringTable. Its JSON text is encrypted with
            // Helpers.EncryptString and sent as a single form value.
            var request = new EventCommand();
            request[StringTable.GetString278()] = (JsonValue)"tester";
            request[StringTable.mxz()] = (JsonValue)"pw";
            using (var client = new WebClient())
            {
                var values = new NameValueCollection { { StringTable.ndo(), Helpers.EncryptString(request.ToString(), StringTable.ndp()) } };
                byte[] answer = client.UploadValues(new Uri(new Uri(StringTable.ndl()), StringTable.ndm()), StringTable.ndq(), values);
                // The answer is parsed as JSON, and one string field of it becomes the login
                // token.
                Properties.Settings.Default.LoginToken = JsonParser.ToParams(Encoding.UTF8.GetString(answer))[StringTable.mxy()].AsString;
            }
        }

        /// <summary>
        /// Follows a fixed path through the page's controls: the first control, its single child of
        /// type 5, that child's single child of type 51, then every child of type 200. Single
        /// throws if a level has no matching child or more than one.
        /// </summary>
        static List<ControlData> Cells(EventPageData page) =>
            page.controls[0].children.Single(c => c.type == 5).children.Single(c => c.type == 51).children.Where(c => c.type == 200).ToList();

        /// <summary>
        /// Two pages are added, the second with the third choice of the prompt's combo box.
        /// Deleting the fourth list entry leaves pages of types 0, 1 and 2, and the last of them is
        /// the page edited here. Adding an item cell and undoing it brings the page back to 14
        /// cells, each of which then gets the item picked with OK. The upload is answered Yes and
        /// then OK. The page that comes back has a server id, a duration argument of 14 and 14
        /// cells, and no page of type 4 returns.
        /// </summary>
        [Fact]
        public void EventPagesKeptAfterADeletionAreUploadedAndComeBackFromTheWebService() => Ui(() =>
        {
            Process web = StartWebApi(out int port);
            // FetchEventPages is a MainForm method, so a main window is created here. The finally
            // block unhooks it from EditorState and disposes it, as EditorTests does.
            var main = new MainForm();
            try
            {
                WebServiceUrl("http://127.0.0.1:" + port + "/");
                SignIn();
                project.ProjectData.id = "roundtrip";
                using (var dialog = new EventManagerDialog(null, new List<JToken>()))
                {
                    dialog.Show();
                    Application.DoEvents();
                    Modal(() => Call(dialog, "AddPage_Click", dialog, EventArgs.Empty), Press("OK"));
                    Modal(() => Call(dialog, "AddPage_Click", dialog, EventArgs.Empty), Press("OK", form => All(form).OfType<ComboBox>().First().SelectedIndex = 2));
                    var list = Field<ListBox>(dialog, "cbPage");
                    Click(list, Point.Round(list.GetItemRectangle(3).Location) + new Size(5, 3));
                    Modal(() => Key(dialog, Keys.Delete), Press("Yes"));
                    EventPageData daily = Field<List<EventPageData>>(dialog, "pageList2").Last();
                    Assert.Equal(new[] { 0, 1, 2 }, Field<List<EventPageData>>(dialog, "pageList2").Select(p => p.type));

                    Call(dialog, "AddControl_Click", Field<ToolStripButton>(dialog, "btnAddItemCell"), EventArgs.Empty);
                    Assert.Equal(15, Cells(daily).Count);
                    Call(dialog, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Z));
                    Assert.Equal(14, Cells(daily).Count);

                    string item = null;
                    Modal(() => item = new ItemPickerDialog().PickItem(null), Press("OK"));
                    foreach (ControlData cell in Cells(daily))
                        ((TGameLayoutItemCellWrapper)TGameLayoutControlWrapper.Create(cell, false, daily)).item = item;
                    Modal(() => Call(dialog, "BtnUpload_Click", dialog, EventArgs.Empty), Press("Yes"), Press("OK"));
                }

                List<EventPageData> back = null;
                Modal(() => Call(main, "FetchEventPages"), form =>
                {
                    if (!(form is EventManagerDialog))
                        return false;
                    back = Field<List<EventPageData>>(form, "pageList2");
                    // BeginInvoke posts the close so it runs after this step returns and after its
                    // list has been read.
                    form.BeginInvoke((Action)form.Close);
                    return true;
                }, Press("Yes"));
                EventPageData page = back.Single(p => p.type == 2);
                Assert.True(page.id > 0);
                Assert.Equal(14, Helpers.GetArg<int>(page, StringTable.DurationKey(), 0));
                Assert.All(Cells(page), cell => Assert.Equal(0, Helpers.GetArg<int>(cell, StringTable.GetString221(), -1)));
                Assert.Equal(14, Cells(page).Count);
                Assert.DoesNotContain(back, p => p.type == 4);
            }
            finally
            {
                // The stub is killed and awaited before the setting is removed, so no process from
                // this test is left running.
                web.Kill();
                web.WaitForExit();
                WebServiceUrl(null);
                EditorState.RemoveListener(main);
                EditorState.RemoveListener(main.MapView);
                EditorState.RemoveListener(main.LayerListPanel);
                main.Dispose();
            }
        });
    }
}
