// Stand-in for the robotics common contracts (Microsoft.Robotics.Services.Bumper.Proxy): the generic
// bumper contract, written from the project's callers, which only import the namespace (the
// services use the contact sensor contract as their bumper).
namespace Microsoft.Robotics.Services.Bumper.Proxy
{
	public sealed class Contract
	{
		public const string Identifier = "http://schemas.microsoft.com/robotics/2006/05/bumper.html";
	}
}
