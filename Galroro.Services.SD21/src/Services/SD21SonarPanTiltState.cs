/*
 * Holds the serializable settings and readings for a panning and tilting sonar. The outer state
 * keeps pan and tilt limits, servo channels, timing, direction flags and one set of reading
 * arrays. It also keeps a list of PannedSensor entries, each with its own identifier, offsets and
 * arrays. There are no methods and no constructors, so every field starts at its language default
 * (null, 0, false or DateTime.MinValue) until a setter runs, and no setter checks ranges or how
 * one value relates to another.
 */
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Core.DsspHttp;
using System;
using System.Collections.Generic;
using W3C.Soap;
using Microsoft.Robotics.PhysicalModel.Proxy;

namespace Galroro.Services.SD21.Services
{
    /// <summary>
    /// SD21 SonarPanTilt State
    /// </summary>
    [DataContract]
    public class SD21SonarPanTiltState
    {
        // Internal State Variables
        private DateTime _timestamp;
        /// <summary>
        /// These two times and Timestamp stay at DateTime.MinValue until assigned, so a zero-like
        /// date means never set, not a real time.
        /// </summary>
        private DateTime _starttime;
        private DateTime _endtime;

        /// <summary>
        /// Nothing here keeps the minimum at or below the maximum; a caller that swaps them will
        /// see the swap reflected back unchanged.
        /// </summary>
        private int _panTime;
        private int _panMin;
        private int _panMax;
        private int _tiltMin;
        private int _tiltMax;

        /// <summary>
        /// The range is an int but the resolution is a double, so mixing them in arithmetic
        /// promotes to double.
        /// </summary>
        private int _angularRange;
        private double _angularResolution;

        /// <summary>
        /// Both arrays are null until assigned. Nothing here forces them to the same length, so
        /// code that walks them side by side must check both lengths.
        /// </summary>
        private int[] _distanceMeasurements;
        private DateTime[] _timestamps;

        /// <summary>
        /// Both flags start false until set.
        /// </summary>
        private bool _panningRight;
        private bool _tiltingUp;

        /// <summary>
        /// Both channels default to 0, so a state that was never configured points both axes at the
        /// same channel number.
        /// </summary>
        private int _panServoChannel;
        private int _tiltServoChannel;

        private int _hardwareIdentifier;
        private double _maxDistance;
        private double _drawScale;

        private Pose _sonarPose;
        private bool _enabled;
        /// <summary>
        /// Null until assigned, so code that enumerates Sensors must handle null as well as an
        /// empty list.
        /// </summary>
        private List<PannedSensor> _sensors;

        // Public get/set Accessors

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
            // The getter hands back the stored array itself, so writing into its elements changes
            // this state without going through the setter.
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
        /// Tilting Up?
        /// </summary>
        [DataMember]
        public bool TiltingUp
        {
            get { return _tiltingUp; }
            set { _tiltingUp = value; }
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
        /// Pan Minimum value
        /// </summary>
        [DataMember]
        public int PanMin
        {
            get { return _panMin; }
            set { _panMin = value; }
        }


        /// <summary>
        /// Pan Maximum Value
        /// </summary>
        [DataMember]
        public int PanMax
        {
            get { return _panMax; }
            set { _panMax = value; }
        }


        /// <summary>
        /// Tilt Minimum Value
        /// </summary>
        [DataMember]
        public int TiltMin
        {
            get { return _tiltMin; }
            set { _tiltMin = value; }
        }


        /// <summary>
        /// Tilt Maximum Value
        /// </summary>
        [DataMember]
        public int TiltMax
        {
            get { return _tiltMax; }
            set { _tiltMax = value; }
        }


        /// <summary>
        /// Angular range of sonar pan
        /// </summary>
        [DataMember]
        public int AngularRange
        {
            get { return _angularRange; }
            set { _angularRange = value; }
        }


        /// <summary>
        /// Angular Resolution
        /// </summary>
        [DataMember]
        public double AngularResolution
        {
            get { return _angularResolution; }
            set { _angularResolution = value; }
        }


        /// <summary>
        /// What Pan Servo Channel is used
        /// </summary>
        [DataMember]
        public int PanServoChannel
        {
            get { return _panServoChannel; }
            set { _panServoChannel = value; }
        }


        /// <summary>
        /// What Tilt Servo Channel is used
        /// </summary>
        [DataMember]
        public int TiltServoChannel
        {
            get { return _tiltServoChannel; }
            set { _tiltServoChannel = value; }
        }


        /// <summary>
        /// Hardware Identifier
        /// </summary>
        [DataMember]
        public int HardwareIdentifier
        {
            get { return _hardwareIdentifier; }
            set { _hardwareIdentifier = value; }
        }


        /// <summary>
        /// Maximum Sonar Distance
        /// </summary>
        [DataMember]
        public double MaxDistance
        {
            get { return _maxDistance; }
            set { _maxDistance = value; }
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
        /// Sonar Pose
        /// </summary>
        [DataMember]
        public Pose SonarPose
        {
            get { return _sonarPose; }
            set { _sonarPose = value; }
        }

        
        /// <summary>
        /// Serialized like the other properties; it is the only outer member that holds nested
        /// DataContract objects.
        /// </summary>
        [DataMember]
        public List<PannedSensor> Sensors
        {
            get { return _sensors; }
            set { _sensors = value; }
        }
        
    }


    /// <summary>
    /// Holds one sensor's identifier, its placement offsets and its own reading arrays, kept apart
    /// from the outer state's arrays. It has no constructor, so the arrays are null and the numbers
    /// 0 until set.
    /// </summary>
    [DataContract]
    public class PannedSensor
    {
        int _hardwareIdentifier;
        double _offsetX;
        double _offsetY;
        /// <summary>
        /// The offsets are plain doubles with no range check, so any value is stored as given.
        /// </summary>
        double _offsetTheta;
        int[] _distanceMeasurements;
        DateTime[] _timestamps;

        [DataMember]
        public int HardwareIdentifier
        {
            get { return _hardwareIdentifier; }
            set { _hardwareIdentifier = value; }
        }

        [DataMember]
        public double OffsetX
        {
            get { return _offsetX; }
            set { _offsetX = value; }
        }

        [DataMember]
        public double OffsetY
        {
            get { return _offsetY; }
            set { _offsetY = value; }
        }

        [DataMember]
        public double OffsetTheta
        {
            get { return _offsetTheta; }
            set { _offsetTheta = value; }
        }

        /// <summary>
        /// Returned by reference, like the outer arrays, so element writes go straight into this
        /// sensor.
        /// </summary>
        [DataMember]
        public int[] DistanceMeasurements
        {
            get { return _distanceMeasurements; }
            set { _distanceMeasurements = value; }
        }

        /// <summary>
        /// No check ties this array's length to DistanceMeasurements.
        /// </summary>
        [DataMember]
        public DateTime[] Timestamps
        {
            get { return _timestamps; }
            set { _timestamps = value; }
        }
    }


}
