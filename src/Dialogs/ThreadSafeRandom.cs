/*
 * Shares one System.Random across threads and locks around each call because Random itself is not
 * thread-safe. The bounds follow Random: NextInt(max) gives 0 to max-1, and NextInt(min, max)
 * gives min to max-1.
 */
using System;

namespace Dialogs
{
  public static class ThreadSafeRandom
  {
    private static readonly Random random = new Random();

    public static int NextInt()
    {
      lock (ThreadSafeRandom.random)
        return ThreadSafeRandom.random.Next();
    }

    public static int NextInt(int maxValue)
    {
      lock (ThreadSafeRandom.random)
        return ThreadSafeRandom.random.Next(maxValue);
    }

    public static int NextInt(int minValue, int maxValue)
    {
      lock (ThreadSafeRandom.random)
        return ThreadSafeRandom.random.Next(minValue, maxValue);
    }

    public static double NextDouble()
    {
      lock (ThreadSafeRandom.random)
        return ThreadSafeRandom.random.NextDouble();
    }
  }
}
