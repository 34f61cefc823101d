/*
 * Wraps each message type of the SRF08 hardware service in typed helper methods on a CCR port set,
 * so callers can send a request without building the message by hand. Every helper builds the
 * operation object and fills its body, using a fresh default body when none or null is given. It
 * then posts the message to this same port set and returns the operation's response port, on which
 * the reply or a Fault arrives later. Each operation has four overloads: with or without a
 * caller-supplied body, and returning either the typed response port or a Choice plus the posted
 * operation through an out parameter. The two subscribe operations also turn an optional list of
 * CLR types into a type-filter string array and attach a notification port before posting.
 */
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using W3C.Soap;
using System;
using System.Xml.Serialization;
namespace Galroro.Services.SRF08.Hardware.Proxy{
    /// <summary>
    /// The generic argument list fixes which message types this port set accepts, and base.Post
    /// routes each message to the sub-port of its runtime type. Every helper below must therefore
    /// post one of these thirteen types, so a new operation needs its type listed here as well as
    /// its helpers.
    /// </summary>
    [ServicePort]
    [XmlType(IncludeInSchema = false)]
    public class SRF08HardwareOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace, HttpGet, HttpPost, ConfigureSensorPolling, SensorInput, AllSensorInput, ChangeI2CAddress, SelectiveSubscribe, Subscribe, SetSonarProperties>{
        /// <summary>
        /// The per-type ports come from the PortSet base constructor; the class keeps no fields of
        /// its own, so each helper call is independent of earlier ones.
        /// </summary>
        public SRF08HardwareOperations(){
        }

