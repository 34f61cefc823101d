/*
 * Defines the contract entry points and the message bodies and state types that a DSS service
 * exchanges about a set of modules, each addressed by a byte-sized I2C address. Contract builds
 * the service's summary from this assembly and starts an instance by posting a Create message to a
 * constructor port. Every data type implements CopyTo, Clone, Serialize and Deserialize, and for
 * each one Deserialize must read exactly the fields Serialize wrote, in the same order and with
 * the same widths. Reference-typed members (arrays, strings, lists and list elements) are preceded
 * by a presence byte, 0 for null and 1 otherwise, so that null survives a round trip.
 * SRF08HardwareState and AllSensorInputRequest hold lists of Module and copy, clone and serialize
 * them one element at a time through Module's own methods.
 */
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Xml.Serialization;

using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Services.Constructor;
using Microsoft.Robotics.PhysicalModel.Proxy;

namespace Galroro.Services.SRF08.Hardware.Proxy
{
    /// <summary>
    /// SRF08Hardware Contract class
    /// </summary>
    [DisplayName("Galroro SRF08 Hardware Service")]
    [Description("Controls a number of SRF08 Sonar modules")]
    [XmlType(IncludeInSchema=false)]
    public sealed class Contract
    {
        /// <summary>
        /// Unique string used to identify this service and used as a namespace for its XML elements.
        /// </summary>
        [DataMember]
        public const string Identifier = "http://www.robot-electronics.co.uk/2006/10/srf08hardware.html";

        /// <summary>
        /// Service model
        /// </summary>
        public static List<Microsoft.Dss.Services.ContractModel.ServiceSummary> ServiceModel()
        {
            // The loader is given the assembly that holds Contract, so the summaries it returns
            // describe the types declared alongside it rather than those of the caller's assembly.
            Microsoft.Dss.Services.ContractManager.ServiceSummaryLoader loader = new Microsoft.Dss.Services.ContractManager.ServiceSummaryLoader();
            return loader.GetServiceSummaries(typeof(Contract).Assembly);
        }

        /// <summary>
        /// Create a new instance of the service contract
        /// </summary>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort contructorServicePort, params PartnerType[] partners)
        {
            // The port is handed back as soon as the Create message is posted; the outcome of the
            // creation arrives on it later, so a caller has to receive from this port to learn
            // whether the service started.
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();

            ServiceInfoType serviceInfo = new ServiceInfoType(Contract.Identifier, null);
            // A null partner array skips this step and leaves PartnerList as ServiceInfoType's
            // constructor set it; the one-argument overload reaches the method through this path.
            if (partners != null)
            {
                // The list is built from the params array, so changing the caller's array after
                // this call does not change the partners sent with the request.
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            }

            // Post only queues the Create message on the constructor port and returns at once; no
            // work of the creation has happened when the response port is returned.
            contructorServicePort.Post(new Microsoft.Dss.Services.Constructor.Create(serviceInfo, response));
            return response;
        }

        /// <summary>
        /// Create a new instance of the service contract
        /// </summary>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort contructorServicePort)
        {
            // The explicit cast makes null the params array itself, so partners arrives as null
            // and the partner list is left unset, rather than holding a single null partner.
            return CreateService(contructorServicePort, (PartnerType[])null);
        }
    }

    /// <summary>
    /// Message body carrying a single flag; its binary form is the one byte that BinaryWriter
    /// writes for a bool.
    /// </summary>
    [DataContract]
    [XmlRoot("PollAllRequest", Namespace = "http://www.robot-electronics.co.uk/2006/10/srf08hardware.html")]
    [Description("The body of the PollAll method")]
    public class PollAllRequest : ICloneable, IDssSerializable
    {
        private bool _all;

        [DataMember]
        public bool All
        {
            get { return _all; }
            set { _all = value; }
        }

        #region IDssSerializable Members

        /// <summary>
        /// Copy To
        /// </summary>
        /// <param name="target"></param>
        public virtual void CopyTo(IDssSerializable target)
        {
            PollAllRequest typedTarget = target as PollAllRequest;
            // The as cast yields null both for a target of another type and for a null target, so
            // either case ends in an ArgumentException before any field is written.
            if (typedTarget == null) throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            typedTarget.All = this.All;
        }

