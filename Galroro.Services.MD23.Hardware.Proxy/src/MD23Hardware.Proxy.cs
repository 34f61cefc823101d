/*
 * Defines the message bodies and service state for the MD23 hardware service contract, plus a
 * Contract class that exposes the contract identifier and helpers to read the service model and
 * ask a constructor service to create an instance. Each data class supports deep copying through
 * CopyTo and Clone, and a positional binary format through Serialize and Deserialize. Deserialize
 * reads fields in the same order and width that Serialize writes them, so a field added to one
 * method must be added at the same place in the other. Nullable arrays and lists are written with
 * a leading presence byte, a length, and a presence byte before each element.
 */
using System;

using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Services.Serializer;

using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections.Generic;
using Microsoft.Dss.Services.ContractModel;
using Microsoft.Dss.Services.ContractManager;


namespace Galroro.Services.MD23.Hardware.Proxy
{
	/// <summary>
	/// MD23 Hardware Contract
	/// </summary>
    [XmlType(IncludeInSchema = false)]
	public sealed class Contract
	{
        /// <summary>
        /// Unique Service Contract Identifier
        /// </summary>
		[DataMember]
        public const string Identifier = "http://www.robot-electronics.co.uk/2006/10/md23hardware.html";

        /// <summary>
        /// Returns the service model for this contract
        /// </summary>
        public static List<ServiceSummary> ServiceModel()
        {
            // The loader reads contract metadata from the assembly that defines Contract, so the
            // summaries describe the types declared in that assembly.
            ServiceSummaryLoader loader = new ServiceSummaryLoader();
            return loader.GetServiceSummaries(typeof(Contract).Assembly);
        }
		
