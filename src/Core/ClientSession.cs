/*
 * Wraps one client channel: it records the connection's addresses, writes outgoing messages and
 * routes incoming packets. Dispatch first forwards each packet to the logged-in player's game
 * room, then handles Login, Ping and everything else. There are two player paths. HandleLogin
 * binds a ConnectedPlayer through GameManager and joins a GameInstance. A JoinUseMapRoom request
 * binds a PlayerSession and joins the shared lobby GameRoom, and later non-login packets are
 * passed to that PlayerSession. Once Disconnect clears the channel, every Send overload does
 * nothing.
 */
using Commons.Server.Models;
using DotNetty.Buffers;
using DotNetty.Transport.Channels;
using Game;
using Game.Messages;
using GameData;
using GameMessages;
using Localization;
using ProtoBuf;
using System.Net;

namespace Core
{
    public partial class ClientSession
    {
        /// <summary>
        /// Set by a successful login and cleared by Disconnect or by a lobby join. While it is set,
        /// Dispatch forwards packets to the player's room.
        /// </summary>
        private ConnectedPlayer player;

        /// <summary>
        /// IP address only, with no port.
        /// </summary>
        public readonly string remoteAddress;

        /// <summary>
        /// Local "address:port" of this connection. GameRoom publishes the host player's value as
        /// the room host when a countdown ends.
        /// </summary>
        public readonly string localAddress;

        private PlayerSession playerSession;

        /// <summary>
        /// A single instance is reused by every SendTime call, which overwrites its time before
        /// each send.
        /// </summary>
        private readonly Ping pingMessage;

        private IChannel channel;

        public ClientSession(IChannel a)
        {
            this.pingMessage = new Ping();
            this.channel = a;
            this.remoteAddress = ((IPEndPoint)this.channel.RemoteAddress).Address.ToString();
            IPEndPoint local = (IPEndPoint)this.channel.LocalAddress;
            // An IPv4-mapped IPv6 local address is converted to its plain IPv4 form before the
            // port is attached.
            this.localAddress = new IPEndPoint(local.Address.IsIPv4MappedToIPv6 ? local.Address.MapToIPv4() : local.Address, local.Port).ToString();
        }

        public void Disconnect()
        {
            // Clearing player first stops Dispatch from forwarding any later packets to a room.
            this.player = null;
            this.channel?.CloseAsync();
            this.channel = null;
            // The PlayerSession is unbound only while it still points at this session. A binding
            // already taken over by another connection is left alone.
            if (this.playerSession?.session == this)
            {
                this.playerSession.SetSession(null);
            }
        }

        public void Send(Packet.PacketType a, IExtensible b)
        {
            // Request id 0 is used for messages not tied to a client request.
            this.Send(new NetMessage(0uL, a, b));
        }

        public void Send(ulong a, Packet.PacketType b, IExtensible c)
        {
            this.Send(new NetMessage(a, b, c));
        }

        public void Send(Packet a)
        {
            if (this.channel != null)
            {
                // The write task is not awaited. Failures surface through the pipeline's exception
                // handling.
                this.channel.WriteAndFlushAsync(a);
            }
        }

        public void Send(NetMessage a)
        {
            if (this.channel != null)
            {
                this.channel.WriteAndFlushAsync(a);
            }
        }

        public void Send(byte[] a)
        {
            if (this.channel != null)
            {
                // WrappedBuffer uses the given array without copying it, so the caller must not
                // change the array after this call.
                this.channel.WriteAndFlushAsync(Unpooled.WrappedBuffer(a));
            }
        }

        public void Dispatch(Packet a)
        {
            // Every packet, including Login and Ping, reaches the room before the switch, so the
            // room sees packets that are also handled here.
            if (this.player != null)
            {
                this.player.SendToRoom(a);
            }
            switch (a.type)
            {
                case Packet.PacketType.Login:
                    this.HandleLogin(a, 1);
                    break;
                case Packet.PacketType.Ping:
                    // A ping refreshes the idle timer that ConnectedPlayer.Update checks, and it
                    // is answered with the server time even before login.
                    if (this.player != null)
                    {
                        this.player.ResetActivity();
                    }
                    this.SendTime();
                    break;
                default:
                    this.HandleGameMessage(a);
                    break;
            }
        }

        public void HandleGameMessage(Packet a)
        {
            if (a.type == Packet.PacketType.JoinUseMapRoom)
            {
                JoinMapRoomRequest request = Helpers.GetExtensionValue<JoinMapRoomRequest>(a);
                PlayerModel playerModel = PlayerModel.GetBySNSID(request.SnsId);
                // An account with a negative state gets no reply and no change. The login path
                // instead answers -18 for the same state.
                if (playerModel != null && playerModel.state < 0)
                {
                    return;
                }
                // The player leaves any GameInstance from an earlier login before the lobby
                // binding replaces it.
                if (this.player != null)
                {
                    this.player.Leave();
                    this.player = null;
                }
                if (playerModel == null)
                {
                    playerModel = new PlayerModel();
                    playerModel.sns_id = request.SnsId;
                    playerModel.name = request.SnsId;
                    playerModel.Insert();
                }
                // The name is reset to the SNS ID even for existing accounts, as HandleLogin also
                // does.
                playerModel.name = request.SnsId;
                this.playerSession = PlayerSession.GetOrCreate(this, playerModel);
                if (this.playerSession != null)
                {
                    // The Join result is ignored. Join sends the enter-room reply itself, and
                    // sends nothing when the room is destroyed, full or not waiting.
                    GameRoom.GetSingleRoom().Join(0uL, this.playerSession);
                }
            }
            else if (this.playerSession != null)
            {
                // Without a lobby binding, other game packets are dropped silently.
                this.playerSession.HandlePacket(this, a);
            }
        }

