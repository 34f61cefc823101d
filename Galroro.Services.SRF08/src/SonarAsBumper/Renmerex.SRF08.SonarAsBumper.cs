/*
 * Presents one or more SRF08 sonar modules as a generic contact sensor array, where a sensor
 * counts as pressed when its measured range falls within its threshold. On start the service loads
 * or builds a state, publishes itself and, if the state is valid, subscribes to the SRF08 hardware
 * partner for the I2C addresses of its sensors. Each hardware notification updates the per-sensor
 * distances and pressed flags, and only sensors whose pressed flag changed are sent to
 * subscribers. Clients can replace the sensor setup through either port until the hardware
 * subscription succeeds; after that, replacements are refused.
 */
using System;
using System.Collections.Generic;
using W3C.Soap;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Services.Constructor;

using bumper = Microsoft.Robotics.Services.ContactSensor.Proxy;

using Galroro.Services.SRF08.Hardware.Proxy;

namespace Galroro.Services.SRF08.SonarAsBumper
{
    /// <summary>
    /// Thresholds and DistanceMeasurements are parallel to the inherited Sensors list: entry i of
    /// each belongs to sensor i, and the notification handler indexes all three lists with the same
    /// i.
    /// </summary>
    [DataContract()]
    public class SRF08SonarAsBumperState : bumper.ContactSensorArrayState
    {
        private List<int> _distanceMeasurements;
        private List<int> _thresholds;
        [DataMember()]
        public List<int> Thresholds
        {
            get { return _thresholds; }
            set { _thresholds = value; }
        }
        [DataMember()]
        public List<int> DistanceMeasurements
        {
            get { return _distanceMeasurements; }
            set { _distanceMeasurements = value; }
        }
    }

    /// <summary>
    /// The service's own contract carries only lookup, drop, Get and Replace with the extended
    /// state; the contact sensor operations arrive on the alternate port.
    /// </summary>
    [ServicePort]
    public class SRF08SonarAsBumperOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace>
    {
    }

    public class Get : Get<GetRequestType, PortSet<SRF08SonarAsBumperState, Fault>>
    {
    }

    public class Replace : Replace<SRF08SonarAsBumperState, PortSet<DefaultReplaceResponseType, Fault>>
    {
    }

    [Contract(Contract.Identifier)]
    [System.ComponentModel.Description("Exposes the SRF08 as a generic bumper.")]
    [System.ComponentModel.DisplayName("Galroro SRF08SonarAsBumper")]
    public class GalroroSRF08SonarAsBumper : DsspServiceBase
    {
        #region Declarations

        /// <summary>
        /// The initial state is read from the store file if it exists; when it does not, _state
        /// stays null and Start builds a default.
        /// </summary>
        [ServiceState]
        [InitialStatePartner(Optional = true, ServiceUri = "store\\Galroro.Services.SRF08.SonarAsBumper.xml")]
        SRF08SonarAsBumperState _state;

        [ServicePort("/SRF08SonarAsBumper", AllowMultipleInstances = true)]
        SRF08SonarAsBumperOperations _mainPort = new SRF08SonarAsBumperOperations();

        /// <summary>
        /// The alternate port uses the generic contact sensor contract, so bumper clients can use
        /// this service; handlers naming PortFieldName "_bumperPort" serve it.
        /// </summary>
        [AlternateServicePort("/srf08bumper", AllowMultipleInstances = true, AlternateContract = Microsoft.Robotics.Services.ContactSensor.Proxy.Contract.Identifier)]
        Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensorArrayOperations _bumperPort = new Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensorArrayOperations();

        // Service Partners
        [Partner("SRF08Hardware",
                 Contract=Galroro.Services.SRF08.Hardware.Proxy.Contract.Identifier, 
                CreationPolicy = PartnerCreationPolicy.CreateAlways,
                 Optional = false
        )]
        private Galroro.Services.SRF08.Hardware.Proxy.SRF08HardwareOperations _actuatorPort = new Galroro.Services.SRF08.Hardware.Proxy.SRF08HardwareOperations();

        [SubscriptionManagerPartner]
        private Microsoft.Dss.Services.SubscriptionManager.SubscriptionManagerPort _subMgrPort = new Microsoft.Dss.Services.SubscriptionManager.SubscriptionManagerPort();

        /// <summary>
        /// Set only when the hardware subscription succeeds, and nothing in this class clears it,
        /// so from then on both Replace handlers refuse every request.
        /// </summary>
        private bool _subscribed = false;
        #endregion

        public GalroroSRF08SonarAsBumper(
             [Microsoft.Dss.Core.Attributes.ServiceConstructor]
            DsspServiceCreationPort creationPort)
            : base(creationPort)
        {
        }

