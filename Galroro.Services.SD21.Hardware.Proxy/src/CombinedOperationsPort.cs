using System;
using System.Xml.Serialization;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.Transforms;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using dssp = Microsoft.Dss.ServiceModel.Dssp;
using xml = System.Xml;

namespace Galroro.Services.SD21.Hardware.Proxy
{
    /// <summary>
    /// SD21Hardware Operations Port
    /// </summary>
    public class CombinedOperationsPort : DssCombinedOperationsPort
    {
        /// <summary>
        /// This is the one typed operations port through which callers post Replace and the servo,
        /// battery and revision update messages; the combined port wraps it so that DSS can reach
        /// it by its contract.
        /// </summary>
        public SD21HardwareOperations SD21HardwareOperations;

        /// <summary>
        /// Callers never wire the inner port themselves: a new CombinedOperationsPort is usable as
        /// soon as this constructor returns.
        /// </summary>
        public CombinedOperationsPort()
        {
            // The field is created here rather than at its declaration so that it exists before
            // the metadata array that refers to it is built.
            SD21HardwareOperations = new SD21HardwareOperations();

			// The contract identifier must match the one the service publishes, because DSS routes
			// messages on it; if this string changes on one side only, requests and responses no
			// longer bind to the service.
			DssOperationsPortMetadata[] metadataPorts = { new DssOperationsPortMetadata(SD21HardwareOperations, "http://www.robot-electronics.co.uk/2006/10/sd21hardware.html", "SD21HardwareOperations", "") };
			// Initialize must run only after SD21HardwareOperations is assigned, since the
			// metadata entry holds that port instance; if the order is reversed, the combined port
			// is registered against a null member.
			Initialize(metadataPorts);
        }
    }

    /// <summary>
    /// Generic DSS Replace operation.
    /// </summary>
    ///		
    [XmlType(IncludeInSchema = false)]
    public class Replace : 
        global::Microsoft.Dss.ServiceModel.Dssp.Replace< SD21HardwareState, PortSet<DefaultReplaceResponseType, Fault> >
    {
        /// <summary>
        /// Generic DSS Replace operation.
        /// </summary>
        public Replace()
        {
        }

        /// <summary>
        /// Generic DSS Replace operation.
        /// </summary>
        public Replace(SD21HardwareState body) : base(body)
        {
        }

        /// <summary>
        /// Generic DSS Replace operation.
        /// </summary>
        public Replace(SD21HardwareState body, PortSet<DefaultReplaceResponseType, Fault> responsePort) : base(body, responsePort)
        {
        }

    }

    /// <summary>
    /// Update SetServoPosition Operation
    /// UpdateRequestType - Update request message will replace with request message body value
    /// DefaultUpdateResponseType - represents a generic success message
    /// Fault - represents a generic failure message
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class SetServoPosition : global::Microsoft.Dss.ServiceModel.Dssp.Update< SetServoPositionRequest, PortSet<DefaultUpdateResponseType, Fault> >
    {
        /// <summary>
        /// Update Operation
        /// </summary>
        public SetServoPosition()
        {}

        /// <summary>
        /// Update SetServoPosition Operation
        /// </summary>
        public SetServoPosition(SetServoPositionRequest body) : base(body)
        {}
        
        /// <summary>
        /// Update SetServoPosition Operation
        /// </summary>
        public SetServoPosition(SetServoPositionRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort)
        {}
    }

    /// <summary>
    /// Update SetServoHome Operation
    /// UpdateRequestType - Update request message will replace with request message body value
    /// DefaultUpdateResponseType - represents a generic success message
    /// Fault - represents a generic failure message
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class SetServoHome : global::Microsoft.Dss.ServiceModel.Dssp.Update< SetServoHomeRequest, PortSet<DefaultUpdateResponseType, Fault> >
    {
        /// <summary>
        /// Update Operation
        /// </summary>
        public SetServoHome()
        {}

        /// <summary>
        /// Update SetServoHome Operation
        /// </summary>
        public SetServoHome(SetServoHomeRequest body) : base(body)
        {}
        
        /// <summary>
        /// Update SetServoHome Operation
        /// </summary>
        public SetServoHome(SetServoHomeRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort)
        {}
    }

