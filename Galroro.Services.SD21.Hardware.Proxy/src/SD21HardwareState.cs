/*
 * Holds a state snapshot as a DSS data contract: an I2C address, a timestamp, battery voltage,
 * software revision and an array of Servo entries. CopyTo and Clone copy the scalar fields
 * directly and deep-copy the servo array by calling each element's own IDssSerializable.Clone.
 * Serialize and Deserialize write and read one fixed binary layout field by field, and hand each
 * non-null servo to Servo's own Serialize and Deserialize. The two binary methods must keep the
 * same field order, because the format carries no field names or tags.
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
    
    
    [System.Xml.Serialization.XmlRootAttribute("SD21HardwareState", Namespace="http://www.robot-electronics.co.uk/2006/10/sd21hardware.html")]
    [Microsoft.Dss.Core.Attributes.DataContract()]
    public class SD21HardwareState : ICloneable, IDssSerializable
    {
        
        private byte _i2CAddress;
        
        private System.DateTime _timestamp;
        
        private double _batteryVolts;
        
        private byte _softwareRevision;
        
        /// <summary>
        /// May be null, and its elements may be null too; the copy and binary methods treat a
        /// missing array and a missing element as separate cases.
        /// </summary>
        private Servo[] _servos;
        
        [Microsoft.Dss.Core.Attributes.DataMember()]
        public byte I2CAddress
        {
            get
            {
                return this._i2CAddress;
            }
            set
            {
                this._i2CAddress = value;
            }
        }
        
        [Microsoft.Dss.Core.Attributes.DataMember()]
        public System.DateTime Timestamp
        {
            get
            {
                return this._timestamp;
            }
            set
            {
                this._timestamp = value;
            }
        }
        
        [Microsoft.Dss.Core.Attributes.DataMember()]
        public double BatteryVolts
        {
            get
            {
                return this._batteryVolts;
            }
            set
            {
                this._batteryVolts = value;
            }
        }
        
        [Microsoft.Dss.Core.Attributes.DataMember()]
        public byte SoftwareRevision
        {
            get
            {
                return this._softwareRevision;
            }
            set
            {
                this._softwareRevision = value;
            }
        }
        
        [Microsoft.Dss.Core.Attributes.DataMember()]
        public Servo[] Servos
        {
            get
            {
                return this._servos;
            }
            set
            {
                this._servos = value;
            }
        }
        
        /// <summary>
        /// Overwrites the target's fields with this object's values, and throws ArgumentException
        /// when target is not an SD21HardwareState (the as-cast yields null).
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            SD21HardwareState targetAsType = target as SD21HardwareState;
            if ((targetAsType == null))
            {
                throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            }
            targetAsType.I2CAddress = this.I2CAddress;
            targetAsType.Timestamp = this.Timestamp;
            targetAsType.BatteryVolts = this.BatteryVolts;
            targetAsType.SoftwareRevision = this.SoftwareRevision;
            // When this object's Servos is null the target's Servos is not assigned at all, so the
            // target keeps whatever array it already had.
            if ((this.Servos != null))
            {
                // The target gets a new array of the same length, so it never shares the array or
                // its Servo objects with this instance; null slots stay null.
                targetAsType.Servos = new Servo[this.Servos.GetLength(0)];
                for (int i1 = 0; (i1 < this.Servos.GetLength(0)); i1 = (i1 + 1))
                {
                    targetAsType.Servos[i1] = ((this.Servos[i1] == null) ? null : ((Servo)(((IDssSerializable)(this.Servos[i1])).Clone())));
                }
            }
        }
        
        /// <summary>
        /// Returns a fresh instance with equal values. A null Servos stays null on the clone, and
        /// each servo is cloned separately, so edits to the copy never reach the source.
        /// </summary>
        public virtual object Clone()
        {
            SD21HardwareState clonedObject = new SD21HardwareState();
            clonedObject.I2CAddress = this.I2CAddress;
            clonedObject.Timestamp = this.Timestamp;
            clonedObject.BatteryVolts = this.BatteryVolts;
            clonedObject.SoftwareRevision = this.SoftwareRevision;
            if ((this.Servos != null))
            {
                clonedObject.Servos = new Servo[this.Servos.GetLength(0)];
                for (int i2 = 0; (i2 < this.Servos.GetLength(0)); i2 = (i2 + 1))
                {
                    clonedObject.Servos[i2] = ((this.Servos[i2] == null) ? null : ((Servo)(((IDssSerializable)(this.Servos[i2])).Clone())));
                }
            }
            return clonedObject;
        }
        
        /// <summary>
        /// Layout: I2CAddress (1 byte), Timestamp through the DSS helper, BatteryVolts (8-byte
        /// double), SoftwareRevision (1 byte), then the servo block.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write(I2CAddress);
            global::Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(this.Timestamp, writer);
            writer.Write(BatteryVolts);
            writer.Write(SoftwareRevision);
            // Presence byte: 0 means there is no array and nothing more follows for it.
            if ((Servos == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                // Writes the array's rank (1) as an Int32, then one Int32 length per dimension;
                // Deserialize reads this count back to know how many lengths follow.
                writer.Write(1);
                writer.Write(this.Servos.GetLength(0));
                // Example: two servos with the second one null gives 1, rank 1, length 2, then 1
                // followed by the first servo's 17 bytes, then 0.
                for (int i3 = 0; (i3 < this.Servos.GetLength(0)); i3 = (i3 + 1))
                {
                    if ((Servos[i3] == null))
                    {
                        writer.Write(((byte)(0)));
                    }
                    else
                    {
                        writer.Write(((byte)(1)));
                        ((IDssSerializable)(this.Servos[i3])).Serialize(writer);
                    }
                }
            }
        }
        
        /// <summary>
        /// Reads fields in exactly the order Serialize wrote them, fills in this same instance and
        /// returns it.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            this.I2CAddress = reader.ReadByte();
            this.Timestamp = global::Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
            this.BatteryVolts = reader.ReadDouble();
            this.SoftwareRevision = reader.ReadByte();
            // A 0 presence byte leaves Servos as it was before the call rather than setting it to
            // null.
            if ((reader.ReadByte() == 0))
            {
            }
            else
            {
                // Reads the number of dimensions, then that many Int32 lengths; only the first
                // length sizes the array.
                int arraySize4 = reader.ReadInt32();
                int[] arrayLength4 = new int[arraySize4];
                for (int i4 = 0; (i4 < arraySize4); i4 = (i4 + 1))
                {
                    arrayLength4[i4] = reader.ReadInt32();
                }
                this.Servos = new Servo[arrayLength4[0]];
                for (int i5 = 0; (i5 < arrayLength4[0]); i5 = (i5 + 1))
                {
                    // A 0 byte leaves that slot null; otherwise a new Servo reads its own 17 bytes
                    // from the stream.
                    if ((reader.ReadByte() == 0))
                    {
                    }
                    else
                    {
                        this.Servos[i5] = ((Servo)(((IDssSerializable)(new Servo())).Deserialize(reader)));
                    }
                }
            }
            return this;
        }
    }
}
#pragma warning restore 1591
