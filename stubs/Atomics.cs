// Stand-in for the System.Threading.Atomics package, which NuGet does not serve here: only the members Creator calls, built on Interlocked.
namespace System.Threading.Atomics
{
    public enum MemoryOrder { SeqCst }

    public class AtomicInteger
    {
        private int value;

        public AtomicInteger(MemoryOrder order = MemoryOrder.SeqCst, bool align = false) { }

        public int Value => Volatile.Read(ref value);

        public void Store(int newValue, MemoryOrder order = MemoryOrder.SeqCst) => Interlocked.Exchange(ref value, newValue);
    }

    public class AtomicLong
    {
        private long value;

        public AtomicLong(MemoryOrder order = MemoryOrder.SeqCst, bool align = false) { }

        public long Value => Interlocked.Read(ref value);

        public void Store(long newValue, MemoryOrder order = MemoryOrder.SeqCst) => Interlocked.Exchange(ref value, newValue);
    }
}
