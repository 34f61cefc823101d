using System;
using System.Collections.Generic;
using Microsoft.Dss.Core.Attributes;
using W3C.Soap;
using Microsoft.Ccr.Core;

using pm = Microsoft.Robotics.PhysicalModel.Proxy;

namespace Galroro.Services.SRF08.Hardware
{
	/// <summary>
	/// Current state of the SRF08 hardware service
	/// </summary>
	[DataContract()]
	public class SRF08HardwareState
	{
		/// <summary>
		/// Broadcast polling is on by default, so a fresh state starts polling every enabled module
		/// without extra configuration.
		/// </summary>
		bool _enableBroadcastPolling = true;    // Broadcast Polling of all enabled sensors
		/// <summary>
		/// Milliseconds, so the default 1000 means one broadcast poll per second.
		/// </summary>
		int _broadcatPollDelay = 1000;          // How often the broadcast poll should occur in milliseconds
		List<Module> _modules;

		/// <summary>
		/// Constructor, called by the service when instantiating state
		/// </summary>
		public SRF08HardwareState()
		{
			// The constructor always creates an empty list, but the setter accepts whatever a
			// Replace or deserialization supplies, including null.
			Modules = new List<Module>();
		}
		[DataMember]
		public bool EnableBroadcastPolling
		{
			get { return _enableBroadcastPolling; }
			set { _enableBroadcastPolling = value; }
		}
		[DataMember]
		public int BroadcastPollDelay
		{
			get { return _broadcatPollDelay; }
			set { _broadcatPollDelay = value; }
		}
		[DataMember]
		public List<Module> Modules
		{
			get { return _modules; }
			set { _modules = value; }
		}
	}
	/// <summary>
	/// This is the defines the fields stored on the service
	/// for each SRF08 module.
	/// </summary>
	[DataContract]
	public class Module : ICloneable
	{
		/// <summary>
		/// The parameterless constructor exists for deserialization. It leaves every field at its
		/// language default: Range 0, FriendlyName null, MaxDistance 0. This differs from the
		/// values the address constructor sets.
		/// </summary>
		public Module() { }

		public Module(byte i2cAddress)
		{
			_i2CAddress = i2cAddress;
			_light = 0;
			// Range starts at -1 while Light starts at 0, so a module that has never been polled
			// can be told apart from one that reported a zero range.
			_range = -1;      
			_enablePolling = false;         // Do not automatically poll the sensor
			_pollDelay = 1000;              // Poll the module once a second when enabled
			// new DateTime() is DateTime.MinValue, which marks a module with no readings yet.
			_timestamp = new DateTime();
			// Byte.ToString gives the decimal form, so address 224 yields "Sonar at 224".
			_friendlyName = "Sonar at " + i2cAddress.ToString();
			_pose = new pm.Pose();
			// Both angles are in degrees, so a 180 degree range at 15 degree resolution spans 180
			// / 15 = 12 steps.
			_angularRange = 180;
			_angularResolution = 15;
			// Readings beyond this distance are not treated as valid, per the field comment below.
			_maxDistance = 0.8;

		}

		byte _i2CAddress;               // Changeable I2C address of the sensor
		int _light;                     // Most recently polled light sensor reading
		int _range;                     // Most recently polled range sensor reading
		bool _enablePolling;            // Flag which indicates whether this sensor is should be autopolling
		int _pollDelay;                 // Time in milliseconds between autopolls, default is once a second
		DateTime _timestamp;            // Time the sensor readings were last polled
		string _friendlyName;           // Freindly name for the sensor. Can be used for merging in the simulator
		pm.Pose _pose;
		double _angularRange;           // Angle of view of this senor in degrees
		double _angularResolution;      // Resolution of the measurements of this sensor in degrees
		double _maxDistance;            // Maximum distance that is valid from the sensor and is therefore not considered infinite
		/// <summary>
		/// Flag which indicates whether this sensor is should be autopolling
		/// </summary>
		[DataMember]
		public bool EnablePolling
		{
			get { return _enablePolling; }
			set { _enablePolling = value; }
		}
		/// <summary>
		/// Time in milliseconds between autopolls, default is once a second
		/// </summary>
		[DataMember]
		public int PollDelay
		{
			get { return _pollDelay; }
			set { _pollDelay = value; }
		}
		/// <summary>
		/// Changeable I2C address of the sensor
		/// </summary>
		[DataMember]
		public byte I2CAddress
		{
			get { return _i2CAddress; }
			set { _i2CAddress = value; }
		}
		/// <summary>
		/// Most recently polled light sensor reading
		/// </summary>
		[DataMember]
		public int Light
		{
			get { return _light; }
			set { _light = value; }
		}
		/// <summary>
		/// Most recently polled range sensor reading
		/// </summary>
		[DataMember]
		public int Range
		{
			get { return _range; }
			set { _range = value; }
		}
		/// <summary>
		/// Time the sensor readings were last polled
		/// </summary>
		[DataMember]
		public DateTime Timestamp
		{
			get { return _timestamp; }
			set { _timestamp = value; }
		}
		/// <summary>
		/// Freindly name for the sensor. Can be used for merging in the simulator
		/// </summary>
		[DataMember]
		public string FriendlyName
		{
			get { return _friendlyName; }
			set { _friendlyName = value; }
		}
		[DataMember]
		public pm.Pose Pose
		{
			get { return _pose; }
			set { _pose = value; }
		}

		[DataMember]
		public double AngularRange
		{
			get { return _angularRange; }
			set { _angularRange = value; }
		}

		[DataMember]
		public double AngularResolution
		{
			get { return _angularResolution; }
			set { _angularResolution = value; }
		}

		[DataMember]
		public double MaxDistance
		{
			get { return _maxDistance; }
			set { _maxDistance = value; }
		}

		#region ICloneable Members

		/// <summary>
		/// Each property is copied by name through the setters. A field added to Module must also
		/// be added here, or clones will silently carry its default value.
		/// </summary>
		public object Clone()
		{
			return new Module()
			{
				I2CAddress = this.I2CAddress,
				EnablePolling = this.EnablePolling,
				PollDelay = this.PollDelay,
				Light = this.Light,
				Range = this.Range,
				Timestamp = this.Timestamp,
				FriendlyName = this.FriendlyName,
				Pose = this.Pose,
				AngularRange = this.AngularRange,
				AngularResolution = this.AngularResolution,
				MaxDistance = this.MaxDistance
			};
		}

		#endregion
	}
}
