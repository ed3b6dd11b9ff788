using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace App.Sheets.Translation
{
    /// <summary>
    /// Copies a stream into the request and reports the percent sent after each chunk.
    /// </summary>
    class ProgressStreamContent : HttpContent
    {
        /// <summary>
        /// Default size of the buffer used when copying bytes.
        /// </summary>
        private const int DefaultBufferSize = 4096;

        /// <summary>
        /// Stream we're wrapping.
        /// </summary>
        private Stream content;

        /// <summary>
        /// Buffer size used when copying bytes.
        /// </summary>
        private int bufferSize;
        /// <summary>
        /// Whether the stream has already been read.
        /// </summary>
        private bool contentConsumed;

        /// <summary>
        /// The action to run when progress is made.
        /// </summary>
        private Action<int> progress;

        /// <summary>
        /// Creates a new instance that encapsulates the given <see cref="Stream"/> 
        /// using the default buffer size of 4K.
        /// </summary>
        /// <param name="proxiedStream">Stream to proxy.</param>
        /// <param name="onProgress">Callback receiving the progress in percent.</param>
        public ProgressStreamContent(Stream proxiedStream, Action<int> onProgress) : this(proxiedStream, DefaultBufferSize, onProgress)
        {
        }

        /// <summary>
        /// Creates a new instance that encapsulates the given <see cref="Stream"/> 
        /// using the specified buffer size.
        /// </summary>
        /// <param name="proxiedStream">Stream to proxy.</param>
        /// <param name="bufferSize">Buffer size used when copying bytes.</param>
        /// <param name="onProgress">Callback receiving the progress in percent.</param>
        public ProgressStreamContent(Stream proxiedStream, int bufferSize, Action<int> onProgress)
        {
            if (proxiedStream == null)
            {
                throw new ArgumentNullException("proxiedStream");
            }

            if (bufferSize <= 0)
            {
                throw new ArgumentOutOfRangeException("bufferSize");
            }
            this.content = proxiedStream;
            this.bufferSize = bufferSize;
            this.progress = onProgress;
        }

        protected override Task SerializeToStreamAsync(Stream stream, TransportContext context)
        {
            // Runs before the task starts, so a rewind or an exception happens on the caller's
            // thread.
            PrepareContent();

			return Task.Run(() =>
			{
				byte[] buffer = new byte[this.bufferSize];
                // Length is read once up front. Percent is bytes written over Length times 100:
                // 1024 of 4096 bytes gives 25.
                long limit = this.content.Length;
                int percent = 0;
				using (this.content)
				{
					while (true)
					{
                        int read = this.content.Read(buffer, 0, buffer.Length);
						if (read <= 0)
						{
							return;
						}
						
						stream.Write(buffer, 0, read);

                        // Holds the running byte count, not a percentage.
                        percent += read;
                        this.progress((int)(((float)percent / limit) * 100));
                    }
				}
			});
        }

        protected override bool TryComputeLength(out long result)
        {
            // Always reports a length, so the wrapped stream must support Length.
            result = this.content.Length;
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.content.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A second serialization rewinds a seekable stream. A non-seekable stream throws, because
        /// its bytes were already read.
        /// </summary>
        private void PrepareContent()
        {
            if (this.contentConsumed)
            {
                if (this.content.CanSeek)
                {
                    this.content.Position = 0;
                }
                else
                {
                    throw new InvalidOperationException("cannot download content multiple times because the underlying stream is not seekable");
                }
            }
            this.contentConsumed = true;
        }
    }
}
