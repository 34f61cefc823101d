using System.ComponentModel;
using System.Xml.Serialization;


using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Ccr.Core;
using W3C.Soap;
using Microsoft.Dss.Core.Attributes;


namespace Galroro.Services.LCD03.Hardware.Proxy
{
    /// <summary>
    /// Port set that other services post to in order to reach the LCD03 hardware service. Each
    /// generic argument is one message type the port accepts, and every wrapper below relies on
    /// that list. Removing a type from it makes the matching Post calls fail to compile.
    /// IncludeInSchema = false keeps this proxy type out of the generated XML schema.
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    [ServicePort]
    public class LCD03HardwareOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Microsoft.Dss.Core.DsspHttp.HttpGet, Microsoft.Dss.Core.DsspHttp.HttpPost, UpdateDisplayText, UpdateBackLight, UpdateCustomChar>
    {
        #region [DSS operation wrappers]
        /// <summary>
        /// Post a DsspDefaultLookup{Microsoft.Dss.ServiceModel.Dssp.LookupRequestType,Microsoft.Ccr.Core.PortSet{Microsoft.Dss.ServiceModel.Dssp.LookupResponse,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup()
        {
            // The parameterless overloads always post a newly constructed request body, so the
            // caller never supplies or shares it.
            Microsoft.Dss.ServiceModel.Dssp.LookupRequestType bodyIn = new Microsoft.Dss.ServiceModel.Dssp.LookupRequestType();
            DsspDefaultLookup op = new DsspDefaultLookup(bodyIn);
            this.Post(op);
            return op.ResponsePort;
        }
        /// <summary>
        /// Post a DsspDefaultLookup{Microsoft.Dss.ServiceModel.Dssp.LookupRequestType,Microsoft.Ccr.Core.PortSet{Microsoft.Dss.ServiceModel.Dssp.LookupResponse,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>		
        public virtual Choice DsspDefaultLookup(out DsspDefaultLookup operation)
        {
            // Returning a Choice lets callers feed the response straight into a CCR arbiter, with
            // one branch for success and one for Fault. The out parameter also hands back the
            // operation itself.
            Microsoft.Dss.ServiceModel.Dssp.LookupRequestType bodyIn = new Microsoft.Dss.ServiceModel.Dssp.LookupRequestType();
            DsspDefaultLookup op = new DsspDefaultLookup(bodyIn);
            // The out parameter is assigned before Post so the caller holds the same operation
            // instance whose ResponsePort receives the reply.
            operation = op;
            this.Post(op);
            return (Choice)op.ResponsePort;
        }
        /// <summary>
        /// Post a DsspDefaultLookup{Microsoft.Dss.ServiceModel.Dssp.LookupRequestType,Microsoft.Ccr.Core.PortSet{Microsoft.Dss.ServiceModel.Dssp.LookupResponse,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup(Microsoft.Dss.ServiceModel.Dssp.LookupRequestType body)
        {
            // The parameterless constructor is used here because the body is assigned separately
            // on the next line.
            DsspDefaultLookup op = new DsspDefaultLookup();
            // A null body is replaced with a default request, so the posted operation never
            // carries a null Body.
            op.Body = body ?? new Microsoft.Dss.ServiceModel.Dssp.LookupRequestType();
            this.Post(op);
            return op.ResponsePort;
        }
        /// <summary>
        /// Post a DsspDefaultLookup{Microsoft.Dss.ServiceModel.Dssp.LookupRequestType,Microsoft.Ccr.Core.PortSet{Microsoft.Dss.ServiceModel.Dssp.LookupResponse,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>		
        public virtual Choice DsspDefaultLookup(Microsoft.Dss.ServiceModel.Dssp.LookupRequestType body, out DsspDefaultLookup operation)
        {
            // Same as the overload above, except the operation is also returned through the out
            // parameter.
            DsspDefaultLookup op = new DsspDefaultLookup();
            operation = op;
            // The null fallback is applied after the out assignment, so the operation the caller
            // holds ends up with the non-null body.
            op.Body = body ?? new Microsoft.Dss.ServiceModel.Dssp.LookupRequestType();
            this.Post(op);
            return (Choice)op.ResponsePort;
        }
        /// <summary>
        /// Post a DsspDefaultDrop{Microsoft.Dss.ServiceModel.Dssp.DropRequestType,Microsoft.Ccr.Core.PortSet{Microsoft.Dss.ServiceModel.Dssp.DefaultDropResponseType,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop()
        {
            // Drop is posted with a default DropRequestType. The reply type is
            // DefaultDropResponseType or a Fault.
            Microsoft.Dss.ServiceModel.Dssp.DropRequestType bodyIn = new Microsoft.Dss.ServiceModel.Dssp.DropRequestType();
            DsspDefaultDrop op = new DsspDefaultDrop(bodyIn);
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Post a DsspDefaultDrop{Microsoft.Dss.ServiceModel.Dssp.DropRequestType,Microsoft.Ccr.Core.PortSet{Microsoft.Dss.ServiceModel.Dssp.DefaultDropResponseType,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>		
        public virtual Choice DsspDefaultDrop(out DsspDefaultDrop operation)
        {
            Microsoft.Dss.ServiceModel.Dssp.DropRequestType bodyIn = new Microsoft.Dss.ServiceModel.Dssp.DropRequestType();
            DsspDefaultDrop op = new DsspDefaultDrop(bodyIn);
            operation = op;
            this.Post(op);
            return (Choice)op.ResponsePort;
        }
        /// <summary>
        /// Post a DsspDefaultDrop{Microsoft.Dss.ServiceModel.Dssp.DropRequestType,Microsoft.Ccr.Core.PortSet{Microsoft.Dss.ServiceModel.Dssp.DefaultDropResponseType,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>
        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop(Microsoft.Dss.ServiceModel.Dssp.DropRequestType body)
        {
            // A null body becomes a default DropRequestType, so a drop is never posted without a
            // body.
            DsspDefaultDrop op = new DsspDefaultDrop();
            op.Body = body ?? new Microsoft.Dss.ServiceModel.Dssp.DropRequestType();
            this.Post(op);
            return op.ResponsePort;
        }
        /// <summary>
        /// Post a DsspDefaultDrop{Microsoft.Dss.ServiceModel.Dssp.DropRequestType,Microsoft.Ccr.Core.PortSet{Microsoft.Dss.ServiceModel.Dssp.DefaultDropResponseType,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>		
        public virtual Choice DsspDefaultDrop(Microsoft.Dss.ServiceModel.Dssp.DropRequestType body, out DsspDefaultDrop operation)
        {
            // The caller receives the drop operation through the out parameter before it is
            // posted.
            DsspDefaultDrop op = new DsspDefaultDrop();
            operation = op;
            op.Body = body ?? new Microsoft.Dss.ServiceModel.Dssp.DropRequestType();
            this.Post(op);
            return (Choice)op.ResponsePort;
        }
        /// <summary>
        /// Post a Get{Microsoft.Dss.ServiceModel.Dssp.GetRequestType,Microsoft.Ccr.Core.PortSet{LCD03HardwareState,W3C.Soap.Fault}} and return the response port for the operation        
        /// </summary>
        public virtual PortSet<LCD03HardwareState, Fault> Get()
        {
            // Get is posted with a default GetRequestType. On success the response port yields an
            // LCD03HardwareState.
            Microsoft.Dss.ServiceModel.Dssp.GetRequestType bodyIn = new Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            Get op = new Get(bodyIn);
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Post a Get{Microsoft.Dss.ServiceModel.Dssp.GetRequestType,Microsoft.Ccr.Core.PortSet{LCD03HardwareState,W3C.Soap.Fault}} and return the response port for the operation        
        /// </summary>		
        public virtual Choice Get(out Get operation)
        {
            // The Choice returned here carries either an LCD03HardwareState or a Fault.
            Microsoft.Dss.ServiceModel.Dssp.GetRequestType bodyIn = new Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            Get op = new Get(bodyIn);
            operation = op;
            this.Post(op);
            return (Choice)op.ResponsePort;
        }
        /// <summary>
        /// Post a Get{Microsoft.Dss.ServiceModel.Dssp.GetRequestType,Microsoft.Ccr.Core.PortSet{LCD03HardwareState,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>
        public virtual PortSet<LCD03HardwareState, Fault> Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body)
        {
            Get op = new Get();
            // A null body becomes a default GetRequestType, so callers may pass null to request
            // the full state.
            op.Body = body ?? new Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            this.Post(op);
            return op.ResponsePort;
        }
        /// <summary>
        /// Post a Get{Microsoft.Dss.ServiceModel.Dssp.GetRequestType,Microsoft.Ccr.Core.PortSet{LCD03HardwareState,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>		
        public virtual Choice Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body, out Get operation)
        {
            // The operation is exposed through the out parameter before posting, so the caller can
            // reach its ResponsePort.
            Get op = new Get();
            operation = op;
            op.Body = body ?? new Microsoft.Dss.ServiceModel.Dssp.GetRequestType();
            this.Post(op);
            return (Choice)op.ResponsePort;
        }
        /// <summary>
        /// Post a HttpGet{Microsoft.Dss.Core.DsspHttp.HttpGetRequestType,Microsoft.Ccr.Core.PortSet{Microsoft.Dss.Core.DsspHttp.HttpResponseType,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>
        public virtual PortSet<Microsoft.Dss.Core.DsspHttp.HttpResponseType, Fault> HttpGet()
        {
            // The HTTP GET wrapper posts a default HttpGetRequestType. The reply is an
            // HttpResponseType or a Fault.
            Microsoft.Dss.Core.DsspHttp.HttpGetRequestType bodyIn = new Microsoft.Dss.Core.DsspHttp.HttpGetRequestType();
            Microsoft.Dss.Core.DsspHttp.HttpGet op = new Microsoft.Dss.Core.DsspHttp.HttpGet(bodyIn);
            this.Post(op);
            return op.ResponsePort;
        }
        /// <summary>
        /// Post a HttpGet{Microsoft.Dss.Core.DsspHttp.HttpGetRequestType,Microsoft.Ccr.Core.PortSet{Microsoft.Dss.Core.DsspHttp.HttpResponseType,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>		
        public virtual Choice HttpGet(out Microsoft.Dss.Core.DsspHttp.HttpGet operation)
        {
            Microsoft.Dss.Core.DsspHttp.HttpGetRequestType bodyIn = new Microsoft.Dss.Core.DsspHttp.HttpGetRequestType();
            Microsoft.Dss.Core.DsspHttp.HttpGet op = new Microsoft.Dss.Core.DsspHttp.HttpGet(bodyIn);
            operation = op;
            this.Post(op);
            return (Choice)op.ResponsePort;
        }
        /// <summary>
        /// Post a HttpGet{Microsoft.Dss.Core.DsspHttp.HttpGetRequestType,Microsoft.Ccr.Core.PortSet{Microsoft.Dss.Core.DsspHttp.HttpResponseType,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>
        public virtual PortSet<Microsoft.Dss.Core.DsspHttp.HttpResponseType, Fault> HttpGet(Microsoft.Dss.Core.DsspHttp.HttpGetRequestType body)
        {
            Microsoft.Dss.Core.DsspHttp.HttpGet op = new Microsoft.Dss.Core.DsspHttp.HttpGet();
            // A null body falls back to a default HttpGetRequestType rather than posting a null
            // Body.
            op.Body = body ?? new Microsoft.Dss.Core.DsspHttp.HttpGetRequestType();
            this.Post(op);
            return op.ResponsePort;
        }
        /// <summary>
        /// Post a HttpGet{Microsoft.Dss.Core.DsspHttp.HttpGetRequestType,Microsoft.Ccr.Core.PortSet{Microsoft.Dss.Core.DsspHttp.HttpResponseType,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>		
        public virtual Choice HttpGet(Microsoft.Dss.Core.DsspHttp.HttpGetRequestType body, out Microsoft.Dss.Core.DsspHttp.HttpGet operation)
        {
            Microsoft.Dss.Core.DsspHttp.HttpGet op = new Microsoft.Dss.Core.DsspHttp.HttpGet();
            operation = op;
            op.Body = body ?? new Microsoft.Dss.Core.DsspHttp.HttpGetRequestType();
            this.Post(op);
            return (Choice)op.ResponsePort;
        }
        /// <summary>
        /// Post a HttpPost{Microsoft.Dss.Core.DsspHttp.HttpPostRequestType,Microsoft.Ccr.Core.PortSet{Microsoft.Dss.Core.DsspHttp.HttpResponseType,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>
        public virtual PortSet<Microsoft.Dss.Core.DsspHttp.HttpResponseType, Fault> HttpPost()
        {
            // The HTTP POST wrapper posts a default HttpPostRequestType.
            Microsoft.Dss.Core.DsspHttp.HttpPostRequestType bodyIn = new Microsoft.Dss.Core.DsspHttp.HttpPostRequestType();
            Microsoft.Dss.Core.DsspHttp.HttpPost op = new Microsoft.Dss.Core.DsspHttp.HttpPost(bodyIn);
            this.Post(op);
            return op.ResponsePort;
        }
        /// <summary>
        /// Post a HttpPost{Microsoft.Dss.Core.DsspHttp.HttpPostRequestType,Microsoft.Ccr.Core.PortSet{Microsoft.Dss.Core.DsspHttp.HttpResponseType,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>		
        public virtual Choice HttpPost(out Microsoft.Dss.Core.DsspHttp.HttpPost operation)
        {
            Microsoft.Dss.Core.DsspHttp.HttpPostRequestType bodyIn = new Microsoft.Dss.Core.DsspHttp.HttpPostRequestType();
            Microsoft.Dss.Core.DsspHttp.HttpPost op = new Microsoft.Dss.Core.DsspHttp.HttpPost(bodyIn);
            operation = op;
            this.Post(op);
            return (Choice)op.ResponsePort;
        }
        /// <summary>
        /// Post a HttpPost{Microsoft.Dss.Core.DsspHttp.HttpPostRequestType,Microsoft.Ccr.Core.PortSet{Microsoft.Dss.Core.DsspHttp.HttpResponseType,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>
        public virtual PortSet<Microsoft.Dss.Core.DsspHttp.HttpResponseType, Fault> HttpPost(Microsoft.Dss.Core.DsspHttp.HttpPostRequestType body)
        {
            Microsoft.Dss.Core.DsspHttp.HttpPost op = new Microsoft.Dss.Core.DsspHttp.HttpPost();
            // A null body falls back to a default HttpPostRequestType.
            op.Body = body ?? new Microsoft.Dss.Core.DsspHttp.HttpPostRequestType();
            this.Post(op);
            return op.ResponsePort;
        }
        /// <summary>
        /// Post a HttpPost{Microsoft.Dss.Core.DsspHttp.HttpPostRequestType,Microsoft.Ccr.Core.PortSet{Microsoft.Dss.Core.DsspHttp.HttpResponseType,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>		
        public virtual Choice HttpPost(Microsoft.Dss.Core.DsspHttp.HttpPostRequestType body, out Microsoft.Dss.Core.DsspHttp.HttpPost operation)
        {
            Microsoft.Dss.Core.DsspHttp.HttpPost op = new Microsoft.Dss.Core.DsspHttp.HttpPost();
            operation = op;
            op.Body = body ?? new Microsoft.Dss.Core.DsspHttp.HttpPostRequestType();
            this.Post(op);
            return (Choice)op.ResponsePort;
        }
        /// <summary>
        /// Post a UpdateDisplayText{UpdateDisplayTextRequest,Microsoft.Ccr.Core.PortSet{Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> UpdateDisplayText()
        {
            // This posts an UpdateDisplayTextRequest whose fields hold only their constructor
            // defaults. Use the body overload to send real text.
            UpdateDisplayTextRequest bodyIn = new UpdateDisplayTextRequest();
            UpdateDisplayText op = new UpdateDisplayText(bodyIn);
            this.Post(op);
            return op.ResponsePort;
        }
        /// <summary>
        /// Post a UpdateDisplayText{UpdateDisplayTextRequest,Microsoft.Ccr.Core.PortSet{Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>		
        public virtual Choice UpdateDisplayText(out UpdateDisplayText operation)
        {
            UpdateDisplayTextRequest bodyIn = new UpdateDisplayTextRequest();
            UpdateDisplayText op = new UpdateDisplayText(bodyIn);
            operation = op;
            this.Post(op);
            return (Choice)op.ResponsePort;
        }
        /// <summary>
        /// Post a UpdateDisplayText{UpdateDisplayTextRequest,Microsoft.Ccr.Core.PortSet{Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> UpdateDisplayText(UpdateDisplayTextRequest body)
        {
            UpdateDisplayText op = new UpdateDisplayText();
            // A null body becomes a default UpdateDisplayTextRequest, so the update is still
            // posted rather than rejected here.
            op.Body = body ?? new UpdateDisplayTextRequest();
            this.Post(op);
            return op.ResponsePort;
        }
        /// <summary>
        /// Post a UpdateDisplayText{UpdateDisplayTextRequest,Microsoft.Ccr.Core.PortSet{Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>		
        public virtual Choice UpdateDisplayText(UpdateDisplayTextRequest body, out UpdateDisplayText operation)
        {
            // The out parameter returns the UpdateDisplayText operation before it is posted.
            UpdateDisplayText op = new UpdateDisplayText();
            operation = op;
            op.Body = body ?? new UpdateDisplayTextRequest();
            this.Post(op);
            return (Choice)op.ResponsePort;
        }
        /// <summary>
        /// Post a UpdateBackLight{UpdateBackLightRequest,Microsoft.Ccr.Core.PortSet{Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> UpdateBackLight()
        {
            // This posts an UpdateBackLightRequest with default field values. Which backlight
            // setting that means depends on the request type's defaults.
            UpdateBackLightRequest bodyIn = new UpdateBackLightRequest();
            UpdateBackLight op = new UpdateBackLight(bodyIn);
            this.Post(op);
            return op.ResponsePort;
        }
        /// <summary>
        /// Post a UpdateBackLight{UpdateBackLightRequest,Microsoft.Ccr.Core.PortSet{Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>		
        public virtual Choice UpdateBackLight(out UpdateBackLight operation)
        {
            UpdateBackLightRequest bodyIn = new UpdateBackLightRequest();
            UpdateBackLight op = new UpdateBackLight(bodyIn);
            operation = op;
            this.Post(op);
            return (Choice)op.ResponsePort;
        }
        /// <summary>
        /// Post a UpdateBackLight{UpdateBackLightRequest,Microsoft.Ccr.Core.PortSet{Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> UpdateBackLight(UpdateBackLightRequest body)
        {
            UpdateBackLight op = new UpdateBackLight();
            // A null body becomes a default UpdateBackLightRequest.
            op.Body = body ?? new UpdateBackLightRequest();
            this.Post(op);
            return op.ResponsePort;
        }
        /// <summary>
        /// Post a UpdateBackLight{UpdateBackLightRequest,Microsoft.Ccr.Core.PortSet{Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>		
        public virtual Choice UpdateBackLight(UpdateBackLightRequest body, out UpdateBackLight operation)
        {
            // The out parameter returns the UpdateBackLight operation before it is posted.
            UpdateBackLight op = new UpdateBackLight();
            operation = op;
            op.Body = body ?? new UpdateBackLightRequest();
            this.Post(op);
            return (Choice)op.ResponsePort;
        }
        /// <summary>
        /// Post a UpdateCustomChar{UpdateCustomCharRequest,Microsoft.Ccr.Core.PortSet{Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> UpdateCustomChar()
        {
            // This posts an UpdateCustomCharRequest with default field values. Pass a body to
            // define a specific character.
            UpdateCustomCharRequest bodyIn = new UpdateCustomCharRequest();
            UpdateCustomChar op = new UpdateCustomChar(bodyIn);
            this.Post(op);
            return op.ResponsePort;
        }
        /// <summary>
        /// Post a UpdateCustomChar{UpdateCustomCharRequest,Microsoft.Ccr.Core.PortSet{Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>		
        public virtual Choice UpdateCustomChar(out UpdateCustomChar operation)
        {
            UpdateCustomCharRequest bodyIn = new UpdateCustomCharRequest();
            UpdateCustomChar op = new UpdateCustomChar(bodyIn);
            operation = op;
            this.Post(op);
            return (Choice)op.ResponsePort;
        }
        /// <summary>
        /// Post a UpdateCustomChar{UpdateCustomCharRequest,Microsoft.Ccr.Core.PortSet{Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> UpdateCustomChar(UpdateCustomCharRequest body)
        {
            UpdateCustomChar op = new UpdateCustomChar();
            // A null body becomes a default UpdateCustomCharRequest.
            op.Body = body ?? new UpdateCustomCharRequest();
            this.Post(op);
            return op.ResponsePort;
        }
        /// <summary>
        /// Post a UpdateCustomChar{UpdateCustomCharRequest,Microsoft.Ccr.Core.PortSet{Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType,W3C.Soap.Fault}} and return the response port for the operation
        /// </summary>		
        public virtual Choice UpdateCustomChar(UpdateCustomCharRequest body, out UpdateCustomChar operation)
        {
            // The out parameter returns the UpdateCustomChar operation before it is posted.
            UpdateCustomChar op = new UpdateCustomChar();
            operation = op;
            op.Body = body ?? new UpdateCustomCharRequest();
            this.Post(op);
            return (Choice)op.ResponsePort;
        }
        #endregion [DSS operation wrappers]
    }
    /// <summary>
    /// LCD03HardwareOperationsPort combined operations port
    /// </summary>
    public class CombinedOperationsPort : Microsoft.Dss.Core.DssCombinedOperationsPort
    {
        /// <summary>
        /// This is the operations port that the combined port exposes. It is created in the
        /// constructor and registered with its metadata.
        /// </summary>
        public LCD03HardwareOperations LCD03HardwareOperations;
        public  CombinedOperationsPort()
        {
            // The operations port must exist before Initialize runs, because the metadata below
            // takes the instance.
            LCD03HardwareOperations = new LCD03HardwareOperations();
            // The contract identifier string must match the one the service declares, or the
            // combined port will not be associated with that contract. The name argument matches
            // the field name, and the last argument is passed empty.
            this.Initialize(new Microsoft.Dss.Core.DssOperationsPortMetadata(LCD03HardwareOperations, "http://www.robot-electronics.co.uk/2006/10/lcd03hardware.html", "LCD03HardwareOperations", ""));
        }
    }
    /// <summary>
    /// Get operation whose response port carries LCD03HardwareState on success. The three
    /// constructors mirror the base Get constructors: with no body, with a body, or with a body and
    /// a caller-supplied response port.
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class Get : Microsoft.Dss.ServiceModel.Dssp.Get<GetRequestType, PortSet<LCD03HardwareState, Fault>>
    {

        #region [Constructors]
        /// <summary>
        /// Gets constructor
        /// </summary>
        public Get()
            : base()
        {
        }
        /// <summary>
        /// Gets constructor
        /// </summary>
        /// <param name="body">Identity of source</param>
        public Get(GetRequestType body)
            : base(body)
        {
        }
        /// <summary>
        /// Gets constructor
        /// </summary>
        /// <param name="body">Identity of source</param>
        /// <param name="responsePort">For returning response to caller</param>
        public Get(
            GetRequestType body,
            PortSet<LCD03HardwareState, Fault> responsePort)
            : base(body, responsePort)
        {
        }
        #endregion [Constructors]
    }
    /// <summary>
    /// Sets the DisplayText
    /// </summary>    
    [XmlType(IncludeInSchema = false)]
    [Description("Sets the DisplayText")]
    [DisplayName("UpdateDisplayText")]
    public class UpdateDisplayText : Microsoft.Dss.ServiceModel.Dssp.Update<UpdateDisplayTextRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {

        #region [Constructors]
        /// <summary>
        /// UpdateDisplayText constructor
        /// </summary>
        public UpdateDisplayText()
            : base()
        {
        }
        /// <summary>
        /// UpdateDisplayText constructor
        /// </summary>
        /// <param name="body">Identity of source</param>
        public UpdateDisplayText(UpdateDisplayTextRequest body)
            : base(body)
        {
        }
        /// <summary>
        /// UpdateDisplayText constructor
        /// </summary>
        /// <param name="body">Identity of source</param>
        /// <param name="responsePort">For returning response to caller</param>
        public UpdateDisplayText(
            UpdateDisplayTextRequest body,
            PortSet<DefaultUpdateResponseType, Fault> responsePort)
            : base(body, responsePort)
        {
        }
        #endregion [Constructors]
    }
}
