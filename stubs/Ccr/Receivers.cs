// Stand-in for Microsoft's CCR library (Microsoft.Ccr.Core), written from the project's callers.
// Receivers, Choice and Interleave. Lock order is always arbiter lock, then port lock; ports never
// call out while holding their lock, and no user handler runs under any lock.
using System;
using System.Collections.Generic;

namespace Microsoft.Ccr.Core
{
    // What a receiver answers to when it wants to fire: itself alone, a Choice or an Interleave.
    abstract class Arbitration
    {
        internal readonly object Lock = new object();
        internal abstract bool MayRun(ReceiverTask r);    // under Lock
        internal abstract void Claim(ReceiverTask r);     // under Lock, once r has taken its items
        internal abstract void Release(ReceiverTask r);   // when r's handler (and iterator) has ended
    }

    public abstract class ReceiverTask : ITask, IStartable
    {
        internal readonly bool Persist;
        internal Arbitration Owner;
        internal DispatcherQueue Queue;
        internal int Kind;      // in an interleave: 0 concurrent, 1 exclusive, 2 teardown
        bool _fired;

        internal ReceiverTask(bool persist) { Persist = persist; }

        public DispatcherQueue TaskQueue { get { return Queue; } set { Queue = value; } }
        public void Execute() { ((IStartable)this).Start(Queue, null); }

        void IStartable.Start(DispatcherQueue queue, Action done)
        {
            Queue = queue ?? DispatcherQueue.Default;
            Owner = new Alone(done);
            Attach();
            Notify();
        }

        internal abstract void Attach();
        internal abstract void Detach();
        // Takes the item(s) this receiver needs from its port(s) and returns the work to run with
        // them (the work calls its argument when done), or null when they are not there.
        internal abstract Action<Action> Take();
        // The stamp of the post that would let this receiver fire: long.MaxValue when it cannot.
        internal abstract long Oldest();
        internal long Waiting { get { return _fired ? long.MaxValue : Oldest(); } }

        // Called after every post to one of its ports, and whenever its arbiter may let it run.
        internal void Notify()
        {
            Arbitration owner = Owner;
            if (owner == null) return;
            while (true)
            {
                Action<Action> work;
                lock (owner.Lock)
                {
                    if (_fired || !owner.MayRun(this)) return;
                    work = Take();
                    if (work == null) return;
                    if (!Persist) { _fired = true; Detach(); }
                    owner.Claim(this);
                }
                Queue.Run(delegate { work(delegate { owner.Release(this); }); });
                if (!Persist) return;
            }
        }

        internal static Action<Action> Work(Handler handler)
        {
            return delegate(Action done) { try { handler(); } finally { done(); } };
        }

        sealed class Alone : Arbitration
        {
            Action _done;
            public Alone(Action done) { _done = done; }
            internal override bool MayRun(ReceiverTask r) { return true; }
            internal override void Claim(ReceiverTask r) { }
            internal override void Release(ReceiverTask r)
            {
                Action done = System.Threading.Interlocked.Exchange(ref _done, null);
                if (done != null) done();
            }
        }
    }

    // Fires without taking the item: what a PortSet<T0,T1> converted to Choice waits on.
    sealed class PeekReceiver<T> : ReceiverTask
    {
        readonly Port<T> _port;
        public PeekReceiver(Port<T> port) : base(false) { _port = port; }
        internal override void Attach() { _port.Attach(this); }
        internal override void Detach() { _port.Detach(this); }
        internal override Action<Action> Take() { return _port.ItemCount > 0 ? Work(delegate { }) : null; }
        internal override long Oldest() { return _port.Oldest; }
    }

    // The first branch to get its items wins; the others are withdrawn at once.
    public class Choice : ITask, IStartable
    {
        readonly ReceiverTask[] _branches;

        public Choice(params ReceiverTask[] branches) { _branches = branches; }

        public DispatcherQueue TaskQueue { get; set; }
        public void Execute() { ((IStartable)this).Start(TaskQueue, null); }

        void IStartable.Start(DispatcherQueue queue, Action done)
        {
            Decider decider = new Decider(_branches, done);
            foreach (ReceiverTask b in _branches) { b.Queue = queue ?? DispatcherQueue.Default; b.Owner = decider; }
            lock (decider.Lock)
                foreach (ReceiverTask b in _branches) b.Attach();
            foreach (ReceiverTask b in _branches) b.Notify();
        }

