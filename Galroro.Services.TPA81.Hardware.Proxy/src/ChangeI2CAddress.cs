using System.Xml.Serialization;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.DsspHttpUtilities;
using W3C.Soap;
using Microsoft.Dss.ServiceModel.Dssp;

namespace Galroro.Services.TPA81.Hardware.Proxy
{
    #region dssp:ChangeI2CAddress
    /// <summary>
    /// ChangeI2CAddress
    /// </summary>
    [XmlTypeAttribute(IncludeInSchema = false)]
    public class ChangeI2CAddress : Submit<ChangeI2CAddressRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// Creates ChangeI2CAddress message
        /// </summary>
        public ChangeI2CAddress() { }
        /// <summary>
        /// Creates ChangeI2CAddress message with body
        /// </summary>
        public ChangeI2CAddress(ChangeI2CAddressRequest body)
            : base(body)
        {
        }
        /// <summary>
        /// Creates ChangeI2CAddress message with a body and response port.
        /// </summary>
        public ChangeI2CAddress(ChangeI2CAddressRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort)
            : base(body, responsePort)
        {
        }
    }
    #endregion
}
