/*
 * Edits a player end-game event command in a modal dialog. Execute prepares _data, and ShowDialog
 * raises Form_Load, which fills the lists and pushes _data into the controls. On OK, SaveValues
 * writes the controls back into _data.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using network;

namespace Creator
{
	public partial class EventCommandDialog_PlayerEndGame : EventCommandDialog_Base
	{
		public EventCommandDialog_PlayerEndGame () {
			InitializeComponent ();
		}

		public TGameMapEventCommand Execute (TGameMapEventCommand src) {
			// A new command starts with state 1, which matches the Victory button being checked by
			// default. An existing src keeps its own args.
			_data = src != null ? Utility.Clone (src) : new TGameMapEventCommand { type = (int)TGameMapEventCommand.Type.PlayerEndGame }
			.SetArg ("state", 1)
			;

			if (ShowDialog () == DialogResult.OK) {
				Creator.Components.ComponentUtility.SaveValues (this, _data);
				return _data;
			}
			return null;
		}

		void btOK_Click (object sender, EventArgs e) {
			DialogResult = DialogResult.OK;
		}

		void Form_Load (object sender, EventArgs e) {
			// The lists are filled before LoadValues so that stored selections have items to
			// match.
			Creator.Components.ComponentUtility.AddItems (varID, NekoProject.instance.data.variables.Select (data => new Creator.Components.NameData<TGameVariable> (data.name, data)), true);
			Creator.Components.ComponentUtility.AddItems (playerItemID, NekoProject.instance.data.items.Select (data => new Creator.Components.NameData<TGameItem> (data.name, data)), true);
			playerStat.Init ();

			Creator.Components.ComponentUtility.LoadValues (this, _data);
			Refresh ();
		}

		void btTargetPlayer_Click (object sender, EventArgs e) {
			OpenTargetPlayerSelector ();
		}

		public override void Refresh () {
			base.Refresh ();
			RefreshTargetPlayerSelector (btTargetPlayer, null);
		}
	}
}
