/*
 * Holds the serializable state of the SD21 sonar pan-tilt proxy and defines a combined operations
 * port for the sonar pan service. The state class carries two kinds of data: configuration (pan
 * and tilt limits, servo channels, angular range and resolution, draw scale, sonar pose) and scan
 * results (distance readings, timestamps and a list of panned sensors). CopyTo and Clone duplicate
 * the arrays and clone each non-null sensor. Serialize and Deserialize write and read every field
 * in one fixed order, using marker bytes for the arrays and the list that may be null, so the two
 * methods must always change together. CombinedOperationsPort creates two operation ports and
 * registers them with their contract identifiers and paths.
 */
#pragma warning disable 1591

namespace Galroro.Services.SD21.Services.Proxy
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.ServiceModel.Dssp;
    using Microsoft.Dss.ServiceModel.DsspServiceBase;
    using Microsoft.Dss.Services.Constructor;
    using Microsoft.Dss.Services.Serializer;
    using PhysicalModel = Microsoft.Robotics.PhysicalModel.Proxy;
    using W3C.Soap;
    using pan = Galroro.Services.SD21.SonarPan.Proxy;
    using submgr = Microsoft.Dss.Services.SubscriptionManager;

    /// <summary>
    /// Each DataMember property below is part of the DSS contract, so any field added here also
    /// needs matching lines in CopyTo, Clone, Serialize and Deserialize.
    /// </summary>
    [DataContract()]
    [XmlRoot(Namespace = Contract.Identifier)]
    public class SD21SonarPanTiltState : System.ICloneable, Microsoft.Dss.Core.IDssSerializable
    {
        private bool _enabled;

        /// <summary>
        /// One int per reading. Its length comes from the array itself whenever it is copied or
        /// written.
        /// </summary>
        private int[] _distanceMeasurements;

        /// <summary>
        /// The code keeps no length link between this array and the distance readings. Each array
        /// is copied and serialized with its own length.
        /// </summary>
        private System.DateTime[] _timestamps;

        private System.DateTime _timestamp;

        private System.DateTime _startTime;

        private System.DateTime _endTime;

        private bool _panningRight;

        private bool _tiltingUp;

        private int _panTime;

        private int _panMin;

        private int _panMax;

        private int _tiltMin;

        private int _tiltMax;

        private int _angularRange;

        private double _angularResolution;

        private int _panServoChannel;

        private int _tiltServoChannel;

        private int _hardwareIdentifier;

        private double _maxDistance;

        private double _drawScale;

        /// <summary>
        /// Unlike the arrays and the sensor list, the pose is written without a presence marker and
        /// is assigned directly in CopyTo and Clone.
        /// </summary>
        private PhysicalModel.Pose _sonarPose;

        /// <summary>
        /// May be null and may contain null entries. Both cases survive copying and binary
        /// serialization.
        /// </summary>
        private List<PannedSensor> _sensors;

        [DataMember()]
        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                _enabled = value;
            }
        }

        [DataMember()]
        public int[] DistanceMeasurements
        {
            get
            {
                return _distanceMeasurements;
            }
            set
            {
                _distanceMeasurements = value;
            }
        }

        [DataMember()]
        public System.DateTime[] Timestamps
        {
            get
            {
                return _timestamps;
            }
            set
            {
                _timestamps = value;
            }
        }

        [DataMember()]
        public System.DateTime Timestamp
        {
            get
            {
                return _timestamp;
            }
            set
            {
                _timestamp = value;
            }
        }

        [DataMember()]
        public System.DateTime StartTime
        {
            get
            {
                return _startTime;
            }
            set
            {
                _startTime = value;
            }
        }

        [DataMember()]
        public System.DateTime EndTime
        {
            get
            {
                return _endTime;
            }
            set
            {
                _endTime = value;
            }
        }

        [DataMember()]
        public bool PanningRight
        {
            get
            {
                return _panningRight;
            }
            set
            {
                _panningRight = value;
            }
        }

        [DataMember()]
        public bool TiltingUp
        {
            get
            {
                return _tiltingUp;
            }
            set
            {
                _tiltingUp = value;
            }
        }

        [DataMember()]
        public int PanTime
        {
            get
            {
                return _panTime;
            }
            set
            {
                _panTime = value;
            }
        }

        [DataMember()]
        public int PanMin
        {
            get
            {
                return _panMin;
            }
            set
            {
                _panMin = value;
            }
        }

        [DataMember()]
        public int PanMax
        {
            get
            {
                return _panMax;
            }
            set
            {
                _panMax = value;
            }
        }

        [DataMember()]
        public int TiltMin
        {
            get
            {
                return _tiltMin;
            }
            set
            {
                _tiltMin = value;
            }
        }

        [DataMember()]
        public int TiltMax
        {
            get
            {
                return _tiltMax;
            }
            set
            {
                _tiltMax = value;
            }
        }

        [DataMember()]
        public int AngularRange
        {
            get
            {
                return _angularRange;
            }
            set
            {
                _angularRange = value;
            }
        }

        [DataMember()]
        public double AngularResolution
        {
            get
            {
                return _angularResolution;
            }
            set
            {
                _angularResolution = value;
            }
        }

        [DataMember()]
        public int PanServoChannel
        {
            get
            {
                return _panServoChannel;
            }
            set
            {
                _panServoChannel = value;
            }
        }

        [DataMember()]
        public int TiltServoChannel
        {
            get
            {
                return _tiltServoChannel;
            }
            set
            {
                _tiltServoChannel = value;
            }
        }

        [DataMember()]
        public int HardwareIdentifier
        {
            get
            {
                return _hardwareIdentifier;
            }
            set
            {
                _hardwareIdentifier = value;
            }
        }

        [DataMember()]
        public double MaxDistance
        {
            get
            {
                return _maxDistance;
            }
            set
            {
                _maxDistance = value;
            }
        }

        [DataMember()]
        public double DrawScale
        {
            get
            {
                return _drawScale;
            }
            set
            {
                _drawScale = value;
            }
        }

        [DataMember()]
        public PhysicalModel.Pose SonarPose
        {
            get
            {
                return _sonarPose;
            }
            set
            {
                _sonarPose = value;
            }
        }

        /// <summary>
        /// The setter stores the list it is given as is. Use Clone or CopyTo to get an independent
        /// list.
        /// </summary>
        [DataMember()]
        public List<PannedSensor> Sensors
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

        /// <summary>
        /// Overwrites the target's scalar fields with this instance's values. When a source array
        /// or the sensor list is null, the target's existing value is left in place rather than
        /// cleared.
        /// </summary>
        public virtual void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            SD21SonarPanTiltState casted = target as SD21SonarPanTiltState;
            // Any target of another type, including null, is rejected with an ArgumentException
            // before any field is touched.
            if (casted == null)
            {
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            }
            casted.Enabled = this.Enabled;
            if ((this.DistanceMeasurements != null))
            {
                // Allocates a new array of the same length before copying, so the source and the
                // target never share the int buffer.
                casted.DistanceMeasurements = new System.Int32[this.DistanceMeasurements.GetLength(0)];
                this.DistanceMeasurements.CopyTo(casted.DistanceMeasurements, 0);
            }
            if ((this.Timestamps != null))
            {
                casted.Timestamps = new System.DateTime[this.Timestamps.GetLength(0)];
                // Copies element by element into a new array, so later changes to the source
                // timestamps do not show in the target.
                for (int index = 0; (index < this.Timestamps.GetLength(0)); index = (index + 1))
                {
                    casted.Timestamps[index] = this.Timestamps[index];
                }
            }
            casted.Timestamp = this.Timestamp;
            casted.StartTime = this.StartTime;
            casted.EndTime = this.EndTime;
            casted.PanningRight = this.PanningRight;
            casted.TiltingUp = this.TiltingUp;
            casted.PanTime = this.PanTime;
            casted.PanMin = this.PanMin;
            casted.PanMax = this.PanMax;
            casted.TiltMin = this.TiltMin;
            casted.TiltMax = this.TiltMax;
            casted.AngularRange = this.AngularRange;
            casted.AngularResolution = this.AngularResolution;
            casted.PanServoChannel = this.PanServoChannel;
            casted.TiltServoChannel = this.TiltServoChannel;
            casted.HardwareIdentifier = this.HardwareIdentifier;
            casted.MaxDistance = this.MaxDistance;
            casted.DrawScale = this.DrawScale;
            casted.SonarPose = this.SonarPose;
            if ((this.Sensors != null))
            {
                // Capacity is preset to the source count. Null entries stay null and the rest are
                // cloned, so each position matches the source.
                casted.Sensors = new List<PannedSensor>(this.Sensors.Count);
                foreach (PannedSensor val in this.Sensors)
                {
                    casted.Sensors.Add((val == null ? null : ((PannedSensor)(val.Clone()))));
                }
            }
        }

        /// <summary>
        /// Follows the same steps as CopyTo, but on a new instance. Arrays and the list that are
        /// null in the source therefore stay null in the clone.
        /// </summary>
        public virtual object Clone()
        {
            SD21SonarPanTiltState target = new SD21SonarPanTiltState();
            target.Enabled = this.Enabled;
            if ((this.DistanceMeasurements != null))
            {
                target.DistanceMeasurements = new System.Int32[this.DistanceMeasurements.GetLength(0)];
                this.DistanceMeasurements.CopyTo(target.DistanceMeasurements, 0);
            }
            if ((this.Timestamps != null))
            {
                target.Timestamps = new System.DateTime[this.Timestamps.GetLength(0)];
                for (int index = 0; (index < this.Timestamps.GetLength(0)); index = (index + 1))
                {
                    target.Timestamps[index] = this.Timestamps[index];
                }
            }
            target.Timestamp = this.Timestamp;
            target.StartTime = this.StartTime;
            target.EndTime = this.EndTime;
            target.PanningRight = this.PanningRight;
            target.TiltingUp = this.TiltingUp;
            target.PanTime = this.PanTime;
            target.PanMin = this.PanMin;
            target.PanMax = this.PanMax;
            target.TiltMin = this.TiltMin;
            target.TiltMax = this.TiltMax;
            target.AngularRange = this.AngularRange;
            target.AngularResolution = this.AngularResolution;
            target.PanServoChannel = this.PanServoChannel;
            target.TiltServoChannel = this.TiltServoChannel;
            target.HardwareIdentifier = this.HardwareIdentifier;
            target.MaxDistance = this.MaxDistance;
            target.DrawScale = this.DrawScale;
            target.SonarPose = this.SonarPose;
            if ((this.Sensors != null))
            {
                target.Sensors = new List<PannedSensor>(this.Sensors.Count);
                foreach (PannedSensor val in this.Sensors)
                {
                    target.Sensors.Add((val == null ? null : ((PannedSensor)(val.Clone()))));
                }
            }
            return target;
        }

        /// <summary>
        /// Writes fields in declaration order: bools take one byte, ints four and doubles eight.
        /// Deserialize reads back exactly this sequence, so adding, removing or reordering a field
        /// needs the same change in both methods.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write(this.Enabled);
            // Presence marker: byte 0 means null and nothing more is written; byte 1 is followed
            // by the array data.
            if ((this.DistanceMeasurements == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                // Writes the rank (always 1 here) and then the length. For readings {5, 7, 9} the
                // bytes after the marker are int 1, int 3, then the ints 5, 7 and 9.
                writer.Write(1);
                writer.Write(this.DistanceMeasurements.GetLength(0));
                for (int i0 = 0; (i0 < this.DistanceMeasurements.GetLength(0)); i0 = (i0 + 1))
                {
                    writer.Write(this.DistanceMeasurements[i0]);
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
                for (int index = 0; (index < this.Timestamps.GetLength(0)); index = (index + 1))
                {
                    // DateTime values go through the DSS binary helper, and Deserialize reads them
                    // back with the matching helper call.
                    BinarySerializationHelper.SerializeDateTime(this.Timestamps[index], writer);
                }
            }
            BinarySerializationHelper.SerializeDateTime(this.Timestamp, writer);
            BinarySerializationHelper.SerializeDateTime(this.StartTime, writer);
            BinarySerializationHelper.SerializeDateTime(this.EndTime, writer);
            writer.Write(this.PanningRight);
            writer.Write(this.TiltingUp);
            writer.Write(this.PanTime);
            writer.Write(this.PanMin);
            writer.Write(this.PanMax);
            writer.Write(this.TiltMin);
            writer.Write(this.TiltMax);
            writer.Write(this.AngularRange);
            writer.Write(this.AngularResolution);
            writer.Write(this.PanServoChannel);
            writer.Write(this.TiltServoChannel);
            writer.Write(this.HardwareIdentifier);
            writer.Write(this.MaxDistance);
            writer.Write(this.DrawScale);
            ((Microsoft.Dss.Core.IDssSerializable)(this.SonarPose)).Serialize(writer);
            // The pose was written just above with no marker, so Deserialize always builds a new
            // Pose at that point in the stream.
            if ((this.Sensors == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                // Unlike the arrays, the list writes only its count, with no rank. A marker byte
                // then precedes each entry, so null sensors keep their position.
                writer.Write(this.Sensors.Count);
                for (int index = 0; (index < this.Sensors.Count); index = (index + 1))
                {
                    if ((this.Sensors[index] == null))
                    {
                        writer.Write(((byte)(0)));
                    }
                    else
                    {
                        // Byte 1 tells Deserialize that a serialized PannedSensor follows.
                        writer.Write(((byte)(1)));
                        ((Microsoft.Dss.Core.IDssSerializable)(this.Sensors[index])).Serialize(writer);
                    }
                }
            }
        }

        /// <summary>
        /// Fills this instance in place from the reader and returns it. When a marker byte is 0,
        /// the matching property keeps its current value instead of being set to null.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            this.Enabled = reader.ReadBoolean();
            if ((reader.ReadByte() == ((byte)(0))))
            {
            }
            else
            {
                // Reads the rank and then one length per dimension. Only the first length is used,
                // because the array is one-dimensional: rank 1 and length 3 give int[3], followed
                // by three ReadInt32 calls.
                int DistanceMeasurements_0_dims = reader.ReadInt32();
                int[] DistanceMeasurements_0_sizes = new int[DistanceMeasurements_0_dims];
                for (int i = 0; (i < DistanceMeasurements_0_dims); i = (i + 1))
                {
                    DistanceMeasurements_0_sizes[i] = reader.ReadInt32();
                }
                this.DistanceMeasurements = new System.Int32[DistanceMeasurements_0_sizes[0]];
                for (int i0 = 0; (i0 < DistanceMeasurements_0_sizes[0]); i0 = (i0 + 1))
                {
                    this.DistanceMeasurements[i0] = reader.ReadInt32();
                }
            }

            if ((reader.ReadByte() == ((byte)(0))))
            {
            }
            else
            {
                // Same rank-then-lengths layout as the distance readings, with each element read
                // through the DateTime helper.
                int Timestamps_0_dims = reader.ReadInt32();
                int[] Timestamps_0_sizes = new int[Timestamps_0_dims];
                for (int i = 0; (i < Timestamps_0_dims); i = (i + 1))
                {
                    Timestamps_0_sizes[i] = reader.ReadInt32();
                }
                this.Timestamps = new System.DateTime[Timestamps_0_sizes[0]];
                for (int index = 0; (index < Timestamps_0_sizes[0]); index = (index + 1))
                {
                    this.Timestamps[index] = BinarySerializationHelper.DeserializeDateTime(reader);
                }
            }
            // These three reads must stay in the same order as the three helper writes in
            // Serialize.
            this.Timestamp = BinarySerializationHelper.DeserializeDateTime(reader);
            this.StartTime = BinarySerializationHelper.DeserializeDateTime(reader);
            this.EndTime = BinarySerializationHelper.DeserializeDateTime(reader);
            this.PanningRight = reader.ReadBoolean();
            this.TiltingUp = reader.ReadBoolean();
            this.PanTime = reader.ReadInt32();
            this.PanMin = reader.ReadInt32();
            this.PanMax = reader.ReadInt32();
            this.TiltMin = reader.ReadInt32();
            this.TiltMax = reader.ReadInt32();
            this.AngularRange = reader.ReadInt32();
            this.AngularResolution = reader.ReadDouble();
            this.PanServoChannel = reader.ReadInt32();
            this.TiltServoChannel = reader.ReadInt32();
            this.HardwareIdentifier = reader.ReadInt32();
            this.MaxDistance = reader.ReadDouble();
            this.DrawScale = reader.ReadDouble();
            // A fresh Pose reads itself from the stream. The result is cast back because the
            // interface method returns object.
            this.SonarPose = ((PhysicalModel.Pose)(((Microsoft.Dss.Core.IDssSerializable)(new PhysicalModel.Pose())).Deserialize(reader)));
            if ((reader.ReadByte() == ((byte)(0))))
            {
            }
            else
            {
                // Despite the name, this is the element count that Serialize wrote, not a rank.
                int Sensors_0_dims = reader.ReadInt32();
                this.Sensors = new List<PannedSensor>();
                for (int index = 0; (index < Sensors_0_dims); index = (index + 1))
                {
                    // Adds a null placeholder first so the index exists. It is replaced only when
                    // the marker byte that follows is nonzero.
                    this.Sensors.Add(null);
                    if ((reader.ReadByte() == ((byte)(0))))
                    {
                    }
                    else
                    {
                        this.Sensors[index] = ((PannedSensor)(((Microsoft.Dss.Core.IDssSerializable)(new PannedSensor())).Deserialize(reader)));
                    }
                }
            }
            // Returns the same instance, so a caller can chain the cast onto a new object as the
            // pose line does.
            return this;
        }
    }
}

