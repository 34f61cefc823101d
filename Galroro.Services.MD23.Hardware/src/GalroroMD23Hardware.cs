using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Ccr.Core;
using dssp = Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using Microsoft.Dss.Services.SubscriptionManager;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Galroro.Services.MD23.Hardware;
using Generic.Protocols.I2C.Proxy;
using System.Globalization;

namespace Galroro.Services.MD23.Hardware
{
    /// <summary>
    /// Wraps a Galroro MD23 Driver
    /// </summary>
    [DisplayName("Galroro MD23Hardware")]
    [Description("Controls two motors and two encoders.")]
    [Contract(Contract.Identifier)]
    public class GalroroMD23Hardware : DsspServiceBase
    {
        #region Private members

        [InitialStatePartner(Optional = true, ServiceUri = @"store\Galroro.Services.MD23.Hardware.xml")]
        [ServiceState(StateTransform = @"Galroro.Services.MD23.Hardware.MD23Hardware.xslt")]
        private MD23HardwareState _state = new MD23HardwareState();

        [Partner("GenericI2C", Contract = Generic.Protocols.I2C.Proxy.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.UseExisting, Optional = false)]
        private GenericI2COperations _i2cPort = new GenericI2COperations();

        [SubscriptionManagerPartner]
        private SubscriptionManagerPort subMgrPort = new SubscriptionManagerPort();

        [ServicePort("/MD23Hardware", AllowMultipleInstances = false)]
        private MD23HardwareOperations _mainPort = new MD23HardwareOperations();

        private Port<PollDevice> _pollingPort = new Port<PollDevice>();
        InternalPort _internalPort = new InternalPort();

        private Microsoft.Dss.Core.DsspHttpUtilities.DsspHttpUtilitiesPort _httpUtilities =
                                    new Microsoft.Dss.Core.DsspHttpUtilities.DsspHttpUtilitiesPort();
        #endregion
        /// <summary>
        /// Service constructor
        /// </summary>
        public GalroroMD23Hardware(dssp.DsspServiceCreationPort creationPort) :
            base(creationPort)
        {
        }

        /// <summary>
        /// Service start
        /// </summary>
        protected override void Start()
        {
            //	Initialise the Device State
            if (this._state == null)
            {
                // The state is rebuilt only when no stored initial state was loaded. A loaded
                // state keeps its own values and is not saved again.
                this._state =
                    new MD23HardwareState();

                this._state.AccelerationRate = 0x05; // fairly response, smooth acceleration


                this._state.Enabled = true;

                this._state.Delay = 250;

                this._state.AutomaticMotorTimeout = true;

                this._state.AutomaticSpeed = true;

                this._state.Motors = new Motor[]{
                new Motor(),
                new Motor()};
                // 128 is the stop value in unsigned format, so the motors are recorded as stopped.
                this._state.Motors[0].Power = 128; // not sensed immediately - only commands
                this._state.Motors[0].Current = 0;
                this._state.Motors[0].EncoderTicks = 0;
                this._state.Motors[1].Power = 128; // not sensed immediately - only commands
                this._state.Motors[1].Current = 0;
                this._state.Motors[1].EncoderTicks = 0;
                // Saving here writes the defaults to the store, so later starts load them instead
                // of taking this branch.
                base.SaveState(this._state);
            }

            base.ActivateDsspOperationHandlers();

            // UpdateSensors runs exclusively so that state writes never overlap the main-port
            // handlers. Polling and the timer run concurrently because they only talk to the bus
            // and post messages.
            MainPortInterleave.CombineWith(
                    new Interleave(
                        new TeardownReceiverGroup(),
                        new ExclusiveReceiverGroup(
                            Arbiter.ReceiveWithIterator<UpdateSensors>(true, _internalPort, UpdateSensorsHandler)
                        ),
                        new ConcurrentReceiverGroup(
                            Arbiter.ReceiveWithIterator<PollDevice>(true, this._pollingPort, this.PollDeviceHandler),
                            Arbiter.ReceiveWithIterator<DateTime>(true, _internalPort, TimerHandler)
                        )
                    )
                );

            // create http service to publish xslt
            // Listen on the main port for requests and call the appropriate handler.
            _httpUtilities = Microsoft.Dss.Core.DsspHttpUtilities.DsspHttpUtilitiesService.Create(base.Environment);
            base.MountEmbeddedResources("/MD23Hardware");
            base.DirectoryInsert();

            // This post starts the single timer chain. Each TimerHandler run re-arms the next one,
            // so a second post here or elsewhere would start a parallel chain.
            if (_state.Enabled)
                _internalPort.Post(System.DateTime.Now);


            // The device powers up with mode 0 and both automatic settings on. The configuration
            // is sent only when the state differs from those defaults.
            if ((this._state.Mode != 0) ||
                this._state.AutomaticSpeed != true ||
                this._state.AutomaticMotorTimeout != true)
            {
                // send correct configuration if not the default
                SetConfiguration setConfigurationMessage =
                    new SetConfiguration(this._state.Mode, _state.AutomaticSpeed, _state.AutomaticMotorTimeout);
                //		send a message	to the handler with an invalid response port, causing failures to be ignored (in this case)
                setConfigurationMessage.ResponsePort = null;
                // This is spawned directly instead of being posted to the main port, so it runs
                // outside the exclusive interleave, alongside any early requests.
                SpawnIterator<SetConfiguration>(setConfigurationMessage, SetConfigurationHandler);
            }

            // display HTTP service Uri
            LogInfo(LogGroups.Console, "Service uri: " + base.ServiceInfo.HttpUri());
        }

