using System;
using System.Collections.Generic;
using System.ComponentModel;

using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using W3C.Soap;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Services.SubscriptionManager;
using Microsoft.Dss.Services.Constructor;
using System.Net;

using drawing = System.Drawing;
using System.Collections.Specialized;
using System.IO;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Generic.Protocols.I2C.Proxy;
using dssphttp = Microsoft.Dss.Core.DsspHttp;

namespace Galroro.Services.SRF235.Hardware
{
    /// <summary>
    /// Controls a number of SRF235 Sonar modules.
    /// </summary>
    [DisplayName("Galroro SRF235Hardware")]
    [Description("Controls a number of SRF235 Sonar modules.")]
    [Contract(Galroro.Services.SRF235.Hardware.Contract.Identifier)]
    public class GalroroSRF235Hardware : DsspServiceBase
    {
        private const byte RANGE_CM_COMMAND =     0x51;  // Command to get a range reading in cm

        private const byte COMMAND_REGISTER =     0x00;
        private const byte RANGE_HIGH =           0x02;

        //Control Port
        [ServicePort("/SRF235Hardware", AllowMultipleInstances=false)]
        SRF235HardwareOperations _mainPort = new SRF235HardwareOperations();

        //SAVED STATE
        [InitialStatePartner(Optional = true, ServiceUri = "store\\Galroro.Services.SRF235.Hardware.xml")]
        [ServiceState(StateTransform = "Galroro.Services.SRF235.Hardware.SRF235Hardware.xslt")]
        private SRF235HardwareState _state = new SRF235HardwareState();

        // SUBMGR PARTNER (for notifications)
        [SubscriptionManagerPartner]
        SubscriptionManagerPort subMgrPort = new SubscriptionManagerPort();

        // I2C PARTNER
        [Partner("GenericI2C",
                    Contract = Generic.Protocols.I2C.Proxy.Contract.Identifier,
                    CreationPolicy = PartnerCreationPolicy.CreateAlways,
                    Optional = false)]
         GenericI2COperations _i2cPort = new GenericI2COperations();

        // Internal Hardware Port
        Port<ModuleTimer> _timerPort = new Port<ModuleTimer>();
        // Utility Port For Http Support
        DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();
        Port<PollSensor> _hardwarePort = new Port<PollSensor>();
        // Counts the timer chains of each module index. A tick still pending from an older chain
        // of that module ends the older chain.
        Dictionary<int, int> _timerGenerations = new Dictionary<int, int>();

        public GalroroSRF235Hardware(DsspServiceCreationPort creationPort) 
            : base(creationPort)
        {
        }

        /// <summary>
        /// Start Service
        /// </summary>
        protected override void Start()
        {
            // If no stored state was loaded, one module at 0xe0 is used and saved so the store
            // file exists on the next start.
            if (_state == null)
            {
                _state = new SRF235HardwareState();
                // default start on i2c bus
                _state.Modules.Add(new Module(0xe0));
                SaveState(_state);
            }

            // now do initialization
            Activate( Arbiter.ReceiveWithIterator(true, _timerPort, new IteratorHandler<ModuleTimer>(TimerHandler)));
           
            // At startup each module with polling enabled gets one timer chain, started
            // immediately.
            foreach(Module sensor in _state.Modules)
            {
                if (sensor.EnablePolling)
                {
                    if (_timerPort != null)
                    {
                        _timerPort.Post(new ModuleTimer(sensor.I2CAddress, DateTime.Now));
                    }
                }
            }
            // Start Polling SRF235 Sensors

            Activate(Arbiter.ReceiveWithIterator(true, _hardwarePort, new IteratorHandler<PollSensor>(PollSensorHandler)));
            
            // listen on the main port for requests and call the appropriate handler.
            ActivateDsspOperationHandlers();

            // create utility port for http get/post - it's required for http support
            _httpUtilities = DsspHttpUtilitiesService.Create(Environment);

            // publish the service when it is created.
            MountEmbeddedResources("/SRF235Hardware");
            DirectoryInsert();
            LogInfo(LogGroups.Console,  "Service uri: ");

        }

