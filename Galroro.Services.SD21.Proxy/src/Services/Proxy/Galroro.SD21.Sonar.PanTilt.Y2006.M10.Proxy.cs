/*
 * Defines the client-side messages and port set for a sonar pan-tilt service built on the CCR and
 * DSS runtime. Each helper on the port set builds one operation message with a request body, posts
 * it to the port set itself, and returns that message's response port. The caller then waits on
 * either the success type or a Fault. Every operation has four overloads: with or without a
 * caller-supplied body, and with or without an out parameter that hands back the posted message.
 * CombinedOperationsPort registers this port set with the DSS runtime, and the Get, Replace,
 * StartPan and EndPan classes tie each request body to its response port type.
 */
namespace Galroro.Services.SD21.Services.Proxy {
    using System;
    using System.ComponentModel;
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.ServiceModel.Dssp;
    using W3C.Soap;
    using xml = System.Xml;
    
    
    /// <summary>
    /// SD21 Sonar Pan Tilt Operations Port
    /// </summary>
    [ServicePort()]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public class SD21SonarPanTiltOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace, StartPan, EndPan, HttpGet, HttpPost> {
        
        /// <summary>
        /// Posts a lookup with a freshly built empty LookupRequestType. The returned port later
        /// receives either the LookupResponse or a Fault for this one message.
        /// </summary>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup() {
            LookupRequestType body = new LookupRequestType();
            DsspDefaultLookup op = new DsspDefaultLookup(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Returns the same response port as the plain overload, converted implicitly to a Choice
        /// that a receiver can arbitrate on. The out parameter is assigned before Post, so the
        /// caller holds the exact message whose ResponsePort the Choice listens to.
        /// </summary>
        public virtual Choice DsspDefaultLookup(out DsspDefaultLookup operation) {
            LookupRequestType body = new LookupRequestType();
            DsspDefaultLookup op = new DsspDefaultLookup(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Uses the parameterless constructor and sets Body afterwards, so a null argument can be
        /// swapped for a new empty request before posting. The posted body is therefore never null.
        /// </summary>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup(LookupRequestType body) {
            DsspDefaultLookup op = new DsspDefaultLookup();
            op.Body = body != null ? body : new LookupRequestType();
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Assigning the out parameter before Body is set is harmless, because both refer to the
        /// same message object that is filled in before Post.
        /// </summary>
        public virtual Choice DsspDefaultLookup(LookupRequestType body, out DsspDefaultLookup operation) {
            DsspDefaultLookup op = new DsspDefaultLookup();
            operation = op;
            op.Body = body != null ? body : new LookupRequestType();
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Posts a drop request with an empty DropRequestType. Completion is signalled by
        /// DefaultDropResponseType, failure by Fault.
        /// </summary>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop() {
            DropRequestType body = new DropRequestType();
            DsspDefaultDrop op = new DsspDefaultDrop(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Same as the plain drop overload, but hands back the posted message and a Choice over its
        /// response port.
        /// </summary>
        public virtual Choice DsspDefaultDrop(out DsspDefaultDrop operation) {
            DropRequestType body = new DropRequestType();
            DsspDefaultDrop op = new DsspDefaultDrop(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// A null body is replaced with a new DropRequestType, so the handler always receives a
        /// body object.
        /// </summary>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop(DropRequestType body) {
            DsspDefaultDrop op = new DsspDefaultDrop();
            op.Body = body != null ? body : new DropRequestType();
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice DsspDefaultDrop(DropRequestType body, out DsspDefaultDrop operation) {
            DsspDefaultDrop op = new DsspDefaultDrop();
            operation = op;
            op.Body = body != null ? body : new DropRequestType();
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// default Get handler for the SD21 Sonar Pan Tilt
        /// </summary>
        public virtual PortSet<SD21SonarPanTiltState, Fault> Get() {
            // The success branch of the returned port carries an SD21SonarPanTiltState, so the
            // caller receives the whole state in one message.
            GetRequestType body = new GetRequestType();
            Get op = new Get(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice Get(out Get operation) {
            GetRequestType body = new GetRequestType();
            Get op = new Get(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual PortSet<SD21SonarPanTiltState, Fault> Get(GetRequestType body) {
            Get op = new Get();
            // A null request is replaced with a default GetRequestType rather than being posted as
            // null.
            op.Body = body != null ? body : new GetRequestType();
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice Get(GetRequestType body, out Get operation) {
            Get op = new Get();
            operation = op;
            op.Body = body != null ? body : new GetRequestType();
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// default Replace handler for the SD21 Sonar Pan Tilt
        /// </summary>
        public virtual PortSet<DefaultReplaceResponseType, Fault> Replace() {
            // With no argument, the message body is a newly constructed SD21SonarPanTiltState. The
            // replace is sent with whatever defaults that type's constructor gives.
            SD21SonarPanTiltState body = new SD21SonarPanTiltState();
            Replace op = new Replace(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice Replace(out Replace operation) {
            SD21SonarPanTiltState body = new SD21SonarPanTiltState();
            Replace op = new Replace(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual PortSet<DefaultReplaceResponseType, Fault> Replace(SD21SonarPanTiltState body) {
            Replace op = new Replace();
            // The caller's state object becomes the body itself. A null argument falls back to a
            // new default state, the same as the parameterless overload.
            op.Body = body != null ? body : new SD21SonarPanTiltState();
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice Replace(SD21SonarPanTiltState body, out Replace operation) {
            Replace op = new Replace();
            operation = op;
            // The out parameter returns the message before posting, so the caller can inspect the
            // body or response port alongside the Choice.
            op.Body = body != null ? body : new SD21SonarPanTiltState();
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// StartPan
        /// </summary>
        public virtual PortSet<DefaultSubmitResponseType, Fault> StartPan() {
            // StartPan is a Submit-style operation. Its reply is DefaultSubmitResponseType on
            // success or Fault, and the body is an empty StartPanRequest.
            StartPanRequest body = new StartPanRequest();
            StartPan op = new StartPan(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice StartPan(out StartPan operation) {
            StartPanRequest body = new StartPanRequest();
            StartPan op = new StartPan(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual PortSet<DefaultSubmitResponseType, Fault> StartPan(StartPanRequest body) {
            StartPan op = new StartPan();
            // Substitutes an empty StartPanRequest for null, so a null argument behaves like the
            // parameterless overload.
            op.Body = body != null ? body : new StartPanRequest();
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice StartPan(StartPanRequest body, out StartPan operation) {
            StartPan op = new StartPan();
            operation = op;
            op.Body = body != null ? body : new StartPanRequest();
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// EndPan
        /// </summary>
        public virtual PortSet<DefaultSubmitResponseType, Fault> EndPan() {
            // Posts an EndPan submit with an empty EndPanRequest and the same
            // DefaultSubmitResponseType-or-Fault reply as StartPan.
            EndPanRequest body = new EndPanRequest();
            EndPan op = new EndPan(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice EndPan(out EndPan operation) {
            EndPanRequest body = new EndPanRequest();
            EndPan op = new EndPan(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual PortSet<DefaultSubmitResponseType, Fault> EndPan(EndPanRequest body) {
            EndPan op = new EndPan();
            // A null EndPanRequest is replaced by a new one before posting.
            op.Body = body != null ? body : new EndPanRequest();
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice EndPan(EndPanRequest body, out EndPan operation) {
            EndPan op = new EndPan();
            operation = op;
            op.Body = body != null ? body : new EndPanRequest();
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Do an HTTP GET
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpGet() {
            // Sends an HTTP GET operation through the same port set. The reply is an
            // HttpResponseType or a Fault.
            HttpGetRequestType body = new HttpGetRequestType();
            HttpGet op = new HttpGet(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice HttpGet(out HttpGet operation) {
            HttpGetRequestType body = new HttpGetRequestType();
            HttpGet op = new HttpGet(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual PortSet<HttpResponseType, Fault> HttpGet(HttpGetRequestType body) {
            HttpGet op = new HttpGet();
            // A null request becomes a new HttpGetRequestType, so the posted message always
            // carries a body.
            op.Body = body != null ? body : new HttpGetRequestType();
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice HttpGet(HttpGetRequestType body, out HttpGet operation) {
            HttpGet op = new HttpGet();
            operation = op;
            op.Body = body != null ? body : new HttpGetRequestType();
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        /// Do an HTTP POST
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpPost() {
            // Posts an HTTP POST operation with an empty HttpPostRequestType. The reply arrives as
            // HttpResponseType or Fault.
            HttpPostRequestType body = new HttpPostRequestType();
            HttpPost op = new HttpPost(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice HttpPost(out HttpPost operation) {
            HttpPostRequestType body = new HttpPostRequestType();
            HttpPost op = new HttpPost(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual PortSet<HttpResponseType, Fault> HttpPost(HttpPostRequestType body) {
            HttpPost op = new HttpPost();
            // Falls back to a new HttpPostRequestType when body is null, matching the null
            // handling of every other operation here.
            op.Body = body != null ? body : new HttpPostRequestType();
            this.Post(op);
            return op.ResponsePort;
        }
        
        public virtual Choice HttpPost(HttpPostRequestType body, out HttpPost operation) {
            HttpPost op = new HttpPost();
            operation = op;
            op.Body = body != null ? body : new HttpPostRequestType();
            this.Post(op);
            return op.ResponsePort;
        }
    }
    
    /// <summary>
    /// Sd21 Sonar Pan Tilt Combined Port
    /// </summary>
    public class CombinedOperationsPort : Microsoft.Dss.Core.DssCombinedOperationsPort {

        /// <summary>
        /// Created once with the combined port and shared with the metadata passed to Initialize.
        /// Replacing this field later would not update what was registered in the constructor.
        /// </summary>
        public SD21SonarPanTiltOperations SD21SonarPanTiltOperations = new SD21SonarPanTiltOperations();

        public CombinedOperationsPort()
        {
            // Builds one metadata entry that pairs the operations port with its contract
            // identifier and port name. The array has a single element because this combined port
            // exposes one service.
            Microsoft.Dss.Core.DssOperationsPortMetadata[] perServicePorts = new Microsoft.Dss.Core.DssOperationsPortMetadata[] { 
                new Microsoft.Dss.Core.DssOperationsPortMetadata(this.SD21SonarPanTiltOperations, "http://www.robot-electronics.co.uk/2006/10/sd21sonarpantilt.html", "SD21SonarPanTiltOperations", "") };
            // Registers the metadata with the base DssCombinedOperationsPort. It must run after
            // the field initializer has created the operations port, which C# field initialization
            // guarantees.
            this.Initialize(perServicePorts);
        }
    }
    
    /// <summary>
    /// Binds GetRequestType to a response port of state or Fault by deriving from the DSSP Get
    /// operation. The three constructors pass straight through to the base: empty, body only, or
    /// body with a caller-chosen response port.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public class Get : Microsoft.Dss.ServiceModel.Dssp.Get<GetRequestType, PortSet<SD21SonarPanTiltState, Fault>> {
        
        public Get() : 
                base() {
        }
        
        public Get(GetRequestType body) : 
                base(body) {
        }
        
        public Get(GetRequestType body, PortSet<SD21SonarPanTiltState, Fault> responsePort) : 
                base(body, responsePort) {
        }
    }
    
    /// <summary>
    /// Replace carries a full SD21SonarPanTiltState as its body and replies with
    /// DefaultReplaceResponseType or Fault. Its constructors only forward their arguments to the
    /// DSSP Replace base.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public class Replace : Microsoft.Dss.ServiceModel.Dssp.Replace<SD21SonarPanTiltState, PortSet<DefaultReplaceResponseType, Fault>> {
        
        public Replace() : 
                base() {
        }
        
        public Replace(SD21SonarPanTiltState body) : 
                base(body) {
        }
        
        public Replace(SD21SonarPanTiltState body, PortSet<DefaultReplaceResponseType, Fault> responsePort) : 
                base(body, responsePort) {
        }
    }
    
    /// <summary>
    /// StartPan derives from the DSSP Submit operation with a StartPanRequest body. Each
    /// constructor forwards to the base, and the port-set helpers use the first two.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    [Description("Internal Message that starts a pan")]
    public class StartPan : Microsoft.Dss.ServiceModel.Dssp.Submit<StartPanRequest, PortSet<DefaultSubmitResponseType, Fault>> {
        
        public StartPan() : 
                base() {
        }
        
        public StartPan(StartPanRequest body) : 
                base(body) {
        }
        
        public StartPan(StartPanRequest body, PortSet<DefaultSubmitResponseType, Fault> responsePort) : 
                base(body, responsePort) {
        }
    }
    
    /// <summary>
    /// EndPan mirrors StartPan with an EndPanRequest body and the same Submit response port type.
    /// The three-argument constructor lets a caller supply its own response port instead of the
    /// base's default.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    [Description("Internal message that ends a pan and start the next one")]
    public class EndPan : Microsoft.Dss.ServiceModel.Dssp.Submit<EndPanRequest, PortSet<DefaultSubmitResponseType, Fault>> {
        
        public EndPan() : 
                base() {
        }
        
        public EndPan(EndPanRequest body) : 
                base(body) {
        }
        
        public EndPan(EndPanRequest body, PortSet<DefaultSubmitResponseType, Fault> responsePort) : 
                base(body, responsePort) {
        }
    }
}
