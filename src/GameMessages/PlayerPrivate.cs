/*
 * Holds three int counters, gameMoney, cashMoney and exp, as the TPlayerPrivate message. Each is
 * an optional varint that is omitted when zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace GameMessages
{
	[Serializable]
	[ProtoContract(Name="TPlayerPrivate")]
	public class PlayerPrivate : IExtensible
	{
		/// <summary>
		/// These fields are int, while PlayerGame keeps gameMoney and exp as long. A long above
		/// int.MaxValue (2,147,483,647) can't be stored here without a cast that changes its value.
		/// </summary>
		private int _gameMoney;
		private int _cashMoney;
		private int _exp;
		private IExtension _extensionObject;


		public PlayerPrivate()
		{
		}

		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="gameMoney", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int gameMoney
		{
			get
			{
				return this._gameMoney;
			}
			set
			{
				this._gameMoney = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="cashMoney", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int cashMoney
		{
			get
			{
				return this._cashMoney;
			}
			set
			{
				this._cashMoney = value;
			}
		}

		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="exp", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int exp
		{
			get
			{
				return this._exp;
			}
			set
			{
				this._exp = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this._extensionObject, a);
		}
	}
}
