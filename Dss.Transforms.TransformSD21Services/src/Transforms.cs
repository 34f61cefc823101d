/*
 * Converts data between two parallel sets of types for two sensor-panning services, one set under
 * a Proxy namespace and one without, copying every field in both directions. Each message or state
 * type has a pair of static methods, one per direction. Each method takes an object, casts it with
 * as, builds a new target and copies the fields across. Arrays and lists are rebuilt, while pose
 * and sonar state objects are cloned through IDssSerializable, and list elements are converted by
 * direct calls to the matching element method. The static constructor first builds shared
 * instances for the field-less messages and then calls Register, which hands every method to
 * TransformBase keyed by its input type.
 */
using System;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.Transforms;


namespace Dss.Transforms.TransformSD21Services
{
    /// <summary>
    /// Holds only static members; TransformBase supplies AddProxyTransform and AddSourceTransform,
    /// and Register is what connects the methods below to them. Every method that reads its
    /// argument expects an instance of the type named before _TO_ in its name. With any other type,
    /// as yields null and the first field read throws a NullReferenceException.
    /// </summary>
    public class Transforms : TransformBase
    {
        // Proxy Transforms

        public static object Transform_Galroro_Services_SD21_SonarPan_Proxy_SD21SonarPanState_TO_Galroro_Services_SD21_SonarPan_SD21SonarPanState( object transformFrom )
        {
            // Builds the service-side pan state from a proxy pan state. The target is always a
            // newly constructed object, so the arrays and lists rebuilt below belong to the result
            // alone.
            Galroro.Services.SD21.SonarPan.SD21SonarPanState transformTo = new Galroro.Services.SD21.SonarPan.SD21SonarPanState();

            // If transformFrom is not a proxy SD21SonarPanState, source is null and the first read
            // below throws, so only the type this method is registered under should reach it.
            Galroro.Services.SD21.SonarPan.Proxy.SD21SonarPanState source = transformFrom as Galroro.Services.SD21.SonarPan.Proxy.SD21SonarPanState;

            // SonarState is tested for null, and a null stays null; otherwise
            // IDssSerializable.Clone makes a copy. The copy is cast to the proxy SonarState type,
            // the same type assigned in the opposite direction, so a clone is all that is needed
            // and no nested transform is called.
            transformTo.SonarState = source.SonarState == null ? null : (Microsoft.Robotics.Services.Sonar.Proxy.SonarState)((Microsoft.Dss.Core.IDssSerializable)source.SonarState).Clone();
            transformTo.OutputHardwareIdentifier = source.OutputHardwareIdentifier;
            transformTo.Enabled = source.Enabled;
            // A null array is skipped, leaving whatever the new target's constructor set.
            // Otherwise a new array of the same length receives the values through CopyTo: for
            // [120, 85, 40] the target gets its own [120, 85, 40], and writes to one array do not
            // show in the other.
            if ( source.DistanceMeasurements != null )
            {
                transformTo.DistanceMeasurements = new int[ source.DistanceMeasurements.GetLength( 0 ) ];
                source.DistanceMeasurements.CopyTo( transformTo.DistanceMeasurements, 0 );
            }
            // Timestamps is copied one slot at a time. DateTime is a value type, so each slot
            // holds an independent copy and the loop gives the same result as CopyTo; an empty
            // source array gives an empty target array.
            if ( source.Timestamps != null )
            {
                transformTo.Timestamps = new System.DateTime[ source.Timestamps.GetLength( 0 ) ];
                for ( int i = 0; i < source.Timestamps.GetLength( 0 ); i++ )
                {
                    transformTo.Timestamps[i] = source.Timestamps[ i ];
                }
            }
            // The remaining scalar settings are assigned straight across with no range checks, so
            // values such as MinPulseWidth, MaxPulseWidth and ServoChannel arrive exactly as the
            // proxy held them.
            transformTo.Timestamp = source.Timestamp;
            transformTo.StartTime = source.StartTime;
            transformTo.EndTime = source.EndTime;
            transformTo.PanningRight = source.PanningRight;
            transformTo.PanTime = source.PanTime;
            transformTo.MinPulseWidth = source.MinPulseWidth;
            transformTo.MaxPulseWidth = source.MaxPulseWidth;
            transformTo.ServoChannel = source.ServoChannel;
            transformTo.DrawScale = source.DrawScale;
            // ServoPose is cloned through IDssSerializable and cast to the proxy Pose type. Unlike
            // SonarState, it has no null test here, so this step relies on the source carrying a
            // pose.
            transformTo.ServoPose = (Microsoft.Robotics.PhysicalModel.Proxy.Pose)((Microsoft.Dss.Core.IDssSerializable)source.ServoPose).Clone();
            // The list is created with the source count as its capacity and filled in source
            // order. Each entry is converted by a direct call to the SonarBuffer element method
            // rather than through the registry, and null entries stay null. Position i in the
            // result therefore matches position i in the source: three entries with a null in the
            // middle give three entries with a null in the middle.
            if ( source.Sonars != null )
            {
                transformTo.Sonars = new System.Collections.Generic.List<Galroro.Services.SD21.SonarPan.SonarBuffer>( source.Sonars.Count );
                foreach ( Galroro.Services.SD21.SonarPan.Proxy.SonarBuffer item in source.Sonars )
                {
                    transformTo.Sonars.Add( item == null ? null : ( Galroro.Services.SD21.SonarPan.SonarBuffer )Transform_Galroro_Services_SD21_SonarPan_Proxy_SonarBuffer_TO_Galroro_Services_SD21_SonarPan_SonarBuffer( item ) );
                }
            }
            // Hardware identifiers are plain ints, so adding each to a new list gives an
            // independent copy in the same order, duplicates included; an empty list gives an
            // empty list, not null.
            if ( source.HardwareIdentifiers != null )
            {
                transformTo.HardwareIdentifiers = new System.Collections.Generic.List<int>( source.HardwareIdentifiers.Count );
                foreach ( int item in source.HardwareIdentifiers )
                {
                    transformTo.HardwareIdentifiers.Add( item );
                }
            }
            return transformTo;
        }

