/*
 * Converts SRF08 hardware service messages and state between their proxy form and their source
 * form, so the DSS runtime can hand an object built against one assembly to code compiled against
 * the other. Each type gets a pair of static methods, one per direction, that build a fresh target
 * object and copy every listed field from the input. Nested module lists are converted item by
 * item through the Module pair, and Pose values are cloned rather than shared. The static
 * constructor calls Register, which hands all twenty methods to TransformBase as Transform
 * delegates keyed by the type each one accepts.
 */
using Microsoft.Dss.ServiceModel.Dssp;
using System;

namespace Dss.Transforms.TransformSRF08Hardware
{
    using Proxy = Galroro.Services.SRF08.Hardware.Proxy;
    using Source = Galroro.Services.SRF08.Hardware;

    /// <summary>
    /// Transforms between proxy and source types
    /// </summary>
    public class Transforms : Microsoft.Dss.Core.Transforms.TransformBase
    {
        /// <summary>
        /// Transform Proxy.ModuleTimer to Source.ModuleTimer
        /// </summary>
        /// <returns>Source.ModuleTimer</returns>
        public static object 
        Transform_Galroro_Services_SRF08_Hardware_Proxy_ModuleTimer_TO_Galroro_Services_SRF08_Hardware_ModuleTimer(
            object transformFrom)
        {
            // Each transform starts from a new target object, so any field this method does not
            // assign keeps whatever the target's constructor gives it.
            Source.ModuleTimer transformTo = new Source.ModuleTimer();
            // The input must be a non-null Proxy.ModuleTimer: as turns any other object, or null,
            // into null, and the first field read below then throws NullReferenceException rather
            // than InvalidCastException.
            Proxy.ModuleTimer transformFromType = transformFrom as Proxy.ModuleTimer;
            // Fields are assigned straight across, so value fields are copied and reference fields
            // end up pointing at the same object as in the input.
            transformTo.TimeSignal = transformFromType.TimeSignal;
            transformTo.I2CAddress = transformFromType.I2CAddress;

            // The result is typed object so the method fits the Transform delegate built in
            // Register; callers cast it back to Source.ModuleTimer.
            return transformTo;
        }

        /// <summary>
        /// Transform Source.ModuleTimer to Proxy.ModuleTimer 
        /// </summary>
        /// <returns>Proxy.ModuleTimer </returns>
        public static object 
        Transform_Galroro_Services_SRF08_Hardware_ModuleTimer_TO_Galroro_Services_SRF08_Hardware_Proxy_ModuleTimer(
            object transformFrom)
        {
            // Mirror of the proxy-to-source ModuleTimer method, copying the same two fields in the
            // opposite direction; Register reaches it through AddSourceTransform.
            Proxy.ModuleTimer transformTo = new Proxy.ModuleTimer();
            // Same precondition as its mirror: a null or differently typed input leaves
            // transformFromType null, and the next line throws.
            Source.ModuleTimer transformFromType = transformFrom as Source.ModuleTimer;
            transformTo.TimeSignal = transformFromType.TimeSignal;
            transformTo.I2CAddress = transformFromType.I2CAddress;

            // Found by the runtime through the Register entry keyed on Source.ModuleTimer.
            return transformTo;
        }
    
        /// <summary>
        /// Transform Proxy.PollAllRequest to Source.PollAllRequest
        /// </summary>
        /// <returns>Source.PollAllRequest</returns>
        public static object 
        Transform_Galroro_Services_SRF08_Hardware_Proxy_PollAllRequest_TO_Galroro_Services_SRF08_Hardware_PollAllRequest(
            object transformFrom)
        {
            // PollAllRequest carries a single field, All, so the new object differs from the input
            // only in its type.
            Source.PollAllRequest transformTo = new Source.PollAllRequest();
            Proxy.PollAllRequest transformFromType = transformFrom as Proxy.PollAllRequest;
            // All is the only field copied; any further member on either PollAllRequest type would
            // need its own line here and in the reverse method.
            transformTo.All = transformFromType.All;

            return transformTo;
        }

