/*
 * Defines the state, the contract and the message types of the compass service. The state holds
 * the device address, the polling switch, the delay between polls, and the last bearing with the
 * time it was stored. PollSensor asks the service to read the device and gets a NewReading back
 * without touching state. SensorInput carries such a NewReading into state. Get and Replace read
 * or swap the whole state object.
 */
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Core.DsspHttp;
using W3C.Soap;
using Generic.Protocols.I2C.Proxy;
using System;

namespace Galroro.Services.CMPS03.Hardware
{
    #region State

    [DataContract]
    public class CMPS03HardwareState : ICloneable
    {
        /// <summary>
        /// Default bus address used when no stored state overrides it; PollSensorHandler sends
        /// whatever value is here with every read.
        /// </summary>
        private byte _i2cAddress = 0xC0;

        [DataMember]
        public byte I2CAddress
        {
            get { return _i2cAddress; } 
            set { _i2cAddress = value; }
        }

        private bool _enablePolling = true;

        [DataMember]
        public bool EnablePolling
        {
            get { return _enablePolling; }
            set { _enablePolling = value; }
        }

        /// <summary>
        /// Milliseconds handed to TimeoutPort between one poll's reply and the next poll. The HTTP
        /// form clamps it to at least 10, but a Replace can set any value.
        /// </summary>
        private int _pollDelay = 1000;

        [DataMember]
        public int PollDelay
        {
            get { return _pollDelay; }
            set { _pollDelay = value; }
        }

        /// <summary>
        /// Left at default(DateTime) by the parameterless constructor; Start sets it to
        /// DateTime.MinValue only when it builds the state itself.
        /// </summary>
        DateTime _timstamp;

        [DataMember]
        public DateTime Timestamp
        {
            get { return _timstamp; }
            set { _timstamp = value; }
        }
        /// <summary>
        /// Bearing as decoded by PollSensorHandler, the two-byte register value divided by 10.
        /// </summary>
        private double _reading;

        [DataMember]
        public double Reading
        {
            get { return _reading; }
            set { _reading = value; }
        }


        public CMPS03HardwareState() { }

        public CMPS03HardwareState(DateTime time, double reading)
        {
            _timstamp = time;
            _reading = reading;
        }

        /// <summary>
        /// Every field is a value type, so the copy shares nothing with the original.
        /// </summary>
        public object Clone()
        {
            // The timestamp, reading, address, polling flag and poll delay are all carried over.
            CMPS03HardwareState newState = new CMPS03HardwareState(
                this._timstamp,
                this._reading);
            newState._i2cAddress = this._i2cAddress;
            newState._enablePolling = this._enablePolling;
            newState._pollDelay = this._pollDelay;
            return newState;
        }
    }
    #endregion

    #region Contract

    public sealed class Contract
    {
        public const string Identifier = "http://www.robot-electronics.co.uk/2006/10/cmps03hardware.html";
    }

    #endregion

    #region Main port

    /// <summary>
    /// Each message type posted to the service's main port must be one of the types listed in this
    /// port set.
    /// </summary>
    public class CMPS03HardwareOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace, Microsoft.Dss.Core.DsspHttp.HttpGet, Microsoft.Dss.Core.DsspHttp.HttpPost, PollSensor, SensorInput>
    {
        public CMPS03HardwareOperations() { }
    }

    
    public class Get : Get<GetRequestType, PortSet<CMPS03HardwareState, Fault>>
    {
        public Get() { }
    }
    
    public class Replace : Replace<CMPS03HardwareState, PortSet<DefaultReplaceResponseType, Fault>>
    {
        public Replace() { }
    }
    
    /// <summary>
    /// An Update by type, yet its handler only reads the device and replies with the reading;
    /// storing that reading is left to SensorInput.
    /// </summary>
    public class PollSensor : Microsoft.Dss.ServiceModel.Dssp.Update<PollSensorRequest, PortSet<NewReading, Fault>>
    {
        public PollSensor() { Body = new PollSensorRequest(); }
        public PollSensor(PollSensorRequest pollSensorRequest) { Body = pollSensorRequest; }
    }


    /// <summary>
    /// The only message that writes Reading and Timestamp apart from Replace.
    /// </summary>
    public class SensorInput : Microsoft.Dss.ServiceModel.Dssp.Update<NewReading, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public SensorInput() { }
        public SensorInput(NewReading newReading) { Body = newReading; }
        public SensorInput(double d) { Body = new NewReading(d); }
    }
    #endregion

    #region Partner types

    /// <summary>
    /// Has no fields, because the device address is taken from state.
    /// </summary>
    [DataContract]
    public class PollSensorRequest
    {
    }

    [DataContract]
    public class NewReading
    {
        [DataMember]
        public double Bearing;

        public NewReading() { }
        public NewReading(double d) { Bearing = d; }
    }
    #endregion
}
