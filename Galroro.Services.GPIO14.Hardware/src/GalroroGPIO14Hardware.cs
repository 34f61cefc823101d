/*
 * Runs a DSS service that polls an I2C general-purpose IO board through a generic I2C partner
 * service and publishes its digital and analogue readings to subscribers. Start loads or creates
 * the state, sends a firmware read and a mode write to the device, then adds a timer port and an
 * internal hardware port to the main interleave as concurrent receivers. Each timer tick posts
 * UpdateSensors to the internal port, where UpdateSensorsHandler performs the enabled I2C reads
 * and returns a new GPIOState. The tick forwards that reading to the main port as SensorInput, and
 * SensorInputHandler merges it into the shared state and notifies subscribers. Replace swaps the
 * whole state and can restart the tick chain.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using xml = System.Xml;
using Microsoft.Dss.Services.SubscriptionManager;
using Generic.Protocols.I2C.Proxy;

namespace Galroro.Services.GPIO14.Hardware
{
	/// <summary>
	/// Service state, partner ports and polling bookkeeping live in instance fields, and the
	/// handlers on the main port and on both internal ports all read and write _state.
	/// </summary>
	[DisplayName("Galroro GPIO14Hardware")]
	[Description("Controls a number of general purpose IO modules.")]
	[Contract("http://www.robot-electronics.co.uk/2006/10/gpio14hardware.html")]
	public class GalroroGPIO14Hardware : DsspServiceBase
	{
		/// <summary>
		/// Service State
		/// </summary>
		[ServiceState]
		[InitialStatePartner(Optional = true, ServiceUri = "store\\Galroro.Services.GPIO14.Hardware.xml")]
		private StateType _state = null;

		/// <summary>
		/// Set by the response delegates in ConnectToGPIO14: true after a successful firmware read
		/// or mode write, false after a fault from either.
		/// </summary>
		private Boolean Initialized = false;

		/// <summary>
		/// I2C transport partner. Every ReadData and WriteData in this service is posted here and
		/// answered on that message's own ResponsePort.
		/// </summary>
		[Partner("GenericI2C", Contract = "http://www.tempuri.com/2006/10/generici2c.html", CreationPolicy = PartnerCreationPolicy.CreateAlways, Optional = false)]
		private GenericI2COperations _i2cPort = new GenericI2COperations();

		/// <summary>
		/// Receives the Submit notifications from SensorInputHandler and the subscriptions inserted
		/// by both subscribe handlers.
		/// </summary>
		[SubscriptionManagerPartner]
		private SubscriptionManagerPort _subMgrPort = new SubscriptionManagerPort();

		/// <summary>
		/// Besides external requests, this port also receives the SensorInput messages posted by
		/// TimerHandler, so polled readings go through the same handler as external ones.
		/// </summary>
		[ServicePort("/GPIO14Hardware", AllowMultipleInstances = false)]
		private GPIO14Operations _mainPort = new GPIO14Operations();

		/// <summary>
		/// _hardwarePort
		/// Internal port to receive messages from timer. Must be different type than main port to enable
		/// concurrent receive.
		/// </summary>
		private HardwareOperations _hardwarePort = new HardwareOperations();

		/// <summary>
		///This port passes signal to initiate polling 
		/// </summary>
		private Port<DateTime> _timerPort = new Port<DateTime>();

		// A count of the number of unprocessed requests, to ensure that the port doesn't get swamped
		// with update requests.
		private Int32 RequestPending = 0;

		// Counts the polling chains that Replace has started. A tick still pending from an older
		// chain sees a newer count and ends that chain.
		private Int32 TimerGeneration = 0;

		/// <summary>
		/// Default Service Constructor
		/// </summary>
		public GalroroGPIO14Hardware(DsspServiceCreationPort creationPort)
			: base(creationPort)
		{
		}

		/// <summary>
		/// Service Start
		/// </summary>
		protected override void Start()
		{
			// Initialize the state with default values if none have been loaded from the state store.
			if (_state == null)
			{
				// Only FirmwareVersion and Sensors are set here; the address, poll delay and
				// polling flags keep whatever StateType gives them until a Replace arrives.
				_state = new StateType();
				_state.FirmwareVersion = 0;
				_state.Sensors = new GPIOState();
                base.SaveState( _state );
			}

			// Listen on the main port for requests and call the appropriate handler.
			ActivateDsspOperationHandlers();

			// Publish the service to the local Node Directory
			DirectoryInsert();

			LogInfo("GPIO14Hardware service is waiting to connect to the device");
			LogInfo(LogGroups.Console, "Service uri: " + this.ServiceInfo.HttpUri());

			// The device requests are only posted here and their responses arrive later through
			// activated Choice receivers, so CompleteStartup runs without waiting for them.
			ConnectToGPIO14();
			CompleteStartup();
		}

		/// <summary>
		/// Sends the first tick only if the current state already has a polling flag set, then
		/// combines the timer and hardware receivers with the main interleave as a concurrent
		/// group. The tick is posted before its receiver exists, but the port queues it until the
		/// receiver takes it. Both receivers are persistent, so every later tick and UpdateSensors
		/// message is handled too.
		/// </summary>
		private void CompleteStartup()
		{
			LogInfo("GPIOHardware service is Connected to the device.");
			{
				if (Polling(_state))
				{
					_timerPort.Post(DateTime.Now);
				}
				MainPortInterleave.CombineWith(
					Arbiter.Interleave(
						new TeardownReceiverGroup(),
						new ExclusiveReceiverGroup(),
						new ConcurrentReceiverGroup(
							Arbiter.Receive(true, _timerPort, TimerHandler),
							Arbiter.ReceiveWithIterator<UpdateSensors>(true, _hardwarePort, UpdateSensorsHandler))));
			}
		}

		/// <summary>
		/// Posts two independent I2C requests: a one-byte read of register 0x00, whose value
		/// becomes FirmwareVersion, and a write of 0x80 to register 0x03. Each response is handled
		/// by its own one-time Choice, so whichever response arrives last decides Initialized. The
		/// method returns Initialized as it stands once both requests are posted, before either
		/// Choice has necessarily run.
		/// </summary>
		private Boolean ConnectToGPIO14()
		{
			// Read the firmware value.
            ReadData req = new ReadData();
			req.Body.I2CAddress = _state.I2CAddress;
			req.Body.RegisterAddress = 0x00;
			req.Body.NumBytes = 1;
			_i2cPort.Post(req);
			// Listen for the response whilst also listening for other message types. This means that
			// requests of other types can be processed whilst the response is waited for.
			Activate(
				Arbiter.Choice(req.ResponsePort,
				delegate(ReturnData bytes)
				{
					Initialized = true;
					_state.FirmwareVersion = bytes.Data[0];
				},
				delegate(W3C.Soap.Fault f)
				{
					LogError("Failed to get firmware version GPIO14 " + f.ToString());
					Initialized = false;
				}
			));

			// set the analogue mode
			WriteData wrq = new WriteData();
			wrq.Body.I2CAddress = _state.I2CAddress;
			wrq.Body.RegisterAddress = 0x03;//Write Port A
			wrq.Body.Data = new byte[] { 0x80 };// 1000 0000 - set SDA to analoge
			_i2cPort.Post(wrq);
			// Listen for the response whilst also listening for other message types. This means that
			// requests of other types can be processed whilst the response is waited for.
			Activate(
				Arbiter.Choice(wrq.ResponsePort,
				delegate(DefaultUpdateResponseType dsrt)
				{
					Initialized = true;
				},
				delegate(W3C.Soap.Fault f)
				{
					LogError("Failed to set analogue mode of GPIO14 " + f.ToString());
					Initialized = false;
				}
			));

			return Initialized;
		}


		
		/// <summary>
		/// Reads each enabled group in a fixed order, digital first and then AN_0 to AN_4, yielding
		/// until each I2C response arrives. The results go into a clone of the current sensors, so
		/// a failed read leaves that field at its previous value. Faults are only logged, so the
		/// requester still receives a GPIOState.
		/// </summary>
		public IEnumerator<ITask> UpdateSensorsHandler(UpdateSensors updateSensors)
		{
			// RequestPending counts runs between their start and their reply, so a value above
			// zero means an earlier run is still waiting on the bus; this run only logs that and
			// then continues.
			if (RequestPending > 0)
			{
				LogVerbose("GPIO dumping update request");
			}

			RequestPending++;
			GPIOState newState = (GPIOState)_state.Sensors.Clone();
      
			ReadData req = new ReadData();
			WriteData wq = new WriteData();

			// The same ReadData and WriteData objects are reconfigured and posted again for each
			// enabled group below.
			req.Body.I2CAddress = _state.I2CAddress;


			if (_state.EnableDigitalPolling)
			{
				// Reads two bytes starting at register 0x04. BitArray numbers the bits least
				// significant first within each byte, so the first byte gives indexes 0 to 7 (port
				// A) and the second gives 8 to 15 (port B). For example, data {0x05, 0x81} sets
				// BIT_A_0, BIT_A_2, BIT_B_0 and BIT_B_7 and clears every other mapped bit.
				req.Body.RegisterAddress = 0x04;
				req.Body.NumBytes = 0x02;
				_i2cPort.Post(req);

				yield return Arbiter.Choice(req.ResponsePort,
          delegate(ReturnData returnData)
          {
            // extract the bits from the sent data and convert to debug friendly data
            System.Collections.BitArray bits = new System.Collections.BitArray(returnData.Data);
            newState.BIT_A_0= bits[0];
            newState.BIT_A_1= bits[1];
            newState.BIT_A_2= bits[2];
            newState.BIT_A_3= bits[3];
            newState.BIT_A_4= bits[4];
            newState.BIT_A_5= bits[5];
            newState.BIT_A_6= bits[6];
            newState.BIT_A_7= bits[7];
            newState.BIT_B_0= bits[8];
            // Indexes 9 and 12 are not copied, so port B fields exist only for bits 0, 2, 3, 5, 6
            // and 7.
            newState.BIT_B_2= bits[10];
            newState.BIT_B_3= bits[11];
            newState.BIT_B_5= bits[13];
            newState.BIT_B_6= bits[14];
            newState.BIT_B_7= bits[15];



          },
          delegate(W3C.Soap.Fault f)
          {
            LogError("GPIO Error when trying to get port A " + f.ToString());
          }

					);
			}


			if (_state.EnableAnalogue0Polling)
			{
				// set high into register
				wq.Body.I2CAddress = _state.I2CAddress;
				// Writes command 0x03 to register 0x00 and waits for its acknowledgement before
				// reading two bytes from register 0x01. A write fault is logged and the read still
				// goes ahead.
				wq.Body.RegisterAddress = 0x00;
				wq.Body.Data = new byte[] { 0x03 };
				req.Body.I2CAddress = _state.I2CAddress;
				req.Body.RegisterAddress = 0x01;
				req.Body.NumBytes = 0x02;
				_i2cPort.Post(wq);
				yield return Arbiter.Choice(
				   wq.ResponsePort,
				   delegate(DefaultUpdateResponseType dsrt)
				   {
				   },
				   delegate(W3C.Soap.Fault f)
				   {
					   LogInfo("Fault while writting AN convertion command " + f.ToString());
				   }
					);
				_i2cPort.Post(req);
                int an_high = 0;
                int an_low = 0;
                int an_result = 0;
				yield return Arbiter.Choice(
				   req.ResponsePort,
				   delegate(ReturnData returnData)
				   {
					   an_high = (int)returnData.Data[0];
					   an_low = (int)returnData.Data[1];
					   // The high byte comes first, so data {0x02, 0x1C} gives 2 * 256 + 28 = 540.
					   an_result = (an_high * 256) + an_low;
					   newState.AN_0 = (int)(an_result);
				   },
				   delegate(W3C.Soap.Fault f)
				   {
					   LogError("error when trying to get analogue 0 High " + f.ToString());
				   }
					);

			}

			// Uses the same registers as AN_0 with command 0x04, except that the write and the
			// read are posted back to back and only the read response is awaited. AN_2 to AN_4
			// repeat this pattern with commands 0x05, 0x06 and 0x07.
			if (_state.EnableAnalogue1Polling)
			{
				// set high/low registers
				wq.Body.I2CAddress = _state.I2CAddress;
				wq.Body.RegisterAddress = 0x00;
				wq.Body.Data = new byte[] { 0x04 };
				req.Body.I2CAddress = _state.I2CAddress;
				req.Body.RegisterAddress = 0x01;
				req.Body.NumBytes = 0x02;
				_i2cPort.Post(wq);
				_i2cPort.Post(req);

				yield return Arbiter.Choice(
				   req.ResponsePort,
				   delegate(ReturnData returnData)
				   {
					   newState.AN_1 = (int)((returnData.Data[0] * 256) + returnData.Data[1]);
				   },
				   delegate(W3C.Soap.Fault f)
				   {
					   LogError("error when trying to get analogue 0 High " + f.ToString());
				   }
					);

			}

			if (_state.EnableAnalogue2Polling)
			{
				// set high/low registers
				wq.Body.I2CAddress = _state.I2CAddress;
				wq.Body.RegisterAddress = 0x00;
				wq.Body.Data = new byte[] { 0x05 };
				req.Body.I2CAddress = _state.I2CAddress;
				req.Body.RegisterAddress = 0x01;
				req.Body.NumBytes = 0x02;
				_i2cPort.Post(wq);
				_i2cPort.Post(req);

				yield return Arbiter.Choice(
				   req.ResponsePort,
				   delegate(ReturnData returnData)
				   {
					   newState.AN_2 = (int)((returnData.Data[0] * 256) + returnData.Data[1]);
				   },
				   delegate(W3C.Soap.Fault f)
				   {
					   LogError("error when trying to get analogue 0 High " + f.ToString());
				   }
					);

			}

			if (_state.EnableAnalogue3Polling)
			{
				// set high/low registers
				wq.Body.I2CAddress = _state.I2CAddress;
				wq.Body.RegisterAddress = 0x00;
				wq.Body.Data = new byte[] { 0x06 };
				req.Body.I2CAddress = _state.I2CAddress;
				req.Body.RegisterAddress = 0x01;
				req.Body.NumBytes = 0x02;
				_i2cPort.Post(wq);
				_i2cPort.Post(req);

				yield return Arbiter.Choice(
				   req.ResponsePort,
				   delegate(ReturnData returnData)
				   {
					   newState.AN_3 = (int)((returnData.Data[0] * 256) + returnData.Data[1]);
				   },
				   delegate(W3C.Soap.Fault f)
				   {
					   LogError("error when trying to get analogue 0 High " + f.ToString());
				   }
					);

			}

			if (_state.EnableAnalogue4Polling)
			{
				// set high/low registers
				wq.Body.I2CAddress = _state.I2CAddress;
				wq.Body.RegisterAddress = 0x00;
				wq.Body.Data = new byte[] { 0x07 };
				req.Body.I2CAddress = _state.I2CAddress;
				req.Body.RegisterAddress = 0x01;
				req.Body.NumBytes = 0x02;
				_i2cPort.Post(wq);
				_i2cPort.Post(req);

				yield return Arbiter.Choice(
				   req.ResponsePort,
				   delegate(ReturnData returnData)
				   {
					   newState.AN_4 = (int)((returnData.Data[0] * 256) + returnData.Data[1]);
				   },
				   delegate(W3C.Soap.Fault f)
				   {
					   LogError("error when trying to get analogue 0 High " + f.ToString());
				   }
					);

			}

      // The timestamp marks when the last enabled read finished, not when the tick that asked for
      // it fired.
      newState.Timestamp = DateTime.Now;
      
			RequestPending--;
			updateSensors.ResponsePort.Post(newState);
		}


		/// <summary>
		/// True while at least one polling flag is set.
		/// </summary>
		private static Boolean Polling(StateType state)
		{
			// CompleteStartup, TimerHandler and ReplaceHandler all use this to decide whether the
			// tick chain runs.
			return state.EnableDigitalPolling
				|| state.EnableAnalogue0Polling
				|| state.EnableAnalogue1Polling
				|| state.EnableAnalogue2Polling
				|| state.EnableAnalogue3Polling
				|| state.EnableAnalogue4Polling;
		}

		/// <summary>
		/// Each tick does one sensor read and schedules at most one next tick, which keeps a single
		/// chain of ticks spaced PollDelay apart. The UpdateSensors reply is not merged here; it is
		/// turned into a SensorInput on the main port, so merging and notifications happen in
		/// SensorInputHandler.
		/// </summary>
		private void TimerHandler(DateTime signal)
		{
			if (Polling(_state))
			{
				// Captured at tick time so the delayed post below can tell whether a Replace
				// started a new chain meanwhile. For example, suppose a chain started at
				// generation 0 is waiting and Replace turns polling off and then on. The second
				// Replace raises the generation to 1 and posts its own tick. When the old timeout
				// fires, it sees 0 != 1 and drops its tick, leaving only one chain.
				Int32 generation = TimerGeneration;

				UpdateSensors u = new UpdateSensors();
				_hardwarePort.Post(u);

				Activate(Arbiter.Choice(u.ResponsePort,
				delegate(GPIOState newState)
				{
					// Now update the DSS state.
					SensorInput sensorInput = new SensorInput();
					sensorInput.Body = newState;
					_mainPort.Post(sensorInput);
				},
				delegate(W3C.Soap.Fault failure)
				{
					// An error occurred with the update command.
					LogError("Failure waiting for the getAllRequest" + failure);
				}));

				// The next tick is scheduled only while at least one polling flag is set. Once all
				// flags are cleared the timer chain stops, until a Replace turns polling back on.
				Activate(Arbiter.Receive(false, TimeoutPort(_state.PollDelay),
					delegate(DateTime time)
					{
						if (generation == TimerGeneration)
						{
							_timerPort.Post(time);
						}
					}));
			}
		}

		/// <summary>
		/// Merges a reading into the shared sensors and then sends two notifications: a Submit
		/// filtered by the names of changed fields, and an unfiltered Submit of the whole state.
		/// </summary>
		[ServiceHandler(ServiceHandlerBehavior.Concurrent)]
		public IEnumerator<ITask> SensorInputHandler(SensorInput sensorInput)
		{
			_state.Sensors.MergeNewState(sensorInput.Body);
			if (_subMgrPort != null)
			{
        // The names collected here match the query strings that SelectiveSubscribeHandler
        // registers, which is how selective subscribers are paired with the changed fields.
        List<string> updates=new List<string>();
				{
          if( _state.Sensors.AN_0_CHANGED ) updates.Add("AN_0");
          if( _state.Sensors.AN_1_CHANGED ) updates.Add("AN_1");
          if( _state.Sensors.AN_2_CHANGED ) updates.Add("AN_2");
          if( _state.Sensors.AN_3_CHANGED ) updates.Add("AN_3");
          if( _state.Sensors.AN_4_CHANGED ) updates.Add("AN_4");
					if( _state.Sensors.BIT_A_0_CHANGED ) updates.Add("BIT_A_0");
          if( _state.Sensors.BIT_A_1_CHANGED ) updates.Add("BIT_A_1");
          if( _state.Sensors.BIT_A_2_CHANGED ) updates.Add("BIT_A_2");
          if( _state.Sensors.BIT_A_3_CHANGED ) updates.Add("BIT_A_3");
          if( _state.Sensors.BIT_A_4_CHANGED ) updates.Add("BIT_A_4");
          if( _state.Sensors.BIT_A_5_CHANGED ) updates.Add("BIT_A_5");
          if( _state.Sensors.BIT_A_6_CHANGED ) updates.Add("BIT_A_6");
          if( _state.Sensors.BIT_A_7_CHANGED ) updates.Add("BIT_A_7");
          if( _state.Sensors.BIT_B_0_CHANGED ) updates.Add("BIT_B_0");
          if( _state.Sensors.BIT_B_2_CHANGED ) updates.Add("BIT_B_2");
          if( _state.Sensors.BIT_B_3_CHANGED ) updates.Add("BIT_B_3");
          if( _state.Sensors.BIT_B_5_CHANGED ) updates.Add("BIT_B_5");
          if( _state.Sensors.BIT_B_6_CHANGED ) updates.Add("BIT_B_6");
          if( _state.Sensors.BIT_B_7_CHANGED ) updates.Add("BIT_B_7");


					// The filtered Submit is posted even when no field changed and the list is
					// empty.
					Submit submit = new Submit(
						_state, DsspActions.ReplaceRequest, updates.ToArray());
					_subMgrPort.Post(submit);

				}

				_subMgrPort.Post(new Submit(
					_state, DsspActions.ReplaceRequest));

				if (updates.Count > 0)
				{
					string str = "";
					foreach (string s in updates)
					{
						str += s + " ";
					}
					LogInfo("Notify: " + str);
				}
			}
			if (sensorInput.ResponsePort != null)
			{
				sensorInput.ResponsePort.Post(DefaultUpdateResponseType.Instance);
			}
			yield break;
		}


		/// <summary>
		/// Service Handlers
		/// </summary>
		[ServiceHandler(ServiceHandlerBehavior.Concurrent)]
		public IEnumerator<ITask> ReplaceHandler(Replace replace)
		{
			// Polling is sampled before the swap so the off-to-on transition can be detected. The
			// new body replaces the whole state, including Sensors and FirmwareVersion, and is
			// saved to the store.
			bool polling = Polling(_state);
			_state = replace.Body;
			base.SaveState(_state);
			// Polling turned on from off starts a new chain; one whose tick is still pending
			// ends at that tick.
			if (!polling && Polling(_state))
			{
				TimerGeneration++;
				_timerPort.Post(DateTime.Now);
			}
			if (replace.ResponsePort != null)
			{
				replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
			}
			yield break;
		}

		// Called when a DSSP message was received and the service path has a subscribe suffix.
		[ServiceHandler(ServiceHandlerBehavior.Concurrent)]
		public IEnumerator<ITask> SubscribeHandler(Subscribe subscribe)
		{
			// Once the subscription manager accepts the subscriber, the current state is sent to
			// that subscriber as a Replace notification, so it starts from a full snapshot. A
			// failure is only logged.
			yield return Arbiter.Choice(
				SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
				delegate(SuccessResult success)
				{
					SendNotification<Replace>(_subMgrPort, subscribe.Body.Subscriber, _state);
				},
				delegate(Exception e)
				{
					LogError(null, "GPIO14 Subscribe failed", e);
				}
			);
		}



		/// <summary>
		/// Registers a subscriber with a query list of sensor names instead of using
		/// SubscribeHelper. With no names given, it adds all 19 field names that SensorInputHandler
		/// reports. Otherwise each given name is upper-cased, so that for example "an_0" matches
		/// the filter "AN_0".
		/// </summary>
		[ServiceHandler(ServiceHandlerBehavior.Concurrent)]
		public IEnumerator<ITask> SelectiveSubscribeHandler(SelectiveSubscribe subRequest)
		{
			LogInfo("GPIO14 Received a subscription request from " + subRequest.Body.Subscriber);
			// The notification count is passed as 0 here and then overwritten with the requester's
			// value.
			InsertSubscription insertRequest = new InsertSubscription(
				new InsertSubscriptionMessage(
				subRequest.Body.Subscriber,
				subRequest.Body.Expiration,
				0));
			insertRequest.Body.NotificationCount = subRequest.Body.NotificationCount;
			List< QueryType > ql = new List<QueryType>();
			if (subRequest.Body.Names == null)
			{
				LogInfo("GPIO14 is adding all sensors to subscription from " + subRequest.Body.Subscriber);
        ql.Add(new QueryType(new string[] {"AN_0"}));
        ql.Add(new QueryType(new string[] {"AN_1"}));
        ql.Add(new QueryType(new string[] {"AN_2"}));
        ql.Add(new QueryType(new string[] {"AN_3"}));
        ql.Add(new QueryType(new string[] {"AN_4"}));
				ql.Add(new QueryType(new string[] {"BIT_A_0"}));
        ql.Add(new QueryType(new string[] {"BIT_A_1"}));
        ql.Add(new QueryType(new string[] {"BIT_A_2"}));
        ql.Add(new QueryType(new string[] {"BIT_A_3"}));
        ql.Add(new QueryType(new string[] {"BIT_A_4"}));
        ql.Add(new QueryType(new string[] {"BIT_A_5"}));
        ql.Add(new QueryType(new string[] {"BIT_A_6"}));
        ql.Add(new QueryType(new string[] {"BIT_A_7"}));
        ql.Add(new QueryType(new string[] {"BIT_B_0"}));
        ql.Add(new QueryType(new string[] {"BIT_B_2"}));
        ql.Add(new QueryType(new string[] {"BIT_B_3"}));
        ql.Add(new QueryType(new string[] {"BIT_B_5"}));
        ql.Add(new QueryType(new string[] {"BIT_B_6"}));
        ql.Add(new QueryType(new string[] {"BIT_B_7"}));

			}
			else
			{
				foreach (String subscription in subRequest.Body.Names)
				{
					LogInfo("GPIO14 is adding subscription for " + subscription.ToUpper() + " from " + subRequest.Body.Subscriber);

					ql.Add(new QueryType(new String[] { subscription.ToUpper() }));
				}
			}
			insertRequest.Body.QueryList = ql.ToArray();
			_subMgrPort.Post(insertRequest);
			// The manager's reply or fault is passed through to the requester unchanged.
			yield return Arbiter.Choice(insertRequest.ResponsePort,
				delegate(SubscribeResponseType rsp)
				{
					LogInfo("GPIO14 added subcription to manager");
					subRequest.ResponsePort.Post(rsp);
				},
				delegate(W3C.Soap.Fault fault)
				{
					LogError("GPIO14 failed to add to subscribe manager");
					subRequest.ResponsePort.Post(fault);
				}
			);
		}

	}
}
