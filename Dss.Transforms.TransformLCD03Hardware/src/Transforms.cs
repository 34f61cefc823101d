/*
 * Converts LCD03 hardware state and request objects between the service's own types and their
 * Proxy counterparts, copying each field by hand. Each of the four type pairs has two static
 * methods, one for each direction. The static constructor calls Register, which records every
 * method with TransformBase: proxy-to-service methods are keyed by the proxy type and
 * service-to-proxy methods by the service type. The registry can then pick a conversion from the
 * runtime type of an object alone.
 */
namespace Dss.Transforms.TransformLCD03Hardware
{
    using System;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.Core.Transforms;

    /// <summary>
    /// Holds no instance state; registered Transform delegates reach all its members statically.
    /// </summary>
    public class Transforms : TransformBase
    {
        /// <summary>
        /// Builds a new service-side state from a proxy state. The argument must be a proxy
        /// LCD03HardwareState: the as-cast yields null for any other type, and the next field read
        /// then throws NullReferenceException.
        /// </summary>
        public static object Transform_Galroro_Services_LCD03_Hardware_Proxy_LCD03HardwareState_TO_Galroro_Services_LCD03_Hardware_LCD03HardwareState(object transformFrom)
        {
            Galroro.Services.LCD03.Hardware.LCD03HardwareState transformTo_ = new Galroro.Services.LCD03.Hardware.LCD03HardwareState();
            Galroro.Services.LCD03.Hardware.Proxy.LCD03HardwareState transformFrom_ = transformFrom as Galroro.Services.LCD03.Hardware.Proxy.LCD03HardwareState;
            // The string reference is assigned rather than duplicated, so both objects share one
            // string instance.
            transformTo_.DisplayText = transformFrom_.DisplayText;
            transformTo_.BackLight = transformFrom_.BackLight;
            return transformTo_;
        }

        /// <summary>
        /// Mirror of the proxy-to-service state conversion with the types swapped. The same cast
        /// rule applies: a mismatched argument fails when its first field is read.
        /// </summary>
        public static object Transform_Galroro_Services_LCD03_Hardware_LCD03HardwareState_TO_Galroro_Services_LCD03_Hardware_Proxy_LCD03HardwareState(object transformFrom)
        {
            Galroro.Services.LCD03.Hardware.Proxy.LCD03HardwareState transformTo_ = new Galroro.Services.LCD03.Hardware.Proxy.LCD03HardwareState();
            Galroro.Services.LCD03.Hardware.LCD03HardwareState transformFrom_ = transformFrom as Galroro.Services.LCD03.Hardware.LCD03HardwareState;
            transformTo_.DisplayText = transformFrom_.DisplayText;
            transformTo_.BackLight = transformFrom_.BackLight;
            return transformTo_;
        }

        /// <summary>
        /// Carries only Text across, because the request exposes no other field here. A null Text
        /// stays null on the new object.
        /// </summary>
        public static object Transform_Galroro_Services_LCD03_Hardware_Proxy_UpdateDisplayTextRequest_TO_Galroro_Services_LCD03_Hardware_UpdateDisplayTextRequest(object transformFrom)
        {
            Galroro.Services.LCD03.Hardware.UpdateDisplayTextRequest transformTo_ = new Galroro.Services.LCD03.Hardware.UpdateDisplayTextRequest();
            Galroro.Services.LCD03.Hardware.Proxy.UpdateDisplayTextRequest transformFrom_ = transformFrom as Galroro.Services.LCD03.Hardware.Proxy.UpdateDisplayTextRequest;
            transformTo_.Text = transformFrom_.Text;
            return transformTo_;
        }

        /// <summary>
        /// Reverse of the text request conversion. It also copies just the Text reference into a
        /// fresh proxy request.
        /// </summary>
        public static object Transform_Galroro_Services_LCD03_Hardware_UpdateDisplayTextRequest_TO_Galroro_Services_LCD03_Hardware_Proxy_UpdateDisplayTextRequest(object transformFrom)
        {
            Galroro.Services.LCD03.Hardware.Proxy.UpdateDisplayTextRequest transformTo_ = new Galroro.Services.LCD03.Hardware.Proxy.UpdateDisplayTextRequest();
            Galroro.Services.LCD03.Hardware.UpdateDisplayTextRequest transformFrom_ = transformFrom as Galroro.Services.LCD03.Hardware.UpdateDisplayTextRequest;
            transformTo_.Text = transformFrom_.Text;
            return transformTo_;
        }

