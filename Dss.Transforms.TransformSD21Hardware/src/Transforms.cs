/*
 * Converts SD21 hardware state, servo settings and servo request messages between each type in the
 * Galroro.Services.SD21.Hardware namespace and its counterpart in the Proxy namespace, in both
 * directions. The static constructor creates two shared request instances and then calls Register.
 * Register pairs each type with the converter that turns it into its counterpart. Most converters
 * build a new target object and assign each field from the source one by one. The two state
 * converters also convert the Servos array element by element through the Servo converters. The
 * two update requests carry no fields, so their converters ignore the input.
 */
namespace Dss.Transforms.TransformSD21Hardware
{
  using Microsoft.Dss.Core.Transforms;
  using System.Security.Permissions;
  using Microsoft.Dss.Core.DsspHttp;
  using xml = System.Xml;
  using System.Xml.Serialization;
  using Microsoft.Dss.Core.Attributes;

  /// <summary>
  /// Everything here is static, so the converters hold no per-call state; the only shared data are
  /// the two request instances set in the static constructor.
  /// </summary>
  public class Transforms : TransformBase
  {
    // static variables
    private static global::Galroro.Services.SD21.Hardware.Proxy.UpdateBatteryVoltsRequest _instance_Galroro_Services_SD21_Hardware_Proxy_UpdateBatteryVoltsRequest;
    /// <summary>
    /// Returned as-is by the UpdateRevisionRequest-to-proxy converter; like the field above, it is
    /// created once in the static constructor and shared by all callers.
    /// </summary>
    private static global::Galroro.Services.SD21.Hardware.Proxy.UpdateRevisionRequest _instance_Galroro_Services_SD21_Hardware_Proxy_UpdateRevisionRequest;

    // constructor
    static Transforms()
    {
      // The shared instances are assigned before Register runs, so no converter that returns them
      // can be reached while they are still null.
      _instance_Galroro_Services_SD21_Hardware_Proxy_UpdateBatteryVoltsRequest = new global::Galroro.Services.SD21.Hardware.Proxy.UpdateBatteryVoltsRequest();
      _instance_Galroro_Services_SD21_Hardware_Proxy_UpdateRevisionRequest = new global::Galroro.Services.SD21.Hardware.Proxy.UpdateRevisionRequest();
      // Running Register from the static constructor means the converters are added once, before
      // the first use of this class.
      Register();
    }

