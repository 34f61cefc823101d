// Stand-in for the DSS runtime's operation types (Microsoft.Dss.ServiceModel.Dssp), written from the project's callers.
using System;
using System.Collections.Generic;
using System.Xml;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using W3C.Soap;

namespace Microsoft.Dss.ServiceModel.Dssp
{
	/// <summary>A message with a body and a response port.</summary>
	public abstract class DsspOperation
	{
		public abstract object GetBody();
		public abstract void SetBody(object body);
		public abstract IPortSet GetResponsePort();
		public abstract Type BodyType { get; }
		public abstract Type ResponsePortType { get; }
	}

	public class DsspOperation<TBody, TResponse> : DsspOperation where TResponse : IPortSet, new()
	{
		private TBody _body;
		private TResponse _responsePort;

		public TBody Body { get { return _body; } set { _body = value; } }
		public TResponse ResponsePort { get { return _responsePort; } set { _responsePort = value; } }

		public DsspOperation()
		{
			if (typeof(TBody) != typeof(string) && (typeof(TBody).IsValueType || typeof(TBody).GetConstructor(Type.EmptyTypes) != null))
			{
				_body = (TBody)Activator.CreateInstance(typeof(TBody));
			}
			_responsePort = new TResponse();
		}

		public DsspOperation(TBody body) : this(body, new TResponse()) { }

		public DsspOperation(TBody body, TResponse responsePort)
		{
			_body = body;
			_responsePort = responsePort;
		}

		public override object GetBody() { return _body; }
		public override void SetBody(object body) { _body = (TBody)body; }
		public override IPortSet GetResponsePort() { return _responsePort; }
		public override Type BodyType { get { return typeof(TBody); } }
		public override Type ResponsePortType { get { return typeof(TResponse); } }
	}

	public class Get<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : IPortSet, new()
	{
		public Get() { }
		public Get(TBody body) : base(body) { }
		public Get(TBody body, TResponse responsePort) : base(body, responsePort) { }
	}

	public class Replace<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : IPortSet, new()
	{
		public Replace() { }
		public Replace(TBody body) : base(body) { }
		public Replace(TBody body, TResponse responsePort) : base(body, responsePort) { }
	}

	public class Update<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : IPortSet, new()
	{
		public Update() { }
		public Update(TBody body) : base(body) { }
		public Update(TBody body, TResponse responsePort) : base(body, responsePort) { }
	}

	public class Insert<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : IPortSet, new()
	{
		public Insert() { }
		public Insert(TBody body) : base(body) { }
		public Insert(TBody body, TResponse responsePort) : base(body, responsePort) { }
	}

	public class Delete<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : IPortSet, new()
	{
		public Delete() { }
		public Delete(TBody body) : base(body) { }
		public Delete(TBody body, TResponse responsePort) : base(body, responsePort) { }
	}

	public class Upsert<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : IPortSet, new()
	{
		public Upsert() { }
		public Upsert(TBody body) : base(body) { }
		public Upsert(TBody body, TResponse responsePort) : base(body, responsePort) { }
	}

	public class Submit<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : IPortSet, new()
	{
		public Submit() { }
		public Submit(TBody body) : base(body) { }
		public Submit(TBody body, TResponse responsePort) : base(body, responsePort) { }
	}

	public class Query<TBody, TResponse> : DsspOperation<TBody, TResponse> where TResponse : IPortSet, new()
	{
		public Query() { }
		public Query(TBody body) : base(body) { }
		public Query(TBody body, TResponse responsePort) : base(body, responsePort) { }
	}

	/// <summary>Interface of the subscribe operations, so that the node can find the notification port.</summary>
	public interface ISubscribe
	{
		IPort NotificationPort { get; set; }
	}

