/*
 * Defines the message contract for a DSS service around an SD21 board: the service identifier, the
 * state schema, and the operation and request types that clients post to the
 * SD21HardwareOperations port. The state holds an I2C address, a software revision, a battery
 * voltage, a timestamp and an array of Servo records, each with speed, position, home, min and
 * max. SetServoPosition, SetServoSpeed, SetServoMin, SetServoMax and SetServoHome are Update
 * operations whose request bodies pair a servo index with one value. UpdateBatteryVolts and
 * UpdateRevision carry empty bodies. SetServoPositionRequest also turns its position into the
 * two-byte form that is sent to the SD21.
 */
namespace Galroro.Services.SD21.Hardware
{
    using System;
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.ServiceModel.Dssp;
    using W3C.Soap;
    
    
    /// <summary>
    /// SD21Hardware Contract class
    /// </summary>
    public sealed class Contract
    {
        
        /// <summary>
        /// The Dss contract identifer for the SD21 Hardware
        /// </summary>
        public const String Identifier = "http://www.robot-electronics.co.uk/2006/10/sd21hardware.html";

        /// <summary>
        /// Private Constructor (used to preveng creation of Contract instances). 
        /// This class only contains the contractid constant, it should not be instantiated.
        /// </summary>
        Contract()
        {
        }
    }
    
    /// <summary>
    /// SD21Hardware Operations Port for service type. 
    /// </summary>
    public class SD21HardwareOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace, HttpGet, HttpPost, SetServoPosition, SetServoHome, SetServoMax, SetServoMin, SetServoSpeed, UpdateBatteryVolts, UpdateRevision>
    {
    }
    
    /// <summary>
    /// State schema for the SD21 Hardware Service
    /// </summary>
    [DataContract()]
    public class SD21HardwareState
    {
        
        /// <summary>
        /// Bus address used to reach the board; the default constructor sets it to 0xc2, and it can
        /// be changed through I2CAddress or by replacing the whole state.
        /// </summary>
        private byte _i2cAddress;
        
        /// <summary>
        /// Left at 0 by the constructor, so a fresh state reports revision 0 until something writes
        /// SoftwareRevision.
        /// </summary>
        private byte _softwareRevision;
        
        /// <summary>
        /// Starts at 0.0; nothing in this class reads the board, so the value changes only when a
        /// caller assigns BatteryVolts.
        /// </summary>
        private double _batteryVolts;
        
        private DateTime _timestamp;
        
        /// <summary>
        /// One Servo per slot, addressed by the ServoIndex field of the request types; no request
        /// type here checks that index against this array's length.
        /// </summary>
        private Servo[] _servos;
        
        /// <summary>
        /// Default Constructor
        /// </summary>
        public SD21HardwareState()
        {
            _i2cAddress = 0xc2;
            // A default state always has exactly 21 servos. The Servos setter accepts any array,
            // though, so after a Replace or deserialization the length and contents are whatever
            // the sender supplied.
            _servos = new Servo[21];
            for (int i = 0; (i < _servos.Length); i++)
            {
                // Each slot is filled so that code reading a default state never meets a null
                // Servo; every entry starts with the Servo field defaults.
                this._servos[i] = new Servo();
            }
            // new DateTime() equals DateTime.MinValue, which marks a state that has never been
            // stamped.
            _timestamp = new DateTime();
        }
        
        /// <summary>
        /// i2c address
        /// </summary>
        [DataMember()]
        public byte I2CAddress
        {
            get
            {
                return _i2cAddress;
            }
            set
            {
                _i2cAddress = value;
            }
        }
        
        /// <summary>
        /// State timestamp
        /// </summary>
        [DataMember()]
        public DateTime Timestamp
        {
            get
            {
                return _timestamp;
            }
            set
            {
                _timestamp = value;
            }
        }
        
        /// <summary>
        /// Batter volt
        /// </summary>
        [DataMember()]
        public double BatteryVolts
        {
            get
            {
                return _batteryVolts;
            }
            set
            {
                _batteryVolts = value;
            }
        }
        
