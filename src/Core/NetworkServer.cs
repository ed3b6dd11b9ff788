/*
 * A singleton that configures and runs the DotNetty TCP listener. Start performs process-wide
 * setup: certificate validation, config logging, model refresh, localization and game ticking. It
 * then picks libuv event loops on Linux and managed ones elsewhere, builds each connection's
 * pipeline ending in ClientMessageHandler, binds the port, blocking until binding completes, and
 * hooks exception logging for the whole process. The class also pools MemoryStreams for reuse and
 * holds the one-byte Key shared by the codec handlers and XorBytes. Shutdown closes the listener
 * and both event-loop groups.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using DotNetty.Buffers;
using DotNetty.Codecs;
using DotNetty.Common.Concurrency;
using DotNetty.Handlers.Timeout;
using DotNetty.Transport.Bootstrapping;
using DotNetty.Transport.Channels;
using DotNetty.Transport.Channels.Sockets;
using DotNetty.Transport.Libuv;
using Dialogs;
using Localization;
using log4net;
using Microsoft.Extensions.DependencyInjection;

namespace Core
{
    public partial class NetworkServer
    {
        private static readonly ILog Log = LogManager.GetLogger(StringTable.GetString34(), MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Source of new streams whenever freeStreams is empty.
        /// </summary>
        public static readonly Microsoft.IO.RecyclableMemoryStreamManager StreamPool = new Microsoft.IO.RecyclableMemoryStreamManager();

        private static readonly NetworkServer instance = new NetworkServer();

        private bool isLocalServer;

        private string rootDirectory;

        /// <summary>
        /// Small streams handed back through ReturnStream, reused before asking StreamPool.
        /// </summary>
        private static ConcurrentQueue<MemoryStream> freeStreams = new ConcurrentQueue<MemoryStream>();

        /// <summary>
        /// Set to 135 in the constructor, and passed to the codec handlers when each connection's
        /// pipeline is built.
        /// </summary>
        private static byte key;

        private IEventLoopGroup bossGroup;

        private IEventLoopGroup workerGroup;

        private IChannel listenChannel;

        public static NetworkServer Instance2()
        {
            return NetworkServer.instance;
        }

        /// <summary>
        /// A stream may come from either pool. ReturnStream is the counterpart that clears or
        /// disposes it.
        /// </summary>
        public static MemoryStream RentStream()
        {
            MemoryStream item = default(MemoryStream);
            if (freeStreams.TryDequeue(out item))
            {
                return item;
            }
            return StreamPool.GetStream();
        }

        public static void ReturnStream(MemoryStream a)
        {
            // A stream shorter than one pool block is emptied and queued for reuse. A larger one
            // is disposed instead of being kept.
            if (((Stream)a).Length < StreamPool.BlockSize)
            {
                ((Stream)a).Position = 0L;
                ((Stream)a).SetLength(0L);
                freeStreams.Enqueue(a);
            }
            else
            {
                ((Stream)a).Dispose();
            }
        }

        public bool localServer
        {
            get
            {
                return this.isLocalServer;
            }
            private set
            {
                this.isLocalServer = value;
            }
        }

        public string rootDir
        {
            get
            {
                return this.rootDirectory;
            }
            set
            {
                this.rootDirectory = value;
            }
        }

        public static byte Key
        {
            get
            {
                return NetworkServer.key;
            }
            set
            {
                NetworkServer.key = value;
            }
        }

        public void Shutdown()
        {
            this.listenChannel?.CloseAsync();
            this.listenChannel = null;
            this.bossGroup?.ShutdownGracefullyAsync();
            this.bossGroup = null;
            this.workerGroup?.ShutdownGracefullyAsync();
            this.workerGroup = null;
        }

        private NetworkServer()
        {
            // Registers UserData types from the calling assembly, without extension types.
            MoonSharp.Interpreter.UserData.RegisterAssembly(null, false);
            this.rootDir = Directory.GetCurrentDirectory();
            NetworkServer.Key = 135;
        }

        private static bool ValidateServerCertificate(object a, X509Certificate b, X509Chain c, SslPolicyErrors e)
        {
            // Any policy error rejects the certificate, after its subject and the errors are
            // printed to the console.
            if (e == SslPolicyErrors.None)
            {
                return true;
            }
            Console.WriteLine(StringTable.mvl(), b.Subject, e.ToString());
            return false;
        }

        public void Start(int a, bool b)
        {
            // A second call is ignored while the listener exists.
            if (this.listenChannel != null)
            {
                return;
            }
            // Added alongside any callback already set. The protocol setting limits the process's
            // outgoing connections to TLS 1.0 through 1.2.
            ServicePointManager.ServerCertificateValidationCallback = (RemoteCertificateValidationCallback)Delegate.Combine(ServicePointManager.ServerCertificateValidationCallback, new RemoteCertificateValidationCallback(NetworkServer.ValidateServerCertificate));
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            ServerConfig.LogSettings();
            ModelRefresher.GetInstance().StartRefresh();
            // Set before any GameRoom is built, since the room constructor reads it for the
            // countdown length.
            this.localServer = b;
            Localizer.GetInstance().Load();
            GameManager.GetInstance().StartTicking();
            if (ServerConfig.isLinux)
            {
                // On Linux, a libuv dispatcher accepts connections and hands them to 4 worker
                // loops. Elsewhere, 1 accept thread and 4 worker threads are used.
                this.bossGroup = (IEventLoopGroup)new DispatcherEventLoopGroup();
                this.workerGroup = new WorkerEventLoopGroup((DispatcherEventLoopGroup)this.bossGroup, 4);
            }
            else
            {
                this.bossGroup = new MultithreadEventLoopGroup(1);
                this.workerGroup = new MultithreadEventLoopGroup(4);
            }
            ServerBootstrap serverBootstrap = new ServerBootstrap();
            serverBootstrap.Group(this.bossGroup, this.workerGroup);
            if (ServerConfig.isLinux)
            {
                serverBootstrap.Channel<TcpServerChannel>();
            }
            else
            {
                serverBootstrap.Channel<TcpServerSocketChannel>();
            }
            // The listener uses a backlog of 1000. Accepted connections keep Nagle enabled
            // (TcpNodelay false) and use TCP keepalive.
            serverBootstrap
                .Option(ChannelOption.SoBacklog, 1000)
                .Option(ChannelOption.TcpNodelay, true)
                .Option(ChannelOption.SoReuseaddr, true)
                .ChildOption(ChannelOption.SoReuseaddr, true)
                .ChildOption(ChannelOption.TcpNodelay, false)
                .ChildOption(ChannelOption.SoKeepalive, true)
                .ChildHandler(new ActionChannelInitializer<IChannel>(delegate (IChannel channel)
                {
                    IChannelPipeline pipeline = channel.Pipeline;
                    // Inbound data passes handlers in the order added and outbound data in
                    // reverse. The idle handler fires reader-idle after 120 seconds without reads.
                    pipeline.AddLast(new IChannelHandler[1]
                    {
                        new IdleStateHandler(120, 0, 0)
                    });
                    // Frames up to 204800 bytes, each starting with a 4-byte length at offset 0.
                    // The length is stripped before PacketDecoder sees the frame.
                    pipeline.AddLast(StringTable.pvx(), new LengthFieldBasedFrameDecoder(204800, 0, 4, 0, 4));
                    pipeline.AddLast(StringTable.pvy(), new PacketDecoder(NetworkServer.Key));
                    // Prepends a 4-byte length to each outgoing frame, mirroring the inbound
                    // decoder.
                    pipeline.AddLast(StringTable.pvz(), new LengthFieldPrepender(4));
                    pipeline.AddLast(StringTable.pwa(), new no(NetworkServer.Key));
                    pipeline.AddLast(StringTable.pwb(), new nm(NetworkServer.Key));
                    pipeline.AddLast(StringTable.pwc(), new FlushBatchHandler());
                    pipeline.AddLast(StringTable.peo(), new ClientMessageHandler());
                }));
            // Blocks until binding ends. A bind failure rethrows from a.Result in OnBound, and
            // Wait passes it to the caller as an AggregateException.
            serverBootstrap.BindAsync(a).ContinueWith(new Action<Task<IChannel>>(this.OnBound)).Wait();
            Log.Info(StringTable.mvm() + a + StringTable.mvn());
            // First-chance events fire for every thrown exception, even ones caught later, hence
            // the type filter in the handler.
            AppDomain.CurrentDomain.FirstChanceException += this.OnFirstChanceException;
            AppDomain.CurrentDomain.UnhandledException += this.OnUnhandledException;
            TaskScheduler.UnobservedTaskException += this.OnUnobservedTaskException;
        }

        private void OnFirstChanceException(object a, FirstChanceExceptionEventArgs b)
        {
            if (!(b.Exception is ThreadInterruptedException) && !(b.Exception is SocketException) && !(b.Exception is global::MoonSharp.Interpreter.ScriptRuntimeException) && !(b.Exception is global::MoonSharp.Interpreter.SyntaxErrorException) && !(b.Exception is System.Security.Cryptography.CryptographicException))
            {
                Log.Warn(StringTable.mvo(), b.Exception);
            }
        }

        private void OnUnhandledException(object a, UnhandledExceptionEventArgs b)
        {
            Log.Warn(StringTable.mvp(), b.ExceptionObject as Exception);
        }

        private void OnUnobservedTaskException(object a, UnobservedTaskExceptionEventArgs b)
        {
            // The exception is marked observed so the runtime does not escalate it. Handle returns
            // true for each inner exception, so none is rethrown.
            b.SetObserved();
            b.Exception.Handle(delegate (Exception e)
            {
                if (!(e is ClosedChannelException) && !(e is DotNetty.Transport.Libuv.Native.OperationException))
                {
                    Log.Warn(StringTable.pwd(), e);
                }
                return true;
            });
        }

        public static byte[] XorBytes(byte[] a, int b = 0, int c = -1)
        {
            // A negative c means through the end of the array. For example, length 10 with b 4
            // gives c 6, so indices 4 to 9 are XORed.
            if (c < 0)
            {
                c = a.Length - b;
            }
            for (int i = b; i < b + c; i++)
            {
                // Changes the array in place and returns it. Applying the same range twice
                // restores the original bytes.
                a[i] = (byte)(a[i] ^ NetworkServer.Key);
            }
            return a;
        }

        private void OnBound(Task<IChannel> a)
        {
            // Result rethrows the bind failure if binding did not succeed.
            this.listenChannel = a.Result;
        }
    }
}
