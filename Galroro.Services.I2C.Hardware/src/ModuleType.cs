/*
 * Describes one kind of module as a serializable DSS record: its name and type, the I2C addresses
 * it may answer on, its contract and a list of register Test ranges. StateType.ModuleTypes holds
 * these records.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dss.Core.Attributes;

namespace Galroro.Services.I2C.Hardware
{
    [DataContract]
    public class ModuleType
    {
        private string _name;

        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _type;

        [DataMember]
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        private byte[] _possibleI2CAddresses;

        [DataMember]
        public byte[] PossibleI2CAddresses
        {
            get { return _possibleI2CAddresses; }
            set { _possibleI2CAddresses = value; }
        }

        private string _moduleContract;

        [DataMember]
        public string ModuleContract
        {
            get { return _moduleContract; }
            set { _moduleContract = value; }
        }

        private List<Test> _tests;

        [DataMember]
        public List<Test> Tests
        {
            get { return _tests; }
            set { _tests = value; }
        }

        /// <summary>
        /// Starts Tests as an empty list so callers can add to it without a null check.
        /// </summary>
        public ModuleType()
        {
            _tests = new List<Test>();
        }

        public ModuleType(string name, string type, byte[] i2cAddresses, string contract, List<Test> tests)
        {
            _name = name;
            _type = type;
            _possibleI2CAddresses = i2cAddresses;
            _moduleContract = contract;
            // Keeps the caller's list and address array by reference, so later changes to them
            // show up here, and a null tests argument leaves Tests null.
            _tests = tests;
        }
    }
}
