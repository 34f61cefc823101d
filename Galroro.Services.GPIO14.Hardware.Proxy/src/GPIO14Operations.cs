/*
 * Declares the port through which partners reach the GPIO14 hardware service, plus the message
 * types posted to it. Each listed type gets its own port, and posting a message picks the port
 * that matches its type. The two helpers build a subscribe message, attach a body and the caller's
 * notification port, post it, and return its response port, which receives either
 * SubscribeResponseType or Fault.
 */
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using System.Xml.Serialization;
namespace Galroro.Services.GPIO14.Hardware.Proxy{
    /// <summary>
    /// Typed port of the GPIO14 hardware service, as its partners see it.
    /// </summary>
    [ServicePort]
    [XmlType(IncludeInSchema = false)]
    public class GPIO14Operations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Replace, HttpQuery, HttpGet, SensorInput, Get, SelectiveSubscribe, Subscribe>{
        public GPIO14Operations(){
        }

        // SelectiveSubscribe
        public virtual PortSet<SubscribeResponseType, Fault> SelectiveSubscribe(MySubscribeRequestType body, IPort notificationPort){
            SelectiveSubscribe op = new SelectiveSubscribe();
            op.Body = body ?? new MySubscribeRequestType();
            op.NotificationPort = notificationPort;
            base.Post(op);
            return op.ResponsePort;
        }

        // Subscribe
        public virtual PortSet<SubscribeResponseType, Fault> Subscribe(SubscribeRequestType body, IPort notificationPort){
            Subscribe op = new Subscribe();
            op.Body = body ?? new SubscribeRequestType();
            op.NotificationPort = notificationPort;
            base.Post(op);
            return op.ResponsePort;
        }
    }

    public class Get : Get<GetRequestType, PortSet<StateType, Fault>>{
    }

    public class Replace : Replace<StateType, PortSet<DefaultReplaceResponseType, Fault>>{
    }

    public class Subscribe : Subscribe<SubscribeRequestType, PortSet<SubscribeResponseType, Fault>>{
    }

    public class SelectiveSubscribe : Subscribe<MySubscribeRequestType, PortSet<SubscribeResponseType, Fault>>{
    }

    /// <summary>
    /// An update whose body is a GPIOState, answered with DefaultUpdateResponseType or a Fault.
    /// </summary>
    public class SensorInput : Update<GPIOState, PortSet<DefaultUpdateResponseType, Fault>>{
    }
}
