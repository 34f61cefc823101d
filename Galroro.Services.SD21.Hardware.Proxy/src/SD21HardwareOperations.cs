/*
 * Declares the SD21 hardware service's port, with one port per message type: servo position, home,
 * limit and speed setters, battery-voltage and revision updates, and a typed Get whose response
 * carries SD21HardwareState or a Fault.
 */
using System.Xml.Serialization;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace Galroro.Services.SD21.Hardware.Proxy
{
    /// <summary>
    /// SD21Hardware Operations Port
    /// </summary>
    [ServicePort]
    [XmlType(IncludeInSchema = false)]
    public class SD21HardwareOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace, HttpGet, HttpPost, SetServoPosition, SetServoHome, SetServoMax, SetServoMin, SetServoSpeed, UpdateBatteryVolts, UpdateRevision>
    {
    }

    /// <summary>
    /// Generic DSS Get operation.
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public class Get : global::Microsoft.Dss.ServiceModel.Dssp.Get<GetRequestType, PortSet<SD21HardwareState, Fault>>
    {
        public Get()
        {
        }

        public Get(GetRequestType body) : base(body)
        {
        }

        /// <summary>
        /// Lets a caller pass its own response port instead of the default one.
        /// </summary>
        public Get(GetRequestType body, PortSet<SD21HardwareState, Fault> responsePort) : base(body, responsePort)
        {
        }
    }
}
