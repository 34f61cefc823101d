/*
 * Defines the message contract for a DSS hardware service: its identifier, the public port listing
 * every operation it accepts, an internal port, the serialized state, and a request-body type for
 * each operation. Each operation class derives from a DSS verb (Get, Replace, Update or
 * Subscribe), pairing a body type with a reply PortSet that carries either a response or a Fault.
 * Callers build a message, post it on MD23HardwareOperations, and wait on its response port. Most
 * Update classes offer a constructor that takes a ready body and one that builds the body from
 * plain values, so a caller can write new SetMotorPower(1, 200) without creating
 * SetMotorPowerRequest itself. MD23HardwareState is the snapshot that Get returns and Replace
 * overwrites, with one Motor entry per motor for power, current and encoder count.
 */
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.Transforms;
using Microsoft.Dss.ServiceModel.Dssp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using W3C.Soap;

namespace Galroro.Services.MD23.Hardware
{
	/// <summary>
	/// Identifier is the string DSS uses to name this contract; partners and generated proxies
	/// match on it, so changing it makes this a different contract.
	/// </summary>
	public sealed class Contract
	{
		[DataMember]
		public const string Identifier = "http://www.robot-electronics.co.uk/2006/10/md23hardware.html";
	}

	#region MainPort

	/// <summary>
	/// A PortSet routes each posted message by its exact type, so every type listed here must be
	/// distinct; that is why Get, Replace, Subscribe and SelectiveSubscribe are declared as their
	/// own subclasses below. An operation class not listed here cannot be posted on the service's
	/// main port.
	/// </summary>
	public class MD23HardwareOperations : PortSet<
		DsspDefaultLookup,
		DsspDefaultDrop,
		Get,
		Replace,
		HttpGet,
		HttpPost,
		SelectiveSubscribe,
		Subscribe,
		SetMotorPower,
		SetAccelerationRate,
		SetPollDelay,
		SetAutomaticSpeed,
		SetAutomaticMotorTimeout,
		SetConfiguration,
		SetSpeedAndTurn,
		SetMotorPowers,
		AllStop,
		ResetEncoders,
		Enable>
	{
	}

	#endregion

	#region InternalPort

	/// <summary>
	/// Carries UpdateSensors and DateTime messages on a port separate from MD23HardwareOperations,
	/// so they are not among the operations the main port accepts.
	/// </summary>
	public class InternalPort : PortSet<UpdateSensors, DateTime> { }

	#endregion

	#region State

	/// <summary>
	/// The whole object is serialized as the service state; every property carries DataMember, so
	/// each one appears in Get replies and is read back from a Replace body.
	/// </summary>
	[DataContract]
	public class MD23HardwareState
	{
		private DateTime _timestamp;
		private bool _enabled;
		private int _delay;
		/// <summary>
		/// A new state starts with 0xb0 here; every other field starts at its type default (false,
		/// 0, null or DateTime.MinValue).
		/// </summary>
		private byte _i2cAddress = 0xb0;

		private double _batteryVoltage;
		private byte _accelerationRate;
		private bool _automaticSpeed;
		private bool _automaticMotorTimeout;
		/// <summary>
		/// Holds the same kind of value as SetConfigurationRequest.Mode, which is described as 0 to
		/// 3; no range is enforced in this type.
		/// </summary>
		private byte _mode;
		/// <summary>
		/// Starts null, so code that reads Motors must handle a null array until one is assigned.
		/// </summary>
		private Motor[] _motors;

		[DataMember]
		public byte Mode
		{
			get { return _mode; }
			set { _mode = value; }
		}

		[DataMember]
		public bool Enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}

		[DataMember]
		public DateTime Timestamp
		{
			get { return _timestamp; }
			set { _timestamp = value; }
		}

		/// <summary>
		/// An int with no bounds here; zero and negative values are stored as given.
		/// </summary>
		[DataMember]
		public int Delay
		{
			get { return _delay; }
			set { _delay = value; }
		}

		[DataMember]
		public byte I2CAddress
		{
			get { return _i2cAddress; }
			set { _i2cAddress = value; }
		}

		[DataMember]
		public Motor[] Motors
		{
			get { return _motors; }
			set { _motors = value; }
		}

