using Microsoft.Dss.Core.DsspHttp;
using sonar = Microsoft.Robotics.Services.Sonar.Proxy;
using Microsoft.Dss.ServiceModel.Dssp;

namespace Galroro.Services.SRF08.Sonar
{
    /// <summary>
    /// Contract class for GalroroSRF08 Sonar
    /// </summary>
    public static class Contract
    {
        /// <summary>
        /// Unique Service Contract Identifier
        /// </summary>
        public const string Identifier = "http://www.robot-electronics.co.uk/2006/10/srf08sonar.html";
    }
}
