using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Services.SubscriptionManager;
using Microsoft.Robotics.PhysicalModel.Proxy;
using Microsoft.Robotics.Services.Sonar.Proxy;
using SrfSonar = Galroro.Services.SRF08.Sonar;

using SrfHardware = Galroro.Services.SRF08.Hardware.Proxy;

using drive = Microsoft.Robotics.Services.Drive.Proxy;
using System.Collections;
using System.Collections.Generic;
using System;
using System.ComponentModel;

namespace Galroro.Services.SRF08.Sonar
{
	# region AlternateContractAttribute

	/// <summary>
	/// Galroro SRF08Sonar
	/// The root service for the DSSP Sonar. The contract identifier for this
	/// service is 'http://schemas.microsoft.com/robotics/2006/06/sonar.html'
	/// </summary>
    [AlternateContract(Microsoft.Robotics.Services.Sonar.Proxy.Contract.Identifier)]
    [DisplayName("Galroro SRF08Sonar")]
    [Description("Exposes the SRF08 as a generic sonar.")]
	# endregion
	
	# region ServiceDecl

	[Contract(Contract.Identifier)]
	# endregion
	public class GalroroSRF08Sonar : DsspServiceBase
	{
		# region State

		/// <summary>
		/// GalroroSRF08Sonar state
		/// </summary>
		[ServiceState]
		[InitialStatePartner(Optional = true)]
		SonarState _state;
		
		# endregion
		
		# region Ports

		/// <summary>
		/// Sonar main request port
		/// </summary>
		[ServicePort("/SRF08Sonar", AllowMultipleInstances=true)]
        SonarOperations _mainPort = new SonarOperations();

		/// <summary>
		/// Sonar hardware actuator
		/// </summary>
		[Partner("SRF08Hardware", Contract = SrfHardware.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways, Optional = false)]
        Galroro.Services.SRF08.Hardware.Proxy.SRF08HardwareOperations _actuatorPort = new Galroro.Services.SRF08.Hardware.Proxy.SRF08HardwareOperations();

		/// <summary>
		/// Subscription manager used to implement Subscription
		/// </summary>
		// Helper routine for subscribing to a submanager is provided in the DssBase class.
		// To use call SubscribeHelper in this sample, pass in the parameters required.
		[SubscriptionManagerPartner]
		SubscriptionManagerPort _subMgrPort = new SubscriptionManagerPort();

		# endregion

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="creationPort"></param>
		public GalroroSRF08Sonar(DsspServiceCreationPort creationPort) : 
				base(creationPort)
		{
		}

		private bool _subscribed = false;

		# region Start and Initialization

		/// <summary>
		/// Service Start
		/// </summary>
		protected override void Start()
		{
			// this method is called after the constructor 
			// and after all partner initialization has completed
			
			// initialize the state if not already done so
			if (_state == null)
			{
				// These defaults are used only when no initial state partner supplied a state. The
				// first notification overwrites every field except HardwareIdentifier, which
				// decides which module this service follows.
				_state = new SonarState();
				_state.AngularRange = 30.0;
				_state.AngularResolution = 15.0;
				_state.DistanceMeasurement = 0.0;
				// This bus address is the one whose readings this service follows when no initial
				// state is given.
				_state.HardwareIdentifier = 224; 
				_state.MaxDistance = 0.8;
				_state.TimeStamp = new DateTime();
				_state.Pose = new Pose();
			}

			// start the service http listener
			// Pick up any Http get/post requests sent to the service. 
			// In the context of this service, directs any Http requests 
			// to the [ServiceHandler] which is marked as the default verb handler
			// and has Default restore operation name.
			// Or look up a specific [ServiceHandler] method via HttpGet 
			// stored in the [ServiceState]
			ActivateDsspOperationHandlers();

			// publish the service to the local directory
			DirectoryInsert();

			// display HTTP service Uri
			// All services may have an optional HTML service page 
			// that describe the service and how to interact with it.
			LogInfo(LogGroups.Console, "Service uri: " + ServiceInfo.HttpUri());
			
			// This runs last, after the handlers and directory entry are in place, so
			// HardwareIdentifier comes from the final initial state.
			SubscribeToSRF08();
		}

		# endregion

		
		# region Subscription helper

