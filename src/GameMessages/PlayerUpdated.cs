/*
 * Declares a one-field protobuf-net message wrapping a single Player2 as a nested sub-message on
 * tag 1, left out of the output when null and null after decoding if absent.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace GameMessages
{
	[ProtoContract(Name = "PlayerUpdated")]
	[Serializable]
	public class PlayerUpdated : IExtensible
	{
		private Player2 _player;
		private IExtension _extensionObject;
		[ProtoMember(1, IsRequired = false, Name = "player", DataFormat = DataFormat.Default), DefaultValue(null)]
		public Player2 player
		{
			get
			{
				return this._player;
			}
			set
			{
				this._player = value;
			}
		}
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this._extensionObject, createIfMissing);
		}
	}
}
