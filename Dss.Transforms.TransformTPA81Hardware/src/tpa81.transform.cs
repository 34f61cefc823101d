/*
 * Converts each message and state type of a sensor service between its service-side form and its
 * proxy form, so the same data can cross between the service assembly and its proxy. The static
 * constructor calls Register, which pairs each of ten types with one converter per direction
 * through TransformBase's AddProxyTransform and AddSourceTransform. Each converter builds a new
 * target, casts its argument with as, and copies members one at a time. Arrays are rebuilt at the
 * same length rather than shared, and nested Config and Module elements go through the matching
 * converters in this class. Null arrays and null elements stay null, but a null or mismatched
 * argument makes the cast yield null, so the first member access throws.
 */
using System;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.Transforms;

namespace Dss.Transforms.TransformTPA81Hardware
{
    /// <summary>
    /// Holds only static converters and inherits TransformBase so that it can call that base's
    /// protected-style registration helpers; no instance state exists, and every converter depends
    /// only on its argument.
    /// </summary>
    public class Transforms: TransformBase
    {
        /// <summary>
        /// A static constructor runs once per application domain, before the first use of any
        /// static member of this class, so touching the class is enough to get all twenty
        /// converters registered.
        /// </summary>
        static Transforms()
        {
            // Register is public as well, so it can also be called directly; this line covers the
            // case where nothing calls it explicitly.
            Register();
        }
        
        
        /// <summary>
        /// Each line pairs one type with the converter that takes an instance of it and returns the
        /// counterpart form. A proxy transform is keyed by the proxy type and yields the service
        /// type, and a source transform is keyed by the service type and yields the proxy type. A
        /// new type needs both calls, or conversion fails in one direction.
        /// </summary>
        public static void Register()
        {
            // Keyed by the proxy state type; the converter handed over here rebuilds the Configs
            // and Modules arrays element by element through the Config and Module converters.
            AddProxyTransform(typeof(global::Galroro.Services.TPA81.Hardware.Proxy.TPA81State), new Transform(Transform_Galroro_Services_TPA81_Hardware_Proxy_TPA81State_TO_Galroro_Services_TPA81_Hardware_TPA81State));
            AddSourceTransform(typeof(global::Galroro.Services.TPA81.Hardware.TPA81State), new Transform(Transform_Galroro_Services_TPA81_Hardware_TPA81State_TO_Galroro_Services_TPA81_Hardware_Proxy_TPA81State));
            // The subscribe request pair copies its own address array and also the subscription
            // members inherited from SubscribeRequestType.
            AddProxyTransform(typeof(global::Galroro.Services.TPA81.Hardware.Proxy.MySubscribeRequestType), new Transform(Transform_Galroro_Services_TPA81_Hardware_Proxy_MySubscribeRequestType_TO_Galroro_Services_TPA81_Hardware_MySubscribeRequestType));
            AddSourceTransform(typeof(global::Galroro.Services.TPA81.Hardware.MySubscribeRequestType), new Transform(Transform_Galroro_Services_TPA81_Hardware_MySubscribeRequestType_TO_Galroro_Services_TPA81_Hardware_Proxy_MySubscribeRequestType));
            AddProxyTransform(typeof(global::Galroro.Services.TPA81.Hardware.Proxy.PollSensorRequest), new Transform(Transform_Galroro_Services_TPA81_Hardware_Proxy_PollSensorRequest_TO_Galroro_Services_TPA81_Hardware_PollSensorRequest));
            AddSourceTransform(typeof(global::Galroro.Services.TPA81.Hardware.PollSensorRequest), new Transform(Transform_Galroro_Services_TPA81_Hardware_PollSensorRequest_TO_Galroro_Services_TPA81_Hardware_Proxy_PollSensorRequest));
            AddProxyTransform(typeof(global::Galroro.Services.TPA81.Hardware.Proxy.SensorInputRequest), new Transform(Transform_Galroro_Services_TPA81_Hardware_Proxy_SensorInputRequest_TO_Galroro_Services_TPA81_Hardware_SensorInputRequest));
            AddSourceTransform(typeof(global::Galroro.Services.TPA81.Hardware.SensorInputRequest), new Transform(Transform_Galroro_Services_TPA81_Hardware_SensorInputRequest_TO_Galroro_Services_TPA81_Hardware_Proxy_SensorInputRequest));
            AddProxyTransform(typeof(global::Galroro.Services.TPA81.Hardware.Proxy.SetServoPositionRequest), new Transform(Transform_Galroro_Services_TPA81_Hardware_Proxy_SetServoPositionRequest_TO_Galroro_Services_TPA81_Hardware_SetServoPositionRequest));
            AddSourceTransform(typeof(global::Galroro.Services.TPA81.Hardware.SetServoPositionRequest), new Transform(Transform_Galroro_Services_TPA81_Hardware_SetServoPositionRequest_TO_Galroro_Services_TPA81_Hardware_Proxy_SetServoPositionRequest));
            AddProxyTransform(typeof(global::Galroro.Services.TPA81.Hardware.Proxy.SetServoRangeRequest), new Transform(Transform_Galroro_Services_TPA81_Hardware_Proxy_SetServoRangeRequest_TO_Galroro_Services_TPA81_Hardware_SetServoRangeRequest));
            AddSourceTransform(typeof(global::Galroro.Services.TPA81.Hardware.SetServoRangeRequest), new Transform(Transform_Galroro_Services_TPA81_Hardware_SetServoRangeRequest_TO_Galroro_Services_TPA81_Hardware_Proxy_SetServoRangeRequest));
            AddProxyTransform(typeof(global::Galroro.Services.TPA81.Hardware.Proxy.ChangeI2CAddressRequest), new Transform(Transform_Galroro_Services_TPA81_Hardware_Proxy_ChangeI2CAddressRequest_TO_Galroro_Services_TPA81_Hardware_ChangeI2CAddressRequest));
            AddSourceTransform(typeof(global::Galroro.Services.TPA81.Hardware.ChangeI2CAddressRequest), new Transform(Transform_Galroro_Services_TPA81_Hardware_ChangeI2CAddressRequest_TO_Galroro_Services_TPA81_Hardware_Proxy_ChangeI2CAddressRequest));
            AddProxyTransform(typeof(global::Galroro.Services.TPA81.Hardware.Proxy.ModuleTimer), new Transform(Transform_Galroro_Services_TPA81_Hardware_Proxy_ModuleTimer_TO_Galroro_Services_TPA81_Hardware_ModuleTimer));
            AddSourceTransform(typeof(global::Galroro.Services.TPA81.Hardware.ModuleTimer), new Transform(Transform_Galroro_Services_TPA81_Hardware_ModuleTimer_TO_Galroro_Services_TPA81_Hardware_Proxy_ModuleTimer));
            AddProxyTransform(typeof(global::Galroro.Services.TPA81.Hardware.Proxy.Config), new Transform(Transform_Galroro_Services_TPA81_Hardware_Proxy_Config_TO_Galroro_Services_TPA81_Hardware_Config));
            AddSourceTransform(typeof(global::Galroro.Services.TPA81.Hardware.Config), new Transform(Transform_Galroro_Services_TPA81_Hardware_Config_TO_Galroro_Services_TPA81_Hardware_Proxy_Config));
            // Module is registered on its own as well as being reached through TPA81State and
            // SensorInputRequest, so single modules and module arrays both convert.
            AddProxyTransform(typeof(global::Galroro.Services.TPA81.Hardware.Proxy.Module), new Transform(Transform_Galroro_Services_TPA81_Hardware_Proxy_Module_TO_Galroro_Services_TPA81_Hardware_Module));
            AddSourceTransform(typeof(global::Galroro.Services.TPA81.Hardware.Module), new Transform(Transform_Galroro_Services_TPA81_Hardware_Module_TO_Galroro_Services_TPA81_Hardware_Proxy_Module));
        }
        
