/*
 * Carries a request to set one servo's speed as a DSS data contract, made of an Int32 ServoIndex
 * and an Int32 Speed. CopyTo and Clone copy both fields. Serialize and Deserialize exchange them
 * as two 4-byte Int32s in an 8-byte record, ServoIndex first. Neither value is range-checked in
 * this class.
 */
#pragma warning disable 1591
namespace Galroro.Services.SD21.Hardware.Proxy
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;
    
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.Core.Attributes;
    
    
    using PartnerType = Microsoft.Dss.ServiceModel.Dssp.PartnerType;
    using ServiceInfoType = Microsoft.Dss.ServiceModel.Dssp.ServiceInfoType;
    using DsspOperation = Microsoft.Dss.ServiceModel.Dssp.DsspOperation;
    
    
    [System.Xml.Serialization.XmlRootAttribute("SetServoSpeedRequest", Namespace="http://www.robot-electronics.co.uk/2006/10/sd21hardware.html")]
    [Microsoft.Dss.Core.Attributes.DataContract()]
    public class SetServoSpeedRequest : ICloneable, IDssSerializable
    {
        
        private int _servoIndex;
        
        /// <summary>
        /// Held as an Int32 here, whereas Servo stores its speed as a byte, so the two types do not
        /// share a range.
        /// </summary>
        private int _speed;
        
        [Microsoft.Dss.Core.Attributes.DataMember()]
        public int ServoIndex
        {
            get
            {
                return this._servoIndex;
            }
            set
            {
                this._servoIndex = value;
            }
        }
        
        [Microsoft.Dss.Core.Attributes.DataMember()]
        public int Speed
        {
            get
            {
                return this._speed;
            }
            set
            {
                this._speed = value;
            }
        }
        
        /// <summary>
        /// Throws ArgumentException when target is not a SetServoSpeedRequest; otherwise it copies
        /// both fields.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            SetServoSpeedRequest targetAsType = target as SetServoSpeedRequest;
            if ((targetAsType == null))
            {
                throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            }
            targetAsType.ServoIndex = this.ServoIndex;
            targetAsType.Speed = this.Speed;
        }
        
        /// <summary>
        /// Returns a new instance holding the same two values.
        /// </summary>
        public virtual object Clone()
        {
            SetServoSpeedRequest clonedObject = new SetServoSpeedRequest();
            clonedObject.ServoIndex = this.ServoIndex;
            clonedObject.Speed = this.Speed;
            return clonedObject;
        }
        
        /// <summary>
        /// Writes 8 bytes, ServoIndex then Speed, and Deserialize must read them in this order.
        /// Example: index 5 and speed 10 write 05 00 00 00 0A 00 00 00 (little-endian).
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write(ServoIndex);
            writer.Write(Speed);
        }
        
        /// <summary>
        /// Reads the two Int32s back into this instance and returns it.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            this.ServoIndex = reader.ReadInt32();
            this.Speed = reader.ReadInt32();
            return this;
        }
    }
}
#pragma warning restore 1591
