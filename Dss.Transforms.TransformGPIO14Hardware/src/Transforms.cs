/*
 * Converts the GPIO14 hardware service's data types to and from their proxy counterparts, so each
 * message or state object can be carried across the proxy boundary. Each of the six types has a
 * pair of static converters that take an object, cast it with as, build a fresh target and copy
 * fields one by one. The static constructor first creates the one shared proxy
 * UpdateSensorsRequest and then calls Register, which hands every converter to TransformBase,
 * keyed by its input type. Nested Sensors state is converted by calling the matching GPIOState
 * converter directly rather than through the registered table.
 */
using Microsoft.Dss.Core.Transforms;

namespace Dss.Transforms.TransformGPIO14Hardware
{
/// <summary>
/// Holds only static members; the class itself carries no per-instance state, and the one shared
/// field is set up in the static constructor.
/// </summary>
public class Transforms : TransformBase
{
/// <summary>
/// Set once in the static constructor and returned unchanged by every service-to-proxy
/// UpdateSensorsRequest conversion, so all callers receive this same value instead of a new one.
/// </summary>
private static Galroro.Services.GPIO14.Hardware.Proxy.UpdateSensorsRequest _instance_Galroro_Services_GPIO14_Hardware_Proxy_UpdateSensorsRequest;

/// <summary>
/// Builds a service-side StateType from a proxy one. Because the cast uses as, an argument of any
/// other type, or null, leaves src null and the first field read throws NullReferenceException.
/// </summary>
public static object Transform_Galroro_Services_GPIO14_Hardware_Proxy_StateType_TO_Galroro_Services_GPIO14_Hardware_StateType(object transformFrom)
{
	Galroro.Services.GPIO14.Hardware.StateType transformTo = new Galroro.Services.GPIO14.Hardware.StateType();
	Galroro.Services.GPIO14.Hardware.Proxy.StateType src = transformFrom as Galroro.Services.GPIO14.Hardware.Proxy.StateType;

	transformTo.I2CAddress = src.I2CAddress;
	transformTo.FirmwareVersion = src.FirmwareVersion;
	transformTo.PollDelay = src.PollDelay;
	transformTo.EnableDigitalPolling = src.EnableDigitalPolling;
	transformTo.EnableAnalogue0Polling = src.EnableAnalogue0Polling;
	transformTo.EnableAnalogue1Polling = src.EnableAnalogue1Polling;
	transformTo.EnableAnalogue2Polling = src.EnableAnalogue2Polling;
	transformTo.EnableAnalogue3Polling = src.EnableAnalogue3Polling;
	transformTo.EnableAnalogue4Polling = src.EnableAnalogue4Polling;
	// A null Sensors stays null; otherwise the nested state is converted by a direct call whose
	// object result is cast back to the service GPIOState, giving the new state its own sensor
	// snapshot.
	transformTo.Sensors = (src.Sensors == null) ? null : (Galroro.Services.GPIO14.Hardware.GPIOState)Transform_Galroro_Services_GPIO14_Hardware_Proxy_GPIOState_TO_Galroro_Services_GPIO14_Hardware_GPIOState(src.Sensors);

	return transformTo;
}

/// <summary>
/// Mirror of the proxy-to-service StateType converter: the same nine scalar fields are copied and
/// Sensors is converted with the reverse GPIOState converter, so a field added to one side must be
/// added to both.
/// </summary>
public static object Transform_Galroro_Services_GPIO14_Hardware_StateType_TO_Galroro_Services_GPIO14_Hardware_Proxy_StateType(object transformFrom)
{
	Galroro.Services.GPIO14.Hardware.Proxy.StateType transformTo = new Galroro.Services.GPIO14.Hardware.Proxy.StateType();
	Galroro.Services.GPIO14.Hardware.StateType src = transformFrom as Galroro.Services.GPIO14.Hardware.StateType;