		[DataMember]
		public double BatteryVoltage
		{
			get { return _batteryVoltage; }
			set { _batteryVoltage = value; }
		}

		[DataMember]
		public byte AccelerationRate
		{
			get { return _accelerationRate; }
			set { _accelerationRate = value; }
		}

		[DataMember]
		public bool AutomaticSpeed
		{
			get { return _automaticSpeed; }
			set { _automaticSpeed = value; }
		}

		[DataMember]
		public bool AutomaticMotorTimeout
		{
			get { return _automaticMotorTimeout; }
			set { _automaticMotorTimeout = value; }
		}
	}

	/// <summary>
	/// One entry in MD23HardwareState.Motors. Power is a raw byte from 0 to 255, Current is a
	/// double, and EncoderTicks is a signed int, so counts in either direction can be held.
	/// </summary>
	[DataContract]
	public class Motor
	{
		private byte _power;
		private double _current;
		private int _encoderTicks;

		[DataMember]
		public byte Power
		{
			get { return _power; }
			set { _power = value; }
		}

		[DataMember]
		public double Current
		{
			get { return _current; }
			set { _current = value; }
		}

		[DataMember]
		public int EncoderTicks
		{
			get { return _encoderTicks; }
			set { _encoderTicks = value; }
		}
	}

	#endregion

	#region Handler - DsspHttp

	/// <summary>
	/// A reply on its PortSet is either the full MD23HardwareState or a Fault.
	/// </summary>
	public class Get : Microsoft.Dss.ServiceModel.Dssp.Get<GetRequestType, PortSet<MD23HardwareState, Fault>>
	{
	}

	/// <summary>
	/// The body is a complete MD23HardwareState rather than a partial change, and the reply is
	/// either DefaultReplaceResponseType or a Fault.
	/// </summary>
	public class Replace : Replace<MD23HardwareState, PortSet<DefaultReplaceResponseType, Fault>>
	{
	}

	#endregion

	#region Handler - Poll for updates

	/// <summary>
	/// The constructor fills Body with an empty PollDeviceRequest, so even a PollDevice made with
	/// no arguments carries a body; its reply is a SensorUpdates batch or a Fault.
	/// </summary>
	public class PollDevice : Update<PollDeviceRequest, PortSet<SensorUpdates, Fault>>
	{
		public PollDevice()
		{
			Body = new PollDeviceRequest();
		}
	}

	/// <summary>
	/// Has no members; the message type itself is the whole request.
	/// </summary>
	[DataContract]
	public class PollDeviceRequest
	{
	}

	/// <summary>
	/// Wraps a batch of sensor readings as an Update; the one-argument constructor sets the batch
	/// it is given as the body.
	/// </summary>
	public class UpdateSensors : Update<SensorUpdates, PortSet<DefaultUpdateResponseType, Fault>>
	{
		public UpdateSensors() { }

		public UpdateSensors(SensorUpdates sensorUpdates)
		{
			base.Body = sensorUpdates;
		}
	}

	[DataContract]
	public class SensorUpdates
	{
		/// <summary>
		/// Starts as an empty list, so readings can be added to a new SensorUpdates at once without
		/// a null check.
		/// </summary>
		[DataMember]
		public List<SensorUpdate> Updates = new List<SensorUpdate>();
	}

	/// <summary>
	/// Pairs one integer reading with the SensorDefinition that says which sensor it came from.
	/// </summary>
	[DataContract]
	public class SensorUpdate
	{
		private int _value;
		private SensorDefinition _definition;

		[DataMember]
		public int Value
		{
			get { return _value; }
			set { _value = value; }
		}

		[DataMember]
		public SensorDefinition Definition
		{
			get { return _definition; }
			set { _definition = value; }
		}

		public SensorUpdate() {}

		/// <summary>
		/// Sets Definition first and then Value; neither argument is checked, so a null definition
		/// is stored as given.
		/// </summary>
		public SensorUpdate(SensorDefinition sensorDefinition, int sensorValue)
		{
			Definition = sensorDefinition;
			Value = sensorValue;
		}
	}

	/// <summary>
	/// The constructor creates an empty Sensors list, so a new instance always has a list to add
	/// to.
	/// </summary>
	[DataContract]
	public class SensorDefinitions
	{
		[DataMember]
		public List<SensorDefinition> Sensors;

		public SensorDefinitions()
		{
			Sensors = new List<SensorDefinition>();
		}
	}

	/// <summary>
	/// Identifies a sensor by a Type string and a Port number; both are public fields, and
	/// DataMember on fields includes them in serialization just as it does for properties.
	/// </summary>
	[DataContract]
	public class SensorDefinition
	{
		[DataMember]
		public string Type;
		[DataMember]
		public int Port;

		public SensorDefinition() {}

		public SensorDefinition(string type, int port)
		{
			Type = type;
			Port = port;
		}
	}

	#endregion

	/// <summary>
	/// Adds a Sensors list to the standard subscribe request. The list starts empty, so a
	/// subscriber can send this type without naming any sensors.
	/// </summary>
	[DataContract]
	public class MySubscribeRequestType : SubscribeRequestType
	{
		[DataMember]
		public List<SensorDefinition> Sensors = new List<SensorDefinition>();
	}

	/// <summary>
	/// Takes the plain SubscribeRequestType; SelectiveSubscribe below takes MySubscribeRequestType.
	/// Because the PortSet routes by type, the two need separate classes to reach separate
	/// handlers.
	/// </summary>
	public class Subscribe : Subscribe<SubscribeRequestType, PortSet<SubscribeResponseType, Fault>>
	{
	}

	public class SelectiveSubscribe : Subscribe<MySubscribeRequestType, PortSet<SubscribeResponseType, Fault>>
	{
	}

	#region Setter - Automatic Speed

	/// <summary>
	/// The bool constructor builds a SetAutomaticSpeedRequest from the flag, so new
	/// SetAutomaticSpeed(true) carries a body with Enabled set to true.
	/// </summary>
	public class SetAutomaticSpeed : Update<SetAutomaticSpeedRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		public SetAutomaticSpeed() { }

		public SetAutomaticSpeed(bool enabled) 
		{
			base.Body = new SetAutomaticSpeedRequest(enabled);
		}
	}

	/// <summary>
	/// Carries a single flag; the parameterless constructor leaves Enabled false.
	/// </summary>
	[DataContract]
	public class SetAutomaticSpeedRequest
	{
		private bool _enabled;

		[DataMember]
		public bool Enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}

		public SetAutomaticSpeedRequest()
		{
		}

		public SetAutomaticSpeedRequest(bool enabled)
		{
			_enabled = enabled;
		}
	}

	#endregion

	#region Setter - Automatic Motor Timeout

	/// <summary>
	/// Follows the same pattern as SetAutomaticSpeed: the bool constructor wraps the flag in a new
	/// request body.
	/// </summary>
	public class SetAutomaticMotorTimeout : Update<SetAutomaticMotorTimeoutRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		public SetAutomaticMotorTimeout() { }

		public SetAutomaticMotorTimeout(bool enabled)
		{
			base.Body = new SetAutomaticMotorTimeoutRequest(enabled);
		}
	}

	/// <summary>
	/// Carries a single flag; the parameterless constructor leaves Enabled false.
	/// </summary>
	[DataContract]
	public class SetAutomaticMotorTimeoutRequest
	{
		private bool _enabled;

		[DataMember]
		public bool Enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}

		public SetAutomaticMotorTimeoutRequest()
		{
		}

		public SetAutomaticMotorTimeoutRequest(bool enabled)
		{
			_enabled = enabled;
		}
	}

	#endregion

	#region Setter - ResetEncoders

	/// <summary>
	/// Resets both encoders to 0
	/// </summary>
	public class ResetEncoders : Update<ResetEncodersRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		/// <summary>
		/// Fills Body with an empty request in the constructor, as PollDevice does, so posting new
		/// ResetEncoders() needs no further setup.
		/// </summary>
		public ResetEncoders() { Body = new ResetEncodersRequest(); }
	}

	[DataContract]
	public class ResetEncodersRequest { }

	#endregion

	#region Setter - Enable

	/// <summary>
	/// Three constructors: none, a ready EnableRequest, or a bool that is wrapped in a new
	/// EnableRequest.
	/// </summary>
	[Description("Enables polling."), DisplayName("Enable")]
	public class Enable : Update<EnableRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		public Enable() { }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="enableRequest"></param>
		public Enable(EnableRequest enableRequest)
		{
			base.Body = enableRequest;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="enabled"></param>
		public Enable(bool enabled)
		{
			base.Body = new EnableRequest(enabled);
		}
	}

	/// <summary>
	/// EnableRequest Type
	/// </summary>
	[DataContract, Description("Request body for the Enable message")]
	public class EnableRequest
	{
		private bool _enabled;

		/// <summary>
		/// Enable the service to poll for updates
		/// </summary>
		[DataMember, Description("Enables the service to poll for updates")]
		public bool Enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}

		/// <summary>
		/// Default Constructor
		/// </summary>
		public EnableRequest()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="enabled">Enable the service to poll for updates</param>
		public EnableRequest(bool enabled)
		{
			Enabled = enabled;
		}
	}

	#endregion

	#region Setter - SetPollDelay

	/// <summary>
	/// The int constructor wraps the value in a new SetPollDelayRequest; neither this class nor the
	/// request checks the range, so zero or negative values pass through unchanged.
	/// </summary>
	[Description("The time between polls."), DisplayName("SetPollDelay")]
	public class SetPollDelay : Update<SetPollDelayRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		public SetPollDelay() { }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="setPollDelayRequest"></param>
		public SetPollDelay(SetPollDelayRequest setPollDelayRequest)
		{
			base.Body = setPollDelayRequest;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="delay"></param>
		public SetPollDelay(int delay)
		{
			base.Body = new SetPollDelayRequest(delay);
		}
	}

	/// <summary>
	/// SetPollDelayRequest Type
	/// </summary>
	[DataContract, Description("Request body for the SetPollDelay message")]
	public class SetPollDelayRequest
	{
		private int _delay;

		/// <summary>
		/// Delay in miliseconds between polling
		/// </summary>
		[DataMember, Description("The delay in miliseconds between polling.")]
		public int Delay
		{
			get { return _delay; }
			set { _delay = value; }
		}

		/// <summary>
		/// Default Constructor
		/// </summary>
		public SetPollDelayRequest()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="delay">Delay in miliseconds between polling</param>
		public SetPollDelayRequest(int delay)
		{
			Delay = delay;
		}
	}

	#endregion

	#region Setter - AllStop

	/// <summary>
	/// Only the constructor that takes an AllStopRequest sets the body; the request type itself
	/// carries no data.
	/// </summary>
	[Description("Stops both motors"), DisplayName("AllStop")]
	public class AllStop : Update<AllStopRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		public AllStop() { }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="allStopRequest"></param>
		public AllStop(AllStopRequest allStopRequest)
		{
			base.Body = allStopRequest;
		}
	}

	/// <summary>
	/// AllStopRequest Type
	/// </summary>
	[DataContract, Description("Request body for the AllStop message")]
	public class AllStopRequest
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		public AllStopRequest()
		{
		}
	}

	#endregion

	#region Setter - SetMotorPower

	/// <summary>
	/// The two-byte constructor builds the request from a motor ID and a power value, for example
	/// new SetMotorPower(2, 128).
	/// </summary>
	[Description("Sets the power of a motor."), DisplayName("SetMotorPower")]
	public class SetMotorPower : Update<SetMotorPowerRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		public SetMotorPower() { }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="setMotorPowerRequest"></param>
		public SetMotorPower(SetMotorPowerRequest setMotorPowerRequest)
		{
			base.Body = setMotorPowerRequest;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="motorID"></param>
		/// <param name="power"></param>
		public SetMotorPower(byte motorID, byte power)
		{
			base.Body = new SetMotorPowerRequest(motorID, power);
		}
	}

	/// <summary>
	/// SetMotorPowerRequest Type
	/// </summary>
	[DataContract, Description("Request body for the SetMotorPower message"), DataMemberConstructor]
	public class SetMotorPowerRequest
	{
		/// <summary>
		/// MotorID and Power are raw bytes with no checking here; any value from 0 to 255 is
		/// accepted for either, including IDs that match no motor.
		/// </summary>
		private byte _motorID;
		private byte _power;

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
		/// Power
		/// </summary>
		[DataMember, Description("(byte) The power to set.")]
		public byte Power
		{
			get { return _power; }
			set { _power = value; }
		}

		/// <summary>
		/// Default Constructor
		/// </summary>
		public SetMotorPowerRequest()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public SetMotorPowerRequest(byte motorID, byte power)
		{
			MotorID = motorID;
			Power = power;
		}
	}

	#endregion

	#region Setter - SetMotorPowers

	/// <summary>
	/// Sets both motors in one message; Power1 goes to motor 1 and Power2 to motor 2, as the member
	/// descriptions state.
	/// </summary>
	[Description("Sets the power of each motor."), DisplayName("SetMotorPowers")]
	public class SetMotorPowers : Update<SetMotorPowersRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		public SetMotorPowers() { }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="setMotorPowersRequest"></param>
		public SetMotorPowers(SetMotorPowersRequest setMotorPowersRequest)
		{
			base.Body = setMotorPowersRequest;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="power1"></param>
		/// <param name="power2"></param>
		public SetMotorPowers(byte power1, byte power2)
		{
			base.Body = new SetMotorPowersRequest(power1, power2);
		}
	}

	/// <summary>
	/// SetMotorPowersRequest Type
	/// </summary>
	[DataContract, Description("Request body for the SetMotorPowers message")]
	public class SetMotorPowersRequest
	{
		/// <summary>
		/// Both fields start at 0 when the parameterless constructor is used.
		/// </summary>
		private byte _power1, _power2;

		/// <summary>
		/// Power1
		/// </summary>
		[DataMember, Description("(byte) The power of motor 1.")]
		public byte Power1
		{
			get { return _power1; }
			set { _power1 = value; }
		}

		/// <summary>
		/// Power2
		/// </summary>
		[DataMember, Description("(byte) The power of motor 2.")]
		public byte Power2
		{
			get { return _power2; }
			set { _power2 = value; }
		}

		/// <summary>
		/// Default Constructor
		/// </summary>
		public SetMotorPowersRequest()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="power1">(byte) The power of motor 1.</param>
		/// <param name="power2">(byte) The power of motor 2.</param>
		public SetMotorPowersRequest(byte power1, byte power2)
		{
			Power1 = power1;
			Power2 = power2;
		}
	}

	#endregion

	#region Setter - SetSpeedAndTurn

	/// <summary>
	/// The two-byte constructor takes the speed first and the turn second; swapping the arguments
	/// would still compile, since both are bytes.
	/// </summary>
	[Description("Sets the power of a motor."), DisplayName("SetSpeedAndTurn")]
	public class SetSpeedAndTurn : Update<SetSpeedAndTurnRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		public SetSpeedAndTurn() { }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="setSpeedAndTurnRequest"></param>
		public SetSpeedAndTurn(SetSpeedAndTurnRequest setSpeedAndTurnRequest)
		{
			base.Body = setSpeedAndTurnRequest;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="speed"></param>
		/// <param name="turn"></param>
		public SetSpeedAndTurn(byte speed, byte turn)
		{
			base.Body = new SetSpeedAndTurnRequest(speed, turn);
		}
	}

	/// <summary>
	/// SetSpeedAndTurnRequest Type
	/// </summary>
	[DataContract, Description("Request body for the SetSpeedAndTurn message")]
	public class SetSpeedAndTurnRequest
	{
		/// <summary>
		/// Per the member descriptions, Speed 128 means stopped and Turn 0 means no turn; a request
		/// made with the parameterless constructor therefore starts at Speed 0, not at the stopped
		/// value.
		/// </summary>
		private byte _speed;
		private byte _turn;

		/// <summary>
		/// Speed
		/// </summary>
		[DataMember, Description("(byte)The speed (128 is stopped)")]
		public byte Speed
		{
			get { return _speed; }
			set { _speed = value; }
		}

		/// <summary>
		/// Turn
		/// </summary>
		[DataMember, Description("(byte)The turn (0 is no turn)")]
		public byte Turn
		{
			get { return _turn; }
			set { _turn = value; }
		}

		/// <summary>
		/// Default Constructor
		/// </summary>
		public SetSpeedAndTurnRequest()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="speed">(byte)The speed (128 is stopped)</param>
		/// <param name="turn">(byte)The turn (0 is no turn)</param>
		public SetSpeedAndTurnRequest(byte speed, byte turn)
		{
			Speed = speed;
			Turn = turn;
		}
	}

	#endregion

	#region Setter - SetAccelerationRate

	/// <summary>
	/// The byte constructor wraps the rate in a new SetAccelerationRateRequest.
	/// </summary>
	[Description("The rate of acceleration."), DisplayName("SetAccelerationRate")]
	public class SetAccelerationRate : Update<SetAccelerationRateRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		public SetAccelerationRate() { }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="setAccelerationRateRequest"></param>
		public SetAccelerationRate(SetAccelerationRateRequest setAccelerationRateRequest)
		{
			base.Body = setAccelerationRateRequest;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="accelerationRate"></param>
		public SetAccelerationRate(byte accelerationRate)
		{
			base.Body = new SetAccelerationRateRequest(accelerationRate);
		}
	}

	/// <summary>
	/// SetAccelerationRateRequest Type
	/// </summary>
	[DataContract, Description("Request body for the SetAccelerationRate message")]
	public class SetAccelerationRateRequest
	{
		/// <summary>
		/// A raw byte; this type applies no range check or scaling.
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
		/// Default Constructor
		/// </summary>
		public SetAccelerationRateRequest()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="accelerationRate"></param>
		public SetAccelerationRateRequest(byte accelerationRate)
		{
			AccelerationRate = accelerationRate;
		}
	}

	#endregion

	#region Setter - SetConfiguration

	/// <summary>
	/// Sends the mode and both automatic flags in one message; these match the Mode, AutomaticSpeed
	/// and AutomaticMotorTimeout members of MD23HardwareState.
	/// </summary>
	[Description("Core parameters of the MD23."), DisplayName("SetConfiguration")]
	public class SetConfiguration : Update<SetConfigurationRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		public SetConfiguration() { }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="setConfigurationRequest"></param>
		public SetConfiguration(SetConfigurationRequest setConfigurationRequest)
		{
			base.Body = setConfigurationRequest;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="mode"></param>
		/// <param name="automaticSpeed"></param>
		/// <param name="automaticMotorTimeout"></param>
		public SetConfiguration(byte mode, bool automaticSpeed, bool automaticMotorTimeout)
		{
			base.Body = new SetConfigurationRequest(mode, automaticSpeed, automaticMotorTimeout);
		}
	}

	/// <summary>
	/// SetConfigurationRequest Type
	/// </summary>
	[DataContract, Description("Request body for the SetConfiguration message")]
	public class SetConfigurationRequest
	{
		/// <summary>
		/// _mode is described as 0 to 3 (Default, Signed, Turn, Signed Turn), but nothing here
		/// enforces that; a value of 4 or more is stored unchanged.
		/// </summary>
		private byte _mode;
		private bool _automaticSpeed;
		private bool _automaticMotorTimeout;

		/// <summary>
		/// Mode
		/// </summary>
		[DataMember, Description("(byte 0-3) The mode (Default, Signed, Turn, Signed Turn) ")]
		public byte Mode
		{
			get { return _mode; }
			set { _mode = value; }
		}

		/// <summary>
		/// AutomaticSpeed
		/// </summary>
		[DataMember, Description("Enables Automatic Speed Control.")]
		public bool AutomaticSpeed
		{
			get { return _automaticSpeed; }
			set { _automaticSpeed = value; }
		}

		/// <summary>
		/// AutomaticMotorTimeout
		/// </summary>
		[DataMember, Description("Enables Automatic Motor Timeout.")]
		public bool AutomaticMotorTimeout
		{
			get { return _automaticMotorTimeout; }
			set { _automaticMotorTimeout = value; }
		}

		/// <summary>
		/// Default Constructor
		/// </summary>
		public SetConfigurationRequest()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="mode"></param>
		/// <param name="automaticSpeed"></param>
		/// <param name="automaticMotorTimeout"></param>
		public SetConfigurationRequest(byte mode, bool automaticSpeed, bool automaticMotorTimeout)
		{
			// Every setting is written through its property setter, so a request built with this
			// constructor carries all three values together.
			Mode = mode;
			AutomaticSpeed = automaticSpeed;
			AutomaticMotorTimeout = automaticMotorTimeout;
		}
	}

	#endregion
}
