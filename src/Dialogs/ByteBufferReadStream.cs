/*
 * Exposes the readable part of a DotNetty IByteBuffer as a read-only Stream. Reads advance the
 * buffer's reader index, and write and length-changing calls do nothing.
 */
using System.IO;
using DotNetty.Buffers;

namespace Dialogs
{
  internal sealed class ByteBufferReadStream : Stream
  {
    private readonly IByteBuffer buffer;

    public ByteBufferReadStream(IByteBuffer buffer)
    {
      this.buffer = buffer;
    }

    public override bool CanRead
    {
      get
      {
        return true;
      }
    }

    public override bool CanSeek
    {
      get
      {
        return false;
      }
    }

    public override bool CanWrite
    {
      get
      {
        return false;
      }
    }

    public override long Length
    {
      get
      {
        // Counts the remaining unread bytes, so Length shrinks as data is read.
        return this.buffer.ReadableBytes;
      }
    }

    public override long Position
    {
      get
      {
        // Maps straight to the buffer's reader index; setting it moves where the next Read starts.
        return this.buffer.ReaderIndex;
      }
      set
      {
        this.buffer.SetReaderIndex((int) value);
      }
    }

    public override int Read(byte[] destination, int offset, int count)
    {
      int available = this.buffer.ReadableBytes;
      // Clamps the request: with 10 readable bytes and a count of 16, 10 bytes are copied and 10
      // is returned; at the end 0 is returned.
      if (count >= available)
        count = available;
      this.buffer.ReadBytes(destination, offset, count);
      return count;
    }

    public override void Flush()
    {
    }

    public override long Seek(long offset, SeekOrigin origin)
    {
      // Begin sets an absolute reader index and Current moves it relative to the present one; the
      // returned value is the offset argument as given.
      if (origin == SeekOrigin.Begin)
        this.buffer.SetReaderIndex((int) offset);
      else if (origin == SeekOrigin.Current)
        this.buffer.SetReaderIndex((int) (this.buffer.ReaderIndex + offset));
      else if (origin == SeekOrigin.End)
        this.buffer.SetReaderIndex((int) (this.buffer.ReadableBytes + offset));
      return offset;
    }

    public override void SetLength(long value)
    {
    }

    public override void Write(byte[] source, int offset, int count)
    {
    }
  }
}
