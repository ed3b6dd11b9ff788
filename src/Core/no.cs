/*
 * Encodes Packet objects for the outgoing pipeline by protobuf-serializing them through a
 * key-parameterised stream wrapper into a heap buffer from the channel's allocator. The static
 * Write step is shared with nm, so both encoders produce the same byte layout for a given key.
 */
using System;
using System.Collections.Generic;
using DotNetty.Buffers;
using DotNetty.Codecs;
using DotNetty.Transport.Channels;
using GameData;
using Localization;
using log4net;

namespace Core
{
    public class no : MessageToMessageEncoder<Packet>
    {
        private static readonly ILog log = LogManager.GetLogger(StringTable.GetString34(), System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private readonly byte cryptoKey;

        public no(byte key)
        {
            this.cryptoKey = key;
        }

        protected override void Encode(IChannelHandlerContext context, Packet message, List<object> output)
        {
            try
            {
                output.Add(Write(context, message, cryptoKey));
            }
            catch (Exception e)
            {
                log.Warn(StringTable.GetString110(), e);
            }
        }

        internal static IByteBuffer Write(IChannelHandlerContext context, Packet packet, byte key)
        {
            IByteBuffer buffer = context.Allocator.HeapBuffer();
            // The serializer writes into the keyed wrapper, which writes into the buffer stream;
            // both streams are disposed before the buffer is returned, and the buffer itself
            // passes to the caller.
            using (var stream = new Dialogs.ByteBufferWriteStream(buffer))
            using (var cipher = new Dialogs.XorStream(stream, key))
            {
                ProtoBuf.Serializer.Serialize(cipher, packet);
            }
            return buffer;
        }
    }
}
