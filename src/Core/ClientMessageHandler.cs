/*
 * Receives decoded packets from each client connection and decides which thread runs them. Each
 * channel gets its own handler instance, which holds one ClientSession created when the channel
 * becomes active and disconnected when it goes inactive. Movement, combat, item and chat packets
 * are dispatched inline on the event-loop thread. Login packets go to a one-thread pool, so logins
 * from every connection run one after another in queue order. All other packets go to a shared
 * worker pool. A connection whose reader stays idle is closed, which leads to ChannelInactive and
 * the session's teardown.
 */
using System;
using System.Collections.Concurrent;
using System.Reflection;
using Amib.Threading;
using Commons.Server.Models;
using DotNetty.Codecs;
using DotNetty.Common.Utilities;
using DotNetty.Handlers.Timeout;
using DotNetty.Transport.Channels;
using GameData;
using Localization;
using log4net;

namespace Core
{
    internal class ClientMessageHandler : ChannelHandlerAdapter
    {
        private static readonly ILog Log = LogManager.GetLogger(StringTable.GetString34(), MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Shared by all connections with default settings, so several queued packets, even from
        /// the same session, may run at the same time on different threads.
        /// </summary>
        private static SmartThreadPool workerPool;

        /// <summary>
        /// Limited to a single thread in the static constructor, so queued logins never overlap.
        /// </summary>
        private static SmartThreadPool loginPool;

        private ClientSession session;

        static ClientMessageHandler()
        {
            workerPool = new SmartThreadPool();
            loginPool = new SmartThreadPool();
            loginPool.MinThreads = 1;
            loginPool.MaxThreads = 1;
        }

        public override void ChannelActive(IChannelHandlerContext a)
        {
            base.ChannelActive(a);
            // Until this runs, session is null and ChannelRead drops every packet.
            this.session = new ClientSession(a.Channel);
        }

        public override void ChannelInactive(IChannelHandlerContext a)
        {
            base.ChannelInactive(a);
            this.session?.Disconnect();
        }

        public override void ChannelRead(IChannelHandlerContext a, object b)
        {
            if (this.session == null)
            {
                return;
            }
            Packet pcsmessage = b as Packet;
            // These types run synchronously on the event-loop thread, so they are handled in
            // arrival order for this connection. Pooled types may finish before or after them.
            if (pcsmessage.type == Packet.PacketType.UnitMove || pcsmessage.type == Packet.PacketType.UnitTouched || pcsmessage.type == Packet.PacketType.UnitShotSkill || pcsmessage.type == Packet.PacketType.UnitAttacked || pcsmessage.type == Packet.PacketType.UseGameItem || pcsmessage.type == Packet.PacketType.GetDropItem || pcsmessage.type == Packet.PacketType.DropBagItem || pcsmessage.type == Packet.PacketType.Say)
            {
                ProcessPacket(session, pcsmessage);
            }
            else if (pcsmessage.type == Packet.PacketType.Login)
            {
                loginPool.QueueWorkItem(ProcessPacket, session, pcsmessage, WorkItemPriority.Normal);
            }
            else
            {
                workerPool.QueueWorkItem(ProcessPacket, session, pcsmessage, WorkItemPriority.Normal);
            }
        }

        /// <summary>
        /// Exceptions from Dispatch are logged and swallowed here, so they never propagate into the
        /// pool or the pipeline.
        /// </summary>
        private static void ProcessPacket(ClientSession a, Packet b)
        {
            try
            {
                a.Dispatch(b);
            }
            catch (Exception e)
            {
                Log.Warn(StringTable.mvq(), e);
            }
        }

        public override void ExceptionCaught(IChannelHandlerContext a, Exception b)
        {
            // Socket and channel exceptions are dropped silently. Others are only logged. The
            // exception is not passed to later handlers, and the channel stays open.
            if (!(b is System.Net.Sockets.SocketException) && !(b is ChannelException))
            {
                Log.Warn(StringTable.mvr(), b);
            }
        }

        public override void UserEventTriggered(IChannelHandlerContext a, object b)
        {
            // Reader-idle events come from the IdleStateHandler at the head of the pipeline, after
            // 120 seconds without reads. Other events are ignored and not forwarded.
            if (b is IdleStateEvent && ((IdleStateEvent)b).State == IdleState.ReaderIdle)
            {
                a.CloseAsync();
            }
        }
    }
}