        /// <summary>
        /// Does the reverse of the method above, taking the service-side pan state and building a
        /// proxy one, field for field in the same order. A field added to the state types needs a
        /// line in both methods, or a round trip through the pair would drop it.
        /// </summary>
        public static object Transform_Galroro_Services_SD21_SonarPan_SD21SonarPanState_TO_Galroro_Services_SD21_SonarPan_Proxy_SD21SonarPanState( object transformFrom )
        {
            Galroro.Services.SD21.SonarPan.Proxy.SD21SonarPanState transformTo = new Galroro.Services.SD21.SonarPan.Proxy.SD21SonarPanState();

            // Requires a service-side SD21SonarPanState; any other argument leaves source null,
            // and the first field read fails.
            Galroro.Services.SD21.SonarPan.SD21SonarPanState source = transformFrom as Galroro.Services.SD21.SonarPan.SD21SonarPanState;

            // The cast again targets the proxy SonarState, the same type used in the opposite
            // direction, so one clone step serves both.
            transformTo.SonarState = source.SonarState == null ? null : (Microsoft.Robotics.Services.Sonar.Proxy.SonarState)((Microsoft.Dss.Core.IDssSerializable)source.SonarState).Clone();
            transformTo.OutputHardwareIdentifier = source.OutputHardwareIdentifier;
            transformTo.Enabled = source.Enabled;
            // Uses the same array rules as the proxy-to-service direction: null arrays are left as
            // the new proxy constructed them, and non-null ones are rebuilt at the same length
            // with the same values.
            if ( source.DistanceMeasurements != null )
            {
                transformTo.DistanceMeasurements = new int[ source.DistanceMeasurements.GetLength( 0 ) ];
                source.DistanceMeasurements.CopyTo( transformTo.DistanceMeasurements, 0 );
            }
            if ( source.Timestamps != null )
            {
                transformTo.Timestamps = new System.DateTime[ source.Timestamps.GetLength( 0 ) ];
                for ( int i = 0; i < source.Timestamps.GetLength( 0 ); i++ )
                {
                    transformTo.Timestamps[i] = source.Timestamps[ i ];
                }
            }
            transformTo.Timestamp = source.Timestamp;
            transformTo.StartTime = source.StartTime;
            transformTo.EndTime = source.EndTime;
            transformTo.PanningRight = source.PanningRight;
            transformTo.PanTime = source.PanTime;
            transformTo.MinPulseWidth = source.MinPulseWidth;
            transformTo.MaxPulseWidth = source.MaxPulseWidth;
            transformTo.ServoChannel = source.ServoChannel;
            transformTo.DrawScale = source.DrawScale;
            // As in the other direction, ServoPose is cloned without a null test, and the result
            // is cast to the proxy Pose type.
            transformTo.ServoPose = (Microsoft.Robotics.PhysicalModel.Proxy.Pose)((Microsoft.Dss.Core.IDssSerializable)source.ServoPose).Clone();
            // Each service-side SonarBuffer goes through the service-to-proxy element method, with
            // null entries kept in place so indexes line up with the source list.
            if ( source.Sonars != null )
            {
                transformTo.Sonars = new System.Collections.Generic.List<Galroro.Services.SD21.SonarPan.Proxy.SonarBuffer>( source.Sonars.Count );
                foreach ( Galroro.Services.SD21.SonarPan.SonarBuffer item in source.Sonars )
                {
                    transformTo.Sonars.Add( item == null ? null : ( Galroro.Services.SD21.SonarPan.Proxy.SonarBuffer )Transform_Galroro_Services_SD21_SonarPan_SonarBuffer_TO_Galroro_Services_SD21_SonarPan_Proxy_SonarBuffer( item ) );
                }
            }
            if ( source.HardwareIdentifiers != null )
            {
                transformTo.HardwareIdentifiers = new System.Collections.Generic.List<int>( source.HardwareIdentifiers.Count );
                foreach ( int item in source.HardwareIdentifiers )
                {
                    transformTo.HardwareIdentifiers.Add( item );
                }
            }
            return transformTo;
        }

        /// <summary>
        /// Converts a proxy SetHardwareIdentifiersRequest into the service type. Its identifier
        /// list is the only field, and a null list leaves the target's list as its constructor set
        /// it.
        /// </summary>
        public static object Transform_Galroro_Services_SD21_SonarPan_Proxy_SetHardwareIdentifiersRequest_TO_Galroro_Services_SD21_SonarPan_SetHardwareIdentifiersRequest( object transformFrom )
        {
            Galroro.Services.SD21.SonarPan.SetHardwareIdentifiersRequest transformTo = new Galroro.Services.SD21.SonarPan.SetHardwareIdentifiersRequest();

            Galroro.Services.SD21.SonarPan.Proxy.SetHardwareIdentifiersRequest source = transformFrom as Galroro.Services.SD21.SonarPan.Proxy.SetHardwareIdentifiersRequest;

            // For a source list [4, 7, 4], the result holds a new list [4, 7, 4]: order and
            // repeats are preserved, and later changes to either list do not affect the other.
            if ( source.HardwareIdentifiers != null )
            {
                transformTo.HardwareIdentifiers = new System.Collections.Generic.List<int>( source.HardwareIdentifiers.Count );
                foreach ( int item in source.HardwareIdentifiers )
                {
                    transformTo.HardwareIdentifiers.Add( item );
                }
            }
            return transformTo;
        }

        /// <summary>
        /// Service-to-proxy counterpart of the request above; it copies the identifier list with
        /// the same rules.
        /// </summary>
        public static object Transform_Galroro_Services_SD21_SonarPan_SetHardwareIdentifiersRequest_TO_Galroro_Services_SD21_SonarPan_Proxy_SetHardwareIdentifiersRequest( object transformFrom )
        {
            Galroro.Services.SD21.SonarPan.Proxy.SetHardwareIdentifiersRequest transformTo = new Galroro.Services.SD21.SonarPan.Proxy.SetHardwareIdentifiersRequest();

            Galroro.Services.SD21.SonarPan.SetHardwareIdentifiersRequest source = transformFrom as Galroro.Services.SD21.SonarPan.SetHardwareIdentifiersRequest;

