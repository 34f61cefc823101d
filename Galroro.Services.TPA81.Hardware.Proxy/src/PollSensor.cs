using System.Xml.Serialization;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.DsspHttpUtilities;
using W3C.Soap;
using Microsoft.Dss.ServiceModel.Dssp;

namespace Galroro.Services.TPA81.Hardware.Proxy
{
    #region dssp:PollSensor
    /// <summary>
    /// PollSensor
    /// </summary>
    [System.ComponentModel.Description("Requests that a module be polled")]
    [XmlTypeAttribute(IncludeInSchema = false)]
    public class PollSensor : Update<PollSensorRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// Creates PollSensor message
        /// </summary>
        public PollSensor() { }
        /// <summary>
        /// Creates PollSensor message with body
        /// </summary>
        public PollSensor(PollSensorRequest body)
            : base(body)
        {
        }
        /// <summary>
        /// Creates PollSensor message with a body and response port.
        /// </summary>
        public PollSensor(PollSensorRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort)
            : base(body, responsePort)
        {
        }
    }
    #endregion
}
