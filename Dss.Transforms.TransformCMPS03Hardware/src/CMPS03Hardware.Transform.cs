/*
 * Converts the CMPS03 hardware service's own message types to their proxy counterparts and back,
 * so state, poll requests and readings can cross the proxy boundary. The static constructor first
 * creates one shared proxy PollSensorRequest, then calls Register, which gives TransformBase six
 * delegates: proxy types go to AddProxyTransform and source types to AddSourceTransform. The state
 * and NewReading conversions build a fresh object and copy fields across one by one.
 * PollSensorRequest conversions copy nothing: proxy-to-source builds an empty request, and
 * source-to-proxy hands back the shared instance.
 */
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.Transforms;
using Microsoft.Dss.Core.DsspHttp;
using Galroro.Services.CMPS03.Hardware;
using Galroro.Services.CMPS03.Hardware.Proxy;


namespace Dss.Transforms.TransformCMPS03Hardware
{
    public class Transforms : TransformBase
    {
        /// <summary>
        /// Built once in the static constructor and returned by every source-to-proxy
        /// PollSensorRequest conversion, so all callers get the same object, and a change to its
        /// members would be seen by each of them.
        /// </summary>
        static Galroro.Services.CMPS03.Hardware.Proxy.PollSensorRequest _instance_Galroro_Services_CMPS03_Hardware_Proxy_PollSensorRequest;

        /// <summary>
        /// From CMPS03.Hardware state
        /// </summary>
        /// <param name="transformFrom"></param>
        /// <returns></returns>
        public static object Transform_Galroro_Services_CMPS03_Hardware_Proxy_CMPS03HardwareState_TO_Galroro_Services_CMPS03_Hardware_CMPS03HardwareState(object transformFrom)
        {
            Galroro.Services.CMPS03.Hardware.CMPS03HardwareState result = new Galroro.Services.CMPS03.Hardware.CMPS03HardwareState();
            // The as cast yields null for any other type, and the first copy below would then
            // throw NullReferenceException, so only the registered proxy state type should reach
            // this method.
            Galroro.Services.CMPS03.Hardware.Proxy.CMPS03HardwareState castTransformFrom = transformFrom as Galroro.Services.CMPS03.Hardware.Proxy.CMPS03HardwareState;
            // Five members are copied by hand; a member added to either state class must also be
            // added here and in the reverse method, or it is left at its default after conversion.
            result.I2CAddress = castTransformFrom.I2CAddress;
            result.EnablePolling = castTransformFrom.EnablePolling;
            result.PollDelay = castTransformFrom.PollDelay;
            result.Timestamp = castTransformFrom.Timestamp;
            result.Reading = castTransformFrom.Reading;
            return result;
        }
        
        /// <summary>
        /// To CMPS03.Hardware state
        /// </summary>
        /// <param name="transformFrom"></param>
        /// <returns></returns>
        public static object Transform_Galroro_Services_CMPS03_Hardware_CMPS03HardwareState_TO_Galroro_Services_CMPS03_Hardware_Proxy_CMPS03HardwareState(object transformFrom)
        {
            Galroro.Services.CMPS03.Hardware.Proxy.CMPS03HardwareState result = new Galroro.Services.CMPS03.Hardware.Proxy.CMPS03HardwareState();
            // Mirrors the proxy-to-source method with the types swapped, with the same null result
            // from the cast for a wrong input type.
            Galroro.Services.CMPS03.Hardware.CMPS03HardwareState castTransformFrom = transformFrom as Galroro.Services.CMPS03.Hardware.CMPS03HardwareState;
            result.I2CAddress = castTransformFrom.I2CAddress;
            result.EnablePolling = castTransformFrom.EnablePolling;
            result.PollDelay = castTransformFrom.PollDelay;
            result.Timestamp = castTransformFrom.Timestamp;
            result.Reading = castTransformFrom.Reading;
            return result;
        }
        
        public static object Transform_Galroro_Services_CMPS03_Hardware_Proxy_PollSensorRequest_TO_Galroro_Services_CMPS03_Hardware_PollSensorRequest(object transformFrom)
        {
            // The input is never read, so any argument, including null, gives a new empty request.
            Galroro.Services.CMPS03.Hardware.PollSensorRequest result = new Galroro.Services.CMPS03.Hardware.PollSensorRequest();
            return result;
        }
        