            if ( source.HardwareIdentifiers != null )
            {
                transformTo.HardwareIdentifiers = new System.Collections.Generic.List<int>( source.HardwareIdentifiers.Count );
                foreach ( int item in source.HardwareIdentifiers )
                {
                    transformTo.HardwareIdentifiers.Add( item );
                }
            }
            return transformTo;
        }

        /// <summary>
        /// This request carries only the servo pose, which is cloned through IDssSerializable and
        /// cast to the proxy Pose type. Since no null test is made, the request is expected to hold
        /// a pose.
        /// </summary>
        public static object Transform_Galroro_Services_SD21_SonarPan_Proxy_SetServoPoseRequest_TO_Galroro_Services_SD21_SonarPan_SetServoPoseRequest( object transformFrom )
        {
            Galroro.Services.SD21.SonarPan.SetServoPoseRequest transformTo = new Galroro.Services.SD21.SonarPan.SetServoPoseRequest();

            Galroro.Services.SD21.SonarPan.Proxy.SetServoPoseRequest source = transformFrom as Galroro.Services.SD21.SonarPan.Proxy.SetServoPoseRequest;

            transformTo.ServoPose = (Microsoft.Robotics.PhysicalModel.Proxy.Pose)((Microsoft.Dss.Core.IDssSerializable)source.ServoPose).Clone();
            return transformTo;
        }

        /// <summary>
        /// Reverse of the method above. The cast is to the proxy Pose type here too, so the request
        /// types in both namespaces hold that same pose type, and a clone keeps them from sharing
        /// one object.
        /// </summary>
        public static object Transform_Galroro_Services_SD21_SonarPan_SetServoPoseRequest_TO_Galroro_Services_SD21_SonarPan_Proxy_SetServoPoseRequest( object transformFrom )
        {
            Galroro.Services.SD21.SonarPan.Proxy.SetServoPoseRequest transformTo = new Galroro.Services.SD21.SonarPan.Proxy.SetServoPoseRequest();

            Galroro.Services.SD21.SonarPan.SetServoPoseRequest source = transformFrom as Galroro.Services.SD21.SonarPan.SetServoPoseRequest;

            transformTo.ServoPose = (Microsoft.Robotics.PhysicalModel.Proxy.Pose)((Microsoft.Dss.Core.IDssSerializable)source.ServoPose).Clone();
            return transformTo;
        }

        /// <summary>
        /// Copies the four pan settings by plain assignment. Nothing is validated, so for example a
        /// MinPulseWidth above MaxPulseWidth passes through unchanged.
        /// </summary>
        public static object Transform_Galroro_Services_SD21_SonarPan_Proxy_SetPanConfigRequest_TO_Galroro_Services_SD21_SonarPan_SetPanConfigRequest( object transformFrom )
        {
            Galroro.Services.SD21.SonarPan.SetPanConfigRequest transformTo = new Galroro.Services.SD21.SonarPan.SetPanConfigRequest();

            Galroro.Services.SD21.SonarPan.Proxy.SetPanConfigRequest source = transformFrom as Galroro.Services.SD21.SonarPan.Proxy.SetPanConfigRequest;

            transformTo.ServoChannel = source.ServoChannel;
            transformTo.PanTime = source.PanTime;
            transformTo.MinPulseWidth = source.MinPulseWidth;
            transformTo.MaxPulseWidth = source.MaxPulseWidth;
            return transformTo;
        }

        /// <summary>
        /// Service-to-proxy form of the pan settings request; it assigns the same four fields in
        /// the same order.
        /// </summary>
        public static object Transform_Galroro_Services_SD21_SonarPan_SetPanConfigRequest_TO_Galroro_Services_SD21_SonarPan_Proxy_SetPanConfigRequest( object transformFrom )
        {
            Galroro.Services.SD21.SonarPan.Proxy.SetPanConfigRequest transformTo = new Galroro.Services.SD21.SonarPan.Proxy.SetPanConfigRequest();

            Galroro.Services.SD21.SonarPan.SetPanConfigRequest source = transformFrom as Galroro.Services.SD21.SonarPan.SetPanConfigRequest;

            transformTo.ServoChannel = source.ServoChannel;
            transformTo.PanTime = source.PanTime;
            transformTo.MinPulseWidth = source.MinPulseWidth;
            transformTo.MaxPulseWidth = source.MaxPulseWidth;
            return transformTo;
        }

        /// <summary>
        /// Copies the single Enabled flag into a new service-side request.
        /// </summary>
        public static object Transform_Galroro_Services_SD21_SonarPan_Proxy_EnableRequest_TO_Galroro_Services_SD21_SonarPan_EnableRequest( object transformFrom )
        {
            Galroro.Services.SD21.SonarPan.EnableRequest transformTo = new Galroro.Services.SD21.SonarPan.EnableRequest();

            Galroro.Services.SD21.SonarPan.Proxy.EnableRequest source = transformFrom as Galroro.Services.SD21.SonarPan.Proxy.EnableRequest;

            transformTo.Enabled = source.Enabled;
            return transformTo;
        }

        /// <summary>
        /// Copies Enabled back into a new proxy request.
        /// </summary>
        public static object Transform_Galroro_Services_SD21_SonarPan_EnableRequest_TO_Galroro_Services_SD21_SonarPan_Proxy_EnableRequest( object transformFrom )
        {
            Galroro.Services.SD21.SonarPan.Proxy.EnableRequest transformTo = new Galroro.Services.SD21.SonarPan.Proxy.EnableRequest();

            Galroro.Services.SD21.SonarPan.EnableRequest source = transformFrom as Galroro.Services.SD21.SonarPan.EnableRequest;

            transformTo.Enabled = source.Enabled;
            return transformTo;
        }

        /// <summary>
        /// Copies DrawScale unchanged; no scaling or bounds check happens here.
        /// </summary>
        public static object Transform_Galroro_Services_SD21_SonarPan_Proxy_SetDrawScaleRequest_TO_Galroro_Services_SD21_SonarPan_SetDrawScaleRequest( object transformFrom )
        {
            Galroro.Services.SD21.SonarPan.SetDrawScaleRequest transformTo = new Galroro.Services.SD21.SonarPan.SetDrawScaleRequest();

