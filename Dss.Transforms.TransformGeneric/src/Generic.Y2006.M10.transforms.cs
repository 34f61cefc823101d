/*
 * Converts I2C protocol messages between two parallel sets of types, one in the Proxy namespace
 * and one without it, by building a fresh instance of the other type and copying fields across.
 * Each message type has a pair of static methods, one for each direction. Register passes every
 * method to the inherited registration calls: proxy-to-source conversions go to AddProxyTransform
 * and source-to-proxy ones to AddSourceTransform. The static constructor calls Register, so
 * registration runs before the class is first used. Byte arrays are copied into new arrays rather
 * than shared, so changing the output's Data leaves the input's array untouched.
 */
using System;
using dssp = Microsoft.Dss.Core.DsspHttp;
using proxyProtocol = Generic.Protocols.I2C.Proxy;
using Microsoft.Dss.Core.Attributes;

namespace Dss.Transforms.TransformGeneric
{
    /// <summary>
    /// Inherits AddProxyTransform and AddSourceTransform from TransformBase, which Register uses to
    /// publish the conversion methods.
    /// </summary>
    public class Transforms : Microsoft.Dss.Core.Transforms.TransformBase
    {
        /// <summary>
        /// Takes the input as object so it matches the Transform delegate, then casts it with as; a
        /// null input or one of another type makes i null, and reading its fields then throws
        /// NullReferenceException.
        /// </summary>
        public static object Transform_Generic_Protocols_I2C_Proxy_GenericI2CState_TO_Generic_Protocols_I2C_GenericI2CState(object transformFrom)
        {
            Generic.Protocols.I2C.GenericI2CState transformTo = new Generic.Protocols.I2C.GenericI2CState();

            Generic.Protocols.I2C.Proxy.GenericI2CState i = transformFrom as Generic.Protocols.I2C.Proxy.GenericI2CState;

            // Description is the only member carried over between the two state types.
            transformTo.Description = i.Description;
            return transformTo;
        }

        /// <summary>
        /// Mirror of the method above, converting service state back to proxy state by copying the
        /// same single field.
        /// </summary>
        public static object Transform_Generic_Protocols_I2C_GenericI2CState_TO_Generic_Protocols_I2C_Proxy_GenericI2CState(object transformFrom)
        {
            Generic.Protocols.I2C.Proxy.GenericI2CState transformTo = new Generic.Protocols.I2C.Proxy.GenericI2CState();

            Generic.Protocols.I2C.GenericI2CState i = transformFrom as Generic.Protocols.I2C.GenericI2CState;

            transformTo.Description = i.Description;
            return transformTo;
        }

        /// <summary>
        /// Copies all three request fields, so a read of NumBytes bytes from RegisterAddress on
        /// device I2CAddress keeps the same meaning on the other side.
        /// </summary>
        public static object Transform_Generic_Protocols_I2C_Proxy_ReadDataRequest_TO_Generic_Protocols_I2C_ReadDataRequest(object transformFrom)
        {
            Generic.Protocols.I2C.ReadDataRequest transformTo = new Generic.Protocols.I2C.ReadDataRequest();

            Generic.Protocols.I2C.Proxy.ReadDataRequest i = transformFrom as Generic.Protocols.I2C.Proxy.ReadDataRequest;

            transformTo.I2CAddress = i.I2CAddress;
            transformTo.RegisterAddress = i.RegisterAddress;
            transformTo.NumBytes = i.NumBytes;
            return transformTo;
        }

        /// <summary>
        /// Reverse of the method above with the same three fields.
        /// </summary>
        public static object Transform_Generic_Protocols_I2C_ReadDataRequest_TO_Generic_Protocols_I2C_Proxy_ReadDataRequest(object transformFrom)
        {
            Generic.Protocols.I2C.Proxy.ReadDataRequest transformTo = new Generic.Protocols.I2C.Proxy.ReadDataRequest();

            Generic.Protocols.I2C.ReadDataRequest i = transformFrom as Generic.Protocols.I2C.ReadDataRequest;

            transformTo.I2CAddress = i.I2CAddress;
            transformTo.RegisterAddress = i.RegisterAddress;
            transformTo.NumBytes = i.NumBytes;
            return transformTo;
        }

        /// <summary>
        /// Converts proxy return data to the service type by deep-copying its byte array.
        /// </summary>
        public static object Transform_Generic_Protocols_I2C_Proxy_ReturnData_TO_Generic_Protocols_I2C_ReturnData(object transformFrom)
       {
           Generic.Protocols.I2C.ReturnData transformTo = new Generic.Protocols.I2C.ReturnData();
           Generic.Protocols.I2C.Proxy.ReturnData i = transformFrom as Generic.Protocols.I2C.Proxy.ReturnData;

            // A null Data skips the copy, so the output keeps whatever Data value its constructor
            // gave it instead of failing.
            if (i.Data != null)
            {
                // For a one-dimensional array GetLength(0) is its length; a 4-byte input allocates
                // byte[4] and BlockCopy copies bytes 0 to 3 from offset 0, while an empty input
                // yields an empty array.
                transformTo.Data = new byte[i.Data.GetLength(0)];
                Buffer.BlockCopy(i.Data, 0, transformTo.Data, 0, i.Data.GetLength(0));
            }
            return transformTo;
       }

