namespace Galroro.Services.SRF235.SonarAsBumper
{
    /// <summary>
    /// Sonar as bumper contract
    /// </summary>
    public static class Contract
    {
        /// <summary>
        /// Must differ from the plain sonar identifier so each contract resolves separately.
        /// </summary>
        public const string Identifier = "http://www.robot-electronics.co.uk/2006/10/srf235sonarasbumper.html";
    }
}
