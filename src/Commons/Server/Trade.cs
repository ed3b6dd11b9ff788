/*
 * Runs a two-player item exchange in which each side offers up to five items. The exchange
 * completes only after both sides confirm. Players feed it packets through HandlePacket:
 * TradePutItem fills a slot, and TradeCommand either marks a side done or cancels. Each accepted
 * change is sent to both players as a TradeRefresh built by GetTTrade. When both sides are done,
 * the offers are rechecked, removed from their owners and given to the other side as copies with
 * new item ids. Destroy then releases any still-offered items and tells both players the trade is
 * over.
 */
using System;
using System.Linq;
using System.Reflection;
using log4net;
using SimpleJSON;

namespace Commons.Server
{
    public class Trade
    {
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Shared by all trades and advanced only under ID_GENERATOR_LOCK, so each trade gets a
        /// distinct id. The first trade gets 1, the next 2, and so on.
        /// </summary>
        private static long ID_GENERATOR = 0;
        private static object ID_GENERATOR_LOCK = new object();

        /// <summary>
        /// Number of slots per side. Both offer arrays, and the item lists in each TTrade, have
        /// this length.
        /// </summary>
        private const int MAX_ITEMS = 5;

        /// <summary>
        /// Values of TradeCommand.command. Any other value matches no case in HandlePacket and does
        /// nothing.
        /// </summary>
        public class Command
        {
            public const int DONE = 1;
            public const int CANCEL = 2;
        }

        public long id { get; private set; }

        public RoomPlayer sender { get; private set; }
        public RoomPlayer receiver { get; private set; }

        /// <summary>
        /// Offer slots, indexed by the slot number the client sends, where null means empty. Each
        /// entry is a clone of the owner's item that keeps the original's id and carries the
        /// offered count.
        /// </summary>
        private network.TItem[] senderItems = new network.TItem[MAX_ITEMS];
        private network.TItem[] receiverItems = new network.TItem[MAX_ITEMS];

        /// <summary>
        /// Confirmation flags. Both must be true before the exchange runs, and each accepted put
        /// clears both, so a confirmation always refers to the offer as it stands.
        /// </summary>
        private bool senderDone = false;
        private bool receiverDone = false;

        /// <summary>
        /// Set by Destroy. After that, HandlePacket ignores every packet and SendRefresh sends
        /// nothing.
        /// </summary>
        private bool destroyed = false;

        public Trade(RoomPlayer sender, RoomPlayer receiver)
        {
            this.sender = sender;
            this.receiver = receiver;

            lock (ID_GENERATOR_LOCK)
            {
                this.id = ++ID_GENERATOR;
            }

            // Both players see the new trade at once, with empty slots and neither side done.
            SendRefresh();
        }

        public void SendRefresh()
        {
            if (destroyed) return;

            SendPacket(network.Packet.Type.TradeRefresh, new network.TradeRefresh()
            {
                trade = GetTTrade()
            });
        }

