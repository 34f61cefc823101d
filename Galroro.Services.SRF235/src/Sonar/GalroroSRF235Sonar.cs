/*
 * Presents an SRF235 range finder, reached through a hardware partner service, as a generic sonar
 * service. Start fills in default state when no stored state was loaded, activates the handlers,
 * and subscribes to the hardware partner for the module at the I2C address held in
 * HardwareIdentifier. Each hardware Replace notification updates the distance and timestamp in the
 * shared _state, and the state is then forwarded to this service's own subscribers through the
 * subscription manager. Get and HTTP Get read that state concurrently, while Replace, Subscribe
 * and ReliableSubscribe run exclusively. Replace stores a new state and subscribes to the hardware
 * again.
 */
using System;
using W3C.Soap;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Services;
using Microsoft.Ccr.Core;
using submgr = Microsoft.Dss.Services.SubscriptionManager;

using System.Collections.Generic;
using System.ComponentModel;

using sonarproxy = Microsoft.Robotics.Services.Sonar.Proxy;

using srf235proxy2 = Galroro.Services.SRF235.Hardware.Proxy;


namespace Galroro.Services.SRF235.Sonar

{
    /// <summary>
    /// SRF235 Sonar Service
    /// </summary>
    [DisplayName("Galroro SRF235Sonar")]
    [Description("Exposes the SRF235 as a generic sonar.")]
    [Contract(Contract.Identifier)]
    [AlternateContract("http://schemas.microsoft.com/robotics/2006/06/sonar.html")]
    public class GalroroSRF235Sonar : DsspServiceBase
    {
        /// <summary>
        /// Service State
        /// </summary>
        [InitialStatePartner(Optional = true, ServiceUri = "store\\Galroro.Services.SRF235.Sonar.xml")]
        sonarproxy.SonarState _state = null;
        /// <summary>
        /// Set to true only in the success branch of SubscribeToSRF235 and never cleared here.
        /// ReplaceHandler reads it to refuse a state replacement once a hardware subscription is in
        /// place.
        /// </summary>
        private bool _subscribed = false;
        /// <summary>
        /// Main Service Port
        /// </summary>
        [ServicePort("/SRF235Sonar", AllowMultipleInstances = true)]
        sonarproxy.SonarOperations _mainPort = new sonarproxy.SonarOperations();

        /// <summary>
        /// Hardware Partner
        /// </summary>
        [Partner("SRF235Hardware", Contract = srf235proxy2.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate)]
        Hardware.Proxy.SRF235HardwareOperations _actuatorPort = new Hardware.Proxy.SRF235HardwareOperations();


        /// <summary>
        /// Subscription Manager Partner
        /// </summary>
        [Partner("SubMgr", Contract = submgr.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways)]
        private submgr.SubscriptionManagerPort _subMgrPort = new submgr.SubscriptionManagerPort();


        public GalroroSRF235Sonar(DsspServiceCreationPort creationPort) :
                base(creationPort)
        {
        }

        /// <summary>
        /// Service Start
        /// </summary>
        protected override void Start()
        {
            // Listen on the main port for requests and call the appropriate handler.
            if (_state == null)
            {
                // Reached only when the optional initial state partner supplied nothing, so these
                // defaults apply on a first run without a stored state file.
                _state = new sonarproxy.SonarState();
                _state.HardwareIdentifier = 224; //default i2c address
                _state.MaxDistance = 1.2; //in meters
                _state.AngularRange = 15.0; //in degrees			
                _state.AngularResolution = 15.0; //in degrees
                _state.Pose = new Microsoft.Robotics.PhysicalModel.Proxy.Pose();

                // Persists the defaults so that a later start can load them through the
                // InitialStatePartner store file.
                base.SaveState(_state);
            }

            // Attaches the ServiceHandler methods below to _mainPort, so Get, Replace and
            // Subscribe requests are served only from here on.
            ActivateDsspOperationHandlers();


            // register the generic Sonar contract with the directory service
            DirectoryInsert();

            // display HTTP service Uri
            LogInfo(LogGroups.Console, "Service uri: ");

            // Runs after the handlers are active, so a Get arriving before the first notification
            // returns the default or loaded state.
            SubscribeToSRF235();
        }