        /// <summary>
        /// Transform Source.PollAllRequest to Proxy.PollAllRequest 
        /// </summary>
        /// <returns>Proxy.PollAllRequest </returns>
        public static object 
        Transform_Galroro_Services_SRF08_Hardware_PollAllRequest_TO_Galroro_Services_SRF08_Hardware_Proxy_PollAllRequest(
            object transformFrom)
        {
            Proxy.PollAllRequest transformTo = new Proxy.PollAllRequest();
            Source.PollAllRequest transformFromType = transformFrom as Source.PollAllRequest;
            // Copies the same single field as the proxy-to-source method, keeping the pair
            // symmetric.
            transformTo.All = transformFromType.All;

            return transformTo;
        }
    
        /// <summary>
        /// Transform Proxy.PollSensorRequest to Source.PollSensorRequest
        /// </summary>
        /// <returns>Source.PollSensorRequest</returns>
        public static object 
        Transform_Galroro_Services_SRF08_Hardware_Proxy_PollSensorRequest_TO_Galroro_Services_SRF08_Hardware_PollSensorRequest(
            object transformFrom)
        {
            // PollSensorRequest is reduced to one field, the I2CAddress, in both directions.
            Source.PollSensorRequest transformTo = new Source.PollSensorRequest();
            Proxy.PollSensorRequest transformFromType = transformFrom as Proxy.PollSensorRequest;
            transformTo.I2CAddress = transformFromType.I2CAddress;

            return transformTo;
        }

        /// <summary>
        /// Transform Source.PollSensorRequest to Proxy.PollSensorRequest 
        /// </summary>
        /// <returns>Proxy.PollSensorRequest </returns>
        public static object 
        Transform_Galroro_Services_SRF08_Hardware_PollSensorRequest_TO_Galroro_Services_SRF08_Hardware_Proxy_PollSensorRequest(
            object transformFrom)
        {
            Proxy.PollSensorRequest transformTo = new Proxy.PollSensorRequest();
            Source.PollSensorRequest transformFromType = transformFrom as Source.PollSensorRequest;
            // A null input fails here on the read of I2CAddress, just as in the method above.
            transformTo.I2CAddress = transformFromType.I2CAddress;

            return transformTo;
        }
    
        /// <summary>
        /// Transform Proxy.SRF08HardwareState to Source.SRF08HardwareState
        /// </summary>
        /// <returns>Source.SRF08HardwareState</returns>
        public static object 
        Transform_Galroro_Services_SRF08_Hardware_Proxy_SRF08HardwareState_TO_Galroro_Services_SRF08_Hardware_SRF08HardwareState(
            object transformFrom)
        {
            // State conversion copies the two broadcast settings and rebuilds the Modules list; it
            // never reuses the input's list object, so adding to one list later does not change
            // the other.
            Source.SRF08HardwareState transformTo = new Source.SRF08HardwareState();
            Proxy.SRF08HardwareState transformFromType = transformFrom as Proxy.SRF08HardwareState;
            transformTo.EnableBroadcastPolling = transformFromType.EnableBroadcastPolling;
            transformTo.BroadcastPollDelay = transformFromType.BroadcastPollDelay;
            // When Modules is null the target's Modules is not assigned at all and keeps the value
            // its constructor gave it, while an empty input list yields a new empty list.
            if (transformFromType.Modules != null)
            {
                // Capacity is preset to the input count so the list does not regrow while filling;
                // for 4 modules the new list starts with room for exactly 4.
                transformTo.Modules = new System.Collections.Generic.List<Galroro.Services.SRF08.Hardware.Module>(transformFromType.Modules.Count);
                foreach (Galroro.Services.SRF08.Hardware.Proxy.Module _item in transformFromType.Modules)
                {
                    // Items are converted in order through the proxy-to-source Module transform,
                    // and null entries are added as null without calling it, since that method
                    // cannot take null; for example [A, null, B] becomes [A', null, B'] with A'
                    // and B' new Source.Module objects.
                    transformTo.Modules.Add((_item == null) ? null : (Galroro.Services.SRF08.Hardware.Module)Transform_Galroro_Services_SRF08_Hardware_Proxy_Module_TO_Galroro_Services_SRF08_Hardware_Module(_item));
                }
            }
            return transformTo;
        }