        /// <summary>
        /// ReplaceHandler
        /// </summary>
        /// <param name="replace"></param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> ReplaceHandler(Replace replace)
        {
            // Running chains go on with the module at their index. A module whose polling was off
            // at its index before gets a new chain.
            SRF235HardwareState previous = _state;
            _state = replace.Body;
            for (int i = 0; i < _state.Modules.Count; i++)
            {
                if (_state.Modules[i].EnablePolling && !(i < previous.Modules.Count && previous.Modules[i].EnablePolling))
                {
                    StartTimer(i);
                }
            }
            SaveState(_state);
           
            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);

            List<string> list = new List<string>();
            foreach (Module m in _state.Modules)
            {
                list.Add(m.I2CAddress.ToString());
            }

            // Notify any subscriptions
            subMgrPort.Post(new Submit(_state, DsspActions.ReplaceRequest));
            // Two notifications are sent. The first carries no filter. The second is tagged with
            // every module address, so selective subscribers whose query lists one of those
            // addresses receive it.
            subMgrPort.Post(new Submit(_state, DsspActions.ReplaceRequest, list.ToArray()));

            yield break;
        }

        private void HttpPostSuccess(HttpPost httpPost)
        {
            HttpResponseType response = new HttpResponseType(
                HttpStatusCode.OK,
                _state,
                "/resources/SRF235Hardware/Galroro.Services.SRF235.Hardware.SRF235Hardware.xslt");
            httpPost.ResponsePort.Post(response);
        }

        private static void HttpPostFailure(HttpPost httpPost, string failureReason)
        {
            HttpResponseType response = new HttpResponseType(
                HttpStatusCode.ExpectationFailed,
                 Fault.FromCodeSubcodeReason(FaultCodes.Receiver, DsspFaultCodes.OperationFailed, failureReason));
            httpPost.ResponsePort.Post(response);
        }
        
        /// <summary>
        /// ConfigureSensorPollingHandler
        /// </summary>
        /// <param name="configureSensorPolling"></param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SetPollingRequestHandler(ConfigureSensorPolling configureSensorPolling)
        {
            int index = GetIndex(configureSensorPolling.Body.I2CAddress);
            // An address not listed in state is faulted back to the sender and nothing is saved.
            if (index != -1)
            {
                bool originalPolling = _state.Modules[index].EnablePolling;
                _state.Modules[index].EnablePolling = configureSensorPolling.Body.EnablePolling;
                _state.Modules[index].PollDelay = configureSensorPolling.Body.PollDelay;
                // As in the web form, an off-to-on change starts a new timer chain.
                if (_state.Modules[index].EnablePolling && !originalPolling)
                {
                    StartTimer(index);
                }
                SaveState(_state);
                configureSensorPolling.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            }
            else
            {
                LogError("Could not set Polling for SRF235 at address " + configureSensorPolling.Body.I2CAddress.ToString() +
                " as it is not listed in the SRF235 Hardware state. Edit the file /store/Galroro.Services.SRF235.Hardware.xml to add more modules.");
                configureSensorPolling.ResponsePort.Post(Fault.FromCodeSubcodeReason(FaultCodes.Sender, DsspFaultCodes.OperationCanceled, "Could not find the specified SRF235 in state"));
            }

            yield break;
        }