        sealed class Decider : Arbitration
        {
            readonly ReceiverTask[] _branches;
            readonly Action _done;
            bool _decided;
            public Decider(ReceiverTask[] branches, Action done) { _branches = branches; _done = done; }
            internal override bool MayRun(ReceiverTask r) { return !_decided; }
            internal override void Claim(ReceiverTask r)
            {
                _decided = true;
                foreach (ReceiverTask b in _branches) b.Detach();
            }
            internal override void Release(ReceiverTask r) { if (_done != null) _done(); }
        }
    }

    public abstract class ReceiverGroup
    {
        internal readonly ReceiverTask[] Receivers;
        internal ReceiverGroup(ReceiverTask[] receivers) { Receivers = receivers ?? new ReceiverTask[0]; }
    }

    public class TeardownReceiverGroup : ReceiverGroup { public TeardownReceiverGroup(params ReceiverTask[] receivers) : base(receivers) { } }
    public class ExclusiveReceiverGroup : ReceiverGroup { public ExclusiveReceiverGroup(params ReceiverTask[] receivers) : base(receivers) { } }
    public class ConcurrentReceiverGroup : ReceiverGroup { public ConcurrentReceiverGroup(params ReceiverTask[] receivers) : base(receivers) { } }

    // Concurrent handlers may overlap; an exclusive or teardown handler runs alone. A claim lasts
    // until the handler's iterator has ended. Items wait in their ports while the claim is busy,
    // and the exclusive and teardown ones get it in the order they were posted.
    public class Interleave : ITask, IStartable
    {
        readonly Claims _claims;

        public Interleave(TeardownReceiverGroup teardown, ExclusiveReceiverGroup exclusive, ConcurrentReceiverGroup concurrent)
        {
            _claims = new Claims();
            _claims.Add(concurrent.Receivers, 0);
            _claims.Add(exclusive.Receivers, 1);
            _claims.Add(teardown.Receivers, 2);
        }

        public Interleave(ExclusiveReceiverGroup exclusive, ConcurrentReceiverGroup concurrent)
            : this(new TeardownReceiverGroup(), exclusive, concurrent) { }

        public DispatcherQueue TaskQueue { get; set; }
        public void Execute() { ((IStartable)this).Start(TaskQueue, null); }

        void IStartable.Start(DispatcherQueue queue, Action done)
        {
            lock (_claims.Lock)
            {
                if (_claims.Active || _claims.Torn) return;
                _claims.Active = true;
                _claims.Queue = queue ?? DispatcherQueue.Default;
                _claims.Done = done;
                foreach (ReceiverTask r in _claims.Receivers) _claims.Attach(r);
            }
            _claims.NotifyAll();
        }

        // Moves the other interleave's receivers under this interleave's claim.
        public void CombineWith(Interleave other)
        {
            List<ReceiverTask> moved;
            lock (other._claims.Lock)
            {
                moved = new List<ReceiverTask>(other._claims.Receivers);
                other._claims.Receivers.Clear();
                if (other._claims.Active)
                    foreach (ReceiverTask r in moved) r.Detach();
                other._claims.Torn = true;
            }
            bool active;
            lock (_claims.Lock)
            {
                if (_claims.Torn) return;
                _claims.Receivers.AddRange(moved);
                active = _claims.Active;
                if (active)
                    foreach (ReceiverTask r in moved) _claims.Attach(r);
            }
            if (active)
                foreach (ReceiverTask r in moved) r.Notify();
        }

        sealed class Claims : Arbitration
        {
            internal readonly List<ReceiverTask> Receivers = new List<ReceiverTask>();
            internal bool Active, Torn;
            internal DispatcherQueue Queue;
            internal Action Done;
            int _concurrent;
            bool _exclusive;

            internal void Add(ReceiverTask[] receivers, int kind)
            {
                foreach (ReceiverTask r in receivers) { r.Kind = kind; Receivers.Add(r); }
            }

            internal void Attach(ReceiverTask r) { r.Queue = Queue; r.Owner = this; r.Attach(); }

            internal override bool MayRun(ReceiverTask r)
            {
                if (Torn || _exclusive) return false;
                if (r.Kind == 0) return true;
                if (_concurrent > 0) return false;
                long mine = r.Waiting;
                foreach (ReceiverTask x in Receivers)
                    if (x.Kind != 0 && x != r && x.Waiting < mine) return false;
                return true;
            }

