/*
 * A protobuf-net message with no fields of its own; unknown fields read from the wire are held in
 * its extension object.
 */
using System;
using ProtoBuf;

namespace GameMessages
{
	[Serializable]
	[ProtoContract(Name="Disconnected")]
	public class Disconnected : IExtensible
	{
		private IExtension _extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this._extensionObject, createIfMissing);
		}
	}
}
