/*
 * Defines two update messages, one that sets a list of sonar hardware identifiers and one that
 * sets a servo pose, together with the pan service's state and a per-sonar buffer type. Each
 * message offers three ways to build it: a bare constructor, a ready request body, or the raw
 * value, which is wrapped in a new request body. The state gathers pan settings, a single set of
 * reading arrays, an output identifier with its SonarState, and two lists: the SonarBuffer entries
 * and the hardware identifiers. Nothing in these types keeps those lists in step or checks any
 * value.
 */
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Core.DsspHttp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using W3C.Soap;
using Microsoft.Robotics.PhysicalModel.Proxy;
using Microsoft.Robotics.Services.Sonar.Proxy;

namespace Galroro.Services.SD21.SonarPan
{
    #region Service Operation Port Messages

    /// <summary>
    /// The list of Generic Sonars to listen for.
    /// </summary>
    [DisplayName("SetHardwareIdentifiers")]
    [Description("The list of Generic Sonars to listen for.")]
    public class SetHardwareIdentifiers : Update<SetHardwareIdentifiersRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public SetHardwareIdentifiers() { }
        public SetHardwareIdentifiers(SetHardwareIdentifiersRequest setHardwareIdentifiersRequest) : base(setHardwareIdentifiersRequest) { }
        /// <summary>
        /// This overload builds the request body from the raw list, so callers need not create
        /// SetHardwareIdentifiersRequest themselves.
        /// </summary>
        public SetHardwareIdentifiers(List<int> hardwareIdentifiers) : base(new SetHardwareIdentifiersRequest(hardwareIdentifiers)) { }
    }


    /// <summary>
    /// Request body for the SetHardwareIdentifiers message
    /// </summary>
    [DataContract]
    [Description("Request body for the SetHardwareIdentifiers message")]
    public class SetHardwareIdentifiersRequest
    {
        /// <summary>
        /// Null when the parameterless constructor is used.
        /// </summary>
        private List<int> _hardwareIdentifiers;

        /// <summary>
        /// (List<int>) A comma separated list of hardware identifiers to subscribe to.
        /// </summary>
        [DataMember]
        [Description("(List<int>) A comma separated list of hardware identifiers to subscribe to.")]
        public List<int> HardwareIdentifiers
        {
            get { return _hardwareIdentifiers; }
            set { _hardwareIdentifiers = value; }
        }
        /// <summary>
        /// Leaves HardwareIdentifiers null, so a handler must treat a missing list as a possible
        /// input.
        /// </summary>
        public SetHardwareIdentifiersRequest() { }
        public SetHardwareIdentifiersRequest(List<int> hardwareIdentifiers)
        {
            // The caller's list is stored by reference, not copied, so later edits to it by the
            // caller show through this request.
            HardwareIdentifiers = hardwareIdentifiers;
        }
    }

    /// <summary>
    /// The Pose of the center of rotation with respect to the robot's Pose
    /// </summary>
    [DisplayName("SetServoPose")]
    [Description("The Pose of the center of rotation with respect to the robot's Pose")]
    public class SetServoPose : Update<SetServoPoseRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public SetServoPose() { }
        public SetServoPose(SetServoPoseRequest setServoPoseRequest) : base(setServoPoseRequest) { }
        /// <summary>
        /// Wraps the pose in a new SetServoPoseRequest.
        /// </summary>
        public SetServoPose(Pose servoPose) : base(new SetServoPoseRequest(servoPose)) { }
    }

    /// <summary>
    /// Request body for the SetServoPose message
    /// </summary>
    [DataContract]
    [Description("Request body for the SetServoPose message")]
    public class SetServoPoseRequest
    {
        /// <summary>
        /// Starts at the default for Pose until a value is set.
        /// </summary>
        private Pose _servoPose;

        /// <summary>
        /// Description of ServoPose
        /// </summary>
        [DataMember]
        [Description("Description of ServoPose")]
        public Pose ServoPose
        {
            get { return _servoPose; }
            set { _servoPose = value; }
        }
        /// <summary>
        /// Leaves ServoPose at its default.
        /// </summary>
        public SetServoPoseRequest() { }
        public SetServoPoseRequest(Pose servoPose)
        {
            ServoPose = servoPose;
        }
    }
    #endregion


    /// <summary>
    /// SD21 SonarPan State
    /// </summary>
    [DataContract]
    public class SD21SonarPanState
    {
        // Internal State Variables
        private DateTime _timestamp;
        /// <summary>
        /// Like Timestamp, these stay at DateTime.MinValue until assigned.
        /// </summary>
        private DateTime _starttime;
        private DateTime _endtime;

        /// <summary>
        /// These names and types match the members of SetPanConfigRequest. No check here keeps
        /// MinPulseWidth at or below MaxPulseWidth.
        /// </summary>
        private int _panTime;
        private int _minPulseWidth;
        private int _maxPulseWidth;

        /// <summary>
        /// Both arrays are null until assigned, and nothing ties their lengths together.
        /// </summary>
        private int[] _distanceMeasurements;
        private DateTime[] _timestamps;

        private bool _panningRight;

        /// <summary>
        /// Defaults to 0 until set, which is itself a channel number, so it cannot show that no
        /// channel was configured.
        /// </summary>
        private int _servoChannel;
        private double _drawScale;

        private Pose _servoPose;
        private bool _enabled;

        /// <summary>
        /// The output identifier and SonarState are kept apart from the per-sonar buffers, and
        /// nothing here ties them to any entry of Sonars.
        /// </summary>
        private int _outputHardwareIdentifier;
        private SonarState _outputSonarState;

        /// <summary>
        /// Two independent lists: nothing here keeps Sonars and HardwareIdentifiers the same length
        /// or in matching order, and both are null until assigned.
        /// </summary>
        private List<SonarBuffer> _sonars;
        private List<int> _hardwareIdentifiers;

        /// <summary>
        /// All readings and positions
        /// </summary>
        [DataMember]
        public SonarState SonarState
        {
            // Returns the stored object itself, not a copy.
            get { return _outputSonarState; }
            set { _outputSonarState = value; }
        }

        /// <summary>
        /// Plain int with no check, 0 until set.
        /// </summary>
        [DataMember]
        public int OutputHardwareIdentifier
        {
            get { return _outputHardwareIdentifier; }
            set { _outputHardwareIdentifier = value; }
        }

        /// <summary>
        /// Enabled
        /// </summary>
        [DataMember]
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }


        /// <summary>
        /// Distance Measurements
        /// </summary>
        [DataMember]
        public int[] DistanceMeasurements
        {
            get { return _distanceMeasurements; }
            set { _distanceMeasurements = value; }
        }


        /// <summary>
        /// Timestamps
        /// </summary>
        [DataMember]
        public DateTime[] Timestamps
        {
            get { return _timestamps; }
            set { _timestamps = value; }
        }


        /// <summary>
        /// Timestamp
        /// </summary>
        [DataMember]
        public DateTime Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }


        /// <summary>
        /// StartTime
        /// </summary>
        [DataMember]
        public DateTime StartTime
        {
            get { return _starttime; }
            set { _starttime = value; }
        }


        /// <summary>
        /// EndTime
        /// </summary>
        [DataMember]
        public DateTime EndTime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }


        /// <summary>
        /// Panning Right?
        /// </summary>
        [DataMember]
        public bool PanningRight
        {
            get { return _panningRight; }
            set { _panningRight = value; }
        }

        /// <summary>
        /// Pan Time
        /// </summary>
        [DataMember]
        public int PanTime
        {
            get { return _panTime; }
            set { _panTime = value; }
        }


        /// <summary>
        /// Minimum PulseWidth of Servo
        /// </summary>
        [DataMember]
        public int MinPulseWidth
        {
            get { return _minPulseWidth; }
            set { _minPulseWidth = value; }
        }


        /// <summary>
        /// Maximum PulseWidth of Servo
        /// </summary>
        [DataMember]
        public int MaxPulseWidth
        {
            get { return _maxPulseWidth; }
            set { _maxPulseWidth = value; }
        }


        /// <summary>
        /// What Pan Servo Channel is used
        /// </summary>
        [DataMember]
        public int ServoChannel
        {
            get { return _servoChannel; }
            set { _servoChannel = value; }
        }


        /// <summary>
        /// Scale at which to draw sonar triangle 
        /// </summary>
        [DataMember]
        public double DrawScale
        {
            get { return _drawScale; }
            set { _drawScale = value; }
        }

        /// <summary>
        /// Pose of the servo's center of rotation
        /// </summary>
        [DataMember]
        public Pose ServoPose
        {
            get { return _servoPose; }
            set { _servoPose = value; }
        }

        /// <summary>
        /// The getter returns the live list, so adding or removing entries changes this state
        /// directly.
        /// </summary>
        [DataMember]
        public List<SonarBuffer> Sonars
        {
            get { return _sonars; }
            set { _sonars = value; }
        }

        /// <summary>
        /// Returned by reference like Sonars; the same type as
        /// SetHardwareIdentifiersRequest.HardwareIdentifiers.
        /// </summary>
        [DataMember]
        public List<int> HardwareIdentifiers
        {
            get { return _hardwareIdentifiers; }
            set { _hardwareIdentifiers = value; }
        }
    }


    /// <summary>
    /// Holds one sonar's last SonarState, a flag, and its own reading arrays; with no constructor,
    /// the references start null and Subscribed starts false.
    /// </summary>
    [DataContract]
    public class SonarBuffer
    {
        SonarState _state;
        int[] _distanceMeasurements;
        DateTime[] _timestamps;
        /// <summary>
        /// Defaults to false, so a newly made buffer reads as not subscribed until set.
        /// </summary>
        bool _subscribed;

        [DataMember]
        public bool Subscribed
        {
            get { return _subscribed; }
            set { _subscribed = value; }
        }

        /// <summary>
        /// Null until a SonarState is assigned, so readers must check it first.
        /// </summary>
        [DataMember]
        public SonarState State
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// Returned by reference; element writes go straight into this buffer.
        /// </summary>
        [DataMember]
        public int[] DistanceMeasurements
        {
            get { return _distanceMeasurements; }
            set { _distanceMeasurements = value; }
        }

        [DataMember]
        public DateTime[] Timestamps
        {
            get { return _timestamps; }
            set { _timestamps = value; }
        }
    }
}
