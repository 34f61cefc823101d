/*
 * Runs a DSS service that drives an I2C bus through a serial-attached adapter, offering both its
 * own operations and a generic I2C read/write port. Start opens the serial link by trying COM port
 * names, then joins the generic-port handlers to the main interleave so that reads and writes run
 * exclusively through the shared I2CHardwarePacket. A bus scan posts one-byte reads to each even
 * address from 0x02 to 0xFE through that same generic port, matches responding addresses against a
 * built-in table of module types, runs register tests when several types share an address, and
 * merges the result into the saved list of recent modules. When health monitoring is on, the read
 * and write handlers update per-module counters in that list, and an HTML form lets a user change
 * settings, start a scan or create a service by contract.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;
using W3C.Soap;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Ccr.Core;
using System.ComponentModel;
using System.Net;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Core;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Galroro.Services.I2C.Hardware;

namespace Galroro.Services.I2C.Hardware
{
    using Generic = global::Generic.Protocols.I2C.Proxy;

    /// <summary>
    /// The service answers on two contracts: its own specific one through _mainPort and the generic
    /// I2C one through _i2cPort, which is declared with the matching alternate contract.
    /// </summary>
    [DisplayName("Galroro I2CHardware")]
    [Description("Implements the generic I2C contract and specific services for the CM02 and USB-I2C modules.")]
    [Contract("http://www.robot-electronics.co.uk/2006/10/i2chardware.html")] // specific contract
    [AlternateContract("http://www.tempuri.com/2006/10/generici2c.html")] // generic contract
    public class GalroroI2CHardware : DsspServiceBase
    {
        // This is the XSLT transform used to render the state as a HTML page
        private const string _transform = "/resources/I2CHardware/Galroro.Services.I2C.Hardware.I2CHardware.xslt";

        // This is the packet which handles the low level transactions between PC and CM02
        private I2CHardwarePacket _packet;

        // This is the state of this service, this is used to hold
        // which com port we are using and to keep track of modules which have been seen at recent scans
        [InitialStatePartner(Optional = true, ServiceUri = "store\\Galroro.Services.I2C.Hardware.xml")]
        private StateType _state = new StateType();

        // This is the port through which gets and replaces are done to alter or get our state
        [ServicePort("/I2CHardware", AllowMultipleInstances = false)]
        private I2CHardwareOperations _mainPort = new I2CHardwareOperations();

        // This is the port through which the generic I2C contract is offered to other services
        [AlternateServicePort("/GenericI2C", AllowMultipleInstances = false, AlternateContract = "http://www.tempuri.com/2006/10/generici2c.html")]
        private Generic.GenericI2COperations _i2cPort = new Generic.GenericI2COperations();

        // This is the port to connect to the DssHttpUtilities to get at the contents of an HTTP postback
        private DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();

        // This lock is needed to avoid a race condition on serial port opening and closing
        private object _packetLock = new object();

        /// <summary>
        /// Service constructor
        /// </summary>
        public GalroroI2CHardware(DsspServiceCreationPort creationPort) :
                base(creationPort)
        {
        }

        /// <summary>
        /// Start the service
        /// </summary>
        protected override void Start()
        {
            LogInfo("I2CHardware is Starting ");

            // _state is null when the optional initial state partner supplied nothing; defaults
            // are then built and persisted at once, and this run carries on with them.
            if (this._state == null)
            {
                this._state = new StateType();
                this._state.LastContact = new DateTime();
                this._state.Initialised = false;
                // The type table is filled here for the fresh state, and it is rebuilt again just
                // below for every start regardless of where the state came from.
                this._state.ModuleTypes = CreateModuleTypeList();
                this._state.RecentModules = new List<Module>();
                this._state.EnableHealthMonitoring = false;
                this._state.StartHardwareServices = false;
                SaveState(this._state);
            }

            // We set the module types list and not the recently found ones otherwise we would lose the state between executions
            this._state.ModuleTypes = CreateModuleTypeList();

            // The serial link is opened before any handler is activated, using the port name and
            // serial settings from the loaded state; a name that cannot be opened falls through to
            // trying other port names.
            InitializeConnection(_state.ComPort);

            // Activate the main port handlers and combine the generic I2C port handlers into the same interleave
            Interleave mainInterleave = ActivateDsspOperationHandlers();
            // ReadData and WriteData join the main port's exclusive group, so only one of them, or
            // one exclusive main-port handler, runs at a time and serial transactions never
            // overlap; Lookup stays concurrent and Drop tears the interleave down.
            mainInterleave.CombineWith(
                new Interleave(
                   new TeardownReceiverGroup
                    (
                   Arbiter.Receive<DsspDefaultDrop>(false, _i2cPort, DefaultDropHandler)
                    ),
                   new ExclusiveReceiverGroup
                    (
                   Arbiter.ReceiveWithIterator<Generic.ReadData>(true, _i2cPort, ReadDataHandler),
                   Arbiter.ReceiveWithIterator<Generic.WriteData>(true, _i2cPort, WriteDataHandler)
                    ),
                   new ConcurrentReceiverGroup
                    (
                   Arbiter.Receive<DsspDefaultLookup>(true, _i2cPort, DefaultLookupHandler)
                    )
                )
              );

            // Create a DSS Http Utilities context so that we can read the request body of a postback (within https or not)
            _httpUtilities = DsspHttpUtilitiesService.Create(Environment);

            // Mount the embedded resources, such as the XSLT transform used on a GET
            MountEmbeddedResources("/I2CHardware");

            // Scanning at startup is tied to the same flag that makes MergeModule create a service
            // for each found module, so with it off no scan runs until one is requested through
            // the form.
            if (this._state.StartHardwareServices == true)
            {
                // Spawn off a scan for connected hardware
                SpawnIterator(ScanBus);
            }

            // Register this service in the directory
            DirectoryInsert();

            LogInfo(LogGroups.Console, "Service uri: " + ServiceInfo.HttpUri());
        }

        #region Initialization
        /// <summary>
        /// Initializes the Com port and if needed tries new ports as we don't know what port the CM02 may be connected to
        /// </summary>
        /// <param name="portName"></param>
        private void InitializeConnection(string portName)
        {
            LogInfo("I2C is Initialising");

            // Closing the old packet and creating the new one happen as one step with respect to
            // any other code that takes _packetLock.
            lock (_packetLock)
            {
                // An earlier packet is closed first so its serial port is released before a port
                // of the same name is opened again.
                if (this._packet != null)
                {
                    this._packet.Close();
                    this._packet = null;
                }
                // Trace of the retry loop: the first try uses portName; each failure sets p to
                // "COM" plus i and then increments i, and the loop stops once i reaches max. The
                // names tried are therefore portName, then COM2, COM3, COM4, COM5 and COM6, at
                // most six attempts in all.
                bool Initialised = false;
                int i = 2;
                int max = 8;
                string p = portName;
                while ((Initialised == false) && (i < max))
                {
                    try
                    {
                        // Any exception from the packet constructor, such as a missing or busy
                        // port, counts as a failed attempt; speed, parity, data bits and stop bits
                        // stay those in the state for every attempt.
                        this._packet = new I2CHardwarePacket(this.Environment.TaskQueue, p, this._state.PortSpeed, this._state.ParityValue, this._state.DataBits, this._state.StopBitsValue);
                        Initialised = true;
                    }
                    catch (Exception)
                    {
                        // Try again with different COM port, continually increment port so we don't keep trying the same one
                        p = "COM" + i++;
                    }
                }
                // On success the name that actually opened is written back and saved, so the next
                // start tries it first; if every attempt fails nothing is saved, _packet stays
                // null and the stored ComPort is left unchanged.
                if (Initialised)
                {
                    this._state.ComPort = p;
                    this._state.Initialised = true;
                    SaveState(this._state);
                }
            }
        }
        #endregion

        #region Get and Replace
        /// <summary>
        /// Get Handler
        /// </summary>
        /// <param name="get"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> GetHandler(Get get)
        {
            // Runs in the concurrent group, so it can overlap other readers but never an exclusive
            // handler that is changing _state.
            get.ResponsePort.Post(_state);
            yield break;
        }

        /// <summary>
        /// Replace handler
        /// </summary>
        /// <param name="replace"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> ReplaceHandler(Replace replace)
        {
            // The whole state is swapped, ComPort and module lists included, without reopening the
            // serial port or rebuilding ModuleTypes; a changed port only takes effect when
            // InitializeConnection runs again at the next Start.
            _state = replace.Body;
            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
            yield break;
        }
        #endregion

        #region HttpHandlers


        /// <summary>
        /// Http get handler
        /// </summary>
        /// <param name="httpGet"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            // The state is rendered through the XSLT resource mounted in Start.
            httpGet.ResponsePort.Post(new HttpResponseType(HttpStatusCode.OK, _state, _transform));
            yield break;
        }

        /// <summary>
        /// Macro for code common to both successful form postbacks
        /// </summary>
        /// <param name="httpPost"></param>
        private void HttpPostSuccess(HttpPost httpPost)
        {
            // Respond with the whole state
            HttpResponseType response = new HttpResponseType(HttpStatusCode.OK, _state, _transform);
            httpPost.ResponsePort.Post(response);
        }

        /// <summary>
        /// Macro for code common to all unsuccessful form postbacks
        /// </summary>
        /// <param name="httpPost"></param>
        /// <param name="failureReason"></param>
        private static void HttpPostFailure(HttpPost httpPost, string failureReason)
        {
            // A failed postback answers with ExpectationFailed and the reason text only, not the
            // state.
            HttpResponseType response = new HttpResponseType(HttpStatusCode.ExpectationFailed, failureReason);
            httpPost.ResponsePort.Post(response);
        }

        /// <summary>
        /// Http post handler
        /// </summary>
        /// <param name="httpPost"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> HttpPostHandler(HttpPost httpPost)
        {
            // The form body is read through the HTTP utilities port created in Start; the handler
            // then waits for either the parsed fields or an exception.
            ReadFormData readForm = new ReadFormData(httpPost.Body.Context);
            _httpUtilities.Post(readForm);
            yield return Arbiter.Choice(readForm.ResultPort,
                delegate(System.Collections.Specialized.NameValueCollection parameters)     // success handler
                {
                    // Every posted field is logged by name and value before any of them is acted
                    // on.
                    for (int i = 0; i < parameters.Count; i++)
                    {
                        LogInfo(parameters.Keys[i] + " " + parameters[i]);
                    }
                    // The branches form one else-if chain in priority order, so a post acts only
                    // on the first of Scan, ComPort, StopBitsValue, the two checkbox markers and
                    // ServiceContract that is present and non-empty. The scan runs as a separate
                    // iterator, so the form answer does not wait for it to finish.
                    if (!string.IsNullOrEmpty(parameters["Scan"]))
                    {
                        SpawnIterator(ScanBus);
                    }
                    else if (!string.IsNullOrEmpty(parameters["ComPort"]))
                    {
                        // Only the stored name changes; the open connection stays on its current
                        // port until the next Start.
                        _state.ComPort = parameters["ComPort"];
                    }
                    else if (!string.IsNullOrEmpty(parameters["StopBitsValue"]))
                    {
                        // Any value other than exactly "One", for example "Two" or "OnePointFive",
                        // selects StopBits.Two.
                        if (parameters["StopBitsValue"] == "One")
                        {
                            _state.StopBitsValue = StopBits.One;
                        }
                        else
                        {
                            _state.StopBitsValue = StopBits.Two;
                        }
                    }
                    else if (!string.IsNullOrEmpty(parameters["EnableHealthMonitoringChange"]))
                    {
                        // The marker field shows that this checkbox's form was posted; an
                        // unchecked box sends no field, so a missing value reads as "off" and
                        // turns health monitoring off.
                        if ((parameters["EnableHealthMonitoring"] ?? "off") == "on")
                        {
                            this._state.EnableHealthMonitoring = true;
                        }
                        else
                        {
                            this._state.EnableHealthMonitoring = false;
                        }
                    }
                    else if (!string.IsNullOrEmpty(parameters["StartHardwareServicesChange"]))
                    {
                        // Same checkbox pattern; the flag decides whether found modules get
                        // services and whether Start spawns a scan.
                        if ((parameters["StartHardwareServices"] ?? "off") == "on")
                        {
                            this._state.StartHardwareServices = true;
                        }
                        else
                        {
                            this._state.StartHardwareServices = false;
                        }
                    }
                    else if (!string.IsNullOrEmpty(parameters["ServiceContract"]))
                    {
                        // A service is started from the posted contract text; the result of
                        // CreateService is not awaited, so the form answer does not report whether
                        // it was created.
                        ServiceInfoType service = new ServiceInfoType(parameters["ServiceContract"]);
                        CreateService(service);
                    }
                    // The state is saved after every successful parse, even when only a scan was
                    // started or no branch matched.
                    SaveState(_state);
                    HttpPostSuccess(httpPost);

                },
                delegate(Exception Failure)   // failure handler
                {
                    // A form that cannot be parsed leaves the state untouched and unsaved.
                    HttpPostFailure(httpPost, "Could not parse form");
                    LogError(Failure.Message);
                });
            yield break;
        }
        #endregion

        #region Port Handlers

        /// <summary>
        /// Handle i2c driver read requests
        /// </summary>
        /// <param name="readData"></param>
        /// <returns></returns>
        public IEnumerator<ITask> ReadDataHandler(Generic.ReadData readData)
        {
            // Both checks are needed: Initialised can come back true from a stored state while
            // _packet is still null because no port opened during this run.
            if (!_state.Initialised || _packet == null)
            {
                LogError("Read data was called before the com port was initialised");
                // Health counters change only for addresses already in RecentModules;
                // GetModuleIndex returns -1 for an address no scan has recorded, and the update is
                // then skipped.
                if (this._state.EnableHealthMonitoring == true)
                {
                    int i = GetModuleIndex(readData.Body.I2CAddress);
                    if (i != -1)
                    {
                        this._state.RecentModules[i].ErrorCount = this._state.RecentModules[i].ErrorCount + 1;
                    }
                }
                // An answer is posted only when the message carries a response port; the failure
                // is logged either way.
                if (readData.ResponsePort != null)
                {
                    readData.ResponsePort.Post(Fault.FromCodeSubcodeReason(FaultCodes.Receiver, DsspFaultCodes.OperationCanceled, "Read data was called before the com port was initialised"));
                }
                yield break;
            }
            {
                // The handler yields until the packet's action port delivers either the bytes read
                // or an exception; as it is in the exclusive group, no other read or write starts
                // on the serial link until it finishes.
                yield return Arbiter.Choice(
                    _packet.ReadDataAction(readData.Body),
                    
                    delegate(byte[] bytes)      // success handler
                    {
                        Generic.ReturnData returnData = new Generic.ReturnData();
                        returnData.Data = bytes;
                        // A successful read of a known module raises ReadCount and refreshes both
                        // the module's Timestamp and the service-wide LastContact.
                        if (this._state.EnableHealthMonitoring == true)
                        {
                            int i = GetModuleIndex(readData.Body.I2CAddress);
                            if (i != -1)
                            {
                                this._state.RecentModules[i].ReadCount = this._state.RecentModules[i].ReadCount + 1;
                                this._state.RecentModules[i].Timestamp = DateTime.Now;
                                this._state.LastContact = DateTime.Now;
                            }
                        }
                        if (readData.ResponsePort != null)
                        {
                            readData.ResponsePort.Post(returnData);
                        }
                    },
                    delegate(Exception e)       // failure
                    {
                        if (this._state.EnableHealthMonitoring == true)
                        {
                            int i = GetModuleIndex(readData.Body.I2CAddress);
                            if (i != -1)
                            {
                                this._state.RecentModules[i].ErrorCount = this._state.RecentModules[i].ErrorCount + 1;
                            }
                        }
                        if (readData.ResponsePort != null)
                        {                          
                            // The packet's exception is handed back to the caller as a DSS fault,
                            // after the module's ErrorCount has been raised.
                            readData.ResponsePort.Post(Fault.FromException(e));
                        }
                    }
                );
            }            
        }

        /// <summary>
        /// Handle i2c driver write requests
        /// </summary>
        /// <param name="writeData"></param>
        /// <returns></returns>
        public IEnumerator<ITask> WriteDataHandler(Generic.WriteData writeData)
        {
            // Same guard as for reads: with no open packet the write is refused with an
            // OperationCanceled fault and counted as an error for a known module.
            if (!_state.Initialised || _packet == null)
            {
                LogError("Write data was called before the com port was initialised");
                if (this._state.EnableHealthMonitoring == true)
                {
                    int i = GetModuleIndex(writeData.Body.I2CAddress);
                    if (i != -1)
                    {
                        this._state.RecentModules[i].ErrorCount = this._state.RecentModules[i].ErrorCount + 1;
                    }
                }
                if (writeData.ResponsePort != null)
                {
                    writeData.ResponsePort.Post(Fault.FromCodeSubcodeReason(FaultCodes.Receiver, DsspFaultCodes.OperationCanceled, "Write data was called before the com port was initialised"));
                }
                yield break;
            }
            Exception ex = null;            
            {
                // The adapter's reply to a write is judged by its length first: exactly one byte
                // is the expected status reply, and any other length is an error.
                yield return Arbiter.Choice(
                    _packet.WriteDataAction(writeData.Body),
                    delegate(byte[] bytes)      //success handler
                    {
                        if (bytes.Length == 1)
                        {
                            // A single zero byte is the failure status; for example a reply of
                            // {0x00} yields an OperationCanceled fault, while {0x01} or any other
                            // nonzero byte counts as a successful write.
                            if (bytes[0] == 0)
                            {
                                if (this._state.EnableHealthMonitoring == true)
                                {
                                    int i = GetModuleIndex(writeData.Body.I2CAddress);
                                    if (i != -1)
                                    {
                                        this._state.RecentModules[i].ErrorCount = this._state.RecentModules[i].ErrorCount + 1;
                                    }
                                }
                                LogError("I2CHardware got a zero response indicating write failure");
                                {
                                    if (writeData.ResponsePort != null)
                                    {
                                        writeData.ResponsePort.Post(Fault.FromCodeSubcodeReason(FaultCodes.Receiver, DsspFaultCodes.OperationCanceled, "I2CHardware got a zero response indicating write failure"));
                                    }
                                }
                            }
                            else
                            {
                                // Success raises WriteCount, refreshes the module and service
                                // contact times and answers with the standard update response.
                                if (this._state.EnableHealthMonitoring == true)
                                {
                                    int i = GetModuleIndex(writeData.Body.I2CAddress);
                                    if (i != -1)
                                    {
                                        this._state.RecentModules[i].WriteCount = this._state.RecentModules[i].WriteCount + 1;
                                        this._state.RecentModules[i].Timestamp = DateTime.Now;
                                        this._state.LastContact = DateTime.Now;
                                    }
                                }
                                if (writeData.ResponsePort != null)
                                {
                                    writeData.ResponsePort.Post(DefaultUpdateResponseType.Instance);
                                }
                            }
                        }
                        else
                        {
                            // Any length other than one, an empty reply included, is counted and
                            // answered as an error.
                            if (this._state.EnableHealthMonitoring == true)
                            {
                                int i = GetModuleIndex(writeData.Body.I2CAddress);
                                if (i != -1)
                                {
                                    this._state.RecentModules[i].ErrorCount = this._state.RecentModules[i].ErrorCount + 1;
                                }
                            }
                                LogError("I2CHardware got an unexpectedly long response from a write data");
                            {
                                if (writeData.ResponsePort != null)
                                {
                                    writeData.ResponsePort.Post(Fault.FromCodeSubcodeReason(FaultCodes.Receiver, DsspFaultCodes.OperationCanceled, "I2CHardware got an unexpectedly long response from a write data"));
                                }
                            }
                        }
                    },
                    delegate(Exception e)       //failure handler
                    {
                        // Exceptions from the packet itself are counted, logged with their full
                        // text and passed back as a fault.
                        if (this._state.EnableHealthMonitoring == true)
                        {
                            int i = GetModuleIndex(writeData.Body.I2CAddress);
                            if (i != -1)
                            {
                                this._state.RecentModules[i].ErrorCount = this._state.RecentModules[i].ErrorCount + 1;
                            }
                        }
                        ex = e;
                        LogError("I2CHardware: Exception in Write Data Handler" + e.ToString());
                        {
                            if (writeData.ResponsePort != null)
                            {
                                writeData.ResponsePort.Post(Fault.FromException(e));
                            }
                        }
                    }
                );
            }               
        }
        #endregion

        #region CM02 Handlers

        /// <summary>
        /// Handle CM02 read requests outside the confines of the I2C driver format
        /// </summary>
        /// <param name="galroroReadData"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> GalroroReadDataHandler(GalroroReadData galroroReadData)
            {
                // This adapter-specific read is exclusive too and is refused the same way when no
                // packet is open, but it keeps no health counters.
                if (!_state.Initialised || _packet == null)
                {
                    LogError("CM02 Read data was called before packet was initialised");
                    if (galroroReadData.ResponsePort != null)
                    {
                        galroroReadData.ResponsePort.Post(Fault.FromCodeSubcodeReason(FaultCodes.Receiver, DsspFaultCodes.OperationCanceled, "CM02 Read data was called before packet was initialised"));
                    }
                    yield break;
                }
                Exception ex = null;
                {
                    // The body goes to a separate packet action rather than the generic read path.
                    yield return Arbiter.Choice(
                        _packet.GalroroReadDataAction(galroroReadData.Body),
                        delegate(byte[] bytes)      // success handler
                        {
                            // A successful reply is wrapped in the generic ReturnData type, so
                            // callers of both read paths get the same message shape.
                            Generic.ReturnData returnData = new Generic.ReturnData();
                            returnData.Data = bytes;
                            if (galroroReadData.ResponsePort != null)
                            {
                                galroroReadData.ResponsePort.Post(returnData);
                            }
                        },
                        delegate(Exception e)       // failure
                        {
                            ex = e;
                            LogError("Exception in CM02 Read Data Request Handler" + e.ToString());
                            if (galroroReadData.ResponsePort != null)
                            {
                                galroroReadData.ResponsePort.Post(Fault.FromException(e));
                            }
                        }
                    );
                }
            }
        #endregion

        #region Scanning

        /// <summary>
        /// Scan for hardware
        /// </summary>
        private IEnumerator<ITask> ScanBus()
        {
            // IsScanning stays true while the addresses are probed and is cleared, with the state
            // saved, only after the last one.
            _state.IsScanning = true;
            List<byte> devices = new List<byte>();
            Handler<Generic.ReturnData> success = null;
            // Only even addresses are probed, from 0x02 upward in steps of two, which is 127
            // addresses; 0x00 is never read. The loop ends through the explicit check at 0xFE,
            // since adding 2 to a byte holding 0xFE would wrap it to 0x00.
            for (byte i = 0x02; ; i += (byte)0x02)
            {
                // we just want one byte from the device
                Generic.ReadData readData = new Generic.ReadData();
                readData.Body.I2CAddress = i;
                readData.Body.RegisterAddress = 0x00;
                readData.Body.NumBytes = 1;
                // Probes go through the generic port rather than straight to the packet, so each
                // one waits its turn in the exclusive group and counts in the health figures like
                // any other read.
                _i2cPort.Post(readData);
                // The success delegate is built on the first pass and reused; it captures the loop
                // variable i, and because the iterator waits on each Choice before i advances,
                // every call sees the address just probed. A fault leaves the address unrecorded.
                yield return Arbiter.Choice(readData.ResponsePort,
                    success ?? (success = delegate(Generic.ReturnData rd) 		
                    { 
		                //If first byte = 0xFF it indicates Read Didn't complete
		                if (rd.Data[0] != 0xFF)
                        {
                            // A first byte of 0xFF marks a read that did not complete, so only
                            // other values get here; the address is then classified by the types
                            // whose address lists include it.
                            devices.Add(i);
                            List<ModuleType> matchingTypes = getMatchingTypes(i);
                            string identifier = "";
                            foreach (ModuleType mt in matchingTypes)
                            {
                                identifier += mt.Type + ", ";
                            }
                            if (identifier.Length == 2)
                            {
                                identifier = "?";
                            }
                            else if (identifier.Length > 2)
                            {
                                identifier = identifier.Substring(identifier.Length - 3, 2);
                            }
                            // Classification depends on how many types list the address: none
                            // gives an Unknown module, exactly one is accepted without running its
                            // tests, so a reply at 0xC0 is recorded as CMPS03 directly, and
                            // several are told apart by TestDevice.
                            if (matchingTypes.Count == 0)
                            {                                
                                MergeModule(new Module("Unknown", "Unknown type", i, ""));
                            }
                            else if (matchingTypes.Count == 1)
                            {                                
                                MergeModule(new Module(matchingTypes[0].Name, matchingTypes[0].Type, i, matchingTypes[0].ModuleContract));
                            }
                            else
                            {
                                // TestDevice runs as its own iterator, so the scan moves on
                                // without waiting; its test reads queue on the same generic port
                                // alongside the remaining probes, and the scan can end before the
                                // tests do.
                                SpawnIterator<byte, List<ModuleType>>(i, matchingTypes, TestDevice); 
                            }
                        }
                    }),
                    delegate(Fault f)
                    {
                    }
                );
                   
                // Stop after the last address
                if (i == 0xFE)
                {
                    break;
                }
            }
            _state.IsScanning = false;
            SaveState(_state);
            yield break;
        }

        /// <summary>
        /// Merge newly found device into _state.RecentModules
        /// </summary>
        /// <param name="newModule"></param>
        private void MergeModule(Module newModule)
        {
            Console.Out.WriteLine("Found " + newModule.ModuleTypeName + " at " + newModule.I2CAddress);
            // With StartHardwareServices on, a module whose type has a contract gets a service
            // created and ActiveService set to the contract's last path segment without ".html"; a
            // contract ending in "/srf08hardware.html" gives "srf08hardware". A module with an
            // empty contract is recorded but gets no service.
            if (_state.StartHardwareServices && newModule.ModuleContract != "")
            {
                ServiceInfoType service = new ServiceInfoType(newModule.ModuleContract);
                CreateService(service);
                newModule.ActiveService = newModule.ModuleContract.Substring(newModule.ModuleContract.LastIndexOf('/') + 1).Replace(".html", "");
            }
            // Existing entries are matched by I2C address alone.
            Module existing = _state.RecentModules.Find(
                delegate(Module test)
                {
                    return test.I2CAddress == newModule.I2CAddress;
                }
            );
            if (existing != null)
            {
                // When the same type name is found again, the new entry takes the old one's place
                // in the list and keeps its Name; all other fields come from the new Module
                // object.
                if (existing.ModuleTypeName == newModule.ModuleTypeName)
                {
                    // Keep the name given to the module already known at this address
                    newModule.Name = existing.Name;
                    _state.RecentModules[_state.RecentModules.IndexOf(existing)] = newModule;
                }
                else
                {
                    // A different type at a known address drops the old entry and appends the new
                    // one at the end of the list.
                    _state.RecentModules.Remove(existing);
                    _state.RecentModules.Add(newModule);
                }
            }
            else
            {
                // An address not seen before is appended.
                _state.RecentModules.Add(newModule);
            }
        }

        /// <summary>
        /// Find the index in the _state.RecentModules of a module with the following address Address
        /// </summary>
        /// <param name="i2cAddress"></param>
        /// <returns></returns>
        private int GetModuleIndex(byte i2cAddress)
        {
            // Returns the index of the first entry with this address, or -1 when there is none;
            // the health-counting code treats -1 as an unknown module.
            return ( _state.RecentModules.FindIndex(
                delegate(Module m)
                {
                    return m.I2CAddress == i2cAddress;
                }
            ));
        }

        /// <summary>
        /// Test that a device at i2C address matching address conforms to one of the types in matchingTypes
        /// </summary>
        /// <param name="address"></param>
        /// <param name="matchingTypes"></param>
        /// <returns></returns>
        private IEnumerator<ITask> TestDevice(byte address, List<ModuleType> matchingTypes)
        {
            // Types are tried in the order getMatchingTypes returned them, which follows
            // CreateModuleTypeList; the first type whose tests all pass wins, so that order
            // decides between types that could both pass.
            bool unknownType = true;
            foreach (ModuleType mt in matchingTypes)
            {
                bool testFailed = false;
                // Every test of a type is run even after one has failed, each as a one-byte read
                // through the generic port; a type with an empty test list passes at once.
                foreach (Test t in mt.Tests)
                {
                    Generic.ReadData readTest = new Generic.ReadData();
                    readTest.Body.I2CAddress = address;
                    readTest.Body.RegisterAddress = t.RegisterAddress;
                    readTest.Body.NumBytes = 1;
                    _i2cPort.Post(readTest);

                    yield return Arbiter.Choice(readTest.ResponsePort,
                        delegate(Generic.ReturnData testResponse)
                        {
                            // A test passes when the byte read lies in its inclusive range; a test
                            // whose MinValue and MaxValue are both 0x80 passes only on exactly
                            // 0x80.
                            if ((testResponse.Data[0] >= t.MinValue) && (testResponse.Data[0] <= t.MaxValue))
                            {
                                // Test passes do nothing
                            }
                            else
                            {
                                testFailed = true;
                            }
                        },
                        delegate(Fault ff)
                        {
                            // Couldn't communicate so test fails
                            testFailed = true;
                        }
                    );

                }
                // The module is recorded under the first fully passing type, and no later type is
                // tried.
                if (!testFailed)
                {
                    MergeModule(new Module(mt.Name, mt.Type,  address, mt.ModuleContract));
                    unknownType = false;
                    break;
                }
            }
            // If no candidate passed, the address is still recorded, marked as having failed its
            // tests.
            if (unknownType)
            {
                MergeModule(new Module("Tests Failed", "Unknown type", address, ""));
            }
        }
        #endregion

        #region Utilities
        /// <summary>
        /// Get a list of types with tests that match the I2C Address
        /// </summary>
        /// <param name="i2cAddress"></param>
        /// <returns></returns>
        private List<ModuleType> getMatchingTypes(byte i2cAddress)
        {
            // Every type whose PossibleI2CAddresses contains the address is collected, in table
            // order; a type would be added once for each time the address appears in its list.
            List<ModuleType> matchingTypes = new List<ModuleType>();
            foreach (ModuleType mt in _state.ModuleTypes)
            {
                foreach (byte b in mt.PossibleI2CAddresses)
                {
                    if (b == i2cAddress)
                    {
                        matchingTypes.Add(mt);
                    }
                }
            }
            return matchingTypes;
        }
        #endregion

        /// <summary>
        /// Create a Module Types list
        /// </summary>
        private List<ModuleType> CreateModuleTypeList()
        {
            #region code for adding to list of known module types
            // The table is rebuilt on each Start and replaces any types the stored state held;
            // several entries share address ranges, so list order is also the order in which
            // TestDevice tries them.
            List<ModuleType> MTList = new List<ModuleType>();
            // GPIO14 is the only type at 0x40 to 0x4E, so a reply there is recorded as this type
            // without any test.
            MTList.Add(
                    new ModuleType("Input Output", "GPIO14", new byte[] { 0x40, 0x42, 0x44, 0x46, 0x48, 0x4A, 0x4C, 0x4E },
                        "http://www.robot-electronics.co.uk/2006/10/gpio14hardware.html", new List<Test>())
            );
            // The three sonar entries list the same sixteen addresses, 0xE0 to 0xFE, and are told
            // apart only by their register tests, with SRF02 tried first, then SRF10/235, then
            // SRF08.
            MTList.Add(
                    new ModuleType("Sonar", "SRF02", new byte[] { 0xE0, 0xE2, 0xE4, 0xE6, 0xE8, 0xEA, 0xEC, 0xEE, 0xF0, 0xF2, 0xF4, 0xF6, 0xF8, 0xFA, 0xFC, 0xFE }, "http://www.robot-electronics.co.uk/2006/10/srf235hardware.html",
                        new List<Test>(new Test[] { new Test(0x01, 0x80, 0x80), new Test(0x04, 0x00, 0xFE), new Test(0x05, 0x00, 0xFE) })
                    )
            );
            MTList.Add(
                    new ModuleType("Sonar", "SRF10/235", new byte[] { 0xE0, 0xE2, 0xE4, 0xE6, 0xE8, 0xEA, 0xEC, 0xEE, 0xF0, 0xF2, 0xF4, 0xF6, 0xF8, 0xFA, 0xFC, 0xFE }, "http://www.robot-electronics.co.uk/2006/10/srf235hardware.html",
                        new List<Test>(new Test[] { new Test(0x01, 0x80, 0x80), new Test(0x04, 0xFF, 0xFF) })
                    )
            );
            MTList.Add(
                    new ModuleType("Sonar", "SRF08", new byte[] { 0xE0, 0xE2, 0xE4, 0xE6, 0xE8, 0xEA, 0xEC, 0xEE, 0xF0, 0xF2, 0xF4, 0xF6, 0xF8, 0xFA, 0xFC, 0xFE }, "http://www.robot-electronics.co.uk/2006/10/srf08hardware.html",
                        new List<Test>(new Test[] { new Test(0x01, 0x00, 0xFE) })
                    )
            );
            // Each of the entries at 0xC0, 0xC2, 0xC4 and 0xC6 is the only type at its address, so
            // the scan never passes them to TestDevice and the CMPS03 tests are not run.
            MTList.Add(
                    new ModuleType("Compass", "CMPS03", new byte[] { 0xC0 }, "http://www.robot-electronics.co.uk/2006/10/cmps03hardware.html",
                        new List<Test>(new Test[] { new Test(0x0C, 0x00, 0x00), new Test(0x0D, 0x00, 0x00) })
                    )
            );
            MTList.Add(
                    new ModuleType("Servo Controller", "SD21", new byte[] { 0xC2 }, "http://www.robot-electronics.co.uk/2006/10/sd21hardware.html",
                        new List<Test>()
                    )
            );
            MTList.Add(
                    new ModuleType("Text to Speech", "SP03", new byte[] { 0xC4 }, "http://www.robot-electronics.co.uk/2006/10/sp03hardware.html",
                        new List<Test>()
                    )
            );
            MTList.Add(
                    new ModuleType("LCD", "LCD03", new byte[] { 0xC6 }, "http://www.robot-electronics.co.uk/2006/10/lcd03hardware.html",
                        new List<Test>()
                    )
            );
            // TPA81 alone covers 0xD0 to 0xDE, so a reply in that range is recorded as this type
            // directly.
            MTList.Add(
                    new ModuleType("Heat Sensors", "TPA81", new byte[] { 0xD0, 0xD2, 0xD4, 0xD6, 0xD8, 0xDA, 0xDC, 0xDE }, "http://www.robot-electronics.co.uk/2006/10/tpa81hardware.html",
                        new List<Test>()
                    )
            );
            // The three motor controllers share 0xB0 to 0xBE and are tried MD03, then MD22, then
            // MD23; MD03 and MD22 are given an empty contract string, so MergeModule starts no
            // service for them.
            MTList.Add(
                    new ModuleType("Motor Controller", "MD03", new byte[] { 0xB0, 0xB2, 0xB4, 0xB6, 0xB8, 0xBA, 0xBC, 0xBE }, "",
                        new List<Test>(new Test[] { new Test(0x04, 0x00, 0xFE), new Test(0x06, 0x00, 0x00), new Test(0x08, 0xFF, 0xFF) })
                    )
            );
            // For the MD22, check can't just be on output and byte 8 otherwise DEAR-A03 confused with this OR just on register 6 and 8 which matches up with DEAR-A01
            MTList.Add(
                    new ModuleType("Motor Controller", "MD22", new byte[] { 0xB0, 0xB2, 0xB4, 0xB6, 0xB8, 0xBA, 0xBC, 0xBE }, "",
                        new List<Test>(new Test[] { new Test(0x04, 0x00, 0x00), new Test(0x05, 0x00, 0x00), new Test(0x06, 0x00, 0x00), new Test(0x08, 0xFF, 0xFF) })
                    )
            );
            // MD23 is the last candidate at these addresses and is chosen only when MD03 and MD22
            // have each failed a test.
            MTList.Add(
                    new ModuleType("Motor Controller", "MD23", new byte[] { 0xB0, 0xB2, 0xB4, 0xB6, 0xB8, 0xBA, 0xBC, 0xBE }, "http://www.robot-electronics.co.uk/2006/10/md23hardware.html",
                        new List<Test>(new Test[] { new Test(0x0A, 0x00, 0xFE) } )
                    )
            );
            #endregion
            return MTList;
        }                       
    }
}
