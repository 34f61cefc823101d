/*
 * Defines a service contract for reading and writing registers on I2C devices: a contract
 * identifier, a state that holds only a description, the set of messages the service port accepts,
 * and the bodies those messages carry. A caller posts a ReadData naming the device address, start
 * register and byte count, and the reply port yields either a ReturnData with the bytes or a
 * Fault. A WriteData carries the device address, register and a byte array, and is answered with a
 * default update response or a Fault. No handlers appear here; a hardware-specific service
 * supplies them.
 */
using System.ComponentModel;
using W3C.Soap;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Ccr.Core;
using xml = System.Xml;

namespace Generic.Protocols.I2C
{
    #region Contract
    
    [DisplayName("Generic I2C")]
    [Description("A generic contract implemented by specific I2CHardware")]
    public sealed class Contract
    {
        /// <summary>
        /// The string is a data member and also serves as the namespace that identifies this
        /// contract.
        /// </summary>
        [DataMember] public const string Identifier = "http://www.tempuri.com/2006/10/generici2c.html";
    }

    #endregion


    #region State

    [DataContract()]
    public class GenericI2CState
    {
        // default service state that does nothing
        string _description = "This is a generic service with no state";
        [DataMember()]
        public string Description { get { return _description; } set { _description = value; } }
    }

    #endregion

    #region Operations

    /// <summary>
    /// The port accepts only these five message types, so posting any other operation type will not
    /// compile.
    /// </summary>
    [ServicePort()]
    public class GenericI2COperations :
        PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, ReadData, WriteData>
    {
    }

    /// <summary>
    /// Get replies with the whole GenericI2CState or a Fault; the three constructors pass their
    /// arguments straight to the base operation.
    /// </summary>
    public class Get : Get<GetRequestType, PortSet<GenericI2CState, Fault>>
    {
        public Get()
            : base() { }

        public Get(GetRequestType body)
            : base(body) { }

        public Get(GetRequestType body, PortSet<GenericI2CState, Fault> responsePort)
            : base(body, responsePort) { }
    }

    [Description("Reads data from the I2C bus")]
    public class ReadData : Update<ReadDataRequest, PortSet<ReturnData, Fault>>
    {
        /// <summary>
        /// Supplies an empty request body, so Body is not null and its fields start at zero.
        /// </summary>
        public ReadData() : base(new ReadDataRequest()) { }
        public ReadData(ReadDataRequest rd) {
            // Stores the caller's object itself, so later changes to rd show up in the message.
            Body = rd;
        }
        public ReadData(byte i2cAddress, byte registerAddress, int numBytes) {
            Body.I2CAddress = i2cAddress;
            Body.RegisterAddress = registerAddress;
            Body.NumBytes = numBytes;
        }
    }

    [Description("Writes data to the I2C bus")]
    public class WriteData : Update<WriteDataRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public WriteData() : base(new WriteDataRequest()) { }
        public WriteData(WriteDataRequest writeDataRequest) {
            Body = writeDataRequest;
        }
        public WriteData(byte i2cAddress, byte registerAddress, byte[] data) {
            Body.I2CAddress = i2cAddress;
            Body.RegisterAddress = registerAddress;
            Body.Data = data;
        }
    }

    /// <summary>
    /// Plain holder for the three read parameters, settable through the constructor or the
    /// properties.
    /// </summary>
    [Description("The body of the ReadData method")]
    [DataContract]
    public class ReadDataRequest
    {
        private byte _i2cAddress;
        private byte _registerAddress;
        /// <summary>
        /// Byte count kept as an int; nothing here checks that it is positive or fits the device.
        /// </summary>
        private int _numBytes;

        public ReadDataRequest() {}
        public ReadDataRequest(byte i2cAddress, byte registerAddress, int numBytes) {
            _i2cAddress = i2cAddress;
            _registerAddress = registerAddress;
            _numBytes = numBytes;
        }
        
        [DataMember, Description("The I2C Address of the device you want to read from")]
        public byte I2CAddress {
            get { return _i2cAddress; }
            set { _i2cAddress = value; }
        }
        [DataMember, Description("The register address that you want to begin reading from")]
        public byte RegisterAddress {
            get { return _registerAddress; }
            set { _registerAddress = value; }
        }
        [DataMember, Description("The number of bytes that you want to read")]
        public int NumBytes {
            get { return _numBytes; }
            set { _numBytes = value; }
        }
    }

    /// <summary>
    /// Holder for the write parameters; the register address and data travel together in one
    /// message.
    /// </summary>
    [DataContract, Description("The body of the write data method")]
    public class WriteDataRequest
    {
        private byte _i2cAddress;
        private byte _registerAddress;
        private byte[] _data;

        public WriteDataRequest() {}
        public WriteDataRequest(byte i2cAddress, byte registerAddress, byte[] data) {
            _i2cAddress = i2cAddress;
            _registerAddress = registerAddress;
            // Keeps the caller's array reference without copying it.
            _data = data;
        }

        [DataMember, Description("The I2C Address that you want to write to")]
        public byte I2CAddress {
            get { return _i2cAddress; }
            set { _i2cAddress = value; }
        }
        [DataMember, Description("The register address that you want to write to")]
        public byte RegisterAddress {
            get { return _registerAddress; }
            set { _registerAddress = value; }
        }
        [DataMember, Description("The data that you want to write")]
        public byte[] Data {
            get { return _data; }
            set { _data = value; }
        }
    }

    /// <summary>
    /// Reply body for ReadData carrying the bytes read.
    /// </summary>
    [DataContract, Description("The body of the response to the read data method")]
    public class ReturnData
    {
        private byte[] _data;

        public ReturnData() {}
        public ReturnData(byte[] data) {
            // Keeps the given array reference rather than a copy.
            _data = data;
        }

        [DataMember, Description("The data returned from a ReadData operation")]
        public byte[] Data {
            get { return _data; }
            set { _data = value; }
        }
    }
    #endregion
}
