using System.Xml.Serialization;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.DsspHttpUtilities;
using W3C.Soap;
using Microsoft.Dss.ServiceModel.Dssp;

namespace Galroro.Services.TPA81.Hardware.Proxy
{
    #region dssp:SensorInput
    /// <summary>
    /// SensorInput
    /// </summary>
    [XmlTypeAttribute(IncludeInSchema = false)]
    public class SensorInput : Update<SensorInputRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// Creates SensorInput message
        /// </summary>
        public SensorInput() { }
        /// <summary>
        /// Creates SensorInput message with body
        /// </summary>
        public SensorInput(SensorInputRequest body)
            : base(body)
        {
        }
        /// <summary>
        /// Creates SensorInput message with a body and response port.
        /// </summary>
        public SensorInput(SensorInputRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort)
            : base(body, responsePort)
        {
        }
    }
    #endregion
}
