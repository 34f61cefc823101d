/*
 * Declares the SRF235 hardware service's port and its message types as partners see them. The port
 * set holds one port per type: Get and Replace of SRF235HardwareState, ConfigureSensorPolling,
 * SensorInput updates carrying a Module, ChangeI2CAddress, and two kinds of subscription. The
 * Subscribe helper posts a subscription with an empty request body, and SelectiveSubscribe posts
 * the caller's MySubscribeRequestType, or a new one when given null. Each helper returns the
 * response port, which receives SubscribeResponseType or Fault, while notifications go to the port
 * passed in.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace Galroro.Services.SRF235.Hardware.Proxy
{
    /// <summary>
    /// SRF235Hardware operations port
    /// </summary>
    [ServicePort]
    [XmlType(IncludeInSchema = false)]
    public class SRF235HardwareOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace, HttpGet, HttpPost, ConfigureSensorPolling, SensorInput, ChangeI2CAddress, SelectiveSubscribe, Subscribe>
    {
        /// <summary>
        /// No body can be passed here; every call sends a fresh SubscribeRequestType and so
        /// subscribes without any selection.
        /// </summary>
        public virtual PortSet<SubscribeResponseType, Fault> Subscribe(IPort notificationPort)
        {
            Subscribe op = new Subscribe();
            op.Body = new SubscribeRequestType();
            op.NotificationPort = notificationPort;
            base.Post(op);
            return op.ResponsePort;
        }

        public virtual PortSet<SubscribeResponseType, Fault> SelectiveSubscribe(MySubscribeRequestType body, IPort notificationPort)
        {
            SelectiveSubscribe op = new SelectiveSubscribe();
            // Null is replaced by a default request, so the service never receives a null body
            // from this helper.
            op.Body = body ?? new MySubscribeRequestType();
            op.NotificationPort = notificationPort;
            base.Post(op);
            return op.ResponsePort;
        }
    }

    [XmlType(IncludeInSchema = false)]
    public class Get : Get<GetRequestType, PortSet<SRF235HardwareState, Fault>>
    {
        public Get() { }
        public Get(GetRequestType body) : base(body) { }
    }

    [XmlType(IncludeInSchema = false)]
    public class Replace : Replace<SRF235HardwareState, PortSet<DefaultReplaceResponseType, Fault>>
    {
        public Replace() { }
        public Replace(SRF235HardwareState body) : base(body) { }
    }

    [XmlType(IncludeInSchema = false)]
    public class ConfigureSensorPolling : Update<ConfigureSensorPollingRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public ConfigureSensorPolling() { }
        public ConfigureSensorPolling(ConfigureSensorPollingRequest body) : base(body) { }
    }

    [XmlType(IncludeInSchema = false)]
    public class SensorInput : Update<Module, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public SensorInput() { }
        public SensorInput(Module body) : base(body) { }
    }

    [XmlType(IncludeInSchema = false)]
    public class ChangeI2CAddress : Update<ChangeI2CAddressRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public ChangeI2CAddress() { }
        public ChangeI2CAddress(ChangeI2CAddressRequest body) : base(body) { }
    }

    [XmlType(IncludeInSchema = false)]
    public class SelectiveSubscribe : Subscribe<MySubscribeRequestType, PortSet<SubscribeResponseType, Fault>>
    {
        /// <summary>
        /// Has only a parameterless constructor, so the body and notification port are set through
        /// properties after construction, as SelectiveSubscribe above does.
        /// </summary>
        public SelectiveSubscribe() { }
    }

    [XmlType(IncludeInSchema = false)]
    public class Subscribe : Subscribe<SubscribeRequestType, PortSet<SubscribeResponseType, Fault>>
    {
        public Subscribe() { }
    }
}
