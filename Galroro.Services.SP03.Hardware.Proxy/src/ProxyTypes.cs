/*
 * Declares the message contract of an SP03 text-to-speech service as seen from the proxy side: a
 * serializable state record, request bodies, and operation classes that each wrap a body together
 * with a response port. A caller builds one of these messages, posts it to the
 * SP03HardwareOperations port set, and waits on the message's response port for either a default
 * response or a Fault. Replace carries a whole SP03HardwareState, while each Update message
 * carries a single-field request. CombinedOperationsPort creates the operations port and registers
 * it with the DSS runtime when it is constructed.
 */
namespace Galroro.Services.SP03.Hardware.Proxy
{
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.ServiceModel.Dssp;
    using Microsoft.Ccr.Core;
    using W3C.Soap;
    using System.ComponentModel;
    using System.Xml.Serialization;

    
    /// <summary>
    /// SP03 State
    /// </summary>
    [DataContract()]
    [DisplayName("(User) SP03 State")]
    [Description("Defines the current state of the SP03 text-to-voice service")]
    public class SP03HardwareState
    {
        /// <summary>
        /// DataMember means the field is serialized with the state; it holds any int, and the 0 to
        /// 7 range appears only in the SetRate description text.
        /// </summary>
        [DataMember]
        [Description("Rate")]
        public int mRate;
        
        [DataMember]
        [Description("Volume")]
        public int mVolume;

        [DataMember]
        [Description("Pitch")]
        public int mPitch;

        [DataMember]
        [Description("Text to Say")]
        public string mText;
    }
    
    
    
    /// <summary>
    /// SP03Hardware Operations Port
    /// </summary>
    [ServicePort]
    public class SP03HardwareOperations : PortSet<Get, Replace, SayText, SayPhrase, SetRate, SetVolume, SetPitch>
    {
    }

    /// <summary>
    /// The body is the whole state, so one message sets rate, volume, pitch and text together; the
    /// reply is DefaultReplaceResponseType on success or a Fault.
    /// </summary>
    [DisplayName("Replace")]
    [Description("Sets the current state of the SP03 text-to-speech service.\n This can be used to set the rate, volume, pitch and text to say all in one message.")]
    [XmlType(IncludeInSchema=false)]
    public class Replace : Replace<SP03HardwareState, PortSet<DefaultReplaceResponseType, Fault>>
    {
        /// <summary>
        /// A parameterless constructor is required for XML serialization; body and response port
        /// stay at the base constructor's defaults.
        /// </summary>
        public Replace() : 
                base()
        {
        }
        
        public Replace(SP03HardwareState body) : 
                base(body)
        {
        }
        
        /// <summary>
        /// Lets the caller pass a response port it already holds, so the reply can be awaited
        /// there.
        /// </summary>
        public Replace(SP03HardwareState body, PortSet<DefaultReplaceResponseType, Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }
    
    /// <summary>
    /// Declared as an Update rather than a Replace, so it carries only SayTextRequest, not the
    /// whole state.
    /// </summary>
    [DisplayName("SayText")]
    [Description("Sets the text to be spoken.")]
    [XmlType(IncludeInSchema=false)]
    public class SayText : Update<SayTextRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public SayText() : 
                base()
        {
        }
        
        public SayText(SayTextRequest body) : 
                base(body)
        {
        }
        
        public SayText(SayTextRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// The body is an int index rather than text; these classes do not define what the index
    /// selects.
    /// </summary>
    [DisplayName("SayPhrase")]
    [Description("Sets the SayPhrase")]
    [XmlType(IncludeInSchema=false)]
    public class SayPhrase : Update<SayPhraseRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public SayPhrase() : 
                base()
        {
        }
        
        public SayPhrase(SayPhraseRequest body) : 
                base(body)
        {
        }
        
        public SayPhrase(SayPhraseRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// SetRate, SetVolume and SetPitch share the same three-constructor pattern, and each body is a
    /// single int that these classes pass on without checking it against the stated range.
    /// </summary>
    [DisplayName("SetRate")]
    [Description("Sets the rate at which the text is spoken.\nAcceptable values are between 0 and 7.")]
    [XmlType(IncludeInSchema=false)]
    public class SetRate : Update<SetRateRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public SetRate() : 
                base()
        {
        }
        
        public SetRate(SetRateRequest body) : 
                base(body)
        {
        }
        
        public SetRate(SetRateRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }

    [DisplayName("SetVolume")]
    [Description("Sets the volume at which the text is spoken.\nAcceptable values are between 0 and 7.")]
    [XmlType(IncludeInSchema=false)]
    public class SetVolume : Update<SetVolumeRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public SetVolume() :
                base()
        {
        }
        
        public SetVolume(SetVolumeRequest body) : 
                base(body)
        {
        }
        
        public SetVolume(SetVolumeRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }

    [DisplayName("SetPitch")]
    [Description("Sets the Pitch.\nAcceptable values are between 0 and 7.")]
    [XmlType(IncludeInSchema=false)]
    public class SetPitch : Update<SetPitchRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public SetPitch() :
                base()
        {
        }
        
        public SetPitch(SetPitchRequest body) : 
                base(body)
        {
        }
        
        public SetPitch(SetPitchRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : 
                base(body, responsePort)
        {
        }
    }
    
    
    /// <summary>
    /// Each request body is its own DataContract class, so an Update message serializes only its
    /// one field.
    /// </summary>
    [DataContract()]
    public class SayTextRequest
    {
        [DataMember]
        public string Text;
    }

    [DataContract()]
    public class SayPhraseRequest
    {
        [DataMember()]
        public int Index;
    }

    [DataContract()]
    public class SetRateRequest
    {
        [DataMember()]
        public int Rate;
    }

    [DataContract()]
    public class SetVolumeRequest
    {
        [DataMember()]
        public int Volume;
    }

    [DataContract()]
    public class SetPitchRequest
    {
        [DataMember()]
        public int Pitch;
    }

    
    /// <summary>
    /// SP03Hardware Combined Ports
    /// </summary>
    public class CombinedOperationsPort : DssCombinedOperationsPort
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so this port set already exists
        /// when it is registered below.
        /// </summary>
        public SP03HardwareOperations SP03HardwareOperations = new SP03HardwareOperations();
        public CombinedOperationsPort() :
                base()
        {
            // The array has a single entry because this combined port wraps only one operations
            // port set.
            DssOperationsPortMetadata[] ports = new DssOperationsPortMetadata[1];
            // Pairs the port set with its contract identifier string and the name
            // SP03HardwareOperations.
            ports[0] = new DssOperationsPortMetadata(this.SP03HardwareOperations, "http://www.speechboard.example/2006/10/sp03hardware.html", "SP03HardwareOperations", "");
           
            // Hands the metadata to the base DssCombinedOperationsPort; this call must follow
            // filling the array, or an empty slot would be registered.
            this.Initialize(ports);
        }
    }
}
