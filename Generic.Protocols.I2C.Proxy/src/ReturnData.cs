/*
 * Response body for a read, holding the bytes that came back. Copy and clone give the target its
 * own new array instead of sharing the buffer. The binary form is a presence byte, followed when
 * data exists by a four-byte length and the raw bytes, and Deserialize reads that same layout.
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
    [XmlRoot(ElementName="ReturnData", Namespace="http://www.tempuri.com/2006/10/generici2c.html")]
    [Description("The body of the response to the read data method")]
    public class ReturnData : ICloneable, IDssSerializable
    {
        #region Fields
        byte[] _data;
        #endregion

        #region Properties

        [DataMember()]
        [Description("The data returned from a ReadData operation")]
        public System.Byte[] Data
        {
            get { return _data; }
            set { _data = value; }
        }
        #endregion

        #region IDssSerializable Members

        public virtual void CopyTo(IDssSerializable target)
        {
            ReturnData typedTarget = target as ReturnData;
            if( typedTarget == null )
                throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);

            // When the source Data is null, the target's Data is left untouched, not cleared.
            if( this.Data != null )
            {
                // A fresh array is allocated, so later changes to either object's bytes do not
                // show in the other.
                typedTarget.Data = new byte[this.Data.GetLength(0)];
                Buffer.BlockCopy(this.Data, 0, typedTarget.Data, 0, this.Data.GetLength(0));
            }
        }

        public virtual object Clone()
        {
            ReturnData cloneObject = new ReturnData();
            if (this.Data != null)
            {
                cloneObject.Data = new byte[this.Data.GetLength(0)];
                Buffer.BlockCopy(this.Data, 0, cloneObject.Data, 0, this.Data.GetLength(0));
            }
            return cloneObject;
        }

        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // Example: Data {0xAA, 0xBB} is written as 01 02 00 00 00 AA BB, an empty array as 01
            // 00 00 00 00, and null as a single 00.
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
            // A 0 flag leaves Data as it was, so an instance that is being reused keeps its
            // previous bytes.
            if (reader.ReadByte() == (byte)0)
            {
            }
            else
            {
                Int32 data_length = reader.ReadInt32();
                // BinaryReader.ReadBytes returns a shorter array if the stream ends before
                // data_length bytes are read.
                Data = reader.ReadBytes(data_length);
            }
            return (object)this;
        }
        #endregion
    }
}
