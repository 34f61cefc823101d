/*
 * Carries one volume value as a request body. It supports copying, cloning, and a binary form made
 * of that four-byte integer alone.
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

    [XmlRoot("SetVolumeRequest", Namespace = Contract.Identifier)]
    [DataContract()]
    public class SetVolumeRequest : ICloneable, Microsoft.Dss.Core.IDssSerializable
    {
        private int _volume;
        [DataMember]
        public int Volume
        {
            get { return _volume; }
            set { _volume = value; }
        }

        public virtual void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            SetVolumeRequest o = target as SetVolumeRequest;
            // The `as` cast turns both a null target and one of another type into null, and either
            // case throws ArgumentException.
            if (o == null)
                throw new ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            o.Volume = Volume;
        }

        public virtual object Clone()
        {
            SetVolumeRequest o = new SetVolumeRequest();
            o.Volume = Volume;
            
            return o;
        }
        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // Writes exactly four bytes, and Deserialize has to read them back with ReadInt32.
            writer.Write(Volume);        
        }

        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            Volume = reader.ReadInt32();
            // Sets Volume on this instance and returns it, rather than building a new object.
            return this;        
        }
    }
}
