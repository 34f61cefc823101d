/*
 * Converts TPA81 map state between the service's own types and their proxy counterparts, in both
 * directions. Each converter builds a fresh target object and walks the source. The state holds a
 * list of spherical maps. Each spherical map holds scalar fields plus an array of polar maps, and
 * each polar map holds an int array of readings. Nested converters are called per element, and the
 * static constructor registers all six converters with TransformBase, so no caller has to wire
 * them up.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dss.Core.Transforms;
using Microsoft.Dss.Core.Attributes;

using xml = System.Xml;
using Microsoft.Dss.Core.DsspHttp;

using Galroro.Services.TPA81.Map.Proxy;
using Galroro.Services.TPA81.Map;

namespace Dss.Transforms.TransformTPA81Services
{
    /// <summary>
    /// Every converter takes and returns object so it matches the Transform delegate built in
    /// Register. The argument is cast with 'as', so an argument of the wrong type yields a null
    /// source and the first member access throws NullReferenceException.
    /// </summary>
    public class Transforms : TransformBase
    {
        /// <summary>
        /// Turns proxy state into service state by converting each spherical map with the matching
        /// nested converter. A null SphericalMaps list is skipped, leaving the target with whatever
        /// its constructor assigns.
        /// </summary>
        public static object Transform_Galroro_Services_TPA81_Map_Proxy_TPA81MapState_TO_Galroro_Services_TPA81_Map_TPA81MapState(object transformFrom)
        {
            Galroro.Services.TPA81.Map.TPA81MapState transformTo = new Galroro.Services.TPA81.Map.TPA81MapState();
            Galroro.Services.TPA81.Map.Proxy.TPA81MapState source_0 = transformFrom as Galroro.Services.TPA81.Map.Proxy.TPA81MapState;
            if (source_0.SphericalMaps != null)
            {
                // Capacity is preset to the source count, so three source maps give a list sized
                // for three that is then filled in the same order.
                transformTo.SphericalMaps = new List<Galroro.Services.TPA81.Map.SphericalMap>(source_0.SphericalMaps.Count);
                foreach (Galroro.Services.TPA81.Map.Proxy.SphericalMap element in source_0.SphericalMaps)
                {
                    // Null entries are kept as null at the same position rather than passed to the
                    // nested converter, so list indices line up between source and target.
                    transformTo.SphericalMaps.Add(element == null ? null : (Galroro.Services.TPA81.Map.SphericalMap)Transform_Galroro_Services_TPA81_Map_Proxy_SphericalMap_TO_Galroro_Services_TPA81_Map_SphericalMap(element));
                }
            }
            return transformTo;
        }
        /// <summary>
        /// Mirror of the proxy-to-service state converter, used when service state is sent out
        /// through the proxy type.
        /// </summary>
        public static object Transform_Galroro_Services_TPA81_Map_TPA81MapState_TO_Galroro_Services_TPA81_Map_Proxy_TPA81MapState(object transformFrom)
        {
            Galroro.Services.TPA81.Map.Proxy.TPA81MapState transformTo = new Galroro.Services.TPA81.Map.Proxy.TPA81MapState();
            Galroro.Services.TPA81.Map.TPA81MapState source_0 = transformFrom as Galroro.Services.TPA81.Map.TPA81MapState;
            if (source_0.SphericalMaps != null)
            {
                transformTo.SphericalMaps = new List<Galroro.Services.TPA81.Map.Proxy.SphericalMap>(source_0.SphericalMaps.Count);
                foreach (Galroro.Services.TPA81.Map.SphericalMap element in source_0.SphericalMaps)
                {
                    transformTo.SphericalMaps.Add(element == null ? null : (Galroro.Services.TPA81.Map.Proxy.SphericalMap)Transform_Galroro_Services_TPA81_Map_SphericalMap_TO_Galroro_Services_TPA81_Map_Proxy_SphericalMap(element));
                }
            }
            return transformTo;
        }
        /// <summary>
        /// Scalar fields are copied by plain assignment. The polar map array is rebuilt entry by
        /// entry, so the target holds new PolarMap objects rather than the source's proxy
        /// instances.
        /// </summary>
        public static object Transform_Galroro_Services_TPA81_Map_Proxy_SphericalMap_TO_Galroro_Services_TPA81_Map_SphericalMap(object transformFrom)
        {
            Galroro.Services.TPA81.Map.SphericalMap transformTo = new Galroro.Services.TPA81.Map.SphericalMap();
            Galroro.Services.TPA81.Map.Proxy.SphericalMap source_0 = transformFrom as Galroro.Services.TPA81.Map.Proxy.SphericalMap;
            transformTo.I2CAddress = source_0.I2CAddress;
            transformTo.LastContact = source_0.LastContact;
            transformTo.ServoRange = source_0.ServoRange;
            transformTo.AmbientTemperature = source_0.AmbientTemperature;
            transformTo.MaxTemp = source_0.MaxTemp;
            transformTo.MaxTempHPos = source_0.MaxTempHPos;
            transformTo.MaxTempVPos = source_0.MaxTempVPos;
            transformTo.MaxTempHAngle = source_0.MaxTempHAngle;
            transformTo.MaxTempVAngle = source_0.MaxTempVAngle;
            if (source_0.PolarMaps != null)
            {
                // For a one-dimensional array GetLength(0) equals Length. Four source polar maps
                // give a target array of four, with entry i converted into slot i and null slots
                // left null.
                transformTo.PolarMaps = new Galroro.Services.TPA81.Map.PolarMap[source_0.PolarMaps.GetLength(0)];
                for (int loopIndex = 0; loopIndex < source_0.PolarMaps.GetLength(0); loopIndex++)
                {
                    transformTo.PolarMaps[loopIndex] = source_0.PolarMaps[loopIndex] == null ? null : (Galroro.Services.TPA81.Map.PolarMap)Transform_Galroro_Services_TPA81_Map_Proxy_PolarMap_TO_Galroro_Services_TPA81_Map_PolarMap(source_0.PolarMaps[loopIndex]);
                }
            }
            return transformTo;
        }
        /// <summary>
        /// Mirror of the proxy-to-service spherical map converter, copying the same nine scalar
        /// fields and converting each polar map to its proxy type.
        /// </summary>
        public static object Transform_Galroro_Services_TPA81_Map_SphericalMap_TO_Galroro_Services_TPA81_Map_Proxy_SphericalMap(object transformFrom)
        {
            Galroro.Services.TPA81.Map.Proxy.SphericalMap transformTo = new Galroro.Services.TPA81.Map.Proxy.SphericalMap();
            Galroro.Services.TPA81.Map.SphericalMap source_0 = transformFrom as Galroro.Services.TPA81.Map.SphericalMap;
            transformTo.I2CAddress = source_0.I2CAddress;
            transformTo.LastContact = source_0.LastContact;
            transformTo.ServoRange = source_0.ServoRange;
            transformTo.AmbientTemperature = source_0.AmbientTemperature;
            transformTo.MaxTemp = source_0.MaxTemp;
            transformTo.MaxTempHPos = source_0.MaxTempHPos;
            transformTo.MaxTempVPos = source_0.MaxTempVPos;
            transformTo.MaxTempHAngle = source_0.MaxTempHAngle;
            transformTo.MaxTempVAngle = source_0.MaxTempVAngle;
            if (source_0.PolarMaps != null)
            {
                transformTo.PolarMaps = new Galroro.Services.TPA81.Map.Proxy.PolarMap[source_0.PolarMaps.GetLength(0)];
                for (int loopIndex = 0; loopIndex < source_0.PolarMaps.GetLength(0); loopIndex++)
                {
                    transformTo.PolarMaps[loopIndex] = source_0.PolarMaps[loopIndex] == null ? null : (Galroro.Services.TPA81.Map.Proxy.PolarMap)Transform_Galroro_Services_TPA81_Map_PolarMap_TO_Galroro_Services_TPA81_Map_Proxy_PolarMap(source_0.PolarMaps[loopIndex]);
                }
            }
            return transformTo;
        }
        /// <summary>
        /// Copies the readings into a newly allocated int array, so later changes to the target
        /// readings do not reach the source array.
        /// </summary>
        public static object Transform_Galroro_Services_TPA81_Map_Proxy_PolarMap_TO_Galroro_Services_TPA81_Map_PolarMap(object transformFrom)
        {
            Galroro.Services.TPA81.Map.PolarMap transformTo = new Galroro.Services.TPA81.Map.PolarMap();
            Galroro.Services.TPA81.Map.Proxy.PolarMap source_0 = transformFrom as Galroro.Services.TPA81.Map.Proxy.PolarMap;
            if (source_0.Readings != null)
            {
                // The target array matches the source length. Five readings give new int[5], and
                // CopyTo at offset 0 fills indices 0 through 4; a null Readings array is left
                // uncopied.
                transformTo.Readings = new int[source_0.Readings.GetLength(0)];
                source_0.Readings.CopyTo(transformTo.Readings, 0);
            }
            return transformTo;
        }
        /// <summary>
        /// Mirror of the proxy-to-service polar map converter, with the same fresh-array copy of
        /// the readings.
        /// </summary>
        public static object Transform_Galroro_Services_TPA81_Map_PolarMap_TO_Galroro_Services_TPA81_Map_Proxy_PolarMap(object transformFrom)
        {
            Galroro.Services.TPA81.Map.Proxy.PolarMap transformTo = new Galroro.Services.TPA81.Map.Proxy.PolarMap();
            Galroro.Services.TPA81.Map.PolarMap source_0 = transformFrom as Galroro.Services.TPA81.Map.PolarMap;
            if (source_0.Readings != null)
            {
                transformTo.Readings = new int[source_0.Readings.GetLength(0)];
                source_0.Readings.CopyTo(transformTo.Readings, 0);
            }
            return transformTo;
        }
        /// <summary>
        /// The static constructor runs Register once, before the class is first used, so the
        /// transforms are in place by the time any converter method is reached.
        /// </summary>
        static Transforms()
        {
            Register();
        }
        /// <summary>
        /// Pairs each proxy type with the converter that produces the service type
        /// (AddProxyTransform) and each service type with the converter that produces the proxy
        /// type (AddSourceTransform). All three levels are registered in both directions, which
        /// lets a state conversion reach its nested spherical and polar maps.
        /// </summary>
        public static void Register()
        {
            AddProxyTransform(typeof(Galroro.Services.TPA81.Map.Proxy.TPA81MapState), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_TPA81_Map_Proxy_TPA81MapState_TO_Galroro_Services_TPA81_Map_TPA81MapState));
            AddSourceTransform(typeof(Galroro.Services.TPA81.Map.TPA81MapState), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_TPA81_Map_TPA81MapState_TO_Galroro_Services_TPA81_Map_Proxy_TPA81MapState));
            AddProxyTransform(typeof(Galroro.Services.TPA81.Map.Proxy.SphericalMap), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_TPA81_Map_Proxy_SphericalMap_TO_Galroro_Services_TPA81_Map_SphericalMap));
            AddSourceTransform(typeof(Galroro.Services.TPA81.Map.SphericalMap), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_TPA81_Map_SphericalMap_TO_Galroro_Services_TPA81_Map_Proxy_SphericalMap));
            AddProxyTransform(typeof(Galroro.Services.TPA81.Map.Proxy.PolarMap), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_TPA81_Map_Proxy_PolarMap_TO_Galroro_Services_TPA81_Map_PolarMap));
            AddSourceTransform(typeof(Galroro.Services.TPA81.Map.PolarMap), new Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_TPA81_Map_PolarMap_TO_Galroro_Services_TPA81_Map_Proxy_PolarMap));
        }
    }
}
