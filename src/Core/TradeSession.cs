/*
 * Runs a two-player item trade in which each side fills up to five offer slots with copies of
 * items it owns and marks the originals as in trade. Both players get a fresh snapshot after every
 * change. HandlePacket works under a lock on the session: it accepts TradePutItem only while
 * neither side has confirmed, and TradeCommand 1 to confirm or 2 to cancel. Once both confirm,
 * every offer is rechecked, removed from its owner, logged, and cloned with a new id to the other
 * side. The session then closes through CancelTrade, which clears the flags, sends the destroy
 * packet and detaches both players.
 */
using System;
using System.Linq;
using System.Reflection;
using App.Sheets.Translation;
using Commons.Server.Models;
using Game.Messages;
using GameData;
using GameMessages;
using Localization;
using log4net;
using network;
using ProtoBuf;

namespace Core
{
	public class TradeSession
	{
		public long id
		{
			get
			{
				return idValue;
			}
			private set
			{
				idValue = value;
			}
		}

		public RoomPlayer sender
		{
			get
			{
				return senderValue;
			}
			private set
			{
				senderValue = value;
			}
		}

		public RoomPlayer receiver
		{
			get
			{
				return receiverValue;
			}
			private set
			{
				receiverValue = value;
			}
		}

		public int CountSenderItems()
		{
			int count = 0;
			foreach (TItem item in senderOffer)
			{
				// Empty slots and items with an id of 0 or below are not counted.
				if (item != null && item.id > 0L)
				{
					count++;
				}
			}
			return count;
		}

		public int CountReceiverItems()
		{
			int count = 0;
			foreach (TItem item in receiverOffer)
			{
				if (item != null && item.id > 0L)
				{
					count++;
				}
			}
			return count;
		}

		public TradeSession(RoomPlayer senderPlayer, RoomPlayer receiverPlayer)
		{
			sender = senderPlayer;
			receiver = receiverPlayer;
			// Ids come from a counter shared by all sessions, so the first session gets 1. The
			// initial state is sent at once, which is why both players are assigned before this
			// point.
			lock (idLock)
			{
				this.id = (nextId += 1L);
			}
			this.SendTradeState();
		}

		public void SendTradeState()
		{
			// Once closed, no further refresh is sent.
			if (closed)
			{
				return;
			}
			SendCommandToBoth(Packet.PacketType.TradeRefresh, new TradeRefresh
			{
				trade = this.CreateStateSnapshot()
			});
		}

		/// <summary>
		/// Does not check closed or take the lock itself; HandlePacket calls it from inside its
		/// lock. On the completion path the slots are nulled first, so only the destroy packet and
		/// the detaching remain to do.
		/// </summary>
		public void CancelTrade()
		{
			foreach (TItem offered in senderOffer)
			{
				if (offered != null && offered.id > 0L)
				{
					TItem owned = sender.FindItem(offered.id, false);
					if (owned != null)
					{
						owned.inTrade = false;
					}
				}
			}
			foreach (TItem offered in receiverOffer)
			{
				if (offered != null && offered.id > 0L)
				{
					TItem owned = receiver.FindItem(offered.id, false);
					if (owned != null)
					{
						owned.inTrade = false;
					}
				}
			}
			// Set before notifying, so any later HandlePacket or SendTradeState call on this
			// session does nothing.
			closed = true;
			this.SendCommandToBoth(Packet.PacketType.TradeDestroy, new TradeDestroy
			{
				trade = this.CreateStateSnapshot()
			});
			sender.ClearTrade(this);
			receiver.ClearTrade(this);
		}

