/*
 * Exposes a sprite action's name, delay and loop flag as properties that read and write the
 * wrapped object directly, so edits change the original.
 */
using System.Xml.Serialization;
using network;

namespace Creator
{
	public class TGameSpriteActionWrapper
	{
		TGameSpriteAction _data;
		public TGameSpriteActionWrapper(TGameSpriteAction data)
		{
			_data = data;
		}
		public string Name
		{
			get
			{
				return _data.name;
			}
			set
			{
				_data.name = value;
			}
		}
		public int Delay
		{
			get
			{
				return _data.delay;
			}
			set
			{
				_data.delay = value;
			}
		}
		public bool Loop
		{
			get
			{
				return _data.loop;
			}
			set
			{
				_data.loop = value;
			}
		}
	}
}
