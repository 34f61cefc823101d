/*
 * Runs a DSS service that drives SRF08 sonar modules over an I2C partner, keeps their latest light
 * and range readings in `_state`, and pushes state changes to subscribers. Readings come from one
 * of two polling modes. In broadcast polling, a repeating `_timerPort` tick sends one general
 * ranging command and then reads every module. In per-module polling, each module has its own
 * repeating `_moduleTimerPort` chain that ranges and reads just that module. Poll requests run on
 * private ports outside the main-port handlers, and their results come back as `SensorInput` or
 * `AllSensorInput` messages that exclusive handlers write into `_state`. Generation counters let a
 * newly started loop or chain end any tick still pending from an older one, and the HTTP form,
 * Replace and `ConfigureSensorPolling` handlers switch these modes and edit module settings.
 */
using Generic.Protocols.I2C.Proxy;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Net;
using W3C.Soap;
using xml = System.Xml;
using Microsoft.Dss.Services.SubscriptionManager;
using SRF08 = Galroro.Services.SRF08.Hardware;

namespace Galroro.Services.SRF08.Hardware
{

    /// <summary>
    /// SRF08 Service Implementation
    /// </summary>
    [Contract(Contract.Identifier)]
    [DisplayName("Galroro SRF08Hardware")]
    [Description("Controls a number of SRF08 Sonar Modules.")]
    public class GalroroSRF08Hardware : DsspServiceBase
    {
        /// <summary>
        /// Writing `RANGE_CM_COMMAND` to `COMMAND_REGISTER` starts a ranging. Both poll handlers
        /// then read three bytes starting at `LIGHT_SENSOR`: the light byte, followed by the range
        /// high and low bytes.
        /// </summary>
        private const byte RANGE_CM_COMMAND = 0x51;
        private const byte COMMAND_REGISTER = 0;
        private const byte LIGHT_SENSOR = 1;
        /// <summary>
        /// Milliseconds an SRF08 takes to finish a ranging at its default range. It answers no
        /// reads until then.
        /// </summary>
        private const int RANGING_TIME = 65;

        /// <summary>
        /// Every state notification goes through this port. Some submissions carry module address
        /// strings, which are matched against the per-address queries that
        /// `SelectiveSubscribeHandler` registers.
        /// </summary>
        [SubscriptionManagerPartner]
        private SubscriptionManagerPort _submgrPort = new SubscriptionManagerPort();

        /// <summary>
        /// Every bus transaction goes through this partner: ranging commands, reads, and the
        /// address-change writes.
        /// </summary>
        [Partner("GenericI2C", Contract = "http://www.tempuri.com/2006/10/generici2c.html", CreationPolicy = PartnerCreationPolicy.CreateAlways, Optional = false)]
        private Generic.Protocols.I2C.Proxy.GenericI2COperations _i2cPort = new Generic.Protocols.I2C.Proxy.GenericI2COperations();

        /// <summary>
        /// Ticks of the broadcast polling loop. Each tick handled by `TimerHandler` runs one
        /// `PollAll` and, while broadcast polling stays on, arms the next tick.
        /// </summary>
        Port<DateTime> _timerPort = new Port<DateTime>();
        /// <summary>
        /// Ticks of the per-module chains. Each tick carries the I2C address of the module it
        /// polls.
        /// </summary>
        Port<ModuleTimer> _moduleTimerPort = new Port<ModuleTimer>();
        /// <summary>
        /// Counts the broadcast loops started after the first, and the module chains of each
        /// module index. A tick still pending from an older loop or chain ends it.
        /// </summary>
        int _broadcastGeneration = 0;
        /// <summary>
        /// Keyed by module index, not address, so a module keeps its chain when its address
        /// changes. An index with no entry counts as 0. It is touched only under a lock on itself,
        /// through `StartModuleTimer` and `ModuleTimerGeneration`.
        /// </summary>
        Dictionary<int, int> _moduleTimerGenerations = new Dictionary<int, int>();

        /// <summary>
        /// Replaced in `Start` by a created utilities port. `HttpPostHandler` uses it to read form
        /// data.
        /// </summary>
        DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();

        /// <summary>
        /// `PollAll` and `PollSensor` requests go to these private ports, whose receivers are
        /// activated in `Start`, rather than to `_mainPort`. A poll waiting on the bus therefore
        /// runs outside the main port's exclusive handlers. Its readings reach `_state` only as
        /// messages posted back to `_mainPort`.
        /// </summary>
        Port<PollAll> _broadcastPollingPort = new Port<PollAll>();
        Port<PollSensor> _pollingPort = new Port<PollSensor>();

        /// <summary>
        /// Loaded from the store file when one exists. Otherwise `Start` sees null here and builds
        /// a default state.
        /// </summary>
        [InitialStatePartner(Optional = true, ServiceUri = "store\\Galroro.Services.SRF08.Hardware.xml")]
        private SRF08HardwareState _state = new SRF08HardwareState();

        [ServicePort("/SRF08Hardware", AllowMultipleInstances = false)]
        private SRF08HardwareOperations _mainPort = new SRF08HardwareOperations();

        //XSLT style sheet for HttpGetHandler view rendering
        private const string _transform = "/resources/SRF08Hardware/Galroro.Services.SRF08.Hardware.SRF08Hardware.xslt";

        /// <summary>
        /// Greater than zero while `PollAllHandler` is in the middle of a broadcast poll. A second
        /// `PollAll` arriving then is answered at once without touching the bus.
        /// </summary>
        private int RequestPending = 0;

        public GalroroSRF08Hardware(DsspServiceCreationPort creationPort)
            : base(creationPort)
        {
        }