	transformTo.I2CAddress = src.I2CAddress;
	transformTo.FirmwareVersion = src.FirmwareVersion;
	transformTo.PollDelay = src.PollDelay;
	transformTo.EnableDigitalPolling = src.EnableDigitalPolling;
	transformTo.EnableAnalogue0Polling = src.EnableAnalogue0Polling;
	transformTo.EnableAnalogue1Polling = src.EnableAnalogue1Polling;
	transformTo.EnableAnalogue2Polling = src.EnableAnalogue2Polling;
	transformTo.EnableAnalogue3Polling = src.EnableAnalogue3Polling;
	transformTo.EnableAnalogue4Polling = src.EnableAnalogue4Polling;
	transformTo.Sensors = (src.Sensors == null) ? null : (Galroro.Services.GPIO14.Hardware.Proxy.GPIOState)Transform_Galroro_Services_GPIO14_Hardware_GPIOState_TO_Galroro_Services_GPIO14_Hardware_Proxy_GPIOState(src.Sensors);

	return transformTo;
}

/// <summary>
/// Builds a service-side GPIOState from a proxy snapshot, copying the Binary array, the analogue
/// and bit readings, their CHANGED flags and the Timestamp.
/// </summary>
public static object Transform_Galroro_Services_GPIO14_Hardware_Proxy_GPIOState_TO_Galroro_Services_GPIO14_Hardware_GPIOState(object transformFrom)
{
	Galroro.Services.GPIO14.Hardware.GPIOState transformTo = new Galroro.Services.GPIO14.Hardware.GPIOState();
	Galroro.Services.GPIO14.Hardware.Proxy.GPIOState src = transformFrom as Galroro.Services.GPIO14.Hardware.Proxy.GPIOState;

	// The array is duplicated, not shared: a source Binary of length 3 gives a new bool[3], and
	// CopyTo from index 0 fills elements 0 to 2. If Binary is null, the target keeps whatever its
	// default constructor gave it.
	if (src.Binary != null)
	{
		transformTo.Binary = new bool[src.Binary.GetLength(0)];
		src.Binary.CopyTo(transformTo.Binary, 0);
	}

	// Only the fields named below are copied; any other GPIOState member keeps its constructed
	// value. The BIT_B group lists indices 0, 2, 3, 5, 6 and 7 only, both here and in the CHANGED
	// block.
	transformTo.AN_0 = src.AN_0;
	transformTo.AN_1 = src.AN_1;
	transformTo.AN_2 = src.AN_2;
	transformTo.AN_3 = src.AN_3;
	transformTo.AN_4 = src.AN_4;
	transformTo.BIT_A_0 = src.BIT_A_0;
	transformTo.BIT_A_1 = src.BIT_A_1;
	transformTo.BIT_A_2 = src.BIT_A_2;
	transformTo.BIT_A_3 = src.BIT_A_3;
	transformTo.BIT_A_4 = src.BIT_A_4;
	transformTo.BIT_A_5 = src.BIT_A_5;
	transformTo.BIT_A_6 = src.BIT_A_6;
	transformTo.BIT_A_7 = src.BIT_A_7;
	transformTo.BIT_B_0 = src.BIT_B_0;
	transformTo.BIT_B_2 = src.BIT_B_2;
	transformTo.BIT_B_3 = src.BIT_B_3;
	transformTo.BIT_B_5 = src.BIT_B_5;
	transformTo.BIT_B_6 = src.BIT_B_6;
	transformTo.BIT_B_7 = src.BIT_B_7;
	// Each CHANGED flag is copied as-is rather than worked out again, so the target reports
	// exactly the change state the source held.
	transformTo.AN_0_CHANGED = src.AN_0_CHANGED;
	transformTo.AN_1_CHANGED = src.AN_1_CHANGED;
	transformTo.AN_2_CHANGED = src.AN_2_CHANGED;
	transformTo.AN_3_CHANGED = src.AN_3_CHANGED;
	transformTo.AN_4_CHANGED = src.AN_4_CHANGED;
	transformTo.BIT_A_0_CHANGED = src.BIT_A_0_CHANGED;
	transformTo.BIT_A_1_CHANGED = src.BIT_A_1_CHANGED;
	transformTo.BIT_A_2_CHANGED = src.BIT_A_2_CHANGED;
	transformTo.BIT_A_3_CHANGED = src.BIT_A_3_CHANGED;
	transformTo.BIT_A_4_CHANGED = src.BIT_A_4_CHANGED;
	transformTo.BIT_A_5_CHANGED = src.BIT_A_5_CHANGED;
	transformTo.BIT_A_6_CHANGED = src.BIT_A_6_CHANGED;
	transformTo.BIT_A_7_CHANGED = src.BIT_A_7_CHANGED;
	transformTo.BIT_B_0_CHANGED = src.BIT_B_0_CHANGED;
	transformTo.BIT_B_2_CHANGED = src.BIT_B_2_CHANGED;
	transformTo.BIT_B_3_CHANGED = src.BIT_B_3_CHANGED;
	transformTo.BIT_B_5_CHANGED = src.BIT_B_5_CHANGED;
	transformTo.BIT_B_6_CHANGED = src.BIT_B_6_CHANGED;
	transformTo.BIT_B_7_CHANGED = src.BIT_B_7_CHANGED;
	transformTo.Timestamp = src.Timestamp;

