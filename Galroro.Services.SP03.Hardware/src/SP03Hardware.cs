using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using System;
using System.ComponentModel;
using W3C.Soap;
using xml = Microsoft.Dss.Core.DsspHttp;

namespace Galroro.Services.SP03.Hardware
{
    /// <summary>
    /// SP03Hardware contract class
    /// </summary>
    public sealed class Contract
    {
        /// <summary>
        /// DSS Contract Identifier for SP03Hardware
        /// </summary>
        public const String Identifier = "http://www.robot-electronics.co.uk/2006/10/sp03hardware.html";
    }
    /// <summary>
    /// SP03Hardware state
    /// </summary>
    [DataContract()]
    public class SP03HardwareState
    {
        /// <summary>
        /// The field initializer and the constructor both set 196, so changing the default address
        /// means changing both places.
        /// </summary>
        byte _i2CAddress = 196;
        [DataMember()]
        public byte I2CAddress
        {
            get { return _i2CAddress; }
            set { _i2CAddress = value; }
        }

        /// <summary>
        /// Replace sends the whole state in one message, so this text travels together with rate,
        /// volume and pitch rather than separately.
        /// </summary>
        private string _speechText;
        [DataMember()]
        public string SpeechText
        {
            get { return _speechText; }
            set { _speechText = value; }
        }
        /// <summary>
        /// Volume, Pitch and Rate are plain ints with no clamping. Enforcing the 0 to 7 range is
        /// left to whoever handles the operations.
        /// </summary>
        private int _volume;
        [DataMember()]
        public int Volume
        {
            get { return _volume; }
            set { _volume = value; }
        }
        private int _pitch;
        [DataMember()]
        public int Pitch
        {
            get { return _pitch; }
            set { _pitch = value; }
        }
        private int _rate;
        [DataMember()]
        public int Rate
        {
            get { return _rate; }
            set { _rate = value; }
        }

        /// <summary>
        /// Defaults are volume 0, rate 5 and pitch 3. The Set operations describe 0 to 7 as
        /// acceptable, but nothing here enforces that range, so any int, including negative values,
        /// is carried unchanged.
        /// </summary>
        public SP03HardwareState()
        {
            _i2CAddress = 196;
            _volume = 0;
            _rate = 5;
            _pitch = 3;
        }
    }
    /// <summary>
    /// SP03Hardware main operations port
    /// </summary>
    public class SP03HardwareOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace, SayText, SayPhrase, SetRate, SetVolume, SetPitch, HttpGet, HttpPost>
    {
    }
    /// <summary>
    /// SP03Hardware get operation
    /// </summary>
    public class Get : Get<GetRequestType, PortSet<SP03HardwareState, Fault>>
    {
    }
    /// <summary>
    /// SP03Hardware replace operation
    /// </summary>
    [DisplayName("Replace")]
    [Description("Sets the current state of the SP03 text-to-speech service.\n This can be used to set the rate, volume, pitch and text to say all in one message.")]
    public class Replace : Replace<SP03HardwareState, PortSet<DefaultReplaceResponseType, Fault>>
    {
    }

