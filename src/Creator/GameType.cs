/*
 * Names the game type code 1, which the timer dialog compares against as a literal.
 */
namespace Creator
{
  public static class GameType
  {
    public const int BATTLE = 1;
  }
}
