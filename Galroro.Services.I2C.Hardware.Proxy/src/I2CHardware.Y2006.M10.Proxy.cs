/*
 * Defines the data contract for an I2C hardware service: a Contract class that names the service
 * and asks a constructor port to create it, a StateType holding serial-port settings, status flags
 * and lists of modules and module types, a read request, and the Module, ModuleType and Test
 * records held inside the state. Each data type has Clone and CopyTo, which rebuild lists and byte
 * arrays but reuse strings. Each also has a Serialize/Deserialize pair for a binary layout in
 * which every nullable reference starts with a presence byte (1 present, 0 absent) and every list
 * or array starts with an Int32 count. StateType serializes its Module and ModuleType entries by
 * calling their own Serialize, and ModuleType does the same for its Test entries. Deserialize
 * reads fields in exactly the order Serialize writes them, so the two methods of a type must
 * always be changed together.
 */
#pragma warning disable 1591

using System;
using System.Xml.Serialization;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;

namespace Galroro.Services.I2C.Hardware.Proxy {
    
    
    /// <summary>
    /// Contract class
    /// </summary>
    [XmlTypeAttribute(IncludeInSchema=false)]
    public sealed class Contract
    {
        /// <summary>
        /// The Dss Service Contract Identifier
        /// </summary>
        [DataMember]
        public const string Identifier = "http://www.robot-electronics.co.uk/2006/10/i2chardware.html";
        
        /// <summary>
        /// Retrieves a list of Ccr.Adapters.Summaries, which describe of all currently supported operations
        /// </summary>
        public static System.Collections.Generic.List<Microsoft.Dss.Services.ContractModel.ServiceSummary> ServiceModel()
        {
            // The summaries come from the assembly that holds Contract, so every contract type in
            // this assembly is included, not only StateType.
            Microsoft.Dss.Services.ContractManager.ServiceSummaryLoader summaryLoader = new Microsoft.Dss.Services.ContractManager.ServiceSummaryLoader();
            return summaryLoader.GetServiceSummaries(typeof(Contract).Assembly);
        }
        
        /// <summary>
        /// Creates a new instance of this service.
        /// </summary>
        /// <remarks>
        /// For a list of possible roles, please see <see cref="Microsoft.Dss.ServiceModel.Dssp.Partners.Values"/>.
        /// </remarks>
        /// <param name="contructorServicePort">The contructor service port.</param>
        /// <param name="partners">List of partners this service will operate with</param>
        public static Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> CreateService(
                    Microsoft.Dss.Services.Constructor.ConstructorPort contructorServicePort, 
                    params Microsoft.Dss.ServiceModel.Dssp.PartnerType[] partners)
        {
            // Posting to a port is asynchronous, so this port is returned before creation
            // finishes; the caller waits on it for a CreateResponse or a fault.
            Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> response = new Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse>();
            // The service is identified only by the contract Identifier; the partner list is
            // filled in below when partners are given.
            Microsoft.Dss.ServiceModel.Dssp.ServiceInfoType serviceInfo = new Microsoft.Dss.ServiceModel.Dssp.ServiceInfoType(Identifier, null);
            // A null partners array, as passed by the single-argument overload, leaves the partner
            // list unset. An empty array still produces an empty list.
            if(partners != null)
            {
                // Copying the array into a new list means later changes to the caller's array do
                // not reach serviceInfo.
                serviceInfo.PartnerList = new System.Collections.Generic.List<Microsoft.Dss.ServiceModel.Dssp.PartnerType>(partners);
            }
            Microsoft.Dss.Services.Constructor.Create create = new Microsoft.Dss.Services.Constructor.Create(serviceInfo, response);
            // The Create message carries both the service info and the response port, so the
            // constructor service replies directly to the port returned here.
            contructorServicePort.Post(create);
            return response;
        }
        