        private void HandleLogin(Packet a, int b = 0)
        {
            LoginRequest pcs_login_req = Helpers.GetExtensionValue<LoginRequest>(a);
            // Serializes this login against any other code that locks this session object.
            lock (this)
            {
                // The minimum version is looked up per device OS. An older client gets status -20
                // with a localized message, and no account is touched.
                if (pcs_login_req.clientVersion < ModelRefresher.GetInstance().CurrentModel.GetVersion(pcs_login_req.deviceOS))
                {
                    Send(a.id, Packet.PacketType.LoginResult, new LoginResult
                    {
                        status = -20,
                        message = Localizer.GetInstance().TranslateById(pcs_login_req.language, -20)
                    });
                }
                else
                {
                    PlayerModel playerModel = PlayerModel.GetBySNSID(pcs_login_req.snsID);
                    if (playerModel == null)
                    {
                        playerModel = new PlayerModel();
                        playerModel.sns_id = pcs_login_req.snsID;
                        playerModel.name = pcs_login_req.snsID;
                        playerModel.Insert();
                    }
                    playerModel.name = pcs_login_req.snsID;
                    if (NetworkServer.Instance2().localServer)
                    {
                        // On a local server, every login sets the cash balance to 10000.
                        playerModel.UpdateSetCashMoney(10000L);
                    }
                    if (playerModel.state < 0)
                    {
                        Send(a.id, Packet.PacketType.LoginResult, new LoginResult
                        {
                            status = -18,
                            message = Localizer.GetInstance().TranslateById(pcs_login_req.language, -18)
                        });
                    }
                    else
                    {
                        // The address and language are stored before the player is registered, so
                        // Localize calls on the new player use this language.
                        playerModel.UpdateConnectedAt(remoteAddress, pcs_login_req.language);
                        // Storing the returned player makes Dispatch start forwarding packets to
                        // its room.
                        player = GameManager.GetInstance().AddOrUpdatePlayer(this, playerModel);
                        GameModel gameModel = GameModel.Get(pcs_login_req.gameID);
                        Send(a.id, Packet.PacketType.SC_Login, new LoginResult
                        {
                            status = 0,
                            player = player.GetTPlayer(uint.MaxValue),
                            enableFlatBuffer = CommonModel.GetCached().enable_flat_buffer
                        });
                        SendTime();
                        if (string.IsNullOrEmpty(pcs_login_req.gameType))
                        {
                            pcs_login_req.gameType = StringTable.mvs();
                        }
                        // A failed join sends a second SC_Login carrying the failure code, after
                        // the success reply already sent above.
                        GameInstance room = GameManager.GetInstance().FindGame(pcs_login_req.gameID, pcs_login_req.gameType, pcs_login_req.useMapRoomID);
                        if (room != null)
                        {
                            int num = room.JoinPlayer(0uL, player, pcs_login_req.useMapSlot);
                            if (!ResultCode.IsSuccess(num))
                            {
                                Send(a.id, Packet.PacketType.SC_Login, new LoginResult
                                {
                                    status = num,
                                    message = Localizer.GetInstance().TranslateById(pcs_login_req.language, num)
                                });
                            }
                        }
                        else
                        {
                            // Only a local server creates a missing game, from its root directory.
                            // Otherwise the player stays logged in with no room and gets no
                            // further reply.
                            if (NetworkServer.Instance2().localServer)
                            {
                                room = GameManager.GetInstance().GetOrCreateGame(pcs_login_req.gameID, pcs_login_req.gameType, pcs_login_req.useMapRoomID, NetworkServer.Instance2().rootDir);
                                if (room != null)
                                {
                                    int num2 = room.JoinPlayer(0uL, player, pcs_login_req.useMapSlot);
                                    if (!ResultCode.IsSuccess(num2))
                                    {
                                        Send(a.id, Packet.PacketType.SC_Login, new LoginResult
                                        {
                                            status = num2,
                                            message = Localizer.GetInstance().TranslateById(pcs_login_req.language, num2)
                                        });
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        public void SendTime()
        {
            // Called after login and for every ping. The time comes from GameManager's clock.
            pingMessage.time = GameManager.GetInstance().GetCurrentTime();
            Send(Packet.PacketType.PS_TimeSync, pingMessage);
        }
    }
}
