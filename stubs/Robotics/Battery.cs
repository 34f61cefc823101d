// Stand-in for the robotics common contracts (Microsoft.Robotics.Services.Battery.Proxy): the
// generic battery contract with the members that the project's services call, written from those
// callers.
using System;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace Microsoft.Robotics.Services.Battery.Proxy
{
	public sealed class Contract
	{
		public const string Identifier = "http://schemas.microsoft.com/2006/06/battery.html";
	}

	/// <summary>The battery's charge: the percentages are fractions of MaxBatteryPower (1.0 = full).</summary>
	[DataContract]
	public class BatteryState
	{
		private double _maxBatteryPower;
		private double _percentBatteryPower;
		private double _percentCriticalBattery;

		[DataMember]
		public double MaxBatteryPower { get { return _maxBatteryPower; } set { _maxBatteryPower = value; } }
		[DataMember]
		public double PercentBatteryPower { get { return _percentBatteryPower; } set { _percentBatteryPower = value; } }
		[DataMember]
		public double PercentCriticalBattery { get { return _percentCriticalBattery; } set { _percentCriticalBattery = value; } }
	}

	public class Get : Get<GetRequestType, PortSet<BatteryState, Fault>>
	{
		public Get() { }
		public Get(GetRequestType body) : base(body) { }
	}

	public class Replace : Replace<BatteryState, PortSet<DefaultReplaceResponseType, Fault>>
	{
		public Replace() { }
		public Replace(BatteryState body) : base(body) { }
	}

	/// <summary>The changed battery state, as sent to subscribers.</summary>
	public class Update : Update<BatteryState, PortSet<DefaultUpdateResponseType, Fault>>
	{
		public Update() { }
		public Update(BatteryState body) : base(body) { }
	}

	public class Subscribe : Subscribe<SubscribeRequestType, PortSet<SubscribeResponseType, Fault>>
	{
		public Subscribe() { }
		public Subscribe(SubscribeRequestType body) : base(body) { }
	}

	[ServicePort]
	public class BatteryOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace, Update, Subscribe, HttpGet>
	{
	}
}
