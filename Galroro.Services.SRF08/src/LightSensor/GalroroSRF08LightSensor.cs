/*
 * Presents the light reading of one SRF08 module as a generic analog sensor. Start creates default
 * state if none was loaded, activates the handlers, registers the service, then subscribes to the
 * SRF08 hardware partner for the module whose address is HardwareIdentifier. Each hardware Replace
 * notification updates the timestamp, raw and normalized readings, and forwards the whole state to
 * this service's own subscribers. A Replace request can swap the state and resubscribe only while
 * no hardware subscription has succeeded, and Subscribe and ReliableSubscribe send each new
 * subscriber the current state at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;

using AnalogSensorProxy = Microsoft.Robotics.Services.AnalogSensor.Proxy;
using SensorFamily = Microsoft.Robotics.Services.AnalogSensor.Proxy;
using SRF08Proxy = Galroro.Services.SRF08.Hardware.Proxy;

using W3C.Soap;
using System.ComponentModel;

using submgr = Microsoft.Dss.Services.SubscriptionManager;
using soap = W3C.Soap;

namespace Galroro.Services.SRF08.LightSensor
{
    [DisplayName("Galroro SRF08LightSensor")]
    [Description("Exposes the SRF08 as a generic analogue(light) sensor.")]
    [Contract(Contract.Identifier)]
    [AlternateContract("http://schemas.microsoft.com/robotics/2006/06/analogsensor.html")]
    public class GalroroSRF08LightSensor : DsspServiceBase
    {

        /// <summary>
        /// Loaded from the optional store file when it exists; otherwise it stays null, and Start
        /// builds a default state.
        /// </summary>
        [InitialStatePartner(Optional = true, ServiceUri =
            "store\\Galroro.Services.SRF08.LightSensor.xml")]
        [ServiceState]
        AnalogSensorProxy.AnalogSensorState _state = null;

        /// <summary>
        /// Several instances may run side by side, each following the module at its own
        /// HardwareIdentifier address.
        /// </summary>
        [ServicePort("/SRF08LightSensor", AllowMultipleInstances = true)]
        AnalogSensorProxy.AnalogSensorOperations _mainPort = new AnalogSensorProxy.AnalogSensorOperations();

        /// <summary>
        /// An already running SRF08 hardware service is reused before a new one is created.
        /// </summary>
        [Partner("SRF08Hardware", Contract =
            Galroro.Services.SRF08.Hardware.Proxy.Contract.Identifier,
            CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate)]
        private SRF08Proxy.SRF08HardwareOperations _actuatorPort
                                                = new SRF08Proxy.SRF08HardwareOperations();

        [SubscriptionManagerPartner]
        submgr.SubscriptionManagerPort _subMgrPort = new submgr.SubscriptionManagerPort();

        /// <summary>
        /// Becomes true only in the success branch of the hardware subscription, and from then on
        /// ReplaceHandler rejects requests.
        /// </summary>
        bool _subscribed = false;

        public GalroroSRF08LightSensor(DsspServiceCreationPort creationPort)
            : base(creationPort)
        {
        }

        /// <summary>
        /// Service Start
        /// </summary>
        protected override void Start()
        {
            // Initialize the state if this is our first start
            if (_state == null)
            {
                _state = new AnalogSensorProxy.AnalogSensorState();
                // This one value serves as the I2C address, both in the subscription request and
                // when matching modules in notifications.
                _state.HardwareIdentifier = 0xe0;
                // NormalizedMeasurement divides by this, so a raw reading of 255 gives 1.0 and a
                // reading of 51 gives 0.2.
                _state.RawMeasurementRange = 255.0; // hardware specific range
                // A default DateTime stays in the state until the first notification sets the real
                // time.
                _state.TimeStamp = new DateTime();

                // Save the state using the Dss State Service for storing our state for us
                base.SaveState(_state);
            }

            base.ActivateDsspOperationHandlers();

            // Register service with the service directory
            base.DirectoryInsert();

            LogInfo(LogGroups.Console, "Service uri: " + ServiceInfo.HttpUri());

            // Runs after the handlers are active; the response arrives asynchronously, after Start
            // has returned.
            SubscribeToSRF08();

        }// Start()

        private void SubscribeToSRF08()
        {
            SRF08Proxy.MySubscribeRequestType subscribeToSRF08
                    = new SRF08Proxy.MySubscribeRequestType();

            // Only the low byte of HardwareIdentifier is sent, as the single address to be
            // notified about.
            subscribeToSRF08.I2CAddresses = new byte[]
            {
                (byte)(_state.HardwareIdentifier)
            };

            // A new port is made on each call, so each resubscription from ReplaceHandler gets its
            // own receiver.
            SRF08Proxy.SRF08HardwareOperations _notificationPort =
                    new SRF08Proxy.SRF08HardwareOperations();

            Activate(Arbiter.Choice(
                _actuatorPort.SelectiveSubscribe(subscribeToSRF08, _notificationPort),
                    delegate(SubscribeResponseType Rsp)
                    {
                        this._subscribed = true;
                        LogInfo("SRF08 SONAR AS LIGHT SENSOR at address "
                            + _state.HardwareIdentifier + " subscription success");
                        // The persistent receiver handles every later notification, not only the
                        // first.
                        Activate(
                            Arbiter.Receive<SRF08Proxy.Replace>(true, _notificationPort,
                            this.SensorNotificationHandler)
                        );
                    },
                    delegate(soap.Fault F)
                    {
                        // The logged flag shows whether an earlier subscription had already
                        // succeeded.
                        LogError("SRF08 SONAR AS LIGHT SENSOR at address "
                            + _state.HardwareIdentifier + " subscription failed. "
                            + this._subscribed.ToString());
                    }
            ));
        }

        /// <summary>
        /// Handle Replace notifications from the SRF08 hardware partner
        /// </summary>
        /// <param name="notify"></param>
        public void SensorNotificationHandler(SRF08Proxy.Replace notify)
        {
            if (notify == null)
                throw new ArgumentNullException("notify");

            // The local clock time of arrival is used, not a time carried in the notification.
            _state.TimeStamp = DateTime.Now;

            // Find the module at our address
            SRF08Proxy.Module m =
                notify.Body.Modules.Find(
                delegate(SRF08Proxy.Module m1)
                {
                    // Both sides are cast to byte, so only their low bytes are compared.
                    return (((byte)m1.I2CAddress) == (byte)_state.HardwareIdentifier);
                }
            );

            // Relies on the notification listing a module at this service's address.
            _state.RawMeasurement = (double)m.Light;

            // Multiplying by 1.0 keeps the division in double arithmetic, e.g. 128 / 255 ≈ 0.502.
            _state.NormalizedMeasurement =
                1.0 * _state.RawMeasurement / _state.RawMeasurementRange;

            // Notify subscribers
            _subMgrPort.Post(new submgr.Submit(_state, DsspActions.ReplaceRequest));

        } // SensorNotificationHandler(Replace notify)

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> ReplaceHandler(AnalogSensorProxy.Replace replace)
        {
            // Once the hardware subscription has succeeded, the state and address can no longer be
            // replaced.
            if (_subscribed)
                throw (new Exception("Already subscribed"));

            _state = replace.Body;

            // The new state is persisted and acknowledged before subscribing to the hardware at
            // the address it carries.
            SaveState(_state);
            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);

            SubscribeToSRF08();
            yield break;
        }//ReplaceHandler(Replace replace)

        /// <summary>
        /// Subscribe handler
        /// </summary>
        /// <param name="subscribe">subscribe request</param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SubscribeHandler(AnalogSensorProxy.Subscribe subscribe)
        {
            // On success, only the new subscriber gets the current state, so it has a reading
            // before the next hardware notification.
            yield return Arbiter.Choice(
                   SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                   delegate(SuccessResult success)
                   {
                       _subMgrPort.Post(new submgr.Submit(subscribe.Body.Subscriber,
                           DsspActions.ReplaceRequest, _state, null));
                   },
                   delegate(Exception fault)
                   {
                       LogError(fault);
                   }
               );

            yield break;
        }

        /// <summary>
        /// Reliable subscribe
        /// </summary>
        /// <param name="subscribe"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> ReliableSubscribeHandler(
            AnalogSensorProxy.ReliableSubscribe subscribe)
        {
            // Works like SubscribeHandler, but for reliable subscriptions.
            yield return Arbiter.Choice(
                  SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                  delegate(SuccessResult success)
                  {
                      _subMgrPort.Post(new submgr.Submit(subscribe.Body.Subscriber,
                          DsspActions.ReplaceRequest, _state, null));
                  },
                  delegate(Exception fault)
                  {
                      LogError(fault);
                  }
              );

            yield break;
        }
    }
}
