/*
 * Holds the constant string that identifies the sonar service's contract.
 */
namespace Galroro.Services.SRF235.Sonar
{
    /// <summary>
    /// Sonar contract
    /// </summary>
    public static class Contract
    {
        public const string Identifier = "http://www.robot-electronics.co.uk/2006/10/srf235sonar.html";
    }
}
