#pragma warning disable 1591

namespace Galroro.Services.GPIO14.Hardware.Proxy
{
    using System;
    using System.Xml.Serialization;
    using System.IO;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.ServiceModel.Dssp;
    using Microsoft.Dss.Core.Attributes;

    /// <summary>
    /// MySubscribeRequestType
    /// </summary>
    [XmlRoot("MySubscribeRequestType", Namespace="http://www.robot-electronics.co.uk/2006/10/gpio14hardware.html")]
    [DataContract()]
    public class MySubscribeRequestType : Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType
    {
        /// <summary>
        /// Null and empty are different states here: Serialize writes a null list as a single 0
        /// byte, while an empty list is written as 1 followed by a count of 0.
        /// </summary>
        private System.Collections.Generic.List<System.String> _names;
        
        public MySubscribeRequestType()
            : 
                base()
        {
        }
        
        public MySubscribeRequestType(System.String subscriber)
            : 
                base((System.String)(subscriber))
        {
        }
        
        [DataMember()]
        public System.Collections.Generic.List<System.String> Names
        {
            get
            {
                return _names;
            }
            set
            {
                _names = value;
            }
        }
        
        /// <summary>
        /// Copies the base subscribe fields and then gives the target its own new list holding the
        /// same strings. If _names is null, the target's Names is left as it was and is not
        /// cleared.
        /// </summary>
        public override void CopyTo(IDssSerializable target)
        {
            MySubscribeRequestType typedTarget = target as MySubscribeRequestType;
            if (typedTarget == null)
            {
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            }
            base.CopyTo((IDssSerializable)typedTarget);
            if (_names != null)
            {
                typedTarget.Names = new System.Collections.Generic.List<System.String>(_names.Count);
                foreach (
                System.String t in _names)
                {
                    typedTarget.Names.Add(t);
                }
            }
        }

        /// <summary>
        /// Fills a new instance's base fields through base.CopyTo, then copies the list, so adding
        /// to or removing from the clone's list does not change this one.
        /// </summary>
        public override System.Object Clone()
        {
            MySubscribeRequestType result = new MySubscribeRequestType();
            base.CopyTo((IDssSerializable)result);
            if (_names != null)
            {
                result.Names = new System.Collections.Generic.List<System.String>(_names.Count);
                foreach (
                System.String t in _names)
                {
                    result.Names.Add(t);
                }
            }
            return result;
        }
        
        /// <summary>
        /// The base data comes first, then the list. For example, names ["a", null] are written
        /// after the base data as: byte 1, Int32 2, byte 1, length-prefixed "a", byte 0.
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter writer)
        {
            base.Serialize(writer);
            if (_names == null)
            {
                writer.Write((System.Byte)0);
            }
            else
            {
                writer.Write((System.Byte)1);
                writer.Write(_names.Count);
                for (int i = 0; i < _names.Count; i++)
                {
                    if (_names[i] == null)
                    {
                        writer.Write((System.Byte)0);
                    }
                    else
                    {
                        writer.Write((System.Byte)1);
                        writer.Write(_names[i]);
                    }
                }
            }
        }
        
