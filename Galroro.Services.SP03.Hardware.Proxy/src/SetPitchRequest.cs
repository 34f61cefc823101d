/*
 * Carries one pitch value as a request body. It supports copying, cloning, and a binary form that
 * holds only that four-byte integer.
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

    [XmlRoot("SetPitchRequest", Namespace = Contract.Identifier)]
    [DataContract()]
    public class SetPitchRequest : ICloneable, Microsoft.Dss.Core.IDssSerializable
    {
        private int _pitch;
        [DataMember]
        public int Pitch
        {
            get { return _pitch; }
            set { _pitch = value; }
        }

        public virtual void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            SetPitchRequest o = target as SetPitchRequest;
            // The `as` cast gives null for a null target or one of another type, and either case
            // throws ArgumentException instead of copying.
            if (o == null)
                throw new ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            o.Pitch = Pitch;
        }

        public virtual object Clone()
        {
            SetPitchRequest o = new SetPitchRequest();
            o.Pitch = Pitch;
            
            return o;
        }
        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // Writes four bytes, which Deserialize reads back with ReadInt32 in the same position.
            writer.Write(Pitch);        
        }

        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            Pitch = reader.ReadInt32();
            // Fills and returns this instance rather than creating a new one.
            return this;        
        }
    }
}
