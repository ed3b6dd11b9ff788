/*
 * Previews a game animation over a tiled background. Play seeds one random value per command of
 * the animation selected in the shared list, then starts a 10 ms timer whose only job is to
 * repaint the picture box. Each Paint works out the seconds elapsed since the start time, creates
 * a running record for every command whose time has passed, and updates all records. Paint stops
 * playback once the destroyed records reach the command count. InitAniPreview must run before Play
 * or any painting, because both read the list and check boxes it stores.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Creator.Properties;
using network;
using Creator.Main;

namespace Creator
{
    public partial class DatabaseDialog_AnimationPreview : Form
    {
        private Timer _aniPlayTimer;
        private Components.DatabaseListBox _aniList;
        private CheckBox _aniCbPlaySE;
        private CheckBox _cbShowCollision;
        /// <summary>
        /// Holds one record per started command, keyed by the command object so each command starts
        /// at most once per run. Play and StopAnimation both clear it.
        /// </summary>
        private IDictionary<TGameAnimationCommand, DatabaseDialog.CommandRunningData> _runnings = new Dictionary<TGameAnimationCommand, DatabaseDialog.CommandRunningData>();

        /// <summary>
        /// Stores the start time in milliseconds, on the same ticks-per-millisecond scale that
        /// Paint subtracts it from.
        /// </summary>
        private double _playStartedAt;

        /// <summary>
        /// Holds one seed per command index. A seed is passed to a record only when this list's
        /// count equals the selected animation's command count; otherwise records get null.
        /// </summary>
        private List<int> _randSeed;

        private string _characterImgID;

        private Rectangle _characterRect;

        private NekoResource _character;

        public static int val = 0;
        public static int val2 = 0;

        public DatabaseDialog_AnimationPreview()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The close and click handlers are attached only when first is true, so a later call with
        /// first set to true would attach a second pair and make one click toggle Play twice.
        /// </summary>
        public void InitAniPreview(Components.DatabaseListBox aniList, CheckBox aniCbPlaySE, CheckBox cbShowCollision, double playStartedAt, bool first = false)
        {
            _aniList = aniList;
            _aniCbPlaySE = aniCbPlaySE;
            _cbShowCollision = cbShowCollision;
            this._playStartedAt = playStartedAt;
            rbRight.Checked = true;
            if (first)
            {
                FormClosing += (a, b) =>
                {
                    StopAnimation();
                };
                btnPlay.Click += (a, b) =>
                {
                    Play(DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond);
                };
            }
        }

        /// <summary>
        /// Works as a toggle: when a timer already exists, it stops playback and returns without
        /// restarting. With no seeds given, seed i is Environment.TickCount + i, so a TickCount of
        /// 5000 with three commands gives 5000, 5001 and 5002. If no animation is selected, it
        /// returns before any timer is created.
        /// </summary>
        public void Play(double playStartedAt, List<int> seeds = null)
        {
            if (_aniPlayTimer != null)
            {
                StopAnimation();
                return;
            }

            if (seeds == null)
            {
                if (_randSeed == null)
                {
                    _randSeed = new List<int>();
                }
                _randSeed.Clear();
                TGameAnimation ani = _aniList.SelectedValue as TGameAnimation;
                if (ani == null)
                {
                    return;
                }
                for (int i = 0; i < ani.commands.Count; i++)
                {
                    _randSeed.Add(Environment.TickCount + i);
                }
            }
            else
            {
                _randSeed = seeds;
            }

            _runnings.Clear();

            this._playStartedAt = playStartedAt;

            // The timer only forces repaints, and all timing is read from the clock in Paint, so
            // late ticks skip frames instead of slowing the animation.
            _aniPlayTimer = new Timer();
            _aniPlayTimer.Interval = 10;
            _aniPlayTimer.Tick += (a, b) =>
            {
                aniImgPreview.Invalidate();
            };
            _aniPlayTimer.Start();

            btnPlay.Text = "Stop";
        }

        public void StopAnimation()
        {
            _aniPlayTimer?.Stop();
            _aniPlayTimer = null;
            foreach (var pair in _runnings)
            {
                pair.Value.Destroy();
            }
            _runnings.Clear();

            aniImgPreview.Invalidate();

            // The timer was already set to null above, so this always sets the text to Play.
            btnPlay.Text = _aniPlayTimer != null ? "Stop" : "Play";
        }

        private void aniImgPreview_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            bool isPlaying = _aniPlayTimer != null;

            g.DrawImage(Resources.tiles, new Rectangle(0, 0, aniImgPreview.ClientSize.Width, aniImgPreview.ClientSize.Height));
            //화면 중앙 표기
            Point dest = new Point(26, aniImgPreview.ClientSize.Height / 2 - 24);//캐릭터가 위치할 출발지점 50=플레이어x 24=약간보정
            if (_character == null)
            {
                g.DrawImage(Resources.player, dest);
            }
            else
            {
                g.DrawImage(
                    _character.image,
                    new Rectangle(50 - _characterRect.Width / 2, aniImgPreview.ClientSize.Height / 2 - _characterRect.Height / 2, _characterRect.Width, _characterRect.Height),
                    _characterRect.X, _characterRect.Y, _characterRect.Width, _characterRect.Height, GraphicsUnit.Pixel);
            }

            TGameAnimation sel = _aniList.SelectedValue as TGameAnimation;
            if (sel == null)
            {
                return;
            }
            // For example, a start of 10000 ms and a current time of 12500 ms give cur = 2.5
            // seconds.
            double cur = (DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond - _playStartedAt) / 1000.0;

            for (int i = 0; i < sel.commands.Count; i++)
            {
                TGameAnimationCommand comm = sel.commands[i];
                int y = aniImgPreview.ClientSize.Height / 2;
                int diff = _character == null ? Resources.player.Height / 2 : _characterRect.Height / 2;

                //처음 캐릭터 생성위치
                float x = 50;//플레이어와 같은 x위치에서 에니메이션이 시작해야 한다
                float ypos = comm.followUnit ? y + diff : y + diff - 24;//드래곤브레스 팁? 시작점 보정, 24가 +몇 따라가는 사람기준으로 위 아래 조정가능 포지션이 기준 타일 윈도우창
                if (comm.rotationToDir)//캐릭터의 x축 비틀림때문에 약간있어야함
                {
                    x -= 10f;
                    ypos += 10f;
                }

                //실제 비틀림 작업
                int rot;
                // Picks the rotation in degrees from the checked direction button, stepping by -45
                // degrees for each eighth turn from right through up; with screen y pointing down,
                // negative angles point upward. If no button is checked, it falls back to 0.
                if (rbRight.Checked)
                {
                    rot = 0;
                }
                else if (rbRUp.Checked)
                {
                    rot = -45;
                }
                else if (rbUp.Checked)
                {
                    rot = -90;
                }
                else if (rbLup.Checked)
                {
                    rot = -135;
                }
                else if (rbLeft.Checked)
                {
                    rot = -180;
                }
                else if (rbLDown.Checked)
                {
                    rot = -225;
                }
                else if (rbDown.Checked)
                {
                    rot = -270;
                }
                else if (rbRDown.Checked)
                {
                    rot = -315;
                }
                else
                {
                    rot = 0;
                }

                PointF from = new PointF(x, ypos);
                // A command starts only when its time is strictly less than the elapsed seconds,
                // and its record keeps the cur value at creation. When not playing, records are
                // still created, but with isPlaying set to false.
                if (!_runnings.ContainsKey(comm))
                {
                    if (comm.time < cur)
                    {
                        _runnings[comm] = new DatabaseDialog.CommandRunningData(sel, comm, cur, from, isPlaying, _aniCbPlaySE.Checked, _randSeed != null && _randSeed.Count == sel.commands.Count ? _randSeed[i] : (int?)null, rot);
                    }
                }
            }

            //Update
            foreach (var pair in _runnings)
            {
                pair.Value.Update(g, cur, _cbShowCollision.Checked);
            }

            // Completion is checked only while playing. An animation with no commands stops on its
            // first painted frame, because 0 >= 0.
            if (_aniPlayTimer != null)
            {
                //끝났는지 체크
                if (_runnings.Where((x) => x.Value.destroyed).Count() >= sel.commands.Count)
                {
                    StopAnimation();
                }
            }
        }

        private void siCharacter_DoubleClick(object sender, EventArgs e)
        {
            // A null result leaves the current image id and rectangle unchanged.
            var res = new SetImageDialog().Execute("Characters", _characterImgID, _characterRect);
            if (res == null)
            {
                return;
            }

            _characterImgID = res.Value.Key;
            _characterRect.X = res.Value.Value.X;
            _characterRect.Y = res.Value.Value.Y;
            _characterRect.Width = res.Value.Value.Width;
            _characterRect.Height = res.Value.Value.Height;

            // If the lookup returns null, the thumbnail is cleared and Paint draws the default
            // player image, though _characterRect keeps the chosen rectangle.
            _character = NekoProject.instance.GetResource(_characterImgID);
            siCharacter.Image = _character != null ? _character.image : null;
            siCharacter.SourceRect = _character != null ? _characterRect : (Rectangle?)null;

            aniImgPreview.Invalidate();
        }

        private void aniImgPreview_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Keys 1 and 2 raise and lower val, and keys 3 and 4 do the same for val2. Both
            // counters are static, so every instance shares them, and both are printed on every
            // key press, including unrelated keys.
            if (e.KeyCode == Keys.D1)
            {
                val += 1;
            }
            else if (e.KeyCode == Keys.D2)
            {
                val -= 1;
            }
            if (e.KeyCode == Keys.D3)
            {
                val2 += 1;
            }
            else if (e.KeyCode == Keys.D4)
            {
                val2 -= 1;
            }
            Console.WriteLine("val : {0}", val);
            Console.WriteLine("val2 : {0}", val2);
        }
    }
}
