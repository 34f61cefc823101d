/*
 * Converts SP03 hardware messages between the service's own types and the Y2006 proxy types, so a
 * value in either form can be turned into the other. A static constructor calls Register, which
 * pairs each message type with two delegates: a proxy transform keyed by the proxy type and a
 * source transform keyed by the service type. Each conversion method builds a new target object,
 * casts its object argument with as, and copies fields one by one. The state type carries five
 * fields, while each request carries one.
 */
namespace Dss.Transforms.TransformSP03Hardware
{
    using Galroro.Services.SP03.Hardware;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.Core.Transforms;
    using Y2006 = Galroro.Services.SP03.Hardware.Proxy;

    /// <summary>
    /// Inherits the AddProxyTransform and AddSourceTransform registration calls from TransformBase.
    /// All members are static, so instances hold no state.
    /// </summary>
    public class Transforms : TransformBase
    {
        /// <summary>
        /// Runs once, before the first access to any static member of the class, so registration
        /// has happened before any conversion method here can be called through the class.
        /// </summary>
        static Transforms()
        {
            Register();
        }

        /// <summary>
        /// Registers six message types in both directions, twelve delegates in all. Adding a
        /// message type needs a matching pair of lines here and two conversion methods below.
        /// </summary>
        public static void Register()
        {
            // Keyed by the proxy type and pointing to the method that builds a service-side state
            // from a proxy state.
            AddProxyTransform(typeof(Y2006.SP03HardwareState), new Transform(Transform_Galroro_Services_SP03_Hardware_Proxy_SP03HardwareState_TO_Galroro_Services_SP03_Hardware_SP03HardwareState));
            // Keyed by the service type and pointing to the reverse method, so each pair of lines
            // covers one type in both directions.
            AddSourceTransform(typeof(SP03HardwareState), new Transform(Transform_Galroro_Services_SP03_Hardware_SP03HardwareState_TO_Galroro_Services_SP03_Hardware_Proxy_SP03HardwareState));
            AddProxyTransform(typeof(Y2006.SayTextRequest), new Transform(Transform_Galroro_Services_SP03_Hardware_Proxy_SayTextRequest_TO_Galroro_Services_SP03_Hardware_SayTextRequest));
            AddSourceTransform(typeof(SayTextRequest), new Transform(Transform_Galroro_Services_SP03_Hardware_SayTextRequest_TO_Galroro_Services_SP03_Hardware_Proxy_SayTextRequest));
            AddProxyTransform(typeof(Y2006.SayPhraseRequest), new Transform(Transform_Galroro_Services_SP03_Hardware_Proxy_SayPhraseRequest_TO_Galroro_Services_SP03_Hardware_SayPhraseRequest));
            AddSourceTransform(typeof(SayPhraseRequest), new Transform(Transform_Galroro_Services_SP03_Hardware_SayPhraseRequest_TO_Galroro_Services_SP03_Hardware_Proxy_SayPhraseRequest));
            AddProxyTransform(typeof(Y2006.SetRateRequest), new Transform(Transform_Galroro_Services_SP03_Hardware_Proxy_SetRateRequest_TO_Galroro_Services_SP03_Hardware_SetRateRequest));
            AddSourceTransform(typeof(SetRateRequest), new Transform(Transform_Galroro_Services_SP03_Hardware_SetRateRequest_TO_Galroro_Services_SP03_Hardware_Proxy_SetRateRequest));
            AddProxyTransform(typeof(Y2006.SetVolumeRequest), new Transform(Transform_Galroro_Services_SP03_Hardware_Proxy_SetVolumeRequest_TO_Galroro_Services_SP03_Hardware_SetVolumeRequest));
            AddSourceTransform(typeof(SetVolumeRequest), new Transform(Transform_Galroro_Services_SP03_Hardware_SetVolumeRequest_TO_Galroro_Services_SP03_Hardware_Proxy_SetVolumeRequest));
            AddProxyTransform(typeof(Y2006.SetPitchRequest), new Transform(Transform_Galroro_Services_SP03_Hardware_Proxy_SetPitchRequest_TO_Galroro_Services_SP03_Hardware_SetPitchRequest));
            AddSourceTransform(typeof(SetPitchRequest), new Transform(Transform_Galroro_Services_SP03_Hardware_SetPitchRequest_TO_Galroro_Services_SP03_Hardware_Proxy_SetPitchRequest));
        }

