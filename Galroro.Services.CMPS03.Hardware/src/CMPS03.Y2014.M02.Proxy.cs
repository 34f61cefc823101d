/*
 * Declares a DSS subscribe operation whose reply port accepts either a SubscribeResponseType or a
 * Fault.
 */
namespace Galroro.Services.CMPS03.Hardware
{
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.ServiceModel.Dssp;
    
    using W3C.Soap;
    using System;

    public class Subscribe : Microsoft.Dss.ServiceModel.Dssp.Subscribe<SubscribeRequestType, PortSet<SubscribeResponseType, Fault>> {
        
        /// <summary>
        /// Adds no setup of its own; body and response port come from the base type.
        /// </summary>
        public Subscribe() {
            
        }
    }
}
