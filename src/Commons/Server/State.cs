/*
 * Integer codes for states and commands, grouped into two constant classes.
 */
namespace Commons.Server
{
    public class State
    {
        public const int RUNNING  = 1;
        public const int JUMPING = 2;
    }

    public class Command
    {
        public const int JUMP = 1;
        public const int ATTACK = 2;
    }
}
