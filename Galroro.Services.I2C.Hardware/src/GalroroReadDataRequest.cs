using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using Generic.Protocols.I2C.Proxy;

namespace Galroro.Services.I2C.Hardware
{
    /// <summary>
    /// Request body for GalroroReadData. Every property is a DataMember, so renaming one changes
    /// the serialized contract that callers and proxies depend on.
    /// </summary>
    [DataContract]
    public class GalroroReadDataRequest
    {
        private byte _command;
        [DataMember]
        public byte Command
        {
            get { return _command; }
            set { _command = value; }
        }

        private byte[] _data;
        [DataMember]
        public byte[] Data
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// Nothing here ties NumBytes to the length of Data, and no range is enforced, so zero or
        /// negative values pass through unchecked.
        /// </summary>
        private int _numBytes;

        [DataMember]
        public int NumBytes
        {
            get { return _numBytes; }
            set { _numBytes = value; }
        }
    }
}