        /// <summary>
        /// The state is settled before handlers and timers start, because every handler reads
        /// `_state`. The first ticks are posted before their receivers are activated; they wait in
        /// the port queue and are handled as soon as the receiver exists.
        /// </summary>
        protected override void Start()
        {
            // Listen on the main port for requests and call the appropriate handler.
            if (_state == null)
            {
                // With no stored state, the service starts with one module at address 0xE0, which
                // `ValidateI2CAddress` accepts. It saves this so the next start loads it.
                _state = new SRF08HardwareState();
                _state.Modules.Add(new Module(0xE0));
                base.SaveState(_state);
            }

            base.ActivateDsspOperationHandlers();

            if (_state.EnableBroadcastPolling)
            {
                // Starts the first broadcast loop. `_broadcastGeneration` stays 0, so this loop's
                // ticks keep rearming until the flag goes off or a newer loop bumps the counter.
                _timerPort.Post(DateTime.Now);
            }
            Activate(Arbiter.ReceiveWithIterator(true, _timerPort, TimerHandler));

            Activate(Arbiter.ReceiveWithIterator<PollAll>(true, _broadcastPollingPort, PollAllHandler));

            foreach (Module m in _state.Modules)
            {
                if (m.EnablePolling)
                {
                    // Starts the first chain for each polling module. No generation entry exists
                    // yet, so these chains run at generation 0 until `StartModuleTimer` bumps that
                    // index.
                    _moduleTimerPort.Post(new ModuleTimer(m.I2CAddress, DateTime.Now));
                }
            }
            Activate(Arbiter.ReceiveWithIterator(true, _moduleTimerPort, ModuleTimerHandler));

            Activate(Arbiter.ReceiveWithIterator(true, _pollingPort, PollSensorHandler));

            // Needed before any HTTP Post arrives, since `HttpPostHandler` reads the form through
            // this port.
            _httpUtilities = DsspHttpUtilitiesService.Create(Environment);

            MountEmbeddedResources("/SRF08Hardware");

            DirectoryInsert();
            LogInfo(LogGroups.Console, "Service uri: ");
        }

        /// <summary>
        /// Handles Get requests
        /// </summary>
        /// <param name="get">the get request</param>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> GetHandler(Get get)
        {
            // Posts the live state object itself. Concurrent handlers may run alongside this while
            // exclusive handlers are queued.
            get.ResponsePort.Post(_state);
            yield break;
        }

        /// <summary>
        /// Handles HTTP Get requests
        /// </summary>
        /// <param name="httpGet">the HTTP get request</param>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            // Returns the state with the XSLT transform, so a browser sees a rendered page.
            HttpResponseType httpResponse = new HttpResponseType(
                HttpStatusCode.OK,
                _state,
                _transform);
            httpGet.ResponsePort.Post(httpResponse);
            yield break;
        }


        /// <summary>
        /// Handles Replace requests
        /// </summary>
        /// <param name="replace">the replace request</param>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> ReplaceHandler(Replace replace)
        {
            //Set the state
            SRF08HardwareState previous = _state;
            // Loops and chains that are already running pick up the new delays and flags at their
            // next tick, because they read `_state` each time.
            _state = replace.Body;

            // Running loops and chains go on with the new state. Polling that was off before gets
            // a new loop or chain.
            if (_state.EnableBroadcastPolling && !previous.EnableBroadcastPolling)
            {
                // A tick from a loop that was switched off may still be pending. Bumping the
                // generation makes that tick drop out, so only the loop started here keeps
                // running. For example, with the counter at 0, an old pending tick holds 0, the
                // counter becomes 1, and the old tick's rearm is skipped.
                _broadcastGeneration++;
                _timerPort.Post(DateTime.Now);
            }
            for (int i = 0; i < _state.Modules.Count; i++)
            {
                // Modules are compared by position. A module at an index the previous state did
                // not have counts as previously off, so enabling it in the new state starts its
                // chain.
                if (_state.Modules[i].EnablePolling && !(i < previous.Modules.Count && previous.Modules[i].EnablePolling))
                {
                    StartModuleTimer(i);
                }
            }

            //Make the state persistent
            SaveState(_state);

            //Respond to the replace request
            replace.ResponsePort.Post(new DefaultReplaceResponseType());

            //Notify subscribers that the state has changed
            List<string> addresses = new List<string>();
            // The address list lets subscribers filtered by address also get this notification,
            // alongside the unfiltered submission for plain subscribers.
            foreach (Module m in _state.Modules)
            {
                addresses.Add(m.I2CAddress.ToString());
            }
            _submgrPort.Post(new Submit(_state, DsspActions.ReplaceRequest));
            _submgrPort.Post(new Submit(_state, DsspActions.ReplaceRequest, addresses.ToArray()));
            yield break;
        }

        /// <summary>
        /// Answers the form post with the updated state rendered through the same transform as HTTP
        /// Get.
        /// </summary>
        private void HttpPostSuccess(HttpPost httpPost)
        {
            HttpResponseType httpResponse = new HttpResponseType(
                HttpStatusCode.OK,
                _state,
                _transform);
            httpPost.ResponsePort.Post(httpResponse);
        }

        /// <summary>
        /// Reports a failed post as HTTP 417 carrying a SOAP fault with the given reason.
        /// </summary>
        private static void HttpPostFailure(HttpPost httpPost, string failureReason)
        {
            HttpResponseType httpResponse = new HttpResponseType(
                HttpStatusCode.ExpectationFailed,
                W3C.Soap.Fault.FromCodeSubcodeReason(
                    W3C.Soap.FaultCodes.Receiver,
                    DsspFaultCodes.OperationFailed,
                    failureReason));
            httpPost.ResponsePort.Post(httpResponse);
        }




