// Stand-in for the DSS runtime's service base class (Microsoft.Dss.ServiceModel.DsspServiceBase),
// written from the project's callers. The node (Node.cs) creates services, loads their initial
// state and binds their partners; this class offers what a service calls.
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Hosting;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Services.Constructor;
using Microsoft.Dss.Services.SubscriptionManager;
using W3C.Soap;

namespace Microsoft.Dss.ServiceModel.DsspServiceBase
{
	public enum LogGroups { Console, Activation, Debug }

	/// <summary>What a service runs in: its node and its dispatcher queue.</summary>
	public class ServiceEnvironment
	{
		public readonly DssNode Node;
		public readonly DispatcherQueue TaskQueue;
		public ServiceEnvironment(DssNode node, DispatcherQueue queue) { Node = node; TaskQueue = queue; }
	}

	public abstract class DsspServiceBase : CcrServiceBase
	{
		readonly DssNode _node;
		readonly ServiceInfoType _serviceInfo;
		readonly ServiceEnvironment _environment;
		Interleave _mainInterleave;
		internal ServiceRecord Record;

		protected DsspServiceBase(DsspServiceCreationPort creationPort)
			: base(new DispatcherQueue())
		{
			_node = creationPort.Node;
			_serviceInfo = creationPort.ServiceInfo;
			_environment = new ServiceEnvironment(_node, TaskQueue);
		}

		protected abstract void Start();

		internal void StartService() { Start(); }

		public ServiceInfoType ServiceInfo { get { return _serviceInfo; } }
		public ServiceEnvironment Environment { get { return _environment; } }
		protected Interleave MainPortInterleave { get { return _mainInterleave; } }
		protected ConstructorPort ConstructorPort { get { return _node.ConstructorPort; } }

		#region Logging
		/// <summary>
		/// Every overload prints to the console through the node's Log, whatever its group; in DSS
		/// a message shows on the host console only when logged with LogGroups.Console.
		/// </summary>
		protected void LogInfo(object message) { _node.Log("INFO", this, message, null); }
		protected void LogInfo(LogGroups group, object message) { _node.Log("INFO", this, message, null); }
		protected void LogVerbose(object message) { _node.Log("VERBOSE", this, message, null); }
		protected void LogWarning(object message) { _node.Log("WARNING", this, message, null); }
		protected void LogError(object message) { _node.Log("ERROR", this, message, null); }
		protected void LogError(LogGroups group, object message) { _node.Log("ERROR", this, message, null); }
		protected void LogError(object category, string message, object detail) { _node.Log("ERROR", this, message, detail); }
		#endregion

		/// <summary>Puts every [ServiceHandler] method into the main interleave; answers Get, HttpGet, lookup and drop by default.</summary>
		protected Interleave ActivateDsspOperationHandlers()
		{
			_mainInterleave = _node.ActivateHandlers(this);
			return _mainInterleave;
		}

		protected void MountEmbeddedResources(string path)
		{
			_node.Mount(path, GetType().Assembly);
		}

		protected void DirectoryInsert()
		{
			_node.DirectoryInsert(Record);
		}

		/// <summary>Writes the state to the file its [InitialStatePartner] names.</summary>
		protected PortSet<DefaultReplaceResponseType, Fault> SaveState(object state)
		{
			PortSet<DefaultReplaceResponseType, Fault> result = new PortSet<DefaultReplaceResponseType, Fault>();
			try
			{
				// The file is written at once on the calling thread, so the reply is already
				// posted when the port is returned; in DSS, SaveState sends the state to the store
				// through the mount service and the reply comes later.
				_node.SaveState(this, state);
				result.Post(DefaultReplaceResponseType.Instance);
			}
			catch (Exception e)
			{
				LogError("SaveState failed: " + e.Message);
				result.Post(Fault.FromException(e));
			}
			return result;
		}

		protected DsspResponsePort<CreateResponse> CreateService(ServiceInfoType serviceInfo)
		{
			DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
			ConstructorPort.Post(new Create(serviceInfo, response));
			return response;
		}

		protected DsspResponsePort<CreateResponse> CreateService(string contract)
		{
			return CreateService(new ServiceInfoType(contract));
		}

		/// <summary>A port on which operations reach the service at the given path (or the directory at "/directory").</summary>
		protected T ServiceForwarder<T>(string uri) where T : IPortSet, new()
		{
			// A path that matches no running service makes the node throw
			// InvalidOperationException here, unlike DSS, whose ServiceForwarder returns a
			// forwarder for any URI and reports a missing service only as a Fault to the
			// operations sent on it.
			return (T)_node.Forwarder(typeof(T), uri);
		}

		protected T ServiceForwarder<T>(Uri uri) where T : IPortSet, new()
		{
			return ServiceForwarder<T>(uri.ToString());
		}

		public static string GetTypeFilterDescription(Type type)
		{
			return type.FullName;
		}

		#region Subscriptions
		protected SuccessFailurePort SubscribeHelper(SubscriptionManagerPort submgr, SubscribeRequestType request, IPortSet responsePort)
		{
			SuccessFailurePort result = new SuccessFailurePort();
			InsertSubscription insert = new InsertSubscription(new InsertSubscriptionMessage(request));
			submgr.Post(insert);
			Activate(Arbiter.Choice(insert.ResponsePort,
				delegate(SubscribeResponseType response)
				{
					responsePort.PostUnknownType(response);
					result.Post(SuccessResult.Instance);
				},
				delegate(Fault fault)
				{
					responsePort.PostUnknownType(fault);
					result.Post(new Exception(fault.ToString()));
				}));
			return result;
		}

		protected void SendNotification<T>(SubscriptionManagerPort submgr, T notification) where T : DsspOperation
		{
			Submit submit = new Submit(notification.GetBody(), DssNode.ActionOf(notification.GetType()));
			submit.OperationName = notification.GetType().Name;
			submgr.Post(submit);
		}

		protected void SendNotification<T>(SubscriptionManagerPort submgr, string subscriber, T notification) where T : DsspOperation
		{
			Submit submit = new Submit(subscriber, DssNode.ActionOf(notification.GetType()), notification.GetBody());
			submit.OperationName = notification.GetType().Name;
			submgr.Post(submit);
		}

		/// <summary>A notification of operation type T with the given body, to one subscriber.</summary>
		protected void SendNotification<T>(SubscriptionManagerPort submgr, string subscriber, object body) where T : DsspOperation
		{
			Submit submit = new Submit(subscriber, DssNode.ActionOf(typeof(T)), body);
			submit.OperationName = typeof(T).Name;
			submgr.Post(submit);
		}
		#endregion

		#region Default handlers
		protected internal void DefaultLookupHandler(DsspDefaultLookup lookup)
		{
			LookupResponse response = new LookupResponse();
			response.Contract = Record.Contract;
			response.Service = Record.Uri;
			lookup.ResponsePort.Post(response);
		}

		protected internal void DefaultDropHandler(DsspDefaultDrop drop)
		{
			_node.Drop(Record);
			drop.ResponsePort.Post(DefaultDropResponseType.Instance);
		}

		protected internal void DefaultHttpGetHandler(HttpGet get)
		{
			get.ResponsePort.Post(new HttpResponseType(System.Net.HttpStatusCode.OK, _node.StateOf(this)));
		}
		#endregion
	}
}