        /// <summary>
        /// Transform Source.SRF08HardwareState to Proxy.SRF08HardwareState 
        /// </summary>
        /// <returns>Proxy.SRF08HardwareState </returns>
        public static object 
        Transform_Galroro_Services_SRF08_Hardware_SRF08HardwareState_TO_Galroro_Services_SRF08_Hardware_Proxy_SRF08HardwareState(
            object transformFrom)
        {
            // Reverse state conversion; it follows the same null, capacity and ordering rules as
            // the proxy-to-source method and calls the source-to-proxy Module transform for each
            // item.
            Proxy.SRF08HardwareState transformTo = new Proxy.SRF08HardwareState();
            Source.SRF08HardwareState transformFromType = transformFrom as Source.SRF08HardwareState;
            transformTo.EnableBroadcastPolling = transformFromType.EnableBroadcastPolling;
            transformTo.BroadcastPollDelay = transformFromType.BroadcastPollDelay;
            if (transformFromType.Modules != null)
            {
                transformTo.Modules = new System.Collections.Generic.List<Galroro.Services.SRF08.Hardware.Proxy.Module>(transformFromType.Modules.Count);
                foreach (Galroro.Services.SRF08.Hardware.Module _item in transformFromType.Modules)
                {
                    // The cast to Proxy.Module is needed because the Module transform returns
                    // object; a null item is kept as null and never passed in.
                    transformTo.Modules.Add((_item == null) ? null : (Galroro.Services.SRF08.Hardware.Proxy.Module)Transform_Galroro_Services_SRF08_Hardware_Module_TO_Galroro_Services_SRF08_Hardware_Proxy_Module(_item));
                }
            }
            return transformTo;
        }
    
        /// <summary>
        /// Transform Proxy.ConfigureSensorPollingRequest to Source.ConfigureSensorPollingRequest
        /// </summary>
        /// <returns>Source.ConfigureSensorPollingRequest</returns>
        public static object 
        Transform_Galroro_Services_SRF08_Hardware_Proxy_ConfigureSensorPollingRequest_TO_Galroro_Services_SRF08_Hardware_ConfigureSensorPollingRequest(
            object transformFrom)
        {
            // ConfigureSensorPollingRequest maps its three fields one to one: the I2C address, the
            // polling flag and the poll delay.
            Source.ConfigureSensorPollingRequest transformTo = new Source.ConfigureSensorPollingRequest();
            Proxy.ConfigureSensorPollingRequest transformFromType = transformFrom as Proxy.ConfigureSensorPollingRequest;
            transformTo.I2CAddress = transformFromType.I2CAddress;
            transformTo.EnablePolling = transformFromType.EnablePolling;
            // PollDelay passes through unchanged, with no unit conversion or range check in this
            // method.
            transformTo.PollDelay = transformFromType.PollDelay;

            return transformTo;
        }

        /// <summary>
        /// Transform Source.ConfigureSensorPollingRequest to Proxy.ConfigureSensorPollingRequest 
        /// </summary>
        /// <returns>Proxy.ConfigureSensorPollingRequest </returns>
        public static object 
        Transform_Galroro_Services_SRF08_Hardware_ConfigureSensorPollingRequest_TO_Galroro_Services_SRF08_Hardware_Proxy_ConfigureSensorPollingRequest(
            object transformFrom)
        {
            // Reverse of the method above with the same three fields.
            Proxy.ConfigureSensorPollingRequest transformTo = new Proxy.ConfigureSensorPollingRequest();
            Source.ConfigureSensorPollingRequest transformFromType = transformFrom as Source.ConfigureSensorPollingRequest;
            transformTo.I2CAddress = transformFromType.I2CAddress;
            transformTo.EnablePolling = transformFromType.EnablePolling;
            transformTo.PollDelay = transformFromType.PollDelay;

            return transformTo;
        }
    
