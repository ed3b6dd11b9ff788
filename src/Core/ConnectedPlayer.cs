/*
 * Represents a logged-in player: it holds the account model, the current connection, and the
 * GameInstance and RoomPlayer the player is in. Outgoing messages go through whichever
 * ClientSession is current. ChangeSession can move the player to a new connection and close the
 * old one. Update removes the player through Leave once no activity has been recorded within the
 * idle timeout, and ticks the room player while one is set. Leave detaches the player from its
 * room and from GameManager's player list.
 */
using Commons.Server.Models;
using Game;
using Game.Messages;
using GameData;
using GameMessages;
using ProtoBuf;
using System;

namespace Core
{
    public class ConnectedPlayer
    {
        private ClientSession currentSession;
        private GameInstance currentRoom;
        private RoomPlayer currentRoomPlayer;
        private PlayerModel playerModel;
        private bool hasLeft;

        public long Id
        {
            get
            {
                return this.playerModel.id;
            }
        }

        public string Name
        {
            get
            {
                return this.playerModel.name;
            }
        }

        /// <summary>
        /// Idle limit, in the units of Helpers.UnixTimeNow: 180 at start, reset by JoinRoom to 10
        /// or 180.
        /// </summary>
        private double idleTimeout = 3 * 60;
        /// <summary>
        /// Set at construction, so a new player gets the full timeout before its first ping.
        /// </summary>
        private double lastActivity = Helpers.UnixTimeNow();

        public RoomPlayer roomPlayer
        {
            get
            {
                return this.currentRoomPlayer;
            }
        }

        public PlayerModel model
        {
            get
            {
                return this.playerModel;
            }
        }

        public ClientSession session
        {
            get
            {
                return this.currentSession;
            }
        }

        public GameInstance Room
        {
            get
            {
                return this.currentRoom;
            }
        }

        public ConnectedPlayer(ClientSession a, PlayerModel b)
        {
            this.currentSession = a;
            this.playerModel = b;
        }

        /// <summary>
        /// Detaches from the room first, then from GameManager. A second call finds no room and
        /// only repeats the removal.
        /// </summary>
        public void Leave()
        {
            this.hasLeft = true;
            if (this.currentRoom != null)
            {
                this.currentRoom.LeaveGame(this);
            }
            this.currentRoom = null;
            GameManager.GetInstance().RemovePlayerEntry(this);
        }

        public void Send(Packet a)
        {
            this.currentSession?.Send(a);
        }

        public void Send(NetMessage a)
        {
            this.currentSession?.Send(a);
        }

        public void Send(byte[] a)
        {
            this.currentSession?.Send(a);
        }

        public void Send(ulong a, Packet.PacketType b, IExtensible c)
        {
            if (this.currentSession != null)
            {
                this.currentSession.Send(new NetMessage(a, b, c));
            }
        }

        public void SendToRoom(Packet a)
        {
            // Packets reach the room only after JoinRoom has set both the room and the room
            // player.
            if (this.currentRoom != null && this.currentRoomPlayer != null)
            {
                this.currentRoom.HandleClientPacket(this.currentRoomPlayer, a);
            }
        }

        private int GetEntryCount(long a)
        {
            return 0;
        }

        public void SendNotice(uint a, string b, params object[] args)
        {
            this.Send(0uL, Packet.PacketType.SC_ColorMessage, new Say
            {
                text = this.Localize(b, args),
                color = a
            });
        }

        public void SendNotice(int a, string b, params object[] arguments)
        {
            this.Send(0uL, Packet.PacketType.SC_BroadcastMessage, new SendCenterLabel
            {
                text = this.Localize(b, arguments),
                type = a
            });
        }

        public void SendNotice(string a, params object[] arguments)
        {
            this.Send(0uL, Packet.PacketType.SC_BroadcastMessage, new SendCenterLabel
            {
                text = this.Localize(a, arguments),
                type = -1
            });
        }

        public string Localize(string a, params object[] args)
        {
            // The language is read from the model on each call, so a language change at the next
            // login applies at once.
            return Localizer.GetInstance().TranslateInContext(this.model.language, a, args);
        }

