using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Core.DsspHttp;
using System.ComponentModel;
using W3C.Soap;
using Microsoft.Robotics.PhysicalModel.Proxy;

namespace Galroro.Services.SD21.Services
{
    /// <summary>
    /// SD21 SonarPanTilt Contract class
    /// </summary>
    public sealed class Contract
    {
        /// <summary>
        /// A well known URI is used as the unique identifier for the service. <br/>
        /// This URI is used in config files for service startup
        /// </summary>
        public const string Identifier = "http://www.robot-electronics.co.uk/2006/10/sd21sonarpantilt.html";
    }


    #region Service Operations Port

    /// <summary>
    /// SD21 SonarPanTilt Operations
    /// </summary>
    public class SD21SonarPanTiltOperations : PortSet<
        DsspDefaultLookup, 
        DsspDefaultDrop,
        Get,
        Replace,
        StartPan,
        EndPan,
        HttpGet,
        HttpPost>
    {
    }
    #endregion

    #region Service Operation Port Messages

    /// <summary>
    /// SD21 SonarPanTilt Get Request
    /// </summary>
    public class Get : Get<GetRequestType, PortSet<SD21SonarPanTiltState, Fault>>
    {
    }


    /// <summary>
    /// SD21 SonarPanTilt Replace Request
    /// </summary>
    public class Replace : Replace<SD21SonarPanTiltState, PortSet<DefaultReplaceResponseType, Fault>>
    {
    }

    /// <summary>
    /// Internal Message that starts a pan
    /// </summary>
    [Description("Internal Message that starts a pan")]
    public class StartPan : Submit<StartPanRequest, PortSet<DefaultSubmitResponseType, Fault>>
    {
        /// <summary>
        /// The body is created in the constructor so the message can be posted without a caller
        /// building an empty request.
        /// </summary>
        public StartPan() : 
            base() { this.Body = new StartPanRequest(); }
    }

    /// <summary>
    /// Internal message that ends a pan and start the next one
    /// </summary>
    [Description("Internal message that ends a pan and start the next one")]
    public class EndPan : Submit<EndPanRequest, PortSet<DefaultSubmitResponseType, Fault>>
    {
        /// <summary>
        /// EndPan is the message that closes one sweep and triggers the next, so the pan keeps
        /// cycling as long as these are posted.
        /// </summary>
        public EndPan() :
            base() { this.Body = new EndPanRequest(); }
    }


    /// <summary>
    /// The body of the StartPan method
    /// </summary>
    [DataContract]
    [Description("The body of the StartPan method")]
    public class StartPanRequest
    {
    }


    /// <summary>
    /// The body of the EndPan method
    /// </summary>
    [DataContract]
    [Description("The body of the EndPan method")]
    public class EndPanRequest
    {
    }



    #endregion
}