        /// <summary>
        /// Transform Proxy.Module to Source.Module
        /// </summary>
        /// <returns>Source.Module</returns>
        public static object 
        Transform_Galroro_Services_SRF08_Hardware_Proxy_Module_TO_Galroro_Services_SRF08_Hardware_Module(
            object transformFrom)
        {
            // Both the state conversion and the AllSensorInputRequest conversion send each item of
            // their module lists through this method, one at a time.
            Source.Module transformTo = new Source.Module();
            Proxy.Module transformFromType = transformFrom as Proxy.Module;
            // Polling settings, address, Light, Range, Timestamp, FriendlyName and the angular and
            // distance fields are plain assignments; only Pose is handled differently.
            transformTo.EnablePolling = transformFromType.EnablePolling;
            transformTo.PollDelay = transformFromType.PollDelay;
            transformTo.I2CAddress = transformFromType.I2CAddress;
            transformTo.Light = transformFromType.Light;
            transformTo.Range = transformFromType.Range;
            transformTo.Timestamp = transformFromType.Timestamp;
            transformTo.FriendlyName = transformFromType.FriendlyName;
            // Pose is cast to IDssSerializable and cloned, so the target receives a copy made by
            // Clone rather than the input's reference; the clone is cast to
            // Microsoft.Robotics.PhysicalModel.Proxy.Pose in both directions. A null Pose makes
            // the Clone call throw NullReferenceException, so every Module passed here needs a
            // Pose.
            transformTo.Pose = ((Microsoft.Robotics.PhysicalModel.Proxy.Pose)((Microsoft.Dss.Core.IDssSerializable)transformFromType.Pose).Clone());
            transformTo.AngularRange = transformFromType.AngularRange;
            transformTo.AngularResolution = transformFromType.AngularResolution;
            transformTo.MaxDistance = transformFromType.MaxDistance;

            // The state and AllSensorInputRequest methods cast this object to Source.Module before
            // adding it to their lists.
            return transformTo;
        }

        /// <summary>
        /// Transform Source.Module to Proxy.Module 
        /// </summary>
        /// <returns>Proxy.Module </returns>
        public static object 
        Transform_Galroro_Services_SRF08_Hardware_Module_TO_Galroro_Services_SRF08_Hardware_Proxy_Module(
            object transformFrom)
        {
            // Reverse of the Module conversion, field for field and in the same order.
            Proxy.Module transformTo = new Proxy.Module();
            Source.Module transformFromType = transformFrom as Source.Module;
            transformTo.EnablePolling = transformFromType.EnablePolling;
            transformTo.PollDelay = transformFromType.PollDelay;
            transformTo.I2CAddress = transformFromType.I2CAddress;
            transformTo.Light = transformFromType.Light;
            transformTo.Range = transformFromType.Range;
            transformTo.Timestamp = transformFromType.Timestamp;
            transformTo.FriendlyName = transformFromType.FriendlyName;
            // Same Pose handling as the other direction, including the cast to the proxy Pose type
            // and the requirement that Pose is not null.
            transformTo.Pose = ((Microsoft.Robotics.PhysicalModel.Proxy.Pose)((Microsoft.Dss.Core.IDssSerializable)transformFromType.Pose).Clone());
            transformTo.AngularRange = transformFromType.AngularRange;
            transformTo.AngularResolution = transformFromType.AngularResolution;
            transformTo.MaxDistance = transformFromType.MaxDistance;

            return transformTo;
        }
    
        /// <summary>
        /// Transform Proxy.AllSensorInputRequest to Source.AllSensorInputRequest
        /// </summary>
        /// <returns>Source.AllSensorInputRequest</returns>
        public static object 
        Transform_Galroro_Services_SRF08_Hardware_Proxy_AllSensorInputRequest_TO_Galroro_Services_SRF08_Hardware_AllSensorInputRequest(
            object transformFrom)
        {
            // AllSensorInputRequest carries only the UpdatedModules list, so its conversion is the
            // list-rebuilding part of the state method without the broadcast fields.
            Source.AllSensorInputRequest transformTo = new Source.AllSensorInputRequest();
            Proxy.AllSensorInputRequest transformFromType = transformFrom as Proxy.AllSensorInputRequest;
            // A null UpdatedModules skips the block and leaves the target's list as its
            // constructor set it; an empty one produces a new empty list with capacity 0.
            if (transformFromType.UpdatedModules != null)
            {
                transformTo.UpdatedModules = new System.Collections.Generic.List<Galroro.Services.SRF08.Hardware.Module>(transformFromType.UpdatedModules.Count);
                foreach (Galroro.Services.SRF08.Hardware.Proxy.Module _item in transformFromType.UpdatedModules)
                {
                    // Each non-null updated module goes through the Module transform, so one
                    // module without a Pose makes the conversion of the whole request throw.
                    transformTo.UpdatedModules.Add((_item == null) ? null : (Galroro.Services.SRF08.Hardware.Module)Transform_Galroro_Services_SRF08_Hardware_Proxy_Module_TO_Galroro_Services_SRF08_Hardware_Module(_item));
                }
            }
            return transformTo;
        }