        //This service supplies new sensor data.
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> AllSensorInputHandler(AllSensorInput allSensorInput)
        {
            // Copies only `Light`, `Range` and `Timestamp` from each reading; all other module
            // settings stay as they are. Each module is found by its I2C address, so its list
            // position does not matter.
            List<string> addresses = new List<string>();
            int i;
            foreach (Module m in allSensorInput.Body.UpdatedModules)
            {
                i = GetIndex(m.I2CAddress);
                _state.Modules[i].Light = m.Light;
                _state.Modules[i].Range = m.Range;
                _state.Modules[i].Timestamp = m.Timestamp;
                addresses.Add(m.I2CAddress.ToString());
            }
            // One unfiltered notification for the whole batch, then one per updated address so
            // each address-filtered subscriber hears about its own module. With an empty batch,
            // only the unfiltered notification goes out.
            _submgrPort.Post(new Submit(_state, DsspActions.ReplaceRequest));
            foreach (string s in addresses)
            {
                _submgrPort.Post(new Submit(_state, DsspActions.ReplaceRequest, new string[] {s}));
            }
            yield break;
        }


        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> ConfigureSensorPollingHandler(ConfigureSensorPolling configureSensorPolling)
        {
            int i;
            // Finds the module by address. An address with no module gets an error log and a fault
            // instead of a state change.
            i = GetIndex(configureSensorPolling.Body.I2CAddress);
            if (i != -1)
            {
                bool previousEnable = _state.Modules[i].EnablePolling;
                _state.Modules[i].EnablePolling = configureSensorPolling.Body.EnablePolling;
                // The new delay also applies to a chain that is already running, at its next
                // rearm.
                _state.Modules[i].PollDelay = configureSensorPolling.Body.PollDelay;
                // A chain starts only on a switch from off to on. If polling is switched off, the
                // running chain ends at its next tick when it sees the flag cleared.
                if (_state.Modules[i].EnablePolling && !previousEnable)
                {
                    StartModuleTimer(i);
                }

                //Make state persistent
                SaveState(_state);

                // The response port is optional, so internal callers may send this without waiting
                // for an answer.
                if (configureSensorPolling.ResponsePort != null)
                {
                    configureSensorPolling.ResponsePort.Post(new DefaultUpdateResponseType());
                }
            }
            else
            {
                LogError("Could not set Polling for SRF08 at address " + configureSensorPolling.Body.I2CAddress.ToString() + " as it is not listed in the SRF08 Hardware state. Edit the file /store/Galroro.Services.Hardware.xml to add more modules.");
                if (configureSensorPolling.ResponsePort != null)
                {
                    configureSensorPolling.ResponsePort.Post(Fault.FromCodeSubcodeReason(FaultCodes.Receiver, DsspFaultCodes.OperationFailed, "No SRF08 found that matches the request"));
                }
            }
            yield break;
        }

        // Handler for forcing a hardware poll
        public IEnumerator<ITask> PollAllHandler(PollAll pollAll)
        {
            // The early answer lets `TimerHandler` rearm normally even though this request did no
            // polling.
            if (RequestPending > 0)
            {
                pollAll.ResponsePort.Post(new DefaultUpdateResponseType());
                yield break;
            }
            RequestPending++;

            List<Module> updatedModules = new List<Module>();

            if (_state.Modules != null)
            {
                bool broadcastSuccess = false;

                WriteData wrRangeCommand = new WriteData();
                // One write to the general call address makes every module start ranging at the
                // same moment; the loop below then reads them one at a time.
                wrRangeCommand.Body.I2CAddress = 0; //the general Call address
                wrRangeCommand.Body.RegisterAddress = COMMAND_REGISTER;
                wrRangeCommand.Body.Data = new byte[] { RANGE_CM_COMMAND };
                _i2cPort.Post(wrRangeCommand);
                yield return Arbiter.Choice(wrRangeCommand.ResponsePort,
                    delegate(DefaultUpdateResponseType dsrt) { broadcastSuccess = true; },
                    delegate(Fault f)
                    {
                        broadcastSuccess = false;
                        LogError("Fault while trying to broadcast a ranging command to the SRF08s " + f.ToString());
                    });
                               
                // If the broadcast write faults, no module is read and no `AllSensorInput` is
                // posted, so the state keeps its previous readings.
                if (broadcastSuccess == true)
                {
                    foreach (Module m in _state.Modules)
                    {
                        bool dataReady = false;
                        Module newReading = new Module();
                        newReading.I2CAddress = m.I2CAddress;
                        int pending;
                        // At most 10 reads per module. The reads follow each other with no delay,
                        // so the wait for the ranging to finish is only the round-trip time of
                        // these reads.
                        int maxPending = 10;
                        ReadData readData = new ReadData();
                        readData.Body.I2CAddress = m.I2CAddress;
                        readData.Body.RegisterAddress = LIGHT_SENSOR;
                        readData.Body.NumBytes = 3;
                        // A fault and a zero first byte both use up one attempt. The loop stops
                        // early at the first read that gives a nonzero first byte.
                        for (pending = 0; (dataReady == false) && (pending < maxPending); pending++)
                        {
                            //Get new data
                            _i2cPort.Post(readData);
                            yield return Arbiter.Choice(readData.ResponsePort,
                                delegate(ReturnData rd)
                                {
                                    if (rd.Data[0] != 0) //this indicates that new data is ready
                                    {
                                        dataReady = true;
                                        newReading.Light = rd.Data[0];
                                        // The range is big-endian across the second and third
                                        // bytes. For example, bytes 1 and 44 give 1 * 256 + 44 =
                                        // 300.
                                        newReading.Range = rd.Data[1] * 256 + rd.Data[2];
                                        newReading.Timestamp = DateTime.Now;
                                    }
                                    else
                                    {
                                        LogInfo("zero for " + m.I2CAddress.ToString());
                                    }
                                },
                                delegate(Fault f)
                                {
                                    LogError("Fault while trying to read range from SRF08 " + m.I2CAddress.ToString() + " " + f.ToString());
                                }
                            );
                        }
                        // A reading that never became ready is left out, so the module keeps its
                        // last reading.
                        if (dataReady)
                        {
                            updatedModules.Add(newReading);
                        }
                    }
                    // Posted even when no module produced a reading. `AllSensorInputHandler` then
                    // sends only an unfiltered notification.
                    _mainPort.Post(new AllSensorInput(updatedModules));
                }
            }
            // The reply is sent only after all reads finish, so `TimerHandler`'s wait covers the
            // whole poll.
            if (pollAll.ResponsePort != null)
            {
                pollAll.ResponsePort.Post(new DefaultUpdateResponseType());
            }
            // Lowered only after the reply is sent, so a `PollAll` arriving in between still gets
            // the early answer.
            RequestPending--;
            yield break;
        }