        /// <summary>
        /// Apply sensor readings to the state and notify subscribers of the changed sensors
        /// </summary>
        /// <param name="updateSensors"></param>
        /// <returns></returns>
        public IEnumerator<ITask> UpdateSensorsHandler(UpdateSensors updateSensors)
        {
            List<string> changedSensors = new List<string>();
            // The timestamp is updated on every sensor update, even when nothing changed and no
            // notification is sent.
            _state.Timestamp = DateTime.Now;

            foreach (SensorUpdate sensorUpdate in updateSensors.Body.Updates)
            {
                switch (sensorUpdate.Definition.Type)
                {
                    case "ENCODER":
                        // Encoders are always reported as changed, even when the count is
                        // unchanged. Encoder subscribers therefore get a notification on every
                        // successful poll.
                        changedSensors.Add(sensorUpdate.Definition.Type + sensorUpdate.Definition.Port.ToString());
                        // Port is used directly as a motor index, so it must be 0 or 1 for the
                        // two-element Motors array.
                        _state.Motors[sensorUpdate.Definition.Port].EncoderTicks = sensorUpdate.Value;
                        break;
                    case "POWER":
                        if (_state.Motors[sensorUpdate.Definition.Port].Power != (byte)sensorUpdate.Value)
                        {
                            changedSensors.Add(sensorUpdate.Definition.Type + sensorUpdate.Definition.Port.ToString());
                            _state.Motors[sensorUpdate.Definition.Port].Power = (byte)sensorUpdate.Value;
                        }
                        break;
                    case "CURRENT":
                        {
                            // device reports current in tenths of an amp
                            double current = Math.Round(sensorUpdate.Value / 10.0, 1);
                            // Current is in tenths of an amp after rounding, so a raw value of 25
                            // is stored as 2.5. Rounding to one place keeps the exact comparison
                            // stable.
                            if (_state.Motors[sensorUpdate.Definition.Port].Current != current)
                            {
                                changedSensors.Add(sensorUpdate.Definition.Type + sensorUpdate.Definition.Port.ToString());
                                _state.Motors[sensorUpdate.Definition.Port].Current = current;
                            }
                        }
                        break;
                    case "BATTERY":
                        {
                            // device reports battery voltage in tenths of a volt
                            double voltage = Math.Round(sensorUpdate.Value / 10.0, 1);
                            if (_state.BatteryVoltage != voltage)
                            {
                                // Battery has only port 0, so its selector is always "BATTERY0".
                                changedSensors.Add(sensorUpdate.Definition.Type + sensorUpdate.Definition.Port.ToString());
                                _state.BatteryVoltage = voltage;
                            }
                        }
                        break;
                }
            }

            if (changedSensors.Count > 0)
            {
                // selective subscribers get the changed sensors, others get the whole state
                subMgrPort.Post(new Submit(_state, DsspActions.ReplaceRequest, changedSensors.ToArray()));
                // Both posts are needed. The first reaches only subscribers whose query matches
                // one of the changed selectors, and the second reaches plain subscribers with the
                // full state.
                subMgrPort.Post(new Submit(_state, DsspActions.ReplaceRequest));
            }

            if (updateSensors.ResponsePort != null)
            {
                updateSensors.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            }
            yield break;
        }