    /// <summary>
    /// Update SetServoMax Operation
    /// UpdateRequestType - Update request message will replace with request message body value
    /// DefaultUpdateResponseType - represents a generic success message
    /// Fault - represents a generic failure message
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class SetServoMax : global::Microsoft.Dss.ServiceModel.Dssp.Update< SetServoMaxRequest, PortSet<DefaultUpdateResponseType, Fault> >
    {
        /// <summary>
        /// Update Operation
        /// </summary>
        public SetServoMax()
        {}

        /// <summary>
        /// Update SetServoMax Operation
        /// </summary>
        public SetServoMax(SetServoMaxRequest body) : base(body)
        {}
        
        /// <summary>
        /// Update SetServoMax Operation
        /// </summary>
        public SetServoMax(SetServoMaxRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort)
        {}
    }

    /// <summary>
    /// Update SetServoMin Operation
    /// UpdateRequestType - Update request message will replace with request message body value
    /// DefaultUpdateResponseType - represents a generic success message
    /// Fault - represents a generic failure message
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class SetServoMin : global::Microsoft.Dss.ServiceModel.Dssp.Update< SetServoMinRequest, PortSet<DefaultUpdateResponseType, Fault> >
    {
        /// <summary>
        /// Update Operation
        /// </summary>
        public SetServoMin()
        {}

        /// <summary>
        /// Update SetServoMin Operation
        /// </summary>
        public SetServoMin(SetServoMinRequest body) : base(body)
        {}
        
        /// <summary>
        /// Update SetServoMin Operation
        /// </summary>
        public SetServoMin(SetServoMinRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort)
        {}
    }

    /// <summary>
    /// Update SetServoSpeed Operation
    /// UpdateRequestType - Update request message will replace with request message body value
    /// DefaultUpdateResponseType - represents a generic success message
    /// Fault - represents a generic failure message
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class SetServoSpeed : global::Microsoft.Dss.ServiceModel.Dssp.Update< SetServoSpeedRequest, PortSet<DefaultUpdateResponseType, Fault> >
    {
        /// <summary>
        /// Update Operation
        /// </summary>
        public SetServoSpeed()
        {}

        /// <summary>
        /// Update SetServoSpeed Operation
        /// </summary>
        public SetServoSpeed(SetServoSpeedRequest body) : base(body)
        {}
        
        /// <summary>
        /// Update SetServoSpeed Operation
        /// </summary>
        public SetServoSpeed(SetServoSpeedRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort)
        {}
    }

    /// <summary>
    /// Update UpdateBatteryVolts Operation
    /// UpdateRequestType - Update request message will replace with request message body value
    /// DefaultUpdateResponseType - represents a generic success message
    /// Fault - represents a generic failure message
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class UpdateBatteryVolts : global::Microsoft.Dss.ServiceModel.Dssp.Update< UpdateBatteryVoltsRequest, PortSet<DefaultUpdateResponseType, Fault> >
    {
        /// <summary>
        /// Update Operation
        /// </summary>
        public UpdateBatteryVolts()
        {}

        /// <summary>
        /// Update UpdateBatteryVolts Operation
        /// </summary>
        public UpdateBatteryVolts(UpdateBatteryVoltsRequest body) : base(body)
        {}
        
        /// <summary>
        /// Update UpdateBatteryVolts Operation
        /// </summary>
        public UpdateBatteryVolts(UpdateBatteryVoltsRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort)
        {}
    }

    /// <summary>
    /// Update UpdateRevision Operation
    /// UpdateRequestType - Update request message will replace with request message body value
    /// DefaultUpdateResponseType - represents a generic success message
    /// Fault - represents a generic failure message
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class UpdateRevision : global::Microsoft.Dss.ServiceModel.Dssp.Update< UpdateRevisionRequest, PortSet<DefaultUpdateResponseType, Fault> >
    {
        /// <summary>
        /// Update Operation
        /// </summary>
        public UpdateRevision()
        {}

        /// <summary>
        /// Update UpdateRevision Operation
        /// </summary>
        public UpdateRevision(UpdateRevisionRequest body) : base(body)
        {}
        
        /// <summary>
        /// Update UpdateRevision Operation
        /// </summary>
        public UpdateRevision(UpdateRevisionRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort)
        {}
    }

}