	public class Subscribe<TBody, TResponse> : DsspOperation<TBody, TResponse>, ISubscribe where TResponse : IPortSet, new()
	{
		private IPort _notificationPort;
		public IPort NotificationPort { get { return _notificationPort; } set { _notificationPort = value; } }
		public Port<Shutdown> NotificationShutdownPort = new Port<Shutdown>();
		public Subscribe() { }
		public Subscribe(TBody body) : base(body) { }
		public Subscribe(TBody body, TResponse responsePort) : base(body, responsePort) { }
		public Subscribe(TBody body, TResponse responsePort, IPort notificationPort) : base(body, responsePort) { _notificationPort = notificationPort; }
	}

	public class Shutdown { }

	[DataContract]
	public class GetRequestType { }
	[DataContract]
	public class LookupRequestType { }
	[DataContract]
	public class DropRequestType { }

	[DataContract]
	public class LookupResponse
	{
		public string Contract;
		public string Service;
	}

	[DataContract]
	public class DefaultReplaceResponseType { public static readonly DefaultReplaceResponseType Instance = new DefaultReplaceResponseType(); }
	[DataContract]
	public class DefaultUpdateResponseType { public static readonly DefaultUpdateResponseType Instance = new DefaultUpdateResponseType(); }
	[DataContract]
	public class DefaultInsertResponseType { public static readonly DefaultInsertResponseType Instance = new DefaultInsertResponseType(); }
	[DataContract]
	public class DefaultDeleteResponseType { public static readonly DefaultDeleteResponseType Instance = new DefaultDeleteResponseType(); }
	[DataContract]
	public class DefaultUpsertResponseType { public static readonly DefaultUpsertResponseType Instance = new DefaultUpsertResponseType(); }
	[DataContract]
	public class DefaultSubmitResponseType { public static readonly DefaultSubmitResponseType Instance = new DefaultSubmitResponseType(); }
	[DataContract]
	public class DefaultDropResponseType { public static readonly DefaultDropResponseType Instance = new DefaultDropResponseType(); }

	[DataContract]
	public class SubscribeRequestType : Microsoft.Dss.Core.IDssSerializable, ICloneable
	{
		private string _subscriber;
		private int _expiration;
		private int _notificationCount;
		private string[] _typeFilter;

		[DataMember]
		public string Subscriber { get { return _subscriber; } set { _subscriber = value; } }
		[DataMember]
		public int Expiration { get { return _expiration; } set { _expiration = value; } }
		[DataMember]
		public int NotificationCount { get { return _notificationCount; } set { _notificationCount = value; } }
		[DataMember]
		public string[] TypeFilter { get { return _typeFilter; } set { _typeFilter = value; } }

		public SubscribeRequestType() { }
		public SubscribeRequestType(string subscriber) { _subscriber = subscriber; }

		public virtual void CopyTo(Microsoft.Dss.Core.IDssSerializable copyTarget)
		{
			SubscribeRequestType target = (SubscribeRequestType)copyTarget;
			target.Subscriber = Subscriber;
			target.Expiration = Expiration;
			target.NotificationCount = NotificationCount;
			target.TypeFilter = TypeFilter == null ? null : (string[])TypeFilter.Clone();
		}

		public virtual object Clone()
		{
			SubscribeRequestType target = new SubscribeRequestType();
			CopyTo(target);
			return target;
		}

		public virtual void Serialize(System.IO.BinaryWriter writer)
		{
			writer.Write(_subscriber ?? "");
			writer.Write(_expiration);
			writer.Write(_notificationCount);
			writer.Write(_typeFilter == null ? -1 : _typeFilter.Length);
			if (_typeFilter != null)
				foreach (string f in _typeFilter) writer.Write(f ?? "");
		}

		public virtual object Deserialize(System.IO.BinaryReader reader)
		{
			_subscriber = reader.ReadString();
			_expiration = reader.ReadInt32();
			_notificationCount = reader.ReadInt32();
			int n = reader.ReadInt32();
			_typeFilter = n < 0 ? null : new string[n];
			for (int i = 0; i < n; i++) _typeFilter[i] = reader.ReadString();
			return this;
		}
	}