        /// <summary>
        /// Poll Encoders
        /// </summary>
        /// <returns></returns>
        public IEnumerator<ITask> PollDeviceHandler(PollDevice pollDevice)
        {
            ReadData readEncoder = new ReadData();
            readEncoder.Body.I2CAddress = _state.I2CAddress;
            // The 11-byte read runs from ENC1A: bytes 0-3 hold encoder 1, bytes 4-7 encoder 2,
            // byte 8 the battery, and bytes 9-10 the two motor currents. The indexes used in the
            // success branch depend on this layout.
            readEncoder.Body.RegisterAddress = MD23Registers.ENC1A; // starting at the beginning of the block - discard unwanted bytes
            readEncoder.Body.NumBytes = 11; // Encoder 1 and 2, battery and both currents
            _i2cPort.Post(readEncoder);

            //wait for either a valid response or fault
            yield return Arbiter.Choice(
              readEncoder.ResponsePort,
              delegate(ReturnData returnData)
              {
                  int i, j;

                  //  Pull out Encoder 1 in Big Endian format
                  i = returnData.Data[0] * 0x01000000 + returnData.Data[1] * 0x010000 + returnData.Data[2] * 0x0100 + returnData.Data[3] * 1;
                  // Pull out Encoder 2 in Big Endian format
                  j = returnData.Data[4] * 0x01000000 + returnData.Data[5] * 0x010000 + returnData.Data[6] * 0x0100 + returnData.Data[7] * 1;
                  SensorUpdates sensorUpdates = new SensorUpdates();
                  sensorUpdates.Updates.Add(new SensorUpdate(new SensorDefinition("ENCODER", 0), i));
                  sensorUpdates.Updates.Add(new SensorUpdate(new SensorDefinition("ENCODER", 1), j));
                  // The currents come from bytes 9 and 10, after the battery byte, so the sensor
                  // list order differs from the byte order.
                  sensorUpdates.Updates.Add(new SensorUpdate(new SensorDefinition("CURRENT", 0), (int)returnData.Data[9]));
                  sensorUpdates.Updates.Add(new SensorUpdate(new SensorDefinition("CURRENT", 1), (int)returnData.Data[10]));
                  sensorUpdates.Updates.Add(new SensorUpdate(new SensorDefinition("BATTERY", 0), (int)returnData.Data[8]));
                  // A reply always carries all five readings. UpdateSensorsHandler decides which
                  // of them count as changed.
                  pollDevice.ResponsePort.Post(sensorUpdates);
              },
              failure =>
              {
                  LogError("Poll Encoders Fault: " + failure.ToString());
                  // The fault goes back to TimerHandler, which only logs it. The timer is re-armed
                  // either way, so one failed read does not stop polling.
                  pollDevice.ResponsePort.Post(failure);
              });
        }

        /// <summary>
        /// Timer Handler for polling the device
        /// </summary>
        /// <param name="signal"></param>
        private IEnumerator<ITask> TimerHandler(DateTime signal)
        {
            // When disabled, the handler returns without re-arming, so the chain ends. Only
            // EnableHandler can start it again.
            if (_state.Enabled)
            {
                // send a message to the polling port (which will invoke the main handler below) when a SensorUpdate is send to it
                PollDevice pollDevice = new PollDevice();
                _pollingPort.Post(pollDevice);

                yield return Arbiter.Choice(
                    pollDevice.ResponsePort,
                    delegate(SensorUpdates sensorUpdates)
                    {
                        // reformat the message and insert it into the internal queue which is exclusive
                        UpdateSensors updateSensors = new UpdateSensors(sensorUpdates);
                        _internalPort.Post(updateSensors);
                    },
                    delegate(Fault failure)
                    {
                        LogError("Failure in MD23 Timer Handler " + failure.ToString());
                    }
                    );

                // cause a small delay in the polling so that the poll interval becomes the programmed time when motors are being
                // commanded as each command sends an I2C packet to the device, holding back the polling response which waits for
                // devices to reply in the I2C controller.
                Activate(Arbiter.Receive<DateTime>(false, TimeoutPort(_state.Delay), delegate(DateTime time)
              {
                  _internalPort.Post(time);
              }));
            }
        }

        /// <summary>
        /// Set Motor Power in unsigned format
        /// </summary>
        /// <param name="setMotorPower"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SetMotorPowerHandler(SetMotorPower setMotorPower)
        {
            // The motor id doubles as the register address, 0 or 1, so it must be range-checked
            // before any write.
            if (setMotorPower.Body.MotorID < 0 || setMotorPower.Body.MotorID >= this._state.Motors.Length)
            {
                setMotorPower.ResponsePort.Post(Fault.FromCodeSubcodeReason(
                    FaultCodes.Receiver, DsspFaultCodes.OperationFailed, "Invalid motor id"));
                yield break;
            }

            WriteData writeData = new WriteData();
            writeData.Body.I2CAddress = this._state.I2CAddress;
            writeData.Body.RegisterAddress = setMotorPower.Body.MotorID;  // the MD23 Register index for motor 0-1 in unsigned format
            writeData.Body.Data = new byte[] { setMotorPower.Body.Power };    // motor power 128 = stop in unsigned format
            this._i2cPort.Post(writeData);

            // wait for a valid response or failure
            yield return Arbiter.Choice(
               writeData.ResponsePort,
               delegate(DefaultUpdateResponseType dsrt)
               {
                   // State is changed only after the bus acknowledges the write. On a fault, the
                   // stored Power keeps its old value.
                   this._state.Motors[setMotorPower.Body.MotorID].Power = setMotorPower.Body.Power; // effectively a confirmation that the command was serviced

                   // Return Status
                   setMotorPower.ResponsePort.Post(dsrt);
               },
               delegate(Fault f)
               {
                   setMotorPower.ResponsePort.Post(f);
               });
        }