        /// <summary>
        /// Clone builds a fresh instance and sets the field directly instead of going through
        /// CopyTo, so it never reaches the type check above.
        /// </summary>
        public virtual object Clone()
        {
            PollAllRequest target = new PollAllRequest();
            target.All = this.All;
            return target;
        }

        public virtual void Serialize(BinaryWriter writer)
        {
            writer.Write(this.All);
        }

        /// <summary>
        /// Deserialize overwrites the receiver's own field and returns the same instance, which
        /// lets a caller create an object, deserialize into it and cast the result in one
        /// expression.
        /// </summary>
        public virtual object Deserialize(BinaryReader reader)
        {
            this.All = reader.ReadBoolean();
            return this;
        }

        #endregion
    }
    
    /// <summary>
    /// Message body for one module's polling settings; its binary form is 6 bytes: the address
    /// byte, one byte for the flag, then PollDelay as a 4-byte little-endian integer.
    /// </summary>
    [DataContract]
    [XmlRoot("ConfigureSensorPollingRequest", Namespace = "http://www.robot-electronics.co.uk/2006/10/srf08hardware.html")]
    [Description("Body of the ConfigureSensorPolling method")]
    public class ConfigureSensorPollingRequest : ICloneable, IDssSerializable
    {
        /// <summary>
        /// As a byte the address can only hold 0 to 255, and every binary form in this file stores
        /// it as exactly one byte.
        /// </summary>
        private byte _i2CAddress;
        private bool _enablePolling;
        private int _pollDelay;

        [DataMember]
        public byte I2CAddress
        {
            get { return _i2CAddress; }
            set { _i2CAddress = value; }
        }

        [DataMember]
        public bool EnablePolling
        {
            get { return _enablePolling; }
            set { _enablePolling = value; }
        }

        [DataMember]
        public int PollDelay
        {
            get { return _pollDelay; }
            set { _pollDelay = value; }
        }

        #region IDssSerializable Members

        /// <summary>
        /// Copy To
        /// </summary>
        /// <param name="target"></param>
        public virtual void CopyTo(IDssSerializable target)
        {
            ConfigureSensorPollingRequest typedTarget = target as ConfigureSensorPollingRequest;
            if (typedTarget == null) throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            typedTarget.I2CAddress = this.I2CAddress;
            typedTarget.EnablePolling = this.EnablePolling;
            typedTarget.PollDelay = this.PollDelay;
        }

        public virtual object Clone()
        {
            ConfigureSensorPollingRequest target = new ConfigureSensorPollingRequest();
            target.I2CAddress = this.I2CAddress;
            target.EnablePolling = this.EnablePolling;
            target.PollDelay = this.PollDelay;
            return target;
        }

        public virtual void Serialize(BinaryWriter writer)
        {
            // The order address, flag, delay fixes the wire layout; Deserialize below reads in
            // this same order, so reordering one side alone shifts every later field.
            writer.Write(this.I2CAddress);
            writer.Write(this.EnablePolling);
            writer.Write(this.PollDelay);
        }

        public virtual object Deserialize(BinaryReader reader)
        {
            // Mirrors Serialize: for the bytes 05 01 64 00 00 00 this sets I2CAddress 5,
            // EnablePolling true and PollDelay 100.
            this.I2CAddress = reader.ReadByte();
            this.EnablePolling = reader.ReadBoolean();
            this.PollDelay = reader.ReadInt32();
            return this;
        }

        #endregion
    }
    
    /// <summary>
    /// Message body naming one module by address; its binary form is that single byte.
    /// </summary>
    [DataContract]
    [XmlRoot("PollSensorRequest", Namespace = "http://www.robot-electronics.co.uk/2006/10/srf08hardware.html")]
    [Description("The body of the Poll Sensor method")]
    public class PollSensorRequest : ICloneable, IDssSerializable
    {
        private byte _i2CAddress;