        /// <summary>
        /// SD21 software revison
        /// </summary>
        [DataMember()]
        public byte SoftwareRevision
        {
            get
            {
                return _softwareRevision;
            }
            set
            {
                _softwareRevision = value;
            }
        }
        
        /// <summary>
        /// Servo Array
        /// </summary>
        [DataMember()]
        public Servo[] Servos
        {
            // Returns the live array and not a copy, so a change made through this reference
            // alters the state itself.
            get
            {
                return _servos;
            }
            set
            {
                _servos = value;
            }
        }
    }
    
    /// <summary>
    /// Servo object
    /// </summary>
    [DataContract()]
    public class Servo
    {
        
        /// <summary>
        /// Speed is a byte here but an int in SetServoSpeedRequest, so storing a requested speed in
        /// a Servo takes a narrowing conversion.
        /// </summary>
        private byte _speed = 0;
        
        /// <summary>
        /// Position and Home both start at 1500, halfway between the default Min of 1000 and Max of
        /// 2000. The setters do not hold Min &lt;= Position &lt;= Max.
        /// </summary>
        private int _position = 1500;
        
        private int _home = 1500;
        
        /// <summary>
        /// Min and Max are plain stored values. Nothing in this class clamps Position or Home to
        /// them.
        /// </summary>
        private int _min = 1000;
        
        private int _max = 2000;
        
        /// <summary>
        /// Speed of servo.
        /// </summary>
        [DataMember()]
        public byte Speed
        {
            get
            {
                return _speed;
            }
            set
            {
                _speed = value;
            }
        }
        
        /// <summary>
        /// Position of servo.
        /// </summary>
        [DataMember()]
        public int Position
        {
            get
            {
                return _position;
            }
            set
            {
                _position = value;
            }
        }
        
        /// <summary>
        /// Home of servo
        /// </summary>
        [DataMember()]
        public int Home
        {
            get
            {
                return _home;
            }
            set
            {
                _home = value;
            }
        }
        
        /// <summary>
        /// Min value for servo
        /// </summary>
        [DataMember()]
        public int Min
        {
            get
            {
                return _min;
            }
            set
            {
                _min = value;
            }
        }
        
        /// <summary>
        /// Max value for servo
        /// </summary>
        [DataMember()]
        public int Max
        {
            get
            {
                return _max;
            }
            set
            {
                _max = value;
            }
        }
    }
    
    /// <summary>
    /// Get Operation
    /// </summary>
    public class Get : Get<GetRequestType, PortSet<SD21HardwareState, Fault>>
    {
    }
    
    /// <summary>
    /// Replace Operation
    /// </summary>
    public class Replace : Replace<SD21HardwareState, PortSet<DefaultReplaceResponseType, Fault>>
    {
    }
    
    /// <summary>
    /// SetServoPosition Operation
    /// </summary>
    public class SetServoPosition : Update<SetServoPositionRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// Parameterless form leaves Body to the base Update constructor; the caller assigns a
        /// SetServoPositionRequest before posting.
        /// </summary>
        public SetServoPosition()
        {
        }