        //This handler updates the state and sends notifications when new sensor data
        //arrives.
        //This is the typical place for a service to centralize logic for processing a
        // sensor reading, such as applying conversion logic (from AD count to
        //engineering units) applying filtering, discarding spurious readings and so on.
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SensorInputHandler(SensorInput sensorInput)
        {

            //Look up the module
            List<string> addresses = new List<string>();
            // An unknown address leaves the state untouched and sends no notification, but the
            // request is still acknowledged below.
            int i = GetIndex(sensorInput.Body.I2CAddress);
            if (i != -1)
            {
                _state.Modules[i].Light = sensorInput.Body.Light;
                _state.Modules[i].Range = sensorInput.Body.Range;
                _state.Modules[i].Timestamp = sensorInput.Body.Timestamp;
                
                //Notify subscription manager of service state change
                addresses.Add(sensorInput.Body.I2CAddress.ToString());
                _submgrPort.Post(new Submit(_state, DsspActions.ReplaceRequest));
                _submgrPort.Post(new Submit(_state, DsspActions.ReplaceRequest, addresses.ToArray()));
            }
            // Always answered, whether or not the address matched.
            sensorInput.ResponsePort.Post(new DefaultUpdateResponseType());

            yield break;
        }

        public IEnumerator<ITask> PollSensorHandler(PollSensor pollSensor)
        {
            int i;
            // An address with no module skips all bus work, but the request is still answered
            // below.
            i = GetIndex(pollSensor.Body.I2CAddress);
            if (i != -1)
            {
                bool rangeCommandSuccess = false;
                // The reading is built on the value returned by `Clone`. It reaches `_state` only
                // through the `SensorInput` posted below, which the exclusive `SensorInputHandler`
                // applies.
                Module newReading = (Module)_state.Modules[i].Clone();

                //Send sensor proxy a ranging command
                WriteData wrRangeCommand = new WriteData();
                // Unlike `PollAllHandler`, this write goes to the module's own address, so only
                // this module ranges.
                wrRangeCommand.Body.I2CAddress = newReading.I2CAddress;
                wrRangeCommand.Body.RegisterAddress = COMMAND_REGISTER;
                wrRangeCommand.Body.Data = new byte[] { RANGE_CM_COMMAND };
                rangeCommandSuccess = false;
                _i2cPort.Post(wrRangeCommand);
                yield return Arbiter.Choice(wrRangeCommand.ResponsePort,
                    delegate(DefaultUpdateResponseType dsrt) { rangeCommandSuccess = true; },
                    delegate(Fault f) { 
                        rangeCommandSuccess = false;
                        LogError("Fault while trying to send a ranging command to the SRF08 at address " + newReading.I2CAddress.ToString() + " " + f.ToString());
                    }
                    );

                //Read back the range
                if (rangeCommandSuccess == true)
                {
                    ReadData readData = new ReadData();
                    readData.Body.I2CAddress = newReading.I2CAddress;
                    readData.Body.RegisterAddress = LIGHT_SENSOR;
                    readData.Body.NumBytes = 3;
                    // A single read once the ranging time has passed, with no ready check. The
                    // values read are posted as they are.
                    yield return Arbiter.Receive(false, TimeoutPort(RANGING_TIME), delegate(DateTime time) { });
                    // Reads the light byte and the two range bytes in one transaction.
                    _i2cPort.Post(readData);
                    yield return Arbiter.Choice(readData.ResponsePort,
                        delegate(ReturnData rd)
                        {
                            newReading.Light = rd.Data[0];
                            // Same big-endian layout as in `PollAllHandler`: bytes 0 and 200 give
                            // a range of 200.
                            newReading.Range = rd.Data[1] * 256 + rd.Data[2];
                            newReading.Timestamp = DateTime.Now;
                            // Posted to `_mainPort`, so the exclusive `SensorInputHandler` writes
                            // the reading and notifies subscribers.
                            _mainPort.Post(new SensorInput(newReading));
                        },
                        delegate(Fault f) 
                        {
                            LogError("Fault while trying to read range from SRF08 " + newReading.I2CAddress.ToString() + " " + f.ToString());
                        }
                    );
                }
                else
                {
                    LogInfo("SRF08 ranging failed");
                }
            }

            // Answered in every case. `ModuleTimerHandler` waits for this reply before arming the
            // next tick, so polls of one module never overlap.
            if (pollSensor.ResponsePort != null)
            {
                pollSensor.ResponsePort.Post(new DefaultUpdateResponseType());
            }
            

            yield break;
        }


        /// Iterator to handle repeating broadcast polling of the sonar modules.
        IEnumerator<ITask> TimerHandler(DateTime signal)
        {
            Fault failure = null;
            // The flag is checked on each tick, so clearing it ends the loop at its next tick
            // without cancelling anything.
            if (_state.EnableBroadcastPolling)
            {
                // Captured before the poll because the counter may change while this handler
                // waits.
                int generation = _broadcastGeneration;
                // poll for the sensor now
                PollAll comRequest = new PollAll();

                _broadcastPollingPort.Post(comRequest);
                yield return Arbiter.Choice(
                    comRequest.ResponsePort,
                    delegate(DefaultUpdateResponseType dsrt) { },
                    delegate(Fault f)
                    {
                        failure = f;
                        LogError("Failure waiting for the pollAll " + failure.ToString());
                    }
                );
                // The delay starts after the poll finishes. The period is therefore the poll time
                // plus `BroadcastPollDelay`, read fresh on each tick.
                Activate(Arbiter.Receive(false, TimeoutPort(_state.BroadcastPollDelay), delegate(DateTime time)
                {
                    // Rearms only if no newer loop was started in the meantime. Otherwise this
                    // tick is dropped and the loop ends.
                    if (generation == _broadcastGeneration)
                    {
                        _timerPort.Post(time);
                    }
                }));
            }
            yield break;
        }


