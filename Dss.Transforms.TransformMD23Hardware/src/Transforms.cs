/*
 * Converts the MD23 hardware service's data and request types to their proxy counterparts and
 * back, so the DSS runtime can move values between the two type families. Each pair of types has
 * two static methods: one builds a service-side object from a proxy object, the other builds a
 * proxy object from a service-side object. The methods copy simple members one by one. For nested
 * objects, arrays and lists they call the matching element method directly. The static constructor
 * runs Register, which hands every method to TransformBase, keyed by the type it accepts. The only
 * shared state is three static proxy instances for the request types that carry no members.
 */
using Galroro.Services.MD23.Hardware.Proxy;
namespace Dss.Transforms.TransformMD23Hardware
{
	using System;
	using Microsoft.Dss.Core.Attributes;
	using Microsoft.Dss.Core.Transforms;
	using dssproto = Galroro.Services.MD23.Hardware.Proxy;
	using submgr = Microsoft.Dss.Services.SubscriptionManager;

	/// <summary>
	/// Transforms
	/// </summary>
	public class Transforms : TransformBase
	{
		/// <summary>
		/// One shared proxy instance is kept for each request type whose transform copies no
		/// members. The service-to-proxy transforms for AllStop, ResetEncoders and PollDevice
		/// return this same object on every call. Anything written to it is therefore seen by
		/// every later caller of that transform.
		/// </summary>
		static dssproto.AllStopRequest _instance_Galroro_Services_MD23_Hardware_Proxy_AllStopRequest = new dssproto.AllStopRequest();
		static dssproto.ResetEncodersRequest _instance_Galroro_Services_MD23_Hardware_Proxy_ResetEncodersRequest = new dssproto.ResetEncodersRequest();
		static dssproto.PollDeviceRequest _instance_Galroro_Services_MD23_Hardware_Proxy_PollDeviceRequest = new dssproto.PollDeviceRequest();
		/// <summary>
		/// Builds a service-side MD23HardwareState from a proxy one, copying every member shown and
		/// converting the Motors array element by element. The input must be a proxy
		/// MD23HardwareState. If it is null or of another type, the `as` cast gives null and the
		/// first member read throws NullReferenceException. The result is always a new object, so
		/// later edits to it never reach the input's array.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_Proxy_MD23HardwareState_TO_Galroro_Services_MD23_Hardware_MD23HardwareState(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.MD23HardwareState result = new global::Galroro.Services.MD23.Hardware.MD23HardwareState();
			// The `as` cast never throws itself; a mismatch only shows up as null at the next
			// line.
			global::Galroro.Services.MD23.Hardware.Proxy.MD23HardwareState resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.Proxy.MD23HardwareState;
			// These members are assigned directly, not converted, so their types must be the same
			// in both namespaces.
			result.Mode = resultFrom.Mode;
			result.Enabled = resultFrom.Enabled;
			result.Timestamp = resultFrom.Timestamp;
			result.Delay = resultFrom.Delay;
			result.I2CAddress = resultFrom.I2CAddress;
			// A null Motors array is skipped, so result.Motors keeps whatever value a new
			// MD23HardwareState starts with instead of becoming an empty array.
			if (resultFrom.Motors != null)
            {
				// GetLength(0) on a one-dimensional array is its length, so a proxy array of 2
				// motors yields a new 2-element service array, filled by the loop below.
				result.Motors = new global::Galroro.Services.MD23.Hardware.Motor[resultFrom.Motors.GetLength(0)];
				// Null slots stay null; every other slot is converted through the Motor transform
				// below. The cast cannot fail, because that method always returns a service Motor.
				for (int ii = 0; ii < resultFrom.Motors.GetLength(0); ++ii)
					result.Motors[ii] = resultFrom.Motors[ii] == null ? null : (global::Galroro.Services.MD23.Hardware.Motor)Transform_Galroro_Services_MD23_Hardware_Proxy_Motor_TO_Galroro_Services_MD23_Hardware_Motor(resultFrom.Motors[ii]);
			}
			// These four members are copied after the Motors array. The order does not matter,
			// because no step reads back from result.
			result.BatteryVoltage = resultFrom.BatteryVoltage;
			result.AccelerationRate = resultFrom.AccelerationRate;
			result.AutomaticSpeed = resultFrom.AutomaticSpeed;
			result.AutomaticMotorTimeout = resultFrom.AutomaticMotorTimeout;
			return result;
		}
		
