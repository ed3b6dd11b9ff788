/*
 * Pairs an int dataID with an unsigned untilAt as the protobuf contract TPlayerCoolTime. Both are
 * written as varints under member numbers 1 and 2, and each is skipped when it is zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace GameMessages
{
	[Serializable]
	[ProtoContract(Name="TPlayerCoolTime")]
	public class PlayerCoolTime : IExtensible
	{
		private int _dataID;
		private uint _untilAt;
		private IExtension _extensionObject;

		public PlayerCoolTime()
		{
		}

		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="dataID", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int dataID
		{
			get
			{
				return this._dataID;
			}
			set
			{
				this._dataID = value;
			}
		}

		/// <summary>
		/// untilAt is a uint, so it can't hold negatives. A value of 300 encodes as the two-byte
		/// varint 0xAC 0x02.
		/// </summary>
		[DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="untilAt", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public uint untilAt
		{
			get
			{
				return this._untilAt;
			}
			set
			{
				this._untilAt = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this._extensionObject, a);
		}
	}
}