	return transformTo;
}

/// <summary>
/// Reverse of the proxy-to-service GPIOState converter, with the same field list and the same array
/// duplication. Keep the two in step, or a field that is present on one side is silently dropped on
/// the round trip.
/// </summary>
public static object Transform_Galroro_Services_GPIO14_Hardware_GPIOState_TO_Galroro_Services_GPIO14_Hardware_Proxy_GPIOState(object transformFrom)
{
	Galroro.Services.GPIO14.Hardware.Proxy.GPIOState transformTo = new Galroro.Services.GPIO14.Hardware.Proxy.GPIOState();
	Galroro.Services.GPIO14.Hardware.GPIOState src = transformFrom as Galroro.Services.GPIO14.Hardware.GPIOState;

	if (src.Binary != null)
	{
		transformTo.Binary = new bool[src.Binary.GetLength(0)];
		src.Binary.CopyTo(transformTo.Binary, 0);
	}

	transformTo.AN_0 = src.AN_0;
	transformTo.AN_1 = src.AN_1;
	transformTo.AN_2 = src.AN_2;
	transformTo.AN_3 = src.AN_3;
	transformTo.AN_4 = src.AN_4;
	transformTo.BIT_A_0 = src.BIT_A_0;
	transformTo.BIT_A_1 = src.BIT_A_1;
	transformTo.BIT_A_2 = src.BIT_A_2;
	transformTo.BIT_A_3 = src.BIT_A_3;
	transformTo.BIT_A_4 = src.BIT_A_4;
	transformTo.BIT_A_5 = src.BIT_A_5;
	transformTo.BIT_A_6 = src.BIT_A_6;
	transformTo.BIT_A_7 = src.BIT_A_7;
	transformTo.BIT_B_0 = src.BIT_B_0;
	transformTo.BIT_B_2 = src.BIT_B_2;
	transformTo.BIT_B_3 = src.BIT_B_3;
	transformTo.BIT_B_5 = src.BIT_B_5;
	transformTo.BIT_B_6 = src.BIT_B_6;
	transformTo.BIT_B_7 = src.BIT_B_7;
	transformTo.AN_0_CHANGED = src.AN_0_CHANGED;
	transformTo.AN_1_CHANGED = src.AN_1_CHANGED;
	transformTo.AN_2_CHANGED = src.AN_2_CHANGED;
	transformTo.AN_3_CHANGED = src.AN_3_CHANGED;
	transformTo.AN_4_CHANGED = src.AN_4_CHANGED;
	transformTo.BIT_A_0_CHANGED = src.BIT_A_0_CHANGED;
	transformTo.BIT_A_1_CHANGED = src.BIT_A_1_CHANGED;
	transformTo.BIT_A_2_CHANGED = src.BIT_A_2_CHANGED;
	transformTo.BIT_A_3_CHANGED = src.BIT_A_3_CHANGED;
	transformTo.BIT_A_4_CHANGED = src.BIT_A_4_CHANGED;
	transformTo.BIT_A_5_CHANGED = src.BIT_A_5_CHANGED;
	transformTo.BIT_A_6_CHANGED = src.BIT_A_6_CHANGED;
	transformTo.BIT_A_7_CHANGED = src.BIT_A_7_CHANGED;
	transformTo.BIT_B_0_CHANGED = src.BIT_B_0_CHANGED;
	transformTo.BIT_B_2_CHANGED = src.BIT_B_2_CHANGED;
	transformTo.BIT_B_3_CHANGED = src.BIT_B_3_CHANGED;
	transformTo.BIT_B_5_CHANGED = src.BIT_B_5_CHANGED;
	transformTo.BIT_B_6_CHANGED = src.BIT_B_6_CHANGED;
	transformTo.BIT_B_7_CHANGED = src.BIT_B_7_CHANGED;
	transformTo.Timestamp = src.Timestamp;