        /// <summary>
        /// Creates a new instance of this service.
        /// </summary>
        /// <param name="contructorServicePort">The contructor service port.</param>
        public static Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort contructorServicePort)
        {
            // The cast passes null as the params array itself, so partners is null inside the
            // other overload and the partner-list step is skipped.
            return CreateService(contructorServicePort, (Microsoft.Dss.ServiceModel.Dssp.PartnerType[])null);
        }
    }
    
    /// <summary>
    /// I2CHardwareState
    /// </summary>
    [DataContractAttribute]
    [XmlRootAttribute("StateType", Namespace="http://www.robot-electronics.co.uk/2006/10/i2chardware.html")]
    public class StateType : ICloneable, IDssSerializable
    {
        
        #region StateType private fields
        
        /// <summary>
        /// The five fields starting here are serial-port settings. Only their values are stored;
        /// nothing in this type checks that they form a valid port configuration.
        /// </summary>
        private string _comPort;
        private int _portSpeed;
        private System.IO.Ports.Parity _parityValue;
        private int _dataBits;
        private System.IO.Ports.StopBits _stopBitsValue;
        /// <summary>
        /// LastContact is copied and serialized like the other fields, using the DSS DateTime
        /// helper rather than a raw Int64.
        /// </summary>
        private System.DateTime _lastContact;
        private bool _initialised;
        private bool _isScanning;
        private bool _enableHealthMonitoring;
        private bool _startHardwareServices;
        /// <summary>
        /// Both lists may be null. Clone, CopyTo and Serialize all treat null separately from an
        /// empty list.
        /// </summary>
        private System.Collections.Generic.List<Module> _recentModules;
        private System.Collections.Generic.List<ModuleType> _moduleTypes;
        #endregion
        
        #region StateType public properties
        
        /// <summary>
        /// Port Name  - Name of the serial port to connect to
        /// </summary>
        [DataMember]
        public string ComPort
        {
            get
            {
                return _comPort;
            }
            set
            {
                _comPort = value;
            }
        }
        
        /// <summary>
        /// Port Speed  - Speed of Serial Port
        /// </summary>
        [DataMember]
        public int PortSpeed
        {
            get
            {
                return _portSpeed;
            }
            set
            {
                _portSpeed = value;
            }
        }
        
        /// <summary>
        /// Parity Bit  - Parity Value for serial port
        /// </summary>
        [DataMember]
        public System.IO.Ports.Parity ParityValue
        {
            get
            {
                return _parityValue;
            }
            set
            {
                _parityValue = value;
            }
        }
        
        /// <summary>
        /// Number of Data Bits
        /// </summary>
        [DataMember]
        public int DataBits
        {
            get
            {
                return _dataBits;
            }
            set
            {
                _dataBits = value;
            }
        }
        
        /// <summary>
        /// Stop Bits Value
        /// </summary>
        [DataMember]
        public System.IO.Ports.StopBits StopBitsValue
        {
            get
            {
                return _stopBitsValue;
            }
            set
            {
                _stopBitsValue = value;
            }
        }
        
        /// <summary>
        /// Contains time contact with serial port was last attempted
        /// </summary>
        [DataMember]
        public System.DateTime LastContact
        {
            get
            {
                return _lastContact;
            }
            set
            {
                _lastContact = value;
            }
        }
        
        /// <summary>
        /// Set to true if initialisation of service has completed
        /// </summary>
        [DataMember]
        public bool Initialised
        {
            get
            {
                return _initialised;
            }
            set
            {
                _initialised = value;
            }
        }
        
        /// <summary>
        /// Set to true if the service is currently scanning for I2C devices, otherwise false
        /// </summary>
        [DataMember]
        public bool IsScanning
        {
            get
            {
                return _isScanning;
            }
            set
            {
                _isScanning = value;
            }
        }
        
        /// <summary>
        /// Set to true if the service will actively monitor those registers defined in the Module 
        /// description for health monitoring purposes.
        /// </summary>
        [DataMember]
        public bool EnableHealthMonitoring
        {
            get
            {
                return _enableHealthMonitoring;
            }
            set
            {
                _enableHealthMonitoring = value;
            }
        }
        
        /// <summary>
        /// When set to true, will engage all hardware services linked to this i2c hardware service.
        /// Clear to have this service start child services separately.
        /// </summary>
        [DataMember]
        public bool StartHardwareServices
        {
            get
            {
                return _startHardwareServices;
            }
            set
            {
                _startHardwareServices = value;
            }
        }
        
        /// <summary>
        /// List of module controllers
        /// </summary>
        [DataMember]
        public System.Collections.Generic.List<Module> RecentModules
        {
            get
            {
                return _recentModules;
            }
            set
            {
                _recentModules = value;
            }
        }
        
        /// <summary>
        /// Catalogue of known module types, each with candidate addresses and validation Tests. On
        /// the wire a null list and an empty list stay different, because a null list writes only a
        /// 0 presence byte.
        /// </summary>
        [DataMember]
        public System.Collections.Generic.List<ModuleType> ModuleTypes
        {
            get
            {
                return _moduleTypes;
            }
            set
            {
                _moduleTypes = value;
            }
        }
        #endregion
        #region StateType public methods
        
        /// <summary>
        /// CopyTo
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            // The as-cast yields null both for a null target and for a target of another type, so
            // either case throws ArgumentException before any field is written.
            StateType typedTarget = target as StateType;
            if (typedTarget == null) throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            typedTarget.ComPort = ComPort;
            typedTarget.PortSpeed = PortSpeed;
            typedTarget.ParityValue = ParityValue;
            typedTarget.DataBits = DataBits;
            typedTarget.StopBitsValue = StopBitsValue;
            typedTarget.LastContact = LastContact;
            typedTarget.Initialised = Initialised;
            typedTarget.IsScanning = IsScanning;
            typedTarget.EnableHealthMonitoring = EnableHealthMonitoring;
            typedTarget.StartHardwareServices = StartHardwareServices;
            // When the source list is null, the target keeps whatever list it already had; CopyTo
            // does not clear it.
            if (RecentModules != null) {
                typedTarget.RecentModules=new System.Collections.Generic.List<Module>(RecentModules.Count);
                foreach (Module recentModulesItem in RecentModules) {
                    // Each entry is cloned so the target never shares Module objects with the
                    // source. Null entries stay null, which keeps list positions aligned.
                    typedTarget.RecentModules.Add( recentModulesItem == null? null : (Module)(recentModulesItem as ICloneable).Clone());
                }
            }
            if (ModuleTypes != null) {
                typedTarget.ModuleTypes=new System.Collections.Generic.List<ModuleType>(ModuleTypes.Count);
                foreach (ModuleType ModuleTypesItem in ModuleTypes) {
                    typedTarget.ModuleTypes.Add( ModuleTypesItem == null? null : (ModuleType)(ModuleTypesItem as ICloneable).Clone());
                }
            }
        }
        /// <summary>
        /// Clone
        /// </summary>
        public virtual object Clone()
        {
            // Value fields and strings are assigned directly; strings are immutable, so sharing
            // them is harmless. Only the two lists are rebuilt.
            StateType cloneObject = new StateType();
            cloneObject.ComPort = ComPort;
            cloneObject.PortSpeed = PortSpeed;
            cloneObject.ParityValue = ParityValue;
            cloneObject.DataBits = DataBits;
            cloneObject.StopBitsValue = StopBitsValue;
            cloneObject.LastContact = LastContact;
            cloneObject.Initialised = Initialised;
            cloneObject.IsScanning = IsScanning;
            cloneObject.EnableHealthMonitoring = EnableHealthMonitoring;
            cloneObject.StartHardwareServices = StartHardwareServices;
            // A null RecentModules stays null in the clone instead of becoming an empty list.
            if (RecentModules != null) {
                cloneObject.RecentModules=new System.Collections.Generic.List<Module>(RecentModules.Count);
                foreach (Module recentModulesItem in RecentModules) {
                    cloneObject.RecentModules.Add( recentModulesItem == null? null : (Module)(recentModulesItem as ICloneable).Clone());
                }
            }
            if (ModuleTypes != null) {
                cloneObject.ModuleTypes=new System.Collections.Generic.List<ModuleType>(ModuleTypes.Count);
                foreach (ModuleType ModuleTypesItem in ModuleTypes) {
                    // Each ModuleType.Clone in turn rebuilds its Tests list and address array, so
                    // the clone shares no mutable data with this state.
                    cloneObject.ModuleTypes.Add( ModuleTypesItem == null? null : (ModuleType)(ModuleTypesItem as ICloneable).Clone());
                }
            }
            return cloneObject;
        }
        /// <summary>
        /// Serialize
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // The presence byte lets Deserialize tell a null port name from a string. BinaryWriter
            // writes the string itself with a length prefix.
            if (ComPort != null) {
                writer.Write((byte)1);
                writer.Write((string)ComPort);
            } else {
                writer.Write((byte)0);
            }
            writer.Write(PortSpeed);
            // Enums are written as their Int32 values, so the numeric values of Parity and
            // StopBits must read back the same on the other side.
            writer.Write((int)ParityValue);
            writer.Write(DataBits);
            writer.Write((int)StopBitsValue);
            // DateTime goes through the DSS helper, and Deserialize must use the matching helper
            // to consume the same number of bytes.
            Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(LastContact,writer);
            // Each of the four flags takes one byte, in this fixed order.
            writer.Write(Initialised);
            writer.Write(IsScanning);
            writer.Write(EnableHealthMonitoring);
            writer.Write(StartHardwareServices);
            // Example: a list of two modules whose second entry is null is written as 1, the Int32
            // count 2, 1 followed by the first module's bytes, then 0.
            if (RecentModules != null) {
                writer.Write((byte)1);
                // The count is written even when it is zero, so an empty list reads back as an
                // empty list rather than null.
                writer.Write(RecentModules.Count);
                for (int i=0; i<RecentModules.Count; i++) {
                    if (RecentModules[i] != null) {
                        writer.Write((byte)1);
                        (RecentModules[i] as IDssSerializable).Serialize(writer);
                    } else { 
                        writer.Write((byte)0);
                    }
                }
            } else {
                writer.Write((byte)0);
            }
            if (ModuleTypes != null) {
                writer.Write((byte)1);
                writer.Write(ModuleTypes.Count);
                for (int i=0; i<ModuleTypes.Count; i++) {
                    if (ModuleTypes[i] != null) {
                        writer.Write((byte)1);
                        (ModuleTypes[i] as IDssSerializable).Serialize(writer);
                    } else { 
                        writer.Write((byte)0);
                    }
                }
            } else {
                writer.Write((byte)0);
            }
        }
        /// <summary>
        /// Deserialize
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // When the presence byte is 0, ComPort is not assigned at all. On a reused object it
            // keeps its old value, and on a new one it stays null.
            if (reader.ReadByte() != 0) {
                ComPort = reader.ReadString();
            }
            PortSpeed = reader.ReadInt32();
            // Any Int32 is cast to the enum without a range check, so unknown values pass straight
            // through.
            ParityValue = (System.IO.Ports.Parity)reader.ReadInt32();
            DataBits = reader.ReadInt32();
            StopBitsValue = (System.IO.Ports.StopBits)reader.ReadInt32();
            LastContact = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
            Initialised = reader.ReadBoolean();
            IsScanning = reader.ReadBoolean();
            EnableHealthMonitoring = reader.ReadBoolean();
            StartHardwareServices = reader.ReadBoolean();
            if (reader.ReadByte() != 0) {
                // The loop runs count times. A zero or negative count gives an empty list, which
                // is still non-null.
                int arrayCount5 = reader.ReadInt32();
                RecentModules = new System.Collections.Generic.List<Module>();
                for (int ii=0; ii<arrayCount5; ii++) {
                    // A null slot is added first and filled only when the entry's presence byte is
                    // set, so absent entries stay null at their original index.
                    RecentModules.Add(null);
                    if (reader.ReadByte() != 0) {
                        // The new Module reads exactly its own fields from the shared reader,
                        // leaving the stream positioned at the next entry's presence byte.
                        RecentModules[ii] = (Module)((IDssSerializable)new Module()).Deserialize(reader);
                    }
                }
            }
            // The ModuleTypes block follows directly after the last RecentModules entry, so a
            // wrong byte count anywhere above shifts every later field.
            if (reader.ReadByte() != 0) {
                int arrayCount6 = reader.ReadInt32();
                ModuleTypes = new System.Collections.Generic.List<ModuleType>();
                for (int ii=0; ii<arrayCount6; ii++) {
                    ModuleTypes.Add(null);
                    if (reader.ReadByte() != 0) {
                        ModuleTypes[ii] = (ModuleType)((IDssSerializable)new ModuleType()).Deserialize(reader);
                    }
                }
            }
            // Returning this lets callers write new T().Deserialize(reader) and cast the result,
            // as the nested reads above do.
            return this;
        }
        #endregion
    }
    
    
    /// <summary>
    /// I2CHardwareReadData
    /// </summary>
    [XmlRootAttribute("GalroroReadDataRequest", Namespace="http://www.robot-electronics.co.uk/2006/10/i2chardware.html")]
    [DataContractAttribute]
    public class GalroroReadDataRequest : ICloneable, IDssSerializable
    {
        
        #region GalroroReadDataRequest private fields
        
        /// <summary>
        /// Command is a single byte and is written without a presence byte, since it can never be
        /// null.
        /// </summary>
        private byte _command;
        private byte[] _data;
        /// <summary>
        /// NumBytes is stored separately from Data.Length; nothing in this type keeps the two
        /// consistent.
        /// </summary>
        private int _numBytes;
        #endregion
        
        #region GalroroReadDataRequest public properties
        
        /// <summary>
        /// ReadData Command
        /// </summary>
        [DataMember]
        public byte Command
        {
            get
            {
                return _command;
            }
            set
            {
                _command = value;
            }
        }
        
        /// <summary>
        /// ReadData Data
        /// </summary>
        [DataMember]
        public byte[] Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
            }
        }
        
        /// <summary>
        /// ReadData Number Bytes
        /// </summary>
        [DataMember]
        public int NumBytes
        {
            get
            {
                return _numBytes;
            }
            set
            {
                _numBytes = value;
            }
        }
        #endregion
        #region GalroroReadDataRequest public methods
        
        /// <summary>
        /// CopyTo
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            GalroroReadDataRequest typedTarget = target as GalroroReadDataRequest;
            if (typedTarget == null) throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            typedTarget.Command = Command;
            if (Data != null) {
                // For a one-dimensional array GetLength(0) equals Length. A fresh array is
                // allocated so the target does not share the source's buffer.
                typedTarget.Data = new byte[Data.GetLength(0)];
                // BlockCopy counts in bytes, and for a byte array that equals the element count.
                System.Buffer.BlockCopy(Data, 0, typedTarget.Data, 0, Data.GetLength(0));
            }
            // As in StateType, a null Data leaves the target's Data unchanged instead of clearing
            // it.
            typedTarget.NumBytes = NumBytes;
        }
        /// <summary>
        /// Clone
        /// </summary>
        public virtual object Clone()
        {
            GalroroReadDataRequest cloneObject = new GalroroReadDataRequest();
            cloneObject.Command = Command;
            if (Data != null) {
                cloneObject.Data = new byte[Data.GetLength(0)];
                System.Buffer.BlockCopy(Data, 0, cloneObject.Data, 0, Data.GetLength(0));
            }
            cloneObject.NumBytes = NumBytes;
            return cloneObject;
        }
        /// <summary>
        /// Serialize
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // Field order on the wire is Command, then the Data block, then NumBytes.
            writer.Write(Command);
            if (Data != null) {
                writer.Write((byte)1);
                // The Int32 length goes before the raw bytes. Example: Command 5, Data of two
                // bytes and any NumBytes gives 1 + 1 + 4 + 2 + 4 = 12 bytes in total.
                writer.Write(Data.Length);
                writer.Write(Data);
            } else {
                writer.Write((byte)0);
            }
            writer.Write(NumBytes);
        }
        /// <summary>
        /// Deserialize
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            Command = reader.ReadByte();
            if (reader.ReadByte() != 0) {
                int arrayCount0 = reader.ReadInt32();
                // ReadBytes returns a shorter array instead of throwing when the stream ends
                // early; the following ReadInt32 would then fail.
                Data = reader.ReadBytes(arrayCount0);
            }
            // NumBytes is read last, which matches its position after the Data block in Serialize.
            NumBytes = reader.ReadInt32();
            return this;
        }
        #endregion
    }
    
    /// <summary>
    /// I2CHardwareModule
    /// </summary>
    [DataContractAttribute]
    [XmlRootAttribute("Module", Namespace="http://www.robot-electronics.co.uk/2006/10/i2chardware.html")]
    public class Module : ICloneable, IDssSerializable
    {
        
        #region Module private fields
        
        /// <summary>
        /// All four string fields of Module may be null, and each gets its own presence byte when
        /// serialized.
        /// </summary>
        private string _name;
        private string _moduleTypeName;
        private string _moduleContract;
        /// <summary>
        /// The address is a single byte and is written raw, with no presence marker.
        /// </summary>
        private byte _i2CAddress;
        private System.DateTime _timestamp;
        private string _activeService;
        /// <summary>
        /// The three counters are Int64 values and take eight bytes each on the wire.
        /// </summary>
        private long _writeCount;
        private long _readCount;
        private long _errorCount;
        #endregion
        
        #region Module public properties
        
        /// <summary>
        /// Name of the module.
        /// </summary>
        [DataMember]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        
        /// <summary>
        /// Module Type Name.
        /// </summary>
        [DataMember]
        public string ModuleTypeName
        {
            get
            {
                return _moduleTypeName;
            }
            set
            {
                _moduleTypeName = value;
            }
        }
        
        /// <summary>
        /// Module Contract
        /// </summary>
        [DataMember]
        public string ModuleContract
        {
            get
            {
                return _moduleContract;
            }
            set
            {
                _moduleContract = value;
            }
        }
        
        /// <summary>
        /// I2C Address of the module.
        /// </summary>
        [DataMember]
        public byte I2CAddress
        {
            get
            {
                return _i2CAddress;
            }
            set
            {
                _i2CAddress = value;
            }
        }
        
        /// <summary>
        /// Time of last detection
        /// </summary>
        [DataMember]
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
        
        /// <summary>
        /// Identifies the service that is currently using this device
        /// </summary>
        [DataMember]
        public string ActiveService
        {
            get
            {
                return _activeService;
            }
            set
            {
                _activeService = value;
            }
        }
        
        /// <summary>
        /// Number of Successful Write Operations
        /// </summary>
        [DataMember]
        public long WriteCount
        {
            get
            {
                return _writeCount;
            }
            set
            {
                _writeCount = value;
            }
        }
        
        /// <summary>
        /// Number of Successful Read Operations
        /// </summary>
        [DataMember]
        public long ReadCount
        {
            get
            {
                return _readCount;
            }
            set
            {
                _readCount = value;
            }
        }
        
        /// <summary>
        /// Number of Errors
        /// </summary>
        [DataMember]
        public long ErrorCount
        {
            get
            {
                return _errorCount;
            }
            set
            {
                _errorCount = value;
            }
        }
        #endregion
        #region Module public methods
        
        /// <summary>
        /// CopyTo
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            Module typedTarget = target as Module;
            if (typedTarget == null) throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            // Module holds only strings and value types, so copying each field is a full copy; no
            // nested objects need cloning.
            typedTarget.Name = Name;
            typedTarget.ModuleTypeName = ModuleTypeName;
            typedTarget.ModuleContract = ModuleContract;
            typedTarget.I2CAddress = I2CAddress;
            typedTarget.Timestamp = Timestamp;
            typedTarget.ActiveService = ActiveService;
            typedTarget.WriteCount = WriteCount;
            typedTarget.ReadCount = ReadCount;
            typedTarget.ErrorCount = ErrorCount;
        }
        /// <summary>
        /// Clone
        /// </summary>
        public virtual object Clone()
        {
            // Clone builds an independent Module whose fields match this one; shared strings
            // cannot be changed in place.
            Module cloneObject = new Module();
            cloneObject.Name = Name;
            cloneObject.ModuleTypeName = ModuleTypeName;
            cloneObject.ModuleContract = ModuleContract;
            cloneObject.I2CAddress = I2CAddress;
            cloneObject.Timestamp = Timestamp;
            cloneObject.ActiveService = ActiveService;
            cloneObject.WriteCount = WriteCount;
            cloneObject.ReadCount = ReadCount;
            cloneObject.ErrorCount = ErrorCount;
            return cloneObject;
        }
        /// <summary>
        /// Serialize
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // Name, ModuleTypeName and ModuleContract each take a presence byte plus an optional
            // string, in that order, before the address.
            if (Name != null) {
                writer.Write((byte)1);
                writer.Write((string)Name);
            } else {
                writer.Write((byte)0);
            }
            if (ModuleTypeName != null) {
                writer.Write((byte)1);
                writer.Write((string)ModuleTypeName);
            } else {
                writer.Write((byte)0);
            }
            if (ModuleContract != null) {
                writer.Write((byte)1);
                writer.Write((string)ModuleContract);
            } else {
                writer.Write((byte)0);
            }
            // Between the contract string and ActiveService come the raw address byte and then the
            // DateTime.
            writer.Write(I2CAddress);
            Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(Timestamp,writer);
            if (ActiveService != null) {
                writer.Write((byte)1);
                writer.Write((string)ActiveService);
            } else {
                writer.Write((byte)0);
            }
            // Counters are written last, so the minimal record with all strings null is four
            // presence bytes, one address byte, the DateTime and 24 counter bytes.
            writer.Write(WriteCount);
            writer.Write(ReadCount);
            writer.Write(ErrorCount);
        }
        /// <summary>
        /// Deserialize
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // Each string is assigned only when its presence byte is set; otherwise the property
            // keeps its current value.
            if (reader.ReadByte() != 0) {
                Name = reader.ReadString();
            }
            if (reader.ReadByte() != 0) {
                ModuleTypeName = reader.ReadString();
            }
            if (reader.ReadByte() != 0) {
                ModuleContract = reader.ReadString();
            }
            // Reading one byte here matches the single byte that Serialize writes for I2CAddress.
            I2CAddress = reader.ReadByte();
            Timestamp = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
            if (reader.ReadByte() != 0) {
                ActiveService = reader.ReadString();
            }
            // The three counters are read in the order write, read, error, the same order
            // Serialize uses.
            WriteCount = reader.ReadInt64();
            ReadCount = reader.ReadInt64();
            ErrorCount = reader.ReadInt64();
            return this;
        }
        #endregion
    }
    
    /// <summary>
    /// Module Types
    /// </summary>
    [DataContractAttribute]
    [XmlRootAttribute("ModuleType", Namespace="http://www.robot-electronics.co.uk/2006/10/i2chardware.html")]
    public class ModuleType : ICloneable, IDssSerializable
    {
        
        #region ModuleType private fields
        
        private string _name;
        private string _type;
        /// <summary>
        /// Candidate addresses are held as a byte array that may be null. Clone and CopyTo allocate
        /// a new array instead of sharing it.
        /// </summary>
        private byte[] _possibleI2CAddresses;
        private string _moduleContract;
        /// <summary>
        /// The Tests list may be null, and its entries may be null too; both cases are preserved
        /// through cloning and serialization.
        /// </summary>
        private System.Collections.Generic.List<Test> _tests;
        #endregion
        
        #region ModuleType public properties
        
        /// <summary>
        /// Name of the module type.
        /// </summary>
        [DataMember]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        
        /// <summary>
        /// Type of the module.
        /// </summary>
        [DataMember]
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
        
        /// <summary>
        /// Possible I2C Addresses of the module
        /// </summary>
        [DataMember]
        public byte[] PossibleI2CAddresses
        {
            get
            {
                return _possibleI2CAddresses;
            }
            set
            {
                _possibleI2CAddresses = value;
            }
        }
        
        /// <summary>
        /// Module Contract
        /// </summary>
        [DataMember]
        public string ModuleContract
        {
            get
            {
                return _moduleContract;
            }
            set
            {
                _moduleContract = value;
            }
        }
        
        /// <summary>
        /// List of registers to read from to validate the module
        /// </summary>
        [DataMember]
        public System.Collections.Generic.List<Test> Tests
        {
            get
            {
                return _tests;
            }
            set
            {
                _tests = value;
            }
        }
        #endregion
        #region ModuleType public methods
        
        /// <summary>
        /// CopyTo
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            ModuleType typedTarget = target as ModuleType;
            if (typedTarget == null) throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            // Name, Type and ModuleContract are reference-copied; the address array and Tests list
            // are rebuilt below.
            typedTarget.Name = Name;
            typedTarget.Type = Type;
            // A null address array leaves the target's existing array in place.
            if (PossibleI2CAddresses != null) {
                typedTarget.PossibleI2CAddresses = new byte[PossibleI2CAddresses.GetLength(0)];
                System.Buffer.BlockCopy(PossibleI2CAddresses, 0, typedTarget.PossibleI2CAddresses, 0, PossibleI2CAddresses.GetLength(0));
            }
            typedTarget.ModuleContract = ModuleContract;
            if (Tests != null) {
                typedTarget.Tests=new System.Collections.Generic.List<Test>(Tests.Count);
                foreach (Test TestsItem in Tests) {
                    // Each Test is cloned, so editing a Test's limits on the target does not
                    // change the source.
                    typedTarget.Tests.Add( TestsItem == null? null : (Test)(TestsItem as ICloneable).Clone());
                }
            }
        }
        /// <summary>
        /// Clone
        /// </summary>
        public virtual object Clone()
        {
            // Clone mirrors CopyTo but always starts from a new object, so null source fields stay
            // null here.
            ModuleType cloneObject = new ModuleType();
            cloneObject.Name = Name;
            cloneObject.Type = Type;
            if (PossibleI2CAddresses != null) {
                cloneObject.PossibleI2CAddresses = new byte[PossibleI2CAddresses.GetLength(0)];
                System.Buffer.BlockCopy(PossibleI2CAddresses, 0, cloneObject.PossibleI2CAddresses, 0, PossibleI2CAddresses.GetLength(0));
            }
            cloneObject.ModuleContract = ModuleContract;
            if (Tests != null) {
                cloneObject.Tests=new System.Collections.Generic.List<Test>(Tests.Count);
                foreach (Test TestsItem in Tests) {
                    cloneObject.Tests.Add( TestsItem == null? null : (Test)(TestsItem as ICloneable).Clone());
                }
            }
            return cloneObject;
        }
        /// <summary>
        /// Serialize
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // Wire order is Name, Type, the address block, ModuleContract, then the Tests block.
            if (Name != null) {
                writer.Write((byte)1);
                writer.Write((string)Name);
            } else {
                writer.Write((byte)0);
            }
            if (Type != null) {
                writer.Write((byte)1);
                writer.Write((string)Type);
            } else {
                writer.Write((byte)0);
            }
            // The address list uses the same presence byte and length prefix as the byte arrays in
            // GalroroReadDataRequest.
            if (PossibleI2CAddresses != null) {
                writer.Write((byte)1);
                writer.Write(PossibleI2CAddresses.Length);
                writer.Write(PossibleI2CAddresses);
            } else {
                writer.Write((byte)0);
            }
            if (ModuleContract != null) {
                writer.Write((byte)1);
                writer.Write((string)ModuleContract);
            } else {
                writer.Write((byte)0);
            }
            // Example: two non-null Tests give 1, the count 2, then two entries of one marker byte
            // plus three Test bytes, 13 bytes in all.
            if (Tests != null) {
                writer.Write((byte)1);
                writer.Write(Tests.Count);
                for (int i=0; i<Tests.Count; i++) {
                    if (Tests[i] != null) {
                        writer.Write((byte)1);
                        (Tests[i] as IDssSerializable).Serialize(writer);
                    } else { 
                        writer.Write((byte)0);
                    }
                }
            } else {
                writer.Write((byte)0);
            }
        }
        /// <summary>
        /// Deserialize
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // Reads must follow the same order as Serialize: Name, Type, addresses, contract,
            // Tests.
            if (reader.ReadByte() != 0) {
                Name = reader.ReadString();
            }
            if (reader.ReadByte() != 0) {
                Type = reader.ReadString();
            }
            // The Int32 count gives the number of address bytes that follow directly.
            if (reader.ReadByte() != 0) {
                int arrayCount2 = reader.ReadInt32();
                PossibleI2CAddresses = reader.ReadBytes(arrayCount2);
            }
            if (reader.ReadByte() != 0) {
                ModuleContract = reader.ReadString();
            }
            // Entries are rebuilt one slot at a time, keeping null entries where their marker byte
            // is 0.
            if (reader.ReadByte() != 0) {
                int arrayCount5 = reader.ReadInt32();
                Tests = new System.Collections.Generic.List<Test>();
                for (int ii=0; ii<arrayCount5; ii++) {
                    Tests.Add(null);
                    if (reader.ReadByte() != 0) {
                        // Each Test reads exactly three bytes, so the reader then sits on the next
                        // entry's marker byte.
                        Tests[ii] = (Test)((IDssSerializable)new Test()).Deserialize(reader);
                    }
                }
            }
            // Returning this matches the other Deserialize methods, which cast the returned object
            // to the concrete type.
            return this;
        }
        #endregion
    }
    
    /// <summary>
    /// Galroro validation test
    /// </summary>
    [DataContractAttribute]
    [XmlRootAttribute("Test", Namespace="http://www.robot-electronics.co.uk/2006/10/i2chardware.html")]
    public class Test : ICloneable, IDssSerializable
    {
        
        #region Test private fields
        
        /// <summary>
        /// A Test names one register and an inclusive-sounding byte range, but this type does not
        /// check that MinValue is at most MaxValue.
        /// </summary>
        private byte _registerAddress;
        private byte _minValue;
        private byte _maxValue;
        #endregion
        
        #region Test public properties
        
        /// <summary>
        /// Device Register to Read
        /// </summary>
        [DataMember]
        public byte RegisterAddress
        {
            get
            {
                return _registerAddress;
            }
            set
            {
                _registerAddress = value;
            }
        }
        
        /// <summary>
        /// Minimum value when reading this register.
        /// </summary>
        [DataMember]
        public byte MinValue
        {
            get
            {
                return _minValue;
            }
            set
            {
                _minValue = value;
            }
        }
        
        /// <summary>
        /// Maximum value when reading this register.
        /// </summary>
        [DataMember]
        public byte MaxValue
        {
            get
            {
                return _maxValue;
            }
            set
            {
                _maxValue = value;
            }
        }
        #endregion
        #region Test public methods
        
        /// <summary>
        /// CopyTo
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            Test typedTarget = target as Test;
            if (typedTarget == null) throw new System.ArgumentException("CopyTo({0}) requires type {0}", GetType().FullName);
            // All three fields are bytes, so CopyTo is a complete copy with nothing nested to
            // clone.
            typedTarget.RegisterAddress = RegisterAddress;
            typedTarget.MinValue = MinValue;
            typedTarget.MaxValue = MaxValue;
        }
        /// <summary>
        /// Clone
        /// </summary>
        public virtual object Clone()
        {
            // Clone returns a separate Test with the same register and limits.
            Test cloneObject = new Test();
            cloneObject.RegisterAddress = RegisterAddress;
            cloneObject.MinValue = MinValue;
            cloneObject.MaxValue = MaxValue;
            return cloneObject;
        }
        /// <summary>
        /// Serialize
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // A Test is a fixed three-byte record with no presence bytes, because all of its
            // fields are value types.
            writer.Write(RegisterAddress);
            writer.Write(MinValue);
            writer.Write(MaxValue);
        }
        /// <summary>
        /// Deserialize
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // The bytes are read in the same order they were written: register, minimum, maximum.
            RegisterAddress = reader.ReadByte();
            MinValue = reader.ReadByte();
            MaxValue = reader.ReadByte();
            // Returns this so ModuleType.Deserialize can cast the result straight into its list
            // slot.
            return this;
        }
        #endregion
    }
}
