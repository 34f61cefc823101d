/*
 * An empty DSS request message with no fields, so its binary form is zero bytes: Serialize writes
 * nothing and Deserialize reads nothing. CopyTo only checks the target's type, and Clone returns
 * this same instance rather than a new one.
 */
#pragma warning disable 1591
namespace Galroro.Services.SD21.Hardware.Proxy
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;
    
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.Core.Attributes;
    
    
    using PartnerType = Microsoft.Dss.ServiceModel.Dssp.PartnerType;
    using ServiceInfoType = Microsoft.Dss.ServiceModel.Dssp.ServiceInfoType;
    using DsspOperation = Microsoft.Dss.ServiceModel.Dssp.DsspOperation;
    
    
    [System.Xml.Serialization.XmlRootAttribute("UpdateBatteryVoltsRequest", Namespace="http://www.robot-electronics.co.uk/2006/10/sd21hardware.html")]
    [Microsoft.Dss.Core.Attributes.DataContract()]
    public class UpdateBatteryVoltsRequest : ICloneable, IDssSerializable
    {
        
        /// <summary>
        /// Throws ArgumentException when target is not an UpdateBatteryVoltsRequest; with no fields
        /// there is nothing else to copy.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target)
        {
            UpdateBatteryVoltsRequest targetAsType = target as UpdateBatteryVoltsRequest;
            if ((targetAsType == null))
            {
                throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            }
        }
        
        /// <summary>
        /// Callers get back the very object they cloned, not a copy.
        /// </summary>
        public virtual object Clone()
        {
            return this;
        }
        
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
        }
        
        /// <summary>
        /// Leaves the reader's position unchanged and returns this instance.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            return this;
        }
    }
}
#pragma warning restore 1591