        /// <summary>
        /// Transform Source.AllSensorInputRequest to Proxy.AllSensorInputRequest 
        /// </summary>
        /// <returns>Proxy.AllSensorInputRequest </returns>
        public static object 
        Transform_Galroro_Services_SRF08_Hardware_AllSensorInputRequest_TO_Galroro_Services_SRF08_Hardware_Proxy_AllSensorInputRequest(
            object transformFrom)
        {
            Proxy.AllSensorInputRequest transformTo = new Proxy.AllSensorInputRequest();
            Source.AllSensorInputRequest transformFromType = transformFrom as Source.AllSensorInputRequest;
            // Null and empty UpdatedModules lists behave exactly as in the proxy-to-source method.
            if (transformFromType.UpdatedModules != null)
            {
                transformTo.UpdatedModules = new System.Collections.Generic.List<Galroro.Services.SRF08.Hardware.Proxy.Module>(transformFromType.UpdatedModules.Count);
                foreach (Galroro.Services.SRF08.Hardware.Module _item in transformFromType.UpdatedModules)
                {
                    // Order is preserved: item i of the input becomes item i of the proxy list,
                    // and null items stay null.
                    transformTo.UpdatedModules.Add((_item == null) ? null : (Galroro.Services.SRF08.Hardware.Proxy.Module)Transform_Galroro_Services_SRF08_Hardware_Module_TO_Galroro_Services_SRF08_Hardware_Proxy_Module(_item));
                }
            }
            return transformTo;
        }
    
        /// <summary>
        /// Transform Proxy.ChangeI2CAddressRequest to Source.ChangeI2CAddressRequest
        /// </summary>
        /// <returns>Source.ChangeI2CAddressRequest</returns>
        public static object 
        Transform_Galroro_Services_SRF08_Hardware_Proxy_ChangeI2CAddressRequest_TO_Galroro_Services_SRF08_Hardware_ChangeI2CAddressRequest(
            object transformFrom)
        {
            // Both addresses are carried over without any check, so equal or out-of-range values
            // arrive unchanged on the other side.
            Source.ChangeI2CAddressRequest transformTo = new Source.ChangeI2CAddressRequest();
            Proxy.ChangeI2CAddressRequest transformFromType = transformFrom as Proxy.ChangeI2CAddressRequest;
            transformTo.Old_I2CAddress = transformFromType.Old_I2CAddress;
            transformTo.New_I2CAddress = transformFromType.New_I2CAddress;

            return transformTo;
        }

        /// <summary>
        /// Transform Source.ChangeI2CAddressRequest to Proxy.ChangeI2CAddressRequest 
        /// </summary>
        /// <returns>Proxy.ChangeI2CAddressRequest </returns>
        public static object 
        Transform_Galroro_Services_SRF08_Hardware_ChangeI2CAddressRequest_TO_Galroro_Services_SRF08_Hardware_Proxy_ChangeI2CAddressRequest(
            object transformFrom)
        {
            // Reverse of the method above; Old_I2CAddress and New_I2CAddress keep their roles and
            // are never swapped.
            Proxy.ChangeI2CAddressRequest transformTo = new Proxy.ChangeI2CAddressRequest();
            Source.ChangeI2CAddressRequest transformFromType = transformFrom as Source.ChangeI2CAddressRequest;
            transformTo.Old_I2CAddress = transformFromType.Old_I2CAddress;
            transformTo.New_I2CAddress = transformFromType.New_I2CAddress;

            return transformTo;
        }
    
