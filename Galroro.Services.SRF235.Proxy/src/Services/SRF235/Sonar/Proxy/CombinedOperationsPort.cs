/*
 * Puts the generic sonar operations port inside a combined operations port, so messages posted to
 * this service use the shared sonar contract's operations.
 */
namespace Galroro.Services.SRF235.Sonar.Proxy
{
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.Attributes;
    using Sonar = Microsoft.Robotics.Services.Sonar.Proxy;
    
    
    /// <summary>
    ///A port for posting messages to the SRF235Sonar service
    ///</summary>
    public class CombinedOperationsPort : Microsoft.Dss.Core.DssCombinedOperationsPort
    {
        
        public Sonar.SonarOperations SonarOperations;
        
        public CombinedOperationsPort()
        {
            SonarOperations = new Sonar.SonarOperations();
            // The field is assigned first because the metadata passed to Initialize refers to that
            // same port instance.
            this.Initialize(new DssOperationsPortMetadata[] {
                        new DssOperationsPortMetadata(SonarOperations, "http://schemas.microsoft.com/robotics/2006/06/sonar.html", "SonarOperations", "")});
        }
    }
}
