using System.Xml.Serialization;
using Microsoft.Ccr.Core;
using W3C.Soap;
using Microsoft.Dss.ServiceModel.Dssp;

namespace Galroro.Services.TPA81.Hardware.Proxy
{
    #region dssp:Subscribe
    /// <summary>
    /// Subscribe
    /// </summary>
    [XmlTypeAttribute(IncludeInSchema = false)]
    public class Subscribe : Subscribe<SubscribeRequestType, PortSet<SubscribeResponseType, Fault>>
    {
        /// <summary>
        /// Creates Subscribe message
        /// </summary>
        public Subscribe() { }
        /// <summary>
        /// Creates Subscribe message with body
        /// </summary>
        public Subscribe(SubscribeRequestType body)
            : base(body)
        {
        }
        /// <summary>
        /// Creates subscribe message with a body and response port.
        /// </summary>
        public Subscribe(SubscribeRequestType body, PortSet<SubscribeResponseType, Fault> responsePort)
            : base(body, responsePort)
        {
        }
    }
    #endregion
}
