/*
 * Adapts DotNetty IByteBuffer objects to System.IO.Stream for reading and writing, and adds small
 * process-wide helpers: a high-resolution UTC clock, a lock-guarded shared random generator and a
 * disposable whose Dispose does nothing. The two stream adapters keep no position of their own.
 * Position, Seek, Read and Write move the buffer's reader or writer index directly, so the stream
 * and the buffer always agree on where the next byte is. PreciseDatetime and StaticRandom are
 * static, so every thread in the process shares them.
 */
using DotNetty.Buffers;

using System;
using System.IO;

namespace Commons.Components
{
    internal sealed partial class ByteBufReadStream : Stream
    {
        public ByteBufReadStream(IByteBuffer src)
        {
            _src = src;
        }

        public override bool CanRead { get { return true; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return false; } }

        public override long Length { get { return _src.ReadableBytes; } }
        public override long Position
        {
            get { return _src.ReaderIndex; }
            set { _src.SetReaderIndex((int)value); }
        }

        /// <summary>
        /// Clamps the request to the readable bytes left, so reading past the end returns fewer
        /// bytes instead of throwing. For example, with 10 readable bytes and count 16 it reads and
        /// returns 10, and an exhausted buffer returns 0, which Stream callers treat as end of
        /// data.
        /// </summary>
        public override int Read(byte[] output, int offset, int count)
        {
            int remains = Math.Max(0, _src.ReadableBytes);
            if (count >= remains)
                count = remains;

            _src.ReadBytes(output, offset, count);
            return count;
        }

        public override void Flush()
        {

        }

        /// <summary>
        /// Moves the buffer's reader index, with Current measured from the present reader index.
        /// Offsets are cast to int because the buffer's indexes are int.
        /// </summary>
        public override long Seek(long offset, SeekOrigin origin)
        {
            if (origin == SeekOrigin.Begin) _src.SetReaderIndex((int)offset);
            else if (origin == SeekOrigin.Current) _src.SetReaderIndex((int)(_src.ReaderIndex + offset));
            else if (origin == SeekOrigin.End) _src.SetReaderIndex((int)(_src.ReadableBytes + offset));

            return offset;
        }

        public override void SetLength(long value)
        {

        }

        public override void Write(byte[] input, int offset, int count)
        {

        }
    }

    public class PreciseDatetime
    {
        static readonly System.Diagnostics.Stopwatch myStopwatch;
        static System.DateTime myStopwatchStartTime;

        static PreciseDatetime()
        {
            myStopwatch = new System.Diagnostics.Stopwatch();
            Reset();
        }

        /// <summary>
        /// Takes a fresh wall-clock reading and restarts the stopwatch together, so later UtcNow
        /// readings are anchored to the system time at this call.
        /// </summary>
        public static void Reset()
        {
            myStopwatchStartTime = System.DateTime.UtcNow;
            myStopwatch.Restart();
        }

        public static System.DateTime UtcNow
        {
            get
            {
                // Wall time is read only at Reset, and each reading adds the stopwatch's elapsed
                // time to it. Readings therefore advance at stopwatch resolution and don't follow
                // later system clock changes; for example, start time T plus 1.2345 s elapsed
                // gives T + 1.2345 s.
                return myStopwatchStartTime.Add(myStopwatch.Elapsed);
            }
        }
    }

    public static class StaticRandom
    {
        /// <summary>
        /// System.Random is not safe for concurrent use, so every member locks on this single
        /// instance before calling it.
        /// </summary>
        static readonly Random _random = new Random();

        public static int Next()
        {
            lock (_random)
            {
                return _random.Next();
            }
        }

        /// <summary>
        /// maxValue is exclusive, so Next(6) yields 0 to 5.
        /// </summary>
        public static int Next(int maxValue)
        {
            lock (_random)
            {
                return _random.Next(maxValue);
            }
        }

        public static int Next(int minValue, int maxValue)
        {
            lock (_random)
            {
                return _random.Next(minValue, maxValue);
            }
        }

        public static double NextDouble()
        {
            lock (_random)
            {
                return _random.NextDouble();
            }
        }
    }

    internal class EmptyDisposable : IDisposable
    {
        public void Dispose()
        {
        }
    }

    internal sealed partial class ByteBufWriteStream : Stream
    {
        public ByteBufWriteStream(IByteBuffer dest)
        {
            _dest = dest;
        }

        public override bool CanRead { get { return false; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return true; } }

        /// <summary>
        /// Length reports the buffer's readable byte count, not its writer index.
        /// </summary>
        public override long Length { get { return _dest.ReadableBytes; } }
        public override long Position
        {
            get { return _dest.WriterIndex; }
            set { _dest.SetWriterIndex((int)value); }
        }

        public override int Read(byte[] output, int offset, int count)
        {
            return -1;
        }

        public override void Flush()
        {

        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            if (origin == SeekOrigin.Begin) _dest.SetWriterIndex((int)offset);
            else if (origin == SeekOrigin.Current) _dest.SetWriterIndex((int)(_dest.WriterIndex + offset));
            else if (origin == SeekOrigin.End) _dest.SetWriterIndex((int)(_dest.ReadableBytes + offset));

            return offset;
        }

        public override void SetLength(long value)
        {

        }

        /// <summary>
        /// Appends at the buffer's writer index and advances it by count.
        /// </summary>
        public override void Write(byte[] input, int offset, int count)
        {
            _dest.WriteBytes(input, offset, count);
        }
    }
}