		/// <summary>
		/// The mirror of the method above: builds a proxy MD23HardwareState from a service-side one
		/// with the same member list and the same null handling. TransformBase gets it through
		/// AddSourceTransform, keyed by the service type. The input must be a service
		/// MD23HardwareState, or the first member read throws NullReferenceException.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_MD23HardwareState_TO_Galroro_Services_MD23_Hardware_Proxy_MD23HardwareState(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.Proxy.MD23HardwareState result = new global::Galroro.Services.MD23.Hardware.Proxy.MD23HardwareState();
			global::Galroro.Services.MD23.Hardware.MD23HardwareState resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.MD23HardwareState;
			result.Mode = resultFrom.Mode;
			result.Enabled = resultFrom.Enabled;
			result.Timestamp = resultFrom.Timestamp;
			result.Delay = resultFrom.Delay;
			result.I2CAddress = resultFrom.I2CAddress;
			// As in the other direction, a null Motors array is left unassigned on the result, and
			// a non-null one is rebuilt with the same length and order.
			if (resultFrom.Motors != null)
            {
				result.Motors = new global::Galroro.Services.MD23.Hardware.Proxy.Motor[resultFrom.Motors.GetLength(0)];
				for (int ii = 0; ii < resultFrom.Motors.GetLength(0); ++ii)
					result.Motors[ii] = resultFrom.Motors[ii] == null ? null : (global::Galroro.Services.MD23.Hardware.Proxy.Motor)Transform_Galroro_Services_MD23_Hardware_Motor_TO_Galroro_Services_MD23_Hardware_Proxy_Motor(resultFrom.Motors[ii]);
			}
			// Members copied here without conversion must keep matching types on both sides, or
			// this line stops compiling.
			result.BatteryVoltage = resultFrom.BatteryVoltage;
			result.AccelerationRate = resultFrom.AccelerationRate;
			result.AutomaticSpeed = resultFrom.AutomaticSpeed;
			result.AutomaticMotorTimeout = resultFrom.AutomaticMotorTimeout;
			return result;
		}
		
		/// <summary>
		/// Builds a service-side MySubscribeRequestType from a proxy one. It converts the Sensors
		/// list, copies three members directly and copies the TypeFilter array. The input must be a
		/// proxy MySubscribeRequestType; otherwise `as` gives null and reading Sensors throws
		/// NullReferenceException.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_Proxy_MySubscribeRequestType_TO_Galroro_Services_MD23_Hardware_MySubscribeRequestType(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.MySubscribeRequestType result = new global::Galroro.Services.MD23.Hardware.MySubscribeRequestType();
			global::Galroro.Services.MD23.Hardware.Proxy.MySubscribeRequestType resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.Proxy.MySubscribeRequestType;
			// A null Sensors list stays unassigned on the result, while an empty list becomes a
			// new empty list, so null and empty remain distinct after conversion.
			if (resultFrom.Sensors != null)
			{
				// The new list's capacity is set to the source Count, so adding each converted
				// element does not regrow it; a 3-sensor source fills exactly 3 slots.
				result.Sensors = new System.Collections.Generic.List<global::Galroro.Services.MD23.Hardware.SensorDefinition>(resultFrom.Sensors.Count);
				foreach (global::Galroro.Services.MD23.Hardware.Proxy.SensorDefinition resultFromi in resultFrom.Sensors)
					result.Sensors.Add(resultFromi == null ? null : (global::Galroro.Services.MD23.Hardware.SensorDefinition)Transform_Galroro_Services_MD23_Hardware_Proxy_SensorDefinition_TO_Galroro_Services_MD23_Hardware_SensorDefinition(resultFromi));
			}
			// Subscriber, Expiration and NotificationCount are assigned as they are, with no
			// conversion.
			result.Subscriber = resultFrom.Subscriber;
			result.Expiration = resultFrom.Expiration;
			result.NotificationCount = resultFrom.NotificationCount;
			// TypeFilter is copied into a new array rather than shared, so later changes to either
			// array's slots do not show in the other.
			if (resultFrom.TypeFilter != null)
            {
				// The new array has the source's length; for a 3-entry filter, CopyTo at index 0
				// fills slots 0 to 2. The string references are shared, which is harmless because
				// strings cannot change.
				result.TypeFilter = new string[resultFrom.TypeFilter.GetLength(0)];
				resultFrom.TypeFilter.CopyTo(result.TypeFilter, 0);
			}
			return result;
		}
		
		/// <summary>
		/// The reverse of the method above: builds a proxy MySubscribeRequestType from a
		/// service-side one. It converts Sensors through the SensorDefinition service-to-proxy
		/// method and copies TypeFilter into a new array. A null Sensors list or TypeFilter is left
		/// unassigned, and a wrong-typed or null input throws NullReferenceException at the Sensors
		/// read.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_MySubscribeRequestType_TO_Galroro_Services_MD23_Hardware_Proxy_MySubscribeRequestType(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.Proxy.MySubscribeRequestType result = new global::Galroro.Services.MD23.Hardware.Proxy.MySubscribeRequestType();
			global::Galroro.Services.MD23.Hardware.MySubscribeRequestType resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.MySubscribeRequestType;
			// foreach keeps the source order, so position i in the result always matches position
			// i in the source, including null entries.
			if (resultFrom.Sensors != null)
			{
				result.Sensors = new System.Collections.Generic.List<global::Galroro.Services.MD23.Hardware.Proxy.SensorDefinition>(resultFrom.Sensors.Count);
				foreach (global::Galroro.Services.MD23.Hardware.SensorDefinition resultFromi in resultFrom.Sensors)
					result.Sensors.Add(resultFromi == null ? null : (global::Galroro.Services.MD23.Hardware.Proxy.SensorDefinition)Transform_Galroro_Services_MD23_Hardware_SensorDefinition_TO_Galroro_Services_MD23_Hardware_Proxy_SensorDefinition(resultFromi));
			}
			// Direct copies again; these members need identical types in both namespaces.
			result.Subscriber = resultFrom.Subscriber;
			result.Expiration = resultFrom.Expiration;
			result.NotificationCount = resultFrom.NotificationCount;
			// The same null check and fresh-array copy as in the proxy-to-service direction.
			if (resultFrom.TypeFilter != null)
            {
				result.TypeFilter = new string[resultFrom.TypeFilter.GetLength(0)];
				resultFrom.TypeFilter.CopyTo(result.TypeFilter, 0);
			}
			return result;
		}
		
		/// <summary>
		/// Copies MotorID and Power from a proxy SetMotorPowerRequest into a new service-side one.
		/// No value is checked or clamped, so an out-of-range motor number or power passes through
		/// unchanged. The input must be the proxy type, or reading MotorID throws
		/// NullReferenceException.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_Proxy_SetMotorPowerRequest_TO_Galroro_Services_MD23_Hardware_SetMotorPowerRequest(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.SetMotorPowerRequest result = new global::Galroro.Services.MD23.Hardware.SetMotorPowerRequest();
			global::Galroro.Services.MD23.Hardware.Proxy.SetMotorPowerRequest resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.Proxy.SetMotorPowerRequest;
			result.MotorID = resultFrom.MotorID;
			result.Power = resultFrom.Power;
			return result;
		}
		
		/// <summary>
		/// The proxy-side counterpart: MotorID and Power are copied as they are into a new proxy
		/// SetMotorPowerRequest.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_SetMotorPowerRequest_TO_Galroro_Services_MD23_Hardware_Proxy_SetMotorPowerRequest(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.Proxy.SetMotorPowerRequest result = new global::Galroro.Services.MD23.Hardware.Proxy.SetMotorPowerRequest();
			global::Galroro.Services.MD23.Hardware.SetMotorPowerRequest resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.SetMotorPowerRequest;
			result.MotorID = resultFrom.MotorID;
			result.Power = resultFrom.Power;
			return result;
		}
		
		/// <summary>
		/// Copies the one member, AccelerationRate, from a proxy request into a new service-side
		/// request, with no range check.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_Proxy_SetAccelerationRateRequest_TO_Galroro_Services_MD23_Hardware_SetAccelerationRateRequest(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.SetAccelerationRateRequest result = new global::Galroro.Services.MD23.Hardware.SetAccelerationRateRequest();
			global::Galroro.Services.MD23.Hardware.Proxy.SetAccelerationRateRequest resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.Proxy.SetAccelerationRateRequest;
			result.AccelerationRate = resultFrom.AccelerationRate;
			return result;
		}
		
		/// <summary>
		/// Copies AccelerationRate from a service-side request into a new proxy request; a
		/// wrong-typed input throws NullReferenceException on that read.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_SetAccelerationRateRequest_TO_Galroro_Services_MD23_Hardware_Proxy_SetAccelerationRateRequest(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.Proxy.SetAccelerationRateRequest result = new global::Galroro.Services.MD23.Hardware.Proxy.SetAccelerationRateRequest();
			global::Galroro.Services.MD23.Hardware.SetAccelerationRateRequest resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.SetAccelerationRateRequest;
			result.AccelerationRate = resultFrom.AccelerationRate;
			return result;
		}
		
		/// <summary>
		/// Copies Delay from a proxy SetPollDelayRequest into a new service-side one. Zero or
		/// negative values are not filtered here.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_Proxy_SetPollDelayRequest_TO_Galroro_Services_MD23_Hardware_SetPollDelayRequest(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.SetPollDelayRequest result = new global::Galroro.Services.MD23.Hardware.SetPollDelayRequest();
			global::Galroro.Services.MD23.Hardware.Proxy.SetPollDelayRequest resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.Proxy.SetPollDelayRequest;
			result.Delay = resultFrom.Delay;
			return result;
		}
		
		/// <summary>
		/// Copies Delay from a service-side SetPollDelayRequest into a new proxy one.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_SetPollDelayRequest_TO_Galroro_Services_MD23_Hardware_Proxy_SetPollDelayRequest(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.Proxy.SetPollDelayRequest result = new global::Galroro.Services.MD23.Hardware.Proxy.SetPollDelayRequest();
			global::Galroro.Services.MD23.Hardware.SetPollDelayRequest resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.SetPollDelayRequest;
			result.Delay = resultFrom.Delay;
			return result;
		}
		
		/// <summary>
		/// Copies the single Enabled member from a proxy SetAutomaticSpeedRequest into a new
		/// service-side request.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_Proxy_SetAutomaticSpeedRequest_TO_Galroro_Services_MD23_Hardware_SetAutomaticSpeedRequest(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.SetAutomaticSpeedRequest result = new global::Galroro.Services.MD23.Hardware.SetAutomaticSpeedRequest();
			global::Galroro.Services.MD23.Hardware.Proxy.SetAutomaticSpeedRequest resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.Proxy.SetAutomaticSpeedRequest;
			result.Enabled = resultFrom.Enabled;
			return result;
		}
		
		/// <summary>
		/// Copies Enabled from a service-side SetAutomaticSpeedRequest into a new proxy request.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_SetAutomaticSpeedRequest_TO_Galroro_Services_MD23_Hardware_Proxy_SetAutomaticSpeedRequest(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.Proxy.SetAutomaticSpeedRequest result = new global::Galroro.Services.MD23.Hardware.Proxy.SetAutomaticSpeedRequest();
			global::Galroro.Services.MD23.Hardware.SetAutomaticSpeedRequest resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.SetAutomaticSpeedRequest;
			result.Enabled = resultFrom.Enabled;
			return result;
		}
		
		/// <summary>
		/// Copies Enabled from a proxy SetAutomaticMotorTimeoutRequest. It has the same shape as
		/// the speed request above, but TransformBase keeps it apart by its own type.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_Proxy_SetAutomaticMotorTimeoutRequest_TO_Galroro_Services_MD23_Hardware_SetAutomaticMotorTimeoutRequest(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.SetAutomaticMotorTimeoutRequest result = new global::Galroro.Services.MD23.Hardware.SetAutomaticMotorTimeoutRequest();
			global::Galroro.Services.MD23.Hardware.Proxy.SetAutomaticMotorTimeoutRequest resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.Proxy.SetAutomaticMotorTimeoutRequest;
			result.Enabled = resultFrom.Enabled;
			return result;
		}
		
		/// <summary>
		/// Copies Enabled from a service-side SetAutomaticMotorTimeoutRequest into a new proxy
		/// request.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_SetAutomaticMotorTimeoutRequest_TO_Galroro_Services_MD23_Hardware_Proxy_SetAutomaticMotorTimeoutRequest(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.Proxy.SetAutomaticMotorTimeoutRequest result = new global::Galroro.Services.MD23.Hardware.Proxy.SetAutomaticMotorTimeoutRequest();
			global::Galroro.Services.MD23.Hardware.SetAutomaticMotorTimeoutRequest resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.SetAutomaticMotorTimeoutRequest;
			result.Enabled = resultFrom.Enabled;
			return result;
		}
		
		/// <summary>
		/// Copies Mode, AutomaticSpeed and AutomaticMotorTimeout from a proxy
		/// SetConfigurationRequest. These three share names with members of MD23HardwareState, but
		/// this method only fills the request and touches no state object.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_Proxy_SetConfigurationRequest_TO_Galroro_Services_MD23_Hardware_SetConfigurationRequest(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.SetConfigurationRequest result = new global::Galroro.Services.MD23.Hardware.SetConfigurationRequest();
			global::Galroro.Services.MD23.Hardware.Proxy.SetConfigurationRequest resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.Proxy.SetConfigurationRequest;
			result.Mode = resultFrom.Mode;
			result.AutomaticSpeed = resultFrom.AutomaticSpeed;
			result.AutomaticMotorTimeout = resultFrom.AutomaticMotorTimeout;
			return result;
		}
		
		/// <summary>
		/// Copies the same three configuration members from a service-side request into a new proxy
		/// request.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_SetConfigurationRequest_TO_Galroro_Services_MD23_Hardware_Proxy_SetConfigurationRequest(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.Proxy.SetConfigurationRequest result = new global::Galroro.Services.MD23.Hardware.Proxy.SetConfigurationRequest();
			global::Galroro.Services.MD23.Hardware.SetConfigurationRequest resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.SetConfigurationRequest;
			result.Mode = resultFrom.Mode;
			result.AutomaticSpeed = resultFrom.AutomaticSpeed;
			result.AutomaticMotorTimeout = resultFrom.AutomaticMotorTimeout;
			return result;
		}
		
		/// <summary>
		/// Copies Speed and Turn as they are from a proxy SetSpeedAndTurnRequest; any mixing into
		/// motor powers happens elsewhere.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_Proxy_SetSpeedAndTurnRequest_TO_Galroro_Services_MD23_Hardware_SetSpeedAndTurnRequest(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.SetSpeedAndTurnRequest result = new global::Galroro.Services.MD23.Hardware.SetSpeedAndTurnRequest();
			global::Galroro.Services.MD23.Hardware.Proxy.SetSpeedAndTurnRequest resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.Proxy.SetSpeedAndTurnRequest;
			result.Speed = resultFrom.Speed;
			result.Turn = resultFrom.Turn;
			return result;
		}
		
		/// <summary>
		/// Copies Speed and Turn from a service-side SetSpeedAndTurnRequest into a new proxy
		/// request.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_SetSpeedAndTurnRequest_TO_Galroro_Services_MD23_Hardware_Proxy_SetSpeedAndTurnRequest(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.Proxy.SetSpeedAndTurnRequest result = new global::Galroro.Services.MD23.Hardware.Proxy.SetSpeedAndTurnRequest();
			global::Galroro.Services.MD23.Hardware.SetSpeedAndTurnRequest resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.SetSpeedAndTurnRequest;
			result.Speed = resultFrom.Speed;
			result.Turn = resultFrom.Turn;
			return result;
		}
		
		/// <summary>
		/// Copies Power1 and Power2 from a proxy SetMotorPowersRequest into a new service-side one,
		/// keeping each value on the same-numbered member.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_Proxy_SetMotorPowersRequest_TO_Galroro_Services_MD23_Hardware_SetMotorPowersRequest(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.SetMotorPowersRequest result = new global::Galroro.Services.MD23.Hardware.SetMotorPowersRequest();
			global::Galroro.Services.MD23.Hardware.Proxy.SetMotorPowersRequest resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.Proxy.SetMotorPowersRequest;
			result.Power1 = resultFrom.Power1;
			result.Power2 = resultFrom.Power2;
			return result;
		}
		
		/// <summary>
		/// Copies Power1 and Power2 from a service-side SetMotorPowersRequest into a new proxy one.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_SetMotorPowersRequest_TO_Galroro_Services_MD23_Hardware_Proxy_SetMotorPowersRequest(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.Proxy.SetMotorPowersRequest result = new global::Galroro.Services.MD23.Hardware.Proxy.SetMotorPowersRequest();
			global::Galroro.Services.MD23.Hardware.SetMotorPowersRequest resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.SetMotorPowersRequest;
			result.Power1 = resultFrom.Power1;
			result.Power2 = resultFrom.Power2;
			return result;
		}
		
		/// <summary>
		/// Returns a new service-side AllStopRequest every time without reading the argument. A
		/// null or wrong-typed input therefore never throws here, unlike the methods that copy
		/// members.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_Proxy_AllStopRequest_TO_Galroro_Services_MD23_Hardware_AllStopRequest(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.AllStopRequest result = new global::Galroro.Services.MD23.Hardware.AllStopRequest();
			return result;
		}
		
		/// <summary>
		/// Returns the shared proxy AllStopRequest from the static field and ignores the argument,
		/// so every caller gets the same object.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_AllStopRequest_TO_Galroro_Services_MD23_Hardware_Proxy_AllStopRequest(object ignore)
		{
			return _instance_Galroro_Services_MD23_Hardware_Proxy_AllStopRequest;
		}
		
		/// <summary>
		/// Creates a new service-side ResetEncodersRequest on each call and never reads the
		/// argument.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_Proxy_ResetEncodersRequest_TO_Galroro_Services_MD23_Hardware_ResetEncodersRequest(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.ResetEncodersRequest result = new global::Galroro.Services.MD23.Hardware.ResetEncodersRequest();
			return result;
		}
		
		/// <summary>
		/// Returns the shared proxy ResetEncodersRequest and ignores the argument, so a null input
		/// is accepted.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_ResetEncodersRequest_TO_Galroro_Services_MD23_Hardware_Proxy_ResetEncodersRequest(object ignore)
		{
			return _instance_Galroro_Services_MD23_Hardware_Proxy_ResetEncodersRequest;
		}
		
		/// <summary>
		/// Copies Enabled from a proxy EnableRequest into a new service-side request. Unlike the
		/// member-less requests, this one dereferences its input and needs the right type.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_Proxy_EnableRequest_TO_Galroro_Services_MD23_Hardware_EnableRequest(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.EnableRequest result = new global::Galroro.Services.MD23.Hardware.EnableRequest();
			global::Galroro.Services.MD23.Hardware.Proxy.EnableRequest resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.Proxy.EnableRequest;
			result.Enabled = resultFrom.Enabled;
			return result;
		}
		
		/// <summary>
		/// Copies Enabled from a service-side EnableRequest into a new proxy request.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_EnableRequest_TO_Galroro_Services_MD23_Hardware_Proxy_EnableRequest(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.Proxy.EnableRequest result = new global::Galroro.Services.MD23.Hardware.Proxy.EnableRequest();
			global::Galroro.Services.MD23.Hardware.EnableRequest resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.EnableRequest;
			result.Enabled = resultFrom.Enabled;
			return result;
		}
		
		/// <summary>
		/// Creates a new service-side PollDeviceRequest; the argument is never read.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_Proxy_PollDeviceRequest_TO_Galroro_Services_MD23_Hardware_PollDeviceRequest(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.PollDeviceRequest result = new global::Galroro.Services.MD23.Hardware.PollDeviceRequest();
			return result;
		}
		
		/// <summary>
		/// Returns the shared proxy PollDeviceRequest from the static field, whatever the argument.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_PollDeviceRequest_TO_Galroro_Services_MD23_Hardware_Proxy_PollDeviceRequest(object ignore)
		{
			return _instance_Galroro_Services_MD23_Hardware_Proxy_PollDeviceRequest;
		}
		
		/// <summary>
		/// Builds a service-side SensorUpdates by converting each entry of the proxy Updates list
		/// through the SensorUpdate method below. That method in turn converts each entry's
		/// Definition, so a whole update tree is rebuilt with new objects at each level.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_Proxy_SensorUpdates_TO_Galroro_Services_MD23_Hardware_SensorUpdates(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.SensorUpdates result = new global::Galroro.Services.MD23.Hardware.SensorUpdates();
			global::Galroro.Services.MD23.Hardware.Proxy.SensorUpdates resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.Proxy.SensorUpdates;
			// A null Updates list is left unassigned; an empty one produces a new empty list.
			if (resultFrom.Updates != null)
			{
				result.Updates = new System.Collections.Generic.List<global::Galroro.Services.MD23.Hardware.SensorUpdate>(resultFrom.Updates.Count);
				// Each non-null entry is converted in order and each null entry is added as null,
				// so the result's Count always equals the source's.
				foreach (global::Galroro.Services.MD23.Hardware.Proxy.SensorUpdate resultFromi in resultFrom.Updates)
					result.Updates.Add(resultFromi == null ? null : (global::Galroro.Services.MD23.Hardware.SensorUpdate)Transform_Galroro_Services_MD23_Hardware_Proxy_SensorUpdate_TO_Galroro_Services_MD23_Hardware_SensorUpdate(resultFromi));
			}
			return result;
		}
		
		/// <summary>
		/// The reverse of the method above: converts each service-side SensorUpdate to a proxy one,
		/// keeping order, count and null entries.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_SensorUpdates_TO_Galroro_Services_MD23_Hardware_Proxy_SensorUpdates(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.Proxy.SensorUpdates result = new global::Galroro.Services.MD23.Hardware.Proxy.SensorUpdates();
			global::Galroro.Services.MD23.Hardware.SensorUpdates resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.SensorUpdates;
			// Same null-versus-empty rule: only a non-null Updates list is rebuilt.
			if (resultFrom.Updates != null)
			{
				result.Updates = new System.Collections.Generic.List<global::Galroro.Services.MD23.Hardware.Proxy.SensorUpdate>(resultFrom.Updates.Count);
				foreach (global::Galroro.Services.MD23.Hardware.SensorUpdate resultFromi in resultFrom.Updates)
					result.Updates.Add(resultFromi == null ? null : (global::Galroro.Services.MD23.Hardware.Proxy.SensorUpdate)Transform_Galroro_Services_MD23_Hardware_SensorUpdate_TO_Galroro_Services_MD23_Hardware_Proxy_SensorUpdate(resultFromi));
			}
			return result;
		}
		
		/// <summary>
		/// Copies Power, Current and EncoderTicks from a proxy Motor into a new service-side Motor.
		/// It is called for each non-null slot of MD23HardwareState.Motors, and is also registered
		/// on its own for bare Motor values.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_Proxy_Motor_TO_Galroro_Services_MD23_Hardware_Motor(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.Motor result = new global::Galroro.Services.MD23.Hardware.Motor();
			global::Galroro.Services.MD23.Hardware.Proxy.Motor resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.Proxy.Motor;
			result.Power = resultFrom.Power;
			result.Current = resultFrom.Current;
			result.EncoderTicks = resultFrom.EncoderTicks;
			return result;
		}
		
		/// <summary>
		/// Copies the same three Motor members into a new proxy Motor. It serves the
		/// service-to-proxy state transform and TransformBase alike.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_Motor_TO_Galroro_Services_MD23_Hardware_Proxy_Motor(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.Proxy.Motor result = new global::Galroro.Services.MD23.Hardware.Proxy.Motor();
			global::Galroro.Services.MD23.Hardware.Motor resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.Motor;
			result.Power = resultFrom.Power;
			result.Current = resultFrom.Current;
			result.EncoderTicks = resultFrom.EncoderTicks;
			return result;
		}
		
		/// <summary>
		/// Builds a service-side SensorUpdate: Value is copied directly, and Definition is
		/// converted through the SensorDefinition method.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_Proxy_SensorUpdate_TO_Galroro_Services_MD23_Hardware_SensorUpdate(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.SensorUpdate result = new global::Galroro.Services.MD23.Hardware.SensorUpdate();
			global::Galroro.Services.MD23.Hardware.Proxy.SensorUpdate resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.Proxy.SensorUpdate;
			result.Value = resultFrom.Value;
			// A null Definition stays null instead of being passed on, because the
			// SensorDefinition method would throw on a null input.
			result.Definition = resultFrom.Definition == null ? null : (global::Galroro.Services.MD23.Hardware.SensorDefinition)Transform_Galroro_Services_MD23_Hardware_Proxy_SensorDefinition_TO_Galroro_Services_MD23_Hardware_SensorDefinition(resultFrom.Definition);
			return result;
		}
		
		/// <summary>
		/// Builds a proxy SensorUpdate from a service-side one, copying Value and converting a
		/// non-null Definition.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_SensorUpdate_TO_Galroro_Services_MD23_Hardware_Proxy_SensorUpdate(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.Proxy.SensorUpdate result = new global::Galroro.Services.MD23.Hardware.Proxy.SensorUpdate();
			global::Galroro.Services.MD23.Hardware.SensorUpdate resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.SensorUpdate;
			result.Value = resultFrom.Value;
			// The null check is needed for the same reason as in the other direction: the called
			// method dereferences its input.
			result.Definition = resultFrom.Definition == null ? null : (global::Galroro.Services.MD23.Hardware.Proxy.SensorDefinition)Transform_Galroro_Services_MD23_Hardware_SensorDefinition_TO_Galroro_Services_MD23_Hardware_Proxy_SensorDefinition(resultFrom.Definition);
			return result;
		}
		
		/// <summary>
		/// Copies Type and Port from a proxy SensorDefinition into a new service-side one. Callers
		/// in this class pass only non-null elements, but TransformBase may call it directly.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_Proxy_SensorDefinition_TO_Galroro_Services_MD23_Hardware_SensorDefinition(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.SensorDefinition result = new global::Galroro.Services.MD23.Hardware.SensorDefinition();
			global::Galroro.Services.MD23.Hardware.Proxy.SensorDefinition resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.Proxy.SensorDefinition;
			result.Type = resultFrom.Type;
			result.Port = resultFrom.Port;
			return result;
		}
		
		/// <summary>
		/// Copies Type and Port from a service-side SensorDefinition into a new proxy one. It is
		/// the element converter used by the subscribe-request, update and definitions-list
		/// methods.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_SensorDefinition_TO_Galroro_Services_MD23_Hardware_Proxy_SensorDefinition(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.Proxy.SensorDefinition result = new global::Galroro.Services.MD23.Hardware.Proxy.SensorDefinition();
			global::Galroro.Services.MD23.Hardware.SensorDefinition resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.SensorDefinition;
			result.Type = resultFrom.Type;
			result.Port = resultFrom.Port;
			return result;
		}
		
		/// <summary>
		/// Builds a service-side SensorDefinitions by converting each entry of the proxy Sensors
		/// list, in the same way the subscribe request converts its Sensors.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_Proxy_SensorDefinitions_TO_Galroro_Services_MD23_Hardware_SensorDefinitions(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.SensorDefinitions result = new global::Galroro.Services.MD23.Hardware.SensorDefinitions();
			global::Galroro.Services.MD23.Hardware.Proxy.SensorDefinitions resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.Proxy.SensorDefinitions;
			// A null Sensors list leaves result.Sensors unassigned; a non-null one is rebuilt with
			// matching count and order.
			if (resultFrom.Sensors != null)
			{
				result.Sensors = new System.Collections.Generic.List<global::Galroro.Services.MD23.Hardware.SensorDefinition>(resultFrom.Sensors.Count);
				foreach (global::Galroro.Services.MD23.Hardware.Proxy.SensorDefinition resultFromi in resultFrom.Sensors)
					result.Sensors.Add(resultFromi == null ? null : (global::Galroro.Services.MD23.Hardware.SensorDefinition)Transform_Galroro_Services_MD23_Hardware_Proxy_SensorDefinition_TO_Galroro_Services_MD23_Hardware_SensorDefinition(resultFromi));
			}
			return result;
		}
		
		/// <summary>
		/// Builds a proxy SensorDefinitions from a service-side one, converting each non-null entry
		/// and keeping null entries.
		/// </summary>
		public static object Transform_Galroro_Services_MD23_Hardware_SensorDefinitions_TO_Galroro_Services_MD23_Hardware_Proxy_SensorDefinitions(object transformFrom)
		{
			global::Galroro.Services.MD23.Hardware.Proxy.SensorDefinitions result = new global::Galroro.Services.MD23.Hardware.Proxy.SensorDefinitions();
			global::Galroro.Services.MD23.Hardware.SensorDefinitions resultFrom = transformFrom as global::Galroro.Services.MD23.Hardware.SensorDefinitions;
			// The list is rebuilt only when the source list exists; for 4 sources, 4 converted
			// entries are added in order.
			if (resultFrom.Sensors != null)
			{
				result.Sensors = new System.Collections.Generic.List<global::Galroro.Services.MD23.Hardware.Proxy.SensorDefinition>(resultFrom.Sensors.Count);
				foreach (global::Galroro.Services.MD23.Hardware.SensorDefinition resultFromi in resultFrom.Sensors)
					result.Sensors.Add(resultFromi == null ? null : (global::Galroro.Services.MD23.Hardware.Proxy.SensorDefinition)Transform_Galroro_Services_MD23_Hardware_SensorDefinition_TO_Galroro_Services_MD23_Hardware_Proxy_SensorDefinition(resultFromi));
			}
			return result;
		}

		/// <summary>
		/// Runs once, before the first use of Transforms, so the methods are registered without a
		/// separate call. The static field initializers run before this body, so the three shared
		/// request instances already exist when Register hands out the methods that return them.
		/// </summary>
		static Transforms()
		{
			// Register is also public, so it can be called again; the static constructor itself
			// runs it only once per application domain.
			Register();
		}

		/// <summary>
		/// Registers 19 type pairs, two calls each. AddProxyTransform is keyed by a proxy type and
		/// gets the method that makes the service type. AddSourceTransform is keyed by a service
		/// type and gets the method that makes the proxy type. A type missing here has no
		/// registered conversion, even if its method exists above.
		/// </summary>
		public static void Register()
		{
			// Each Transform delegate wraps one of the static methods above. The delegate's key
			// type must be the one that method casts its input to, or the method reads from null.
			TransformBase.AddProxyTransform(typeof(global::Galroro.Services.MD23.Hardware.Proxy.MD23HardwareState), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_Proxy_MD23HardwareState_TO_Galroro_Services_MD23_Hardware_MD23HardwareState));
			// The source side of the state pair: service MD23HardwareState goes to the proxy state
			// method.
			TransformBase.AddSourceTransform(typeof(global::Galroro.Services.MD23.Hardware.MD23HardwareState), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_MD23HardwareState_TO_Galroro_Services_MD23_Hardware_Proxy_MD23HardwareState));
			TransformBase.AddProxyTransform(typeof(global::Galroro.Services.MD23.Hardware.Proxy.MySubscribeRequestType), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_Proxy_MySubscribeRequestType_TO_Galroro_Services_MD23_Hardware_MySubscribeRequestType));
			TransformBase.AddSourceTransform(typeof(global::Galroro.Services.MD23.Hardware.MySubscribeRequestType), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_MySubscribeRequestType_TO_Galroro_Services_MD23_Hardware_Proxy_MySubscribeRequestType));
			TransformBase.AddProxyTransform(typeof(global::Galroro.Services.MD23.Hardware.Proxy.SetMotorPowerRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_Proxy_SetMotorPowerRequest_TO_Galroro_Services_MD23_Hardware_SetMotorPowerRequest));
			TransformBase.AddSourceTransform(typeof(global::Galroro.Services.MD23.Hardware.SetMotorPowerRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_SetMotorPowerRequest_TO_Galroro_Services_MD23_Hardware_Proxy_SetMotorPowerRequest));
			TransformBase.AddProxyTransform(typeof(global::Galroro.Services.MD23.Hardware.Proxy.SetAccelerationRateRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_Proxy_SetAccelerationRateRequest_TO_Galroro_Services_MD23_Hardware_SetAccelerationRateRequest));
			TransformBase.AddSourceTransform(typeof(global::Galroro.Services.MD23.Hardware.SetAccelerationRateRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_SetAccelerationRateRequest_TO_Galroro_Services_MD23_Hardware_Proxy_SetAccelerationRateRequest));
			TransformBase.AddProxyTransform(typeof(global::Galroro.Services.MD23.Hardware.Proxy.SetPollDelayRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_Proxy_SetPollDelayRequest_TO_Galroro_Services_MD23_Hardware_SetPollDelayRequest));
			TransformBase.AddSourceTransform(typeof(global::Galroro.Services.MD23.Hardware.SetPollDelayRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_SetPollDelayRequest_TO_Galroro_Services_MD23_Hardware_Proxy_SetPollDelayRequest));
			TransformBase.AddProxyTransform(typeof(global::Galroro.Services.MD23.Hardware.Proxy.SetAutomaticSpeedRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_Proxy_SetAutomaticSpeedRequest_TO_Galroro_Services_MD23_Hardware_SetAutomaticSpeedRequest));
			TransformBase.AddSourceTransform(typeof(global::Galroro.Services.MD23.Hardware.SetAutomaticSpeedRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_SetAutomaticSpeedRequest_TO_Galroro_Services_MD23_Hardware_Proxy_SetAutomaticSpeedRequest));
			TransformBase.AddProxyTransform(typeof(global::Galroro.Services.MD23.Hardware.Proxy.SetAutomaticMotorTimeoutRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_Proxy_SetAutomaticMotorTimeoutRequest_TO_Galroro_Services_MD23_Hardware_SetAutomaticMotorTimeoutRequest));
			TransformBase.AddSourceTransform(typeof(global::Galroro.Services.MD23.Hardware.SetAutomaticMotorTimeoutRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_SetAutomaticMotorTimeoutRequest_TO_Galroro_Services_MD23_Hardware_Proxy_SetAutomaticMotorTimeoutRequest));
			TransformBase.AddProxyTransform(typeof(global::Galroro.Services.MD23.Hardware.Proxy.SetConfigurationRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_Proxy_SetConfigurationRequest_TO_Galroro_Services_MD23_Hardware_SetConfigurationRequest));
			TransformBase.AddSourceTransform(typeof(global::Galroro.Services.MD23.Hardware.SetConfigurationRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_SetConfigurationRequest_TO_Galroro_Services_MD23_Hardware_Proxy_SetConfigurationRequest));
			TransformBase.AddProxyTransform(typeof(global::Galroro.Services.MD23.Hardware.Proxy.SetSpeedAndTurnRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_Proxy_SetSpeedAndTurnRequest_TO_Galroro_Services_MD23_Hardware_SetSpeedAndTurnRequest));
			TransformBase.AddSourceTransform(typeof(global::Galroro.Services.MD23.Hardware.SetSpeedAndTurnRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_SetSpeedAndTurnRequest_TO_Galroro_Services_MD23_Hardware_Proxy_SetSpeedAndTurnRequest));
			TransformBase.AddProxyTransform(typeof(global::Galroro.Services.MD23.Hardware.Proxy.SetMotorPowersRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_Proxy_SetMotorPowersRequest_TO_Galroro_Services_MD23_Hardware_SetMotorPowersRequest));
			TransformBase.AddSourceTransform(typeof(global::Galroro.Services.MD23.Hardware.SetMotorPowersRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_SetMotorPowersRequest_TO_Galroro_Services_MD23_Hardware_Proxy_SetMotorPowersRequest));
			// The member-less request pairs are registered like the rest. Only their source-side
			// methods hand back the shared static instances.
			TransformBase.AddProxyTransform(typeof(global::Galroro.Services.MD23.Hardware.Proxy.AllStopRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_Proxy_AllStopRequest_TO_Galroro_Services_MD23_Hardware_AllStopRequest));
			// Registered with the method that ignores its argument and returns the shared proxy
			// AllStopRequest.
			TransformBase.AddSourceTransform(typeof(global::Galroro.Services.MD23.Hardware.AllStopRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_AllStopRequest_TO_Galroro_Services_MD23_Hardware_Proxy_AllStopRequest));
			TransformBase.AddProxyTransform(typeof(global::Galroro.Services.MD23.Hardware.Proxy.ResetEncodersRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_Proxy_ResetEncodersRequest_TO_Galroro_Services_MD23_Hardware_ResetEncodersRequest));
			TransformBase.AddSourceTransform(typeof(global::Galroro.Services.MD23.Hardware.ResetEncodersRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_ResetEncodersRequest_TO_Galroro_Services_MD23_Hardware_Proxy_ResetEncodersRequest));
			TransformBase.AddProxyTransform(typeof(global::Galroro.Services.MD23.Hardware.Proxy.EnableRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_Proxy_EnableRequest_TO_Galroro_Services_MD23_Hardware_EnableRequest));
			TransformBase.AddSourceTransform(typeof(global::Galroro.Services.MD23.Hardware.EnableRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_EnableRequest_TO_Galroro_Services_MD23_Hardware_Proxy_EnableRequest));
			TransformBase.AddProxyTransform(typeof(global::Galroro.Services.MD23.Hardware.Proxy.PollDeviceRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_Proxy_PollDeviceRequest_TO_Galroro_Services_MD23_Hardware_PollDeviceRequest));
			TransformBase.AddSourceTransform(typeof(global::Galroro.Services.MD23.Hardware.PollDeviceRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_PollDeviceRequest_TO_Galroro_Services_MD23_Hardware_Proxy_PollDeviceRequest));
			TransformBase.AddProxyTransform(typeof(global::Galroro.Services.MD23.Hardware.Proxy.SensorUpdates), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_Proxy_SensorUpdates_TO_Galroro_Services_MD23_Hardware_SensorUpdates));
			TransformBase.AddSourceTransform(typeof(global::Galroro.Services.MD23.Hardware.SensorUpdates), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_SensorUpdates_TO_Galroro_Services_MD23_Hardware_Proxy_SensorUpdates));
			// Motor, SensorUpdate and SensorDefinition are registered on their own even though the
			// container methods call them directly, so bare values of these types can also be
			// converted.
			TransformBase.AddProxyTransform(typeof(global::Galroro.Services.MD23.Hardware.Proxy.Motor), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_Proxy_Motor_TO_Galroro_Services_MD23_Hardware_Motor));
			TransformBase.AddSourceTransform(typeof(global::Galroro.Services.MD23.Hardware.Motor), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_Motor_TO_Galroro_Services_MD23_Hardware_Proxy_Motor));
			TransformBase.AddProxyTransform(typeof(global::Galroro.Services.MD23.Hardware.Proxy.SensorUpdate), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_Proxy_SensorUpdate_TO_Galroro_Services_MD23_Hardware_SensorUpdate));
			TransformBase.AddSourceTransform(typeof(global::Galroro.Services.MD23.Hardware.SensorUpdate), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_SensorUpdate_TO_Galroro_Services_MD23_Hardware_Proxy_SensorUpdate));
			TransformBase.AddProxyTransform(typeof(global::Galroro.Services.MD23.Hardware.Proxy.SensorDefinition), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_Proxy_SensorDefinition_TO_Galroro_Services_MD23_Hardware_SensorDefinition));
			TransformBase.AddSourceTransform(typeof(global::Galroro.Services.MD23.Hardware.SensorDefinition), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_SensorDefinition_TO_Galroro_Services_MD23_Hardware_Proxy_SensorDefinition));
			// The last pair, SensorDefinitions, completes the set; each direction appears once per
			// type.
			TransformBase.AddProxyTransform(typeof(global::Galroro.Services.MD23.Hardware.Proxy.SensorDefinitions), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_Proxy_SensorDefinitions_TO_Galroro_Services_MD23_Hardware_SensorDefinitions));
			TransformBase.AddSourceTransform(typeof(global::Galroro.Services.MD23.Hardware.SensorDefinitions), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_MD23_Hardware_SensorDefinitions_TO_Galroro_Services_MD23_Hardware_Proxy_SensorDefinitions));
		}
	}
}
