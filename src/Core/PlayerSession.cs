/*
 * Holds server-side state for each connected player, runs the player-to-player item exchange, and
 * exposes game objects to MoonSharp Lua scripts through thin wrapper classes. PlayerSession
 * instances live in a static cache keyed by player id. GetOrCreate reuses an entry and swaps in
 * the new connection, while Close and Remove together take the entry out and disconnect it.
 * ExchangeController serves exchange packets for one RoomPlayer, and a static map shared by every
 * controller marks listings that a buy, cancel or expiry pass currently holds, so the others skip
 * or reject that listing meanwhile. Listings start at sub state 0 and move to 1 when bought, 2
 * when expired or 3 when cancelled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using MoonSharp.Interpreter;
using MoonSharp.Interpreter.Serialization.Json;
using network;
using ProtoBuf;
using Commons.Server.Models;
using Commons.Server.Scripts;
using Core;
using Game;
using Game.Messages;
using Game.Pets;
using GameData;
using GameMessages;
using Dialogs;
using Localization;
using AutoSave;
using Party2 = Core.Party2;
using Buff = Game.Buff;
using Unit = Game.Unit;
using PacketType = GameData.Packet.PacketType;

namespace Core
{
    /// <summary>
    /// One live player connection plus the map room it is in; instances are shared through the
    /// static cache, so one PlayerSession per player id is reused across reconnects.
    /// </summary>
    class PlayerSession
    {
        /// <summary>
        /// Static and shared by all sessions, keyed by PlayerId. GetOrCreate wraps its
        /// check-then-insert in lock(cache) so two logins for the same id cannot both create an
        /// entry.
        /// </summary>
        private static IDictionary<long, PlayerSession> cache = new System.Collections.Concurrent.ConcurrentDictionary<long, PlayerSession>();
        public readonly long PlayerId;
        public readonly string SnsId;
        public readonly string PlayerName;
        /// <summary>
        /// Seat in the map room, copied into the game part of ToInfo's result.
        /// </summary>
        public int Slot;
        /// <summary>
        /// Current connection; set to null once closed, which is why every use goes through ?. and
        /// turns into a no-op after Close.
        /// </summary>
        public ClientSession session { get; private set; }
        /// <summary>
        /// Room this player is in, set and cleared by the room through SetRoom and ClearRoom;
        /// HandlePacket routes room packets here.
        /// </summary>
        public GameRoom useMapRoom { get; private set; }
        public PlayerSession(ClientSession session, long sessionID, string playerSNSID, string playerName)
        {
            this.session = session;
            this.PlayerId = sessionID;
            this.SnsId = playerSNSID;
            this.PlayerName = playerName;
        }
        /// <summary>
        /// Close and Remove call each other, and cache.Remove returning true only once ends the
        /// loop. Close calls Remove, which removes the entry and calls Close again. The inner
        /// Remove finds nothing and returns false, so the inner Close disconnects and nulls the
        /// session, and the outer Close then finds session null and does nothing more.
        /// </summary>
        public void Close()
        {
            Remove(this);
            this.session?.Disconnect();
            this.session = null;
        }
        /// <summary>
        /// Builds the wire description of this player from its id, name and slot only; nothing else
        /// is filled in here.
        /// </summary>
        public Player2 ToInfo()
        {
            Player2 ei = new Player2
            {
                id = this.PlayerId,
                @public = new PlayerPublic
                {
                    name = this.PlayerName,
                }
            };
            ei.game = new PlayerGame { slot = this.Slot };
            return ei;
        }
        /// <summary>
        /// Swaps in the given connection and disconnects the one held before it, so a player has at
        /// most one live connection. Passing the connection already held returns early and avoids
        /// disconnecting it. Passing null disconnects the previous connection and then closes the
        /// whole session, which also drops it from the cache.
        /// </summary>
        public void SetSession(ClientSession oldSession)
        {
            if (this.session == oldSession)
            {
                return;
            }
            // The previous connection is captured before the field is overwritten so it can still
            // be disconnected afterwards.
            var curSession = this.session;
            this.session = oldSession;
            curSession?.Disconnect();

            if (oldSession == null)
            {
                this.Close();
            }
        }
        /// <summary>
        /// Asks the room to remove this player; the room is expected to call ClearRoom in turn.
        /// </summary>
        public void LeaveRoom()
        {
            this.useMapRoom?.Leave(this);
        }
        /// <summary>
        /// Dropped silently when the session has no connection.
        /// </summary>
        public void Send(ulong seqeunce, PacketType command, IExtensible param)
        {
            this.session?.Send(seqeunce, command, param);
        }
        public void SetRoom(GameRoom room)
        {
            this.useMapRoom = room;
        }
        /// <summary>
        /// Clears the room only when it is the room being left. If the player has already moved to
        /// another room, a late clear from the old room leaves the new one in place.
        /// </summary>
        public void ClearRoom(GameRoom room)
        {
            if (this.useMapRoom == room)
            {
                this.useMapRoom = null;
            }
        }
        /// <summary>
        /// Reconnect path: an existing entry keeps its state (slot, room) and only gets the new
        /// connection, which disconnects the old one. A first login creates the entry from the
        /// player model's id, sns id and name.
        /// </summary>
        public static PlayerSession GetOrCreate(ClientSession session, PlayerModel player)
        {
            lock (cache)
            {
                PlayerSession res;
                if (cache.TryGetValue(player.id, out res))
                {
                    res.SetSession(session);
                    return res;
                }
                cache[player.id] = res = new PlayerSession(session, player.id, player.sns_id, player.name);
                return res;
            }
        }
        /// <summary>
        /// Returns without closing when the entry was already gone, so repeated calls and the
        /// Close/Remove pair end after one pass.
        /// </summary>
        public static void Remove(PlayerSession p)
        {
            if (cache.Remove(p.PlayerId))
            {
                p.Close();
            }
        }
        /// <summary>
        /// Routes room packets to the current map room. Each case copies useMapRoom into a local
        /// once, so the null check and the call see the same room even if the field changes in
        /// between. Packet types not listed here are ignored.
        /// </summary>
        internal void HandlePacket(ClientSession session, Packet head)
        {
            switch (head.type)
            {
                case PacketType.ROOM_MAP_SHOUT:
                {
                    GameRoom __mapRoom = this.useMapRoom;
                    if (__mapRoom != null)
                    {
                        var req = Helpers.GetExtensionValue<SayMapRoom>(head);
                        // The sender id is taken from this session and overwrites whatever the
                        // packet carried, so other players see the real speaker.
                        req.playerID = this.PlayerId;
                        __mapRoom.Broadcast(0ul, PacketType.ROOM_MAP_SHOUT, req, null);
                    }
                    break;
                }
                case PacketType.ROOM_MAP_LEAVE_REQ:
                {
                    GameRoom __mapRoom = this.useMapRoom;
                    if (__mapRoom != null)
                    {
                        __mapRoom.Leave(this);
                    }
                    break;
                }
                case PacketType.StartUseMapRoom:
                {
                    this.useMapRoom?.StartCountdown(this);
                    break;
                }
                case PacketType.ROOM_MAP_CAR_RES:
                {
                    GameRoom __mapRoom = this.useMapRoom;
                    if (__mapRoom != null)
                    {
                        var req = Helpers.GetExtensionValue<MoveSlotMapRoom>(head);
                        // The requested slot is passed on unchecked; validating it is left to the
                        // room.
                        __mapRoom.ChangeSlot(this, req.Slot);
                    }
                    break;
                }
                default:
                {
                    break;
                }
            }
        }
    }
}
namespace Game
{
    /// <summary>
    /// Serves the exchange (player market) packets for one RoomPlayer. Buy, cancel and the expiry
    /// pass each claim a listing id in the shared processing map before touching the listing, and
    /// release it in a finally block.
    /// </summary>
    public class ExchangeController : ExchangeBase
    {
        /// <summary>
        /// Negative status codes sent in reply packets and turned into text through
        /// role.GetMessage; a reply with the default status means success.
        /// </summary>
        private const int TRADE_RESULT_ETC = -1;
        private const int TRADE_RESULT_EXCHANGE_NOT_ENOUGH_MONEY = -12;
        private const int TRADE_RESULT_ITEM_NOT_TRADABLE = -13;
        private const int TRADE_RESULT_ALREADY_TRADING = -26;
        private const int TRADE_RESULT_EXCHANGE_REMOVED = -27;
        private const int TRADE_RESULT_EXCHANGE_OWN_ITEM = -28;
        private const int TRADE_RESULT_EXCHANGE_INVALID_ITEM = -29;
        private const int TRADE_RESULT_EXCHANGE_OVER_MAX_SALE_COUNT = -30;
        private const int TRADE_RESULT_EXCHANGE_OVER_MAX_SOLD_COUNT = -31;
        private const int TRADE_RESULT_EXCHANGE_ITEM_UNREGIST = -32;
        private const int TRADE_RESULT_ITEM_EQUIPPED = -33;

        /// <summary>
        /// Listing ids currently held by some operation, shared by every controller and the static
        /// expiry pass; only the key matters, the stored 1 is a placeholder. Check-and-claim
        /// happens under lock(processing) so two requests cannot both claim the same id.
        /// </summary>
        private static readonly IDictionary<long, int> processing = new System.Collections.Concurrent.ConcurrentDictionary<long, int>();
        private readonly RoomPlayer role;
        public ExchangeController(RoomPlayer role)
        {
            this.role = role;
        }
        
        /// <summary>
        /// Marks each expired listing with sub state 2. A listing held by a buy or cancel is
        /// skipped in this pass rather than waited for, so it stays unexpired until a later call.
        /// </summary>
        public static void ExpireItems()
        {
            foreach (var retirement in PlayerExchangeItemModel.GetExpiredItems())
            {
                lock (processing)
                {
                    if (processing.ContainsKey(retirement.id))
                    {
                        continue;
                    }
                    processing[retirement.id] = 1;
                }

                try
                {
                    retirement.UpdateSubState(2);
                }
                finally
                {
                    processing.Remove(retirement.id);
                }
            }
        }
        /// <summary>
        /// Picks one search query by request shape: more than one data id searches by ids; exactly
        /// one id also applies grade and level bounds and sort order; no ids with a category above
        /// 0 searches by category; otherwise it lists everything. Each query returns one page of 20
        /// starting at startIndex.
        /// </summary>
        public void SearchItems(Packet req)
        {
            SearchExchangeItems2 search_req = Helpers.GetExtensionValue<SearchExchangeItems2>(req);
            bool searchWantItems = true;

            IEnumerable<PlayerExchangeItemModel> results;
            if (search_req.itemDataID.Count > 1)
            {
                results = PlayerExchangeItemModel.SearchExchangeItemsByIDs(
                    search_req.itemDataID,
                    searchWantItems,
                    search_req.startIndex,
                    20 // roomSize
                );
            }
            else if (search_req.itemDataID.Count == 1)
            {
                results = PlayerExchangeItemModel.SearchExchangeItemsByID(
                    search_req.itemDataID[0],
                    search_req.gradeMin,
                    search_req.gradeMax,
                    search_req.levelMin,
                    search_req.levelMax,
                    search_req.orderByDesc,
                    search_req.startIndex,
                    20 // roomSize
                );
            }
            else if (search_req.category > 0)
            {
                results = PlayerExchangeItemModel.SearchExchangeItemsByCategory(
                    search_req.category,
                    searchWantItems,
                    search_req.startIndex,
                    20 //roomSize
                );
            }
            else
            {
                results = PlayerExchangeItemModel.SearchExchangeItems(
                    searchWantItems,
                    search_req.startIndex,
                    20 // roomSize
                );
            }
            
            // Converts the listing models to the wire type before the counts are adjusted below.
            ExchangeItem[] items = results.Select(t => t.GetTExchangeItem()).ToArray();
            
            // searchWantItems is fixed to true, so this always runs: each result's count is
            // replaced by the total count GetItemCount returns for that item's data id.
            if (searchWantItems)
            {
                foreach (var item in items)
                {
                    item.count = PlayerExchangeItemModel.GetItemCount(item.titem.dataID);
                }
            }
            
            SearchExchangeItems2.SearchExchangeItemsResult reply = new SearchExchangeItems2.SearchExchangeItemsResult();
            reply.items.AddRange(items);

            this.role.SendPacketTo(req.id, PacketType.XCHG_ITEM_SEARCH_JACK, reply);
        }

        /// <summary>
        /// Buys one listing. Order: reject when already in a direct trade, claim the listing id,
        /// load it only if still in sub state 0, reject the buyer's own listing, check money, check
        /// the item exists in game data, add the item, then charge and close the listing. Every
        /// failure sends a status reply and returns, and the finally block releases the claim on
        /// all paths.
        /// </summary>
        public void BuyItem(Packet req)
        {
            if (this.role != null && this.role.trade != null)
            {
                this.role.SendMessage(this.role.GetMessage(TRADE_RESULT_ALREADY_TRADING));
                this.role.SendPacketTo(req.id, PacketType.XCHG_BUY_ITEM_JACK, new BuyExchangeItem.BuyExchangeItemResult
                {
                    status = TRADE_RESULT_ALREADY_TRADING,
                    message = this.role.GetMessage(TRADE_RESULT_ALREADY_TRADING)
                });

                return;
            }

            BuyExchangeItem buy_req = Helpers.GetExtensionValue<BuyExchangeItem>(req);
            long exchangeItemID = buy_req.exchangeItemID;

            // A second buyer or a cancel arriving while the id is held gets the generic error
            // instead of waiting.
            lock (processing)
            {
                if (processing.ContainsKey(exchangeItemID))
                {
                    this.role.SendMessage(this.role.GetMessage(TRADE_RESULT_ETC));
                    this.role.SendPacketTo(req.id, PacketType.XCHG_BUY_ITEM_JACK, new BuyExchangeItem.BuyExchangeItemResult
                    {
                        status = TRADE_RESULT_ETC,
                        message = this.role.GetMessage(TRADE_RESULT_ETC)
                    });

                    return;
                }

                processing[exchangeItemID] = 1;
            }

            try
            {
                // Loads the listing only while it is still listed (sub state 0); sold, expired or
                // cancelled listings come back null and are reported as removed.
                PlayerExchangeItemModel item = PlayerExchangeItemModel.getItemWithSubState(exchangeItemID, 0);
                if (item == null)
                {
                    this.role.SendMessage(this.role.GetMessage(TRADE_RESULT_EXCHANGE_REMOVED));
                    this.role.SendPacketTo(req.id, PacketType.XCHG_BUY_ITEM_JACK, new BuyExchangeItem.BuyExchangeItemResult
                    {
                        status = TRADE_RESULT_EXCHANGE_REMOVED,
                        message = this.role.GetMessage(TRADE_RESULT_EXCHANGE_REMOVED)
                    });

                    return;
                }

                if (item.player_id == this.role.id)
                {
                    this.role.SendMessage(this.role.GetMessage(TRADE_RESULT_EXCHANGE_OWN_ITEM));
                    this.role.SendPacketTo(req.id, PacketType.XCHG_BUY_ITEM_JACK, new BuyExchangeItem.BuyExchangeItemResult
                    {
                        status = TRADE_RESULT_EXCHANGE_OWN_ITEM,
                        message = this.role.GetMessage(TRADE_RESULT_EXCHANGE_OWN_ITEM)
                    });
                    return;
                }
                
                int price = item.price;
                if (this.role.saveData.gameMoney < price)
                {
                    this.role.SendMessage(this.role.GetMessage(TRADE_RESULT_EXCHANGE_NOT_ENOUGH_MONEY));
                    this.role.SendPacketTo(req.id, PacketType.XCHG_BUY_ITEM_JACK, new BuyExchangeItem.BuyExchangeItemResult
                    {
                        status = TRADE_RESULT_EXCHANGE_NOT_ENOUGH_MONEY,
                        message = this.role.GetMessage(TRADE_RESULT_EXCHANGE_NOT_ENOUGH_MONEY)
                    });
                    
                    return;
                }
                
                TItem tItem = item.GetTItem();
                var gameItem = Helpers.FindItem(this.role.RoomContext.data, tItem.dataID);
                if (gameItem == null)
                {
                    this.role.SendMessage(this.role.GetMessage(TRADE_RESULT_EXCHANGE_INVALID_ITEM));
                    this.role.SendPacketTo(req.id, PacketType.XCHG_BUY_ITEM_JACK, new BuyExchangeItem.BuyExchangeItemResult
                    {
                        status = TRADE_RESULT_EXCHANGE_INVALID_ITEM,
                        message = this.role.GetMessage(TRADE_RESULT_EXCHANGE_INVALID_ITEM)
                    });
                    
                    return;
                }

                // The item is added before money is spent, so a full or failing inventory leaves
                // the buyer's money and the listing untouched.
                if (!this.role.AddItem(tItem, false, false))
                {
                    this.role.SendPacketTo(req.id, PacketType.XCHG_BUY_ITEM_JACK, new BuyExchangeItem.BuyExchangeItemResult
                    {
                        status = TRADE_RESULT_ETC,
                        message = this.role.GetMessage(TRADE_RESULT_ETC)
                    });
                    return;
                }
                this.role.TrySpendGameMoney((long)price, true, false);
                // Sub state 1 marks the listing sold so later buys and cancels no longer find it
                // under sub state 0.
                item.UpdateSubState(1);
                // Seller's settlement is price times (0.02 plus the refresher's speed multiplier),
                // truncated and at least 1. With a multiplier of 0, a price of 1000 stores 20, and
                // a price of 10 gives 0.2, which truncates to 0 and becomes 1.
                item.UpdateSettlementAmount(Math.Max((int)(price * (0.02 + ModelRefresher.GetInstance().GetSpeedMultiplier())), 1));
                
                this.role.SendPlayerInfo(4u);
                this.role.SendMessage(StringTable.ExchangeItemBought());
                
                // Looks for the seller among online players; only an online seller gets the sold
                // notices, with the item name and count as format arguments.
                var e = GameManager.GetInstance().FindPlayer((long)item.player_id);
                PlayerModel player = e != null ? e.model : PlayerModel.Get((long)item.player_id);

                if (e != null)
                {
                    e.SendNotice(StringTable.ExchangeItemSold(), new object[] { gameItem.name, tItem.count });
                    e.SendNotice(0xffffff00, StringTable.ExchangeItemSold(), new object[] { gameItem.name, tItem.count });
                }

                // An empty result carries the default status, which the client reads as success.
                this.role.SendPacketTo(req.id, PacketType.XCHG_BUY_ITEM_JACK, new BuyExchangeItem.BuyExchangeItemResult());
            }
            finally
            {
                processing.Remove(exchangeItemID);
            }
        }

        /// <summary>
        /// Returns the player's own listings: type 0 for active ones, 1 for all others; any other
        /// type yields an empty list.
        /// </summary>
        public void ListOwnItems(Packet req)
        {
            GetMyExchangeItems list_req = Helpers.GetExtensionValue<GetMyExchangeItems>(req);
            GetMyExchangeItems.GetMyExchangeItemsResult list_rep = new GetMyExchangeItems.GetMyExchangeItemsResult();
            list_rep.items.AddRange(this.GetItemsByState(list_req.type, this.role.id));

            this.role.SendPacketTo(req.id, PacketType.XCHG_MY_ITEM_LIST_JACK, list_rep);
        }

        /// <summary>
        /// Replies with min, max and average per-unit sale price over the last 30 days. With fewer
        /// than 100 sales, all three are -1.
        /// </summary>
        public void GetPriceStats(Packet req)
        {
            GetExchangeItemPriceInfo price_req = Helpers.GetExtensionValue<GetExchangeItemPriceInfo>(req);

            List<PlayerExchangeItemModel> history = PlayerExchangeItemModel.GetItemsSoldInLast30Days(price_req.itemDataID).ToList();
            if (history.Count == 0 || history.Count < 100)
            {
                this.role.SendPacketTo(req.id, PacketType.XCHG_PRICE_AVAERAGE_JACK, new GetExchangeItemPriceInfo.GetExchangeItemPriceInfoResult
                {
                    minPrice = -1,
                    maxPrice = -1,
                    averagePrice = -1,
                });
                return;
            }

            int lowest = int.MaxValue;
            int highest = 0;
            // Summed in a long so many large unit prices do not overflow before the division.
            long average = 0;

            foreach (PlayerExchangeItemModel item in history)
            {
                TItem tItem = item.GetTItem();
                // Unit price uses integer division by the stack count, so 1000 for 3 items counts
                // as 333.
                int itemPrice = item.price / tItem.count;

                if (itemPrice < lowest) { lowest = itemPrice; }
                if (itemPrice > highest) { highest = itemPrice; }

                average += itemPrice;
            }

            this.role.SendPacketTo(req.id, PacketType.XCHG_PRICE_AVAERAGE_JACK, new GetExchangeItemPriceInfo.GetExchangeItemPriceInfoResult
            {
                minPrice = lowest,
                maxPrice = highest,
                averagePrice = (int)(average / history.Count),
            });
        }
        
        /// <summary>
        /// Lists an inventory item for sale. Checks run in order: no direct trade, fewer than 5
        /// active listings, fewer than 3 finished ones, the item exists in the inventory and in
        /// game data, it is tradable and not equipped, its price is under the cap, and the player
        /// can pay the fee. Only then is the item removed, the fee spent and the listing inserted.
        /// </summary>
        public void SellItem(Packet req)
        {
            if (this.role != null && this.role.trade != null)
            {
                this.role.SendMessage(this.role.GetMessage(TRADE_RESULT_ALREADY_TRADING));
                // This early rejection replies with the buy result type and packet rather than the
                // register ones used by the other checks below.
                this.role.SendPacketTo(req.id, PacketType.XCHG_BUY_ITEM_JACK, new BuyExchangeItem.BuyExchangeItemResult
                {
                    status = TRADE_RESULT_ALREADY_TRADING,
                    message = this.role.GetMessage(TRADE_RESULT_ALREADY_TRADING)
                });
                
                return;
            }

            int maxCount = 5;

            // Listings with sub state 0 count as active; every other sub state (sold, expired,
            // cancelled) counts toward soldCount until claimed through ClaimProceeds.
            IEnumerable<PlayerExchangeItemModel> activeItems = PlayerExchangeItemModel.GetAllByPlayerID(this.role.id);
            int activeCount = 0;
            int soldCount = 0;
            foreach (PlayerExchangeItemModel item in activeItems)
            {
                if (item.sub_state == Modes.Active) { activeCount++; }
                else { soldCount++; }
            }

            if (activeCount >= maxCount)
            {
                this.role.SendPacketTo(req.id, PacketType.XCHG_REGIST_ITEM_JACK, new PutExchangeItem.PutExchangeItemResult
                {
                    status = TRADE_RESULT_EXCHANGE_OVER_MAX_SALE_COUNT,
                    message = this.role.GetMessage(TRADE_RESULT_EXCHANGE_OVER_MAX_SALE_COUNT)
                });
                return;
            }

            if (soldCount >= 3)
            {
                this.role.SendPacketTo(req.id, PacketType.XCHG_REGIST_ITEM_JACK, new PutExchangeItem.PutExchangeItemResult
                {
                    status = TRADE_RESULT_EXCHANGE_OVER_MAX_SOLD_COUNT,
                    message = this.role.GetMessage(TRADE_RESULT_EXCHANGE_OVER_MAX_SOLD_COUNT)
                });
                return;
            }

            PutExchangeItem request = Helpers.GetExtensionValue<PutExchangeItem>(req);

            network.TItem tItem = this.role.FindItem(request.itemID, false);
            if (tItem == null)
            {
                this.role.SendPacketTo(req.id, PacketType.XCHG_REGIST_ITEM_JACK, new PutExchangeItem.PutExchangeItemResult
                {
                    status = TRADE_RESULT_EXCHANGE_ITEM_UNREGIST,
                    message = this.role.GetMessage(TRADE_RESULT_EXCHANGE_ITEM_UNREGIST)
                });
                return;
            }

            var gameItem = Helpers.FindItem(this.role.RoomContext.data, tItem.dataID);
            if (gameItem == null)
            {
                this.role.SendPacketTo(req.id, PacketType.XCHG_REGIST_ITEM_JACK, new PutExchangeItem.PutExchangeItemResult
                {
                    status = TRADE_RESULT_EXCHANGE_INVALID_ITEM,
                    message = this.role.GetMessage(TRADE_RESULT_EXCHANGE_INVALID_ITEM)
                });
                return;
            }
            if (!gameItem.canTrade)
            {
                this.role.SendPacketTo(req.id, PacketType.XCHG_REGIST_ITEM_JACK, new PutExchangeItem.PutExchangeItemResult
                {
                    status = TRADE_RESULT_ITEM_NOT_TRADABLE,
                    message = this.role.GetMessage(TRADE_RESULT_ITEM_NOT_TRADABLE)
                });
                return;
            }

            if (this.role.HasEquipItemId(tItem.id))
            {
                this.role.SendPacketTo(req.id, PacketType.XCHG_REGIST_ITEM_JACK, new PutExchangeItem.PutExchangeItemResult
                {
                    status = TRADE_RESULT_ITEM_EQUIPPED,
                    message = this.role.GetMessage(TRADE_RESULT_ITEM_EQUIPPED)
                });
                return;
            }

            // Price cap: getPriceAverage gives the highest unit price of recent sales (or -1 with
            // too little history, which skips the cap). It is scaled by the whole stack count and
            // 1.2: a top unit price of 50 with a stack of 10 gives 600, so an asking price of 700
            // is rejected.
            int averagePrice = this.getPriceAverage(tItem.dataID);
            if (averagePrice > 0)
            {
                averagePrice = (int)(averagePrice * tItem.count * 1.2);
                if (averagePrice < request.price)
                {
                    this.role.SendPacketTo(req.id, PacketType.XCHG_REGIST_ITEM_JACK, new PutExchangeItem.PutExchangeItemResult
                    {
                        status = TRADE_RESULT_ETC,
                        message = this.role.GetFormattedText(StringTable.ExchangeOverRecommendPrice(), new object[] { averagePrice })
                    });

                    return;
                }

            }

            // Listing fee is three times the asking price, computed in long and capped at
            // int.MaxValue: 1000 costs 3000, while 800,000,000 would be 2,400,000,000 and is
            // capped to 2,147,483,647.
            int chargeFee = (int)Math.Min(int.MaxValue, ((long)request.price * 3));
            if (this.role.saveData.gameMoney < chargeFee)
            {
                this.role.SendPacketTo(req.id, PacketType.XCHG_REGIST_ITEM_JACK, new PutExchangeItem.PutExchangeItemResult
                {
                    status = TRADE_RESULT_EXCHANGE_NOT_ENOUGH_MONEY,
                    message = this.role.GetMessage(TRADE_RESULT_EXCHANGE_NOT_ENOUGH_MONEY)
                });
                return;
            }

            // The item is looked up again right before removal, and RemoveItemById must succeed
            // for the requested count, so the listing is only created when those items actually
            // left the inventory.
            tItem = this.role.FindItem(request.itemID, false);
            if (tItem == null || !this.role.RemoveItemById(request.itemID, request.count, true, true, false))
            {
                this.role.SendPacketTo(req.id, PacketType.XCHG_REGIST_ITEM_JACK, new PutExchangeItem.PutExchangeItemResult
                {
                    status = TRADE_RESULT_EXCHANGE_ITEM_UNREGIST,
                    message = this.role.GetMessage(TRADE_RESULT_EXCHANGE_ITEM_UNREGIST)
                });
                return;
            }

            // Money is spent only after the item was removed, so no fee is taken for a listing
            // that failed to register.
            this.role.TrySpendGameMoney((long)chargeFee, true, true);
            
            int category = 0;
            PlayerExchangeItemModel model = new PlayerExchangeItemModel();
            model.player_id = this.role.id;
            model.item_id = tItem.id;
            model.item_data_id = tItem.dataID;
            model.item_category = category;
            model.item_order = 0;
            model.item_grade = 0;
            model.item_level = tItem.level;
            // The listed item is stored as protobuf bytes: a clone of the inventory item with the
            // requested count.
            using (MemoryStream stream = NetworkServer.RentStream())
            {
                TItem listed = Helpers.DeepCloneMessage(tItem);
                listed.count = request.count;
                Serializer.Serialize(stream, listed);
                model.data = stream.ToArray();
            }
            model.price = request.price;
            model.settlement_amount = 0;
            model.sub_state = Modes.Active;
            // Listings run 24 hours from now in UTC; afterwards GetExpiredItems is expected to
            // return them to ExpireItems.
            model.until_at = DateTime.UtcNow.AddHours(24);
            model.Insert();
            
            this.role.SendPlayerInfo(4u);

            this.role.SendPacketTo(req.id, PacketType.XCHG_REGIST_ITEM_JACK, new PutExchangeItem.PutExchangeItemResult
            {
                item = model.GetTExchangeItem()
            });
        }

        /// <summary>
        /// Cancels one of the player's own active listings under the same claim as buying, so a
        /// cancel and a buy of the same listing cannot run together.
        /// </summary>
        public void CancelItem(Packet req)
        {
            CancelExchangeItem cancel_req = Helpers.GetExtensionValue<CancelExchangeItem>(req);

            lock (processing)
            {
                if (processing.ContainsKey(cancel_req.exchangeItemID))
                {
                    this.role.SendPacketTo(req.id, PacketType.XCHG_CANCEL_ITEM_JACK, new CancelExchangeItem.CancelExchangeItemResult
                    {
                        status = TRADE_RESULT_ETC,
                        message = this.role.GetMessage(TRADE_RESULT_ETC)
                    });
                    return;
                }

                processing[cancel_req.exchangeItemID] = 1;
            }

            try
            {
                // Only listings still in sub state 0 can be cancelled; missing listings and other
                // players' listings both get the unregistered status.
                PlayerExchangeItemModel item = PlayerExchangeItemModel.getItemWithSubState(cancel_req.exchangeItemID, 0);
                if (item == null || item.player_id != this.role.id)
                {
                    this.role.SendPacketTo(req.id, PacketType.XCHG_CANCEL_ITEM_JACK, new CancelExchangeItem.CancelExchangeItemResult
                    {
                        status = TRADE_RESULT_EXCHANGE_ITEM_UNREGIST,
                        message = this.role.GetMessage(TRADE_RESULT_EXCHANGE_ITEM_UNREGIST)
                    });
                    return;
                }

                item.UpdateSubState(3); // 1:판매, 2:만료
                this.role.SendPacketTo(req.id, PacketType.XCHG_CANCEL_ITEM_JACK, new CancelExchangeItem.CancelExchangeItemResult { });
            }
            finally
            {
                processing.Remove(cancel_req.exchangeItemID);
            }
        }
        
        /// <summary>
        /// Claims a finished listing (any sub state other than 0) that the player owns by
        /// destroying its record. Destroy is called with SubStates.Listed, which equals 0, and then
        /// player info is resent. This path takes no processing claim.
        /// </summary>
        public void ClaimProceeds(Packet req)
        {
            if (this.role != null && this.role.trade != null)
            {
                this.role.SendMessage(this.role.GetMessage(TRADE_RESULT_ALREADY_TRADING));
                this.role.SendPacketTo(req.id, PacketType.XCHG_BUY_ITEM_JACK, new BuyExchangeItem.BuyExchangeItemResult
                {
                    status = TRADE_RESULT_ALREADY_TRADING,
                    message = this.role.GetMessage(TRADE_RESULT_ALREADY_TRADING)
                });
                
                return;
            }

            ReceiveSettlementExchangeItem get_req = Helpers.GetExtensionValue<ReceiveSettlementExchangeItem>(req);

            PlayerExchangeItemModel item = PlayerExchangeItemModel.GetItem(get_req.exchangeItemID);
            if (item == null || item.player_id != this.role.id || item.sub_state == Modes.Active)
            {
                this.role.SendPacketTo(req.id, PacketType.XCHG_GET_EXCHANGE_ITEM_JACK, new ReceiveSettlementExchangeItem.ReceiveSettlementExchangeItemResult
                {
                    status = TRADE_RESULT_EXCHANGE_ITEM_UNREGIST,
                    message = this.role.GetMessage(TRADE_RESULT_EXCHANGE_ITEM_UNREGIST)
                });
                return;
            }

            // delete
            item.Destroy(SubStates.Listed);

            this.role.SendPlayerInfo(4u);

            this.role.SendPacketTo(req.id, PacketType.XCHG_GET_EXCHANGE_ITEM_JACK, new ReceiveSettlementExchangeItem.ReceiveSettlementExchangeItemResult { });
        }
        
        /// <summary>
        /// Despite its name, returns the highest unit price (price divided by count) among sales in
        /// the last 30 days, or -1 when there are fewer than 100. SellItem uses it as the base of
        /// its price cap.
        /// </summary>
        private int getPriceAverage(long itemDataID)
        {
            IEnumerable<PlayerExchangeItemModel> history = PlayerExchangeItemModel.GetItemsSoldInLast30Days(itemDataID);
            // Count() is called twice on the same sequence, so it may be enumerated more than
            // once.
            if (history.Count() == 0 || history.Count() < 100)
            {
                return -1;
            }

            int highest = -1;
            foreach (PlayerExchangeItemModel item in history)
            {
                TItem tItem = item.GetTItem();
                int itemPrice = item.price / tItem.count;
                if (itemPrice > highest) { highest = itemPrice; }
            }

            return highest;
        }
    }
}
namespace Dialogs
{
    /// <summary>
    /// Shared exchange helpers plus the numeric codes that listing sub states are compared with.
    /// </summary>
    public class ExchangeBase
    {
        /// <summary>
        /// Returns false when the listing does not exist; otherwise destroys it with SubStates.Sold
        /// (1) and returns true.
        /// </summary>
        public bool DestroyItem(long exchangeItemID)
        {
            PlayerExchangeItemModel item = PlayerExchangeItemModel.GetItem(exchangeItemID);
            if (item == null)
            {
                return false;
            }
            item.Destroy(SubStates.Sold);
            return true;
        }
        
        /// <summary>
        /// Type 0 keeps listings whose sub state is 0, type 1 keeps all others; any other type
        /// returns an empty list because neither branch matches.
        /// </summary>
        protected List<ExchangeItem> GetItemsByState(int type, long playerID) // type : 0 for active, 1 for past
        {
            List<ExchangeItem> items = new List<ExchangeItem>();
            foreach (var item in PlayerExchangeItemModel.GetAllByPlayerID(playerID))
            {
                if (type == 0 && item.sub_state == Modes.Active)
                {
                    items.Add(item.GetTExchangeItem());
                }
                else if (type == 1 && item.sub_state != Modes.Active)
                {
                    items.Add(item.GetTExchangeItem());
                }
            }

            return items;
        }

        /// <summary>
        /// Values of sub_state: 0 listed, 1 sold (set in BuyItem), 2 expired (ExpireItems), 3
        /// cancelled (CancelItem).
        /// </summary>
        public class SubStates
        {
            public const int Listed = 0;
            public const int Sold = 1;
            public const int Expired = 2;
            public const int Cancelled = 3;
        }

        /// <summary>
        /// Active is the same value as SubStates.Listed (0) and is what sub_state is compared with
        /// to tell open listings from finished ones.
        /// </summary>
        public class Modes
        {
            public const int Active = 0;
            public const int Settled = 1;
        }
    }
}
namespace Commons.Server.Scripts
{
    /// <summary>
    /// Lua view of a clan model, held through a WeakReference so the script wrapper does not keep
    /// the model alive.
    /// </summary>
    [MoonSharpUserData]
    public class ScriptClan : ScriptObject
    {
        internal readonly WeakReference _clan;
        [MoonSharpHidden]
        internal ClanModel GetObject()
        {
            // Yields null once the model has been collected; the properties below dereference the
            // result directly, so they require the model to be still alive.
            return this._clan.Target as ClanModel;
        }
        public long id { get { return this.GetObject().id; } }
        public string name { get { return this.GetObject().name; } }
        public DateTime createdAt { get { return this.GetObject().created_at; } }
        public long masterPlayerID { get { return this.GetObject().master_player_id; } }
        /// <summary>
        /// Builds a new one-element array from master_player_id on each read.
        /// </summary>
        public long[] memberIDs
        {
            get
            {
                return new long[] { this.GetObject().master_player_id };
            }
        }

        public string GetMemberName(long id)
        {
            return null;
        }

        public ScriptClan(ScriptServer parent, ClanModel clan) : base(parent)
        {
            this._clan = new WeakReference(clan);
        }
        
        public void Invalidate()
        {

        }
    }
}
namespace Commons.Server.Scripts
{

    /// <summary>
    /// Lua wrapper for a pet unit; it overrides the base unit members to read and write the pet's
    /// own data instead. Every override casts the wrapped unit to Pet, so it must only wrap Pet
    /// instances.
    /// </summary>
    [MoonSharpUserData]
    public class ScriptPetUnit : ScriptUnit
    {
        public ScriptPetUnit(ScriptServer parent, Unit unit) : base(parent, unit)
        {
            
        }

        public override int characterID
        {
            get { return (this.GetObject() as Pet).data.characterID; }
            set { (this.GetObject() as Pet).SetCharacterId(value); }
        }
        
        /// <summary>
        /// Reading falls back to the base unit's job; writing goes through Pet.ChangeJob and is
        /// skipped when the wrapped object is not a Pet.
        /// </summary>
        public override int job
        {
            get
            {
                return base.job;
            }
            set
            {
                (this.GetObject() as Pet)?.ChangeJob(value);
            }
        }

        /// <summary>
        /// keepSkills is accepted to match the base signature but is not passed on.
        /// </summary>
        public override void SetJob(int jobID, bool keepSkills = false)
        {
            (this.GetObject() as Pet).ChangeJob(jobID);
        }

        public override GameCharacter characterData { get { return (this.GetObject() as Pet).characterData; } }

        public override long cumulativeEXP { get { return (this.GetObject() as Pet).data.Exp; } }

        /// <summary>
        /// Experience within the current level: total Exp minus the threshold of the current level,
        /// while cumulativeEXP returns the total.
        /// </summary>
        public override long exp
        {
            get
            {
                Pet pet = this.GetObject() as Pet;
                return pet.data.Exp - pet.GetLevelExpThreshold();
            }
        }

        public override int level { get { return (this.GetObject() as Pet).data.level; } }

        public override void AddEXP(long amount)
        {
            (this.GetObject() as Pet).GainExp(amount, true);
        }

        public void ResetPetLevelEXP()
        {
            (this.GetObject() as Pet).ResetLevel();
        }
    }
}
namespace Commons.Server.Scripts
{
    /// <summary>
    /// Lua wrapper for a buff, held weakly so scripts cannot keep an expired buff alive.
    /// </summary>
    [MoonSharpUserData]
    public class ScriptUnitBuff : ScriptObject
    {
        internal readonly WeakReference _buff;
        [MoonSharpHidden]
        internal Buff GetObject()
        {
            return this._buff.Target as Buff;
        }
        /// <summary>
        /// The setter hands the new time to SetExpiryTime instead of writing the field directly.
        /// </summary>
        public double untilAt
        {
            get
            {
                return this.GetObject().untilAt;
            }
            set
            {
                this.GetObject().SetExpiryTime(value);
            }
        }
        public int dataID { get { return this.GetObject().dataID; } }
        public int level { get { return this.GetObject().level; } }

        public ScriptUnitBuff(ScriptServer scriptManager, Buff buff) : base(scriptManager)
        {
            this._buff = new WeakReference(buff);
        }
        /// <summary>
        /// A no-op once the buff has been collected; otherwise it ends the buff through Expire.
        /// </summary>
        public void Destroy()
        {
            this.GetObject()?.Expire();
        }
    }
}
namespace Commons.Server.Scripts
{
    /// <summary>
    /// Helpers exposed to Lua for JSON conversion and for editing an item's option list.
    /// </summary>
    [MoonSharpUserData]
    public class ScriptUtility
    {
        private readonly ScriptServer _scriptManager;
        internal ScriptUtility(ScriptServer scriptManager)
        {
            this._scriptManager = scriptManager;
        }
        /// <summary>
        /// Parses into a table owned by the script manager's Script, so the result can be used by
        /// scripts running there.
        /// </summary>
        public Table JSONParse(string json)
        {
            return JsonTableConverter.ParseString(json, this._scriptManager.script).Table;
        }
        public string JSONSerialize(Table t)
        {
            return JsonTableConverter.TableToJson(t);
        }
        public List<ItemOption> GetItemOptions(TItem item)
        {
            return item.options;
        }
        /// <summary>
        /// Overwrites the given option in place and returns the same object so a script can chain
        /// or store it.
        /// </summary>
        public ItemOption SetItemOption(ItemOption option, int type, int statsID, float value)
        {
            option.type = type;
            option.statID = statsID;
            option.value = value;
            return option;
        }
        public void AddItemOption(TItem item, int type, int statsID, float value)
        {
            ItemOption option = new ItemOption();
            option.type = type;
            option.statID = statsID;
            option.value = value;
            item.options.Add(option);
        }
        /// <summary>
        /// Removes by object equality and returns false when the option is not in the list.
        /// </summary>
        public bool RemoveItemOption(TItem item, ItemOption option)
        {
            return item.options.Remove(option);
        }
        /// <summary>
        /// Bounds-checked removal by position: with 3 options, indexes 0 to 2 are removed and -1 or
        /// 3 return false.
        /// </summary>
        public bool RemoveItemOption(TItem item, int index)
        {
            if (index < 0 || item.options.Count <= index) return false;
            item.options.RemoveAt(index);
            return true;
        }
    }
}
namespace Commons.Server.Scripts
{
    /// <summary>
    /// Mutable RGBA colour for scripts, with alpha defaulting to 255 (opaque).
    /// </summary>
    [MoonSharpUserData]
    public class ScriptColor
    {
        public int r { get; set; }
        public int g { get; set; }
        public int b { get; set; }
        public int a { get; set; }
        public static ScriptColor New(int r, int g, int b, int a = 255)
        {
            return new ScriptColor(r, g, b, a);
        }
        public ScriptColor(int r, int g, int b, int a = 255)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
        public ScriptColor(Color c)
        {
            this.r = c.R;
            this.g = c.G;
            this.b = c.B;
            this.a = c.A;
        }
        /// <summary>
        /// Components are cast to byte with no clamping; in an unchecked context 300 becomes 44 and
        /// -1 becomes 255.
        /// </summary>
        public Color ToColor()
        {
            return Color.FromArgb((byte)a, (byte)r, (byte)g, (byte)b);
        }
    }
}
namespace Commons.Server.Scripts
{
    /// <summary>
    /// Lua controller for a pet: aiming and casting skills, choosing targets, moving, and the
    /// follow-master settings kept in the shared PetMasterBehavior.
    /// </summary>
    [MoonSharpUserData]
    public class ScriptPetUnitAI : ScriptUnitAI
    {
        private readonly Pet _petUnit;
        private readonly PetMasterBehavior _customState;
        public ScriptPetUnitAI(ScriptServer scriptManager, Pet petUnit, PetMasterBehavior customState) : base(scriptManager, petUnit)
        {
            this._petUnit = petUnit;
            this._customState = customState;
        }
        /// <summary>
        /// Passes a null cast position when none is given, so the pet's own cast position is used.
        /// </summary>
        private void UseSkillPetPosOrPos(int skillID, float dirX, float dirY, ScriptPoint pos)
        {
            if (pos == null)
            {
                this._petUnit.UseSkill(skillID, new PointF(dirX, dirY), null);
            }
            else
            {
                this._petUnit.UseSkill(skillID, new PointF(dirX, dirY), new PointF(pos.x, pos.y));
            }
        }
        /// <summary>
        /// Direction rule: an explicit dir wins. Otherwise, with a target, it points from the cast
        /// position (or the pet when pos is null) to the target, e.g. pet at (10,10) and target at
        /// (40,50) give (30,40). With no target, the pet's current facing is kept. The vector is
        /// passed on unnormalised.
        /// </summary>
        public void UseSkill(int skillID, ScriptPoint dir = null, ScriptPoint pos = null)
        {
            float dirX = this._petUnit.Direction.X;
            float dirY = this._petUnit.Direction.Y;
            if (dir == null)
            {
                if (this._petUnit.target != null)
                {
                    if (pos == null)
                    {
                        dirX = this._petUnit.target.Position.X - this._petUnit.Position.X;
                        dirY = this._petUnit.target.Position.Y - this._petUnit.Position.Y;
                    }
                    else
                    {
                        dirX = this._petUnit.target.Position.X - pos.x;
                        dirY = this._petUnit.target.Position.Y - pos.y;
                    }
                }
            }
            else
            {
                dirX = dir.x;
                dirY = dir.y;
            }
            this.UseSkillPetPosOrPos(skillID, dirX, dirY, pos);
        }
        /// <summary>
        /// Same as UseSkill, except dirPosition is a point rather than a direction: the vector runs
        /// from pos, or from the pet when pos is null, to that point. Pet at (0,0) aiming at (5,-5)
        /// gives (5,-5).
        /// </summary>
        public void UseSkillToPosition(int skillID, ScriptPoint dirPosition = null, ScriptPoint pos = null)
        {
            float dirX = this._petUnit.Direction.X;
            float dirY = this._petUnit.Direction.Y;
            if (dirPosition == null)
            {
                if (this._petUnit.target != null)
                {
                    if (pos == null)
                    {
                        dirX = this._petUnit.target.Position.X - this._petUnit.Position.X;
                        dirY = this._petUnit.target.Position.Y - this._petUnit.Position.Y;
                    }
                    else
                    {
                        dirX = this._petUnit.target.Position.X - pos.x;
                        dirY = this._petUnit.target.Position.Y - pos.y;
                    }
                }
            }
            else
            {
                if (pos == null)
                {
                    dirX = dirPosition.x - this._petUnit.Position.X;
                    dirY = dirPosition.y - this._petUnit.Position.Y;
                }
                else
                {
                    dirX = dirPosition.x - pos.x;
                    dirY = dirPosition.y - pos.y;
                }
            }
            this.UseSkillPetPosOrPos(skillID, dirX, dirY, pos);
        }
        public void SetTargetUnitID(long unitID)
        {
            // Sets the target to whatever FindUnit returns for the id, which may clear it.
            this._petUnit.target = this._petUnit.field.FindUnit(unitID);
        }
        public void SetTargetUnit(ScriptUnit unit)
        {
            if(unit == null)
            {
                this._petUnit.target = null;
                return;
            }
            this._petUnit.target = unit.GetObject();
        }
        /// <summary>
        /// Returns -1 when there is no target, so scripts can test for that instead of nil.
        /// </summary>
        public long GetTargetUnitID()
        {
            if (this._petUnit.target == null) return -1;
            return this._petUnit.target.Id;
        }
        public ScriptUnit GetTargetUnit()
        {
            return this._petUnit.target?.ScriptUnit;
        }
        public ScriptUnit GetMasterUnit()
        {
            return this._petUnit.master?.ScriptUnit;
        }
        /// <summary>
        /// findType -1 and dist 200 are the defaults; the pet's own script unit is passed in as
        /// well. When nothing is found the target becomes null.
        /// </summary>
        public void SetNearTarget(int findType = -1, float dist = 200)
        {
            ScriptUnit u = this._petUnit.field.scriptField.FindNearUnit(this._petUnit.Position.X, this._petUnit.Position.Y, dist, findType, this._petUnit.ScriptUnit);
            this._petUnit.target = u?.GetObject();
        }
        /// <summary>
        /// Picks up the nearest drop within dist on behalf of the master; returns false when none
        /// is found or Acquire reports -1.
        /// </summary>
        public bool AcquireNearDropItem(float dist = 200)
        {
            ScriptDropItem item = this._petUnit.field?.scriptField.FindNearDropItem(this._petUnit.Position.X, this._petUnit.Position.Y, dist);
            if (item == null) return false;
            if (item.Acquire(this._petUnit.master?.ScriptUnit) == -1) return false;
            return true;
        }
        public double Distance(float pos1X, float pos1Y, float pos2X, float pos2Y)
        {
            float lenx = pos1X - pos2X;
            float leny = pos1Y - pos2Y;
            return Math.Sqrt(lenx * lenx + leny * leny);
        }
        /// <summary>
        /// Skips the square root, for comparing against squared ranges like those SetFollowMaster
        /// stores.
        /// </summary>
        public double DistanceSquard(float pos1X, float pos1Y, float pos2X, float pos2Y)
        {
            float lenx = pos1X - pos2X;
            float leny = pos1Y - pos2Y;
            return lenx * lenx + leny * leny;
        }
        /// <summary>
        /// Stores squared distances so the behaviour can compare them without square roots: 100 and
        /// 200 become 10000 and 40000. A pet without a master leaves the settings unchanged.
        /// </summary>
        public void SetFollowMaster(bool enable, float followDist = 100, float teleportDist = 200)
        {
            if(this._petUnit.master == null)
            {
                return;
            }
            this._customState.needsUpdate = enable;
            this._customState.followDistanceSq = followDist * followDist;
            this._customState.teleportDistanceSq = teleportDist * teleportDist;
        }
        public void MoveToPosition(float posx, float posy)
        {
            // Issues a move with 0 as the first argument toward the given point.
            this._petUnit.TryMoveTo(0L, new PointF(posx, posy));
        }
        public void StopMove()
        {
            this._petUnit.ResetMoveState();
        }
        /// <summary>
        /// The master is both the buff's receiver and its source.
        /// </summary>
        public void AddMasterBuff(int buffID)
        {
            this._petUnit.master.AddBuff(buffID, true, true, this._petUnit.master);
        }
    }
}
namespace Commons.Server.Scripts
{
    /// <summary>
    /// Lua wrapper for a party, held weakly; each member forwards to the live Party2 and requires
    /// it to be still alive.
    /// </summary>
    [MoonSharpUserData]
    public class ScriptParty : ScriptObject
    {
        internal readonly WeakReference _party;
        [MoonSharpHidden]
        internal Party2 GetObject()
        {
            return this._party.Target as Party2;
        }
        public long id { get { return this.GetObject().id; } }
        /// <summary>
        /// Returns -1 when the party has no master.
        /// </summary>
        public long masterPlayerID { get { return this.GetObject().masterPlayer?.id ?? -1; } }
        public string name
        {
            get { return this.GetObject().name; }
            set { this.GetObject().name = value; }
        }
        public int maxPlayer { get { return this.GetObject().maxPlayers; } }
        /// <summary>
        /// Builds a new array of the members' script wrappers on each read.
        /// </summary>
        public ScriptRoomPlayer[] players { get { return this.GetObject().players.Select(x => x.ScriptPlayer).ToArray(); } }
        public ScriptParty(ScriptServer parent, Party2 party) : base(parent)
        {
            this._party = new WeakReference(party);
        }
        /// <summary>
        /// Adds with sequence 0 and returns AddPlayer's result code unchanged.
        /// </summary>
        public int JoinParty(ScriptRoomPlayer player)
        {
            return this.GetObject().AddPlayer(0ul, player.GetObject());
        }
        public bool LeaveParty(ScriptRoomPlayer player)
        {
            return this.GetObject().RemovePlayer(player.GetObject());
        }
        /// <summary>
        /// Removes by the player's id, where LeaveParty passes the player object.
        /// </summary>
        public bool KickParty(ScriptRoomPlayer player)
        {
            return this.GetObject().RemovePlayerById(player.id);
        }
        public void Destroy()
        {
            this.GetObject().Disband();
        }
        public void SendUpdated()
        {
            this.GetObject().BroadcastPartyInfo();
        }
    }
}
namespace Commons.Server.Scripts
{
    /// <summary>
    /// Value passed to scripts describing a hit: damage, the skill's data id and whether it was
    /// critical.
    /// </summary>
    [MoonSharpUserData]
    public struct AttackedEventData
    {
        public long damage;
        public int skillDataID;
        public bool critical;
        public AttackedEventData(long damage, int skillDataID, bool critical)
        {
            this.damage = damage;
            this.skillDataID = skillDataID;
            this.critical = critical;
        }
    }
}
