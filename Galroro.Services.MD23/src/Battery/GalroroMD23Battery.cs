using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.DsspHttp;
using System.Net;
using Microsoft.Dss.Services.SubscriptionManager;

using Generic = System.Collections.Generic;
using Submgr = Microsoft.Dss.Services.SubscriptionManager;

using battery = Microsoft.Robotics.Services.Battery.Proxy;
using actuator = Galroro.Services.MD23.Hardware.Proxy;


namespace Galroro.Services.MD23.Battery
{
    /// <summary>
    /// A battery partner that retrieves its state from the real battery actuator device
    /// </summary>
    [DisplayName("Galroro MD23Battery")]
    [Description("Exposes the MD23 as a generic battery sensor.")]
    [Contract(Contract.Identifier)]
    [AlternateContract(battery.Contract.Identifier)]
    public class GalroroMD23Battery : DsspServiceBase
    {
        /// <summary>
        /// My service
        /// </summary>
        [InitialStatePartner(Optional = true, ServiceUri = @"store\Galroro.Services.MD23.Battery.xml")]
        private battery.BatteryState _state = null;

        /// <summary>
        /// Kept so that hardware notification receivers can later be merged into the same
        /// interleave as the service handlers.
        /// </summary>
        private Microsoft.Ccr.Core.Interleave _mainInterleave = null;

        // Do NOT remove next line
        [ServicePort("/MD23Battery", AllowMultipleInstances = false)]
        private battery.BatteryOperations _mainPort = new battery.BatteryOperations();

        /// <summary>
        /// Optional = false: the service does not start without the hardware partner, which is
        /// reused if already running.
        /// </summary>
        [Partner("MD23Hardware", Contract = actuator.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate, Optional = false)]
        private actuator.MD23HardwareOperations _actuatorPort = new actuator.MD23HardwareOperations();

        /// <summary>
        /// A fresh subscription manager is always created; it fans out this service's state
        /// notifications to its subscribers.
        /// </summary>
        [Partner("SubMgr", Contract = Microsoft.Dss.Services.SubscriptionManager.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways, Optional = false)]
		private Microsoft.Dss.Services.SubscriptionManager.SubscriptionManagerPort _subMgrPort = new Microsoft.Dss.Services.SubscriptionManager.SubscriptionManagerPort();

        /// <summary>
        /// Nothing in this class posts to or receives from this port.
        /// </summary>
        private Microsoft.Ccr.Core.Port<DateTime> _timerPort = new Port<DateTime>();

        /// <summary>
        /// Service Constructor
        /// </summary>
        public GalroroMD23Battery(DsspServiceCreationPort creationPort)
            : base(creationPort)
        {
        }

        /// <summary>
        /// Service Start
        /// </summary>
        protected override void Start()
        {
            // Initialize the state if it has not yet been...
            if (_state == null)
            {
                // Defaults are used only when no saved state was loaded from the store file; a
                // loaded state keeps its own values.
                _state = new battery.BatteryState();
                _state.MaxBatteryPower = 12.0;
                _state.PercentCriticalBattery = 0.87;

                // Saving right away means the store file exists with these defaults on the next
                // start.
                base.SaveState(_state);
            }

            // Activate receivers for service operations.
            _mainInterleave = base.ActivateDsspOperationHandlers();
            SubscribeToMD23Hardware();

            // Publish the service to the local Node Directory
            base.DirectoryInsert();

            // Write to the log that this service has started.
            base.LogInfo(LogGroups.Console, "Service uri: " + base.ServiceInfo.HttpUri());
        }

