#pragma warning disable 1591

namespace Galroro.Services.SD21.SonarPan.Proxy
{
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.ServiceModel.Dssp;
    using Microsoft.Dss.ServiceModel.DsspServiceBase;
    using Microsoft.Robotics.Services.Drive.Proxy;
    using Microsoft.Robotics.Services.Encoder.Proxy;
    using Microsoft.Robotics.Services.Motor.Proxy;
    using PhysicalModel = Microsoft.Robotics.PhysicalModel.Proxy;
    using sonarpan = Galroro.Services.SD21.SonarPan.Proxy;
    using submgr = Microsoft.Dss.Services.SubscriptionManager;
    using System.Xml.Serialization;
    using W3C.Soap;
    using System.ComponentModel;

    /// <summary>
    /// SD21SonarPan Get Operation
    /// </summary>
    [XmlType(IncludeInSchema=false)]
    public class Get : Get<GetRequestType, PortSet<SD21SonarPanState, Fault>>
    {
        /// <summary>
        /// SD21SonarPan Get Operation
        /// </summary>
        public Get()
            : 
                base()
        {
        }
        
        /// <summary>
        /// SD21SonarPan Get Operation
        /// </summary>
        public Get(GetRequestType body)
            : 
                base(body)
        {
        }
        
        /// <summary>
        /// SD21SonarPan Get Operation
        /// </summary>
        public Get(GetRequestType body, PortSet<SD21SonarPanState, Fault> responsePort)
            : 
                base(body, responsePort)
        {
        }
    }
    
    /// <summary>
    /// SD21SonarPan Replace Operation
    /// </summary>
    [XmlType(IncludeInSchema=false)]
    public class Replace : Replace<SD21SonarPanState, PortSet<DefaultReplaceResponseType, Fault>>
    {
        /// <summary>
        /// SD21SonarPan Replace Operation
        /// </summary>
        public Replace()
            : 
                base()
        {
        }
        
        /// <summary>
        /// SD21SonarPan Replace Operation
        /// </summary>
        public Replace(SD21SonarPanState body)
            : 
                base(body)
        {
        }
        
        /// <summary>
        /// SD21SonarPan Replace Operation
        /// </summary>
        public Replace(SD21SonarPanState body, PortSet<DefaultReplaceResponseType, Fault> responsePort)
            : 
                base(body, responsePort)
        {
        }
    }
    
    /// <summary>
    /// Set Hardware Identifiers Operation
    /// </summary>
    [DisplayName("SetHardwareIdentifiers")]
    [Description("The list of Generic Sonars to listen for.")]
    [XmlType(IncludeInSchema=false)]
    public class SetHardwareIdentifiers : Update<SetHardwareIdentifiersRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// Set Hardware Identifiers Operation
        /// </summary>
        public SetHardwareIdentifiers()
            : 
                base()
        {
        }
        
        /// <summary>
        /// Set Hardware Identifiers Operation
        /// </summary>
        public SetHardwareIdentifiers(SetHardwareIdentifiersRequest body)
            : 
                base(body)
        {
        }
        
        /// <summary>
        /// Set Hardware Identifiers Operation
        /// </summary>
        public SetHardwareIdentifiers(SetHardwareIdentifiersRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort)
            : 
                base(body, responsePort)
        {
        }
    }
    
    /// <summary>
    /// SetServoPose Operation
    /// </summary>
    [DisplayName("SetServoPose")]
    [Description("The Pose of the center of rotation with respect to the robot's Pose")]
    [XmlType(IncludeInSchema=false)]
    public class SetServoPose : Update<SetServoPoseRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// SetServoPose Operation
        /// </summary>
        public SetServoPose()
            : 
                base()
        {
        }
        
        /// <summary>
        /// SetServoPose Operation
        /// </summary>
        public SetServoPose(SetServoPoseRequest body)
            : 
                base(body)
        {
        }
        
        /// <summary>
        /// SetServoPose Operation
        /// </summary>
        public SetServoPose(SetServoPoseRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort)
            : 
                base(body, responsePort)
        {
        }
    }

    /// <summary>
    /// SetPanConfig Operation
    /// </summary>
    [DisplayName("SetPanConfig")]
    [Description("Defines the servo movement.")]
    [XmlType(IncludeInSchema = false)]
    public class SetPanConfig : Update<SetPanConfigRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// SetPanConfig Operation
        /// </summary>
        public SetPanConfig()
            :
            base()
        {
        }

        /// <summary>
        /// SetPanConfig Operation
        /// </summary>
        public SetPanConfig(SetPanConfigRequest body)
            :
            base(body)
        {
        }

        /// <summary>
        /// SetPanConfig Operation
        /// </summary>
        public SetPanConfig(SetPanConfigRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort)
            :
            base(body, responsePort)
        {
        }
    }
    /// <summary>
    /// Operation Enable for service types.
    /// </summary>
    [DisplayName("Enable")]
    [Description("Description of the Enable Method")]
    [XmlType(IncludeInSchema=false)]
    public class Enable : Update<EnableRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// Operation Enable for service types.
        /// </summary>
        public Enable()
            : 
                base()
        {
        }
        
        /// <summary>
        /// Operation Enable for service types.
        /// </summary>
        public Enable(EnableRequest body)
            : 
                base(body)
        {
        }
        
        /// <summary>
        /// Operation Enable for service types.
        /// </summary>
        public Enable(EnableRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort)
            : 
                base(body, responsePort)
        {
        }
    }
    
    /// <summary>
    /// Set Draw Scale Operation
    /// </summary>
    [DisplayName("SetDrawScale")]
    [Description("The scale of the image.")]
    [XmlType(IncludeInSchema=false)]
    public class SetDrawScale : Update<SetDrawScaleRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// Set Draw Scale Operation
        /// </summary>
        public SetDrawScale()
            : 
                base()
        {
        }
        
        /// <summary>
        /// Set Draw Scale Operation
        /// </summary>
        public SetDrawScale(SetDrawScaleRequest body)
            : 
                base(body)
        {
        }
        
        /// <summary>
        /// Set Draw Scale Operation
        /// </summary>
        public SetDrawScale(SetDrawScaleRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort)
            : 
                base(body, responsePort)
        {
        }
    }
}
#pragma warning restore 1591
