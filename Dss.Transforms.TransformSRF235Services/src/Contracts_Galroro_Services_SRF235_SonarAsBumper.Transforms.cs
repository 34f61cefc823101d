/*
 * Converts the SonarAsBumper state between its proxy type and its source type so the DSS transform
 * broker can move state across that boundary. Registering happens once, from the static
 * constructor, which hands the broker one converter per direction keyed by the input type. Both
 * converters build a fresh target object and copy three lists: two integer lists element by
 * element and a sensor list whose entries are cloned. No state is shared between calls.
 */
namespace Dss.Transforms.TransformSRF235Services
{
    using Microsoft.Dss.Core.Transforms;
    using xSource = global::Galroro.Services.SRF235.SonarAsBumper;
    using xProxy = global::Galroro.Services.SRF235.SonarAsBumper.Proxy;
    using Microsoft.Dss.Core.Attributes;
    
    /// <summary>
    /// Holds only static members, and the broker reaches it through what Register adds.
    /// </summary>
    public class Transforms : TransformBase
    {
        /// <summary>
        /// Initializes static members of the <see cref="Transforms"/> class.
        /// </summary>
        static Transforms()
        {
            // Running Register here means that the first use of the type puts both converters in
            // place with no explicit call.
            Register();
        }
    
        /// <summary>
        /// Register Transforms with the Transform broker.
        /// </summary>
        public static void Register()
        {      
            // Keyed on the proxy type, this entry turns a proxy state into a source state.
            AddProxyTransform(typeof(xProxy.SRF235SonarAsBumperState), new Transform(Transform_Galroro_Services_SRF235_SonarAsBumper_Proxy_SRF235SonarAsBumperState_TO_Galroro_Services_SRF235_SonarAsBumper_SRF235SonarAsBumperState));
            // Keyed on the source type, this entry does the reverse, producing a proxy state.
            AddSourceTransform(typeof(xSource.SRF235SonarAsBumperState), new Transform(Transform_Galroro_Services_SRF235_SonarAsBumper_SRF235SonarAsBumperState_TO_Galroro_Services_SRF235_SonarAsBumper_Proxy_SRF235SonarAsBumperState));
        }
        
        /// <summary>
        /// This transform has been auto-generated.
        /// </summary>
        public static object Transform_Galroro_Services_SRF235_SonarAsBumper_Proxy_SRF235SonarAsBumperState_TO_Galroro_Services_SRF235_SonarAsBumper_SRF235SonarAsBumperState(object transformFrom)
        {
            xSource.SRF235SonarAsBumperState transformTo = new xSource.SRF235SonarAsBumperState();
            // The as cast yields null for a null or wrongly typed argument, and the first property
            // read below then throws NullReferenceException.
            xProxy.SRF235SonarAsBumperState transformFromTyped = transformFrom as xProxy.SRF235SonarAsBumperState;
            int transformArrayItem;
            Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor transformArrayItem0;
            // A null list is not copied, so the target keeps whatever its constructor set for that
            // property.
            if ((transformFromTyped.Thresholds != null))
            {
                // Capacity is preset to the source count; for example, Thresholds [30, 45] gives a
                // new list of capacity 2 holding 30 and 45, separate from the input list.
                transformTo.Thresholds = new System.Collections.Generic.List<int>(transformFromTyped.Thresholds.Count);
                foreach (int transformArrayItem1 in transformFromTyped.Thresholds)
                {
                    transformArrayItem = transformArrayItem1;
                    transformTo.Thresholds.Add(transformArrayItem);
                }
            }
            if ((transformFromTyped.DistanceMeasurements != null))
            {
                transformTo.DistanceMeasurements = new System.Collections.Generic.List<int>(transformFromTyped.DistanceMeasurements.Count);
                foreach (int transformArrayItem2 in transformFromTyped.DistanceMeasurements)
                {
                    transformArrayItem = transformArrayItem2;
                    transformTo.DistanceMeasurements.Add(transformArrayItem);
                }
            }
            // Both state types hold their sensors as the proxy ContactSensor type, so each element
            // needs no conversion, only a copy.
            if ((transformFromTyped.Sensors != null))
            {
                transformTo.Sensors = new System.Collections.Generic.List<Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor>(transformFromTyped.Sensors.Count);
                foreach (Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor transformArrayItem3 in transformFromTyped.Sensors)
                {
                    transformArrayItem0 = transformArrayItem3;
                    // Null entries stay null, keeping positions aligned; other entries are cloned
                    // through IDssSerializable, so the target list holds the clones rather than
                    // the input's references.
                    transformTo.Sensors.Add(((transformArrayItem0 == null) 
                                    ? null
                                    : ((Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor)(((Microsoft.Dss.Core.IDssSerializable)(transformArrayItem0)).Clone()))));
                }
            }
            // The result is a new object on every call, even when every list in the input was
            // null.
            return transformTo;
        }
        
        /// <summary>
        /// This transform has been auto-generated.
        /// </summary>
        public static object Transform_Galroro_Services_SRF235_SonarAsBumper_SRF235SonarAsBumperState_TO_Galroro_Services_SRF235_SonarAsBumper_Proxy_SRF235SonarAsBumperState(object transformFrom)
        {
            xProxy.SRF235SonarAsBumperState transformTo = new xProxy.SRF235SonarAsBumperState();
            // Mirrors the other direction: a null or non-source argument makes the first property
            // access throw NullReferenceException.
            xSource.SRF235SonarAsBumperState transformFromTyped = transformFrom as xSource.SRF235SonarAsBumperState;
            int transformArrayItem;
            Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor transformArrayItem0;
            // The copying rules match the other converter: a null list is skipped, while non-null
            // lists are rebuilt with matching capacity.
            if ((transformFromTyped.Thresholds != null))
            {
                transformTo.Thresholds = new System.Collections.Generic.List<int>(transformFromTyped.Thresholds.Count);
                foreach (int transformArrayItem1 in transformFromTyped.Thresholds)
                {
                    transformArrayItem = transformArrayItem1;
                    transformTo.Thresholds.Add(transformArrayItem);
                }
            }
            if ((transformFromTyped.DistanceMeasurements != null))
            {
                transformTo.DistanceMeasurements = new System.Collections.Generic.List<int>(transformFromTyped.DistanceMeasurements.Count);
                foreach (int transformArrayItem2 in transformFromTyped.DistanceMeasurements)
                {
                    transformArrayItem = transformArrayItem2;
                    transformTo.DistanceMeasurements.Add(transformArrayItem);
                }
            }
            // Sensor entries already have the proxy element type here too, so the same
            // clone-or-null rule applies.
            if ((transformFromTyped.Sensors != null))
            {
                transformTo.Sensors = new System.Collections.Generic.List<Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor>(transformFromTyped.Sensors.Count);
                foreach (Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor transformArrayItem3 in transformFromTyped.Sensors)
                {
                    transformArrayItem0 = transformArrayItem3;
                    // Cloning each non-null sensor keeps later changes to the returned proxy state
                    // from reaching the source state's sensor objects.
                    transformTo.Sensors.Add(((transformArrayItem0 == null) 
                                    ? null
                                    : ((Microsoft.Robotics.Services.ContactSensor.Proxy.ContactSensor)(((Microsoft.Dss.Core.IDssSerializable)(transformArrayItem0)).Clone()))));
                }
            }
            // The broker receives this as object and relies on the entry it was registered under
            // to know its type.
            return transformTo;
        }
    }
}