	return transformTo;
}

/// <summary>
/// Builds a service-side subscribe request from a proxy one, copying Names into a new list, the
/// subscriber and expiry settings, and the TypeFilter array.
/// </summary>
public static object Transform_Galroro_Services_GPIO14_Hardware_Proxy_MySubscribeRequestType_TO_Galroro_Services_GPIO14_Hardware_MySubscribeRequestType(object transformFrom)
{
	Galroro.Services.GPIO14.Hardware.MySubscribeRequestType transformTo = new Galroro.Services.GPIO14.Hardware.MySubscribeRequestType();
	Galroro.Services.GPIO14.Hardware.Proxy.MySubscribeRequestType src = transformFrom as Galroro.Services.GPIO14.Hardware.Proxy.MySubscribeRequestType;

	if (src.Names != null)
	{
		// The list is created with capacity equal to the source count and filled in enumeration
		// order, so two names give a new list of capacity 2 holding the same two strings in the
		// same order, separate from the source list.
		transformTo.Names = new System.Collections.Generic.List<string>(src.Names.Count);
		foreach (string item in src.Names)
		{
			transformTo.Names.Add(item);
		}
	}
	// Subscriber, Expiration and NotificationCount are plain assignments with no checking or
	// conversion of their values.
	transformTo.Subscriber = src.Subscriber;
	transformTo.Expiration = src.Expiration;
	transformTo.NotificationCount = src.NotificationCount;
	// Like Binary above, a non-null TypeFilter is copied element by element into a new array of
	// equal length; a null one leaves the target's default in place.
	if (src.TypeFilter != null)
	{
		transformTo.TypeFilter = new string[src.TypeFilter.GetLength(0)];
		src.TypeFilter.CopyTo(transformTo.TypeFilter, 0);
	}

	return transformTo;
}

/// <summary>
/// Reverse of the proxy-to-service subscribe converter; the Names list and TypeFilter array are
/// again rebuilt rather than shared.
/// </summary>
public static object Transform_Galroro_Services_GPIO14_Hardware_MySubscribeRequestType_TO_Galroro_Services_GPIO14_Hardware_Proxy_MySubscribeRequestType(object transformFrom)
{
	Galroro.Services.GPIO14.Hardware.Proxy.MySubscribeRequestType transformTo = new Galroro.Services.GPIO14.Hardware.Proxy.MySubscribeRequestType();
	Galroro.Services.GPIO14.Hardware.MySubscribeRequestType src = transformFrom as Galroro.Services.GPIO14.Hardware.MySubscribeRequestType;

	if (src.Names != null)
	{
		transformTo.Names = new System.Collections.Generic.List<string>(src.Names.Count);
		foreach (string item in src.Names)
		{
			transformTo.Names.Add(item);
		}
	}
	transformTo.Subscriber = src.Subscriber;
	transformTo.Expiration = src.Expiration;
	transformTo.NotificationCount = src.NotificationCount;
	if (src.TypeFilter != null)
	{
		transformTo.TypeFilter = new string[src.TypeFilter.GetLength(0)];
		src.TypeFilter.CopyTo(transformTo.TypeFilter, 0);
	}