        // Transform Name: TPA81State.Proxy.TO.Galroro.Services.TPA81.Hardware.TPA81State
        public static object Transform_Galroro_Services_TPA81_Hardware_Proxy_TPA81State_TO_Galroro_Services_TPA81_Hardware_TPA81State(object transformFrom)
        {
            // A fresh target is created before the cast, so the returned object never aliases the
            // input, and members left unset keep whatever defaults the target type gives them.
            Galroro.Services.TPA81.Hardware.TPA81State transformTo = new Galroro.Services.TPA81.Hardware.TPA81State();
            // The as cast yields null instead of throwing for a wrong type; the next line then
            // dereferences it, so a null or mismatched input surfaces as a NullReferenceException
            // there rather than a cast error.
            Galroro.Services.TPA81.Hardware.Proxy.TPA81State castTransformFrom = transformFrom as Galroro.Services.TPA81.Hardware.Proxy.TPA81State;
            // A null Configs is left unassigned on the target, while an empty array becomes a new
            // empty array, so null and empty stay distinguishable after conversion.
            if (castTransformFrom.Configs != null)
            {
                // GetLength(0) on a one-dimensional array is its Length; the target array is sized
                // to match, so indices line up one to one.
                transformTo.Configs = new Galroro.Services.TPA81.Hardware.Config[castTransformFrom.Configs.GetLength(0)];
                for (int idx = 0; (idx < castTransformFrom.Configs.GetLength(0)); idx = (idx + 1))
                {
                    // Each slot is converted through the Config converter, and a null slot stays
                    // null instead of being passed in, which would throw at that converter's cast.
                    // Example: [a, null, b] becomes [Config(a), null, Config(b)], still three
                    // long.
                    transformTo.Configs[idx] = ((castTransformFrom.Configs[idx] == null) ? null : ((global::Galroro.Services.TPA81.Hardware.Config)(global::Dss.Transforms.TransformTPA81Hardware.Transforms.Transform_Galroro_Services_TPA81_Hardware_Proxy_Config_TO_Galroro_Services_TPA81_Hardware_Config(castTransformFrom.Configs[idx]))));
                }
            }
            // Modules follow the same rule as Configs: null stays null, and each non-null element
            // is converted separately, so the two arrays are independent and may differ in length.
            if (castTransformFrom.Modules != null)
            {
                transformTo.Modules = new Galroro.Services.TPA81.Hardware.Module[castTransformFrom.Modules.GetLength(0)];
                for (int idx = 0; (idx < castTransformFrom.Modules.GetLength(0)); idx = (idx + 1))
                {
                    // Delegates per element to the Module converter, which also copies that
                    // module's Pixels into a new array, so no array in the result is shared with
                    // the input.
                    transformTo.Modules[idx] = ((castTransformFrom.Modules[idx] == null) ? null : ((global::Galroro.Services.TPA81.Hardware.Module)(global::Dss.Transforms.TransformTPA81Hardware.Transforms.Transform_Galroro_Services_TPA81_Hardware_Proxy_Module_TO_Galroro_Services_TPA81_Hardware_Module(castTransformFrom.Modules[idx]))));
                }
            }
            // Returned as object because every converter must match the Transform delegate shape;
            // callers cast it back to the service type.
            return transformTo;
        }
        
