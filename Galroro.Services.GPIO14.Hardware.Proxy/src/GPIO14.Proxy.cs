/*
 * Defines the contract identifier, a helper that asks the DSS constructor service to create this
 * service, and two data classes, StateType and GPIOState, that the runtime can copy, clone and
 * binary-serialize. CreateService wraps a Create request and returns the port on which its reply
 * will arrive. StateType carries settings such as an I2C address, a poll delay and six polling
 * switches, plus an optional GPIOState in Sensors. In both data classes Serialize and Deserialize
 * must visit the fields in the same order, and a new field must be added to CopyTo, Clone,
 * Serialize and Deserialize alike or it will silently be dropped.
 */
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using System;
using System.Xml.Serialization;


namespace Galroro.Services.GPIO14.Hardware.Proxy{
    
    
	
	/// <summary>
	/// Sealed and holding only static members and a constant, so it is used without instances; the
	/// XmlType setting keeps it out of generated XML schemas.
	/// </summary>
	[XmlType(IncludeInSchema=false)]
	public sealed class Contract
	{
	
		/// <summary>
		/// The XmlRoot attributes on StateType and GPIOState repeat this same string as their
		/// namespace, so changing it in one place and not the others splits the contract from its
		/// state types.
		/// </summary>
		[DataMember]
		public const string Identifier = "http://www.robot-electronics.co.uk/2006/10/gpio14hardware.html";

		/// <summary>
		/// Asks a ServiceSummaryLoader for the summaries found in the assembly that contains
		/// Contract, so the result depends on every service type that assembly declares.
		/// </summary>
		public static System.Collections.Generic.List<Microsoft.Dss.Services.ContractModel.ServiceSummary> ServiceModel()
		{
			Microsoft.Dss.Services.ContractManager.ServiceSummaryLoader loader = new Microsoft.Dss.Services.ContractManager.ServiceSummaryLoader();
			return loader.GetServiceSummaries(typeof(Contract).Assembly);
		}

		/// <summary>
		/// Builds a creation request for the service named by Identifier and posts it to the given
		/// constructor port; the call returns at once, so the caller must receive on the returned
		/// port to learn whether creation produced a CreateResponse or a fault.
		/// </summary>
		public static Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort contructorServicePort, params Microsoft.Dss.ServiceModel.Dssp.PartnerType[] partners)
		{
			// A new port per call keeps replies to separate creation requests apart; it travels
			// inside the Create message as its response port and is also handed back to the
			// caller.
			Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> completionPort = new Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse>();
			Microsoft.Dss.ServiceModel.Dssp.ServiceInfoType serviceInfo = new Microsoft.Dss.ServiceModel.Dssp.ServiceInfoType(Identifier, null);
			// A null partners array leaves PartnerList as ServiceInfoType set it; an empty array
			// gives an empty list.
			if(partners != null)
			{
				// The List constructor copies the elements, so later changes to the caller's array
				// do not reach the queued request.
				serviceInfo.PartnerList = new System.Collections.Generic.List<Microsoft.Dss.ServiceModel.Dssp.PartnerType>(partners);
			}
			Microsoft.Dss.Services.Constructor.Create create = new Microsoft.Dss.Services.Constructor.Create(serviceInfo, completionPort);
			// Posting only queues the message; nothing here waits for the constructor to act on
			// it.
			contructorServicePort.Post(create);
			return completionPort;
		}

