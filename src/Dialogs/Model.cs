using Localization;

namespace Dialogs
{
  internal static class Model
  {
    internal static class strings
    {
      /// <summary>
      /// Each get calls StringTable anew; nothing is cached here.
      /// </summary>
      public static string EventParamPlayerWorld { get { return StringTable.mzg(); } }

      public static string EventParamPlayerDelimiter { get { return StringTable.mzf(); } }
    }
  }
}
