// Stand-in for the robotics common contracts (Microsoft.Robotics.Services.AnalogSensor.Proxy): the
// generic analog sensor contract with the members that the project's services call, written from
// those callers.
using System;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace Microsoft.Robotics.Services.AnalogSensor.Proxy
{
	public sealed class Contract
	{
		public const string Identifier = "http://schemas.microsoft.com/robotics/2006/06/analogsensor.html";
	}

	/// <summary>One analog reading, raw and normalised to the raw range.</summary>
	[DataContract]
	public class AnalogSensorState
	{
		private int _hardwareIdentifier;
		private double _rawMeasurement;
		private double _rawMeasurementRange;
		private double _normalizedMeasurement;
		private DateTime _timeStamp;

		[DataMember]
		public int HardwareIdentifier { get { return _hardwareIdentifier; } set { _hardwareIdentifier = value; } }
		[DataMember]
		public double RawMeasurement { get { return _rawMeasurement; } set { _rawMeasurement = value; } }
		[DataMember]
		public double RawMeasurementRange { get { return _rawMeasurementRange; } set { _rawMeasurementRange = value; } }
		[DataMember]
		public double NormalizedMeasurement { get { return _normalizedMeasurement; } set { _normalizedMeasurement = value; } }
		[DataMember]
		public DateTime TimeStamp { get { return _timeStamp; } set { _timeStamp = value; } }
	}

	public class Get : Get<GetRequestType, PortSet<AnalogSensorState, Fault>>
	{
		public Get() { }
		public Get(GetRequestType body) : base(body) { }
	}

	public class Replace : Replace<AnalogSensorState, PortSet<DefaultReplaceResponseType, Fault>>
	{
		public Replace() { }
		public Replace(AnalogSensorState body) : base(body) { }
	}

	public class Subscribe : Subscribe<SubscribeRequestType, PortSet<SubscribeResponseType, Fault>>
	{
		public Subscribe() { }
		public Subscribe(SubscribeRequestType body) : base(body) { }
	}

	public class ReliableSubscribe : Subscribe<ReliableSubscribeRequestType, PortSet<SubscribeResponseType, Fault>>
	{
		public ReliableSubscribe() { }
		public ReliableSubscribe(ReliableSubscribeRequestType body) : base(body) { }
	}

	[ServicePort]
	public class AnalogSensorOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace, ReliableSubscribe, Subscribe, HttpGet>
	{
	}
}