	return transformTo;
}

/// <summary>
/// The input is never read: every call returns a new, default-constructed service
/// UpdateSensorsRequest, so whatever the proxy request carries does not reach the service side.
/// </summary>
public static object Transform_Galroro_Services_GPIO14_Hardware_Proxy_UpdateSensorsRequest_TO_Galroro_Services_GPIO14_Hardware_UpdateSensorsRequest(object transformFrom)
{
	return new Galroro.Services.GPIO14.Hardware.UpdateSensorsRequest();
}

/// <summary>
/// The argument is ignored, and the field created in the static constructor is returned instead of
/// a new object.
/// </summary>
public static object Transform_Galroro_Services_GPIO14_Hardware_UpdateSensorsRequest_TO_Galroro_Services_GPIO14_Hardware_Proxy_UpdateSensorsRequest(object ignore)
{
	return _instance_Galroro_Services_GPIO14_Hardware_Proxy_UpdateSensorsRequest;
}

/// <summary>
/// Copies the single Value field; the same as-cast rule applies, so a wrong input type throws at
/// the read of src.Value.
/// </summary>
public static object Transform_Galroro_Services_GPIO14_Hardware_Proxy_SensorValue_TO_Galroro_Services_GPIO14_Hardware_SensorValue(object transformFrom)
{
	Galroro.Services.GPIO14.Hardware.SensorValue transformTo = new Galroro.Services.GPIO14.Hardware.SensorValue();
	Galroro.Services.GPIO14.Hardware.Proxy.SensorValue src = transformFrom as Galroro.Services.GPIO14.Hardware.Proxy.SensorValue;

	transformTo.Value = src.Value;

	return transformTo;
}

/// <summary>
/// Reverse of the proxy-to-service SensorValue converter, again copying only Value.
/// </summary>
public static object Transform_Galroro_Services_GPIO14_Hardware_SensorValue_TO_Galroro_Services_GPIO14_Hardware_Proxy_SensorValue(object transformFrom)
{
	Galroro.Services.GPIO14.Hardware.Proxy.SensorValue transformTo = new Galroro.Services.GPIO14.Hardware.Proxy.SensorValue();
	Galroro.Services.GPIO14.Hardware.SensorValue src = transformFrom as Galroro.Services.GPIO14.Hardware.SensorValue;

	transformTo.Value = src.Value;

	return transformTo;
}

/// <summary>
/// Copies Type and Port directly, with no check of their values.
/// </summary>
public static object Transform_Galroro_Services_GPIO14_Hardware_Proxy_SensorDefinition_TO_Galroro_Services_GPIO14_Hardware_SensorDefinition(object transformFrom)
{
	Galroro.Services.GPIO14.Hardware.SensorDefinition transformTo = new Galroro.Services.GPIO14.Hardware.SensorDefinition();
	Galroro.Services.GPIO14.Hardware.Proxy.SensorDefinition src = transformFrom as Galroro.Services.GPIO14.Hardware.Proxy.SensorDefinition;

	transformTo.Type = src.Type;
	transformTo.Port = src.Port;

	return transformTo;
}

/// <summary>
/// Reverse of the proxy-to-service SensorDefinition converter.
/// </summary>
public static object Transform_Galroro_Services_GPIO14_Hardware_SensorDefinition_TO_Galroro_Services_GPIO14_Hardware_Proxy_SensorDefinition(object transformFrom)
{
	Galroro.Services.GPIO14.Hardware.Proxy.SensorDefinition transformTo = new Galroro.Services.GPIO14.Hardware.Proxy.SensorDefinition();
	Galroro.Services.GPIO14.Hardware.SensorDefinition src = transformFrom as Galroro.Services.GPIO14.Hardware.SensorDefinition;

	transformTo.Type = src.Type;
	transformTo.Port = src.Port;

	return transformTo;
}

