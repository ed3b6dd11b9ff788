using System;
using System.Threading;
using System.Threading.Tasks;
using DotNetty.Transport.Channels;

namespace Dialogs
{
    /// <summary>
    /// <see cref="ChannelDuplexHandler"/> which consolidates <see cref="IChannelHandlerContext.Flush"/> operations.
    /// While a read is in progress, flushes are delayed until the read completes or the given
    /// <c>explicitFlushAfterFlushes</c> limit is hit.
    /// </summary>
    internal class FlushBatchHandler : ChannelDuplexHandler
    {
        /// <summary>
        /// Used by the parameterless constructor. During a read, every 256th pending flush still
        /// goes out at once.
        /// </summary>
        public static readonly int DefaultBatchSize = 256;

        private readonly int _explicitFlushAfterFlushes;
        private readonly bool _consolidateWhenNoReadInProgress;
        private readonly Func<int> _flushTask;

        /// <summary>
        /// Flushes held back since the last real flush. Only FlushNow and FlushTask reset it to
        /// zero.
        /// </summary>
        private int _flushPendingCount;
        private bool _readInProgress;
        private IChannelHandlerContext _ctx;
        private CancellationTokenSource _nextScheduledFlush;

        public FlushBatchHandler() : this(DefaultBatchSize)
        {
        }

        /// <summary>
        /// Create new instance
        /// </summary>
        /// <param name="explicitFlushAfterFlushes"> the number of <see cref="IChannel.Flush"/> after which an explicit <see cref="IChannel.Flush"/>
        ///                                 will be done.</param>
        public FlushBatchHandler(int explicitFlushAfterFlushes) : this(explicitFlushAfterFlushes, false)
        {
        }

        /// <summary>
        /// Create new instance
        /// </summary>
        /// <param name="explicitFlushAfterFlushes"> the number of <see cref="IChannel.Flush"/> after which an explicit <see cref="IChannel.Flush"/>
        ///                                 will be done.</param>
        /// <param name="consolidateWhenNoReadInProgress"> <c>true</c> if consolidation should also happen if no read is in progress.
        ///                                          Be aware that this may cause problems if the writer Task can
        ///                                          not write fast enough an so cause an infinity sized backlog. Use
        ///                                          this with caution.</param>
        public FlushBatchHandler(int explicitFlushAfterFlushes, bool consolidateWhenNoReadInProgress)
        {
            // With zero or less, the equality checks in Flush could never match, so the threshold
            // would never trigger.
            if (explicitFlushAfterFlushes <= 0)
            {
                throw new Exception("explicitFlushAfterFlushes must be greater than 0: " + explicitFlushAfterFlushes);
            }
            _explicitFlushAfterFlushes = explicitFlushAfterFlushes;
            _consolidateWhenNoReadInProgress = consolidateWhenNoReadInProgress;
            // The delegate is needed only in consolidating mode. ScheduleFlush is reached only
            // when that flag is set, so the null is never submitted.
            _flushTask = consolidateWhenNoReadInProgress ? FlushTask : (Func<int>)null;
        }

        /// <summary>
        /// The context is kept so that FlushTask, which runs later on the event loop, can flush
        /// through it.
        /// </summary>
        public override void HandlerAdded(IChannelHandlerContext ctx) => _ctx = ctx;

        public override void Flush(IChannelHandlerContext ctx)
        {
            // Equality is enough because every path that reaches the limit resets the count. It
            // never grows past the limit.
            _flushPendingCount++;
            if (this._readInProgress)
            {
                // If there is still a read in progress we are sure we will see a channelReadComplete(...) call. Thus
                // we only need to flush if we reach the explicitFlushAfterFlushes limit.
                if (_flushPendingCount == _explicitFlushAfterFlushes)
                {
                    FlushNow(_ctx);
                }
            }
            else if (_consolidateWhenNoReadInProgress)
            {
                // Flush immediately if we reach the threshold, otherwise schedule
                if (_flushPendingCount == _explicitFlushAfterFlushes)
                {
                    FlushNow(_ctx);
                }
                else
                {
                    // Below the threshold, the flush is deferred to the event loop, so writes
                    // queued in the meantime go out together.
                    ScheduleFlush(_ctx);
                }
            }
            else
            {
                // Always flush directly, as we don't
                // want to "batch" writes or flushes on our own.
                FlushNow(_ctx);
            }
        }

