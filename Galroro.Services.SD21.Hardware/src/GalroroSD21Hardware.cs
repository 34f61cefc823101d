/*
 * Runs the SD21 servo board as a DSS service: servo operations arriving on the main port are
 * turned into register writes and reads on the SD21 over a generic I2C partner service. The shared
 * _state object holds the I2C address and per-servo settings, and every handler reads or updates
 * it. Position and speed changes go to hardware first and reach _state only when the I2C write
 * succeeds; min, max and home live only in _state and are saved. An HTTP form post parses a key
 * such as "Min-3" and reposts the matching servo operation to the service's own port. Start runs
 * the battery and revision reads once.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Net;

using W3C.Soap;

using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.Services.Constructor;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;

using generic_i2c = Generic.Protocols.I2C.Proxy;

namespace Galroro.Services.SD21.Hardware
{
    /// <summary>
    /// Galroro SD21 servo control
    /// </summary>
    [Contract(Contract.Identifier)]
    [DisplayName("Galroro SD21Hardware")]
    [Description("Controls up to 21 servos.")]
    public class GalroroSD21Hardware : DsspServiceBase
    {
        // Register addresses.
        private const byte REVISION_REGISTER = 64;

        /// <summary>
        /// Register 65 returns one raw battery byte; register 64 (the revision register) also marks
        /// the end of the servo register block that IsValidServoIndex checks against.
        /// </summary>
        private const byte BATTERY_REGISTER = 65;

        /// <summary>
        /// The XSLT that the HTTP GET and POST responses send along with the state so that it
        /// renders as a page.
        /// </summary>
        private const string _transform =
            @"/resources/SD21Hardware/Galroro.Services.SD21.Hardware.SD21Hardware.xslt";

        #region Partners

        /// <summary>
        /// Loaded from the store file when it exists; if the file is missing, the field stays null
        /// and Start builds and saves a default state.
        /// </summary>
        [InitialStatePartner(Optional = true, ServiceUri = @"store\Galroro.Services.SD21.Hardware.xml")]
        private SD21HardwareState _state = null;

        /// <summary>
        /// Required partner carrying every ReadData and WriteData; an existing GenericI2C service
        /// is used, or one is created.
        /// </summary>
        [Partner("GenericI2C",
            Contract = generic_i2c.Contract.Identifier,
            CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate,
            Optional = false)]
        private generic_i2c.GenericI2COperations _i2cPort =
            new generic_i2c.GenericI2COperations();

        /// <summary>
        /// Replaced in Start by the instance from DsspHttpUtilitiesService.Create; the form parsing
        /// in HttpPostHandler goes through it.
        /// </summary>
        DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();

        #endregion Partners

        #region Ports

        /// <summary>
        /// Only one instance is allowed at this path, so every running copy of the handlers works
        /// on the same board.
        /// </summary>
        [ServicePort("/SD21Hardware", AllowMultipleInstances = false)]
        private SD21HardwareOperations _mainPort = new SD21HardwareOperations();
        
        #endregion Ports

        /// <summary>
        /// Default service constructor
        /// </summary>
        /// <param name="creationPort"></param>
        public GalroroSD21Hardware(DsspServiceCreationPort creationPort) : base(creationPort) 
        {
        }

        /// <summary>
        /// Service start
        /// </summary>
        protected override void Start()
        {
            // A missing state partner file leaves _state null; the handlers below index into
            // _state.Servos, so a default must exist before they run.
            if (_state == null)
            {
                _state = new SD21HardwareState();
                // Saving right away writes the default settings to the store, so they can be
                // loaded as the initial state on the next start.
                SaveState(_state);
            }
            
            ActivateDsspOperationHandlers();

            // make a Near and far proxy for HttpUtilities
            _httpUtilities = DsspHttpUtilitiesService.Create(Environment);

            MountEmbeddedResources("/SD21Hardware");
            DirectoryInsert();

            // These run the read handlers directly with new messages rather than posting them to
            // _mainPort, so revision and battery volts are read once at startup.
            SpawnIterator(new UpdateBatteryVolts(), UpdateBatteryVoltsHandler);
            SpawnIterator(new UpdateRevision(), UpdateRevisionHandler);

            LogInfo(LogGroups.Console, String.Format("Service uri: "));
        }

        #region DsspOperation handlers

        /// <summary>
        /// Handles Get messages
        /// </summary>
        /// <param name="get"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> GetHandler(Get get)
        {
            // send state back to caller
            get.ResponsePort.Post(_state);
            yield break;
        }

        /// <summary>
        /// Replaces state, for handling diff messages after the state has
        /// changed.
        /// </summary>
        /// <param name="replace"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> ReplaceHandler(Replace replace)
        {
            // The new body is stored as is and is not saved to the store, unlike the min, max and
            // home handlers.
            _state = replace.Body;

            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
            yield break;
        }

        #region Http handlers

        /// <summary>
        /// Handles Http Get
        /// </summary>
        /// <param name="httpGet"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> HttpGetHandler(Microsoft.Dss.Core.DsspHttp.HttpGet httpGet)
        {
            // Returns the whole current state with the XSLT so that a browser shows the state as a
            // page.
            httpGet.ResponsePort.Post(
                new HttpResponseType(HttpStatusCode.OK, _state, _transform));
            yield break;
        }

        /// <summary>
        /// Sends the state back after a form post in the same form as HttpGetHandler.
        /// </summary>
        private void HttpPostSuccess(Microsoft.Dss.Core.DsspHttp.HttpPost httpPost)
        {
            HttpResponseType response = new HttpResponseType(HttpStatusCode.OK, _state, _transform);
            httpPost.ResponsePort.Post(response);
        }

        /// <summary>
        /// Sends ExpectationFailed with the reason text and no state.
        /// </summary>
        private static void HttpPostFailure(Microsoft.Dss.Core.DsspHttp.HttpPost httpPost, string failureReason)
        {
            HttpResponseType response = new HttpResponseType(HttpStatusCode.ExpectationFailed, failureReason);
            httpPost.ResponsePort.Post(response);
        }

        /// <summary>
        /// Handles Http Posts to create update forms.
        /// </summary>
        /// <param name="httpPost"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> HttpPostHandler(Microsoft.Dss.Core.DsspHttp.HttpPost httpPost)
        {
            // The form is read asynchronously through the HTTP utilities service; the result or an
            // exception comes back on ResultPort.
            ReadFormData readFormData =
                new ReadFormData(httpPost.Body.Context);

            _httpUtilities.Post(readFormData);
            yield return Arbiter.Choice(
                readFormData.ResultPort,
                delegate(NameValueCollection parameters)
                {
                    // A post without a "key" field changes nothing but is still acknowledged as a
                    // success.
                    if (!String.IsNullOrEmpty(parameters["key"]))
                    {
                        // Keys take the form "Operation-ServoNumber". For example, key "Min-3"
                        // with value "1200" gives operation "Min", servo 3, amount 1200. Anything
                        // after a second dash is ignored. "Min--1" splits into "Min", "" and "1",
                        // so the servo number fails to parse.
                        string[] split = parameters["key"].Split(new char[] { '-' });
                        int servoNumber;
                        int amount;
                        if (split.Length < 2 || !int.TryParse(split[1], out servoNumber) ||
                            !int.TryParse(parameters["value"], out amount))
                        {
                            HttpPostFailure(httpPost, "Could not parse form");
                            return;
                        }
                        string updateOperation = split[0];

                        // The index is checked here because the Min, Max and Home cases below
                        // index _state.Servos directly. The indexing also requires Servos to hold
                        // an entry for each valid index.
                        if (!IsValidServoIndex(servoNumber))
                        {
                            HttpPostFailure(httpPost, "Invalid servo number");
                            return;
                        }

                        // Each case posts to the service's own port. Because this handler is
                        // exclusive, those messages run only after it finishes, and no one waits
                        // on their responses.
                        switch (updateOperation)
                        {
                            case "Position":
                                SetServoPosition set = new SetServoPosition(servoNumber, amount);
                                _mainPort.Post(set);
                                break;
                            case "Min":
                                SetServoMin setMin = new SetServoMin(servoNumber, amount);
                                _mainPort.Post(setMin);
                                // Min, Max and Home are also written straight into _state so that
                                // the SaveState call below stores them now, before the posted
                                // message is handled. Position and speed reach _state only when
                                // their hardware writes succeed.
                                _state.Servos[servoNumber].Min = amount;
                                break;
                            case "Max":
                                SetServoMax setMax = new SetServoMax(servoNumber, amount);
                                _mainPort.Post(setMax);
                                _state.Servos[servoNumber].Max = amount;
                                break;
                            case "Home":
                                SetServoHome setHome = new SetServoHome(servoNumber, amount);
                                _mainPort.Post(setHome);
                                _state.Servos[servoNumber].Home = amount;
                                break;
                            case "Speed":
                                SetServoSpeed setSpeed = new SetServoSpeed(servoNumber, amount);
                                _mainPort.Post(setSpeed);
                                break;
                            // An unknown operation posts nothing, yet the state is still saved and
                            // success is returned.
                            default:
                                break;
                        }
                        SaveState(_state);
                    }
                    // post acknowledgement
                    HttpPostSuccess(httpPost);
                },
                delegate(Exception Failure)
                {
                    // This runs when the form itself could not be read; the exception message is
                    // logged.
                    HttpPostFailure(httpPost, "Could not parse form");
                    LogError(Failure.Message);
                });
            yield break;
        }
        #endregion Http Handlers

        #region SD21 specific handlers
        /// <summary>
        /// Set position of the servo.
        /// updates the hardware and then sets values in the state.
        /// </summary>
        /// <param name="setServoPosition"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SetServoPositionHandler(SetServoPosition setServoPosition)
        {
            SetServoPositionRequest setServoPositionRequest;

            // Valid indexes are 0 to 20. An invalid one returns a fault and no register is
            // touched.
            if (!IsValidServoIndex(setServoPosition.Body.ServoIndex))
            {
                setServoPosition.ResponsePort.Post(
                    Fault.FromException(new ArgumentOutOfRangeException("ServoIndex")));
                yield break;
            }
            
            // The position is clamped to the servo's stored Min and Max before anything is sent to
            // the board.
            setServoPositionRequest = ValidateServoPosition(setServoPosition.Body);

            generic_i2c.WriteData wd = new generic_i2c.WriteData();
            // The board's I2C address comes from the state, so changing it in the state file or
            // through Replace redirects every read and write.
            wd.Body.I2CAddress = _state.I2CAddress;
            
            // position registers follow the speed register of each servo
            wd.Body.RegisterAddress = (byte)(setServoPositionRequest.ServoIndex * 3 + 1);
            
            // Each servo uses a block of three registers: speed at index*3, position from
            // index*3+1. For example, servo 4 has speed at register 12 and its position written
            // from register 13.
            wd.Body.Data = setServoPositionRequest.PositionAsByteArray();

            _i2cPort.Post(wd);

            // The handler waits for the I2C write to finish, which keeps the exclusive lock until
            // the board has replied.
            yield return Arbiter.Choice(
                wd.ResponsePort,
                delegate(DefaultUpdateResponseType dsrt)
                {
                    // The state takes the clamped position and not the requested one, and only
                    // after the board acknowledged the write.
                    _state.Servos[setServoPositionRequest.ServoIndex].Position =
                        setServoPositionRequest.Position;
                    _state.Timestamp = DateTime.Now;
                    setServoPosition.ResponsePort.Post(DefaultUpdateResponseType.Instance);
                },
                delegate(Fault f)
                {
                    LogError("Failed to set position of Servo " + 
                        setServoPositionRequest.ServoIndex + " to " + setServoPositionRequest.Position);
                    // On a failed write the state keeps the old position and the I2C fault is
                    // passed on to the caller.
                    setServoPosition.ResponsePort.Post(f);
                });
            yield break;
        }

        /// <summary>
        /// Sets a servo speed.  
        /// </summary>
        /// <param name="setServoSpeed"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SetServoSpeedHandler(SetServoSpeed setServoSpeed)
        {
            // The index bounds are the same as for position. For example, servo 20 uses registers
            // 60 to 62, and servo 21 would reach 65, past the servo block.
            if (!IsValidServoIndex(setServoSpeed.Body.ServoIndex))
            {
                setServoSpeed.ResponsePort.Post(
                    Fault.FromException(new ArgumentOutOfRangeException("ServoIndex")));
                yield break;
            }

            generic_i2c.WriteData wd = new generic_i2c.WriteData();
            wd.Body.I2CAddress = _state.I2CAddress;
            // setting speed is register 3 times servo number
            wd.Body.RegisterAddress = (byte)(setServoSpeed.Body.ServoIndex * 3);
            // The speed is sent as a single byte to register index*3.
            wd.Body.Data = new Byte[] { (Byte)setServoSpeed.Body.Speed };
            
            _i2cPort.Post(wd);


            yield return Arbiter.Choice(
                wd.ResponsePort,
                delegate(DefaultUpdateResponseType dsrt)
                {
                    // The stored speed is cast to a byte the same way as the value sent, so it
                    // matches what was written.
                    _state.Servos[setServoSpeed.Body.ServoIndex].Speed = (byte)setServoSpeed.Body.Speed;
                    _state.Timestamp = DateTime.Now;

                    setServoSpeed.ResponsePort.Post(DefaultUpdateResponseType.Instance);
                },
                delegate(Fault f)
                {
                    LogError(f);
                    setServoSpeed.ResponsePort.Post(f);
                });
            yield break;
        }

        /// <summary>
        /// Sets the min for the servo.
        /// Does not talk to the hardware.
        /// </summary>
        /// <param name="setServoMin"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SetServoMinHandler(SetServoMin setServoMin)
        {
            if (!IsValidServoIndex(setServoMin.Body.ServoIndex))
            {
                // Messages posted internally by HttpPostHandler are answered here too; the null
                // check skips the reply when there is no response port.
                if (setServoMin.ResponsePort != null)
                {
                    setServoMin.ResponsePort.Post(
                        Fault.FromException(new ArgumentOutOfRangeException("ServoIndex")));
                }
                yield break;
            }
            // No value check happens here: a Min above Max is accepted and affects the clamping in
            // ValidateServoPosition.
            _state.Servos[setServoMin.Body.ServoIndex].Min = setServoMin.Body.Min;
            // Saved at once, so the limit is still there after a restart without a separate save.
            SaveState(_state);
            if (setServoMin.ResponsePort != null)
            {
                setServoMin.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            }
            yield break;
        }

        /// <summary>
        /// Sets the max for the servo.
        /// Does not talk to the hardware.
        /// </summary>
        /// <param name="setServoMax"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SetServoMaxHandler(SetServoMax setServoMax)
        {
            if (!IsValidServoIndex(setServoMax.Body.ServoIndex))
            {
                if (setServoMax.ResponsePort != null)
                {
                    setServoMax.ResponsePort.Post(
                        Fault.FromException(new ArgumentOutOfRangeException("ServoIndex")));
                }
                yield break;
            }
            _state.Servos[setServoMax.Body.ServoIndex].Max = setServoMax.Body.Max;
            SaveState(_state);
            if (setServoMax.ResponsePort != null)
            {
                setServoMax.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            }
            yield break;
        }

        /// <summary>
        /// Sets the home for the servo.
        /// Does not talk to the hardware.
        /// </summary>
        /// <param name="setServoHome"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SetServoHomeHandler(SetServoHome setServoHome)
        {
            if (!IsValidServoIndex(setServoHome.Body.ServoIndex))
            {
                if (setServoHome.ResponsePort != null)
                {
                    setServoHome.ResponsePort.Post(
                        Fault.FromException(new ArgumentOutOfRangeException("ServoIndex")));
                }
                yield break;
            }
            _state.Servos[setServoHome.Body.ServoIndex].Home = setServoHome.Body.Home;
            SaveState(_state);
            if (setServoHome.ResponsePort != null)
            {
                setServoHome.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            }
            yield break;
        }


        /// <summary>
        /// Update battery volts
        /// </summary>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> UpdateBatteryVoltsHandler(UpdateBatteryVolts updateBatteryVolts)
        {
            // Reads one byte from the battery register and converts it to volts.
            generic_i2c.ReadData rd = new generic_i2c.ReadData();
            rd.Body.I2CAddress = _state.I2CAddress;
            rd.Body.RegisterAddress = BATTERY_REGISTER;
            rd.Body.NumBytes = 1;

            _i2cPort.Post(rd);

            // Success updates the voltage and the timestamp. A fault is only logged, and the
            // previous BatteryVolts stays.
            yield return Arbiter.Choice(
                rd.ResponsePort,
                delegate(generic_i2c.ReturnData returnData)
                {
                    _state.BatteryVolts =
                        BatteryReadingToVolts(returnData.Data[0]);
                    _state.Timestamp = DateTime.Now;
                },
                delegate(Fault f)
                {
                    LogError("SD21 failed to update battery volts " + f);
                });
            // Success is posted whether or not the read worked, so a caller cannot tell a failed
            // read from a good one.
            updateBatteryVolts.ResponsePort.Post(DefaultUpdateResponseType.Instance);
        }

        /// <summary>
        /// Update revision number
        /// </summary>
        /// <param name="updateRevision"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> UpdateRevisionHandler(UpdateRevision updateRevision)
        {
            generic_i2c.ReadData rd = new generic_i2c.ReadData();
            rd.Body.I2CAddress = _state.I2CAddress;
            rd.Body.RegisterAddress = REVISION_REGISTER;
            rd.Body.NumBytes = 1;

            _i2cPort.Post(rd);

            yield return Arbiter.Choice(
                rd.ResponsePort,
                delegate(generic_i2c.ReturnData returnData)
                {
                    // The raw revision byte is stored without conversion.
                    _state.SoftwareRevision = returnData.Data[0];
                    _state.Timestamp = DateTime.Now;
                },
                delegate(Fault f)
                {
                    LogError("SD21 failed to update revision " + f);
                });
            // As with the battery read, the reply is success even after a fault.
            updateRevision.ResponsePort.Post(DefaultUpdateResponseType.Instance);
        }

        #endregion SD21 specific handlers


        #endregion DsspOperation handlers


        #region Private and Helper methods

        /// <summary>
        /// Converts a raw battery reading to volts
        /// </summary>
        /// <param name="rawReading"></param>
        /// <returns></returns>
        private double BatteryReadingToVolts(byte rawReading)
        {
            // The raw byte is scaled linearly: for example, a reading of 200 gives 200 * 39 / 1000
            // = 7.8 volts, and the largest reading, 255, gives 9.945.
            return rawReading * 39.0/1000.0;
        }

        /// <summary>
        /// True if the servo's speed and position registers lie
        /// below the board's status registers.
        /// </summary>
        /// <param name="servoIndex"></param>
        /// <returns></returns>
        private static bool IsValidServoIndex(int servoIndex)
        {
            // The highest register a servo uses, index*3+2, must stay below 64. Index 20 gives 62
            // and passes; index 21 gives 65 and fails, so exactly 21 servos (0 to 20) are valid.
            // Negative indexes are rejected by the first test.
            return servoIndex >= 0 && servoIndex * 3 + 2 < REVISION_REGISTER;
        }


        /// <summary>
        /// Pass in a SetServoPositionRequest, 
        /// get it out with the position clamped to the min/max values
        /// in the state.
        /// </summary>
        /// <param name="setServoPositionRequest"></param>
        /// <returns></returns>
        private SetServoPositionRequest ValidateServoPosition(SetServoPositionRequest setServoPositionRequest)
        {
            // Max is tested first and only one bound is applied. With Min 200 and Max 100, a
            // position of 150 becomes 100, while 50 becomes 200.
            if (setServoPositionRequest.Position > _state.Servos[setServoPositionRequest.ServoIndex].Max)
            {
                setServoPositionRequest.Position = _state.Servos[setServoPositionRequest.ServoIndex].Max;
            }
            else if(setServoPositionRequest.Position < _state.Servos[setServoPositionRequest.ServoIndex].Min)
            {
                setServoPositionRequest.Position = _state.Servos[setServoPositionRequest.ServoIndex].Min;
            }
            
            // The request passed in is returned with its Position changed, and the caller uses it
            // for both the register write and the state update.
            return setServoPositionRequest;
        }

        #endregion Private and Helper methods


    }
}