        IEnumerator<ITask> ModuleTimerHandler(ModuleTimer mt)
        {
            Fault failure = null;
            // Looked up by the address carried in the tick. If no module has that address, or its
            // polling is off, the chain ends here without rearming.
            int i = GetIndex(mt.I2CAddress);
            if ( i != -1 && _state.Modules[i].EnablePolling)
            {
                // The generation for this module index, captured before the poll so a restart
                // during the poll can be detected when the timer fires.
                int generation = ModuleTimerGeneration(i);
                // poll for the sensor now
                
                PollSensor comRequest = new PollSensor(mt.I2CAddress);
                
                _pollingPort.Post(comRequest);
                yield return Arbiter.Choice(
                    comRequest.ResponsePort,
                    delegate(DefaultUpdateResponseType dsrt) {}, 
                    delegate(Fault f)
                    {
                        failure = f;
                        LogError("Failure waiting for the SRF08 PollSensorRequest " + failure.ToString());
                    }
                );

                int delay = _state.Modules[i].PollDelay;
                // A `PollDelay` of 0 becomes 1 ms, so a zero setting still rearms through the
                // timer. For example, 0 gives a 1 ms pause and 250 gives 250 ms.
                if (delay == 0)
                    delay = 1;

                // Rearms for the same module after the delay. The address is read from the state
                // when the timer fires. A newer chain of this module ends this one.
                Activate(Arbiter.Receive(false, TimeoutPort(delay), delegate(DateTime time)
                {
                    if (generation == ModuleTimerGeneration(i))
                    {
                        _moduleTimerPort.Post(new ModuleTimer(_state.Modules[i].I2CAddress, time));
                    }
                }));
            }
            yield break;
        }

        // Handler for setting properties on a Sonar
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SetSonarPropertiesHandler(SetSonarProperties setSonarProperties)
        {
            int i;
            // `FindIndex` returns -1 when no module has the address; the range check then skips
            // the update and only the response is sent.
            i = _state.Modules.FindIndex(delegate(Module m) { return m.I2CAddress == setSonarProperties.Body.I2CAddress; });
            if (i >= 0 && i < _state.Modules.Count)
            {
                _state.Modules[i].FriendlyName = setSonarProperties.Body.FriendlyName;
                // The module was found by this same address, so this assignment leaves the address
                // unchanged.
                _state.Modules[i].I2CAddress = setSonarProperties.Body.I2CAddress;
                _state.Modules[i].MaxDistance = setSonarProperties.Body.MaxDistance;
                _state.Modules[i].AngularRange = setSonarProperties.Body.AngularRange;
                _state.Modules[i].AngularResolution = setSonarProperties.Body.AngularResolution;
                // The position and orientation fields are combined into one `Pose` from the
                // physical model proxy types, in the order X, Y, Z (then W for orientation).
                Microsoft.Robotics.PhysicalModel.Proxy.Pose pose = new Microsoft.Robotics.PhysicalModel.Proxy.Pose();
                pose.Position = new Microsoft.Robotics.PhysicalModel.Proxy.Vector3(setSonarProperties.Body.PositionX, setSonarProperties.Body.PositionY, setSonarProperties.Body.PositionZ);
                pose.Orientation = new Microsoft.Robotics.PhysicalModel.Proxy.Quaternion(setSonarProperties.Body.OrientationX, setSonarProperties.Body.OrientationY, setSonarProperties.Body.OrientationZ, setSonarProperties.Body.OrientationW);
                _state.Modules[i].Pose = pose;
            }
            // Answered whether or not a module matched. The changes are not saved here;
            // `HttpPostHandler`, which calls this through `SpawnIterator`, saves the state
            // afterwards.
            if (setSonarProperties.ResponsePort != null)
            {
                setSonarProperties.ResponsePort.Post(new DefaultUpdateResponseType());
            }
            yield break;
        }


        #region Subscription Handling and Notification Methods