        public override void ChannelReadComplete(IChannelHandlerContext ctx)
        {
            _readInProgress = false;
            ResetReadAndFlushIfNeeded(ctx);
            // This must ALWAYS be called to keep the
            // pipeline flow intact.
            ctx.FireChannelReadComplete();
        }

        public override void ChannelRead(IChannelHandlerContext ctx, object msg)
        {
            // Marks a read batch. Flushes requested before ChannelReadComplete are held back.
            _readInProgress = true;
            ctx.FireChannelRead(msg);
        }

        public override void ExceptionCaught(IChannelHandlerContext ctx, Exception cause)
        {
            // To ensure we not miss a flush when the channel goes inactive
            // we also use resetReadAndFlushIfNeeded(...) in this case.
            // See https://github.com/netty/netty/issues/5716
            ResetReadAndFlushIfNeeded(ctx);
            ctx.FireExceptionCaught(cause);
        }

        public override Task DisconnectAsync(IChannelHandlerContext ctx)
        {
            // To ensure we not miss a flush when the channel goes inactive
            // we also use resetReadAndFlushIfNeeded(...) in this case.
            // See https://github.com/netty/netty/issues/5716
            ResetReadAndFlushIfNeeded(ctx);
            return ctx.DisconnectAsync();
        }

        public override Task CloseAsync(IChannelHandlerContext ctx)
        {
            // To ensure we not miss a flush when the channel goes inactive
            // we also use resetReadAndFlushIfNeeded(...) in this case.
            // See https://github.com/netty/netty/issues/5716
            ResetReadAndFlushIfNeeded(this._ctx);
            return this._ctx.CloseAsync();
        }

        public override void ChannelWritabilityChanged(IChannelHandlerContext ctx)
        {
            // Only the change to unwritable forces out what is pending. Becoming writable again
            // just passes the event on.
            if (!ctx.Channel.IsWritable)
            {
                // To ensure we not miss a flush when the channel
                // becomes unwritable we flush what is pending.
                FlushIfNeeded(ctx);
            }

            ctx.FireChannelWritabilityChanged();
        }

        /// <summary>
        /// Pending writes are flushed before the handler leaves the pipeline, so they are not left
        /// unflushed.
        /// </summary>
        public override void HandlerRemoved(IChannelHandlerContext ctx) => FlushIfNeeded(ctx);

        private void ResetReadAndFlushIfNeeded(IChannelHandlerContext ctx)
        {
            _readInProgress = false;
            FlushIfNeeded(ctx);
        }

        private void FlushIfNeeded(IChannelHandlerContext ctx)
        {
            if (_flushPendingCount > 0)
            {
                FlushNow(ctx);
            }
        }

        /// <summary>
        /// Any scheduled flush is cancelled first, because this flush covers everything pending.
        /// </summary>
        private void FlushNow(IChannelHandlerContext ctx)
        {
            CancelScheduledFlush();
            _flushPendingCount = 0;
            ctx.Flush();
        }

        private void ScheduleFlush(IChannelHandlerContext ctx)
        {
            // Only one scheduled flush exists at a time. Later flushes before it runs just raise
            // the count.
            if (_nextScheduledFlush is null)
            {
                // Run as soon as possible, but still yield to give a chance for additional writes to enqueue.
                _nextScheduledFlush = new CancellationTokenSource();
                ctx.Channel.EventLoop.SubmitAsync(_flushTask, _nextScheduledFlush.Token);
            }
        }

        private void CancelScheduledFlush()
        {
            // Cancel anything pending
            if (!(_nextScheduledFlush is null))
            {
                _nextScheduledFlush.Cancel(false);
                // Clearing the source lets the next ScheduleFlush submit a fresh task.
                _nextScheduledFlush = null;
            }
        }

        private int FlushTask()
        {
            // State is checked again because a read may have started after scheduling. In that
            // case ChannelReadComplete does the flush instead.
            if (_flushPendingCount > 0 && !_readInProgress)
            {
                // There is pending flush now and no read is in progress.
                _flushPendingCount = 0;
                _ctx.Flush();
                _nextScheduledFlush = null;
            }
            // Always return 0 as the return value is never used.
            return 0;
        }
    }
}
