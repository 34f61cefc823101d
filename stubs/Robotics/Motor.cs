// Stand-in for the robotics common contracts (Microsoft.Robotics.Services.Motor.Proxy): the generic
// motor contract with the members that the project's services call, written from those callers.
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace Microsoft.Robotics.Services.Motor.Proxy
{
	public sealed class Contract
	{
		public const string Identifier = "http://schemas.microsoft.com/robotics/2006/05/motor.html";
	}

	/// <summary>A motor: which motor of its hardware it is.</summary>
	[DataContract]
	public class MotorState
	{
		private int _hardwareIdentifier;

		[DataMember]
		public int HardwareIdentifier { get { return _hardwareIdentifier; } set { _hardwareIdentifier = value; } }
	}

	/// <summary>The power to drive the motor with: -1 (full reverse) .. 0 (stop) .. 1 (full forward).</summary>
	[DataContract]
	public class SetMotorPowerRequest
	{
		private double _targetPower;

		[DataMember]
		public double TargetPower { get { return _targetPower; } set { _targetPower = value; } }

		public SetMotorPowerRequest() { }

		public SetMotorPowerRequest(double targetPower)
		{
			_targetPower = targetPower;
		}
	}

	public class Get : Get<GetRequestType, PortSet<MotorState, Fault>>
	{
		public Get() { }
		public Get(GetRequestType body) : base(body) { }
	}

	public class Replace : Replace<MotorState, PortSet<DefaultReplaceResponseType, Fault>>
	{
		public Replace() { }
		public Replace(MotorState body) : base(body) { }
	}

	public class SetMotorPower : Update<SetMotorPowerRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		public SetMotorPower() { }
		public SetMotorPower(SetMotorPowerRequest body) : base(body) { }
	}

	[ServicePort]
	public class MotorOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace, SetMotorPower, HttpGet>
	{
	}
}
