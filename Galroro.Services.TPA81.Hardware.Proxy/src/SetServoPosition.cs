using System.Xml.Serialization;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.DsspHttpUtilities;
using W3C.Soap;
using Microsoft.Dss.ServiceModel.Dssp;

namespace Galroro.Services.TPA81.Hardware.Proxy
{
    #region dssp:SetServoPosition
    /// <summary>
    /// SetServoPosition
    /// </summary>
    [XmlTypeAttribute(IncludeInSchema = false)]
    public class SetServoPosition : Update<SetServoPositionRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// Creates SetServoPosition message
        /// </summary>
        public SetServoPosition() { }
        /// <summary>
        /// Creates SetServoPosition message with body
        /// </summary>
        public SetServoPosition(SetServoPositionRequest body)
            : base(body)
        {
        }
        /// <summary>
        /// Creates SetServoPosition message with a body and response port.
        /// </summary>
        public SetServoPosition(SetServoPositionRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort)
            : base(body, responsePort)
        {
        }
    }
    #endregion
}