        [DataMember]
        public byte I2CAddress
        {
            get { return _i2CAddress; }
            set { _i2CAddress = value; }
        }

        #region IDssSerializable Members

        /// <summary>
        /// Copy To
        /// </summary>
        /// <param name="target"></param>
        public virtual void CopyTo(IDssSerializable target)
        {
            PollSensorRequest typedTarget = target as PollSensorRequest;
            if (typedTarget == null) throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            typedTarget.I2CAddress = this.I2CAddress;
        }

        public virtual object Clone()
        {
            PollSensorRequest target = new PollSensorRequest();
            target.I2CAddress = this.I2CAddress;
            return target;
        }

        public virtual void Serialize(BinaryWriter writer)
        {
            writer.Write(this.I2CAddress);
        }

        public virtual object Deserialize(BinaryReader reader)
        {
            this.I2CAddress = reader.ReadByte();
            return this;
        }

        #endregion
    }
    
    /// <summary>
    /// MySubscribeRequestType
    /// </summary>
    [DataContract]
    [XmlRoot("MySubscribeRequestType", Namespace = "http://www.robot-electronics.co.uk/2006/10/srf08hardware.html")]
    public class MySubscribeRequestType : Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType 
    {
        /// <summary>
        /// A null array means no addresses were given and is kept apart from an empty array,
        /// because the binary form marks null with its own presence byte.
        /// </summary>
        private byte[] _i2CAddresses;

        /// <summary>
        /// MySubscribeRequestType Constructor
        /// </summary>
        public MySubscribeRequestType()
            : base()
        {
        }

        /// <summary>
        /// MySubscribeRequestType Constructor
        /// </summary>
        public MySubscribeRequestType(string subscriber)
            : base(subscriber)
        {
        }

        /// <summary>
        /// I2C Addresses
        /// </summary>
        [DataMember]
        public byte[] I2CAddresses
        {
            get { return _i2CAddresses; }
            set { _i2CAddresses = value; }
        }

        /// <summary>
        /// Copy To
        /// </summary>
        /// <param name="target"></param>
        public override void CopyTo(IDssSerializable target)
        {
            MySubscribeRequestType typedTarget = target as MySubscribeRequestType;
            if (typedTarget == null) throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            // The inherited subscription fields are copied first through the base class, so only
            // the address array is handled here.
            base.CopyTo(typedTarget);
            // The target receives a new array filled by Buffer.BlockCopy, so later changes to
            // either array do not show in the other; when the source array is null the target's
            // array is left as it was, not cleared.
            if (this.I2CAddresses != null) 
       {typedTarget.I2CAddresses = new byte[this.I2CAddresses.GetLength(0)];System.Buffer.BlockCopy(this.I2CAddresses, 0, typedTarget.I2CAddresses, 0, this.I2CAddresses.GetLength(0));}
        }

