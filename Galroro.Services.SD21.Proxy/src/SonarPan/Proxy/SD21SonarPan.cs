/*
 * Defines the message contract for a service whose state holds sonar readings, pan timing and
 * servo pulse settings. It consists of a contract class that names the service and asks a
 * constructor port to create it, a state type, request bodies for configuration messages, and an
 * empty subscription message. Every data type offers the same four operations: Clone builds a new
 * instance, CopyTo fills an existing instance of the same type, and Serialize and Deserialize move
 * the fields through a binary stream. The binary layout carries no field names, so each
 * Deserialize must read fields in exactly the order its Serialize writes them. Nullable members
 * are prefixed by a presence byte, and collections carry a count before their elements.
 */
using Microsoft.Dss.Services.ContractModel;
using Microsoft.Dss.Services.ContractManager;
using System.Collections.Generic;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Services.Constructor;
using W3C.Soap;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Galroro.Services.SD21.SonarPan.Proxy
{
    
    
    /// <summary>
    /// SD21SonarPanContract
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public sealed class Contract
    {
    
        /// <summary>
        /// DSS Service Contract Identifier
        /// </summary>
        [DataMember]
        public const string Identifier = "http://www.robot-electronics.co.uk/2006/10/sd21sonarpan.html";
    
        /// <summary>
        /// Gets the service model from the contract assembly.
        /// </summary>
        public static List<ServiceSummary> ServiceModel()
        {
            // The loader scans the assembly that contains this Contract type, so the returned
            // summaries describe every service contract compiled into that same assembly, not just
            // this one.
            var summaryLoader = new ServiceSummaryLoader();
            return summaryLoader.GetServiceSummaries(typeof(Contract).Assembly);
        }
    
        /// <summary>
        /// Create SD21SonarPan service
        /// </summary>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort contructorServicePort, params PartnerType[] partners)
        {
            // The caller receives this port immediately; the constructor service answers on it
            // later, because posting is asynchronous and nothing here waits for the service to
            // exist.
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
            // The service is identified only by the contract identifier string, so that constant
            // must match the identifier the running service declares, or the constructor cannot
            // find it.
            ServiceInfoType serviceInfo = new ServiceInfoType(Contract.Identifier, null);

            // A null partners array leaves PartnerList as the ServiceInfoType constructor set it;
            // the parameterless overload below relies on this by passing null.
            if (partners != null)
            {
                // The array is copied into a new list, so later edits to the caller's array do not
                // change the partner list already attached to the request.
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            }

            // The Create message pairs the service description with the response port, which is
            // how the answer finds its way back to the caller of CreateService.
            Create create = new Create(serviceInfo, response);
            contructorServicePort.Post(create);
            return response;
        }
    
        /// <summary>
        /// Create SD21SonarPan service
        /// </summary>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort contructorServicePort)
        {
            // Passing the null literal binds to the params array itself rather than to one null
            // element, so partners is null and the partner list is left untouched.
            return CreateService(contructorServicePort, null);
        }
    }

    #region Service State
    /// <summary>
    /// SD21SonarPan State
    /// </summary>
    [DataContract]
    [XmlRoot(Namespace="http://www.robot-electronics.co.uk/2006/10/sd21sonarpan.html")]
    public class SD21SonarPanState : ICloneable, IDssSerializable
    {
        #region Fields
        /// <summary>
        /// Nested sonar state; Clone, CopyTo and Serialize all check it for null, and Serialize
        /// writes a presence byte before it.
        /// </summary>
        private Microsoft.Robotics.Services.Sonar.Proxy.SonarState _sonarState;

        private Int32 _outputHardwareIdentifier;

        private Boolean _enabled;

        /// <summary>
        /// Distance readings stored as a one-dimensional array; when serialized, the length is
        /// written with a rank prefix, unlike the list-based collections further down.
        /// </summary>
        private Int32[] _distanceMeasurements;

        /// <summary>
        /// Per-reading timestamps, copied element by element; because DateTime is a value type,
        /// each copied element is independent of the source.
        /// </summary>
        private DateTime[] _timestamps;

        private DateTime _timestamp;

        private DateTime _startTime;

        private DateTime _endTime;

        private Boolean _panningRight;

        private Int32 _panTime;

        private Int32 _minPulseWidth;

        private Int32 _maxPulseWidth;

        private Int32 _servoChannel;

        private Double _drawScale;

        private Microsoft.Robotics.PhysicalModel.Proxy.Pose _servoPose;

        /// <summary>
        /// The list may contain null elements; Serialize writes a presence byte per element, so a
        /// null entry comes back as null at the same index.
        /// </summary>
        private List<SonarBuffer> _sonars;

        /// <summary>
        /// Plain list of integers; unlike Sonars, its elements are never null, so Serialize writes
        /// them with no per-element flag.
        /// </summary>
        private List<Int32> _hardwareIdentifiers;
        #endregion
        #region Properties
        
        /// <summary>
        /// SonarState Property
        /// </summary>
        [DataMember]
        public Microsoft.Robotics.Services.Sonar.Proxy.SonarState SonarState
        {
            get { return _sonarState; }
            set { _sonarState = value; }
        }
        
        /// <summary>
        /// OutputHardwareIdentifier Property
        /// </summary>
        [DataMember]
        public Int32 OutputHardwareIdentifier
        {
            get { return _outputHardwareIdentifier; }
            set { _outputHardwareIdentifier = value; }
        }
        
        /// <summary>
        /// Enabled Property
        /// </summary>
        [DataMember]
        public Boolean Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }
        
        /// <summary>
        /// DistanceMeasurements Property
        /// </summary>
        [DataMember]
        public Int32[] DistanceMeasurements
        {
            get { return _distanceMeasurements; }
            set { _distanceMeasurements = value; }
        }
        
        /// <summary>
        /// Timestamps Property
        /// </summary>
        [DataMember]
        public DateTime[] Timestamps
        {
            get { return _timestamps; }
            set { _timestamps = value; }
        }
        
        /// <summary>
        /// Timestamp Property
        /// </summary>
        [DataMember]
        public DateTime Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }
        
        /// <summary>
        /// StartTime Property
        /// </summary>
        [DataMember]
        public DateTime StartTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }
        
        /// <summary>
        /// EndTime Property
        /// </summary>
        [DataMember]
        public DateTime EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
        
        /// <summary>
        /// PanningRight Property
        /// </summary>
        [DataMember]
        public Boolean PanningRight
        {
            get { return _panningRight; }
            set { _panningRight = value; }
        }
        
        /// <summary>
        /// PanTime Property
        /// </summary>
        [DataMember]
        public Int32 PanTime
        {
            get { return _panTime; }
            set { _panTime = value; }
        }
        
        /// <summary>
        /// MinPulseWidth Property
        /// </summary>
        [DataMember]
        public Int32 MinPulseWidth
        {
            get { return _minPulseWidth; }
            set { _minPulseWidth = value; }
        }
        
        /// <summary>
        /// MaxPulseWidth Property
        /// </summary>
        [DataMember]
        public Int32 MaxPulseWidth
        {
            get { return _maxPulseWidth; }
            set { _maxPulseWidth = value; }
        }
        
        /// <summary>
        /// ServoChannel Property
        /// </summary>
        [DataMember]
        public Int32 ServoChannel
        {
            get { return _servoChannel; }
            set { _servoChannel = value; }
        }
        
        /// <summary>
        /// DrawScale Property
        /// </summary>
        [DataMember]
        public Double DrawScale
        {
            get { return _drawScale; }
            set { _drawScale = value; }
        }
        
        /// <summary>
        /// ServoPose Property
        /// </summary>
        [DataMember]
        public Microsoft.Robotics.PhysicalModel.Proxy.Pose ServoPose
        {
            get { return _servoPose; }
            set { _servoPose = value; }
        }
        
        /// <summary>
        /// Sonars Property
        /// </summary>
        [DataMember]
        public List<SonarBuffer> Sonars
        {
            get { return _sonars; }
            set { _sonars = value; }
        }
        
        /// <summary>
        /// HardwareIdentifiers Property
        /// </summary>
        [DataMember]
        public List<Int32> HardwareIdentifiers
        {
            get { return _hardwareIdentifiers; }
            set { _hardwareIdentifiers = value; }
        }
        #endregion
        /// <summary>
        /// CopyTo
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            // The target must be this exact type or a subclass; any other IDssSerializable, or
            // null, makes the cast yield null and the method throws before touching any field.
            SD21SonarPanState typedTarget = target as SD21SonarPanState;
            if (typedTarget == null) throw new ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            // The sonar state is cloned rather than shared, so later edits to the source's sonar
            // state do not reach the target.
            typedTarget.SonarState = SonarState == null ? null : (Microsoft.Robotics.Services.Sonar.Proxy.SonarState)SonarState.Clone();
            typedTarget.OutputHardwareIdentifier = OutputHardwareIdentifier;
            typedTarget.Enabled = Enabled;
            // When the source array is null the target keeps whatever array it already had, so
            // CopyTo does not clear fields; it only overwrites the ones present in the source.
            if (DistanceMeasurements != null)
            {
                // A fresh array of the same length receives the values, so the target never shares
                // the source's array object.
                typedTarget.DistanceMeasurements = new Int32[DistanceMeasurements.GetLength(0)];
                DistanceMeasurements.CopyTo(typedTarget.DistanceMeasurements, 0);
            }
            if (Timestamps != null)
            {
                typedTarget.Timestamps = new DateTime[Timestamps.GetLength(0)];
                for (int index = 0; index < Timestamps.GetLength(0); index++)
                {
                    typedTarget.Timestamps[index] = Timestamps[index];
                }
            }
            typedTarget.Timestamp = Timestamp;
            typedTarget.StartTime = StartTime;
            typedTarget.EndTime = EndTime;
            typedTarget.PanningRight = PanningRight;
            typedTarget.PanTime = PanTime;
            typedTarget.MinPulseWidth = MinPulseWidth;
            typedTarget.MaxPulseWidth = MaxPulseWidth;
            typedTarget.ServoChannel = ServoChannel;
            typedTarget.DrawScale = DrawScale;
            // ServoPose is assigned directly without a Clone call, unlike SonarState and the sonar
            // buffers.
            typedTarget.ServoPose = ServoPose;
            if (Sonars != null)
            {
                // The list is pre-sized to the source count and filled with a clone of each
                // buffer; null entries stay null at the same position.
                typedTarget.Sonars = new List<SonarBuffer>(this.Sonars.Count);
                foreach (SonarBuffer elem in this.Sonars)
                {
                    typedTarget.Sonars.Add(elem == null ? null : (SonarBuffer)(elem).Clone());
                }
            }
            // Integers are copied one by one into a new list, so adding or removing identifiers on
            // the target afterwards leaves the source list alone.
            if (HardwareIdentifiers != null)
            {
                typedTarget.HardwareIdentifiers = new List<Int32>(this.HardwareIdentifiers.Count);
                foreach (Int32 elem in this.HardwareIdentifiers)
                {
                    typedTarget.HardwareIdentifiers.Add(elem);
                }
            }
        }

        /// <summary>
        /// Clone
        /// </summary>
        public virtual object Clone()
        {
            // Clone performs the same deep copy as CopyTo, but into a brand-new instance, so
            // fields null in the source are also null in the clone instead of keeping older
            // values.
            SD21SonarPanState target = new SD21SonarPanState();
            target.SonarState = SonarState == null ? null : (Microsoft.Robotics.Services.Sonar.Proxy.SonarState)SonarState.Clone();
            target.OutputHardwareIdentifier = OutputHardwareIdentifier;
            target.Enabled = Enabled;
            if (DistanceMeasurements != null)
            {
                target.DistanceMeasurements = new Int32[DistanceMeasurements.GetLength(0)];
                DistanceMeasurements.CopyTo(target.DistanceMeasurements, 0);
            }
            if (Timestamps != null)
            {
                target.Timestamps = new DateTime[Timestamps.GetLength(0)];
                for (int index = 0; index < Timestamps.GetLength(0); index++)
                {
                    target.Timestamps[index] = Timestamps[index];
                }
            }
            target.Timestamp = Timestamp;
            target.StartTime = StartTime;
            target.EndTime = EndTime;
            target.PanningRight = PanningRight;
            target.PanTime = PanTime;
            target.MinPulseWidth = MinPulseWidth;
            target.MaxPulseWidth = MaxPulseWidth;
            target.ServoChannel = ServoChannel;
            target.DrawScale = DrawScale;
            target.ServoPose = ServoPose;
            // Each non-null SonarBuffer is cloned, giving the copy its own buffers; null elements
            // are preserved so indexes line up with the original.
            if (Sonars != null)
            {
                target.Sonars = new List<SonarBuffer>(this.Sonars.Count);
                foreach (SonarBuffer elem in this.Sonars)
                {
                    target.Sonars.Add(elem == null ? null : (SonarBuffer)elem.Clone());
                }
            }
            if (HardwareIdentifiers != null)
            {
                target.HardwareIdentifiers = new List<Int32>(this.HardwareIdentifiers.Count);
                foreach (Int32 elem in this.HardwareIdentifiers)
                {
                    target.HardwareIdentifiers.Add(elem);
                }
            }
            // The result is typed as object to satisfy ICloneable, so callers cast it back to
            // SD21SonarPanState.
            return target;
        }

        /// <summary>
        /// Serialize
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // Writing a boolean stores a single byte, 1 for true and 0 for false; Deserialize
            // reads it back with ReadByte and treats any non-zero value as present.
            if (SonarState == null)
            writer.Write(false); else
            {
            writer.Write(true);
            SonarState.Serialize(writer);
            }
            writer.Write(OutputHardwareIdentifier);
            writer.Write(Enabled);
            if (DistanceMeasurements == null)
            writer.Write(false); else
            {
            writer.Write(true);
            // The array block is laid out as a presence byte, a rank count, one length per
            // dimension, then the elements. For [5, 7, 9] that is byte 1, int 1, int 3, then 5, 7
            // and 9: 21 bytes in total.
            var dimMapping = new[] { DistanceMeasurements.GetLength(0) };
            writer.Write(dimMapping.Length);
            writer.Write(DistanceMeasurements.GetLength(0));
            for (int index = 0; index < DistanceMeasurements.GetLength(0); index++)
            {
            writer.Write(DistanceMeasurements[index]);
            }
            }
            if (Timestamps == null)
            writer.Write(false); else
            {
            writer.Write(true);
            // Same layout as the distance array, but each element is written by the DSS helper
            // instead of BinaryWriter, so its byte size comes from that helper.
            var dimMapping = new[] { Timestamps.GetLength(0) };
            writer.Write(dimMapping.Length);
            writer.Write(Timestamps.GetLength(0));
            for (int index = 0; index < Timestamps.GetLength(0); index++)
            {
            Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(Timestamps[index], writer);
            }
            }
            // The three single timestamps carry no presence byte because DateTime is a value type
            // and always has a value to write.
            Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(Timestamp, writer);
            Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(StartTime, writer);
            Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(EndTime, writer);
            // These scalars are written with fixed sizes: one byte for the flag, four bytes for
            // each Int32 and eight bytes for the Double; Deserialize reads them with the matching
            // Read calls in the same order.
            writer.Write(PanningRight);
            writer.Write(PanTime);
            writer.Write(MinPulseWidth);
            writer.Write(MaxPulseWidth);
            writer.Write(ServoChannel);
            writer.Write(DrawScale);
            ((IDssSerializable)ServoPose).Serialize(writer);
            // The list block is a presence byte, an Int32 count, then for each element its own
            // presence byte followed by the buffer's serialized form when present.
            if (Sonars == null)
            writer.Write(false); else
            {
            writer.Write(true);
            writer.Write(Sonars.Count);
            for (int index = 0; index < Sonars.Count; index++)
            {
            if (Sonars[index] == null)
            writer.Write(false); else
            {
            writer.Write(true);
            Sonars[index].Serialize(writer);
            }
            }
            }
            // Identifiers are written as a presence byte, an Int32 count and the raw integers,
            // with no rank prefix, because this is a list rather than an array.
            if (HardwareIdentifiers == null)
            writer.Write(false); else
            {
            writer.Write(true);
            writer.Write(HardwareIdentifiers.Count);
            for (int index = 0; index < HardwareIdentifiers.Count; index++)
            {
            writer.Write(HardwareIdentifiers[index]);
            }
            }
        }

        /// <summary>
        /// Deserialize
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // Any non-zero byte means the value follows; when the byte is zero the property is not
            // assigned, so a reused instance keeps its previous SonarState.
            if (reader.ReadByte() != 0)
            {
                SonarState = (Microsoft.Robotics.Services.Sonar.Proxy.SonarState)new Microsoft.Robotics.Services.Sonar.Proxy.SonarState().Deserialize(reader);
            }
            OutputHardwareIdentifier = reader.ReadInt32();
            Enabled = reader.ReadBoolean();
            if (reader.ReadByte() != 0)
            {
                // The rank count is read first and that many lengths follow; only the first length
                // is used, matching the single dimension Serialize writes. A stream with rank 0
                // would leave dimMapping empty, and reading dimMapping[0] would throw.
                var dimensions = reader.ReadInt32();
                int[] dimMapping = new int[dimensions];
                for (int index = 0; index < dimensions; index++)
                {
                    dimMapping[index] = reader.ReadInt32();
                }
                // The array is allocated from the stored length, and exactly that many Int32
                // values are read; a shorter stream makes ReadInt32 throw at end of stream.
                DistanceMeasurements = new Int32[dimMapping[0]];
                for (int index = 0; index < dimMapping[0]; index++)
                {
                    DistanceMeasurements[index] = reader.ReadInt32();
                }
            }
            if (reader.ReadByte() != 0)
            {
                var dimensions = reader.ReadInt32();
                int[] dimMapping = new int[dimensions];
                for (int index = 0; index < dimensions; index++)
                {
                    dimMapping[index] = reader.ReadInt32();
                }
                // Timestamps use the same rank-then-length header as the distance array, with each
                // element decoded by the DSS helper that also wrote it.
                Timestamps = new DateTime[dimMapping[0]];
                for (int index = 0; index < dimMapping[0]; index++)
                {
                    Timestamps[index] = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
                }
            }
            // Read in the same order they were written: Timestamp, StartTime, EndTime. Swapping
            // either side would silently assign values to the wrong properties.
            Timestamp = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
            StartTime = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
            EndTime = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
            PanningRight = reader.ReadBoolean();
            PanTime = reader.ReadInt32();
            MinPulseWidth = reader.ReadInt32();
            MaxPulseWidth = reader.ReadInt32();
            ServoChannel = reader.ReadInt32();
            DrawScale = reader.ReadDouble();
            // The pose has no presence byte, so a pose is always expected in the stream at this
            // position, matching Serialize.
            this.ServoPose = (Microsoft.Robotics.PhysicalModel.Proxy.Pose)((IDssSerializable)new Microsoft.Robotics.PhysicalModel.Proxy.Pose()).Deserialize(reader);
            if (reader.ReadByte() != 0)
            {
                // The count is read before the list is built; a null placeholder is added first so
                // the index exists, then replaced only when the element's own presence byte is
                // non-zero.
                var count = reader.ReadInt32();
                Sonars = new List<SonarBuffer>();
                for (int index = 0; index < count; index++)
                {
                    Sonars.Add(null);
                    if (reader.ReadByte() != 0)
                    {
                        Sonars[index] = (SonarBuffer)new SonarBuffer().Deserialize(reader);
                    }
                }
            }
            if (reader.ReadByte() != 0)
            {
                // Each identifier is added as a default zero and then overwritten by the value
                // read, leaving a list of exactly count entries in stream order.
                var count = reader.ReadInt32();
                HardwareIdentifiers = new List<Int32>();
                for (int index = 0; index < count; index++)
                {
                    HardwareIdentifiers.Add(default(Int32));
                    HardwareIdentifiers[index] = reader.ReadInt32();
                }
            }
            // Returning this lets callers chain construction and decoding, as done for SonarState
            // and SonarBuffer above.
            return this;
        }
    }
    #endregion
    #region Request Messages
    /// <summary>
    /// Request body carrying a new list of identifiers; its binary form is a presence byte, a count
    /// and the integers, the same layout the state uses for its identifier list.
    /// </summary>
    [DataContract]
		[XmlRoot(Namespace="http://www.robot-electronics.co.uk/2006/10/sd21sonarpan.html")]
    [Description("Request body for the SetHardwareIdentifiers message")]
    public class SetHardwareIdentifiersRequest : ICloneable, IDssSerializable
    {
        #region Fields
        private List<Int32> _hardwareIdentifiers;
        #endregion
        #region Properties
        
        /// <summary>
        /// A comma separated list of hardware identifiers to subscribe to.
        /// </summary>
        [DataMember]
        [Description("(List _int_) A comma separated list of hardware identifiers to subscribe to.")]
        public List<Int32> HardwareIdentifiers
        {
            get { return _hardwareIdentifiers; }
            set { _hardwareIdentifiers = value; }
        }
        #endregion
        /// <summary>
        /// CopyTo
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            SetHardwareIdentifiersRequest typedTarget = target as SetHardwareIdentifiersRequest;
            // Only a SetHardwareIdentifiersRequest can be filled; anything else ends in an
            // ArgumentException before copying.
            if (typedTarget == null) throw new ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            // A null source list leaves the target's list unchanged rather than clearing it.
            if (HardwareIdentifiers != null)
            {
                typedTarget.HardwareIdentifiers = new List<Int32>(this.HardwareIdentifiers.Count);
                foreach (Int32 elem in this.HardwareIdentifiers)
                {
                    typedTarget.HardwareIdentifiers.Add(elem);
                }
            }
        }

        /// <summary>
        /// Clone
        /// </summary>
        public virtual object Clone()
        {
            SetHardwareIdentifiersRequest target = new SetHardwareIdentifiersRequest();
            // The clone gets its own list, so editing it does not alter the identifiers of the
            // original request.
            if (HardwareIdentifiers != null)
            {
                target.HardwareIdentifiers = new List<Int32>(this.HardwareIdentifiers.Count);
                foreach (Int32 elem in this.HardwareIdentifiers)
                {
                    target.HardwareIdentifiers.Add(elem);
                }
            }
            return target;
        }

        /// <summary>
        /// Serialize
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // The presence byte allows a request with no list to round-trip as null rather than as
            // an empty list.
            if (HardwareIdentifiers == null)
            writer.Write(false); else
            {
            writer.Write(true);
            writer.Write(HardwareIdentifiers.Count);
            for (int index = 0; index < HardwareIdentifiers.Count; index++)
            {
            writer.Write(HardwareIdentifiers[index]);
            }
            }
        }

        /// <summary>
        /// Deserialize
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // When the flag is zero no count is read, and HardwareIdentifiers keeps its current
            // value.
            if (reader.ReadByte() != 0)
            {
                var count = reader.ReadInt32();
                HardwareIdentifiers = new List<Int32>();
                for (int index = 0; index < count; index++)
                {
                    HardwareIdentifiers.Add(default(Int32));
                    HardwareIdentifiers[index] = reader.ReadInt32();
                }
            }
            return this;
        }
    }
    #endregion
    #region Request Messages
    /// <summary>
    /// Request body that carries only a pose; its binary form is the pose alone, with no presence
    /// byte.
    /// </summary>
    [DataContract]
		[XmlRoot(Namespace="http://www.robot-electronics.co.uk/2006/10/sd21sonarpan.html")]
    [Description("Request body for the SetServoPose message")]
    public class SetServoPoseRequest : ICloneable, IDssSerializable
    {
        #region Fields
        private Microsoft.Robotics.PhysicalModel.Proxy.Pose _servoPose;
        #endregion
        #region Properties
        
        /// <summary>
        /// Description of ServoPose
        /// </summary>
        [DataMember]
        [Description("Description of ServoPose")]
        public Microsoft.Robotics.PhysicalModel.Proxy.Pose ServoPose
        {
            get { return _servoPose; }
            set { _servoPose = value; }
        }
        #endregion
        /// <summary>
        /// CopyTo
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            SetServoPoseRequest typedTarget = target as SetServoPoseRequest;
            if (typedTarget == null) throw new ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            // The pose is assigned, not cloned, matching how the state type handles ServoPose.
            typedTarget.ServoPose = ServoPose;
        }

        /// <summary>
        /// Clone
        /// </summary>
        public virtual object Clone()
        {
            SetServoPoseRequest target = new SetServoPoseRequest();
            target.ServoPose = ServoPose;
            return target;
        }

        /// <summary>
        /// Serialize
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            ((IDssSerializable)ServoPose).Serialize(writer);
        }

        /// <summary>
        /// Deserialize
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // A new Pose is created, filled from the stream and cast back; the result replaces
            // whatever pose this request held.
            this.ServoPose = (Microsoft.Robotics.PhysicalModel.Proxy.Pose)((IDssSerializable)new Microsoft.Robotics.PhysicalModel.Proxy.Pose()).Deserialize(reader);
            return this;
        }
    }
    #endregion
    #region Request Messages
    /// <summary>
    /// Request body of four integers; serialized as 16 bytes, written in the order ServoChannel,
    /// PanTime, MinPulseWidth, MaxPulseWidth.
    /// </summary>
    [Description("Request body for the SetPanConfig message")]
    [DataContract]
		[XmlRoot(Namespace="http://www.robot-electronics.co.uk/2006/10/sd21sonarpan.html")]
    public class SetPanConfigRequest : ICloneable, IDssSerializable
    {
        #region Fields
        private Int32 _servoChannel;

        private Int32 _panTime;

        private Int32 _minPulseWidth;

        private Int32 _maxPulseWidth;
        #endregion
        #region Properties
        
        /// <summary>
        /// The SD21 servo channel.
        /// </summary>
        [DataMember]
        [Description("(Int 0-20) The SD21 servo channel.")]
        public Int32 ServoChannel
        {
            get { return _servoChannel; }
            set { _servoChannel = value; }
        }
        
        /// <summary>
        /// (Int) The time in miliseconds of a complete pan.
        /// </summary>
        [DataMember]
        [Description("(Int) The time in miliseconds of a complete pan.")]
        public Int32 PanTime
        {
            get { return _panTime; }
            set { _panTime = value; }
        }
        
        /// <summary>
        /// The minimum value of the pulse width. Below 800 might break your servo.
        /// </summary>
        [DataMember]
        [Description("(Int) The minimum value of the pulse width. Below 800 might break your servo.")]
        public Int32 MinPulseWidth
        {
            get { return _minPulseWidth; }
            set { _minPulseWidth = value; }
        }
        
        /// <summary>
        /// The maximum value of the pulse width. Above 2200 might break your servo.
        /// </summary>
        [DataMember]
        [Description("(Int) The maximum value of the pulse width. Above 2200 might break your servo.")]
        public Int32 MaxPulseWidth
        {
            get { return _maxPulseWidth; }
            set { _maxPulseWidth = value; }
        }
        #endregion
        /// <summary>
        /// CopyTo
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            SetPanConfigRequest typedTarget = target as SetPanConfigRequest;
            if (typedTarget == null) throw new ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            // All four values are plain integers, so a field-by-field assignment gives a complete,
            // independent copy.
            typedTarget.ServoChannel = ServoChannel;
            typedTarget.PanTime = PanTime;
            typedTarget.MinPulseWidth = MinPulseWidth;
            typedTarget.MaxPulseWidth = MaxPulseWidth;
        }

        /// <summary>
        /// Clone
        /// </summary>
        public virtual object Clone()
        {
            SetPanConfigRequest target = new SetPanConfigRequest();
            target.ServoChannel = ServoChannel;
            target.PanTime = PanTime;
            target.MinPulseWidth = MinPulseWidth;
            target.MaxPulseWidth = MaxPulseWidth;
            return target;
        }

        /// <summary>
        /// Serialize
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // No presence flags are needed because every field is a value type; the reader
            // consumes exactly four Int32 values.
            writer.Write(ServoChannel);
            writer.Write(PanTime);
            writer.Write(MinPulseWidth);
            writer.Write(MaxPulseWidth);
        }

        /// <summary>
        /// Deserialize
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // The reading order must match Serialize; for example, swapping PanTime and
            // MinPulseWidth here would load a pulse width as the pan time with no error raised.
            ServoChannel = reader.ReadInt32();
            PanTime = reader.ReadInt32();
            MinPulseWidth = reader.ReadInt32();
            MaxPulseWidth = reader.ReadInt32();
            return this;
        }
    }
    #endregion
    #region Request Messages
    /// <summary>
    /// Request body holding a single flag; its binary form is one byte.
    /// </summary>
    [Description("Request body for the Enable message")]
    [DataContract]
		[XmlRoot(Namespace="http://www.robot-electronics.co.uk/2006/10/sd21sonarpan.html")]
    public class EnableRequest : ICloneable, IDssSerializable
    {
        #region Fields
        private Boolean _enabled;
        #endregion
        #region Properties
        
        /// <summary>
        /// Enables the service to pan and forward sonar messages
        /// </summary>
        [DataMember]
        [Description("Enables the service to pan and forward sonar messages")]
        public Boolean Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }
        #endregion
        /// <summary>
        /// CopyTo
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            EnableRequest typedTarget = target as EnableRequest;
            if (typedTarget == null) throw new ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            typedTarget.Enabled = Enabled;
        }

        /// <summary>
        /// Clone
        /// </summary>
        public virtual object Clone()
        {
            EnableRequest target = new EnableRequest();
            target.Enabled = Enabled;
            return target;
        }

        /// <summary>
        /// Serialize
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write(Enabled);
        }

        /// <summary>
        /// Deserialize
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // ReadBoolean accepts any non-zero byte as true, so the single byte written by
            // Serialize round-trips unchanged.
            Enabled = reader.ReadBoolean();
            return this;
        }
    }
    #endregion
    #region Request Messages
    /// <summary>
    /// Request body holding one Double, serialized as eight bytes.
    /// </summary>
    [Description("Request body for the SetDrawScale message")]
    [DataContract]
		[XmlRoot(Namespace="http://www.robot-electronics.co.uk/2006/10/sd21sonarpan.html")]
    public class SetDrawScaleRequest : ICloneable, IDssSerializable
    {
        #region Fields
        private Double _drawScale;
        #endregion
        #region Properties
        
        /// <summary>
        /// The scale at which to draw the image.
        /// </summary>
        [DataMember]
        [Description("(double) The scale at which to draw the image.")]
        public Double DrawScale
        {
            get { return _drawScale; }
            set { _drawScale = value; }
        }
        #endregion
        /// <summary>
        /// CopyTo
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            SetDrawScaleRequest typedTarget = target as SetDrawScaleRequest;
            if (typedTarget == null) throw new ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            typedTarget.DrawScale = DrawScale;
        }

        /// <summary>
        /// Clone
        /// </summary>
        public virtual object Clone()
        {
            SetDrawScaleRequest target = new SetDrawScaleRequest();
            target.DrawScale = DrawScale;
            return target;
        }

        /// <summary>
        /// Serialize
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // BinaryWriter stores the Double in its eight-byte binary form, so ReadDouble restores
            // exactly the same value.
            writer.Write(DrawScale);
        }

        /// <summary>
        /// Deserialize
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            DrawScale = reader.ReadDouble();
            return this;
        }
    }
    #endregion
    #region Partner Messages
    /// <summary>
    /// Message type with no fields; its binary form is empty, so Serialize writes nothing and
    /// Deserialize reads nothing.
    /// </summary>
    [DataContract]
		[XmlRoot(Namespace="http://www.robot-electronics.co.uk/2006/10/sd21sonarpan.html")]
    public class SubscribeToSonars : ICloneable, IDssSerializable
    {

        /// <summary>
        /// CopyTo
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            // The type check is the only work done, since there are no fields to copy; a wrong
            // target type still throws.
            SubscribeToSonars typedTarget = target as SubscribeToSonars;
            if (typedTarget == null) throw new ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
        }

        /// <summary>
        /// Clone
        /// </summary>
        public virtual object Clone()
        {
            // Returns this same instance rather than a new one; with no fields there is no state a
            // separate copy could hold.
            return this;
        }

        /// <summary>
        /// Serialize
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
        }

        /// <summary>
        /// Deserialize
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // Nothing is consumed from the reader, so the stream position is unchanged after
            // decoding this message.
            return this;
        }
    }
    #endregion
}