    // main entry point
    public static void Register()
    {
      // Each type gets two registrations. AddProxyTransform takes a Proxy type with a converter to
      // the service type, and AddSourceTransform takes a service type with the reverse converter.
      // Seven types are covered, giving fourteen calls. A new message type needs both calls to be
      // converted in both directions.
      AddProxyTransform(typeof(global::Galroro.Services.SD21.Hardware.Proxy.SD21HardwareState), new Transform(Transform_Galroro_Services_SD21_Hardware_Proxy_SD21HardwareState_TO_Galroro_Services_SD21_Hardware_SD21HardwareState));
      AddSourceTransform(typeof(global::Galroro.Services.SD21.Hardware.SD21HardwareState), new Transform(Transform_Galroro_Services_SD21_Hardware_SD21HardwareState_TO_Galroro_Services_SD21_Hardware_Proxy_SD21HardwareState));
      AddProxyTransform(typeof(global::Galroro.Services.SD21.Hardware.Proxy.SetServoPositionRequest), new Transform(Transform_Galroro_Services_SD21_Hardware_Proxy_SetServoPositionRequest_TO_Galroro_Services_SD21_Hardware_SetServoPositionRequest));
      AddSourceTransform(typeof(global::Galroro.Services.SD21.Hardware.SetServoPositionRequest), new Transform(Transform_Galroro_Services_SD21_Hardware_SetServoPositionRequest_TO_Galroro_Services_SD21_Hardware_Proxy_SetServoPositionRequest));
      AddProxyTransform(typeof(global::Galroro.Services.SD21.Hardware.Proxy.SetServoHomeRequest), new Transform(Transform_Galroro_Services_SD21_Hardware_Proxy_SetServoHomeRequest_TO_Galroro_Services_SD21_Hardware_SetServoHomeRequest));
      AddSourceTransform(typeof(global::Galroro.Services.SD21.Hardware.SetServoHomeRequest), new Transform(Transform_Galroro_Services_SD21_Hardware_SetServoHomeRequest_TO_Galroro_Services_SD21_Hardware_Proxy_SetServoHomeRequest));
      AddProxyTransform(typeof(global::Galroro.Services.SD21.Hardware.Proxy.SetServoMaxRequest), new Transform(Transform_Galroro_Services_SD21_Hardware_Proxy_SetServoMaxRequest_TO_Galroro_Services_SD21_Hardware_SetServoMaxRequest));
      AddSourceTransform(typeof(global::Galroro.Services.SD21.Hardware.SetServoMaxRequest), new Transform(Transform_Galroro_Services_SD21_Hardware_SetServoMaxRequest_TO_Galroro_Services_SD21_Hardware_Proxy_SetServoMaxRequest));
      AddProxyTransform(typeof(global::Galroro.Services.SD21.Hardware.Proxy.SetServoMinRequest), new Transform(Transform_Galroro_Services_SD21_Hardware_Proxy_SetServoMinRequest_TO_Galroro_Services_SD21_Hardware_SetServoMinRequest));
      AddSourceTransform(typeof(global::Galroro.Services.SD21.Hardware.SetServoMinRequest), new Transform(Transform_Galroro_Services_SD21_Hardware_SetServoMinRequest_TO_Galroro_Services_SD21_Hardware_Proxy_SetServoMinRequest));
      AddProxyTransform(typeof(global::Galroro.Services.SD21.Hardware.Proxy.SetServoSpeedRequest), new Transform(Transform_Galroro_Services_SD21_Hardware_Proxy_SetServoSpeedRequest_TO_Galroro_Services_SD21_Hardware_SetServoSpeedRequest));
      AddSourceTransform(typeof(global::Galroro.Services.SD21.Hardware.SetServoSpeedRequest), new Transform(Transform_Galroro_Services_SD21_Hardware_SetServoSpeedRequest_TO_Galroro_Services_SD21_Hardware_Proxy_SetServoSpeedRequest));
      AddProxyTransform(typeof(global::Galroro.Services.SD21.Hardware.Proxy.UpdateBatteryVoltsRequest), new Transform(Transform_Galroro_Services_SD21_Hardware_Proxy_UpdateBatteryVoltsRequest_TO_Galroro_Services_SD21_Hardware_UpdateBatteryVoltsRequest));
      AddSourceTransform(typeof(global::Galroro.Services.SD21.Hardware.UpdateBatteryVoltsRequest), new Transform(Transform_Galroro_Services_SD21_Hardware_UpdateBatteryVoltsRequest_TO_Galroro_Services_SD21_Hardware_Proxy_UpdateBatteryVoltsRequest));
      AddProxyTransform(typeof(global::Galroro.Services.SD21.Hardware.Proxy.UpdateRevisionRequest), new Transform(Transform_Galroro_Services_SD21_Hardware_Proxy_UpdateRevisionRequest_TO_Galroro_Services_SD21_Hardware_UpdateRevisionRequest));
      AddSourceTransform(typeof(global::Galroro.Services.SD21.Hardware.UpdateRevisionRequest), new Transform(Transform_Galroro_Services_SD21_Hardware_UpdateRevisionRequest_TO_Galroro_Services_SD21_Hardware_Proxy_UpdateRevisionRequest));
      AddProxyTransform(typeof(global::Galroro.Services.SD21.Hardware.Proxy.Servo), new Transform(Transform_Galroro_Services_SD21_Hardware_Proxy_Servo_TO_Galroro_Services_SD21_Hardware_Servo));
      AddSourceTransform(typeof(global::Galroro.Services.SD21.Hardware.Servo), new Transform(Transform_Galroro_Services_SD21_Hardware_Servo_TO_Galroro_Services_SD21_Hardware_Proxy_Servo));
    }

    // transform code
    public static object Transform_Galroro_Services_SD21_Hardware_Proxy_SD21HardwareState_TO_Galroro_Services_SD21_Hardware_SD21HardwareState(object transformFrom)
    {
        global::Galroro.Services.SD21.Hardware.SD21HardwareState to = new Galroro.Services.SD21.Hardware.SD21HardwareState();
        // The as cast gives null for a null or wrongly typed argument, and the first field read
        // below then throws NullReferenceException; callers must pass a Proxy.SD21HardwareState.
        global::Galroro.Services.SD21.Hardware.Proxy.SD21HardwareState from = transformFrom as global::Galroro.Services.SD21.Hardware.Proxy.SD21HardwareState;
        // The scalar fields are assigned directly. Only Servos needs a loop, because its element
        // type differs between the two namespaces.
        to.I2CAddress = from.I2CAddress;
        to.Timestamp = from.Timestamp;
        to.BatteryVolts = from.BatteryVolts;
        to.SoftwareRevision = from.SoftwareRevision;
        // and the field Servos
        if (from.Servos != null)
        {
          // GetLength(0) on a single-dimension array is its length, so the new array matches the
          // source size; an empty source gives an empty target.
          to.Servos = new global::Galroro.Services.SD21.Hardware.Servo[from.Servos.GetLength(0)];
          for (int indexServos = 0; indexServos < from.Servos.GetLength(0); indexServos++)
          {
            // Null elements stay null at the same index. For example, a source of three servos
            // with index 1 null gives a three-element target with index 1 null and the other two
            // converted.
            to.Servos[indexServos] = from.Servos[indexServos] == null ? null : (global::Galroro.Services.SD21.Hardware.Servo) Transform_Galroro_Services_SD21_Hardware_Proxy_Servo_TO_Galroro_Services_SD21_Hardware_Servo(from.Servos[indexServos]);
          }
        }
        // The result is typed as object because every converter shares one delegate signature;
        // callers cast it to the service SD21HardwareState.
        return to;
    }