        /// <summary>
        /// SensorInputRequestHandler
        /// </summary>
        /// <param name="sensorInput"></param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SensorInputRequestHandler(SensorInput sensorInput)
        {
            int index = GetIndex(sensorInput.Body.I2CAddress);
            if (index != -1)
            {
                // Only the reading is taken: the body is a copy made when the poll began, and its
                // settings may since have been changed by ConfigureSensorPolling or the web form.
                _state.Modules[index].Range = sensorInput.Body.Range;
                _state.Modules[index].Timestamp = sensorInput.Body.Timestamp;

                List<string> list = new List<string>();
                
                // The tag is the decimal ToString of the byte. It must match the query strings
                // built in SelectiveSubscribeHandler.
                list.Add(sensorInput.Body.I2CAddress.ToString());

                // Notify any subscriptions
                subMgrPort.Post(new Submit(_state, DsspActions.ReplaceRequest));
                // The tag is this module's address only, so selective subscribers receive updates
                // just for the modules they asked for.
                subMgrPort.Post(new Submit(_state, DsspActions.ReplaceRequest, list.ToArray()));
                sensorInput.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            }

            yield break;
        }
        public IEnumerator<ITask> PollSensorHandler(PollSensor pollSensor)
        {
            int index = GetIndex(pollSensor.Body.I2CAddress);
            if (index != -1)
            {
                bool rangeCommandSuccess;
                // to ensure thread safety: take a copy of the state when we enter
                Module newModule = (Module)(_state.Modules[index].Clone());

                // Send ranging command
                WriteData write = new WriteData();
                write.Body.I2CAddress = newModule.I2CAddress;
                write.Body.RegisterAddress = COMMAND_REGISTER;
                write.Body.Data = new byte[] { RANGE_CM_COMMAND };
                rangeCommandSuccess = false;

                _i2cPort.Post(write);
                yield return Arbiter.Choice<DefaultUpdateResponseType, Fault>(
                    write.ResponsePort,
                    delegate(DefaultUpdateResponseType dsrt) 
                        { 
                            rangeCommandSuccess = true;
                            
                        },
                    delegate(Fault f) 
                        {
                            rangeCommandSuccess = false;
                            LogError("Fault while trying to send a ranging command to the SRF235 at address " + newModule.I2CAddress.ToString() + " " + f.ToString());
                        }
                );

                // The range is read only after the ranging command was acknowledged. If the write
                // faults, the poll still completes with no reading.
                if (rangeCommandSuccess)
                {
                    ReadData read = new ReadData();
                    read.Body.I2CAddress = newModule.I2CAddress;
                    read.Body.RegisterAddress = RANGE_HIGH;
                    read.Body.NumBytes = 2;

                    _i2cPort.Post(read);
                    yield return Arbiter.Choice<ReturnData, Fault>(
                            read.ResponsePort,
                                delegate(ReturnData returnData)
                                {
                                    // The two bytes read from RANGE_HIGH arrive high byte first,
                                    // so the range is high*256 + low. For example, Data {0x01,
                                    // 0x2C} gives 1*256 + 44 = 300.
                                    newModule.Range = returnData.Data[0] * 256 + returnData.Data[1];
                                    newModule.Timestamp = DateTime.Now;
                                    // Going back through the main port means the state update and
                                    // the notifications happen inside an exclusive handler, not in
                                    // this concurrent poll.
                                    _mainPort.Post(new SensorInput(newModule));
                                },
                                delegate(Fault f)
                                {
                                    LogError("Fault while trying to read range from SRF235 " + newModule.I2CAddress.ToString() + " " + f.ToString());
                                }
                            );
                }
                // A known module always gets a response here, even after a fault. TimerHandler
                // waits for this response before it arms the next timeout, so without it that
                // module's polling chain would stop.
                pollSensor.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            }
        }

        IEnumerator<ITask> TimerHandler(ModuleTimer moduleTimer)
        {
            // Each enabled module has its own chain of timer messages. When polling is off or the
            // address is no longer in state, no new timeout is armed and the chain ends. Start, the
            // web form and ConfigureSensorPolling are the places that begin a new one.
            int i = GetIndex(moduleTimer.I2CAddress);
            // Only poll known sensors that have polling enabled
            if (i != -1 && _state.Modules[i].EnablePolling)
            {
                int generation = TimerGeneration(i);
                // Ask for the sensor to be polled
                PollSensor request = new PollSensor(moduleTimer.I2CAddress);
                // The timer waits for this poll to finish before it schedules the next one, so
                // polls of one module never overlap. PollDelay is counted from the end of each
                // poll. For example, a PollDelay of 100 and a poll that takes 20 give about one
                // reading every 120 ms.
                _hardwarePort.Post(request);

                yield return Arbiter.Choice<Microsoft.Dss.ServiceModel.Dssp.DefaultUpdateResponseType, W3C.Soap.Fault>(
                    request.ResponsePort,
                    delegate(DefaultUpdateResponseType dsrt) { /* responses are ignored */ },
                    delegate(W3C.Soap.Fault failure)
                    {
                        // you could attempt some sort of error handling here, but
                        // this particular service does not care if a poll request fails
                        LogError("Failure waiting for the SRF235 PollSensorRequest " + failure);
                    }
                    );

                // set up a receiver to listen for the timeout event in the future
                // CCR only uses durations relative to NOW
                Arbiter.Activate(
                    TaskQueue,
                    Arbiter.Receive(
                        false,
                        TimeoutPort(_state.Modules[i].PollDelay),
                        delegate(DateTime time)
                        {
                            // now that the timeout has fired, post the response to ourselves,
                            // unless a newer chain of this module has started
                            if (generation == TimerGeneration(i))
                            {
                                _timerPort.Post(new ModuleTimer(_state.Modules[i].I2CAddress, time));
                            }
                        }
                        )
                    );
            }

            yield break;
        }