        // Transform Name: TPA81State.Galroro.Services.TPA81.Hardware.TPA81State.TO.Galroro.Services.TPA81.Hardware.Proxy.TPA81State
        public static object Transform_Galroro_Services_TPA81_Hardware_TPA81State_TO_Galroro_Services_TPA81_Hardware_Proxy_TPA81State(object transformFrom)
        {
            // Mirror of the proxy-to-service state converter: same null handling and element
            // order, but it builds proxy arrays and calls the service-to-proxy Config and Module
            // converters.
            Galroro.Services.TPA81.Hardware.Proxy.TPA81State transformTo = new Galroro.Services.TPA81.Hardware.Proxy.TPA81State();
            Galroro.Services.TPA81.Hardware.TPA81State castTransformFrom = transformFrom as Galroro.Services.TPA81.Hardware.TPA81State;
            if (castTransformFrom.Configs != null)
            {
                transformTo.Configs = new Galroro.Services.TPA81.Hardware.Proxy.Config[castTransformFrom.Configs.GetLength(0)];
                for (int idx = 0; (idx < castTransformFrom.Configs.GetLength(0)); idx = (idx + 1))
                {
                    // Null configuration slots are kept as null, so the proxy array has the same
                    // length and null positions as the service array.
                    transformTo.Configs[idx] = ((castTransformFrom.Configs[idx] == null) ? null : ((global::Galroro.Services.TPA81.Hardware.Proxy.Config)(global::Dss.Transforms.TransformTPA81Hardware.Transforms.Transform_Galroro_Services_TPA81_Hardware_Config_TO_Galroro_Services_TPA81_Hardware_Proxy_Config(castTransformFrom.Configs[idx]))));
                }
            }
            if (castTransformFrom.Modules != null)
            {
                transformTo.Modules = new Galroro.Services.TPA81.Hardware.Proxy.Module[castTransformFrom.Modules.GetLength(0)];
                for (int idx = 0; (idx < castTransformFrom.Modules.GetLength(0)); idx = (idx + 1))
                {
                    // Uses the Module converter in the service-to-proxy direction; mixing
                    // directions here would fail, because that converter's as cast would yield
                    // null.
                    transformTo.Modules[idx] = ((castTransformFrom.Modules[idx] == null) ? null : ((global::Galroro.Services.TPA81.Hardware.Proxy.Module)(global::Dss.Transforms.TransformTPA81Hardware.Transforms.Transform_Galroro_Services_TPA81_Hardware_Module_TO_Galroro_Services_TPA81_Hardware_Proxy_Module(castTransformFrom.Modules[idx]))));
                }
            }
            return transformTo;
        }
        