            Galroro.Services.SD21.SonarPan.Proxy.SetDrawScaleRequest source = transformFrom as Galroro.Services.SD21.SonarPan.Proxy.SetDrawScaleRequest;

            transformTo.DrawScale = source.DrawScale;
            return transformTo;
        }

        /// <summary>
        /// Copies DrawScale into a new proxy request, with no scaling or bounds check.
        /// </summary>
        public static object Transform_Galroro_Services_SD21_SonarPan_SetDrawScaleRequest_TO_Galroro_Services_SD21_SonarPan_Proxy_SetDrawScaleRequest( object transformFrom )
        {
            Galroro.Services.SD21.SonarPan.Proxy.SetDrawScaleRequest transformTo = new Galroro.Services.SD21.SonarPan.Proxy.SetDrawScaleRequest();

            Galroro.Services.SD21.SonarPan.SetDrawScaleRequest source = transformFrom as Galroro.Services.SD21.SonarPan.SetDrawScaleRequest;

            transformTo.DrawScale = source.DrawScale;
            return transformTo;
        }

        /// <summary>
        /// SubscribeToSonars has no fields to copy, so this direction ignores its argument and
        /// returns a new service-side instance on each call. Because transformFrom is never read, a
        /// null or wrongly typed argument does not throw here.
        /// </summary>
        public static object Transform_Galroro_Services_SD21_SonarPan_Proxy_SubscribeToSonars_TO_Galroro_Services_SD21_SonarPan_SubscribeToSonars( object transformFrom )
        {
            Galroro.Services.SD21.SonarPan.SubscribeToSonars transformTo = new Galroro.Services.SD21.SonarPan.SubscribeToSonars();

            return transformTo;
        }

        /// <summary>
        /// This direction does not allocate: it returns the one proxy instance built in the static
        /// constructor. Every call yields the same object, so a change made to it by one caller is
        /// seen by every later caller.
        /// </summary>
        public static object Transform_Galroro_Services_SD21_SonarPan_SubscribeToSonars_TO_Galroro_Services_SD21_SonarPan_Proxy_SubscribeToSonars( object ignore )
        {
            return  _instance_Galroro_Services_SD21_SonarPan_Proxy_SubscribeToSonars;
        }

        /// <summary>
        /// Like SubscribeToSonars, StartPanRequest has no copied fields, so a new empty
        /// service-side object is built and the argument is never read.
        /// </summary>
        public static object Transform_Galroro_Services_SD21_SonarPan_Proxy_StartPanRequest_TO_Galroro_Services_SD21_SonarPan_StartPanRequest( object transformFrom )
        {
            Galroro.Services.SD21.SonarPan.StartPanRequest transformTo = new Galroro.Services.SD21.SonarPan.StartPanRequest();

            return transformTo;
        }

        /// <summary>
        /// Returns the shared proxy StartPanRequest from the static constructor, the same object on
        /// every call.
        /// </summary>
        public static object Transform_Galroro_Services_SD21_SonarPan_StartPanRequest_TO_Galroro_Services_SD21_SonarPan_Proxy_StartPanRequest( object ignore )
        {
            return  _instance_Galroro_Services_SD21_SonarPan_Proxy_StartPanRequest;
        }

        /// <summary>
        /// EndPanRequest has no fields either, so the service-side object is always new and empty.
        /// </summary>
        public static object Transform_Galroro_Services_SD21_SonarPan_Proxy_EndPanRequest_TO_Galroro_Services_SD21_SonarPan_EndPanRequest( object transformFrom )
        {
            Galroro.Services.SD21.SonarPan.EndPanRequest transformTo = new Galroro.Services.SD21.SonarPan.EndPanRequest();

            return transformTo;
        }

        /// <summary>
        /// Returns the shared proxy EndPanRequest instance, not a new one.
        /// </summary>
        public static object Transform_Galroro_Services_SD21_SonarPan_EndPanRequest_TO_Galroro_Services_SD21_SonarPan_Proxy_EndPanRequest( object ignore )
        {
            return  _instance_Galroro_Services_SD21_SonarPan_Proxy_EndPanRequest;
        }

        /// <summary>
        /// Converts one proxy SonarBuffer. It is reached through the registry and also directly
        /// from the pan state method for each list entry; that caller filters out null entries
        /// before calling.
        /// </summary>
        public static object Transform_Galroro_Services_SD21_SonarPan_Proxy_SonarBuffer_TO_Galroro_Services_SD21_SonarPan_SonarBuffer( object transformFrom )
        {
            Galroro.Services.SD21.SonarPan.SonarBuffer transformTo = new Galroro.Services.SD21.SonarPan.SonarBuffer();

            Galroro.Services.SD21.SonarPan.Proxy.SonarBuffer source = transformFrom as Galroro.Services.SD21.SonarPan.Proxy.SonarBuffer;

            // Subscribed is copied as is; State gets the same null-tolerant clone as SonarState in
            // the pan state, keeping a null State null.
            transformTo.Subscribed = source.Subscribed;
            transformTo.State = source.State == null ? null : (Microsoft.Robotics.Services.Sonar.Proxy.SonarState)((Microsoft.Dss.Core.IDssSerializable)source.State).Clone();
            // The buffer's arrays follow the same rules as in the state: null arrays are skipped,
            // and others are rebuilt at equal length with equal values.
            if ( source.DistanceMeasurements != null )
            {
                transformTo.DistanceMeasurements = new int[ source.DistanceMeasurements.GetLength( 0 ) ];
                source.DistanceMeasurements.CopyTo( transformTo.DistanceMeasurements, 0 );
            }
            if ( source.Timestamps != null )
            {
                transformTo.Timestamps = new System.DateTime[ source.Timestamps.GetLength( 0 ) ];
                for ( int i = 0; i < source.Timestamps.GetLength( 0 ); i++ )
                {
                    transformTo.Timestamps[i] = source.Timestamps[ i ];
                }
            }
            return transformTo;
        }

