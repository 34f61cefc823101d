/*
 * Holds one register check for a ModuleType: a register address with a minimum and a maximum byte
 * value, serialized with the module type that owns it.
 */
using Microsoft.Dss.Core.Attributes;

namespace Galroro.Services.I2C.Hardware
{
    [DataContract]
    public class Test
    {
        private byte _registerAddress;

        [DataMember]
        public byte RegisterAddress
        {
            get { return _registerAddress; }
            set { _registerAddress = value; }
        }

        private byte _minValue;

        [DataMember]
        public byte MinValue
        {
            get { return _minValue; }
            set { _minValue = value; }
        }

        private byte _maxValue;

        [DataMember]
        public byte MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }

        public Test()
        {
        }

        /// <summary>
        /// Stores the three values as given, and the byte type limits each to the range 0 to 255.
        /// </summary>
        public Test(byte register, byte min, byte max)
        {
            _registerAddress = register;
            _minValue = min;
            _maxValue = max;
        }
    }
}
