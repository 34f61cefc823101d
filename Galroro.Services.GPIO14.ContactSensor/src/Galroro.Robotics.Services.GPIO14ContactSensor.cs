/*
 * Presents binary inputs read from a GPIO14 hardware partner as a standard contact sensor array
 * service. Start either uses the state loaded through the optional initial-state partner or builds
 * and saves a one-sensor default. It then activates the operation handlers, registers the service
 * in the directory and subscribes to the hardware for the bits matching each sensor's
 * HardwareIdentifier. Each hardware Replace notification updates every sensor's Pressed and
 * TimeStamp in the shared _state. Only sensors whose Pressed value changed are forwarded to this
 * service's own subscribers through the subscription manager partner.
 */
using System;
using System.Collections.Generic;
using W3C.Soap;
using Microsoft.Ccr.Core;
using Microsoft.Ccr.Core.Arbiters;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using contactsensor = Microsoft.Robotics.Services.ContactSensor.Proxy;
using gpio14hardware = Galroro.Services.GPIO14.Hardware.Proxy;
using submgr = Microsoft.Dss.Services.SubscriptionManager;
using System.ComponentModel;
using System.Net;
using Microsoft.Dss.Services.SubscriptionManager;

namespace Galroro.Services.GPIO14.ContactSensor
{
    /// <summary>
    /// AlternateContract lets clients of the generic contact sensor contract address this service.
    /// The _state field is read and written by the operation handlers and by the hardware
    /// notification handler.
    /// </summary>
    [DisplayName("Galroro GPIO14 ContactSensor")]
    [Description("Exposes GPIO14 binary inputs as Contact Sesors")]
    [Contract(Contract.Identifier)]
    [AlternateContract("http://schemas.microsoft.com/2006/06/contactsensor.html")]
    public class GalroroGPIO14ContactSensor : DsspServiceBase
    {
        /// <summary>
        /// Current state of service
        /// </summary>
        [InitialStatePartner(Optional = true)]
        private contactsensor.ContactSensorArrayState _state = null;

        /// <summary>
        /// Service Port
        /// </summary>
        [ServicePort("/GPIO14ContactSensor", AllowMultipleInstances = true)]
        private contactsensor.ContactSensorArrayOperations _mainPort = new contactsensor.ContactSensorArrayOperations();

        /// <summary>
        /// Connects to a running GPIO14 hardware service, or creates one if none exists.
        /// SubscribeToGPIO14 sends its selective subscription through this port.
        /// </summary>
        [Partner("GPIO14Hardware", 
            Contract = Galroro.Services.GPIO14.Hardware.Proxy.Contract.Identifier, 
            CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate)]
        private gpio14hardware.GPIO14Operations _gpio14Port = 
            new gpio14hardware.GPIO14Operations();

        /// <summary>
        /// Subscription Manager Partner
        /// </summary>
        [Partner("http://schemas.microsoft.com/xw/2004/10/dssp.html:SubscriptionManager",
                   Contract = "http://schemas.microsoft.com/xw/2005/01/subscriptionmanager.html",
                   CreationPolicy = PartnerCreationPolicy.CreateAlways)]
        submgr.SubscriptionManagerPort _subMgrPort = new submgr.SubscriptionManagerPort();

        /// <summary>
        /// Service constructor
        /// </summary>
        /// <param name="creationPort">creation port</param>
        public GalroroGPIO14ContactSensor(DsspServiceCreationPort creationPort)
            : base(creationPort)
        {
        }

        /// <summary>
        /// Service Start
        /// </summary>
        protected override void Start()
        {
            // _state is still null here when no initial state was supplied, so a default is built.
            // Saving it means a later start that loads the saved state skips this block.
            if (_state == null)
            {                
                _state = new contactsensor.ContactSensorArrayState();
                _state.Sensors = new List<contactsensor.ContactSensor>();

                // This is a hard-wired example; only one sensor will exist
                contactsensor.ContactSensor _defaultBumper1 = new contactsensor.ContactSensor();
                // Identifier 0 is used twice. It forms the subscription name "BIT_B_0" and is the
                // index read from Binary[0] in each notification.
                _defaultBumper1.HardwareIdentifier = 0;
                _defaultBumper1.Name = "Default Bumper 1 (on channel b0)";
                _state.Sensors.Add(_defaultBumper1);

                // Persists the default so the same sensor list is used on later starts.
                SaveState(_state);
            }            
            
            // listen on the main port for requests and call the appropriate handler.
            ActivateDsspOperationHandlers();

            // publish the service to the local Node Directory
            DirectoryInsert();

            LogInfo(LogGroups.Console , "Service uri: " + ServiceInfo.HttpUri());

            // Subscribe to a set of notifications from the GPIO14
            SubscribeToGPIO14();
        }

        /// <summary>
        /// Builds one subscription name per sensor from its HardwareIdentifier; identifiers 0 and
        /// 3, for example, give "BIT_B_0" and "BIT_B_3". It reads _state.Sensors, so it must run
        /// after Start has set _state. Notifications arrive on a private port created here, not on
        /// _mainPort. Only Start calls it, so the subscribed names reflect the sensor list at
        /// startup.
        /// </summary>
        void SubscribeToGPIO14()
        {
            gpio14hardware.GPIO14Operations _notificationPort = new gpio14hardware.GPIO14Operations();
            gpio14hardware.MySubscribeRequestType _subscribeRequest = new gpio14hardware.MySubscribeRequestType();
            _subscribeRequest.Names = new List<string>();
            foreach (contactsensor.ContactSensor _aSensor in _state.Sensors)
            {
                _subscribeRequest.Names.Add("BIT_B_" + _aSensor.HardwareIdentifier);
            }

            // The Choice fires on exactly one outcome. On a response, a persistent receiver (the
            // true argument) sends every later Replace on the notification port to
            // SensorNotificationHandler. On a fault, the failure is only logged and no
            // notifications are handled.
            Activate
                (
                    Arbiter.Choice(
                        _gpio14Port.SelectiveSubscribe(
                            _subscribeRequest,
                            _notificationPort),
                            delegate(SubscribeResponseType Rsp)
                            {
                                LogInfo("GPIO14ContactSensor subscribe success");
                                Activate(
                                    Arbiter.Receive<gpio14hardware.Replace>(true, _notificationPort, SensorNotificationHandler)
                                );
                            },
                            delegate(W3C.Soap.Fault F)
                            {
                                LogError("GPIO14ContactSensor Subscription failed");
                            }
                        )
                );

        }

