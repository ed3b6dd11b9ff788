/*
 * Declares two protobuf-net message classes: a pair of language and text strings, and a drop entry
 * holding an item ID, an item level, a float percent and a min/max count. Neither class has logic;
 * the ProtoMember tags and DataFormat hints alone decide the wire layout.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
	/// <summary>
	/// The contract Name only shows up in generated schema text; on the wire fields are identified
	/// by tag number alone, so renaming a class or property keeps old data readable, while changing
	/// a tag number does not.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name="LString")]
	public class LocalizedString : IExtensible
	{
		private IExtension _extension;
		
		private string _language;
		
		private string _value;
		
		/// <summary>
		/// These values must match the DefaultValue attributes: protobuf-net skips a member equal
		/// to its default, and on reading an absent field the constructor value stays, so a
		/// mismatch would change the value across a round trip.
		/// </summary>
		public LocalizedString()
		{
			this._language = "";
			this._value = "";
		}
		
		[DefaultValue(""), ProtoMember(1, IsRequired=false, Name="language", DataFormat=DataFormat.Default)]
		public string language
		{
			get
			{
				return this._language;
			}
			set
			{
				this._language = value;
			}
		}
		
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="value", DataFormat=DataFormat.Default), DefaultValue("")]
		public string value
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
		
		/// <summary>
		/// Lazily creates the store for fields whose tags this class doesn't declare, so they are
		/// kept and written back.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool allowCreate)
		{
			return Extensible.GetExtensionObject(ref this._extension, allowCreate);
		}
	}
	
	[global::System.Serializable, ProtoContract(Name="TGameDropItem")]
	public class DropItem : IExtensible
	{
		private IExtension _extension;
		
		private int _itemDataID;
		
		private int _itemLevel;
		
		private float _percent;
		
		private int _minCount;
		
		private int _maxCount;
		
		public DropItem()
		{
		}
		
		/// <summary>
		/// Plain varint: a negative ID takes 10 bytes on the wire, and 0 is skipped as the default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="itemDataID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
		public int itemDataID
		{
			get
			{
				return this._itemDataID;
			}
			set
			{
				this._itemDataID = value;
			}
		}
		
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="itemLevel", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
		public int itemLevel
		{
			get
			{
				return this._itemLevel;
			}
			set
			{
				this._itemLevel = value;
			}
		}
		
		/// <summary>
		/// FixedSize always writes 4 bytes, whatever the value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="percent", DataFormat=DataFormat.FixedSize), DefaultValue(0f)]
		public float percent
		{
			get
			{
				return this._percent;
			}
			set
			{
				this._percent = value;
			}
		}
		
		[DefaultValue(0), global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="minCount", DataFormat=DataFormat.TwosComplement)]
		public int minCount
		{
			get
			{
				return this._minCount;
			}
			set
			{
				this._minCount = value;
			}
		}
		
		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="maxCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
		public int maxCount
		{
			get
			{
				return this._maxCount;
			}
			set
			{
				this._maxCount = value;
			}
		}
		
		IExtension IExtensible.GetExtensionObject(bool allowCreate)
		{
			return Extensible.GetExtensionObject(ref this._extension, allowCreate);
		}
	}
}