		public void HandlePacket(RoomPlayer player, Packet packet)
		{
			lock (this)
			{
				if (!closed)
				{
					Packet.PacketType type = packet.type;
					switch (type)
					{
					case Packet.PacketType.TradeCommand:
					{
						TradeCommand command = Helpers.GetExtensionValue<TradeCommand>(packet);
						// Command 1 marks the sending side as confirmed. Packets from a player who
						// is neither party are ignored.
						if (command.command == 1)
						{
							if (player == sender)
							{
								senderDone = true;
							}
							else
							{
								if (player != receiver)
								{
									return;
								}
								receiverDone = true;
							}
							// Sent after every confirm so the other side sees the done flag,
							// including just before the trade completes.
							this.SendTradeState();
							if (!senderDone || !receiverDone)
							{
								return;
							}
							// Both sides are validated before any item moves. If an owner no
							// longer has the item or holds fewer than offered, the whole trade is
							// cancelled with nothing transferred. Example: 5 offered, 3 now owned
							// → cancel.
							foreach (TItem offered in senderOffer)
							{
								if (offered != null && offered.id > 0L)
								{
									TItem owned = sender.FindItem(offered.id, false);
									if (owned == null || owned.count < offered.count)
									{
										this.SendMessageToBoth(sender.Client.Localize(-13, Array.Empty<object>()), Array.Empty<object>());
										this.CancelTrade();
										return;
									}
								}
							}
							foreach (TItem offered in receiverOffer)
							{
								if (offered != null && offered.id > 0L)
								{
									TItem owned = receiver.FindItem(offered.id, false);
									if (owned == null || owned.count < offered.count)
									{
										this.SendMessageToBoth(receiver.Client.Localize(-13, Array.Empty<object>()), Array.Empty<object>());
										this.CancelTrade();
										return;
									}
								}
							}
							// Builds an event record with one array of per-item entries for each
							// side plus both ids and names. It is written to the log and also
							// becomes the text of the GameLogModel.
							EventCommand tradeLog = new EventCommand();
							JsonValue senderLog = (tradeLog[StringTable.mva()] = new JsonArray());
							JsonValue receiverLog = (tradeLog[StringTable.mvb()] = new JsonArray());
							tradeLog[StringTable.mvc()] = sender.id;
							tradeLog[StringTable.mvd()] = sender.name;
							tradeLog[StringTable.mve()] = receiver.id;
							tradeLog[StringTable.mvf()] = receiver.name;
							foreach (TItem offered in senderOffer)
							{
								if (offered != null && offered.id > 0L)
								{
									TItem owned = sender.FindItem(offered.id, false);
									if (owned != null)
									{
										owned.inTrade = false;
										EventCommand itemLog = new EventCommand();
										itemLog[StringTable.mvg()] = offered.dataID;
										itemLog[StringTable.GetString59()] = offered.count;
										itemLog[StringTable.GetString225()] = offered.level;
										senderLog.__nabfbd10daf8965c8860b3582(itemLog);
									}
									// Takes offered.count off the owner's stack, using the owner's
									// own item id.
									sender.RemoveItemById(owned.id, offered.count, false, true, false);
								}
							}
							foreach (TItem offered in receiverOffer)
							{
								if (offered != null && offered.id > 0L)
								{
									TItem owned = receiver.FindItem(offered.id, false);
									if (owned != null)
									{
										owned.inTrade = false;
										EventCommand itemLog = new EventCommand();
										itemLog[StringTable.mvg()] = offered.dataID;
										itemLog[StringTable.GetString59()] = offered.count;
										itemLog[StringTable.GetString225()] = offered.level;
										receiverLog.__nabfbd10daf8965c8860b3582(itemLog);
									}
									receiver.RemoveItemById(owned.id, offered.count, false, true, false);
								}
							}
							GameLogModel gameLogModel = new GameLogModel
							{
								game_id = sender.Client.Room.game.id,
								type = 1,
								text = tradeLog.ToString(),
								player_id_1 = sender.Client.Id,
								player_id_2 = receiver.Client.Id
							};
							log.Info(tradeLog.ToString());
							log.Info(gameLogModel.GetTradeText());
							foreach (TItem item in senderOffer)
							{
								if (item != null && item.id > 0L)
								{
									// The receiver gets a deep clone of the offer as it was
									// snapshotted, with that count and level, under a fresh item
									// id so it cannot clash with the original.
									TItem copy = Helpers.DeepCloneMessage<TItem>(item);
									copy.id = GameManager.NextItemId();
									receiver.AddItem(copy, true, true);
								}
							}
							foreach (TItem item in receiverOffer)
							{
								if (item != null && item.id > 0L)
								{
									TItem copy = Helpers.DeepCloneMessage<TItem>(item);
									copy.id = GameManager.NextItemId();
									sender.AddItem(copy, true, true);
								}
							}
							sender.SendMessage(StringTable.mvh(), Array.Empty<object>());
							receiver.SendMessage(StringTable.mvh(), Array.Empty<object>());
							sender.SendPlayerInfo(4U);
							receiver.SendPlayerInfo(4U);
							// Slots are emptied before CancelTrade so its flag-clearing loops skip
							// them, since those flags were already cleared above.
							for (int i = 0; i < senderOffer.Length; i++)
							{
								senderOffer[i] = null;
							}
							for (int j = 0; j < receiverOffer.Length; j++)
							{
								receiverOffer[j] = null;
							}
							this.CancelTrade();
							return;
						}
						else
						{
							// Any command other than 1 or 2 is ignored.
							if (command.command != 2)
							{
								return;
							}
							this.CancelTrade();
							return;
						}
					}
					case Packet.PacketType.TradePutItem:
						break;
					default:
						return;
					}
					// Once either side has confirmed, the offers are frozen and put requests are
					// dropped.
					if (senderDone || receiverDone)
					{
						return;
					}
					TradePutItem putItem = Helpers.GetExtensionValue<TradePutItem>(packet);
					TItem[] offer = null;
					if (player == sender)
					{
						offer = senderOffer;
					}
					else
					{
						if (player != receiver)
						{
							return;
						}
						offer = receiverOffer;
					}
					// An out-of-range index is ignored with no refresh. An occupied slot cannot be
					// replaced or cleared.
					if (putItem.idx >= 0 && putItem.idx < offer.Length)
					{
						if (offer[putItem.idx] != null)
						{
							return;
						}
						// With no item in the request nothing is placed, but the confirmations are
						// still reset and the state is resent.
						if (putItem.item != null)
						{
							bool alreadyOffered = false;
							// The same item id cannot occupy two slots of one offer.
							foreach (TItem offered in offer)
							{
								if (offered != null && offered.id == putItem.item.id)
								{
									alreadyOffered = true;
									break;
								}
							}
							if (!alreadyOffered)
							{
								TItem owned = player.FindItem(putItem.item.id, false);
								if (owned != null)
								{
									TGameItem gameItem = Helpers.FindItem(player.Client.Room.data, owned.dataID);
									// Equipped items and items whose game data forbids trading are
									// rejected silently.
									if (player.HasEquipItemId(owned.id))
									{
										return;
									}
									if (!gameItem.canTrade)
									{
										return;
									}
									TItem copy = Helpers.DeepCloneMessage<TItem>(owned);
									// The count is clamped to between 0 and the owned count.
									// Example: owning 10 and asking for 25 gives 10; asking for -3
									// gives 0, which is rejected.
									copy.count = Math.Max(0, Math.Min(owned.count, putItem.item.count));
									if (copy.count <= 0)
									{
										return;
									}
									owned.inTrade = true;
									offer[putItem.idx] = copy;
								}
							}
						}
						// Any change resets both confirmations, so an altered offer must be
						// confirmed again by both sides.
						senderDone = false;
						receiverDone = false;
						this.SendTradeState();
						return;
					}
				}
			}
		}

