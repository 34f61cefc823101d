using System.Xml.Serialization;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.DsspHttpUtilities;
using W3C.Soap;
using Microsoft.Dss.ServiceModel.Dssp;

namespace Galroro.Services.TPA81.Hardware.Proxy
{
    #region dssp:SelectiveSubscribe
    /// <summary>
    /// Message that a service must listens to in its main OperationsPort in order to
    /// enable subscription and push notification based on the content of the body of its
    /// SubscribeRequestType
    /// </summary>
    [XmlTypeAttribute(IncludeInSchema = false)]
    public class SelectiveSubscribe : Subscribe<MySubscribeRequestType, PortSet<SubscribeResponseType, Fault>>
    {
        /// <summary>
        /// Creates Subscribe message
        /// </summary>
        public SelectiveSubscribe() { }
        /// <summary>
        /// Creates Subscribe message with body
        /// </summary>
        public SelectiveSubscribe(MySubscribeRequestType body)
            : base(body)
        {
        }
        /// <summary>
        /// Creates subscribe message with a body and response port.
        /// </summary>
        public SelectiveSubscribe(MySubscribeRequestType body, PortSet<SubscribeResponseType, Fault> responsePort)
            : base(body, responsePort)
        {
        }
    }
    #endregion
}