        /// <summary>
        /// Builds a service-side state from a proxy state by copying I2CAddress, SpeechText,
        /// Volume, Pitch and Rate.
        /// </summary>
        public static object Transform_Galroro_Services_SP03_Hardware_Proxy_SP03HardwareState_TO_Galroro_Services_SP03_Hardware_SP03HardwareState(object transformFrom)
        {
            SP03HardwareState state = new SP03HardwareState();
            // The as cast yields null when the argument is null or of another type. The first
            // field read below then throws a NullReferenceException rather than returning a partly
            // filled object.
            Y2006.SP03HardwareState state2 = transformFrom as Y2006.SP03HardwareState;
            // Fields are copied by plain assignment, with no range check or conversion. For
            // example, a Volume of 5 arrives in the new object as 5.
            state.I2CAddress = state2.I2CAddress;
            state.SpeechText = state2.SpeechText;
            state.Volume = state2.Volume;
            state.Pitch = state2.Pitch;
            state.Rate = state2.Rate;
            return state;
        }

        /// <summary>
        /// Mirrors the method above, building a proxy state from a service state. It copies the
        /// same five fields in the same order and fails the same way on a wrong or null argument.
        /// </summary>
        public static object Transform_Galroro_Services_SP03_Hardware_SP03HardwareState_TO_Galroro_Services_SP03_Hardware_Proxy_SP03HardwareState(object transformFrom)
        {
            Y2006.SP03HardwareState state = new Y2006.SP03HardwareState();
            SP03HardwareState state2 = transformFrom as SP03HardwareState;
            state.I2CAddress = state2.I2CAddress;
            state.SpeechText = state2.SpeechText;
            state.Volume = state2.Volume;
            state.Pitch = state2.Pitch;
            state.Rate = state2.Rate;
            return state;
        }

        /// <summary>
        /// Copies only SpeechText from a proxy SayTextRequest into a new service-side request.
        /// </summary>
        public static object Transform_Galroro_Services_SP03_Hardware_Proxy_SayTextRequest_TO_Galroro_Services_SP03_Hardware_SayTextRequest(object transformFrom)
        {
            SayTextRequest request = new SayTextRequest();
            Y2006.SayTextRequest request2 = transformFrom as Y2006.SayTextRequest;
            request.SpeechText = request2.SpeechText;
            return request;
        }

        /// <summary>
        /// Reverses the method above. A null or mistyped argument throws on the SpeechText read.
        /// </summary>
        public static object Transform_Galroro_Services_SP03_Hardware_SayTextRequest_TO_Galroro_Services_SP03_Hardware_Proxy_SayTextRequest(object transformFrom)
        {
            Y2006.SayTextRequest request = new Y2006.SayTextRequest();
            SayTextRequest request2 = transformFrom as SayTextRequest;
            request.SpeechText = request2.SpeechText;
            return request;
        }

        /// <summary>
        /// Copies the Phrase field from a proxy SayPhraseRequest into a new service request.
        /// </summary>
        public static object Transform_Galroro_Services_SP03_Hardware_Proxy_SayPhraseRequest_TO_Galroro_Services_SP03_Hardware_SayPhraseRequest(object transformFrom)
        {
            SayPhraseRequest request = new SayPhraseRequest();
            Y2006.SayPhraseRequest request2 = transformFrom as Y2006.SayPhraseRequest;
            request.Phrase = request2.Phrase;
            return request;
        }