        /// <summary>
        /// SubscribeHandler
        /// </summary>
        /// <param name="subscribe"></param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SubscribeHandler(Subscribe subscribe)
        {
            // Plain subscribers receive every notification, including the per-module ones, because
            // no query filter is given.
            SubscribeHelper(subMgrPort, subscribe.Body, subscribe.ResponsePort);
            yield break;
        }

        /// <summary>
        /// SelectiveSubscribeHandler
        /// </summary>
        /// <param name="subscribeRequest"></param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SelectiveSubscribeHandler(SelectiveSubscribe subscribeRequest)
        {
            //Forward the subscribe request to the subscription manager.
            InsertSubscription insertSubscription = new InsertSubscription(new InsertSubscriptionMessage(
                subscribeRequest.Body.Subscriber,
                subscribeRequest.Body.Expiration, 0));

            insertSubscription.Body.NotificationCount = subscribeRequest.Body.NotificationCount;

            List<QueryType> queryElements = new List<QueryType>();
            
            // Additional filtering, modules specified
            if (subscribeRequest.Body.I2CAddresses == null)
            {
                Fault f = new Fault();
                f.Reason = new ReasonText[1];
                f.Reason[0] = new ReasonText();
                f.Reason[0].Value = "No I2C address supplied";
                subscribeRequest.ResponsePort.Post(f);
                yield break;
            }
            foreach (byte b in subscribeRequest.Body.I2CAddresses)
            {
                // Only addresses present in state become queries. Unknown addresses are logged and
                // skipped rather than failing the whole request.
                if (_state.Modules.Find(delegate(Module m) { return m.I2CAddress == b; })!=null)
                {
                    // The query string uses the same decimal byte text as the notification tags,
                    // for example 224 rather than E0.
                    queryElements.Add(new QueryType(new string[] { b.ToString() }));
                    LogInfo("Adding subscription to SRF235 at address " + b.ToString() + " from " + subscribeRequest.Body.Subscriber);
                }
                else
                {
                    LogInfo("Skipping subscription to SRF235 at address " + b.ToString() + " from " + subscribeRequest.Body.Subscriber);
                }
            }

            // A request with no matching module is faulted and never reaches the subscription
            // manager.
            if (queryElements.Count == 0)
            {
                Fault f = new Fault();
                f.Reason = new ReasonText[1];
                f.Reason[0] = new ReasonText();
                f.Reason[0].Value = "No SRF235s found that match the subscription addresses provided by "+ subscribeRequest.Body.Subscriber;
                subscribeRequest.ResponsePort.Post(f);
                yield break;
            }
            insertSubscription.Body.QueryList = queryElements.ToArray();

            // Now forward the request.
            subMgrPort.Post(insertSubscription);

            // Now wait for the response and return it.
            yield return Arbiter.Choice<SubscribeResponseType, Fault>(insertSubscription.ResponsePort,
                delegate(SubscribeResponseType rsp)
                {
                    subscribeRequest.ResponsePort.Post(rsp);
                },
                delegate(Fault fault)
                {
                    subscribeRequest.ResponsePort.Post(fault);
                }
                );
            yield break;
        }

        
        /// <summary>
        /// HttpPostHandler
        /// </summary>
        /// <param name="httpPost"></param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> HttpPostHandler(HttpPost httpPost)
        {
            // Parse request form data
            ReadFormData readRequest = new ReadFormData(httpPost.Body.Context);
            _httpUtilities.Post(readRequest);

            // Wait for the request to be read or an error
            yield return Arbiter.Choice(readRequest.ResultPort,
                delegate(NameValueCollection parameters)
                {
                    // Check for I2CAddress
                    byte I2CAddress;
                    // The address field must be a decimal byte from 0 to 255. Text that
                    // byte.TryParse rejects falls through to the address-change branch below.
                    if (!String.IsNullOrEmpty(parameters["I2CAddress"])
                        && byte.TryParse(parameters["I2CAddress"], out I2CAddress))
                    {
                        int index = GetIndex(I2CAddress);
                        if (index != -1)
                        {
                            bool originalPolling = _state.Modules[index].EnablePolling;

                            // A form carrying EnablePollingChange changes only the polling flag.
                            // An unchecked box sends no EnablePolling value, so an absent value
                            // counts as off.
                            if (!String.IsNullOrEmpty(parameters["EnablePollingChange"]))
                            {
                                string enablepollingValue = parameters["EnablePolling"] ?? "off";
                                _state.Modules[index].EnablePolling = enablepollingValue == "on";
                            }
                            else if (!String.IsNullOrEmpty(parameters["PollDelay"]))
                            {
                                int value;
                                // A PollDelay that is not a number is ignored, but the post still
                                // reports success.
                                if (Int32.TryParse(parameters["PollDelay"], out value))
                                {
                                    _state.Modules[index].PollDelay = value;
                                }
                            }
                            // A new timer chain starts only on an off-to-on change. A module that
                            // was already polling keeps its single existing chain; a chain turned
                            // off whose tick is still pending ends at that tick.
                            if (_state.Modules[index].EnablePolling && !originalPolling)
                            {
                                StartTimer(index);
                            }
                            SaveState(_state);
                            HttpPostSuccess(httpPost);
                        }
                        else
                        {
                            HttpPostFailure(httpPost, "Unknown I2C Address");
                        }
                    }
                    else if(!String.IsNullOrEmpty(parameters["NewI2CAddress"]))   // Check for change I2CAddress
                    {
                            
                        byte newI2CAddress;
                        // The address-change form always acts on the first module in state. The
                        // new address must parse as a byte and pass ValidateI2CAddress.
                        if (Byte.TryParse(parameters["NewI2CAddress"], out newI2CAddress) && ValidateI2CAddress(newI2CAddress))
                        {
                            // Only send the command if they're not the same
                            if (_state.Modules[0].I2CAddress != newI2CAddress)
                            {
                                // Being cheeky and just going straight into the main port: don't do this at home!
                                ChangeI2CAddress cmd = new ChangeI2CAddress(_state.Modules[0].I2CAddress, newI2CAddress);
                                _mainPort.Post(cmd);
                                // Polling moves to the new address at once, so it leaves the
                                // module alone while it changes. A refused or failed change puts
                                // the old address back.
                                byte oldI2CAddress = _state.Modules[0].I2CAddress;
                                Activate(Arbiter.Choice(cmd.ResponsePort,
                                    delegate(DefaultUpdateResponseType dsrt) { },
                                    delegate(Fault f)
                                    {
                                        _state.Modules[0].I2CAddress = oldI2CAddress;
                                        SaveState(_state);
                                    }));
                                _state.Modules[0].I2CAddress = newI2CAddress;
                                // need to save state
                                SaveState(_state);
                            }
                            HttpPostSuccess(httpPost);
                        }
                        else
                        {
                            HttpPostFailure(httpPost, "Bad I2C Address");
                        }
                    }
                    else
                    {
                        HttpPostFailure(httpPost, "Unknown Http Post");
                    }
                },
                delegate(Exception Failure)
                {
                    HttpPostFailure(httpPost, "Could not parse form");
                    LogError(Failure.Message);
                }
            );

            yield break;
        }