        /// <summary>
        /// Reverse of the buffer conversion, called per entry by the service-to-proxy pan state
        /// method; the fields are copied in the same order.
        /// </summary>
        public static object Transform_Galroro_Services_SD21_SonarPan_SonarBuffer_TO_Galroro_Services_SD21_SonarPan_Proxy_SonarBuffer( object transformFrom )
        {
            Galroro.Services.SD21.SonarPan.Proxy.SonarBuffer transformTo = new Galroro.Services.SD21.SonarPan.Proxy.SonarBuffer();

            Galroro.Services.SD21.SonarPan.SonarBuffer source = transformFrom as Galroro.Services.SD21.SonarPan.SonarBuffer;

            transformTo.Subscribed = source.Subscribed;
            // The clone is again cast to the proxy SonarState, so State has the same type on both
            // sides.
            transformTo.State = source.State == null ? null : (Microsoft.Robotics.Services.Sonar.Proxy.SonarState)((Microsoft.Dss.Core.IDssSerializable)source.State).Clone();
            if ( source.DistanceMeasurements != null )
            {
                transformTo.DistanceMeasurements = new int[ source.DistanceMeasurements.GetLength( 0 ) ];
                source.DistanceMeasurements.CopyTo( transformTo.DistanceMeasurements, 0 );
            }
            if ( source.Timestamps != null )
            {
                transformTo.Timestamps = new System.DateTime[ source.Timestamps.GetLength( 0 ) ];
                for ( int i = 0; i < source.Timestamps.GetLength( 0 ); i++ )
                {
                    transformTo.Timestamps[i] = source.Timestamps[ i ];
                }
            }
            return transformTo;
        }

        /// <summary>
        /// Builds the service-side pan-tilt state from its proxy. This state has no SonarState and
        /// no identifier list; instead it carries pan and tilt limits, angular settings and a list
        /// of PannedSensor entries.
        /// </summary>
        public static object Transform_Galroro_Services_SD21_Services_Proxy_SD21SonarPanTiltState_TO_Galroro_Services_SD21_Services_SD21SonarPanTiltState( object transformFrom )
        {
            Galroro.Services.SD21.Services.SD21SonarPanTiltState transformTo = new Galroro.Services.SD21.Services.SD21SonarPanTiltState();

            Galroro.Services.SD21.Services.Proxy.SD21SonarPanTiltState source = transformFrom as Galroro.Services.SD21.Services.Proxy.SD21SonarPanTiltState;

            transformTo.Enabled = source.Enabled;
            // The measurement and timestamp arrays are copied under the same null-skip and
            // same-length rules used for the pan state.
            if ( source.DistanceMeasurements != null )
            {
                transformTo.DistanceMeasurements = new int[ source.DistanceMeasurements.GetLength( 0 ) ];
                source.DistanceMeasurements.CopyTo( transformTo.DistanceMeasurements, 0 );
            }
            if ( source.Timestamps != null )
            {
                transformTo.Timestamps = new System.DateTime[ source.Timestamps.GetLength( 0 ) ];
                for ( int i = 0; i < source.Timestamps.GetLength( 0 ); i++ )
                {
                    transformTo.Timestamps[i] = source.Timestamps[ i ];
                }
            }
            // Limits, angular settings, channels, the identifier and the maximum distance are
            // copied as they stand. There is no check that PanMin is below PanMax or TiltMin below
            // TiltMax.
            transformTo.Timestamp = source.Timestamp;
            transformTo.StartTime = source.StartTime;
            transformTo.EndTime = source.EndTime;
            transformTo.PanningRight = source.PanningRight;
            transformTo.TiltingUp = source.TiltingUp;
            transformTo.PanTime = source.PanTime;
            transformTo.PanMin = source.PanMin;
            transformTo.PanMax = source.PanMax;
            transformTo.TiltMin = source.TiltMin;
            transformTo.TiltMax = source.TiltMax;
            transformTo.AngularRange = source.AngularRange;
            transformTo.AngularResolution = source.AngularResolution;
            transformTo.PanServoChannel = source.PanServoChannel;
            transformTo.TiltServoChannel = source.TiltServoChannel;
            transformTo.HardwareIdentifier = source.HardwareIdentifier;
            transformTo.MaxDistance = source.MaxDistance;
            transformTo.DrawScale = source.DrawScale;
            // SonarPose is cloned through IDssSerializable and cast to the proxy Pose type with no
            // null test, as ServoPose is in the pan state.
            transformTo.SonarPose = (Microsoft.Robotics.PhysicalModel.Proxy.Pose)((Microsoft.Dss.Core.IDssSerializable)source.SonarPose).Clone();
            // Each PannedSensor is converted by a direct call to its element method, with null
            // entries preserved. A list of two sensors yields a new list of two converted sensors
            // in the same order.
            if ( source.Sensors != null )
            {
                transformTo.Sensors = new System.Collections.Generic.List<Galroro.Services.SD21.Services.PannedSensor>( source.Sensors.Count );
                foreach ( Galroro.Services.SD21.Services.Proxy.PannedSensor item in source.Sensors )
                {
                    transformTo.Sensors.Add( item == null ? null : ( Galroro.Services.SD21.Services.PannedSensor )Transform_Galroro_Services_SD21_Services_Proxy_PannedSensor_TO_Galroro_Services_SD21_Services_PannedSensor( item ) );
                }
            }
            return transformTo;
        }

        /// <summary>
        /// Builds the proxy pan-tilt state from the service-side one, mirroring the method above
        /// field for field; the two must be kept in step when fields change.
        /// </summary>
        public static object Transform_Galroro_Services_SD21_Services_SD21SonarPanTiltState_TO_Galroro_Services_SD21_Services_Proxy_SD21SonarPanTiltState( object transformFrom )
        {
            Galroro.Services.SD21.Services.Proxy.SD21SonarPanTiltState transformTo = new Galroro.Services.SD21.Services.Proxy.SD21SonarPanTiltState();

            Galroro.Services.SD21.Services.SD21SonarPanTiltState source = transformFrom as Galroro.Services.SD21.Services.SD21SonarPanTiltState;

