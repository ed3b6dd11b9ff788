/*
 * Lets the user pick one project resource from a given folder, or none, and optionally a volume.
 * It returns the choice as an id with a volume from 0 to 1, or null when cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Actions;
using App.Sheets.Translation;
using Creator.Components;
using Localization;

namespace Creator
{
    public class SetSoundDialog : Form
    {
        private ListBox soundList;
        private TrackBar volumeTrackBar;

        public SetSoundDialog()
        {
            InitializeComponent();
        }

        public KeyValuePair<string, float>? PickSound(string folder, string soundId, float volume, bool showVolume)
        {
            List<NameData<ImageAsset>> sounds = Project.instance.Resources.Values.Where(x => x.Data.folder == folder).OrderBy(x => x.Data.name).Select(x => new NameData<ImageAsset>(x.Data.name, x)).ToList();
            sounds.Insert(0, new NameData<ImageAsset>(StringTable.NoneItemLabel(), null));
            ControlExtensions.FillListBox(soundList, sounds, null, false);
            // FindIndex gives -1 when no entry has the id, and Math.Max turns that into 0, the
            // none entry.
            soundList.SelectedIndex = Math.Max(0, sounds.FindIndex(x => x.data != null && x.data.Id == soundId));
            // Volume maps from 0..1 onto the 0..100 track bar: 0.75 becomes 75, while 0.333 rounds
            // to 33 and comes back as 0.33.
            volumeTrackBar.SetTrackValue((int)Math.Round(volume * 100f));
            volumeTrackBar.Enabled = showVolume;
            Text = folder;
            if (ShowDialog() == DialogResult.OK)
            {
                ImageAsset sound = soundList.SelectedValue as ImageAsset;
                // The none entry, or any selection that is not an ImageAsset, yields a null key;
                // the nullable result still tells this apart from a cancel.
                return new KeyValuePair<string, float>(sound?.Id, volumeTrackBar.Value / 100f);
            }
            return null;
        }

        private void InitializeComponent()
        {
            int y = 12;
            soundList = CommandDialogLayout.Row(this, StringTable.CmdSoundText(), new ListBox { Height = 200, IntegralHeight = false }, ref y);
            soundList.DoubleClick += (s, e) => DialogResult = DialogResult.OK;
            volumeTrackBar = CommandDialogLayout.Row(this, StringTable.CmdVolumeText(), new TrackBar { Minimum = 0, Maximum = 100, TickFrequency = 10 }, ref y);
            CommandDialogLayout.Finish(this, null, y);
        }
    }
}
