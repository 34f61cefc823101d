/*
 * Converts the five message types of the I2C hardware service (StateType, GalroroReadDataRequest,
 * Module, ModuleType and Test) between their service form and their proxy form, in both
 * directions. A static constructor registers each converter with the DSS TransformBase tables, so
 * every pair becomes available once the class is first initialised. Each converter builds a fresh
 * target object, reads the source through an `as` cast, and assigns the simple fields directly.
 * Byte arrays and lists are rebuilt rather than shared. Nested converters are called for list
 * elements, so StateType reaches Module and ModuleType, and ModuleType in turn reaches Test.
 */
namespace Dss.Transforms.TransformI2CHardware
{
    using System;
    using System.Xml;
    using System.Xml.Schema;
    using Microsoft.Dss.Core.Transforms;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Reflection;
    using system = global::System;
    using Xsd = global::System.Xml.Schema;
    using Generic = global::System.Collections.Generic;
    using Microsoft.Dss.Core.Attributes;
    using Xml = global::System.Xml;
    
    
    
    
    
    /// <summary>
    /// Holds only static members and no instance state, so both the registration and every
    /// converter can be called without creating an instance.
    /// </summary>
    public class Transforms :global::Microsoft.Dss.Core.Transforms.TransformBase
    {
        /// <summary>
        /// Runs once, when the class is first used, so the transform tables are filled before any
        /// converter below can be looked up through TransformBase.
        /// </summary>
        static Transforms()
        {
            Register();
        }
        
