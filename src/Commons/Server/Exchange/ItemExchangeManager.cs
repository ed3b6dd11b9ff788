/*
 * Runs the player-to-player item exchange for one connected player: searching listings, pricing
 * hints, listing an item, buying, cancelling and collecting settled listings, plus a static sweep
 * for expired listings. Each handler decodes its request from the packet, checks it against the
 * player's state and the stored listing, and always answers with a result packet keyed to the
 * request's packet id. Handlers that move a listing between sub-states first claim its id in the
 * shared reservedItems set and release it in a finally block. This stops a buy, a cancel and the
 * expiry sweep from acting on the same listing at once.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Commons.Server.Common;
using Commons.Server.Models;
using network;
using ProtoBuf;

namespace Commons.Server.Exchange
{
    public class ItemExchangeManager : MinimalItemExchangeManager
    {
        /// <summary>
        /// Process-wide set of listing ids currently being acted on, shared by every manager
        /// instance and the static sweep. Only the keys matter; the value 1 is a marker.
        /// Check-then-add is done under lock so two threads cannot both claim one id.
        /// </summary>
        private static readonly IDictionary<long, int> reservedItems =
            new ConcurrentDictionary<long, int>();

        /// <summary>
        /// The player this manager serves; every reply and every ownership check uses it.
        /// </summary>
        private readonly RoomPlayer player;

        public ItemExchangeManager(RoomPlayer player)
        {
            this.player = player;
        }

        /// <summary>
        /// Moves each expired listing to sub-state 2. A listing already claimed by a buy or cancel
        /// is skipped for this pass instead of waiting, so a purchase in progress is not
        /// overwritten by expiry.
        /// </summary>
        public static void checkExchangeExpiredItems()
        {
            foreach (PlayerExchangeItemModel t in PlayerExchangeItemModel.GetExpiredItems())
            {
                lock (reservedItems)
                {
                    if (reservedItems.ContainsKey(t.id)) continue;
                    reservedItems[t.id] = 1;
                }
                // The claim is released in finally so a failing update cannot leave the id blocked
                // for later buys or cancels.
                try
                {
                    t.UpdateSubState(2);
                }
                finally
                {
                    reservedItems.Remove(t.id);
                }
            }
        }

        /// <summary>
        /// Picks one query by request shape, in priority order: several data ids, then one data id
        /// with grade and level bounds and ordering, then a category above 0, otherwise all
        /// listings. Every query returns a page of 20 starting at startIndex.
        /// </summary>
        public void handleSearchExchangeItems(Packet packet)
        {
            SearchExchangeItems s = Utility.Get<SearchExchangeItems>(packet);
            bool countEnabled = true;

            IEnumerable<PlayerExchangeItemModel> a;

            if (s.itemDataID.Count > 1)
            {
                a = PlayerExchangeItemModel.SearchExchangeItemsByIDs(
                    s.itemDataID, countEnabled, s.startIndex, 20);
            }
            else if (s.itemDataID.Count == 1)
            {
                a = PlayerExchangeItemModel.SearchExchangeItemsByID(s.itemDataID[0], s.gradeMin,
                    s.gradeMax, s.levelMin, s.levelMax, s.orderByDesc, s.startIndex, 20);
            }
            else if (s.category > 0)
            {
                a = PlayerExchangeItemModel.SearchExchangeItemsByCategory(s.category, countEnabled,
                    s.startIndex, 20);
            }
            else
            {
                a = PlayerExchangeItemModel.SearchExchangeItems(countEnabled, s.startIndex, 20);
            }

            // Listings are converted to wire items before counts are attached, because the count
            // is looked up per item data id rather than read from the listing.
            TExchangeItem[] resultItems = a.Select(x => x.GetTExchangeItem()).ToArray();

            if (countEnabled)
            {
                // Each result gets the total count stored for its data id, so two listings of the
                // same item show the same count.
                foreach (TExchangeItem t in resultItems)
                {
                    t.count = PlayerExchangeItemModel.GetItemCount(t.titem.dataID);
                }
            }

            SearchExchangeItems.Result r = new SearchExchangeItems.Result();
            r.items.AddRange(resultItems);
            player.SendPacket(packet.id, Packet.Type.SearchExchangeItemsResult, r);
        }

        /// <summary>
        /// Buy order matters: claim the listing, reload it in sub-state 0, reject the seller's own
        /// listing, check funds and item data, then give the item before charging. If AddItem fails
        /// the buyer has not yet paid.
        /// </summary>
        public void handleBuyExchangeItem(Packet packet)
        {
            // A player in a personal trade cannot buy; the reply uses the same status code as its
            // label text.
            if (player != null && player.trade != null)
            {
                player.SendCenterLabel(player.GetString(-26)); // trade
                player.SendPacket(packet.id, Packet.Type.BuyExchangeItemResult,
                    new BuyExchangeItem.Result {status = -26, message = player.GetString(-26)});
                return;
            }

            BuyExchangeItem b = Utility.Get<BuyExchangeItem>(packet);
            long exchangeItemID = b.exchangeItemID;
            // Claim the listing id so a concurrent buy, cancel or expiry sweep on the same listing
            // is refused or skipped.
            lock (reservedItems)
            {
                if (reservedItems.ContainsKey(exchangeItemID))
                {
                    player.SendCenterLabel(player.GetString(-1));
                    player.SendPacket(packet.id, Packet.Type.BuyExchangeItemResult,
                        new BuyExchangeItem.Result {status = -1, message = player.GetString(-1)});
                    return;
                }

                reservedItems[exchangeItemID] = 1;
            }

            try
            {
                // Only a listing still in sub-state 0 can be bought; any other state, or a missing
                // row, yields null here.
                PlayerExchangeItemModel m = PlayerExchangeItemModel
                    .getItemWithSubState(exchangeItemID, 0);
                if (m == null)
                {
                    player.SendCenterLabel(player.GetString(-27));
                    player.SendPacket(packet.id, Packet.Type.BuyExchangeItemResult,
                        new BuyExchangeItem.Result {status = -27, message = player.GetString(-27)});
                    return;
                }

                if (m.player_id == player.id)
                {
                    player.SendCenterLabel(player.GetString(-28));
                    player.SendPacket(packet.id, Packet.Type.BuyExchangeItemResult,
                        new BuyExchangeItem.Result {status = -28, message = player.GetString(-28)});
                    return;
                }

                int itemPrice = m.price;
                if (player.data.gameMoney < itemPrice)
                {
                    player.SendCenterLabel(player.GetString(-12));
                    player.SendPacket(packet.id, Packet.Type.BuyExchangeItemResult,
                        new BuyExchangeItem.Result {status = -12, message = player.GetString(-12)});
                    return;
                }

                {
                    TItem titem = m.GetTItem();
                    // The item must exist in the room's game data, both to accept it and to name
                    // it in the seller's notice below.
                    TGameItem it = Utility.GetItem(player.room.data, titem.dataID);

                    if (it == null)
                    {
                        player.SendCenterLabel(player.GetString(-29));
                        player.SendPacket(packet.id, Packet.Type.BuyExchangeItemResult,
                            new BuyExchangeItem.Result {status = -29, message = player.GetString(-29)});
                        return;
                    }

                    if (!player.AddItem(titem, false, false))
                    {
                        player.SendPacket(packet.id, Packet.Type.BuyExchangeItemResult,
                            new BuyExchangeItem.Result {status = -1, message = player.GetString(-1)});
                        return;
                    }
                    // Money is taken only after the item was added, and the listing is then moved
                    // to sub-state 1.
                    player.UseGameMoney(itemPrice, true, false);
                    m.UpdateSubState(1);

                    // Settlement amount is the price times 2% plus the cached total tax rate,
                    // truncated, never below 1. Example: price 1000 with tax rate 0.03 gives 1000
                    // × 0.05 = 50; price 10 with tax 0 gives 0.2, truncated to 0, raised to 1.
                    m.UpdateSettlementAmount(
                        Math.Max(
                            (int) (itemPrice *
                                   (0.02 +
                                    TinyCache.Get().GetTotalTaxRate())), 1));

                    player.SendRoomPlayerUpdated(4);
                    player.SendCenterLabel("Center_Exchange_Bought_Item");

                    // The seller is notified only when found among online world players.
                    WorldPlayer owner = WorldManager.Get().GetPlayerByID(m.player_id);
                    if (owner == null)
                    {
                        PlayerModel.Get(m.player_id);
                    }

                    if (owner != null)
                    {
                        owner.SendCenterLabel("Center_Exchange_Sold_Item", it.name, titem.count);
                        owner.SendSay(0xFFFFFF00, "Center_Exchange_Sold_Item", it.name,
                            titem.count);
                    }

                    // An empty result means success to the client.
                    player.SendPacket(packet.id, Packet.Type.BuyExchangeItemResult,
                        new BuyExchangeItem.Result());
                }
            }
            finally
            {
                // Released on every path, including the early returns above, since they run inside
                // this try.
                reservedItems.Remove(exchangeItemID);
            }
        }

        /// <summary>
        /// Lists this player's own listings filtered by the requested type, using the base class
        /// lookup.
        /// </summary>
        public void handleGetMyExchangeItems(Packet packet)
        {
            GetMyExchangeItems g = Utility.Get<GetMyExchangeItems>(packet);
            GetMyExchangeItems.Result r = new GetMyExchangeItems.Result();
            r.items.AddRange(GetPlayerExchangeItems(g.type, player.id));
            player.SendPacket(packet.id, Packet.Type.GetMyExchangeItemsResult, r);
        }

        /// <summary>
        /// Reports minimum, maximum and average unit price over the item's sales from the last 30
        /// days. Fewer than 100 sales, including none, gives -1 for all three.
        /// </summary>
        public void handleGetExchangeItemPriceInfo(Packet packet)
        {
            GetExchangeItemPriceInfo g = Utility.Get<GetExchangeItemPriceInfo>(packet);
            List<PlayerExchangeItemModel> items =
                PlayerExchangeItemModel.GetItemsSoldInLast30Days(g.itemDataID).ToList();

            if (items.Count == 0 || items.Count < 100)
            {
                player.SendPacket(packet.id, Packet.Type.GetExchangeItemPriceInfoResult,
                    new GetExchangeItemPriceInfo.Result
                    {
                        minPrice = -1,
                        maxPrice = -1,
                        averagePrice = -1
                    });
                return;
            }

            int minPrice = Int32.MaxValue;
            int maxPrice = 0;
            long sum = 0;
            foreach (PlayerExchangeItemModel item in items)
            {
                TItem titem = item.GetTItem();
                // Unit price is listing price divided by stack count with integer division; for
                // example 1000 for 3 items gives 333.
                int p = item.price / titem.count;
                if (p < minPrice) minPrice = p;
                if (p > maxPrice) maxPrice = p;
                // Sum is a long so many large unit prices cannot overflow before the average is
                // taken.
                sum += p;
            }

            player.SendPacket(packet.id, Packet.Type.GetExchangeItemPriceInfoResult,
                new GetExchangeItemPriceInfo.Result
                {
                    minPrice = minPrice,
                    maxPrice = maxPrice,
                    averagePrice = (int) (sum / items.Count)
                });
        }

        /// <summary>
        /// Listing checks run from cheap to costly: trade state, per-player listing limits, item
        /// ownership, game data, tradability, equipment, price cap and deposit. Only then are the
        /// item and money removed and the row inserted.
        /// </summary>
        public void handlePutExchangeItem(Packet packet)
        {
            // 개인 거래 중일 경우 교환 뿐 아니라 판매도 할 수 없도록 함.
            if (player != null && player.trade != null)
            {
                player.SendCenterLabel(player.GetString(-26)); // trade
                player.SendPacket(packet.id, Packet.Type.BuyExchangeItemResult,
                    new BuyExchangeItem.Result {status = -26, message = player.GetString(-26)});
                return;
            }

            int maxSaleCount = 5;
            IEnumerable<PlayerExchangeItemModel> playerExchangeItems =
                PlayerExchangeItemModel.GetAllByPlayerID(player.id);
            // Listings in sub-state 0 count toward the active limit; every other state counts as
            // not yet collected.
            int saleCount = 0;
            int settledCount = 0;
            foreach (PlayerExchangeItemModel current in playerExchangeItems)
            {
                if (current.sub_state == 0)
                    saleCount++;
                else
                    settledCount++;
            }

            // A player may hold at most 4 listings in sub-state 0; a fifth is refused.
            if (saleCount >= maxSaleCount)
            {
                player.SendPacket(packet.id, Packet.Type.PutExchangeItemResult,
                    new PutExchangeItem.Result {status = -30, message = player.GetString(-30)});
                return;
            }

            // A player with 3 or more listings in other sub-states must collect them before
            // listing again.
            if (settledCount >= 3)
            {
                player.SendPacket(packet.id, Packet.Type.PutExchangeItemResult,
                    new PutExchangeItem.Result {status = -31, message = player.GetString(-31)});
                return;
            }

            PutExchangeItem p = Utility.Get<PutExchangeItem>(packet);

            // The item is looked up by the player's own item id, so only items in this player's
            // inventory can be listed.
            TItem item = player.GetItem(p.itemID);
            if (item == null)
            {
                player.SendPacket(packet.id, Packet.Type.PutExchangeItemResult,
                    new PutExchangeItem.Result {status = -32, message = player.GetString(-32)});
                return;
            }

            TGameItem gameItem = Utility.GetItem(player.room.data, item.dataID);
            if (gameItem == null)
            {
                player.SendPacket(packet.id, Packet.Type.PutExchangeItemResult,
                    new PutExchangeItem.Result {status = -29, message = player.GetString(-29)});
                return;
            }

            if (!gameItem.canTrade)
            {
                player.SendPacket(packet.id, Packet.Type.PutExchangeItemResult,
                    new PutExchangeItem.Result {status = -13, message = player.GetString(-13)});
                return;
            }

            if (player.IsEquippedItem(item.id))
            {
                player.SendPacket(packet.id, Packet.Type.PutExchangeItemResult,
                    new PutExchangeItem.Result {status = -33, message = player.GetString(-33)});
                return;
            }

            // A cap is enforced only when enough sales history exists; the helper returns -1
            // otherwise.
            int maxPriceByDataID = GetMaxPriceByDataID(item.dataID);
            if (maxPriceByDataID > 0)
            {
                // The cap is 120% of the highest recent unit price times the held stack size.
                // Example: highest unit price 50 and stack 10 give 50 × 10 × 1.2 = 600, so asking
                // 601 is refused.
                maxPriceByDataID = (int) (maxPriceByDataID * item.count * 1.2);
                if (maxPriceByDataID < p.price)
                {
                    player.SendPacket(packet.id, Packet.Type.PutExchangeItemResult,
                        new PutExchangeItem.Result
                        {
                            status = -1,
                            message = player.GetString(
                                "Center_Cannot_PutExchangeItem_MaxPrice", maxPriceByDataID)
                        });
                    return;
                }
            }

            // Computed in long and clamped so a large price cannot overflow: price 1000 needs
            // 3000, while price 800,000,000 would need 2,400,000,000 and is clamped to
            // 2,147,483,647.
            int deposit = (int) Math.Min(Int32.MaxValue, (long) p.price * 3); // 등록시 선결제금액은 판매 희망 금액의 3배

            if (player.data.gameMoney < deposit)
            {
                player.SendPacket(packet.id, Packet.Type.PutExchangeItemResult,
                    new PutExchangeItem.Result {status = -12, message = player.GetString(-12)});
                return;
            }

            // The item is fetched again just before removal, and removal of the requested count
            // must succeed before any money is taken.
            item = player.GetItem(p.itemID);
            if (item == null || !player.RemoveItem(p.itemID, p.count))
            {
                player.SendPacket(packet.id, Packet.Type.PutExchangeItemResult,
                    new PutExchangeItem.Result {status = -32, message = player.GetString(-32)});
                return;
            }

            // The deposit is charged only after the item left the inventory, so a failed removal
            // costs nothing.
            player.UseGameMoney(deposit);

            // Category, order and grade are stored as 0 for every listing made here.
            int itemCategory = 0;

            PlayerExchangeItemModel playerExchangeItemModel = new PlayerExchangeItemModel();
            playerExchangeItemModel.player_id = player.id;
            playerExchangeItemModel.item_id = item.id;
            playerExchangeItemModel.item_data_id = item.dataID;
            playerExchangeItemModel.item_category = itemCategory;
            playerExchangeItemModel.item_order = 0;
            playerExchangeItemModel.item_grade = 0;
            playerExchangeItemModel.item_level = item.level;
            using (MemoryStream ms = WorldServer.PopBuffer())
            {
                // A copy carries the listed count, so the player's inventory item object is not
                // changed; the serialized copy is what buyers later receive.
                TItem listed = Serializer.DeepClone(item);
                listed.count = p.count;
                Serializer.Serialize(ms, listed);
                playerExchangeItemModel.data = ms.ToArray();
            }

            playerExchangeItemModel.price = p.price;
            playerExchangeItemModel.settlement_amount = 0;
            playerExchangeItemModel.sub_state = 0;
            // Listings expire 24 hours after creation in UTC; the static sweep picks them up once
            // past this time.
            playerExchangeItemModel.until_at = DateTime.UtcNow.AddHours(24);
            playerExchangeItemModel.Insert();
            player.SendRoomPlayerUpdated(4);
            player.SendPacket(packet.id, Packet.Type.PutExchangeItemResult,
                new PutExchangeItem.Result
                {
                    item = playerExchangeItemModel.GetTExchangeItem()
                });
        }

        /// <summary>
        /// Cancelling needs the same claim as buying so a listing cannot be bought and cancelled at
        /// once.
        /// </summary>
        public void handleCancelExchangeItem(Packet packet)
        {
            CancelExchangeItem c = Utility.Get<CancelExchangeItem>(packet);
            lock (reservedItems)
            {
                if (reservedItems.ContainsKey(c.exchangeItemID))
                {
                    player.SendPacket(packet.id, Packet.Type.CancelExchangeItemResult,
                        new CancelExchangeItem.Result {status = -1, message = player.GetString(-1)});
                    return;
                }

                reservedItems[c.exchangeItemID] = 1;
            }

            try
            {
                // Only the seller's own listing still in sub-state 0 can be cancelled; a missing
                // row and a foreign listing give the same reply.
                PlayerExchangeItemModel m =
                    PlayerExchangeItemModel.getItemWithSubState(c.exchangeItemID, 0);
                if (m == null || m.player_id != player.id)
                {
                    player.SendPacket(packet.id, Packet.Type.CancelExchangeItemResult,
                        new CancelExchangeItem.Result {status = -32, message = player.GetString(-32)});
                    return;
                }

                // Cancel moves the listing to sub-state 3.
                m.UpdateSubState(3);
                player.SendPacket(packet.id, Packet.Type.CancelExchangeItemResult,
                    new CancelExchangeItem.Result());
            }
            finally
            {
                reservedItems.Remove(c.exchangeItemID);
            }
        }

        /// <summary>
        /// Collects a finished listing owned by this player; any sub-state other than 0 qualifies.
        /// This handler does not take a claim in reservedItems.
        /// </summary>
        public void handleReceiveSettlementExchangeItem(Packet packet)
        {
            if (player != null && player.trade != null)
            {
                player.SendCenterLabel(player.GetString(-26)); // trade
                player.SendPacket(packet.id, Packet.Type.BuyExchangeItemResult,
                    new BuyExchangeItem.Result {status = -26, message = player.GetString(-26)});
                return;
            }

            ReceiveSettlementExchangeItem r = Utility.Get<ReceiveSettlementExchangeItem>(packet);

            PlayerExchangeItemModel m = PlayerExchangeItemModel.GetItem(r.exchangeItemID);
            if (m == null || m.player_id != player.id || m.sub_state == 0)
            {
                player.SendPacket(packet.id, Packet.Type.ReceiveSettlementExchangeItemResult,
                    new ReceiveSettlementExchangeItem.Result
                    {
                        status = -32,
                        message = player.GetString(-32)
                    });
                return;
            }

            // The row is removed with the user delete type before the player's data is refreshed.
            m.Destroy(DeleteType.USER);

            player.SendRoomPlayerUpdated(4);
            player.SendPacket(packet.id, Packet.Type.ReceiveSettlementExchangeItemResult,
                new ReceiveSettlementExchangeItem.Result());
        }

        /// <summary>
        /// 최근 30일간 판매한 아이템의 개별 가격(판매가/수량) 중에 가장 높은 값
        /// </summary>
        private int GetMaxPriceByDataID(long itemDataID)
        {
            // Same 100-sale threshold as the price info reply, so the cap applies only when price
            // hints are also shown.
            IEnumerable<PlayerExchangeItemModel> itemsSoldInLast30Days =
                PlayerExchangeItemModel.GetItemsSoldInLast30Days(itemDataID);

            if (itemsSoldInLast30Days.Count() == 0 || itemsSoldInLast30Days.Count() < 100)
                return -1;
            int maxPrice = -1;

            foreach (PlayerExchangeItemModel item in itemsSoldInLast30Days)
            {
                TItem titem = item.GetTItem();
                // Unit price uses integer division, matching the price info handler, so both agree
                // on the maximum.
                int p = item.price / titem.count;
                if (p > maxPrice) maxPrice = p;
            }

            return maxPrice;
        }
    }
}
