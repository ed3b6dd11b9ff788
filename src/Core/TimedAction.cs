/*
 * Pairs a callback with a float interval; it holds data and runs nothing itself.
 */
using System;

namespace Core
{
	public class TimedAction
	{
		public TimedAction(Action callback, float interval)
		{
			Callback = callback;
			Interval = interval;
		}

		public Action Callback;

		public float Interval;
	}
}