        /// <summary>
        /// The argument is never read, so null is accepted here too.
        /// </summary>
        public static object Transform_Galroro_Services_CMPS03_Hardware_PollSensorRequest_TO_Galroro_Services_CMPS03_Hardware_Proxy_PollSensorRequest(object ignore)
        {
            // Transformation doesn't take parameters, just return shared instance
            return _instance_Galroro_Services_CMPS03_Hardware_Proxy_PollSensorRequest;
        }
        
        public static object Transform_Galroro_Services_CMPS03_Hardware_Proxy_NewReading_TO_Galroro_Services_CMPS03_Hardware_NewReading(object transformFrom)
        {
            Galroro.Services.CMPS03.Hardware.NewReading result = new Galroro.Services.CMPS03.Hardware.NewReading();
            // Bearing is the only member carried across, in both directions.
            Galroro.Services.CMPS03.Hardware.Proxy.NewReading castTransformFrom = transformFrom as Galroro.Services.CMPS03.Hardware.Proxy.NewReading;
            result.Bearing = castTransformFrom.Bearing;
            return result;
        }
        
        public static object Transform_Galroro_Services_CMPS03_Hardware_NewReading_TO_Galroro_Services_CMPS03_Hardware_Proxy_NewReading(object transformFrom)
        {
            Galroro.Services.CMPS03.Hardware.Proxy.NewReading result = new Galroro.Services.CMPS03.Hardware.Proxy.NewReading();
            Galroro.Services.CMPS03.Hardware.NewReading castTransformFrom = transformFrom as Galroro.Services.CMPS03.Hardware.NewReading;
            result.Bearing = castTransformFrom.Bearing;
            return result;
        }
        
        /// <summary>
        /// The shared request is assigned before Register runs, so no registered delegate can ever
        /// return an unset field.
        /// </summary>
        static Transforms()
        {
            _instance_Galroro_Services_CMPS03_Hardware_Proxy_PollSensorRequest = new Galroro.Services.CMPS03.Hardware.Proxy.PollSensorRequest();
            Register();
        }


        /// <summary>
        /// Register all Transforms with the TransformBase context
        /// </summary>
        public static void Register()
        {
            // Each type is registered once: a proxy type maps to its proxy-to-source method and a
            // source type to its source-to-proxy method. A new message type needs both calls and
            // both methods.
            AddProxyTransform(typeof(Galroro.Services.CMPS03.Hardware.Proxy.CMPS03HardwareState), new Transform(Transform_Galroro_Services_CMPS03_Hardware_Proxy_CMPS03HardwareState_TO_Galroro_Services_CMPS03_Hardware_CMPS03HardwareState));
            AddSourceTransform(typeof(Galroro.Services.CMPS03.Hardware.CMPS03HardwareState), new Transform(Transform_Galroro_Services_CMPS03_Hardware_CMPS03HardwareState_TO_Galroro_Services_CMPS03_Hardware_Proxy_CMPS03HardwareState));
            AddProxyTransform(typeof(Galroro.Services.CMPS03.Hardware.Proxy.PollSensorRequest), new Transform(Transform_Galroro_Services_CMPS03_Hardware_Proxy_PollSensorRequest_TO_Galroro_Services_CMPS03_Hardware_PollSensorRequest));
            AddSourceTransform(typeof(Galroro.Services.CMPS03.Hardware.PollSensorRequest), new Transform(Transform_Galroro_Services_CMPS03_Hardware_PollSensorRequest_TO_Galroro_Services_CMPS03_Hardware_Proxy_PollSensorRequest));
            AddProxyTransform(typeof(Galroro.Services.CMPS03.Hardware.Proxy.NewReading), new Transform(Transform_Galroro_Services_CMPS03_Hardware_Proxy_NewReading_TO_Galroro_Services_CMPS03_Hardware_NewReading));
            AddSourceTransform(typeof(Galroro.Services.CMPS03.Hardware.NewReading), new Transform(Transform_Galroro_Services_CMPS03_Hardware_NewReading_TO_Galroro_Services_CMPS03_Hardware_Proxy_NewReading));
        }
    }
}