        /// <summary>
        /// Reads exactly what Serialize wrote, in the same order. If the list marker is 0, _names
        /// keeps whatever value it already had and is not set to null.
        /// </summary>
        public override System.Object Deserialize(System.IO.BinaryReader reader)
        {
            base.Deserialize(reader);
            if (reader.ReadByte() == 0)
            {
            }
            else
            {
                int len1 = reader.ReadInt32();
                _names = new System.Collections.Generic.List<System.String>();
                for (int i = 0; i < len1; i++)
                {
                    // Adds a null placeholder first so that index i exists. A null entry, marked
                    // by 0, stays as that placeholder, and a present entry overwrites it.
                    _names.Add(default (System.String));
                    if (reader.ReadByte() == 0)
                    {
                    }
                    else
                    {
                        _names[i] = reader.ReadString();
                    }
                }
            }
            // Returns this same instance, now filled from the stream, not a new object.
            return this;
        }
    }
    
    /// <summary>
    /// UpdateSensorsRequest
    /// </summary>
    [XmlRoot("UpdateSensorsRequest", Namespace="http://www.robot-electronics.co.uk/2006/10/gpio14hardware.html")]
    [DataContract()]
    public class UpdateSensorsRequest : System.ICloneable, IDssSerializable
    {
        
        /// <summary>
        /// With no fields to copy, the type check is the only thing this method does.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            UpdateSensorsRequest typedTarget = target as UpdateSensorsRequest;
            if (typedTarget == null)
            {
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            }
        }
        
        /// <summary>
        /// Returns the same instance because there is no state to duplicate.
        /// </summary>
        public virtual System.Object Clone()
        {
            return this;
        }
        
        /// <summary>
        /// Writes nothing and Deserialize reads nothing, so this request takes up zero bytes in the
        /// binary stream.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
        }
        
        public virtual System.Object Deserialize(System.IO.BinaryReader reader)
        {
            return this;
        }
    }
    
    /// <summary>
    /// SensorValue
    /// </summary>
    [XmlRoot("SensorValue", Namespace="http://www.robot-electronics.co.uk/2006/10/gpio14hardware.html")]
    [DataContract()]
    public class SensorValue : System.ICloneable, IDssSerializable
    {
        private int _value;
        
        [DataMember()]
        public int Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
        
        public virtual void CopyTo(IDssSerializable target)
        {
            SensorValue typedTarget = target as SensorValue;
            if (typedTarget == null)
            {
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            }
            typedTarget.Value = Value;
        }
        
        public virtual System.Object Clone()
        {
            SensorValue result = new SensorValue();
            result.Value = Value;
            return result;
        }
        
        /// <summary>
        /// BinaryWriter writes the Int32 as four little-endian bytes. For example, 5 is written as
        /// 05 00 00 00, and Deserialize reads the same four bytes back.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            System.Int32 tmpValue = Value;
            writer.Write(tmpValue);
        }
        
        public virtual System.Object Deserialize(System.IO.BinaryReader reader)
        {
            Value = reader.ReadInt32();
            return this;
        }
    }

    /// <summary>
    /// SensorDefinition
    /// </summary>
    [XmlRoot("SensorDefinition", Namespace="http://www.robot-electronics.co.uk/2006/10/gpio14hardware.html")]
    [DataContract()]
    public class SensorDefinition : System.ICloneable, IDssSerializable
    {
        private string _type;
        private int _port;
        
        [DataMember()]
        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        [DataMember()]
        public int Port
        {
            get
            {
                return _port;
            }
            set
            {
                _port = value;
            }
        }
        
        public virtual void CopyTo(IDssSerializable target)
        {
            SensorDefinition typedTarget = target as SensorDefinition;
            if (typedTarget == null)
            {
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            }
            typedTarget.Type = Type;
            typedTarget.Port = Port;
        }
        
        public virtual System.Object Clone()
        {
            SensorDefinition result = new SensorDefinition();
            result.Type = Type;
            result.Port = Port;
            return result;
        }
        
        /// <summary>
        /// Writes a marker byte, then Type as a length-prefixed string if it is present, then Port
        /// as four bytes. For example, a null Type with Port 3 is written as 00 03 00 00 00, five
        /// bytes in all.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            {
                string tmpValue = Type;
                if (tmpValue == null)
                {
                    writer.Write((System.Byte)0);
                }
                else
                {
                    writer.Write((System.Byte)1);
                    writer.Write(tmpValue);
                }
            }
            {
                System.Int32 tmpValue = Port;
                writer.Write(tmpValue);
            }
        }
        
        public virtual System.Object Deserialize(System.IO.BinaryReader reader)
        {
            // When the marker is 0, Type keeps its current value and is not set to null, so
            // deserializing into a used instance can leave an old Type in place.
            if (reader.ReadByte() == 0)
            {
            }
            else
            {
                Type = reader.ReadString();
            }

            // Port is always read because Serialize always writes it, even when Type is null.
            Port = reader.ReadInt32();
            return this;
        }
    }
}

#pragma warning restore 1591