            transformTo.Enabled = source.Enabled;
            if ( source.DistanceMeasurements != null )
            {
                transformTo.DistanceMeasurements = new int[ source.DistanceMeasurements.GetLength( 0 ) ];
                source.DistanceMeasurements.CopyTo( transformTo.DistanceMeasurements, 0 );
            }
            if ( source.Timestamps != null )
            {
                transformTo.Timestamps = new System.DateTime[ source.Timestamps.GetLength( 0 ) ];
                for ( int i = 0; i < source.Timestamps.GetLength( 0 ); i++ )
                {
                    transformTo.Timestamps[i] = source.Timestamps[ i ];
                }
            }
            transformTo.Timestamp = source.Timestamp;
            transformTo.StartTime = source.StartTime;
            transformTo.EndTime = source.EndTime;
            transformTo.PanningRight = source.PanningRight;
            transformTo.TiltingUp = source.TiltingUp;
            transformTo.PanTime = source.PanTime;
            transformTo.PanMin = source.PanMin;
            transformTo.PanMax = source.PanMax;
            transformTo.TiltMin = source.TiltMin;
            transformTo.TiltMax = source.TiltMax;
            transformTo.AngularRange = source.AngularRange;
            transformTo.AngularResolution = source.AngularResolution;
            transformTo.PanServoChannel = source.PanServoChannel;
            transformTo.TiltServoChannel = source.TiltServoChannel;
            transformTo.HardwareIdentifier = source.HardwareIdentifier;
            transformTo.MaxDistance = source.MaxDistance;
            transformTo.DrawScale = source.DrawScale;
            // SonarPose is again cast to the proxy Pose type, so both state types hold the same
            // pose type and only a clone is made.
            transformTo.SonarPose = (Microsoft.Robotics.PhysicalModel.Proxy.Pose)((Microsoft.Dss.Core.IDssSerializable)source.SonarPose).Clone();
            // Sensors go through the service-to-proxy PannedSensor method, one call per non-null
            // entry.
            if ( source.Sensors != null )
            {
                transformTo.Sensors = new System.Collections.Generic.List<Galroro.Services.SD21.Services.Proxy.PannedSensor>( source.Sensors.Count );
                foreach ( Galroro.Services.SD21.Services.PannedSensor item in source.Sensors )
                {
                    transformTo.Sensors.Add( item == null ? null : ( Galroro.Services.SD21.Services.Proxy.PannedSensor )Transform_Galroro_Services_SD21_Services_PannedSensor_TO_Galroro_Services_SD21_Services_Proxy_PannedSensor( item ) );
                }
            }
            return transformTo;
        }

        /// <summary>
        /// Converts one proxy PannedSensor by assigning the identifier and the X, Y and theta
        /// offsets, then rebuilding both arrays. The offsets are copied as is, with no unit change
        /// or normalising.
        /// </summary>
        public static object Transform_Galroro_Services_SD21_Services_Proxy_PannedSensor_TO_Galroro_Services_SD21_Services_PannedSensor( object transformFrom )
        {
            Galroro.Services.SD21.Services.PannedSensor transformTo = new Galroro.Services.SD21.Services.PannedSensor();

            Galroro.Services.SD21.Services.Proxy.PannedSensor source = transformFrom as Galroro.Services.SD21.Services.Proxy.PannedSensor;

            transformTo.HardwareIdentifier = source.HardwareIdentifier;
            transformTo.OffsetX = source.OffsetX;
            transformTo.OffsetY = source.OffsetY;
            transformTo.OffsetTheta = source.OffsetTheta;
            if ( source.DistanceMeasurements != null )
            {
                transformTo.DistanceMeasurements = new int[ source.DistanceMeasurements.GetLength( 0 ) ];
                source.DistanceMeasurements.CopyTo( transformTo.DistanceMeasurements, 0 );
            }
            if ( source.Timestamps != null )
            {
                transformTo.Timestamps = new System.DateTime[ source.Timestamps.GetLength( 0 ) ];
                for ( int i = 0; i < source.Timestamps.GetLength( 0 ); i++ )
                {
                    transformTo.Timestamps[i] = source.Timestamps[ i ];
                }
            }
            return transformTo;
        }

        /// <summary>
        /// Reverse of the sensor conversion. The same four scalars are copied and both arrays are
        /// rebuilt when present.
        /// </summary>
        public static object Transform_Galroro_Services_SD21_Services_PannedSensor_TO_Galroro_Services_SD21_Services_Proxy_PannedSensor( object transformFrom )
        {
            Galroro.Services.SD21.Services.Proxy.PannedSensor transformTo = new Galroro.Services.SD21.Services.Proxy.PannedSensor();

            Galroro.Services.SD21.Services.PannedSensor source = transformFrom as Galroro.Services.SD21.Services.PannedSensor;

            transformTo.HardwareIdentifier = source.HardwareIdentifier;
            transformTo.OffsetX = source.OffsetX;
            transformTo.OffsetY = source.OffsetY;
            transformTo.OffsetTheta = source.OffsetTheta;
            if ( source.DistanceMeasurements != null )
            {
                transformTo.DistanceMeasurements = new int[ source.DistanceMeasurements.GetLength( 0 ) ];
                source.DistanceMeasurements.CopyTo( transformTo.DistanceMeasurements, 0 );
            }
            if ( source.Timestamps != null )
            {
                transformTo.Timestamps = new System.DateTime[ source.Timestamps.GetLength( 0 ) ];
                for ( int i = 0; i < source.Timestamps.GetLength( 0 ); i++ )
                {
                    transformTo.Timestamps[i] = source.Timestamps[ i ];
                }
            }
            return transformTo;
        }

        /// <summary>
        /// StartPanRequest in the Services namespace is a separate type from the SonarPan one of
        /// the same name. It has no copied fields, so a new empty object is returned.
        /// </summary>
        public static object Transform_Galroro_Services_SD21_Services_Proxy_StartPanRequest_TO_Galroro_Services_SD21_Services_StartPanRequest( object transformFrom )
        {
            Galroro.Services.SD21.Services.StartPanRequest transformTo = new Galroro.Services.SD21.Services.StartPanRequest();

            return transformTo;
        }