		void SubscribeToSRF08() {			

			Galroro.Services.SRF08.Hardware.Proxy.MySubscribeRequestType selectiveSub;

			// Each call creates its own notification port, so every subscription attempt has a
			// separate receive path.
			SrfHardware.SRF08HardwareOperations _notificationPort = new SrfHardware.SRF08HardwareOperations();

			selectiveSub = new Galroro.Services.SRF08.Hardware.Proxy.MySubscribeRequestType();
			// The subscription asks for notifications from this single bus address only.
			// HardwareIdentifier must fit in a byte because the cast keeps only the low eight
			// bits.
			selectiveSub.I2CAddresses = new byte[] { (byte) _state.HardwareIdentifier };

			Activate(Arbiter.Choice(_actuatorPort.SelectiveSubscribe(selectiveSub, _notificationPort),
				delegate(SubscribeResponseType Rsp)
				{	
					// This flag is set only when the subscription succeeds, so a failed
					// subscription still lets a later Replace try again.
					_subscribed = true;
					LogInfo("SRF08 SONAR at address " + _state.HardwareIdentifier + " subscription success");
					// The receiver is persistent, so every Replace notification from the hardware
					// is handled until the service stops.
					Activate(Arbiter.Receive<SrfHardware.Replace>(true,
						_notificationPort, SensorNotificationHandler));										
				},
				delegate(W3C.Soap.Fault F)
				{
					LogError("SRF08 SONAR at address " + _state.HardwareIdentifier + " subscription failed");
				}));
		}

		# endregion

		# region Notification Handler

		public void SensorNotificationHandler(SrfHardware.Replace notify) {
			// convert the notify object to a SonarState

			if (notify == null) {
				throw new ArgumentNullException("notify is null");
			}

			// The hardware service may report several modules in one notification. Only the module
			// whose bus address equals HardwareIdentifier is used, and the address is cut to a
			// byte to match I2CAddress.
			SrfHardware.Module instance = notify.Body.Modules.Find(delegate(SrfHardware.Module m)
			{
				return m.I2CAddress == (byte) _state.HardwareIdentifier;
			});

			// This address list is built but never used later in the method.
			string msg = "";
			foreach (Galroro.Services.SRF08.Hardware.Proxy.Module module in notify.Body.Modules) {
				msg = msg + module.I2CAddress + ", ";
			}

			_state.TimeStamp = DateTime.Now;
			// Range is scaled by 0.01 into metres, so a raw Range of 150 gives 1.5 m. If no module
			// in the notification matches this service's address, instance is null and this line
			// throws, so the state is not updated or published.
			_state.DistanceMeasurement = instance.Range * 0.01;
			_state.Pose = instance.Pose;
			_state.MaxDistance = instance.MaxDistance;
			_state.AngularRange = instance.AngularRange;
			_state.AngularResolution = instance.AngularResolution;

			// The whole state is sent to every subscriber as a replace, so subscribers always
			// receive a complete snapshot rather than a change.
			_subMgrPort.Post(new Submit(_state, DsspActions.ReplaceRequest));
		}

		# endregion

		# region Handlers

		[ServiceHandler(ServiceHandlerBehavior.Exclusive)]
		public IEnumerator<ITask> ReplaceHandler(Replace replace)
		{
			// While a hardware subscription is active, a Replace logs an error and the sender
			// receives a fault.
			if (_subscribed) {
				LogError("SRF08Sonar Already subscribed");
				replace.ResponsePort.Post(W3C.Soap.Fault.FromException(new InvalidOperationException("SRF08Sonar Already subscribed")));
			} else {				
				// The response is posted before resubscribing, so the new state, including
				// HardwareIdentifier, is in place when SubscribeToSRF08 builds its address filter.
				_state = replace.Body;
				replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);				
				SubscribeToSRF08();
			}

			yield break;
		}
		
        /// <summary>
        /// Sonar Subscribe Handler
        /// </summary>
        /// <param name="subscribe"></param>
		[ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SubscribeHandler(Subscribe subscribe)
        {
            // subscribe via the subscription manager helper routine
            yield return Arbiter.Choice(SubscribeHelper(_subMgrPort,
                        subscribe.Body,
                        subscribe.ResponsePort), 
            success => { _subMgrPort.Post(new Submit(subscribe.Body.Subscriber, DsspActions.ReplaceRequest, _state)); },
                fault => LogError(fault)
            );
        }

        /// <summary>
        /// Sonar Reliable Subscribe Handler
        /// </summary>
        /// <param name="subscribe"></param>
		[ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> ReliableSubscribeHandler(ReliableSubscribe subscribe)
        {
            // subscribe via the subscription manager helper routine
            yield return Arbiter.Choice(SubscribeHelper(_subMgrPort,
                    subscribe.Body, subscribe.ResponsePort), 
                success => { _subMgrPort.Post(new Submit(subscribe.Body.Subscriber, DsspActions.ReplaceRequest, _state)); },
                    fault => LogError(fault)
            );
        }

		# endregion
	}
}
