/*
 * An IDisposable whose Dispose does nothing, so disposing it releases no resources.
 */
using System;

namespace Dialogs
{
  internal class NoopDisposable : IDisposable
  {
    public void Dispose()
    {
    }
  }
}
