namespace Galroro.Services.SD21.SonarPan.Proxy
{
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.ServiceModel.Dssp;
    using W3C.Soap;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    

    /// <summary>
    /// SD21SonarPan Operations Port
    /// </summary>
    [XmlType(IncludeInSchema=false)]
    [ServicePort()]
    public class SD21SonarPanOperations : Microsoft.Ccr.Core.PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace, HttpGet, HttpPost, SetHardwareIdentifiers, SetServoPose, SetPanConfig, Enable, SetDrawScale>
    {
        
        
        /// <summary>
        /// Every helper in this port follows the same rule: it builds the message, posts it and
        /// returns the response port at once. Posting does not wait for the service, so a returned
        /// port only means the request was queued. The caller must receive on it to learn whether a
        /// response or a Fault came back.
        /// </summary>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup()
        {
            LookupRequestType request = new LookupRequestType();
            DsspDefaultLookup op = new DsspDefaultLookup(request);
            this.Post(op);
            // The PortSet carries exactly one of two outcomes, the typed response or a Fault. A
            // receiver that listens only for the success type never sees a failure.
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para> Overloaded Operation helper that exposes the Choice receiver and the DsspOperation variable </para>
        /// </summary>
        /// <remarks>
        /// Allows client code to post DsspDefaultLookup to a Choice object and the operation object to the same 
        /// </remarks>
        public virtual Choice DsspDefaultLookup(out DsspDefaultLookup operation)
        {
            LookupRequestType request = new LookupRequestType();
            DsspDefaultLookup op = new DsspDefaultLookup(request);
            // The out parameter is set before posting, so the caller always gets the same
            // operation object whose ResponsePort is returned, even if the service answers before
            // this method returns.
            operation = op;
            this.Post(op);
            // The ResponsePort converts implicitly to a Choice, so the caller can arbitrate
            // between success and Fault with a single receiver.
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para>Overloaded Operation helper that sets the Body of the message to the parameter passed in</para>
        /// </summary>
        /// <param name="body">LookupRequestType</param>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup(LookupRequestType body)
        {
            DsspDefaultLookup op = new DsspDefaultLookup();
            // A null body never reaches the service. It is replaced with a default request, so
            // passing null behaves the same as the parameterless overload.
            op.Body = body ?? new LookupRequestType();
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para>Overloaded Operation helper that exposes the Choice receiver and the DsspOperation variable , and follows the message parameter pattern</para>
        /// </summary>
        /// <param name="body">LookupRequestType instance</param>
        /// <remarks>
        /// Allows client code to post DsspDefaultLookup to a Choice object and the operation object to the same, sets the LookupRequestType
        /// </remarks>
        public virtual Choice DsspDefaultLookup(LookupRequestType body, out DsspDefaultLookup operation)
        {
            DsspDefaultLookup op = new DsspDefaultLookup();
            // The operation is handed out before its Body is assigned. This is harmless because
            // the caller only sees it after the method returns, and by then Body is set and the
            // message has been posted.
            operation = op;
            op.Body = body ?? new LookupRequestType();
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// Asks the service to shut down. Later posts to this port are not guaranteed to be handled
        /// once the drop completes.
        /// </summary>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop()
        {
            DropRequestType request = new DropRequestType();
            DsspDefaultDrop op = new DsspDefaultDrop(request);
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para> Overloaded Operation helper that exposes the Choice receiver and the DsspOperation variable </para>
        /// </summary>
        /// <remarks>
        /// Allows client code to post DsspDefaultDrop to a Choice object and the operation object to the same 
        /// </remarks>
        public virtual Choice DsspDefaultDrop(out DsspDefaultDrop operation)
        {
            DropRequestType request = new DropRequestType();
            DsspDefaultDrop op = new DsspDefaultDrop(request);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para>Overloaded Operation helper that sets the Body of the message to the parameter passed in</para>
        /// </summary>
        /// <param name="body">DropRequestType</param>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop(DropRequestType body)
        {
            DsspDefaultDrop op = new DsspDefaultDrop();
            // As with the other body overloads, a null DropRequestType becomes a default one, so a
            // drop is always sent.
            op.Body = body ?? new DropRequestType();
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para>Overloaded Operation helper that exposes the Choice receiver and the DsspOperation variable , and follows the message parameter pattern</para>
        /// </summary>
        /// <param name="body">DropRequestType instance</param>
        /// <remarks>
        /// Allows client code to post DsspDefaultDrop to a Choice object and the operation object to the same, sets the DropRequestType
        /// </remarks>
        public virtual Choice DsspDefaultDrop(DropRequestType body, out DsspDefaultDrop operation)
        {
            DsspDefaultDrop op = new DsspDefaultDrop();
            operation = op;
            op.Body = body ?? new DropRequestType();
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para> Gets the state of the partner </para>
        /// </summary>
        public virtual PortSet<SD21SonarPanState, Fault> Get()
        {
            // The Get, Replace, update and HTTP helpers all return their port without waiting.
            // Issuing several of them in a row does not by itself guarantee the order in which
            // their responses are received.
            GetRequestType request = new GetRequestType();
            Get op = new Get(request);
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para> Overloaded Operation helper that exposes the Choice receiver and the DsspOperation variable </para>
        /// </summary>
        /// <remarks>
        /// Allows client code to post Get to a Choice object and the operation object to the same 
        /// </remarks>
        public virtual Choice Get(out Get operation)
        {
            GetRequestType request = new GetRequestType();
            Get op = new Get(request);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para>Overloaded Operation helper that sets the Body of the message to the parameter passed in</para>
        /// </summary>
        /// <param name="body">GetRequestType</param>
        public virtual PortSet<SD21SonarPanState, Fault> Get(GetRequestType body)
        {
            Get op = new Get();
            // A null body still sends a Get. The response carries the service's current
            // SD21SonarPanState, not a copy tied to this request object.
            op.Body = body ?? new GetRequestType();
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para>Overloaded Operation helper that exposes the Choice receiver and the DsspOperation variable , and follows the message parameter pattern</para>
        /// </summary>
        /// <param name="body">GetRequestType instance</param>
        /// <remarks>
        /// Allows client code to post Get to a Choice object and the operation object to the same, sets the GetRequestType
        /// </remarks>
        public virtual Choice Get(GetRequestType body, out Get operation)
        {
            Get op = new Get();
            operation = op;
            op.Body = body ?? new GetRequestType();
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para>sets the state of the partner </para>
        /// </summary>
        public virtual PortSet<DefaultReplaceResponseType, Fault> Replace()
        {
            // With no argument, the posted request is a default-constructed SD21SonarPanState, so
            // the service is asked to replace its entire state with defaults. Use the overload
            // taking a body to keep existing settings.
            SD21SonarPanState request = new SD21SonarPanState();
            Replace op = new Replace(request);
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para> Overloaded Operation helper that exposes the Choice receiver and the DsspOperation variable </para>
        /// </summary>
        /// <remarks>
        /// Allows client code to post Replace to a Choice object and the operation object to the same 
        /// </remarks>
        public virtual Choice Replace(out Replace operation)
        {
            SD21SonarPanState request = new SD21SonarPanState();
            Replace op = new Replace(request);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para>Overloaded Operation helper that sets the Body of the message to the parameter passed in</para>
        /// </summary>
        /// <param name="body">SD21SonarPanState</param>
        public virtual PortSet<DefaultReplaceResponseType, Fault> Replace(SD21SonarPanState body)
        {
            Replace op = new Replace();
            // A null body is swapped for a freshly constructed SD21SonarPanState, so this call
            // then asks the service to overwrite its whole state with default field values rather
            // than fail or leave the state alone.
            op.Body = body ?? new SD21SonarPanState();
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para>Overloaded Operation helper that exposes the Choice receiver and the DsspOperation variable , and follows the message parameter pattern</para>
        /// </summary>
        /// <param name="body">SD21SonarPanState instance</param>
        /// <remarks>
        /// Allows client code to post Replace to a Choice object and the operation object to the same, sets the SD21SonarPanState
        /// </remarks>
        public virtual Choice Replace(SD21SonarPanState body, out Replace operation)
        {
            Replace op = new Replace();
            operation = op;
            op.Body = body ?? new SD21SonarPanState();
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para> Responds to HTTP get request for the partner 'index.html' page, redirects to static summary resource </para>
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpGet()
        {
            // The default HttpGetRequestType carries no request context of its own, so the
            // response depends only on how the service handles an empty request.
            HttpGetRequestType request = new HttpGetRequestType();
            HttpGet op = new HttpGet(request);
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para> Overloaded Operation helper that exposes the Choice receiver and the DsspOperation variable </para>
        /// </summary>
        /// <remarks>
        /// Allows client code to post HttpGet to a Choice object and the operation object to the same 
        /// </remarks>
        public virtual Choice HttpGet(out HttpGet operation)
        {
            HttpGetRequestType request = new HttpGetRequestType();
            HttpGet op = new HttpGet(request);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para>Overloaded Operation helper that sets the Body of the message to the parameter passed in</para>
        /// </summary>
        /// <param name="body">HttpGetRequestType</param>
        public virtual PortSet<HttpResponseType, Fault> HttpGet(HttpGetRequestType body)
        {
            HttpGet op = new HttpGet();
            op.Body = body ?? new HttpGetRequestType();
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para>Overloaded Operation helper that exposes the Choice receiver and the DsspOperation variable , and follows the message parameter pattern</para>
        /// </summary>
        /// <param name="body">HttpGetRequestType instance</param>
        /// <remarks>
        /// Allows client code to post HttpGet to a Choice object and the operation object to the same, sets the HttpGetRequestType
        /// </remarks>
        public virtual Choice HttpGet(HttpGetRequestType body, out HttpGet operation)
        {
            HttpGet op = new HttpGet();
            operation = op;
            op.Body = body ?? new HttpGetRequestType();
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para> Http POST sets SD21SonarPanState </para>
        /// </summary>
        public virtual PortSet<HttpResponseType, Fault> HttpPost()
        {
            // A default HttpPostRequestType carries no form data, so any state change depends on
            // how the service treats an empty post.
            HttpPostRequestType request = new HttpPostRequestType();
            HttpPost op = new HttpPost(request);
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para> Overloaded Operation helper that exposes the Choice receiver and the DsspOperation variable </para>
        /// </summary>
        /// <remarks>
        /// Allows client code to post HttpPost to a Choice object and the operation object to the same 
        /// </remarks>
        public virtual Choice HttpPost(out HttpPost operation)
        {
            HttpPostRequestType request = new HttpPostRequestType();
            HttpPost op = new HttpPost(request);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para>Overloaded Operation helper that sets the Body of the message to the parameter passed in</para>
        /// </summary>
        /// <param name="body">HttpPostRequestType</param>
        public virtual PortSet<HttpResponseType, Fault> HttpPost(HttpPostRequestType body)
        {
            HttpPost op = new HttpPost();
            op.Body = body ?? new HttpPostRequestType();
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para>Overloaded Operation helper that exposes the Choice receiver and the DsspOperation variable , and follows the message parameter pattern</para>
        /// </summary>
        /// <param name="body">HttpPostRequestType instance</param>
        /// <remarks>
        /// Allows client code to post HttpPost to a Choice object and the operation object to the same, sets the HttpPostRequestType
        /// </remarks>
        public virtual Choice HttpPost(HttpPostRequestType body, out HttpPost operation)
        {
            HttpPost op = new HttpPost();
            operation = op;
            op.Body = body ?? new HttpPostRequestType();
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para> Vendor specific operation to set hardware sensor identifiers. A new
        /// mapping should be inserted in the state's sensors collection for each passed-in hardware identifier.
        ///                             </para>
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetHardwareIdentifiers()
        {
            // A default SetHardwareIdentifiersRequest is posted here. Which identifiers, if any,
            // it adds depends on the request's default field values.
            SetHardwareIdentifiersRequest request = new SetHardwareIdentifiersRequest();
            SetHardwareIdentifiers op = new SetHardwareIdentifiers(request);
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para> Overloaded Operation helper that exposes the Choice receiver and the DsspOperation variable </para>
        /// </summary>
        /// <remarks>
        /// Allows client code to post SetHardwareIdentifiers to a Choice object and the operation object to the same 
        /// </remarks>
        public virtual Choice SetHardwareIdentifiers(out SetHardwareIdentifiers operation)
        {
            SetHardwareIdentifiersRequest request = new SetHardwareIdentifiersRequest();
            SetHardwareIdentifiers op = new SetHardwareIdentifiers(request);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para>Overloaded Operation helper that sets the Body of the message to the parameter passed in</para>
        /// </summary>
        /// <param name="body">SetHardwareIdentifiersRequest</param>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetHardwareIdentifiers(SetHardwareIdentifiersRequest body)
        {
            SetHardwareIdentifiers op = new SetHardwareIdentifiers();
            // A null body becomes an empty request rather than a fault raised on the client side,
            // so it is up to the service to reject or ignore an empty identifier set.
            op.Body = body ?? new SetHardwareIdentifiersRequest();
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para>Overloaded Operation helper that exposes the Choice receiver and the DsspOperation variable , and follows the message parameter pattern</para>
        /// </summary>
        /// <param name="body">SetHardwareIdentifiersRequest instance</param>
        /// <remarks>
        /// Allows client code to post SetHardwareIdentifiers to a Choice object and the operation object to the same, sets the SetHardwareIdentifiersRequest
        /// </remarks>
        public virtual Choice SetHardwareIdentifiers(SetHardwareIdentifiersRequest body, out SetHardwareIdentifiers operation)
        {
            SetHardwareIdentifiers op = new SetHardwareIdentifiers();
            operation = op;
            op.Body = body ?? new SetHardwareIdentifiersRequest();
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para> Vendor specific operation to set (turret) servo pose. </para>
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetServoPose()
        {
            // Posts a default SetServoPoseRequest. Whatever pose values that type defaults to are
            // sent to the service as a real pose update.
            SetServoPoseRequest request = new SetServoPoseRequest();
            SetServoPose op = new SetServoPose(request);
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para> Overloaded Operation helper that exposes the Choice receiver and the DsspOperation variable </para>
        /// </summary>
        /// <remarks>
        /// Allows client code to post SetServoPose to a Choice object and the operation object to the same 
        /// </remarks>
        public virtual Choice SetServoPose(out SetServoPose operation)
        {
            SetServoPoseRequest request = new SetServoPoseRequest();
            SetServoPose op = new SetServoPose(request);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para>Overloaded Operation helper that sets the Body of the message to the parameter passed in</para>
        /// </summary>
        /// <param name="body">SetServoPoseRequest</param>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetServoPose(SetServoPoseRequest body)
        {
            SetServoPose op = new SetServoPose();
            // A null body becomes a default pose request, so passing null may still move the
            // turret to the default pose.
            op.Body = body ?? new SetServoPoseRequest();
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para>Overloaded Operation helper that exposes the Choice receiver and the DsspOperation variable , and follows the message parameter pattern</para>
        /// </summary>
        /// <param name="body">SetServoPoseRequest instance</param>
        /// <remarks>
        /// Allows client code to post SetServoPose to a Choice object and the operation object to the same, sets the SetServoPoseRequest
        /// </remarks>
        public virtual Choice SetServoPose(SetServoPoseRequest body, out SetServoPose operation)
        {
            SetServoPose op = new SetServoPose();
            operation = op;
            op.Body = body ?? new SetServoPoseRequest();
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para> Vendor specific operation to set the pan (turret) configuration. </para>
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetPanConfig()
        {
            // Posts a default SetPanConfigRequest. This sends the type's default pan settings, not
            // the current ones.
            SetPanConfigRequest request = new SetPanConfigRequest();
            SetPanConfig op = new SetPanConfig(request);
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para> Overloaded Operation helper that exposes the Choice receiver and the DsspOperation variable </para>
        /// </summary>
        /// <remarks>
        /// Allows client code to post SetPanConfig to a Choice object and the operation object to the same 
        /// </remarks>
        public virtual Choice SetPanConfig(out SetPanConfig operation)
        {
            SetPanConfigRequest request = new SetPanConfigRequest();
            SetPanConfig op = new SetPanConfig(request);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para>Overloaded Operation helper that sets the Body of the message to the parameter passed in</para>
        /// </summary>
        /// <param name="body">SetPanConfigRequest</param>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetPanConfig(SetPanConfigRequest body)
        {
            SetPanConfig op = new SetPanConfig();
            // A null body is treated the same as the parameterless call and sends default pan
            // settings.
            op.Body = body ?? new SetPanConfigRequest();
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para>Overloaded Operation helper that exposes the Choice receiver and the DsspOperation variable , and follows the message parameter pattern</para>
        /// </summary>
        /// <param name="body">SetPanConfigRequest instance</param>
        /// <remarks>
        /// Allows client code to post SetPanConfig to a Choice object and the operation object to the same, sets the SetPanConfigRequest
        /// </remarks>
        public virtual Choice SetPanConfig(SetPanConfigRequest body, out SetPanConfig operation)
        {
            SetPanConfig op = new SetPanConfig();
            operation = op;
            op.Body = body ?? new SetPanConfigRequest();
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para> Enables or disables the sensor. </para>
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> Enable()
        {
            // The sensor ends up enabled or disabled according to EnableRequest's default field
            // value, so be explicit by passing a body.
            EnableRequest request = new EnableRequest();
            Enable op = new Enable(request);
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para> Overloaded Operation helper that exposes the Choice receiver and the DsspOperation variable </para>
        /// </summary>
        /// <remarks>
        /// Allows client code to post Enable to a Choice object and the operation object to the same 
        /// </remarks>
        public virtual Choice Enable(out Enable operation)
        {
            EnableRequest request = new EnableRequest();
            Enable op = new Enable(request);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para>Overloaded Operation helper that sets the Body of the message to the parameter passed in</para>
        /// </summary>
        /// <param name="body">EnableRequest</param>
        public virtual PortSet<DefaultUpdateResponseType, Fault> Enable(EnableRequest body)
        {
            Enable op = new Enable();
            // A null body falls back to a default EnableRequest, with the same on/off outcome as
            // the parameterless overload.
            op.Body = body ?? new EnableRequest();
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para>Overloaded Operation helper that exposes the Choice receiver and the DsspOperation variable , and follows the message parameter pattern</para>
        /// </summary>
        /// <param name="body">EnableRequest instance</param>
        /// <remarks>
        /// Allows client code to post Enable to a Choice object and the operation object to the same, sets the EnableRequest
        /// </remarks>
        public virtual Choice Enable(EnableRequest body, out Enable operation)
        {
            Enable op = new Enable();
            operation = op;
            op.Body = body ?? new EnableRequest();
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para> Sets draw scales for visualization simulation </para>
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetDrawScale()
        {
            // Posts a default SetDrawScaleRequest, so the draw scales take that type's default
            // values.
            SetDrawScaleRequest request = new SetDrawScaleRequest();
            SetDrawScale op = new SetDrawScale(request);
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para> Overloaded Operation helper that exposes the Choice receiver and the DsspOperation variable </para>
        /// </summary>
        /// <remarks>
        /// Allows client code to post SetDrawScale to a Choice object and the operation object to the same 
        /// </remarks>
        public virtual Choice SetDrawScale(out SetDrawScale operation)
        {
            SetDrawScaleRequest request = new SetDrawScaleRequest();
            SetDrawScale op = new SetDrawScale(request);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para>Overloaded Operation helper that sets the Body of the message to the parameter passed in</para>
        /// </summary>
        /// <param name="body">SetDrawScaleRequest</param>
        public virtual PortSet<DefaultUpdateResponseType, Fault> SetDrawScale(SetDrawScaleRequest body)
        {
            SetDrawScale op = new SetDrawScale();
            // A null body is replaced with a default request, so null sets the default scales
            // instead of leaving them unchanged.
            op.Body = body ?? new SetDrawScaleRequest();
            this.Post(op);
            return op.ResponsePort;
            
        }

        /// <summary>
        /// <para>Overloaded Operation helper that exposes the Choice receiver and the DsspOperation variable , and follows the message parameter pattern</para>
        /// </summary>
        /// <param name="body">SetDrawScaleRequest instance</param>
        /// <remarks>
        /// Allows client code to post SetDrawScale to a Choice object and the operation object to the same, sets the SetDrawScaleRequest
        /// </remarks>
        public virtual Choice SetDrawScale(SetDrawScaleRequest body, out SetDrawScale operation)
        {
            SetDrawScale op = new SetDrawScale();
            operation = op;
            op.Body = body ?? new SetDrawScaleRequest();
            this.Post(op);
            return op.ResponsePort;
            
        }
    }
}