        /// <summary>
        /// Transform Proxy.MySubscribeRequestType to Source.MySubscribeRequestType
        /// </summary>
        /// <returns>Source.MySubscribeRequestType</returns>
        public static object 
        Transform_Galroro_Services_SRF08_Hardware_Proxy_MySubscribeRequestType_TO_Galroro_Services_SRF08_Hardware_MySubscribeRequestType(
            object transformFrom)
        {
            // This subscribe request adds I2CAddresses to the fields inherited from the DSSP
            // SubscribeRequestType, and both parts are copied here.
            Source.MySubscribeRequestType transformTo = new Source.MySubscribeRequestType();
            Proxy.MySubscribeRequestType transformFromType = transformFrom as Proxy.MySubscribeRequestType;
            // A null address array is not replaced, so the target's I2CAddresses stays as its
            // constructor left it.
            if (transformFromType.I2CAddresses != null)
            {
                // The new array has the input's length; GetLength(0) on a one-dimensional array
                // equals its Length.
                transformTo.I2CAddresses = new byte[transformFromType.I2CAddresses.GetLength(0)];
                // Buffer.BlockCopy counts bytes, and because the elements are bytes that count
                // equals the element count: an input of three addresses copies 3 bytes from offset
                // 0, giving a separate array with the same contents.
                Buffer.BlockCopy(transformFromType.I2CAddresses, 0,
                    transformTo.I2CAddresses, 0,
                    transformFromType.I2CAddresses.GetLength(0));
            }
            ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)transformTo).Subscriber = 
                ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)transformFromType).Subscriber;
            ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)transformTo).Expiration = 
                ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)transformFromType).Expiration;
            ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)transformTo).NotificationCount = 
                ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)transformFromType).NotificationCount;
            // The casts to SubscribeRequestType reach members inherited from the DSSP base class;
            // Subscriber, Expiration and NotificationCount are assigned above, while TypeFilter
            // gets a new array of the same length filled by Array.CopyTo, which shares the string
            // objects themselves. A null filter is left unassigned.
            if (((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)transformFromType).TypeFilter != null)
            {
                ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)transformTo).TypeFilter = new string[((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)transformFromType).TypeFilter.GetLength(0)];
                ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)transformFromType).TypeFilter.CopyTo(((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)transformTo).TypeFilter, 0);
            }
            // When the input had them, the returned request holds its own I2CAddresses and
            // TypeFilter arrays, so changing either array afterwards does not affect the input.
            return transformTo;
        }

        /// <summary>
        /// Transform Source.MySubscribeRequestType to Proxy.MySubscribeRequestType 
        /// </summary>
        /// <returns>Proxy.MySubscribeRequestType </returns>
        public static object 
        Transform_Galroro_Services_SRF08_Hardware_MySubscribeRequestType_TO_Galroro_Services_SRF08_Hardware_Proxy_MySubscribeRequestType(
            object transformFrom)
        {
            // Reverse of the subscribe conversion with identical array handling and the same
            // inherited fields.
            Proxy.MySubscribeRequestType transformTo = new Proxy.MySubscribeRequestType();
            Source.MySubscribeRequestType transformFromType = transformFrom as Source.MySubscribeRequestType;
            if (transformFromType.I2CAddresses != null)
            {
                transformTo.I2CAddresses = new byte[transformFromType.I2CAddresses.GetLength(0)];
                // Byte count equals element count here too: a two-address array copies exactly 2
                // bytes.
                Buffer.BlockCopy(transformFromType.I2CAddresses, 0,
                    transformTo.I2CAddresses, 0,
                    transformFromType.I2CAddresses.GetLength(0));
            }
            ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)transformTo).Subscriber = 
                ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)transformFromType).Subscriber;
            ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)transformTo).Expiration = 
                ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)transformFromType).Expiration;
            ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)transformTo).NotificationCount = 
                ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)transformFromType).NotificationCount;
            // TypeFilter is copied into a fresh string array only when present; otherwise it keeps
            // the new object's default.
            if (((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)transformFromType).TypeFilter != null)
            {
                ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)transformTo).TypeFilter = new string[((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)transformFromType).TypeFilter.GetLength(0)];
                ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)transformFromType).TypeFilter.CopyTo(((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)transformTo).TypeFilter, 0);
            }
            return transformTo;
        }
    
        /// <summary>
        /// Transform Proxy.SetSonarPropertiesRequest to Source.SetSonarPropertiesRequest
        /// </summary>
        /// <returns>Source.SetSonarPropertiesRequest</returns>
        public static object 
        Transform_Galroro_Services_SRF08_Hardware_Proxy_SetSonarPropertiesRequest_TO_Galroro_Services_SRF08_Hardware_SetSonarPropertiesRequest(
            object transformFrom)
        {
            // Sonar properties arrive as separate scalar fields, position as X, Y and Z and
            // orientation as X, Y, Z and W, rather than as a Pose, so unlike Module nothing is
            // cloned.
            Source.SetSonarPropertiesRequest transformTo = new Source.SetSonarPropertiesRequest();
            Proxy.SetSonarPropertiesRequest transformFromType = transformFrom as Proxy.SetSonarPropertiesRequest;
            transformTo.FriendlyName = transformFromType.FriendlyName;
            transformTo.I2CAddress = transformFromType.I2CAddress;
            transformTo.MaxDistance = transformFromType.MaxDistance;
            transformTo.AngularRange = transformFromType.AngularRange;
            transformTo.AngularResolution = transformFromType.AngularResolution;
            transformTo.PositionX = transformFromType.PositionX;
            transformTo.PositionY = transformFromType.PositionY;
            transformTo.PositionZ = transformFromType.PositionZ;
            // The four orientation components are copied independently; nothing here checks or
            // normalizes them, so they come out exactly as they went in.
            transformTo.OrientationX = transformFromType.OrientationX;
            transformTo.OrientationY = transformFromType.OrientationY;
            transformTo.OrientationZ = transformFromType.OrientationZ;
            transformTo.OrientationW = transformFromType.OrientationW;

            return transformTo;
        }

        /// <summary>
        /// Transform Source.SetSonarPropertiesRequest to Proxy.SetSonarPropertiesRequest 
        /// </summary>
        /// <returns>Proxy.SetSonarPropertiesRequest </returns>
        public static object 
        Transform_Galroro_Services_SRF08_Hardware_SetSonarPropertiesRequest_TO_Galroro_Services_SRF08_Hardware_Proxy_SetSonarPropertiesRequest(
            object transformFrom)
        {
            // Reverse of the method above with the same twelve fields in the same order.
            Proxy.SetSonarPropertiesRequest transformTo = new Proxy.SetSonarPropertiesRequest();
            Source.SetSonarPropertiesRequest transformFromType = transformFrom as Source.SetSonarPropertiesRequest;
            transformTo.FriendlyName = transformFromType.FriendlyName;
            transformTo.I2CAddress = transformFromType.I2CAddress;
            transformTo.MaxDistance = transformFromType.MaxDistance;
            transformTo.AngularRange = transformFromType.AngularRange;
            transformTo.AngularResolution = transformFromType.AngularResolution;
            transformTo.PositionX = transformFromType.PositionX;
            transformTo.PositionY = transformFromType.PositionY;
            transformTo.PositionZ = transformFromType.PositionZ;
            transformTo.OrientationX = transformFromType.OrientationX;
            transformTo.OrientationY = transformFromType.OrientationY;
            transformTo.OrientationZ = transformFromType.OrientationZ;
            transformTo.OrientationW = transformFromType.OrientationW;

            return transformTo;
        }

        /// <summary>
        /// Static constructor
        /// </summary>
        static Transforms()
        {
            // A static constructor runs once, before the class is first used, so touching
            // Transforms registers every method; Register is also public and can be called
            // directly.
            Register();
        }

        /// <summary>
        /// Registers the Transforms.
        /// </summary>
        public static void Register()
        {
            // Each type gets two entries: AddProxyTransform keys the proxy type to its
            // proxy-to-source method, and AddSourceTransform keys the source type to the reverse.
            // Every method is wrapped in a Microsoft.Dss.Core.Attributes.Transform delegate, which
            // is why each one takes and returns object.
            Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(typeof(Galroro.Services.SRF08.Hardware.Proxy.ModuleTimer),
                new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF08_Hardware_Proxy_ModuleTimer_TO_Galroro_Services_SRF08_Hardware_ModuleTimer));
            Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(typeof(Galroro.Services.SRF08.Hardware.ModuleTimer),
                new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF08_Hardware_ModuleTimer_TO_Galroro_Services_SRF08_Hardware_Proxy_ModuleTimer));
            Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(typeof(Galroro.Services.SRF08.Hardware.Proxy.PollAllRequest),
                new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF08_Hardware_Proxy_PollAllRequest_TO_Galroro_Services_SRF08_Hardware_PollAllRequest));
            Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(typeof(Galroro.Services.SRF08.Hardware.PollAllRequest),
                new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF08_Hardware_PollAllRequest_TO_Galroro_Services_SRF08_Hardware_Proxy_PollAllRequest));
            Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(typeof(Galroro.Services.SRF08.Hardware.Proxy.PollSensorRequest),
                new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF08_Hardware_Proxy_PollSensorRequest_TO_Galroro_Services_SRF08_Hardware_PollSensorRequest));
            Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(typeof(Galroro.Services.SRF08.Hardware.PollSensorRequest),
                new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF08_Hardware_PollSensorRequest_TO_Galroro_Services_SRF08_Hardware_Proxy_PollSensorRequest));
            // The state pair converts its Module items by calling the Module methods directly, not
            // through these entries, so the order of registration here does not matter to it.
            Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(typeof(Galroro.Services.SRF08.Hardware.Proxy.SRF08HardwareState),
                new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF08_Hardware_Proxy_SRF08HardwareState_TO_Galroro_Services_SRF08_Hardware_SRF08HardwareState));
            Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(typeof(Galroro.Services.SRF08.Hardware.SRF08HardwareState),
                new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF08_Hardware_SRF08HardwareState_TO_Galroro_Services_SRF08_Hardware_Proxy_SRF08HardwareState));
            Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(typeof(Galroro.Services.SRF08.Hardware.Proxy.ConfigureSensorPollingRequest),
                new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF08_Hardware_Proxy_ConfigureSensorPollingRequest_TO_Galroro_Services_SRF08_Hardware_ConfigureSensorPollingRequest));
            Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(typeof(Galroro.Services.SRF08.Hardware.ConfigureSensorPollingRequest),
                new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF08_Hardware_ConfigureSensorPollingRequest_TO_Galroro_Services_SRF08_Hardware_Proxy_ConfigureSensorPollingRequest));
            // These entries let the runtime convert a single Module as well as the ones inside
            // state and AllSensorInputRequest lists.
            Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(typeof(Galroro.Services.SRF08.Hardware.Proxy.Module),
                new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF08_Hardware_Proxy_Module_TO_Galroro_Services_SRF08_Hardware_Module));
            Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(typeof(Galroro.Services.SRF08.Hardware.Module),
                new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF08_Hardware_Module_TO_Galroro_Services_SRF08_Hardware_Proxy_Module));
            Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(typeof(Galroro.Services.SRF08.Hardware.Proxy.AllSensorInputRequest),
                new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF08_Hardware_Proxy_AllSensorInputRequest_TO_Galroro_Services_SRF08_Hardware_AllSensorInputRequest));
            Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(typeof(Galroro.Services.SRF08.Hardware.AllSensorInputRequest),
                new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF08_Hardware_AllSensorInputRequest_TO_Galroro_Services_SRF08_Hardware_Proxy_AllSensorInputRequest));
            Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(typeof(Galroro.Services.SRF08.Hardware.Proxy.ChangeI2CAddressRequest),
                new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF08_Hardware_Proxy_ChangeI2CAddressRequest_TO_Galroro_Services_SRF08_Hardware_ChangeI2CAddressRequest));
            Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(typeof(Galroro.Services.SRF08.Hardware.ChangeI2CAddressRequest),
                new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF08_Hardware_ChangeI2CAddressRequest_TO_Galroro_Services_SRF08_Hardware_Proxy_ChangeI2CAddressRequest));
            Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(typeof(Galroro.Services.SRF08.Hardware.Proxy.MySubscribeRequestType),
                new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF08_Hardware_Proxy_MySubscribeRequestType_TO_Galroro_Services_SRF08_Hardware_MySubscribeRequestType));
            Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(typeof(Galroro.Services.SRF08.Hardware.MySubscribeRequestType),
                new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF08_Hardware_MySubscribeRequestType_TO_Galroro_Services_SRF08_Hardware_Proxy_MySubscribeRequestType));
            Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(typeof(Galroro.Services.SRF08.Hardware.Proxy.SetSonarPropertiesRequest),
                new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF08_Hardware_Proxy_SetSonarPropertiesRequest_TO_Galroro_Services_SRF08_Hardware_SetSonarPropertiesRequest));
            // Ten types are registered, twenty entries in all, one for each transform method in
            // the class; a new pair of methods is reached through this table only once both of its
            // entries are added here.
            Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(typeof(Galroro.Services.SRF08.Hardware.SetSonarPropertiesRequest),
                new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_SRF08_Hardware_SetSonarPropertiesRequest_TO_Galroro_Services_SRF08_Hardware_Proxy_SetSonarPropertiesRequest));
        }
    }
}