        /// <summary>
        /// Copies the single On flag from a proxy backlight request into a new service-side
        /// request.
        /// </summary>
        public static object Transform_Galroro_Services_LCD03_Hardware_Proxy_UpdateBackLightRequest_TO_Galroro_Services_LCD03_Hardware_UpdateBackLightRequest(object transformFrom)
        {
            Galroro.Services.LCD03.Hardware.UpdateBackLightRequest transformTo_ = new Galroro.Services.LCD03.Hardware.UpdateBackLightRequest();
            Galroro.Services.LCD03.Hardware.Proxy.UpdateBackLightRequest transformFrom_ = transformFrom as Galroro.Services.LCD03.Hardware.Proxy.UpdateBackLightRequest;
            transformTo_.On = transformFrom_.On;
            return transformTo_;
        }

        /// <summary>
        /// Reverse of the backlight conversion, giving a new proxy request with the same On value.
        /// </summary>
        public static object Transform_Galroro_Services_LCD03_Hardware_UpdateBackLightRequest_TO_Galroro_Services_LCD03_Hardware_Proxy_UpdateBackLightRequest(object transformFrom)
        {
            Galroro.Services.LCD03.Hardware.Proxy.UpdateBackLightRequest transformTo_ = new Galroro.Services.LCD03.Hardware.Proxy.UpdateBackLightRequest();
            Galroro.Services.LCD03.Hardware.UpdateBackLightRequest transformFrom_ = transformFrom as Galroro.Services.LCD03.Hardware.UpdateBackLightRequest;
            transformTo_.On = transformFrom_.On;
            return transformTo_;
        }

        /// <summary>
        /// Unlike the other conversions, this one copies array data, so the result does not share
        /// its Lines buffer with the source.
        /// </summary>
        public static object Transform_Galroro_Services_LCD03_Hardware_Proxy_UpdateCustomCharRequest_TO_Galroro_Services_LCD03_Hardware_UpdateCustomCharRequest(object transformFrom)
        {
            Galroro.Services.LCD03.Hardware.UpdateCustomCharRequest transformTo_ = new Galroro.Services.LCD03.Hardware.UpdateCustomCharRequest();
            Galroro.Services.LCD03.Hardware.Proxy.UpdateCustomCharRequest transformFrom_ = transformFrom as Galroro.Services.LCD03.Hardware.Proxy.UpdateCustomCharRequest;
            transformTo_.CharId = transformFrom_.CharId;
            // When Lines is null, nothing is allocated, and the target keeps whatever its
            // constructor set.
            if (transformFrom_.Lines != null)
            {
                // GetLength(0) on a one-dimensional array equals its Length. For example, an
                // 8-element Lines gives a new byte[8].
                transformTo_.Lines = new byte[transformFrom_.Lines.GetLength(0)];
                // Buffer.BlockCopy counts in bytes, not elements. With byte elements the two
                // counts match, so the 8-element example copies 8 bytes at offset 0.
                Buffer.BlockCopy(transformFrom_.Lines, 0, transformTo_.Lines, 0, transformFrom_.Lines.GetLength(0));
            }

            return transformTo_;
        }

