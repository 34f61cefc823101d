/*
 * Presents one motor encoder of an MD23 hardware partner as a generic encoder service. Start
 * supplies default state when none was configured, activates the handlers and subscribes to the
 * hardware only when the motor index is 0 or 1; otherwise the subscription waits for a valid
 * Replace. Hardware notifications arrive on a private port whose receiver is merged into the main
 * interleave, and each changed reading adds to a running tick total that is published through the
 * subscription manager. Get, HttpGet, Reset, Replace and the subscription handlers all read or
 * change the same shared state object.
 */
using W3C.Soap;
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Net;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using MD23Hardware = Galroro.Services.MD23.Hardware;
using Microsoft.Robotics.Services.Encoder.Proxy;
using Microsoft.Dss.Services.SubscriptionManager;

namespace Galroro.Services.MD23.Encoder
{
    /// <summary>
    /// MD23 Encoder Service */
    /// </summary>
    [DisplayName("Galroro MD23Encoder")]
    [Description("Exposes the MD23 as two generic encoders.")]
    [Contract("http://www.robot-electronics.co.uk/2006/10/md23encoder.html")]
    [AlternateContract(Microsoft.Robotics.Services.Encoder.Proxy.Contract.Identifier)]
    public class GalroroMD23Encoder : DsspServiceBase
    {
        /// <summary>
        /// Optional state from configuration; it stays null when none is given, and Start then
        /// fills in defaults.
        /// </summary>
        [InitialStatePartner(Optional = true)]
        private EncoderState _state = null;

        /// <summary>
        /// _main Port
        /// </summary>
        [ServicePort("/MD23Encoder", AllowMultipleInstances = true)]
        private EncoderOperations _mainPort = new EncoderOperations();
        /// <summary>
        /// Kept so the hardware notification receiver can later be combined with the running
        /// handlers.
        /// </summary>
        private Interleave _mainInterleave = null;

        [Partner("MD23Hardware",
            Contract = "http://www.robot-electronics.co.uk/2006/10/md23hardware.html",
            CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate,
            Optional = false)]
        private MD23Hardware.Proxy.MD23HardwareOperations _actuatorPort = new MD23Hardware.Proxy.MD23HardwareOperations();

        /// <summary>
        /// Tick updates and the initial state for new subscribers are sent out through this
        /// subscription manager.
        /// </summary>
        [Partner("SubMgr", Contract = SubscriptionManagerService.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways, Optional = false)]
        private SubscriptionManagerPort _subMgrPort = new SubscriptionManagerPort();
        /// <summary>
        /// Set only when the hardware subscription succeeds; ReplaceHandler refuses any replacement
        /// after that.
        /// </summary>
        private bool _subscribed = false;
        
        public GalroroMD23Encoder(DsspServiceCreationPort creationPort) :
            base(creationPort)
        {
        }
        
        protected override void Start()
        {
            if (_state == null)
            {
                _state = new EncoderState();
                // The default of -1 fails ValidState, so no hardware subscription starts until a
                // Replace supplies 0 or 1.
                _state.HardwareIdentifier = -1;
                _state.TicksPerRevolution = 360;

                // save the intial state
                SaveState(_state);
            }

            // Handlers must be active before subscribing, because the subscription's success
            // callback combines a receiver into this interleave.
            _mainInterleave = ActivateDsspOperationHandlers();
            DirectoryInsert();

            LogInfo(LogGroups.Console, "Service uri: " + ServiceInfo.HttpUri());

            if (ValidState(_state))
            {
                SubscribeToMD23Hardware();
            }
        }

        /// <summary>
        /// Accepts only identifiers 0 and 1, one for each encoder; a null state, -1 or 2 all return
        /// false.
        /// </summary>
        private static bool ValidState(EncoderState state)
        {
            if (state != null)
            {
                if (state.HardwareIdentifier >= 0
                    && state.HardwareIdentifier <= 1)
                    return true;
            }
            return false;
        }

        private void SubscribeToMD23Hardware()
        {
            // Asks for notifications from the encoder sensor on the configured port only.
            MD23Hardware.Proxy.MySubscribeRequestType subscribe = new MD23Hardware.Proxy.MySubscribeRequestType();
            subscribe.Sensors = new List<MD23Hardware.Proxy.SensorDefinition>();
            MD23Hardware.Proxy.SensorDefinition sensor = new MD23Hardware.Proxy.SensorDefinition();
            sensor.Type = "ENCODER";
            sensor.Port = _state.HardwareIdentifier;
            subscribe.Sensors.Add(sensor);
            // A new notification port is made on each call, so every successful subscription adds
            // a separate receiver.
            MD23Hardware.Proxy.MD23HardwareOperations _notificationPort =
                new MD23Hardware.Proxy.MD23HardwareOperations();

            // On success the receiver is added as an exclusive group in the main interleave, so
            // notification handling does not run alongside Reset or Replace. On failure the error
            // is only logged and _subscribed stays false, which lets a later Replace try again.
            Activate((
                Arbiter.Choice(_actuatorPort.SelectiveSubscribe(subscribe, _notificationPort),
                    Rsp =>
                    {
                        _subscribed = true;
                        LogInfo(sensor.Type + sensor.Port + " subscribed to the MD23Hardware service.");
                        this._mainInterleave.CombineWith(new Interleave(
                            new ExclusiveReceiverGroup(
                                Arbiter.Receive(
                                    true,
                                    _notificationPort,
                                    delegate(MD23Hardware.Proxy.Replace notify)
                                    {
                                        SensorNotificationHandler(notify);
                                    }
                                )
                            ),
                            new ConcurrentReceiverGroup()
                        ));
                    },
                    F => { LogError(sensor.Type + sensor.Port + "Subscription failed."); }
                )
            ));
        }