        // Transform Name: MySubscribeRequestType.Proxy.TO.Galroro.Services.TPA81.Hardware.MySubscribeRequestType
        public static object Transform_Galroro_Services_TPA81_Hardware_Proxy_MySubscribeRequestType_TO_Galroro_Services_TPA81_Hardware_MySubscribeRequestType(object transformFrom)
        {
            // The target derives from SubscribeRequestType, as the casts below show, so it carries
            // its own address list plus the inherited subscription members that must be copied
            // explicitly.
            Galroro.Services.TPA81.Hardware.MySubscribeRequestType transformTo = new Galroro.Services.TPA81.Hardware.MySubscribeRequestType();
            Galroro.Services.TPA81.Hardware.Proxy.MySubscribeRequestType castTransformFrom = transformFrom as Galroro.Services.TPA81.Hardware.Proxy.MySubscribeRequestType;
            // A null address list stays null; otherwise a new byte array of the same length
            // receives the bytes.
            if (castTransformFrom.I2CAddresses != null)
            {
                transformTo.I2CAddresses = new byte[castTransformFrom.I2CAddresses.GetLength(0)];
                // BlockCopy counts bytes, not elements, and for a byte array the two are equal, so
                // passing the element count copies everything. Example: four addresses give a
                // count of 4 and copy 4 bytes.
                System.Buffer.BlockCopy(castTransformFrom.I2CAddresses, 0, transformTo.I2CAddresses, 0, castTransformFrom.I2CAddresses.GetLength(0));
            }
            ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)(transformTo)).Subscriber = ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)(castTransformFrom)).Subscriber;
            ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)(transformTo)).Expiration = ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)(castTransformFrom)).Expiration;
            ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)(transformTo)).NotificationCount = ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)(castTransformFrom)).NotificationCount;
            // The inherited members are read and written through the SubscribeRequestType view;
            // the type filter is copied into a new string array so that later edits to one list do
            // not change the other, while the strings themselves are shared.
            if (((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)(castTransformFrom)).TypeFilter != null)
            {
                ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)(transformTo)).TypeFilter = new string[((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)(castTransformFrom)).TypeFilter.GetLength(0)];
                ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)(castTransformFrom)).TypeFilter.CopyTo(((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)(transformTo)).TypeFilter, 0);
            }
            // The result carries the subscriber, expiration, notification count and filter taken
            // from the input, plus the copied address list.
            return transformTo;
        }
        
        // Transform Name: MySubscribeRequestType.Galroro.Services.TPA81.Hardware.MySubscribeRequestType.TO.Galroro.Services.TPA81.Hardware.Proxy.MySubscribeRequestType
        public static object Transform_Galroro_Services_TPA81_Hardware_MySubscribeRequestType_TO_Galroro_Services_TPA81_Hardware_Proxy_MySubscribeRequestType(object transformFrom)
        {
            // Same steps as the proxy-to-service subscribe converter in the other direction, with
            // the same null and length rules for both arrays.
            Galroro.Services.TPA81.Hardware.Proxy.MySubscribeRequestType transformTo = new Galroro.Services.TPA81.Hardware.Proxy.MySubscribeRequestType();
            Galroro.Services.TPA81.Hardware.MySubscribeRequestType castTransformFrom = transformFrom as Galroro.Services.TPA81.Hardware.MySubscribeRequestType;
            if (castTransformFrom.I2CAddresses != null)
            {
                transformTo.I2CAddresses = new byte[castTransformFrom.I2CAddresses.GetLength(0)];
                // Copies the full address list; a zero-length source gives a zero-length target
                // and a BlockCopy of zero bytes.
                System.Buffer.BlockCopy(castTransformFrom.I2CAddresses, 0, transformTo.I2CAddresses, 0, castTransformFrom.I2CAddresses.GetLength(0));
            }
            ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)(transformTo)).Subscriber = ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)(castTransformFrom)).Subscriber;
            ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)(transformTo)).Expiration = ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)(castTransformFrom)).Expiration;
            ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)(transformTo)).NotificationCount = ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)(castTransformFrom)).NotificationCount;
            // A null type filter is left unassigned on the proxy request, so whatever default that
            // type gives is kept.
            if (((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)(castTransformFrom)).TypeFilter != null)
            {
                ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)(transformTo)).TypeFilter = new string[((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)(castTransformFrom)).TypeFilter.GetLength(0)];
                ((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)(castTransformFrom)).TypeFilter.CopyTo(((Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType)(transformTo)).TypeFilter, 0);
            }
            return transformTo;
        }
        
        // Transform Name: PollSensorRequest.Proxy.TO.Galroro.Services.TPA81.Hardware.PollSensorRequest
        public static object Transform_Galroro_Services_TPA81_Hardware_Proxy_PollSensorRequest_TO_Galroro_Services_TPA81_Hardware_PollSensorRequest(object transformFrom)
        {
            // Poll requests carry only an address, so conversion is a single assignment with no
            // array handling.
            Galroro.Services.TPA81.Hardware.PollSensorRequest transformTo = new Galroro.Services.TPA81.Hardware.PollSensorRequest();
            Galroro.Services.TPA81.Hardware.Proxy.PollSensorRequest castTransformFrom = transformFrom as Galroro.Services.TPA81.Hardware.Proxy.PollSensorRequest;
            // Copied by plain assignment; no range check is made here, so any value the source
            // holds reaches the target unchanged.
            transformTo.I2CAddress = castTransformFrom.I2CAddress;
            return transformTo;
        }
        
        // Transform Name: PollSensorRequest.Galroro.Services.TPA81.Hardware.PollSensorRequest.TO.Galroro.Services.TPA81.Hardware.Proxy.PollSensorRequest
        public static object Transform_Galroro_Services_TPA81_Hardware_PollSensorRequest_TO_Galroro_Services_TPA81_Hardware_Proxy_PollSensorRequest(object transformFrom)
        {
            // Reverse direction of the poll request converter; same single assignment.
            Galroro.Services.TPA81.Hardware.Proxy.PollSensorRequest transformTo = new Galroro.Services.TPA81.Hardware.Proxy.PollSensorRequest();
            Galroro.Services.TPA81.Hardware.PollSensorRequest castTransformFrom = transformFrom as Galroro.Services.TPA81.Hardware.PollSensorRequest;
            transformTo.I2CAddress = castTransformFrom.I2CAddress;
            return transformTo;
        }
        
        // Transform Name: SensorInputRequest.Proxy.TO.Galroro.Services.TPA81.Hardware.SensorInputRequest
        public static object Transform_Galroro_Services_TPA81_Hardware_Proxy_SensorInputRequest_TO_Galroro_Services_TPA81_Hardware_SensorInputRequest(object transformFrom)
        {
            // Only the Modules array is copied; each element goes through the Module converter, so
            // pixels and other module fields are carried over with it.
            Galroro.Services.TPA81.Hardware.SensorInputRequest transformTo = new Galroro.Services.TPA81.Hardware.SensorInputRequest();
            Galroro.Services.TPA81.Hardware.Proxy.SensorInputRequest castTransformFrom = transformFrom as Galroro.Services.TPA81.Hardware.Proxy.SensorInputRequest;
            // A null Modules stays null on the result, and an empty one becomes a new empty array.
            if (castTransformFrom.Modules != null)
            {
                transformTo.Modules = new Galroro.Services.TPA81.Hardware.Module[castTransformFrom.Modules.GetLength(0)];
                for (int idx = 0; (idx < castTransformFrom.Modules.GetLength(0)); idx = (idx + 1))
                {
                    // Null module slots stay null and keep their positions, so indices in the
                    // result match indices in the input.
                    transformTo.Modules[idx] = ((castTransformFrom.Modules[idx] == null) ? null : ((global::Galroro.Services.TPA81.Hardware.Module)(global::Dss.Transforms.TransformTPA81Hardware.Transforms.Transform_Galroro_Services_TPA81_Hardware_Proxy_Module_TO_Galroro_Services_TPA81_Hardware_Module(castTransformFrom.Modules[idx]))));
                }
            }
            return transformTo;
        }
        
        // Transform Name: SensorInputRequest.Galroro.Services.TPA81.Hardware.SensorInputRequest.TO.Galroro.Services.TPA81.Hardware.Proxy.SensorInputRequest
        public static object Transform_Galroro_Services_TPA81_Hardware_SensorInputRequest_TO_Galroro_Services_TPA81_Hardware_Proxy_SensorInputRequest(object transformFrom)
        {
            // Reverse direction of the sensor input converter, building proxy Module elements.
            Galroro.Services.TPA81.Hardware.Proxy.SensorInputRequest transformTo = new Galroro.Services.TPA81.Hardware.Proxy.SensorInputRequest();
            Galroro.Services.TPA81.Hardware.SensorInputRequest castTransformFrom = transformFrom as Galroro.Services.TPA81.Hardware.SensorInputRequest;
            if (castTransformFrom.Modules != null)
            {
                transformTo.Modules = new Galroro.Services.TPA81.Hardware.Proxy.Module[castTransformFrom.Modules.GetLength(0)];
                for (int idx = 0; (idx < castTransformFrom.Modules.GetLength(0)); idx = (idx + 1))
                {
                    // Each non-null element is turned into a proxy Module by the service-to-proxy
                    // Module converter.
                    transformTo.Modules[idx] = ((castTransformFrom.Modules[idx] == null) ? null : ((global::Galroro.Services.TPA81.Hardware.Proxy.Module)(global::Dss.Transforms.TransformTPA81Hardware.Transforms.Transform_Galroro_Services_TPA81_Hardware_Module_TO_Galroro_Services_TPA81_Hardware_Proxy_Module(castTransformFrom.Modules[idx]))));
                }
            }
            return transformTo;
        }
        
        // Transform Name: SetServoPositionRequest.Proxy.TO.Galroro.Services.TPA81.Hardware.SetServoPositionRequest
        public static object Transform_Galroro_Services_TPA81_Hardware_Proxy_SetServoPositionRequest_TO_Galroro_Services_TPA81_Hardware_SetServoPositionRequest(object transformFrom)
        {
            // Both members are copied by assignment with no clamping, so out-of-range positions
            // pass through unchanged.
            Galroro.Services.TPA81.Hardware.SetServoPositionRequest transformTo = new Galroro.Services.TPA81.Hardware.SetServoPositionRequest();
            Galroro.Services.TPA81.Hardware.Proxy.SetServoPositionRequest castTransformFrom = transformFrom as Galroro.Services.TPA81.Hardware.Proxy.SetServoPositionRequest;
            transformTo.I2CAddress = castTransformFrom.I2CAddress;
            transformTo.Position = castTransformFrom.Position;
            return transformTo;
        }
        
        // Transform Name: SetServoPositionRequest.Galroro.Services.TPA81.Hardware.SetServoPositionRequest.TO.Galroro.Services.TPA81.Hardware.Proxy.SetServoPositionRequest
        public static object Transform_Galroro_Services_TPA81_Hardware_SetServoPositionRequest_TO_Galroro_Services_TPA81_Hardware_Proxy_SetServoPositionRequest(object transformFrom)
        {
            // Reverse direction of the servo position converter; the same two members are copied.
            Galroro.Services.TPA81.Hardware.Proxy.SetServoPositionRequest transformTo = new Galroro.Services.TPA81.Hardware.Proxy.SetServoPositionRequest();
            Galroro.Services.TPA81.Hardware.SetServoPositionRequest castTransformFrom = transformFrom as Galroro.Services.TPA81.Hardware.SetServoPositionRequest;
            transformTo.I2CAddress = castTransformFrom.I2CAddress;
            transformTo.Position = castTransformFrom.Position;
            return transformTo;
        }
        
        // Transform Name: SetServoRangeRequest.Proxy.TO.Galroro.Services.TPA81.Hardware.SetServoRangeRequest
        public static object Transform_Galroro_Services_TPA81_Hardware_Proxy_SetServoRangeRequest_TO_Galroro_Services_TPA81_Hardware_SetServoRangeRequest(object transformFrom)
        {
            // Address and range are copied directly, and neither is checked against the other.
            Galroro.Services.TPA81.Hardware.SetServoRangeRequest transformTo = new Galroro.Services.TPA81.Hardware.SetServoRangeRequest();
            Galroro.Services.TPA81.Hardware.Proxy.SetServoRangeRequest castTransformFrom = transformFrom as Galroro.Services.TPA81.Hardware.Proxy.SetServoRangeRequest;
            transformTo.I2CAddress = castTransformFrom.I2CAddress;
            transformTo.Range = castTransformFrom.Range;
            return transformTo;
        }
        
        // Transform Name: SetServoRangeRequest.Galroro.Services.TPA81.Hardware.SetServoRangeRequest.TO.Galroro.Services.TPA81.Hardware.Proxy.SetServoRangeRequest
        public static object Transform_Galroro_Services_TPA81_Hardware_SetServoRangeRequest_TO_Galroro_Services_TPA81_Hardware_Proxy_SetServoRangeRequest(object transformFrom)
        {
            // Reverse direction of the servo range converter.
            Galroro.Services.TPA81.Hardware.Proxy.SetServoRangeRequest transformTo = new Galroro.Services.TPA81.Hardware.Proxy.SetServoRangeRequest();
            Galroro.Services.TPA81.Hardware.SetServoRangeRequest castTransformFrom = transformFrom as Galroro.Services.TPA81.Hardware.SetServoRangeRequest;
            transformTo.I2CAddress = castTransformFrom.I2CAddress;
            transformTo.Range = castTransformFrom.Range;
            return transformTo;
        }
        
        // Transform Name: ChangeI2CAddressRequest.Proxy.TO.Galroro.Services.TPA81.Hardware.ChangeI2CAddressRequest
        public static object Transform_Galroro_Services_TPA81_Hardware_Proxy_ChangeI2CAddressRequest_TO_Galroro_Services_TPA81_Hardware_ChangeI2CAddressRequest(object transformFrom)
        {
            // Both the old and new addresses are copied as given; nothing here checks that they
            // differ.
            Galroro.Services.TPA81.Hardware.ChangeI2CAddressRequest transformTo = new Galroro.Services.TPA81.Hardware.ChangeI2CAddressRequest();
            Galroro.Services.TPA81.Hardware.Proxy.ChangeI2CAddressRequest castTransformFrom = transformFrom as Galroro.Services.TPA81.Hardware.Proxy.ChangeI2CAddressRequest;
            transformTo.Old_I2CAddress = castTransformFrom.Old_I2CAddress;
            transformTo.New_I2CAddress = castTransformFrom.New_I2CAddress;
            return transformTo;
        }
        
        // Transform Name: ChangeI2CAddressRequest.Galroro.Services.TPA81.Hardware.ChangeI2CAddressRequest.TO.Galroro.Services.TPA81.Hardware.Proxy.ChangeI2CAddressRequest
        public static object Transform_Galroro_Services_TPA81_Hardware_ChangeI2CAddressRequest_TO_Galroro_Services_TPA81_Hardware_Proxy_ChangeI2CAddressRequest(object transformFrom)
        {
            // Reverse direction of the address change converter; the member order is the same.
            Galroro.Services.TPA81.Hardware.Proxy.ChangeI2CAddressRequest transformTo = new Galroro.Services.TPA81.Hardware.Proxy.ChangeI2CAddressRequest();
            Galroro.Services.TPA81.Hardware.ChangeI2CAddressRequest castTransformFrom = transformFrom as Galroro.Services.TPA81.Hardware.ChangeI2CAddressRequest;
            transformTo.Old_I2CAddress = castTransformFrom.Old_I2CAddress;
            transformTo.New_I2CAddress = castTransformFrom.New_I2CAddress;
            return transformTo;
        }
        
        // Transform Name: ModuleTimer.Proxy.TO.Galroro.Services.TPA81.Hardware.ModuleTimer
        public static object Transform_Galroro_Services_TPA81_Hardware_Proxy_ModuleTimer_TO_Galroro_Services_TPA81_Hardware_ModuleTimer(object transformFrom)
        {
            // Copies the time signal together with the address it belongs to, so the receiver can
            // tell which module the timer refers to.
            Galroro.Services.TPA81.Hardware.ModuleTimer transformTo = new Galroro.Services.TPA81.Hardware.ModuleTimer();
            Galroro.Services.TPA81.Hardware.Proxy.ModuleTimer castTransformFrom = transformFrom as Galroro.Services.TPA81.Hardware.Proxy.ModuleTimer;
            transformTo.TimeSignal = castTransformFrom.TimeSignal;
            transformTo.I2CAddress = castTransformFrom.I2CAddress;
            return transformTo;
        }
        
        // Transform Name: ModuleTimer.Galroro.Services.TPA81.Hardware.ModuleTimer.TO.Galroro.Services.TPA81.Hardware.Proxy.ModuleTimer
        public static object Transform_Galroro_Services_TPA81_Hardware_ModuleTimer_TO_Galroro_Services_TPA81_Hardware_Proxy_ModuleTimer(object transformFrom)
        {
            // Reverse direction of the module timer converter.
            Galroro.Services.TPA81.Hardware.Proxy.ModuleTimer transformTo = new Galroro.Services.TPA81.Hardware.Proxy.ModuleTimer();
            Galroro.Services.TPA81.Hardware.ModuleTimer castTransformFrom = transformFrom as Galroro.Services.TPA81.Hardware.ModuleTimer;
            transformTo.TimeSignal = castTransformFrom.TimeSignal;
            transformTo.I2CAddress = castTransformFrom.I2CAddress;
            return transformTo;
        }
        
        // Transform Name: Config.Proxy.TO.Galroro.Services.TPA81.Hardware.Config
        public static object Transform_Galroro_Services_TPA81_Hardware_Proxy_Config_TO_Galroro_Services_TPA81_Hardware_Config(object transformFrom)
        {
            // Copies the four configuration members; the converters for the state use it for each
            // non-null entry of Configs.
            Galroro.Services.TPA81.Hardware.Config transformTo = new Galroro.Services.TPA81.Hardware.Config();
            Galroro.Services.TPA81.Hardware.Proxy.Config castTransformFrom = transformFrom as Galroro.Services.TPA81.Hardware.Proxy.Config;
            transformTo.IsPanningRight = castTransformFrom.IsPanningRight;
            transformTo.EnablePolling = castTransformFrom.EnablePolling;
            transformTo.EnablePanning = castTransformFrom.EnablePanning;
            // The poll delay is copied without any check, so a zero or negative value reaches the
            // target unchanged.
            transformTo.PollDelay = castTransformFrom.PollDelay;
            return transformTo;
        }
        
        // Transform Name: Config.Galroro.Services.TPA81.Hardware.Config.TO.Galroro.Services.TPA81.Hardware.Proxy.Config
        public static object Transform_Galroro_Services_TPA81_Hardware_Config_TO_Galroro_Services_TPA81_Hardware_Proxy_Config(object transformFrom)
        {
            // Reverse direction of the Config converter, called for each non-null Configs entry
            // when state goes from service to proxy form.
            Galroro.Services.TPA81.Hardware.Proxy.Config transformTo = new Galroro.Services.TPA81.Hardware.Proxy.Config();
            Galroro.Services.TPA81.Hardware.Config castTransformFrom = transformFrom as Galroro.Services.TPA81.Hardware.Config;
            transformTo.IsPanningRight = castTransformFrom.IsPanningRight;
            transformTo.EnablePolling = castTransformFrom.EnablePolling;
            transformTo.EnablePanning = castTransformFrom.EnablePanning;
            transformTo.PollDelay = castTransformFrom.PollDelay;
            return transformTo;
        }
        
        // Transform Name: Module.Proxy.TO.Galroro.Services.TPA81.Hardware.Module
        public static object Transform_Galroro_Services_TPA81_Hardware_Proxy_Module_TO_Galroro_Services_TPA81_Hardware_Module(object transformFrom)
        {
            // Converts one module's readings and settings; the state and sensor input converters
            // call it for each non-null element.
            Galroro.Services.TPA81.Hardware.Module transformTo = new Galroro.Services.TPA81.Hardware.Module();
            Galroro.Services.TPA81.Hardware.Proxy.Module castTransformFrom = transformFrom as Galroro.Services.TPA81.Hardware.Proxy.Module;
            transformTo.SoftwareRevision = castTransformFrom.SoftwareRevision;
            transformTo.I2CAddress = castTransformFrom.I2CAddress;
            transformTo.ServoPosition = castTransformFrom.ServoPosition;
            transformTo.ServoRange = castTransformFrom.ServoRange;
            // Scalar readings are copied by assignment in the order they are declared here; none
            // depends on another, so the order does not matter.
            transformTo.AmbientTemperature = castTransformFrom.AmbientTemperature;
            // Pixels are copied into a new int array of the same length, so later changes to the
            // source pixels do not show up in the result.
            if (castTransformFrom.Pixels != null)
            {
                transformTo.Pixels = new int[castTransformFrom.Pixels.GetLength(0)];
                // CopyTo starts at index 0 of the freshly sized target, so it fits exactly.
                // Example: eight readings give an eight-slot array holding the same values in the
                // same order.
                castTransformFrom.Pixels.CopyTo(transformTo.Pixels, 0);
            }
            // LastContact is assigned as is, after the pixel copy; its order relative to the other
            // members has no effect.
            transformTo.LastContact = castTransformFrom.LastContact;
            return transformTo;
        }
        
        // Transform Name: Module.Galroro.Services.TPA81.Hardware.Module.TO.Galroro.Services.TPA81.Hardware.Proxy.Module
        public static object Transform_Galroro_Services_TPA81_Hardware_Module_TO_Galroro_Services_TPA81_Hardware_Proxy_Module(object transformFrom)
        {
            // Reverse direction of the Module converter, called by the state and sensor input
            // converters for each non-null module.
            Galroro.Services.TPA81.Hardware.Proxy.Module transformTo = new Galroro.Services.TPA81.Hardware.Proxy.Module();
            Galroro.Services.TPA81.Hardware.Module castTransformFrom = transformFrom as Galroro.Services.TPA81.Hardware.Module;
            transformTo.SoftwareRevision = castTransformFrom.SoftwareRevision;
            transformTo.I2CAddress = castTransformFrom.I2CAddress;
            transformTo.ServoPosition = castTransformFrom.ServoPosition;
            transformTo.ServoRange = castTransformFrom.ServoRange;
            transformTo.AmbientTemperature = castTransformFrom.AmbientTemperature;
            if (castTransformFrom.Pixels != null)
            {
                // As in the other direction, a null Pixels stays null, and otherwise a new array
                // of equal length receives the values.
                transformTo.Pixels = new int[castTransformFrom.Pixels.GetLength(0)];
                castTransformFrom.Pixels.CopyTo(transformTo.Pixels, 0);
            }
            // The last member is copied before the proxy module is returned to its caller, such as
            // the array loops above.
            transformTo.LastContact = castTransformFrom.LastContact;
            return transformTo;
        }
    }
}
