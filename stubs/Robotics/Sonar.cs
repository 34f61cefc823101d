// Stand-in for the robotics common contracts (Microsoft.Robotics.Services.Sonar.Proxy): the generic
// sonar contract with the members that the project's services call, written from those callers.
using System;
using System.IO;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Services.Serializer;
using Microsoft.Robotics.PhysicalModel.Proxy;
using W3C.Soap;

namespace Microsoft.Robotics.Services.Sonar.Proxy
{
	public sealed class Contract
	{
		public const string Identifier = "http://schemas.microsoft.com/robotics/2006/06/sonar.html";
	}

	/// <summary>One sonar reading: distance and range in metres, angles in degrees.</summary>
	[DataContract]
	public class SonarState : IDssSerializable, ICloneable
	{
		private int _hardwareIdentifier;
		private double _angularRange;
		private double _angularResolution;
		private double _distanceMeasurement;
		private double _maxDistance;
		private DateTime _timeStamp;
		private Pose _pose;

		[DataMember]
		public int HardwareIdentifier { get { return _hardwareIdentifier; } set { _hardwareIdentifier = value; } }
		[DataMember]
		public double AngularRange { get { return _angularRange; } set { _angularRange = value; } }
		[DataMember]
		public double AngularResolution { get { return _angularResolution; } set { _angularResolution = value; } }
		[DataMember]
		public double DistanceMeasurement { get { return _distanceMeasurement; } set { _distanceMeasurement = value; } }
		[DataMember]
		public double MaxDistance { get { return _maxDistance; } set { _maxDistance = value; } }
		[DataMember]
		public DateTime TimeStamp { get { return _timeStamp; } set { _timeStamp = value; } }
		[DataMember]
		public Pose Pose { get { return _pose; } set { _pose = value; } }

		public SonarState() { }

		public virtual void CopyTo(IDssSerializable target)
		{
			SonarState typed = (SonarState)target;
			typed.HardwareIdentifier = HardwareIdentifier;
			typed.AngularRange = AngularRange;
			typed.AngularResolution = AngularResolution;
			typed.DistanceMeasurement = DistanceMeasurement;
			typed.MaxDistance = MaxDistance;
			typed.TimeStamp = TimeStamp;
			typed.Pose = Pose == null ? null : (Pose)Pose.Clone();
		}

		public virtual object Clone()
		{
			SonarState that = new SonarState();
			CopyTo(that);
			return that;
		}

		public virtual void Serialize(BinaryWriter writer)
		{
			writer.Write(_hardwareIdentifier);
			writer.Write(_angularRange);
			writer.Write(_angularResolution);
			writer.Write(_distanceMeasurement);
			writer.Write(_maxDistance);
			BinarySerializationHelper.SerializeDateTime(_timeStamp, writer);
			if (_pose == null)
			{
				writer.Write((byte)0);
			}
			else
			{
				writer.Write((byte)1);
				_pose.Serialize(writer);
			}
		}

		public virtual object Deserialize(BinaryReader reader)
		{
			_hardwareIdentifier = reader.ReadInt32();
			_angularRange = reader.ReadDouble();
			_angularResolution = reader.ReadDouble();
			_distanceMeasurement = reader.ReadDouble();
			_maxDistance = reader.ReadDouble();
			_timeStamp = BinarySerializationHelper.DeserializeDateTime(reader);
			_pose = reader.ReadByte() == 0 ? null : (Pose)new Pose().Deserialize(reader);
			return this;
		}
	}

	public class Get : Get<GetRequestType, PortSet<SonarState, Fault>>
	{
		public Get() { }
		public Get(GetRequestType body) : base(body) { }
	}

	public class Replace : Replace<SonarState, PortSet<DefaultReplaceResponseType, Fault>>
	{
		public Replace() { }
		public Replace(SonarState body) : base(body) { }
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
	public class SonarOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace, ReliableSubscribe, Subscribe, HttpGet>
	{
		/// <summary>Subscribes the notification port to the sonar's Replace notifications.</summary>
		public virtual PortSet<SubscribeResponseType, Fault> Subscribe(IPort notificationPort, params Type[] types)
		{
			return Subscribe(new SubscribeRequestType(), notificationPort, types);
		}

		public virtual PortSet<SubscribeResponseType, Fault> Subscribe(SubscribeRequestType body, IPort notificationPort, params Type[] types)
		{
			Subscribe op = new Subscribe(body ?? new SubscribeRequestType());
			if (types != null && types.Length > 0)
			{
				op.Body.TypeFilter = new string[types.Length];
				for (int i = 0; i < types.Length; i++)
				{
					op.Body.TypeFilter[i] = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase.GetTypeFilterDescription(types[i]);
				}
			}
			op.NotificationPort = notificationPort;
			Post(op);
			return op.ResponsePort;
		}
	}
}
