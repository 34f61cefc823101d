// Stand-in for the DSS directory service (Microsoft.Dss.Services.Directory), written from the
// project's callers: services insert themselves, and subscribers hear of each insert of the
// contracts they name.
using System;
using System.Collections.Generic;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Hosting;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace Microsoft.Dss.Services.Directory
{
	[DataContract]
	public class SubscribeRequestType : Microsoft.Dss.ServiceModel.Dssp.SubscribeRequestType
	{
		public ServiceInfoType[] Subscriptions;
	}

	public class Subscribe : Subscribe<SubscribeRequestType, PortSet<SubscribeResponseType, Fault>>
	{
		public Subscribe() { }
		public Subscribe(SubscribeRequestType body) : base(body) { }
	}

	[DataContract]
	public class InsertRequestType
	{
		public ServiceInfoType Record;
		public InsertRequestType() { }
		public InsertRequestType(ServiceInfoType record) { Record = record; }
	}

	public class Insert : Insert<InsertRequestType, PortSet<DefaultInsertResponseType, Fault>>
	{
		public Insert() { }
		public Insert(InsertRequestType body) : base(body) { }
	}

	public class DirectoryPort : PortSet<Subscribe, Insert> { }

	/// <summary>The node's directory: who listens for which contracts.</summary>
	public static class DirectoryService
	{
		class Listener { public ServiceInfoType[] Filter; public IPort Port; }
		static readonly Dictionary<DssNode, List<Listener>> _listeners = new Dictionary<DssNode, List<Listener>>();

		internal static void Activate(DssNode node, DirectoryPort port)
		{
			lock (_listeners) { _listeners[node] = new List<Listener>(); }
			// Only Subscribe gets a receiver here, so an Insert posted on this port is never
			// handled; in DSS the directory service takes Insert to register a service. In this
			// stub, records reach subscribers only through the node's DirectoryInsert.
			Arbiter.Activate(node.TaskQueue, Arbiter.Receive<Subscribe>(true, port, delegate(Subscribe s)
			{
				Listener l = new Listener();
				l.Filter = s.Body == null ? null : s.Body.Subscriptions;
				l.Port = s.NotificationPort;
				lock (_listeners) { _listeners[node].Add(l); }
				s.ResponsePort.Post(new SubscribeResponseType());
				foreach (ServiceRecord r in node.DirectoryRecords) Send(node, l, r);
			}));
		}

		internal static void Inserted(DssNode node, ServiceRecord record)
		{
			Listener[] all;
			lock (_listeners) { all = _listeners[node].ToArray(); }
			foreach (Listener l in all) Send(node, l, record);
		}

		static void Send(DssNode node, Listener l, ServiceRecord record)
		{
			foreach (ServicePortEntry p in record.Ports)
			{
				bool wanted = l.Filter == null || l.Filter.Length == 0 || Array.Exists(l.Filter, delegate(ServiceInfoType f) { return f.Contract == p.Contract; });
				if (wanted && l.Port != null)
					l.Port.PostUnknownType(new Insert(new InsertRequestType(new ServiceInfoType(p.Contract, node.BaseUri + p.Path))));
			}
		}
	}
}
