/*
 * Describes one servo's speed, position, home, max and min as a DSS data contract, with copy,
 * clone and binary round-trip methods. All five values are plain value types, so CopyTo and Clone
 * copy them field by field and leave nothing shared between objects. Serialize writes a fixed
 * 17-byte record: Speed as one byte, then Position, Home, Max and Min as 4-byte Int32s.
 * Deserialize reads the record back in the same order. SD21HardwareState relies on this exact size
 * and order when it embeds servos in its own stream.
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
    
    
    [System.Xml.Serialization.XmlRootAttribute("Servo", Namespace="http://www.robot-electronics.co.uk/2006/10/sd21hardware.html")]
    [Microsoft.Dss.Core.Attributes.DataContract()]
    public class Servo : ICloneable, IDssSerializable
    {
        
        /// <summary>
        /// Stored as a byte, so its range is 0 to 255.
        /// </summary>
        private byte _speed;
        
        private int _position;
        
        private int _home;
        
        private int _max;
        
        private int _min;
        
        [Microsoft.Dss.Core.Attributes.DataMember()]
        public byte Speed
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
        
        [Microsoft.Dss.Core.Attributes.DataMember()]
        public int Position
        {
            get
            {
                return this._position;
            }
            set
            {
                this._position = value;
            }
        }
        
        [Microsoft.Dss.Core.Attributes.DataMember()]
        public int Home
        {
            get
            {
                return this._home;
            }
            set
            {
                this._home = value;
            }
        }
        
        [Microsoft.Dss.Core.Attributes.DataMember()]
        public int Max
        {
            get
            {
                return this._max;
            }
            set
            {
                this._max = value;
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
        /// Throws ArgumentException when target is not a Servo; otherwise it overwrites all five
        /// fields on target.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            Servo targetAsType = target as Servo;
            if ((targetAsType == null))
            {
                throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            }
            targetAsType.Speed = this.Speed;
            targetAsType.Position = this.Position;
            targetAsType.Home = this.Home;
            targetAsType.Max = this.Max;
            targetAsType.Min = this.Min;
        }
        
        /// <summary>
        /// Returns a new Servo with equal values, so the two objects can then change independently.
        /// </summary>
        public virtual object Clone()
        {
            Servo clonedObject = new Servo();
            clonedObject.Speed = this.Speed;
            clonedObject.Position = this.Position;
            clonedObject.Home = this.Home;
            clonedObject.Max = this.Max;
            clonedObject.Min = this.Min;
            return clonedObject;
        }
        
        /// <summary>
        /// This field order is the wire format. Changing the order or a field's type breaks reading
        /// of streams written the old way, including servos nested in SD21HardwareState.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write(Speed);
            writer.Write(Position);
            writer.Write(Home);
            writer.Write(Max);
            writer.Write(Min);
        }
        
        /// <summary>
        /// Consumes exactly 17 bytes and returns this same instance. A short stream makes
        /// BinaryReader throw partway through, which leaves earlier fields already overwritten.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            this.Speed = reader.ReadByte();
            this.Position = reader.ReadInt32();
            this.Home = reader.ReadInt32();
            this.Max = reader.ReadInt32();
            this.Min = reader.ReadInt32();
            return this;
        }
    }
}
#pragma warning restore 1591