        // DsspDefaultLookup
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup(){
            DsspDefaultLookup op = new DsspDefaultLookup(new LookupRequestType());
            base.Post(op);
            return op.ResponsePort;
        }
        /// <summary>
        /// The Choice form lets the caller arbitrate directly between success and Fault. The out
        /// parameter hands back the posted message itself, so the caller can keep a reference to
        /// it.
        /// </summary>
        public virtual Choice DsspDefaultLookup(out DsspDefaultLookup operation){
            DsspDefaultLookup op = new DsspDefaultLookup(new LookupRequestType());
            operation = op;
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup(LookupRequestType body){
            DsspDefaultLookup op = new DsspDefaultLookup();
            // A null body is replaced by a new LookupRequestType, so the message is never posted
            // with a null body.
            op.Body = body ?? new LookupRequestType();
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual Choice DsspDefaultLookup(LookupRequestType body, out DsspDefaultLookup operation){
            DsspDefaultLookup op = new DsspDefaultLookup();
            // The out parameter and the body are both set before posting, because once the message
            // is on the port a handler may pick it up at any moment.
            operation = op;
            op.Body = body ?? new LookupRequestType();
            base.Post(op);
            return op.ResponsePort;
        }

        // DsspDefaultDrop
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop(){
            DsspDefaultDrop op = new DsspDefaultDrop(new DropRequestType());
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual Choice DsspDefaultDrop(out DsspDefaultDrop operation){
            DsspDefaultDrop op = new DsspDefaultDrop(new DropRequestType());
            operation = op;
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop(DropRequestType body){
            DsspDefaultDrop op = new DsspDefaultDrop();
            // Passing null gives the same body as the parameterless overload, a new
            // DropRequestType.
            op.Body = body ?? new DropRequestType();
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual Choice DsspDefaultDrop(DropRequestType body, out DsspDefaultDrop operation){
            DsspDefaultDrop op = new DsspDefaultDrop();
            operation = op;
            op.Body = body ?? new DropRequestType();
            base.Post(op);
            return op.ResponsePort;
        }

        // Get
        public virtual PortSet<SRF08HardwareState, Fault> Get(){
            Get op = new Get(new GetRequestType());
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual Choice Get(out Get operation){
            Get op = new Get(new GetRequestType());
            operation = op;
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual PortSet<SRF08HardwareState, Fault> Get(GetRequestType body){
            Get op = new Get();
            // A null body and the parameterless call both send a fresh GetRequestType, so
            // Get(null) and Get() post equivalent messages.
            op.Body = body ?? new GetRequestType();
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual Choice Get(GetRequestType body, out Get operation){
            Get op = new Get();
            operation = op;
            op.Body = body ?? new GetRequestType();
            base.Post(op);
            return op.ResponsePort;
        }

        // Replace
        public virtual PortSet<DefaultReplaceResponseType, Fault> Replace(){
            // Without an argument, the message carries a default-constructed SRF08HardwareState as
            // the replacement state, not a copy of any current values.
            Replace op = new Replace(new SRF08HardwareState());
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual Choice Replace(out Replace operation){
            Replace op = new Replace(new SRF08HardwareState());
            operation = op;
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual PortSet<DefaultReplaceResponseType, Fault> Replace(SRF08HardwareState body){
            Replace op = new Replace();
            // A null state is swapped for a default instance in the same way, so Replace(null) and
            // Replace() post equivalent bodies.
            op.Body = body ?? new SRF08HardwareState();
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual Choice Replace(SRF08HardwareState body, out Replace operation){
            Replace op = new Replace();
            operation = op;
            op.Body = body ?? new SRF08HardwareState();
            base.Post(op);
            return op.ResponsePort;
        }

        // HttpGet
        public virtual PortSet<HttpResponseType, Fault> HttpGet(){
            HttpGet op = new HttpGet(new HttpGetRequestType());
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual Choice HttpGet(out HttpGet operation){
            HttpGet op = new HttpGet(new HttpGetRequestType());
            operation = op;
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual PortSet<HttpResponseType, Fault> HttpGet(HttpGetRequestType body){
            HttpGet op = new HttpGet();
            op.Body = body ?? new HttpGetRequestType();
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual Choice HttpGet(HttpGetRequestType body, out HttpGet operation){
            HttpGet op = new HttpGet();
            operation = op;
            op.Body = body ?? new HttpGetRequestType();
            base.Post(op);
            return op.ResponsePort;
        }

        // HttpPost
        public virtual PortSet<HttpResponseType, Fault> HttpPost(){
            // HttpPost follows the same pattern, posting an empty HttpPostRequestType when no body
            // is given.
            HttpPost op = new HttpPost(new HttpPostRequestType());
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual Choice HttpPost(out HttpPost operation){
            HttpPost op = new HttpPost(new HttpPostRequestType());
            operation = op;
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual PortSet<HttpResponseType, Fault> HttpPost(HttpPostRequestType body){
            HttpPost op = new HttpPost();
            op.Body = body ?? new HttpPostRequestType();
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual Choice HttpPost(HttpPostRequestType body, out HttpPost operation){
            HttpPost op = new HttpPost();
            operation = op;
            op.Body = body ?? new HttpPostRequestType();
            base.Post(op);
            return op.ResponsePort;
        }

        // ConfigureSensorPolling
        public virtual PortSet<DefaultUpdateResponseType, Fault> ConfigureSensorPolling(){
            ConfigureSensorPolling op = new ConfigureSensorPolling(new ConfigureSensorPollingRequest());
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual Choice ConfigureSensorPolling(out ConfigureSensorPolling operation){
            ConfigureSensorPolling op = new ConfigureSensorPolling(new ConfigureSensorPollingRequest());
            operation = op;
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual PortSet<DefaultUpdateResponseType, Fault> ConfigureSensorPolling(ConfigureSensorPollingRequest body){
            ConfigureSensorPolling op = new ConfigureSensorPolling();
            // A null request is replaced by a new ConfigureSensorPollingRequest before posting.
            op.Body = body ?? new ConfigureSensorPollingRequest();
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual Choice ConfigureSensorPolling(ConfigureSensorPollingRequest body, out ConfigureSensorPolling operation){
            ConfigureSensorPolling op = new ConfigureSensorPolling();
            operation = op;
            op.Body = body ?? new ConfigureSensorPollingRequest();
            base.Post(op);
            return op.ResponsePort;
        }

        // SensorInput
        public virtual PortSet<DefaultUpdateResponseType, Fault> SensorInput(){
            // SensorInput's body is a Module rather than a request class. With no argument, a
            // freshly constructed Module is posted.
            SensorInput op = new SensorInput(new Module());
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual Choice SensorInput(out SensorInput operation){
            SensorInput op = new SensorInput(new Module());
            operation = op;
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual PortSet<DefaultUpdateResponseType, Fault> SensorInput(Module body){
            SensorInput op = new SensorInput();
            // A null Module is replaced by a new one, so the handler never receives a null body.
            op.Body = body ?? new Module();
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual Choice SensorInput(Module body, out SensorInput operation){
            SensorInput op = new SensorInput();
            operation = op;
            op.Body = body ?? new Module();
            base.Post(op);
            return op.ResponsePort;
        }

        // AllSensorInput
        public virtual PortSet<DefaultUpdateResponseType, Fault> AllSensorInput(){
            AllSensorInput op = new AllSensorInput(new AllSensorInputRequest());
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual Choice AllSensorInput(out AllSensorInput operation){
            AllSensorInput op = new AllSensorInput(new AllSensorInputRequest());
            operation = op;
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual PortSet<DefaultUpdateResponseType, Fault> AllSensorInput(AllSensorInputRequest body){
            AllSensorInput op = new AllSensorInput();
            op.Body = body ?? new AllSensorInputRequest();
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual Choice AllSensorInput(AllSensorInputRequest body, out AllSensorInput operation){
            AllSensorInput op = new AllSensorInput();
            operation = op;
            op.Body = body ?? new AllSensorInputRequest();
            base.Post(op);
            return op.ResponsePort;
        }

        // ChangeI2CAddress
        public virtual PortSet<DefaultUpdateResponseType, Fault> ChangeI2CAddress(){
            ChangeI2CAddress op = new ChangeI2CAddress(new ChangeI2CAddressRequest());
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual Choice ChangeI2CAddress(out ChangeI2CAddress operation){
            ChangeI2CAddress op = new ChangeI2CAddress(new ChangeI2CAddressRequest());
            operation = op;
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual PortSet<DefaultUpdateResponseType, Fault> ChangeI2CAddress(ChangeI2CAddressRequest body){
            ChangeI2CAddress op = new ChangeI2CAddress();
            // As elsewhere, null is turned into a new default request.
            op.Body = body ?? new ChangeI2CAddressRequest();
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual Choice ChangeI2CAddress(ChangeI2CAddressRequest body, out ChangeI2CAddress operation){
            ChangeI2CAddress op = new ChangeI2CAddress();
            operation = op;
            op.Body = body ?? new ChangeI2CAddressRequest();
            base.Post(op);
            return op.ResponsePort;
        }

        // SelectiveSubscribe
        public virtual PortSet<SubscribeResponseType, Fault> SelectiveSubscribe(IPort notificationPort, params Type[] types){
            SelectiveSubscribe op = new SelectiveSubscribe();
            op.Body = new MySubscribeRequestType();
            // The filter is written only when at least one type is given. With null or an empty
            // array, TypeFilter is left as the new body's default.
            if (types != null && types.Length > 0){
                op.Body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++){
                    // Each type becomes its filter string through
                    // DsspServiceBase.GetTypeFilterDescription, position for position: types[0]
                    // fills TypeFilter[0], and passing two types gives a two-element array.
                    op.Body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            // The notification port belongs to the message, not the body. It is set before Post so
            // it is present when the subscription is handled.
            op.NotificationPort = notificationPort;
            base.Post(op);
            return op.ResponsePort;
        }
        /// <summary>
        /// This overload repeats the previous steps and also returns the message through the out
        /// parameter. The out parameter comes before types because a params array must be the last
        /// parameter.
        /// </summary>
        public virtual Choice SelectiveSubscribe(IPort notificationPort, out SelectiveSubscribe operation, params Type[] types){
            SelectiveSubscribe op = new SelectiveSubscribe();
            operation = op;
            op.Body = new MySubscribeRequestType();
            if (types != null && types.Length > 0){
                op.Body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++){
                    op.Body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            op.NotificationPort = notificationPort;
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual PortSet<SubscribeResponseType, Fault> SelectiveSubscribe(MySubscribeRequestType body, IPort notificationPort, params Type[] types){
            SelectiveSubscribe op = new SelectiveSubscribe();
            // The caller's body object is used as is, not copied, so any change made below is
            // visible to the caller afterwards.
            op.Body = body ?? new MySubscribeRequestType();
            // When types are given, the loop replaces the body's existing TypeFilter with a new
            // array. With no types, whatever filter the caller put in the body is kept.
            if (types != null && types.Length > 0){
                op.Body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++){
                    op.Body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            op.NotificationPort = notificationPort;
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual Choice SelectiveSubscribe(MySubscribeRequestType body, IPort notificationPort, out SelectiveSubscribe operation, params Type[] types){
            SelectiveSubscribe op = new SelectiveSubscribe();
            operation = op;
            // The same rules apply here: a null body becomes a new MySubscribeRequestType, and a
            // supplied one keeps its filter unless types are passed.
            op.Body = body ?? new MySubscribeRequestType();
            if (types != null && types.Length > 0){
                op.Body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++){
                    op.Body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            op.NotificationPort = notificationPort;
            base.Post(op);
            return op.ResponsePort;
        }

        // Subscribe
        public virtual PortSet<SubscribeResponseType, Fault> Subscribe(IPort notificationPort, params Type[] types){
            Subscribe op = new Subscribe();
            op.Body = new SubscribeRequestType();
            if (types != null && types.Length > 0){
                op.Body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++){
                    op.Body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            // notificationPort is passed through unchanged, including null; this helper does not
            // check it.
            op.NotificationPort = notificationPort;
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual Choice Subscribe(IPort notificationPort, out Subscribe operation, params Type[] types){
            Subscribe op = new Subscribe();
            operation = op;
            op.Body = new SubscribeRequestType();
            if (types != null && types.Length > 0){
                op.Body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++){
                    op.Body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            op.NotificationPort = notificationPort;
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual PortSet<SubscribeResponseType, Fault> Subscribe(SubscribeRequestType body, IPort notificationPort, params Type[] types){
            Subscribe op = new Subscribe();
            // As with SelectiveSubscribe, a supplied body keeps its own TypeFilter when no types
            // are given and has it overwritten otherwise.
            op.Body = body ?? new SubscribeRequestType();
            if (types != null && types.Length > 0){
                op.Body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++){
                    op.Body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            op.NotificationPort = notificationPort;
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual Choice Subscribe(SubscribeRequestType body, IPort notificationPort, out Subscribe operation, params Type[] types){
            Subscribe op = new Subscribe();
            operation = op;
            // The out parameter is assigned before the body and filter are built, and all of this
            // happens before the message is posted.
            op.Body = body ?? new SubscribeRequestType();
            if (types != null && types.Length > 0){
                op.Body.TypeFilter = new string[types.Length];
                for (int i = 0; i < types.Length; i++){
                    op.Body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
                }
            }
            op.NotificationPort = notificationPort;
            base.Post(op);
            return op.ResponsePort;
        }

        // SetSonarProperties
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetSonarProperties(){
            SetSonarProperties op = new SetSonarProperties(new SetSonarPropertiesRequest());
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual Choice SetSonarProperties(out SetSonarProperties operation){
            SetSonarProperties op = new SetSonarProperties(new SetSonarPropertiesRequest());
            operation = op;
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetSonarProperties(SetSonarPropertiesRequest body){
            SetSonarProperties op = new SetSonarProperties();
            // A null request is replaced by a new SetSonarPropertiesRequest, matching every other
            // body-taking overload.
            op.Body = body ?? new SetSonarPropertiesRequest();
            base.Post(op);
            return op.ResponsePort;
        }
        public virtual Choice SetSonarProperties(SetSonarPropertiesRequest body, out SetSonarProperties operation){
            SetSonarProperties op = new SetSonarProperties();
            operation = op;
            // Like the other Choice forms, this returns the posted message through operation and
            // its response port as a Choice.
            op.Body = body ?? new SetSonarPropertiesRequest();
            base.Post(op);
            return op.ResponsePort;
        }
    }
}
