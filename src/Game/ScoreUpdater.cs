/*
 * Keeps each room player's scoreboard value current for the chosen score mode. While a mode is
 * set, Tick recomputes every player at most every 0.2 seconds. A RoomPlayerScoreUpdated message is
 * broadcast only when a value differs from the last one sent. ResetScores forces the next update
 * to resend all values.
 */
using System;
using Commons;
using Core;
using Game.Messages;
using GameData;

namespace Game
{
    public class ScoreUpdater : SolsavikEventListener
    {
        public enum ScoreType
        {
            /// <summary>
            /// Each later name is an alias for one of the first five values, and ComputeScore's
            /// cases use the alias names.
            /// </summary>
            None,
            Rating,
            Score,
            Gold,
            Rank,
            Tier,
            Level = Rating,
            Exp = Score,
            Money = Gold,
            Variable = Rank,
            Timer = Tier
        }

        private readonly GameInstance game;
        public ScoreType ScoreMode;
        public int Level;
        public int Tier;

        private float elapsed;

        public ScoreUpdater(GameInstance gameServer)
        {
            game = gameServer;
            game.AddListener(this);
        }

        public void Unregister()
        {
            game.RemoveListener(this);
        }

        public void HandleEvent(GameEvent eventObject)
        {
        }

        public void Tick(float deltaTime)
        {
            if (ScoreMode == ScoreType.None)
            {
                return;
            }

            // Extra elapsed time past 0.2 seconds is dropped when the counter resets.
            elapsed += deltaTime;
            if (elapsed >= 0.2f)
            {
                elapsed = 0f;
                UpdateScores();
            }
        }

        public void ResetScores()
        {
            lock (this)
            {
                foreach (RoomPlayer item in game.players)
                {
                    // int.MinValue differs from any score these modes normally produce, so every
                    // player is rebroadcast. Setting elapsed to 0.2 makes the next Tick update at
                    // once.
                    item.ScoreCounter = int.MinValue;
                }

                elapsed = 0.2f;
            }
        }

        public void UpdateScores()
        {
            lock (this)
            {
                foreach (RoomPlayer item in game.players)
                {
                    item.ScoreboardValue = ComputeScore(item, ScoreMode, Level, Tier);
                    if (item.ScoreCounter != item.ScoreboardValue)
                    {
                        item.ScoreCounter = item.ScoreboardValue;
                        RoomPlayerScoreUpdated message = new RoomPlayerScoreUpdated();
                        message.playerID = item.id;
                        message.score = item.ScoreboardValue;
                        game.BroadcastCommand(Packet.PacketType.RoomPlayerScoreUpdated, message, null);
                    }
                }
            }
        }

        public int ComputeScore(RoomPlayer player, ScoreType type, int subtype, int subsubtype)
        {
            switch (type)
            {
                case ScoreType.Level:
                    return player.saveData.level;
                case ScoreType.Exp:
                    // Long totals are capped at int.MaxValue before the cast, so a larger amount
                    // shows as 2147483647 instead of wrapping.
                    return (int)Math.Min(2147483647L, player.saveData.Exp);
                case ScoreType.Gold:
                    return (int)Math.Min(2147483647L, player.saveData.gameMoney);
                case ScoreType.Rank:
                    // subtype is the Level field, used as a variable index here. subsubtype is the
                    // Tier field, used as an item id for CountItems.
                    return (int)Math.Min(2147483647L, player.GetVariable(subtype));
                case ScoreType.Tier:
                    return player.CountItems(subsubtype);
                default:
                    return 0;
            }
        }
    }
}
