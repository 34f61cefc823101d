/*
 * Exposes one motor of an MD23 hardware service under the generic motor contract and forwards
 * power commands to the MD23 hardware partner. Start creates and saves an empty MotorState when no
 * initial state was supplied, then activates the handlers and registers in the directory. Replace
 * swaps the whole state, and its HardwareIdentifier then picks the hardware motor for every later
 * SetMotorPower. SetMotorPower checks the range, converts the power to a byte and passes the
 * hardware's reply or fault back to the caller.
 */
using W3C.Soap;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;

using motor = Microsoft.Robotics.Services.Motor.Proxy;
using actuator = Galroro.Services.MD23.Hardware.Proxy;

namespace Galroro.Services.MD23.Motor
{
    /// <summary>
    /// MD23 Motor Service
    /// </summary>
    [DisplayName("Galroro MD23Motor")]
    [Description("Exposes an MD23 motor as a generic motor.")]
    [Contract(Contract.Identifier)]
    [AlternateContract(motor.Contract.Identifier)]
    public class GalroroMD23Motor : DsspServiceBase
    {
        /// <summary>
        /// HardwareIdentifier is the MD23's motor: 0 or 1, set by Replace.
        /// </summary>
        [InitialStatePartner(Optional = true)]
        private motor.MotorState _state = null;

        /// <summary>
        /// AllowMultipleInstances lets more than one instance of this service run, so each MD23
        /// motor can have its own service.
        /// </summary>
        [ServicePort("/MD23Motor", AllowMultipleInstances = true)]
        private motor.MotorOperations _mainPort = new motor.MotorOperations();

        /// <summary>
        /// The hardware partner is required, and UseExistingOrCreate reuses a running MD23 hardware
        /// service when there is one and otherwise starts one.
        /// </summary>
        [Partner("MD23Hardware", Contract = actuator.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate, Optional = false)]
        private actuator.MD23HardwareOperations _actuatorPort = new actuator.MD23HardwareOperations();

        public GalroroMD23Motor(DsspServiceCreationPort creationPort) :
            base(creationPort)
        {
        }

        protected override void Start()
        {
            // _state stays null when no initial-state partner was given, and SetMotorPower reads
            // _state.HardwareIdentifier, so a state must exist before the handlers run.
            if (_state == null)
            {
                _state = new motor.MotorState();
                SaveState(_state);
            }

            // Handlers are activated only after _state has been set, so neither handler can run
            // against a null state.
            ActivateDsspOperationHandlers();
            DirectoryInsert();

            LogInfo(LogGroups.Console, "Service uri: " + ServiceInfo.HttpUri());
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> ReplaceHandler(motor.Replace replace)
        {
            // The body becomes the state as is and is saved, so its HardwareIdentifier selects the
            // motor for all later power commands.
            _state = replace.Body;
            SaveState(_state);
            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
            yield break;
        }

        /// <summary>
        /// Sends the power to the hardware in its unsigned format: -1 is 1, 0 (stop) is 128, 1 is 255.
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> SetMotorPowerHandler(motor.SetMotorPower setMotorPower)
        {
            double power = setMotorPower.Body.TargetPower;
            // Out-of-range power is refused with a fault before anything reaches the hardware.
            if (power < -1 || power > 1)
            {
                setMotorPower.ResponsePort.Post(Fault.FromCodeSubcodeReason(
                    FaultCodes.Receiver, DsspFaultCodes.OperationFailed, "TargetPower must be from -1 to 1"));
                yield break;
            }

            // Maps power to a byte as 128 + power * 127, rounded to even on .5: -1 gives 1, -0.5
            // gives 64.5 and so 64, 0 gives 128, 0.5 gives 191.5 and so 192, and 1 gives 255.
            // Because the handler is exclusive and waits here for the hardware's answer, power
            // commands go out one at a time.
            yield return Arbiter.Choice(
                _actuatorPort.SetMotorPower((byte)_state.HardwareIdentifier, (byte)Math.Round(128 + power * 127)),
                delegate(DefaultUpdateResponseType response)
                {
                    setMotorPower.ResponsePort.Post(response);
                },
                delegate(Fault fault)
                {
                    setMotorPower.ResponsePort.Post(fault);
                });
        }
    }
}