        /// <summary>
        /// AllStop Handler - sets both Motors to their stop positions.
        /// </summary>
        /// <param name="allStop"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> AllStopHandler(AllStop allStop)
        {
            // invoke the Service with a default message that will perform a graceful all stop of motors
            // and may set various service states like the DriveMode in future
            SetMotorPowers allStopSetMotorPowers = new SetMotorPowers(128, 128);
            // The stop is posted rather than awaited. Because both handlers are exclusive, it runs
            // only after this one returns, so the caller's reply arrives before the motors are
            // stopped.
            _mainPort.Post(allStopSetMotorPowers);
            if (allStop.ResponsePort != null)
            {
                allStop.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            }
            yield break;
        }

        /// <summary>
        /// Set Motor Power in unsigned format
        /// </summary>
        /// <param name="setMotorPowers"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SetMotorPowersHandler(SetMotorPowers setMotorPowers)
        {
            WriteData writeData = new WriteData();
            writeData.Body.I2CAddress = this._state.I2CAddress;
            // Writing two bytes from SPEED1 fills both speed registers in one bus transaction, so
            // the two motors change together.
            writeData.Body.RegisterAddress = MD23Registers.SPEED1; // the MD23 Register index for both motors in unsigned format to get both register in a single write setting
            writeData.Body.Data = new byte[] { setMotorPowers.Body.Power1, setMotorPowers.Body.Power2 };    // motor power 128 = stop in unsigned format
            this._i2cPort.Post(writeData);

            // wait for a valid response or failure
            yield return Arbiter.Choice(
               writeData.ResponsePort,
               delegate(DefaultUpdateResponseType dsrt)
               {
                   this._state.Motors[0].Power = setMotorPowers.Body.Power1; // effectively a confirmation that the command was serviced
                   this._state.Motors[1].Power = setMotorPowers.Body.Power2;
                   if (setMotorPowers.ResponsePort != null)
                   {
                       // Return Status
                       setMotorPowers.ResponsePort.Post(dsrt);
                   }
               },
               delegate(Fault f)
               {
                   if (setMotorPowers.ResponsePort != null)
                   {
                       setMotorPowers.ResponsePort.Post(f);
                   }
               });
        }

        /// <summary>
        /// Set Speed and Turn in unsigned format
        /// </summary>
        /// <param name="setSpeedAndTurn"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SetSpeedAndTurnHandler(SetSpeedAndTurn setSpeedAndTurn)
        {
            WriteData writeData = new WriteData();
            writeData.Body.I2CAddress = this._state.I2CAddress;
            writeData.Body.RegisterAddress = MD23Registers.SPEED1; // the MD23 Register index for motor 0 and 1 in unsigned format - the device does the rest
            writeData.Body.Data = new byte[] { setSpeedAndTurn.Body.Speed, setSpeedAndTurn.Body.Turn };    // motor power 128 = stop in unsigned format
            this._i2cPort.Post(writeData);

            // wait for a valid response or failure
            yield return Arbiter.Choice(
               writeData.ResponsePort,
               delegate(DefaultUpdateResponseType dsrt)
               {
                   // In speed-and-turn mode these registers mean speed and turn, yet they are
                   // stored in the two motors' Power fields.
                   this._state.Motors[0].Power = setSpeedAndTurn.Body.Speed; // effectively a confirmation that the command was serviced
                   this._state.Motors[1].Power = setSpeedAndTurn.Body.Turn; // effectively a confirmation that the command was serviced

                   // Return Status
                   setSpeedAndTurn.ResponsePort.Post(dsrt);
               },
               delegate(Fault f)
               {
                   setSpeedAndTurn.ResponsePort.Post(f);
               });
        }

        /// <summary>
        /// Replace Device State
        /// </summary>
        /// <param name="replace"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> ReplaceHandler(Replace replace)
        {
            // The whole state is replaced, including Enabled and Delay. No device registers are
            // written, so the hardware is not reconfigured to match.
            this._state = replace.Body;
            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);

            // send out updates
            this.subMgrPort.Post(new Submit(this._state, DsspActions.ReplaceRequest));
            yield break;
        }

        /// <summary>
        /// Subscribe Handler
        /// </summary>
        /// <param name="subscribe"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SubscribeHandler(Subscribe subscribe)
        {
            SubscribeHelper(subMgrPort, subscribe.Body, subscribe.ResponsePort);
            yield break;
        }

