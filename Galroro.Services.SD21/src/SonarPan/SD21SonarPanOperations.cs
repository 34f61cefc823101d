using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Core.DsspHttp;
using System.ComponentModel;
using W3C.Soap;
using Microsoft.Robotics.PhysicalModel.Proxy;
using Microsoft.Robotics.Services.Sonar.Proxy;

namespace Galroro.Services.SD21.SonarPan
{
    /// <summary>
    /// SD21 SonarPan Contract class
    /// </summary>
    public sealed class Contract
    {
        /// <summary>
        /// A well known URI is used as the unique identifier for the service. <br/>
        /// This URI is used in config files for service startup
        /// </summary>
        public const string Identifier = "http://www.robot-electronics.co.uk/2006/10/sd21sonarpan.html";
    }

    /// <summary>
    /// SD21 SonarPan Operations
    /// </summary>
    public class SD21SonarPanOperations : PortSet<
        DsspDefaultLookup, 
        DsspDefaultDrop,
        Get,
        Replace,
        HttpGet,
        HttpPost,
        SetHardwareIdentifiers,
        SetServoPose,
        SetPanConfig,
        Enable,
        SetDrawScale>
    {
    }

    /// <summary>
    /// Internal Global Operations
    /// </summary>
    public class InternalOperations : PortSet<SubscribeToSonars, StartPan, EndPan>
    {
    }

    /// <summary>
    /// Subscribe Message
    /// </summary>
    [DataContract()]
    public class SubscribeToSonars
    {
    }

    /// <summary>
    /// SD21 SonarPan Get Request
    /// </summary>
    public class Get : Get<GetRequestType, PortSet<SD21SonarPanState, Fault>>
    {
    }

    /// <summary>
    /// SD21 SonarPan Replace Request
    /// </summary>
    public class Replace : Replace<SD21SonarPanState, PortSet<DefaultReplaceResponseType, Fault>>
    {
    }


    /// <summary>
    /// Internal Message that starts a pan
    /// </summary>
    [Description("Internal Message that starts a pan")]
    public class StartPan : Submit<StartPanRequest, PortSet<DefaultSubmitResponseType, Fault>>
    {
        /// <summary>
        /// The body is created here so the internal port can post the message with no arguments.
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
        /// Posting EndPan closes the current sweep and starts the next one, which keeps the pan
        /// looping.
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


    /// <summary>
    /// Description of the Enable Method
    /// </summary>    
    [DisplayName("Enable")]
    [Description("Description of the Enable Method")]
    public class Enable : Update<EnableRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// The parameterless constructor leaves Body null; it exists for serialization, so callers
        /// should use one of the others.
        /// </summary>
        public Enable() { }
        public Enable(EnableRequest enableRequest) : base(enableRequest) { }
        /// <summary>
        /// Convenience overload that wraps the flag in a new request body.
        /// </summary>
        public Enable(bool enabled) : base(new EnableRequest(enabled)) { }
    }

    /// <summary>
    /// Request body for the Enable message
    /// </summary>
    [DataContract]
    [Description("Request body for the Enable message")]
    public class EnableRequest
    {
        /// <summary>
        /// When false, the service neither pans nor forwards sonar messages, as the member
        /// description states.
        /// </summary>
        private bool _enabled;