    public static object Transform_Galroro_Services_SD21_Hardware_SD21HardwareState_TO_Galroro_Services_SD21_Hardware_Proxy_SD21HardwareState(object transformFrom)
    {
        global::Galroro.Services.SD21.Hardware.Proxy.SD21HardwareState to = new global::Galroro.Services.SD21.Hardware.Proxy.SD21HardwareState();
        // Mirror of the method above in the other direction; a null or non-matching argument makes
        // from null, and the first field read throws.
        global::Galroro.Services.SD21.Hardware.SD21HardwareState from = transformFrom as global::Galroro.Services.SD21.Hardware.SD21HardwareState;
        // transform fields
        to.I2CAddress = from.I2CAddress;
        to.Timestamp = from.Timestamp;
        to.BatteryVolts = from.BatteryVolts;
        to.SoftwareRevision = from.SoftwareRevision;
        // and the field Servos
        if (from.Servos != null)
        {
          // The target array is sized from the source, so indices line up one to one with the
          // service array.
          to.Servos = new global::Galroro.Services.SD21.Hardware.Proxy.Servo[from.Servos.GetLength(0)];
          for (int indexServos = 0; indexServos < from.Servos.GetLength(0); indexServos++)
          {
            // Each non-null service Servo goes through the Servo-to-proxy converter further down,
            // and null entries are kept as null.
            to.Servos[indexServos] = from.Servos[indexServos] == null ? null : (global::Galroro.Services.SD21.Hardware.Proxy.Servo) Transform_Galroro_Services_SD21_Hardware_Servo_TO_Galroro_Services_SD21_Hardware_Proxy_Servo(from.Servos[indexServos]);
          }
        }
        return to;
    }

    public static object Transform_Galroro_Services_SD21_Hardware_Proxy_SetServoPositionRequest_TO_Galroro_Services_SD21_Hardware_SetServoPositionRequest(object transformFrom)
    {
        global::Galroro.Services.SD21.Hardware.SetServoPositionRequest to = new Galroro.Services.SD21.Hardware.SetServoPositionRequest();
        // ServoIndex and Position are the only fields carried; any other member of the target
        // keeps its constructor value.
        global::Galroro.Services.SD21.Hardware.Proxy.SetServoPositionRequest from = transformFrom as global::Galroro.Services.SD21.Hardware.Proxy.SetServoPositionRequest;
        to.ServoIndex = from.ServoIndex;
        to.Position = from.Position;
        return to;
    }

    public static object Transform_Galroro_Services_SD21_Hardware_SetServoPositionRequest_TO_Galroro_Services_SD21_Hardware_Proxy_SetServoPositionRequest(object transformFrom)
    {
        // Same two fields in the reverse direction; a wrongly typed argument leads to a
        // NullReferenceException on the first read.
        global::Galroro.Services.SD21.Hardware.Proxy.SetServoPositionRequest to = new global::Galroro.Services.SD21.Hardware.Proxy.SetServoPositionRequest();
        global::Galroro.Services.SD21.Hardware.SetServoPositionRequest from = transformFrom as global::Galroro.Services.SD21.Hardware.SetServoPositionRequest;
        to.ServoIndex = from.ServoIndex;
        to.Position = from.Position;
        return to;
    }