        /// <summary>
        /// Handle notifications from the hardware
        /// </summary>
        public void SensorNotificationHandler(MD23Hardware.Proxy.Replace notify)
        {
            if (notify == null)
                throw new ArgumentNullException("notify");
            _state.TimeStamp = notify.Body.Timestamp;

            // Selects the motor by the identifier, which ValidState held to 0 or 1 before the
            // subscription was made.
            int reading = notify.Body.Motors[_state.HardwareIdentifier].EncoderTicks;
            // An unchanged reading adds nothing and sends no update. Worked examples: going from
            // 10 to 25 adds 15. Going from -5 to 8 changes sign, so it adds 5+8=13. Going from 0
            // to 7 falls to the else branch and adds 7+0=7. The total therefore grows with
            // distance travelled in either direction and falls only on Reset.
            if (_state.CurrentReading != reading)
            {
                // if the reading is positive and the last reading was positive, or if both are negative
                if ((reading < 0 && _state.CurrentReading < 0) || (reading > 0 && _state.CurrentReading > 0))
                    _state.TicksSinceReset += (Math.Abs(reading - _state.CurrentReading));
                else
                    _state.TicksSinceReset += (Math.Abs(reading) + Math.Abs(_state.CurrentReading));
                // Stored only after the delta, because both branches need the previous reading.
                _state.CurrentReading = reading;

                // Sends the new running total, stamped with local time, to every subscriber as an
                // update.
                UpdateTickCountRequest updateTickCount = new UpdateTickCountRequest(DateTime.Now, _state.TicksSinceReset);
                this._subMgrPort.Post(new Submit(updateTickCount, DsspActions.UpdateRequest));
            }
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> GetHandler(Get get)
        {
            // send a response back to the caller - the current state
            get.ResponsePort.Post(_state);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            // Returns the same state object over HTTP with status OK.
            httpGet.ResponsePort.Post(new HttpResponseType(HttpStatusCode.OK, _state));
            yield break;
        }
                
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> ResetHandler(Reset reset)
        {
            // Clears only the running total; CurrentReading is kept, so the next delta is still
            // measured from the last hardware reading.
            this._state.TicksSinceReset = 0;
            reset.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;  
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> ReplaceHandler(Replace replace)
        {
            // Replacement is accepted only before a hardware subscription exists. A second
            // subscription would add another notification receiver. When it is refused or the
            // state is invalid, a fault is posted.
            if (_subscribed)
            {
                LogError("Already subscribed");
                replace.ResponsePort.Post(Fault.FromException(new InvalidOperationException("Already subscribed")));
            }
            else if (ValidState(replace.Body))
            {
                // The incoming state takes over entirely, including its tick total and current
                // reading.
                _state = replace.Body;
                this.SaveState(_state);
                replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
                // The hardware subscription starts only after the replacement has been saved and
                // acknowledged.
                this.SubscribeToMD23Hardware();
            }
            else
            {
                LogError("Invalid State for replacement");
                replace.ResponsePort.Post(Fault.FromException(new ArgumentException("Invalid State for replacement")));
            }
            yield break;
        }

        /// <summary>
        /// Implements the Subscribe handler
        /// </summary>
        /// <param name="subscribe">the subscribe request</param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SubscribeHandler(Subscribe subscribe)
        {
            LogInfo("Encoder received Subscription request");
            // SubscribeHelper registers the subscriber and answers the request. On success, the
            // subscriber is sent the current state as a Replace, so it starts in step before any
            // tick updates arrive.
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    LogInfo("Subscription succeeded from " + subscribe.Body.Subscriber);

                    // Send initial state to subscriber
                    // use the submission manager port to send a 
                    // replace to the subscriber using the partner's _state
                    _subMgrPort.Post(new Submit(subscribe.Body.Subscriber, DsspActions.ReplaceRequest, _state, null));
                },
                delegate(Exception fault)
                {
                    // A failed subscription is only logged here.
                    LogError(fault);
                }
            );
        }

        /// <summary>
        /// Reliable subscribe
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> ReliableSubscribeHandler(ReliableSubscribe subscribe)
        {
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    // Sends the same initial state as SubscribeHandler, but without logging the
                    // success.
                    _subMgrPort.Post(new Submit(subscribe.Body.Subscriber, DsspActions.ReplaceRequest, _state, null));
                },
                delegate(Exception fault)
                {
                    // A failed reliable subscription is only logged.
                    LogError(fault);
                }
            );
        }
    }
}