        /// <summary>
        /// Selective subscribe handler
        /// </summary>
        /// <param name="subscribeRequest"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SelectiveSubscribeHandler(SelectiveSubscribe subscribeRequest)
        {
            InsertSubscription sub =
                new InsertSubscription(
                    new InsertSubscriptionMessage(
                        subscribeRequest.Body.Subscriber,
                        subscribeRequest.Body.Expiration,
                        0));
            // The insertion message is created with a count of 0, so the requested notification
            // count is copied in separately.
            sub.Body.NotificationCount = subscribeRequest.Body.NotificationCount;

            // build query for all the selected sensors
            List<QueryType> queryList = new List<QueryType>();
            if (subscribeRequest.Body.Sensors == null)
            {
                // A null sensor list throws instead of replying with a fault, so the caller
                // receives no response on this port.
                throw new ArgumentNullException("subscribeRequest.Body.Sensors");
            }
            foreach (SensorDefinition sd in subscribeRequest.Body.Sensors)
            {
                LogInfo("MD23Hardware adding subscription for: " +
                    sd.Type.ToUpperInvariant() + sd.Port);
                // The type is upper-cased with an invariant port number, so "encoder" and port 1
                // become "ENCODER1", the form UpdateSensorsHandler publishes.
                string selector = sd.Type.ToUpperInvariant() + sd.Port.ToString(NumberFormatInfo.InvariantInfo);
                queryList.Add(new QueryType(new string[] { selector }));
            }
            // fill in the sensors being subscribed to
            sub.Body.QueryList = queryList.ToArray();

            subMgrPort.Post(sub);
            yield return Arbiter.Choice(
                sub.ResponsePort,
                delegate(SubscribeResponseType rsp)
                {
                    subscribeRequest.ResponsePort.Post(rsp);
                },
                delegate(Fault fault)
                {
                    subscribeRequest.ResponsePort.Post(fault);
                });
        }

        /// <summary>
        /// Set Automatic Speed - MD23 Command Register
        /// </summary>
        /// <param name="setAutomaticSpeed"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SetAutomaticSpeedHandler(SetAutomaticSpeed setAutomaticSpeed)
        {
            // only send the message if this is a new state to the device - also avoids recursion in the Handler
            // as other handlers that set the automatic cannot invoke themselves, they call this handler which
            // does the job of setting the device state.
            if (setAutomaticSpeed.Body.Enabled == this._state.AutomaticSpeed)
            {
                setAutomaticSpeed.ResponsePort.Post(DefaultUpdateResponseType.Instance);
                yield break;
            }
            const byte autoSpeedOn = 49; // 1 in ASCII
            const byte autoSpeedOff = 48; // 0 in ASCII

            // prepare a command for the I2C message
            WriteData writeData = new WriteData();
            writeData.Body.I2CAddress = this._state.I2CAddress; // get from the state
            writeData.Body.RegisterAddress = MD23Registers.COMMAND; // the MD23 Command Register
            // The command register takes 49 to turn automatic speed on and 48 to turn it off.
            writeData.Body.Data = new byte[] { (byte)(setAutomaticSpeed.Body.Enabled ? autoSpeedOn : autoSpeedOff) };    // payload for automatic speed is 49
            this._i2cPort.Post(writeData);

            // wait for a valid response or failure
            yield return Arbiter.Choice(
               writeData.ResponsePort,
               delegate(DefaultUpdateResponseType dsrt)
               {
                   this._state.AutomaticSpeed = setAutomaticSpeed.Body.Enabled;
                   // Return Status
                   setAutomaticSpeed.ResponsePort.Post(dsrt);
               },
               delegate(Fault f)
               {
                   // no need to post fault on the bus, this can only fail due to communications issues officer!
                   setAutomaticSpeed.ResponsePort.Post(f);
               });
        }

        /// <summary>
        /// Set AutomaticMotor Timeout - MD23 Command Register
        /// </summary>
        /// <param name="setAutomaticMotorTimeout"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SetAutomaticMotorTimeoutHandler(SetAutomaticMotorTimeout setAutomaticMotorTimeout)
        {
            // only send the message if this is a new state to the device - also avoids recursion in the Handler
            // as other handlers that set the automatic cannot invoke themselves, they call this handler which
            // does the job of setting the device state.
            if (setAutomaticMotorTimeout.Body.Enabled == this._state.AutomaticMotorTimeout)
            {
                setAutomaticMotorTimeout.ResponsePort.Post(DefaultUpdateResponseType.Instance);
                yield break;
            }
            const byte autoTimeoutOn = 51; // 3 in ASCII
            const byte autoTimeoutOff = 50; // 2 in ASCII

            // prepare a command for the I2C message
            WriteData writeData = new WriteData();
            writeData.Body.I2CAddress = this._state.I2CAddress; // get from the state
            writeData.Body.RegisterAddress = MD23Registers.COMMAND; // the MD23 Command Register
            // The command register takes 51 to turn the automatic motor timeout on and 50 to turn
            // it off.
            writeData.Body.Data = new byte[] { (byte)(setAutomaticMotorTimeout.Body.Enabled ? autoTimeoutOn : autoTimeoutOff) };    // payload for automatic motor timeout is 51
            this._i2cPort.Post(writeData);

            // wait for a valid response or failure
            yield return Arbiter.Choice(
               writeData.ResponsePort,
               delegate(DefaultUpdateResponseType dsrt)
               {
                   this._state.AutomaticMotorTimeout = setAutomaticMotorTimeout.Body.Enabled;
                   // Return Status
                   if (setAutomaticMotorTimeout.ResponsePort != null)
                   {
                       setAutomaticMotorTimeout.ResponsePort.Post(dsrt);
                   }
               },
               delegate(Fault f)
               {
                   // no need to post fault on the bus, this can only fail due to communications issues officer!
                   if (setAutomaticMotorTimeout.ResponsePort != null)
                   {
                       setAutomaticMotorTimeout.ResponsePort.Post(f);
                   }
               });
        }

