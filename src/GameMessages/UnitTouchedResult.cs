/*
 * Declares a standalone protobuf-net message with only an int status on tag 1; a status of 0
 * equals the default and is not written, so such a message encodes to zero bytes unless unknown
 * tags were kept.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace GameMessages
{
	[ProtoContract(Name = "UnitTouchedResult")]
	[Serializable]
	public class UnitTouchedResult : IExtensible
	{
		private int _status;
		private IExtension _extensionObject;
		[ProtoMember(1, IsRequired = false, Name = "status", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int status
		{
			get
			{
				return this._status;
			}
			set
			{
				this._status = value;
			}
		}
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this._extensionObject, createIfMissing);
		}
	}
}
