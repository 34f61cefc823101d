/*
 * Converts SRF235 hardware service state and messages between their service-side types and the
 * matching proxy types, in both directions, for the DSS transform machinery inherited from
 * TransformBase. Each transform method takes an object and casts it with as to the type it
 * expects. It then builds a fresh target and copies every field it names across. List members are
 * rebuilt element by element through the Module transforms, and array members are copied into new
 * arrays. Register hands all eighteen methods to the base class, each keyed by the type it
 * accepts, and the static constructor calls Register before the class is first used.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dss.Core.Attributes;
using W3C.Soap;
using Galroro.Services.SRF235.Hardware.Proxy;

namespace Dss.Transforms.TransformSRF235Hardware
{

    /// <summary>
    /// Custom Transforms
    /// </summary>
    public class Transforms : Microsoft.Dss.Core.Transforms.TransformBase
    {
        /// <summary>
        /// The runtime runs this static constructor once, before the first access to any static
        /// member of Transforms. That guarantees the base class tables hold every mapping before a
        /// transform is looked up through this class.
        /// </summary>
        static Transforms()
        {
            // Inside this class the unqualified call binds to the Register declared below with
            // new, not to TransformBase.Register.
            Register();
        }

        /// <summary>
        /// Transform_Galroro_Services_SRF235_Hardware_Proxy_SRF235HardwareState_TO_Galroro_Services_SRF235_Hardware_SRF235HardwareState
        /// </summary>
        ///
        /// <param name="transformFrom">An object of type SRF235HardwareState_TRANSFORMFROM.</param>
        ///
        public static object Transform_Galroro_Services_SRF235_Hardware_Proxy_SRF235HardwareState_TO_Galroro_Services_SRF235_Hardware_SRF235HardwareState(object transformFrom)
        {
            // The result is always a new object. Its Modules list below is also new, and each
            // non-null module is rebuilt rather than shared with the input.
            Galroro.Services.SRF235.Hardware.SRF235HardwareState target = new Galroro.Services.SRF235.Hardware.SRF235HardwareState();
            // The as cast yields null for a null or differently typed argument, and reading
            // Modules on the next line then throws NullReferenceException. Callers must pass a
            // proxy SRF235HardwareState.
            Galroro.Services.SRF235.Hardware.Proxy.SRF235HardwareState parameterIn = transformFrom as Galroro.Services.SRF235.Hardware.Proxy.SRF235HardwareState;
            // A null Modules list on the input leaves target.Modules at whatever the
            // SRF235HardwareState constructor set, so null is not turned into an empty list here.
            if (parameterIn.Modules != null)
            {
                // Pre-sizing with Count avoids regrowing the list. For a state with 4 modules, the
                // new list starts with capacity 4 and ends with 4 entries in the same order.
                target.Modules = new List<Galroro.Services.SRF235.Hardware.Module>(parameterIn.Modules.Count);
                // The unqualified Module resolves through the Proxy using directive, so each item
                // is a proxy module.
                foreach (Module item in parameterIn.Modules)
                {
                    // Null entries stay null at the same position instead of being dropped, so
                    // indexes match the input. Each non-null module goes through the
                    // proxy-to-service Module transform, and the object it returns is cast back to
                    // the service Module type.
                    target.Modules.Add(item == null ? (Galroro.Services.SRF235.Hardware.Module)null : (Galroro.Services.SRF235.Hardware.Module)Transform_Galroro_Services_SRF235_Hardware_Proxy_Module_TO_Galroro_Services_SRF235_Hardware_Module(item));
                }
            }

            // Returned as object to fit the Transform delegate that Register wraps this method in.
            return target;
        }

        /// <summary>
        /// Transform_Galroro_Services_SRF235_Hardware_SRF235HardwareState_TO_Galroro_Services_SRF235_Hardware_Proxy_SRF235HardwareState
        /// </summary>
        ///
        /// <param name="transformFrom">An object of type SRF235HardwareState_TRANSFORMFROM.</param>
        ///
        public static object Transform_Galroro_Services_SRF235_Hardware_SRF235HardwareState_TO_Galroro_Services_SRF235_Hardware_Proxy_SRF235HardwareState(object transformFrom)
        {
            // Mirror of the method above, from service state to proxy state. The same rules hold
            // for a null list and for null elements.
            Galroro.Services.SRF235.Hardware.Proxy.SRF235HardwareState target = new Galroro.Services.SRF235.Hardware.Proxy.SRF235HardwareState();
            // Requires a service-side SRF235HardwareState; anything else makes parameterIn null,
            // and the Modules read below throws.
            Galroro.Services.SRF235.Hardware.SRF235HardwareState parameterIn = transformFrom as Galroro.Services.SRF235.Hardware.SRF235HardwareState;
            if (parameterIn.Modules != null)
            {
                target.Modules = new List<Galroro.Services.SRF235.Hardware.Proxy.Module>(parameterIn.Modules.Count);
                // The loop variable is spelled with the full service namespace because a bare
                // Module would resolve to the proxy type here.
                foreach (Galroro.Services.SRF235.Hardware.Module item in parameterIn.Modules)
                {
                    // Each non-null element is converted by the service-to-proxy Module transform,
                    // the inverse of the one used for the state in the other direction.
                    target.Modules.Add(item == null ? (Galroro.Services.SRF235.Hardware.Proxy.Module)null : (Galroro.Services.SRF235.Hardware.Proxy.Module)Transform_Galroro_Services_SRF235_Hardware_Module_TO_Galroro_Services_SRF235_Hardware_Proxy_Module(item));
                }
            }

            return target;
        }

        /// <summary>
        /// Transform_Galroro_Services_SRF235_Hardware_Proxy_ConfigureSensorPollingRequest_TO_Galroro_Services_SRF235_Hardware_ConfigureSensorPollingRequest
        /// </summary>
        ///
        /// <param name="transformFrom">An object of type ConfigureSensorPollingRequest_TRANSFORMFROM.</param>
        ///
        public static object Transform_Galroro_Services_SRF235_Hardware_Proxy_ConfigureSensorPollingRequest_TO_Galroro_Services_SRF235_Hardware_ConfigureSensorPollingRequest(object transformFrom)
        {
            // A flat copy of three polling settings. The request has no nested members, so no
            // other transform is called.
            Galroro.Services.SRF235.Hardware.ConfigureSensorPollingRequest target = new Galroro.Services.SRF235.Hardware.ConfigureSensorPollingRequest();
            // Needs a proxy ConfigureSensorPollingRequest; any other argument leaves parameterIn
            // null, and the first field read throws.
            Galroro.Services.SRF235.Hardware.Proxy.ConfigureSensorPollingRequest parameterIn = transformFrom as Galroro.Services.SRF235.Hardware.Proxy.ConfigureSensorPollingRequest;
            // Values pass through unchanged; nothing here checks the address or the delay.
            target.I2CAddress = parameterIn.I2CAddress;
            target.EnablePolling = parameterIn.EnablePolling;
            target.PollDelay = parameterIn.PollDelay;
            return target;
        }

        /// <summary>
        /// Transform_Galroro_Services_SRF235_Hardware_ConfigureSensorPollingRequest_TO_Galroro_Services_SRF235_Hardware_Proxy_ConfigureSensorPollingRequest
        /// </summary>
        ///
        /// <param name="transformFrom">An object of type ConfigureSensorPollingRequest_TRANSFORMFROM.</param>
        ///
        public static object Transform_Galroro_Services_SRF235_Hardware_ConfigureSensorPollingRequest_TO_Galroro_Services_SRF235_Hardware_Proxy_ConfigureSensorPollingRequest(object transformFrom)
        {
            // Same three fields as above, copied from a service request into a new proxy request.
            Galroro.Services.SRF235.Hardware.Proxy.ConfigureSensorPollingRequest target = new Galroro.Services.SRF235.Hardware.Proxy.ConfigureSensorPollingRequest();
            // Needs a service-side ConfigureSensorPollingRequest for the same reason as every cast
            // in this class.
            Galroro.Services.SRF235.Hardware.ConfigureSensorPollingRequest parameterIn = transformFrom as Galroro.Services.SRF235.Hardware.ConfigureSensorPollingRequest;
            target.I2CAddress = parameterIn.I2CAddress;
            target.EnablePolling = parameterIn.EnablePolling;
            target.PollDelay = parameterIn.PollDelay;
            return target;
        }

        /// <summary>
        /// Transform_Galroro_Services_SRF235_Hardware_Proxy_Module_TO_Galroro_Services_SRF235_Hardware_Module
        /// </summary>
        ///
        /// <param name="transformFrom">An object of type Module_TRANSFORMFROM.</param>
        ///
        public static object Transform_Galroro_Services_SRF235_Hardware_Proxy_Module_TO_Galroro_Services_SRF235_Hardware_Module(object transformFrom)
        {
            // Used on its own for single Module values and by the state and AllSensorInputRequest
            // transforms for each list element. It copies the five fields shown and nothing else,
            // so any Module member not listed here keeps the value the target's constructor gave
            // it.
            Galroro.Services.SRF235.Hardware.Module target = new Galroro.Services.SRF235.Hardware.Module();
            // A null or mismatched argument makes parameterIn null, and the EnablePolling read
            // throws. The list callers avoid that by handling null items before calling.
            Galroro.Services.SRF235.Hardware.Proxy.Module parameterIn = transformFrom as Galroro.Services.SRF235.Hardware.Proxy.Module;
            target.EnablePolling = parameterIn.EnablePolling;
            target.PollDelay = parameterIn.PollDelay;
            target.I2CAddress = parameterIn.I2CAddress;
            target.Range = parameterIn.Range;
            // Timestamp is copied from the input, not set anew, so conversion does not change it.
            target.Timestamp = parameterIn.Timestamp;
            return target;
        }

        /// <summary>
        /// Transform_Galroro_Services_SRF235_Hardware_Module_TO_Galroro_Services_SRF235_Hardware_Proxy_Module
        /// </summary>
        ///
        /// <param name="transformFrom">An object of type Module_TRANSFORMFROM.</param>
        ///
        public static object Transform_Galroro_Services_SRF235_Hardware_Module_TO_Galroro_Services_SRF235_Hardware_Proxy_Module(object transformFrom)
        {
            // Inverse of the method above, copying the same five fields from a service Module into
            // a new proxy Module.
            Galroro.Services.SRF235.Hardware.Proxy.Module target = new Galroro.Services.SRF235.Hardware.Proxy.Module();
            // The service-to-state and service AllSensorInputRequest transforms call this only for
            // non-null items, so they never hit the null read here.
            Galroro.Services.SRF235.Hardware.Module parameterIn = transformFrom as Galroro.Services.SRF235.Hardware.Module;
            target.EnablePolling = parameterIn.EnablePolling;
            target.PollDelay = parameterIn.PollDelay;
            target.I2CAddress = parameterIn.I2CAddress;
            target.Range = parameterIn.Range;
            target.Timestamp = parameterIn.Timestamp;
            return target;
        }

        /// <summary>
        /// Transform_Galroro_Services_SRF235_Hardware_Proxy_ChangeI2CAddressRequest_TO_Galroro_Services_SRF235_Hardware_ChangeI2CAddressRequest
        /// </summary>
        ///
        /// <param name="transformFrom">An object of type ChangeI2CAddressRequest_TRANSFORMFROM.</param>
        ///
        public static object Transform_Galroro_Services_SRF235_Hardware_Proxy_ChangeI2CAddressRequest_TO_Galroro_Services_SRF235_Hardware_ChangeI2CAddressRequest(object transformFrom)
        {
            // Copies both the old and the new address as given. The pair is not compared or
            // validated here.
            Galroro.Services.SRF235.Hardware.ChangeI2CAddressRequest target = new Galroro.Services.SRF235.Hardware.ChangeI2CAddressRequest();
            // Needs a proxy ChangeI2CAddressRequest; a null or other type makes the next line
            // throw.
            Galroro.Services.SRF235.Hardware.Proxy.ChangeI2CAddressRequest parameterIn = transformFrom as Galroro.Services.SRF235.Hardware.Proxy.ChangeI2CAddressRequest;
            target.Old_I2CAddress = parameterIn.Old_I2CAddress;
            target.New_I2CAddress = parameterIn.New_I2CAddress;
            return target;
        }

        /// <summary>
        /// Transform_Galroro_Services_SRF235_Hardware_ChangeI2CAddressRequest_TO_Galroro_Services_SRF235_Hardware_Proxy_ChangeI2CAddressRequest
        /// </summary>
        ///
        /// <param name="transformFrom">An object of type ChangeI2CAddressRequest_TRANSFORMFROM.</param>
        ///
        public static object Transform_Galroro_Services_SRF235_Hardware_ChangeI2CAddressRequest_TO_Galroro_Services_SRF235_Hardware_Proxy_ChangeI2CAddressRequest(object transformFrom)
        {
            // Inverse of the method above, copying the same address pair into a new proxy request.
            Galroro.Services.SRF235.Hardware.Proxy.ChangeI2CAddressRequest target = new Galroro.Services.SRF235.Hardware.Proxy.ChangeI2CAddressRequest();
            Galroro.Services.SRF235.Hardware.ChangeI2CAddressRequest parameterIn = transformFrom as Galroro.Services.SRF235.Hardware.ChangeI2CAddressRequest;
            target.Old_I2CAddress = parameterIn.Old_I2CAddress;
            target.New_I2CAddress = parameterIn.New_I2CAddress;
            return target;
        }

        /// <summary>
        /// Transform_Galroro_Services_SRF235_Hardware_Proxy_MySubscribeRequestType_TO_Galroro_Services_SRF235_Hardware_MySubscribeRequestType
        /// </summary>
        ///
        /// <param name="transformFrom">An object of type MySubscribeRequestType_TRANSFORMFROM.</param>
        ///
        public static object Transform_Galroro_Services_SRF235_Hardware_Proxy_MySubscribeRequestType_TO_Galroro_Services_SRF235_Hardware_MySubscribeRequestType(object transformFrom)
        {
            // Rebuilds the subscription request field by field. The two arrays get new arrays of
            // their own, while the remaining three fields are assigned directly without any
            // transform call.
            Galroro.Services.SRF235.Hardware.MySubscribeRequestType target = new Galroro.Services.SRF235.Hardware.MySubscribeRequestType();
            // Needs a proxy MySubscribeRequestType; otherwise parameterIn is null, and the
            // I2CAddresses read throws.
            Galroro.Services.SRF235.Hardware.Proxy.MySubscribeRequestType parameterIn = transformFrom as Galroro.Services.SRF235.Hardware.Proxy.MySubscribeRequestType;
            // A null address array leaves the target's field as constructed rather than creating
            // an empty array.
            if (parameterIn.I2CAddresses != null)
            {
                // GetLength(0) is the element count of this one-dimensional array.
                target.I2CAddresses = new System.Byte[parameterIn.I2CAddresses.GetLength(0)];
                // Buffer.BlockCopy counts bytes, not elements. Because each address is a single
                // byte the two counts agree, so 3 addresses copy 3 bytes into the 3-slot target.
                Buffer.BlockCopy(parameterIn.I2CAddresses, 0, target.I2CAddresses, 0, parameterIn.I2CAddresses.GetLength(0));
            }
            // Subscriber, Expiration and NotificationCount are assigned as they are, with no
            // conversion between proxy and service forms.
            target.Subscriber = parameterIn.Subscriber;
            target.Expiration = parameterIn.Expiration;
            target.NotificationCount = parameterIn.NotificationCount;
            // Same null rule as the address array: a null TypeFilter leaves the target's field
            // untouched.
            if (parameterIn.TypeFilter != null)
            {
                // The new array has the input's length, so CopyTo starting at index 0 fills it
                // exactly.
                target.TypeFilter = new System.String[parameterIn.TypeFilter.GetLength(0)];
                // CopyTo puts the same string references into a separate array. Later replacement
                // of a slot in the input array does not show up in the target.
                parameterIn.TypeFilter.CopyTo(target.TypeFilter, 0);
            }
            return target;
        }

        /// <summary>
        /// Transform_Galroro_Services_SRF235_Hardware_MySubscribeRequestType_TO_Galroro_Services_SRF235_Hardware_Proxy_MySubscribeRequestType
        /// </summary>
        ///
        /// <param name="transformFrom">An object of type MySubscribeRequestType_TRANSFORMFROM.</param>
        ///
        public static object Transform_Galroro_Services_SRF235_Hardware_MySubscribeRequestType_TO_Galroro_Services_SRF235_Hardware_Proxy_MySubscribeRequestType(object transformFrom)
        {
            // Inverse of the method above, with the same array copying and the same null rules,
            // from a service request to a new proxy request.
            Galroro.Services.SRF235.Hardware.Proxy.MySubscribeRequestType target = new Galroro.Services.SRF235.Hardware.Proxy.MySubscribeRequestType();
            Galroro.Services.SRF235.Hardware.MySubscribeRequestType parameterIn = transformFrom as Galroro.Services.SRF235.Hardware.MySubscribeRequestType;
            if (parameterIn.I2CAddresses != null)
            {
                target.I2CAddresses = new System.Byte[parameterIn.I2CAddresses.GetLength(0)];
                // The count is again the element count, which equals the byte count only because
                // the elements are bytes.
                Buffer.BlockCopy(parameterIn.I2CAddresses, 0, target.I2CAddresses, 0, parameterIn.I2CAddresses.GetLength(0));
            }
            target.Subscriber = parameterIn.Subscriber;
            target.Expiration = parameterIn.Expiration;
            target.NotificationCount = parameterIn.NotificationCount;
            if (parameterIn.TypeFilter != null)
            {
                target.TypeFilter = new System.String[parameterIn.TypeFilter.GetLength(0)];
                // Strings are immutable, so sharing the references between the two arrays leaves
                // each array independent of the other's slot changes.
                parameterIn.TypeFilter.CopyTo(target.TypeFilter, 0);
            }
            return target;
        }
        /// <summary>
        /// Transform_Galroro_Services_SRF235_Hardware_Proxy_ModuleTimer_TO_Galroro_Services_SRF235_Hardware_ModuleTimer
        /// </summary>
        ///
        /// <param name="transformFrom">An object of type ModuleTimer_TRANSFORMFROM.</param>
        ///
        public static object Transform_Galroro_Services_SRF235_Hardware_Proxy_ModuleTimer_TO_Galroro_Services_SRF235_Hardware_ModuleTimer(object transformFrom)
        {
            // Copies the time signal together with the address it is paired with; both are plain
            // assignments.
            Galroro.Services.SRF235.Hardware.ModuleTimer target = new Galroro.Services.SRF235.Hardware.ModuleTimer();
            // Needs a proxy ModuleTimer; a null or other type makes the TimeSignal read throw.
            Galroro.Services.SRF235.Hardware.Proxy.ModuleTimer parameterIn = transformFrom as Galroro.Services.SRF235.Hardware.Proxy.ModuleTimer;
            target.TimeSignal = parameterIn.TimeSignal;
            target.I2CAddress = parameterIn.I2CAddress;
            return target;
        }

        /// <summary>
        /// Transform_Galroro_Services_SRF235_Hardware_ModuleTimer_TO_Galroro_Services_SRF235_Hardware_Proxy_ModuleTimer
        /// </summary>
        ///
        /// <param name="transformFrom">An object of type ModuleTimer_TRANSFORMFROM.</param>
        ///
        public static object Transform_Galroro_Services_SRF235_Hardware_ModuleTimer_TO_Galroro_Services_SRF235_Hardware_Proxy_ModuleTimer(object transformFrom)
        {
            // Inverse of the method above, from a service ModuleTimer to a new proxy ModuleTimer.
            Galroro.Services.SRF235.Hardware.Proxy.ModuleTimer target = new Galroro.Services.SRF235.Hardware.Proxy.ModuleTimer();
            Galroro.Services.SRF235.Hardware.ModuleTimer parameterIn = transformFrom as Galroro.Services.SRF235.Hardware.ModuleTimer;
            target.TimeSignal = parameterIn.TimeSignal;
            target.I2CAddress = parameterIn.I2CAddress;
            return target;
        }

        /// <summary>
        /// Transform_Galroro_Services_SRF235_Hardware_Proxy_PollSensorRequest_TO_Galroro_Services_SRF235_Hardware_PollSensorRequest
        /// </summary>
        ///
        /// <param name="transformFrom">An object of type PollSensorRequest_TRANSFORMFROM.</param>
        ///
        public static object Transform_Galroro_Services_SRF235_Hardware_Proxy_PollSensorRequest_TO_Galroro_Services_SRF235_Hardware_PollSensorRequest(object transformFrom)
        {
            // The request carries only an address, so the copy is a single assignment.
            Galroro.Services.SRF235.Hardware.PollSensorRequest target = new Galroro.Services.SRF235.Hardware.PollSensorRequest();
            // Needs a proxy PollSensorRequest, as with every cast in this class.
            Galroro.Services.SRF235.Hardware.Proxy.PollSensorRequest parameterIn = transformFrom as Galroro.Services.SRF235.Hardware.Proxy.PollSensorRequest;
            target.I2CAddress = parameterIn.I2CAddress;
            return target;
        }

        /// <summary>
        /// Transform_Galroro_Services_SRF235_Hardware_PollSensorRequest_TO_Galroro_Services_SRF235_Hardware_Proxy_PollSensorRequest
        /// </summary>
        ///
        /// <param name="transformFrom">An object of type PollSensorRequest_TRANSFORMFROM.</param>
        ///
        public static object Transform_Galroro_Services_SRF235_Hardware_PollSensorRequest_TO_Galroro_Services_SRF235_Hardware_Proxy_PollSensorRequest(object transformFrom)
        {
            // Inverse of the method above, copying the address into a new proxy request.
            Galroro.Services.SRF235.Hardware.Proxy.PollSensorRequest target = new Galroro.Services.SRF235.Hardware.Proxy.PollSensorRequest();
            Galroro.Services.SRF235.Hardware.PollSensorRequest parameterIn = transformFrom as Galroro.Services.SRF235.Hardware.PollSensorRequest;
            target.I2CAddress = parameterIn.I2CAddress;
            return target;
        }

        /// <summary>
        /// Transform_Galroro_Services_SRF235_Hardware_Proxy_PollAllRequest_TO_Galroro_Services_SRF235_Hardware_PollAllRequest
        /// </summary>
        ///
        /// <param name="transformFrom">An object of type PollAllRequest_TRANSFORMFROM.</param>
        ///
        public static object Transform_Galroro_Services_SRF235_Hardware_Proxy_PollAllRequest_TO_Galroro_Services_SRF235_Hardware_PollAllRequest(object transformFrom)
        {
            // The request carries only its All field, which is copied unchanged.
            Galroro.Services.SRF235.Hardware.PollAllRequest target = new Galroro.Services.SRF235.Hardware.PollAllRequest();
            Galroro.Services.SRF235.Hardware.Proxy.PollAllRequest parameterIn = transformFrom as Galroro.Services.SRF235.Hardware.Proxy.PollAllRequest;
            target.All = parameterIn.All;
            return target;
        }

        /// <summary>
        /// Transform_Galroro_Services_SRF235_Hardware_PollAllRequest_TO_Galroro_Services_SRF235_Hardware_Proxy_PollAllRequest
        /// </summary>
        ///
        /// <param name="transformFrom">An object of type PollAllRequest_TRANSFORMFROM.</param>
        ///
        public static object Transform_Galroro_Services_SRF235_Hardware_PollAllRequest_TO_Galroro_Services_SRF235_Hardware_Proxy_PollAllRequest(object transformFrom)
        {
            // Inverse of the method above, copying All into a new proxy request.
            Galroro.Services.SRF235.Hardware.Proxy.PollAllRequest target = new Galroro.Services.SRF235.Hardware.Proxy.PollAllRequest();
            Galroro.Services.SRF235.Hardware.PollAllRequest parameterIn = transformFrom as Galroro.Services.SRF235.Hardware.PollAllRequest;
            target.All = parameterIn.All;
            return target;
        }

        /// <summary>
        /// Transform_Galroro_Services_SRF235_Hardware_Proxy_AllSensorInputRequest_TO_Galroro_Services_SRF235_Hardware_AllSensorInputRequest
        /// </summary>
        ///
        /// <param name="transformFrom">An object of type AllSensorInputRequest_TRANSFORMFROM.</param>
        ///
        public static object Transform_Galroro_Services_SRF235_Hardware_Proxy_AllSensorInputRequest_TO_Galroro_Services_SRF235_Hardware_AllSensorInputRequest(object transformFrom)
        {
            // Follows the same pattern as the state transform, applied to the UpdatedModules list
            // instead of Modules.
            Galroro.Services.SRF235.Hardware.AllSensorInputRequest target = new Galroro.Services.SRF235.Hardware.AllSensorInputRequest();
            // Needs a proxy AllSensorInputRequest; otherwise the UpdatedModules read throws.
            Galroro.Services.SRF235.Hardware.Proxy.AllSensorInputRequest parameterIn = transformFrom as Galroro.Services.SRF235.Hardware.Proxy.AllSensorInputRequest;
            // A null UpdatedModules leaves the target's list as constructed, while an empty input
            // list produces an empty new list.
            if (parameterIn.UpdatedModules != null)
            {
                target.UpdatedModules = new List<Galroro.Services.SRF235.Hardware.Module>(parameterIn.UpdatedModules.Count);
                // Module here is the proxy type, through the Proxy using directive.
                foreach (Module item in parameterIn.UpdatedModules)
                {
                    // Null entries are kept in place. Each non-null one is converted by the
                    // proxy-to-service Module transform, so 2 modules and a null in between yield
                    // 3 entries with the null still in the middle.
                    target.UpdatedModules.Add(item == null ? (Galroro.Services.SRF235.Hardware.Module)null : (Galroro.Services.SRF235.Hardware.Module)Transform_Galroro_Services_SRF235_Hardware_Proxy_Module_TO_Galroro_Services_SRF235_Hardware_Module(item));
                }
            }

            return target;
        }

        /// <summary>
        /// Transform_Galroro_Services_SRF235_Hardware_AllSensorInputRequest_TO_Galroro_Services_SRF235_Hardware_Proxy_AllSensorInputRequest
        /// </summary>
        ///
        /// <param name="transformFrom">An object of type AllSensorInputRequest_TRANSFORMFROM.</param>
        ///
        public static object Transform_Galroro_Services_SRF235_Hardware_AllSensorInputRequest_TO_Galroro_Services_SRF235_Hardware_Proxy_AllSensorInputRequest(object transformFrom)
        {
            // Mirror of the method above, from a service request to a proxy request, with the same
            // null rules.
            Galroro.Services.SRF235.Hardware.Proxy.AllSensorInputRequest target = new Galroro.Services.SRF235.Hardware.Proxy.AllSensorInputRequest();
            Galroro.Services.SRF235.Hardware.AllSensorInputRequest parameterIn = transformFrom as Galroro.Services.SRF235.Hardware.AllSensorInputRequest;
            if (parameterIn.UpdatedModules != null)
            {
                // Capacity matches the input count, so the list fills without regrowing.
                target.UpdatedModules = new List<Galroro.Services.SRF235.Hardware.Proxy.Module>(parameterIn.UpdatedModules.Count);
                foreach (Galroro.Services.SRF235.Hardware.Module item in parameterIn.UpdatedModules)
                {
                    // Each non-null element passes through the service-to-proxy Module transform.
                    target.UpdatedModules.Add(item == null ? (Galroro.Services.SRF235.Hardware.Proxy.Module)null : (Galroro.Services.SRF235.Hardware.Proxy.Module)Transform_Galroro_Services_SRF235_Hardware_Module_TO_Galroro_Services_SRF235_Hardware_Proxy_Module(item));
                }
            }

            return target;
        }
 

        /// <summary>
        /// Register
        /// </summary>
        public new static void Register()
        {
            // Register hides TransformBase.Register with new. Each proxy type is keyed through
            // AddProxyTransform with its proxy-to-service method, and each service type through
            // AddSourceTransform with its service-to-proxy method, so each of the nine types
            // appears twice, once per direction. A key must be the same type its method casts its
            // input to, since that method's as cast yields null for anything else.
            AddProxyTransform(typeof(Galroro.Services.SRF235.Hardware.Proxy.SRF235HardwareState), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF235_Hardware_Proxy_SRF235HardwareState_TO_Galroro_Services_SRF235_Hardware_SRF235HardwareState));
            // Service-side state maps back to the proxy form through the mirror method.
            AddSourceTransform(typeof(Galroro.Services.SRF235.Hardware.SRF235HardwareState), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF235_Hardware_SRF235HardwareState_TO_Galroro_Services_SRF235_Hardware_Proxy_SRF235HardwareState));
            AddProxyTransform(typeof(Galroro.Services.SRF235.Hardware.Proxy.ConfigureSensorPollingRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF235_Hardware_Proxy_ConfigureSensorPollingRequest_TO_Galroro_Services_SRF235_Hardware_ConfigureSensorPollingRequest));
            AddSourceTransform(typeof(Galroro.Services.SRF235.Hardware.ConfigureSensorPollingRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF235_Hardware_ConfigureSensorPollingRequest_TO_Galroro_Services_SRF235_Hardware_Proxy_ConfigureSensorPollingRequest));
            // The Module pair is registered as well, so a lone Module can be converted, not only
            // modules inside a list.
            AddProxyTransform(typeof(Galroro.Services.SRF235.Hardware.Proxy.Module), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF235_Hardware_Proxy_Module_TO_Galroro_Services_SRF235_Hardware_Module));
            AddSourceTransform(typeof(Galroro.Services.SRF235.Hardware.Module), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF235_Hardware_Module_TO_Galroro_Services_SRF235_Hardware_Proxy_Module));
            AddProxyTransform(typeof(Galroro.Services.SRF235.Hardware.Proxy.ChangeI2CAddressRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF235_Hardware_Proxy_ChangeI2CAddressRequest_TO_Galroro_Services_SRF235_Hardware_ChangeI2CAddressRequest));
            AddSourceTransform(typeof(Galroro.Services.SRF235.Hardware.ChangeI2CAddressRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF235_Hardware_ChangeI2CAddressRequest_TO_Galroro_Services_SRF235_Hardware_Proxy_ChangeI2CAddressRequest));
            // The subscription request pair uses the methods that copy both arrays into new
            // arrays.
            AddProxyTransform(typeof(Galroro.Services.SRF235.Hardware.Proxy.MySubscribeRequestType), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF235_Hardware_Proxy_MySubscribeRequestType_TO_Galroro_Services_SRF235_Hardware_MySubscribeRequestType));
            AddSourceTransform(typeof(Galroro.Services.SRF235.Hardware.MySubscribeRequestType), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF235_Hardware_MySubscribeRequestType_TO_Galroro_Services_SRF235_Hardware_Proxy_MySubscribeRequestType));
            AddProxyTransform(typeof(Galroro.Services.SRF235.Hardware.Proxy.ModuleTimer), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF235_Hardware_Proxy_ModuleTimer_TO_Galroro_Services_SRF235_Hardware_ModuleTimer));
            AddSourceTransform(typeof(Galroro.Services.SRF235.Hardware.ModuleTimer), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF235_Hardware_ModuleTimer_TO_Galroro_Services_SRF235_Hardware_Proxy_ModuleTimer));
            // The single-address poll request pair follows.
            AddProxyTransform(typeof(Galroro.Services.SRF235.Hardware.Proxy.PollSensorRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF235_Hardware_Proxy_PollSensorRequest_TO_Galroro_Services_SRF235_Hardware_PollSensorRequest));
            AddSourceTransform(typeof(Galroro.Services.SRF235.Hardware.PollSensorRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF235_Hardware_PollSensorRequest_TO_Galroro_Services_SRF235_Hardware_Proxy_PollSensorRequest));
            AddProxyTransform(typeof(Galroro.Services.SRF235.Hardware.Proxy.PollAllRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF235_Hardware_Proxy_PollAllRequest_TO_Galroro_Services_SRF235_Hardware_PollAllRequest));
            AddSourceTransform(typeof(Galroro.Services.SRF235.Hardware.PollAllRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF235_Hardware_PollAllRequest_TO_Galroro_Services_SRF235_Hardware_Proxy_PollAllRequest));
            // The last pair covers AllSensorInputRequest, whose methods call the Module transforms
            // registered above for each list element.
            AddProxyTransform(typeof(Galroro.Services.SRF235.Hardware.Proxy.AllSensorInputRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF235_Hardware_Proxy_AllSensorInputRequest_TO_Galroro_Services_SRF235_Hardware_AllSensorInputRequest));
            // Service-side AllSensorInputRequest maps back to the proxy form; this completes the
            // eighteen registrations.
            AddSourceTransform(typeof(Galroro.Services.SRF235.Hardware.AllSensorInputRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF235_Hardware_AllSensorInputRequest_TO_Galroro_Services_SRF235_Hardware_Proxy_AllSensorInputRequest));
        }
    }
}