    public static object Transform_Galroro_Services_SD21_Hardware_Proxy_SetServoHomeRequest_TO_Galroro_Services_SD21_Hardware_SetServoHomeRequest(object transformFrom)
    {
        // Carries ServoIndex and Home, keeping the pairing of servo number and value unchanged.
        global::Galroro.Services.SD21.Hardware.SetServoHomeRequest to = new Galroro.Services.SD21.Hardware.SetServoHomeRequest();
        global::Galroro.Services.SD21.Hardware.Proxy.SetServoHomeRequest from = transformFrom as global::Galroro.Services.SD21.Hardware.Proxy.SetServoHomeRequest;
        to.ServoIndex = from.ServoIndex;
        to.Home = from.Home;
        return to;
    }

    public static object Transform_Galroro_Services_SD21_Hardware_SetServoHomeRequest_TO_Galroro_Services_SD21_Hardware_Proxy_SetServoHomeRequest(object transformFrom)
    {
        // Reverse of the Home conversion, with the same two fields and the same null behavior.
        global::Galroro.Services.SD21.Hardware.Proxy.SetServoHomeRequest to = new global::Galroro.Services.SD21.Hardware.Proxy.SetServoHomeRequest();
        global::Galroro.Services.SD21.Hardware.SetServoHomeRequest from = transformFrom as global::Galroro.Services.SD21.Hardware.SetServoHomeRequest;
        to.ServoIndex = from.ServoIndex;
        to.Home = from.Home;
        return to;
    }

    public static object Transform_Galroro_Services_SD21_Hardware_Proxy_SetServoMaxRequest_TO_Galroro_Services_SD21_Hardware_SetServoMaxRequest(object transformFrom)
    {
        // Carries ServoIndex and Max; the value is assigned as it is, with no range check here.
        global::Galroro.Services.SD21.Hardware.SetServoMaxRequest to = new Galroro.Services.SD21.Hardware.SetServoMaxRequest();
        global::Galroro.Services.SD21.Hardware.Proxy.SetServoMaxRequest from = transformFrom as global::Galroro.Services.SD21.Hardware.Proxy.SetServoMaxRequest;
        to.ServoIndex = from.ServoIndex;
        to.Max = from.Max;
        return to;
    }

    public static object Transform_Galroro_Services_SD21_Hardware_SetServoMaxRequest_TO_Galroro_Services_SD21_Hardware_Proxy_SetServoMaxRequest(object transformFrom)
    {
        // Reverse of the Max conversion; the value passes through unchanged.
        global::Galroro.Services.SD21.Hardware.Proxy.SetServoMaxRequest to = new global::Galroro.Services.SD21.Hardware.Proxy.SetServoMaxRequest();
        global::Galroro.Services.SD21.Hardware.SetServoMaxRequest from = transformFrom as global::Galroro.Services.SD21.Hardware.SetServoMaxRequest;
        to.ServoIndex = from.ServoIndex;
        to.Max = from.Max;
        return to;
    }

    public static object Transform_Galroro_Services_SD21_Hardware_Proxy_SetServoMinRequest_TO_Galroro_Services_SD21_Hardware_SetServoMinRequest(object transformFrom)
    {
        // Carries ServoIndex and Min; as with Max, no check against other limits takes place here.
        global::Galroro.Services.SD21.Hardware.SetServoMinRequest to = new Galroro.Services.SD21.Hardware.SetServoMinRequest();
        global::Galroro.Services.SD21.Hardware.Proxy.SetServoMinRequest from = transformFrom as global::Galroro.Services.SD21.Hardware.Proxy.SetServoMinRequest;
        to.ServoIndex = from.ServoIndex;
        to.Min = from.Min;
        return to;
    }

    public static object Transform_Galroro_Services_SD21_Hardware_SetServoMinRequest_TO_Galroro_Services_SD21_Hardware_Proxy_SetServoMinRequest(object transformFrom)
    {
        // Reverse of the Min conversion, with the same two fields.
        global::Galroro.Services.SD21.Hardware.Proxy.SetServoMinRequest to = new global::Galroro.Services.SD21.Hardware.Proxy.SetServoMinRequest();
        global::Galroro.Services.SD21.Hardware.SetServoMinRequest from = transformFrom as global::Galroro.Services.SD21.Hardware.SetServoMinRequest;
        to.ServoIndex = from.ServoIndex;
        to.Min = from.Min;
        return to;
    }

    public static object Transform_Galroro_Services_SD21_Hardware_Proxy_SetServoSpeedRequest_TO_Galroro_Services_SD21_Hardware_SetServoSpeedRequest(object transformFrom)
    {
        // Carries ServoIndex and Speed, assigned directly.
        global::Galroro.Services.SD21.Hardware.SetServoSpeedRequest to = new Galroro.Services.SD21.Hardware.SetServoSpeedRequest();
        global::Galroro.Services.SD21.Hardware.Proxy.SetServoSpeedRequest from = transformFrom as global::Galroro.Services.SD21.Hardware.Proxy.SetServoSpeedRequest;
        to.ServoIndex = from.ServoIndex;
        to.Speed = from.Speed;
        return to;
    }

