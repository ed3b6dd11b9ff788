/*
 * Drives a set of map instances from one background thread. Each pass measures the seconds since
 * the previous pass from DateTime.Now and calls Update on a snapshot of the fields; any field that
 * throws is logged and skipped. The thread then sleeps for whatever remains of a 20 ms frame. Add
 * and Remove change the set between passes, and Stop clears the thread field so the loop ends
 * after its current pass.
 */
using System;
using System.Reflection;
using System.Threading;
using Game;
using Localization;
using log4net;

namespace Core
{
	public class UpdateLoop
	{
		public void Start()
		{
			if (thread != null)
			{
				return;
			}
			this.thread = new Thread(new ThreadStart(this.Run));
			this.thread.Start();
		}

		public void Stop()
		{
			this.thread = null;
		}

		public int latency
		{
			get
			{
				return latencyValue;
			}
			private set
			{
				latencyValue = value;
			}
		}

		public int fieldCount
		{
			get
			{
				return fields.Count;
			}
		}

		public void Add(MapInstance field)
		{
			this.fields.Add(field);
		}

		public void Remove(MapInstance field)
		{
			this.fields.Remove(field);
		}

		private void Run()
		{
			long lastTime = DateTime.Now.Ticks / 10000L;
			while (this.thread != null)
			{
				long now = DateTime.Now.Ticks / 10000L;
				// Milliseconds are converted to seconds. Example: passes 35 ms apart give a
				// deltaTime of 0.035.
				float deltaTime = (float)(now - lastTime) / 1000f;
				lastTime = now;
				foreach (MapInstance field in this.fields.Snapshot())
				{
					try
					{
						field.Update(deltaTime);
					}
					catch (Exception e)
					{
						log.Warn(StringTable.muz(), e);
					}
				}
				try
				{
					int elapsed = (int)(DateTime.Now.Ticks / 10000L - now);
					// If the updates took 20 ms or more, the sleep is 0 and the next pass starts
					// at once.
					Thread.Sleep(Math.Max(0, 20 - elapsed));
				}
				catch (ThreadInterruptedException)
				{
					return;
				}
			}
		}

		private readonly BuffCollection<MapInstance> fields = new BuffCollection<MapInstance>();

		private Thread thread;

		private int latencyValue;

		private static readonly ILog log = LogManager.GetLogger(StringTable.GetString34(), MethodInfo.GetCurrentMethod().DeclaringType);
	}
}
