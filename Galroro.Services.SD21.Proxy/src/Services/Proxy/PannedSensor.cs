/*
 * Defines the message bodies for a sensor pan service: a PannedSensor record with a hardware
 * identifier, X, Y and theta offsets, an array of distance readings and an array of timestamps,
 * plus two field-less request bodies for starting and ending a pan. Each type implements the DSS
 * serialization contract, so an instance can be deep-copied with CopyTo or Clone and written to or
 * read from a binary stream. Serialize and Deserialize must stay in step field by field, because
 * the reader depends only on the order in which values were written. The two request types write
 * and read nothing.
 */
namespace Galroro.Services.SD21.Services.Proxy
{
    using System;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.Core.Attributes;
    using W3C.Soap;
    using System.Xml.Schema;
    using Microsoft.Dss.Core.DsspHttpUtilities;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <summary>
    /// Plain data holder whose properties only read and write their backing fields, with no
    /// validation; the array setters store the caller's reference, so code that shares an array
    /// through them sees each other's changes.
    /// </summary>
    [XmlRoot("PannedSensor", Namespace="http://www.robot-electronics.co.uk/2006/10/sd21sonarpantilt.html")]
    [DataContract()]
    public class PannedSensor : IDssSerializable, ICloneable
    {
        
        private int _hardwareIdentifier;
        
        private double _offsetX;
        
        private double _offsetY;
        
        private double _offsetTheta;
        
        /// <summary>
        /// Null and empty are different on the wire: null becomes a single zero flag byte, while an
        /// empty array becomes a flag, a rank and a length of zero.
        /// </summary>
        private int[] _distanceMeasurements;
        
        private DateTime[] _timestamps;
        
        [DataMember()]
        public int HardwareIdentifier
        {
            get
            {
                return this._hardwareIdentifier;
            }
            set
            {
                this._hardwareIdentifier = value;
            }
        }
        
        [DataMember()]
        public double OffsetX
        {
            get
            {
                return this._offsetX;
            }
            set
            {
                this._offsetX = value;
            }
        }
        
        [DataMember()]
        public double OffsetY
        {
            get
            {
                return this._offsetY;
            }
            set
            {
                this._offsetY = value;
            }
        }
        
        [DataMember()]
        public double OffsetTheta
        {
            get
            {
                return this._offsetTheta;
            }
            set
            {
                this._offsetTheta = value;
            }
        }
        
        [DataMember()]
        public int[] DistanceMeasurements
        {
            get
            {
                return this._distanceMeasurements;
            }
            set
            {
                this._distanceMeasurements = value;
            }
        }
        
        [DataMember()]
        public DateTime[] Timestamps
        {
            get
            {
                return this._timestamps;
            }
            set
            {
                this._timestamps = value;
            }
        }
        
        /// <summary>
        /// Overwrites every field of target with this instance's values, allocating fresh arrays so
        /// the two objects share no array storage afterwards. Throws ArgumentException when target
        /// is null or is not a PannedSensor. When a source array is null, the target's array
        /// property is not assigned and keeps whatever it already held.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            PannedSensor typedTarget = (target as PannedSensor);
            if (typedTarget == null)
            {
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            }
            typedTarget.HardwareIdentifier = this.HardwareIdentifier;
            typedTarget.OffsetX = this.OffsetX;
            typedTarget.OffsetY = this.OffsetY;
            typedTarget.OffsetTheta = this.OffsetTheta;
            if ((this.DistanceMeasurements != null))
            {
                typedTarget.DistanceMeasurements = new int[this.DistanceMeasurements.GetLength(0)];
                this.DistanceMeasurements.CopyTo(typedTarget.DistanceMeasurements, 0);
            }
            if ((this.Timestamps != null))
            {
                typedTarget.Timestamps = new DateTime[this.Timestamps.GetLength(0)];
                // DateTime is a value type, so assigning element by element gives an independent
                // copy, the same effect as the Array.CopyTo call above.
                for (int _idx0 = 0; (_idx0 < this.Timestamps.GetLength(0)); _idx0 = (_idx0 + 1))
                {
                    typedTarget.Timestamps[_idx0] = this.Timestamps[_idx0];
                }
            }
        }

        /// <summary>
        /// Builds a new instance and fills it the same way CopyTo does; a null source array stays
        /// null here because a fresh PannedSensor starts with both arrays null.
        /// </summary>
        public virtual object Clone()
        {
            PannedSensor target = new PannedSensor();
            target.HardwareIdentifier = this.HardwareIdentifier;
            target.OffsetX = this.OffsetX;
            target.OffsetY = this.OffsetY;
            target.OffsetTheta = this.OffsetTheta;
            if ((this.DistanceMeasurements != null))
            {
                target.DistanceMeasurements = new int[this.DistanceMeasurements.GetLength(0)];
                this.DistanceMeasurements.CopyTo(target.DistanceMeasurements, 0);
            }
            if ((this.Timestamps != null))
            {
                target.Timestamps = new DateTime[this.Timestamps.GetLength(0)];
                for (int _idx0 = 0; (_idx0 < this.Timestamps.GetLength(0)); _idx0 = (_idx0 + 1))
                {
                    target.Timestamps[_idx0] = this.Timestamps[_idx0];
                }
            }
            return target;
        }

