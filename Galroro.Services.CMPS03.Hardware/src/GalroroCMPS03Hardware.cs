/*
 * Runs the compass service, which reads bearings over a partner I2C service in a timer-driven
 * loop. Start activates a persistent receiver on _timerPort, and if polling is enabled it posts
 * the first tick. Each tick posts PollSensor to the service's own main port, which reads two bytes
 * and replies with a bearing. The tick then posts SensorInput to store that bearing and schedules
 * the next tick after PollDelay. Replace and the HTTP form can switch polling and change the
 * delay. Switching polling on bumps _pollGeneration so that a timeout still pending from an older
 * loop does not keep that loop going.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using W3C.Soap;

using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Services.SubscriptionManager;
using Generic.Protocols.I2C.Proxy;
using System.Net;


namespace Galroro.Services.CMPS03.Hardware
{
    [DisplayName("Galroro CMPS03Hardware")]
    [Description("Controls a CMPS03 field sensor electronic compass")]
    [Contract(Contract.Identifier)]
    public class GalroroCMPS03Hardware : DsspServiceBase
    {
        /// <summary>
        /// The stored state file is optional, and Start builds defaults when _state is null.
        /// </summary>
        [InitialStatePartner(Optional = true, ServiceUri = @"store\Galroro.Services.CMPS03.Hardware.xml")]
        [ServiceState(StateTransform = @"Galroro.Services.CMPS03.Hardware.CMPS03Hardware.xslt")]
        private CMPS03HardwareState _state = new CMPS03HardwareState();

        [ServicePort("/CMPS03Hardware", AllowMultipleInstances = false)]
        private CMPS03HardwareOperations _mainPort = new CMPS03HardwareOperations();

        [SubscriptionManagerPartner]
        private SubscriptionManagerPort subMgrPort = new SubscriptionManagerPort();

        /// <summary>
        /// Required partner, always created; every poll goes through this port.
        /// </summary>
        [Partner("GenericI2C", Contract = Generic.Protocols.I2C.Proxy.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways, Optional=false)]
        private GenericI2COperations _i2cPort = new GenericI2COperations();

        private DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();
        /// <summary>
        /// Each DateTime posted here is one poll tick; TimerHandler consumes them.
        /// </summary>
        private Port<DateTime> _timerPort = new Port<DateTime>();
        // Counts the poll loops started after the first. A timeout still pending from an older
        // loop sees a newer count and ends that loop.
        private int _pollGeneration = 0;

        
        public GalroroCMPS03Hardware(DsspServiceCreationPort creationPort)
            : base(creationPort)
        {
        }


        protected override void Start()
        {
            // Builds default state and saves it, so a stored state exists from then on.
            if (_state == null)
            {
                _state = new CMPS03HardwareState();
                _state.Timestamp = DateTime.MinValue;
                SaveState(_state);
            }

            //Activate receives on polling port
            Activate(Arbiter.ReceiveWithIterator(true, _timerPort, TimerHandler));
            
            // With polling off at start, no loop runs until Replace or the form turns it on.
            if (_state.EnablePolling)
            {
                //Fake the initial sensor poll
                _timerPort.Post(DateTime.Now);
            }

            ActivateDsspOperationHandlers();

            // publish the service to the utility in the node's 
            // default Web Service - that is, at http://localhost/cmps03hardware 
            _httpUtilities = DsspHttpUtilitiesService.Create(Environment);
            MountEmbeddedResources(@"/CMPS03Hardware");

            DirectoryInsert();

            LogInfo(LogGroups.Console, @"Service uri: " + ServiceInfo.HttpUri());
        }


        #region Handlers

        /// <summary>
        /// The body replaces state wholesale, including Reading and Timestamp. A new tick is posted
        /// only on an off-to-on change, so a loop that is already running is not doubled.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> ReplaceHandler(Replace replace)
        {
            bool prevState = _state.EnablePolling;
            _state = replace.Body;

            if (_state.EnablePolling && !prevState)
            {
                _pollGeneration++;
                _timerPort.Post(DateTime.Now);
            }

            if (null != replace.ResponsePort)
                replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
                            
            yield break;
        }

        #region HttpHandlers

        /// <summary>
        /// Replies with the current state, rendered through the embedded XSLT.
        /// </summary>
        void HttpPostSuccess(HttpPost httpPost)
        {
            HttpResponseType res = new HttpResponseType(HttpStatusCode.OK, _state, @"/resources/CMPS03Hardware/Galroro.Services.CMPS03.Hardware.CMPS03Hardware.xslt");
            httpPost.ResponsePort.Post(res);
        }

        /// <summary>
        /// Wraps the reason in a receiver fault with status ExpectationFailed.
        /// </summary>
        static void HttpPostFailure(HttpPost httpPost, string failureReason)
        {
            HttpResponseType res = new HttpResponseType(HttpStatusCode.ExpectationFailed,
                 Fault.FromCodeSubcodeReason(FaultCodes.Receiver, DsspFaultCodes.OperationFailed, failureReason));

            httpPost.ResponsePort.Post(res);
        }


        /// <summary>
        /// Exclusive, so the two writes are not interleaved with other handlers.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SensorInputHandler(SensorInput sensorInput)
        {
            _state.Reading = sensorInput.Body.Bearing;
            _state.Timestamp = DateTime.Now;

            sensorInput.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        /// <summary>
        /// Concurrent because it only reads I2CAddress from state; the reply goes back to the
        /// caller, and TimerHandler turns it into a SensorInput.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> PollSensorHandler(PollSensor pollSensor)
        {
            ReadData readRequest = new ReadData();
            readRequest.Body.I2CAddress = _state.I2CAddress;
            readRequest.Body.RegisterAddress = 2;
            readRequest.Body.NumBytes = 2;
            _i2cPort.Post(readRequest);

            yield return Arbiter.Choice(
                readRequest.ResponsePort,
                delegate(ReturnData returnData)
                {
                    // High byte times 256 plus low byte, in tenths: bytes 13 and 72 give 13*256+72
                    // = 3400, a bearing of 340.0.
                    pollSensor.ResponsePort.Post(
                        new NewReading(
                        ((int)returnData.Data[0] * 256 + (int)returnData.Data[1]) / 10.0));
                },
                delegate(Fault f)
                {
                    // The fault is passed on, so TimerHandler also sees it and still schedules the
                    // next tick.
                    LogError("Fault while trying to read new compass bearing " + f.ToString());
                    pollSensor.ResponsePort.Post(f);
                }
                );
        }


        /// <summary>
        /// Not bound by a handler attribute; Start activates it as a persistent receiver on
        /// _timerPort. When a tick arrives with polling off, it returns without scheduling another
        /// tick, which ends the loop.
        /// </summary>
        public virtual IEnumerator<ITask> TimerHandler(DateTime signal)
        {
            if (_state.EnablePolling)
            {
                // Captured before the poll, so the timeout can tell whether a newer loop has been
                // started since.
                int pollGeneration = _pollGeneration;
                PollSensor pollSensor = new PollSensor();
                _mainPort.Post(pollSensor);

                yield return Arbiter.Choice(
                    pollSensor.ResponsePort,
                    delegate(NewReading newReading)
                    {
                        _mainPort.Post(
                            new SensorInput(newReading));
                    },
                    delegate(Fault f)
                    {
                        // A failed poll is only logged, and the loop goes on with the next tick.
                        LogInfo("Fault while trying to get new compass bearing " + f.ToString());
                    }
                );

                // wait a little then fetch again
                Activate(Arbiter.Receive(
                    false,
                    TimeoutPort(_state.PollDelay),
                    delegate(DateTime time)
                    {
                        // For example, a loop schedules a timeout while the generation is 0, then
                        // polling is switched off and on, which raises it to 1 and starts a new
                        // loop. The old timeout fires, sees 0 != 1 and posts nothing, so only one
                        // loop is left.
                        if (pollGeneration == _pollGeneration)
                        {
                            _timerPort.Post(time);
                        }
                    }));
            }
            else
            {
                yield break;
            }
        }


        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> HttpPostHandler(HttpPost httpPost)
        {
            // Form fields are parsed by the HTTP utilities service, and the result comes back on
            // ResultPort.
            ReadFormData readFormData = new ReadFormData(httpPost.Body.Context);
            _httpUtilities.Post(readFormData);

            yield return Arbiter.Choice(
                readFormData.ResultPort,
                delegate(System.Collections.Specialized.NameValueCollection parameters)
                {
                    bool prevState = _state.EnablePolling;

                    // EnablePollingChange marks that the form carried the polling checkbox. An
                    // unchecked box sends no EnablePolling field, so a missing value counts as
                    // off.
                    if (!string.IsNullOrEmpty(parameters["EnablePollingChange"]))
                    {
                        if ((parameters["EnablePolling"] ?? "off") == "on")
                        {
                            _state.EnablePolling = true;
                            // Restart the loop only on an off-to-on change; posting while it
                            // already runs would start a second, parallel poll loop. A loop
                            // whose timeout is still pending ends there.
                            if (!prevState)
                            {
                                _pollGeneration++;
                                _timerPort.Post(DateTime.Now);
                            }
                        }
                        else
                        {
                            _state.EnablePolling = false;
                        }
                    }

                    int pollDelay;
                    // A missing or non-numeric value leaves the delay as it was. Otherwise the
                    // value is raised to at least 10: "3" becomes 10 and "500" stays 500.
                    if (!string.IsNullOrEmpty(parameters["PollDelay"])
                    && int.TryParse(parameters["PollDelay"], out pollDelay))
                    {
                        LogInfo("Setting poll delay " + pollDelay);
                        _state.PollDelay = System.Math.Max(10, pollDelay);
                    }

                    // Persists the changed state so that it becomes the initial state on the next
                    // start.
                    SaveState(_state);
                    HttpPostSuccess(httpPost);
                },
                delegate(Exception Failure)
                {
                    // The client gets a fault reply and the exception message is logged; state is
                    // neither changed nor saved.
                    HttpPostFailure(httpPost, "Could not parse form");
                    LogError(Failure.Message);
                }
            );
            yield break;
        }

        #endregion


        #endregion
    }
}