        /// <summary>
        /// Makes ten calls, one per direction for each of the five types. The proxy-keyed calls
        /// register proxy-to-service converters, and the source-keyed calls register
        /// service-to-proxy converters. Both delegates of a pair must be added, or one direction
        /// will have no converter registered.
        /// </summary>
        public static void Register(){
            // The key type is the type of the object being converted from, and the delegate wraps
            // the converter method defined below for that direction.
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(typeof(global::Galroro.Services.I2C.Hardware.Proxy.StateType), new global::Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_I2C_Hardware_Proxy_StateType_TO_Galroro_Services_I2C_Hardware_StateType));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(typeof(global::Galroro.Services.I2C.Hardware.StateType), new global::Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_I2C_Hardware_StateType_TO_Galroro_Services_I2C_Hardware_Proxy_StateType));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(typeof(global::Galroro.Services.I2C.Hardware.Proxy.GalroroReadDataRequest), new global::Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_I2C_Hardware_Proxy_GalroroReadDataRequest_TO_Galroro_Services_I2C_Hardware_GalroroReadDataRequest));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(typeof(global::Galroro.Services.I2C.Hardware.GalroroReadDataRequest), new global::Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_I2C_Hardware_GalroroReadDataRequest_TO_Galroro_Services_I2C_Hardware_Proxy_GalroroReadDataRequest));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(typeof(global::Galroro.Services.I2C.Hardware.Proxy.Module), new global::Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_I2C_Hardware_Proxy_Module_TO_Galroro_Services_I2C_Hardware_Module));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(typeof(global::Galroro.Services.I2C.Hardware.Module), new global::Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_I2C_Hardware_Module_TO_Galroro_Services_I2C_Hardware_Proxy_Module));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(typeof(global::Galroro.Services.I2C.Hardware.Proxy.ModuleType), new global::Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_I2C_Hardware_Proxy_ModuleType_TO_Galroro_Services_I2C_Hardware_ModuleType));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(typeof(global::Galroro.Services.I2C.Hardware.ModuleType), new global::Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_I2C_Hardware_ModuleType_TO_Galroro_Services_I2C_Hardware_Proxy_ModuleType));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddProxyTransform(typeof(global::Galroro.Services.I2C.Hardware.Proxy.Test), new global::Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_I2C_Hardware_Proxy_Test_TO_Galroro_Services_I2C_Hardware_Test));
            global::Microsoft.Dss.Core.Transforms.TransformBase.AddSourceTransform(typeof(global::Galroro.Services.I2C.Hardware.Test), new global::Microsoft.Dss.Core.Attributes.Transform(Transform_Galroro_Services_I2C_Hardware_Test_TO_Galroro_Services_I2C_Hardware_Proxy_Test));
        }
        
        /// <summary>
        /// Converts a proxy StateType into a service StateType. It copies the ten scalar settings
        /// and then rebuilds the two lists by calling the Module and ModuleType converters for each
        /// element.
        /// </summary>
        public static object Transform_Galroro_Services_I2C_Hardware_Proxy_StateType_TO_Galroro_Services_I2C_Hardware_StateType(object transformFrom)
        {
            global::Galroro.Services.I2C.Hardware.StateType transformToObject = new global::Galroro.Services.I2C.Hardware.StateType();
            // A null argument, or an object of another type, makes `as` yield null, so the first
            // field read below throws NullReferenceException rather than returning a partial
            // object.
            global::Galroro.Services.I2C.Hardware.Proxy.StateType transformFromObject = (transformFrom as global::Galroro.Services.I2C.Hardware.Proxy.StateType);
            // Each of these assignments passes the source value through as is, with no range
            // checks or conversion applied here.
            transformToObject.ComPort = transformFromObject.ComPort;
            transformToObject.PortSpeed = transformFromObject.PortSpeed;
            transformToObject.ParityValue = transformFromObject.ParityValue;
            transformToObject.DataBits = transformFromObject.DataBits;
            transformToObject.StopBitsValue = transformFromObject.StopBitsValue;
            transformToObject.LastContact = transformFromObject.LastContact;
            transformToObject.Initialised = transformFromObject.Initialised;
            transformToObject.IsScanning = transformFromObject.IsScanning;
            transformToObject.EnableHealthMonitoring = transformFromObject.EnableHealthMonitoring;
            transformToObject.StartHardwareServices = transformFromObject.StartHardwareServices;
            // When the source list is null, the target list is not assigned and keeps whatever
            // value the new StateType was constructed with.
            if ((transformFromObject.RecentModules != null))
            {
                // Sets the capacity to the source count so that adding every element needs no
                // reallocation.
                transformToObject.RecentModules = new System.Collections.Generic.List<global::Galroro.Services.I2C.Hardware.Module>(transformFromObject.RecentModules.Count);
                foreach (global::Galroro.Services.I2C.Hardware.Proxy.Module inValueRecentModules in transformFromObject.RecentModules)
                {
                    // Null elements are added as null rather than skipped, so positions and count
                    // match the source. For example, [a, null, b] becomes [A, null, B].
                    transformToObject.RecentModules.Add(((inValueRecentModules == null) 
                                    ? null
                                    : ((global::Galroro.Services.I2C.Hardware.Module)(Transform_Galroro_Services_I2C_Hardware_Proxy_Module_TO_Galroro_Services_I2C_Hardware_Module(inValueRecentModules)))));
                }
            }
            // Follows the same null-skip and per-element rule as RecentModules, using the
            // ModuleType converter, which in turn converts each element's Tests list.
            if ((transformFromObject.ModuleTypes != null))
            {
                transformToObject.ModuleTypes = new System.Collections.Generic.List<global::Galroro.Services.I2C.Hardware.ModuleType>(transformFromObject.ModuleTypes.Count);
                foreach (global::Galroro.Services.I2C.Hardware.Proxy.ModuleType inValueModuleTypes in transformFromObject.ModuleTypes)
                {
                    transformToObject.ModuleTypes.Add(((inValueModuleTypes == null) 
                                    ? null
                                    : ((global::Galroro.Services.I2C.Hardware.ModuleType)(Transform_Galroro_Services_I2C_Hardware_Proxy_ModuleType_TO_Galroro_Services_I2C_Hardware_ModuleType(inValueModuleTypes)))));
                }
            }
            return transformToObject;
        }
        
        /// <summary>
        /// Mirror of the converter above for the service-to-proxy direction, with the same field
        /// order. It uses the service-to-proxy Module and ModuleType converters for the list
        /// elements.
        /// </summary>
        public static object Transform_Galroro_Services_I2C_Hardware_StateType_TO_Galroro_Services_I2C_Hardware_Proxy_StateType(object transformFrom)
        {
            global::Galroro.Services.I2C.Hardware.Proxy.StateType transformToObject = new global::Galroro.Services.I2C.Hardware.Proxy.StateType();
            // A null argument or one of the wrong type leads to a NullReferenceException on the
            // next line, as in the other direction.
            global::Galroro.Services.I2C.Hardware.StateType transformFromObject = (transformFrom as global::Galroro.Services.I2C.Hardware.StateType);
            transformToObject.ComPort = transformFromObject.ComPort;
            transformToObject.PortSpeed = transformFromObject.PortSpeed;
            transformToObject.ParityValue = transformFromObject.ParityValue;
            transformToObject.DataBits = transformFromObject.DataBits;
            transformToObject.StopBitsValue = transformFromObject.StopBitsValue;
            transformToObject.LastContact = transformFromObject.LastContact;
            transformToObject.Initialised = transformFromObject.Initialised;
            transformToObject.IsScanning = transformFromObject.IsScanning;
            transformToObject.EnableHealthMonitoring = transformFromObject.EnableHealthMonitoring;
            transformToObject.StartHardwareServices = transformFromObject.StartHardwareServices;
            // A null source list leaves the proxy list unassigned, and null elements are carried
            // over as null.
            if ((transformFromObject.RecentModules != null))
            {
                transformToObject.RecentModules = new System.Collections.Generic.List<global::Galroro.Services.I2C.Hardware.Proxy.Module>(transformFromObject.RecentModules.Count);
                foreach (global::Galroro.Services.I2C.Hardware.Module inValueRecentModules in transformFromObject.RecentModules)
                {
                    transformToObject.RecentModules.Add(((inValueRecentModules == null) 
                                    ? null
                                    : ((global::Galroro.Services.I2C.Hardware.Proxy.Module)(Transform_Galroro_Services_I2C_Hardware_Module_TO_Galroro_Services_I2C_Hardware_Proxy_Module(inValueRecentModules)))));
                }
            }
            if ((transformFromObject.ModuleTypes != null))
            {
                // Each converted element is cast back from object to the proxy ModuleType. This is
                // safe because the called converter always returns a new proxy ModuleType.
                transformToObject.ModuleTypes = new System.Collections.Generic.List<global::Galroro.Services.I2C.Hardware.Proxy.ModuleType>(transformFromObject.ModuleTypes.Count);
                foreach (global::Galroro.Services.I2C.Hardware.ModuleType inValueModuleTypes in transformFromObject.ModuleTypes)
                {
                    transformToObject.ModuleTypes.Add(((inValueModuleTypes == null) 
                                    ? null
                                    : ((global::Galroro.Services.I2C.Hardware.Proxy.ModuleType)(Transform_Galroro_Services_I2C_Hardware_ModuleType_TO_Galroro_Services_I2C_Hardware_Proxy_ModuleType(inValueModuleTypes)))));
                }
            }
            return transformToObject;
        }
        
        /// <summary>
        /// Converts a proxy read request into the service form. It copies Command and NumBytes and
        /// gives the target its own copy of the Data bytes.
        /// </summary>
        public static object Transform_Galroro_Services_I2C_Hardware_Proxy_GalroroReadDataRequest_TO_Galroro_Services_I2C_Hardware_GalroroReadDataRequest(object transformFrom)
        {
            global::Galroro.Services.I2C.Hardware.GalroroReadDataRequest transformToObject = new global::Galroro.Services.I2C.Hardware.GalroroReadDataRequest();
            global::Galroro.Services.I2C.Hardware.Proxy.GalroroReadDataRequest transformFromObject = (transformFrom as global::Galroro.Services.I2C.Hardware.Proxy.GalroroReadDataRequest);
            transformToObject.Command = transformFromObject.Command;
            // With null Data, the target's Data is not assigned. An empty array yields a new empty
            // array.
            if ((transformFromObject.Data != null))
            {
                // GetLength(0) is the element count of the one-dimensional array, and for bytes
                // this equals the byte count that BlockCopy expects. For example, a 4-element
                // source gives a 4-byte target with all 4 bytes copied.
                transformToObject.Data = new byte[transformFromObject.Data.GetLength(0)];
                // Copies the bytes into the new array, so later changes to either array do not
                // affect the other.
                System.Buffer.BlockCopy(transformFromObject.Data, 0, transformToObject.Data, 0, transformFromObject.Data.GetLength(0));
            }
            // NumBytes is passed through unchanged and is not checked against the length of Data.
            transformToObject.NumBytes = transformFromObject.NumBytes;
            return transformToObject;
        }
        
        /// <summary>
        /// Service-to-proxy mirror of the read request converter, copying the same three fields in
        /// the same way.
        /// </summary>
        public static object Transform_Galroro_Services_I2C_Hardware_GalroroReadDataRequest_TO_Galroro_Services_I2C_Hardware_Proxy_GalroroReadDataRequest(object transformFrom)
        {
            global::Galroro.Services.I2C.Hardware.Proxy.GalroroReadDataRequest transformToObject = new global::Galroro.Services.I2C.Hardware.Proxy.GalroroReadDataRequest();
            global::Galroro.Services.I2C.Hardware.GalroroReadDataRequest transformFromObject = (transformFrom as global::Galroro.Services.I2C.Hardware.GalroroReadDataRequest);
            transformToObject.Command = transformFromObject.Command;
            // As in the other direction, a null Data stays unassigned, and a non-null Data is
            // copied into a fresh array of equal length.
            if ((transformFromObject.Data != null))
            {
                transformToObject.Data = new byte[transformFromObject.Data.GetLength(0)];
                System.Buffer.BlockCopy(transformFromObject.Data, 0, transformToObject.Data, 0, transformFromObject.Data.GetLength(0));
            }
            transformToObject.NumBytes = transformFromObject.NumBytes;
            return transformToObject;
        }
        
        /// <summary>
        /// Converts a proxy Module to a service Module by assigning all nine fields directly.
        /// Module has no lists or arrays, so no nested converter is needed.
        /// </summary>
        public static object Transform_Galroro_Services_I2C_Hardware_Proxy_Module_TO_Galroro_Services_I2C_Hardware_Module(object transformFrom)
        {
            global::Galroro.Services.I2C.Hardware.Module transformToObject = new global::Galroro.Services.I2C.Hardware.Module();
            // A null or wrongly typed argument throws on the next line. Callers in this class only
            // pass non-null list elements.
            global::Galroro.Services.I2C.Hardware.Proxy.Module transformFromObject = (transformFrom as global::Galroro.Services.I2C.Hardware.Proxy.Module);
            transformToObject.Name = transformFromObject.Name;
            transformToObject.ModuleTypeName = transformFromObject.ModuleTypeName;
            transformToObject.ModuleContract = transformFromObject.ModuleContract;
            // The I2C address is passed through without being checked against the owning
            // ModuleType's PossibleI2CAddresses.
            transformToObject.I2CAddress = transformFromObject.I2CAddress;
            transformToObject.Timestamp = transformFromObject.Timestamp;
            transformToObject.ActiveService = transformFromObject.ActiveService;
            transformToObject.WriteCount = transformFromObject.WriteCount;
            transformToObject.ReadCount = transformFromObject.ReadCount;
            transformToObject.ErrorCount = transformFromObject.ErrorCount;
            return transformToObject;
        }
        
        /// <summary>
        /// Service-to-proxy mirror of the Module converter, assigning the same nine fields in the
        /// same order.
        /// </summary>
        public static object Transform_Galroro_Services_I2C_Hardware_Module_TO_Galroro_Services_I2C_Hardware_Proxy_Module(object transformFrom)
        {
            global::Galroro.Services.I2C.Hardware.Proxy.Module transformToObject = new global::Galroro.Services.I2C.Hardware.Proxy.Module();
            global::Galroro.Services.I2C.Hardware.Module transformFromObject = (transformFrom as global::Galroro.Services.I2C.Hardware.Module);
            transformToObject.Name = transformFromObject.Name;
            transformToObject.ModuleTypeName = transformFromObject.ModuleTypeName;
            transformToObject.ModuleContract = transformFromObject.ModuleContract;
            transformToObject.I2CAddress = transformFromObject.I2CAddress;
            transformToObject.Timestamp = transformFromObject.Timestamp;
            transformToObject.ActiveService = transformFromObject.ActiveService;
            transformToObject.WriteCount = transformFromObject.WriteCount;
            transformToObject.ReadCount = transformFromObject.ReadCount;
            transformToObject.ErrorCount = transformFromObject.ErrorCount;
            return transformToObject;
        }
        
        /// <summary>
        /// Converts a proxy ModuleType to the service form. It copies Name, Type and
        /// ModuleContract, duplicates the address bytes, and converts each entry in Tests.
        /// </summary>
        public static object Transform_Galroro_Services_I2C_Hardware_Proxy_ModuleType_TO_Galroro_Services_I2C_Hardware_ModuleType(object transformFrom)
        {
            global::Galroro.Services.I2C.Hardware.ModuleType transformToObject = new global::Galroro.Services.I2C.Hardware.ModuleType();
            global::Galroro.Services.I2C.Hardware.Proxy.ModuleType transformFromObject = (transformFrom as global::Galroro.Services.I2C.Hardware.Proxy.ModuleType);
            transformToObject.Name = transformFromObject.Name;
            transformToObject.Type = transformFromObject.Type;
            // Applies the same array rule as Data: a null array leaves the target unassigned, and
            // otherwise a new array of equal length is filled with BlockCopy.
            if ((transformFromObject.PossibleI2CAddresses != null))
            {
                transformToObject.PossibleI2CAddresses = new byte[transformFromObject.PossibleI2CAddresses.GetLength(0)];
                System.Buffer.BlockCopy(transformFromObject.PossibleI2CAddresses, 0, transformToObject.PossibleI2CAddresses, 0, transformFromObject.PossibleI2CAddresses.GetLength(0));
            }
            transformToObject.ModuleContract = transformFromObject.ModuleContract;
            // Tests is rebuilt element by element through the Test converter. A null list is
            // skipped, and null entries stay null.
            if ((transformFromObject.Tests != null))
            {
                transformToObject.Tests = new System.Collections.Generic.List<global::Galroro.Services.I2C.Hardware.Test>(transformFromObject.Tests.Count);
                foreach (global::Galroro.Services.I2C.Hardware.Proxy.Test inValueTests in transformFromObject.Tests)
                {
                    // Each non-null Test becomes a new service Test holding the same register
                    // address and bounds.
                    transformToObject.Tests.Add(((inValueTests == null) 
                                    ? null
                                    : ((global::Galroro.Services.I2C.Hardware.Test)(Transform_Galroro_Services_I2C_Hardware_Proxy_Test_TO_Galroro_Services_I2C_Hardware_Test(inValueTests)))));
                }
            }
            return transformToObject;
        }
        
        /// <summary>
        /// Service-to-proxy mirror of the ModuleType converter. The address bytes are copied and
        /// Tests are rebuilt through the service-to-proxy Test converter.
        /// </summary>
        public static object Transform_Galroro_Services_I2C_Hardware_ModuleType_TO_Galroro_Services_I2C_Hardware_Proxy_ModuleType(object transformFrom)
        {
            global::Galroro.Services.I2C.Hardware.Proxy.ModuleType transformToObject = new global::Galroro.Services.I2C.Hardware.Proxy.ModuleType();
            global::Galroro.Services.I2C.Hardware.ModuleType transformFromObject = (transformFrom as global::Galroro.Services.I2C.Hardware.ModuleType);
            transformToObject.Name = transformFromObject.Name;
            transformToObject.Type = transformFromObject.Type;
            // For example, three possible addresses produce a new three-byte array with the same
            // values in the same order.
            if ((transformFromObject.PossibleI2CAddresses != null))
            {
                transformToObject.PossibleI2CAddresses = new byte[transformFromObject.PossibleI2CAddresses.GetLength(0)];
                System.Buffer.BlockCopy(transformFromObject.PossibleI2CAddresses, 0, transformToObject.PossibleI2CAddresses, 0, transformFromObject.PossibleI2CAddresses.GetLength(0));
            }
            transformToObject.ModuleContract = transformFromObject.ModuleContract;
            // Capacity is preset to the source count, and null Tests entries are kept in place.
            if ((transformFromObject.Tests != null))
            {
                transformToObject.Tests = new System.Collections.Generic.List<global::Galroro.Services.I2C.Hardware.Proxy.Test>(transformFromObject.Tests.Count);
                foreach (global::Galroro.Services.I2C.Hardware.Test inValueTests in transformFromObject.Tests)
                {
                    transformToObject.Tests.Add(((inValueTests == null) 
                                    ? null
                                    : ((global::Galroro.Services.I2C.Hardware.Proxy.Test)(Transform_Galroro_Services_I2C_Hardware_Test_TO_Galroro_Services_I2C_Hardware_Proxy_Test(inValueTests)))));
                }
            }
            return transformToObject;
        }
        
        /// <summary>
        /// Converts a proxy Test into a service Test by assigning its three fields. MinValue and
        /// MaxValue are not compared or reordered.
        /// </summary>
        public static object Transform_Galroro_Services_I2C_Hardware_Proxy_Test_TO_Galroro_Services_I2C_Hardware_Test(object transformFrom)
        {
            global::Galroro.Services.I2C.Hardware.Test transformToObject = new global::Galroro.Services.I2C.Hardware.Test();
            global::Galroro.Services.I2C.Hardware.Proxy.Test transformFromObject = (transformFrom as global::Galroro.Services.I2C.Hardware.Proxy.Test);
            transformToObject.RegisterAddress = transformFromObject.RegisterAddress;
            transformToObject.MinValue = transformFromObject.MinValue;
            transformToObject.MaxValue = transformFromObject.MaxValue;
            return transformToObject;
        }
        
        /// <summary>
        /// Service-to-proxy mirror of the Test converter, the innermost step in the chain from
        /// StateType through ModuleType.
        /// </summary>
        public static object Transform_Galroro_Services_I2C_Hardware_Test_TO_Galroro_Services_I2C_Hardware_Proxy_Test(object transformFrom)
        {
            global::Galroro.Services.I2C.Hardware.Proxy.Test transformToObject = new global::Galroro.Services.I2C.Hardware.Proxy.Test();
            // Like every converter here, this one throws NullReferenceException on the next line
            // when the argument is null or of another type.
            global::Galroro.Services.I2C.Hardware.Test transformFromObject = (transformFrom as global::Galroro.Services.I2C.Hardware.Test);
            transformToObject.RegisterAddress = transformFromObject.RegisterAddress;
            transformToObject.MinValue = transformFromObject.MinValue;
            transformToObject.MaxValue = transformFromObject.MaxValue;
            return transformToObject;
        }
    }
}
