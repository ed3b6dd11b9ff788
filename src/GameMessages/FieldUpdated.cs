/*
 * Declares a single-field protobuf-net message that wraps one GameData.MapField as a
 * length-delimited sub-message on tag 1, with unknown tags kept in a lazily created extension
 * store.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace GameMessages
{
	[ProtoContract(Name = "FieldUpdated")]
	[Serializable]
	public class FieldUpdated : IExtensible
	{
		private GameData.MapField _field;
		private IExtension _extensionObject;
		[ProtoMember(1, IsRequired = false, Name = "field", DataFormat = DataFormat.Default), DefaultValue(null)]
		public GameData.MapField field
		{
			get
			{
				return this._field;
			}
			set
			{
				this._field = value;
			}
		}
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this._extensionObject, createIfMissing);
		}
	}
}
