/*
 * Holds the settings carried by a SetSonarProperties request and moves them between instances and
 * a binary stream. Twelve values sit in private fields behind plain get/set properties with no
 * checks, so any string, byte or floating value is accepted. CopyTo and Clone copy each property
 * one by one. Serialize and Deserialize write and read the same values in one fixed order, and
 * both ends must share that order because it is the wire format. Attributes on the class and its
 * properties expose the same members to the Dss and XML serializers.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using W3C.Soap;
using dss = Microsoft.Dss;
using dssp = Microsoft.Dss.Core.DsspHttp;
using dssd = Microsoft.Dss.Core.DsspHttpUtilities;
using dssa = Microsoft.Dss.Core.Attributes;
using dst = Microsoft.Dss.ServiceModel.Dssp;


namespace Galroro.Services.SRF08.Hardware.Proxy
{
    /// <summary>
    ///Request body for the SetSonarProperties message
    /// </summary>
    [XmlRootAttribute("SetSonarPropertiesRequest", Namespace = "http://www.sensor-devices.example/2006/10/srf08hardware.html")]
    [Description("Request body for the SetSonarProperties message")]
    [Microsoft.Dss.Core.Attributes.DataContract]
    public class SetSonarPropertiesRequest : Microsoft.Dss.Core.IDssSerializable, System.ICloneable
    {
        /// <summary>
        /// Backing fields for the public properties, which read and write them directly; a new
        /// instance starts with a null name and zeros everywhere else.
        /// </summary>
        private string _friendlyName;
        private byte _i2CAddress;
        private double _maxDistance;
        private double _angularRange;
        private double _angularResolution;
        private float _positionX;
        private float _positionY;
        private float _positionZ;
        private float _orientationX;
        private float _orientationY;
        private float _orientationZ;
        private float _orientationW;
        ///<summary>
        ///Description of FriendlyName
        /// </summary>
        [Description("Description of FriendlyName")]
        [Microsoft.Dss.Core.Attributes.DataMember]
        public string FriendlyName
        {
            get { return _friendlyName; }
            set { _friendlyName = value; }
        }
        
        ///<summary>
        ///Description of I2CAddress
        /// </summary>
        [Description("Description of I2CAddress")]
        [Microsoft.Dss.Core.Attributes.DataMember]
        public byte I2CAddress
        {
            get { return _i2CAddress; }
            set { _i2CAddress = value; }
        }
        
        ///<summary>
        ///Description of MaxDistance
        /// </summary>
        [Description("Description of MaxDistance")]
        [Microsoft.Dss.Core.Attributes.DataMember]
        public double MaxDistance
        {
            get { return _maxDistance; }
            set { _maxDistance = value; }
        }
        
        ///<summary>
        ///Description of AngularRange
        /// </summary>
        [Description("Description of AngularRange")]
        [Microsoft.Dss.Core.Attributes.DataMember]
        public double AngularRange
        {
            get { return _angularRange; }
            set { _angularRange = value; }
        }
        
        ///<summary>
        ///Description of AngularResolution
        /// </summary>
        [Description("Description of AngularResolution")]
        [Microsoft.Dss.Core.Attributes.DataMember]
        public double AngularResolution
        {
            get { return _angularResolution; }
            set { _angularResolution = value; }
        }
        
        ///<summary>
        ///Description of PositionX
        /// </summary>
        [Description("Description of PositionX")]
        [Microsoft.Dss.Core.Attributes.DataMember]
        public float PositionX
        {
            get { return _positionX; }
            set { _positionX = value; }
        }
        
        ///<summary>
        ///Description of PositionY
        /// </summary>
        [Description("Description of PositionY")]
        [Microsoft.Dss.Core.Attributes.DataMember]
        public float PositionY
        {
            get { return _positionY; }
            set { _positionY = value; }
        }
        
        ///<summary>
        ///Description of PositionZ
        /// </summary>
        [Description("Description of PositionZ")]
        [Microsoft.Dss.Core.Attributes.DataMember]
        public float PositionZ
        {
            get { return _positionZ; }
            set { _positionZ = value; }
        }
        
        ///<summary>
        ///Description of OrientationX
        /// </summary>
        [Description("Description of OrientationX")]
        [Microsoft.Dss.Core.Attributes.DataMember]
        public float OrientationX
        {
            get { return _orientationX; }
            set { _orientationX = value; }
        }
        
        ///<summary>
        ///Description of OrientationY
        /// </summary>
        [Description("Description of OrientationY")]
        [Microsoft.Dss.Core.Attributes.DataMember]
        public float OrientationY
        {
            get { return _orientationY; }
            set { _orientationY = value; }
        }
        
        ///<summary>
        ///Description of OrientationZ
        /// </summary>
        [Description("Description of OrientationZ")]
        [Microsoft.Dss.Core.Attributes.DataMember]
        public float OrientationZ
        {
            get { return _orientationZ; }
            set { _orientationZ = value; }
        }
        
        ///<summary>
        ///Description of OrientationW
        /// </summary>
        [Description("Description of OrientationW")]
        [Microsoft.Dss.Core.Attributes.DataMember]
        public float OrientationW
        {
            get { return _orientationW; }
            set { _orientationW = value; }
        }


        #region IDssSerializable Members

        /// <summary>
        /// Overwrites every property of an existing target with this instance's values, one by one,
        /// without creating a new object.
        /// </summary>
        public virtual void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            // The as-cast yields null for any other type and for a null target, so both cases
            // reach the exception below rather than a NullReferenceException.
            SetSonarPropertiesRequest castTarget = target as SetSonarPropertiesRequest;
            if (castTarget == null) throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            // The name's string reference is shared with the target; the remaining values are
            // value types and are copied outright.
            castTarget.FriendlyName = this.FriendlyName;
            castTarget.I2CAddress = this.I2CAddress;
            castTarget.MaxDistance = this.MaxDistance;
            castTarget.AngularRange = this.AngularRange;
            castTarget.AngularResolution = this.AngularResolution;
            castTarget.PositionX = this.PositionX;
            castTarget.PositionY = this.PositionY;
            castTarget.PositionZ = this.PositionZ;
            castTarget.OrientationX = this.OrientationX;
            castTarget.OrientationY = this.OrientationY;
            castTarget.OrientationZ = this.OrientationZ;
            castTarget.OrientationW = this.OrientationW;
        }

        /// <summary>
        /// Builds a fresh instance and copies the same twelve values as CopyTo, so a property added
        /// to one list must be added to the other.
        /// </summary>
        public virtual object Clone()
        {
            SetSonarPropertiesRequest cloneTarget = new SetSonarPropertiesRequest();
            cloneTarget.FriendlyName = this.FriendlyName;
            cloneTarget.I2CAddress = this.I2CAddress;
            cloneTarget.MaxDistance = this.MaxDistance;
            cloneTarget.AngularRange = this.AngularRange;
            cloneTarget.AngularResolution = this.AngularResolution;
            cloneTarget.PositionX = this.PositionX;
            cloneTarget.PositionY = this.PositionY;
            cloneTarget.PositionZ = this.PositionZ;
            cloneTarget.OrientationX = this.OrientationX;
            cloneTarget.OrientationY = this.OrientationY;
            cloneTarget.OrientationZ = this.OrientationZ;
            cloneTarget.OrientationW = this.OrientationW;
            return cloneTarget;
        }

        /// <summary>
        /// Writes the format that Deserialize reads back: a presence byte, the optional name, one
        /// address byte, three doubles and seven floats.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer)
        {
            // A null name is marked by a single zero byte with no string after it, which tells the
            // reader whether to expect one.
            if (FriendlyName == null)
                writer.Write((byte)0);
            else
            {
                writer.Write((byte)1);
                // BinaryWriter puts the string's encoded length before its characters, which lets
                // ReadString know where the string ends.
                writer.Write((string)FriendlyName);
            }
            // The address is written as a single byte, matching the ReadByte call in Deserialize.
            writer.Write((byte)I2CAddress);
            // The three doubles take eight bytes each; with a null name the whole message is 1 + 1
            // + 24 + 28 = 54 bytes.
            writer.Write((double)MaxDistance);
            writer.Write((double)AngularRange);
            writer.Write((double)AngularResolution);
            // Position and orientation are seven four-byte floats, written in X, Y, Z then W
            // order; changing the order or a type on one side only would shift every later value.
            writer.Write((float)PositionX);
            writer.Write((float)PositionY);
            writer.Write((float)PositionZ);
            writer.Write((float)OrientationX);
            writer.Write((float)OrientationY);
            writer.Write((float)OrientationZ);
            writer.Write((float)OrientationW);
        }

        /// <summary>
        /// Fills this existing instance from the reader in exactly the order Serialize wrote,
        /// rather than constructing a new object.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader)
        {
            // Any nonzero flag means a string follows; a zero flag means nothing more is read for
            // the name.
            if (reader.ReadByte() == 0)
            {
            }
            else
            {
                // ReadString first reads the length prefix written by BinaryWriter.Write(string)
                // and then reads that many bytes of characters.
                FriendlyName = reader.ReadString();
            }
            // If the stream ends early, the next read throws EndOfStreamException, and the fields
            // already read stay set.
            I2CAddress = reader.ReadByte();
            MaxDistance = reader.ReadDouble();
            AngularRange = reader.ReadDouble();
            AngularResolution = reader.ReadDouble();
            PositionX = reader.ReadSingle();
            PositionY = reader.ReadSingle();
            PositionZ = reader.ReadSingle();
            OrientationX = reader.ReadSingle();
            OrientationY = reader.ReadSingle();
            OrientationZ = reader.ReadSingle();
            OrientationW = reader.ReadSingle();
            // Returning this lets callers use the result directly as the deserialized object.
            return this;
        }

        #endregion IDssSerializable Members
        
        #region Embedded Structs and Enumerations

        #endregion
    }
}
