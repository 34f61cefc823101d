using System.Xml.Serialization;
using Microsoft.Ccr.Core;
using W3C.Soap;
using Microsoft.Dss.ServiceModel.Dssp;

namespace Galroro.Services.TPA81.Hardware.Proxy
{
    #region dssp:Get
    /// <summary>
    /// Get
    /// </summary>
    [XmlTypeAttribute(IncludeInSchema = false)]
    public class Get : Get<GetRequestType, PortSet<TPA81State, Fault>>
    {
        /// <summary>
        /// Creates Get message
        /// </summary>
        public Get() { }
        /// <summary>
        /// Creates Get message with body
        /// </summary>
        public Get(GetRequestType body)
            : base(body)
        {
        }
        /// <summary>
        /// Creates Get message with a body and response port.
        /// </summary>
        public Get(GetRequestType body, PortSet<TPA81State, Fault> responsePort)
            : base(body, responsePort)
        {
        }
    }
    #endregion
}