		/// <summary>
		/// Asks the hardware service for battery readings only, on sensor port 0, delivered to a
		/// private notification port.
		/// </summary>
		private void SubscribeToMD23Hardware()
		{
			actuator.MD23HardwareOperations notificationPort = new actuator.MD23HardwareOperations();

            actuator.MySubscribeRequestType request = new actuator.MySubscribeRequestType();
            request.Sensors = new List<actuator.SensorDefinition>();

            actuator.SensorDefinition sensor = new actuator.SensorDefinition();
            sensor.Type = "BATTERY";
            sensor.Port = 0;

            request.Sensors.Add(sensor);

			// subscribe to battery notifications from the hardware service
			Activate(Arbiter.Choice(
				_actuatorPort.SelectiveSubscribe(request, notificationPort),
				delegate(SubscribeResponseType Rsp)
				{
					// Concatenates type and port with no separator, for example "BATTERY0".
					LogInfo(sensor.Type + sensor.Port + " subscribed to the MD23Hardware service.");

					// Combine the notification port with the main interleave
					// to receive the hardware notifications.
					_mainInterleave.CombineWith(new Interleave(
						new ExclusiveReceiverGroup(
							Arbiter.Receive<actuator.Replace>(true, notificationPort,
								SensorNotificationHandler)),
						new ConcurrentReceiverGroup()));
				},

				delegate(W3C.Soap.Fault F)
				{
					// Only logged; no retry is made, so no battery readings arrive after a failed
					// subscription.
					LogError(sensor.Type + sensor.Port + "Subscription failed.");
				}
			));
		}

		/// <summary>
		/// Handles all Battery MD23Hardware notifications 
		/// </summary>
		/// <param name="notify"></param>
        public void SensorNotificationHandler(actuator.Replace notify)
		{
			// The fraction is voltage over MaxBatteryPower rounded to one decimal. For example,
			// 10.8 V / 12.0 gives 0.9. A MaxBatteryPower of zero yields Infinity or NaN rather
			// than an exception.
			if (notify == null) throw new ArgumentNullException("notify");

			// calculate the battery power percentage and store it.
			double percent = Math.Round(notify.Body.BatteryVoltage / _state.MaxBatteryPower, 1);
			// Because of the rounding, subscribers are notified only when the fraction moves by a
			// 0.1 step, not on every reading. This state change is not saved to the store.
			if (_state.PercentBatteryPower != percent)
			{
				_state.PercentBatteryPower = percent;

				// tell the subscription manager that the state has changed so it can send out notifications
				_subMgrPort.Post(new Microsoft.Dss.Services.SubscriptionManager.Submit(_state, DsspActions.UpdateRequest));
			}
		
		}

        /// <summary>
        /// Battery Get Handler
        /// </summary>
        /// <param name="get"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> GetHandler(battery.Get get)
        {
            // Posts the live state object itself, not a copy.
            get.ResponsePort.Post(_state);
            yield break;
        }

        /// <summary>
        /// Battery HTTP Get Handler
        /// </summary>
        /// <param name="get"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            // Serves the same state object as the Get handler, with status 200.
            httpGet.ResponsePort.Post(new HttpResponseType(HttpStatusCode.OK, _state));
            yield break;
        }

        /// <summary>
        /// Battery Replace Handler
        /// </summary>
        /// <param name="replace"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> ReplaceHandler(battery.Replace replace)
        {
            // The replacement body is taken as is and saved. Current subscribers get no
            // notification of it.
            _state = replace.Body;
            base.SaveState(_state);
            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
            yield break;
        }

        /// <summary>
        /// Battery Subscribe Handler
        /// </summary>
        /// <param name="subscribe"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SubscribeHandler(battery.Subscribe subscribe)
        {
            // After the subscription succeeds, only the new subscriber is sent the full current
            // state, so it starts from a known value.
            yield return Arbiter.Choice(
                   SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                   delegate(SuccessResult success)
                   {
                       _subMgrPort.Post(new Submit(subscribe.Body.Subscriber, DsspActions.ReplaceRequest, _state, null));
                   },
                   delegate(Exception fault)
                   {
                       LogError("MD23Battery failed to create a subscription from " + subscribe.Body.Subscriber + " " + fault);
                   });
            yield break;
        }
    }
}
