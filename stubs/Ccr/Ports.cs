// Stand-in for Microsoft's CCR library (Microsoft.Ccr.Core), written from the project's callers.
// Ports queue posted items in order, each stamped with its place in the order of all posts;
// receivers attached to a port are told after each post and take items under the port's lock.
using System;
using System.Collections.Generic;

namespace Microsoft.Ccr.Core
{
    public interface IPort
    {
        void PostUnknownType(object item);
        bool TryPostUnknownType(object item);
    }

    public interface IPortSet : IPort
    {
        IPort[] Ports { get; }
    }

    interface ITypedPort
    {
        Type ItemType { get; }
    }

    public class Port<T> : IPort, ITypedPort
    {
        readonly object _lock = new object();
        readonly LinkedList<T> _items = new LinkedList<T>();
        readonly LinkedList<long> _stamps = new LinkedList<long>();
        readonly List<ReceiverTask> _receivers = new List<ReceiverTask>();

        public void Post(T item)
        {
            ReceiverTask[] receivers;
            lock (_lock)
            {
                _items.AddLast(item);
                _stamps.AddLast(System.Threading.Interlocked.Increment(ref PortSet.Posted));
                receivers = _receivers.Count == 0 ? null : _receivers.ToArray();
            }
            if (receivers != null)
                foreach (ReceiverTask r in receivers)
                    r.Notify();
        }

        // Takes the oldest item, if any.
        public bool Test(out T item)
        {
            long stamp;
            return Test(out item, out stamp);
        }

        internal bool Test(out T item, out long stamp)
        {
            lock (_lock)
            {
                if (_items.Count == 0) { item = default(T); stamp = long.MaxValue; return false; }
                item = _items.First.Value;
                stamp = _stamps.First.Value;
                _items.RemoveFirst();
                _stamps.RemoveFirst();
                return true;
            }
        }

        // The stamp of the oldest item: long.MaxValue when there is none.
        internal long Oldest { get { lock (_lock) return _stamps.Count == 0 ? long.MaxValue : _stamps.First.Value; } }

        public int ItemCount { get { lock (_lock) return _items.Count; } }

        public void PostUnknownType(object item)
        {
            if (!TryPostUnknownType(item))
                throw new ArgumentException("Port<" + typeof(T).Name + "> cannot take " + (item == null ? "null" : item.GetType().FullName));
        }

        public bool TryPostUnknownType(object item)
        {
            if (!(item is T)) return false;
            Post((T)item);
            return true;
        }

        Type ITypedPort.ItemType { get { return typeof(T); } }

        internal void Attach(ReceiverTask r) { lock (_lock) _receivers.Add(r); }
        internal void Detach(ReceiverTask r) { lock (_lock) _receivers.Remove(r); }
        internal void PutBack(T item, long stamp) { lock (_lock) { _items.AddFirst(item); _stamps.AddFirst(stamp); } }

        // Takes exactly count items, or none when fewer are queued.
        internal T[] TestMany(int count)
        {
            lock (_lock)
            {
                if (_items.Count < count) return null;
                T[] result = new T[count];
                for (int i = 0; i < count; i++) { result[i] = _items.First.Value; _items.RemoveFirst(); _stamps.RemoveFirst(); }
                return result;
            }
        }
    }

    // Base of the typed port sets: an item goes to the port of its exact type, else to the first
    // port whose type it is assignable to.
    public class PortSet : IPortSet
    {
        // How many items have been posted to any port: the stamp of the latest.
        internal static long Posted;
        readonly IPort[] _ports;

        public PortSet(params IPort[] ports) { _ports = ports; }

        public IPort[] Ports { get { return _ports; } }

        public void PostUnknownType(object item)
        {
            if (!TryPostUnknownType(item))
                throw new ArgumentException("No port in " + GetType().Name + " takes " + (item == null ? "null" : item.GetType().FullName));
        }

        public bool TryPostUnknownType(object item)
        {
            if (item == null) return false;
            foreach (IPort p in _ports)
            {
                ITypedPort typed = p as ITypedPort;
                if (typed != null && typed.ItemType == item.GetType()) return p.TryPostUnknownType(item);
            }
            foreach (IPort p in _ports)
                if (p.TryPostUnknownType(item)) return true;
            return false;
        }
    }

    public class SuccessResult
    {
        public static readonly SuccessResult Instance = new SuccessResult();
    }

    public class SuccessFailurePort : PortSet<SuccessResult, Exception>
    {
    }
}