        /// <summary>
        /// Asks the hardware partner for notifications about one I2C address only, and hooks
        /// SensorNotificationHandler to them once the request succeeds.
        /// </summary>
        private void SubscribeToSRF235()
        {
            // A new notification port is made on each call, so each subscription made by a later
            // Replace receives its messages on its own port.
            Hardware.Proxy.SRF235HardwareOperations _notificationPort = new Hardware.Proxy.SRF235HardwareOperations();
            Hardware.Proxy.MySubscribeRequestType sP = new Hardware.Proxy.MySubscribeRequestType();
            // The identifier is cast to a byte, so it must lie in 0–255 to name the intended
            // module; the default 224 passes through unchanged.
            sP.I2CAddresses = new byte[] { (byte)_state.HardwareIdentifier };

            // Choice runs exactly one of the two delegates, once, depending on whether the
            // subscribe request gets a response or a Fault.
            Activate(
                Arbiter.Choice(

                    _actuatorPort.SelectiveSubscribe(sP, _notificationPort),
                    delegate(Microsoft.Dss.ServiceModel.Dssp.SubscribeResponseType Rsp)
                    {
                        _subscribed = true;

                        LogInfo("SRF235 SONAR at address " + _state.HardwareIdentifier + " subscription success");

                        // The persistent receiver (true) handles every hardware notification, not
                        // just the first one.
                        Activate(Arbiter.Receive<Hardware.Proxy.Replace>(
                                        true,
                                        _notificationPort,
                                        SensorNotificationHandler));


                    },
                    delegate(Fault F)
                    {
                        // On failure _subscribed stays false and no receiver is attached, so the
                        // distance in _state is never updated.
                        LogError("SRF235 SONAR at address " + _state.HardwareIdentifier + " subscription failed");
                    })

                    );
        }

        /// <summary>
        /// Handles SRF235 sensor notification
        /// </summary>
        /// <param name="notify"></param>
        public void SensorNotificationHandler(Hardware.Proxy.Replace notify)
        {
            // Guards the handler against a missing message before _state is touched.
            if (notify == null)
                throw new ArgumentNullException("notify");

            _state.TimeStamp = DateTime.Now;

            // Picks the first module whose address matches the configured identifier; its Range is
            // in centimetres, so a Range of 150 becomes 1.5 m below.
            Hardware.Proxy.Module sonarModule = notify.Body.Modules.Find(delegate(Hardware.Proxy.Module m) { return m.I2CAddress == (byte)_state.HardwareIdentifier; });

            // convert to meters
            _state.DistanceMeasurement = (double)sonarModule.Range * 1.0 / 100.0;

            // send out notifications for our subscribers
            _subMgrPort.Post(
                            new submgr.Submit(
                                        _state,
                                        "http://schemas.microsoft.com/xw/2004/10/dssp.html:ReplaceRequest"));

        }




        /// <summary>
        /// Handles Get messages
        /// </summary>
        /// <param name="get">the Get message</param>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> GetHandler(sonarproxy.Get get)
        {
            // Posts the live _state object rather than a snapshot of it.
            get.ResponsePort.Post(_state);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            // Sends the same state object as the body of a 200 OK response to an HTTP GET.
            httpGet.ResponsePort.Post(new HttpResponseType(System.Net.HttpStatusCode.OK, _state));
            yield break;
        }

        /// <summary>
        /// Handles Replace messages
        /// </summary>
        /// <param name="replace">the Replace message</param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> ReplaceHandler(sonarproxy.Replace replace)
        {
            // Replacement is accepted only while no hardware subscription has succeeded.
            if (_subscribed)
                throw new Exception("Already subscribed");

            // Takes the whole new state, including HardwareIdentifier, which SubscribeToSRF235
            // then uses as the address.
            _state = replace.Body;

            base.SaveState(_state);
            // The caller gets its response before the hardware subscription is requested, so it
            // does not wait for the partner.
            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);

            // we need to re-subscribe to the SRF235 states since the identifier might have changed
            SubscribeToSRF235();

            yield break;
        }

        /// <summary>
        /// Handles Subscribe messages
        /// </summary>
        /// <param name="subscribe">the subscribe request</param>

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SubscribeHandler(sonarproxy.Subscribe subscribe)
        {
            // SubscribeHelper registers the subscriber with the subscription manager. When that
            // succeeds, the current state is sent to that one subscriber, so it starts with a full
            // state before any notification arrives.
            yield return Arbiter.Choice(
                SubscribeHelper(
                _subMgrPort,
                subscribe.Body,
                subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    _subMgrPort.Post(
                        new submgr.Submit(
                            subscribe.Body.Subscriber, DsspActions.ReplaceRequest, _state, null));
                },
                delegate(Exception fault)
                {
                    LogError(fault);
                }
            );
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> ReliableSubscribeHandler(sonarproxy.ReliableSubscribe subscribe)
        {
            // Same flow as SubscribeHandler, for the reliable subscription variant of the sonar
            // contract.
            yield return Arbiter.Choice(
                SubscribeHelper(
                _subMgrPort,
                subscribe.Body,
                subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    _subMgrPort.Post(
                        new submgr.Submit(
                            subscribe.Body.Subscriber, DsspActions.ReplaceRequest, _state, null));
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
