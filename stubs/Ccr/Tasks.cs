// Stand-in for Microsoft's CCR library (Microsoft.Ccr.Core), written from the project's callers.
// Tasks, the dispatcher queue (the .NET thread pool), iterators, Arbiter and CcrServiceBase.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Microsoft.Ccr.Core
{
    public delegate void Handler();
    public delegate void Handler<T>(T t);
    public delegate void Handler<T0, T1>(T0 a, T1 b);
    public delegate IEnumerator<ITask> IteratorHandler();
    public delegate IEnumerator<ITask> IteratorHandler<T>(T t);
    public delegate IEnumerator<ITask> IteratorHandler<T0, T1>(T0 a, T1 b);
    public delegate IEnumerator<ITask> IteratorHandler<T0, T1, T2>(T0 a, T1 b, T2 c);

    public interface ITask
    {
        DispatcherQueue TaskQueue { get; set; }
        // Runs (or, for receivers and arbiters, activates) the task on the calling thread.
        void Execute();
    }

    // The library's own tasks start with a callback run once their handler (and its iterator) has ended.
    interface IStartable
    {
        void Start(DispatcherQueue queue, Action done);
    }

    // Only named by DispatcherQueue's constructor: every queue runs on the .NET thread pool.
    public class Dispatcher
    {
        public Dispatcher() { }
        /// <summary>
        /// Both arguments are dropped in this stub and no threads are made, whereas the library's
        /// Dispatcher starts threadCount threads of its own, under that name, to run the queues
        /// bound to it.
        /// </summary>
        public Dispatcher(int threadCount, string name) { }
    }

    public class DispatcherQueue
    {
        internal static readonly DispatcherQueue Default = new DispatcherQueue();

        static DispatcherQueue()
        {
            // Handlers may block (serial ports, waits); more ready threads keep the others moving.
            int workers, io;
            ThreadPool.GetMinThreads(out workers, out io);
            if (workers < 32) ThreadPool.SetMinThreads(32, io);
        }

        public DispatcherQueue() : this("default", null) { }
        /// <summary>
        /// The dispatcher argument is ignored here; in the library a queue hands its tasks to the
        /// threads of the dispatcher it is given.
        /// </summary>
        public DispatcherQueue(string name, Dispatcher dispatcher) { Name = name; }

        public string Name { get; private set; }

        public void Enqueue(ITask task) { Start(this, task, null); }

        volatile bool _disposed;

        // A disposed queue runs no more tasks.
        public void Dispose() { _disposed = true; }

        internal void Run(Action action)
        {
            if (_disposed) return;
            ThreadPool.UnsafeQueueUserWorkItem(delegate
            {
                try { action(); }
                catch (Exception e) { Console.WriteLine("CCR: exception in handler: " + e); }
            }, null);
        }

        internal static void Start(DispatcherQueue queue, ITask task, Action done)
        {
            if (queue == null) queue = Default;
            task.TaskQueue = queue;
            IStartable startable = task as IStartable;
            if (startable != null)
                startable.Start(queue, done);
            else
                queue.Run(delegate { try { task.Execute(); } finally { if (done != null) done(); } });
        }
    }

    static class Iterators
    {
        // Runs an iterator: each yielded task is activated and the iterator goes on, on a pool
        // thread, once that task has finished. An exception ends the iterator.
        internal static void Run(DispatcherQueue queue, IteratorHandler start, Action done)
        {
            IEnumerator<ITask> it = null;
            try { it = start(); }
            catch (Exception e) { Console.WriteLine("CCR: exception in iterator: " + e); }
            Step(queue, it, done);
        }

        static void Step(DispatcherQueue queue, IEnumerator<ITask> it, Action done)
        {
            ITask next = null;
            while (next == null)
            {
                bool more = false;
                try { more = it != null && it.MoveNext(); if (more) next = it.Current; }
                catch (Exception e) { Console.WriteLine("CCR: exception in iterator: " + e); }
                if (!more)
                {
                    if (it != null) it.Dispose();
                    if (done != null) done();
                    return;
                }
            }
            DispatcherQueue.Start(queue, next, delegate { queue.Run(delegate { Step(queue, it, done); }); });
        }
    }

    public class IterativeTask : ITask, IStartable
    {
        readonly IteratorHandler _handler;
        public IterativeTask(IteratorHandler handler) { _handler = handler; }
        public DispatcherQueue TaskQueue { get; set; }
        public void Execute() { Iterators.Run(TaskQueue ?? DispatcherQueue.Default, _handler, null); }
        void IStartable.Start(DispatcherQueue queue, Action done) { queue.Run(delegate { Iterators.Run(queue, _handler, done); }); }
    }

    public class IterativeTask<T> : IterativeTask
    {
        public IterativeTask(T arg, IteratorHandler<T> handler) : base(delegate { return handler(arg); }) { }
    }

    sealed class HandlerTask : ITask, IStartable
    {
        readonly Handler _handler;
        public HandlerTask(Handler handler) { _handler = handler; }
        public DispatcherQueue TaskQueue { get; set; }
        public void Execute() { _handler(); }
        void IStartable.Start(DispatcherQueue queue, Action done) { queue.Run(delegate { try { _handler(); } finally { if (done != null) done(); } }); }
    }

    // ExecuteToCompletion: runs the inner task on the given queue; done when the inner task is.
    sealed class CompletionTask : ITask, IStartable
    {
        readonly DispatcherQueue _queue;
        readonly ITask _inner;
        public CompletionTask(DispatcherQueue queue, ITask inner) { _queue = queue; _inner = inner; }
        public DispatcherQueue TaskQueue { get; set; }
        public void Execute() { DispatcherQueue.Start(_queue ?? TaskQueue, _inner, null); }
        void IStartable.Start(DispatcherQueue queue, Action done) { DispatcherQueue.Start(_queue ?? queue, _inner, done); }
    }

    public static class Arbiter
    {
        public static void Activate(DispatcherQueue queue, params ITask[] tasks)
        {
            foreach (ITask task in tasks)
                DispatcherQueue.Start(queue, task, null);
        }

        public static ITask FromHandler(Handler handler) { return new HandlerTask(handler); }
        public static ITask FromIteratorHandler(IteratorHandler handler) { return new IterativeTask(handler); }
        public static ITask ExecuteToCompletion(DispatcherQueue queue, ITask task) { return new CompletionTask(queue, task); }

        public static ReceiverTask Receive<T>(bool persist, Port<T> port, Handler<T> handler)
            => new Arbiters.Receiver<T>(persist, port, handler, null);

        public static ReceiverTask ReceiveWithIterator<T>(bool persist, Port<T> port, IteratorHandler<T> handler)
            => new Arbiters.Receiver<T>(persist, port, null, handler);

        public static ReceiverTask JoinedReceive<T0, T1>(bool persist, Port<T0> port0, Port<T1> port1, Handler<T0, T1> handler)
            => new Arbiters.JoinReceiver<T0, T1>(persist, port0, port1, handler);

        public static ReceiverTask MultipleItemReceive<T>(bool persist, Port<T> port, int count, Handler<T[]> handler)
            => new Arbiters.MultipleItemReceiver<T>(persist, port, count, handler);

        public static Choice Choice(params ReceiverTask[] receivers) { return new Choice(receivers); }

        public static Choice Choice<T0, T1>(PortSet<T0, T1> portSet, Handler<T0> handler0, Handler<T1> handler1)
            => new Choice(Receive(false, portSet.P0, handler0), Receive(false, portSet.P1, handler1));

        public static Choice Choice<T0, T1, T2>(PortSet<T0, T1, T2> portSet, Handler<T0> handler0, Handler<T1> handler1, Handler<T2> handler2)
            => new Choice(Receive(false, portSet.P0, handler0), Receive(false, portSet.P1, handler1), Receive(false, portSet.P2, handler2));

        public static Interleave Interleave(TeardownReceiverGroup teardown, ExclusiveReceiverGroup exclusive, ConcurrentReceiverGroup concurrent)
            => new Interleave(teardown, exclusive, concurrent);
    }

    public class CcrServiceBase
    {
        public CcrServiceBase() : this(new DispatcherQueue()) { }
        public CcrServiceBase(DispatcherQueue queue) { TaskQueue = queue; }

        protected DispatcherQueue TaskQueue { get; set; }

        protected void Activate(params ITask[] tasks) { Arbiter.Activate(TaskQueue, tasks); }

        // A fresh port that gets DateTime.Now once, from a timer, after the given time (at least a
        // millisecond, so that a zero time too fires after the caller has gone on).
        protected Port<DateTime> TimeoutPort(int milliseconds)
        {
            Port<DateTime> port = new Port<DateTime>();
            System.Threading.Tasks.Task.Delay(Math.Max(1, milliseconds)).ContinueWith(delegate { port.Post(DateTime.Now); });
            return port;
        }

        protected void SpawnIterator(IteratorHandler handler) { Activate(new IterativeTask(handler)); }
        protected void SpawnIterator<T0>(T0 a, IteratorHandler<T0> handler) { Activate(new IterativeTask(delegate { return handler(a); })); }
        protected void SpawnIterator<T0, T1>(T0 a, T1 b, IteratorHandler<T0, T1> handler) { Activate(new IterativeTask(delegate { return handler(a, b); })); }
        protected void SpawnIterator<T0, T1, T2>(T0 a, T1 b, T2 c, IteratorHandler<T0, T1, T2> handler) { Activate(new IterativeTask(delegate { return handler(a, b, c); })); }
    }
}
