using Microsoft.Dss.Core;
using Microsoft.Ccr.Core;

namespace Galroro.Services.TPA81.Hardware.Proxy
{
    /// <summary>
    /// The combined set of operation ports of the service
    /// dssp:Aggregate
    /// </summary>
    public class CombinedOperationsPort : DssCombinedOperationsPort
    {
        /// <summary>
        /// The Operations port for TPA81HardwareOperations
        /// </summary>
        public TPA81HardwareOperations TPA81HardwareOperations;
        ///<summary>
        ///The constructor to initialize the combined operations port
        ///</summary>
        public CombinedOperationsPort()
        {
            // The port must exist before it is listed below.
            TPA81HardwareOperations = new TPA81HardwareOperations();

            DssOperationsPortMetadata[] all = new DssOperationsPortMetadata[]
            {
                new DssOperationsPortMetadata(TPA81HardwareOperations, "http://www.robot-electronics.co.uk/2006/10/tpa81hardware.html", "TPA81HardwareOperations", "")
            };

            // Initialize registers each listed port with its contract namespace, so a port added
            // as a field but left out of this array is not part of the combined set.
            Initialize(all);
        }
    }
}
