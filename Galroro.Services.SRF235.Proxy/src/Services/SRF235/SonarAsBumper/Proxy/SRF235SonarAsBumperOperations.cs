/*
 * Gives callers typed ways to send lookup, drop, get and replace requests to the sonar-as-bumper
 * service over one CCR port set, plus a combined port that pairs this set with the generic contact
 * sensor array operations. Each operation method builds a request body, using a default one when
 * none or null is given, wraps it in the matching message, posts it to this port set and returns
 * the message's response port, where a reply or a Fault arrives later. Overloads with an out
 * parameter also hand back the posted message and return its response port as a Choice. Get and
 * Replace define the message types for reading and replacing the whole state.
 */
namespace Galroro.Services.SRF235.SonarAsBumper.Proxy
{
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.Core.Transforms;
    using Microsoft.Dss.ServiceModel.Dssp;
    using System.Xml.Serialization;
    using W3C.Soap;
    using System;
    
    
    
    /// <summary>
    ///SRF235SonarAsBumper Operations Port
    ///</summary>
    [ServicePort()]
    [XmlTypeAttribute(IncludeInSchema=false)]
    public class SRF235SonarAsBumperOperations : Microsoft.Ccr.Core.PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace>
    {
        
        /// <summary>
        ///Implements the Default Lookup operation
        ///</summary>
        public virtual Microsoft.Ccr.Core.PortSet<LookupResponse, Fault> DsspDefaultLookup()
        {
            // A new default lookup body is created on each call, so every posted message has its
            // own body and response port.
            LookupRequestType body = new LookupRequestType();
            DsspDefaultLookup op = new DsspDefaultLookup(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        ///Implements the Default Lookup operation
        ///</summary>
        public virtual Microsoft.Ccr.Core.Choice DsspDefaultLookup(out DsspDefaultLookup operation)
        {
            LookupRequestType body = new LookupRequestType();
            DsspDefaultLookup op = new DsspDefaultLookup(body);
            // The out parameter is set before posting, so the caller holds the same message whose
            // response port is returned.
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        ///Implements the Default Lookup operation
        ///</summary>
        public virtual Microsoft.Ccr.Core.PortSet<LookupResponse, Fault> DsspDefaultLookup(LookupRequestType body)
        {
            DsspDefaultLookup op = new DsspDefaultLookup();
            // Passing null behaves like the parameterless overload: a default body is substituted,
            // so the posted message never carries a null body.
            op.Body = ((LookupRequestType)(body ?? new LookupRequestType()));
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        ///Implements the Default Lookup operation
        ///</summary>
        public virtual Microsoft.Ccr.Core.Choice DsspDefaultLookup(LookupRequestType body, out DsspDefaultLookup operation)
        {
            // Here the message is built empty and its body assigned afterwards. The result is
            // still a message with a non-null body.
            DsspDefaultLookup op = new DsspDefaultLookup();
            operation = op;
            op.Body = ((LookupRequestType)(body ?? new LookupRequestType()));
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        ///Implements the Default Drop operation
        ///</summary>
        public virtual Microsoft.Ccr.Core.PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop()
        {
            // Drop requests follow the lookup pattern. The response port yields a
            // DefaultDropResponseType or a Fault.
            DropRequestType body = new DropRequestType();
            DsspDefaultDrop op = new DsspDefaultDrop(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        ///Implements the Default Drop operation
        ///</summary>
        public virtual Microsoft.Ccr.Core.Choice DsspDefaultDrop(out DsspDefaultDrop operation)
        {
            DropRequestType body = new DropRequestType();
            DsspDefaultDrop op = new DsspDefaultDrop(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        ///Implements the Default Drop operation
        ///</summary>
        public virtual Microsoft.Ccr.Core.PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop(DropRequestType body)
        {
            DsspDefaultDrop op = new DsspDefaultDrop();
            // A null drop body is replaced by a default one, just as for lookup.
            op.Body = ((DropRequestType)(body ?? new DropRequestType()));
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        ///Implements the Default Drop operation
        ///</summary>
        public virtual Microsoft.Ccr.Core.Choice DsspDefaultDrop(DropRequestType body, out DsspDefaultDrop operation)
        {
            DsspDefaultDrop op = new DsspDefaultDrop();
            operation = op;
            op.Body = ((DropRequestType)(body ?? new DropRequestType()));
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        ///Implements the Get operation
        ///</summary>
        public virtual Microsoft.Ccr.Core.PortSet<SRF235SonarAsBumperState, Fault> Get()
        {
            // The reply to Get is the whole SRF235SonarAsBumperState, including Thresholds and
            // DistanceMeasurements, or a Fault.
            GetRequestType body = new GetRequestType();
            Get op = new Get(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        ///Implements the Get operation
        ///</summary>
        public virtual Microsoft.Ccr.Core.Choice Get(out Get operation)
        {
            GetRequestType body = new GetRequestType();
            Get op = new Get(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        ///Implements the Get operation
        ///</summary>
        public virtual Microsoft.Ccr.Core.PortSet<SRF235SonarAsBumperState, Fault> Get(GetRequestType body)
        {
            // A null get body is replaced by a default one before posting.
            Get op = new Get();
            op.Body = ((GetRequestType)(body ?? new GetRequestType()));
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        ///Implements the Get operation
        ///</summary>
        public virtual Microsoft.Ccr.Core.Choice Get(GetRequestType body, out Get operation)
        {
            Get op = new Get();
            operation = op;
            op.Body = ((GetRequestType)(body ?? new GetRequestType()));
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        ///Implements the Replace operation
        ///</summary>
        public virtual Microsoft.Ccr.Core.PortSet<DefaultReplaceResponseType, Fault> Replace()
        {
            // With no argument, Replace posts a newly constructed state whose two lists are null,
            // so the request carries no thresholds or measurements.
            SRF235SonarAsBumperState body = new SRF235SonarAsBumperState();
            Replace op = new Replace(body);
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        ///Implements the Replace operation
        ///</summary>
        public virtual Microsoft.Ccr.Core.Choice Replace(out Replace operation)
        {
            SRF235SonarAsBumperState body = new SRF235SonarAsBumperState();
            Replace op = new Replace(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        ///Implements the Replace operation
        ///</summary>
        public virtual Microsoft.Ccr.Core.PortSet<DefaultReplaceResponseType, Fault> Replace(SRF235SonarAsBumperState body)
        {
            Replace op = new Replace();
            // A null state is swapped for a new empty one, so Replace(null) sends the same kind of
            // message as Replace().
            op.Body = ((SRF235SonarAsBumperState)(body ?? new SRF235SonarAsBumperState()));
            this.Post(op);
            return op.ResponsePort;
        }
        
        /// <summary>
        ///Implements the Replace operation
        ///</summary>
        public virtual Microsoft.Ccr.Core.Choice Replace(SRF235SonarAsBumperState body, out Replace operation)
        {
            Replace op = new Replace();
            operation = op;
            op.Body = ((SRF235SonarAsBumperState)(body ?? new SRF235SonarAsBumperState()));
            this.Post(op);
            return op.ResponsePort;
        }
    }
    
    /// <summary>
    ///A port for posting messages to the SRF235SonarAsBumper service
    ///</summary>
    public class CombinedOperationsPort : Microsoft.Dss.Core.DssCombinedOperationsPort
    {
        
        /// <summary>
        /// Port for this service's own operations, created in the constructor below.
        /// </summary>
        public SRF235SonarAsBumperOperations SRF235SonarAsBumperOperations;
        
        /// <summary>
        /// Port for the generic contact sensor array operations, so clients of that contract can
        /// reach the same service.
        /// </summary>
        public Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensorArrayOperations ContactSensorArrayOperations;
        
        public CombinedOperationsPort()
        {
            // Both ports are created before Initialize, because the metadata array refers to these
            // instances.
            SRF235SonarAsBumperOperations = new SRF235SonarAsBumperOperations();
            ContactSensorArrayOperations = new Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensorArrayOperations();
            // Registration pairs each port with its contract identifier and name. The contact
            // sensor port gets a path suffix and this service's own port gets none, so the two are
            // reached at different addresses.
            this.Initialize(new DssOperationsPortMetadata[] {
                        new DssOperationsPortMetadata(SRF235SonarAsBumperOperations, "http://www.robot-electronics.co.uk/2006/10/srf235sonarasbumper.html", "SRF235SonarAsBumperOperations", ""),
                        new DssOperationsPortMetadata(ContactSensorArrayOperations, "http://schemas.microsoft.com/2006/06/contactsensor.html", "ContactSensorArrayOperations", "/srf235bumper")});
        }
    }
    
    /// <summary>
    ///SRF235SonarAsBumperOperations Get Operation
    ///</summary>
    [XmlTypeAttribute(IncludeInSchema=false)]
    public class Get : Microsoft.Dss.ServiceModel.Dssp.Get<GetRequestType, Microsoft.Ccr.Core.PortSet<SRF235SonarAsBumperState, Fault>>
    {
        
        /// <summary>
        ///SRF235SonarAsBumper Get Operation Constructor
        ///</summary>
        public Get()
        {
        }
        
        /// <summary>
        ///SRF235SonarAsBumper Get Operation Constructor
        ///</summary>
        public Get(GetRequestType body) : 
                base(body)
        {
        }
        
        /// <summary>
        ///SRF235SonarAsBumper Get Operation Constructor
        ///</summary>
        public Get(GetRequestType body, Microsoft.Ccr.Core.PortSet<SRF235SonarAsBumperState, Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }
    
    /// <summary>
    ///SRF235SonarAsBumperOperations Replace Operation
    ///</summary>
    [XmlTypeAttribute(IncludeInSchema=false)]
    public class Replace : Microsoft.Dss.ServiceModel.Dssp.Replace<SRF235SonarAsBumperState, Microsoft.Ccr.Core.PortSet<DefaultReplaceResponseType, Fault>>
    {
        
        /// <summary>
        ///SRF235SonarAsBumper Replace Operation Constructor
        ///</summary>
        public Replace()
        {
        }
        
        /// <summary>
        ///SRF235SonarAsBumper Replace Operation Constructor
        ///</summary>
        public Replace(SRF235SonarAsBumperState body) : 
                base(body)
        {
        }
        
        /// <summary>
        ///SRF235SonarAsBumper Replace Operation Constructor
        ///</summary>
        public Replace(SRF235SonarAsBumperState body, Microsoft.Ccr.Core.PortSet<DefaultReplaceResponseType, Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }
}