        /// <summary>
        /// Counts the occupied sender slots. A slot holding an item with id 0 does not count.
        /// </summary>
        public int getSenderItems()
        {
            int count = 0;
            foreach(network.TItem i in senderItems)
            {
                if (i != null && i.id > 0)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Same count for the receiver's slots.
        /// </summary>
        public int getReceiverItems()
        {
            int count = 0;
            foreach (network.TItem i in receiverItems)
            {
                if (i != null && i.id > 0)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// 아이템들을 전부 돌려주고 파기함
        /// </summary>
        public void Destroy()
        {
            // Releases the owners' real items by clearing inTrade. A slot whose item is no longer
            // in the bag is skipped. After a completed exchange every slot is already null, so
            // this loop and the next find nothing.
            foreach(network.TItem item in senderItems)
            {
                if (item != null && item.id > 0)
                {
                    network.TItem i = sender.GetItem(item.id, false);
                    if(i != null) i.inTrade = false;
                }
            }

            foreach(network.TItem item in receiverItems)
            {
                if (item != null && item.id > 0)
                {
                    network.TItem i = receiver.GetItem(item.id, false);
                    if (i != null) i.inTrade = false;
                }
            }

            // Set before the TradeDestroy packet so that later refreshes and packets are ignored.
            // The packet still goes out because SendPacket does not check this flag.
            destroyed = true;

            SendPacket(network.Packet.Type.TradeDestroy, new network.TradeDestroy()
            {
                trade = GetTTrade()
            });

            sender.HandleLeftTrade(this);
            receiver.HandleLeftTrade(this);
        }

        public void HandlePacket(RoomPlayer senderPlayer, network.Packet packet)
        {
            // Serializes packets from both players, so two packets never change the done flags or
            // the slots at the same time.
            lock (this)
            {
                if (destroyed)
                    return;

                switch (packet.type)
                {
                    case network.Packet.Type.TradeCommand:
                        {
                            network.TradeCommand p = Utility.Get<network.TradeCommand>(packet);

                            switch (p.command)
                            {
                                case Command.DONE:
                                    {
                                        // Identifies the confirming side by reference. A player
                                        // who is neither party is ignored, with no refresh.
                                        if (senderPlayer == this.sender)
                                        {
                                            senderDone = true;
                                        }
                                        else if (senderPlayer == this.receiver)
                                        {
                                            receiverDone = true;
                                        }
                                        else
                                        {
                                            return;
                                        }

                                        // The refresh is sent before the exchange, so both clients
                                        // see the second confirmation even if the recheck below
                                        // then destroys the trade.
                                        SendRefresh();

                                        if (senderDone && receiverDone)
                                        {
                                            // 트레이드 수행
                                            // 보정 체크
                                            foreach (network.TItem item in senderItems)
                                            {
                                                // Each offer is rechecked against the owner's bag,
                                                // because the bag can change between offering and
                                                // confirming. For example, an offer of 5 while the
                                                // bag now holds 3 fails here: BAD_REQUEST is shown
                                                // to both players and the trade is destroyed with
                                                // nothing moved.
                                                if (item != null && item.id > 0)
                                                {
                                                    network.TItem i = sender.GetItem(item.id, false);
                                                    if (i == null || i.count < item.count)
                                                    {
                                                        // The BAD_REQUEST text is resolved through the
                                                        // failing side's player, then shown to both players
                                                        // by the private SendCenterLabel.
                                                        SendCenterLabel(sender.player.GetString(StatusCode.BAD_REQUEST));
                                                        Destroy();
                                                        return;
                                                    }
                                                }
                                            }

                                            // Same check for the receiver's offer. It runs only
                                            // when every sender item has passed.
                                            foreach (network.TItem item in receiverItems)
                                            {
                                                if (item != null && item.id > 0)
                                                {
                                                    network.TItem i = receiver.GetItem(item.id, false);
                                                    if (i == null || i.count < item.count)
                                                    {
                                                        SendCenterLabel(receiver.player.GetString(StatusCode.BAD_REQUEST));
                                                        Destroy();
                                                        return;
                                                    }
                                                }
                                            }

                                            // JSON record of both parties and both offers, written
                                            // to the log once the removals below are done.
                                            JSONClass log = new JSONClass();
                                            JSONArray senderItemArray, receiverItemArray;
                                            log["senderItems"] = senderItemArray = new JSONArray();
                                            log["receiverItems"] = receiverItemArray = new JSONArray();
                                            log["senderID"] = sender.id;
                                            log["senderName"] = sender.name;
                                            log["receiverID"] = receiver.id;
                                            log["receiverName"] = receiver.name;

                                            // Both offers leave their owners' bags before either
                                            // side receives anything. Each item found in the bag
                                            // is also recorded in the log arrays.
                                            foreach (network.TItem item in senderItems)
                                            {
                                                if (item != null && item.id > 0)
                                                {
                                                    network.TItem i = sender.GetItem(item.id, false);
                                                    if (i != null)
                                                    {
                                                        // 보낸 아이템 i 를 제거
                                                        i.inTrade = false;
                                                        JSONClass jo = new JSONClass();
                                                        jo["dataID"] = item.dataID;
                                                        jo["count"] = item.count;
                                                        jo["level"] = item.level;
                                                        senderItemArray.Add(jo);
                                                    }
                                                    sender.RemoveItem(i.id, item.count, remotePacket:false);
                                                }
                                            }

                                            foreach (network.TItem item in receiverItems)
                                            {
                                                if (item != null && item.id > 0)
                                                {
                                                    network.TItem i = receiver.GetItem(item.id, false);
                                                    if (i != null)
                                                    {
                                                        // 보낸 아이템 i 를 제거
                                                        i.inTrade = false;
                                                        JSONClass jo = new JSONClass();
                                                        jo["dataID"] = item.dataID;
                                                        jo["count"] = item.count;
                                                        jo["level"] = item.level;
                                                        receiverItemArray.Add(jo);
                                                    }
                                                    receiver.RemoveItem(i.id, item.count, remotePacket:false);
                                                }
                                            }

                                            // Built here only to format the trade text that is
                                            // logged next. game_id comes from the sender's room.
                                            Models.GameLogModel gm = new Models.GameLogModel()
                                            {
                                                game_id = sender.player.room.game.id,
                                                type = 1,
                                                text = log.ToString(),
                                                player_id_1 = sender.player.id,
                                                player_id_2 = receiver.player.id,
                                            };

                                            logger.Info(log.ToString());
                                            logger.Info(gm.GetTradeText());

                                            foreach (network.TItem item in senderItems)
                                            {
                                                if (item != null && item.id > 0)
                                                {
                                                    // The receiving side gets a clone of the offer with
                                                    // a fresh id from WorldManager.GenItemID, so the
                                                    // copy never reuses the original's id.
                                                    network.TItem napItem = Utility.Clone(item);
                                                    napItem.id = WorldManager.GenItemID();
                                                    receiver.AddItem(napItem);
                                                }
                                            }

                                            foreach (network.TItem item in receiverItems)
                                            {
                                                if (item != null && item.id > 0)
                                                {
                                                    network.TItem napItem = Utility.Clone(item);
                                                    napItem.id = WorldManager.GenItemID();
                                                    sender.AddItem(napItem);
                                                }
                                            }

                                            sender.SendCenterLabel("Center_Trade_Success");
                                            receiver.SendCenterLabel("Center_Trade_Success");

                                            sender.SendRoomPlayerUpdated(4);
                                            receiver.SendRoomPlayerUpdated(4);

                                            // Emptying the slots means the Destroy below finds
                                            // nothing to release, and its TradeDestroy packet
                                            // lists only blank items.
                                            for (int n = 0, size = this.senderItems.Length; n < size; n++)
                                            {
                                                this.senderItems[n] = null;
                                            }

                                            for (int n = 0, size = this.receiverItems.Length; n < size; n++)
                                            {
                                                this.receiverItems[n] = null;
                                            }

                                            Destroy();
                                        }
                                    }
                                    break;
                                // Cancel destroys the trade without checking which player sent it.
                                case Command.CANCEL:
                                    {
                                        Destroy();
                                    }
                                    break;
                            }
                        }
                        break;
                    case network.Packet.Type.TradePutItem:
                        {
                            // Offers are frozen once either side has confirmed. Further puts are
                            // dropped without a refresh.
                            if (senderDone)
                                return;
                            if (receiverDone)
                                return;

                            network.TradePutItem p = Utility.Get<network.TradePutItem>(packet);

                            network.TItem[] tItems = null;
                            // Picks the sending player's own slot array by reference. Only the two
                            // parties can put items.
                            if (senderPlayer == this.sender)
                            {
                                tItems = senderItems;
                            }
                            else if (senderPlayer == this.receiver)
                            {
                                tItems = receiverItems;
                            }
                            else
                            {
                                return;
                            }

                            // Out-of-range slot numbers such as -1 or 5 are dropped silently. A
                            // filled slot cannot be overwritten, and nothing else empties a slot,
                            // so an offered item stays until the trade ends.
                            if (p.idx >= 0 && p.idx < tItems.Length)
                            {
                                if (tItems[p.idx] != null)
                                    return;

                                // A null item places nothing, but the request still reaches the
                                // flag reset below.
                                if (p.item != null)
                                {
                                    // One item id can fill only one slot per side, so the recheck
                                    // and the removal never count the same stack twice.
                                    bool alreadyPutItems = false;
                                    foreach (network.TItem item in tItems)
                                    {
                                        if (item != null && item.id == p.item.id)
                                        {
                                            alreadyPutItems = true;
                                            break;
                                        }
                                    }

                                    if (!alreadyPutItems)
                                    {
                                        // The offer is validated against the player's real bag
                                        // item, not the client's copy. An id not in the bag places
                                        // nothing. An equipped item or a non-tradeable item
                                        // returns with no refresh.
                                        network.TItem oItem = senderPlayer.GetItem(p.item.id, false);
                                        if(oItem != null)
                                        {
                                            network.TGameItem gameItem = Utility.GetItem(senderPlayer.player.room.data, oItem.dataID);

                                            // 현재 입는중인경우
                                            if (senderPlayer.IsEquippedItem(oItem.id))
                                                return;

                                            // 트레이드 불가능인경우
                                            if (!gameItem.canTrade)
                                                return;
                                            
                                            // Clamps the offered count into 0..owned. Holding 10
                                            // and asking for 25 offers 10; asking for -3 gives 0,
                                            // which is refused.
                                            network.TItem myItem = Utility.Clone(oItem);
                                            myItem.count = Math.Max(0, Math.Min(oItem.count, p.item.count));
                                            if (myItem.count <= 0)
                                                return;

                                            // Marks the real bag item as offered. Destroy clears
                                            // this flag again.
                                            oItem.inTrade = true;

                                            // 아이템을 넣어줌
                                            tItems[p.idx] = myItem;


                                        }
                                    }
                                }

                                // Reached for any empty in-range slot unless a check above
                                // returned. It clears both confirmations and refreshes both
                                // clients, even when nothing was placed because the item was null,
                                // already offered or not in the bag.
                                senderDone = false;
                                receiverDone = false;
                                SendRefresh();
                            }
                        }
                        break;
                }
            }

        }

        /// <summary>
        /// Shows the same label to both parties, skipping either one that is null.
        /// </summary>
        private void SendCenterLabel(string text, params object[] arguments)
        {
            if (sender != null)
                sender.SendCenterLabel(text, arguments);
            if (receiver != null)
                receiver.SendCenterLabel(text, arguments);
        }

        /// <summary>
        /// Sends to whichever of the two players is non-null. Unlike SendRefresh, these overloads
        /// do not check destroyed.
        /// </summary>
        public void SendPacket(network.Packet p)
        {
            if(sender != null)
                sender.SendPacket(p);
            if (receiver != null)
                receiver.SendPacket(p);
        }

        public void SendPacket(network.Packet.Type type, ProtoBuf.IExtensible ex)
        {
            if (sender != null)
                sender.SendPacket(0, type, ex);
            if (receiver != null)
                receiver.SendPacket(0, type, ex);
        }

        /// <summary>
        /// Snapshot of the trade: id, names and done flags of both sides, and both slot arrays.
        /// </summary>
        public network.TTrade GetTTrade()
        {
            network.TTrade trade = new network.TTrade()
            {
                id = this.id,

                // 보내는사람
                senderID = sender.player.id,
                senderName = sender.player.name,
                senderNameColor = 0xffffffff,
                senderDone = senderDone,

                // 받는사람
                receiverID = receiver.player.id,
                receiverName = receiver.player.name,
                receiverNameColor = 0xffffffff,
                receiverDone = receiverDone,
            };

            // Empty slots become blank TItems, so each list always has MAX_ITEMS (5) entries and
            // the client's slot index matches the server's. Filled slots are added as the same
            // objects, not as copies.
            trade.senderItems.AddRange(senderItems.Select(x => x == null ? new network.TItem() : x).ToArray());
            trade.receiverItems.AddRange(receiverItems.Select(x => x == null ? new network.TItem() : x).ToArray());

            return trade;
        }
    }
}
