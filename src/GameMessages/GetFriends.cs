/*
 * Declares an empty protobuf-net request message and a nested Result message with seven fields:
 * status, message, two lists of Player2 (friends on tag 3, followers on tag 4), an allowFollowing
 * flag and two int counters. The empty request still implements IExtensible, so unknown tags it
 * receives are stored rather than dropped. The lists have no setters and are filled by the
 * serializer through their getters.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GameMessages
{
	[ProtoContract(Name = "GetFriends")]
	[Serializable]
	public class GetFriendsRequest : IExtensible
	{
		private IExtension _extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this._extensionObject, createIfMissing);
		}
		[ProtoContract(Name = "Result")]
		[Serializable]
		public class GetFriendsResult : IExtensible
		{
			private string _message = Localization.StringTable.GetString34();
			/// <summary>
			/// Both lists are readonly and created up front, so the getters never return null;
			/// protobuf-net appends decoded Player2 entries to the existing instance, and an empty
			/// list writes nothing for its tag.
			/// </summary>
			private readonly List<Player2> _friends = new List<Player2>();
			private readonly List<Player2> _followers = new List<Player2>();
			private int _status;
			private bool _allowFollowing;
			private int _friendshipPoints;
			private int _remainingCounts;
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
			[ProtoMember(3, Name = "friends", DataFormat = DataFormat.Default)]
			public List<Player2> friends
			{
				get
				{
					return this._friends;
				}
			}
			[ProtoMember(4, Name = "followers", DataFormat = DataFormat.Default)]
			public List<Player2> followers
			{
				get
				{
					return this._followers;
				}
			}
			/// <summary>
			/// Stored as a varint 0 or 1; false equals the default and is not written, so an absent
			/// flag and an explicit false decode the same.
			/// </summary>
			[ProtoMember(5, IsRequired = false, Name = "allowFollowing", DataFormat = DataFormat.Default), DefaultValue(false)]
			public bool allowFollowing
			{
				get
				{
					return this._allowFollowing;
				}
				set
				{
					this._allowFollowing = value;
				}
			}
			[ProtoMember(6, IsRequired = false, Name = "friendshipPoints", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
			public int friendshipPoints
			{
				get
				{
					return this._friendshipPoints;
				}
				set
				{
					this._friendshipPoints = value;
				}
			}
			[ProtoMember(7, IsRequired = false, Name = "remainingCounts", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
			public int remainingCounts
			{
				get
				{
					return this._remainingCounts;
				}
				set
				{
					this._remainingCounts = value;
				}
			}
			IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{
				return Extensible.GetExtensionObject(ref this._extensionObject, createIfMissing);
			}
		}
	}
}