        /// <summary>
        /// Writes the fixed fields in declaration order (one Int32 and three Doubles, 28 bytes),
        /// then each array as a presence byte followed, when present, by a rank, a length and the
        /// elements. For example, DistanceMeasurements {120, 85} produces byte 1, int 1, int 2, int
        /// 120, int 85.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write(this.HardwareIdentifier);
            writer.Write(this.OffsetX);
            writer.Write(this.OffsetY);
            writer.Write(this.OffsetTheta);
            if ((this.DistanceMeasurements == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                // The rank is 1 for these one-dimensional arrays; Deserialize reads it back as the
                // count of dimension lengths that follow.
                writer.Write(1);
                writer.Write(this.DistanceMeasurements.GetLength(0));
                for (int _idx0 = 0; (_idx0 < this.DistanceMeasurements.GetLength(0)); _idx0 = (_idx0 + 1))
                {
                    writer.Write(this.DistanceMeasurements[_idx0]);
                }
            }
            if ((this.Timestamps == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                writer.Write(1);
                writer.Write(this.Timestamps.GetLength(0));
                for (int _idx0 = 0; (_idx0 < this.Timestamps.GetLength(0)); _idx0 = (_idx0 + 1))
                {
                    // Timestamps go through the DSS helper rather than a raw write, so Deserialize
                    // must read them back with the matching DeserializeDateTime.
                    Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(this.Timestamps[_idx0], writer);
                }
            }
        }

        /// <summary>
        /// Fills this instance in place and returns it, reading values in exactly the order
        /// Serialize wrote them; a stream that ends early makes BinaryReader throw
        /// EndOfStreamException. When a presence byte is zero, the matching array property is not
        /// assigned and keeps its current value.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            this.HardwareIdentifier = reader.ReadInt32();
            this.OffsetX = reader.ReadDouble();
            this.OffsetY = reader.ReadDouble();
            this.OffsetTheta = reader.ReadDouble();
            if ((reader.ReadByte() != 0))
            {
                // Reads the rank and then that many dimension lengths; only the first length sizes
                // the array, which fits the rank of 1 that Serialize writes.
                int _declen0 = reader.ReadInt32();
                int[] _dim0 = new int[_declen0];
                for (int _idx0 = 0; (_idx0 < _declen0); _idx0 = (_idx0 + 1))
                {
                    _dim0[_idx0] = reader.ReadInt32();
                }
                // In the earlier example, _declen0 is 1 and _dim0 becomes {2}, so two Int32
                // readings follow. The stream must carry a rank of at least 1, or indexing
                // _dim0[0] throws.
                this.DistanceMeasurements = new int[_dim0[0]];
                for (int _idx1 = 0; (_idx1 < _dim0[0]); _idx1 = (_idx1 + 1))
                {
                    this.DistanceMeasurements[_idx1] = reader.ReadInt32();
                }
            }
            if ((reader.ReadByte() != 0))
            {
                int _declen1 = reader.ReadInt32();
                int[] _dim1 = new int[_declen1];
                for (int _idx2 = 0; (_idx2 < _declen1); _idx2 = (_idx2 + 1))
                {
                    _dim1[_idx2] = reader.ReadInt32();
                }
                // Same rank-then-length layout as the readings; each element is then decoded by
                // the DSS helper in the order Serialize wrote them.
                this.Timestamps = new DateTime[_dim1[0]];
                for (int _idx3 = 0; (_idx3 < _dim1[0]); _idx3 = (_idx3 + 1))
                {
                    this.Timestamps[_idx3] = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
                }
            }
            return this;
        }
    }
    
    /// <summary>
    /// Carries no data: CopyTo only checks the target's type, Clone returns this same instance
    /// rather than a new one, and Serialize and Deserialize write and read zero bytes, so the
    /// request is identified by its type alone.
    /// </summary>
    [DataContract()]
    [DescriptionAttribute("The body of the StartPan method")]
    [XmlRoot("StartPanRequest", Namespace="http://www.robot-electronics.co.uk/2006/10/sd21sonarpantilt.html")]
    public class StartPanRequest : IDssSerializable, ICloneable
    {

        #region ISerialization Methods
        public virtual void CopyTo(IDssSerializable target)
        {
            StartPanRequest typedTarget = (target as StartPanRequest);
            if (typedTarget == null)
            {
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            }
        }
        #endregion

        #region ICloneable Members
        public virtual object Clone()
        {
            return this;
        }
        #endregion

        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
        }

        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            return this;
        }
    }
    
    /// <summary>
    /// Has the same empty shape as StartPanRequest; the type, not any field, is what tells the two
    /// requests apart.
    /// </summary>
    [DataContract()]
    [DescriptionAttribute("The body of the EndPan method")]
    [XmlRoot("EndPanRequest", Namespace="http://www.robot-electronics.co.uk/2006/10/sd21sonarpantilt.html")]
    public class EndPanRequest : IDssSerializable, ICloneable
    {

        #region ISerialization Methods
        public virtual void CopyTo(IDssSerializable target)
        {
            EndPanRequest typedTarget = (target as EndPanRequest);
            if (typedTarget == null)
            {
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            }
        }
        #endregion

        #region ICloneable Members
        public virtual object Clone()
        {
            return this;
        }
        #endregion

        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
        }

        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            return this;
        }
    }
}