        /// <summary>
        /// Same array copy as the method above, in the service-to-proxy direction.
        /// </summary>
        public static object Transform_Generic_Protocols_I2C_ReturnData_TO_Generic_Protocols_I2C_Proxy_ReturnData(object transformFrom)
        {
           Generic.Protocols.I2C.Proxy.ReturnData transformTo = new Generic.Protocols.I2C.Proxy.ReturnData();
           Generic.Protocols.I2C.ReturnData i = transformFrom as Generic.Protocols.I2C.ReturnData;
            if (i.Data != null)
            {
                transformTo.Data = new byte[i.Data.GetLength(0)];
                Buffer.BlockCopy(i.Data, 0, transformTo.Data, 0, i.Data.GetLength(0));
            }
            return transformTo;
        }

       /// <summary>
       /// Copies both address fields directly, then gives Data its own array so the output does not
       /// share the input's buffer.
       /// </summary>
       public static object Transform_Generic_Protocols_I2C_Proxy_WriteDataRequest_TO_Generic_Protocols_I2C_WriteDataRequest(object transformFrom)
       {
            Generic.Protocols.I2C.WriteDataRequest transformTo = new Generic.Protocols.I2C.WriteDataRequest();
            Generic.Protocols.I2C.Proxy.WriteDataRequest i = transformFrom as Generic.Protocols.I2C.Proxy.WriteDataRequest;
            transformTo.I2CAddress = i.I2CAddress;
            transformTo.RegisterAddress = i.RegisterAddress;
            // When Data is null only the two addresses are transferred.
            if (i.Data != null)
            {
                transformTo.Data = new byte[i.Data.GetLength(0)];
                Buffer.BlockCopy(i.Data, 0, transformTo.Data, 0, i.Data.GetLength(0));
            }
            return transformTo;
        }

        /// <summary>
        /// Reverse of the method above: addresses are copied directly, and Data gets a new array of
        /// the same length.
        /// </summary>
        public static object Transform_Generic_Protocols_I2C_WriteDataRequest_TO_Generic_Protocols_I2C_Proxy_WriteDataRequest(object transformFrom)
        {
            Generic.Protocols.I2C.Proxy.WriteDataRequest transformTo = new Generic.Protocols.I2C.Proxy.WriteDataRequest();
            Generic.Protocols.I2C.WriteDataRequest i = transformFrom as Generic.Protocols.I2C.WriteDataRequest;
            transformTo.I2CAddress = i.I2CAddress;
            transformTo.RegisterAddress = i.RegisterAddress;
            if (i.Data != null)
            {
                transformTo.Data = new byte[i.Data.GetLength(0)];
                Buffer.BlockCopy(i.Data, 0, transformTo.Data, 0, i.Data.GetLength(0));
            }
            return transformTo;
        }

        /// <summary>
        /// Initializes the <see cref="Transforms"/> class.
        /// </summary>
        static Transforms()
        {
            // This is called automatically by the type loader
            Register();
        }


        /// <summary>
        /// Registers one pair per message type, four pairs in all; each delegate is registered
        /// under the type it accepts as input.
        /// </summary>
        public static void Register()
        {
            #region To and From Generic.Protocols.I2C.Proxy.GenericI2CState

            // The proxy type is the key for the proxy-to-source method, and the line below uses
            // the source type as the key for the opposite direction.
            AddProxyTransform(typeof(Generic.Protocols.I2C.Proxy.GenericI2CState), new Transform(Transform_Generic_Protocols_I2C_Proxy_GenericI2CState_TO_Generic_Protocols_I2C_GenericI2CState));
            AddSourceTransform(typeof(Generic.Protocols.I2C.GenericI2CState), new Transform(Transform_Generic_Protocols_I2C_GenericI2CState_TO_Generic_Protocols_I2C_Proxy_GenericI2CState));

            #endregion
            #region To and From Generic.Protocols.I2C.Proxy.ReadDataRequest

            AddProxyTransform(typeof(Generic.Protocols.I2C.Proxy.ReadDataRequest), new Transform(Transform_Generic_Protocols_I2C_Proxy_ReadDataRequest_TO_Generic_Protocols_I2C_ReadDataRequest));
            AddSourceTransform(typeof(Generic.Protocols.I2C.ReadDataRequest), new Transform(Transform_Generic_Protocols_I2C_ReadDataRequest_TO_Generic_Protocols_I2C_Proxy_ReadDataRequest));

            #endregion
            #region To and From Generic.Protocols.I2C.Proxy.ReturnData

            // ReturnData's pair is the one whose methods copy only the byte array.
            AddProxyTransform(typeof(Generic.Protocols.I2C.Proxy.ReturnData), new Transform(Transform_Generic_Protocols_I2C_Proxy_ReturnData_TO_Generic_Protocols_I2C_ReturnData));
            AddSourceTransform(typeof(Generic.Protocols.I2C.ReturnData), new Transform(Transform_Generic_Protocols_I2C_ReturnData_TO_Generic_Protocols_I2C_Proxy_ReturnData));

            #endregion
            #region To and From Generic.Protocols.I2C.Proxy.WriteDataRequest

            // WriteDataRequest's pair copies both addresses plus a fresh copy of Data.
            AddProxyTransform(typeof(Generic.Protocols.I2C.Proxy.WriteDataRequest), new Transform(Transform_Generic_Protocols_I2C_Proxy_WriteDataRequest_TO_Generic_Protocols_I2C_WriteDataRequest));
            AddSourceTransform(typeof(Generic.Protocols.I2C.WriteDataRequest), new Transform(Transform_Generic_Protocols_I2C_WriteDataRequest_TO_Generic_Protocols_I2C_Proxy_WriteDataRequest));
            #endregion
        }
    }
}