        /// <summary>
        /// Returns the Services proxy StartPanRequest cached in the static constructor; this is a
        /// different object from the SonarPan one.
        /// </summary>
        public static object Transform_Galroro_Services_SD21_Services_StartPanRequest_TO_Galroro_Services_SD21_Services_Proxy_StartPanRequest( object ignore )
        {
            return  _instance_Galroro_Services_SD21_Services_Proxy_StartPanRequest;
        }

        /// <summary>
        /// Services EndPanRequest has no fields, so the argument is ignored and a new object is
        /// built.
        /// </summary>
        public static object Transform_Galroro_Services_SD21_Services_Proxy_EndPanRequest_TO_Galroro_Services_SD21_Services_EndPanRequest( object transformFrom )
        {
            Galroro.Services.SD21.Services.EndPanRequest transformTo = new Galroro.Services.SD21.Services.EndPanRequest();

            return transformTo;
        }

        /// <summary>
        /// Returns the cached Services proxy EndPanRequest, the same object on every call.
        /// </summary>
        public static object Transform_Galroro_Services_SD21_Services_EndPanRequest_TO_Galroro_Services_SD21_Services_Proxy_EndPanRequest( object ignore )
        {
            return  _instance_Galroro_Services_SD21_Services_Proxy_EndPanRequest;
        }

        /// <summary>
        /// These are the cached proxy objects returned by the source-to-proxy methods of the five
        /// field-less messages. Each is assigned once in the static constructor and then shared by
        /// all callers.
        /// </summary>
        static Galroro.Services.SD21.SonarPan.Proxy.SubscribeToSonars _instance_Galroro_Services_SD21_SonarPan_Proxy_SubscribeToSonars;
        static Galroro.Services.SD21.SonarPan.Proxy.StartPanRequest _instance_Galroro_Services_SD21_SonarPan_Proxy_StartPanRequest;
        static Galroro.Services.SD21.SonarPan.Proxy.EndPanRequest _instance_Galroro_Services_SD21_SonarPan_Proxy_EndPanRequest;
        static Galroro.Services.SD21.Services.Proxy.StartPanRequest _instance_Galroro_Services_SD21_Services_Proxy_StartPanRequest;
        static Galroro.Services.SD21.Services.Proxy.EndPanRequest _instance_Galroro_Services_SD21_Services_Proxy_EndPanRequest;

        /// <summary>
        /// Runs once, before the class is first used. It fills the cached instances first and
        /// registers only afterwards, so any transform reached through the registry finds its
        /// instance already set rather than null.
        /// </summary>
        static Transforms()
        {
            _instance_Galroro_Services_SD21_SonarPan_Proxy_SubscribeToSonars = new Galroro.Services.SD21.SonarPan.Proxy.SubscribeToSonars();
            _instance_Galroro_Services_SD21_SonarPan_Proxy_StartPanRequest = new Galroro.Services.SD21.SonarPan.Proxy.StartPanRequest();
            _instance_Galroro_Services_SD21_SonarPan_Proxy_EndPanRequest = new Galroro.Services.SD21.SonarPan.Proxy.EndPanRequest();
            _instance_Galroro_Services_SD21_Services_Proxy_StartPanRequest = new Galroro.Services.SD21.Services.Proxy.StartPanRequest();
            _instance_Galroro_Services_SD21_Services_Proxy_EndPanRequest = new Galroro.Services.SD21.Services.Proxy.EndPanRequest();
            // Registration comes last so that the shared instances above exist before any method
            // can be invoked through TransformBase.
            Register();
        }

