using System;
using System.ComponentModel;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace Galroro.Services.TPA81.Hardware
{
	public sealed class Contract
	{
		public const string Identifier = "http://www.robot-electronics.co.uk/2006/10/tpa81hardware.html";
	}
	/// <summary>
	/// The TPA81 Service State
	/// </summary>
	[Description("The State of the TPA81 service")]
	[DataContract()]
	public class TPA81State
	{
		/// <summary>
		/// Configs and Modules are separate arrays, and nothing here pairs a Config with a Module
		/// by address or index.
		/// </summary>
		Config[] _configs ;
		Module[] _modules ;

		[Description("An array of TPA81 Module configurations")]
		[DataMember]
		public Config[] Configs
		{
			get { return _configs; }
			set { _configs = value; }
		}

		[Description("An array of TPA81 Modules")]
		[DataMember]
		public Module[] Modules
		{
			get { return _modules; }
			set { _modules = value; }
		}
		
		/// <summary>
		/// The default state always holds exactly one Module and one Config, so a fresh service
		/// already has a module at the default address.
		/// </summary>
		public TPA81State()
		{
			// Initialize with one module at 0xD0 and one config with polling enabled
			Modules = new Module[] { new Module() } ;
			Configs = new Config[] { new Config() } ;
		}
	}
	
	/// <summary>
	/// The Configuration of a TPA81 Module
	/// </summary>
	[DataContract]
	[Description("Defines the configuration of a TPA81 module")]
	public class Config
	{
		bool _enablePolling = true ;
		bool _enablePanning = true ;
		/// <summary>
		/// Default wait of 200 ms between polls.
		/// </summary>
		int _pollDelay = 200 ;
		/// <summary>
		/// Panning starts to the right; per the summary, the direction is expected to reverse when
		/// the position reaches either end.
		/// </summary>
		bool _isPanningRight = true ;

		[DataMember]
		[Description("True when panning to the right")]
		/// <summary>
		/// If True, then the sensor is panning to the right 
		/// The Panning algorithm assumes to Zero position at the extremes
		/// </summary>
		public bool IsPanningRight
		{
			get { return _isPanningRight; }
			set { _isPanningRight = value; }
		}

		[DataMember]
		[Description("Enables device polling")]
		/// <summary>
		/// When true enables polling of the device
		/// The polling rate is determined by the 
		/// <see cref="PollDelay"/>
		/// </summary>
		public bool EnablePolling
		{
			get { return _enablePolling; }
			set { _enablePolling = value; }
		}
		
		[DataMember]
		[Description("Enables the panning of an attached servo")]
		/// <summary>
		/// When true enables the panning of
		/// an attached servo
		/// </summary>
		public bool EnablePanning
		{
			get { return _enablePanning; }
			set { _enablePanning = value; }
		}
		
		[DataMember]
		[Description("The delay in miliseconds between each poll of the device")]
		/// <summary>
		/// The wait time in miliseconds
		/// between each polling of the device
		/// </summary>
		public int PollDelay
		{
			get { return _pollDelay; }
			set { _pollDelay = value; }
		}

	}

	/// <summary>
	/// A TPA81 Module State
	/// </summary>
	[DataContract]
	[Description("A TPA81 Module")]
	public class Module : ICloneable
	{
		/// <summary>
		/// When set allows cloning a TPA81Module
		/// </summary>
		public object Clone()
		{
			// Fields are copied one by one.
			Module m = new Module();
			m.I2CAddress = I2CAddress;
			m.AmbientTemperature = AmbientTemperature;
			m.LastContact = LastContact;
			// Assigns the same array reference, so the clone and the source share one pixel
			// buffer; writing a pixel through either one changes both.
			m.Pixels = Pixels;
			m.ServoPosition = ServoPosition;
			m.ServoRange = ServoRange;
			m.SoftwareRevision = SoftwareRevision;
			return m;
		}
		
		byte _softwareRevision;
		/// <summary>
		/// Default bus address 0xD0; PollSensor, SetServoPosition, SetServoRange and
		/// ChangeI2CAddress all pick their module by this value.
		/// </summary>
		byte _i2CAddress = (byte)0xD0;
		/// <summary>
		/// The default position 0xF is 15, in the middle of the documented 0-31 range.
		/// </summary>
		byte _servoPosition = (byte)0xF;
		/// <summary>
		/// The default range 0x78 is 120, the top of the documented 20-120 range; by the
		/// description's formula that gives (31*120)/2 = 1860.
		/// </summary>
		byte _servoRange = (byte)0x78;
		int _ambientTemperature;
		int[] _pixels;
		DateTime _lastContact;
		
		/// <summary>
		/// The software revision of the TPA81 Module
		/// </summary>
		[DataMember]
		[Description("A TPA81 Module")]
		public byte SoftwareRevision
		{
			get { return _softwareRevision; }
			set { _softwareRevision = value; }
		}

		/// <summary>
		/// The I2C Address of the TPA81 module
		/// </summary>
		[Description("A TPA81 Module")]
		[DataMember]
		public byte I2CAddress
		{
			get { return _i2CAddress; }
			set { _i2CAddress = value; }
		}

		/// <summary>
		/// The position of the Servo (0-31)
		/// </summary>
		[Description("The position of the servo attached to the TPA81.\nAcceptable values are 0-31")]
		[DataMember]
		public byte ServoPosition
		{
			// The byte setter does no clamping, so values above 31 are stored unchanged.
			get { return _servoPosition; }
			set { _servoPosition = value; }
		}

		/// <summary>
		/// The range of the Servo (20-120)
		/// </summary>
		[Description("The range of the servo attached to the TPA81.\nAcceptable values are 20-120.\nThe range in miliseconds is ((31*ServoRange)/2)." )]
		[DataMember]
		public byte ServoRange
		{
			// The byte setter does no clamping, so values outside 20-120 are stored unchanged.
			get { return _servoRange; }
			set { _servoRange = value; }
		}
		
		/// <summary>
		/// The ambient temperature in Centigrade
		/// </summary>
		[DataMember]
		[Description("The ambient temperature of the TPA81 in Centigrade")]
		public int AmbientTemperature
		{
			get { return _ambientTemperature; }
			set { _ambientTemperature = value; }
		}
		
		/// <summary>
		/// The pixel array providing Temperature readings
		/// for the eight sensor elements.
		/// Each pixel temperature is in Centigrade
		/// </summary>
		[DataMember]
		[Description("The Array of eight temperature readings in Centigrade")]
		public int[] Pixels
		{
			get { return _pixels; }
			set { _pixels = value; }
		}
		
		/// <summary>
		/// Time of last contact
		/// </summary>
		[DataMember]
		[Description("The time of last contact")]
		public DateTime LastContact
		{
			get { return _lastContact; }
			set { _lastContact = value; }
		}

		/// <summary>
		/// Pixels always starts as eight zeros, so a module that has never been polled reports 0
		/// for every element rather than null.
		/// </summary>
		public Module()
		{
			// Eight entries, one per sensor element.
			Pixels = new int[8];
		}
	}
	
	/// <summary>
	/// DSS service operations port type
	/// </summary>
	public class TPA81HardwareOperations : PortSet<
		DsspDefaultLookup,
		DsspDefaultDrop,
		Get,
		Replace,
		HttpGet,
		HttpPost,
		SelectiveSubscribe,
		Subscribe,
		PollSensor,
		SensorInput,
		SetServoPosition,
		SetServoRange,
		ChangeI2CAddress>
	{}

	/// <summary>
	/// The Get message type
	/// </summary>
	public class Get : Get<GetRequestType, PortSet<TPA81State, Fault>>
	{
	}
	/// <summary>
	/// The Replace Message Type
	/// </summary>
	public class Replace : Replace<TPA81State, PortSet<DefaultReplaceResponseType, Fault>>
	{}
	
	/// <summary>
	/// The PollSensor message Type
	/// </summary>
	[Description("Requests that a module be polled")]
	public class PollSensor : Update<PollSensorRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		/// <summary>
		/// The default constructor
		/// necessary for the I/O processor
		/// to allocate memory.
		/// </summary>
		public PollSensor()
		{
			// A message needs a non-null body before the framework fills it in; here the address
			// defaults to 0.
			Body = new PollSensorRequest();
		}
		/// <summary>
		/// Allows job schedulers to create
		/// this Update directly using the
		/// body type constructor
		/// </summary>
		public PollSensor(byte i2CAddress)
		{
			Body = new PollSensorRequest(i2CAddress);
		}
	}
	
	/// <summary>
	/// The PollSensor message body
	/// </summary>
	[DataContract]
	[Description("The body of the PollSensor message")]
	public class PollSensorRequest
	{
		byte _I2CAddress;
		
		/// <summary>
		/// The address of the I2C device to be polled
		/// </summary>
		[DataMember]
		[Description("The I2C Address of the module to be polled")]
		public byte I2CAddress
		{
			get { return _I2CAddress; }
			set { _I2CAddress = value; }
		}
		
		/// <summary>
		/// The default constructor
		/// </summary>
		public PollSensorRequest()
		{}
		
		/// <summary>
		/// Allows job schedulers to create 
		/// this message body without
		/// having to create it within a message
		/// </summary>
		public PollSensorRequest(byte i2cAddress)
		{
			I2CAddress = i2cAddress;
		}
	}
	
	// End PollSensor
	/////////////////////////////////////
	
	/// <summary>
	/// SensorInput message type
	/// </summary>
	public class SensorInput : Update<SensorInputRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		public SensorInput()
		{
			Body = new SensorInputRequest() ;
		}
		
		public SensorInput(SensorInputRequest si)
		{
			Body = si ;
		}

		public SensorInput(Module m)
		{
			Body = new SensorInputRequest(m) ;
		}
	}
	/// <summary>
	/// SensorInput message body
	/// </summary>
	[DataContract]
	public class SensorInputRequest
	{
		Module[] _modules ;

		[DataMember]
		public Module[] Modules
		{
			get { return _modules; }
			set { _modules = value; }
		}
		
		public SensorInputRequest()
		{
			// The default body carries one module at the default address with zeroed pixels, not
			// an empty array.
			Modules = new Module[] { new Module() } ;
		}
		public SensorInputRequest(Module m)
		{
			Modules = new Module[] { m } ;
		}
		
		public SensorInputRequest(Module[] modules)
		{
			// The caller's array is stored as given, so later changes to it show through this
			// request, and null is accepted.
			Modules = modules ;
		}
	}
	
	/// <summary>
	/// Set Servo Position
	/// </summary>
	public class SetServoPosition : Update<SetServoPositionRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		/// <summary>
		/// Body is left null here; only the two-argument constructor sets it.
		/// </summary>
		public SetServoPosition()
		{}
		
		/// <summary>
		/// Set a module Servo Position
		/// </summary>
		/// <param name="i2cAddress">The module I2CAddress</param>
		/// <param name="position">The new position</param>
		public SetServoPosition(byte i2cAddress, byte position)
		{
			Body = new SetServoPositionRequest(i2cAddress,position) ;
		}
	}
	
	[DataContract]
	public class SetServoPositionRequest
	{
		byte _position ;
		byte _I2CAddress ;

		[DataMember]
		public byte I2CAddress
		{
			get { return _I2CAddress; }
			set { _I2CAddress = value; }
		}

		[DataMember]
		public byte Position
		{
			get { return _position; }
			set { _position = value; }
		}
		
		public SetServoPositionRequest()
		{}
		
		public SetServoPositionRequest(byte i2cAddress, byte position)
		{
			I2CAddress = i2cAddress ;
			Position = position ;
		}
	}

	[DataContract]
	public class SetServoRangeRequest
	{
		byte _range ;
		byte _I2CAddress ;

		[DataMember]
		public byte I2CAddress
		{
			get { return _I2CAddress; }
			set { _I2CAddress = value; }
		}

		[DataMember]
		public byte Range
		{
			get { return _range; }
			set { _range = value; }
		}
		
		public SetServoRangeRequest()
		{}
		
		public SetServoRangeRequest(byte i2cAddress, byte range)
		{
			I2CAddress = i2cAddress ;
			Range = range ;
		}
	}

	/// <summary>
	/// Declared as a Submit, unlike SetServoPosition, which is an Update.
	/// </summary>
	public class SetServoRange : Submit<SetServoRangeRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		/// <summary>
		/// Body is left null here; only the two-argument constructor sets it.
		/// </summary>
		public SetServoRange()
		{}
		
		/// <summary>
		/// Set a module Servo Range
		/// </summary>
		/// <param name="i2cAddress">The module I2CAddress</param>
		/// <param name="range">The new range</param>
		public SetServoRange(byte i2cAddress, byte range)
		{
			Body = new SetServoRangeRequest(i2cAddress,range);
		}
	}
	
	/// <summary>
	/// Pairs a module address with a time value. It is not one of the operations listed on the port
	/// set.
	/// </summary>
	[DataContract]
	public class ModuleTimer
	{
		private byte _I2CAddress ;
		private DateTime _timeSignal ;

		[DataMember]
		public DateTime TimeSignal
		{
			get { return _timeSignal; }
			set { _timeSignal = value; }
		}

		[DataMember]
		public byte I2CAddress
		{
			get { return _I2CAddress; }
			set { _I2CAddress = value; }
		}
		
		public ModuleTimer()
		{}
		
		public ModuleTimer(byte i2CAddress, DateTime time)
		{
			I2CAddress = i2CAddress ;
			TimeSignal = time ;
		}
	}

	/// <summary>
	/// Declared as a Submit. The request carries the current address to match against and the
	/// address to change it to.
	/// </summary>
	public class ChangeI2CAddress : Submit<ChangeI2CAddressRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		/// <summary>
		/// Body is left null here; only the two-argument constructor sets it.
		/// </summary>
		public ChangeI2CAddress()
		{}
		
		public ChangeI2CAddress(byte oldi2cAddress, byte newi2cAddress)
		{
			Body = new ChangeI2CAddressRequest(oldi2cAddress, newi2cAddress);
		}
	}

	[DataContract]
	public class ChangeI2CAddressRequest
	{
		/// <summary>
		/// These are public fields, unlike the other bodies in this file, which use properties.
		/// </summary>
		[DataMember]
		public byte Old_I2CAddress;
		[DataMember]
		public byte New_I2CAddress;
		
		public ChangeI2CAddressRequest()
		{}
		
		public ChangeI2CAddressRequest(byte oldi2cAddress, byte newi2cAddress)
		{
			Old_I2CAddress = oldi2cAddress ;
			New_I2CAddress = newi2cAddress ;
		}
	}
	
	/// <summary>
	/// Subscribe
	/// </summary>
	public class Subscribe : Subscribe<SubscribeRequestType, PortSet<SubscribeResponseType, Fault> >{}
	/// <summary>
	/// Selective Subscribe
	/// </summary>
	public class SelectiveSubscribe : Subscribe<MySubscribeRequestType, PortSet<SubscribeResponseType, Fault> >
	{
		/// <summary>
		/// Body is left null here; the other constructor supplies the request.
		/// </summary>
		public SelectiveSubscribe(){}
		
		public SelectiveSubscribe(MySubscribeRequestType request)
		{
			Body = request;
		}
	}

	/// <summary>
	/// SubscribeRequestType object body
	/// </summary>
	[DataContract]
	public class MySubscribeRequestType : SubscribeRequestType
	{
		/// <summary>
		/// Addresses that the selective subscription applies to; nothing here defines what a null
		/// or empty array means.
		/// </summary>
		[DataMember]
		public byte[] I2CAddresses ;
	}
}
