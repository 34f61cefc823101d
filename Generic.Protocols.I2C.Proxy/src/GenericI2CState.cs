/*
 * Holds the service state, which is a single optional description string, and supports copying,
 * cloning and a binary encoding of it. Serialize writes a presence byte before the string, and
 * Deserialize reads the same layout back in the same order, so the two methods must change
 * together.
 */
using System;
using System.IO;
using System.ComponentModel;
using W3C.Soap;
using System.Xml.Serialization;

using dss = Microsoft.Dss;
using Microsoft.Ccr.Core;

using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Services.Constructor;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using DssHttp = Microsoft.Dss.Core.DsspHttp;

namespace Generic.Protocols.I2C.Proxy
{
    [DataContract()]
    [XmlRoot(ElementName="GenericI2CState", Namespace="http://www.tempuri.com/2006/10/generici2c.html")]
    public class GenericI2CState : ICloneable, IDssSerializable
    {
        #region Fields
        string _description;
        #endregion

        #region Properties

        [DataMember()]
        public System.String Description
        {
            get { return _description; }
            set { _description = value; }
        }
        #endregion

        #region IDssSerializable Members

        /// <summary>
        /// Throws ArgumentException when the target is not a GenericI2CState; otherwise it only
        /// overwrites Description.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            GenericI2CState typedTarget = target as GenericI2CState;
            if( typedTarget == null )
                throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);

            typedTarget.Description = this.Description;
        }

        public virtual object Clone()
        {
            GenericI2CState cloneObject = new GenericI2CState();
            cloneObject.Description = this.Description;
            return cloneObject;
        }

        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // A null Description becomes a single 0 byte. Otherwise a 1 byte is written, then
            // BinaryWriter's length-prefixed UTF-8 string: "ab" is written as 01 02 61 62.
            if (this.Description == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                writer.Write(this.Description);
            }
        }

        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // A 0 flag leaves Description as it already was rather than setting it to null, so
            // reusing an instance keeps its old text.
            if (reader.ReadByte() == (byte)0)
            {
            }
            else
            {
                this.Description = (System.String)reader.ReadString();
            }
            // Returns the same instance it filled, not a new object.
            return (object)this;
        }
        #endregion
    }
}
