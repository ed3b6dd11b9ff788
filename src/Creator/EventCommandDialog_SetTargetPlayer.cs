/*
 * Lets the user pick which players an event command targets, as a list of int selectors. Each row
 * of the checked list holds a Cell that pairs a label with a selector: eight fixed group
 * selectors, then one index per player slot. Execute stores the incoming selectors, Form_Load
 * checks the matching rows, and on OK the checked rows are read back as the result.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using network;

namespace Creator
{
	public partial class EventCommandDialog_SetTargetPlayer : Form
	{
		private List<int> _targets = new List<int>();
		TGameProject _tproject;

		/// <summary>
		/// Group selectors are tested first. Any other value of 0 or more is a player index shown
		/// one-based, so 0 gives "Player #1". Negative values that match no group are skipped.
		/// </summary>
		internal static List<string> GetSelectorStrings (List<int> selector) {
			var results = new List<string> ();
			foreach (var data in selector) {
				if (data == (int)TGameMapEventCommand.PlayerSelector.CurrentPlayer) { results.Add ("Current player"); }
				else if (data == (int)TGameMapEventCommand.PlayerSelector.All) { results.Add ("All players"); }
				else if (data == (int)TGameMapEventCommand.PlayerSelector.Teammate) { results.Add ("Same team"); }
				else if (data == (int)TGameMapEventCommand.PlayerSelector.Opponent) { results.Add ("Other team"); }
				else if (data == (int)TGameMapEventCommand.PlayerSelector.Team1) { results.Add ("Team 1"); }
				else if (data == (int)TGameMapEventCommand.PlayerSelector.Team2) { results.Add ("Team 2"); }
				else if (data == (int)TGameMapEventCommand.PlayerSelector.Team3) { results.Add ("Team 3"); }
				else if (data == (int)TGameMapEventCommand.PlayerSelector.Team4) { results.Add ("Team 4"); }
				else if (data >= 0) { results.Add ("Player #" + (data + 1)); }
			}
			return results;
		}

		/// <summary>
		/// ToString supplies the text the CheckedListBox shows, while value carries the selector.
		/// </summary>
		class Cell
		{
			string text;
			public int value;
			public Cell (string text, int value) { this.text = text; this.value = value; }
			public override string ToString () { return text; }
		}
		public EventCommandDialog_SetTargetPlayer () {
			InitializeComponent ();
			playerList.Items.Clear ();
			playerList.Items.Add (new Cell ("Current Player", (int)TGameMapEventCommand.PlayerSelector.CurrentPlayer));
			playerList.Items.Add (new Cell ("All players", (int)TGameMapEventCommand.PlayerSelector.All));
			playerList.Items.Add (new Cell ("Same team", (int)TGameMapEventCommand.PlayerSelector.Teammate));
			playerList.Items.Add (new Cell ("Other team", (int)TGameMapEventCommand.PlayerSelector.Opponent));
			playerList.Items.Add (new Cell ("Team 1", (int)TGameMapEventCommand.PlayerSelector.Team1));
			playerList.Items.Add (new Cell ("Team 2", (int)TGameMapEventCommand.PlayerSelector.Team2));
			playerList.Items.Add (new Cell ("Team 3", (int)TGameMapEventCommand.PlayerSelector.Team3));
			playerList.Items.Add (new Cell ("Team 4", (int)TGameMapEventCommand.PlayerSelector.Team4));
			// _tproject has no value yet at construction, so the number of player rows comes from
			// NekoProject.instance.data.maxPlayers.
			if (_tproject == null) _tproject = NekoProject.instance.data;
			for (int i = 0; i < _tproject.maxPlayers; ++i) {
				playerList.Items.Add (new Cell ("Player #" + (i + 1), i));
			}
		}

		public List<int> Execute (List<int> targets = null, TGameProject tproject = null) {
			// The incoming list is copied, so the caller's list is not changed.
			_targets = targets == null ? new List<int> () : new List<int> (targets);
			_tproject = tproject;

			if (ShowDialog () == DialogResult.OK) {
				_targets.Clear ();
				// The output follows row order, not input order: targets [0, All] come back as
				// [All, 0]. Selectors that have no row are dropped.
				for (int i = 0; i < playerList.CheckedItems.Count; ++i) {
					_targets.Add ((playerList.CheckedItems[i] as Cell).value);
				}
				return _targets;
			}
			return null;
		}

		void btOK_Click (object sender, EventArgs e) {
			DialogResult = DialogResult.OK;
		}
		void Form_Load (object sender, EventArgs e) {
			for (int i = 0; i < playerList.Items.Count; ++i) {
				var cell = playerList.Items[i] as Cell;
				if (_targets.Contains (cell.value)) {
					playerList.SetItemChecked (i, true);
				}
			}
		}
	}
}
