/*
 * Turns a PacketExtensible into a plain Packet and encodes it the same way as MyProtobufEncoder:
 * protobuf into a heap buffer through a ByteBufWriteStream and a keyed XorStream. On failure the
 * exception is logged and nothing is added to output.
 */
using System;
using System.Collections.Generic;
using DotNetty.Buffers;
using DotNetty.Codecs;
using DotNetty.Transport.Channels;
using log4net;
using network;

namespace Commons
{
    public class MyProtobufExtensionEncoder : MessageToMessageEncoder<PacketExtensible>
    {
        private static readonly ILog logger = LogManager.GetLogger("", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private byte _key;
        public MyProtobufExtensionEncoder(byte key)
        {
            _key = key;
        }

        protected override void Encode(IChannelHandlerContext context, PacketExtensible message, List<object> output)
        {
            IByteBuffer msg = null;
            try
            {
                var p = new Packet();
                p.id = message.id;
                p.type = message.type;
                // The payload is stored as a protobuf extension field whose field number is the
                // packet type. For example, a message of type 7 carries its extensible payload in
                // field 7 of the Packet.
                ProtoBuf.Extensible.AppendValue(p, (int)message.type, message.extensible);
                msg = context.Allocator.HeapBuffer();
                using (var stream = new Commons.Components.ByteBufWriteStream(msg))
                using (var stream2 = new Commons.Components.XorStream(stream, _key))
                {
                    ProtoBuf.Serializer.Serialize(stream2, p);
                }
                output.Add(msg);
            }
            catch (Exception e)
            {
                string methodName = "ProtobufExtensionEncoder";
                logger.Warn(methodName, e);
            }
            finally
            {
                msg = null;
            }
        }
    }
}
