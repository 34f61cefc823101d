// Stand-in for Microsoft's CCR library (Microsoft.Ccr.Core), written from the project's callers.
// Typed port sets of 1 to 19 types (the largest the project declares): one Port<Ti> each,
// Pi, Post(Ti) and an implicit conversion to each Port<Ti>.

namespace Microsoft.Ccr.Core
{
    public class PortSet<T0> : PortSet
    {
        public PortSet() : base(new Port<T0>()) { }
        public Port<T0> P0 => (Port<T0>)Ports[0]; public void Post(T0 item) => P0.Post(item); public static implicit operator Port<T0>(PortSet<T0> s) => s.P0;
    }
    public class PortSet<T0, T1> : PortSet
    {
        public PortSet() : base(new Port<T0>(), new Port<T1>()) { }
        public Port<T0> P0 => (Port<T0>)Ports[0]; public void Post(T0 item) => P0.Post(item); public static implicit operator Port<T0>(PortSet<T0, T1> s) => s.P0;
        public Port<T1> P1 => (Port<T1>)Ports[1]; public void Post(T1 item) => P1.Post(item); public static implicit operator Port<T1>(PortSet<T0, T1> s) => s.P1;

        // Waits until either port holds an item, without taking it.
        public static implicit operator Choice(PortSet<T0, T1> s) => new Choice(new PeekReceiver<T0>(s.P0), new PeekReceiver<T1>(s.P1));
        // Take the waiting item out (default when there is none).
        public static explicit operator T0(PortSet<T0, T1> s) { T0 item; s.P0.Test(out item); return item; }
        public static explicit operator T1(PortSet<T0, T1> s) { T1 item; s.P1.Test(out item); return item; }
        public Choice Choice(Handler<T0> handler0, Handler<T1> handler1) => Arbiter.Choice(this, handler0, handler1);
    }
    public class PortSet<T0, T1, T2> : PortSet
    {
        public PortSet() : base(new Port<T0>(), new Port<T1>(), new Port<T2>()) { }
        public Port<T0> P0 => (Port<T0>)Ports[0]; public void Post(T0 item) => P0.Post(item); public static implicit operator Port<T0>(PortSet<T0, T1, T2> s) => s.P0;
        public Port<T1> P1 => (Port<T1>)Ports[1]; public void Post(T1 item) => P1.Post(item); public static implicit operator Port<T1>(PortSet<T0, T1, T2> s) => s.P1;
        public Port<T2> P2 => (Port<T2>)Ports[2]; public void Post(T2 item) => P2.Post(item); public static implicit operator Port<T2>(PortSet<T0, T1, T2> s) => s.P2;
    }
    public class PortSet<T0, T1, T2, T3> : PortSet
    {
        public PortSet() : base(new Port<T0>(), new Port<T1>(), new Port<T2>(), new Port<T3>()) { }
        public Port<T0> P0 => (Port<T0>)Ports[0]; public void Post(T0 item) => P0.Post(item); public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3> s) => s.P0;
        public Port<T1> P1 => (Port<T1>)Ports[1]; public void Post(T1 item) => P1.Post(item); public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3> s) => s.P1;
        public Port<T2> P2 => (Port<T2>)Ports[2]; public void Post(T2 item) => P2.Post(item); public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3> s) => s.P2;
        public Port<T3> P3 => (Port<T3>)Ports[3]; public void Post(T3 item) => P3.Post(item); public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3> s) => s.P3;
    }
    public class PortSet<T0, T1, T2, T3, T4> : PortSet
    {
        public PortSet() : base(new Port<T0>(), new Port<T1>(), new Port<T2>(), new Port<T3>(), new Port<T4>()) { }
        public Port<T0> P0 => (Port<T0>)Ports[0]; public void Post(T0 item) => P0.Post(item); public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4> s) => s.P0;
        public Port<T1> P1 => (Port<T1>)Ports[1]; public void Post(T1 item) => P1.Post(item); public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4> s) => s.P1;
        public Port<T2> P2 => (Port<T2>)Ports[2]; public void Post(T2 item) => P2.Post(item); public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4> s) => s.P2;
        public Port<T3> P3 => (Port<T3>)Ports[3]; public void Post(T3 item) => P3.Post(item); public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4> s) => s.P3;
        public Port<T4> P4 => (Port<T4>)Ports[4]; public void Post(T4 item) => P4.Post(item); public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4> s) => s.P4;
    }
    public class PortSet<T0, T1, T2, T3, T4, T5> : PortSet
    {
        public PortSet() : base(new Port<T0>(), new Port<T1>(), new Port<T2>(), new Port<T3>(), new Port<T4>(), new Port<T5>()) { }
        public Port<T0> P0 => (Port<T0>)Ports[0]; public void Post(T0 item) => P0.Post(item); public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4, T5> s) => s.P0;
        public Port<T1> P1 => (Port<T1>)Ports[1]; public void Post(T1 item) => P1.Post(item); public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4, T5> s) => s.P1;
        public Port<T2> P2 => (Port<T2>)Ports[2]; public void Post(T2 item) => P2.Post(item); public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4, T5> s) => s.P2;
        public Port<T3> P3 => (Port<T3>)Ports[3]; public void Post(T3 item) => P3.Post(item); public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4, T5> s) => s.P3;
        public Port<T4> P4 => (Port<T4>)Ports[4]; public void Post(T4 item) => P4.Post(item); public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4, T5> s) => s.P4;
        public Port<T5> P5 => (Port<T5>)Ports[5]; public void Post(T5 item) => P5.Post(item); public static implicit operator Port<T5>(PortSet<T0, T1, T2, T3, T4, T5> s) => s.P5;
    }
    public class PortSet<T0, T1, T2, T3, T4, T5, T6> : PortSet
    {
        public PortSet() : base(new Port<T0>(), new Port<T1>(), new Port<T2>(), new Port<T3>(), new Port<T4>(), new Port<T5>(), new Port<T6>()) { }
        public Port<T0> P0 => (Port<T0>)Ports[0]; public void Post(T0 item) => P0.Post(item); public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4, T5, T6> s) => s.P0;
        public Port<T1> P1 => (Port<T1>)Ports[1]; public void Post(T1 item) => P1.Post(item); public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4, T5, T6> s) => s.P1;
        public Port<T2> P2 => (Port<T2>)Ports[2]; public void Post(T2 item) => P2.Post(item); public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4, T5, T6> s) => s.P2;
        public Port<T3> P3 => (Port<T3>)Ports[3]; public void Post(T3 item) => P3.Post(item); public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4, T5, T6> s) => s.P3;
        public Port<T4> P4 => (Port<T4>)Ports[4]; public void Post(T4 item) => P4.Post(item); public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4, T5, T6> s) => s.P4;
        public Port<T5> P5 => (Port<T5>)Ports[5]; public void Post(T5 item) => P5.Post(item); public static implicit operator Port<T5>(PortSet<T0, T1, T2, T3, T4, T5, T6> s) => s.P5;
        public Port<T6> P6 => (Port<T6>)Ports[6]; public void Post(T6 item) => P6.Post(item); public static implicit operator Port<T6>(PortSet<T0, T1, T2, T3, T4, T5, T6> s) => s.P6;
    }
    public class PortSet<T0, T1, T2, T3, T4, T5, T6, T7> : PortSet
    {
        public PortSet() : base(new Port<T0>(), new Port<T1>(), new Port<T2>(), new Port<T3>(), new Port<T4>(), new Port<T5>(), new Port<T6>(), new Port<T7>()) { }
        public Port<T0> P0 => (Port<T0>)Ports[0]; public void Post(T0 item) => P0.Post(item); public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7> s) => s.P0;
        public Port<T1> P1 => (Port<T1>)Ports[1]; public void Post(T1 item) => P1.Post(item); public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7> s) => s.P1;
        public Port<T2> P2 => (Port<T2>)Ports[2]; public void Post(T2 item) => P2.Post(item); public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7> s) => s.P2;
        public Port<T3> P3 => (Port<T3>)Ports[3]; public void Post(T3 item) => P3.Post(item); public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7> s) => s.P3;
        public Port<T4> P4 => (Port<T4>)Ports[4]; public void Post(T4 item) => P4.Post(item); public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7> s) => s.P4;
        public Port<T5> P5 => (Port<T5>)Ports[5]; public void Post(T5 item) => P5.Post(item); public static implicit operator Port<T5>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7> s) => s.P5;
        public Port<T6> P6 => (Port<T6>)Ports[6]; public void Post(T6 item) => P6.Post(item); public static implicit operator Port<T6>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7> s) => s.P6;
        public Port<T7> P7 => (Port<T7>)Ports[7]; public void Post(T7 item) => P7.Post(item); public static implicit operator Port<T7>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7> s) => s.P7;
    }
    public class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8> : PortSet
    {
        public PortSet() : base(new Port<T0>(), new Port<T1>(), new Port<T2>(), new Port<T3>(), new Port<T4>(), new Port<T5>(), new Port<T6>(), new Port<T7>(), new Port<T8>()) { }
        public Port<T0> P0 => (Port<T0>)Ports[0]; public void Post(T0 item) => P0.Post(item); public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8> s) => s.P0;
        public Port<T1> P1 => (Port<T1>)Ports[1]; public void Post(T1 item) => P1.Post(item); public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8> s) => s.P1;
        public Port<T2> P2 => (Port<T2>)Ports[2]; public void Post(T2 item) => P2.Post(item); public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8> s) => s.P2;
        public Port<T3> P3 => (Port<T3>)Ports[3]; public void Post(T3 item) => P3.Post(item); public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8> s) => s.P3;
        public Port<T4> P4 => (Port<T4>)Ports[4]; public void Post(T4 item) => P4.Post(item); public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8> s) => s.P4;
        public Port<T5> P5 => (Port<T5>)Ports[5]; public void Post(T5 item) => P5.Post(item); public static implicit operator Port<T5>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8> s) => s.P5;
        public Port<T6> P6 => (Port<T6>)Ports[6]; public void Post(T6 item) => P6.Post(item); public static implicit operator Port<T6>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8> s) => s.P6;
        public Port<T7> P7 => (Port<T7>)Ports[7]; public void Post(T7 item) => P7.Post(item); public static implicit operator Port<T7>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8> s) => s.P7;
        public Port<T8> P8 => (Port<T8>)Ports[8]; public void Post(T8 item) => P8.Post(item); public static implicit operator Port<T8>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8> s) => s.P8;
    }
    public class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9> : PortSet
    {
        public PortSet() : base(new Port<T0>(), new Port<T1>(), new Port<T2>(), new Port<T3>(), new Port<T4>(), new Port<T5>(), new Port<T6>(), new Port<T7>(), new Port<T8>(), new Port<T9>()) { }
        public Port<T0> P0 => (Port<T0>)Ports[0]; public void Post(T0 item) => P0.Post(item); public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9> s) => s.P0;
        public Port<T1> P1 => (Port<T1>)Ports[1]; public void Post(T1 item) => P1.Post(item); public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9> s) => s.P1;
        public Port<T2> P2 => (Port<T2>)Ports[2]; public void Post(T2 item) => P2.Post(item); public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9> s) => s.P2;
        public Port<T3> P3 => (Port<T3>)Ports[3]; public void Post(T3 item) => P3.Post(item); public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9> s) => s.P3;
        public Port<T4> P4 => (Port<T4>)Ports[4]; public void Post(T4 item) => P4.Post(item); public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9> s) => s.P4;
        public Port<T5> P5 => (Port<T5>)Ports[5]; public void Post(T5 item) => P5.Post(item); public static implicit operator Port<T5>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9> s) => s.P5;
        public Port<T6> P6 => (Port<T6>)Ports[6]; public void Post(T6 item) => P6.Post(item); public static implicit operator Port<T6>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9> s) => s.P6;
        public Port<T7> P7 => (Port<T7>)Ports[7]; public void Post(T7 item) => P7.Post(item); public static implicit operator Port<T7>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9> s) => s.P7;
        public Port<T8> P8 => (Port<T8>)Ports[8]; public void Post(T8 item) => P8.Post(item); public static implicit operator Port<T8>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9> s) => s.P8;
        public Port<T9> P9 => (Port<T9>)Ports[9]; public void Post(T9 item) => P9.Post(item); public static implicit operator Port<T9>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9> s) => s.P9;
    }
    public class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> : PortSet
    {
        public PortSet() : base(new Port<T0>(), new Port<T1>(), new Port<T2>(), new Port<T3>(), new Port<T4>(), new Port<T5>(), new Port<T6>(), new Port<T7>(), new Port<T8>(), new Port<T9>(), new Port<T10>()) { }
        public Port<T0> P0 => (Port<T0>)Ports[0]; public void Post(T0 item) => P0.Post(item); public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> s) => s.P0;
        public Port<T1> P1 => (Port<T1>)Ports[1]; public void Post(T1 item) => P1.Post(item); public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> s) => s.P1;
        public Port<T2> P2 => (Port<T2>)Ports[2]; public void Post(T2 item) => P2.Post(item); public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> s) => s.P2;
        public Port<T3> P3 => (Port<T3>)Ports[3]; public void Post(T3 item) => P3.Post(item); public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> s) => s.P3;
        public Port<T4> P4 => (Port<T4>)Ports[4]; public void Post(T4 item) => P4.Post(item); public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> s) => s.P4;
        public Port<T5> P5 => (Port<T5>)Ports[5]; public void Post(T5 item) => P5.Post(item); public static implicit operator Port<T5>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> s) => s.P5;
        public Port<T6> P6 => (Port<T6>)Ports[6]; public void Post(T6 item) => P6.Post(item); public static implicit operator Port<T6>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> s) => s.P6;
        public Port<T7> P7 => (Port<T7>)Ports[7]; public void Post(T7 item) => P7.Post(item); public static implicit operator Port<T7>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> s) => s.P7;
        public Port<T8> P8 => (Port<T8>)Ports[8]; public void Post(T8 item) => P8.Post(item); public static implicit operator Port<T8>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> s) => s.P8;
        public Port<T9> P9 => (Port<T9>)Ports[9]; public void Post(T9 item) => P9.Post(item); public static implicit operator Port<T9>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> s) => s.P9;
        public Port<T10> P10 => (Port<T10>)Ports[10]; public void Post(T10 item) => P10.Post(item); public static implicit operator Port<T10>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> s) => s.P10;
    }
    public class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> : PortSet
    {
        public PortSet() : base(new Port<T0>(), new Port<T1>(), new Port<T2>(), new Port<T3>(), new Port<T4>(), new Port<T5>(), new Port<T6>(), new Port<T7>(), new Port<T8>(), new Port<T9>(), new Port<T10>(), new Port<T11>()) { }
        public Port<T0> P0 => (Port<T0>)Ports[0]; public void Post(T0 item) => P0.Post(item); public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> s) => s.P0;
        public Port<T1> P1 => (Port<T1>)Ports[1]; public void Post(T1 item) => P1.Post(item); public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> s) => s.P1;
        public Port<T2> P2 => (Port<T2>)Ports[2]; public void Post(T2 item) => P2.Post(item); public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> s) => s.P2;
        public Port<T3> P3 => (Port<T3>)Ports[3]; public void Post(T3 item) => P3.Post(item); public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> s) => s.P3;
        public Port<T4> P4 => (Port<T4>)Ports[4]; public void Post(T4 item) => P4.Post(item); public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> s) => s.P4;
        public Port<T5> P5 => (Port<T5>)Ports[5]; public void Post(T5 item) => P5.Post(item); public static implicit operator Port<T5>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> s) => s.P5;
        public Port<T6> P6 => (Port<T6>)Ports[6]; public void Post(T6 item) => P6.Post(item); public static implicit operator Port<T6>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> s) => s.P6;
        public Port<T7> P7 => (Port<T7>)Ports[7]; public void Post(T7 item) => P7.Post(item); public static implicit operator Port<T7>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> s) => s.P7;
        public Port<T8> P8 => (Port<T8>)Ports[8]; public void Post(T8 item) => P8.Post(item); public static implicit operator Port<T8>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> s) => s.P8;
        public Port<T9> P9 => (Port<T9>)Ports[9]; public void Post(T9 item) => P9.Post(item); public static implicit operator Port<T9>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> s) => s.P9;
        public Port<T10> P10 => (Port<T10>)Ports[10]; public void Post(T10 item) => P10.Post(item); public static implicit operator Port<T10>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> s) => s.P10;
        public Port<T11> P11 => (Port<T11>)Ports[11]; public void Post(T11 item) => P11.Post(item); public static implicit operator Port<T11>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> s) => s.P11;
    }
    public class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> : PortSet
    {
        public PortSet() : base(new Port<T0>(), new Port<T1>(), new Port<T2>(), new Port<T3>(), new Port<T4>(), new Port<T5>(), new Port<T6>(), new Port<T7>(), new Port<T8>(), new Port<T9>(), new Port<T10>(), new Port<T11>(), new Port<T12>()) { }
        public Port<T0> P0 => (Port<T0>)Ports[0]; public void Post(T0 item) => P0.Post(item); public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> s) => s.P0;
        public Port<T1> P1 => (Port<T1>)Ports[1]; public void Post(T1 item) => P1.Post(item); public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> s) => s.P1;
        public Port<T2> P2 => (Port<T2>)Ports[2]; public void Post(T2 item) => P2.Post(item); public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> s) => s.P2;
        public Port<T3> P3 => (Port<T3>)Ports[3]; public void Post(T3 item) => P3.Post(item); public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> s) => s.P3;
        public Port<T4> P4 => (Port<T4>)Ports[4]; public void Post(T4 item) => P4.Post(item); public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> s) => s.P4;
        public Port<T5> P5 => (Port<T5>)Ports[5]; public void Post(T5 item) => P5.Post(item); public static implicit operator Port<T5>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> s) => s.P5;
        public Port<T6> P6 => (Port<T6>)Ports[6]; public void Post(T6 item) => P6.Post(item); public static implicit operator Port<T6>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> s) => s.P6;
        public Port<T7> P7 => (Port<T7>)Ports[7]; public void Post(T7 item) => P7.Post(item); public static implicit operator Port<T7>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> s) => s.P7;
        public Port<T8> P8 => (Port<T8>)Ports[8]; public void Post(T8 item) => P8.Post(item); public static implicit operator Port<T8>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> s) => s.P8;
        public Port<T9> P9 => (Port<T9>)Ports[9]; public void Post(T9 item) => P9.Post(item); public static implicit operator Port<T9>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> s) => s.P9;
        public Port<T10> P10 => (Port<T10>)Ports[10]; public void Post(T10 item) => P10.Post(item); public static implicit operator Port<T10>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> s) => s.P10;
        public Port<T11> P11 => (Port<T11>)Ports[11]; public void Post(T11 item) => P11.Post(item); public static implicit operator Port<T11>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> s) => s.P11;
        public Port<T12> P12 => (Port<T12>)Ports[12]; public void Post(T12 item) => P12.Post(item); public static implicit operator Port<T12>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> s) => s.P12;
    }
    public class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> : PortSet
    {
        public PortSet() : base(new Port<T0>(), new Port<T1>(), new Port<T2>(), new Port<T3>(), new Port<T4>(), new Port<T5>(), new Port<T6>(), new Port<T7>(), new Port<T8>(), new Port<T9>(), new Port<T10>(), new Port<T11>(), new Port<T12>(), new Port<T13>()) { }
        public Port<T0> P0 => (Port<T0>)Ports[0]; public void Post(T0 item) => P0.Post(item); public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> s) => s.P0;
        public Port<T1> P1 => (Port<T1>)Ports[1]; public void Post(T1 item) => P1.Post(item); public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> s) => s.P1;
        public Port<T2> P2 => (Port<T2>)Ports[2]; public void Post(T2 item) => P2.Post(item); public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> s) => s.P2;
        public Port<T3> P3 => (Port<T3>)Ports[3]; public void Post(T3 item) => P3.Post(item); public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> s) => s.P3;
        public Port<T4> P4 => (Port<T4>)Ports[4]; public void Post(T4 item) => P4.Post(item); public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> s) => s.P4;
        public Port<T5> P5 => (Port<T5>)Ports[5]; public void Post(T5 item) => P5.Post(item); public static implicit operator Port<T5>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> s) => s.P5;
        public Port<T6> P6 => (Port<T6>)Ports[6]; public void Post(T6 item) => P6.Post(item); public static implicit operator Port<T6>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> s) => s.P6;
        public Port<T7> P7 => (Port<T7>)Ports[7]; public void Post(T7 item) => P7.Post(item); public static implicit operator Port<T7>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> s) => s.P7;
        public Port<T8> P8 => (Port<T8>)Ports[8]; public void Post(T8 item) => P8.Post(item); public static implicit operator Port<T8>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> s) => s.P8;
        public Port<T9> P9 => (Port<T9>)Ports[9]; public void Post(T9 item) => P9.Post(item); public static implicit operator Port<T9>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> s) => s.P9;
        public Port<T10> P10 => (Port<T10>)Ports[10]; public void Post(T10 item) => P10.Post(item); public static implicit operator Port<T10>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> s) => s.P10;
        public Port<T11> P11 => (Port<T11>)Ports[11]; public void Post(T11 item) => P11.Post(item); public static implicit operator Port<T11>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> s) => s.P11;
        public Port<T12> P12 => (Port<T12>)Ports[12]; public void Post(T12 item) => P12.Post(item); public static implicit operator Port<T12>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> s) => s.P12;
        public Port<T13> P13 => (Port<T13>)Ports[13]; public void Post(T13 item) => P13.Post(item); public static implicit operator Port<T13>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> s) => s.P13;
    }
    public class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> : PortSet
    {
        public PortSet() : base(new Port<T0>(), new Port<T1>(), new Port<T2>(), new Port<T3>(), new Port<T4>(), new Port<T5>(), new Port<T6>(), new Port<T7>(), new Port<T8>(), new Port<T9>(), new Port<T10>(), new Port<T11>(), new Port<T12>(), new Port<T13>(), new Port<T14>()) { }
        public Port<T0> P0 => (Port<T0>)Ports[0]; public void Post(T0 item) => P0.Post(item); public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> s) => s.P0;
        public Port<T1> P1 => (Port<T1>)Ports[1]; public void Post(T1 item) => P1.Post(item); public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> s) => s.P1;
        public Port<T2> P2 => (Port<T2>)Ports[2]; public void Post(T2 item) => P2.Post(item); public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> s) => s.P2;
        public Port<T3> P3 => (Port<T3>)Ports[3]; public void Post(T3 item) => P3.Post(item); public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> s) => s.P3;
        public Port<T4> P4 => (Port<T4>)Ports[4]; public void Post(T4 item) => P4.Post(item); public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> s) => s.P4;
        public Port<T5> P5 => (Port<T5>)Ports[5]; public void Post(T5 item) => P5.Post(item); public static implicit operator Port<T5>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> s) => s.P5;
        public Port<T6> P6 => (Port<T6>)Ports[6]; public void Post(T6 item) => P6.Post(item); public static implicit operator Port<T6>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> s) => s.P6;
        public Port<T7> P7 => (Port<T7>)Ports[7]; public void Post(T7 item) => P7.Post(item); public static implicit operator Port<T7>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> s) => s.P7;
        public Port<T8> P8 => (Port<T8>)Ports[8]; public void Post(T8 item) => P8.Post(item); public static implicit operator Port<T8>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> s) => s.P8;
        public Port<T9> P9 => (Port<T9>)Ports[9]; public void Post(T9 item) => P9.Post(item); public static implicit operator Port<T9>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> s) => s.P9;
        public Port<T10> P10 => (Port<T10>)Ports[10]; public void Post(T10 item) => P10.Post(item); public static implicit operator Port<T10>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> s) => s.P10;
        public Port<T11> P11 => (Port<T11>)Ports[11]; public void Post(T11 item) => P11.Post(item); public static implicit operator Port<T11>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> s) => s.P11;
        public Port<T12> P12 => (Port<T12>)Ports[12]; public void Post(T12 item) => P12.Post(item); public static implicit operator Port<T12>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> s) => s.P12;
        public Port<T13> P13 => (Port<T13>)Ports[13]; public void Post(T13 item) => P13.Post(item); public static implicit operator Port<T13>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> s) => s.P13;
        public Port<T14> P14 => (Port<T14>)Ports[14]; public void Post(T14 item) => P14.Post(item); public static implicit operator Port<T14>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> s) => s.P14;
    }
    public class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> : PortSet
    {
        public PortSet() : base(new Port<T0>(), new Port<T1>(), new Port<T2>(), new Port<T3>(), new Port<T4>(), new Port<T5>(), new Port<T6>(), new Port<T7>(), new Port<T8>(), new Port<T9>(), new Port<T10>(), new Port<T11>(), new Port<T12>(), new Port<T13>(), new Port<T14>(), new Port<T15>()) { }
        public Port<T0> P0 => (Port<T0>)Ports[0]; public void Post(T0 item) => P0.Post(item); public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> s) => s.P0;
        public Port<T1> P1 => (Port<T1>)Ports[1]; public void Post(T1 item) => P1.Post(item); public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> s) => s.P1;
        public Port<T2> P2 => (Port<T2>)Ports[2]; public void Post(T2 item) => P2.Post(item); public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> s) => s.P2;
        public Port<T3> P3 => (Port<T3>)Ports[3]; public void Post(T3 item) => P3.Post(item); public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> s) => s.P3;
        public Port<T4> P4 => (Port<T4>)Ports[4]; public void Post(T4 item) => P4.Post(item); public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> s) => s.P4;
        public Port<T5> P5 => (Port<T5>)Ports[5]; public void Post(T5 item) => P5.Post(item); public static implicit operator Port<T5>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> s) => s.P5;
        public Port<T6> P6 => (Port<T6>)Ports[6]; public void Post(T6 item) => P6.Post(item); public static implicit operator Port<T6>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> s) => s.P6;
        public Port<T7> P7 => (Port<T7>)Ports[7]; public void Post(T7 item) => P7.Post(item); public static implicit operator Port<T7>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> s) => s.P7;
        public Port<T8> P8 => (Port<T8>)Ports[8]; public void Post(T8 item) => P8.Post(item); public static implicit operator Port<T8>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> s) => s.P8;
        public Port<T9> P9 => (Port<T9>)Ports[9]; public void Post(T9 item) => P9.Post(item); public static implicit operator Port<T9>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> s) => s.P9;
        public Port<T10> P10 => (Port<T10>)Ports[10]; public void Post(T10 item) => P10.Post(item); public static implicit operator Port<T10>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> s) => s.P10;
        public Port<T11> P11 => (Port<T11>)Ports[11]; public void Post(T11 item) => P11.Post(item); public static implicit operator Port<T11>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> s) => s.P11;
        public Port<T12> P12 => (Port<T12>)Ports[12]; public void Post(T12 item) => P12.Post(item); public static implicit operator Port<T12>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> s) => s.P12;
        public Port<T13> P13 => (Port<T13>)Ports[13]; public void Post(T13 item) => P13.Post(item); public static implicit operator Port<T13>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> s) => s.P13;
        public Port<T14> P14 => (Port<T14>)Ports[14]; public void Post(T14 item) => P14.Post(item); public static implicit operator Port<T14>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> s) => s.P14;
        public Port<T15> P15 => (Port<T15>)Ports[15]; public void Post(T15 item) => P15.Post(item); public static implicit operator Port<T15>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> s) => s.P15;
    }
    public class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> : PortSet
    {
        public PortSet() : base(new Port<T0>(), new Port<T1>(), new Port<T2>(), new Port<T3>(), new Port<T4>(), new Port<T5>(), new Port<T6>(), new Port<T7>(), new Port<T8>(), new Port<T9>(), new Port<T10>(), new Port<T11>(), new Port<T12>(), new Port<T13>(), new Port<T14>(), new Port<T15>(), new Port<T16>()) { }
        public Port<T0> P0 => (Port<T0>)Ports[0]; public void Post(T0 item) => P0.Post(item); public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> s) => s.P0;
        public Port<T1> P1 => (Port<T1>)Ports[1]; public void Post(T1 item) => P1.Post(item); public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> s) => s.P1;
        public Port<T2> P2 => (Port<T2>)Ports[2]; public void Post(T2 item) => P2.Post(item); public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> s) => s.P2;
        public Port<T3> P3 => (Port<T3>)Ports[3]; public void Post(T3 item) => P3.Post(item); public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> s) => s.P3;
        public Port<T4> P4 => (Port<T4>)Ports[4]; public void Post(T4 item) => P4.Post(item); public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> s) => s.P4;
        public Port<T5> P5 => (Port<T5>)Ports[5]; public void Post(T5 item) => P5.Post(item); public static implicit operator Port<T5>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> s) => s.P5;
        public Port<T6> P6 => (Port<T6>)Ports[6]; public void Post(T6 item) => P6.Post(item); public static implicit operator Port<T6>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> s) => s.P6;
        public Port<T7> P7 => (Port<T7>)Ports[7]; public void Post(T7 item) => P7.Post(item); public static implicit operator Port<T7>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> s) => s.P7;
        public Port<T8> P8 => (Port<T8>)Ports[8]; public void Post(T8 item) => P8.Post(item); public static implicit operator Port<T8>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> s) => s.P8;
        public Port<T9> P9 => (Port<T9>)Ports[9]; public void Post(T9 item) => P9.Post(item); public static implicit operator Port<T9>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> s) => s.P9;
        public Port<T10> P10 => (Port<T10>)Ports[10]; public void Post(T10 item) => P10.Post(item); public static implicit operator Port<T10>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> s) => s.P10;
        public Port<T11> P11 => (Port<T11>)Ports[11]; public void Post(T11 item) => P11.Post(item); public static implicit operator Port<T11>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> s) => s.P11;
        public Port<T12> P12 => (Port<T12>)Ports[12]; public void Post(T12 item) => P12.Post(item); public static implicit operator Port<T12>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> s) => s.P12;
        public Port<T13> P13 => (Port<T13>)Ports[13]; public void Post(T13 item) => P13.Post(item); public static implicit operator Port<T13>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> s) => s.P13;
        public Port<T14> P14 => (Port<T14>)Ports[14]; public void Post(T14 item) => P14.Post(item); public static implicit operator Port<T14>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> s) => s.P14;
        public Port<T15> P15 => (Port<T15>)Ports[15]; public void Post(T15 item) => P15.Post(item); public static implicit operator Port<T15>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> s) => s.P15;
        public Port<T16> P16 => (Port<T16>)Ports[16]; public void Post(T16 item) => P16.Post(item); public static implicit operator Port<T16>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> s) => s.P16;
    }
    public class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> : PortSet
    {
        public PortSet() : base(new Port<T0>(), new Port<T1>(), new Port<T2>(), new Port<T3>(), new Port<T4>(), new Port<T5>(), new Port<T6>(), new Port<T7>(), new Port<T8>(), new Port<T9>(), new Port<T10>(), new Port<T11>(), new Port<T12>(), new Port<T13>(), new Port<T14>(), new Port<T15>(), new Port<T16>(), new Port<T17>()) { }
        public Port<T0> P0 => (Port<T0>)Ports[0]; public void Post(T0 item) => P0.Post(item); public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> s) => s.P0;
        public Port<T1> P1 => (Port<T1>)Ports[1]; public void Post(T1 item) => P1.Post(item); public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> s) => s.P1;
        public Port<T2> P2 => (Port<T2>)Ports[2]; public void Post(T2 item) => P2.Post(item); public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> s) => s.P2;
        public Port<T3> P3 => (Port<T3>)Ports[3]; public void Post(T3 item) => P3.Post(item); public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> s) => s.P3;
        public Port<T4> P4 => (Port<T4>)Ports[4]; public void Post(T4 item) => P4.Post(item); public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> s) => s.P4;
        public Port<T5> P5 => (Port<T5>)Ports[5]; public void Post(T5 item) => P5.Post(item); public static implicit operator Port<T5>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> s) => s.P5;
        public Port<T6> P6 => (Port<T6>)Ports[6]; public void Post(T6 item) => P6.Post(item); public static implicit operator Port<T6>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> s) => s.P6;
        public Port<T7> P7 => (Port<T7>)Ports[7]; public void Post(T7 item) => P7.Post(item); public static implicit operator Port<T7>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> s) => s.P7;
        public Port<T8> P8 => (Port<T8>)Ports[8]; public void Post(T8 item) => P8.Post(item); public static implicit operator Port<T8>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> s) => s.P8;
        public Port<T9> P9 => (Port<T9>)Ports[9]; public void Post(T9 item) => P9.Post(item); public static implicit operator Port<T9>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> s) => s.P9;
        public Port<T10> P10 => (Port<T10>)Ports[10]; public void Post(T10 item) => P10.Post(item); public static implicit operator Port<T10>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> s) => s.P10;
        public Port<T11> P11 => (Port<T11>)Ports[11]; public void Post(T11 item) => P11.Post(item); public static implicit operator Port<T11>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> s) => s.P11;
        public Port<T12> P12 => (Port<T12>)Ports[12]; public void Post(T12 item) => P12.Post(item); public static implicit operator Port<T12>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> s) => s.P12;
        public Port<T13> P13 => (Port<T13>)Ports[13]; public void Post(T13 item) => P13.Post(item); public static implicit operator Port<T13>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> s) => s.P13;
        public Port<T14> P14 => (Port<T14>)Ports[14]; public void Post(T14 item) => P14.Post(item); public static implicit operator Port<T14>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> s) => s.P14;
        public Port<T15> P15 => (Port<T15>)Ports[15]; public void Post(T15 item) => P15.Post(item); public static implicit operator Port<T15>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> s) => s.P15;
        public Port<T16> P16 => (Port<T16>)Ports[16]; public void Post(T16 item) => P16.Post(item); public static implicit operator Port<T16>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> s) => s.P16;
        public Port<T17> P17 => (Port<T17>)Ports[17]; public void Post(T17 item) => P17.Post(item); public static implicit operator Port<T17>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> s) => s.P17;
    }
    public class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> : PortSet
    {
        public PortSet() : base(new Port<T0>(), new Port<T1>(), new Port<T2>(), new Port<T3>(), new Port<T4>(), new Port<T5>(), new Port<T6>(), new Port<T7>(), new Port<T8>(), new Port<T9>(), new Port<T10>(), new Port<T11>(), new Port<T12>(), new Port<T13>(), new Port<T14>(), new Port<T15>(), new Port<T16>(), new Port<T17>(), new Port<T18>()) { }
        public Port<T0> P0 => (Port<T0>)Ports[0]; public void Post(T0 item) => P0.Post(item); public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> s) => s.P0;
        public Port<T1> P1 => (Port<T1>)Ports[1]; public void Post(T1 item) => P1.Post(item); public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> s) => s.P1;
        public Port<T2> P2 => (Port<T2>)Ports[2]; public void Post(T2 item) => P2.Post(item); public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> s) => s.P2;
        public Port<T3> P3 => (Port<T3>)Ports[3]; public void Post(T3 item) => P3.Post(item); public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> s) => s.P3;
        public Port<T4> P4 => (Port<T4>)Ports[4]; public void Post(T4 item) => P4.Post(item); public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> s) => s.P4;
        public Port<T5> P5 => (Port<T5>)Ports[5]; public void Post(T5 item) => P5.Post(item); public static implicit operator Port<T5>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> s) => s.P5;
        public Port<T6> P6 => (Port<T6>)Ports[6]; public void Post(T6 item) => P6.Post(item); public static implicit operator Port<T6>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> s) => s.P6;
        public Port<T7> P7 => (Port<T7>)Ports[7]; public void Post(T7 item) => P7.Post(item); public static implicit operator Port<T7>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> s) => s.P7;
        public Port<T8> P8 => (Port<T8>)Ports[8]; public void Post(T8 item) => P8.Post(item); public static implicit operator Port<T8>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> s) => s.P8;
        public Port<T9> P9 => (Port<T9>)Ports[9]; public void Post(T9 item) => P9.Post(item); public static implicit operator Port<T9>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> s) => s.P9;
        public Port<T10> P10 => (Port<T10>)Ports[10]; public void Post(T10 item) => P10.Post(item); public static implicit operator Port<T10>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> s) => s.P10;
        public Port<T11> P11 => (Port<T11>)Ports[11]; public void Post(T11 item) => P11.Post(item); public static implicit operator Port<T11>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> s) => s.P11;
        public Port<T12> P12 => (Port<T12>)Ports[12]; public void Post(T12 item) => P12.Post(item); public static implicit operator Port<T12>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> s) => s.P12;
        public Port<T13> P13 => (Port<T13>)Ports[13]; public void Post(T13 item) => P13.Post(item); public static implicit operator Port<T13>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> s) => s.P13;
        public Port<T14> P14 => (Port<T14>)Ports[14]; public void Post(T14 item) => P14.Post(item); public static implicit operator Port<T14>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> s) => s.P14;
        public Port<T15> P15 => (Port<T15>)Ports[15]; public void Post(T15 item) => P15.Post(item); public static implicit operator Port<T15>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> s) => s.P15;
        public Port<T16> P16 => (Port<T16>)Ports[16]; public void Post(T16 item) => P16.Post(item); public static implicit operator Port<T16>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> s) => s.P16;
        public Port<T17> P17 => (Port<T17>)Ports[17]; public void Post(T17 item) => P17.Post(item); public static implicit operator Port<T17>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> s) => s.P17;
        public Port<T18> P18 => (Port<T18>)Ports[18]; public void Post(T18 item) => P18.Post(item); public static implicit operator Port<T18>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> s) => s.P18;
    }
}
