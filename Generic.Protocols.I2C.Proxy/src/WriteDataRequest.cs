/*
 * Request body for a write: a device address, a register address, and an optional byte array to
 * send. Its encoding joins the fixed two address bytes of a read request to the optional-array
 * layout used for returned data. Copy and clone duplicate the array, and Serialize and Deserialize
 * share one field order.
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
    [XmlRoot(ElementName="WriteDataRequest", Namespace="http://www.tempuri.com/2006/10/generici2c.html")]
    [Description("The body of the write data method")]
    public class WriteDataRequest : ICloneable, IDssSerializable
    {
        #region Fields
        byte _i2CAddress;
        byte _registerAddress;
        /// <summary>
        /// May be null. Serialize then writes only a 0 flag after the two address bytes, so the
        /// receiver sees no payload at all.
        /// </summary>
        byte[] _data;
        #endregion

        #region Properties

        [DataMember()]
        [Description("The I2C Address that you want to write to")]
        public System.Byte I2CAddress
        {
            get { return _i2CAddress; }
            set { _i2CAddress = value; }
        }

        [DataMember()]
        [Description("The register address that you want to write to")]
        public System.Byte RegisterAddress
        {
            get { return _registerAddress; }
            set { _registerAddress = value; }
        }

        [DataMember()]
        [Description("The data that you want to write")]
        public System.Byte[] Data
        {
            get { return _data; }
            set { _data = value; }
        }
        #endregion

        #region IDssSerializable Members

        /// <summary>
        /// Throws ArgumentException for a target of another type. Both addresses are always
        /// overwritten, but Data is replaced only when the source has some.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            WriteDataRequest typedTarget = target as WriteDataRequest;
            if( typedTarget == null )
                throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);

            typedTarget.I2CAddress = this.I2CAddress;
            typedTarget.RegisterAddress = this.RegisterAddress;
            // A null source array leaves the target's existing Data in place.
            if( this.Data != null )
            {
                typedTarget.Data = new byte[this.Data.GetLength(0)];
                Buffer.BlockCopy(this.Data, 0, typedTarget.Data, 0, this.Data.GetLength(0));
            }
        }

        public virtual object Clone()
        {
            WriteDataRequest cloneObject = new WriteDataRequest();
            cloneObject.I2CAddress = this.I2CAddress;
            cloneObject.RegisterAddress = this.RegisterAddress;
            if (this.Data != null)
            {
                // A new array is allocated, so the clone and the original never share write
                // buffers.
                cloneObject.Data = new byte[this.Data.GetLength(0)];
                Buffer.BlockCopy(this.Data, 0, cloneObject.Data, 0, this.Data.GetLength(0));
            }
            return cloneObject;
        }

        /// <summary>
        /// Example: address 0x20, register 0x01 and Data {0xFF} are written as 20 01 01 01 00 00 00
        /// FF. With null Data the same addresses are written as 20 01 00.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write(I2CAddress);
            writer.Write(RegisterAddress);
            if (this.Data == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                writer.Write(Data.Length);
                writer.Write(Data);
            }
        }

        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // Both address bytes come first, matching Serialize, and only then the presence flag.
            I2CAddress = (byte)reader.ReadByte();
            RegisterAddress = (byte)reader.ReadByte();
            // A 0 flag leaves Data unchanged instead of nulling it.
            if (reader.ReadByte() == (byte)0)
            {
            }
            else
            {
                Int32 data_length = reader.ReadInt32();
                // If the stream ends early, ReadBytes returns fewer than data_length bytes rather
                // than throwing.
                Data = reader.ReadBytes(data_length);
            }
            return (object)this;
        }
        #endregion
    }
}
