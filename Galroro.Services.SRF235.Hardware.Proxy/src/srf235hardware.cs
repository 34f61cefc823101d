/*
 * Defines the state and message bodies that a client exchanges with a sensor-hardware service over
 * DSS, plus a Contract helper that asks a constructor service to start that service. Every data
 * type follows one pattern. CopyTo and Clone produce copies that share no mutable parts, and
 * Serialize and Deserialize write and read a compact binary form whose field order must match
 * exactly between the two. Lists and arrays are written as a presence byte, an int32 count, then
 * per-item presence bytes, so null and empty collections stay distinct across a round trip. Module
 * is the element type inside both SRF235HardwareState and AllSensorInputRequest, and those two
 * hand each element's copying and binary work to Module.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using W3C.Soap;
using ConstructorProxy=Microsoft.Dss.Services.Constructor;
using Microsoft.Dss.Services.Serializer;
using Microsoft.Dss.ServiceModel.Dssp;

namespace Galroro.Services.SRF235.Hardware.Proxy
{
    /// <summary>
    /// SRF235Hardware Contract class
    /// </summary>
    [XmlTypeAttribute(IncludeInSchema = false)]
    public sealed class Contract
    {
        /// <summary>
        /// CreateService passes this identifier to the constructor to say which service to start,
        /// and every XmlRoot namespace in this file repeats the same text, so changing one without
        /// the others splits the contract.
        /// </summary>
        [DataMember]
        public const string Identifier = "http://www.robot-electronics.co.uk/2006/10/srf235hardware.html";
        /// <summary>
        /// Gets the service model
        /// </summary>
        public static System.Collections.Generic.List<Microsoft.Dss.Services.ContractModel.ServiceSummary> ServiceModel()
        {
            // Summaries are loaded from the assembly that holds Contract, so the result describes
            // the types compiled alongside this class.
            Microsoft.Dss.Services.ContractManager.ServiceSummaryLoader summaryLoader = new Microsoft.Dss.Services.ContractManager.ServiceSummaryLoader();
            return summaryLoader.GetServiceSummaries(typeof(Contract).Assembly );
        }
        /// <summary>
        /// Creates the service.
        /// </summary>
        /// <param name="contructorServicePort">The contructor service port.</param>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorProxy.ConstructorPort contructorServicePort, params PartnerType[] partners)
        {
            // The port is returned at once while the create request is still in flight; the caller
            // must receive on it to learn whether creation succeeded.
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
            ServiceInfoType serviceInfo = new ServiceInfoType(Contract.Identifier, null);
            
            // A null array, as sent by the one-argument overload, leaves PartnerList as the
            // ServiceInfoType constructor set it; otherwise the partners are copied into a new
            // list, so later edits to the caller's array do not reach the request.
            if(partners != null)
            {
                serviceInfo.PartnerList = new System.Collections.Generic.List<PartnerType>(partners);
            }

            // The Create message carries the response port, so the constructor's reply lands on
            // the same port this method returns.
            ConstructorProxy.Create create = new ConstructorProxy.Create( serviceInfo, response );
            contructorServicePort.Post(create);

            return response;
        }
        /// <summary>
        /// Creates the service.
        /// </summary>
        /// <param name="contructorServicePort">The contructor service port.</param>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorProxy.ConstructorPort contructorServicePort)
        {
            // A literal null binds to the params array itself rather than to a one-element array,
            // so partners arrives as null and the partner list is skipped.
            return Contract.CreateService(contructorServicePort, null);
        }
    }

    /// <summary>
    /// SRF235Hardware State
    /// </summary>
    [DataContractAttribute]
    [XmlRoot("SRF235HardwareState", Namespace="http://www.robot-electronics.co.uk/2006/10/srf235hardware.html")]
    public class SRF235HardwareState : ICloneable, IDssSerializable
    {
        /// <summary>
        /// Backing list for Modules; it may be null, which the copy and binary methods treat
        /// differently from an empty list.
        /// </summary>
        private System.Collections.Generic.List<Module> _modules;
        [DataMember]
        public System.Collections.Generic.List<Module> Modules
        {
            get{ return _modules; }
            set{ _modules = value; }
        }
        /// <summary>
        /// Makes a deep copy into an existing instance: each non-null Module is cloned, so the
        /// target shares no Module objects with this one, and null entries keep their positions.
        /// When Modules is null, the target's list is left as it was rather than cleared.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            SRF235HardwareState typedTarget = target as SRF235HardwareState;
            // Only an SRF235HardwareState target is accepted; any other type, or null, throws
            // before the target is touched.
            if( typedTarget == null) throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);

            if( Modules != null )
            {
                typedTarget.Modules = new System.Collections.Generic.List<Module>(Modules.Count); 
    
                foreach ( Module arrayValue in Modules)
                {
                    typedTarget.Modules.Add( arrayValue == null ? null: (Module)((IDssSerializable)arrayValue).Clone() );
                }
            }
        }
        
        /// <summary>
        /// Same deep copy as CopyTo, but into a fresh instance, so a null Modules stays null in the
        /// clone.
        /// </summary>
        public virtual object Clone()
        {
            SRF235HardwareState retVal = new SRF235HardwareState();

            if( Modules != null )
            {
                retVal.Modules = new System.Collections.Generic.List<Module>(Modules.Count); 
    
                foreach ( Module arrayValue in Modules)
                {
                    retVal.Modules.Add( arrayValue == null ? null: (Module)((IDssSerializable)arrayValue).Clone() );
                }
            }            
            return retVal;
        }
        
        /// <summary>
        /// Layout is a presence byte, then for a list an int32 count followed by, per entry, a
        /// presence byte and the Module's own fields. Example: a list of [module, null] writes 01,
        /// 02 00 00 00, 01, the module's bytes, then 00.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            if( this.Modules == null)
                writer.Write( (byte)0 );
            else
            {
                writer.Write( (byte)1 ); 
                writer.Write( Modules.Count );
                for( int i = 0; i < Modules.Count; i++)
                {
                    if( Modules[i] == null )
                        writer.Write( (byte)0 );
                    else
                    {
                        writer.Write( (byte)1 ); 
                        ((IDssSerializable)Modules[i]).Serialize(writer);
                    }
                }
            }
        }        
        
        /// <summary>
        /// Reads the layout Serialize writes, in the same order. A leading 0 returns straight away
        /// and leaves any existing Modules value untouched.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            if( reader.ReadByte() == 0 )
                return this;

            int arrayLength;
            // A count of zero or less skips the loop and yields an empty list rather than null.
            arrayLength = reader.ReadInt32();
            this.Modules = new System.Collections.Generic.List<Module>();
            for( int i = 0; i < arrayLength; i++)
            {
                // A placeholder is added first so index i exists. An absent entry stays null, and
                // a present one replaces the placeholder below.
                this.Modules.Add( default(Module) );
                if( reader.ReadByte() == 0 )
                    continue;
                // A fresh Module reads its own fixed field sequence from the stream, leaving the
                // reader positioned at the next entry's presence byte.
                this.Modules[i] = (Module)(new Module()).Deserialize(reader);
            }
            return this;
        }        
    }
    /// <summary>
    /// Body of the ConfigureSensorPolling method
    /// </summary>
    [XmlRoot("ConfigureSensorPollingRequest", Namespace="http://www.robot-electronics.co.uk/2006/10/srf235hardware.html")]
    [DataContractAttribute]
    [Description("Body of the ConfigureSensorPolling method")]
    public class ConfigureSensorPollingRequest : ICloneable, IDssSerializable
    {
        /// <summary>
        /// Holds the bus address of the module that the polling settings apply to.
        /// </summary>
        private byte _i2CAddress;
        [DataMember]
        public byte I2CAddress
        {
            get{ return _i2CAddress; }
            set{ _i2CAddress = value; }
        }
        
        private bool _enablePolling;
        [DataMember]
        public bool EnablePolling
        {
            get{ return _enablePolling; }
            set{ _enablePolling = value; }
        }
        
        private int _pollDelay;
        [DataMember]
        public int PollDelay
        {
            get{ return _pollDelay; }
            set{ _pollDelay = value; }
        }
        
        /// <summary>
        /// All three fields are value types, so copying them field by field leaves the target fully
        /// independent of this instance.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            ConfigureSensorPollingRequest typedTarget = target as ConfigureSensorPollingRequest;
            if( typedTarget == null) throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            typedTarget.I2CAddress = this.I2CAddress;
            typedTarget.EnablePolling = this.EnablePolling;
            typedTarget.PollDelay = this.PollDelay;
        }
        
        public virtual object Clone()
        {
            ConfigureSensorPollingRequest retVal = new ConfigureSensorPollingRequest();
            retVal.I2CAddress = this.I2CAddress;
            retVal.EnablePolling = this.EnablePolling;
            retVal.PollDelay = this.PollDelay;
            
            return retVal;
        }
        
        /// <summary>
        /// Writes 6 bytes: the address byte, a one-byte bool and a little-endian int32. Example:
        /// address 112, polling on, delay 100 gives 70 01 64 00 00 00.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write( (byte) I2CAddress );
            writer.Write( (bool) EnablePolling );
            writer.Write( (int) PollDelay );
        }        
        
        /// <summary>
        /// Reads in exactly the write order; any reordering on either side would shift every later
        /// field.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            I2CAddress = (byte)reader.ReadByte();
            EnablePolling = (bool)reader.ReadBoolean();
            PollDelay = (int)reader.ReadInt32();
            return this;
        }        
    }
    /// <summary>
    /// Module
    /// </summary>
    [XmlRoot("Module", Namespace="http://www.robot-electronics.co.uk/2006/10/srf235hardware.html")]
    [DataContractAttribute]
    [DataMemberConstructorAttribute]
    public class Module : ICloneable, IDssSerializable
    {
        /// <summary>
        /// Constructor for Module
        /// </summary>
        public Module()
        {
        } 
        /// Constructor for Module which sets every property
        public Module(bool enablePolling, int pollDelay, byte i2CAddress, int range, DateTime timestamp)
        {
            // Parameters run in the same order as the binary layout: polling flag, delay, address,
            // range, then timestamp.
            _enablePolling = enablePolling;
            _pollDelay = pollDelay;
            _i2CAddress = i2CAddress;
            _range = range;
            _timestamp = timestamp;
        }

        /// <summary>
        /// The first five members mirror a sensor module's settings and its latest reading, and are
        /// the fields that Clone, CopyTo and the binary methods carry.
        /// </summary>
        private bool _enablePolling;
        [DataMember]
        public bool EnablePolling
        {
            get{ return _enablePolling; }
            set{ _enablePolling = value; }
        }
        
        private int _pollDelay;
        [DataMember]
        public int PollDelay
        {
            get{ return _pollDelay; }
            set{ _pollDelay = value; }
        }
        
        private byte _i2CAddress;
        [DataMember]
        public byte I2CAddress
        {
            get{ return _i2CAddress; }
            set{ _i2CAddress = value; }
        }
        
        private int _range;
        [DataMember]
        public int Range
        {
            get{ return _range; }
            set{ _range = value; }
        }
        
        private DateTime _timestamp;
        [DataMember]
        public DateTime Timestamp
        {
            get{ return _timestamp; }
            set{ _timestamp = value; }
        }
        
        /// <summary>
        /// Every member is a value type, DateTime included, so this assignment-only copy shares
        /// nothing with the source.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            Module typedTarget = target as Module;
            if( typedTarget == null) throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            typedTarget.EnablePolling = this.EnablePolling;
            typedTarget.PollDelay = this.PollDelay;
            typedTarget.I2CAddress = this.I2CAddress;
            typedTarget.Range = this.Range;
            typedTarget.Timestamp = this.Timestamp;
        }
        
        /// <summary>
        /// Built through the parameterless constructor, which Deserialize in the list-holding types
        /// also relies on.
        /// </summary>
        public virtual object Clone()
        {
            Module retVal = new Module();
            retVal.EnablePolling = this.EnablePolling;
            retVal.PollDelay = this.PollDelay;
            retVal.I2CAddress = this.I2CAddress;
            retVal.Range = this.Range;
            retVal.Timestamp = this.Timestamp;
            
            return retVal;
        }
        
        /// <summary>
        /// Writes 10 fixed bytes (bool, int32 delay, address byte, int32 range) and then the
        /// timestamp in the format BinarySerializationHelper chooses. The timestamp comes last
        /// here, unlike ModuleTimer, where it comes first.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write( (bool) EnablePolling );
            writer.Write( (int) PollDelay );
            writer.Write( (byte) I2CAddress );
            writer.Write( (int) Range );
            BinarySerializationHelper.SerializeDateTime(Timestamp, writer);
        }        
        
        /// <summary>
        /// Must stay in step with Serialize, because SRF235HardwareState and AllSensorInputRequest
        /// read module entries back to back with no length prefix per module.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            EnablePolling = (bool)reader.ReadBoolean();
            PollDelay = (int)reader.ReadInt32();
            I2CAddress = (byte)reader.ReadByte();
            Range = (int)reader.ReadInt32();
            Timestamp = BinarySerializationHelper.DeserializeDateTime(reader);
            return this;
        }        
    }
    /// <summary>
    /// Body of the ChangeI2CAddress method
    /// </summary>
    [XmlRoot("ChangeI2CAddressRequest", Namespace="http://www.robot-electronics.co.uk/2006/10/srf235hardware.html")]
    [DataContractAttribute]
    [Description("Body of the ChangeI2CAddress method")]
    public class ChangeI2CAddressRequest : ICloneable, IDssSerializable
    {
        /// <summary>
        /// Old and new addresses travel together, so one message says both which module to address
        /// and what it should become.
        /// </summary>
        private byte _old_I2CAddress;
        [DataMember]
        public byte Old_I2CAddress
        {
            get{ return _old_I2CAddress; }
            set{ _old_I2CAddress = value; }
        }
        
        private byte _new_I2CAddress;
        [DataMember]
        public byte New_I2CAddress
        {
            get{ return _new_I2CAddress; }
            set{ _new_I2CAddress = value; }
        }
        
        public virtual void CopyTo(IDssSerializable target)
        {
            ChangeI2CAddressRequest typedTarget = target as ChangeI2CAddressRequest;
            if( typedTarget == null) throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            typedTarget.Old_I2CAddress = this.Old_I2CAddress;
            typedTarget.New_I2CAddress = this.New_I2CAddress;
        }
        
        public virtual object Clone()
        {
            ChangeI2CAddressRequest retVal = new ChangeI2CAddressRequest();
            retVal.Old_I2CAddress = this.Old_I2CAddress;
            retVal.New_I2CAddress = this.New_I2CAddress;
            
            return retVal;
        }
        
        /// <summary>
        /// Writes exactly two bytes, the old address first; swapping the order on either side
        /// silently reverses the request.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write( (byte) Old_I2CAddress );
            writer.Write( (byte) New_I2CAddress );
        }        
        
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            Old_I2CAddress = (byte)reader.ReadByte();
            New_I2CAddress = (byte)reader.ReadByte();
            return this;
        }        
    }
    /// <summary>
    /// Use this subscribe service type to add custom subscription fields
    /// </summary>
    [XmlRoot("MySubscribeRequestType", Namespace="http://www.robot-electronics.co.uk/2006/10/srf235hardware.html")]
    [DataContractAttribute]
    public class MySubscribeRequestType : SubscribeRequestType
    {
        private byte[] _i2CAddresses;
        [DataMember]
        public byte[] I2CAddresses
        {
            get{ return _i2CAddresses; }
            set{ _i2CAddresses = value; }
        }
        /// <summary>
        /// The parameterless constructor is needed by Clone, and the subscriber overload forwards
        /// to the base subscribe type.
        /// </summary>
        public MySubscribeRequestType() : base()
        {}

        public MySubscribeRequestType(string subscriber) : base(subscriber)
        {}

        /// <summary>
        /// Inherited subscription fields are copied by the base first, then the address array is
        /// copied into a new buffer, so the two requests never share it. A null array leaves the
        /// target's array unchanged.
        /// </summary>
        public override void CopyTo(IDssSerializable target)
        {
            MySubscribeRequestType typedTarget = target as MySubscribeRequestType;
            if( typedTarget == null) throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
                
            base.CopyTo(typedTarget);
    
            if( I2CAddresses != null )
            {
                typedTarget.I2CAddresses = new byte[I2CAddresses.GetLength(0)];
                // For a byte array, the element count equals the byte count that BlockCopy
                // expects, so GetLength(0) serves as both.
                Buffer.BlockCopy (I2CAddresses, 0, typedTarget.I2CAddresses, 0, I2CAddresses.GetLength(0)); 
            }        
        }
        
        /// <summary>
        /// base.CopyTo fills the inherited subscription fields onto the new instance; this type
        /// then copies only its own array.
        /// </summary>
        public override object Clone()
        {
            MySubscribeRequestType retVal = new MySubscribeRequestType();
            
            base.CopyTo(retVal); // base class will copy
                            
            if( I2CAddresses != null )
            {
                retVal.I2CAddresses = new byte[I2CAddresses.GetLength(0)];
                Buffer.BlockCopy (I2CAddresses, 0, retVal.I2CAddresses, 0, I2CAddresses.GetLength(0)); 
            }
            return retVal;
        }
        
        /// <summary>
        /// The base fields go first, then a presence byte, an int32 length and the raw bytes.
        /// Example: addresses {1, 2} append 01, 02 00 00 00, 01 02.
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter writer)
        {
            base.Serialize(writer);
            if( this.I2CAddresses == null)
                writer.Write( (byte)0 );
            else
            {
                writer.Write( (byte)1 ); 
                writer.Write( I2CAddresses.Length );                 
                writer.Write( I2CAddresses );
            }
        }        
        
        /// <summary>
        /// The base data must be read before this type's fields because Serialize wrote it first. A
        /// 0 flag returns with I2CAddresses left as it was.
        /// </summary>
        public override object Deserialize(System.IO.BinaryReader reader)
        {
            base.Deserialize(reader);
            if( reader.ReadByte() == 0 )
                return this;

            int arrayLength;
            arrayLength = reader.ReadInt32();
            // ReadBytes returns a shorter array if the stream ends early, so a truncated message
            // gives fewer addresses rather than an exception here.
            this.I2CAddresses = reader.ReadBytes(arrayLength);
            return this;
        }        
    }
    /// <summary>
    /// ModuleTimer
    /// </summary>
    [XmlRoot("ModuleTimer", Namespace="http://www.robot-electronics.co.uk/2006/10/srf235hardware.html")]
    [DataContractAttribute]
    public class ModuleTimer : ICloneable, IDssSerializable
    {
        /// <summary>
        /// Pairs a time value with the address of the module it refers to.
        /// </summary>
        private DateTime _timeSignal;
        [DataMember]
        public DateTime TimeSignal
        {
            get{ return _timeSignal; }
            set{ _timeSignal = value; }
        }
        
        private byte _i2CAddress;
        [DataMember]
        public byte I2CAddress
        {
            get{ return _i2CAddress; }
            set{ _i2CAddress = value; }
        }
        
        public virtual void CopyTo(IDssSerializable target)
        {
            ModuleTimer typedTarget = target as ModuleTimer;
            if( typedTarget == null) throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            typedTarget.TimeSignal = this.TimeSignal;
            typedTarget.I2CAddress = this.I2CAddress;
        }
        
        public virtual object Clone()
        {
            ModuleTimer retVal = new ModuleTimer();
            retVal.TimeSignal = this.TimeSignal;
            retVal.I2CAddress = this.I2CAddress;
            
            return retVal;
        }
        
        /// <summary>
        /// The timestamp is written before the address, the reverse of Module's order, so the two
        /// layouts cannot be read with each other's code.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            BinarySerializationHelper.SerializeDateTime(TimeSignal, writer);
            writer.Write( (byte) I2CAddress );
        }        
        
        /// <summary>
        /// Reads the timestamp and then the address, matching Serialize.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            TimeSignal = BinarySerializationHelper.DeserializeDateTime(reader);
            
            I2CAddress = (byte)reader.ReadByte();
            return this;
        }        
    }
    /// <summary>
    /// The body of the Poll Sensor method
    /// </summary>
    [XmlRoot("PollSensorRequest", Namespace="http://www.robot-electronics.co.uk/2006/10/srf235hardware.html")]
    [DataContractAttribute]
    [Description("The body of the Poll Sensor method")]
    public class PollSensorRequest : ICloneable, IDssSerializable
    {
        /// <summary>
        /// The single address identifies which module one poll request targets.
        /// </summary>
        private byte _i2CAddress;
        [DataMember]
        public byte I2CAddress
        {
            get{ return _i2CAddress; }
            set{ _i2CAddress = value; }
        }
        
        public virtual void CopyTo(IDssSerializable target)
        {
            PollSensorRequest typedTarget = target as PollSensorRequest;
            if( typedTarget == null) throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            typedTarget.I2CAddress = this.I2CAddress;
        }
        
        public virtual object Clone()
        {
            PollSensorRequest retVal = new PollSensorRequest();
            retVal.I2CAddress = this.I2CAddress;
            
            return retVal;
        }
        
        /// <summary>
        /// The whole body is a single address byte.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write( (byte) I2CAddress );
        }        
        
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            I2CAddress = (byte)reader.ReadByte();
            return this;
        }        
    }
    /// <summary>
    /// The body of the PollAll method
    /// </summary>
    [XmlRoot("PollAllRequest", Namespace="http://www.robot-electronics.co.uk/2006/10/srf235hardware.html")]
    [DataContractAttribute]
    [Description("The body of the PollAll method")]
    public class PollAllRequest : ICloneable, IDssSerializable
    {
        /// <summary>
        /// Carries one flag and nothing else, so the body serializes to a single byte.
        /// </summary>
        private bool _all;
        [DataMember]
        public bool All
        {
            get{ return _all; }
            set{ _all = value; }
        }
        
        public virtual void CopyTo(IDssSerializable target)
        {
            PollAllRequest typedTarget = target as PollAllRequest;
            if( typedTarget == null) throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            typedTarget.All = this.All;
        }
        
        public virtual object Clone()
        {
            PollAllRequest retVal = new PollAllRequest();
            retVal.All = this.All;
            
            return retVal;
        }
        
        /// <summary>
        /// BinaryWriter stores a bool as one byte, so this body is one byte on the wire.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write( (bool) All );
        }        
        
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            All = (bool)reader.ReadBoolean();
            return this;
        }        
    }
    /// <summary>
    /// The body of the AllSensorInput method
    /// </summary>
    [XmlRoot("AllSensorInputRequest", Namespace="http://www.robot-electronics.co.uk/2006/10/srf235hardware.html")]
    [DataContractAttribute]
    [Description("The body of the AllSensorInput method")]
    public class AllSensorInputRequest : ICloneable, IDssSerializable
    {
        /// <summary>
        /// Carries the list of module readings for one update; it may be null, which is kept
        /// distinct from an empty list.
        /// </summary>
        private System.Collections.Generic.List<Module> _updatedModules;
        [DataMember]
        public System.Collections.Generic.List<Module> UpdatedModules
        {
            get{ return _updatedModules; }
            set{ _updatedModules = value; }
        }
        /// <summary>
        /// Same deep copy as SRF235HardwareState.CopyTo: non-null modules are cloned, nulls keep
        /// their slots, and a null list leaves the target untouched.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            AllSensorInputRequest typedTarget = target as AllSensorInputRequest;
            if( typedTarget == null) throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);

            if( UpdatedModules != null )
            {
                typedTarget.UpdatedModules = new System.Collections.Generic.List<Module>(UpdatedModules.Count); 
    
                foreach ( Module arrayValue in UpdatedModules)
                {
                    typedTarget.UpdatedModules.Add( arrayValue == null ? null: (Module)((IDssSerializable)arrayValue).Clone() );
                }
            }
        }
        
        /// <summary>
        /// Produces a new request whose list and Module objects are all fresh copies.
        /// </summary>
        public virtual object Clone()
        {
            AllSensorInputRequest retVal = new AllSensorInputRequest();

            if( UpdatedModules != null )
            {
                retVal.UpdatedModules = new System.Collections.Generic.List<Module>(UpdatedModules.Count); 
    
                foreach ( Module arrayValue in UpdatedModules)
                {
                    retVal.UpdatedModules.Add( arrayValue == null ? null: (Module)((IDssSerializable)arrayValue).Clone() );
                }
            }            
            return retVal;
        }
        
        /// <summary>
        /// Uses the same byte layout as SRF235HardwareState.Serialize, so a given module list
        /// yields identical bytes from either type.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            if( this.UpdatedModules == null)
                writer.Write( (byte)0 );
            else
            {
                writer.Write( (byte)1 ); 
                writer.Write( UpdatedModules.Count );
                for( int i = 0; i < UpdatedModules.Count; i++)
                {
                    if( UpdatedModules[i] == null )
                        writer.Write( (byte)0 );
                    else
                    {
                        writer.Write( (byte)1 ); 
                        ((IDssSerializable)UpdatedModules[i]).Serialize(writer);
                    }
                }
            }
        }        
        
        /// <summary>
        /// A leading 0 returns without touching UpdatedModules. Otherwise each slot is first added
        /// as null and then filled only when its presence byte is nonzero.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            if( reader.ReadByte() == 0 )
                return this;

            int arrayLength;
            // A count of zero or less produces an empty list, not null, because the list is
            // created before the loop.
            arrayLength = reader.ReadInt32();
            this.UpdatedModules = new System.Collections.Generic.List<Module>();
            for( int i = 0; i < arrayLength; i++)
            {
                this.UpdatedModules.Add( default(Module) );
                if( reader.ReadByte() == 0 )
                    continue;
                // A fresh Module reads its own fixed fields, leaving the reader at the next
                // entry's presence byte.
                this.UpdatedModules[i] = (Module)(new Module()).Deserialize(reader);
            }
            return this;
        }        
    }
}
