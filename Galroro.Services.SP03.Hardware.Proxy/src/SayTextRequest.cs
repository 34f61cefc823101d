/*
 * Carries one piece of text as a request body. Its binary form is a presence byte, followed by the
 * string only when the text is not null.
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

    [XmlRoot("SayTextRequest", Namespace = Contract.Identifier)]
    [DataContract()]
    public class SayTextRequest : ICloneable, Microsoft.Dss.Core.IDssSerializable
    {
        private string _speechText;
        [DataMember]
        public string SpeechText
        {
            get { return _speechText; }
            set { _speechText = value; }
        }

        public virtual void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            SayTextRequest o = target as SayTextRequest;
            // A null target or one of another type makes the `as` cast give null, and the method
            // then throws ArgumentException.
            if (o == null)
                throw new ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            o.SpeechText = SpeechText;
        }

        public virtual object Clone()
        {
            SayTextRequest o = new SayTextRequest();
            o.SpeechText = SpeechText;
            
            return o;
        }
        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // The flag is 0 for null and 1 otherwise, so an empty string stays distinct from null.
            // An empty string is written as flag 1 followed by a zero length prefix.
            if (SpeechText == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                writer.Write(SpeechText);
            }        
        }

        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // When the flag is zero nothing more is read, and SpeechText keeps whatever value it
            // already held.
            if (reader.ReadByte() != 0)
                SpeechText = reader.ReadString();
            return this;        
        }
    }
}
