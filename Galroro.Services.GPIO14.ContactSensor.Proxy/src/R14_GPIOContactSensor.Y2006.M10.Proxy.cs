/*
 * Exposes a single contact sensor array operations port through a combined operations port. The
 * constructor registers that port with its contract URI and name so the combined port can route
 * operations to it.
 */
namespace Galroro.Services.GPIO14.ContactSensor.Proxy
{
    using Microsoft.Robotics.Services.ContactSensor.Proxy;
    using Microsoft.Dss.Core;
    using Microsoft.Ccr.Core;
    using System;
    using Microsoft.Dss.Core.Attributes;

    /// <summary>
    /// CombinedOperationsPort
    /// </summary>
    public class CombinedOperationsPort : DssCombinedOperationsPort
    {
        ///<summary>
        /// Contact Sensor Array Operations Port
        ///</summary>
        public ContactSensorArrayOperations ContactSensorArrayOperations = new ContactSensorArrayOperations();

        /// <summary>
        /// Default constructor
        /// </summary>
        public CombinedOperationsPort()
        {
            // Field initializers run before this body, so the operations port is already created
            // when it is registered here.
            DssOperationsPortMetadata[] portList = new DssOperationsPortMetadata[] { 
                new DssOperationsPortMetadata(ContactSensorArrayOperations, "http://schemas.microsoft.com/2006/06/contactsensor.html", "ContactSensorArrayOperations", "")
            };
            
            Initialize(portList);
        }
    }



}