        public override object Clone()
        {
            MySubscribeRequestType target = new MySubscribeRequestType();
            // Clone creates a blank instance and fills the inherited fields through the base
            // CopyTo, then gives the clone its own copy of the address array in the same way
            // CopyTo does.
            base.CopyTo(target);
            if (this.I2CAddresses != null)
       {target.I2CAddresses = new byte[this.I2CAddresses.GetLength(0)];System.Buffer.BlockCopy(this.I2CAddresses, 0, target.I2CAddresses, 0, this.I2CAddresses.GetLength(0));}return target;}

        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);
            // After the base fields comes a presence byte; if the array exists, its length follows
            // as a 4-byte integer and then the raw bytes. For the addresses {3, 5} this appends
            // 01, 02 00 00 00, 03 05, which is 7 bytes.
            if (this.I2CAddresses == null) writer.Write((byte)0); else {writer.Write((byte)1);writer.Write(this.I2CAddresses.Length);writer.Write(this.I2CAddresses);} }

        public override object Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);
            // A 0 presence byte leaves I2CAddresses unchanged (null on a fresh instance);
            // otherwise the count is read and that many bytes are taken, and ReadBytes returns a
            // shorter array instead of throwing if the stream ends early.
            if (reader.ReadByte() == 0) {} else {System.Int32 ncount = reader.ReadInt32();this.I2CAddresses = reader.ReadBytes(ncount);}return this;}}
    
    /// <summary>
    /// Module Timer
    /// </summary>
    [DataContract]
    [XmlRoot("ModuleTimer", Namespace = "http://www.robot-electronics.co.uk/2006/10/srf08hardware.html")]
    public class ModuleTimer : System.ICloneable, Microsoft.Dss.Core.IDssSerializable
    {
        #region Fields

        /// <summary>
        /// Pairs a point in time with the address of the module it refers to; both are value types,
        /// so CopyTo and Clone copy them without further work.
        /// </summary>
        private System.DateTime _timeSignal;
        private byte _i2CAddress;
        #endregion

        #region Properties


        /// <summary>
        /// Time signal
        /// </summary>
        [DataMember]
        public System.DateTime TimeSignal
        {
            get { return _timeSignal; }
            set { _timeSignal = value; }
        }

        
        /// <summary>
        /// I2CAddress
        /// </summary>
        [DataMember]
        public byte I2CAddress
        {
            get { return _i2CAddress; }
            set { _i2CAddress = value; }
        }
        #endregion

        #region IDssSerializable Members

        /// <summary>
        /// Copy To
        /// </summary>
        /// <param name="target"></param>
        public virtual void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            ModuleTimer typedTarget = target as ModuleTimer;
            if (typedTarget == null) throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            typedTarget.TimeSignal = this.TimeSignal;
            typedTarget.I2CAddress = this.I2CAddress;
        }

        public virtual object Clone()
        {
            ModuleTimer target = new ModuleTimer();
            target.TimeSignal = this.TimeSignal;
            target.I2CAddress = this.I2CAddress;
            return target;
        }

        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // The DateTime goes through the DSS serialization helper, so Deserialize has to read
            // it with the matching helper call before reading the address byte.
            Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(this.TimeSignal, writer);
            writer.Write(this.I2CAddress);
        }

        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            this.TimeSignal = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
            this.I2CAddress = reader.ReadByte();
            return this;
        }

        #endregion
        
    }
    
    /// <summary>
    /// Module
    /// </summary>
    [DataContract]
    [XmlRoot("Module", Namespace = "http://www.robot-electronics.co.uk/2006/10/srf08hardware.html")]
    public class Module : System.ICloneable, Microsoft.Dss.Core.IDssSerializable
    {
        #region Fields

        /// <summary>
        /// Fields of one module entry: polling settings, the address, the last readings and their
        /// time, a display name, and the pose and range limits used to describe the sensor.
        /// </summary>
        private bool _enablePolling;
        private int _pollDelay;
        private byte _i2CAddress;
        private int _light;
        private int _range;
        private System.DateTime _timestamp;
        private String _friendlyName;
        /// <summary>
        /// Pose is the only member whose binary form is produced by another type's own Serialize,
        /// and unlike the other reference members it gets no presence byte.
        /// </summary>
        private Microsoft.Robotics.PhysicalModel.Proxy.Pose _pose;
        private double _angularRange;
        private double _angularResolution;
        private double _maxDistance;
        #endregion

        #region Properties

        /// <summary>
        /// EnablePolling
        /// </summary>
        [DataMember]
        public bool EnablePolling
        {
            get { return _enablePolling; }
            set { _enablePolling = value; }
        }

        /// <summary>
        /// Polling delay
        /// </summary>
        [DataMember]
        public int PollDelay
        {
            get { return _pollDelay; }
            set { _pollDelay = value; }
        }

        /// <summary>
        /// I2CAddress
        /// </summary>
        [DataMember]
        public byte I2CAddress
        {
            get { return _i2CAddress; }
            set { _i2CAddress = value; }
        }

        /// <summary>
        /// Light
        /// </summary>
        [DataMember]
        public int Light
        {
            get { return _light; }
            set { _light = value; }
        }

        /// <summary>
        /// Range
        /// </summary>
        [DataMember]
        public int Range
        {
            get { return _range; }
            set { _range = value; }
        }

        /// <summary>
        /// Timestamp
        /// </summary>
        [DataMember]
        public System.DateTime Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }
        
        /// <summary>
        /// Friendly Name
        /// </summary>
        [DataMember]
        public String FriendlyName
        {
            get { return _friendlyName; }
            set { _friendlyName = value; }
        }

        /// <summary>
        /// Specifies the sensor's position on the robot
        /// </summary>
        [DataMember]
        public Microsoft.Robotics.PhysicalModel.Proxy.Pose Pose
        {
            get { return _pose; }
            set { _pose = value; }
        }
        

        /// <summary>
        /// Angular range of the sensor
        /// </summary>
        [DataMember]
        public double AngularRange
        {
            get { return _angularRange; }
            set { _angularRange = value; }
        }

        /// <summary>
        /// Angular resolution of the sensor
        /// </summary>
        [DataMember]
        public double AngularResolution
        {
            get { return _angularResolution; }
            set { _angularResolution = value; }
        }

        /// <summary>
        /// Maximum reporting distance
        /// </summary>
        [DataMember]
        public double MaxDistance
        {
            get { return _maxDistance; }
            set { _maxDistance = value; }
        }
        #endregion

        #region IDssSerializable Members

        /// <summary>
        /// Copy To
        /// </summary>
        /// <param name="target"></param>
        public virtual void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            Module typedTarget = target as Module;
            if (typedTarget == null) throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            typedTarget.EnablePolling = this.EnablePolling;
            typedTarget.PollDelay = this.PollDelay;
            typedTarget.I2CAddress = this.I2CAddress;
            typedTarget.Light = this.Light;
            typedTarget.Range = this.Range;
            typedTarget.Timestamp = this.Timestamp;
            // Strings are immutable, so the target sharing the same string instance as the source
            // cannot be changed through either object.
            typedTarget.FriendlyName = this.FriendlyName;
            typedTarget.Pose = this.Pose;
            typedTarget.AngularRange = this.AngularRange;
            typedTarget.AngularResolution = this.AngularResolution;
            typedTarget.MaxDistance = this.MaxDistance;
        }

        public virtual object Clone()
        {
            Module target = new Module();
            target.EnablePolling = this.EnablePolling;
            target.PollDelay = this.PollDelay;
            target.I2CAddress = this.I2CAddress;
            target.Light = this.Light;
            target.Range = this.Range;
            target.Timestamp = this.Timestamp;
            target.FriendlyName = this.FriendlyName;
            target.Pose = this.Pose;
            target.AngularRange = this.AngularRange;
            target.AngularResolution = this.AngularResolution;
            target.MaxDistance = this.MaxDistance;
            return target;
        }

        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // Fixed-width fields come first: flag 1 byte, PollDelay 4, address 1, Light 4, Range
            // 4, so the timestamp always starts 14 bytes into a module's binary form.
            writer.Write(this.EnablePolling);
            writer.Write(this.PollDelay);
            writer.Write(this.I2CAddress);
            writer.Write(this.Light);
            writer.Write(this.Range);
            Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(this.Timestamp, writer);
            // FriendlyName is written as a presence byte and then, only when not null,
            // BinaryWriter's length-prefixed string, so a null name costs a single 0 byte.
            if (this.FriendlyName == null) writer.Write((byte)0); else {writer.Write((byte)1);writer.Write(this.FriendlyName);}
            ((IDssSerializable)this.Pose).Serialize(writer);
            // The three doubles close the record at 8 bytes each, 24 bytes in all, and have to
            // stay after the pose for Deserialize to find them.
            writer.Write(this.AngularRange);
            writer.Write(this.AngularResolution);
            writer.Write(this.MaxDistance);
        }

        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            this.EnablePolling = reader.ReadBoolean();
            this.PollDelay = reader.ReadInt32();
            this.I2CAddress = reader.ReadByte();
            this.Light = reader.ReadInt32();
            this.Range = reader.ReadInt32();
            this.Timestamp = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
            // A 0 presence byte skips the string and leaves FriendlyName as it was, which is null
            // on a newly created Module.
            if (reader.ReadByte() == 0) {} else {
            this.FriendlyName = reader.ReadString();}
            // A new Pose is created and filled from the stream; because no presence byte precedes
            // it, the pose data is always read at this point, matching Serialize, which always
            // writes it.
            this.Pose = (Microsoft.Robotics.PhysicalModel.Proxy.Pose)((IDssSerializable)new Pose()).Deserialize(reader);
            this.AngularRange = reader.ReadDouble();
            this.AngularResolution = reader.ReadDouble();
            this.MaxDistance = reader.ReadDouble();
            return this;
        }

        #endregion

    }
    
    /// <summary>
    /// SRF08HardwareState
    /// </summary>
    [DataContract]
    [XmlRoot("SRF08HardwareState", Namespace = "http://www.robot-electronics.co.uk/2006/10/srf08hardware.html")]
    public class SRF08HardwareState : System.ICloneable, Microsoft.Dss.Core.IDssSerializable
    {
        #region Fields

        /// <summary>
        /// State shared by the whole service: a broadcast polling switch with its delay, and the
        /// list of known modules.
        /// </summary>
        private bool _enableBroadcastPolling;
        private int _broadcastPollDelay;
        /// <summary>
        /// A null list is kept apart from an empty one; every copy and serialization path below
        /// checks for null before touching it.
        /// </summary>
        private System.Collections.Generic.List<Module> _modules;
        #endregion

        #region Properties


        /// <summary>
        /// Enable Broadcast Polling
        /// </summary>
        [DataMember]
        public bool EnableBroadcastPolling
        {
            get { return _enableBroadcastPolling; }
            set { _enableBroadcastPolling = value; }
        }


        /// <summary>
        /// Broadcast poll delay
        /// </summary>
        [DataMember]
        public int BroadcastPollDelay
        {
            get { return _broadcastPollDelay; }
            set { _broadcastPollDelay = value; }
        }


        /// <summary>
        /// Modules
        /// </summary>
        [DataMember]
        public System.Collections.Generic.List<Galroro.Services.SRF08.Hardware.Proxy.Module> Modules
        {
            get { return _modules; }
            set { _modules = value; }
        }
        #endregion

        #region IDssSerializable Members

        /// <summary>
        /// Copy To
        /// </summary>
        /// <param name="target"></param>
        public virtual void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            SRF08HardwareState typedTarget = target as SRF08HardwareState;
            if (typedTarget == null) throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            typedTarget.EnableBroadcastPolling = this.EnableBroadcastPolling;
            typedTarget.BroadcastPollDelay = this.BroadcastPollDelay;
            // The target gets a new list sized to the source count; each non-null Module is
            // replaced by its own Clone and null entries stay null, so the target shares neither
            // the list nor any Module with the source. A null source list leaves the target's list
            // as it was.
            if (this.Modules != null) {typedTarget.Modules = new System.Collections.Generic.List<Galroro.Services.SRF08.Hardware.Proxy.Module>(this.Modules.Count);foreach (Galroro.Services.SRF08.Hardware.Proxy.Module item in this.Modules) {typedTarget.Modules.Add((Galroro.Services.SRF08.Hardware.Proxy.Module)(item == null ? null : ((Galroro.Services.SRF08.Hardware.Proxy.Module)((Microsoft.Dss.Core.IDssSerializable)item).Clone())));}}
        }

        public virtual object Clone()
        {
            SRF08HardwareState target = new SRF08HardwareState();
            target.EnableBroadcastPolling = this.EnableBroadcastPolling;
            target.BroadcastPollDelay = this.BroadcastPollDelay;
            // Same element-by-element copy as CopyTo, applied to a fresh instance, so the clone's
            // list and modules are independent of this object's.
            if (this.Modules != null) {target.Modules = new System.Collections.Generic.List<Galroro.Services.SRF08.Hardware.Proxy.Module>(this.Modules.Count);foreach (Galroro.Services.SRF08.Hardware.Proxy.Module item in this.Modules) {target.Modules.Add((Galroro.Services.SRF08.Hardware.Proxy.Module)(item == null ? null : ((Galroro.Services.SRF08.Hardware.Proxy.Module)((Microsoft.Dss.Core.IDssSerializable)item).Clone())));}}
            return target;
        }

        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write(this.EnableBroadcastPolling);
            writer.Write(this.BroadcastPollDelay);
            // Layout after the two leading fields: presence byte, 4-byte count, then for each
            // element its own presence byte followed by the Module bytes when not null. Two
            // modules with the second null give 01, 02 00 00 00, 01, the first module's bytes, 00.
            if (this.Modules == null) writer.Write((byte)0); else {writer.Write((byte)1);writer.Write(this.Modules.Count);for (int i = 0; i < this.Modules.Count; i++) {if (this.Modules[i] == null) writer.Write((byte)0); else {writer.Write((byte)1);((Microsoft.Dss.Core.IDssSerializable)this.Modules[i]).Serialize(writer);}}}
        }

        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            this.EnableBroadcastPolling = reader.ReadBoolean();
            this.BroadcastPollDelay = reader.ReadInt32();
            // For each of the ncount entries a null placeholder is added first and then
            // overwritten at index i when the presence byte is 1, so null elements keep their
            // positions; a count of zero or less yields an empty, non-null list.
            if (reader.ReadByte() == 0) {} else { System.Int32 ncount = reader.ReadInt32();this.Modules = new System.Collections.Generic.List<Galroro.Services.SRF08.Hardware.Proxy.Module>();for (int i = 0; i < ncount; i++) { this.Modules.Add(null);if (reader.ReadByte() == 0) {} else {this.Modules[i] = (Galroro.Services.SRF08.Hardware.Proxy.Module)((Microsoft.Dss.Core.IDssSerializable)new Galroro.Services.SRF08.Hardware.Proxy.Module()).Deserialize(reader);} }}return this;}
        #endregion
    }
    
    /// <summary>
    /// ChangeI2CAddress Request
    /// </summary>
    [DataContract]
    [XmlRoot("ChangeI2CAddressRequest", Namespace = "http://www.robot-electronics.co.uk/2006/10/srf08hardware.html")]
    [Description("Body of the ChangeI2CAddress method")]
    public class ChangeI2CAddressRequest : System.ICloneable, Microsoft.Dss.Core.IDssSerializable
    {
        #region Fields

        /// <summary>
        /// Two addresses in one body, the old one first; their binary form is exactly those 2 bytes
        /// in that order.
        /// </summary>
        private byte _old_I2CAddress;
        private byte _new_I2CAddress;
        #endregion

        #region Properties


        /// <summary>
        /// Old_I2CAddress
        /// </summary>
        [DataMember]
        public byte Old_I2CAddress
        {
            get { return _old_I2CAddress; }
            set { _old_I2CAddress = value; }
        }


        /// <summary>
        /// New_I2CAddress
        /// </summary>
        [DataMember]
        public byte New_I2CAddress
        {
            get { return _new_I2CAddress; }
            set { _new_I2CAddress = value; }
        }
        #endregion

        #region IDssSerializable Members

        /// <summary>
        /// Copy To
        /// </summary>
        /// <param name="target"></param>
        public virtual void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            ChangeI2CAddressRequest typedTarget = target as ChangeI2CAddressRequest;
            if (typedTarget == null) throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            typedTarget.Old_I2CAddress = this.Old_I2CAddress;
            typedTarget.New_I2CAddress = this.New_I2CAddress;
        }

        public virtual object Clone()
        {
            ChangeI2CAddressRequest target = new ChangeI2CAddressRequest();
            target.Old_I2CAddress = this.Old_I2CAddress;
            target.New_I2CAddress = this.New_I2CAddress;
            return target;
        }

        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // Old address before new address; swapping these two writes without also swapping the
            // reads in Deserialize would exchange the values on the receiving side.
            writer.Write(this.Old_I2CAddress);
            writer.Write(this.New_I2CAddress);
        }

        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            this.Old_I2CAddress = reader.ReadByte();
            this.New_I2CAddress = reader.ReadByte();
            return this;
        }

        #endregion
        
    }
    
    /// <summary>
    /// AllSensorInput Request
    /// </summary>
    [DataContract]
    [XmlRoot("AllSensorInputRequest", Namespace = "http://www.robot-electronics.co.uk/2006/10/srf08hardware.html")]
    [Description("The body of the AllSensorInput method")]
    public class AllSensorInputRequest : System.ICloneable, Microsoft.Dss.Core.IDssSerializable
    {
        #region Fields

        /// <summary>
        /// The only member is a list of Module entries; its null, empty and element handling
        /// follows the same rules as SRF08HardwareState's module list.
        /// </summary>
        private System.Collections.Generic.List<Module> _updatedModules;
        #endregion

        #region Properties


        /// <summary>
        /// Updated Modules
        /// </summary>
        [DataMember]
        public System.Collections.Generic.List<Galroro.Services.SRF08.Hardware.Proxy.Module> UpdatedModules
        {
            get { return _updatedModules; }
            set { _updatedModules = value; }
        }
        #endregion

        #region IDssSerializable Members

        /// <summary>
        /// Copy To
        /// </summary>
        /// <param name="target"></param>
        public virtual void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            AllSensorInputRequest typedTarget = target as AllSensorInputRequest;
            if (typedTarget == null) throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            // Every non-null module is cloned into a new list and null entries are kept, so the
            // target owns separate copies; a null source list leaves the target's list untouched.
            if (this.UpdatedModules != null) {typedTarget.UpdatedModules = new System.Collections.Generic.List<Galroro.Services.SRF08.Hardware.Proxy.Module>(this.UpdatedModules.Count);foreach (Galroro.Services.SRF08.Hardware.Proxy.Module item in this.UpdatedModules) {typedTarget.UpdatedModules.Add((Galroro.Services.SRF08.Hardware.Proxy.Module)(item == null ? null : ((Galroro.Services.SRF08.Hardware.Proxy.Module)((Microsoft.Dss.Core.IDssSerializable)item).Clone())));}}
        }

        public virtual object Clone()
        {
            AllSensorInputRequest target = new AllSensorInputRequest();
            // Clone builds its list the same way CopyTo does, so changing a module in the clone
            // does not change the request it was made from.
            if (this.UpdatedModules != null) {target.UpdatedModules = new System.Collections.Generic.List<Galroro.Services.SRF08.Hardware.Proxy.Module>(this.UpdatedModules.Count);foreach (Galroro.Services.SRF08.Hardware.Proxy.Module item in this.UpdatedModules) {target.UpdatedModules.Add((Galroro.Services.SRF08.Hardware.Proxy.Module)(item == null ? null : ((Galroro.Services.SRF08.Hardware.Proxy.Module)((Microsoft.Dss.Core.IDssSerializable)item).Clone())));}}
            return target;
        }

        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // Same layout as the state's module list but with no fields ahead of it: presence
            // byte, 4-byte count, then a presence byte and, when present, the Module bytes for
            // each entry.
            if (this.UpdatedModules == null) writer.Write((byte)0); else {writer.Write((byte)1);writer.Write(this.UpdatedModules.Count);for (int i = 0; i < this.UpdatedModules.Count; i++) {if (this.UpdatedModules[i] == null) writer.Write((byte)0); else {writer.Write((byte)1);((Microsoft.Dss.Core.IDssSerializable)this.UpdatedModules[i]).Serialize(writer);}}}
        }

        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // The list is rebuilt by adding a null for each counted entry and filling it only when
            // its presence byte is 1, which keeps both the count and the positions of null entries
            // from the stream.
            if (reader.ReadByte() == 0) {} else { System.Int32 ncount = reader.ReadInt32();this.UpdatedModules = new System.Collections.Generic.List<Galroro.Services.SRF08.Hardware.Proxy.Module>();for (int i = 0; i < ncount; i++) { this.UpdatedModules.Add(null);if (reader.ReadByte() == 0) {} else {this.UpdatedModules[i] = (Galroro.Services.SRF08.Hardware.Proxy.Module)((Microsoft.Dss.Core.IDssSerializable)new Galroro.Services.SRF08.Hardware.Proxy.Module()).Deserialize(reader);} }}return this;}
        #endregion
    }
}
