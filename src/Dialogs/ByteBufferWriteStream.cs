/*
 * Lets Stream-based writers append to a DotNetty IByteBuffer. Write copies bytes at the buffer's
 * writer index and advances it, while Position and Seek move that index directly. Reading is not
 * supported.
 */
using System.IO;
using DotNetty.Buffers;

namespace Dialogs
{
  internal sealed class ByteBufferWriteStream : Stream
  {
    private readonly IByteBuffer buffer;

    public ByteBufferWriteStream(IByteBuffer buffer)
    {
      this.buffer = buffer;
    }

    public override bool CanRead
    {
      get
      {
        return false;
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
        return true;
      }
    }

    public override long Length
    {
      get
      {
        // Counts readable bytes, which include the bytes written through this stream.
        return this.buffer.ReadableBytes;
      }
    }

    public override long Position
    {
      get
      {
        // Maps straight to the buffer's writer index, where the next Write lands.
        return this.buffer.WriterIndex;
      }
      set
      {
        this.buffer.SetWriterIndex((int) value);
      }
    }

    public override int Read(byte[] destination, int offset, int count)
    {
      // Reads nothing and returns -1.
      return -1;
    }

    public override void Flush()
    {
    }

    public override long Seek(long offset, SeekOrigin origin)
    {
      // Begin sets an absolute writer index and Current moves it relative to the present one; the
      // offset argument is returned as given.
      if (origin == SeekOrigin.Begin)
        this.buffer.SetWriterIndex((int) offset);
      else if (origin == SeekOrigin.Current)
        this.buffer.SetWriterIndex((int) (this.buffer.WriterIndex + offset));
      else if (origin == SeekOrigin.End)
        this.buffer.SetWriterIndex((int) (this.buffer.ReadableBytes + offset));
      return offset;
    }

    public override void SetLength(long value)
    {
    }

    public override void Write(byte[] source, int offset, int count)
    {
      // Copies count bytes from source starting at offset to the writer index, which then moves
      // forward by count.
      this.buffer.WriteBytes(source, offset, count);
    }
  }
}