        /// <summary>
        /// For every configured sensor, reads Binary at the sensor's HardwareIdentifier, so that
        /// identifier must be a valid index into the notification's Binary collection. Only sensors
        /// whose value changed are posted to subscribers.
        /// </summary>
        public void SensorNotificationHandler(gpio14hardware.Replace notify)
        {
            LogInfo("GPIO14ContactSensor got a notification");
            bool _dirty;

            foreach (contactsensor.ContactSensor _aSensor in _state.Sensors)
            {
                LogInfo("Looking at binary " + _aSensor.HardwareIdentifier);
                // The change test must come before Pressed is overwritten below; otherwise the
                // comparison would always be false. For example, if Pressed was false and
                // Binary[0] is true, _dirty becomes true.
                _dirty = ( _aSensor.Pressed != notify.Body.Sensors.Binary[_aSensor.HardwareIdentifier]);

                // The timestamp is refreshed on every notification, even when the pressed value is
                // unchanged.
                _aSensor.TimeStamp = DateTime.Now;

                _aSensor.Pressed = notify.Body.Sensors.Binary[_aSensor.HardwareIdentifier];

                if ( _dirty )
                {
                    LogInfo("GPIO14ContactSensor passing on update message for " + _aSensor.Name);
                    // The notification body is the single changed sensor, not the whole array, and
                    // the subscription manager sends it to every current subscriber as an update.
                    _subMgrPort.Post(new Submit(_aSensor, DsspActions.UpdateRequest));
                }
            }
        }

        /// <summary>
        /// Implementation of HTTP Get operation
        /// </summary>
        /// <param name="get">get operation</param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> GetHandler(contactsensor.Get get)
        {
            // Posts the live _state object rather than a copy.
            get.ResponsePort.Post(_state);
            yield break;
        }

        /// <summary>
        /// HTTP Get operation
        /// </summary>
        /// <param name="httpGet">get operation</param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            httpGet.ResponsePort.Post(new HttpResponseType(HttpStatusCode.OK, _state));
            yield break;
        }

        /// <summary>
        /// Replace handler 
        /// </summary>
        /// <param name="replace">replace request</param>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> ReplaceHandler(contactsensor.Replace replace)
        {
            // Swaps in the whole new sensor list. The hardware subscription is not rebuilt, so
            // notifications still cover only the bits named at startup, while Binary is indexed by
            // the new sensors' identifiers.
            _state = replace.Body;
            SaveState(_state);
            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
            yield break;
        }

        /// <summary>
        /// Update operation
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> UpdateHandler(contactsensor.Update update)
        {
            // Any inbound Update is rejected by throwing, because sensor values only change from
            // hardware notifications.
            throw new System.InvalidOperationException("Bumper does not support inbound Update requests");
        }

        /// <summary>
        /// Subscribe handler
        /// </summary>
        /// <param name="subscribe">subscribe request</param>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> SubscribeHandler(contactsensor.Subscribe subscribe)
        {           
            LogInfo("Subscribe handler was called");
            // SubscribeHelper registers the subscriber with the subscription manager and replies
            // on the request's response port. On success, the whole _state is posted to just the
            // new subscriber, once for each entry in _state.Sensors. On failure, the exception is
            // only logged.
            yield return (Choice)Arbiter.Choice(
                            SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                            delegate(SuccessResult success)
                            {
                                foreach (contactsensor.ContactSensor _sensor in _state.Sensors)
                                {
                                    _subMgrPort.Post(
                                        new Submit(subscribe.Body.Subscriber,
                                            DsspActions.UpdateRequest,
                                            _state));
                                }
                            },
                            delegate(Exception fault)
                            {
                                LogError(fault);
                            }
                        );
        }

        /// <summary>
        /// Reliable Subscribe handler
        /// </summary>
        /// <param name="subscribe">subscribe request</param>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> ReliableSubscribeHandler(contactsensor.ReliableSubscribe subscribe)
        {
            // Follows the same path as SubscribeHandler for reliable subscriptions. It sends the
            // full state to the new subscriber once per sensor after registration succeeds and
            // logs any failure.
            yield return (Choice)Arbiter.Choice(
                                   SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                                   delegate(SuccessResult success)
                                   {
                                       foreach (contactsensor.ContactSensor _sensor in _state.Sensors)
                                       {
                                           _subMgrPort.Post(
                                           new Submit(subscribe.Body.Subscriber, DsspActions.UpdateRequest,
                                               _state));
                                       }
                                   },
                                   delegate(Exception fault)
                                   {
                                       LogError(fault);
                                   }
                        );
        }

    }
	
    /// <summary>
    /// ContactSensor Contract class
    /// </summary>
    public static class Contract
    {
        /// <summary>
        /// Contract Identifier
        /// </summary>
        public const string Identifier = "http://www.robot-electronics.co.uk/2006/10/gpio14contactsensor.html";
    }

}
