/*
 * Step constants 1 to 3; there is no zero step.
 */
namespace GameData
{
    public class StepKind
    {
        public const int StepOne = 1;

        public const int StepTwo = 2;

        public const int StepThree = 3;
    }
}
