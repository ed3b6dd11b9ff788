/*
 * A group box that tracks its checked radio button by the integer parsed from that button's Tag,
 * exposes it as Selected, and raises SelectedChanged whenever a tagged button becomes checked.
 */
using System;
using System.Windows.Forms;
using System.Linq;

namespace App.Sheets.Translation
{
	public class RadioButtonGroup : GroupBox
	{
		#region [Events]

		// https://stackoverflow.com/questions/5287198/c-sharp-best-way-to-raise-an-event
		public event EventHandler SelectedChanged = delegate { }; //<-Events will be null https://stackoverflow.com/questions/2268066/best-way-to-define-delegate-for-event-in-c#:~:text=There%27s%20no%20point%20calling%20MulticastDelegate.Combine%20with%20a%20null%20value.

		#endregion [Events]

		#region [Selected]

		/// <summary>
		/// Starts at 0 even if no button carries that tag.
		/// </summary>
		private int selected;

		/// <summary>
		/// Gets sets the selected tab item.
		/// </summary>
		public int Selected
		{
			get
			{
				return selected;
			}
			set
			{
				int selectedIndex = 0;
				// If no direct radio child has a Tag parsing to value, the setter does nothing and
				// Selected keeps its old value.
				RadioButton rbtn = Controls.OfType<RadioButton>().FirstOrDefault(x => x.Tag != null && Int32.TryParse(x.Tag.ToString(), out selectedIndex) && selectedIndex == value);
				if (rbtn != null)
				{
					// Checking the button also runs OnRadioCheckedChanged, which raises
					// SelectedChanged.
					rbtn.Checked = true;
					selected = selectedIndex;
				}
			}
		}

		#endregion [Selected]

		#region [Override]

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);

			RadioButton radioButton = e.Control as RadioButton;
			// Only radio buttons added directly to this group are hooked; buttons inside nested
			// containers are not.
			if (radioButton != null)
				radioButton.CheckedChanged += OnRadioCheckedChanged;
		}

		#endregion [Override]

		#region [Methods]

		private void OnRadioCheckedChanged(object sender, EventArgs e)
		{
			RadioButton radio = (RadioButton)sender;
			int selectedIndex = 0;
			// The uncheck event from the previous button is skipped, so each switch raises
			// SelectedChanged once.
			if (radio.Checked && radio.Tag != null && Int32.TryParse(radio.Tag.ToString(), out selectedIndex))
			{
				selected = selectedIndex;
				this.SelectedChanged(this, new EventArgs());
			}
		}

		#endregion [Methods]
	}
}
