/*
 * Drives a set of TPA81 modules, each with a pan servo, over a generic I2C partner. It keeps one
 * state whose Modules and Configs arrays are indexed in parallel. Requests arrive on the main port
 * or as HTTP form posts. Servo writes, address changes and state updates run as exclusive
 * handlers, while sensor reads run concurrently on a cloned module and reach the state only
 * through a SensorInput message. A separate timer port drives a self-renewing tick chain per
 * enabled module, which pans and polls by posting requests to the main port; a generation count
 * per module index lets a newer chain end an older one. Subscribers are notified of the whole
 * state and, selectively, by module address string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Reflection;
using System.Net;

using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using W3C.Soap;
using Generic.Protocols.I2C.Proxy;
using Microsoft.Ccr.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Services.SubscriptionManager;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.Services.Constructor;

namespace Galroro.Services.TPA81.Hardware
{
    /// <summary>
    /// TPA81Hardware Service
    /// </summary>
    [DisplayName("Galroro TPA81Hardware")]
    [Description("Controls a number of Passive Infra Red Array Modules.")]
    [Contract(Contract.Identifier)]
    public class GalroroTPA81Hardware : DsspServiceBase
    {
        /// <summary>
        /// Loaded from the optional store file when it exists, so Start builds and saves a fresh
        /// state only when none arrived; HTTP responses render it with the named transform.
        /// </summary>
        [ServiceState(StateTransform = "Galroro.Services.TPA81.Hardware.TPA81Hardware.xslt")]
        [InitialStatePartner(Optional = true, ServiceUri = @"store\Galroro.Services.TPA81.Hardware.xml")]
        private TPA81State _state = new TPA81State();

        /// <summary>
        /// Single-instance main port: outside callers, the HTTP form and the timer chains all send
        /// their device work through it, so they share the same handler rules.
        /// </summary>
        [ServicePort("/TPA81Hardware", AllowMultipleInstances = false)]
        private TPA81HardwareOperations _mainPort = new TPA81HardwareOperations();

        /// <summary>
        /// Required I2C partner, created with the service; every register read and write in this
        /// service is posted here.
        /// </summary>
        [Partner("GenericI2C", 
            Contract = Generic.Protocols.I2C.Proxy.Contract.Identifier, 
            CreationPolicy = PartnerCreationPolicy.CreateAlways,
            Optional = false)]
        private GenericI2COperations _i2cPort = new GenericI2COperations();

        /// <summary>
        /// Receives the Submit notifications after state changes and the subscription inserts from
        /// both subscribe handlers.
        /// </summary>
        [SubscriptionManagerPartner]
        private SubscriptionManagerPort subMgrPort = new SubscriptionManagerPort();

        /// <summary>
        /// Carries the ticks of the timer chains. A tick holds an address rather than an index, and
        /// TimerHandler resolves it with GetIndex, so a tick for an address no longer in the state
        /// does nothing.
        /// </summary>
        Port<ModuleTimer> _timerPort = new Port<ModuleTimer>();

        /// <summary>
        /// The current timer chain of each module index. Starting a chain counts it up, so a tick
        /// still pending from an older chain of that module ends the older chain.
        /// </summary>
        Dictionary<int, int> _timerGenerations = new Dictionary<int, int>();

        /// <summary>
        /// Parses HTTP form bodies for HttpPostHandler; Start replaces this instance with a channel
        /// created for the service environment.
        /// </summary>
        DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();

        /// <summary>
        /// Service Constructor
        /// </summary>
        public GalroroTPA81Hardware(DsspServiceCreationPort creationPort) : 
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
                // Populate the initial state
                _state = new TPA81State();

                // Save the initial state.
                SaveState(_state);
            }

            // Check to see if the module needs to be polled or swept
            Activate(Arbiter.ReceiveWithIterator<ModuleTimer>(true, _timerPort, TimerHandler));
            // Configs is read at the same index as Modules, so it must be at least as long. Ticks
            // posted here skip StartTimer, so these chains run at generation 0, the value
            // TimerGeneration reports for an index with no entry. The first StartTimer on that
            // index raises it to 1, which ends this chain.
            for (int i = 0; i < _state.Modules.Length;i++)
            {
                if ((_state.Configs[i].EnablePolling) || (_state.Configs[i].EnablePanning))
                {
                    _timerPort.Post(new ModuleTimer(_state.Modules[i].I2CAddress, DateTime.Now)); 
                }
            }

            // The timer receiver is activated on its own and not as a service handler, so ticks
            // run outside the handler interleave. Requests that the first ticks post to the main
            // port queue in the port until this call activates the handlers.
            base.ActivateDsspOperationHandlers();

            // Create an HTTP channel
            _httpUtilities = DsspHttpUtilitiesService.Create(Environment);

            // Serves the embedded resources, including the transform whose path HttpPostSuccess
            // puts in its response.
            base.MountEmbeddedResources("/TPA81Hardware");

            base.DirectoryInsert();

            LogInfo(LogGroups.Console, "Service uri: " + ServiceInfo.HttpUri());
        }      

        /// <summary>
        /// Handles Insert requests
        /// </summary>
        /// <param name="replace"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> ReplaceHandler(Replace replace)
        {
            // The replacing state is taken as given. Existing timer chains continue with the
            // module at their index; a module with panning or polling on and no chain at its index
            // before gets a new one.
            TPA81State previous = _state;
            // The new state is taken without checks; Configs must again be at least as long as
            // Modules, or the loop below throws.
            _state = replace.Body;
            for (int i = 0; i < _state.Modules.Length; i++)
            {
                // Example: the previous state had one module with polling on, and the new state
                // has two modules with polling on. Index 0 keeps its old chain, and index 1,
                // beyond the previous length, gets StartTimer. An index turned off keeps its chain
                // only until its next tick, which sees both flags off and schedules nothing more.
                bool hadTimer = i < previous.Modules.Length && (previous.Configs[i].EnablePanning || previous.Configs[i].EnablePolling);
                if ((_state.Configs[i].EnablePanning || _state.Configs[i].EnablePolling) && !hadTimer)
                {
                    StartTimer(i);
                }
            }

            // Decimal address strings, the same format SelectiveSubscribeHandler uses for its
            // queries, so the filtered notification below can reach selective subscribers.
            List<string> arguments = new List<string>();
            foreach (Module m in _state.Modules)
            {                   
                arguments.Add(m.I2CAddress.ToString());
            }
           
            // The first Submit has no arguments and goes out as a plain state notification. The
            // second carries the module addresses so the subscription manager can match them
            // against address queries.
            subMgrPort.Post(new Submit(_state, DsspActions.ReplaceRequest));
            subMgrPort.Post(new Submit(_state, DsspActions.ReplaceRequest, arguments.ToArray()));
            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
           yield break;
        }

        #region Http Handlers
        /// <summary>
        /// Handles HTTP Post
        /// The incoming message is just Replace, but then external to the service the constructor
        /// is invoked to start the service.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> HttpPostHandler(HttpPost httpPost)
        {
            // The form is read from the HTTP context by the utilities channel; the result arrives
            // on ResultPort either as the parsed fields or as an exception.
            ReadFormData readFormData = new ReadFormData(httpPost.Body.Context);

            _httpUtilities.Post(readFormData);
            yield return Arbiter.Choice(readFormData.ResultPort,
            delegate(NameValueCollection parameters)
            {
                // A parseable I2CAddress selects the settings branch; NewI2CAddress is looked at
                // only otherwise. Example: I2CAddress=abc with NewI2CAddress=210 fails the byte
                // parse and goes on to the address-change branch, while I2CAddress=208 with no
                // module at 208 ends as "Unknown I2C Address".
                if (!String.IsNullOrEmpty(parameters["I2CAddress"]) && byte.TryParse(parameters["I2CAddress"], out byte i2cAddress))
                {
                    int i = GetIndex(i2cAddress);
                    if (i != -1)
                    {
                        // Records whether a timer chain is already running for this module before
                        // the form changes the flags. A new chain is started only on an off-to-on
                        // transition, and it ends one whose tick is still pending, so two chains
                        // never drive the same module.
                        bool hadTimer = _state.Configs[i].EnablePanning || _state.Configs[i].EnablePolling;

                        // The Change field marks that the form carried this checkbox; a missing
                        // EnablePolling value then counts as off, as for an unchecked box that a
                        // form leaves out. Without the Change field the flag is left as it was.
                        if (!String.IsNullOrEmpty(parameters["EnablePollingChange"]))
                        {
                            if((parameters["EnablePolling"] ?? "off") == "on")
                            {
                                _state.Configs[i].EnablePolling = true;
                            }
                            else
                            {
                                _state.Configs[i].EnablePolling = false;
                            }
                        }
                        if (!String.IsNullOrEmpty(parameters["EnablePanningChange"]))
                        {
                            if ((parameters["EnablePanning"] ?? "off") == "on")
                            {
                                _state.Configs[i].EnablePanning = true;
                            }
                            else
                            {
                                _state.Configs[i].EnablePanning = false;
                            }
                        }
                        // Positions 0 to 31 match the panning bounds in TimerHandler. Example: 40
                        // parses and is ignored, while 300 fails the byte parse.
                        if (!String.IsNullOrEmpty(parameters["ServoPosition"]))
                        {
                            if (byte.TryParse(parameters["ServoPosition"], out byte ServoPos))
                            {
                                if (ServoPos >= 0 && ServoPos <= 31)
                                {
                                    // The state is set before the device write. The posted request
                                    // waits behind this exclusive handler, and its outcome is only
                                    // drained; on success SetServoPositionHandler stores the same
                                    // value again.
                                    _state.Modules[i].ServoPosition = ServoPos;
                                    SetServoPosition ssp = new SetServoPosition(i2cAddress, ServoPos);
                                    _mainPort.Post(ssp);
                                    Activate(Arbiter.Choice(ssp.ResponsePort,
                                        delegate(DefaultUpdateResponseType durt)
                                        {
                                        },
                                        delegate(W3C.Soap.Fault f)
                                        {
                                        }));
                                }
                            }
                        }
                        if (!String.IsNullOrEmpty(parameters["ServoRange"]))
                        {
                            if (byte.TryParse(parameters["ServoRange"], out byte ServoRange))
                            {
                                // Ranges outside 20 to 120 are ignored, just as out-of-range
                                // positions are.
                                if (ServoRange >= 20 && ServoRange <= 120)
                                {
                                    _state.Modules[i].ServoRange = ServoRange;
                                    SetServoRange ssr = new SetServoRange(i2cAddress, ServoRange);
                                    _mainPort.Post(ssr);
                                    Activate(Arbiter.Choice(ssr.ResponsePort,
                                        delegate(DefaultUpdateResponseType durt)
                                        {
                                        },
                                        delegate(W3C.Soap.Fault f)
                                        {
                                        }));
                                }
                            }
                        }
                        if (!String.IsNullOrEmpty(parameters["PollDelay"]))
                        {
                            if(int.TryParse(parameters["PollDelay"], out int PollDelay))
                            {
                                // Stored without bounds; the next tick uses it as the millisecond
                                // delay of its timeout.
                                _state.Configs[i].PollDelay = PollDelay;
                            }
                        }

                        // Runs after every field has been applied, so the first tick of a new
                        // chain already sees the new flags and delay.
                        if((_state.Configs[i].EnablePanning || _state.Configs[i].EnablePolling) && !hadTimer)
                        {
                            StartTimer(i);
                        }
                        
                        // The state is saved and returned whether or not any field changed.
                        SaveState(_state);
                        HttpPostSuccess(httpPost);
                    }
                    else
                    {
                        HttpPostFailure(httpPost, "Unknown I2C Address");
                    }
                }
                else if (!String.IsNullOrEmpty(parameters["NewI2CAddress"]))
                {
                    // Example: 208 (0xD0) passes, 211 (0xD3) is odd and 224 (0xE0) is above range,
                    // so both give "Bad I2C Address".
                    if (byte.TryParse(parameters["NewI2CAddress"], out byte newI2CAddress) && ValidateI2CAddress(newI2CAddress))
                    {
                        // Dont allow multiple servos to have the same I2C Address
                        if (_state.Modules[0].I2CAddress != newI2CAddress)
                        {
                            // The change always targets Modules[0]. ChangeI2CAddressHandler
                            // refuses unless there is exactly one module, and this form then puts
                            // the old address back through the fault branch below.
                            ChangeI2CAddress changeI2CAddress = new ChangeI2CAddress(_state.Modules[0].I2CAddress, newI2CAddress);
                            // This form does not wait for the bus writes. The state below is
                            // updated right away, so the module's chain leaves the old address
                            // alone while it changes; a refused or failed change puts it back.
                            _mainPort.Post(changeI2CAddress);
                            // Captured before the state changes so the fault delegate can restore
                            // it.
                            byte oldI2CAddress = _state.Modules[0].I2CAddress;
                            Activate(Arbiter.Choice(changeI2CAddress.ResponsePort,
                                delegate(DefaultUpdateResponseType durt)
                                {
                                },
                                delegate(W3C.Soap.Fault f)
                                {
                                    _state.Modules[0].I2CAddress = oldI2CAddress;
                                    SaveState(_state);
                                }));
                            // The change handler is also exclusive, so it runs only after this
                            // handler ends and finds the new address already in the state. On
                            // success it writes that same value again.
                            _state.Modules[0].I2CAddress = newI2CAddress;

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
            });
            yield break;
        }
        private void HttpPostSuccess(HttpPost httpPost)
        {
            // 200 OK carrying the current state together with the transform path, so the reply
            // shows the updated settings.
            HttpResponseType response = new HttpResponseType(HttpStatusCode.OK,
                                                             _state,
                                                             "/resources/TPA81Hardware/Galroro.Services.TPA81.Hardware.TPA81Hardware.xslt");
            httpPost.ResponsePort.Post(response);
        }
        private static void HttpPostFailure(HttpPost httpPost, string failureReason)
        {
            // 417 Expectation Failed carrying a Receiver / OperationFailed fault with the given
            // reason.
            HttpResponseType response = new HttpResponseType(HttpStatusCode.ExpectationFailed,
                                                             W3C.Soap.Fault.FromCodeSubcodeReason(
                                                             W3C.Soap.FaultCodes.Receiver,
                                                             DsspFaultCodes.OperationFailed,
                                                             failureReason));
            httpPost.ResponsePort.Post(response);
        }
        #endregion

        #region Operation Handlers
        /// <summary>
        /// Poll Sensor Handler
        /// </summary>
        /// <param name="pollSensor"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> PollSensorHandler(PollSensor pollSensor)
        {
            bool index = false;
            int i;
            // Inline lookup by address; after the loop, i is the first matching index, and it is
            // used only when the flag is set.
            for (i=0;i<_state.Modules.Length;i++)
            {
                if (pollSensor.Body.I2CAddress == _state.Modules[i].I2CAddress)
                {
                    index = true;
                    break;
                }
            }

            // If we are not a valid address, we can't poll the value.
            if (index)
            {
                // The read fills a clone rather than the module held in the state, because this
                // handler is concurrent. The values reach the state only through the exclusive
                // SensorInputHandler.
                Module newModule = (Module)_state.Modules[i].Clone();

                ReadData readData = new ReadData();
                readData.Body.I2CAddress = newModule.I2CAddress;
                readData.Body.RegisterAddress = (byte)0;
                // Ten bytes from register 0: byte 0 becomes SoftwareRevision, byte 1
                // AmbientTemperature, and bytes 2 to 9 fill Pixels[0] to Pixels[7], so Pixels
                // needs at least eight entries.
                readData.Body.NumBytes = 10;

                _i2cPort.Post(readData);
                yield return Arbiter.Choice(readData.ResponsePort,
                    delegate(ReturnData returnData)
                    {
                        //Call the function to change the state to indicate that the
                        //I2C data was read.
                        newModule.LastContact = DateTime.Now;
                        newModule.SoftwareRevision = returnData.Data[0];
                        newModule.AmbientTemperature = returnData.Data[1];
                        for (int j=2;j<10;j++)
                        {
                            newModule.Pixels[j-2] = returnData.Data[j];
                        }
                        newModule.LastContact = DateTime.Now;
                    },
                    delegate(W3C.Soap.Fault f)
                    {
                        // The failure is only logged; the SensorInput below is still posted with
                        // the clone's earlier values, so subscribers are notified after a failed
                        // read too.
                        LogError("Failed to read from TPA81 at address " + newModule.I2CAddress.ToString() + " " + f.ToString());
                    });
            
                // Notify subscribers that the Sensor has polled data
                SensorInput si = new SensorInput(newModule);
                si.ResponsePort = null; // Make the response not posted.
                // Sent through the main port, so the state replacement runs under the exclusive
                // handler rules.
                _mainPort.Post(si);
            }

            // An unknown address is answered with success as well; no fault is returned for it.
            if (pollSensor.ResponsePort != null)
                pollSensor.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }
        /// <summary>
        /// Handles setting sensor status
        /// </summary>
        /// <param name="si"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SensorInputHandler(SensorInput si)
        {
            List<string> arguments = new List<string>();
            foreach(Module m in si.Body.Modules)
            {
                // Modules are matched by address and replace the whole entry at that index. A
                // module whose address changed between the read and this update matches nothing
                // and is dropped.
                int i = GetIndex(m.I2CAddress);
                if (i != -1)
                {
                    _state.Modules[i] = m;
                    arguments.Add(m.I2CAddress.ToString());
                }
            }

            if (si.ResponsePort != null)
                si.ResponsePort.Post(DefaultUpdateResponseType.Instance);

            // Notify subscribers that new data is available.
            subMgrPort.Post(new Submit(_state, DsspActions.ReplaceRequest));
            // When no module matched, both notifications are still sent, the second with an empty
            // argument list.
            subMgrPort.Post(new Submit(_state, DsspActions.ReplaceRequest, arguments.ToArray()));
            yield break;
        }
        /// <summary>
        /// Causes The Servo to go To a Position
        /// </summary>
        /// <param name="ssp"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SetServoPositionHandler(SetServoPosition ssp)
        {
            int i = GetIndex(ssp.Body.I2CAddress);
            // An unknown address is answered with a fault.
            if (i != -1)
            {
                WriteData writeData = new WriteData();
                writeData.Body.I2CAddress = ssp.Body.I2CAddress;
                // One byte, the position, written to register 0 of the module.
                writeData.Body.RegisterAddress = (byte)0;
                writeData.Body.Data = new byte[1] { ssp.Body.Position };

                _i2cPort.Post(writeData);
                yield return Arbiter.Choice(writeData.ResponsePort,
                    delegate(DefaultUpdateResponseType durt)
                    {
                        // The state changes only after the I2C write succeeds, together with
                        // LastContact.
                        _state.Modules[i].ServoPosition = ssp.Body.Position;
                        _state.Modules[i].LastContact = DateTime.Now;
                        if (ssp.ResponsePort != null)
                            ssp.ResponsePort.Post(DefaultUpdateResponseType.Instance);
                    },
                    delegate(W3C.Soap.Fault f)
                    {
                        LogInfo("Fault while trying to set servo position for I2C address " + ssp.Body.I2CAddress.ToString());
                        if (ssp.ResponsePort != null)
                            ssp.ResponsePort.Post(f);
                    });
            }
            else if (ssp.ResponsePort != null)
            {
                // Without a response port, an unknown address is dropped silently.
                ssp.ResponsePort.Post(W3C.Soap.Fault.FromCodeSubcodeReason(W3C.Soap.FaultCodes.Sender, DsspFaultCodes.UnknownEntry, "Unknown I2C Address"));
            }

            yield break;
        }
        /// <summary>
        /// Causes the PAN to go through the complete ROM
        /// </summary>
        /// <param name="ssr"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SetServoRangeHandler(SetServoRange ssr)
        {
            int i = GetIndex(ssr.Body.I2CAddress);
            if (i != -1)
            {
                WriteData writeData = new WriteData();
                writeData.Body.I2CAddress = ssr.Body.I2CAddress;
                // Same pattern as the position write, but to register 1 with the range byte.
                writeData.Body.RegisterAddress = (byte)1;
                writeData.Body.Data = new byte[1] { ssr.Body.Range };

                _i2cPort.Post(writeData);

                yield return Arbiter.Choice(writeData.ResponsePort,
                    delegate(DefaultUpdateResponseType durt)
                    {
                        // As with the position, the state is updated only on a successful write.
                        _state.Modules[i].ServoRange = ssr.Body.Range;
                        _state.Modules[i].LastContact = DateTime.Now;
                        if (ssr.ResponsePort != null)
                            ssr.ResponsePort.Post(DefaultUpdateResponseType.Instance);
                    },
                    delegate(W3C.Soap.Fault f)
                    {
                        LogInfo("Fault while trying to set servo range for I2C address " + ssr.Body.I2CAddress.ToString());
                        if (ssr.ResponsePort != null)
                            ssr.ResponsePort.Post(f);
                    });
            }
            else if (ssr.ResponsePort != null)
            {
                ssr.ResponsePort.Post(W3C.Soap.Fault.FromCodeSubcodeReason(W3C.Soap.FaultCodes.Sender, DsspFaultCodes.UnknownEntry, "Unknown I2C Address"));
            }

            yield break;
        }
        #endregion
        #region Timer Handler
        /// <summary>
        /// Handles Moving the servo, Polling the sensor values, and setting the timer for the next event.
        /// Each servo has its own timer.  This has the advantage of allowing a slower sample rate.
        /// </summary>
        /// <param name="mt"></param>
        /// <returns></returns>
        IEnumerator<ITask> TimerHandler(ModuleTimer mt)
        {
            // An unknown address does no work and schedules no next tick, so that chain ends here.
            int index = GetIndex(mt.I2CAddress);
            if (index != -1)
            {
                // Captured at the start of the tick and compared when the timeout fires. A
                // StartTimer on this index in between raises the count, and this chain stops
                // scheduling.
                int generation = TimerGeneration(index);
                if (_state.Configs[index].EnablePanning)
                {
                    // The position bounces between 0 and 31. Example: at 31 going right, 32 is
                    // out, so the direction flips and the position becomes 30. At 0 going left, -1
                    // is out because the byte is promoted to int, so it flips and the position
                    // becomes 1.
                    byte newPosition = _state.Modules[index].ServoPosition;
                    if (_state.Configs[index].IsPanningRight)
                    {
                        if (newPosition + 1 <= 31)
                        {
                            newPosition++;
                        }
                        else
                        {
                            _state.Configs[index].IsPanningRight = false;
                            newPosition--;
                        }
                    }
                    else
                    {
                        if (newPosition - 1 >= 0)
                        {
                            newPosition--;
                        }
                        else
                        {
                            _state.Configs[index].IsPanningRight = true;
                            newPosition++;
                        }
                    }

                    // Sent through the main port so the write runs as the exclusive
                    // SetServoPositionHandler. The tick waits for the outcome but ignores it;
                    // after a failed write ServoPosition is unchanged, and the next tick steps
                    // from the same value.
                    SetServoPosition ssp = new SetServoPosition(_state.Modules[index].I2CAddress, newPosition);
                    _mainPort.Post(ssp);
                    yield return Arbiter.Choice(ssp.ResponsePort,
                        delegate(DefaultUpdateResponseType durt)
                        {
                        },
                        delegate(W3C.Soap.Fault f)
                        {
                        });
                }
                // The flags are read again after the pan finishes, so a change made meanwhile
                // already applies in this tick.
                if (_state.Configs[index].EnablePolling)
                {
                    PollSensor ps = new PollSensor(_state.Modules[index].I2CAddress);
                    _mainPort.Post(ps);
                    yield return Arbiter.Choice(ps.ResponsePort,
                        delegate(DefaultUpdateResponseType dsrt)
                        {
                        },
                        delegate(W3C.Soap.Fault failure)
                        {
                            LogError("Failure waiting for the PollSensor " + failure.ToString());
                        });
                }
                // Each enabled module has its own self-renewing chain. This one-shot timeout posts
                // the next tick after PollDelay milliseconds. When both panning and polling are
                // off, no tick is scheduled and the chain ends. A later re-enable must start a
                // fresh chain, as the HTTP handler does; a newer chain ends this one.
                if (_state.Configs[index].EnablePanning || _state.Configs[index].EnablePolling)
                {
                    // The delay starts only after the pan and poll have both completed. Example:
                    // PollDelay 500 with a 20 ms read gives ticks about 520 ms apart.
                    Activate(Arbiter.Receive(false, TimeoutPort(_state.Configs[index].PollDelay),
                           delegate(DateTime time)
                           {
                               // The tick carries the module's address as it is when the tick
                               // fires, so the chain follows an address change or a replaced
                               // module at its index. Unknown addresses are dropped.
                               if (generation == TimerGeneration(index))
                               {
                                   _timerPort.Post(new ModuleTimer(_state.Modules[index].I2CAddress, time));
                               }
                           }));
                }
            }
        }
        #endregion
        #region Change I2C Address
        /// <summary>
        /// Change an I2C Address of one servo.  IF there is more than one device
        /// connected, we cant really handle that.
        /// </summary>
        /// <param name="changeI2CAddress"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> ChangeI2CAddressHandler(ChangeI2CAddress changeI2CAddress)
        {
            // The old address is not checked against the state; the writes go to whatever address
            // the request names.
            if (_state.Modules.Length == 1 && ValidateI2CAddress(changeI2CAddress.Body.New_I2CAddress))
            {
                // Once set, every later step is skipped and a single fault is returned at the end.
                bool faultEncountered = false;

                WriteData writeData = new WriteData();
                writeData.Body.I2CAddress = changeI2CAddress.Body.Old_I2CAddress;
                writeData.Body.RegisterAddress = (byte)0;
                // Four writes to register 0 at the old address: three fixed bytes, then the new
                // address. Each of the first three is followed by a 100 ms pause.
                writeData.Body.Data = new byte[1] { 0xa0 };

                _i2cPort.Post(writeData);
                yield return Arbiter.Choice(writeData.ResponsePort,
                    delegate (DefaultUpdateResponseType durt)
                    {
                    },
                    delegate (W3C.Soap.Fault f)
                    {
                        faultEncountered = true;
                    });

                if (!faultEncountered)
                {
                    // The pause is a one-shot timeout. This handler holds exclusive access for the
                    // whole sequence, so other exclusive requests wait at least 300 ms plus the
                    // write times.
                    yield return Arbiter.Receive(false, TimeoutPort(100), delegate(DateTime time){});
                }

                if (!faultEncountered)
                {
                    // The same WriteData message is reposted with new data; each Choice takes the
                    // next reply from its port.
                    writeData.Body.Data = new byte[1] { 0xaa };
                    _i2cPort.Post(writeData);
                    yield return Arbiter.Choice(writeData.ResponsePort,
                        delegate (DefaultUpdateResponseType durt)
                        {
                        },
                        delegate (W3C.Soap.Fault f)
                        {
                            faultEncountered = true;
                        });
                }
                if (!faultEncountered)
                {
                    yield return Arbiter.Receive(false, TimeoutPort(100), delegate(DateTime time) { });
                }

                if (!faultEncountered)
                {
                    writeData.Body.Data = new byte[1] { 0xA5 };
                    _i2cPort.Post(writeData);
                    yield return Arbiter.Choice(writeData.ResponsePort,
                        delegate (DefaultUpdateResponseType durt)
                        {
                        },
                        delegate (W3C.Soap.Fault f)
                        {
                            faultEncountered = true;
                        });
                }
                if (!faultEncountered)
                {
                    yield return Arbiter.Receive(false, TimeoutPort(100), delegate(DateTime time) { });
                }

                if (!faultEncountered)
                {
                    writeData.Body.Data = new byte[1] { changeI2CAddress.Body.New_I2CAddress };
                    _i2cPort.Post(writeData);
                    yield return Arbiter.Choice(writeData.ResponsePort,
                        delegate (DefaultUpdateResponseType durt)
                        {
                        },
                        delegate (W3C.Soap.Fault f)
                        {
                            faultEncountered = true;
                        });
                }

                if (faultEncountered)
                {
                    if (changeI2CAddress.ResponsePort != null)
                    {
                        changeI2CAddress.ResponsePort.Post(W3C.Soap.Fault.FromCodeSubcodeReason(W3C.Soap.FaultCodes.Receiver,
                                                                                                 DsspFaultCodes.OperationFailed,
                                                                                                 "Failed to change the I2C Address"));
                    }
                }
                else
                {
                    // The state changes only after all four writes succeed, then it is saved.
                    _state.Modules[0].I2CAddress = changeI2CAddress.Body.New_I2CAddress;
                    SaveState(_state);
                    if (changeI2CAddress.ResponsePort != null)
                        changeI2CAddress.ResponsePort.Post(DefaultUpdateResponseType.Instance);
                }
            }
            else
            {
                // Reached with zero modules, with more than one module, or with an invalid new
                // address.
                if (changeI2CAddress.ResponsePort != null)
                {
                    changeI2CAddress.ResponsePort.Post(W3C.Soap.Fault.FromCodeSubcodeReason(W3C.Soap.FaultCodes.Receiver,
                                                                                             DsspFaultCodes.OperationFailed,
                                                                                            "Invalid I2C address or multiple modules"));
                }
            }

            yield break;
        }
        /// <summary>
        /// Check for Valid range in valid in the Device SPEC
        /// </summary>
        /// <param name="i2cAddress"></param>
        /// <returns></returns>
        private bool ValidateI2CAddress(byte i2cAddress)
        {
            // Accepts the eight even values 0xD0 through 0xDE; 0xD3 fails as odd and 0xE0 as out
            // of range.
            if (i2cAddress >= 0xD0 && i2cAddress <= 0xDE && (i2cAddress % 0x02) == 0)
            {
                return true;
            }
            return false;
        }
        #endregion
        #region Helper Methods
        /// <summary>
        /// Maps from an I2C address to an index in the module list
        /// </summary>
        /// <param name="i2cAddress"></param>
        /// <returns></returns>
        private int GetIndex(byte i2cAddress)
        {
            // The first match wins, so duplicate addresses send every request to the lowest index.
            // -1 means no match, and each caller checks for it.
            for (int i=0;i<_state.Modules.Length;i++)
            {
                if (i2cAddress == _state.Modules[i].I2CAddress)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Starts a new timer chain for the module at this index
        /// </summary>
        private void StartTimer(int index)
        {
            // Locked because the timeout delegates read the counts outside the handler interleave.
            lock (_timerGenerations)
            {
                // The first call on an index gives 1, since a missing entry counts as 0.
                _timerGenerations[index] = TimerGeneration(index) + 1;
            }
            // The tick carries the address at this index now; later ticks take it again each time
            // the timeout fires.
            _timerPort.Post(new ModuleTimer(_state.Modules[index].I2CAddress, DateTime.Now));
        }

        private int TimerGeneration(int index)
        {
            int generation;
            lock (_timerGenerations)
            {
                // TryGetValue leaves 0 for an index with no entry, which is the generation of the
                // chains posted in Start.
                _timerGenerations.TryGetValue(index, out generation);
            }
            return generation;
        }
        #endregion
        #region Subscription
        /// <summary>
        /// Subscribe Handler
        /// </summary>
        /// <param name="subscribe"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SubscribeHandler(Subscribe subscribe)
        {
            // Registers the subscriber with the manager without an address filter and answers on
            // the request's response port.
            SubscribeHelper(subMgrPort, subscribe.Body, subscribe.ResponsePort);
            yield break;
        }
        /// <summary>
        ///  Selective Subscription Handler
        /// </summary>
        /// <param name="subscribeRequest"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SelectiveSubscribeHandler(SelectiveSubscribe subscribeRequest)
        {
            InsertSubscription insertRequest = new InsertSubscription(new InsertSubscriptionMessage(subscribeRequest.Body.Subscriber,
                                subscribeRequest.Body.Expiration, 0));

            // NotificationCount is copied from the request; the 0 given to the constructor above
            // is passed as is.
            insertRequest.Body.NotificationCount = subscribeRequest.Body.NotificationCount;

            List<QueryType> queries = new List<QueryType>();

            // A null list gets a fault with only reason text; an empty list passes here and fails
            // at the count check below.
            if (subscribeRequest.Body.I2CAddresses == null)
            {
                W3C.Soap.Fault fault = new W3C.Soap.Fault();
                fault.Reason = new W3C.Soap.ReasonText[1];
                fault.Reason[0] = new W3C.Soap.ReasonText();
                fault.Reason[0].Value = "No I2C address supplied";
                subscribeRequest.ResponsePort.Post(fault);
                yield break;
            }

            foreach (byte i2cAddress in subscribeRequest.Body.I2CAddresses)
            {
                int index = GetIndex(i2cAddress);
                if (index > -1)
                {
                    // Decimal address strings, the same format the notification handlers put in
                    // their arguments. Example: with only 0xD0 in the state, a request for {0xD0,
                    // 0xE2} yields the single query "208".
                    queries.Add(new QueryType(new string[] { i2cAddress.ToString() }));
                    LogInfo("Adding subscription to TPA81 at address " + i2cAddress.ToString() + " from " + subscribeRequest.Body.Subscriber);
                }
                else
                {
                    LogInfo("Skipping subscription to TPA81 at address " + i2cAddress.ToString() + " from " + subscribeRequest.Body.Subscriber);
                }
            }

            // When no address matched, nothing is inserted and the subscriber gets a fault.
            if (queries.Count == 0)
            {
                W3C.Soap.Fault fault = new W3C.Soap.Fault();
                fault.Reason = new W3C.Soap.ReasonText[1];
                fault.Reason[0] = new W3C.Soap.ReasonText();
                fault.Reason[0].Value = "No TPA81s found that match the subscription addresses provided by " + subscribeRequest.Body.Subscriber;
                subscribeRequest.ResponsePort.Post(fault);
                yield break;
            }

            insertRequest.Body.QueryList = queries.ToArray();
            subMgrPort.Post(insertRequest);
            // The manager's reply, either a response or a fault, is passed on to the subscriber
            // unchanged.
            yield return Arbiter.Choice(insertRequest.ResponsePort,
                delegate (SubscribeResponseType rsp)
                {
                    subscribeRequest.ResponsePort.Post(rsp);
                },
                delegate (W3C.Soap.Fault fault)
                {
                    subscribeRequest.ResponsePort.Post(fault);
                }
            );
            yield break;
        }
        #endregion
    }
}
