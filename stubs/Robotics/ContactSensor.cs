// Stand-in for the robotics common contracts (Microsoft.Robotics.Services.ContactSensor.Proxy): the
// generic contact sensor (bumper) array contract with the members that the project's services call,
// written from those callers.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Services.Serializer;
using W3C.Soap;

namespace Microsoft.Robotics.Services.ContactSensor.Proxy
{
	public sealed class Contract
	{
		public const string Identifier = "http://schemas.microsoft.com/2006/06/contactsensor.html";
	}

	/// <summary>One contact sensor: whether it is pressed, and when that was last read.</summary>
	[DataContract]
	public class ContactSensor : IDssSerializable, ICloneable
	{
		private int _hardwareIdentifier;
		private string _name;
		private bool _pressed;
		private DateTime _timeStamp;

		[DataMember]
		public int HardwareIdentifier { get { return _hardwareIdentifier; } set { _hardwareIdentifier = value; } }
		[DataMember]
		public string Name { get { return _name; } set { _name = value; } }
		[DataMember]
		public bool Pressed { get { return _pressed; } set { _pressed = value; } }
		[DataMember]
		public DateTime TimeStamp { get { return _timeStamp; } set { _timeStamp = value; } }

		public ContactSensor() { }

		public virtual void CopyTo(IDssSerializable target)
		{
			ContactSensor typed = (ContactSensor)target;
			typed.HardwareIdentifier = HardwareIdentifier;
			typed.Name = Name;
			typed.Pressed = Pressed;
			typed.TimeStamp = TimeStamp;
		}

		public virtual object Clone()
		{
			ContactSensor that = new ContactSensor();
			CopyTo(that);
			return that;
		}

		public virtual void Serialize(BinaryWriter writer)
		{
			writer.Write(_hardwareIdentifier);
			if (_name == null)
			{
				writer.Write((byte)0);
			}
			else
			{
				writer.Write((byte)1);
				writer.Write(_name);
			}
			writer.Write(_pressed);
			BinarySerializationHelper.SerializeDateTime(_timeStamp, writer);
		}

		public virtual object Deserialize(BinaryReader reader)
		{
			_hardwareIdentifier = reader.ReadInt32();
			_name = reader.ReadByte() == 0 ? null : reader.ReadString();
			_pressed = reader.ReadBoolean();
			_timeStamp = BinarySerializationHelper.DeserializeDateTime(reader);
			return this;
		}
	}

	/// <summary>The state of a contact sensor array: its sensors.</summary>
	[DataContract]
	public class ContactSensorArrayState : IDssSerializable, ICloneable
	{
		private List<ContactSensor> _sensors;

		[DataMember]
		public List<ContactSensor> Sensors { get { return _sensors; } set { _sensors = value; } }

		public ContactSensorArrayState() { }

		/// <summary>Gives the target a new list of copies of the sensors (null stays null).</summary>
		public virtual void CopyTo(IDssSerializable target)
		{
			ContactSensorArrayState typed = (ContactSensorArrayState)target;
			if (_sensors == null)
			{
				typed.Sensors = null;
				return;
			}
			typed.Sensors = new List<ContactSensor>(_sensors.Count);
			foreach (ContactSensor s in _sensors)
			{
				typed.Sensors.Add(s == null ? null : (ContactSensor)s.Clone());
			}
		}

		public virtual object Clone()
		{
			ContactSensorArrayState that = new ContactSensorArrayState();
			CopyTo(that);
			return that;
		}

		/// <summary>A byte flag (0 = null list), the count, then each sensor after its own null flag.</summary>
		public virtual void Serialize(BinaryWriter writer)
		{
			if (_sensors == null)
			{
				writer.Write((byte)0);
				return;
			}
			writer.Write((byte)1);
			writer.Write(_sensors.Count);
			foreach (ContactSensor s in _sensors)
			{
				if (s == null)
				{
					writer.Write((byte)0);
				}
				else
				{
					writer.Write((byte)1);
					s.Serialize(writer);
				}
			}
		}

		public virtual object Deserialize(BinaryReader reader)
		{
			if (reader.ReadByte() == 0)
			{
				_sensors = null;
				return this;
			}
			int count = reader.ReadInt32();
			_sensors = new List<ContactSensor>(Math.Max(count, 0));
			for (int i = 0; i < count; i++)
			{
				_sensors.Add(reader.ReadByte() == 0 ? null : (ContactSensor)new ContactSensor().Deserialize(reader));
			}
			return this;
		}
	}

	public class Get : Get<GetRequestType, PortSet<ContactSensorArrayState, Fault>>
	{
		public Get() { }
		public Get(GetRequestType body) : base(body) { }
	}

	public class Replace : Replace<ContactSensorArrayState, PortSet<DefaultReplaceResponseType, Fault>>
	{
		public Replace() { }
		public Replace(ContactSensorArrayState body) : base(body) { }
	}

	/// <summary>One sensor whose state changed; sent to subscribers as a notification.</summary>
	public class Update : Update<ContactSensor, PortSet<DefaultUpdateResponseType, Fault>>
	{
		public Update() { }
		public Update(ContactSensor body) : base(body) { }
	}

	public class Subscribe : Subscribe<SubscribeRequestType, PortSet<SubscribeResponseType, Fault>>
	{
		public Subscribe() { }
		public Subscribe(SubscribeRequestType body) : base(body) { }
	}

	public class ReliableSubscribe : Subscribe<ReliableSubscribeRequestType, PortSet<SubscribeResponseType, Fault>>
	{
		public ReliableSubscribe() { }
		public ReliableSubscribe(ReliableSubscribeRequestType body) : base(body) { }
	}

	[ServicePort]
	public class ContactSensorArrayOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace, Update, ReliableSubscribe, Subscribe, HttpGet>
	{
	}
}
