/*
 * An immutable event value that carries a PacketId plus either one args object or an args array.
 * Whichever constructor is used leaves the other field null, and Data exposes only args.
 */
namespace Core
{
    public struct GameEvent
	{
        public readonly PacketId type;
        public readonly object args;
        public readonly object[] argsArray;

        public PacketId Type => type;
        public object Data => args;

        public GameEvent(PacketId type, object args = null)
        {
            this.type = type;
            this.args = args;
            this.argsArray = null;
        }

        public GameEvent(PacketId type, params object[] argsArray)
        {
            this.type = type;
            this.args = null;
            this.argsArray = argsArray;
        }
    }
}
