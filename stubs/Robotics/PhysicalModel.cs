// Stand-in for the robotics common contracts (Microsoft.Robotics.*): the generic contracts and
// types with the members that the project's services call, written from those callers.
namespace Microsoft.Robotics.PhysicalModel.Proxy
{
}