        protected override void Start()
        {
            if (_state == null)
            {
                // The default is one sensor at address 0xE0 with a threshold of 20 and a starting
                // distance of 1000, which is above the threshold, so the sensor starts unpressed.
                _state = new SRF08SonarAsBumperState();
                _state.Thresholds = new List<int>();
                _state.DistanceMeasurements = new List<int>();
                _state.Sensors = new List<bumper.ContactSensor>();
                _state.Thresholds.Add(20);
                _state.DistanceMeasurements.Add(1000);
                bumper.ContactSensor s = new bumper.ContactSensor();
                s.HardwareIdentifier = 0xE0;
                s.Name = "Default Sonar As Bumper 0";
                _state.Sensors.Add(s);
                SaveState(_state);
            }

            base.ActivateDsspOperationHandlers();
            // publish the service to the node directory
            base.DirectoryInsert();

            LogInfo(LogGroups.Console, "Service uri: ");

            // With an invalid state no subscription is made; a later valid Replace starts it
            // instead.
            if (ValidState(_state))
            {
                SubscribeToSRF08();
            }
        }

        /// <summary>
        /// Accepts a state only when all three lists exist and every sensor address is even and
        /// within 0xE0 to 0xFE. An empty sensor list passes. List lengths are not compared.
        /// </summary>
        private static bool ValidState(SRF08SonarAsBumperState state)
        {
            if (state != null && state.Thresholds != null && state.DistanceMeasurements != null && state.Sensors != null)
            {
                foreach (bumper.ContactSensor cs in state.Sensors)
                {
                    // For example, 0xE2 passes, 0xE1 fails as odd, and 0x70 fails as below the
                    // range.
                    if (cs.HardwareIdentifier < 0xE0 || cs.HardwareIdentifier > 0xFE || cs.HardwareIdentifier % 2 != 0)
                        return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// This overload checks only the sensor list and addresses, because ReplaceHandler keeps
        /// the existing distance and threshold lists rather than taking them from the request.
        /// </summary>
        private static bool ValidState(bumper.ContactSensorArrayState state)
        {
            if (state != null)
            {
                if (state.Sensors != null)
                {
                    foreach (bumper.ContactSensor cs in state.Sensors)
                    {
                        if (cs.HardwareIdentifier < 0xE0 || cs.HardwareIdentifier > 0xFE || cs.HardwareIdentifier % 2 != 0)
                            return false;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Asks the hardware partner for notifications limited to the addresses of the current
        /// sensors, each cast to a byte. The result is handled asynchronously, so the caller
        /// returns before the subscription is known to succeed.
        /// </summary>
        private void SubscribeToSRF08()
        {
            LogInfo("Subscribing");
            // Each call makes its own notification port, and the receiver for notifications is
            // attached only to that port.
            SRF08HardwareOperations _notificationPort = new SRF08HardwareOperations();
            MySubscribeRequestType request = new MySubscribeRequestType();
            List<byte> addressList = new List<byte>();
            foreach (bumper.ContactSensor cs in _state.Sensors)
            {
                addressList.Add((byte)cs.HardwareIdentifier);
            }
            request.I2CAddresses = addressList.ToArray();
            this.Activate(Arbiter.Choice(_actuatorPort.SelectiveSubscribe(request, _notificationPort),
                                   delegate(SubscribeResponseType Rsp)
                                   {
                                       _subscribed = true;
                                       LogInfo("SRF08 SONAR AS BUMPER subscription success");
                                       // A persistent receiver, so every Replace notification from
                                       // the hardware runs SensorNotificationHandler, not only the
                                       // first one.
                                       Activate(Arbiter.Receive<Galroro.Services.SRF08.Hardware.Proxy.Replace>(true, _notificationPort, SensorNotificationHandler));
                                   },
                                   delegate(Fault f)
                                   {
                                       // On failure _subscribed stays false, so a later Replace is
                                       // still accepted and tries the subscription again.
                                       LogError("SRF08 SONAR AS BUMPER subscription failed " + f.ToString());
                                   }
            ));
        }

        /// <summary>
        /// For each sensor, finds the hardware module with the matching address and stores its
        /// range, or -1 if no module matches. It then recomputes the pressed flag. All sensors get
        /// a new timestamp even when nothing changes.
        /// </summary>
        public void SensorNotificationHandler(Galroro.Services.SRF08.Hardware.Proxy.Replace notify)
        {
            for (int i = 0; i < _state.Sensors.Count; i++)
            {
                _state.Sensors[i].TimeStamp = DateTime.Now;
                // The match compares the module's I2C address with the sensor's identifier cast to
                // a byte, the same cast used when building the subscription list.
                Module relevantReading = notify.Body.Modules.Find(delegate(Module m) { return m.I2CAddress == (byte)_state.Sensors[i].HardwareIdentifier; });
                if (relevantReading == null)
                {
                    LogError("relevantReading was null");
                    _state.DistanceMeasurements[i] = -1;
                }
                else
                {
                    _state.DistanceMeasurements[i] = relevantReading.Range;
                }
                // A sensor counts as pressed only when its reading is above zero and at or below its
                // threshold, so -1 from a missing module does not press; with a threshold
                // of 20, a range of 15 presses, while 0 or 25 releases.
                bool pressed = !(_state.DistanceMeasurements[i] <= 0x00 || _state.DistanceMeasurements[i] > _state.Thresholds[i]);
                // Compared against the previous flag before overwriting it, so subscribers hear
                // only about transitions, such as an unpressed sensor now reading 15 against a
                // threshold of 20.
                bool change = (_state.Sensors[i].Pressed != pressed);
                _state.Sensors[i].Pressed = pressed;
                if (change)
                {
                    // The notification carries this single sensor as an update, not the whole
                    // state.
                    _subMgrPort.Post(new Microsoft.Dss.Services.SubscriptionManager.Submit(_state.Sensors[i], DsspActions.UpdateRequest));
                }
            }
        }

        /// <summary>
        /// Takes a full replacement state, including thresholds and distances, on the service's own
        /// port. It refuses the request by throwing once subscribed or when the state fails
        /// validation.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> MyReplaceHandler(Replace replace)
        {
            if (_subscribed)
            {
                throw new Exception("Already subscribed");
            }
            if (ValidState(replace.Body))
            {
                _state = replace.Body;
                SaveState(_state);
                // The reply is posted before subscribing, so it confirms only that the state was
                // stored, not that the hardware subscription succeeded.
                replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
                SubscribeToSRF08();
            }
            else
            {
                throw new Exception("Invalid State");
            }
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent, PortFieldName = "_bumperPort")]
        public IEnumerator<ITask> GetHandler(bumper.Get get)
        {
            get.ResponsePort.Post(_state);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_bumperPort")]
        public IEnumerator<ITask> ReplaceHandler(bumper.Replace replace)
        {
            if (_subscribed)
            {
                LogError("Already subscribed");
                replace.ResponsePort.Post(Fault.FromException(new Exception("Already subscribed")));
            }
            else if (ValidState(replace.Body))
            {
                // The generic contact sensor state has no distance or threshold lists, so the
                // current ones are carried over. The new sensors are then matched to these lists
                // by position in SensorNotificationHandler.
                List<int> distanceBack = _state.DistanceMeasurements;
                List<int> thresholdsBack = _state.Thresholds;
                // A fresh SRF08SonarAsBumperState takes the incoming sensor list, so a plain
                // ContactSensorArrayState is accepted.
                _state = new SRF08SonarAsBumperState();
                _state.Sensors = replace.Body.Sensors;
                _state.DistanceMeasurements = distanceBack;
                _state.Thresholds = thresholdsBack;
                SaveState(_state);
                replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
                SubscribeToSRF08();
            }
            else
            {
                LogError("Invalid State");
                replace.ResponsePort.Post(Fault.FromException(new Exception("Invalid State")));
            }
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_bumperPort")]
        public IEnumerator<ITask> SubscribeHandler(bumper.Subscribe subscribe)
        {
            // After the subscription manager registers the subscriber, that subscriber alone is
            // sent the whole current state as a replace, so it holds a full snapshot before the
            // per-sensor updates arrive. Failures are only logged.
            yield return Arbiter.Choice(
               SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
               delegate(SuccessResult success)
               {
                   _subMgrPort.Post(new Microsoft.Dss.Services.SubscriptionManager.Submit(subscribe.Body.Subscriber, DsspActions.ReplaceRequest, _state, null));
               },
               delegate(Exception fault)
               {
                   LogError(fault);
               }
            );
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive, PortFieldName = "_bumperPort")]
        public IEnumerator<ITask> ReliableSubscribeHandler(bumper.ReliableSubscribe subscribe)
        {
            // Same flow as SubscribeHandler, for reliable subscriptions: on success the new
            // subscriber receives the full current state, and failures are only logged.
            yield return Arbiter.Choice(
               SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
               delegate(SuccessResult success)
               {
                   _subMgrPort.Post(new Microsoft.Dss.Services.SubscriptionManager.Submit(subscribe.Body.Subscriber, DsspActions.ReplaceRequest, _state, null));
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