        /// <summary>
        /// Converts SayPhraseRequest in the reverse direction, copying only Phrase.
        /// </summary>
        public static object Transform_Galroro_Services_SP03_Hardware_SayPhraseRequest_TO_Galroro_Services_SP03_Hardware_Proxy_SayPhraseRequest(object transformFrom)
        {
            Y2006.SayPhraseRequest request = new Y2006.SayPhraseRequest();
            SayPhraseRequest request2 = transformFrom as SayPhraseRequest;
            request.Phrase = request2.Phrase;
            return request;
        }

        /// <summary>
        /// Copies Rate from a proxy SetRateRequest into a new request. No state object is involved.
        /// </summary>
        public static object Transform_Galroro_Services_SP03_Hardware_Proxy_SetRateRequest_TO_Galroro_Services_SP03_Hardware_SetRateRequest(object transformFrom)
        {
            SetRateRequest request = new SetRateRequest();
            Y2006.SetRateRequest request2 = transformFrom as Y2006.SetRateRequest;
            request.Rate = request2.Rate;
            return request;
        }

        /// <summary>
        /// Converts SetRateRequest in the reverse direction; only Rate is carried.
        /// </summary>
        public static object Transform_Galroro_Services_SP03_Hardware_SetRateRequest_TO_Galroro_Services_SP03_Hardware_Proxy_SetRateRequest(object transformFrom)
        {
            Y2006.SetRateRequest request = new Y2006.SetRateRequest();
            SetRateRequest request2 = transformFrom as SetRateRequest;
            request.Rate = request2.Rate;
            return request;
        }

        /// <summary>
        /// Converts a proxy SetVolumeRequest to the service type, carrying the single Volume field.
        /// </summary>
        public static object Transform_Galroro_Services_SP03_Hardware_Proxy_SetVolumeRequest_TO_Galroro_Services_SP03_Hardware_SetVolumeRequest(object transformFrom)
        {
            SetVolumeRequest request = new SetVolumeRequest();
            Y2006.SetVolumeRequest request2 = transformFrom as Y2006.SetVolumeRequest;
            request.Volume = request2.Volume;
            return request;
        }

        /// <summary>
        /// Converts a service SetVolumeRequest to the proxy type, carrying Volume.
        /// </summary>
        public static object Transform_Galroro_Services_SP03_Hardware_SetVolumeRequest_TO_Galroro_Services_SP03_Hardware_Proxy_SetVolumeRequest(object transformFrom)
        {
            Y2006.SetVolumeRequest request = new Y2006.SetVolumeRequest();
            SetVolumeRequest request2 = transformFrom as SetVolumeRequest;
            request.Volume = request2.Volume;
            return request;
        }

        /// <summary>
        /// Converts a proxy SetPitchRequest to the service type, carrying Pitch unchanged.
        /// </summary>
        public static object Transform_Galroro_Services_SP03_Hardware_Proxy_SetPitchRequest_TO_Galroro_Services_SP03_Hardware_SetPitchRequest(object transformFrom)
        {
            SetPitchRequest request = new SetPitchRequest();
            Y2006.SetPitchRequest request2 = transformFrom as Y2006.SetPitchRequest;
            request.Pitch = request2.Pitch;
            return request;
        }

        /// <summary>
        /// Converts a service SetPitchRequest to the proxy type. Like every method here, it returns
        /// a new object and only reads from its argument.
        /// </summary>
        public static object Transform_Galroro_Services_SP03_Hardware_SetPitchRequest_TO_Galroro_Services_SP03_Hardware_Proxy_SetPitchRequest(object transformFrom)
        {
            Y2006.SetPitchRequest request = new Y2006.SetPitchRequest();
            SetPitchRequest request2 = transformFrom as SetPitchRequest;
            request.Pitch = request2.Pitch;
            return request;
        }
    }
}