		private void SendMessageToBoth(string message, params object[] arguments)
		{
			// Either side may be null and is then skipped; the same applies in the two methods
			// below.
			if (sender != null)
			{
				sender.SendMessage(message, arguments);
			}
			if (receiver != null)
			{
				receiver.SendMessage(message, arguments);
			}
		}

		public void SendPacketToBoth(Packet packet)
		{
			if (sender != null)
			{
				sender.SendPacket(packet);
			}
			if (receiver != null)
			{
				receiver.SendPacket(packet);
			}
		}

		public void SendCommandToBoth(Packet.PacketType type, IExtensible data)
		{
			if (sender != null)
			{
				sender.SendPacketTo(0UL, type, data);
			}
			if (receiver != null)
			{
				receiver.SendPacketTo(0UL, type, data);
			}
		}

		public Trade CreateStateSnapshot()
		{
			Trade trade = new Trade
			{
				Id = id,
				senderID = sender.Client.Id,
				senderName = sender.Client.Name,
				senderNameColor = uint.MaxValue,
				senderDone = senderDone,
				receiverID = receiver.Client.Id,
				receiverName = receiver.Client.Name,
				receiverNameColor = uint.MaxValue,
				receiverDone = receiverDone
			};
			// Empty slots become blank TItem entries, so each list always has five entries with
			// slot positions preserved.
			trade.senderItems.AddRange(from item in senderOffer
			select (item == null) ? new TItem() : item);
			trade.receiverItems.AddRange(from item in receiverOffer
			select (item == null) ? new TItem() : item);
			return trade;
		}

		private static readonly ILog log = LogManager.GetLogger(StringTable.GetString34(), MethodInfo.GetCurrentMethod().DeclaringType);

		private long idValue;

		private RoomPlayer senderValue;

		private RoomPlayer receiverValue;

		/// <summary>
		/// Sets the size of both offer arrays, which limits each side to five slots.
		/// </summary>
		private const int MaxItems = 5;

		private TItem[] senderOffer = new TItem[MaxItems];

		private TItem[] receiverOffer = new TItem[MaxItems];

		private bool senderDone;

		private bool receiverDone;

		private bool closed;

		private static long nextId;

		private static readonly object idLock = new object[0];

		/// <summary>
		/// These values match the command numbers HandlePacket tests, although it compares against
		/// literals.
		/// </summary>
		public class TradeStage
		{
			public const int Pending = 1;

			public const int Done = 2;
		}
	}
}
