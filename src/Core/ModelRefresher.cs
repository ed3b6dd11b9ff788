/*
 * Singleton that keeps CurrentModel loaded from CommonModel.Get(). It loads once when StartRefresh
 * is first called, and again every 10 seconds on a timer thread; later StartRefresh calls do
 * nothing.
 */
using System.Timers;
using Commons.Server.Models;

namespace Core
{
	public class ModelRefresher
	{
		public static ModelRefresher GetInstance()
		{
			return instance;
		}

		private ModelRefresher()
		{
		}

		public void StartRefresh()
		{
			if (timer != null)
			{
				return;
			}
			timer = new System.Timers.Timer(10000.0);
			timer.Elapsed += OnTimerElapsed;
			timer.AutoReset = true;
			timer.Start();
			LoadModel();
		}

		private void LoadModel()
		{
			CurrentModel = CommonModel.Get();
		}

		public float GetSpeedMultiplier()
		{
			// Always 1, whatever model is loaded.
			return 1f;
		}

		private void OnTimerElapsed(object sender, ElapsedEventArgs e)
		{
			LoadModel();
		}

		private static readonly ModelRefresher instance = new ModelRefresher();

		private System.Timers.Timer timer;

		public CommonModel CurrentModel;
	}
}
