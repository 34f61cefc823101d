/*
 * Request body for a read: the device address, the starting register, and how many bytes to read.
 * All three fields are value types, so copying and cloning are plain assignments. The binary form
 * is always six bytes: address, register, then a four-byte little-endian count.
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
    [XmlRoot(ElementName="ReadDataRequest", Namespace="http://www.tempuri.com/2006/10/generici2c.html")]
    [Description("The body of the ReadData method")]
    public class ReadDataRequest : ICloneable, IDssSerializable
    {
        #region Fields
        byte _i2CAddress;
        byte _registerAddress;
        /// <summary>
        /// No range check is applied here, so zero or negative counts pass through unchanged to
        /// whatever handles the read.
        /// </summary>
        int _numBytes;
        #endregion

        #region Properties

        [DataMember()]
        [Description("The I2C Address of the device you want to read from")]
        public System.Byte I2CAddress
        {
            get { return _i2CAddress; }
            set { _i2CAddress = value; }
        }

        [DataMember()]
        [Description("The register address that you want to begin reading from")]
        public System.Byte RegisterAddress
        {
            get { return _registerAddress; }
            set { _registerAddress = value; }
        }

        [DataMember()]
        [Description("The number of bytes that you want to read")]
        public System.Int32 NumBytes
        {
            get { return _numBytes; }
            set { _numBytes = value; }
        }
        #endregion

        #region IDssSerializable Members

        /// <summary>
        /// Throws ArgumentException for a target of another type; otherwise it overwrites all three
        /// fields of the target.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            ReadDataRequest typedTarget = target as ReadDataRequest;
            if( typedTarget == null )
                throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);

            typedTarget.I2CAddress = this.I2CAddress;
            typedTarget.RegisterAddress = this.RegisterAddress;
            typedTarget.NumBytes = this.NumBytes;
        }

        public virtual object Clone()
        {
            ReadDataRequest cloneObject = new ReadDataRequest();
            cloneObject.I2CAddress = this.I2CAddress;
            cloneObject.RegisterAddress = this.RegisterAddress;
            cloneObject.NumBytes = this.NumBytes;
            return cloneObject;
        }

        /// <summary>
        /// Example: I2CAddress 0x50, RegisterAddress 0x10 and NumBytes 4 are written as 50 10 04 00
        /// 00 00.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write(I2CAddress);
            writer.Write(RegisterAddress);
            writer.Write(NumBytes);
        }

        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // Fields are read in exactly the order Serialize wrote them; reordering either method
            // breaks the other.
            I2CAddress = (byte)reader.ReadByte();
            RegisterAddress = (byte)reader.ReadByte();
            NumBytes = (System.Int32)reader.ReadInt32();
            return (object)this;
        }
        #endregion
    }
}
