// Stand-in for the robotics common contracts (Microsoft.Robotics.Services.Encoder.Proxy): the
// generic wheel encoder contract with the members that the project's services call, written from
// those callers.
using System;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace Microsoft.Robotics.Services.Encoder.Proxy
{
	public sealed class Contract
	{
		public const string Identifier = "http://schemas.microsoft.com/robotics/2006/05/encoder.html";
	}

	/// <summary>An encoder: the last raw reading and the ticks counted since the last reset.</summary>
	[DataContract]
	public class EncoderState
	{
		private int _hardwareIdentifier;
		private int _ticksPerRevolution;
		private int _currentReading;
		private int _ticksSinceReset;
		private DateTime _timeStamp;

		[DataMember]
		public int HardwareIdentifier { get { return _hardwareIdentifier; } set { _hardwareIdentifier = value; } }
		[DataMember]
		public int TicksPerRevolution { get { return _ticksPerRevolution; } set { _ticksPerRevolution = value; } }
		[DataMember]
		public int CurrentReading { get { return _currentReading; } set { _currentReading = value; } }
		[DataMember]
		public int TicksSinceReset { get { return _ticksSinceReset; } set { _ticksSinceReset = value; } }
		[DataMember]
		public DateTime TimeStamp { get { return _timeStamp; } set { _timeStamp = value; } }
	}

	[DataContract]
	public class ResetRequest
	{
	}

	/// <summary>The tick count since reset at a time, as sent to subscribers.</summary>
	[DataContract]
	public class UpdateTickCountRequest
	{
		private DateTime _timeStamp;
		private int _count;

		[DataMember]
		public DateTime TimeStamp { get { return _timeStamp; } set { _timeStamp = value; } }
		[DataMember]
		public int Count { get { return _count; } set { _count = value; } }

		public UpdateTickCountRequest() { }

		public UpdateTickCountRequest(DateTime timeStamp, int count)
		{
			_timeStamp = timeStamp;
			_count = count;
		}
	}

	public class Get : Get<GetRequestType, PortSet<EncoderState, Fault>>
	{
		public Get() { }
		public Get(GetRequestType body) : base(body) { }
	}

	public class Replace : Replace<EncoderState, PortSet<DefaultReplaceResponseType, Fault>>
	{
		public Replace() { }
		public Replace(EncoderState body) : base(body) { }
	}

	/// <summary>Sets the tick count since reset back to zero.</summary>
	public class Reset : Update<ResetRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		public Reset() { }
		public Reset(ResetRequest body) : base(body) { }
	}

	public class UpdateTickCount : Update<UpdateTickCountRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		public UpdateTickCount() { }
		public UpdateTickCount(UpdateTickCountRequest body) : base(body) { }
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
	public class EncoderOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace, Reset, UpdateTickCount, ReliableSubscribe, Subscribe, HttpGet>
	{
	}
}