    /// <summary>
    /// SP03Hardware update operation
    /// </summary>
    [Description("Sets the text to be spoken.")]
    [DisplayName("SayText")]
    public class SayText : Update<SayTextRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public SayText()
        {
        }
        /// <summary>
        /// Body constructor
        /// </summary>
        /// <param name="body">null</param>
        public SayText(SayTextRequest body) :
				base(body)
        {
        }
    }

    /// <summary>
    /// SP03Hardware update operation
    /// </summary>
    [Description("Sets the SayPhrase")]
    [DisplayName("SayPhrase")]
    public class SayPhrase : Update<SayPhraseRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public SayPhrase()
        {
        }
        /// <summary>
        /// Body constructor
        /// </summary>
        /// <param name="sayPhraseRequest">sayPhraseRequest</param>
        public SayPhrase(SayPhraseRequest sayPhraseRequest)
        {
            // The request object is stored as given, not copied, so changes made to it afterwards
            // are visible through Body. A null argument leaves Body null.
            Body = sayPhraseRequest;
        }
        /// <summary>
        /// Body constructor
        /// </summary>
        /// <param name="phrase">phrase</param>
        public SayPhrase(int phrase)
        {
            // Convenience overload that wraps a bare phrase number. Any int is accepted; nothing
            // here limits which phrase numbers are valid.
            Body = new SayPhraseRequest(phrase);
        }
    }

    /// <summary>
    /// SP03Hardware update operation
    /// </summary>
    [DisplayName("SetRate")]
    [Description("Sets the rate at which the text is spoken.\nAcceptable values are between 0 and 7.")]
    public class SetRate : Update<SetRateRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
    }

    /// <summary>
    /// SP03Hardware update operation
    /// </summary>
    [DisplayName("SetVolume")]
    [Description("Sets the volume at which the text is spoken.\nAcceptable values are between 0 and 7.")]
    public class SetVolume : Update<SetVolumeRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
    }

    /// <summary>
    /// SP03Hardware update operation
    /// </summary>
    [DisplayName("SetPitch")]
    [Description("Sets the Pitch.\nAcceptable values are between 0 and 7.")]
    public class SetPitch : Update<SetPitchRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public SetPitch()
        {
        }
        /// <summary>
        /// Body constructor
        /// </summary>
        /// <param name="setPitchRequest">setPitchRequest</param>
        public SetPitch(SetPitchRequest setPitchRequest)
        {
            // Stores the request object as given; a null argument leaves Body null.
            Body = setPitchRequest;
        }
        /// <summary>
        /// Body constructor
        /// </summary>
        /// <param name="pitch">pitch</param>
        public SetPitch(int pitch)
        {
            // Wraps a bare pitch value. No range check happens here, so a value such as 9 passes
            // through as 9.
            Body = new SetPitchRequest(pitch);
        }
    }


    /// <summary>
    /// SayText Request Type
    /// </summary>
    [DataContract()]
    public class SayTextRequest
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public SayTextRequest() {}
        /// <summary>
        /// SayText constructor
        /// </summary>
        public SayTextRequest(string speechText) { _speechText = speechText; }

        /// <summary>
        /// A SayTextRequest built with the default constructor carries a null SpeechText; receivers
        /// must handle null as well as empty text.
        /// </summary>
        private string _speechText = null;
        [DataMember()]
        public string SpeechText
        {
            get { return _speechText; }
            set { _speechText = value;}
        }    
    }

    /// <summary>
    /// SayPhrase Request Type
    /// </summary>
    [DataContract()]
    public class SayPhraseRequest
    {
        /// <summary>
        /// Defaults to 0 when built with the default constructor.
        /// </summary>
        int _phrase;
        [DataMember()]
        public int Phrase
        {
            get { return _phrase; }
            set { _phrase = value; }
        }
        /// <summary>
        /// Default constructor
        /// </summary>
        public SayPhraseRequest()
        {
        }
        /// <summary>
        /// SayPhrase constructor
        /// </summary>
        public SayPhraseRequest(int phrase) { Phrase = phrase; }
    }

    /// <summary>
    /// SetRate Request Type
    /// </summary>
    [DataContract()]
    public class SetRateRequest
    {
        /// <summary>
        /// Has no value constructor, unlike SetPitchRequest, so a SetRateRequest must be filled
        /// through the property. A default-constructed request carries rate 0.
        /// </summary>
        private int _rate;
        [DataMember()]
        public int Rate
        {
            get { return _rate; }
            set { _rate = value; }
        }
        /// <summary>
        /// Default constructor
        /// </summary>
        public SetRateRequest()
        {
        }
    }

    /// <summary>
    /// SetPitch Request Type
    /// </summary>
    [DataContract()]
    public class SetPitchRequest
    {
        private int _pitch;
        [DataMember()]
        public int Pitch
        {
            get { return _pitch; }
            set { _pitch = value; }
        }
        /// <summary>
        /// Default constructor
        /// </summary>
        public SetPitchRequest()
        {
        }
        /// <summary>
        /// SetPitch constructor
        /// </summary>
        public SetPitchRequest(int pitch) { Pitch = pitch; }
    }

    /// <summary>
    /// SetVolume Request Type
    /// </summary>
    [DataContract()]
    public class SetVolumeRequest
    {
        /// <summary>
        /// A default-constructed request carries volume 0.
        /// </summary>
        private int _volume;
        [DataMember()]
        public int Volume
        {
            get { return _volume; }
            set { _volume = value; }
        }
        /// <summary>
        /// Default constructor
        /// </summary>
        public SetVolumeRequest()
        {
        }

    }

}