            internal override void Claim(ReceiverTask r)
            {
                if (r.Kind == 0) { _concurrent++; return; }
                _exclusive = true;
                if (r.Kind == 2)
                {
                    Torn = true;
                    foreach (ReceiverTask x in Receivers) x.Detach();
                }
            }

            internal override void Release(ReceiverTask r)
            {
                lock (Lock)
                {
                    if (r.Kind == 0) _concurrent--;
                    else _exclusive = false;
                }
                if (r.Kind == 2) { if (Done != null) Done(); }
                else NotifyAll(r.Kind != 0);
            }

            internal void NotifyAll() { NotifyAll(false); }

            // Exclusive and teardown receivers are offered the free claim before concurrent ones,
            // except after an exclusive handler: then the waiting concurrent ones go first, so that
            // neither kind starves while the other keeps coming.
            void NotifyAll(bool concurrentFirst)
            {
                List<ReceiverTask> all;
                lock (Lock) { if (Torn) return; all = new List<ReceiverTask>(Receivers); }
                foreach (ReceiverTask r in all) if ((r.Kind == 0) == concurrentFirst) r.Notify();
                foreach (ReceiverTask r in all) if ((r.Kind == 0) != concurrentFirst) r.Notify();
            }
        }
    }
}

namespace Microsoft.Ccr.Core.Arbiters
{
    // What Arbiter.Receive and ReceiveWithIterator return.
    sealed class Receiver<T> : ReceiverTask
    {
        readonly Port<T> _port;
        readonly Handler<T> _handler;
        readonly IteratorHandler<T> _iterator;

        public Receiver(bool persist, Port<T> port, Handler<T> handler, IteratorHandler<T> iterator)
            : base(persist) { _port = port; _handler = handler; _iterator = iterator; }

        internal override void Attach() { _port.Attach(this); }
        internal override void Detach() { _port.Detach(this); }

        internal override Action<Action> Take()
        {
            T item;
            if (!_port.Test(out item)) return null;
            if (_iterator == null) return Work(delegate { _handler(item); });
            DispatcherQueue queue = Queue;
            return delegate(Action done) { Iterators.Run(queue, delegate { return _iterator(item); }, done); };
        }

        internal override long Oldest() { return _port.Oldest; }
    }

    // Fires when both ports hold an item, taking one from each.
    sealed class JoinReceiver<T0, T1> : ReceiverTask
    {
        readonly Port<T0> _port0;
        readonly Port<T1> _port1;
        readonly Handler<T0, T1> _handler;

        public JoinReceiver(bool persist, Port<T0> port0, Port<T1> port1, Handler<T0, T1> handler)
            : base(persist) { _port0 = port0; _port1 = port1; _handler = handler; }

        internal override void Attach() { _port0.Attach(this); _port1.Attach(this); }
        internal override void Detach() { _port0.Detach(this); _port1.Detach(this); }

        internal override Action<Action> Take()
        {
            T0 a;
            T1 b;
            long stamp;
            if (_port0.ItemCount == 0 || _port1.ItemCount == 0 || !_port0.Test(out a, out stamp)) return null;
            if (!_port1.Test(out b)) { _port0.PutBack(a, stamp); return null; }
            return Work(delegate { _handler(a, b); });
        }

        // A join is ready when its later item arrives.
        internal override long Oldest() { return Math.Max(_port0.Oldest, _port1.Oldest); }
    }

    // Fires when the port holds count items, taking them all at once.
    sealed class MultipleItemReceiver<T> : ReceiverTask
    {
        readonly Port<T> _port;
        readonly int _count;
        readonly Handler<T[]> _handler;

        public MultipleItemReceiver(bool persist, Port<T> port, int count, Handler<T[]> handler)
            : base(persist) { _port = port; _count = count; _handler = handler; }

        internal override void Attach() { _port.Attach(this); }
        internal override void Detach() { _port.Detach(this); }

        internal override Action<Action> Take()
        {
            T[] items = _port.TestMany(_count);
            if (items == null) return null;
            return Work(delegate { _handler(items); });
        }

        internal override long Oldest() { return _port.ItemCount >= _count ? _port.Oldest : long.MaxValue; }
    }
}
