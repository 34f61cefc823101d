/*
 * Carries one rate value as a request body. It supports copying, cloning, and a binary form that
 * is only that four-byte integer.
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

    [XmlRoot("SetRateRequest", Namespace = Contract.Identifier)]
    [DataContract()]
    public class SetRateRequest : ICloneable, Microsoft.Dss.Core.IDssSerializable
    {
        private int _rate;
        [DataMember]
        public int Rate
        {
            get { return _rate; }
            set { _rate = value; }
        }

        public virtual void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            SetRateRequest o = target as SetRateRequest;
            // A null target or one of another type makes the `as` cast give null, and the method
            // then throws ArgumentException.
            if (o == null)
                throw new ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            o.Rate = Rate;
        }

        public virtual object Clone()
        {
            SetRateRequest o = new SetRateRequest();
            o.Rate = Rate;
            
            return o;
        }
        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // The whole binary form is these four bytes, and Deserialize must read them back as an
            // Int32.
            writer.Write(Rate);        
        }

        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            Rate = reader.ReadInt32();
            // Returns the same instance after setting Rate, not a fresh object.
            return this;        
        }
    }
}
