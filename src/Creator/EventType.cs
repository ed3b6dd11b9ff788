/*
 * Names three event type codes; const values are compiled into every caller.
 */
namespace Creator
{
  public static class EventType
  {
    public const int ADD_DAMAGE = 49;
    public const int ADD_EXP = 79;
    public const int REMOVE_EXP = 85;
  }
}