        #region Subscribe Service Implementation
        /// <summary>
        /// Subscribe Handler
        /// </summary>
        /// <param name="subscribe">the subscribe request</param>
        /// <returns>the completion port(s).</returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SubscribeHandler(
            Subscribe subscribe)
        {
            SubscribeRequestType request = subscribe.Body;

            LogInfo("Subscribe request from: " + request.Subscriber);

            // `SubscribeHelper` registers the subscriber with the subscription manager and answers
            // the subscribe request.
            yield return Arbiter.Choice(SubscribeHelper(
                 _submgrPort,
                request,
                 subscribe.ResponsePort),
                
                 delegate (SuccessResult success)
                 {
                     // Sends the new subscriber the current state at once, so it need not wait for
                     // the next reading.
                     SendNotification<Replace>(_submgrPort, request.Subscriber, _state);
                 },

                 delegate(Exception e)
                 {
                     LogError(null, "Subscribe failed", e);
                 });
        }
        #endregion

        /// <summary>
        /// Selective Subscribe Service Implementation
        /// </summary>
        /// <param name="subscribeRequest"></param>
        /// Subscribe to a subset of SRF08s specified in a string array of I2C Addresses in the service request message.
        /// If no list of I2C addresses is supplied, the subscription attempt will fail.
        /// If a specified address does not match a configured SRF08, it will be skipped.
        /// If none of the specified addresses match configured SRF08s, the subscription will fail.
        /// If only some addresses match, the subscription will succeed.
        /// This method checks to ensure that an address matches a currently configured SRF08,
        /// so subscribers should check that they have received some data, if they want to be sure
        /// they are subscribed to active SRF08s.
        /// You can determine which SRF08 you are subscribing to from the subscription response service state,
        /// or by scanning actual state notifications.
        /// <returns>Enumerator of ITask's</returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SelectiveSubscribeHandler(SelectiveSubscribe subscribeRequest)
        {
            // Build insert subscription message to submit to subscription manager
            InsertSubscription _subMsg = new InsertSubscription(new InsertSubscriptionMessage(subscribeRequest.Body.Subscriber, subscribeRequest.Body.Expiration, 0));
            // The message is built before any check, but it is submitted only when at least one
            // address matches a module.
            _subMsg.Body.NotificationCount = subscribeRequest.Body.NotificationCount;
            List<Microsoft.Dss.Services.SubscriptionManager.QueryType> queryList = new List<QueryType>();
            Fault noFilter;

            // A null address list is refused with a fault that carries only a reason text.
            if (subscribeRequest.Body.I2CAddresses == null)
            {
                noFilter = new Fault();
                noFilter.Reason = new ReasonText[1];
                noFilter.Reason[0] = new ReasonText();
                noFilter.Reason[0].Value = "No I2C address supplied";
                subscribeRequest.ResponsePort.Post(noFilter);
                yield break;
            }
            foreach (byte address in subscribeRequest.Body.I2CAddresses)
            {
                // Each address is matched against the current modules; an address with no module
                // is logged and skipped.
                if (_state.Modules.Find(delegate(Module m) { return m.I2CAddress == address; }) != null)
                {
                    // One query per address, holding its decimal string. These match the address
                    // strings that `ReplaceHandler`, `AllSensorInputHandler` and
                    // `SensorInputHandler` attach to their notifications.
                    queryList.Add(new QueryType((new string[] { address.ToString() })));
                    LogInfo("Adding subscription to SRF08 at address " + address.ToString() + " from " + subscribeRequest.Body.Subscriber);
                }
                else
                {
                    LogInfo("Skipping subscription to SRF08 at address " + address.ToString() + " from " + subscribeRequest.Body.Subscriber);
                    continue;
                }
            }

            // If no address matched, the request fails instead of creating a subscription that
            // would never receive notifications.
            if (queryList.Count == 0)
            {
                subscribeRequest.ResponsePort.Post(Fault.FromCodeSubcodeReason(FaultCodes.Sender, DsspFaultCodes.OperationFailed, "No SRF08s found that match the subscription addresses provided by " + subscribeRequest.Body.Subscriber));
                yield break;
            }

            _subMsg.Body.QueryList = queryList.ToArray();
            _submgrPort.Post(_subMsg);
            // Whatever the subscription manager answers, success or fault, is passed straight back
            // to the subscriber.
            yield return Arbiter.Choice(_subMsg.ResponsePort,
                delegate(SubscribeResponseType rsp)
                {
                    LogInfo("SRF08Hardware subscription manager responded.");
                    subscribeRequest.ResponsePort.Post(rsp);
                },
                delegate(Fault fault)
                {
                    LogInfo("SRF08Hardware subscription manager faulted.");
                    subscribeRequest.ResponsePort.Post(fault);
                }
            );
        }

        #endregion

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> HttpPostHandler(HttpPost httpPost)
        {
            // Each post changes one thing, chosen by which form fields are present, in this order:
            // a module's setting (keyed by `I2CAddress`), a new address, the broadcast polling
            // switch, then the broadcast delay.
            HttpRequestType submittedRequest = httpPost.Body;
            ReadFormData rfd = new ReadFormData(submittedRequest.Context);
            NameValueCollection nvc = null;
            Fault fault = null;
            int i;
            byte i2cAddress;
            int pollDelay;
            int broadcastPollDelay;

            // The form is read asynchronously. If reading fails, the fault is kept and the post is
            // answered with a failure.
            _httpUtilities.Post(rfd);
            yield return Arbiter.Choice(rfd.ResultPort,
                delegate(NameValueCollection success) { nvc = success; },
                delegate(Exception e)
                {
                    fault = W3C.Soap.Fault.FromException(e);
                    LogError(e);
                }
            );
            if (fault == null)
            {
                // The address must parse as a byte. A valid address with no matching module
                // changes nothing but still gets a success response.
                if (!string.IsNullOrEmpty(nvc["I2CAddress"]) && byte.TryParse(nvc["I2CAddress"], out i2cAddress))
                {
                    i = GetIndex(i2cAddress);
                    if (i != -1)
                    {
                        string tmp;
                        // Captured before any change so the check at the end can start a chain
                        // only on an off-to-on switch.
                        bool previousEnable = _state.Modules[i].EnablePolling;
                        // Within a module post, only the first of these three fields that is
                        // present takes effect: the polling switch, then `PollDelay`, then the
                        // properties group keyed by `FriendlyName`.
                        if (!string.IsNullOrEmpty(nvc["EnablePollingChange"]))
                        {
                            // A form sends an unchecked box as no field at all, so a missing
                            // `EnablePolling` value counts as off.
                            if ((nvc["EnablePolling"] ?? "off") == "on")
                            {
                                // Enabling any module's polling turns broadcast polling off. The
                                // broadcast loop then ends at its next tick, because
                                // `TimerHandler` checks this flag.
                                _state.EnableBroadcastPolling = false;
                                _state.Modules[i].EnablePolling = true;
                            }
                            else
                            {
                                _state.Modules[i].EnablePolling = false;
                            }
                        }
                        else if (!string.IsNullOrEmpty(nvc["PollDelay"]) && int.TryParse(nvc["PollDelay"], out pollDelay))
                        {
                            LogInfo("Setting poll delay for module " + i + " to " + pollDelay);
                            // A running chain uses the new delay from its next rearm.
                            _state.Modules[i].PollDelay = pollDelay;

                        }
                        else if(!string.IsNullOrEmpty(nvc["FriendlyName"]))
                        {
                            PortSet<DefaultUpdateResponseType, Fault> submittedRequestDsspOperation = null;
                            string friendlyName = nvc["FriendlyName"];
                            tmp = nvc["MaxDistance"];
                            string tmp2 = nvc["AngularRange"];
                            string tmp3 = nvc["AngularResolution"];
                            string tmp4 = nvc["PositionX"];
                            string tmp5 = nvc["PositionY"];
                            string tmp6 = nvc["PositionZ"];
                            string tmp7 = nvc["OrientationX"];
                            string tmp8 = nvc["OrientationY"];
                            string tmp9 = nvc["OrientationZ"];
                            string tmp10 = nvc["OrientationW"];
                            double maxDistance, angularRange, angularResolution;
                            float positionX, positionY, positionZ, orientationX, orientationY, orientationZ, orientationW;
                            // All ten property fields must be present and parse, or nothing
                            // changes. Either way the post still gets a success response.
                            if (!String.IsNullOrEmpty(tmp) && !String.IsNullOrEmpty(tmp2) && !String.IsNullOrEmpty(tmp3) && !String.IsNullOrEmpty(tmp4) && !String.IsNullOrEmpty(tmp5) && !String.IsNullOrEmpty(tmp6) && !String.IsNullOrEmpty(tmp7) && !String.IsNullOrEmpty(tmp8) && !String.IsNullOrEmpty(tmp9) && !String.IsNullOrEmpty(tmp10))
                            {
                                if (double.TryParse(tmp, out maxDistance) && double.TryParse(tmp2, out angularRange) && double.TryParse(tmp3, out angularResolution) && float.TryParse(tmp4, out positionX) && float.TryParse(tmp5, out positionY) && float.TryParse(tmp6, out positionZ) && float.TryParse(tmp7, out orientationX) && float.TryParse(tmp8, out orientationY) && float.TryParse(tmp9, out orientationZ) && float.TryParse(tmp10, out orientationW))
                                {
                                    SetSonarProperties setSonarProperties = new SetSonarProperties();
                                    setSonarProperties.Body.FriendlyName = friendlyName;
                                    setSonarProperties.Body.I2CAddress = i2cAddress;
                                    setSonarProperties.Body.MaxDistance = maxDistance;
                                    setSonarProperties.Body.AngularRange = angularRange;
                                    setSonarProperties.Body.AngularResolution = angularResolution;
                                    setSonarProperties.Body.PositionX = positionX;
                                    setSonarProperties.Body.PositionY = positionY;
                                    setSonarProperties.Body.PositionZ = positionZ;
                                    setSonarProperties.Body.OrientationX = orientationX;
                                    setSonarProperties.Body.OrientationY = orientationY;
                                    setSonarProperties.Body.OrientationZ = orientationZ;
                                    setSonarProperties.Body.OrientationW = orientationW;
                                    // Runs the properties handler directly instead of posting it
                                    // to `_mainPort`, then waits below on its response.
                                    SpawnIterator(setSonarProperties, SetSonarPropertiesHandler);
                                    submittedRequestDsspOperation = setSonarProperties.ResponsePort;
                                }
                            }
                            // Left null when a field was missing or did not parse, so there is no
                            // response to wait for.
                            if (submittedRequestDsspOperation != null)
                            {
                                yield return Arbiter.Choice(submittedRequestDsspOperation,
                                    delegate(DefaultUpdateResponseType success) { },
                                    delegate(Fault failure) 
                                    {
                                        fault = failure;
                                        LogError(null, "Unable to perform post operation", fault);
                                    }
                                );
                            }
                            
                        }
                        //If it was switched on, start polling
                        if (_state.Modules[i].EnablePolling && !previousEnable)
                        {
                            StartModuleTimer(i);
                        }

                    }
                }
                //Handle a change in the I2C Address.
                else if (!String.IsNullOrEmpty(nvc["NewI2CAddress"]))
                {
                    byte newI2CAddress;
                    if ( byte.TryParse(nvc["NewI2CAddress"], out newI2CAddress) && ValidateI2CAddress(newI2CAddress))
                    {
                        // `ChangeI2CAddressHandler` works only with exactly one module, so this
                        // branch uses the first module. Posting its current address again changes
                        // nothing.
                        if ( _state.Modules[0].I2CAddress != newI2CAddress)
                        {
                            ChangeI2CAddress changeI2CAddress = new ChangeI2CAddress(_state.Modules[0].I2CAddress, newI2CAddress);
                            // This handler is exclusive, so the posted change runs only after this
                            // post finishes.
                            _mainPort.Post(changeI2CAddress);
                            // Polling moves to the new address at once, so it leaves the module
                            // alone while it changes. A refused or failed change puts the old
                            // address back.
                            byte oldI2CAddress = _state.Modules[0].I2CAddress;
                            // The response is awaited through `Activate` rather than `yield`, so
                            // the HTTP reply does not wait for the address-change sequence.
                            Activate(Arbiter.Choice(changeI2CAddress.ResponsePort,
                                delegate(DefaultUpdateResponseType dsrt) { },
                                delegate(Fault f)
                                {
                                    _state.Modules[0].I2CAddress = oldI2CAddress;
                                    SaveState(_state);
                                }));

                            // On success, `ChangeI2CAddressHandler` also stores this same new
                            // address.
                            _state.Modules[0].I2CAddress = newI2CAddress;
                            SaveState(_state);
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(nvc["EnableBroadcastPollingChange"]))
                {
                    if ((nvc["EnableBroadcastPolling"] ?? "off") == "on")
                    {
                        if (!_state.EnableBroadcastPolling)
                        {
                            // Enabling broadcast polling turns every module's polling off, and
                            // each chain then ends at its next tick.
                            foreach (Module m in _state.Modules)
                            {
                                m.EnablePolling = false;
                            }
                            _state.EnableBroadcastPolling = true;
                            // Only an off-to-on switch starts a loop. Bumping the generation ends
                            // any tick still pending from an earlier loop, as in `ReplaceHandler`.
                            _broadcastGeneration++;
                            _timerPort.Post(DateTime.Now);
                        }

                    }
                    else
                    {
                        // Clearing the flag is enough; the loop stops at its next tick.
                        _state.EnableBroadcastPolling = false;
                    }
                }
                else if (!string.IsNullOrEmpty(nvc["BroadcastPollDelay"]) && int.TryParse(nvc["BroadcastPollDelay"], out broadcastPollDelay))
                {
                    // The new delay applies from the next tick's rearm.
                    _state.BroadcastPollDelay = broadcastPollDelay;
                }
                // Saved and answered with success whenever the form was read, even when no branch
                // changed anything.
                SaveState(_state);
                HttpPostSuccess(httpPost);
            }
            else
            {
                HttpPostFailure(httpPost, "Could not parse form");
            }
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> ChangeI2CAddressHandler(ChangeI2CAddress changeI2CAddress)
        {
            bool faultEncountered = false;
            // Runs only with exactly one configured module, a different new address, and a new
            // address that `ValidateI2CAddress` accepts; otherwise it faults with the
            // invalid-address reason.
            if ((_state.Modules.Count == 1) && (changeI2CAddress.Body.Old_I2CAddress != changeI2CAddress.Body.New_I2CAddress) && ValidateI2CAddress(changeI2CAddress.Body.New_I2CAddress))
            {
                WriteData wrCommand = new WriteData();
                //Step 1
                wrCommand.Body.I2CAddress = changeI2CAddress.Body.Old_I2CAddress;
                wrCommand.Body.RegisterAddress = COMMAND_REGISTER;
                // Steps 1, 3 and 5 write three fixed bytes, and step 7 writes the new address,
                // each to the command register at the old address. Steps 2, 4 and 6 wait 100 ms.
                // The same `WriteData` message is reused with new data each time. Each step waits
                // for its response before the next post, so responses do not mix.
                wrCommand.Body.Data = new byte[] { 0xA0 };
                _i2cPort.Post(wrCommand);
                yield return Arbiter.Choice(wrCommand.ResponsePort,
                    delegate(DefaultUpdateResponseType dsrt) { },
                    delegate(Fault f)
                    {
                        // A fault at any step skips all later steps and leads to a fault response.
                        faultEncountered = true;
                    }
                );

                //Step 2
                if (faultEncountered == false)
                {
                    // Waits on a one-shot timeout port; the delegate does nothing because only the
                    // delay matters.
                    yield return Arbiter.Receive(false, TimeoutPort(100), delegate(DateTime time) { }); //100ms delay
                }

                //Step 3
                if (faultEncountered == false)
                {
                    wrCommand.Body.Data = new byte[] { 0xAA };
                    _i2cPort.Post(wrCommand);
                    yield return Arbiter.Choice(wrCommand.ResponsePort,
                        delegate(DefaultUpdateResponseType dsrt) { },
                        delegate(Fault f)
                        {
                            faultEncountered = true;
                        }
                    );
                }

                //Step 4
                if (faultEncountered == false)
                {
                    yield return Arbiter.Receive(false, TimeoutPort(100), delegate(DateTime time) { });
                        
                }

                //Step 5
                if (faultEncountered == false)
                {
                    wrCommand.Body.Data = new byte[] { 0xA5 };
                    _i2cPort.Post(wrCommand);
                    yield return Arbiter.Choice(wrCommand.ResponsePort,
                        delegate(DefaultUpdateResponseType dsrt) { },
                        delegate(Fault f)
                        {
                            faultEncountered = true;
                        }
                    );
                }

                //Step 6
                if (faultEncountered == false)
                {
                    yield return Arbiter.Receive(false, TimeoutPort(100), delegate(DateTime time) { });
                }

                //Step 7
                if (faultEncountered == false)
                {
                    wrCommand.Body.Data = new byte[] { changeI2CAddress.Body.New_I2CAddress };
                    _i2cPort.Post(wrCommand);
                    yield return Arbiter.Choice(wrCommand.ResponsePort,
                        delegate(DefaultUpdateResponseType dsrt) { }, 
                        delegate(Fault f)
                        {
                            faultEncountered = true;
                        }
                    );
                }


                if (faultEncountered == true)
                {
                    // The state keeps whatever address it already had. `HttpPostHandler`'s fault
                    // branch restores the old address in that case.
                    changeI2CAddress.ResponsePort.Post(Fault.FromCodeSubcodeReason(FaultCodes.Receiver, DsspFaultCodes.OperationFailed, "Failed to change the I2C Address"));
                    yield break;
                }
                else
                {
                    // Stored only after all four writes succeed.
                    _state.Modules[0].I2CAddress = changeI2CAddress.Body.New_I2CAddress;
                    SaveState(_state);
                }
            }
            else
            {
                changeI2CAddress.ResponsePort.Post(Fault.FromCodeSubcodeReason(FaultCodes.Receiver, DsspFaultCodes.OperationFailed, "Failed to change the I2C Address. Invalid address"));
                yield break;
            }
            changeI2CAddress.ResponsePort.Post(new DefaultUpdateResponseType());
            yield break;
        }

        /// <summary>
        /// Accepts even addresses from 0xE0 to 0xFE. For example, 0xE2 passes, 0xE3 fails because
        /// it is odd, and 0xD0 fails because it is below the range.
        /// </summary>
        private bool ValidateI2CAddress(byte i2cAddress)
        {
            if ((i2cAddress >= 0xE0) && (i2cAddress <= 0xFE) && (i2cAddress % 2 == 0))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A linear scan returning the first module with the address, so with duplicate addresses
        /// the later ones are never found. It returns -1 when none matches.
        /// </summary>
        private int GetIndex(byte I2CAddress)
        {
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
        private void StartModuleTimer(int index)
        {
            lock (_moduleTimerGenerations)
            {
                _moduleTimerGenerations[index] = ModuleTimerGeneration(index) + 1;
            }
            // The generation bump comes before posting the first tick, so this tick captures the
            // new value and any older pending tick sees a mismatch when it fires. For example, at
            // index 2 the generation goes from 0 to 1, and an old tick holding 0 stops.
            _moduleTimerPort.Post(new ModuleTimer(_state.Modules[index].I2CAddress, DateTime.Now));
        }

        /// <summary>
        /// Timer callbacks call this outside the exclusive handlers, hence the lock. A missing
        /// index leaves `generation` at 0 through `TryGetValue`.
        /// </summary>
        private int ModuleTimerGeneration(int index)
        {
            int generation;
            lock (_moduleTimerGenerations)
            {
                _moduleTimerGenerations.TryGetValue(index, out generation);
            }
            return generation;
        }
    }
}