		/// <summary>
		/// Overload for a service with no partners.
		/// </summary>
		public static Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort contructorServicePort)
		{
			// A literal null binds to the params array itself rather than to an array holding one
			// null, so the partners check above skips building a list.
			return CreateService(contructorServicePort, null);		
		}
	}
    
    /// <summary>
    /// Settings plus the latest readings as one DSS state object, with an XML root in the same
    /// namespace as Contract.Identifier.
    /// </summary>
    [DataContract]
    [XmlRoot("StateType", Namespace = "http://www.robot-electronics.co.uk/2006/10/gpio14hardware.html")]
    public class StateType : ICloneable, IDssSerializable {
        
        /// <summary>
        /// Kept as a single byte, so Serialize writes it and Deserialize reads it as exactly one
        /// byte.
        /// </summary>
        private byte _i2CAddress;
        
        private int _firmwareVersion;
        
        /// <summary>
        /// Stored as a plain int with no range check, so zero or negative values pass unchanged
        /// through copying and serialization.
        /// </summary>
        private int _pollDelay;
        
        /// <summary>
        /// Six independent switches, one for digital polling and one for each of analogue channels
        /// 0 to 4; each is copied and serialized as one byte in declaration order.
        /// </summary>
        private bool _enableDigitalPolling;
        
        private bool _enableAnalogue0Polling;
        
        private bool _enableAnalogue1Polling;
        
        private bool _enableAnalogue2Polling;
        
        private bool _enableAnalogue3Polling;
        
        private bool _enableAnalogue4Polling;
        
        /// <summary>
        /// Optional nested reading; null is allowed and is encoded by a presence byte in Serialize.
        /// </summary>
        private GPIOState _sensors;
        
        /// <summary>
        /// No validation: any byte value from 0 to 255 is accepted.
        /// </summary>
        [DataMember()]
        public byte I2CAddress {
            get {
                return this._i2CAddress;
            }
            set {
                this._i2CAddress = value;
            }
        }
        
        [DataMember()]
        public int FirmwareVersion {
            get {
                return this._firmwareVersion;
            }
            set {
                this._firmwareVersion = value;
            }
        }
        
        [DataMember()]
        public int PollDelay {
            get {
                return this._pollDelay;
            }
            set {
                this._pollDelay = value;
            }
        }
        
        [DataMember()]
        public bool EnableDigitalPolling {
            get {
                return this._enableDigitalPolling;
            }
            set {
                this._enableDigitalPolling = value;
            }
        }
        
        [DataMember()]
        public bool EnableAnalogue0Polling {
            get {
                return this._enableAnalogue0Polling;
            }
            set {
                this._enableAnalogue0Polling = value;
            }
        }
        
        [DataMember()]
        public bool EnableAnalogue1Polling {
            get {
                return this._enableAnalogue1Polling;
            }
            set {
                this._enableAnalogue1Polling = value;
            }
        }
        
        [DataMember()]
        public bool EnableAnalogue2Polling {
            get {
                return this._enableAnalogue2Polling;
            }
            set {
                this._enableAnalogue2Polling = value;
            }
        }
        
        [DataMember()]
        public bool EnableAnalogue3Polling {
            get {
                return this._enableAnalogue3Polling;
            }
            set {
                this._enableAnalogue3Polling = value;
            }
        }
        
        [DataMember()]
        public bool EnableAnalogue4Polling {
            get {
                return this._enableAnalogue4Polling;
            }
            set {
                this._enableAnalogue4Polling = value;
            }
        }
        
        /// <summary>
        /// The setter stores the reference as given, so two states can share one GPIOState; only
        /// CopyTo and Clone give independent copies.
        /// </summary>
        [DataMember()]
        public GPIOState Sensors {
            get {
                return this._sensors;
            }
            set {
                this._sensors = value;
            }
        }
        
        /// <summary>
        /// Overwrites every field of target with this instance's values and deep-copies Sensors so
        /// the two never share a GPIOState; a target that is null or not a StateType makes the as
        /// cast yield null, and ArgumentException is thrown before anything is written.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target) {
			StateType typedTarget = target as StateType;
			if ((typedTarget == null)) {
				throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
			}
			typedTarget.I2CAddress = this.I2CAddress;
			typedTarget.FirmwareVersion = this.FirmwareVersion;
			typedTarget.PollDelay = this.PollDelay;
			typedTarget.EnableDigitalPolling = this.EnableDigitalPolling;
			typedTarget.EnableAnalogue0Polling = this.EnableAnalogue0Polling;
			typedTarget.EnableAnalogue1Polling = this.EnableAnalogue1Polling;
			typedTarget.EnableAnalogue2Polling = this.EnableAnalogue2Polling;
			typedTarget.EnableAnalogue3Polling = this.EnableAnalogue3Polling;
			typedTarget.EnableAnalogue4Polling = this.EnableAnalogue4Polling;
			// A null Sensors sets the target's Sensors to null, unlike GPIOState.CopyTo, which
			// leaves the target's Binary alone when the source array is null.
			typedTarget.Sensors = ((this.Sensors == null) ? null : ((GPIOState)(this.Sensors.Clone())));
        }
        
        /// <summary>
        /// Returns a new StateType with the same values; only Sensors needs cloning, since every
        /// other field is a value type copied by assignment.
        /// </summary>
        public virtual object Clone() {
			StateType cloneValue = new StateType();
			cloneValue.I2CAddress = this.I2CAddress;
			cloneValue.FirmwareVersion = this.FirmwareVersion;
			cloneValue.PollDelay = this.PollDelay;
			cloneValue.EnableDigitalPolling = this.EnableDigitalPolling;
			cloneValue.EnableAnalogue0Polling = this.EnableAnalogue0Polling;
			cloneValue.EnableAnalogue1Polling = this.EnableAnalogue1Polling;
			cloneValue.EnableAnalogue2Polling = this.EnableAnalogue2Polling;
			cloneValue.EnableAnalogue3Polling = this.EnableAnalogue3Polling;
			cloneValue.EnableAnalogue4Polling = this.EnableAnalogue4Polling;
			cloneValue.Sensors = ((this.Sensors == null) ? null : ((GPIOState)(this.Sensors.Clone())));
			return cloneValue;
        }
        
        /// <summary>
        /// Writes fields in the fixed order Deserialize reads them: one byte for I2CAddress, four
        /// bytes each for FirmwareVersion and PollDelay, and one byte per polling switch, so 15
        /// bytes precede the Sensors presence byte. Reordering or retyping a field here needs the
        /// same change in Deserialize.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer) {
			writer.Write(this.I2CAddress);
			writer.Write(this.FirmwareVersion);
			writer.Write(this.PollDelay);
			writer.Write(this.EnableDigitalPolling);
			writer.Write(this.EnableAnalogue0Polling);
			writer.Write(this.EnableAnalogue1Polling);
			writer.Write(this.EnableAnalogue2Polling);
			writer.Write(this.EnableAnalogue3Polling);
			writer.Write(this.EnableAnalogue4Polling);
			// A 0 byte marks a missing Sensors and nothing follows it; a 1 byte is followed by the
			// GPIOState's own encoding. Example: with Sensors null the whole record is 15 + 1 = 16
			// bytes.
			if ((this.Sensors == null)) {
				writer.Write(((byte)(0)));
			}
			else {
				writer.Write(((byte)(1)));
				this.Sensors.Serialize(writer);
			}
        }
        
        /// <summary>
        /// Fills this instance in place from the stream, reading exactly what Serialize wrote, and
        /// returns this so a caller can create, fill and cast in one expression, as the Sensors
        /// branch does with GPIOState.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader) {
			this.I2CAddress = reader.ReadByte();
			this.FirmwareVersion = reader.ReadInt32();
			this.PollDelay = reader.ReadInt32();
			this.EnableDigitalPolling = reader.ReadBoolean();
			this.EnableAnalogue0Polling = reader.ReadBoolean();
			this.EnableAnalogue1Polling = reader.ReadBoolean();
			this.EnableAnalogue2Polling = reader.ReadBoolean();
			this.EnableAnalogue3Polling = reader.ReadBoolean();
			this.EnableAnalogue4Polling = reader.ReadBoolean();
			// A 0 presence byte leaves Sensors as it was: null on a fresh instance, but the
			// earlier value if this object is being reused.
			if ((reader.ReadByte() == 0)) {
			}
			else {
				// Any nonzero presence byte, not only 1, is treated as present; the nested
				// Deserialize consumes the GPIOState's bytes, and nothing of this record follows
				// them.
				this.Sensors = ((GPIOState)(new GPIOState().Deserialize(reader)));
			}
			return this;
        }
    }

    /// <summary>
    /// Snapshot of I/O readings with no logic beyond copying and encoding; nothing in this class
    /// compares old and new values, so the _CHANGED flags hold only what a caller assigns.
    /// </summary>
    [DataContract]
    [XmlRoot("GPIOState", Namespace = "http://www.robot-electronics.co.uk/2006/10/gpio14hardware.html")]
    public class GPIOState : ICloneable, IDssSerializable {
        
        /// <summary>
        /// Held by reference; CopyTo and Clone give the copy its own array of the same length, and
        /// Serialize writes it as a one-dimensional array behind a presence byte.
        /// </summary>
        private bool[] _binary;
        
        /// <summary>
        /// Five int readings; no range is enforced and each is written as four bytes.
        /// </summary>
        private int _aN_0;
        
        private int _aN_1;
        
        private int _aN_2;
        
        private int _aN_3;
        
        private int _aN_4;
        
        /// <summary>
        /// Bit values for group A, indices 0 to 7, and group B, indices 0, 2, 3, 5, 6 and 7 as
        /// declared; all fourteen are written in this order, one byte each.
        /// </summary>
        private bool _bIT_A_0;
        
        private bool _bIT_A_1;
        
        private bool _bIT_A_2;
        
        private bool _bIT_A_3;
        
        private bool _bIT_A_4;
        
        private bool _bIT_A_5;
        
        private bool _bIT_A_6;
        
        private bool _bIT_A_7;
        
        private bool _bIT_B_0;
        
        private bool _bIT_B_2;
        
        private bool _bIT_B_3;
        
        private bool _bIT_B_5;
        
        private bool _bIT_B_6;
        
        private bool _bIT_B_7;
        
        /// <summary>
        /// One flag for each of the nineteen value fields, declared in the same order as the
        /// values, and serialized after all the values.
        /// </summary>
        private bool _aN_0_CHANGED;
        
        private bool _aN_1_CHANGED;
        
        private bool _aN_2_CHANGED;
        
        private bool _aN_3_CHANGED;
        
        private bool _aN_4_CHANGED;
        
        private bool _bIT_A_0_CHANGED;
        
        private bool _bIT_A_1_CHANGED;
        
        private bool _bIT_A_2_CHANGED;
        
        private bool _bIT_A_3_CHANGED;
        
        private bool _bIT_A_4_CHANGED;
        
        private bool _bIT_A_5_CHANGED;
        
        private bool _bIT_A_6_CHANGED;
        
        private bool _bIT_A_7_CHANGED;
        
        private bool _bIT_B_0_CHANGED;
        
        private bool _bIT_B_2_CHANGED;
        
        private bool _bIT_B_3_CHANGED;
        
        private bool _bIT_B_5_CHANGED;
        
        private bool _bIT_B_6_CHANGED;
        
        private bool _bIT_B_7_CHANGED;
        
        /// <summary>
        /// Encoded by the DSS BinarySerializationHelper rather than by BinaryWriter directly, so
        /// its byte size depends on that helper.
        /// </summary>
        private System.DateTime _timestamp;
        
        /// <summary>
        /// The getter hands out the live array, so writing into it changes this snapshot; Clone
        /// gives an independent copy.
        /// </summary>
        [DataMember()]
        public bool[] Binary {
            get {
                return this._binary;
            }
            set {
                this._binary = value;
            }
        }
        
        [DataMember()]
        public int AN_0 {
            get {
                return this._aN_0;
            }
            set {
                this._aN_0 = value;
            }
        }
        
        [DataMember()]
        public int AN_1 {
            get {
                return this._aN_1;
            }
            set {
                this._aN_1 = value;
            }
        }
        
        [DataMember()]
        public int AN_2 {
            get {
                return this._aN_2;
            }
            set {
                this._aN_2 = value;
            }
        }
        
        [DataMember()]
        public int AN_3 {
            get {
                return this._aN_3;
            }
            set {
                this._aN_3 = value;
            }
        }
        
        [DataMember()]
        public int AN_4 {
            get {
                return this._aN_4;
            }
            set {
                this._aN_4 = value;
            }
        }
        
        [DataMember()]
        public bool BIT_A_0 {
            get {
                return this._bIT_A_0;
            }
            set {
                this._bIT_A_0 = value;
            }
        }
        
        [DataMember()]
        public bool BIT_A_1 {
            get {
                return this._bIT_A_1;
            }
            set {
                this._bIT_A_1 = value;
            }
        }
        
        [DataMember()]
        public bool BIT_A_2 {
            get {
                return this._bIT_A_2;
            }
            set {
                this._bIT_A_2 = value;
            }
        }
        
        [DataMember()]
        public bool BIT_A_3 {
            get {
                return this._bIT_A_3;
            }
            set {
                this._bIT_A_3 = value;
            }
        }
        
        [DataMember()]
        public bool BIT_A_4 {
            get {
                return this._bIT_A_4;
            }
            set {
                this._bIT_A_4 = value;
            }
        }
        
        [DataMember()]
        public bool BIT_A_5 {
            get {
                return this._bIT_A_5;
            }
            set {
                this._bIT_A_5 = value;
            }
        }
        
        [DataMember()]
        public bool BIT_A_6 {
            get {
                return this._bIT_A_6;
            }
            set {
                this._bIT_A_6 = value;
            }
        }
        
        [DataMember()]
        public bool BIT_A_7 {
            get {
                return this._bIT_A_7;
            }
            set {
                this._bIT_A_7 = value;
            }
        }
        
        [DataMember()]
        public bool BIT_B_0 {
            get {
                return this._bIT_B_0;
            }
            set {
                this._bIT_B_0 = value;
            }
        }
        
        [DataMember()]
        public bool BIT_B_2 {
            get {
                return this._bIT_B_2;
            }
            set {
                this._bIT_B_2 = value;
            }
        }
        
        [DataMember()]
        public bool BIT_B_3 {
            get {
                return this._bIT_B_3;
            }
            set {
                this._bIT_B_3 = value;
            }
        }
        
        [DataMember()]
        public bool BIT_B_5 {
            get {
                return this._bIT_B_5;
            }
            set {
                this._bIT_B_5 = value;
            }
        }
        
        [DataMember()]
        public bool BIT_B_6 {
            get {
                return this._bIT_B_6;
            }
            set {
                this._bIT_B_6 = value;
            }
        }
        
        [DataMember()]
        public bool BIT_B_7 {
            get {
                return this._bIT_B_7;
            }
            set {
                this._bIT_B_7 = value;
            }
        }
        
        [DataMember()]
        public bool AN_0_CHANGED {
            get {
                return this._aN_0_CHANGED;
            }
            set {
                this._aN_0_CHANGED = value;
            }
        }
        
        [DataMember()]
        public bool AN_1_CHANGED {
            get {
                return this._aN_1_CHANGED;
            }
            set {
                this._aN_1_CHANGED = value;
            }
        }
        
        [DataMember()]
        public bool AN_2_CHANGED {
            get {
                return this._aN_2_CHANGED;
            }
            set {
                this._aN_2_CHANGED = value;
            }
        }
        
        [DataMember()]
        public bool AN_3_CHANGED {
            get {
                return this._aN_3_CHANGED;
            }
            set {
                this._aN_3_CHANGED = value;
            }
        }
        
        [DataMember()]
        public bool AN_4_CHANGED {
            get {
                return this._aN_4_CHANGED;
            }
            set {
                this._aN_4_CHANGED = value;
            }
        }
        
        [DataMember()]
        public bool BIT_A_0_CHANGED {
            get {
                return this._bIT_A_0_CHANGED;
            }
            set {
                this._bIT_A_0_CHANGED = value;
            }
        }
        
        [DataMember()]
        public bool BIT_A_1_CHANGED {
            get {
                return this._bIT_A_1_CHANGED;
            }
            set {
                this._bIT_A_1_CHANGED = value;
            }
        }
        
        [DataMember()]
        public bool BIT_A_2_CHANGED {
            get {
                return this._bIT_A_2_CHANGED;
            }
            set {
                this._bIT_A_2_CHANGED = value;
            }
        }
        
        [DataMember()]
        public bool BIT_A_3_CHANGED {
            get {
                return this._bIT_A_3_CHANGED;
            }
            set {
                this._bIT_A_3_CHANGED = value;
            }
        }
        
        [DataMember()]
        public bool BIT_A_4_CHANGED {
            get {
                return this._bIT_A_4_CHANGED;
            }
            set {
                this._bIT_A_4_CHANGED = value;
            }
        }
        
        [DataMember()]
        public bool BIT_A_5_CHANGED {
            get {
                return this._bIT_A_5_CHANGED;
            }
            set {
                this._bIT_A_5_CHANGED = value;
            }
        }
        
        [DataMember()]
        public bool BIT_A_6_CHANGED {
            get {
                return this._bIT_A_6_CHANGED;
            }
            set {
                this._bIT_A_6_CHANGED = value;
            }
        }
        
        [DataMember()]
        public bool BIT_A_7_CHANGED {
            get {
                return this._bIT_A_7_CHANGED;
            }
            set {
                this._bIT_A_7_CHANGED = value;
            }
        }
        
        [DataMember()]
        public bool BIT_B_0_CHANGED {
            get {
                return this._bIT_B_0_CHANGED;
            }
            set {
                this._bIT_B_0_CHANGED = value;
            }
        }
        
        [DataMember()]
        public bool BIT_B_2_CHANGED {
            get {
                return this._bIT_B_2_CHANGED;
            }
            set {
                this._bIT_B_2_CHANGED = value;
            }
        }
        
        [DataMember()]
        public bool BIT_B_3_CHANGED {
            get {
                return this._bIT_B_3_CHANGED;
            }
            set {
                this._bIT_B_3_CHANGED = value;
            }
        }
        
        [DataMember()]
        public bool BIT_B_5_CHANGED {
            get {
                return this._bIT_B_5_CHANGED;
            }
            set {
                this._bIT_B_5_CHANGED = value;
            }
        }
        
        [DataMember()]
        public bool BIT_B_6_CHANGED {
            get {
                return this._bIT_B_6_CHANGED;
            }
            set {
                this._bIT_B_6_CHANGED = value;
            }
        }
        
        [DataMember()]
        public bool BIT_B_7_CHANGED {
            get {
                return this._bIT_B_7_CHANGED;
            }
            set {
                this._bIT_B_7_CHANGED = value;
            }
        }
        
        [DataMember()]
        public System.DateTime Timestamp {
            get {
                return this._timestamp;
            }
            set {
                this._timestamp = value;
            }
        }
        
        /// <summary>
        /// Writes all of this snapshot's values into target, which must be a GPIOState or
        /// ArgumentException is thrown first; Binary is copied element by element into a new array,
        /// and every other field is a value type copied by assignment.
        /// </summary>
        public virtual void CopyTo(IDssSerializable target) {
			GPIOState typedTarget = target as GPIOState;
			if ((typedTarget == null)) {
				throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
			}
			// When this Binary is null the target's Binary is left unchanged, so copying into a
			// reused target can keep its old array while every other field is overwritten.
			if ((this.Binary != null)) {
				// For a one-dimensional array GetLength(0) equals Length; example: a 6-element
				// source gives a new 6-element target array, and Array.CopyTo then fills indices 0
				// to 5.
				typedTarget.Binary = new bool[this.Binary.GetLength(0)];
				this.Binary.CopyTo(typedTarget.Binary, 0);
			}
			typedTarget.AN_0 = this.AN_0;
			typedTarget.AN_1 = this.AN_1;
			typedTarget.AN_2 = this.AN_2;
			typedTarget.AN_3 = this.AN_3;
			typedTarget.AN_4 = this.AN_4;
			typedTarget.BIT_A_0 = this.BIT_A_0;
			typedTarget.BIT_A_1 = this.BIT_A_1;
			typedTarget.BIT_A_2 = this.BIT_A_2;
			typedTarget.BIT_A_3 = this.BIT_A_3;
			typedTarget.BIT_A_4 = this.BIT_A_4;
			typedTarget.BIT_A_5 = this.BIT_A_5;
			typedTarget.BIT_A_6 = this.BIT_A_6;
			typedTarget.BIT_A_7 = this.BIT_A_7;
			typedTarget.BIT_B_0 = this.BIT_B_0;
			typedTarget.BIT_B_2 = this.BIT_B_2;
			typedTarget.BIT_B_3 = this.BIT_B_3;
			typedTarget.BIT_B_5 = this.BIT_B_5;
			typedTarget.BIT_B_6 = this.BIT_B_6;
			typedTarget.BIT_B_7 = this.BIT_B_7;
			typedTarget.AN_0_CHANGED = this.AN_0_CHANGED;
			typedTarget.AN_1_CHANGED = this.AN_1_CHANGED;
			typedTarget.AN_2_CHANGED = this.AN_2_CHANGED;
			typedTarget.AN_3_CHANGED = this.AN_3_CHANGED;
			typedTarget.AN_4_CHANGED = this.AN_4_CHANGED;
			typedTarget.BIT_A_0_CHANGED = this.BIT_A_0_CHANGED;
			typedTarget.BIT_A_1_CHANGED = this.BIT_A_1_CHANGED;
			typedTarget.BIT_A_2_CHANGED = this.BIT_A_2_CHANGED;
			typedTarget.BIT_A_3_CHANGED = this.BIT_A_3_CHANGED;
			typedTarget.BIT_A_4_CHANGED = this.BIT_A_4_CHANGED;
			typedTarget.BIT_A_5_CHANGED = this.BIT_A_5_CHANGED;
			typedTarget.BIT_A_6_CHANGED = this.BIT_A_6_CHANGED;
			typedTarget.BIT_A_7_CHANGED = this.BIT_A_7_CHANGED;
			typedTarget.BIT_B_0_CHANGED = this.BIT_B_0_CHANGED;
			typedTarget.BIT_B_2_CHANGED = this.BIT_B_2_CHANGED;
			typedTarget.BIT_B_3_CHANGED = this.BIT_B_3_CHANGED;
			typedTarget.BIT_B_5_CHANGED = this.BIT_B_5_CHANGED;
			typedTarget.BIT_B_6_CHANGED = this.BIT_B_6_CHANGED;
			typedTarget.BIT_B_7_CHANGED = this.BIT_B_7_CHANGED;
			// DateTime is a struct, so the timestamp, including its Kind, is copied whole.
			typedTarget.Timestamp = this.Timestamp;
        }
        
        /// <summary>
        /// Builds a new snapshot with the same values; a null Binary stays null on the clone
        /// because the new instance starts with no array.
        /// </summary>
        public virtual object Clone() {
			GPIOState cloneValue = new GPIOState();
			if ((this.Binary != null)) {
				cloneValue.Binary = new bool[this.Binary.GetLength(0)];
				this.Binary.CopyTo(cloneValue.Binary, 0);
			}
			cloneValue.AN_0 = this.AN_0;
			cloneValue.AN_1 = this.AN_1;
			cloneValue.AN_2 = this.AN_2;
			cloneValue.AN_3 = this.AN_3;
			cloneValue.AN_4 = this.AN_4;
			cloneValue.BIT_A_0 = this.BIT_A_0;
			cloneValue.BIT_A_1 = this.BIT_A_1;
			cloneValue.BIT_A_2 = this.BIT_A_2;
			cloneValue.BIT_A_3 = this.BIT_A_3;
			cloneValue.BIT_A_4 = this.BIT_A_4;
			cloneValue.BIT_A_5 = this.BIT_A_5;
			cloneValue.BIT_A_6 = this.BIT_A_6;
			cloneValue.BIT_A_7 = this.BIT_A_7;
			cloneValue.BIT_B_0 = this.BIT_B_0;
			cloneValue.BIT_B_2 = this.BIT_B_2;
			cloneValue.BIT_B_3 = this.BIT_B_3;
			cloneValue.BIT_B_5 = this.BIT_B_5;
			cloneValue.BIT_B_6 = this.BIT_B_6;
			cloneValue.BIT_B_7 = this.BIT_B_7;
			cloneValue.AN_0_CHANGED = this.AN_0_CHANGED;
			cloneValue.AN_1_CHANGED = this.AN_1_CHANGED;
			cloneValue.AN_2_CHANGED = this.AN_2_CHANGED;
			cloneValue.AN_3_CHANGED = this.AN_3_CHANGED;
			cloneValue.AN_4_CHANGED = this.AN_4_CHANGED;
			cloneValue.BIT_A_0_CHANGED = this.BIT_A_0_CHANGED;
			cloneValue.BIT_A_1_CHANGED = this.BIT_A_1_CHANGED;
			cloneValue.BIT_A_2_CHANGED = this.BIT_A_2_CHANGED;
			cloneValue.BIT_A_3_CHANGED = this.BIT_A_3_CHANGED;
			cloneValue.BIT_A_4_CHANGED = this.BIT_A_4_CHANGED;
			cloneValue.BIT_A_5_CHANGED = this.BIT_A_5_CHANGED;
			cloneValue.BIT_A_6_CHANGED = this.BIT_A_6_CHANGED;
			cloneValue.BIT_A_7_CHANGED = this.BIT_A_7_CHANGED;
			cloneValue.BIT_B_0_CHANGED = this.BIT_B_0_CHANGED;
			cloneValue.BIT_B_2_CHANGED = this.BIT_B_2_CHANGED;
			cloneValue.BIT_B_3_CHANGED = this.BIT_B_3_CHANGED;
			cloneValue.BIT_B_5_CHANGED = this.BIT_B_5_CHANGED;
			cloneValue.BIT_B_6_CHANGED = this.BIT_B_6_CHANGED;
			cloneValue.BIT_B_7_CHANGED = this.BIT_B_7_CHANGED;
			cloneValue.Timestamp = this.Timestamp;
			return cloneValue;
        }
        
        /// <summary>
        /// Layout: a presence byte for Binary and, if present, the dimension count as a four-byte
        /// int, the length as a four-byte int and one byte per element; then five ints, fourteen
        /// bit bools, nineteen flag bools and the timestamp. Example: a 3-element Binary takes 1 +
        /// 4 + 4 + 3 = 12 bytes, and the fixed fields after it take 20 + 14 + 19 = 53 bytes before
        /// the timestamp.
        /// </summary>
        public virtual void Serialize(System.IO.BinaryWriter writer) {
			if ((this.Binary == null)) {
				writer.Write(((byte)(0)));
			}
			else {
				writer.Write(((byte)(1)));
				// Writes the number of dimensions, which Deserialize reads to learn how many
				// lengths follow; the value is 1 because Binary is one-dimensional.
				writer.Write(1);
				writer.Write(this.Binary.GetLength(0));
				// One byte per element through Write(bool), in index order.
				for (int i = 0; (i < this.Binary.GetLength(0)); i = (i + 1)) {
					writer.Write(this.Binary[i]);
				}
			}
			writer.Write(this.AN_0);
			writer.Write(this.AN_1);
			writer.Write(this.AN_2);
			writer.Write(this.AN_3);
			writer.Write(this.AN_4);
			writer.Write(this.BIT_A_0);
			writer.Write(this.BIT_A_1);
			writer.Write(this.BIT_A_2);
			writer.Write(this.BIT_A_3);
			writer.Write(this.BIT_A_4);
			writer.Write(this.BIT_A_5);
			writer.Write(this.BIT_A_6);
			writer.Write(this.BIT_A_7);
			writer.Write(this.BIT_B_0);
			writer.Write(this.BIT_B_2);
			writer.Write(this.BIT_B_3);
			writer.Write(this.BIT_B_5);
			writer.Write(this.BIT_B_6);
			writer.Write(this.BIT_B_7);
			writer.Write(this.AN_0_CHANGED);
			writer.Write(this.AN_1_CHANGED);
			writer.Write(this.AN_2_CHANGED);
			writer.Write(this.AN_3_CHANGED);
			writer.Write(this.AN_4_CHANGED);
			writer.Write(this.BIT_A_0_CHANGED);
			writer.Write(this.BIT_A_1_CHANGED);
			writer.Write(this.BIT_A_2_CHANGED);
			writer.Write(this.BIT_A_3_CHANGED);
			writer.Write(this.BIT_A_4_CHANGED);
			writer.Write(this.BIT_A_5_CHANGED);
			writer.Write(this.BIT_A_6_CHANGED);
			writer.Write(this.BIT_A_7_CHANGED);
			writer.Write(this.BIT_B_0_CHANGED);
			writer.Write(this.BIT_B_2_CHANGED);
			writer.Write(this.BIT_B_3_CHANGED);
			writer.Write(this.BIT_B_5_CHANGED);
			writer.Write(this.BIT_B_6_CHANGED);
			writer.Write(this.BIT_B_7_CHANGED);
			// Must stay last to match Deserialize, which reads the timestamp after the final flag.
			Microsoft.Dss.Services.Serializer.BinarySerializationHelper.SerializeDateTime(this.Timestamp, writer);
        }
        
        /// <summary>
        /// Reads fields in place in Serialize's order and returns this; any mismatch in order or
        /// type shifts every later field and corrupts the rest of the record.
        /// </summary>
        public virtual object Deserialize(System.IO.BinaryReader reader) {
			// A 0 presence byte leaves Binary as it was, so a reused object keeps its old array.
			if ((reader.ReadByte() == 0)) {
			}
			else {
				// Reads the dimension count, then that many lengths; only the first length sizes
				// the array, but every length is still read so the stream stays aligned for the
				// elements. Example: a count of 1 and a length of 3 give a 3-element array filled
				// from the next three bytes.
				int dims_Binary = reader.ReadInt32();
				int[] lens_Binary = new int[dims_Binary];
				for (int i = 0; (i < dims_Binary); i = (i + 1)) {
					lens_Binary[i] = reader.ReadInt32();
				}
				this.Binary = new bool[(lens_Binary[0])];
				for (int i = 0; (i < lens_Binary[0]); i = (i + 1)) {
					this.Binary[i] = reader.ReadBoolean();
				}
			}
			// From here on every read has a fixed size: five four-byte ints, then thirty-three
			// one-byte bools, matching Serialize field for field.
			this.AN_0 = reader.ReadInt32();
			this.AN_1 = reader.ReadInt32();
			this.AN_2 = reader.ReadInt32();
			this.AN_3 = reader.ReadInt32();
			this.AN_4 = reader.ReadInt32();
			this.BIT_A_0 = reader.ReadBoolean();
			this.BIT_A_1 = reader.ReadBoolean();
			this.BIT_A_2 = reader.ReadBoolean();
			this.BIT_A_3 = reader.ReadBoolean();
			this.BIT_A_4 = reader.ReadBoolean();
			this.BIT_A_5 = reader.ReadBoolean();
			this.BIT_A_6 = reader.ReadBoolean();
			this.BIT_A_7 = reader.ReadBoolean();
			this.BIT_B_0 = reader.ReadBoolean();
			this.BIT_B_2 = reader.ReadBoolean();
			this.BIT_B_3 = reader.ReadBoolean();
			this.BIT_B_5 = reader.ReadBoolean();
			this.BIT_B_6 = reader.ReadBoolean();
			this.BIT_B_7 = reader.ReadBoolean();
			this.AN_0_CHANGED = reader.ReadBoolean();
			this.AN_1_CHANGED = reader.ReadBoolean();
			this.AN_2_CHANGED = reader.ReadBoolean();
			this.AN_3_CHANGED = reader.ReadBoolean();
			this.AN_4_CHANGED = reader.ReadBoolean();
			this.BIT_A_0_CHANGED = reader.ReadBoolean();
			this.BIT_A_1_CHANGED = reader.ReadBoolean();
			this.BIT_A_2_CHANGED = reader.ReadBoolean();
			this.BIT_A_3_CHANGED = reader.ReadBoolean();
			this.BIT_A_4_CHANGED = reader.ReadBoolean();
			this.BIT_A_5_CHANGED = reader.ReadBoolean();
			this.BIT_A_6_CHANGED = reader.ReadBoolean();
			this.BIT_A_7_CHANGED = reader.ReadBoolean();
			this.BIT_B_0_CHANGED = reader.ReadBoolean();
			this.BIT_B_2_CHANGED = reader.ReadBoolean();
			this.BIT_B_3_CHANGED = reader.ReadBoolean();
			this.BIT_B_5_CHANGED = reader.ReadBoolean();
			this.BIT_B_6_CHANGED = reader.ReadBoolean();
			this.BIT_B_7_CHANGED = reader.ReadBoolean();
			// Reads back the value written by SerializeDateTime; it must come after the last flag,
			// as in Serialize.
			this.Timestamp = Microsoft.Dss.Services.Serializer.BinarySerializationHelper.DeserializeDateTime(reader);
			return this;
        }
    }
}