    public static object Transform_Galroro_Services_SD21_Hardware_SetServoSpeedRequest_TO_Galroro_Services_SD21_Hardware_Proxy_SetServoSpeedRequest(object transformFrom)
    {
        // Reverse of the Speed conversion; a null or wrongly typed argument throws on the first
        // read.
        global::Galroro.Services.SD21.Hardware.Proxy.SetServoSpeedRequest to = new global::Galroro.Services.SD21.Hardware.Proxy.SetServoSpeedRequest();
        global::Galroro.Services.SD21.Hardware.SetServoSpeedRequest from = transformFrom as global::Galroro.Services.SD21.Hardware.SetServoSpeedRequest;
        to.ServoIndex = from.ServoIndex;
        to.Speed = from.Speed;
        return to;
    }

    public static object Transform_Galroro_Services_SD21_Hardware_Proxy_UpdateBatteryVoltsRequest_TO_Galroro_Services_SD21_Hardware_UpdateBatteryVoltsRequest(object transformFrom)
    {
        // The input is never read, so any argument, including null, gives a fresh empty service
        // request.
        global::Galroro.Services.SD21.Hardware.UpdateBatteryVoltsRequest to = new Galroro.Services.SD21.Hardware.UpdateBatteryVoltsRequest();
        return to;
    }

    public static object Transform_Galroro_Services_SD21_Hardware_UpdateBatteryVoltsRequest_TO_Galroro_Services_SD21_Hardware_Proxy_UpdateBatteryVoltsRequest(object ignore)
    {
        // Every call returns the single instance created in the static constructor, so a change
        // made to it by one caller is seen by all later callers.
        return _instance_Galroro_Services_SD21_Hardware_Proxy_UpdateBatteryVoltsRequest;
    }

    public static object Transform_Galroro_Services_SD21_Hardware_Proxy_UpdateRevisionRequest_TO_Galroro_Services_SD21_Hardware_UpdateRevisionRequest(object transformFrom)
    {
        // As with the battery request, the argument is ignored and a new empty request is built on
        // each call.
        global::Galroro.Services.SD21.Hardware.UpdateRevisionRequest to = new Galroro.Services.SD21.Hardware.UpdateRevisionRequest();
        return to;
    }

    public static object Transform_Galroro_Services_SD21_Hardware_UpdateRevisionRequest_TO_Galroro_Services_SD21_Hardware_Proxy_UpdateRevisionRequest(object ignore)
    {
        // Returns the shared instance from the static constructor; the argument is ignored, so
        // null is accepted.
        return _instance_Galroro_Services_SD21_Hardware_Proxy_UpdateRevisionRequest;
    }

    public static object Transform_Galroro_Services_SD21_Hardware_Proxy_Servo_TO_Galroro_Services_SD21_Hardware_Servo(object transformFrom)
    {
        // Also called by the state converter for each non-null array element, so a field added to
        // Servo must be assigned here to survive a state conversion.
        global::Galroro.Services.SD21.Hardware.Servo to = new Galroro.Services.SD21.Hardware.Servo();
        global::Galroro.Services.SD21.Hardware.Proxy.Servo from = transformFrom as global::Galroro.Services.SD21.Hardware.Proxy.Servo;
        // The five settings are assigned one by one; any field not listed keeps the target's
        // constructor value.
        to.Speed = from.Speed;
        to.Position = from.Position;
        to.Home = from.Home;
        to.Max = from.Max;
        to.Min = from.Min;
        return to;
    }

    public static object Transform_Galroro_Services_SD21_Hardware_Servo_TO_Galroro_Services_SD21_Hardware_Proxy_Servo(object transformFrom)
    {
        // Reverse of the Servo conversion, also reached through the SD21HardwareState-to-proxy
        // loop for each array element.
        global::Galroro.Services.SD21.Hardware.Proxy.Servo to = new global::Galroro.Services.SD21.Hardware.Proxy.Servo();
        global::Galroro.Services.SD21.Hardware.Servo from = transformFrom as global::Galroro.Services.SD21.Hardware.Servo;
        // The same five fields are assigned in the same order as in the other direction, so a
        // round trip through both converters keeps them.
        to.Speed = from.Speed;
        to.Position = from.Position;
        to.Home = from.Home;
        to.Max = from.Max;
        to.Min = from.Min;
        return to;
    }
  }
}