        /// <summary>
        /// ChangeI2CAddressRequest Handler
        /// </summary>
        /// <param name="changeI2CAddress"></param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> ChangeI2CAddressHandler(ChangeI2CAddress changeI2CAddress)
        {
            // The address change runs only when state lists exactly one module, the old and new
            // addresses differ, and the new one is valid. Any other request is faulted without
            // touching the bus.
            if (_state.Modules.Count == 1 && changeI2CAddress.Body.Old_I2CAddress != changeI2CAddress.Body.New_I2CAddress && ValidateI2CAddress(changeI2CAddress.Body.New_I2CAddress))
            {
                WriteData write;
                bool faultEncountered = false;

                write = new WriteData();
                write.Body.I2CAddress = changeI2CAddress.Body.Old_I2CAddress;
                write.Body.RegisterAddress = COMMAND_REGISTER;
                // The command register at the old address receives a fixed sequence: 0xA0, 0xAA,
                // 0xA5, then the new address. There is a 100 ms pause between writes, and the
                // first fault skips all remaining writes and pauses.
                write.Body.Data = new byte[] { 0xA0 };

                _i2cPort.Post(write);
                yield return Arbiter.Choice<DefaultUpdateResponseType, Fault>(write.ResponsePort,
                        delegate(DefaultUpdateResponseType dsrt) { /*Responses are ignored*/ },
                        delegate(Fault fault) { faultEncountered = true; }
                    );

                if (!faultEncountered)
                {
                    // This pause is 100 ms, and it is taken only if the previous write succeeded.
                    yield return Arbiter.Receive(false, TimeoutPort(100), delegate(DateTime time) { /* responses are ignored */ });
                }
                if (!faultEncountered)
                {
                // Second part

                write.Body.Data = new byte[] { 0xAA };

                _i2cPort.Post(write);
                yield return Arbiter.Choice<DefaultUpdateResponseType, Fault>(write.ResponsePort,
                        delegate(DefaultUpdateResponseType dsrt) { /*Responses are ignored*/ },
                        delegate(Fault fault) { faultEncountered = true; }
                    );
                }
                if (!faultEncountered)
                {
                    yield return Arbiter.Receive(false, TimeoutPort(100), delegate(DateTime time) { /* responses are ignored */ });
                }

                if (!faultEncountered)
                {
                    write.Body.Data = new byte[] { 0xA5 };

                    _i2cPort.Post(write);
                    yield return Arbiter.Choice<DefaultUpdateResponseType, Fault>(write.ResponsePort,
                            delegate(DefaultUpdateResponseType dsrt) { /*Responses are ignored*/ },
                            delegate(Fault fault) { faultEncountered = true; }
                        );
                }
                if (!faultEncountered)
                {
                    yield return Arbiter.Receive(false, TimeoutPort(100), delegate(DateTime time) { /* responses are ignored */ });
                }

                if (!faultEncountered)
                {
                // fird part
                write.Body.Data = new byte[] { changeI2CAddress.Body.New_I2CAddress };

                _i2cPort.Post(write);
                yield return Arbiter.Choice<DefaultUpdateResponseType, Fault>(write.ResponsePort,
                        delegate(DefaultUpdateResponseType dsrt) { /*Responses are ignored*/ },
                        delegate(Fault fault) { faultEncountered = true; }
                    );
                }
                if (faultEncountered)
                {
                    changeI2CAddress.ResponsePort.Post(Fault.FromCodeSubcodeReason(FaultCodes.Receiver, DsspFaultCodes.OperationFailed, "Could not change the I2C address of the SRF235"));
                }
                else
                {
                    // Store the updated state
                    _state.Modules[0].I2CAddress = changeI2CAddress.Body.New_I2CAddress;
                    SaveState(_state);
                    changeI2CAddress.ResponsePort.Post(DefaultUpdateResponseType.Instance);
                }
            }
                
            else
            {
                changeI2CAddress.ResponsePort.Post(Fault.FromCodeSubcodeReason(FaultCodes.Receiver, DsspFaultCodes.OperationFailed, "Could not change the I2C address of the SRF235. Invalid address."));
            }

            yield break;
        }
        //Helper method to validate an I2C address
        bool ValidateI2CAddress(byte i2cAddress)
        {
            // The valid range is even values from 224 to 254 (0xE0 to 0xFE), which gives 16
            // addresses. For example, 225 is rejected because it is odd.
            if (i2cAddress >= 224 && i2cAddress <= 254 && i2cAddress % 2 == 0)
            {
                return true;
            }
            return false;
        }

        // Helper method to get a particular sensor from state
        int GetIndex(byte I2CAddress)
        {
            // The first match wins. If the same address appears twice, the later entry is never
            // found by address.
            for (int i = 0; i < _state.Modules.Count; i++)
            {
                if (_state.Modules[i].I2CAddress == I2CAddress)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Starts a new timer chain for the module at this index
        /// </summary>
        void StartTimer(int index)
        {
            lock (_timerGenerations)
            {
                _timerGenerations[index] = TimerGeneration(index) + 1;
            }
            _timerPort.Post(new ModuleTimer(_state.Modules[index].I2CAddress, DateTime.Now));
        }

        int TimerGeneration(int index)
        {
            int generation;
            lock (_timerGenerations)
            {
                _timerGenerations.TryGetValue(index, out generation);
            }
            return generation;
        }

    }

}
