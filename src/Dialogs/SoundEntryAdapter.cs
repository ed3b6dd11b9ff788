/*
 * Exposes a SpriteAction's name, delay and loop fields as properties; each getter reads and each
 * setter writes the held action directly.
 */
using GameData;

namespace Dialogs
{
	public class SoundEntryAdapter
	{
		/// <summary>
		/// The only state; every property goes through it.
		/// </summary>
		private GameData.SpriteAction action;

		public SoundEntryAdapter(SpriteAction action)
		{
			this.action = action;
		}

		public string Name
		{
			get { return this.action.name; }
			set { this.action.name = value; }
		}

		public int Delay
		{
			get { return this.action.delay; }
			set { this.action.delay = value; }
		}

		public bool Loop
		{
			get { return this.action.loop; }
			set { this.action.loop = value; }
		}
	}
}
