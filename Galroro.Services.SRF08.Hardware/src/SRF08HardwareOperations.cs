using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

using pm = Microsoft.Robotics.PhysicalModel.Proxy;

namespace Galroro.Services.SRF08.Hardware
{
	/// <summary>
	/// Initial Hardware State operations
	/// </summary>
	public class SRF08HardwareOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace, HttpGet, HttpPost, ConfigureSensorPolling, SensorInput, AllSensorInput, ChangeI2CAddress, SelectiveSubscribe, Subscribe, SetSonarProperties>
	{ }
	#region Main operations
	/// <summary>
	/// SRF08HardwareService get operation
	/// </summary>
	public class Get : Get<GetRequestType, PortSet<SRF08HardwareState, Fault>> { }

	/// <summary>
	/// SRF08HardwareService replace operation
	/// </summary>
	public class Replace : Replace<SRF08HardwareState, PortSet<DefaultReplaceResponseType, Fault>> { };
	#endregion

	// API Messages
	#region Public SRF08 module API message defintions

	#region Poll

	/// <summary>
	/// Broadcast ping, then poll each sensor for its latest reading
	/// </summary>
	[Description("Sends out a broadcast ping request, then polls each sensor in turn for its latest reading")]
	public class PollAll : Submit<PollAllRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		public PollAll() : base(new PollAllRequest()) { }
	}
	/// <summary>
	/// The body of the PollAll method
	/// </summary>
	[DataContract]
	[Description("The body of the PollAll method")]
	public class PollAllRequest
	{
		/// <summary>
		/// Tells the service to poll all enabled sensors
		/// </summary>
		[DataMember]
		public bool All = true;
	}
	/// <summary>
	/// Poll a specific module
	/// </summary>
	[Description("Polls the specified module for its latest readings")]
	public class PollSensor : Update<PollSensorRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		/// <summary>
		/// Parameterless constructor for deserialization; the request body is left to the base
		/// Update type.
		/// </summary>
		public PollSensor()
			: base() { }

		/// <summary>
		/// Polls the specified sensor
		/// </summary>
		/// <param name="i2cAddress">The address of the sensor to poll</param>
		public PollSensor(byte i2cAddress)
			: base(new PollSensorRequest(i2cAddress)) { }
	}
	/// <summary>
	/// The body of the Poll Sensor method
	/// </summary>
	[DataContract]
	[Description("The body of the Poll Sensor method")]
	public class PollSensorRequest
	{
		/// <summary>
		/// This address selects the module to poll. It must match the I2CAddress of a module in the
		/// state's Modules list.
		/// </summary>
		byte _I2CAddress;               // The I2C address of the sensor to poll

		/// <summary>
		/// Empty constructor for use by deserialization
		/// </summary>
		public PollSensorRequest()
		{ }

		/// <summary>
		/// Constructor to set up the Poll Sensor request
		/// </summary>
		/// <param name="i2cAddress"></param>
		public PollSensorRequest(byte i2cAddress)
		{
			_I2CAddress = i2cAddress;
		}

		/// <summary>
		/// The I2C address of the sensor to poll
		/// </summary>
		[DataMember]
		public byte I2CAddress
		{
			get { return _I2CAddress; }
			set { _I2CAddress = value; }
		}
	}

	#endregion

	#region New Sensor State

	/// <summary>
	/// Update an individual sensors state
	/// </summary>
	[Description("Internal message used to update the state after polling a sensor")]
	public class SensorInput : Update<Module, PortSet<DefaultUpdateResponseType, Fault>>
	{
		/// <summary>
		/// Default constructor for updating state of an individual sensor
		/// </summary>
		public SensorInput() : base() { }
		/// <summary>
		/// Constructor which takes the module to be updated
		/// </summary>
		/// <param name="m"></param>
		public SensorInput(Module m) : base(m) { }
	}

	#endregion

	#region All SensorInput

	/// <summary>
	/// Update all sensors state message definition
	/// </summary>
	[Description("Internal message which updates state after a PollAll")]
	public class AllSensorInput : Update<AllSensorInputRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		/// <summary>
		/// Default constructor stub for updating the state of all sensors
		/// </summary>
		public AllSensorInput()
			: base() { }

		/// <summary>
		/// Constructor which takes a hardware state containing the sensors to be updated
		/// </summary>
		/// <param name="modules">The modules which have been polled</param>
		public AllSensorInput(List<Module> modules)
			: base(new AllSensorInputRequest(modules)) { }
	}

	/// <summary>
	/// The body of the AllSensorInput method
	/// </summary>
	[DataContract]
	[Description("The body of the AllSensorInput method")]
	public class AllSensorInputRequest
	{
		/// <summary>
		/// The constructor stores the caller's list itself, not a copy. Later changes to that list
		/// are visible through this request.
		/// </summary>
		[DataMember]
		public List<Module> UpdatedModules;	// Modules which have been updated

		/// <summary>
		/// Empty constructor for use by deserialization
		/// </summary>
		public AllSensorInputRequest()
		{ }

		/// <summary>
		/// Constructor which takes the sensors to be updated
		/// </summary>
		/// <param name="modules"></param>
		public AllSensorInputRequest(List<Module> modules)
		{

			// A null list is stored as given; no empty list is substituted.
			UpdatedModules = modules;
		}
	}
	#endregion

	#region ModuleTimer Object

	/// <summary>
	/// Used in ConfigureSensorPolling to trigger changes in polling behaviour
	/// </summary>
	[DataContract]
	public class ModuleTimer
	{
		/// <summary>
		/// Identifies which module the timer event belongs to, matching Module.I2CAddress.
		/// </summary>
		byte _I2CAddress;					// I2C address of module to poll
		/// <summary>
		/// Holds the time the timer first sent the message, so a handler can compare it against the
		/// current time or the module's PollDelay.
		/// </summary>
		DateTime _timeSignal;				// Time signal

		/// <summary>
		/// Timer signal marking the time when the timer first sent this message
		/// </summary>
		[DataMember]
		public DateTime TimeSignal
		{
			get { return _timeSignal; }
			set { _timeSignal = value; }
		}
		/// <summary>
		/// I2C Address of module which requires polling
		/// </summary>
		[DataMember]
		public byte I2CAddress
		{
			get { return _I2CAddress; }
			set { _I2CAddress = value; }
		}
		/// <summary>
		/// Default Constructor
		/// </summary>
		public ModuleTimer()
		{ }
		/// <summary>
		/// Constructor wwhich sets the I2C address and time for this timer event
		/// </summary>
		/// <param name="i2CAddress">I2C Address</param>
		/// <param name="time">time of firing of this event</param>
		public ModuleTimer(byte i2CAddress, DateTime time)
		{
			// Assigned through the properties, so any logic later added to the setters also
			// applies here.
			this.I2CAddress = i2CAddress;
			this.TimeSignal = time;
		}
	}

	#endregion

	#region ConfigurePolling

	/// <summary>
	/// Configures the polling settings for an individual SRF08 sensor
	/// </summary>
	[Description("Configures the polling for a sensor")]
	public class ConfigureSensorPolling : Update<ConfigureSensorPollingRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		public ConfigureSensorPolling() : base() { }

		/// <summary>
		/// Constructor which allows the enabling and disabling of polling on a per sensor basis
		/// </summary>
		/// <param name="i2cAddress">I2C address of the sensor to be configured</param>
		/// <param name="enablePolling">True if polling is to be enabled</param>
		/// <param name="pollDelay">Polling interval when polling is enabled</param>
		public ConfigureSensorPolling(byte i2cAddress, bool enablePolling, int pollDelay)
			: base(new ConfigureSensorPollingRequest(i2cAddress, enablePolling, pollDelay)) { }

	}
	/// <summary>
	/// The body of the ConfigureSensorPolling method
	/// </summary>
	[DataContract]
	[Description("Body of the ConfigureSensorPolling method")]
	public class ConfigureSensorPollingRequest
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		public ConfigureSensorPollingRequest() { }

		/// <summary>
		/// Constructor which allows the enabling and disabling of polling on a per sensor basis
		/// </summary>
		/// <param name="i2cAddress">I2C address of the sensor to be configured</param>
		/// <param name="enablePolling">True if polling is to be enabled</param>
		/// <param name="pollDelay">Polling interval when polling is enabled</param>
		public ConfigureSensorPollingRequest(byte i2cAddress, bool enablePolling, int pollDelay)
		{
			// The address is the lookup key for the module whose polling settings change; the
			// other two values replace that module's EnablePolling and PollDelay.
			I2CAddress = i2cAddress;
			EnablePolling = enablePolling;
			// Milliseconds, matching Module.PollDelay, whose default is 1000.
			PollDelay = pollDelay;
		}
		/// <summary>
		/// Public fields rather than properties; all three are serialized as data members.
		/// </summary>
		[DataMember]
		public byte I2CAddress;
		[DataMember]
		public bool EnablePolling;
		[DataMember]
		public int PollDelay;
	}

	#endregion

	#region ChangeI2CAddress

	/// <summary>
	/// Changes the I2C address of an SRF08 module
	/// </summary>
	[Description("Changes the I2C Address of the specified module")]
	public class ChangeI2CAddress : Update<ChangeI2CAddressRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		/// <summary>
		/// Constructor specifying the existing I2C address of the sensor and
		/// its new address. Updates the state on that address to contain
		/// the new I2C address
		/// </summary>
		/// <param name="oldi2cAddress">The I2CAddress of the sensor when ChangeI2CAddress is invoked(key for dictionary)</param>
		/// <param name="newi2cAddress">I2CAddress which will will be the given to the sensor, and will become its key to the sensor dictionary</param>
		public ChangeI2CAddress(byte oldi2cAddress, byte newi2cAddress)
			: base(new ChangeI2CAddressRequest(oldi2cAddress, newi2cAddress)) { }

		/// <summary>
		/// Parameterless constructor for deserialization; both addresses then come from the message
		/// body.
		/// </summary>
		public ChangeI2CAddress()
			: base() { }
	}
	/// <summary>
	/// The body of the ChangeI2CAddress method
	/// </summary>
	[DataContract]
	[Description("Body of the ChangeI2CAddress method")]
	public class ChangeI2CAddressRequest
	{
		/// <summary>
		/// The I2CAddress of the sensor when ChangeI2CAddress is invoked(key for dictionary)
		/// </summary>
		[DataMember]
		public byte Old_I2CAddress;
		/// <summary>
		/// I2CAddress which will will be the given to the sensor, and will become its key
		/// to the sensor dictionary
		/// </summary>
		[DataMember]
		public byte New_I2CAddress;

		/// <summary>
		/// Both addresses default to 0 when built this way, so a deserialized request missing
		/// either field carries 0 for it.
		/// </summary>
		public ChangeI2CAddressRequest() { }

		/// <summary>
		/// Constructor specifying the existing I2C address of the sensor and
		/// its new address. Updates the state on that address to contain
		/// the new I2C address
		/// </summary>
		/// <param name="oldi2cAddress">The I2CAddress of the sensor when ChangeI2CAddress is invoked(key for dictionary)</param>
		/// <param name="newi2cAddress">I2CAddress which will will be the given to the sensor, and will become its key to the sensor dictionary</param>
		public ChangeI2CAddressRequest(byte oldi2cAddress, byte newi2cAddress)
		{
			// Old_I2CAddress finds the existing module. New_I2CAddress replaces it as both the
			// sensor's address and its key, so the order of the two arguments matters.
			Old_I2CAddress = oldi2cAddress;
			New_I2CAddress = newi2cAddress;
		}
	}

	#endregion

	#region Subscribe Related

	/// <summary>
	/// Subscribe to state and notifications
	/// </summary>
	public class Subscribe : Subscribe<SubscribeRequestType, PortSet<SubscribeResponseType, Fault>> { }

	/// <summary>
	/// An operation to allow subscribers to request individual sensor i2c addresses so that they only receive changes to those sensors
	/// </summary>
	public class SelectiveSubscribe : Subscribe<MySubscribeRequestType, PortSet<SubscribeResponseType, Fault>> { };

	/// <summary>
	/// An inherited subscribe request type which allows the I2C address of modules to be specified
	/// </summary>
	[DataContract]
	public class MySubscribeRequestType : SubscribeRequestType
	{
		/// <summary>
		/// Defaults to the broadcast address
		/// </summary>
		[DataMember]
		public byte[] I2CAddresses = new byte[] { 0 };
	}
	#endregion

	#region New Set Sonar Properties Message

	/// <summary>
	/// Sets the SonarProperties
	/// </summary>
	[DisplayName("SetSonarProperties")]
    [Description("Sets the SonarProperties")]
	public class SetSonarProperties : Update<SetSonarPropertiesRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		public SetSonarProperties() : base() { }

		/// <summary>
		/// Use this overload when you have an existing SetSonarPropertiesRequest
		/// </summary>
		/// <param name="setSonarPropertiesRequest"></param>

		public SetSonarProperties(SetSonarPropertiesRequest setSonarPropertiesRequest) : base(setSonarPropertiesRequest) { }

        /// <summary>
        /// Use this overload when you want all the parameters declared individually
        /// </summary>
        /// <param name="friendlyName"></param>
        /// <param name="i2CAddress"></param>
        /// <param name="maxDistance"></param>
        /// <param name="angularRange"></param>
        /// <param name="angularResolution"></param>
        /// <param name="positionX"></param>
        /// <param name="positionY"></param>
        /// <param name="positionZ"></param>
        /// <param name="orientationX"></param>
        /// <param name="orientationY"></param>
        /// <param name="orientationZ"></param>
        /// <param name="orientationW"></param>
        public SetSonarProperties(string friendlyName, byte i2CAddress, double maxDistance, double angularRange, double angularResolution, float positionX, float positionY, float positionZ, float orientationX, float orientationY, float orientationZ, float orientationW) :
            base(new SetSonarPropertiesRequest(friendlyName, i2CAddress, maxDistance, angularRange, angularResolution, positionX, positionY, positionZ, orientationX, orientationY, orientationZ, orientationW)) { }
    }

    /// <summary>
    /// Carries one module's placement and sonar properties. I2CAddress selects the module; the
    /// remaining values overwrite its settings.
    /// </summary>
    [DataContract]
	[Description("Request body for the SetSonarProperties message")]
    public class SetSonarPropertiesRequest
    {
        #region Private Attributes

        /// <summary>
        /// Backing fields for the data members below. Units follow Module: degrees for the angles,
        /// and the same distance unit as MaxDistance.
        /// </summary>
        string _friendlyName;
        byte _i2CAddress;
        double _maxDistance;
        double _angularRange;
        double _angularResolution;
        /// <summary>
        /// Position and orientation are sent as separate floats rather than a Pose, so a receiver
        /// has to assemble the Pose from them.
        /// </summary>
        float _positionX;
        float _positionY;
        float _positionZ;
        /// <summary>
        /// The four orientation components are kept in X, Y, Z, W order. The twelve-argument
        /// constructor takes them in that same order.
        /// </summary>
        float _orientationX;
        float _orientationY;
        float _orientationZ;
        float _orientationW;

        #endregion

        #region Data Contract Members

        [DataMember]
		[Description("Description of FriendlyName")]
		public string FriendlyName
        {
            get { return _friendlyName; }
            set { _friendlyName = value; }
        }
        [DataMember]
		[Description("Description of I2CAddress")]
        public byte I2CAddress
        {
            get { return _i2CAddress; }
            set { _i2CAddress = value; }
        }
        [DataMember]
		[Description("Description of MaxDistance")]
        public double MaxDistance
        {
            get { return _maxDistance; }
            set { _maxDistance = value; }
        }
        [DataMember]
		[Description("Description of AngularRange")]
        public double AngularRange
        {
            get { return _angularRange; }
            set { _angularRange = value; }
        }
        [DataMember]
		[Description("Description of AngularResolution")]
        public double AngularResolution
        {
            get { return _angularResolution; }
            set { _angularResolution = value; }
        }
        [DataMember]
		[Description("Description of PositionX")]
        public float PositionX
        {
            get { return _positionX; }
            set { _positionX = value; }
        }
        [DataMember]
		[Description("Description of PositionY")]
        public float PositionY
        {
            get { return _positionY; }
            set { _positionY = value; }
        }
        [DataMember]
		[Description("Description of PositionZ")]
        public float PositionZ
        {
            get { return _positionZ; }
            set { _positionZ = value; }
        }
        [DataMember]
		[Description("Description of OrientationX")]
        public float OrientationX
        {
            get { return _orientationX; }
            set { _orientationX = value; }
        }
        [DataMember]
		[Description("Description of OrientationY")]
        public float OrientationY
        {
            get { return _orientationY; }
            set { _orientationY = value; }
        }
        [DataMember]
		[Description("Description of OrientationZ")]
        public float OrientationZ
        {
            get { return _orientationZ; }
            set { _orientationZ = value; }
        }
        [DataMember]
		[Description("Description of OrientationW")]
        public float OrientationW
        {
            get { return _orientationW; }
            set { _orientationW = value; }
        }
        #endregion

        /// <summary>
        /// Parameterless constructor for deserialization; every numeric member starts at 0 and
        /// FriendlyName at null.
        /// </summary>
        public SetSonarPropertiesRequest() { }

        /// <summary>
        /// Arguments are positional and several share a type, so swapping two floats or two doubles
        /// compiles without error but places the sensor wrongly.
        /// </summary>
        public SetSonarPropertiesRequest(string friendlyName, byte i2CAddress, double maxDistance, double angularRange, double angularResolution, float positionX, float positionY, float positionZ, float orientationX, float orientationY, float orientationZ, float orientationW)
        {
            this.FriendlyName = friendlyName;
            this.I2CAddress = i2CAddress;
            this.MaxDistance = maxDistance;
            this.AngularRange = angularRange;
            this.AngularResolution = angularResolution;
            this.PositionX = positionX;
            this.PositionY = positionY;
            this.PositionZ = positionZ;
            this.OrientationX = orientationX;
            this.OrientationY = orientationY;
            this.OrientationZ = orientationZ;
            this.OrientationW = orientationW;
        }
    }
	#endregion

    #endregion // Public SRF08 Module API message definitions
}