	/// <summary>
	/// Runs once, before the class is first used. The shared request is assigned before Register
	/// runs, so the UpdateSensorsRequest converter never returns the field while it is still unset.
	/// </summary>
	static Transforms()
	{
		_instance_Galroro_Services_GPIO14_Hardware_Proxy_UpdateSensorsRequest = new Galroro.Services.GPIO14.Hardware.Proxy.UpdateSensorsRequest();
		Register();
	}

	/// <summary>
	/// Registers twelve converters, one pair per type. Each proxy-to-service converter goes through
	/// AddProxyTransform keyed by the proxy type, and each service-to-proxy converter through
	/// AddSourceTransform keyed by the service type.
	/// </summary>
	public static void Register()
	{
		// Each delegate's input type must match its typeof key. A converter registered under the
		// wrong type would get objects its as-cast turns into null, and it would throw on the
		// first field read.
		AddProxyTransform(typeof(Galroro.Services.GPIO14.Hardware.Proxy.StateType), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_GPIO14_Hardware_Proxy_StateType_TO_Galroro_Services_GPIO14_Hardware_StateType));
		AddSourceTransform(typeof(Galroro.Services.GPIO14.Hardware.StateType), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_GPIO14_Hardware_StateType_TO_Galroro_Services_GPIO14_Hardware_Proxy_StateType));
		AddProxyTransform(typeof(Galroro.Services.GPIO14.Hardware.Proxy.GPIOState), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_GPIO14_Hardware_Proxy_GPIOState_TO_Galroro_Services_GPIO14_Hardware_GPIOState));
		AddSourceTransform(typeof(Galroro.Services.GPIO14.Hardware.GPIOState), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_GPIO14_Hardware_GPIOState_TO_Galroro_Services_GPIO14_Hardware_Proxy_GPIOState));
		AddProxyTransform(typeof(Galroro.Services.GPIO14.Hardware.Proxy.MySubscribeRequestType), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_GPIO14_Hardware_Proxy_MySubscribeRequestType_TO_Galroro_Services_GPIO14_Hardware_MySubscribeRequestType));
		AddSourceTransform(typeof(Galroro.Services.GPIO14.Hardware.MySubscribeRequestType), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_GPIO14_Hardware_MySubscribeRequestType_TO_Galroro_Services_GPIO14_Hardware_Proxy_MySubscribeRequestType));
		// The UpdateSensorsRequest pair is registered like the others, even though neither method
		// copies any data: one returns a new empty object and the other returns the shared field.
		AddProxyTransform(typeof(Galroro.Services.GPIO14.Hardware.Proxy.UpdateSensorsRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_GPIO14_Hardware_Proxy_UpdateSensorsRequest_TO_Galroro_Services_GPIO14_Hardware_UpdateSensorsRequest));
		AddSourceTransform(typeof(Galroro.Services.GPIO14.Hardware.UpdateSensorsRequest), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_GPIO14_Hardware_UpdateSensorsRequest_TO_Galroro_Services_GPIO14_Hardware_Proxy_UpdateSensorsRequest));
		AddProxyTransform(typeof(Galroro.Services.GPIO14.Hardware.Proxy.SensorValue), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_GPIO14_Hardware_Proxy_SensorValue_TO_Galroro_Services_GPIO14_Hardware_SensorValue));
		AddSourceTransform(typeof(Galroro.Services.GPIO14.Hardware.SensorValue), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_GPIO14_Hardware_SensorValue_TO_Galroro_Services_GPIO14_Hardware_Proxy_SensorValue));
		AddProxyTransform(typeof(Galroro.Services.GPIO14.Hardware.Proxy.SensorDefinition), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_GPIO14_Hardware_Proxy_SensorDefinition_TO_Galroro_Services_GPIO14_Hardware_SensorDefinition));
		AddSourceTransform(typeof(Galroro.Services.GPIO14.Hardware.SensorDefinition), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_GPIO14_Hardware_SensorDefinition_TO_Galroro_Services_GPIO14_Hardware_Proxy_SensorDefinition));
	}
}
}
