namespace Commons
{
    public struct NekoEvent
	{
        public readonly NekoEventType type;
        public readonly object args;
        public readonly object[] argsArray;

        public NekoEvent(NekoEventType type, object args = null)
        {
            this.type = type;
            this.args = args;
            this.argsArray = null;
        }

        public NekoEvent(NekoEventType type, params object[] argsArray)
        {
            this.type = type;
            this.args = null;
            this.argsArray = argsArray;
        }
    }
}
