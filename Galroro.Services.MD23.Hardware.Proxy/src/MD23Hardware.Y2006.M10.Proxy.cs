/*
 * Defines the client-side message types for the MD23Hardware DSS service contract. Each operation
 * class binds one request body type to a PortSet that receives either a typed success response or
 * a Fault. A caller builds an instance, posts it to the operations port, and waits on its response
 * port for one of the two outcomes. Get returns the whole MD23HardwareState, Replace sends a whole
 * state, the two subscribe classes differ only in their body type, and every remaining class is an
 * Update that answers with DefaultUpdateResponseType. CombinedOperationsPort registers the single
 * MD23HardwareOperations port under the service's contract identifier.
 */
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using W3C.Soap;
using submgr = Microsoft.Dss.Services.SubscriptionManager;

namespace Galroro.Services.MD23.Hardware.Proxy {
    /// <summary>
    /// Describes a combination of access operations on a state
    /// </summary>
    public class CombinedOperationsPort : DssCombinedOperationsPort 
    {
        
        /// <summary>
        /// Holds partner MD23HardwareOperations object
        /// </summary>
        public MD23HardwareOperations MD23HardwareOperations;
        
        /// <summary>
        /// Constructor for combined operations object
        /// </summary>
        public CombinedOperationsPort()
        {
            // The operations port is created before the metadata below because the metadata must
            // hold this same instance, so posts to this field reach the registered port.
            this.MD23HardwareOperations = new MD23HardwareOperations();
            // The array has exactly one slot because this combined port exposes only the one
            // operations port.
            DssOperationsPortMetadata[] metadataArray = new DssOperationsPortMetadata[1];
            // Pairs the port with the service's contract identifier and the name
            // "MD23HardwareOperations", which is how the combined port identifies this member.
            metadataArray[0] = new DssOperationsPortMetadata(this.MD23HardwareOperations, "http://www.robot-electronics.co.uk/2006/10/md23hardware.html", "MD23HardwareOperations", "");
            // Initialize comes last so it sees both the assigned field and the completed metadata
            // array.
            Initialize(metadataArray);
        }
    }
    
    /// <summary>
    /// MD23Hardware Get operation
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class Get : Microsoft.Dss.ServiceModel.Dssp.Get<Microsoft.Dss.ServiceModel.Dssp.GetRequestType, PortSet<MD23HardwareState, Fault>>
    {
        /// <summary>
        /// A public parameterless constructor is required for XmlSerializer to create the message
        /// during deserialization; the body and the response port are left to the base constructor.
        /// </summary>
        public Get()
        {
        }
        
        /// <summary>
        /// Only the request body is passed, so replies go to whichever response port the base class
        /// provides.
        /// </summary>
        public Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body)
            : 
                base(body)
        {
        }
        
