using Microsoft.Dss.Core.DsspHttp;
using bumper = Microsoft.Robotics.Services.Bumper.Proxy;
using sonar = Microsoft.Robotics.Services.Sonar.Proxy;
using Microsoft.Dss.ServiceModel.Dssp;

namespace Galroro.Services.SRF08.SonarAsBumper
{
    /// <summary>
    /// Contract class for the SonarAsBumper
    /// </summary>
    public static class Contract
    {
        /// <summary>
        /// Unique Service Contract Identifier
        /// </summary>
        public const string Identifier = "http://www.robot-electronics.co.uk/2006/10/srf08sonarasbumper.html";
    }
}
