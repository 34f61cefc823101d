/*
 * Carries a request to set one servo's min value as a DSS data contract, made of an Int32
 * ServoIndex and an Int32 Min. CopyTo and Clone copy both fields. Serialize and Deserialize
 * exchange them as two 4-byte Int32s in an 8-byte record, ServoIndex first. Neither value is
 * range-checked in this class.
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
    
    
    [System.Xml.Serialization.XmlRootAttribute("SetServoMinRequest", Namespace="http://www.robot-electronics.co.uk/2006/10/sd21hardware.html")]
    [Microsoft.Dss.Core.Attributes.DataContract()]
    public class SetServoMinRequest : ICloneable, IDssSerializable
    {
        
        /// <summary>
        /// Not checked against any array bounds here; the index alone selects the servo.
        /// </summary>
        private int _servoIndex;
        
        private int _min;
        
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
        public int Min
        {
            get
            {
                return this._min;
            }
            set
            {
                this._min = value;
            }
        }
        
        /// <summary>
        /// Throws ArgumentException when target is not a SetServoMinRequest; otherwise it copies
        /// both fields.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            SetServoMinRequest targetAsType = target as SetServoMinRequest;
            if ((targetAsType == null))
            {
                throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            }
            targetAsType.ServoIndex = this.ServoIndex;
            targetAsType.Min = this.Min;
        }
        
        /// <summary>
        /// Returns a new instance holding the same two values.
        /// </summary>
        public virtual object Clone()
        {
            SetServoMinRequest clonedObject = new SetServoMinRequest();
            clonedObject.ServoIndex = this.ServoIndex;
            clonedObject.Min = this.Min;
            return clonedObject;
        }
        
        /// <summary>
        /// Writes 8 bytes, ServoIndex then Min, and Deserialize must read them in this order.
        /// Example: index 1 and min 500 write 01 00 00 00 F4 01 00 00 (little-endian).
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write(ServoIndex);
            writer.Write(Min);
        }
        
        /// <summary>
        /// Reads the two Int32s back into this instance and returns it.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            this.ServoIndex = reader.ReadInt32();
            this.Min = reader.ReadInt32();
            return this;
        }
    }
}
#pragma warning restore 1591