        /// <summary>
        /// The caller supplies its own PortSet, so the MD23HardwareState or Fault arrives on a port
        /// it already listens on, for example one shared by several requests.
        /// </summary>
        public Get(Microsoft.Dss.ServiceModel.Dssp.GetRequestType body, PortSet<MD23HardwareState, Fault> responsePort)
            : 
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// MD23Hardware plain Subscribe operation
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class Subscribe : Microsoft.Dss.ServiceModel.Dssp.Subscribe<Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType, PortSet<Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType, Fault>>
    {
        /// <summary>
        /// A plain subscription using the standard DSS request body; SelectiveSubscribe uses the
        /// same base but carries MySubscribeRequestType instead.
        /// </summary>
        public Subscribe()
        {
        }
        
        public Subscribe(Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType body)
            : 
                base(body)
        {
        }
        
        /// <summary>
        /// The supplied port receives only the outcome of the subscribe request itself, typed as
        /// SubscribeResponseType or Fault.
        /// </summary>
        public Subscribe(Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType body, PortSet<Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType, Fault> responsePort)
            : 
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// MD23Hardware Replace operation
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class Replace : Microsoft.Dss.ServiceModel.Dssp.Replace<MD23HardwareState, PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultReplaceResponseType, Fault>>
    {
        /// <summary>
        /// The body is a complete MD23HardwareState rather than a partial request, and success is
        /// reported as DefaultReplaceResponseType.
        /// </summary>
        public Replace()
        {
        }
        
        public Replace(MD23HardwareState body)
            : 
                base(body)
        {
        }
        
        /// <summary>
        /// A caller-owned port lets the replace outcome be awaited alongside other replies.
        /// </summary>
        public Replace(MD23HardwareState body, PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultReplaceResponseType, Fault> responsePort)
            : 
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// MD23Hardware Subscribe operation
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class SelectiveSubscribe : Microsoft.Dss.ServiceModel.Dssp.Subscribe<MySubscribeRequestType, PortSet<Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType, Fault>>
    {
        /// <summary>
        /// This shares the Subscribe base with the plain Subscribe class, and only the body type
        /// differs, so the two messages remain distinct .NET types.
        /// </summary>
        public SelectiveSubscribe()
        {
        }
        
        public SelectiveSubscribe(MySubscribeRequestType body)
            : 
                base(body)
        {
        }
        
        public SelectiveSubscribe(MySubscribeRequestType body, PortSet<Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType, Fault> responsePort)
            : 
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// MD23Hardware SetMotorPower Operation
    /// </summary>
    [DisplayName("SetMotorPower")]
    [Description("Sets the power of a motor.")]
    [XmlType(IncludeInSchema = false)]
    public class SetMotorPower : Microsoft.Dss.ServiceModel.Dssp.Update<SetMotorPowerRequest, PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// This class and every one after it derive from Update, so success is a
        /// DefaultUpdateResponseType and failure a Fault; the body type alone says what changes.
        /// </summary>
        public SetMotorPower()
        {
        }
        
        public SetMotorPower(SetMotorPowerRequest body)
            : 
                base(body)
        {
        }
        
        /// <summary>
        /// The caller owns the response port and must receive on it to learn whether the update
        /// succeeded.
        /// </summary>
        public SetMotorPower(SetMotorPowerRequest body, PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, Fault> responsePort)
            : 
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// MD23Hardware SetAccelerationRate Operation
    /// </summary>
    [DisplayName("SetAccelerationRate")]
    [Description("The rate of acceleration.")]
    [XmlType(IncludeInSchema = false)]
    public class SetAccelerationRate : Microsoft.Dss.ServiceModel.Dssp.Update<SetAccelerationRateRequest, PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// The body is a SetAccelerationRateRequest; the reply carries no data beyond success or
        /// Fault.
        /// </summary>
        public SetAccelerationRate()
        {
        }
        
        public SetAccelerationRate(SetAccelerationRateRequest body)
            : 
                base(body)
        {
        }
        
        public SetAccelerationRate(SetAccelerationRateRequest body, PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, Fault> responsePort)
            : 
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// MD23Hardware SetPollDelay Operation
    /// </summary>
    [DisplayName("SetPollDelay")]
    [Description("The time between polls.")]
    [XmlType(IncludeInSchema = false)]
    public class SetPollDelay : Microsoft.Dss.ServiceModel.Dssp.Update<SetPollDelayRequest, PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// The body is a SetPollDelayRequest, and the response types match the other Update
        /// operations.
        /// </summary>
        public SetPollDelay()
        {
        }
        
        public SetPollDelay(SetPollDelayRequest body)
            : 
                base(body)
        {
        }
        
        public SetPollDelay(SetPollDelayRequest body, PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, Fault> responsePort)
            : 
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// MD23Hardware SetAutomaticSpeed Operation
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class SetAutomaticSpeed : Microsoft.Dss.ServiceModel.Dssp.Update<SetAutomaticSpeedRequest, PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// Unlike most operations here, this class has only the XmlType attribute and no
        /// DisplayName or Description.
        /// </summary>
        public SetAutomaticSpeed()
        {
        }
        
        public SetAutomaticSpeed(SetAutomaticSpeedRequest body)
            : 
                base(body)
        {
        }
        
        /// <summary>
        /// Same pattern as the other updates: an explicit port for the default update response or a
        /// Fault.
        /// </summary>
        public SetAutomaticSpeed(SetAutomaticSpeedRequest body, PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, Fault> responsePort)
            : 
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// MD23Hardware SetAutomaticMotorTimeout Operation
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class SetAutomaticMotorTimeout : Microsoft.Dss.ServiceModel.Dssp.Update<SetAutomaticMotorTimeoutRequest, PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// Like SetAutomaticSpeed, this class carries no DisplayName or Description attribute.
        /// </summary>
        public SetAutomaticMotorTimeout()
        {
        }
        
        public SetAutomaticMotorTimeout(SetAutomaticMotorTimeoutRequest body)
            : 
                base(body)
        {
        }
        
        public SetAutomaticMotorTimeout(SetAutomaticMotorTimeoutRequest body, PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, Fault> responsePort)
            : 
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// MD23Hardware SetConfiguration Operation
    /// </summary>
    [DisplayName("SetConfiguration")]
    [Description("Core parameters of the MD23.")]
    [XmlType(IncludeInSchema = false)]
    public class SetConfiguration : Microsoft.Dss.ServiceModel.Dssp.Update<SetConfigurationRequest, PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// The body is a SetConfigurationRequest, sent as one Update message.
        /// </summary>
        public SetConfiguration()
        {
        }
        
        public SetConfiguration(SetConfigurationRequest body)
            : 
                base(body)
        {
        }
        
        /// <summary>
        /// With an explicit port, the caller can tell a Fault from success before sending further
        /// commands.
        /// </summary>
        public SetConfiguration(SetConfigurationRequest body, PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, Fault> responsePort)
            : 
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// MD23Hardware SetSpeedAndTurn Operation
    /// </summary>
    [DisplayName("SetSpeedAndTurn")]
    [Description("Sets the power of a motor.")]
    [XmlType(IncludeInSchema = false)]
    public class SetSpeedAndTurn : Microsoft.Dss.ServiceModel.Dssp.Update<SetSpeedAndTurnRequest, PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// The body is a SetSpeedAndTurnRequest, which is distinct from the motor-power request
        /// types.
        /// </summary>
        public SetSpeedAndTurn()
        {
        }
        
        public SetSpeedAndTurn(SetSpeedAndTurnRequest body)
            : 
                base(body)
        {
        }
        
        public SetSpeedAndTurn(SetSpeedAndTurnRequest body, PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, Fault> responsePort)
            : 
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// MD23Hardware SetMotorPowers Operation
    /// </summary>
    [DisplayName("SetMotorPowers")]
    [Description("Sets the power of each motor.")]
    [XmlType(IncludeInSchema = false)]
    public class SetMotorPowers : Microsoft.Dss.ServiceModel.Dssp.Update<SetMotorPowersRequest, PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// This is separate from SetMotorPower because its body is SetMotorPowersRequest, so each
        /// request type travels as its own message class.
        /// </summary>
        public SetMotorPowers()
        {
        }
        
        public SetMotorPowers(SetMotorPowersRequest body)
            : 
                base(body)
        {
        }
        
        public SetMotorPowers(SetMotorPowersRequest body, PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, Fault> responsePort)
            : 
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// MD23Hardware AllStop Operation
    /// </summary>
    [DisplayName("AllStop")]
    [Description("Stops both motors")]
    [XmlType(IncludeInSchema = false)]
    public class AllStop : Microsoft.Dss.ServiceModel.Dssp.Update<AllStopRequest, PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// An AllStopRequest body is still required even though the operation takes its meaning
        /// from the message type.
        /// </summary>
        public AllStop()
        {
        }
        
        public AllStop(AllStopRequest body)
            : 
                base(body)
        {
        }
        
        /// <summary>
        /// The caller can pass the same port used for other updates and tell replies apart only by
        /// order or by waiting on each in turn.
        /// </summary>
        public AllStop(AllStopRequest body, PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, Fault> responsePort)
            : 
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// MD23Hardware ResetEncoders Operation
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class ResetEncoders : Microsoft.Dss.ServiceModel.Dssp.Update<ResetEncodersRequest, PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// Like the automatic-speed and timeout operations, this class has no DisplayName or
        /// Description attribute.
        /// </summary>
        public ResetEncoders()
        {
        }
        
        public ResetEncoders(ResetEncodersRequest body)
            : 
                base(body)
        {
        }
        
        public ResetEncoders(ResetEncodersRequest body, PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, Fault> responsePort)
            : 
                base(body, responsePort)
        {
        }
    }
    
    /// <summary>
    /// MD23Hardware Enable Operation
    /// </summary>
    [DisplayName("Enable")]
    [Description("Enables polling.")]
    [XmlType(IncludeInSchema = false)]
    public class Enable : Microsoft.Dss.ServiceModel.Dssp.Update<EnableRequest, PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, Fault>> {

        /// <summary>
        /// The parameterless form exists for serialization, like the one on every other operation
        /// here.
        /// </summary>
        public Enable()
        {
        }
        
        public Enable(EnableRequest body) : 
                base(body)
        {
        }
        
        /// <summary>
        /// The body is an EnableRequest, and the reply is a DefaultUpdateResponseType or a Fault on
        /// the supplied port.
        /// </summary>
        public Enable(EnableRequest body, PortSet<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }
}
