/*
 * Declares a one-field protobuf-net message carrying a float timer on tag 1, written as a fixed
 * four-byte value and skipped when it equals 0.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace GameMessages
{
	[ProtoContract(Name = "TimerUpdated")]
	[Serializable]
	public class TimerUpdated : IExtensible
	{
		private float _timer;
		private IExtension _extensionObject;
		[ProtoMember(1, IsRequired = false, Name = "timer", DataFormat = DataFormat.FixedSize), DefaultValue(0f)]
		public float timer
		{
			get
			{
				return this._timer;
			}
			set
			{
				this._timer = value;
			}
		}
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this._extensionObject, createIfMissing);
		}
	}
}
