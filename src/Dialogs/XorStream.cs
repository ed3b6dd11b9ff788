/*
 * Wraps a stream and XORs every byte read or written with one key byte. Applying XOR twice with
 * the same key restores a byte, so the same key reverses the transform: with key 15, 65 becomes 78
 * and 78 becomes 65. Seeking, length and flushing pass straight to the inner stream.
 */
using System.IO;

namespace Dialogs
{
  internal sealed class XorStream : Stream
  {
    private Stream inner;
    private byte key;

    public XorStream(Stream inner, byte key)
    {
      this.inner = inner;
      this.key = key;
    }

    public override bool CanRead
    {
      get
      {
        return this.inner.CanRead;
      }
    }

    public override bool CanSeek
    {
      get
      {
        return this.inner.CanSeek;
      }
    }

    public override bool CanWrite
    {
      get
      {
        return this.inner.CanWrite;
      }
    }

    public override long Length
    {
      get
      {
        return this.inner.Length;
      }
    }

    public override long Position
    {
      get
      {
        return this.inner.Position;
      }
      set
      {
        this.inner.Position = value;
      }
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
      int read = this.inner.Read(buffer, offset, count);
      // Only the bytes actually read are transformed.
      for (int i = 0; i < read; i++)
        buffer[offset + i] = (byte) (buffer[offset + i] ^ this.key);
      return read;
    }

    public override void Flush()
    {
      this.inner.Flush();
    }

    public override long Seek(long offset, SeekOrigin origin)
    {
      return this.inner.Seek(offset, origin);
    }

    public override void SetLength(long value)
    {
      this.inner.SetLength(value);
    }

    public override void Write(byte[] buffer, int offset, int count)
    {
      // Transforms a copy so the caller's buffer is left unchanged.
      byte[] data = new byte[count];
      for (int i = 0; i < count; i++)
        data[i] = (byte) (buffer[offset + i] ^ this.key);
      this.inner.Write(data, 0, count);
    }
  }
}
