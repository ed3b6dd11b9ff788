// Stand-in for the DotNetty.Transport.Libuv package, which NuGet does not serve here: only the types Creator references, handing on to DotNetty's managed socket transport (MultithreadEventLoopGroup, TcpServerSocketChannel).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DotNetty.Common.Concurrency;
using DotNetty.Transport.Channels;
using DotNetty.Transport.Channels.Sockets;

namespace DotNetty.Transport.Libuv
{
    public class DispatcherEventLoopGroup : AbstractEventExecutorGroup, IEventLoopGroup
    {
        private readonly MultithreadEventLoopGroup loops = new MultithreadEventLoopGroup(1);

        public override bool IsShutdown => loops.IsShutdown;
        public override bool IsTerminated => loops.IsTerminated;
        public override bool IsShuttingDown => loops.IsShuttingDown;
        public override Task TerminationCompletion => loops.TerminationCompletion;
        IEnumerable<IEventLoop> IEventLoopGroup.Items => ((IEventLoopGroup)loops).Items;
        public override IEventExecutor GetNext() => loops.GetNext();
        IEventLoop IEventLoopGroup.GetNext() => ((IEventLoopGroup)loops).GetNext();
        public Task RegisterAsync(IChannel channel) => ((IEventLoopGroup)loops).RegisterAsync(channel);
        public override Task ShutdownGracefullyAsync(TimeSpan quietPeriod, TimeSpan timeout) => loops.ShutdownGracefullyAsync(quietPeriod, timeout);
        protected override IEnumerable<IEventExecutor> GetItems() => loops.Items;
    }

    public class WorkerEventLoopGroup : AbstractEventExecutorGroup, IEventLoopGroup
    {
        private readonly MultithreadEventLoopGroup loops;

        /// <summary>
        /// The dispatcher argument is ignored and the workers are a plain managed loop group,
        /// whereas the libuv package's workers receive accepted connections from their dispatcher.
        /// </summary>
        public WorkerEventLoopGroup(DispatcherEventLoopGroup eventLoopGroup, int eventLoopCount) => loops = new MultithreadEventLoopGroup(eventLoopCount);

        public override bool IsShutdown => loops.IsShutdown;
        public override bool IsTerminated => loops.IsTerminated;
        public override bool IsShuttingDown => loops.IsShuttingDown;
        public override Task TerminationCompletion => loops.TerminationCompletion;
        IEnumerable<IEventLoop> IEventLoopGroup.Items => ((IEventLoopGroup)loops).Items;
        public override IEventExecutor GetNext() => loops.GetNext();
        IEventLoop IEventLoopGroup.GetNext() => ((IEventLoopGroup)loops).GetNext();
        public Task RegisterAsync(IChannel channel) => ((IEventLoopGroup)loops).RegisterAsync(channel);
        public override Task ShutdownGracefullyAsync(TimeSpan quietPeriod, TimeSpan timeout) => loops.ShutdownGracefullyAsync(quietPeriod, timeout);
        protected override IEnumerable<IEventExecutor> GetItems() => loops.Items;
    }

    /// <summary>
    /// Here a managed socket channel; the libuv package's TcpServerChannel runs on native libuv
    /// handles instead.
    /// </summary>
    public class TcpServerChannel : TcpServerSocketChannel { }
}

namespace DotNetty.Transport.Libuv.Native
{
    public class OperationException : Exception { }
}
