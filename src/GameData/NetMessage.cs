/*
 * Pairs a ulong id, a Packet.PacketType and a protobuf-net IExtensible message body in readonly
 * fields set once by the constructor.
 */
using ProtoBuf;

namespace GameData
{
    public class NetMessage
    {
        public readonly ulong id;
        public readonly Packet.PacketType type;
        public readonly IExtensible extensible;

        public NetMessage(ulong id, Packet.PacketType type, IExtensible extensible)
        {
            this.id = id;
            this.type = type;
            this.extensible = extensible;
        }
    }
}