namespace Galroro.Services.SD21.SonarPan.Proxy
{
    using Microsoft.Dss.Core;

    /// <summary>
    /// Gathers the SD21SonarPan operations and the generic sonar operations into one port, so a
    /// single service can answer requests for both contracts.
    /// </summary>
    public class CombinedOperationsPort : DssCombinedOperationsPort
    {
        public SD21SonarPanOperations SD21SonarPanOperations;

        public Microsoft.Robotics.Services.Sonar.Proxy.SonarOperations SonarOperations;

        public CombinedOperationsPort()
            : base()
        {
            this.SD21SonarPanOperations = new SD21SonarPanOperations();
            this.SonarOperations = new Microsoft.Robotics.Services.Sonar.Proxy.SonarOperations();
            // Binds each port to its contract identifier and name. The main contract uses an empty
            // path, and the generic sonar contract is reached under "/sonar".
            DssOperationsPortMetadata[] metadata = new DssOperationsPortMetadata[2];
            metadata[0] = new DssOperationsPortMetadata(this.SD21SonarPanOperations, "http://www.robot-electronics.co.uk/2006/10/sd21sonarpan.html", "SD21SonarPanOperations", "");
            metadata[1] = new DssOperationsPortMetadata(this.SonarOperations, "http://schemas.microsoft.com/robotics/2006/06/sonar.html", "SonarOperations", "/sonar");
            // Must run after both port fields are created, because the metadata array refers to
            // those exact instances.
            base.Initialize(metadata);
        }
    }
}
#pragma warning restore 1591
