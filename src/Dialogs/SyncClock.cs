/*
 * Gives a UTC time that advances with a Stopwatch from one system-clock reading, so later system
 * clock changes do not affect it until ResetClock takes a new reading.
 */
using System;
using System.Diagnostics;

namespace Dialogs
{
  public class SyncClock
  {
    private static readonly Stopwatch timer = new Stopwatch();
    private static DateTime time;

    static SyncClock()
    {
      SyncClock.ResetClock();
    }

    public static void ResetClock()
    {
      SyncClock.time = DateTime.UtcNow;
      SyncClock.timer.Restart();
    }

    public static DateTime UtcNow
    {
      get
      {
        return SyncClock.time.Add(SyncClock.timer.Elapsed);
      }
    }
  }
}