		/// <summary>
		/// Creates service.
		/// </summary>
		/// <param name="contructorServicePort">The contructor service port.</param>
		/// <param name="partners">Configuration partners</param>
		public static DsspResponsePort<CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort contructorServicePort, params PartnerType[] partners)
		{
			// The response port is created here and returned to the caller, who must receive on it
			// to get the CreateResponse or a fault; this method never waits for the result.
			DsspResponsePort<CreateResponse> responsePort = new DsspResponsePort<CreateResponse>();
			// The contract identifier tells the constructor service which contract to instantiate;
			// the second argument is passed as null.
			ServiceInfoType serviceInfo = new ServiceInfoType(Identifier, null);
			// partners is null when the single-argument overload is used or a caller passes null.
			// In that case PartnerList keeps whatever ServiceInfoType set. Otherwise the array's
			// items are copied into a new list.
			if (partners != null)
				serviceInfo.PartnerList = new List<PartnerType>(partners);
				
		    // Posting to a CCR port is asynchronous, so the Create message may not have been
		    // handled yet when the port is returned on the next line.
		    contructorServicePort.Post( new Microsoft.Dss.Services.Constructor.Create(serviceInfo, responsePort));
		    return responsePort;
		}
		/// <summary>
		/// Creates service.
		/// </summary>
		/// <param name="contructorServicePort">The contructor service port.</param>
		public static DsspResponsePort<CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort contructorServicePort)
		{
			// A literal null passed to a params array parameter binds as the array itself, so
			// partners is null in the other overload and no partner list is built.
			return CreateService(contructorServicePort, null);
		}
	}
    /// <summary>
    /// Command Request to SetMotorPower
    /// </summary>
    [DataContract, Description("Request body for the SetMotorPower message")]
    [DataMemberConstructor]
    [XmlRoot("SetMotorPowerRequest", Namespace = Contract.Identifier)]
    public class SetMotorPowerRequest : ICloneable, IDssSerializable
    {
        /// <summary>
        /// The class declares another constructor, so C# supplies no implicit parameterless one.
        /// XML serialization needs this one, and Clone uses it.
        /// </summary>
        public SetMotorPowerRequest() { }

        /// <summary>
        /// Sets both fields at once. The two-argument overload is the usual way to build a request
        /// in code.
        /// </summary>
        public SetMotorPowerRequest(byte motorID, byte power)
        {
            this._motorID = motorID;
            this._power = power;
        }

        /// <summary>
        /// Serialized as a single byte and written first in the binary layout, before Power.
        /// </summary>
        private byte _motorID;
        /// <summary>
        /// MotorID
        /// </summary>
        [DataMember, Description("(byte) The ID of the motor.")]
        public byte MotorID
        {
            get { return _motorID; }
            set { _motorID = value; }
        }

        /// <summary>
        /// Written as the second byte, after MotorID.
        /// </summary>
        private byte _power;
        /// <summary>
        /// Power
        /// </summary>
        [DataMember, Description("(byte) The power to set.")]
        public byte Power
        {
            get { return _power; }
            set { _power = value; }
        }
        
		/// <summary>
		/// Copies to.
		/// </summary>
		/// <param name="target">The target.</param>
        public virtual void CopyTo(IDssSerializable target)
        {
            // The `as` cast yields null both for a target of another type and for a null target,
            // so both cases throw ArgumentException.
            SetMotorPowerRequest targetCasted = target as SetMotorPowerRequest;
            if (targetCasted == null)
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
			
            // Both members are bytes, so the copy shares nothing with the source.
            targetCasted.MotorID = MotorID;
            targetCasted.Power = Power;
            
        }
        
		/// <summary>
		/// Clones this instance.
		/// </summary>
        public virtual object Clone()
        {
            // Builds a fresh instance and copies each field, so changes to the clone do not affect
            // this request.
            SetMotorPowerRequest target = new SetMotorPowerRequest();
            target.MotorID = MotorID;
            target.Power = Power;
            return target;
        }
        
        /// <summary>
        /// Serializes to binary writer.
        /// </summary>
        /// <param name="writer">The writer.</param>        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // The layout is two bytes: MotorID, then Power. For example, MotorID 1 with Power 200
            // is written as the bytes 01 C8.
            writer.Write(MotorID);
            writer.Write(Power);
        }
        
        
        /// <summary>
        /// Deserializes from binary reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // Reads the two bytes in the same order Serialize wrote them. Swapping these lines
            // would exchange motor and power on every message.
            MotorID = reader.ReadByte();
            Power = reader.ReadByte();
            // Returns this instance so callers can write `(T)new T().Deserialize(reader)`, the
            // same pattern used for Motor elements further down.
            return this;
        }

        
    }
    /// <summary>
    /// Command Body for SetAccelerationRate 
    /// </summary>
    [DataContract, Description("Request body for the SetAccelerationRate message")]
    [XmlRoot("SetAccelerationRateRequest", Namespace = Contract.Identifier)]
    public class SetAccelerationRateRequest : ICloneable, IDssSerializable
    {
        /// <summary>
        /// The acceleration rate as a single byte. Its value is passed through unchanged, with no
        /// range check in this class.
        /// </summary>
        private byte _accelerationRate;
        /// <summary>
        /// AccelerationRate
        /// </summary>
        [DataMember, Description("Description of AccelerationRate")]
        public byte AccelerationRate
        {
            get { return _accelerationRate; }
            set { _accelerationRate = value; }
        }

		/// <summary>
		/// Copies to.
		/// </summary>
		/// <param name="target">The target.</param>
        public virtual void CopyTo(IDssSerializable target)
        {
            // Throws when the target is null or not a SetAccelerationRateRequest.
            SetAccelerationRateRequest targetCasted = target as SetAccelerationRateRequest;
            if (targetCasted == null)
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            targetCasted.AccelerationRate = AccelerationRate;
        }
        
		/// <summary>
		/// Clones this instance.
		/// </summary>
        public virtual object Clone()
        {
            SetAccelerationRateRequest target = new SetAccelerationRateRequest();
            target.AccelerationRate = AccelerationRate;
            return target;
        }
        
        /// <summary>
        /// Serializes to binary writer.
        /// </summary>
        /// <param name="writer">The writer.</param>        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // The whole binary body is this one byte.
            writer.Write(AccelerationRate);
        }
        
        
        /// <summary>
        /// Deserializes from binary reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // Consumes exactly the one byte written by Serialize.
            AccelerationRate = reader.ReadByte();
            return this;
        }
    }
    /// <summary>
    /// Command request to SetPollDelay
    /// </summary>
    [DataContract, Description("Request body for the SetPollDelay message")]
    [XmlRoot("SetPollDelayRequest", Namespace = Contract.Identifier)]
    public class SetPollDelayRequest : ICloneable, IDssSerializable
    {
        /// <summary>
        /// Stored as a 32-bit int. The Description calls it milliseconds, but nothing in this class
        /// interprets the value.
        /// </summary>
        private int _delay;
        /// <summary>
        /// Delay
        /// </summary>
        [DataMember, Description("The delay in miliseconds between polling.")]
        public int Delay
        {
            get { return _delay; }
            set { _delay = value; }
        }
        
		/// <summary>
		/// Copies to.
		/// </summary>
		/// <param name="target">The target.</param>
        public virtual void CopyTo(IDssSerializable target)
        {
            // Throws when the target is null or not a SetPollDelayRequest.
            SetPollDelayRequest targetCasted = target as SetPollDelayRequest;
            if (targetCasted == null)
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            targetCasted.Delay = Delay;
        }
        
		/// <summary>
		/// Clones this instance.
		/// </summary>
        public virtual object Clone()
        {
            SetPollDelayRequest target = new SetPollDelayRequest();
            target.Delay = Delay;
            return target;
        }
        
        /// <summary>
        /// Serializes to binary writer.
        /// </summary>
        /// <param name="writer">The writer.</param>        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // BinaryWriter writes an Int32 as four little-endian bytes; a delay of 100 is written
            // as 64 00 00 00.
            writer.Write(Delay);
        }
        
        
        /// <summary>
        /// Deserializes from binary reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // ReadInt32 consumes the four bytes written above. A shorter stream makes the reader
            // throw EndOfStreamException.
            Delay = reader.ReadInt32();
            return this;
        }
    }
    /// <summary>
    /// Service State for MD23Hardware
    /// </summary>
    [DataContract, XmlRoot("MD23HardwareState", Namespace = Contract.Identifier)]
    public class MD23HardwareState : ICloneable, IDssSerializable
    {
        /// <summary>
        /// The controller mode as a byte. It is the first field in the binary layout of the state.
        /// </summary>
        private byte _mode;
        [DataMember]
        public byte Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }
        
        private bool _enabled;
        [DataMember]
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }
        
        private DateTime _timestamp;
        [DataMember]
        public DateTime Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }
        
        /// <summary>
        /// Serialized as four bytes, between Timestamp and I2CAddress.
        /// </summary>
        private int _delay;
        [DataMember]
        public int Delay
        {
            get { return _delay; }
            set { _delay = value; }
        }
        
        /// <summary>
        /// The device address as one byte. It is copied and serialized without any check.
        /// </summary>
        private byte _i2CAddress;
        [DataMember]
        public byte I2CAddress
        {
            get { return _i2CAddress; }
            set { _i2CAddress = value; }
        }
        
        /// <summary>
        /// May be null. Null is preserved through Clone and Serialize by the checks in those
        /// methods, and elements may themselves be null.
        /// </summary>
        private Motor[] _motors;
        [DataMember]
        public Motor[] Motors
        {
            get { return _motors; }
            set { _motors = value; }
        }
        
        /// <summary>
        /// Written as an 8-byte double by BinaryWriter, after the Motors block.
        /// </summary>
        private double _batteryVoltage;
        [DataMember]
        public double BatteryVoltage
        {
            get { return _batteryVoltage; }
            set { _batteryVoltage = value; }
        }
        
        /// <summary>
        /// One byte, written after BatteryVoltage.
        /// </summary>
        private byte _accelerationRate;
        [DataMember]
        public byte AccelerationRate
        {
            get { return _accelerationRate; }
            set { _accelerationRate = value; }
        }
        
        /// <summary>
        /// The last two fields are bools, one byte each, in this order: AutomaticSpeed then
        /// AutomaticMotorTimeout.
        /// </summary>
        private bool _automaticSpeed;
        [DataMember]
        public bool AutomaticSpeed
        {
            get { return _automaticSpeed; }
            set { _automaticSpeed = value; }
        }
        
        private bool _automaticMotorTimeout;
        [DataMember]
        public bool AutomaticMotorTimeout
        {
            get { return _automaticMotorTimeout; }
            set { _automaticMotorTimeout = value; }
        }
        
		/// <summary>
		/// Copies to.
		/// </summary>
		/// <param name="target">The target.</param>
        public virtual void CopyTo(IDssSerializable target)
        {
            // Throws when the target is null or not an MD23HardwareState.
            MD23HardwareState targetCasted = target as MD23HardwareState;
            if (targetCasted == null)
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            targetCasted.Mode = Mode;
            targetCasted.Enabled = Enabled;
            targetCasted.Timestamp = Timestamp;
            targetCasted.Delay = Delay;
            targetCasted.I2CAddress = I2CAddress;
            // When this state has no Motors, the target's Motors is left as it was rather than set
            // to null. A CopyTo onto a reused target can therefore keep its old array.
            if (Motors != null)
            {
                // For a one-dimensional array, GetLength(0) equals Length. The target gets a new
                // array of the same size, so the two states never share the array.
                targetCasted.Motors = new Motor[Motors.GetLength(0)];
                // Each non-null Motor is cloned, so changing a motor in the copy leaves the source
                // untouched; null slots stay null.
                for (int i = 0; i < Motors.GetLength(0); i++)
                    targetCasted.Motors[i] = (Motors[i] == null) ? null : (Motor)Motors[i].Clone();
            }
            // The remaining fields are value types, so plain assignment copies them.
            targetCasted.BatteryVoltage = BatteryVoltage;
            targetCasted.AccelerationRate = AccelerationRate;
            targetCasted.AutomaticSpeed = AutomaticSpeed;
            targetCasted.AutomaticMotorTimeout = AutomaticMotorTimeout;
            
        }
        
		/// <summary>
		/// Clones this instance.
		/// </summary>
        public virtual object Clone()
        {
            // Clone repeats CopyTo's field list instead of calling it. A field added to the state
            // must be added in both places, and in Serialize and Deserialize.
            MD23HardwareState target = new MD23HardwareState();
            target.Mode = Mode;
            target.Enabled = Enabled;
            target.Timestamp = Timestamp;
            target.Delay = Delay;
            target.I2CAddress = I2CAddress;
            // A null Motors array stays null on the clone, because a new instance starts with
            // null.
            if (Motors != null)
            {
                // The new array has the source length, and each element is cloned below. For
                // example, three motors with the middle one null give three slots: clone, null,
                // clone.
                target.Motors = new Motor[Motors.GetLength(0)];
                for (int i = 0; i < Motors.GetLength(0); i++)
                    target.Motors[i] = (Motors[i] == null) ? null : (Motor)Motors[i].Clone();
            }
            target.BatteryVoltage = BatteryVoltage;
            target.AccelerationRate = AccelerationRate;
            target.AutomaticSpeed = AutomaticSpeed;
            target.AutomaticMotorTimeout = AutomaticMotorTimeout;
            return target;
        }
        
        /// <summary>
        /// Serializes to binary writer.
        /// </summary>
        /// <param name="writer">The writer.</param>        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // Binary layout: Mode (1 byte), Enabled (1), Timestamp (helper format), Delay (4),
            // I2CAddress (1), the Motors block, BatteryVoltage (8), AccelerationRate (1),
            // AutomaticSpeed (1), AutomaticMotorTimeout (1). Deserialize reads the same sequence.
            writer.Write(Mode);
            writer.Write(Enabled);
            // Delegates the DateTime encoding to the DSS helper, and Deserialize uses the matching
            // helper call.
            BinarySerializationHelper.SerializeDateTime(Timestamp, writer);
            writer.Write(Delay);
            writer.Write(I2CAddress);
            // A presence byte: 0 means Motors is null, and nothing more of the block is written.
            if (Motors == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                // Writes rank 1 because Motors is one-dimensional. Deserialize reads the rank back
                // and then that many dimension lengths.
                writer.Write((int)1); // Rank of array
                // The element count as a 4-byte int. For two motors, the block so far is 01, then
                // int 1, then int 2.
                writer.Write((int)Motors.GetLength(0)); // Dimension 
                for (int i = 0; i < Motors.GetLength(0); i++)
                {
                    // Each element gets its own presence byte, so null entries survive the round
                    // trip.
                    if (Motors[i] == null)
                        writer.Write((byte)0);
                    else
                    {
                        writer.Write((byte)1);
                        // The Motor writes its own bytes. The state's Deserialize relies on
                        // Motor.Deserialize consuming exactly what this call writes, so that
                        // BatteryVoltage is read from the right position.
                        Motors[i].Serialize(writer);
                    }
                }
            }
            // An 8-byte double, written after the whole Motors block.
            writer.Write(BatteryVoltage);
            writer.Write(AccelerationRate);
            writer.Write(AutomaticSpeed);
            writer.Write(AutomaticMotorTimeout);
        }
        
        
        /// <summary>
        /// Deserializes from binary reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // Reads the same order as Serialize, starting with the Mode byte and the Enabled bool.
            Mode = reader.ReadByte();
            Enabled = reader.ReadBoolean();
            // Must use the helper paired with SerializeDateTime, because the width of this field
            // is decided there.
            Timestamp = BinarySerializationHelper.DeserializeDateTime(reader);
            Delay = reader.ReadInt32();
            I2CAddress = reader.ReadByte();
            // A presence byte of 0 leaves Motors unassigned. On a new instance it stays null; on a
            // reused instance it keeps its previous array.
            if (reader.ReadByte() == 0) // Is Array Null
            {
            }
            else
            {
                // The rank and one length per dimension are read generically. With the rank of 1
                // that Serialize writes, dimensions holds a single length.
                int rank = reader.ReadInt32();
                int[] dimensions = new int[rank];
                for (int i = 0; i < rank; ++i)
                    dimensions[i] = reader.ReadInt32();
                // Only the first dimension sizes the array. For example, rank 1 with length 3
                // gives a Motor[3] whose slots start as null.
                Motors = new Motor[dimensions[0]];
                for (int i = 0; i < dimensions[0]; i++)
                {
                    // A presence byte of 0 leaves the slot at the array default of null.
                    if (reader.ReadByte() == 0)
                    {
                    }
                    else
                    {
                        // Creates a Motor and lets it read its own bytes. Its Deserialize returns
                        // the filled object, which is cast back to Motor.
                        Motors[i] = (Motor)(new Motor()).Deserialize(reader);
                    }
                }
            }
            // Read after the Motors block, so every Motor must have consumed exactly its own bytes
            // first.
            BatteryVoltage = reader.ReadDouble();
            AccelerationRate = reader.ReadByte();
            AutomaticSpeed = reader.ReadBoolean();
            AutomaticMotorTimeout = reader.ReadBoolean();
            // Returns this instance with every field overwritten, except Motors when the presence
            // byte was 0.
            return this;
        }
    }
    /// <summary>
    /// MD23HardwareSubscribe Request Body
    /// </summary>
    [DataContract, XmlRoot("MySubscribeRequestType", Namespace = Contract.Identifier)]
    public class MySubscribeRequestType : SubscribeRequestType
    {
        /// <summary>
        /// default constructor for deserialization
        /// </summary>
        public MySubscribeRequestType()
            : base() { }
        
		/// <summary>
		/// Creates instance with initial valiue
		/// </summary>
		/// <param name="subscriber">subscriber</param>
        public MySubscribeRequestType(String subscriber)
            : base(subscriber) { }
        
        /// <summary>
        /// May be null, and may contain null entries. Both cases are carried through CopyTo, Clone
        /// and the binary format.
        /// </summary>
        private List<SensorDefinition> _sensors;
        /// <summary>
        /// A List of sensors to listen for updates for.
        /// </summary>
        [DataMember]
        public List<SensorDefinition> Sensors
        {
            get { return _sensors; }
            set { _sensors = value; }
        }
                
		/// <summary>
		/// Copies to.
		/// </summary>
		/// <param name="target">The target.</param>
        public override void CopyTo(IDssSerializable target)
        {
            // Throws when the target is null or not a MySubscribeRequestType, before any
            // base-class fields are copied.
            MySubscribeRequestType targetCasted = target as MySubscribeRequestType;
            if (targetCasted == null)
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
                
            // Copies the fields inherited from SubscribeRequestType first, then the Sensors list
            // below.
            base.CopyTo(targetCasted);
            
            // A null Sensors leaves the target's list untouched rather than clearing it.
            if (Sensors != null)
            {
                // The new list is presized to the source count, and each entry is cloned, so the
                // two requests never share SensorDefinition objects.
                targetCasted.Sensors = new List<SensorDefinition>(Sensors.Count);
                // The `as` cast turns a Clone result of some other type into null, the same as a
                // null entry.
                foreach (SensorDefinition __item in Sensors)
                    targetCasted.Sensors.Add(( __item == null ) ? null : __item.Clone() as SensorDefinition);
            }            
        }
        
		/// <summary>
		/// Clones this instance.
		/// </summary>
        public override object Clone()
        {
            // Built with the parameterless constructor, which passes through to the base default
            // constructor.
            MySubscribeRequestType target = new MySubscribeRequestType();
            
            // This calls the base class CopyTo directly, not this class's override, so only the
            // inherited fields are copied here; Sensors is handled just below.
            base.CopyTo(target);

            if (Sensors != null)
            {
                target.Sensors = new List<SensorDefinition>(Sensors.Count);
                foreach (SensorDefinition __item in Sensors)
                    target.Sensors.Add(( __item == null ) ? null : __item.Clone() as SensorDefinition);
            }            
            return target;
        }
        
        /// <summary>
        /// Serializes to binary writer.
        /// </summary>
        /// <param name="writer">The writer.</param>        
        public override void Serialize(System.IO.BinaryWriter writer)
        {
            // The base class fields are written first. Deserialize must call base.Deserialize
            // before reading Sensors, or every later field is misread.
            base.Serialize(writer);
            // A presence byte: 0 for a null list, or 1 followed by the count and the elements.
            if (Sensors == null)
                writer.Write((byte)0);
            else
            {            
                writer.Write((byte)1);
                // The count as a 4-byte int. Each element then follows as a presence byte plus,
                // when present, its own serialized bytes.
                writer.Write((int)Sensors.Count);
                for (int i = 0; i < Sensors.Count; ++i)
                {
                    if (Sensors[i] == null)
                        writer.Write((byte)0);
                    else
                    {
                        writer.Write((byte)1);
                        // The SensorDefinition writes its own bytes, and its Deserialize must read
                        // back exactly that many.
                        Sensors[i].Serialize(writer);
                    }
                }
            }            
        }

        /// <summary>
        /// Deserializes from binary reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public override object Deserialize(System.IO.BinaryReader reader)
        {
            // Reads the inherited fields first, mirroring the order in Serialize.
            base.Deserialize(reader);
            // A presence byte of 0 leaves Sensors as it was: null on a new instance, or the
            // previous list on a reused one.
            if (reader.ReadByte() == 0) // Is Array Null
            {
            }
            else
            {
                // The element count written by Serialize. A count of 0 gives an empty, non-null
                // list.
                int len1 = reader.ReadInt32();
                // Not presized. Each element is added by the loop below.
                Sensors = new List<SensorDefinition>();
                for(int i = 0; i < len1; i++ )
                {
                    // A null placeholder is added first so index i exists before it is filled. For
                    // example, presence bytes 1 then 0 give the list [sensor, null].
                    Sensors.Add(null);
                    if (reader.ReadByte() == 0)
                    {
                    }
                    else
                    {
                        // Creates a SensorDefinition, lets it read its own bytes, and replaces the
                        // placeholder at the same index.
                        Sensors[i] = (SensorDefinition)(new SensorDefinition()).Deserialize(reader);
                    }
                }
            }            
            // Returns this instance with both the base fields and Sensors read from the stream.
            return this;
        }
    }
    /// <summary>
    /// SetConfiguration Request
    /// </summary>
    [DataContract, Description("Request body for the SetConfiguration message"), 
    XmlRoot("SetConfigurationRequest", Namespace = Contract.Identifier)]
    public class SetConfigurationRequest : ICloneable, IDssSerializable
    {
        /// <summary>
        /// Stored as a raw byte; no range check on the values listed in the Description is applied
        /// here.
        /// </summary>
        private byte _mode;
        [Description("(byte 0-3) The mode (Default, Signed, Turn, Signed Turn) "), 
        DataMember]
        public byte Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }
        
        private bool _automaticSpeed;
        [DataMember, 
        Description("Enables Automatic Speed Control.")]
        public bool AutomaticSpeed
        {
            get { return _automaticSpeed; }
            set { _automaticSpeed = value; }
        }
        
        private bool _automaticMotorTimeout;
        [DataMember, 
        Description("Enables Automatic Motor Timeout.")]
        public bool AutomaticMotorTimeout
        {
            get { return _automaticMotorTimeout; }
            set { _automaticMotorTimeout = value; }
        }
        
		/// <summary>
		/// Copies to.
		/// </summary>
		/// <param name="target">The target.</param>
        public virtual void CopyTo(IDssSerializable target)
        {
            // Throws when the target is null or not a SetConfigurationRequest.
            SetConfigurationRequest targetCasted = target as SetConfigurationRequest;
            if (targetCasted == null)
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            // All three fields are value types, so plain assignment gives an independent copy.
            targetCasted.Mode = Mode;
            targetCasted.AutomaticSpeed = AutomaticSpeed;
            targetCasted.AutomaticMotorTimeout = AutomaticMotorTimeout;
        }
        
		/// <summary>
		/// Clones this instance.
		/// </summary>
        public virtual object Clone()
        {
            // Builds a new request and copies the three fields, the same set that CopyTo copies.
            SetConfigurationRequest target = new SetConfigurationRequest();
            target.Mode = Mode;
            target.AutomaticSpeed = AutomaticSpeed;
            target.AutomaticMotorTimeout = AutomaticMotorTimeout;
            return target;
        }
        
        /// <summary>
        /// Serializes to binary writer.
        /// </summary>
        /// <param name="writer">The writer.</param>        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // Three bytes in this order: Mode, AutomaticSpeed, AutomaticMotorTimeout. BinaryWriter
            // writes each bool as one byte.
            writer.Write(Mode);
            writer.Write(AutomaticSpeed);
            writer.Write(AutomaticMotorTimeout);
        }
        
        
        /// <summary>
        /// Deserializes from binary reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // Reads the three bytes in the same order. ReadBoolean treats any nonzero byte as
            // true.
            Mode = reader.ReadByte();
            AutomaticSpeed = reader.ReadBoolean();
            AutomaticMotorTimeout = reader.ReadBoolean();
            return this;
        }
    }
    /// <summary>
    /// Command Body for SetAutomaticSpeed 
    /// </summary>
    [DataContract, XmlRoot("SetAutomaticSpeedRequest", Namespace = Contract.Identifier)]
    public class SetAutomaticSpeedRequest : ICloneable, IDssSerializable
    {
        /// <summary>
        /// The only field of this request, so the binary body is one byte.
        /// </summary>
        private bool _enabled;
        [DataMember]
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }
        
		/// <summary>
		/// Copies to.
		/// </summary>
		/// <param name="target">The target.</param>
        public virtual void CopyTo(IDssSerializable target)
        {
            // Throws when the target is null or not a SetAutomaticSpeedRequest.
            SetAutomaticSpeedRequest targetCasted = target as SetAutomaticSpeedRequest;
            if (targetCasted == null)
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            targetCasted.Enabled = Enabled;
        }
        
		/// <summary>
		/// Clones this instance.
		/// </summary>
        public virtual object Clone()
        {
            // Creates a new request carrying the same Enabled flag.
            SetAutomaticSpeedRequest target = new SetAutomaticSpeedRequest();
            target.Enabled = Enabled;
            return target;
        }
        
        /// <summary>
        /// Serializes to binary writer.
        /// </summary>
        /// <param name="writer">The writer.</param>        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // One byte: 1 for true, 0 for false.
            writer.Write(Enabled);
        }
        
        
        /// <summary>
        /// Deserializes from binary reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // Consumes the single byte. A missing byte makes the reader throw.
            Enabled = reader.ReadBoolean();
            return this;
        }
    }
    /// <summary>
    /// Command Body for SetAutomaticMotorTimeout 
    /// </summary>
    [DataContract, XmlRoot("SetAutomaticMotorTimeoutRequest", Namespace = Contract.Identifier)]
    public class SetAutomaticMotorTimeoutRequest : ICloneable, IDssSerializable
    {
        /// <summary>
        /// The only field, so the binary body is one byte, as in SetAutomaticSpeedRequest.
        /// </summary>
        private bool _enabled;
        [DataMember]
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }
        
		/// <summary>
		/// Copies to.
		/// </summary>
		/// <param name="target">The target.</param>
        public virtual void CopyTo(IDssSerializable target)
        {
            // Throws when the target is null or not a SetAutomaticMotorTimeoutRequest.
            SetAutomaticMotorTimeoutRequest targetCasted = target as SetAutomaticMotorTimeoutRequest;
            if (targetCasted == null)
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            targetCasted.Enabled = Enabled;
        }
        
		/// <summary>
		/// Clones this instance.
		/// </summary>
        public virtual object Clone()
        {
            // Creates a new request carrying the same Enabled flag.
            SetAutomaticMotorTimeoutRequest target = new SetAutomaticMotorTimeoutRequest();
            target.Enabled = Enabled;
            return target;
        }
        
        /// <summary>
        /// Serializes to binary writer.
        /// </summary>
        /// <param name="writer">The writer.</param>        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // One byte for the bool.
            writer.Write(Enabled);
        }
        
        
        /// <summary>
        /// Deserializes from binary reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // Consumes that one byte.
            Enabled = reader.ReadBoolean();
            return this;
        }
    }
    /// <summary>
    /// Command Body for SetSpeedAndTurn 
    /// </summary>
    [DataContract, Description("Request body for the SetSpeedAndTurn message"), 
    XmlRoot("SetSpeedAndTurnRequest", Namespace = Contract.Identifier)]
    public class SetSpeedAndTurnRequest : ICloneable, IDssSerializable
    {
        /// <summary>
        /// One byte. The Description's meaning for 128 is not checked or used in this class.
        /// </summary>
        private byte _speed;
        [DataMember, 
        Description("(byte)The speed (128 is stopped)")]
        public byte Speed
        {
            get { return _speed; }
            set { _speed = value; }
        }
        
        /// <summary>
        /// One byte, written after Speed.
        /// </summary>
        private byte _turn;
        [Description("(byte)The turn (0 is no turn)"), 
        DataMember]
        public byte Turn
        {
            get { return _turn; }
            set { _turn = value; }
        }
        
		/// <summary>
		/// Copies to.
		/// </summary>
		/// <param name="target">The target.</param>
        public virtual void CopyTo(IDssSerializable target)
        {
            // Throws when the target is null or not a SetSpeedAndTurnRequest.
            SetSpeedAndTurnRequest targetCasted = target as SetSpeedAndTurnRequest;
            if (targetCasted == null)
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            targetCasted.Speed = Speed;
            targetCasted.Turn = Turn;
        }
        
		/// <summary>
		/// Clones this instance.
		/// </summary>
        public virtual object Clone()
        {
            // Creates a new request with the same Speed and Turn values.
            SetSpeedAndTurnRequest target = new SetSpeedAndTurnRequest();
            target.Speed = Speed;
            target.Turn = Turn;
            return target;
        }
        
        /// <summary>
        /// Serializes to binary writer.
        /// </summary>
        /// <param name="writer">The writer.</param>        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // Two bytes: Speed, then Turn. For example, Speed 128 and Turn 0 are written as 80 00.
            writer.Write(Speed);
            writer.Write(Turn);
        }
        
        
        /// <summary>
        /// Deserializes from binary reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // Reads the two bytes back in the same order.
            Speed = reader.ReadByte();
            Turn = reader.ReadByte();
            return this;
        }
    }
    /// <summary>
    /// Command Body for SetMotorPowers 
    /// </summary>
    [DataContract, XmlRoot("SetMotorPowersRequest", Namespace = Contract.Identifier), 
    Description("Request body for the SetMotorPowers message")]
    public class SetMotorPowersRequest : ICloneable, IDssSerializable
    {
        /// <summary>
        /// The power for motor 1, written first.
        /// </summary>
        private byte _power1;
        [Description("(byte) The power of motor 1."), 
        DataMember]
        public byte Power1
        {
            get { return _power1; }
            set { _power1 = value; }
        }
        
        /// <summary>
        /// The power for motor 2, written second.
        /// </summary>
        private byte _power2;
        [Description("(byte) The power of motor 2."), 
        DataMember]
        public byte Power2
        {
            get { return _power2; }
            set { _power2 = value; }
        }
        
		/// <summary>
		/// Copies to.
		/// </summary>
		/// <param name="target">The target.</param>
        public virtual void CopyTo(IDssSerializable target)
        {
            // Throws when the target is null or not a SetMotorPowersRequest.
            SetMotorPowersRequest targetCasted = target as SetMotorPowersRequest;
            if (targetCasted == null)
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            targetCasted.Power1 = Power1;
            targetCasted.Power2 = Power2;
        }
        
		/// <summary>
		/// Clones this instance.
		/// </summary>
        public virtual object Clone()
        {
            // Creates a new request with both power values copied.
            SetMotorPowersRequest target = new SetMotorPowersRequest();
            target.Power1 = Power1;
            target.Power2 = Power2;
            return target;
        }
        
        /// <summary>
        /// Serializes to binary writer.
        /// </summary>
        /// <param name="writer">The writer.</param>        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // Two bytes: Power1, then Power2.
            writer.Write(Power1);
            writer.Write(Power2);
        }
        
        
        /// <summary>
        /// Deserializes from binary reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // Reads them in the order written; swapping these lines would swap the two motors.
            Power1 = reader.ReadByte();
            Power2 = reader.ReadByte();
            return this;
        }
    }
    /// <summary>
    /// Command Body for AllStop 
    /// </summary>
    [DataContract, Description("Request body for the AllStop message"), 
    XmlRoot("AllStopRequest", Namespace = Contract.Identifier)]
    public class AllStopRequest : ICloneable, IDssSerializable
    {
		/// <summary>
		/// Copies to.
		/// </summary>
		/// <param name="target">The target.</param>
        public virtual void CopyTo(IDssSerializable target)
        {
            // There are no fields to copy, so the method only checks the target type and throws
            // when it does not match.
            AllStopRequest targetCasted = target as AllStopRequest;
            if (targetCasted == null)
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
        }
        
		/// <summary>
		/// Clones this instance.
		/// </summary>
        public virtual object Clone()
        {
            // Returns the same instance instead of a new one. The type has no fields, so nothing
            // could differ between copies.
            return this;
        }
        
        /// <summary>
        /// Serializes to binary writer.
        /// </summary>
        /// <param name="writer">The writer.</param>        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
        }
        
        
        /// <summary>
        /// Deserializes from binary reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // The binary body is empty, so nothing is read and the reader's position is unchanged.
            return this;
        }
    }
    /// <summary>
    /// Command Body for ResetEncoders 
    /// </summary>
    [DataContract, XmlRoot("ResetEncodersRequest", Namespace = Contract.Identifier)]
    public class ResetEncodersRequest : ICloneable, IDssSerializable
    {
		/// <summary>
		/// Copies to.
		/// </summary>
		/// <param name="target">The target.</param>
        public virtual void CopyTo(IDssSerializable target)
        {
            // There are no fields to copy, so the method only checks the target type.
            ResetEncodersRequest targetCasted = target as ResetEncodersRequest;
            if (targetCasted == null)
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
        }
        
		/// <summary>
		/// Clones this instance.
		/// </summary>
        public virtual object Clone()
        {
            // Returns the same instance, because the type has no fields to copy.
            return this;
        }
        
        /// <summary>
        /// Serializes to binary writer.
        /// </summary>
        /// <param name="writer">The writer.</param>        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
        }
        
        
        /// <summary>
        /// Deserializes from binary reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // Reads nothing; Serialize writes no bytes for this type.
            return this;
        }
    }
    /// <summary>
    /// Command Request to Enable the service
    /// </summary>
    [DataContract, Description("Request body for the Enable message"), 
    XmlRoot("EnableRequest", Namespace = Contract.Identifier)]
    public class EnableRequest : ICloneable, IDssSerializable
    {
        /// <summary>
        /// The only field, so the binary body is one byte.
        /// </summary>
        private bool _enabled;
        [DataMember, Description("Enables the service to poll for updates")]
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }
        
		/// <summary>
		/// Copies to.
		/// </summary>
		/// <param name="target">The target.</param>
        public virtual void CopyTo(IDssSerializable target)
        {
            // Throws when the target is null or not an EnableRequest.
            EnableRequest targetCasted = target as EnableRequest;
            if (targetCasted == null)
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            targetCasted.Enabled = Enabled;
        }
        
		/// <summary>
		/// Clones this instance.
		/// </summary>
        public virtual object Clone()
        {
            // Creates a new request with the same Enabled flag.
            EnableRequest target = new EnableRequest();
            target.Enabled = Enabled;
            return target;
        }
        
        /// <summary>
        /// Serializes to binary writer.
        /// </summary>
        /// <param name="writer">The writer.</param>        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // One byte for the bool.
            writer.Write(Enabled);
        }
        
        
        /// <summary>
        /// Deserializes from binary reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // Consumes the single byte written by Serialize.
            Enabled = reader.ReadBoolean();
            return this;
        }
    }
    /// <summary>
    /// Command Body for PollDevice 
    /// </summary>
    [DataContract, XmlRoot("PollDeviceRequest", Namespace = Contract.Identifier)]
    public class PollDeviceRequest : ICloneable, IDssSerializable
    {
		/// <summary>
		/// Copies to.
		/// </summary>
		/// <param name="target">The target.</param>
        public virtual void CopyTo(IDssSerializable target)
        {
            // There are no fields to copy, so the method only checks the target type.
            PollDeviceRequest targetCasted = target as PollDeviceRequest;
            if (targetCasted == null)
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
        }
        
		/// <summary>
		/// Clones this instance.
		/// </summary>
        public virtual object Clone()
        {
            // Returns the same instance, because there is no state to duplicate.
            return this;
        }
        
        /// <summary>
        /// Serializes to binary writer.
        /// </summary>
        /// <param name="writer">The writer.</param>        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
        }
        
        
        /// <summary>
        /// Deserializes from binary reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // The binary form is empty, so nothing is read from the reader.
            return this;
        }
    }
}