        /// <summary>
        /// Set the poll delay
        /// </summary>
        /// <param name="setPollDelay"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SetPollDelayHandler(SetPollDelay setPollDelay)
        {
            // No range check is applied. The value is used directly as the timer interval on the
            // next poll.
            this._state.Delay = setPollDelay.Body.Delay;
            if (setPollDelay.ResponsePort != null)
                setPollDelay.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            yield break;
        }

        /// <summary>
        /// Set Acceleration Rate - MD23 Acceleration Rate Register
        /// </summary>
        /// <param name="setAccelerationRate"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SetAccelerationRateHandler(SetAccelerationRate setAccelerationRate)
        {
            // prepare a command for the I2C message
            WriteData writeData = new WriteData();
            writeData.Body.I2CAddress = this._state.I2CAddress; // get from the state
            writeData.Body.RegisterAddress = MD23Registers.ACCELERATION_RATE; // the MD23 Acceleration Rate Register
            writeData.Body.Data = new byte[] { setAccelerationRate.Body.AccelerationRate };    // assign desired data for the device, in this case the acceleration rate
            this._i2cPort.Post(writeData);

            // wait for a valid response or failure
            yield return Arbiter.Choice(
               writeData.ResponsePort,
               delegate(DefaultUpdateResponseType dsrt)
               {
                   this._state.AccelerationRate = setAccelerationRate.Body.AccelerationRate;
                   // Return Status
                   if (setAccelerationRate.ResponsePort != null)
                   {
                       setAccelerationRate.ResponsePort.Post(DefaultUpdateResponseType.Instance);
                   }
               },
               delegate(Fault f)
               {
                   LogError("Failed to set acceleration rate");
                   if (setAccelerationRate.ResponsePort != null)
                   {
                       setAccelerationRate.ResponsePort.Post(f);
                   }
               });
        }

        /// <summary>
        /// Reset Encoders Handler - MD23 Command Register
        /// </summary>
        /// <param name="resetEncoders"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> ResetEncodersHandler(ResetEncoders resetEncoders)
        {
            // prepare a command for the I2C message
            WriteData writeData = new WriteData();
            writeData.Body.I2CAddress = this._state.I2CAddress; // get from the state
            writeData.Body.RegisterAddress = MD23Registers.COMMAND; // the MD23 Command Register
            // 32 is the command byte that resets both encoder counters.
            writeData.Body.Data = new byte[] { 32 };    // command to reset motor encoders
            this._i2cPort.Post(writeData);

            // wait for a valid response or failure
            yield return Arbiter.Choice(
               writeData.ResponsePort,
               delegate(DefaultUpdateResponseType dsrt)
               {
                   // Zeroing the counts locally makes the state match before the next poll reads
                   // them back.
                   _state.Motors[0].EncoderTicks = 0;
                   _state.Motors[1].EncoderTicks = 0;

                   // Return Status
                   if (resetEncoders.ResponsePort != null)
                   {
                       resetEncoders.ResponsePort.Post(DefaultUpdateResponseType.Instance);
                   }
               },
               delegate(Fault f)
               {
                   LogError("MD23: Failed to set reset encoders");
                   if (resetEncoders.ResponsePort != null)
                   {
                       resetEncoders.ResponsePort.Post(f);
                   }
               });
        }

        /// <summary>
        /// Enable Handler - starts or stops the polling of the device
        /// </summary>
        /// <param name="enable"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> EnableHandler(Enable enable)
        {
            // The timer is restarted only on a disabled-to-enabled transition. Enabling while
            // already enabled must not post, because that would add a second polling chain.
            if (!this._state.Enabled && enable.Body.Enabled)
            {
                this._state.Enabled = enable.Body.Enabled;
                // polling was stopped, kick off the timer again
                _internalPort.Post(System.DateTime.Now);
            }
            else
            {
                this._state.Enabled = enable.Body.Enabled;
            }

            if (enable.ResponsePort != null)
            {
                enable.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            }
            yield break;
        }

