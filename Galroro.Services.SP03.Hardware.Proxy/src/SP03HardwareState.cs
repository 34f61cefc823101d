/*
 * Holds the speech settings sent to or read from the service: the I2C address, the text, and the
 * volume, pitch and rate values. The class can copy its values into another instance, clone
 * itself, and write itself to a compact binary form. Serialize and Deserialize have to handle the
 * fields in the same order, because the stream holds no field names or types.
 */
namespace Galroro.Services.SP03.Hardware.Proxy

{   
    using System;
    using System.Xml.Serialization;
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.ServiceModel.Dssp;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.ServiceModel.DsspServiceBase;
    using W3C.Soap;

    [XmlRoot("SP03HardwareState", Namespace = Contract.Identifier)]
    [DataContract()]
    public class SP03HardwareState : ICloneable, Microsoft.Dss.Core.IDssSerializable
    {
        private byte _iI2CAddress;
        [DataMember]
        public byte I2CAddress
        {
            get { return _iI2CAddress; }
            set { _iI2CAddress = value; }
        }

        private string _speechText;
        [DataMember]
        public string SpeechText
        {
            get { return _speechText; }
            set { _speechText = value; }
        }

        private int _volume;
        [DataMember]
        public int Volume
        {
            get { return _volume; }
            set { _volume = value; }
        }

        private int _pitch;
        [DataMember]
        public int Pitch
        {
            get { return _pitch; }
            set { _pitch = value; }
        }

        private int _rate;
        [DataMember]
        public int Rate
        {
            get { return _rate; }
            set { _rate = value; }
        }

        public virtual void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            // A null target and a target of another type both come out as null here, and both
            // raise ArgumentException. Otherwise every field is overwritten in place, so the
            // target keeps its identity.
            SP03HardwareState o = target as SP03HardwareState;
            if (o == null)
                throw new ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            o.I2CAddress = I2CAddress;
            o.SpeechText = SpeechText;
            o.Volume = Volume;
            o.Pitch = Pitch;
            o.Rate = Rate;
        }

        public virtual object Clone()
        {
            // The text reference is shared rather than copied, which is enough because strings are
            // immutable.
            SP03HardwareState o = new SP03HardwareState();
            o.I2CAddress = I2CAddress;
            o.SpeechText = SpeechText;
            o.Volume = Volume;
            o.Pitch = Pitch;
            o.Rate = Rate;
            
            return o;
        }
        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write(I2CAddress);
            // A presence byte comes before the text so that null can be told apart from an empty
            // string. With null text the whole record is 1 + 1 + 4 + 4 + 4 = 14 bytes.
            if (SpeechText == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                writer.Write(SpeechText);
            }
            writer.Write(Volume);
            writer.Write(Pitch);
            writer.Write(Rate);        
        }

        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            I2CAddress = reader.ReadByte();
            // A zero flag skips the read and leaves SpeechText as it was, so an instance that is
            // reused keeps its earlier text.
            if (reader.ReadByte() != 0)
                SpeechText = reader.ReadString();
            Volume = reader.ReadInt32();
            Pitch = reader.ReadInt32();
            Rate = reader.ReadInt32();
            return this;        
        }
    }
}
