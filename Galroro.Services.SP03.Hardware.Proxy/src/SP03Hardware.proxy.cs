/*
 * Defines the message types of the SP03 text-to-speech hardware service. Get returns the whole
 * SP03HardwareState, and Replace sets all of it in one message. SayText, SayPhrase, SetRate,
 * SetVolume and SetPitch are updates that each carry one request body and answer with
 * DefaultUpdateResponseType or a Fault. Every type has the same three constructors: empty, with a
 * body, and with a body and a response port. The Description attributes give 0 to 7 as the range
 * for rate, volume and pitch, while the message types themselves only carry the request bodies.
 */
namespace Galroro.Services.SP03.Hardware.Proxy
{
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.ServiceModel.Dssp;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using W3C.Soap;

    /// <summary>
    /// IncludeInSchema=false keeps this message type out of the XML schema generated for the
    /// contract.
    /// </summary>
    [XmlType(IncludeInSchema=false)]
    public class Get : Get<GetRequestType, PortSet<SP03HardwareState, Fault>>
    {
        public Get() : base() {}

        public Get(GetRequestType body) : base(body){}

        public Get(GetRequestType body, PortSet<SP03HardwareState, Fault> responsePort) : base(body, responsePort){}
    }

    [Description("Sets the current state of the SP03 text-to-speech service.\n This can be used to set the rate, volume, pitch and text to say all in one message.")]
    [XmlType(IncludeInSchema=false)]
    public class Replace : Replace<SP03HardwareState, PortSet<DefaultReplaceResponseType, Fault>>
    {
        public Replace() : base() {}

        /// <summary>
        /// The body is a complete state, and the reply is DefaultReplaceResponseType rather than
        /// the update response used by the other messages.
        /// </summary>
        public Replace(SP03HardwareState body) : base(body){}

        public Replace(SP03HardwareState body, PortSet<DefaultReplaceResponseType, Fault> responsePort) : base(body, responsePort){}
    }

    [Description("Sets the text to be spoken.")]
    [XmlType(IncludeInSchema=false)]
    public class SayText : Update<SayTextRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public SayText() : base() {}

        public SayText(SayTextRequest body) : base(body){}

        public SayText(SayTextRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort){}
    }

    [Description("Sets the SayPhrase")]
    [XmlType(IncludeInSchema=false)]
    public class SayPhrase : Update<SayPhraseRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public SayPhrase() : base() {}

        public SayPhrase(SayPhraseRequest body) : base(body){}

        public SayPhrase(SayPhraseRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort){}
    }

    [Description("Sets the rate at which the text is spoken.\nAcceptable values are between 0 and 7.")]
    [XmlType(IncludeInSchema=false)]
    public class SetRate : Update<SetRateRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public SetRate() : base() {}

        public SetRate(SetRateRequest body) : base(body){}

        public SetRate(SetRateRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort){}
    }

    [Description("Sets the volume at which the text is spoken.\nAcceptable values are between 0 and 7.")]
    [XmlType(IncludeInSchema=false)]
    public class SetVolume : Update<SetVolumeRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public SetVolume() : base() {}

        public SetVolume(SetVolumeRequest body) : base(body){}

        public SetVolume(SetVolumeRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort){}
    }

    [Description("Sets the Pitch.\nAcceptable values are between 0 and 7.")]
    [XmlType(IncludeInSchema=false)]
    public class SetPitch : Update<SetPitchRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public SetPitch() : base() {}

        public SetPitch(SetPitchRequest body) : base(body){}

        public SetPitch(SetPitchRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort){}
    }
}