        /// <summary>
        /// Set Configuration Handler - MD23 Mode and Command Registers
        /// </summary>
        /// <param name="setConfiguration"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SetConfigurationHandler(SetConfiguration setConfiguration)
        {
            // prepare the mode for the I2C message
            WriteData writeData = new WriteData();
            writeData.Body.I2CAddress = this._state.I2CAddress; // get from the state
            writeData.Body.RegisterAddress = MD23Registers.MODE; // the MD23 Mode Register
            writeData.Body.Data = new byte[] { setConfiguration.Body.Mode };
            this._i2cPort.Post(writeData);

            // failures are ignored, the state keeps its previous value
            yield return Arbiter.Choice(
               writeData.ResponsePort,
               delegate(DefaultUpdateResponseType dsrt)
               {
                   // Each step updates state only for the write that succeeded. A fault leaves
                   // that field at its previous value and moves on to the next write.
                   this._state.Mode = setConfiguration.Body.Mode;
               },
               delegate(Fault f)
               {
               });

            // automatic speed: 1 or 0 in ASCII
            writeData.Body.RegisterAddress = MD23Registers.COMMAND; // the MD23 Command Register
            // The same message object is reused. Its register stays COMMAND for both this write
            // and the timeout write.
            writeData.Body.Data = new byte[] { (byte)(setConfiguration.Body.AutomaticSpeed ? 49 : 48) };
            this._i2cPort.Post(writeData);

            yield return Arbiter.Choice(
               writeData.ResponsePort,
               delegate(DefaultUpdateResponseType dsrt)
               {
                   this._state.AutomaticSpeed = setConfiguration.Body.AutomaticSpeed;
               },
               delegate(Fault f)
               {
               });

            // automatic motor timeout: 3 or 2 in ASCII
            writeData.Body.Data = new byte[] { (byte)(setConfiguration.Body.AutomaticMotorTimeout ? 51 : 50) };
            this._i2cPort.Post(writeData);

            yield return Arbiter.Choice(
               writeData.ResponsePort,
               delegate(DefaultUpdateResponseType dsrt)
               {
                   this._state.AutomaticMotorTimeout = setConfiguration.Body.AutomaticMotorTimeout;
               },
               delegate(Fault f)
               {
               });

            // Return Status
            if (setConfiguration.ResponsePort != null)
            {
                // Success is always reported, even if every bus write failed.
                setConfiguration.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            }
        }

        /// <summary>
        /// Http Post Handler
        /// </summary>
        /// <param name="httpPost"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public void HttpPostHandler(Microsoft.Dss.Core.DsspHttp.HttpPost httpPost)
        {
            // The form's requests go to this service's own exclusive handlers and are waited for,
            // so the waiting runs outside the interleave.
            SpawnIterator(httpPost, HttpPostIterator);
        }

