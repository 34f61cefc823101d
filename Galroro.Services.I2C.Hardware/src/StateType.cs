/*
 * Service state that Get returns and Replace overwrites as a whole: serial port settings, status
 * flags, and the lists of recent modules and known module types. The field initialisers give a
 * default port of COM3 at 19200 baud, with 8 data bits, no parity and one stop bit.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dss.Core.Attributes;
using Generic.Protocols.I2C.Proxy;

namespace Galroro.Services.I2C.Hardware
{
    [DataContract]
    public class StateType
    {
        private string _comPort = "COM3";
        [DataMember]
        public string ComPort
        {
            get { return _comPort; }
            set { _comPort = value; }
        }
 
        private bool _initialised = false;
        [DataMember]
        public bool Initialised
        {
            get { return _initialised; }
            set { _initialised = value; }
        }

        private int _portSpeed = 19200;
        [DataMember]
        public int PortSpeed
        {
            get { return _portSpeed; }
            set { _portSpeed = value; }
        }

        private System.IO.Ports.Parity _parity = System.IO.Ports.Parity.None;
        [DataMember]
        public System.IO.Ports.Parity ParityValue
        {
            get { return _parity; }
            set { _parity = value; }
        }

        /// <summary>
        /// Without an access modifier, this field and _stopBits are private, like the other fields.
        /// </summary>
        int _dataBits = 8;
        [DataMember]
        public int DataBits
        {
            get { return _dataBits; }
            set { _dataBits = value; }
        }

        System.IO.Ports.StopBits _stopBits = System.IO.Ports.StopBits.One;
        [DataMember]
        public System.IO.Ports.StopBits StopBitsValue
        {
            get { return _stopBits; }
            set { _stopBits = value; }
        }

        /// <summary>
        /// Has no initialiser, so it reads DateTime.MinValue until it is set.
        /// </summary>
        private DateTime _lastContact;
        [DataMember]
        public DateTime LastContact
        {
            get { return _lastContact; }
            set { _lastContact = value; }
        }

        private bool _isScanning = false;
        [DataMember]
        public bool IsScanning
        {
            get { return _isScanning; }
            set { _isScanning = value; }
        }

        /// <summary>
        /// These two flags have no explicit initialiser, but they start false like the other
        /// booleans.
        /// </summary>
        private bool _enableHealthMonitoring;

        [DataMember]
        public bool EnableHealthMonitoring
        {
            get { return _enableHealthMonitoring; }
            set { _enableHealthMonitoring = value; }
        }

        private bool _startHardwareServices;

        [DataMember]
        public bool StartHardwareServices
        {
            get { return _startHardwareServices; }
            set { _startHardwareServices = value; }
        }

        /// <summary>
        /// This list and ModuleTypes have no initialiser, so both stay null until assigned, and
        /// code that reads them has to handle null.
        /// </summary>
        private List<Module> _recentModules;
        [DataMember]
        public List<Module> RecentModules
        {
            get { return _recentModules; }
            set { _recentModules = value; }
        }

        private List<ModuleType> _moduleTypes;

        [DataMember]
        public List<ModuleType> ModuleTypes
        {
            get { return _moduleTypes; }
            set { _moduleTypes = value; }
        }
    }   
}
