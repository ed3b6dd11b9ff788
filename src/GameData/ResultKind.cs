/*
 * Result codes: 0 none, 1 success, 2 failure.
 */
namespace GameData
{
    public class ResultKind
    {
        public const int ResultNone = 0;

        public const int ResultSuccess = 1;

        public const int ResultFailure = 2;
    }
}