	[DataContract]
	public class ReliableSubscribeRequestType : SubscribeRequestType { }

	[DataContract]
	public class SubscribeResponseType
	{
		public string Subscriber;
		public string SubscriptionManager;
		public SubscribeResponseType() { }
		public SubscribeResponseType(string subscriber) { Subscriber = subscriber; }
	}

	public class DsspDefaultLookup : DsspOperation<LookupRequestType, PortSet<LookupResponse, Fault>>
	{
		public DsspDefaultLookup() { }
		public DsspDefaultLookup(LookupRequestType body) : base(body) { }
		public DsspDefaultLookup(LookupRequestType body, PortSet<LookupResponse, Fault> responsePort) : base(body, responsePort) { }
	}

	public class DsspDefaultDrop : DsspOperation<DropRequestType, PortSet<DefaultDropResponseType, Fault>>
	{
		public DsspDefaultDrop() { }
		public DsspDefaultDrop(DropRequestType body) : base(body) { }
		public DsspDefaultDrop(DropRequestType body, PortSet<DefaultDropResponseType, Fault> responsePort) : base(body, responsePort) { }
	}

	public class DsspResponsePort<T> : PortSet<T, Fault>
	{
		public DsspResponsePort() { }
	}

	/// <summary>What a service is: its contract, its address and the partners it is given.</summary>
	[DataContract]
	public class ServiceInfoType
	{
		public string Contract;
		public string Service;
		public List<PartnerType> PartnerList = new List<PartnerType>();
		public ServiceInfoType() { }
		public ServiceInfoType(string contract) { Contract = contract; }
		public ServiceInfoType(string contract, string service) { Contract = contract; Service = service; }

		public Uri HttpUri()
		{
			return new Uri(Service ?? "http://127.0.0.1/");
		}
	}

	[DataContract]
	public class PartnerType
	{
		public string Name;
		public string Contract;
		public string Service;
		public PartnerType() { }
		public PartnerType(string name, string contract, string service) { Name = name; Contract = contract; Service = service; }
	}

	public static class DsspFaultCodes
	{
		const string Ns = "http://schemas.microsoft.com/xw/2004/10/dssp.html";
		public static readonly XmlQualifiedName OperationFailed = new XmlQualifiedName("OperationFailed", Ns);
		public static readonly XmlQualifiedName OperationCanceled = new XmlQualifiedName("OperationCanceled", Ns);
		public static readonly XmlQualifiedName MessageNotSupported = new XmlQualifiedName("MessageNotSupported", Ns);
		public static readonly XmlQualifiedName InsufficientResources = new XmlQualifiedName("InsufficientResources", Ns);
		public static readonly XmlQualifiedName UnknownEntry = new XmlQualifiedName("UnknownEntry", Ns);
		public static readonly XmlQualifiedName DuplicateEntry = new XmlQualifiedName("DuplicateEntry", Ns);
	}

	public static class DsspActions
	{
		const string Ns = "http://schemas.microsoft.com/xw/2004/10/dssp.html:";
		public const string ReplaceRequest = Ns + "ReplaceRequest";
		public const string UpdateRequest = Ns + "UpdateRequest";
		public const string InsertRequest = Ns + "InsertRequest";
		public const string DeleteRequest = Ns + "DeleteRequest";
		public const string UpsertRequest = Ns + "UpsertRequest";
		public const string SubmitRequest = Ns + "SubmitRequest";
		public const string GetRequest = Ns + "GetRequest";
	}

	/// <summary>Handed to a service's constructor: the node that creates it and what it is.</summary>
	public class DsspServiceCreationPort : Port<object>
	{
		public readonly Microsoft.Dss.Hosting.DssNode Node;
		public readonly ServiceInfoType ServiceInfo;
		public DsspServiceCreationPort(Microsoft.Dss.Hosting.DssNode node, ServiceInfoType info)
		{
			Node = node;
			ServiceInfo = info;
		}
	}
}
