/*
 * Keeps a per-player score in a room and broadcasts only the scores that change. The constructor
 * registers the scoreboard as a room listener, and Destroy unregisters it. Once a type is set,
 * each Update adds up elapsed time and calls Refresh every 0.2 seconds. Refresh recomputes every
 * player's score from the chosen source and sends a RoomPlayerScoreUpdated packet for each player
 * whose score differs from the last one sent. Invalidate forces a resend on the next Update.
 */
using System;
using network;
using Commons.Server.Scripts;
using ProtoBuf;
using GameServer.Solsavik;

namespace Commons.Server
{
    public class Scoreboard : SolsavikEventListener
    {
        public enum Type
        {
            NONE,
            LEVEL,
            EXP,
            GAME_MONEY,
            VARIABLE,
            ITEM_COUNT
        }

        Room room;
        public Type type;
        public int varID;
        public int itemDataID;
        /// <summary>
        /// Seconds since the last refresh; it is reset to zero each time a refresh fires.
        /// </summary>
        float _timer;

        public Scoreboard(Room room)
        {
            this.room = room;
            room.AddListener(this);
        }

        public void Destroy()
        {
            this.room.RemoveListener(this);
        }

        public void HandleEvent(SolsavikEvent e)
        {
        }

        public void Update(float dt)
        {
            if (type == Type.NONE)
                return;
            _timer += dt;
            // With dt of 0.1, the second call reaches 0.2 and triggers a refresh.
            if (_timer >= 0.2f)
            {
                _timer = 0;
                Refresh();
            }
        }

        public void Invalidate()
        {
            lock (this)
            {
                // int.MinValue makes Refresh resend each player's score, unless the new score is
                // itself int.MinValue.
                foreach (var rp in room.players)
                    rp._oldScore = int.MinValue;
                // Setting the timer to the threshold makes the next Update with non-negative dt
                // refresh at once.
                _timer = 0.2f;
            }
        }

        public void Refresh()
        {
            lock (this)
            {
                foreach (var rp in room.players)
                {
                    rp.score = GetScoreByType(rp, type, varID, itemDataID);
                    if (rp._oldScore != rp.score)
                    {
                        rp._oldScore = rp.score;

                        var e = new RoomPlayerScoreUpdated();
                        e.playerID = rp.id;
                        e.score = rp.score;
                        room.SendPacket(Packet.Type.RoomPlayerScoreUpdated, e, null);
                    }
                }
            }
        }

        /// <summary>
        /// Wider values are clamped only at Int32.MaxValue. NONE, and any value not matched here,
        /// yields 0.
        /// </summary>
        public int GetScoreByType(RoomPlayer rp, Type type, int varID, int itemDataID)
        {
            if (type == Type.LEVEL)
                return rp.data.level;
            else if (type == Type.EXP)
                return (int)Math.Min(Int32.MaxValue, rp.data.exp);
            else if (type == Type.GAME_MONEY)
                return (int)Math.Min(Int32.MaxValue, rp.data.gameMoney);
            else if (type == Type.VARIABLE)
                return (int)Math.Min(Int32.MaxValue, rp.GetVar(varID));
            else if (type == Type.ITEM_COUNT)
                return rp.CountItem(itemDataID);
            return 0;
        }
    }
}
