/*
 * Holds five data classes for sensor and motor values, each with its own deep copy (Clone, CopyTo)
 * and binary round trip (Serialize, Deserialize). SensorUpdates holds a list of SensorUpdate, each
 * of which may hold a SensorDefinition. SensorDefinitions holds a list of SensorDefinition, and
 * Motor is flat. Null references and null lists are written as a presence byte (0 for absent, 1
 * for present) before any data. Each Deserialize must read fields in exactly the order its
 * Serialize wrote them, so a change to one must be matched in the other.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dss.Core.Attributes;
using W3C.Soap;
using System.Xml.Serialization;
using Microsoft.Dss.Core;
using System.IO;
using Microsoft.Dss.ServiceModel.Dssp;

namespace Galroro.Services.MD23.Hardware.Proxy
{
    /// <summary>
    /// MD23 Hardware Type
    ///</summary>
    [DataContract()]
    [XmlRoot("SensorUpdates", Namespace="http://www.hardware-vendor.example/2006/10/md23hardware.html")]
    public class SensorUpdates
        : ICloneable, IDssSerializable
    {
    
        
        /// <summary>
        /// May be null, and null is kept apart from an empty list both when copying and in the
        /// binary form.
        /// </summary>
        private List<Galroro.Services.MD23.Hardware.Proxy.SensorUpdate> _updates;
        [DataMember()]
        public List<Galroro.Services.MD23.Hardware.Proxy.SensorUpdate> Updates
        {
            get
            {
                return _updates;
            }
            set
            {
                _updates = value;
            }
        }

        // Methods
        #region Helper Methods
        
        public virtual void CopyTo(IDssSerializable target)
        {
            // The "as" cast accepts only a SensorUpdates or a subclass; anything else, including
            // null, ends in an ArgumentException.
            SensorUpdates __target = target as SensorUpdates;
            if (__target == null)
                throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            
            // When Updates is null nothing is assigned, so the target keeps whatever list it
            // already had.
            if (this.Updates != null)
            {
                // Each element is cloned, so the target shares no SensorUpdate instances with the
                // source; null elements stay null at the same index.
                __target.Updates = new List<Galroro.Services.MD23.Hardware.Proxy.SensorUpdate>(this.Updates.Count);
                foreach (SensorUpdate __item in this.Updates)
                    __target.Updates.Add(__item == null ? null : (Galroro.Services.MD23.Hardware.Proxy.SensorUpdate)__item.Clone());
            }
        }
        
        /// <summary>
        /// The copy is deep because SensorUpdate.Clone in turn clones its Definition.
        /// </summary>
        public virtual Object Clone()
        {
            SensorUpdates __result = new SensorUpdates();
            
            if (this.Updates != null)
            {
                __result.Updates = new List<Galroro.Services.MD23.Hardware.Proxy.SensorUpdate>(this.Updates.Count);
                foreach (SensorUpdate __item in this.Updates)
                    __result.Updates.Add(__item == null ? null : (Galroro.Services.MD23.Hardware.Proxy.SensorUpdate)__item.Clone());
            }
            
            return __result;
        }
        
        /// <summary>
        /// Layout is a presence byte, an Int32 count, then for each element a presence byte
        /// followed by that element's bytes; for two items with the second null this is 1, 2, 1,
        /// the first item's bytes, then 0.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            if (this.Updates == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                writer.Write(this.Updates.Count);
                for (int __loop = 0; __loop < this.Updates.Count; __loop++)
                {
                    if (this.Updates[__loop] == null)
                        writer.Write((byte)0);
                    else
                    {
                        writer.Write((byte)1);
                        this.Updates[__loop].Serialize(writer);
                    }
                }
            }
        }
        
        /// <summary>
        /// Fills this instance and returns it, so callers cast the return value; the caller passes
        /// a fresh instance, as the nested reads below do.
        /// </summary>
        public virtual Object Deserialize(BinaryReader reader)
        {
            // A presence byte of 0 assigns nothing, so Updates keeps its prior value, which is
            // null on a fresh instance.
            if (reader.ReadByte() == 0)
            {
            }
            else
            {
                int __Updates_Count;
                // The count read here drives the loop, so it must match what Serialize wrote or
                // the following reads go out of step.
                __Updates_Count = reader.ReadInt32();
                this.Updates = new List<Galroro.Services.MD23.Hardware.Proxy.SensorUpdate>();
                for (int __loop = 0; __loop < __Updates_Count; __loop++)
                {
                    // A null placeholder is added first so that index __loop exists before it is
                    // assigned; it stays null when the element's presence byte is 0.
                    this.Updates.Add(null);
                    if (reader.ReadByte() == 0)
                    {
                    }
                    else
                        this.Updates[__loop] = ((Galroro.Services.MD23.Hardware.Proxy.SensorUpdate)new Galroro.Services.MD23.Hardware.Proxy.SensorUpdate().Deserialize(reader));
                }
            }
            
            return this;
        }
        #endregion
    }
    
    /// <summary>
    /// Md23Hardware Motor Type
    ///</summary>
    [DataContract()]
    [XmlRoot("Motor", Namespace="http://www.hardware-vendor.example/2006/10/md23hardware.html")]
    public class Motor
        : ICloneable, IDssSerializable
    {
    
        
        /// <summary>
        /// A byte, so it holds 0 to 255 and is written as a single byte.
        /// </summary>
        private byte _power;
        [DataMember()]
        public byte Power
        {
            get
            {
                return _power;
            }
            set
            {
                _power = value;
            }
        }
        
        private double _current;
        [DataMember()]
        public double Current
        {
            get
            {
                return _current;
            }
            set
            {
                _current = value;
            }
        }
        
        private int _encoderTicks;
        [DataMember()]
        public int EncoderTicks
        {
            get
            {
                return _encoderTicks;
            }
            set
            {
                _encoderTicks = value;
            }
        }

        // Methods
        #region Helper Methods
        
        public virtual void CopyTo(IDssSerializable target)
        {
            Motor __target = target as Motor;
            if (__target == null)
                throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            
            // All three fields are value types, so plain assignment copies them fully.
            __target.Power = this.Power;
            __target.Current = this.Current;
            __target.EncoderTicks = this.EncoderTicks;
        }
        
        public virtual Object Clone()
        {
            Motor __result = new Motor();
            
            __result.Power = this.Power;
            __result.Current = this.Current;
            __result.EncoderTicks = this.EncoderTicks;
            
            return __result;
        }
        
        /// <summary>
        /// Writes a fixed 13 bytes, made up of 1 for Power, 8 for the double Current and 4 for
        /// EncoderTicks; no presence bytes are needed because none of the fields can be null.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer)
        {
            writer.Write(this.Power);
            writer.Write(this.Current);
            writer.Write(this.EncoderTicks);
        }
        
        public virtual Object Deserialize(BinaryReader reader)
        {
            // Reads are in the same order and widths as Serialize: byte, then double, then Int32.
            this.Power = reader.ReadByte();
            this.Current = reader.ReadDouble();
            this.EncoderTicks = reader.ReadInt32();
            return this;
        }
        #endregion
    }
    
    /// <summary>
    /// MD23 Hardware Type
    ///</summary>
    [DataContract()]
    [XmlRoot("SensorUpdate", Namespace="http://www.hardware-vendor.example/2006/10/md23hardware.html")]
    public class SensorUpdate
        : ICloneable, IDssSerializable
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
        
        /// <summary>
        /// May be null, and that case is encoded with a presence byte when serialized.
        /// </summary>
        private Galroro.Services.MD23.Hardware.Proxy.SensorDefinition _definition;
        [DataMember()]
        public Galroro.Services.MD23.Hardware.Proxy.SensorDefinition Definition
        {
            get
            {
                return _definition;
            }
            set
            {
                _definition = value;
            }
        }

        // Methods
        #region Helper Methods
        
        public virtual void CopyTo(IDssSerializable target)
        {
            SensorUpdate __target = target as SensorUpdate;
            if (__target == null)
                throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            
            __target.Value = this.Value;
            // Definition is cloned rather than shared, so later changes to the source's definition
            // do not reach the target.
            __target.Definition = (this.Definition == null) ? null : (Galroro.Services.MD23.Hardware.Proxy.SensorDefinition)this.Definition.Clone();
        }
        
        public virtual Object Clone()
        {
            SensorUpdate __result = new SensorUpdate();
            
            __result.Value = this.Value;
            __result.Definition = (this.Definition == null) ? null : (Galroro.Services.MD23.Hardware.Proxy.SensorDefinition)this.Definition.Clone();
            
            return __result;
        }
        
        /// <summary>
        /// Value always comes first as 4 bytes, then the presence byte for Definition; with Value 5
        /// and no Definition the output is 5 bytes.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer)
        {
            writer.Write(this.Value);
            if (this.Definition == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                this.Definition.Serialize(writer);
            }
        }
        
        public virtual Object Deserialize(BinaryReader reader)
        {
            this.Value = reader.ReadInt32();
            // When the flag is 0, Definition is not assigned and keeps its previous value.
            if (reader.ReadByte() == 0)
            {
            }
            else
                this.Definition = ((Galroro.Services.MD23.Hardware.Proxy.SensorDefinition)new Galroro.Services.MD23.Hardware.Proxy.SensorDefinition().Deserialize(reader));
            return this;
        }
        #endregion
    }
    
    /// <summary>
    /// MD23 Hardware Type
    ///</summary>
    [XmlRoot("SensorDefinition", Namespace="http://www.hardware-vendor.example/2006/10/md23hardware.html")]
    [DataContract()]
    public class SensorDefinition
        : ICloneable, IDssSerializable
    {
    
        
        /// <summary>
        /// May be null, but BinaryWriter.Write(string) throws on null, which is why Serialize
        /// guards it with a presence byte.
        /// </summary>
        private string _type;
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
        
        private int _port;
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

        // Methods
        #region Helper Methods
        
        public virtual void CopyTo(IDssSerializable target)
        {
            SensorDefinition __target = target as SensorDefinition;
            if (__target == null)
                throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            
            // The string reference is assigned directly; .NET strings are immutable, so neither
            // copy can change the other through it.
            __target.Type = this.Type;
            __target.Port = this.Port;
        }
        
        public virtual Object Clone()
        {
            SensorDefinition __result = new SensorDefinition();
            
            __result.Type = this.Type;
            __result.Port = this.Port;
            
            return __result;
        }
        
        public virtual void Serialize(BinaryWriter writer)
        {
            // With Type null and Port 3 the output is the byte 0 and then 4 bytes for Port, 5
            // bytes in all.
            if (this.Type == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                // BinaryWriter writes the string as a 7-bit-encoded length followed by its UTF-8
                // bytes, which ReadString reads back; "ab" becomes 2, 'a', 'b'.
                writer.Write(this.Type);
            }
            
            // Port is written whether or not Type was present, so the reader always expects these
            // 4 bytes last.
            writer.Write(this.Port);
        }
        
        public virtual Object Deserialize(BinaryReader reader)
        {
            // The flag must be consumed even when it is 0, or Port would be read starting from the
            // wrong byte.
            if (reader.ReadByte() == 0)
            {
            }
            else
                this.Type = reader.ReadString();
            
            this.Port = reader.ReadInt32();
            return this;
        }
        #endregion
    }
    
    /// <summary>
    /// MD23 Hardware Type
    ///</summary>
    [XmlRoot("SensorDefinitions", Namespace="http://www.hardware-vendor.example/2006/10/md23hardware.html")]
    [DataContract()]
    public class SensorDefinitions
        : ICloneable, IDssSerializable
    {
    
        
        /// <summary>
        /// Same null-versus-empty rule as Updates in SensorUpdates, and copied and encoded the same
        /// way.
        /// </summary>
        private List<Galroro.Services.MD23.Hardware.Proxy.SensorDefinition> _sensors;
        [DataMember()]
        public List<Galroro.Services.MD23.Hardware.Proxy.SensorDefinition> Sensors
        {
            get
            {
                return _sensors;
            }
            set
            {
                _sensors = value;
            }
        }

        // Methods
        #region Helper Methods
        
        public virtual void CopyTo(IDssSerializable target)
        {
            SensorDefinitions __target = target as SensorDefinitions;
            if (__target == null)
                throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            
            // A null Sensors list leaves the target's existing list in place.
            if (this.Sensors != null)
            {
                // The capacity is preset to the source count, and each non-null definition is
                // cloned so no instances are shared.
                __target.Sensors = new List<Galroro.Services.MD23.Hardware.Proxy.SensorDefinition>(this.Sensors.Count);
                foreach (SensorDefinition __item in this.Sensors)
                    __target.Sensors.Add(__item == null ? null : (Galroro.Services.MD23.Hardware.Proxy.SensorDefinition)__item.Clone());
            }
        }
        
        public virtual Object Clone()
        {
            SensorDefinitions __result = new SensorDefinitions();
            
            if (this.Sensors != null)
            {
                __result.Sensors = new List<Galroro.Services.MD23.Hardware.Proxy.SensorDefinition>(this.Sensors.Count);
                foreach (SensorDefinition __item in this.Sensors)
                    __result.Sensors.Add(__item == null ? null : (Galroro.Services.MD23.Hardware.Proxy.SensorDefinition)__item.Clone());
            }
            
            return __result;
        }
        
        /// <summary>
        /// Layout is a presence byte, an Int32 count, then a presence byte plus the definition's
        /// bytes for each element. An empty list writes 1 followed by a count of 0, and a null list
        /// writes 0 only.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            if (this.Sensors == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                writer.Write(this.Sensors.Count);
                for (int __loop = 0; __loop < this.Sensors.Count; __loop++)
                {
                    if (this.Sensors[__loop] == null)
                        writer.Write((byte)0);
                    else
                    {
                        writer.Write((byte)1);
                        this.Sensors[__loop].Serialize(writer);
                    }
                }
            }
        }
        
        public virtual Object Deserialize(BinaryReader reader)
        {
            if (reader.ReadByte() == 0)
            {
            }
            else
            {
                int __Sensors_Count;
                // This count sets how many element records follow; each one is a presence byte
                // and, if that byte is 1, a SensorDefinition.
                __Sensors_Count = reader.ReadInt32();
                this.Sensors = new List<Galroro.Services.MD23.Hardware.Proxy.SensorDefinition>();
                for (int __loop = 0; __loop < __Sensors_Count; __loop++)
                {
                    // The placeholder keeps index __loop valid for the assignment below and leaves
                    // a null entry when the presence byte is 0.
                    this.Sensors.Add(null);
                    if (reader.ReadByte() == 0)
                    {
                    }
                    else
                        this.Sensors[__loop] = ((Galroro.Services.MD23.Hardware.Proxy.SensorDefinition)new Galroro.Services.MD23.Hardware.Proxy.SensorDefinition().Deserialize(reader));
                }
            }
            
            return this;
        }
        #endregion
    }
}
