/*
 * Named integer type codes for event commands of several kinds; the values are fixed and not
 * contiguous, so they cannot be treated as a range.
 */
namespace AutoSave
{
    public static class GameConstants
    {
        public const int TGameMapEventCommand_Type_Select = 1;
        public const int TGameMapEventCommand_Type_If = 7;
        public const int TGameMapEventCommand_Type_RepeatBlock = 8;
        public const int TGameMapEventCommand_Type_BlockCondition = 64;
        public const int TGameMapEventCommand_Type_SimpleBranch = 68;
        public const int TGameMapEventCommand_Type_AttemptAction = 93;
        public const int TGameMapEventCommand_Type_WaitSpecial = 99;
        public const int TGameMapEventCommand_Type_BranchIfObject = 100;
    }
}
