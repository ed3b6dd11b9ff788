/*
 * Holds one skill entry as the protobuf message TSkill, with a data id, a current level and an
 * initial level, written as varints under tags 1 to 3.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
	[Serializable]
	[ProtoContract(Name="TSkill")]
	public class SkillData : IExtensible
	{
		private int _dataID;
		private int _level;
		/// <summary>
		/// _initLevel starts at 1 to match DefaultValue(1). An initLevel of 1 is not written, and a
		/// reader missing tag 3 gets 1 from this initializer, so the two values must change
		/// together.
		/// </summary>
		private int _initLevel = 1;
		private IExtension _extensionObject;


		public SkillData()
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

		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="level", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="initLevel", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(1)]
		public int initLevel
		{
			get
			{
				return this._initLevel;
			}
			set
			{
				this._initLevel = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this._extensionObject, a);
		}
	}
}
