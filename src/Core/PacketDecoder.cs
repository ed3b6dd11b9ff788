/*
 * Turns each inbound DotNetty buffer into one GameData.Packet by reading its bytes through
 * Dialogs.XorStream with a one-byte key and deserializing the result as protobuf. The pipeline
 * calls Decode once per message. A packet that parses is added to the output list; any exception
 * is logged as a warning and swallowed, so that message yields no output.
 */
using System;
using System.IO;
using System.Net.Sockets;

namespace Core {
    public class PacketDecoder : DotNetty.Codecs.MessageToMessageDecoder<DotNetty.Buffers.IByteBuffer> {
        private static readonly log4net.ILog log;

        /// <summary>
        /// The single key byte is fixed at construction and is used by every XorStream this decoder
        /// opens.
        /// </summary>
        private readonly byte cryptoKey;

        static PacketDecoder() {
            log = log4net.LogManager.GetLogger(Localization.StringTable.GetString34(), System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        }

        public PacketDecoder(byte key) {
            this.cryptoKey = key;
        }

        protected override void Decode(DotNetty.Transport.Channels.IChannelHandlerContext ctx, DotNetty.Buffers.IByteBuffer message, System.Collections.Generic.List<object> output) {
            int length = message.ReadableBytes;
            // An empty buffer adds nothing to the output.
            if (length <= 0) {
                message = null;
                return;
            }

            GameData.Packet content = null;
            try {
                // When the readable bytes lie in one contiguous segment, a MemoryStream reads that
                // array directly. Otherwise ByteBufferReadStream reads across the buffer's parts.
                if (message.IoBufferCount == 1) {
                    ArraySegment<byte> byteBuffer = message.GetIoBuffer(message.ReaderIndex, length);
                    // The segment's offset and the readable length bound the stream to this
                    // message's bytes within the shared array.
                    using (Stream stream = new MemoryStream(byteBuffer.Array, byteBuffer.Offset, length)) {
                        using (Stream decipher = new Dialogs.XorStream(stream, cryptoKey)) {
                            content = ProtoBuf.Serializer.Deserialize<GameData.Packet>(decipher);
                        }
                    }
                } else {
                    using (Stream stream = new Dialogs.ByteBufferReadStream(message)) {
                        using (Stream decipher = new Dialogs.XorStream(stream, cryptoKey)) {
                            content = ProtoBuf.Serializer.Deserialize<GameData.Packet>(decipher);
                        }
                    }
                }

                if (content != null) {
                    output.Add(content);
                }
            } catch (Exception exception) {
                string error = Localization.StringTable.GetString107();
                // Content is set only after Deserialize returns, so packet details are appended
                // only when parsing succeeded and a later step threw.
                if (content != null) {
                    error += Localization.StringTable.GetString108() + content.id + Localization.StringTable.GetString109() +
                        content.type + Localization.StringTable.GetString109() + content.extType + Localization.StringTable.GetString109() +
                        System.Type.GetType(content.extType) + Localization.StringTable.GetString109() + content.playerID;
                }
                log.Warn(error, exception);
            } finally {
                message = null;
            }
        }
    }
}