        /// <summary>
        /// Enables the service to pan and forward sonar messages
        /// </summary>
        [DataMember]
        [Description("Enables the service to pan and forward sonar messages")]
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }
        /// <summary>
        /// Needed for the data contract serializer; Enabled defaults to false.
        /// </summary>
        public EnableRequest() { }
        public EnableRequest(bool enabled)
        {
            Enabled = enabled;
        }
    }

  
    /// <summary>
    /// Defines the servo movement.
    /// </summary>
    [DisplayName("SetPanConfig")]
    [Description("Defines the servo movement.")]
    public class SetPanConfig : Update<SetPanConfigRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// Leaves Body null; kept for serialization, and a posted message built this way carries no
        /// settings.
        /// </summary>
        public SetPanConfig() { }
        public SetPanConfig(SetPanConfigRequest setPanConfigRequest) : base(setPanConfigRequest) { }
        /// <summary>
        /// Arguments are passed straight through with no range checks, so a channel outside 0-20 or
        /// a pulse width outside the servo's safe range is not rejected here.
        /// </summary>
        public SetPanConfig(int servoChannel, int panTime, int minPulseWidth, int maxPulseWidth) : base(new SetPanConfigRequest(servoChannel, panTime, minPulseWidth, maxPulseWidth)) { }
    }

    /// <summary>
    /// Request body for the SetPanConfig message
    /// </summary>
    [DataContract]
    [Description("Request body for the SetPanConfig message")]
    public class SetPanConfigRequest
    {
        /// <summary>
        /// None of these values is validated in this class; MinPulseWidth is not checked against
        /// MaxPulseWidth either.
        /// </summary>
        private int _servoChannel;
        private int _panTime;
        private int _minPulseWidth;
        private int _maxPulseWidth;

        /// <summary>
        /// (Int 0-20) The SD21 servo channel.
        /// </summary>
        [DataMember]
        [Description("(Int 0-20) The SD21 servo channel.")]
        public int ServoChannel
        {
            get { return _servoChannel; }
            set { _servoChannel = value; }
        }

        /// <summary>
        /// (Int) The time in miliseconds of a complete pan.
        /// </summary>
        [DataMember]
        [Description("(Int) The time in miliseconds of a complete pan.")]
        public int PanTime
        {
            get { return _panTime; }
            set { _panTime = value; }
        }

        /// <summary>
        /// (Int) The minimum value of the pulse width. Below 800 might break your servo.
        /// </summary>
        [DataMember]
        [Description("(Int) The minimum value of the pulse width. Below 800 might break your servo.")]
        public int MinPulseWidth
        {
            get { return _minPulseWidth; }
            set { _minPulseWidth = value; }
        }

        /// <summary>
        /// (Int) The maximum value of the pulse width. Above 2200 might break your servo.
        /// </summary>
        [DataMember]
        [Description("(Int) The maximum value of the pulse width. Above 2200 might break your servo.")]
        public int MaxPulseWidth
        {
            get { return _maxPulseWidth; }
            set { _maxPulseWidth = value; }
        }

        /// <summary>
        /// Required by the serializer; all fields start at zero, which is not a usable pan
        /// configuration.
        /// </summary>
        public SetPanConfigRequest() { }
        public SetPanConfigRequest(int servoChannel, int panTime, int minPulseWidth, int maxPulseWidth)
        {
            ServoChannel = servoChannel;
            PanTime = panTime;
            MinPulseWidth = minPulseWidth;
            MaxPulseWidth = maxPulseWidth;
        }
    }

    /// <summary>
    /// The scale of the image.
    /// </summary>
    [DisplayName("SetDrawScale")]
    [Description("The scale of the image.")]
    public class SetDrawScale : Update<SetDrawScaleRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// Leaves Body null; kept for serialization.
        /// </summary>
        public SetDrawScale() { }
        public SetDrawScale(SetDrawScaleRequest setDrawScaleRequest) : base(setDrawScaleRequest) { }
        public SetDrawScale(double drawScale) : base(new SetDrawScaleRequest(drawScale)) { }
    }

    /// <summary>
    /// Request body for the SetDrawScale message
    /// </summary>
    [DataContract]
    [Description("Request body for the SetDrawScale message")]
    public class SetDrawScaleRequest
    {
        /// <summary>
        /// No lower bound is enforced, so zero or a negative scale is accepted by this message.
        /// </summary>
        private double _drawScale;

        /// <summary>
        /// (double) The scale at which to draw the image.
        /// </summary>
        [DataMember]
        [Description("(double) The scale at which to draw the image.")]
        public double DrawScale
        {
            get { return _drawScale; }
            set { _drawScale = value; }
        }
        public SetDrawScaleRequest() { }
        public SetDrawScaleRequest(double drawScale)
        {
            DrawScale = drawScale;
        }
    }
}
