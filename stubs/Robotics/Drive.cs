// Stand-in for the robotics common contracts (Microsoft.Robotics.Services.Drive.Proxy): the generic
// differential drive contract, written from the project's callers, which only import the namespace.
namespace Microsoft.Robotics.Services.Drive.Proxy
{
	public sealed class Contract
	{
		public const string Identifier = "http://schemas.microsoft.com/robotics/2006/05/drive.html";
	}
}
