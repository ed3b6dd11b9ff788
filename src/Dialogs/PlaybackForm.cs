/*
 * Previews the selected Animation's commands over a background picture, with either the default
 * player image or a chosen sprite region standing in for the unit. Configure must run before the
 * form is first painted, because the paint handler reads the list and check boxes it stores. Play
 * starts a 10 ms timer whose only job is to invalidate testPicture. TestPicture_Paint then works
 * out the elapsed seconds, creates one AnimationInstance per command once that command's Time has
 * passed, and draws them all. It calls Stop2 once every instance is destroyed, and Stop2 disposes
 * the instances and clears rleMap.
 */
using Actions;
using Creator;
using GameData;
using Localization;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Dialogs
{
    public partial class PlaybackForm : Form
    {
        /// <summary>
        /// Static, so these counters are shared by every PlaybackForm and only change through the
        /// 1–4 keys.
        /// </summary>
        public static int primaryStep;
        public static int secondaryStep;

        private System.Windows.Forms.Timer xccUpdateTimer;
        private EntityListControl seDialogTestData;
        private CheckBox playCheck;
        private CheckBox loopCheck;
        private double startTime;
        private List<int> seDIalogRandomTime;
        private string xccDialogUnitDPath;
        private Rectangle xccDialogUnitDPathXY;
        private ImageAsset xccDialogUnitPath;
        /// <summary>
        /// Holds at most one running instance per command of the current animation; it is emptied
        /// by Play and by Stop2.
        /// </summary>
        private IDictionary<AnimationCommand, DatabaseDialog.AnimationInstance> rleMap = new Dictionary<AnimationCommand, DatabaseDialog.AnimationInstance>();

        public PlaybackForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The list and check boxes are stored, not copied, so later changes to them show up on the
        /// next paint. Top is checked so the direction ladder starts from 0 degrees.
        /// </summary>
        public void Configure(EntityListControl list, CheckBox playCheckBox, CheckBox loopCheckBox, double start, bool attachHandlers = false)
        {
            seDialogTestData = list;
            playCheck = playCheckBox;
            loopCheck = loopCheckBox;
            startTime = start;
            switchRotateUnitTop.Checked = true;
            if (attachHandlers)
            {
                FormClosing += PlaybackForm_FormClosing;
                toolStripActionButton.Click += TestButton_Click;
            }
        }

        /// <summary>
        /// Works as a toggle: if a timer is already running, the call only stops playback. start is
        /// in milliseconds and is compared with the current time in TestPicture_Paint.
        /// </summary>
        public void Play(double start, List<int> time = null)
        {
            if (xccUpdateTimer != null)
            {
                Stop2();
                return;
            }

            if (time == null)
            {
                if (seDIalogRandomTime == null) seDIalogRandomTime = new List<int>();
                seDIalogRandomTime.Clear();
                Animation set = seDialogTestData.SelectedValue as Animation;
                if (set == null) return;
                for (int i = 0; i < set.commands.Count; i++)
                {
                    // Gives each command its own seed, for example TickCount 5000 with three
                    // commands gives 5000, 5001 and 5002.
                    seDIalogRandomTime.Add(Environment.TickCount + i);
                }
            }
            else
            {
                seDIalogRandomTime = time;
            }
            rleMap.Clear();

            startTime = start;
            xccUpdateTimer = new System.Windows.Forms.Timer();
            xccUpdateTimer.Interval = 10;
            xccUpdateTimer.Tick += XccUpdateTimer_Tick;
            xccUpdateTimer.Start();
            toolStripActionButton.Text = StringTable.Stop();
        }

        /// <summary>
        /// Disposes every instance before clearing the map, then repaints so the preview shows only
        /// the background and unit.
        /// </summary>
        public void Stop2()
        {
            xccUpdateTimer?.Stop();
            xccUpdateTimer = null;
            foreach (var item in rleMap)
            {
                item.Value.Dispose2();
            }
            rleMap.Clear();
            testPicture.Invalidate();
            toolStripActionButton.Text = xccUpdateTimer != null ? StringTable.Stop() : StringTable.Start();
        }

        private void XccUpdateTimer_Tick(object sender, EventArgs e)
        {
            testPicture.Invalidate();
        }

        private void TestPicture_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // isStop is true while a playback timer exists and is passed to each new instance.
            bool isStop = xccUpdateTimer != null;

            g.DrawImage(Creator.Properties.Resources.tiles, new Rectangle(0, 0, testPicture.ClientSize.Width, testPicture.ClientSize.Height));
            Point pos = new Point(26, testPicture.ClientSize.Height / 2 - 24);
            if (xccDialogUnitPath == null)
            {
                g.DrawImage(Creator.Properties.Resources.player, pos);
            }
            else
            {
                // Draws the chosen source region at its own size, centred horizontally on x = 50
                // and vertically on the picture's middle.
                g.DrawImage(xccDialogUnitPath.image, new Rectangle(50 - xccDialogUnitDPathXY.Width / 2, testPicture.ClientSize.Height / 2 - xccDialogUnitDPathXY.Height / 2, xccDialogUnitDPathXY.Width, xccDialogUnitDPathXY.Height), xccDialogUnitDPathXY.X, xccDialogUnitDPathXY.Y, xccDialogUnitDPathXY.Width, xccDialogUnitDPathXY.Height, GraphicsUnit.Pixel);
            }

            Animation set = seDialogTestData.SelectedValue as Animation;
            if (set == null) return;

            // Converts to seconds since start; with startTime 1,000,000 ms and now 1,002,500 ms,
            // time is 2.5.
            double time = (DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond - startTime) / 1000.0d;
            for (int i = 0; i < set.commands.Count; i++)
            {
                AnimationCommand data = set.commands[i];
                int top = testPicture.ClientSize.Height / 2;
                int half = xccDialogUnitPath == null ? Creator.Properties.Resources.player.Height / 2 : xccDialogUnitDPathXY.Height / 2;
                float x = 50;
                // With a client height of 430 and a sprite 48 high, top is 215 and half is 24, so
                // y is 239 for followUnit and 215 otherwise.
                float y = data.followUnit ? top + half : top + half - 24;
                if (data.rotationToDir)
                {
                    x -= 10;
                    y += 10;
                }

                // Maps the checked radio button to a rotation in −45 degree steps; if none is
                // checked, the result is 0.
                int dir = switchRotateUnitTop.Checked ? 0 :
                    switchRotateUnitLeftTop.Checked ? -45 :
                    switchRotateUnitLeft.Checked ? -90 :
                    switchRotateUnitLeftBottom.Checked ? -135 :
                    switchRotateUnitBottom.Checked ? -180 :
                    switchRotateUnitBottomRight.Checked ? -225 :
                    switchRotateUnitRight.Checked ? -270 :
                    switchRotateUnitRightTop.Checked ? -315 : 0;
                PointF point = new PointF(x, y);
                // An instance is created only once per command, after its start Time has passed.
                // The seed is passed only when the seed list matches the command count; otherwise
                // it is null.
                if (!rleMap.ContainsKey(data) && data.Time < time)
                {
                    rleMap[data] = new DatabaseDialog.AnimationInstance(set, data, time, point, isStop, playCheck.Checked, seDIalogRandomTime == null || seDIalogRandomTime.Count != set.commands.Count ? (int?)null : seDIalogRandomTime[i], dir);
                }
            }
            foreach (var item in rleMap)
            {
                item.Value.Draw(g, time, loopCheck.Checked);
            }
            if (xccUpdateTimer != null)
            {
                // Only while playing: once the destroyed instances number at least as many as the
                // commands, playback ends.
                if (rleMap.Where(x => x.Value.destroyed).Count() >= set.commands.Count)
                {
                    Stop2();
                }
            }
        }

        private void TestButton_Click(object sender, EventArgs e)
        {
            Play(DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond);
        }

        private void PlaybackForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Stop2();
        }

        private void Dialog_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Keys 1/2 step primaryStep and 3/4 step secondaryStep. Both values are printed after
            // every key, even one that changes nothing.
            if (e.KeyCode == System.Windows.Forms.Keys.D1)
            {
                ++primaryStep;
            }
            if (e.KeyCode == System.Windows.Forms.Keys.D2)
            {
                --primaryStep;
            }
            if (e.KeyCode == System.Windows.Forms.Keys.D3)
            {
                ++secondaryStep;
            }
            if (e.KeyCode == System.Windows.Forms.Keys.D4)
            {
                --secondaryStep;
            }
            Console.WriteLine(StringTable.PrimaryStepFormat(), primaryStep);
            Console.WriteLine(StringTable.SecondaryStepFormat(), secondaryStep);
        }

        private void CountPath_DoubleClick(object sender, EventArgs e)
        {
            // A null result means nothing was chosen, and the current sprite stays as it is.
            KeyValuePair<string, Rectangle>? result = new SetImageDialog().ShowFor(StringTable.SpecialEffectCategory(), xccDialogUnitDPath, xccDialogUnitDPathXY);
            if (!result.HasValue) return;
            xccDialogUnitDPath = result.Value.Key;
            xccDialogUnitDPathXY.X = result.Value.Value.X;
            xccDialogUnitDPathXY.Y = result.Value.Value.Y;
            xccDialogUnitDPathXY.Width = result.Value.Value.Width;
            xccDialogUnitDPathXY.Height = result.Value.Value.Height;
            // If no resource is found, the thumbnail is cleared and the paint handler falls back
            // to the player image.
            xccDialogUnitPath = Project.instance.GetResource(xccDialogUnitDPath);
            this.countPath.Image = xccDialogUnitPath?.image;
            this.countPath.SourceRegion = xccDialogUnitPath == null ? (Rectangle?)null : xccDialogUnitDPathXY;
            testPicture.Invalidate();
        }
    }
}