        IEnumerator<ITask> HttpPostIterator(Microsoft.Dss.Core.DsspHttp.HttpPost httpPost)
        {
            // take action based on the fields sent by the form and redisplay the xslt
            Microsoft.Dss.Core.DsspHttpUtilities.ReadFormData formData =
                new Microsoft.Dss.Core.DsspHttpUtilities.ReadFormData(httpPost.Body.Context.Request);
            _httpUtilities.Post(formData);

            W3C.Soap.Fault fault = null;
            System.Collections.Specialized.NameValueCollection collection = null;
            yield return
            Arbiter.Choice(
                    formData.ResponsePort,
                    delegate(System.Collections.Specialized.NameValueCollection success)
                    {
                        collection = success;
                    },
                    delegate(System.Exception e)
                    {
                        fault = W3C.Soap.Fault.FromException(e);
                        LogError(e);
                    },
                    delegate(W3C.Soap.Fault f)
                    {
                        fault = f;
                        LogError((System.Xml.XmlQualifiedName)null, "Unable to perform post operation", fault);
                    });

            // get the driver state from the form etc.
            if (collection != null)
            {
                // Form fields are checked in a fixed order: power, then delay, then mode, then
                // action. Only the first one present is acted on.
                string mode = collection["mode"];
                string automaticSpeed = collection["automaticspeed"];
                string automaticMotorTimeout = collection["automaticmotortimeout"];
                string action = collection["action"];
                string value = collection["value"];
                string amount = collection["amount"];
                string motorPower1 = collection["motorpower1"];
                string motorPower2 = collection["motorpower2"];
                string power = collection["power"];
                string delay = collection["delay"];

                if (power != null)
                {
                    byte p1;
                    try
                    {
                        // Convert.ToByte on a null string returns 0 and does not throw. The catch
                        // applies only to text that is not a number or is out of range.
                        p1 = Convert.ToByte(power);
                    }
                    catch // provide a default value when errors occur - this is only for the gui
                    {
                        p1 = 128;
                    }
                    SetMotorPowers setMotorPowers = new SetMotorPowers(p1, p1);
                    _mainPort.Post(setMotorPowers);
                    // Waiting on the Choice lets the change finish before the page is redrawn with
                    // the state. Whatever the outcome, it is not inspected.
                    yield return (Choice)setMotorPowers.ResponsePort;
                }
                else if (delay != null)
                {
                    ushort d;
                    try
                    {
                        // Delay from this field may be up to 65535. The EnableControl action
                        // parses the same field as a byte, where values above 255 fall back to
                        // 250.
                        d = Convert.ToUInt16(delay);
                    }
                    catch // provide a default value when errors occur - this is only for the gui
                    {
                        d = 250;
                    }
                    SetPollDelay setDelay = new SetPollDelay(d);
                    _mainPort.Post(setDelay);
                    yield return (Choice)setDelay.ResponsePort;
                }
                else if (mode != null)
                {
                    byte _mode;
                    bool _automaticSpeed;
                    bool _automaticMotorTimeout;
                    try
                    {
                        _mode = Convert.ToByte(mode);
                    }
                    catch
                    {
                        _mode = _state.Mode;
                    }
                    try
                    {
                        // Convert.ToBoolean returns false for a missing field. The state value is
                        // kept only when the text is present but is not "True" or "False".
                        _automaticSpeed = Convert.ToBoolean(automaticSpeed);
                    }
                    catch
                    {
                        _automaticSpeed = _state.AutomaticSpeed;
                    }
                    try
                    {
                        _automaticMotorTimeout = Convert.ToBoolean(automaticMotorTimeout);
                    }
                    catch
                    {
                        _automaticMotorTimeout = _state.AutomaticMotorTimeout;
                    }
                    SetConfiguration setConfiguration = new SetConfiguration(_mode, _automaticSpeed, _automaticMotorTimeout);
                    _mainPort.Post(setConfiguration);
                    yield return (Choice)setConfiguration.ResponsePort;
                }
                else if (action != null)
                {
                    byte _amount;
                    try
                    {
                        _amount = Convert.ToByte(amount);
                    }
                    catch
                    {
                        // An amount that is unparseable or out of range becomes 255. A missing
                        // amount becomes 0.
                        _amount = 255;
                    }
                    switch (action)
                    {
                        case "EnableControl":
                            byte d;
                            try
                            {
                                d = Convert.ToByte(delay);
                            }
                            catch // provide a default value when errors occur - this is only for the gui
                            {
                                d = 250;
                            }
                            SetPollDelay setDelay = new SetPollDelay(d);
                            _mainPort.Post(setDelay);
                            // The poll delay is set before Enable, so a restarted timer uses the
                            // new delay from its first cycle.
                            yield return (Choice)setDelay.ResponsePort;
                            Enable enable = new Enable(Convert.ToBoolean(value));
                            _mainPort.Post(enable);
                            yield return (Choice)enable.ResponsePort;
                            break;
                        case "ResetEncoders":
                            ResetEncoders resetEncoders = new ResetEncoders();
                            _mainPort.Post(resetEncoders);
                            yield return (Choice)resetEncoders.ResponsePort;
                            break;
                        case "SetMotorPowers":
                            byte p1, p2;

                            try
                            {
                                // A missing motorpower field converts to 0, not 128. The stop
                                // value applies only to text that fails to parse.
                                p1 = Convert.ToByte(motorPower1);
                            }
                            catch // provide a default value when errors occur - this is only for the gui
                            {
                                p1 = 128;
                            }

                            try
                            {
                                p2 = Convert.ToByte(motorPower2);
                            }
                            catch // provide a default value when errors occur - this is only for the gui
                            {
                                p2 = 128;
                            }
                            SetMotorPowers setMotorPowers = new SetMotorPowers(p1, p2);
                            _mainPort.Post(setMotorPowers);
                            yield return (Choice)setMotorPowers.ResponsePort;
                            break;
                        case "Stop":
                            AllStop allStop = new AllStop();
                            _mainPort.Post(allStop);
                            yield return (Choice)allStop.ResponsePort;
                            break;
                        default:
                            LogError("InfraredSharp Service: Unmatched value for POST action:" + action);
                            break;
                    }
                }
            }

            // The form page is returned with the current state whether or not the action succeeded
            // or the form could be read.
            HttpPostSuccess(httpPost);
        }

        /// <summary>
        /// Post a success outcome for the POST request to this service
        /// </summary>
        /// <param name="httpPost"></param>
        void HttpPostSuccess(Microsoft.Dss.Core.DsspHttp.HttpPost httpPost)
        {
            Microsoft.Dss.Core.DsspHttp.HttpResponseType response =
                new Microsoft.Dss.Core.DsspHttp.HttpResponseType(
                // HttpStatusCode
                    System.Net.HttpStatusCode.OK,
                // state
                    _state,
                // XSLT document for transforming the output
                    "/resources/MD23Hardware/Galroro.Services.MD23.Hardware.MD23Hardware.xslt");
            httpPost.ResponsePort.Post(response);
        }

        /// <summary>
        /// Post a failure outcome to the waiting client
        /// </summary>
        /// <param name="httpPost"></param>
        /// <param name="failureReason"></param>
        static void HttpPostFailure(Microsoft.Dss.Core.DsspHttp.HttpPost httpPost, string failureReason)
        {
            Microsoft.Dss.Core.DsspHttp.HttpResponseType response =
                new Microsoft.Dss.Core.DsspHttp.HttpResponseType(
                // HttpStatusCode
                    System.Net.HttpStatusCode.ExpectationFailed,
                // failure document
                    Fault.FromCodeSubcodeReason(
                        FaultCodes.Receiver, DsspFaultCodes.OperationFailed, failureReason));

            httpPost.ResponsePort.Post(response);
        }
    }
}