        /// <summary>
        /// Builds the request body in one step, e.g. new SetServoPosition(3, 1500) targets servo 3
        /// with position 1500.
        /// </summary>
        public SetServoPosition(int servoIndex, int position)
        {
            this.Body = new SetServoPositionRequest(servoIndex, position);
        }

    }
    
    /// <summary>
    /// SetServoPosition Request Type
    /// </summary>
    [DataContract()]
    public class SetServoPositionRequest
    {
        /// <summary>
        /// Index into SD21HardwareState.Servos; it is stored without a range check.
        /// </summary>
        private int _servoIndex;

        private int _position;

        /// <summary>
        /// Parameterless constructor paired with settable DataMember properties, the shape a
        /// serializer needs to rebuild the request.
        /// </summary>
        public SetServoPositionRequest()
        {
        }

        public SetServoPositionRequest(int servoIndex, int position)
        {
            this.ServoIndex = servoIndex;
            this.Position = position;
        }
        
        [DataMember()]
        public int ServoIndex
        {
            get
            {
                return _servoIndex;
            }
            set
            {
                _servoIndex = value;
            }
        }
        
        [DataMember()]
        public int Position
        {
            get
            {
                return _position;
            }
            set
            {
                _position = value;
            }
        }
        
        /// <summary>
        /// This position needs to be broken up into 2 bytes for sending to the SD21
        /// </summary>
        /// <returns>Array of bytes</returns>
        public byte[] PositionAsByteArray()
        {
            // Little-endian pair: element 0 holds the low byte and element 1 the high byte.
            byte[] i2cData = new Byte[2];

            // The high byte is the whole number of 256s in Position. For 1500: 1500 / 256 = 5.86,
            // floored to 5.
            i2cData[1] = (byte)Math.Floor((double)Position / (double)256);
            // The low byte is what remains after the high part is taken away. For 1500: 1500 - 5 *
            // 256 = 220, giving {220, 5}. For any Position from 0 to 65535 the remainder is always
            // 0 to 255, so Math.Max never changes the result in that range.
            i2cData[0] = (byte)Math.Max((Position - ((int)i2cData[1] * 256)), 0);
            return i2cData;
        }
    }

    /// <summary>
    /// SetServoSpeed Operation
    /// </summary>
    public class SetServoSpeed : Update<SetServoSpeedRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public SetServoSpeed()
        {
        }

        /// <summary>
        /// Speed is taken as an int and kept as an int in the request. Only the Servo state narrows
        /// it to a byte.
        /// </summary>
        public SetServoSpeed(int servoIndex, int speed)
        {
            this.Body = new SetServoSpeedRequest(servoIndex, speed);
        }
    }
    
    /// <summary>
    /// SetServoSpeed Request Type
    /// </summary>
    [DataContract()]
    public class SetServoSpeedRequest
    {
        private int _servoIndex;

        /// <summary>
        /// Held as an int, so values above 255 survive in the request even though Servo.Speed
        /// cannot hold them.
        /// </summary>
        private int _speed;

        public SetServoSpeedRequest()
        {
        }

        public SetServoSpeedRequest(int servoIndex, int speed)
        {
            this.ServoIndex = servoIndex;
            this.Speed = speed;
        }

        [DataMember()]
        public int ServoIndex
        {
            get
            {
                return _servoIndex;
            }
            set
            {
                _servoIndex = value;
            }
        }
        
        [DataMember()]
        public int Speed
        {
            get
            {
                return _speed;
            }
            set
            {
                _speed = value;
            }
        }
    }

    /// <summary>
    /// SetServoMin Operation
    /// </summary>
    public class SetServoMin : Update<SetServoMinRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public SetServoMin()
        {
        }

        /// <summary>
        /// Wraps a SetServoMinRequest so a caller can post a new lower limit for one servo without
        /// building the body separately.
        /// </summary>
        public SetServoMin(int servoIndex, int min)
        {
            this.Body = new SetServoMinRequest(servoIndex, min);
        }
    }
    
    /// <summary>
    /// SetServoMin Request Type
    /// </summary>
    [DataContract()]
    public class SetServoMinRequest
    {
        private int _servoIndex;

        /// <summary>
        /// New lower limit for the servo at ServoIndex; nothing here compares it with that servo's
        /// current Max or Position.
        /// </summary>
        private int _min;

        public SetServoMinRequest()
        {
        }

        public SetServoMinRequest(int servoIndex, int min)
        {
            this.ServoIndex = servoIndex;
            this.Min = min;
        }

        [DataMember()]
        public int ServoIndex
        {
            get
            {
                return _servoIndex;
            }
            set
            {
                _servoIndex = value;
            }
        }
        
        [DataMember()]
        public int Min
        {
            get
            {
                return _min;
            }
            set
            {
                _min = value;
            }
        }
    }

    /// <summary>
    /// SetServoMax Operation
    /// </summary>
    public class SetServoMax : Update<SetServoMaxRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public SetServoMax()
        {
        }

        /// <summary>
        /// Wraps a SetServoMaxRequest, the counterpart of SetServoMin for the upper limit.
        /// </summary>
        public SetServoMax(int servoIndex, int max)
        {
            this.Body = new SetServoMaxRequest(servoIndex, max);
        }
    }

    
    /// <summary>
    /// SetServoMax Request Type
    /// </summary>
    [DataContract()]
    public class SetServoMaxRequest
    {
        private int _servoIndex;

        /// <summary>
        /// New upper limit; like Min it is not checked against the other limit or the current
        /// position.
        /// </summary>
        private int _max;

        public SetServoMaxRequest()
        {
        }

        public SetServoMaxRequest(int servoIndex, int max)
        {
            this.ServoIndex = servoIndex;
            this.Max = max;
        }

        [DataMember()]
        public int ServoIndex
        {
            get
            {
                return _servoIndex;
            }
            set
            {
                _servoIndex = value;
            }
        }
        
        [DataMember()]
        public int Max
        {
            get
            {
                return _max;
            }
            set
            {
                _max = value;
            }
        }
    }
    /// <summary>
    /// Update Operation
    /// </summary>
    public class SetServoHome : Update<SetServoHomeRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public SetServoHome()
        {
        }

        /// <summary>
        /// Wraps a SetServoHomeRequest carrying a servo index and the new home position.
        /// </summary>
        public SetServoHome(int servoIndex, int home)
        {
            this.Body = new SetServoHomeRequest(servoIndex, home);
        }
    }
    
    /// <summary>
    /// Update Request Type
    /// </summary>
    [DataContract()]
    public class SetServoHomeRequest
    {
        private int _servoIndex;

        /// <summary>
        /// Home position in the same units as Servo.Position, whose default is also 1500.
        /// </summary>
        private int _home;

        public SetServoHomeRequest()
        {
        }
        
        public SetServoHomeRequest(int servoIndex, int home)
        {
            this.ServoIndex = servoIndex;
            this.Home = home;
        }

        [DataMember()]
        public int ServoIndex
        {
            get
            {
                return _servoIndex;
            }
            set
            {
                _servoIndex = value;
            }
        }
        
        [DataMember()]
        public int Home
        {
            get
            {
                return _home;
            }
            set
            {
                _home = value;
            }
        }
    }
    
    /// <summary>
    /// Update Operation
    /// </summary>
    public class UpdateBatteryVolts : Update<UpdateBatteryVoltsRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        
        /// <summary>
        /// Unlike the SetServo* operations, this constructor always assigns a body, so a freshly
        /// built UpdateBatteryVolts can be posted as is.
        /// </summary>
        public UpdateBatteryVolts()
        {
            // The request type has no members, so the message names the action and passes no data;
            // any voltage ends up in the state's BatteryVolts field.
            Body = new UpdateBatteryVoltsRequest();
        }
    }
    
    /// <summary>
    /// Update Request Type
    /// </summary>
    [DataContract()]
    public class UpdateBatteryVoltsRequest
    {
    }
    /// <summary>
    /// Update Operation
    /// </summary>
    public class UpdateRevision : Update<UpdateRevisionRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
        /// Same pattern as UpdateBatteryVolts: the only constructor always assigns an empty
        /// UpdateRevisionRequest body.
        /// </summary>
        public UpdateRevision() 
        {
            // With no fields in the body, the revision value lives only in
            // SD21HardwareState.SoftwareRevision.
            Body = new UpdateRevisionRequest();
        }
    }
    
    /// <summary>
    /// Update Request Type
    /// </summary>
    [DataContract()]
    public class UpdateRevisionRequest
    {

    }
    
}
