//------------------------------------------------------------------------------
//  ------------------------------------------------------------------
//  PURPOSE:   This class is used to expose the contract of the 
//             SRF08HardwareService service. The class contains a constant
//             field that defines the URI of the service. It may also
//             contain URI’s that define partner operations the service
//             can invoke.
//  ------------------------------------------------------------------
//------------------------------------------------------------------------------

using Microsoft.Dss.Core.Attributes;
using System.ComponentModel;

namespace Galroro.Services.SRF08.Hardware
{
    //-------------------------[ MAIN CLASS ]-------------------------------------
    /// <summary>
    /// SRF08HardwareService contract class
    /// </summary>
    [DisplayName("Galroro SRF08 Hardware Service")]
	[Description("Controls a number of SRF08 Sonar modules")]
    public sealed class Contract
    {
        /// <summary>
        /// The Dss Service Uniform Resource Identifier (URI)
        /// </summary>
        [DataMember]
        public const string Identifier = "http://www.robot-electronics.co.uk/2006/10/srf08hardware.html";
    }
}
