using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using Generic.Protocols.I2C.Proxy;

namespace Galroro.Services.I2C.Hardware
{
    /// <summary>
    /// I2CPhysicalHardware Operations Port
    /// </summary>
    public class I2CHardwareOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace, GalroroReadData, HttpGet, HttpPost>
    {
    }

    /// <summary>
    /// The Get operation is used to request the current state of the service.
    /// </summary>
    public class Get : Get<GetRequestType, PortSet<StateType, Fault>>
    {
    }
    /// <summary>
    /// The Replace is used to update the current state of the service.
    /// </summary>
    public class Replace : Replace<StateType, PortSet<DefaultReplaceResponseType, Fault>>
    {
    }
	/// <summary>
	/// GalroroReadData Operation
	/// </summary>
	public class GalroroReadData : Update<GalroroReadDataRequest, PortSet<ReturnData, Fault>>
	{
		/// <summary>
		/// Starts with an empty request, so Command, NumBytes and Data keep their defaults and Data
		/// stays null until the sender sets it. The reply posts either ReturnData or a Fault.
		/// </summary>
		public GalroroReadData()
            : base(new GalroroReadDataRequest())
		{
		}
	}
}
