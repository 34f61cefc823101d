namespace Galroro.Services.SRF235.Hardware
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using Microsoft.Ccr.Core;
	using Microsoft.Dss.Core.Attributes;
	using Microsoft.Dss.ServiceModel.Dssp;
	using Microsoft.Dss.Core.DsspHttp;
	using W3C.Soap;
	
	/// <summary>
	/// SRF235 Hardware Contract class
	/// </summary>
	public sealed class Contract
	{
		/// <summary>
		/// Service namespace
		/// </summary>
		[DataMember]
		public const String Identifier = "http://www.robot-electronics.co.uk/2006/10/srf235hardware.html";
	}
	
	
	/// <summary>
	/// SRF235 Hardware State
	/// </summary>
	[DataContract]
	public class SRF235HardwareState
	{
		/// <summary>
		/// List of PIC Module Records
		/// </summary>
		private List<Module> _modules;

		[DataMember]
		public List<Module> Modules
		{
			get { return _modules; }
			set { _modules = value; }
		}

		public SRF235HardwareState()
		{
			// Start with an empty list so handlers can add modules without a null check; a Replace
			// may still set Modules to null through the setter.
			this.Modules = new List<Module>();
		}

	
	}

	[DataContract, DataMemberConstructor]
	public class Module : ICloneable
	{
		// Create a module with address 'i2cAddress' and default values.
		public Module(byte i2cAddress)
		{	
			I2CAddress = i2cAddress;
			// -1 marks a module that has not yet returned a reading, since a real range in cm is
			// never negative.
			Range = -1;
			EnablePolling = true;
			// The constructor's 1000 ms overrides the field initializer's 250, so modules built
			// with an address poll once per second; only the parameterless constructor keeps 250.
			PollDelay = 1000;	// 1 second default
			// new DateTime() is DateTime.MinValue, which stands for "never read" until the first
			// reply sets it.
			Timestamp = new DateTime();
		}

		private bool _enablePolling;
		/// <summary>
		/// Enable Polling of the sensor.
		/// </summary>
		[DataMember]
		public bool EnablePolling
		{
			get { return _enablePolling; }
			set { _enablePolling = value; }
		}

		private int _pollDelay = 250;
		/// <summary>
		/// Default Polling interval is 250Ms = 4 polls per second. 
		/// </summary>
		[DataMember]
		public int PollDelay
		{
			get { return _pollDelay; }
			set { _pollDelay = value; }
		}

		private byte _i2CAddress;
		/// <summary>
		/// The I2C Address is the Module's I2C address, which we poll
		/// </summary>
		[DataMember]
		public byte I2CAddress
		{
			get { return _i2CAddress; }
			set { _i2CAddress = value; }
		}

		private int _range;
		/// <summary>
		/// Range of last reply (in cm)
		/// </summary>
		[DataMember]
		public int Range
		{
			get { return _range; }
			set { _range = value; }
		}

		private DateTime _timestamp;
		/// <summary>
		/// Timestamp per sensor.
		/// </summary>
		[DataMember]
		public DateTime Timestamp
		{
			get { return _timestamp; }
			set { _timestamp = value; }
		}

		#region The constructors and Clone() method
		/// <summary>
		/// Used by serialization and by Clone; leaves EnablePolling false, Range 0 and PollDelay
		/// 250, unlike the byte constructor.
		/// </summary>
		public Module()
		{ }
			
		/// <summary>
		/// Copies every data member field by field; all are value types, so the clone shares no
		/// state with the original. Any new data member must be added here too or it is lost in the
		/// copy.
		/// </summary>
		public object Clone()
		{
			Module m = new Module();
			m.I2CAddress = this.I2CAddress;
			m.EnablePolling = this.EnablePolling;
			m.PollDelay = this.PollDelay;
			m.Range = this.Range;
			m.Timestamp = this.Timestamp;
			return m;
		}
		#endregion
	}

	/// <summary>
	/// SRF235 operations port
	/// </summary>
	public class SRF235HardwareOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace, HttpGet, HttpPost, ConfigureSensorPolling, SensorInput, ChangeI2CAddress, SelectiveSubscribe, Subscribe>
	{
	
	}
	
	/// <summary>
	/// Port for managing polling loops
	/// </summary>
	public class HardwarePort : PortSet<PollSensor, Fault>
	{
	}

	/// <summary>
	/// SRF235 Get Operation
	/// </summary>
	public class Get : Microsoft.Dss.ServiceModel.Dssp.Get<GetRequestType, PortSet<SRF235HardwareState, Fault>>
	{

	}
	
	/// <summary>
	/// SRF235 Replace Operation
	/// </summary>
	public class Replace : Microsoft.Dss.ServiceModel.Dssp.Replace<SRF235HardwareState, PortSet<DefaultReplaceResponseType, Fault>>
	{ }
	
	/// <summary>
	/// PollAll message
	/// Sends a broadcast address request message (0x00), then polls each in turn for results
	/// </summary>
	[Description("Sends out a broadcast ping request, then polls each sensor in turn for its latest reading")]
	public class PollAll : Submit<PollAllRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		/// <summary>
		/// The request body always carries All = true; the message has no way to poll a subset.
		/// </summary>
		public PollAll() : base(new PollAllRequest()) { }
	}

	/// <summary>
	/// PollAll request body
	/// </summary>
	[DataContract, Description("The body of the PollAll method")]
	public class PollAllRequest
	{
		/// <summary>
		/// Defaults to true so a body built without arguments means "poll every module".
		/// </summary>
		[DataMember]
		public Boolean All = true;
	}

	
	/// <summary>
	///  PollSensor message
	/// </summary>
	[Description("Polls the specified module for its latest readings")]
	public class PollSensor : Update<PollSensorRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		/// <summary>
		/// Parameterless constructors on these messages leave the body null; they exist for
		/// deserialization, and senders should use the overload that takes the address.
		/// </summary>
		public PollSensor() { }
		/// <summary>
		/// The byte is the module's current I2C address, the key used to find it in the state's
		/// Modules list.
		/// </summary>
		public PollSensor(byte i2cAddress) : base(new PollSensorRequest(i2cAddress))
		{ }
	}

	/// <summary>
	/// PollSensor Request Body
	/// </summary>
	[DataContract, Description("The body of the Poll Sensor method")]
	public class PollSensorRequest
	{
		private byte _I2CAddress;
		[DataMember]
		public byte I2CAddress
		{
			get { return _I2CAddress; }
			set { _I2CAddress = value; }
		}

		public PollSensorRequest() { }
		public PollSensorRequest(byte i2cAddress)
		{
			_I2CAddress = i2cAddress;
		}
	}


	/// <summary>
	///  SensorInput message
	/// </summary>
	[Description("Internal message used to update the state after polling a sensor")]
	public class SensorInput : Update<Module, PortSet<DefaultUpdateResponseType, Fault>>
	{
		public SensorInput() { }
		/// <summary>
		/// The Module passed in becomes the update body as is, so the sender should pass a clone
		/// rather than the entry held in state.
		/// </summary>
		public SensorInput(Module m): base(m)
		{ }
	}

	/// <summary>
	///  AllSensorInput message
	/// </summary>
	[Description("Internal message which updates state after a PollAll")]
	public class AllSensorInput : Update<AllSensorInputRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		public AllSensorInput() { }
		/// <summary>
		/// The list reference is stored directly, not copied; later changes by the sender show up
		/// in the message.
		/// </summary>
		public AllSensorInput(List<Module> modules) : base(new AllSensorInputRequest(modules))
		{ }
	}

	/// <summary>
	/// The body of the AllSensorInput method
	/// </summary>
	[DataContract, Description("The body of the AllSensorInput method")]
	public class AllSensorInputRequest
	{
		// The list of newly updated Modules
		[DataMember]
		public List<Module> UpdatedModules;
		public AllSensorInputRequest() { }
		public AllSensorInputRequest(List<Module> modules)
		{
			this.UpdatedModules = modules;
		}
	}

	/// <summary>
	/// ModuleTimer
	/// </summary>

	[DataContract]
	public class ModuleTimer
	{
		private byte _I2CAddress;
		[DataMember]
		public byte I2CAddress
		{
			get { return _I2CAddress; }
			set { _I2CAddress = value; }
		}

		private DateTime _timeSignal;
		[DataMember]
		public DateTime TimeSignal
		{
			get { return _timeSignal; }
			set { _timeSignal = value; }
		}

		public ModuleTimer() { }
		/// <summary>
		/// Pairs an address with the time a poll was scheduled for it, so a stale timer for the
		/// same address can be told apart from the current one.
		/// </summary>
		public ModuleTimer(byte i2CAddress, DateTime time)	// Good news. DateTime is serializable.
		{
			I2CAddress = i2CAddress;
			TimeSignal = time;
		}
	}

	/// <summary>
	///  ConfigureSensorPolling message
	/// </summary>
	[Description("Configures the polling for a sensor")]
	public class ConfigureSensorPolling : Update<ConfigureSensorPollingRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		public ConfigureSensorPolling() { }
		/// <summary>
		/// pollDelay is in milliseconds, the same unit as Module.PollDelay.
		/// </summary>
		public ConfigureSensorPolling(byte i2cAddress, bool enablePolling, int pollDelay) : base(new ConfigureSensorPollingRequest(i2cAddress, enablePolling, pollDelay))
		{ }
	}

	/// <summary>
	/// ConfigureSensorPolling Request Body
	/// </summary>
	[DataContract, Description("Body of the ConfigureSensorPolling method")]
	public class ConfigureSensorPollingRequest
	{
		[DataMember]
		public byte I2CAddress;
		[DataMember]
		public bool EnablePolling;
		[DataMember]
		public int PollDelay;		
		public ConfigureSensorPollingRequest() { }
		public ConfigureSensorPollingRequest(byte i2cAddress, bool enablePolling, int pollDelay)
		{
			I2CAddress = i2cAddress;
			EnablePolling = enablePolling;
			PollDelay = pollDelay;
		}
	}

	/// <summary>
	///  ChangeI2CAddress
	/// </summary>
	[Description("Changes the I2C Address of the specified module")]
	public class ChangeI2CAddress : Update<ChangeI2CAddressRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		public ChangeI2CAddress() { }
		/// <summary>
		/// Both addresses are raw I2C bytes; the old one selects the module, the new one replaces
		/// it in state.
		/// </summary>
		public ChangeI2CAddress(byte oldi2cAddress, byte newi2cAddress) : base(new ChangeI2CAddressRequest(oldi2cAddress, newi2cAddress))
		{}
	}

	/// <summary>
	/// ChangeI2CAddressRequest Request Body
	/// </summary>
	[DataContract, Description("Body of the ChangeI2CAddress method")]
	public class ChangeI2CAddressRequest
	{
		[DataMember]
		public byte Old_I2CAddress;
		[DataMember]
		public byte New_I2CAddress;
		public ChangeI2CAddressRequest() { }
		public ChangeI2CAddressRequest(byte oldi2cAddress, byte newi2cAddress)
		{
			Old_I2CAddress = oldi2cAddress;
			New_I2CAddress = newi2cAddress;
		}
	}

	/// <summary>
	/// The standard Subscribe operation
	/// </summary>
	public class Subscribe : Microsoft.Dss.ServiceModel.Dssp.Subscribe<SubscribeRequestType, PortSet<SubscribeResponseType, Fault>>
	{}

	/// <summary>
	/// A Selective Subscribe allows us to specify which changes we care to hear about.
	/// In this case, I2C Addresses.
	/// </summary>
	public class SelectiveSubscribe : Microsoft.Dss.ServiceModel.Dssp.Subscribe<MySubscribeRequestType, PortSet<SubscribeResponseType, Fault>>
	{}

	/// <summary>
	/// Extends the standard subscribe body with the list of addresses whose changes the subscriber
	/// wants to hear; an empty or null array carries no addresses.
	/// </summary>
	[DataContract]
	public class MySubscribeRequestType : SubscribeRequestType
	{
		[DataMember]
		public byte[] I2CAddresses;
	}
}
