/*
 * Seven int phase codes, from PhaseIdle at 0 to PhaseClosed at 6.
 */
namespace GameData
{
    public class PhaseKind
    {
        public const int PhaseIdle = 0;

        public const int PhaseReady = 1;

        public const int PhaseActive = 2;

        public const int PhasePaused = 3;

        public const int PhaseResumed = 4;

        public const int PhaseFinished = 5;

        public const int PhaseClosed = 6;
    }
}
