/*
 * Pipeline encoder that turns a NetMessage into a byte buffer. It copies the id and type into a
 * new Packet, attaches the message's extensible payload as a protobuf extension field numbered by
 * the message type, and passes the packet to no.Write with this encoder's key.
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
    public class nm : MessageToMessageEncoder<NetMessage>
    {
        private static readonly ILog log = LogManager.GetLogger(StringTable.GetString34(), System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private readonly byte cryptoKey;

        public nm(byte key)
        {
            this.cryptoKey = key;
        }

        protected override void Encode(IChannelHandlerContext context, NetMessage message, List<object> output)
        {
            try
            {
                Packet packet = new Packet();
                packet.id = message.id;
                packet.type = message.type;
                // The message type doubles as the extension field number, so each type's payload
                // lands in its own field.
                ProtoBuf.Extensible.AppendValue(packet, (int)message.type, message.extensible);
                output.Add(no.Write(context, packet, cryptoKey));
            }
            catch (Exception e)
            {
                log.Warn(StringTable.GetString106(), e);
            }
        }
    }
}
