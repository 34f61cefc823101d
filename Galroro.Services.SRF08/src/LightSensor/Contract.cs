using Microsoft.Dss.Core.DsspHttp;
using sonar = Microsoft.Robotics.Services.Sonar.Proxy;
using Microsoft.Dss.ServiceModel.Dssp;

namespace Galroro.Services.SRF08.LightSensor
{
    /// <summary>
    /// Contract class for the Galroro SRF08 LightSensor
    /// </summary>
    public static class Contract
    {
        /// <summary>
        /// Unique Service Contract Identifier
        /// </summary>
        public const string Identifier = "http://www.robot-electronics.co.uk/2006/10/srf08lightsensor.html";
    }
}
