/*
 * Carries one phrase number as a request body. It supports copying, cloning, and a binary form
 * that is just that four-byte integer.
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

    [XmlRoot("SayPhraseRequest", Namespace = Contract.Identifier)]
    [DataContract()]
    public class SayPhraseRequest : ICloneable, Microsoft.Dss.Core.IDssSerializable
    {
        private int _phrase;
        [DataMember]
        public int Phrase
        {
            get { return _phrase; }
            set { _phrase = value; }
        }

        public virtual void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            SayPhraseRequest o = target as SayPhraseRequest;
            // The `as` cast gives null both for a null target and for a different type, so either
            // case throws ArgumentException.
            if (o == null)
                throw new ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            o.Phrase = Phrase;
        }

        public virtual object Clone()
        {
            SayPhraseRequest o = new SayPhraseRequest();
            o.Phrase = Phrase;
            
            return o;
        }
        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // The binary form is exactly four bytes, and Deserialize must read them back as an
            // Int32.
            writer.Write(Phrase);        
        }

        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            Phrase = reader.ReadInt32();
            // Returns this same instance with its value filled in, not a new object.
            return this;        
        }
    }
}
