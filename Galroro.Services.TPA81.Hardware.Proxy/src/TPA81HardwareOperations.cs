using System.Xml.Serialization;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using W3C.Soap;
using Microsoft.Dss.ServiceModel.Dssp;

namespace Galroro.Services.TPA81.Hardware.Proxy
{
    /// <summary>
    /// TPA81 Hardware Main Operations Port
    /// </summary>
    [ServicePort]
    [XmlTypeAttribute(IncludeInSchema = false)]
    public class TPA81HardwareOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace, HttpGet, HttpPost, SelectiveSubscribe, Subscribe, PollSensor, SensorInput, SetServoPosition, SetServoRange, ChangeI2CAddress>
    {
        /// <summary>
        /// Get the state
        /// </summary>
        public virtual PortSet<TPA81State, Fault> Get()
        {
            Get op = new Get(new GetRequestType());
            base.Post(op);
            return op.ResponsePort;
        }
        /// <summary>
        /// Subscribe to all notifications, delivered on the notification port
        /// </summary>
        public virtual PortSet<SubscribeResponseType, Fault> Subscribe(IPort notificationPort)
        {
            Subscribe op = new Subscribe(new SubscribeRequestType());
            op.NotificationPort = notificationPort;
            base.Post(op);
            return op.ResponsePort;
        }
        /// <summary>
        /// Subscribe to the notifications of the modules whose addresses the body lists
        /// </summary>
        public virtual PortSet<SubscribeResponseType, Fault> SelectiveSubscribe(MySubscribeRequestType body, IPort notificationPort)
        {
            SelectiveSubscribe op = new SelectiveSubscribe(body ?? new MySubscribeRequestType());
            op.NotificationPort = notificationPort;
            base.Post(op);
            return op.ResponsePort;
        }
    }
}
