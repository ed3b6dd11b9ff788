/*
 * Serializes each outgoing Packet with protobuf into a new heap buffer from the channel allocator,
 * writing through a ByteBufWriteStream wrapped by an XorStream keyed with the byte given to the
 * constructor, then passes the buffer down the pipeline.
 */
using System;
using System.Collections.Generic;
using DotNetty.Buffers;
using DotNetty.Codecs;
using DotNetty.Transport.Channels;
using log4net;
using ProtoBuf;
using network;

namespace Commons
{
    public class MyProtobufEncoder : MessageToMessageEncoder<Packet>
    {
        private static readonly ILog logger = LogManager.GetLogger("", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private byte _key;
        public MyProtobufEncoder(byte key)
        {
            _key = key;
        }
        protected override void Encode(IChannelHandlerContext context, Packet p, List<object> output)
        {
            IByteBuffer msg = null;
            try
            {
                msg = context.Allocator.HeapBuffer();
                // Both streams are disposed before the buffer is added to output.
                using (var stream = new Commons.Components.ByteBufWriteStream(msg))
                using (var stream2 = new Commons.Components.XorStream(stream, _key))
                {
                    ProtoBuf.Serializer.Serialize(stream2, p);
                }

                output.Add(msg);
            }
            catch (Exception e)
            {
                // On any failure the exception is logged as a warning and nothing is added to
                // output, so the packet is dropped instead of the exception being rethrown.
                string methodName = "ProtobufEncoder";
                logger.Warn(methodName, e);
            }
            finally
            {
                msg = null;
            }            
        }
    }
}
