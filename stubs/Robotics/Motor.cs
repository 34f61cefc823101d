// Stand-in for the robotics common contracts (Microsoft.Robotics.Services.Motor.Proxy): the generic
// motor contract, written from the project's callers, which only name its operations port (no
// service of the project offers or calls the contract's operations).
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;

namespace Microsoft.Robotics.Services.Motor.Proxy
{
	public sealed class Contract
	{
		public const string Identifier = "http://schemas.microsoft.com/robotics/2006/05/motor.html";
	}

	[ServicePort]
	public class MotorOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop>
	{
	}
}
