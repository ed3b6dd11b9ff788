/*
 * Declares a protobuf-net request message with a keyword string on tag 1 and a nested Result
 * message holding status, message and a repeated list of Player2 on tag 3. The list has only a
 * getter, so the serializer fills the existing instance instead of assigning a new one.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GameMessages
{
	[ProtoContract(Name = "SearchPlayer")]
	[Serializable]
	public class SearchPlayerRequest : IExtensible
	{
		/// <summary>
		/// The keyword starts from a string-table value and is written length-delimited under
		/// DataFormat.Default.
		/// </summary>
		private string _keyword = Localization.StringTable.GetString34();
		private IExtension _extensionObject;
		[ProtoMember(1, IsRequired = false, Name = "keyword", DataFormat = DataFormat.Default), DefaultValue("")]
		public string keyword
		{
			get
			{
				return this._keyword;
			}
			set
			{
				this._keyword = value;
			}
		}
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this._extensionObject, createIfMissing);
		}
		[ProtoContract(Name = "Result")]
		[Serializable]
		public class SearchPlayerResult : IExtensible
		{
			private string _message = Localization.StringTable.GetString34();
			/// <summary>
			/// Created once and readonly, so players is never null; a result with no matches writes
			/// no bytes for tag 3 and decodes to an empty list.
			/// </summary>
			private readonly List<Player2> _players = new List<Player2>();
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
			[ProtoMember(2, IsRequired = false, Name = "message", DataFormat = DataFormat.Default), DefaultValue("")]
			public string message
			{
				get
				{
					return this._message;
				}
				set
				{
					this._message = value;
				}
			}
			[ProtoMember(3, Name = "players", DataFormat = DataFormat.Default)]
			public List<Player2> players
			{
				get
				{
					return this._players;
				}
			}
			IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{
				return Extensible.GetExtensionObject(ref this._extensionObject, createIfMissing);
			}
		}
	}
}
