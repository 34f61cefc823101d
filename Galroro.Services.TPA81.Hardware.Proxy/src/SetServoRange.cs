using System.Xml.Serialization;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.DsspHttpUtilities;
using W3C.Soap;
using Microsoft.Dss.ServiceModel.Dssp;

namespace Galroro.Services.TPA81.Hardware.Proxy
{
    #region dssp:SetServoRange
    /// <summary>
    /// SetServoRange
    /// </summary>
    [XmlTypeAttribute(IncludeInSchema = false)]
    public class SetServoRange : Submit<SetServoRangeRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// Creates SetServoRange message
        /// </summary>
        public SetServoRange() { }
        /// <summary>
        /// Creates SetServoRange message with body
        /// </summary>
        public SetServoRange(SetServoRangeRequest body)
            : base(body)
        {
        }
        /// <summary>
        /// Creates SetServoRange message with a body and response port.
        /// </summary>
        public SetServoRange(SetServoRangeRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort)
            : base(body, responsePort)
        {
        }
    }
    #endregion
}
