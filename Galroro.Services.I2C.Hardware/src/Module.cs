/*
 * Holds one module at an I2C address as a serializable DSS record, the element type of
 * StateType.RecentModules. Its name, type name and contract tie it to a ModuleType, and its
 * timestamp, active service and counters carry per-module status. Every field is a DataMember, so
 * each one travels with the service state returned by Get and sent by Replace.
 */
using System;
using Microsoft.Dss.Core.Attributes;

namespace Galroro.Services.I2C.Hardware
{
    [DataContract]
    public class Module
    {
        private string _name;

        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _moduleTypeName;

        [DataMember]
        public string ModuleTypeName
        {
            get { return _moduleTypeName; }
            set { _moduleTypeName = value; }
        }

        private string _moduleContract;

        [DataMember]
        public string ModuleContract
        {
            get { return _moduleContract; }
            set { _moduleContract = value; }
        }

        /// <summary>
        /// A single byte, so any address from 0 to 255 fits; nothing in this class checks it
        /// against the PossibleI2CAddresses of a ModuleType.
        /// </summary>
        private byte _i2cAddress;

        [DataMember]
        public byte I2CAddress
        {
            get { return _i2cAddress; }
            set { _i2cAddress = value; }
        }

        private DateTime _timestamp;

        [DataMember]
        public DateTime Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        private string _activeService;

        [DataMember]
        public string ActiveService
        {
            get { return _activeService; }
            set { _activeService = value; }
        }

        private long _writeCount;

        [DataMember]
        public long WriteCount
        {
            get { return _writeCount; }
            set { _writeCount = value; }
        }

        private long _readCount;

        [DataMember]
        public long ReadCount
        {
            get { return _readCount; }
            set { _readCount = value; }
        }

        private long _errorCount;

        [DataMember]
        public long ErrorCount
        {
            get { return _errorCount; }
            set { _errorCount = value; }
        }

        /// <summary>
        /// Leaves every field at its default: strings null, Timestamp DateTime.MinValue and
        /// counters zero, whereas the other constructor sets ActiveService to an empty string.
        /// </summary>
        public Module()
        {
        }

        public Module(string name, string typeName, byte i2cAddress, string contract)
        {
            Name = name;
            ModuleTypeName = typeName;
            I2CAddress = i2cAddress;
            ModuleContract = contract;
            // Local time at construction, not UTC.
            Timestamp = DateTime.Now;
            ActiveService = "";
            WriteCount = 0;
            ReadCount = 0;
            ErrorCount = 0;
        }
    }
}