        /// <summary>
        /// Registers 14 pairs: ten types from the SonarPan namespace and four from Services. In
        /// each pair, AddProxyTransform adds the proxy-to-service method under the proxy type, and
        /// AddSourceTransform adds the service-to-proxy method under the service type. A new
        /// message type needs both its methods and both calls here.
        /// </summary>
        public static void Register()
        {
            AddProxyTransform( typeof( Galroro.Services.SD21.SonarPan.Proxy.SD21SonarPanState ), new Transform( Transform_Galroro_Services_SD21_SonarPan_Proxy_SD21SonarPanState_TO_Galroro_Services_SD21_SonarPan_SD21SonarPanState ) );
            AddSourceTransform( typeof( Galroro.Services.SD21.SonarPan.SD21SonarPanState ), new Transform( Transform_Galroro_Services_SD21_SonarPan_SD21SonarPanState_TO_Galroro_Services_SD21_SonarPan_Proxy_SD21SonarPanState ) );
            AddProxyTransform( typeof( Galroro.Services.SD21.SonarPan.Proxy.SetHardwareIdentifiersRequest ), new Transform( Transform_Galroro_Services_SD21_SonarPan_Proxy_SetHardwareIdentifiersRequest_TO_Galroro_Services_SD21_SonarPan_SetHardwareIdentifiersRequest ) );
            AddSourceTransform( typeof( Galroro.Services.SD21.SonarPan.SetHardwareIdentifiersRequest ), new Transform( Transform_Galroro_Services_SD21_SonarPan_SetHardwareIdentifiersRequest_TO_Galroro_Services_SD21_SonarPan_Proxy_SetHardwareIdentifiersRequest ) );
            AddProxyTransform( typeof( Galroro.Services.SD21.SonarPan.Proxy.SetServoPoseRequest ), new Transform( Transform_Galroro_Services_SD21_SonarPan_Proxy_SetServoPoseRequest_TO_Galroro_Services_SD21_SonarPan_SetServoPoseRequest ) );
            AddSourceTransform( typeof( Galroro.Services.SD21.SonarPan.SetServoPoseRequest ), new Transform( Transform_Galroro_Services_SD21_SonarPan_SetServoPoseRequest_TO_Galroro_Services_SD21_SonarPan_Proxy_SetServoPoseRequest ) );
            AddProxyTransform( typeof( Galroro.Services.SD21.SonarPan.Proxy.SetPanConfigRequest ), new Transform( Transform_Galroro_Services_SD21_SonarPan_Proxy_SetPanConfigRequest_TO_Galroro_Services_SD21_SonarPan_SetPanConfigRequest ) );
            AddSourceTransform( typeof( Galroro.Services.SD21.SonarPan.SetPanConfigRequest ), new Transform( Transform_Galroro_Services_SD21_SonarPan_SetPanConfigRequest_TO_Galroro_Services_SD21_SonarPan_Proxy_SetPanConfigRequest ) );
            AddProxyTransform( typeof( Galroro.Services.SD21.SonarPan.Proxy.EnableRequest ), new Transform( Transform_Galroro_Services_SD21_SonarPan_Proxy_EnableRequest_TO_Galroro_Services_SD21_SonarPan_EnableRequest ) );
            AddSourceTransform( typeof( Galroro.Services.SD21.SonarPan.EnableRequest ), new Transform( Transform_Galroro_Services_SD21_SonarPan_EnableRequest_TO_Galroro_Services_SD21_SonarPan_Proxy_EnableRequest ) );
            AddProxyTransform( typeof( Galroro.Services.SD21.SonarPan.Proxy.SetDrawScaleRequest ), new Transform( Transform_Galroro_Services_SD21_SonarPan_Proxy_SetDrawScaleRequest_TO_Galroro_Services_SD21_SonarPan_SetDrawScaleRequest ) );
            AddSourceTransform( typeof( Galroro.Services.SD21.SonarPan.SetDrawScaleRequest ), new Transform( Transform_Galroro_Services_SD21_SonarPan_SetDrawScaleRequest_TO_Galroro_Services_SD21_SonarPan_Proxy_SetDrawScaleRequest ) );
            AddProxyTransform( typeof( Galroro.Services.SD21.SonarPan.Proxy.SubscribeToSonars ), new Transform( Transform_Galroro_Services_SD21_SonarPan_Proxy_SubscribeToSonars_TO_Galroro_Services_SD21_SonarPan_SubscribeToSonars ) );
            AddSourceTransform( typeof( Galroro.Services.SD21.SonarPan.SubscribeToSonars ), new Transform( Transform_Galroro_Services_SD21_SonarPan_SubscribeToSonars_TO_Galroro_Services_SD21_SonarPan_Proxy_SubscribeToSonars ) );
            AddProxyTransform( typeof( Galroro.Services.SD21.SonarPan.Proxy.StartPanRequest ), new Transform( Transform_Galroro_Services_SD21_SonarPan_Proxy_StartPanRequest_TO_Galroro_Services_SD21_SonarPan_StartPanRequest ) );
            AddSourceTransform( typeof( Galroro.Services.SD21.SonarPan.StartPanRequest ), new Transform( Transform_Galroro_Services_SD21_SonarPan_StartPanRequest_TO_Galroro_Services_SD21_SonarPan_Proxy_StartPanRequest ) );
            AddProxyTransform( typeof( Galroro.Services.SD21.SonarPan.Proxy.EndPanRequest ), new Transform( Transform_Galroro_Services_SD21_SonarPan_Proxy_EndPanRequest_TO_Galroro_Services_SD21_SonarPan_EndPanRequest ) );
            AddSourceTransform( typeof( Galroro.Services.SD21.SonarPan.EndPanRequest ), new Transform( Transform_Galroro_Services_SD21_SonarPan_EndPanRequest_TO_Galroro_Services_SD21_SonarPan_Proxy_EndPanRequest ) );
            // SonarBuffer is registered on its own as well, even though the pan state methods call
            // its element methods directly.
            AddProxyTransform( typeof( Galroro.Services.SD21.SonarPan.Proxy.SonarBuffer ), new Transform( Transform_Galroro_Services_SD21_SonarPan_Proxy_SonarBuffer_TO_Galroro_Services_SD21_SonarPan_SonarBuffer ) );
            AddSourceTransform( typeof( Galroro.Services.SD21.SonarPan.SonarBuffer ), new Transform( Transform_Galroro_Services_SD21_SonarPan_SonarBuffer_TO_Galroro_Services_SD21_SonarPan_Proxy_SonarBuffer ) );
            // The Services namespace types start here. Their StartPanRequest and EndPanRequest are
            // registered separately from the SonarPan types of the same name.
            AddProxyTransform( typeof( Galroro.Services.SD21.Services.Proxy.SD21SonarPanTiltState ), new Transform( Transform_Galroro_Services_SD21_Services_Proxy_SD21SonarPanTiltState_TO_Galroro_Services_SD21_Services_SD21SonarPanTiltState ) );
            AddSourceTransform( typeof( Galroro.Services.SD21.Services.SD21SonarPanTiltState ), new Transform( Transform_Galroro_Services_SD21_Services_SD21SonarPanTiltState_TO_Galroro_Services_SD21_Services_Proxy_SD21SonarPanTiltState ) );
            AddProxyTransform( typeof( Galroro.Services.SD21.Services.Proxy.PannedSensor ), new Transform( Transform_Galroro_Services_SD21_Services_Proxy_PannedSensor_TO_Galroro_Services_SD21_Services_PannedSensor ) );
            AddSourceTransform( typeof( Galroro.Services.SD21.Services.PannedSensor ), new Transform( Transform_Galroro_Services_SD21_Services_PannedSensor_TO_Galroro_Services_SD21_Services_Proxy_PannedSensor ) );
            AddProxyTransform( typeof( Galroro.Services.SD21.Services.Proxy.StartPanRequest ), new Transform( Transform_Galroro_Services_SD21_Services_Proxy_StartPanRequest_TO_Galroro_Services_SD21_Services_StartPanRequest ) );
            AddSourceTransform( typeof( Galroro.Services.SD21.Services.StartPanRequest ), new Transform( Transform_Galroro_Services_SD21_Services_StartPanRequest_TO_Galroro_Services_SD21_Services_Proxy_StartPanRequest ) );
            AddProxyTransform( typeof( Galroro.Services.SD21.Services.Proxy.EndPanRequest ), new Transform( Transform_Galroro_Services_SD21_Services_Proxy_EndPanRequest_TO_Galroro_Services_SD21_Services_EndPanRequest ) );
            AddSourceTransform( typeof( Galroro.Services.SD21.Services.EndPanRequest ), new Transform( Transform_Galroro_Services_SD21_Services_EndPanRequest_TO_Galroro_Services_SD21_Services_Proxy_EndPanRequest ) );
        }
    }
}
