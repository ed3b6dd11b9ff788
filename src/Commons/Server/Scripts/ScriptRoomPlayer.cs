/*
 * Wraps a room player for Lua scripts through a weak reference. It exposes identity, level and
 * experience, score, team, inventory and storage items, and the player's clan. It also sends
 * script events and item updates to the client. The clan wrapper is cached and rebuilt only when
 * the player's clan changes.
 */
using network;
using System;
using System.Collections.Generic;
using System.Linq;
using Core;
using GameData;
using Game.Messages;

namespace Commons.Server.Scripts
{
    [MoonSharp.Interpreter.MoonSharpUserData]
    public class ScriptRoomPlayer : ScriptObject
    {
        internal readonly WeakReference _rp;
        internal ScriptClan _clan;

        [MoonSharp.Interpreter.MoonSharpHidden]
        internal RoomPlayer GetObject() { return (_rp.Target as RoomPlayer); }

        public long id { get { return GetObject().id; } }
        public string name { get { return GetObject().Client.Name; } }
        public bool isGM { get { return GetObject().isGameMaster; } }
        public ScriptUnit unit { get { return GetObject().Avatar.ScriptUnit; } }
        public int level { get { return GetObject().saveData.level; } }
        public long exp { get { return GetObject().saveData.Exp; } }
        public long baseEXP { get { return GetObject().GetCurrentLevelExp(); } }
        public long maxEXP { get { return GetObject().GetNextLevelExp(); } }
        public int score { get { return GetObject().ScoreboardValue; } set { GetObject().ScoreboardValue = value; } }
        public int team { get { return GetObject().TeamIndex; } }

        public ScriptRoomPlayer(ScriptServer parent, RoomPlayer rp) :
            base(parent)
        {
            _rp = new WeakReference(rp);
        }

        /// <summary>
        /// The arguments array is serialized with BinaryFormatter and sent as the packet's byte
        /// payload along with the topic. If serialization or sending throws, the exception text is
        /// broadcast as chat to the whole room instead of propagating to the script.
        /// </summary>
        public void FireEvent(string topic, params object[] arguments)
        {
            try
            {
                var f = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                using (var m = new System.IO.MemoryStream())
                {
                    f.Serialize(m, arguments);
                    GetObject().SendPacketTo(0ul, Packet.PacketType.SC_SCRIPT_EVENT, new network.FireGameEvent()
                    {
                        topic = topic,
                        args = m.ToArray()
                    });
                }
            }
            catch(Exception e)
            {
                GetObject().RoomContext.BroadcastChat(0xFFFF0000u, e.ToString());
            }
        }

        public List<network.TItem> GetItems()
        {
            // Returns the list reference held in saveData, so changes a script makes to it act on
            // the player's save data directly.
            return GetObject().saveData.items;
        }

        public List<network.TItem> GetStorageItems(int id)
        {
            // GetStorage is called first, its return value is discarded, and the items are then
            // read from the storage property.
            GetObject().GetStorage(id);
            return GetObject().storage.GetStorageData().items;
        }

        public bool AddStorageItem(int storageID, int itemDataID, int count)
        {
            return GetObject().StoreItem(storageID, itemDataID, count);
        }

        public bool RemoveStorageItem(int storageID, int itemDataID, int count)
        {
            return GetObject().RetrieveItem(storageID, itemDataID, count);
        }

        public network.TItem GetItem(long id)
        {
            return GetObject()?.FindItem(id, false);
        }

        public long clanID { get { return 0; } }

        public ScriptClan clan
        {
            get
            {
                // When the player object is gone, the last cached clan wrapper is returned
                // unchanged. Otherwise the cache is cleared when the player has no clan, and
                // rebuilt only when the clan id differs from the cached one. This keeps the same
                // wrapper for repeated reads.
                var o = GetObject();
                if (o != null)
                {
                    if (o.clan == null)
                        _clan = null;
                    else
                    {
                        if (_clan == null || o.clan.id != _clan.id)
                        {
                            _clan = new ScriptClan(_parent, o.clan);
                        }
                    }
                }
                return _clan;
            }
        }

        public void SendItemUpdated(network.TItem item) // serve to update items when it is changed with scripts
        {
            // Scripts that modify an item in place need to call this so the client receives the
            // new item state.
            GetObject().SendPacketWithData(Packet.PacketType.SC_ITEM_UPDATE, new ItemUpdatedNotice() { item = item });
        }
    }
}
