/*
 * Defines the data contract for a temperature map state: a list of spherical maps, each with a
 * device address, last contact time, servo range, ambient and peak temperature with the peak's
 * position and angles, and an array of polar maps holding rows of integer readings. Each class has
 * a deep Clone and CopyTo and a hand-written binary Serialize and Deserialize pair. The two binary
 * methods must stay in step: fields are written and read in the same order, with a one-byte null
 * flag before each reference and a count, or rank and lengths, before each collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Services.Serializer;


[assembly: ContractNamespace(Galroro.Services.TPA81.Map.Proxy.Contract.Identifier,
 ClrNamespace = "Galroro.Services.TPA81.Map.Proxy")]

namespace Galroro.Services.TPA81.Map.Proxy
{
    /// <summary>
    /// Major state for TPA81Map
    /// </summary>
    [XmlRoot(Namespace=Contract.Identifier)]
    [DataContract()]
    public class TPA81MapState : ICloneable, IDssSerializable
    {
        /// <summary>
        /// Spherical Maps
        /// </summary>
        private List<SphericalMap>  _sphericalMaps;
        /// <summary>
        /// A null list stays null through Clone, CopyTo and the binary form, and is never turned
        /// into an empty list.
        /// </summary>
        [DataMember()]
        public List<SphericalMap>  SphericalMaps
        {
            get { return _sphericalMaps; }
            set { _sphericalMaps = value; }
        }

        /// <summary>
        /// Dynamic CopyTo Method
        /// </summary>
        /// <param name="target"></param>
        public virtual void CopyTo(IDssSerializable target)
        {
            // The target must be a TPA81MapState, and any other type or null throws.
            TPA81MapState targetTyped = target as TPA81MapState;
            if (targetTyped == null)
                throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            // When this list is null, the target's list is left as it was rather than cleared.
            if (this.SphericalMaps != null)
            {
                targetTyped.SphericalMaps = new List<SphericalMap>(SphericalMaps.Count);
                // Each map is copied through its own Clone, so the target shares no SphericalMap,
                // PolarMap or readings array with the source, and null entries stay null.
                foreach (SphericalMap child in this.SphericalMaps)
                    targetTyped.SphericalMaps.Add(child == null ? null : (SphericalMap)((IDssSerializable)child).Clone());
            }
        }

        /// <summary>
        /// Dynamic Clone Method
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
            TPA81MapState retVal = new TPA81MapState();
            
            // Same deep copy as CopyTo, but into a new object, so a null list stays null in the
            // clone.
            if (this.SphericalMaps != null)
            {
                retVal.SphericalMaps = new List<SphericalMap>(SphericalMaps.Count);
                foreach (SphericalMap child in this.SphericalMaps)
                    retVal.SphericalMaps.Add(child == null ? null : (SphericalMap)((IDssSerializable)child).Clone());
            }
            return retVal;
        }


        
/// <summary>
/// Serialize Override
/// </summary>
/// <param name="writer">Binary Writer</param>
public virtual void Serialize(BinaryWriter writer)
{        
    // write SphericalMaps
    if (this.SphericalMaps == null)
        writer.Write((byte) 0);
    else
    {
        // The layout is flag 1, a 32-bit count, then for each element a flag byte and, when the
        // flag is 1, that map's own bytes; two maps with the second null give 1, 2, 1, map bytes,
        // 0.
        writer.Write((byte) 1);
        writer.Write((int)  this.SphericalMaps.Count);
        for (int i = 0; i < this.SphericalMaps.Count; i++)
        {
            if (this.SphericalMaps[i] == null)
                writer.Write((byte) 0);
            else
            { 
                writer.Write((byte) 1);
                ((IDssSerializable)this.SphericalMaps[i]).Serialize(writer);
            }
        }
    }
}

/// <summary>
/// Deserialize Override
/// </summary>
/// <param name="reader">Binary Reader</param>
/// <returns>Deserialized object</returns>
public virtual object Deserialize(BinaryReader reader)
{
    
    // Any nonzero flag byte counts as present, and a zero flag leaves the list as it was.
    bool isNotNull_SphericalMaps = reader.ReadByte() != ((byte) 0);
    if (isNotNull_SphericalMaps)
    {
        int len_SphericalMaps = reader.ReadInt32();
        // Fills this instance in place and returns it, replacing any list it held before.
        this.SphericalMaps = new List<SphericalMap>();
        for (int i = 0; i < len_SphericalMaps; i++)
        {
            // A null slot is added first so the element can be set by index i, which keeps list
            // position equal to stream position even when entries are null.
            this.SphericalMaps.Add(null);
            bool isNotNull_SphericalMapsElement = reader.ReadByte() != ((byte) 0);
            if (isNotNull_SphericalMapsElement)
                this.SphericalMaps[i] = (SphericalMap)((IDssSerializable)new SphericalMap()).Deserialize(reader);

        }
    }
    return this;
}        }

    /// <summary>
    /// Spherical Map
    /// </summary>
    [DataContract()]
    [XmlRoot(Namespace=Contract.Identifier)]
    public class SphericalMap : ICloneable, IDssSerializable
    {
        /// <summary>
        /// I2C Address
        /// </summary>
        private byte _i2CAddress;
        [DataMember()]
        public byte I2CAddress
        {
            get { return _i2CAddress; }
            set { _i2CAddress = value; }
        }

        /// <summary>
        /// Last Contact
        /// </summary>
        private DateTime _lastContact;
        /// <summary>
        /// LastContact goes through BinarySerializationHelper in both Serialize and Deserialize, so
        /// the same helper must be used on each side.
        /// </summary>
        [DataMember()]
        public DateTime LastContact
        {
            get { return _lastContact; }
            set { _lastContact = value; }
        }

        /// <summary>
        /// Servo Range
        /// </summary>
        private byte _servoRange;
        [DataMember()]
        public byte ServoRange
        {
            get { return _servoRange; }
            set { _servoRange = value; }
        }

        /// <summary>
        /// Ambient Temperature
        /// </summary>
        private Int32 _ambientTemperature;
        [DataMember()]
        public Int32 AmbientTemperature
        {
            get { return _ambientTemperature; }
            set { _ambientTemperature = value; }
        }

        /// <summary>
        /// Max Temperature
        /// </summary>
        private Int32 _maxTemp;
        [DataMember()]
        public Int32 MaxTemp
        {
            get { return _maxTemp; }
            set { _maxTemp = value; }
        }

        /// <summary>
        /// Max Temp Horizontal Position
        /// </summary>
        private Int32 _maxTempHPos;
        [DataMember()]
        public Int32 MaxTempHPos
        {
            get { return _maxTempHPos; }
            set { _maxTempHPos = value; }
        }

        /// <summary>
        /// Max Temp Vertical Position
        /// </summary>
        private Int32 _maxTempVPos;
        [DataMember()]
        public Int32 MaxTempVPos
        {
            get { return _maxTempVPos; }
            set { _maxTempVPos = value; }
        }

        /// <summary>
        /// Max Temp Horizontal Angle
        /// </summary>
        private double _maxTempHAngle;
        [DataMember()]
        public double MaxTempHAngle
        {
            get { return _maxTempHAngle; }
            set { _maxTempHAngle = value; }
        }

        /// <summary>
        /// Max Temp Vertical Angle
        /// </summary>
        private double _maxTempVAngle;
        [DataMember()]
        public double MaxTempVAngle
        {
            get { return _maxTempVAngle; }
            set { _maxTempVAngle = value; }
        }

        /// <summary>
        /// Polar Measurements
        /// </summary>
        private PolarMap[]  _polarMaps;
        /// <summary>
        /// A one-dimensional array whose binary form also carries a rank word, so the reader can
        /// size it before reading the elements.
        /// </summary>
        [DataMember()]
        public PolarMap[]  PolarMaps
        {
            get { return _polarMaps; }
            set { _polarMaps = value; }
        }

        /// <summary>
        /// Dynamic CopyTo Method
        /// </summary>
        /// <param name="target"></param>
        public virtual void CopyTo(IDssSerializable target)
        {
            SphericalMap targetTyped = target as SphericalMap;
            if (targetTyped == null)
                throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            // Scalar fields are copied by value, and only PolarMaps needs copying element by
            // element.
            targetTyped.I2CAddress = this.I2CAddress;
            targetTyped.LastContact = this.LastContact;
            targetTyped.ServoRange = this.ServoRange;
            targetTyped.AmbientTemperature = this.AmbientTemperature;
            targetTyped.MaxTemp = this.MaxTemp;
            targetTyped.MaxTempHPos = this.MaxTempHPos;
            targetTyped.MaxTempVPos = this.MaxTempVPos;
            targetTyped.MaxTempHAngle = this.MaxTempHAngle;
            targetTyped.MaxTempVAngle = this.MaxTempVAngle;
            // A null source array leaves the target's array as it was.
            if (this.PolarMaps != null)
            {
                targetTyped.PolarMaps = new PolarMap[this.PolarMaps.GetLength(0)];
                for (int i = 0; i < this.PolarMaps.GetLength(0); i++)
                {
                    // Each PolarMap is cloned, which in turn copies its readings array, so edits
                    // to the copy never reach the source.
                    targetTyped.PolarMaps[i] = this.PolarMaps[i] == null ? null : (PolarMap)((IDssSerializable)this.PolarMaps[i]).Clone();
                }
            }
        }

        /// <summary>
        /// Dynamic Clone Method
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
            SphericalMap retVal = new SphericalMap();
            retVal.I2CAddress = this.I2CAddress;
            retVal.LastContact = this.LastContact;
            retVal.ServoRange = this.ServoRange;
            retVal.AmbientTemperature = this.AmbientTemperature;
            retVal.MaxTemp = this.MaxTemp;
            retVal.MaxTempHPos = this.MaxTempHPos;
            retVal.MaxTempVPos = this.MaxTempVPos;
            retVal.MaxTempHAngle = this.MaxTempHAngle;
            retVal.MaxTempVAngle = this.MaxTempVAngle;
            // As in CopyTo, the array and every non-null element are new objects, and null slots
            // stay null.
            if (this.PolarMaps != null)
            {
                retVal.PolarMaps = new PolarMap[this.PolarMaps.GetLength(0)];
                for (int i = 0; i < this.PolarMaps.GetLength(0); i++)
                {
                    retVal.PolarMaps[i] = this.PolarMaps[i] == null ? null : (PolarMap)((IDssSerializable)this.PolarMaps[i]).Clone();
                }
            }
            return retVal;
        }


        /// <summary>
/// Serialize Override
/// </summary>
/// <param name="writer">Binary Writer</param>
public virtual void Serialize(BinaryWriter writer)
{        
    // write I2CAddress
    writer.Write((byte)this.I2CAddress);
    // write LastContact
    BinarySerializationHelper.SerializeDateTime(this.LastContact, writer);
    // write ServoRange
    writer.Write((byte)this.ServoRange);
    // write AmbientTemperature
    writer.Write((int)this.AmbientTemperature);
    // write MaxTemp
    writer.Write((int)this.MaxTemp);
    // write MaxTempHPos
    writer.Write((int)this.MaxTempHPos);
    // write MaxTempVPos
    writer.Write((int)this.MaxTempVPos);
    // write MaxTempHAngle
    writer.Write((double)this.MaxTempHAngle);
    // write MaxTempVAngle
    writer.Write((double)this.MaxTempVAngle);
    // write PolarMaps
    if (this.PolarMaps == null)
        writer.Write((byte) 0);
    else
    {
        // Arrays are written as flag, rank and the length of each dimension, followed by the
        // elements; three maps begin 1, 1, 3 before their element data.
        writer.Write((byte) 1);
        // The literal 1 uses the int overload, so the rank takes four bytes, matching the
        // ReadInt32 in Deserialize.
        writer.Write(1);
        writer.Write(this.PolarMaps.GetLength(0));
        for (int i = 0; i < this.PolarMaps.GetLength(0); i++)
        {
            if (this.PolarMaps[i] == null)
                writer.Write((byte) 0);
            else
            { 
                writer.Write((byte) 1);
                ((IDssSerializable)this.PolarMaps[i]).Serialize(writer);
            }
        }
    }
}

/// <summary>
/// Deserialize Override
/// </summary>
/// <param name="reader">Binary Reader</param>
/// <returns>Deserialized object</returns>
public virtual object Deserialize(BinaryReader reader)
{
    // The read order mirrors Serialize exactly, and reordering either side would shift every later
    // value onto the wrong field.
    this.I2CAddress = reader.ReadByte();
    
    this.LastContact = BinarySerializationHelper.DeserializeDateTime(reader);
    this.ServoRange = reader.ReadByte();
    this.AmbientTemperature = reader.ReadInt32();
    this.MaxTemp = reader.ReadInt32();
    this.MaxTempHPos = reader.ReadInt32();
    this.MaxTempVPos = reader.ReadInt32();
    this.MaxTempHAngle = reader.ReadDouble();
    this.MaxTempVAngle = reader.ReadDouble();
    
    bool isNotNull_PolarMaps = reader.ReadByte() != ((byte) 0);
    if (isNotNull_PolarMaps)
    {
        // The rank is read and every dimension length is collected, but only the first length
        // sizes the array, matching the single dimension that Serialize writes.
        int rank_PolarMaps = reader.ReadInt32();
        int[] len_PolarMapss = new int[rank_PolarMaps];
        for (int dim = 0; dim < rank_PolarMaps; dim++)
            len_PolarMapss[dim] = reader.ReadInt32();
        this.PolarMaps = new PolarMap[len_PolarMapss[0]];
        for (int i = 0; i < len_PolarMapss[0]; i++)
        {
            // A zero flag leaves the slot at its default null, and no element bytes are read for
            // it.
            bool isNotNull_PolarMapsElement = reader.ReadByte() != ((byte) 0);
            if (isNotNull_PolarMapsElement)
                this.PolarMaps[i] = (PolarMap)((IDssSerializable)new PolarMap()).Deserialize(reader);

        }
    }
    return this;
}        }

    /// <summary>
    /// Polar Map
    /// </summary>
    [DataContract()]
    [XmlRoot(Namespace=Contract.Identifier)]
    public class PolarMap : ICloneable, IDssSerializable
    {
        /// <summary>
        /// Horizontal Readings
        /// </summary>
        private Int32[]  _readings;
        /// <summary>
        /// Readings are plain integers, so copying them needs no cloning element by element.
        /// </summary>
        [DataMember()]
        public Int32[]  Readings
        {
            get { return _readings; }
            set { _readings = value; }
        }

        /// <summary>
        /// Dynamic CopyTo Method
        /// </summary>
        /// <param name="target"></param>
        public virtual void CopyTo(IDssSerializable target)
        {
            PolarMap targetTyped = target as PolarMap;
            if (targetTyped == null)
                throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            if (this.Readings != null)
            {
                // A new array of the same length is filled by Array.Copy, so the target never
                // shares the source's array.
                targetTyped.Readings = new Int32[this.Readings.GetLength(0)];
                Array.Copy(this.Readings,
                    targetTyped.Readings,
                    this.Readings.GetLength(0));
            }
        }

        /// <summary>
        /// Dynamic Clone Method
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
            PolarMap retVal = new PolarMap();
            // A null readings array stays null in the clone.
            if (this.Readings != null)
            {
                retVal.Readings = new Int32[this.Readings.GetLength(0)];
                Array.Copy(this.Readings,
                    retVal.Readings,
                    this.Readings.GetLength(0));
            }
            return retVal;
        }


        
/// <summary>
/// Serialize Override
/// </summary>
/// <param name="writer">Binary Writer</param>
public virtual void Serialize(BinaryWriter writer)
{        
    // write Readings
    if (this.Readings == null)
        writer.Write((byte) 0);
    else
    {
        // Same array layout as PolarMaps in SphericalMap, but with no per-element flag because
        // Int32 values cannot be null; four readings become flag 1, rank 1, length 4, then four
        // Int32 values.
        writer.Write((byte) 1);
        writer.Write(1);
        writer.Write(this.Readings.GetLength(0));
        for (int i = 0; i < this.Readings.GetLength(0); i++)
        {
            writer.Write((Int32)this.Readings[i]);
        }
    }
}

/// <summary>
/// Deserialize Override
/// </summary>
/// <param name="reader">Binary Reader</param>
/// <returns>Deserialized object</returns>
public virtual object Deserialize(BinaryReader reader)
{
    
    // Reads the flag, rank, dimension lengths and then len_Readingss[0] integers, and a zero flag
    // leaves Readings as it was.
    bool isNotNull_Readings = reader.ReadByte() != ((byte) 0);
    if (isNotNull_Readings)
    {
        int rank_Readings = reader.ReadInt32();
        int[] len_Readingss = new int[rank_Readings];
        for (int dim = 0; dim < rank_Readings; dim++)
            len_Readingss[dim] = reader.ReadInt32();
        // Only the first dimension length sizes the array, since Serialize always writes a rank of
        // 1.
        this.Readings = new Int32[len_Readingss[0]];
        for (int i = 0; i < len_Readingss[0]; i++)
        {
            this.Readings[i] = reader.ReadInt32();
        }
    }
    return this;
}        }
}
