using System;
using System.Xml.Serialization;

using submgr = Microsoft.Dss.Services.SubscriptionManager;
using dssp = Microsoft.Dss.ServiceModel.Dssp;
using dss = Microsoft.Dss.Core;
using dssphttp = Microsoft.Dss.Core.DsspHttp;
using W3C.Soap;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;

namespace Galroro.Services.MD23.Hardware.Proxy
{
    /// <summary>
    /// MD23Hardware Proxy
    /// </summary>
    [ServicePort(), XmlType(IncludeInSchema = false)]
    public class MD23HardwareOperations
        : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace, HttpGet, HttpPost, SelectiveSubscribe, Subscribe, SetMotorPower, SetAccelerationRate, SetPollDelay, SetAutomaticSpeed, SetAutomaticMotorTimeout, SetConfiguration, SetSpeedAndTurn, SetMotorPowers, AllStop, ResetEncoders, Enable>
    {
        #region default Dssp operations

        /// <summary>
        /// Dssp default lookup
        /// </summary>
        /// <returns>LookupResponse or Fault</returns>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup()
        {
            // Every operation in this class follows the same pattern: build a body, wrap it in its
            // operation message, post it to this port, and return the operation's response port.
            // Post returns at once; the reply or Fault arrives later on that port.
            LookupRequestType body = new LookupRequestType();
            DsspDefaultLookup op = new DsspDefaultLookup(body);
            this.Post(op);
            // The returned port receives exactly one of the two outcomes for this request, a
            // response or a Fault, so a receiver on it should handle both.
            return op.ResponsePort;
        }

        /// <summary>
        /// Dssp default lookup
        /// </summary>
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of LookupResponse or Fault</returns>
        public virtual Choice DsspDefaultLookup(out DsspDefaultLookup operation)
        {
            // The out overloads return the same response port typed as Choice, which lets the
            // caller wait on either outcome while also keeping the operation message.
            LookupRequestType body = new LookupRequestType();
            DsspDefaultLookup op = new DsspDefaultLookup(body);
            // The out parameter is set before posting, so it is assigned on every path and refers
            // to the very message that was sent.
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Dssp default lookup
        /// </summary>
        /// <returns>LookupResponse or Fault</returns>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup(LookupRequestType body)
        {
            // Throughout this class a null body is replaced by a default-constructed one rather
            // than rejected, so a null never leaves this proxy.
            if (body == null) body = new LookupRequestType();
            DsspDefaultLookup op = new DsspDefaultLookup((LookupRequestType)body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Dssp default lookup
        /// </summary>
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of LookupResponse or Fault</returns>
        public virtual Choice DsspDefaultLookup(LookupRequestType body, out DsspDefaultLookup operation)
        {
            if (body == null) body = new LookupRequestType();
            DsspDefaultLookup op = new DsspDefaultLookup((LookupRequestType)body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Dssp default drop
        /// </summary>
        /// <returns>DefaultDropResponseType or Fault</returns>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop()
        {
            // Drop is posted like any other operation; the caller learns the outcome only from the
            // response port.
            DropRequestType body = new DropRequestType();
            DsspDefaultDrop op = new DsspDefaultDrop(body);
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Dssp default drop
        /// </summary>
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of DefaultDropResponseType or Fault</returns>
        public virtual Choice DsspDefaultDrop(out DsspDefaultDrop operation)
        {
            DropRequestType body = new DropRequestType();
            DsspDefaultDrop op = new DsspDefaultDrop(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Dssp default drop
        /// </summary>
        /// <returns>DefaultDropResponseType or Fault</returns>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop(DropRequestType body)
        {
            // Null becomes a default drop request, so the drop is still sent.
            if (body == null) body = new DropRequestType();
            DsspDefaultDrop op = new DsspDefaultDrop((DropRequestType)body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Dssp default drop
        /// </summary>
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of DefaultDropResponseType or Fault</returns>
        public virtual Choice DsspDefaultDrop(DropRequestType body, out DsspDefaultDrop operation)
        {
            if (body == null) body = new DropRequestType();
            DsspDefaultDrop op = new DsspDefaultDrop((DropRequestType)body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Get the state of the service
        /// </summary>
        /// <returns>MD23HardwareState or Fault</returns>
        public virtual PortSet<MD23HardwareState, Fault> Get()
        {
            // Get always sends a default request; the state comes back on the response port, or a
            // Fault in its place.
            GetRequestType body = new GetRequestType();
            Get op = new Get(body);
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Get the state of the service
        /// </summary>
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of MD23HardwareState or Fault</returns>
        public virtual Choice Get(out Get operation)
        {
            GetRequestType body = new GetRequestType();
            Get op = new Get(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Get the state of the service
        /// </summary>
        /// <returns>MD23HardwareState or Fault</returns>
        public virtual PortSet<MD23HardwareState, Fault> Get(GetRequestType body)
        {
            // A null request is swapped for a default one, giving the same result as the
            // parameterless Get.
            if (body == null) body = new GetRequestType();
            Get op = new Get((GetRequestType)body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Get the state of the service
        /// </summary>
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of MD23HardwareState or Fault</returns>
        public virtual Choice Get(GetRequestType body, out Get operation)
        {
            if (body == null) body = new GetRequestType();
            Get op = new Get((GetRequestType)body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Replaces the state of the MD23Hardware
        /// </summary>
        /// <returns>DefaultReplaceResponseType or Fault</returns>
        public virtual PortSet<DefaultReplaceResponseType, Fault> Replace()
        {
            // The parameterless overload always sends a default-constructed state, which means
            // calling it replaces the whole service state with defaults.
            MD23HardwareState body = new MD23HardwareState();
            Replace op = new Replace(body);
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Replaces the state of the MD23Hardware
        /// </summary>
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of DefaultReplaceResponseType or Fault</returns>
        public virtual Choice Replace(out Replace operation)
        {
            // Same as above: the state sent here is a fresh default instance, not the current
            // state.
            MD23HardwareState body = new MD23HardwareState();
            Replace op = new Replace(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Replaces the state of the MD23Hardware
        /// </summary>
        /// <returns>DefaultReplaceResponseType or Fault</returns>
        public virtual PortSet<DefaultReplaceResponseType, Fault> Replace(MD23HardwareState body)
        {
            // A null body is swapped for a newly constructed state, so Replace(null) still sends a
            // replace request and asks the service to take on a default state rather than failing
            // locally.
            if (body == null) body = new MD23HardwareState();
            Replace op = new Replace((MD23HardwareState)body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Replaces the state of the MD23Hardware
        /// </summary>
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of DefaultReplaceResponseType or Fault</returns>
        public virtual Choice Replace(MD23HardwareState body, out Replace operation)
        {
            // Null is not rejected here; it becomes a default state, with the same effect as the
            // parameterless Replace.
            if (body == null) body = new MD23HardwareState();
            Replace op = new Replace((MD23HardwareState)body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Http Get Handler
        /// </summary>
        /// <returns>HttpResponseType or Fault</returns>
        public virtual PortSet<HttpResponseType, Fault> HttpGet()
        {
            // The HTTP operations are posted to the port like the others; the response type
            // returned is the HTTP response, not the service state.
            HttpGetRequestType body = new HttpGetRequestType();
            HttpGet op = new HttpGet(body);
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Http Get Handler
        /// </summary>
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of HttpResponseType or Fault</returns>
        public virtual Choice HttpGet(out HttpGet operation)
        {
            HttpGetRequestType body = new HttpGetRequestType();
            HttpGet op = new HttpGet(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Http Get Handler
        /// </summary>
        /// <returns>HttpResponseType or Fault</returns>
        public virtual PortSet<HttpResponseType, Fault> HttpGet(HttpGetRequestType body)
        {
            // Null becomes a default HTTP GET request before posting.
            if (body == null) body = new HttpGetRequestType();
            HttpGet op = new HttpGet((HttpGetRequestType)body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Http Get Handler
        /// </summary>
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of HttpResponseType or Fault</returns>
        public virtual Choice HttpGet(HttpGetRequestType body, out HttpGet operation)
        {
            if (body == null) body = new HttpGetRequestType();
            HttpGet op = new HttpGet((HttpGetRequestType)body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Http Post Handler
        /// </summary>
        /// <returns>HttpResponseType or Fault</returns>
        public virtual PortSet<HttpResponseType, Fault> HttpPost()
        {
            // The parameterless HTTP POST sends an empty default request body.
            HttpPostRequestType body = new HttpPostRequestType();
            HttpPost op = new HttpPost(body);
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Http Post Handler
        /// </summary>
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of HttpResponseType or Fault</returns>
        public virtual Choice HttpPost(out HttpPost operation)
        {
            HttpPostRequestType body = new HttpPostRequestType();
            HttpPost op = new HttpPost(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Http Post Handler
        /// </summary>
        /// <returns>HttpResponseType or Fault</returns>
        public virtual PortSet<HttpResponseType, Fault> HttpPost(HttpPostRequestType body)
        {
            // Null becomes a default HTTP POST request before posting.
            if (body == null) body = new HttpPostRequestType();
            HttpPost op = new HttpPost((HttpPostRequestType)body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Http Post Handler
        /// </summary>
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of HttpResponseType or Fault</returns>
        public virtual Choice HttpPost(HttpPostRequestType body, out HttpPost operation)
        {
            if (body == null) body = new HttpPostRequestType();
            HttpPost op = new HttpPost((HttpPostRequestType)body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Dssp Default Subscription
        /// </summary>
        /// <param name="notificationPort">Notification port to post notifications</param>
        /// <param name="types">A params array of types to notify back</param>
        /// <returns>Subscribe response message or Fault</returns>
        public virtual PortSet<dssp.SubscribeResponseType, Fault> SelectiveSubscribe(IPort notificationPort, params Type[] types)
        {
            SelectiveSubscribe op = new SelectiveSubscribe();            
            // A fresh request body is made on every call, so in this overload no state is shared
            // between subscriptions.
            op.Body = new MySubscribeRequestType();
            // Both null and an empty params array skip the filter; calling with no types leaves
            // TypeFilter unset.
            if (types != null && types.Length > 0)
            {
                op.Body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; ++i)
                {
                    // The description string comes from the DSS service base, so the filter text
                    // matches what the service side compares against rather than a name built
                    // here.
                    op.Body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription( types[i] );
                }
            }
            
            // The notification port must be set before posting; once posted, notifications for
            // this subscription go to this port, while the subscribe result comes back on the
            // response port.
            op.NotificationPort = notificationPort;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Dssp Default Subscription
        /// </summary>
        /// <param name="operation">Operation instance created for this call</param>
        /// <param name="notificationPort">Notification port to post notifications</param>
        /// <param name="types">A params array of types to notify back</param>
        /// <returns>Choice of Subscribe response message or Fault</returns>
        public virtual Choice SelectiveSubscribe(IPort notificationPort, out SelectiveSubscribe operation, params Type[] types)
        {
            SelectiveSubscribe op = new SelectiveSubscribe();            
            // Assigning the out parameter first means it is set on every path through this method.
            operation = op;
            op.Body = new MySubscribeRequestType();
            if (types != null && types.Length > 0)
            {
                op.Body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; ++i)
                {
                    op.Body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription( types[i] );
                }
            }
            
            op.NotificationPort = notificationPort;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Dssp Default Subscription
        /// </summary>
        /// <param name="body">Subscribe request body</param>
        /// <param name="notificationPort">Notification port to post notifications</param>
        /// <param name="types">A params array of types to notify back</param>
        /// <returns>Subscribe response message or Fault</returns>
        public virtual PortSet<dssp.SubscribeResponseType, Fault> SelectiveSubscribe(MySubscribeRequestType body, IPort notificationPort, params Type[] types)
        {
            SelectiveSubscribe op = new SelectiveSubscribe();            
            // A caller-supplied body is used as is, not copied, so the type filter written below
            // lands on the caller's own object and stays there after this call returns. Reusing
            // one body for several subscriptions therefore carries the last filter forward.
            op.Body = body ?? new MySubscribeRequestType();
            if (types != null && types.Length > 0)
            {
                // Passing any types replaces whatever TypeFilter the supplied body already held;
                // there is no merge. With null or an empty array the body's existing filter is
                // left untouched, so a filter set by hand on the body survives only when no types
                // are passed.
                op.Body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; ++i)
                {
                    // Each filter entry sits at the same index as its type in the params array, so
                    // the array length and order match what the caller passed.
                    op.Body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription( types[i] );
                }
            }
            
            op.NotificationPort = notificationPort;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Dssp Default Subscription
        /// </summary>
        /// <param name="body">Subscribe request body</param>
        /// <param name="notificationPort">Notification port to post notifications</param>
        /// <param name="operation">Operation instance created for this call</param>
        /// <param name="types">A params array of types to notify back</param>
        /// <returns>Choice of Subscribe response message or Fault</returns>
        public virtual Choice SelectiveSubscribe(MySubscribeRequestType body, IPort notificationPort, out SelectiveSubscribe operation, params Type[] types)
        {
            SelectiveSubscribe op = new SelectiveSubscribe();            
            operation = op;
            // The operation is handed out before the body is filled in, but it is the same object,
            // so the caller sees the final body and filter through the out parameter once this
            // method returns.
            op.Body = body ?? new MySubscribeRequestType();
            if (types != null && types.Length > 0)
            {
                // This overwrites any TypeFilter already on the caller's body whenever at least
                // one type is given, exactly as in the overload without the out parameter.
                op.Body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; ++i)
                {
                    op.Body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription( types[i] );
                }
            }
            
            op.NotificationPort = notificationPort;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Dssp Default Subscription
        /// </summary>
        /// <param name="notificationPort">Notification port to post notifications</param>
        /// <param name="types">A params array of types to notify back</param>
        /// <returns>Subscribe response message or Fault</returns>
        public virtual PortSet<dssp.SubscribeResponseType, Fault> Subscribe(IPort notificationPort, params Type[] types)
        {
            Subscribe op = new Subscribe();            
            // The plain subscribe uses the standard DSS request type, while the selective form
            // uses its own request type; the two are not interchangeable as bodies.
            op.Body = new dssp.SubscribeRequestType();
            if (types != null && types.Length > 0)
            {
                op.Body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; ++i)
                {
                    op.Body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription( types[i] );
                }
            }
            
            // A null notification port is passed through unchanged; this proxy does not check it.
            op.NotificationPort = notificationPort;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Dssp Default Subscription
        /// </summary>
        /// <param name="operation">Operation instance created for this call</param>
        /// <param name="notificationPort">Notification port to post notifications</param>
        /// <param name="types">A params array of types to notify back</param>
        /// <returns>Choice of Subscribe response message or Fault</returns>
        public virtual Choice Subscribe(IPort notificationPort, out Subscribe operation, params Type[] types)
        {
            Subscribe op = new Subscribe();            
            operation = op;
            op.Body = new dssp.SubscribeRequestType();
            if (types != null && types.Length > 0)
            {
                op.Body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; ++i)
                {
                    op.Body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription( types[i] );
                }
            }
            
            op.NotificationPort = notificationPort;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Dssp Default Subscription
        /// </summary>
        /// <param name="body">Subscribe request body</param>
        /// <param name="notificationPort">Notification port to post notifications</param>
        /// <param name="types">A params array of types to notify back</param>
        /// <returns>Subscribe response message or Fault</returns>
        public virtual PortSet<dssp.SubscribeResponseType, Fault> Subscribe(dssp.SubscribeRequestType body, IPort notificationPort, params Type[] types)
        {
            Subscribe op = new Subscribe();            
            // Same rule as the selective form: a non-null body is posted as the caller's instance,
            // and passing types rewrites its TypeFilter in place.
            op.Body = body ?? new dssp.SubscribeRequestType();
            if (types != null && types.Length > 0)
            {
                // With no types the filter stays null on a freshly created body, so the
                // subscription carries no type restriction from this proxy.
                op.Body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; ++i)
                {
                    op.Body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription( types[i] );
                }
            }
            
            op.NotificationPort = notificationPort;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Dssp Default Subscription
        /// </summary>
        /// <param name="body">Subscribe request body</param>
        /// <param name="notificationPort">Notification port to post notifications</param>
        /// <param name="operation">Operation instance created for this call</param>
        /// <param name="types">A params array of types to notify back</param>
        /// <returns>Choice of Subscribe response message or Fault</returns>
        public virtual Choice Subscribe(dssp.SubscribeRequestType body, IPort notificationPort, out Subscribe operation, params Type[] types)
        {
            Subscribe op = new Subscribe();            
            operation = op;
            // The out operation already refers to the message before the body is set, so it always
            // holds the finished request.
            op.Body = body ?? new dssp.SubscribeRequestType();
            if (types != null && types.Length > 0)
            {
                op.Body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; ++i)
                {
                    op.Body.TypeFilter[i] = DsspServiceBase.GetTypeFilterDescription( types[i] );
                }
            }
            
            op.NotificationPort = notificationPort;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Set the power to a motor
        /// </summary>
        /// <returns>DefaultUpdateResponseType or Fault</returns>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetMotorPower(byte motorID, byte power)
        {
            // Both values are bytes, so each is limited to 0 through 255 by the type; anything
            // wider must be narrowed by the caller before this call.
            SetMotorPowerRequest body = new SetMotorPowerRequest(motorID, power);
            SetMotorPower op = new SetMotorPower(body);
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Set the power to a motor
        /// </summary>
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of DefaultUpdateResponseType or Fault</returns>
        public virtual Choice SetMotorPower(byte motorID, byte power, out SetMotorPower operation)
        {
            // This overload differs from the one above only in handing back the posted operation,
            // so the caller can inspect or reuse the message.
            SetMotorPowerRequest body = new SetMotorPowerRequest(motorID, power);
            SetMotorPower op = new SetMotorPower(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Set the power to a motor
        /// </summary>
        /// <returns>DefaultUpdateResponseType or Fault</returns>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetMotorPower(SetMotorPowerRequest body)
        {
            // A null request becomes a default-constructed one, so SetMotorPower(null) still posts
            // a command with whatever values that constructor gives, instead of failing locally.
            if (body == null) body = new SetMotorPowerRequest();
            SetMotorPower op = new SetMotorPower((SetMotorPowerRequest)body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Set the power to a motor
        /// </summary>
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of DefaultUpdateResponseType or Fault</returns>
        public virtual Choice SetMotorPower(SetMotorPowerRequest body, out SetMotorPower operation)
        {
            // As above, null is turned into a default request and still sent to the service.
            if (body == null) body = new SetMotorPowerRequest();
            SetMotorPower op = new SetMotorPower((SetMotorPowerRequest)body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Set the acceleration rate
        /// </summary>
        /// <returns>DefaultUpdateResponseType or Fault</returns>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetAccelerationRate()
        {
            // There is no way to pass a rate through this overload; the request always carries its
            // default-constructed values.
            SetAccelerationRateRequest body = new SetAccelerationRateRequest();
            SetAccelerationRate op = new SetAccelerationRate(body);
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Set the acceleration rate
        /// </summary>
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of DefaultUpdateResponseType or Fault</returns>
        public virtual Choice SetAccelerationRate(out SetAccelerationRate operation)
        {
            SetAccelerationRateRequest body = new SetAccelerationRateRequest();
            SetAccelerationRate op = new SetAccelerationRate(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Set the acceleration rate
        /// </summary>
        /// <returns>DefaultUpdateResponseType or Fault</returns>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetAccelerationRate(SetAccelerationRateRequest body)
        {
            // A null body is replaced with a default request and posted; no null ever reaches the
            // service through this proxy.
            if (body == null) body = new SetAccelerationRateRequest();
            SetAccelerationRate op = new SetAccelerationRate((SetAccelerationRateRequest)body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Set the acceleration rate
        /// </summary>
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of DefaultUpdateResponseType or Fault</returns>
        public virtual Choice SetAccelerationRate(SetAccelerationRateRequest body, out SetAccelerationRate operation)
        {
            if (body == null) body = new SetAccelerationRateRequest();
            SetAccelerationRate op = new SetAccelerationRate((SetAccelerationRateRequest)body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Set the delay between polling cycles
        /// </summary>
        /// <returns>DefaultUpdateResponseType or Fault</returns>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetPollDelay()
        {
            // The poll delay sent here is whatever the request's default constructor leaves in
            // place.
            SetPollDelayRequest body = new SetPollDelayRequest();
            SetPollDelay op = new SetPollDelay(body);
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Set the delay between polling cycles
        /// </summary>
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of DefaultUpdateResponseType or Fault</returns>
        public virtual Choice SetPollDelay(out SetPollDelay operation)
        {
            SetPollDelayRequest body = new SetPollDelayRequest();
            SetPollDelay op = new SetPollDelay(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Set the delay between polling cycles
        /// </summary>
        /// <returns>DefaultUpdateResponseType or Fault</returns>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetPollDelay(SetPollDelayRequest body)
        {
            // Null becomes a default request, so the call still changes the poll delay to that
            // default.
            if (body == null) body = new SetPollDelayRequest();
            SetPollDelay op = new SetPollDelay((SetPollDelayRequest)body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Set the delay between polling cycles
        /// </summary>
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of DefaultUpdateResponseType or Fault</returns>
        public virtual Choice SetPollDelay(SetPollDelayRequest body, out SetPollDelay operation)
        {
            if (body == null) body = new SetPollDelayRequest();
            SetPollDelay op = new SetPollDelay((SetPollDelayRequest)body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <returns>DefaultUpdateResponseType or Fault</returns>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetAutomaticSpeed()
        {
            // This overload posts a default-constructed automatic speed request; to send a chosen
            // value use the overload taking a body.
            SetAutomaticSpeedRequest body = new SetAutomaticSpeedRequest();
            SetAutomaticSpeed op = new SetAutomaticSpeed(body);
            this.Post(op);
            return op.ResponsePort;
        }

        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of DefaultUpdateResponseType or Fault</returns>
        public virtual Choice SetAutomaticSpeed(out SetAutomaticSpeed operation)
        {
            SetAutomaticSpeedRequest body = new SetAutomaticSpeedRequest();
            SetAutomaticSpeed op = new SetAutomaticSpeed(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <returns>DefaultUpdateResponseType or Fault</returns>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetAutomaticSpeed(SetAutomaticSpeedRequest body)
        {
            // Null input is replaced by a default request and posted anyway.
            if (body == null) body = new SetAutomaticSpeedRequest();
            SetAutomaticSpeed op = new SetAutomaticSpeed((SetAutomaticSpeedRequest)body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of DefaultUpdateResponseType or Fault</returns>
        public virtual Choice SetAutomaticSpeed(SetAutomaticSpeedRequest body, out SetAutomaticSpeed operation)
        {
            if (body == null) body = new SetAutomaticSpeedRequest();
            SetAutomaticSpeed op = new SetAutomaticSpeed((SetAutomaticSpeedRequest)body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <returns>DefaultUpdateResponseType or Fault</returns>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetAutomaticMotorTimeout()
        {
            // The timeout request sent here always holds its default-constructed values.
            SetAutomaticMotorTimeoutRequest body = new SetAutomaticMotorTimeoutRequest();
            SetAutomaticMotorTimeout op = new SetAutomaticMotorTimeout(body);
            this.Post(op);
            return op.ResponsePort;
        }

        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of DefaultUpdateResponseType or Fault</returns>
        public virtual Choice SetAutomaticMotorTimeout(out SetAutomaticMotorTimeout operation)
        {
            SetAutomaticMotorTimeoutRequest body = new SetAutomaticMotorTimeoutRequest();
            SetAutomaticMotorTimeout op = new SetAutomaticMotorTimeout(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <returns>DefaultUpdateResponseType or Fault</returns>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetAutomaticMotorTimeout(SetAutomaticMotorTimeoutRequest body)
        {
            // A null body becomes a default request, so the setting is still sent with default
            // values.
            if (body == null) body = new SetAutomaticMotorTimeoutRequest();
            SetAutomaticMotorTimeout op = new SetAutomaticMotorTimeout((SetAutomaticMotorTimeoutRequest)body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of DefaultUpdateResponseType or Fault</returns>
        public virtual Choice SetAutomaticMotorTimeout(SetAutomaticMotorTimeoutRequest body, out SetAutomaticMotorTimeout operation)
        {
            if (body == null) body = new SetAutomaticMotorTimeoutRequest();
            SetAutomaticMotorTimeout op = new SetAutomaticMotorTimeout((SetAutomaticMotorTimeoutRequest)body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Set the hardware's configuration
        /// </summary>
        /// <returns>DefaultUpdateResponseType or Fault</returns>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetConfiguration()
        {
            // The parameterless overload sends a default configuration request, not the current
            // configuration.
            SetConfigurationRequest body = new SetConfigurationRequest();
            SetConfiguration op = new SetConfiguration(body);
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Set the hardware's configuration
        /// </summary>
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of DefaultUpdateResponseType or Fault</returns>
        public virtual Choice SetConfiguration(out SetConfiguration operation)
        {
            SetConfigurationRequest body = new SetConfigurationRequest();
            SetConfiguration op = new SetConfiguration(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Set the hardware's configuration
        /// </summary>
        /// <returns>DefaultUpdateResponseType or Fault</returns>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetConfiguration(SetConfigurationRequest body)
        {
            // Null is replaced by a default configuration request, which is still posted.
            if (body == null) body = new SetConfigurationRequest();
            SetConfiguration op = new SetConfiguration((SetConfigurationRequest)body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Set the hardware's configuration
        /// </summary>
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of DefaultUpdateResponseType or Fault</returns>
        public virtual Choice SetConfiguration(SetConfigurationRequest body, out SetConfiguration operation)
        {
            if (body == null) body = new SetConfigurationRequest();
            SetConfiguration op = new SetConfiguration((SetConfigurationRequest)body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Set speed and turn
        /// </summary>
        /// <returns>DefaultUpdateResponseType or Fault</returns>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetSpeedAndTurn()
        {
            // Speed and turn here come only from the request's default constructor.
            SetSpeedAndTurnRequest body = new SetSpeedAndTurnRequest();
            SetSpeedAndTurn op = new SetSpeedAndTurn(body);
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Set speed and turn
        /// </summary>
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of DefaultUpdateResponseType or Fault</returns>
        public virtual Choice SetSpeedAndTurn(out SetSpeedAndTurn operation)
        {
            SetSpeedAndTurnRequest body = new SetSpeedAndTurnRequest();
            SetSpeedAndTurn op = new SetSpeedAndTurn(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Set speed and turn
        /// </summary>
        /// <returns>DefaultUpdateResponseType or Fault</returns>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetSpeedAndTurn(SetSpeedAndTurnRequest body)
        {
            // A null body still produces a command, built from a default request.
            if (body == null) body = new SetSpeedAndTurnRequest();
            SetSpeedAndTurn op = new SetSpeedAndTurn((SetSpeedAndTurnRequest)body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Set speed and turn
        /// </summary>
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of DefaultUpdateResponseType or Fault</returns>
        public virtual Choice SetSpeedAndTurn(SetSpeedAndTurnRequest body, out SetSpeedAndTurn operation)
        {
            if (body == null) body = new SetSpeedAndTurnRequest();
            SetSpeedAndTurn op = new SetSpeedAndTurn((SetSpeedAndTurnRequest)body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Set the power to a motor
        /// </summary>
        /// <returns>DefaultUpdateResponseType or Fault</returns>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetMotorPowers()
        {
            // Both motor powers sent here come from the default-constructed request.
            SetMotorPowersRequest body = new SetMotorPowersRequest();
            SetMotorPowers op = new SetMotorPowers(body);
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Set the power to a motor
        /// </summary>
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of DefaultUpdateResponseType or Fault</returns>
        public virtual Choice SetMotorPowers(out SetMotorPowers operation)
        {
            SetMotorPowersRequest body = new SetMotorPowersRequest();
            SetMotorPowers op = new SetMotorPowers(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Set the power to a motor
        /// </summary>
        /// <returns>DefaultUpdateResponseType or Fault</returns>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetMotorPowers(SetMotorPowersRequest body)
        {
            // Null becomes a default request and is posted, so motor powers are still set to those
            // defaults.
            if (body == null) body = new SetMotorPowersRequest();
            SetMotorPowers op = new SetMotorPowers((SetMotorPowersRequest)body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Set the power to a motor
        /// </summary>
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of DefaultUpdateResponseType or Fault</returns>
        public virtual Choice SetMotorPowers(SetMotorPowersRequest body, out SetMotorPowers operation)
        {
            if (body == null) body = new SetMotorPowersRequest();
            SetMotorPowers op = new SetMotorPowers((SetMotorPowersRequest)body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <returns>DefaultUpdateResponseType or Fault</returns>
        public virtual PortSet<DefaultUpdateResponseType, Fault> AllStop()
        {
            // A stop request needs no values from the caller; a default instance is sent.
            AllStopRequest body = new AllStopRequest();
            AllStop op = new AllStop(body);
            this.Post(op);
            return op.ResponsePort;
        }

        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of DefaultUpdateResponseType or Fault</returns>
        public virtual Choice AllStop(out AllStop operation)
        {
            AllStopRequest body = new AllStopRequest();
            AllStop op = new AllStop(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <returns>DefaultUpdateResponseType or Fault</returns>
        public virtual PortSet<DefaultUpdateResponseType, Fault> AllStop(AllStopRequest body)
        {
            // A null body is replaced and the stop command is still posted.
            if (body == null) body = new AllStopRequest();
            AllStop op = new AllStop((AllStopRequest)body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of DefaultUpdateResponseType or Fault</returns>
        public virtual Choice AllStop(AllStopRequest body, out AllStop operation)
        {
            if (body == null) body = new AllStopRequest();
            AllStop op = new AllStop((AllStopRequest)body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <returns>DefaultUpdateResponseType or Fault</returns>
        public virtual PortSet<DefaultUpdateResponseType, Fault> ResetEncoders()
        {
            // The reset request is sent with default values; the caller supplies nothing.
            ResetEncodersRequest body = new ResetEncodersRequest();
            ResetEncoders op = new ResetEncoders(body);
            this.Post(op);
            return op.ResponsePort;
        }

        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of DefaultUpdateResponseType or Fault</returns>
        public virtual Choice ResetEncoders(out ResetEncoders operation)
        {
            ResetEncodersRequest body = new ResetEncodersRequest();
            ResetEncoders op = new ResetEncoders(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <returns>DefaultUpdateResponseType or Fault</returns>
        public virtual PortSet<DefaultUpdateResponseType, Fault> ResetEncoders(ResetEncodersRequest body)
        {
            // Null input still results in an encoder reset being posted, using a default request.
            if (body == null) body = new ResetEncodersRequest();
            ResetEncoders op = new ResetEncoders((ResetEncodersRequest)body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of DefaultUpdateResponseType or Fault</returns>
        public virtual Choice ResetEncoders(ResetEncodersRequest body, out ResetEncoders operation)
        {
            if (body == null) body = new ResetEncodersRequest();
            ResetEncoders op = new ResetEncoders((ResetEncodersRequest)body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Enable or Disable MD23Hardware Service
        /// </summary>
        /// <returns>DefaultUpdateResponseType or Fault</returns>
        public virtual PortSet<DefaultUpdateResponseType, Fault> Enable()
        {
            // Whether this enables or disables depends entirely on the default-constructed
            // request; the caller cannot choose in this overload.
            EnableRequest body = new EnableRequest();
            Enable op = new Enable(body);
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Enable or Disable MD23Hardware Service
        /// </summary>
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of DefaultUpdateResponseType or Fault</returns>
        public virtual Choice Enable(out Enable operation)
        {
            EnableRequest body = new EnableRequest();
            Enable op = new Enable(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Enable or Disable MD23Hardware Service
        /// </summary>
        /// <returns>DefaultUpdateResponseType or Fault</returns>
        public virtual PortSet<DefaultUpdateResponseType, Fault> Enable(EnableRequest body)
        {
            // A null body becomes a default request, so the call still sends an enable setting
            // taken from those defaults.
            if (body == null) body = new EnableRequest();
            Enable op = new Enable((EnableRequest)body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Enable or Disable MD23Hardware Service
        /// </summary>
        /// <param name="operation">Operation instance created for this call</param>
        /// <returns>Choice of DefaultUpdateResponseType or Fault</returns>
        public virtual Choice Enable(EnableRequest body, out Enable operation)
        {
            if (body == null) body = new EnableRequest();
            Enable op = new Enable((EnableRequest)body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        #endregion //default operations        

    }
}
