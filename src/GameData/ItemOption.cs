/*
 * Describes one protobuf message named TItemOption, with an integer type, a float value and an
 * integer statID; TItem holds a list of these. protobuf-net maps the three properties by tags 1 to
 * 3 and keeps unknown fields in the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
	[Serializable]
	[ProtoContract(Name="TItemOption")]
	public class ItemOption : IExtensible
	{
		private int _type;
		private float _value;
		private int _statID;
		private IExtension _extensionObject;


		public ItemOption()
		{
		}

		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}

		/// <summary>
		/// FixedSize makes the float take a fixed four bytes on the wire rather than a varint. The
		/// tag and the format must stay as they are for already stored or sent data to read back
		/// correctly.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="value", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
		[DefaultValue(default(float))]
		public float value
		{
			get
			{
				return this._value;
			}
			set
			{
				this._value = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="statID", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int statID
		{
			get
			{
				return this._statID;
			}
			set
			{
				this._statID = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this._extensionObject, a);
		}
	}
}