        /// <summary>
        /// Reverse of the custom-char conversion. CharId is copied by value, and Lines is
        /// duplicated into a new array the same way.
        /// </summary>
        public static object Transform_Galroro_Services_LCD03_Hardware_UpdateCustomCharRequest_TO_Galroro_Services_LCD03_Hardware_Proxy_UpdateCustomCharRequest(object transformFrom)
        {
            Galroro.Services.LCD03.Hardware.Proxy.UpdateCustomCharRequest transformTo_ = new Galroro.Services.LCD03.Hardware.Proxy.UpdateCustomCharRequest();
            Galroro.Services.LCD03.Hardware.UpdateCustomCharRequest transformFrom_ = transformFrom as Galroro.Services.LCD03.Hardware.UpdateCustomCharRequest;
            transformTo_.CharId = transformFrom_.CharId;
            // Same null guard as the proxy-to-service direction: a null source array leaves the
            // target's Lines untouched.
            if (transformFrom_.Lines != null)
            {
                transformTo_.Lines = new byte[transformFrom_.Lines.GetLength(0)];
                Buffer.BlockCopy(transformFrom_.Lines, 0, transformTo_.Lines, 0, transformFrom_.Lines.GetLength(0));
            }

            return transformTo_;
        }

        /// <summary>
        /// The runtime runs this once, before the first use of any static member of Transforms.
        /// Merely touching the class therefore installs all eight conversions.
        /// </summary>
        static Transforms()
        {
            Register();
        }

        /// <summary>
        /// Public, so it can also be invoked directly. Each call passes the registry eight fresh
        /// Transform delegates wrapping the static methods above.
        /// </summary>
        public static void Register()
        {
            // The proxy-type key lets the registry map incoming proxy objects back to service
            // types.
            TransformBase.AddProxyTransform(typeof(Galroro.Services.LCD03.Hardware.Proxy.LCD03HardwareState), new Transform(Transform_Galroro_Services_LCD03_Hardware_Proxy_LCD03HardwareState_TO_Galroro_Services_LCD03_Hardware_LCD03HardwareState));
            // The service-type key lets the registry produce proxy objects from service-side
            // instances.
            TransformBase.AddSourceTransform(typeof(Galroro.Services.LCD03.Hardware.LCD03HardwareState), new Transform(Transform_Galroro_Services_LCD03_Hardware_LCD03HardwareState_TO_Galroro_Services_LCD03_Hardware_Proxy_LCD03HardwareState));
            TransformBase.AddProxyTransform(typeof(Galroro.Services.LCD03.Hardware.Proxy.UpdateDisplayTextRequest), new Transform(Transform_Galroro_Services_LCD03_Hardware_Proxy_UpdateDisplayTextRequest_TO_Galroro_Services_LCD03_Hardware_UpdateDisplayTextRequest));
            TransformBase.AddSourceTransform(typeof(Galroro.Services.LCD03.Hardware.UpdateDisplayTextRequest), new Transform(Transform_Galroro_Services_LCD03_Hardware_UpdateDisplayTextRequest_TO_Galroro_Services_LCD03_Hardware_Proxy_UpdateDisplayTextRequest));
            TransformBase.AddProxyTransform(typeof(Galroro.Services.LCD03.Hardware.Proxy.UpdateBackLightRequest), new Transform(Transform_Galroro_Services_LCD03_Hardware_Proxy_UpdateBackLightRequest_TO_Galroro_Services_LCD03_Hardware_UpdateBackLightRequest));
            TransformBase.AddSourceTransform(typeof(Galroro.Services.LCD03.Hardware.UpdateBackLightRequest), new Transform(Transform_Galroro_Services_LCD03_Hardware_UpdateBackLightRequest_TO_Galroro_Services_LCD03_Hardware_Proxy_UpdateBackLightRequest));
            TransformBase.AddProxyTransform(typeof(Galroro.Services.LCD03.Hardware.Proxy.UpdateCustomCharRequest), new Transform(Transform_Galroro_Services_LCD03_Hardware_Proxy_UpdateCustomCharRequest_TO_Galroro_Services_LCD03_Hardware_UpdateCustomCharRequest));
            // Last pair registered: the custom-char request, whose conversions duplicate the Lines
            // array.
            TransformBase.AddSourceTransform(typeof(Galroro.Services.LCD03.Hardware.UpdateCustomCharRequest), new Transform(Transform_Galroro_Services_LCD03_Hardware_UpdateCustomCharRequest_TO_Galroro_Services_LCD03_Hardware_Proxy_UpdateCustomCharRequest));
        }
    }
}
