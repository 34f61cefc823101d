/*
 * Presents an SRF235 sonar hardware partner as a generic contact sensor array. The service state
 * is served on its own port and on an alternate bumper port. On start it builds a default state if
 * none was loaded and adds the bumper-port handlers to the main interleave. Once the state
 * validates, it subscribes to the hardware for the configured I2C addresses. Each hardware
 * notification updates per-sensor distances and derives a pressed flag from a per-sensor
 * threshold, posting an update only when that flag flips. Replace requests on either port are
 * refused once the hardware subscription has succeeded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;

using soapfaults = W3C.Soap;

using submgr = Microsoft.Dss.Services.SubscriptionManager;
using bumper = Microsoft.Robotics.Services.ContactSensor.Proxy;

using srf235_t = Galroro.Services.SRF235.Hardware.Proxy;

namespace Galroro.Services.SRF235.SonarAsBumper
{
    /// <summary>
    /// The alternate contract lets clients treat this service as a contact sensor; messages for
    /// that contract arrive on _bumperPort rather than _mainPort.
    /// </summary>
    [AlternateContract(Microsoft.Robotics.Services.ContactSensor.Proxy.Contract.Identifier)]
    [DisplayName("Galroro SRF235SonarAsBumper")]
    [Description("Exposes the SRF235 as a generic bumper.")]
    [Contract(Contract.Identifier)]
    public class GalroroSRF235SonarAsBumper : DsspServiceBase
    {
        /// <summary>
        /// Messages here go to the attributed MyGetHandler and MyReplaceHandler, which
        /// ActivateDsspOperationHandlers picks up.
        /// </summary>
        [ServicePort("/SRF235SonarAsBumper", AllowMultipleInstances = true)]
        private SRF235SonarAsBumperOperations _mainPort = new SRF235SonarAsBumperOperations();

        /// <summary>
        /// The handlers for this port carry no ServiceHandler attribute, so Start attaches them
        /// explicitly through a second interleave.
        /// </summary>
        [AlternateServicePort("/SRF235Bumper", 
            AllowMultipleInstances = true, 
            AlternateContract = Microsoft.Robotics.Services.ContactSensor.Proxy.Contract.Identifier)]
        private bumper.ContactSensorArrayOperations _bumperPort = new bumper.ContactSensorArrayOperations();

        /// <summary>
        /// SubscribeToSRF235 sends its SelectiveSubscribe request to this partner, which must be
        /// listed for the service to start.
        /// </summary>
        [Partner("SRF235Hardware", 
            Contract = srf235_t.Contract.Identifier, 
            CreationPolicy = PartnerCreationPolicy.UsePartnerListEntry, 
            Optional = false)]
        private srf235_t.SRF235HardwareOperations _actuatorPort = new srf235_t.SRF235HardwareOperations();

        /// <summary>
        /// Receives per-sensor updates from SensorNotificationHandler and the full state sent to
        /// each new subscriber.
        /// </summary>
        [Partner("SubMgr", Contract = submgr.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways, Optional = false)]
        submgr.SubscriptionManagerPort _subMgrPort = new submgr.SubscriptionManagerPort();

        /// <summary>
        /// Filled from the store file when it exists; otherwise it stays null and Start builds a
        /// default.
        /// </summary>
        [InitialStatePartner(Optional = true, ServiceUri = "store\\Galroro.Services.SRF235.SonarAsBumper.xml")]
        SRF235SonarAsBumperState _state = null;

        /// <summary>
        /// Set only when the hardware subscription succeeds and never cleared here; both Replace
        /// handlers reject requests while it is true.
        /// </summary>
        private bool _subscribed = false;

        public GalroroSRF235SonarAsBumper(DsspServiceCreationPort creationPort)
            : base(creationPort)
        { }

        /// <summary>
        /// Service start
        /// </summary>
        protected override void Start()
        {
            // No stored state was found, so a one-sensor default is built and persisted.
            if (_state == null)
            {
                _state = new SRF235SonarAsBumperState();
                // The three lists are read in parallel by index in SensorNotificationHandler, so
                // Thresholds and DistanceMeasurements need at least as many entries as Sensors.
                _state.Thresholds = new List<int>(1);
                _state.DistanceMeasurements = new List<int>(1);
                _state.Sensors = new List<Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor>();

                /////////////////////////////////////////////////////
                // The initialvalues are mandatory as validState and client do not expect nulls or empty ranges
                
                _state.Thresholds.Add(20);
                // With threshold 20, the starting distance of 1000 lies far above it, so the
                // sensor begins unpressed.
                _state.DistanceMeasurements.Add(1000);

                Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor sensor = new Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor();
                // 0xE0 is the lowest even value ValidState accepts, so the default state passes
                // validation.
                sensor.HardwareIdentifier = 0xE0;
                sensor.Name = "Default Sonar As Bumper 0";

                _state.Sensors.Add(sensor);

                // Persisting the default means the next start loads it through the initial-state
                // partner instead of rebuilding it.
                SaveState(_state);
            }

            // combine the main port handlers with the handlers for the bumper port
            Interleave mainInterleave = ActivateDsspOperationHandlers();
            // Combining both groups into one interleave makes bumper Replace and Subscribe
            // exclusive against the main port's handlers as well as each other, while Gets run
            // concurrently.
            mainInterleave.CombineWith(
                new Interleave(
                        new TeardownReceiverGroup
                        (
                          Arbiter.Receive<DsspDefaultDrop>(false, _bumperPort, DefaultDropHandler)
                        ),
                        new ExclusiveReceiverGroup
                        (
                            Arbiter.ReceiveWithIterator<bumper.Replace>(true, _bumperPort, ReplaceHandler),
                            Arbiter.ReceiveWithIterator<bumper.Subscribe>(true, _bumperPort, SubscribeHandler),
                            Arbiter.ReceiveWithIterator<bumper.ReliableSubscribe>(true, _bumperPort, ReliableSubscribeHandler)
                        ),
                        new ConcurrentReceiverGroup
                        (
                            Arbiter.ReceiveWithIterator<bumper.Get>(true, _bumperPort, GetHandler),
                            Arbiter.Receive<HttpGet>(true, _bumperPort, DefaultHttpGetHandler),
                            Arbiter.Receive<DsspDefaultLookup>(true, _bumperPort, DefaultLookupHandler)
                        )
                )
            );

            // Registers the service in the directory so clients can find both contracts.
            DirectoryInsert();

            // display HTTP service Uri
            LogInfo(LogGroups.Console, "Service uri: ");

            // With an invalid state no subscription is made; a later valid Replace triggers it
            // instead.
            if (ValidState(_state))
            {
                SubscribeToSRF235();
            }
        }

        /// <summary>
        /// Subscribe to the SRF235 hardware service for the configured sensor addresses
        /// </summary>
        void SubscribeToSRF235()
        {
            // A fresh port per call; only notifications for this subscription arrive here.
            srf235_t.SRF235HardwareOperations _notificationPort = new srf235_t.SRF235HardwareOperations();  // our receive port for notifications
            srf235_t.MySubscribeRequestType subRequest = new srf235_t.MySubscribeRequestType();
            List<byte> addressList = new List<byte>();

            foreach (Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor sensor in _state.Sensors)
            {
                // ValidState limits identifiers to 0xE0 through 0xFE, so the byte cast loses
                // nothing for a validated state.
                addressList.Add((byte)sensor.HardwareIdentifier);
            }

            subRequest.I2CAddresses = addressList.ToArray();

            // Exactly one branch runs, depending on whether the hardware answers with a response
            // or a fault.
            Activate(
                Arbiter.Choice(
                    _actuatorPort.SelectiveSubscribe
                    (
                        subRequest,
                        _notificationPort
                    ),
                    delegate(SubscribeResponseType Rsp)
                    {
                        // The flag is set before the notification receiver starts, so Replace is
                        // already blocked when the first reading arrives.
                        _subscribed = true;
                        LogInfo("SRF235 SONAR AS BUMPER subscription success");

                        // establish a receiver on the Notification port to process notifications
                        Activate(
                            Arbiter.Receive<srf235_t.Replace>(
                                true,
                                _notificationPort,
                                SensorNotificationHandler
                            )
                        );
                    },
                    delegate(soapfaults.Fault F)
                    {
                        // _subscribed stays false here, so a later valid Replace will try the
                        // subscription again.
                        LogError("SRF235 SONAR AS BUMPER subscription failed");
                    }
                )
            );
        }

        /// <summary>
        /// Sensor notification handler
        /// </summary>
        /// <param name="notify"></param>
        public void SensorNotificationHandler(srf235_t.Replace notify)
        {

            // Index i addresses Sensors, DistanceMeasurements and Thresholds together.
            for (int i = 0; i < _state.Sensors.Count; i++)
            {
                // The timestamp is refreshed even when no reading for this sensor is in the
                // notification.
                _state.Sensors[i].TimeStamp = DateTime.Now;

                // Poll through the list checking for the module with the correct i2c address
                Predicate<srf235_t.Module> i2cAddressPred = delegate(srf235_t.Module m) { return m.I2CAddress == (byte)_state.Sensors[i].HardwareIdentifier; };
                // Find returns the first module whose I2C address matches this sensor's
                // identifier, or null if none does.
                srf235_t.Module relevantReading = notify.Body.Modules.Find(i2cAddressPred);

                if (relevantReading == null)
                {
                    LogError("relevantReading was null");
                    // The pressed test below accepts only positive distances, so a missing reading
                    // always counts as not pressed.
                    _state.DistanceMeasurements[i] = -1;  // error sentinel
                }
                else
                {
                    // With threshold 20, a range of 15 or 20 gives pressed, while 21, 0 and -1
                    // give not pressed.
                    _state.DistanceMeasurements[i] = relevantReading.Range;
                }
                /////////////////////////////////////////////////
                // Determine boolean value

                bool pressed = ((_state.DistanceMeasurements[i] > 0) && (_state.DistanceMeasurements[i] <= _state.Thresholds[i])) ? true : false;

                // only send out update when new value is different from old
                bool changed = (_state.Sensors[i].Pressed != pressed);

                // Stored before posting, so a Get issued after the update already sees the new
                // flag.
                _state.Sensors[i].Pressed = pressed;

                // Only the changed ContactSensor is sent as an update, not the whole state.
                if (changed)
                {
                    // post update to submgr
                    _subMgrPort.Post(
                        new submgr.Submit(
                            _state.Sensors[i],
                            DsspActions.UpdateRequest)
                        );
                }
            }
        }

        /// <summary>
        /// Handles Get requests
        /// </summary>
        /// <param name="get"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> MyGetHandler(Get get)
        {
            // Runs concurrently with other Gets and answers with the current state object.
            get.ResponsePort.Post(_state);
            yield break;
        }

        /// <summary>
        /// Handles Replace requests
        /// </summary>
        /// <param name="replace"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> MyReplaceHandler(Replace replace)
        {
            // A subscription already built from the old sensor list would not be redone, so
            // replacement is refused.
            if (_subscribed)
            {
                throw new Exception("Already subscribed");
            }

            // The service-state overload checks that all three lists are non-null and every sensor
            // address is valid.
            if (ValidState(replace.Body))
            {
                // Thresholds and measurements are taken from the request here, unlike the bumper
                // Replace.
                _state = replace.Body;
                SaveState(_state);

                // The reply is posted before subscribing, so it acknowledges the state change and
                // not the subscription outcome.
                replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);

                // Subscribes using the addresses in the new sensor list.
                SubscribeToSRF235();
            }
            else
            {
                throw new Exception("Invalid State");
            }

            yield break;
        }

        /// <summary>
        /// Handle get requests
        /// </summary>
        /// <param name="get"></param>
        /// <returns></returns>
        public IEnumerator<ITask> GetHandler(bumper.Get get)
        {
            // Answers contact sensor clients with the full service state.
            get.ResponsePort.Post(_state);
            yield break;
        }

        /// <summary>
        /// Handles Replace requests - could do via partner
        /// </summary>
        /// <param name="replace"></param>
        /// <returns></returns>
        public IEnumerator<ITask> ReplaceHandler(bumper.Replace replace)
        {
            // Rejections are logged and a fault is posted on the response port.
            if (_subscribed)
            {
                // Unlike MyReplaceHandler, rejections here are returned as faults rather than
                // thrown.
                LogError("Already subscribed");
                replace.ResponsePort.Post(soapfaults.Fault.FromException(new Exception("Already subscribed")));
            }
            else if (ValidState(replace.Body))
            {
                // The current measurements and thresholds are kept and reattached to whatever
                // state replaces the old one.
                List<int> samples = _state.DistanceMeasurements;
                List<int> thresholds = _state.Thresholds;

                // The incoming body may be the service's own state type or a plain contact sensor
                // array state; in the latter case only its Sensors are taken.
                SRF235SonarAsBumperState newState = replace.Body as SRF235SonarAsBumperState;
                // A plain contact sensor array state contributes only its Sensors; the other lists
                // come from the saved references.
                if (newState == null)
                {
                    newState = new SRF235SonarAsBumperState();
                    newState.Sensors = replace.Body.Sensors;
                }
                _state = newState;
                // This overwrites the lists even when the body is a full service state, so a
                // bumper Replace changes only the sensors and their addresses.
                _state.DistanceMeasurements = samples;
                _state.Thresholds = thresholds;

                SaveState(_state);

                replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);

                // Subscribes for the addresses of the newly supplied sensors.
                SubscribeToSRF235();
            }
            else
            {
                LogError("Invalid State");
                replace.ResponsePort.Post(soapfaults.Fault.FromException(new Exception("Invalid State")));
            }

            yield break;
        }

        public IEnumerator<ITask> SubscribeHandler(bumper.Subscribe subscribe)
        {
            // SubscribeHelper registers the subscriber; on success that subscriber alone gets the
            // whole state as a replace, and afterwards only per-sensor updates.
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    _subMgrPort.Post(new submgr.Submit(subscribe.Body.Subscriber, DsspActions.ReplaceRequest, _state, null));
                },
                delegate(Exception fault)
                {
                    // A failed subscription is only logged here.
                    LogError(fault);
                }
            );
        }

        /// <summary>
        /// Same flow as SubscribeHandler, for reliable subscriptions.
        /// </summary>
        public IEnumerator<ITask> ReliableSubscribeHandler(bumper.ReliableSubscribe subscribe)
        {
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    // The new reliable subscriber starts from a complete copy of the state before
                    // any per-sensor updates arrive.
                    _subMgrPort.Post(new Microsoft.Dss.Services.SubscriptionManager.Submit(subscribe.Body.Subscriber, DsspActions.ReplaceRequest, _state, null));
                },
                delegate(Exception fault)
                {
                    LogError(fault);
                }
            );
        }

        /// <summary>
        /// Validation for the state that has a single sonar-as-bumper
        /// </summary>
        /// <param name="state">state under concern</param>
        /// <returns>true if valid i2c addresses</returns>
        static bool ValidState(SRF235SonarAsBumperState state)
        {
            // Any null list makes the state invalid.
            if (state != null
                && state.Thresholds != null
                && state.DistanceMeasurements != null
                && state.Sensors != null)
            {

                
                foreach (Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor sensor in state.Sensors)
                {
                    // Accepted identifiers are even values from 0xE0 to 0xFE; for example 0xE2
                    // passes, while 0xE1 (odd) and 0xDE (below range) fail. An empty sensor list
                    // passes.
                    if ((sensor.HardwareIdentifier < 0xE0)
                            || (sensor.HardwareIdentifier > 0xFE)
                            || ((sensor.HardwareIdentifier % 2) != 0)
                        )
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Validation for the state that has a single sonar-as-bumper
        /// </summary>
        /// <param name="state">state under concern</param>
        /// <returns>true if valid i2c addresses</returns>
        static bool ValidState(bumper.ContactSensorArrayState state)
        {
            // Only Sensors is needed, because ReplaceHandler takes the other lists from the
            // current state.
            if (state != null
                && state.Sensors != null)
            {
                foreach (Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor sensor in state.Sensors)
                {
                    // The same address rule as the other overload, written as a negated
                    // range-and-evenness test.
                    if (!((sensor.HardwareIdentifier >= 0xE0)
                        && (sensor.HardwareIdentifier <= 0xFE)
                        && (sensor.HardwareIdentifier % 2) == 0))
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                return false;
            }

        }
    }
}