        public string Localize(int a, params object[] args)
        {
            return Localizer.GetInstance().TranslateById(this.model.language, a, args);
        }

        public Player2 GetTPlayer(uint a = 0u)
        {
            Player2 pplayer = this.model.GetTPlayer();
            // Bit 0 adds the private section. The login reply passes uint.MaxValue and
            // SendPlayerInfo is called with 1, while the default 0 leaves it out. The cash total
            // is cast to int, so a value beyond int range wraps.
            if ((a & 1u) != 0u)
            {
                pplayer.@private = new PlayerPrivate
                {
                    cashMoney = (int)model.total_cash_money
                };
            }
            return pplayer;
        }

        public void ClearRoom(GameInstance a, RoomPlayer b)
        {
            // Only the current room is cleared, so a late call from a room the player has already
            // left cannot wipe a newer one. In that case the room player is replaced by b.
            if (this.currentRoom == a)
            {
                this.currentRoom = null;
                this.currentRoomPlayer = b;
            }
        }

        public void JoinRoom(GameInstance a, RoomPlayer b)
        {
            this.currentRoom = a;
            this.currentRoomPlayer = b;
            // 10 in MobileTest status, 180 otherwise.
            this.idleTimeout = ((ServerConfig.GameStatus != SolsavikGameStatus.MobileTest) ? ((double)(3 * 60)) : 10.0);
        }

        public void ResetActivity()
        {
            this.lastActivity = Helpers.UnixTimeNow();
        }

        public void ChangeSession(ClientSession a)
        {
            // Re-binding the same session is a no-op, so that connection is not closed and the
            // party is kept.
            if (this.currentSession == a)
            {
                return;
            }
            ClientSession previous = this.currentSession;
            this.currentSession = a;
            // The old connection is closed after the swap. Activity is reset only for a real new
            // session, so a null session lets the idle timeout remove the player.
            if (previous != null)
            {
                previous.Disconnect();
            }
            if (a != null)
            {
                this.ResetActivity();
            }
            // Any real session change, including one to null, disbands the room player's party.
            if (this.currentRoomPlayer != null)
            {
                this.currentRoomPlayer.DisbandParty();
            }
        }

        public UseCashMoneySuccessResult UseCashMoney(int a, long b, long c)
        {
            // The model performs the deduction. A null result means nothing was spent, so no
            // update is sent and the timer is not reset.
            UseCashMoneySuccessResult result = model.UseCashMoney(a, false);
            if (result != null)
            {
                // After a spend, the client receives its private info again, and the room player's
                // broadcast timer is reset to 5.
                this.SendPlayerInfo(1u);
                if (this.currentRoomPlayer != null)
                {
                    this.currentRoomPlayer.ResetBroadcastTimer(5f);
                }
            }
            return result;
        }

        public void SendPlayerInfo(uint a)
        {
            this.Send(0uL, Packet.PacketType.SC_FullInfo, new PlayerUpdated
            {
                player = this.GetTPlayer(a)
            });
        }

        public void SendStartupMessage()
        {
            this.Send(0uL, Packet.PacketType.SC_OverID, new Disconnected());
            // SC_OverID is sent at once, and the connection is closed 3000 ms later on a
            // thread-pool continuation.
            System.Threading.Tasks.Task.Delay(3000).ContinueWith(new System.Action<System.Threading.Tasks.Task>(this.DisconnectAfterDelay));
        }

        public void Update(float a)
        {
            // Idle is measured from the last ping or session change. Once the timeout passes,
            // Leave runs on this and every later Update, and the room player is still ticked if
            // set.
            if (Helpers.UnixTimeNow() - this.lastActivity >= this.idleTimeout)
            {
                this.Leave();
            }
            if (this.currentRoomPlayer != null)
            {
                this.currentRoomPlayer.Tick(a);
            }
        }

        private void DisconnectAfterDelay(System.Threading.Tasks.Task a)
        {
            // The session is read when the delay ends, so a connection swapped in during those 3
            // seconds is the one closed.
            this.session?.Disconnect();
        }
    }
}
