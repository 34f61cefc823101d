// Stand-in for the DSS node (service creation, partners, forwarding through transforms,
// notifications, directory, store), written from the project's callers. The host stand-in
// (stubs/DssHost) and the tests create one DssNode and start services on it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.Transforms;
using Transform = Microsoft.Dss.Core.Attributes.Transform;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Dss.Services.Constructor;
using Microsoft.Dss.Services.SubscriptionManager;
using W3C.Soap;

namespace Microsoft.Dss.Hosting
{
	/// <summary>One port of a running service: its contract, its path and the port itself.</summary>
	public class ServicePortEntry
	{
		public ServiceRecord Record;
		public string Contract;
		public string Path;
		public IPortSet Port;
	}

	/// <summary>A running service.</summary>
	public class ServiceRecord
	{
		public DsspServiceBase Service;
		public ServiceInfoType Info;
		public string Contract;
		public string Uri;
		public bool AllowMultipleInstances;
		public readonly List<ServicePortEntry> Ports = new List<ServicePortEntry>();
		public ServicePortEntry Main { get { return Ports.Count > 0 ? Ports[0] : null; } }
	}

	public class DssNode
	{
		const BindingFlags Instance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		readonly List<Type> _serviceTypes = new List<Type>();
		readonly List<ServiceRecord> _services = new List<ServiceRecord>();
		readonly List<ServiceRecord> _directory = new List<ServiceRecord>();
		readonly Dictionary<string, IPort> _subscribers = new Dictionary<string, IPort>();
		readonly Dictionary<string, Assembly> _mounts = new Dictionary<string, Assembly>(StringComparer.OrdinalIgnoreCase);
		readonly object _lock = new object();
		public readonly string Root;
		public readonly int Port;
		public readonly DispatcherQueue TaskQueue = new DispatcherQueue();
		public readonly ConstructorPort ConstructorPort = new ConstructorPort();
		public readonly Microsoft.Dss.Services.Directory.DirectoryPort DirectoryPort = new Microsoft.Dss.Services.Directory.DirectoryPort();

		/// <param name="root">the working folder: store/ lies under it</param>
		public DssNode(string root, int port)
		{
			Root = root;
			Port = port;
			Arbiter.Activate(TaskQueue, Arbiter.Receive<Create>(true, ConstructorPort, OnCreate));
			Microsoft.Dss.Services.Directory.DirectoryService.Activate(this, DirectoryPort);
		}

		public string BaseUri { get { return "http://127.0.0.1:" + Port; } }

		#region Loading and creating
		/// <summary>Takes the service classes of an assembly and runs its transforms' registrations.</summary>
		public void Load(Assembly assembly)
		{
			Type[] types;
			try { types = assembly.GetTypes(); }
			catch (ReflectionTypeLoadException e) { types = Array.FindAll(e.Types, delegate(Type t) { return t != null; }); }
			foreach (Type t in types)
			{
				if (t.IsAbstract) continue;
				if (typeof(DsspServiceBase).IsAssignableFrom(t) && t.GetCustomAttribute<ContractAttribute>() != null)
				{
					lock (_lock) { if (!_serviceTypes.Contains(t)) _serviceTypes.Add(t); }
				}
				else if (typeof(TransformBase).IsAssignableFrom(t))
				{
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				}
			}
		}

		public ServiceRecord[] Services { get { lock (_lock) { return _services.ToArray(); } } }

		void OnCreate(Create create)
		{
			try
			{
				ServiceRecord r = CreateService(create.Body);
				create.ResponsePort.Post(new CreateResponse(r.Uri));
			}
			catch (Exception e)
			{
				Log("ERROR", null, "Create " + create.Body.Contract + " failed: " + e.Message, null);
				create.ResponsePort.Post(Fault.FromException(e));
			}
		}

		/// <summary>Creates a service by contract: the [Contract] of a loaded class, or a running service's alternate contract.</summary>
		public ServiceRecord CreateService(ServiceInfoType info)
		{
			Type type;
			lock (_lock) { type = _serviceTypes.Find(delegate(Type t) { return t.GetCustomAttribute<ContractAttribute>().Identifier == info.Contract; }); }
			if (type == null)
			{
				ServicePortEntry running = FindByContract(info.Contract);
				if (running != null) return running.Record;
				throw new InvalidOperationException("No service has the contract " + info.Contract);
			}
			ServicePortAttribute mainAttr = null;
			foreach (FieldInfo f in AllFields(type))
			{
				ServicePortAttribute a = f.GetCustomAttribute<ServicePortAttribute>();
				if (a != null && !(a is AlternateServicePortAttribute)) mainAttr = a;
			}
			bool multiple = mainAttr != null && mainAttr.AllowMultipleInstances;
			ServiceRecord existing = null;
			int count = 0;
			lock (_lock)
			{
				foreach (ServiceRecord r in _services)
				{
					if (r.Service.GetType() == type) { existing = r; count++; }
				}
			}
			if (existing != null && !multiple) return existing;

			ServiceInfoType myInfo = new ServiceInfoType(info.Contract);
			myInfo.PartnerList = info.PartnerList ?? new List<PartnerType>();
			DsspServiceBase service = (DsspServiceBase)Activator.CreateInstance(type, new object[] { new DsspServiceCreationPort(this, myInfo) });
			ServiceRecord record = new ServiceRecord();
			record.Service = service;
			record.Info = myInfo;
			record.Contract = info.Contract;
			record.AllowMultipleInstances = multiple;
			service.Record = record;
			string suffix = count == 0 ? "" : "/" + count;
			foreach (FieldInfo f in AllFields(type))
			{
				ServicePortAttribute a = f.GetCustomAttribute<ServicePortAttribute>();
				if (a == null || !typeof(IPortSet).IsAssignableFrom(f.FieldType)) continue;
				ServicePortEntry e = new ServicePortEntry();
				e.Record = record;
				e.Port = (IPortSet)f.GetValue(service);
				if (e.Port == null) { e.Port = (IPortSet)Activator.CreateInstance(f.FieldType); f.SetValue(service, e.Port); }
				AlternateServicePortAttribute alt = a as AlternateServicePortAttribute;
				e.Contract = alt != null ? alt.AlternateContract : info.Contract;
				e.Path = (a.Path ?? "/" + type.Name).TrimEnd('/') + suffix;
				if (alt == null) record.Ports.Insert(0, e); else record.Ports.Add(e);
			}
			foreach (AlternateContractAttribute alt in type.GetCustomAttributes<AlternateContractAttribute>())
			{
				if (record.Ports.Exists(delegate(ServicePortEntry p) { return p.Contract == alt.Identifier; }) || record.Main == null) continue;
				ServicePortEntry e = new ServicePortEntry();
				e.Record = record;
				e.Port = record.Main.Port;
				e.Contract = alt.Identifier;
				e.Path = record.Main.Path;
				record.Ports.Add(e);
			}
			record.Uri = BaseUri + (record.Main != null ? record.Main.Path : "/" + type.Name);
			myInfo.Service = record.Uri;
			lock (_lock) { _services.Add(record); }
			try
			{
				LoadInitialState(service);
				BindPartners(service, myInfo);
				Log("INFO", null, "Starting " + type.FullName + " at " + record.Uri, null);
				service.StartService();
			}
			catch (Exception e)
			{
				Log("ERROR", service, "Start failed: " + e, null);
			}
			return record;
		}

		static IEnumerable<FieldInfo> AllFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(DsspServiceBase); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(Instance | BindingFlags.DeclaredOnly)) yield return f;
			}
		}

		/// <summary>Stops every service's handlers (their queues run no more tasks).</summary>
		public void Shutdown()
		{
			foreach (ServiceRecord r in Services) r.Service.Environment.TaskQueue.Dispose();
			TaskQueue.Dispose();
		}

		public void Drop(ServiceRecord record)
		{
			lock (_lock) { _services.Remove(record); _directory.Remove(record); }
		}
		#endregion

		#region Lookup
		/// <summary>The port of a running service that offers the contract, main or alternate.</summary>
		public ServicePortEntry FindByContract(string contract)
		{
			lock (_lock)
			{
				foreach (ServiceRecord r in _services)
					foreach (ServicePortEntry p in r.Ports)
						if (p.Contract == contract) return p;
			}
			return null;
		}

		/// <summary>The port whose path is the longest prefix of the given path, whatever its case.</summary>
		public ServicePortEntry FindByPath(string path)
		{
			if (path.StartsWith(BaseUri, StringComparison.OrdinalIgnoreCase)) path = path.Substring(BaseUri.Length);
			path = path.TrimEnd('/');
			ServicePortEntry best = null;
			lock (_lock)
			{
				foreach (ServiceRecord r in _services)
					foreach (ServicePortEntry p in r.Ports)
					{
						if ((path.Equals(p.Path, StringComparison.OrdinalIgnoreCase) || path.StartsWith(p.Path + "/", StringComparison.OrdinalIgnoreCase))
							&& (best == null || p.Path.Length > best.Path.Length))
							best = p;
					}
			}
			return best;
		}

		/// <summary>A port of the given proxy type whose operations reach the service at the path.</summary>
		public IPortSet Forwarder(Type portType, string uri)
		{
			if (uri.EndsWith("/directory", StringComparison.OrdinalIgnoreCase) && portType.IsInstanceOfType(DirectoryPort)) return DirectoryPort;
			ServicePortEntry target = FindByPath(uri);
			if (target == null) throw new InvalidOperationException("No service at " + uri);
			return Connect(portType, target);
		}

		/// <summary>A port of the given proxy type whose operations reach the running service of the contract.</summary>
		public IPortSet Connect(Type portType, string contract)
		{
			ServicePortEntry target = FindByContract(contract);
			if (target == null) throw new InvalidOperationException("No running service offers " + contract);
			return Connect(portType, target);
		}

		public T Connect<T>(string contract) where T : IPortSet
		{
			return (T)Connect(typeof(T), contract);
		}
		#endregion

		#region Partners and state
		void BindPartners(DsspServiceBase service, ServiceInfoType info)
		{
			foreach (FieldInfo f in AllFields(service.GetType()))
			{
				PartnerAttribute p = f.GetCustomAttribute<PartnerAttribute>();
				if (p == null) continue;
				if (typeof(SubscriptionManagerPort).IsAssignableFrom(f.FieldType))
				{
					SubscriptionManagerPort port = (SubscriptionManagerPort)f.GetValue(service) ?? new SubscriptionManagerPort();
					new SubscriptionManager(this, port, service.Environment.TaskQueue);
					f.SetValue(service, port);
					continue;
				}
				if (!typeof(IPortSet).IsAssignableFrom(f.FieldType)) continue;
				ServicePortEntry target = null;
				PartnerType entry = info.PartnerList == null ? null : info.PartnerList.Find(delegate(PartnerType e) { return e.Name == p.Name || (p.Contract != null && e.Contract == p.Contract); });
				if (entry != null && entry.Service != null) target = FindByPath(entry.Service);
				if (target == null && entry != null && entry.Contract != null) target = FindByContract(entry.Contract);
				string contract = p.Contract ?? (entry == null ? null : entry.Contract);
				if (target == null && contract != null)
				{
					target = FindByContract(contract);
					bool create = p.CreationPolicy == PartnerCreationPolicy.CreateAlways || p.CreationPolicy == PartnerCreationPolicy.UseExistingOrCreate;
					if (create && (target == null || (p.CreationPolicy == PartnerCreationPolicy.CreateAlways && target.Record.AllowMultipleInstances)))
					{
						try
						{
							ServiceRecord created = CreateService(new ServiceInfoType(contract));
							target = created.Ports.Find(delegate(ServicePortEntry e) { return e.Contract == contract; }) ?? created.Main;
						}
						catch (Exception e)
						{
							Log("ERROR", service, "Partner " + p.Name + " could not be created: " + e.Message, null);
						}
					}
				}
				if (target == null)
				{
					Log("ERROR", service, "Partner " + p.Name + " (" + contract + ") not found", null);
					continue;
				}
				f.SetValue(service, Connect(f.FieldType, target));
			}
		}

		static FieldInfo StateField(DsspServiceBase service, out InitialStatePartnerAttribute attribute)
		{
			attribute = null;
			FieldInfo found = null;
			foreach (FieldInfo f in AllFields(service.GetType()))
			{
				InitialStatePartnerAttribute a = f.GetCustomAttribute<InitialStatePartnerAttribute>();
				if (a != null) { attribute = a; return f; }
				if (found == null && f.GetCustomAttribute<ServiceStateAttribute>() != null) found = f;
			}
			return found;
		}

		string StorePath(DsspServiceBase service, InitialStatePartnerAttribute a)
		{
			string uri = a != null && a.ServiceUri != null ? a.ServiceUri : "store/" + service.GetType().FullName + ".xml";
			return Path.Combine(Root, uri.Replace('\\', '/'));
		}

		void LoadInitialState(DsspServiceBase service)
		{
			InitialStatePartnerAttribute a;
			FieldInfo f = StateField(service, out a);
			if (f == null || a == null) return;
			object state = null;
			string file = StorePath(service, a);
			if (a.ServiceUri != null && File.Exists(file))
			{
				try
				{
					using (FileStream s = File.OpenRead(file)) { state = new XmlSerializer(f.FieldType).Deserialize(s); }
				}
				catch (Exception e)
				{
					Log("ERROR", service, "Could not read " + file + ": " + e.Message, null);
				}
			}
			f.SetValue(service, state);
		}

		internal void SaveState(DsspServiceBase service, object state)
		{
			InitialStatePartnerAttribute a;
			StateField(service, out a);
			string file = StorePath(service, a);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			XmlSerializer serializer = new XmlSerializer(state.GetType());
			lock (_lock)
			{
				using (FileStream s = File.Create(file)) { serializer.Serialize(s, state); }
			}
		}

		/// <summary>The service's state: its [InitialStatePartner] or [ServiceState] field.</summary>
		public object StateOf(DsspServiceBase service)
		{
			InitialStatePartnerAttribute a;
			FieldInfo f = StateField(service, out a);
			return f == null ? null : f.GetValue(service);
		}

		/// <summary>The XSLT named by the state field's [ServiceState(StateTransform)], if any: under /resources/ where the service mounted it.</summary>
		public string StateTransformOf(DsspServiceBase service)
		{
			foreach (FieldInfo f in AllFields(service.GetType()))
			{
				ServiceStateAttribute a = f.GetCustomAttribute<ServiceStateAttribute>();
				if (a == null || a.StateTransform == null) continue;
				lock (_lock)
					foreach (KeyValuePair<string, Assembly> m in _mounts)
						if (m.Value == service.GetType().Assembly && !a.StateTransform.StartsWith("/")) return "/resources/" + m.Key + "/" + a.StateTransform;
				return a.StateTransform;
			}
			return null;
		}
		#endregion

		#region Handlers
		internal Interleave ActivateHandlers(DsspServiceBase service)
		{
			ServiceRecord record = service.Record;
			List<ReceiverTask> teardown = new List<ReceiverTask>(), exclusive = new List<ReceiverTask>(), concurrent = new List<ReceiverTask>();
			List<Type> handled = new List<Type>();
			for (Type t = service.GetType(); t != null && t != typeof(DsspServiceBase); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(Instance | BindingFlags.DeclaredOnly))
				{
					ServiceHandlerAttribute a = m.GetCustomAttribute<ServiceHandlerAttribute>();
					if (a == null || m.GetParameters().Length != 1) continue;
					Type opType = m.GetParameters()[0].ParameterType;
					IPortSet port = null;
					if (a.PortFieldName != null)
					{
						FieldInfo pf = null;
						for (Type s = service.GetType(); pf == null && s != null; s = s.BaseType) pf = s.GetField(a.PortFieldName, Instance | BindingFlags.DeclaredOnly);
						port = pf == null ? null : (IPortSet)pf.GetValue(service);
					}
					else
					{
						foreach (ServicePortEntry e in record.Ports)
							if (port == null && PortOf(e.Port, opType) != null) port = e.Port;
					}
					if (port == null || PortOf(port, opType) == null)
					{
						Log("ERROR", service, "No port takes " + opType.Name + " for " + m.Name, null);
						continue;
					}
					if (port == record.Main.Port) handled.Add(opType);
					ReceiverTask r = (ReceiverTask)typeof(DssNode).GetMethod("MakeReceiver", BindingFlags.NonPublic | BindingFlags.Static)
						.MakeGenericMethod(opType).Invoke(null, new object[] { service, m, port });
					(a.ServiceHandlerBehavior == ServiceHandlerBehavior.Exclusive ? exclusive : a.ServiceHandlerBehavior == ServiceHandlerBehavior.Teardown ? teardown : concurrent).Add(r);
				}
			}
			if (record.Main != null)
			{
				foreach (Type opType in ElementTypes(record.Main.Port))
				{
					if (handled.Exists(delegate(Type h) { return h == opType; })) continue;
					if (opType == typeof(DsspDefaultDrop))
						teardown.Add(Arbiter.Receive<DsspDefaultDrop>(false, (Port<DsspDefaultDrop>)PortOf(record.Main.Port, opType), service.DefaultDropHandler));
					else if (opType == typeof(DsspDefaultLookup) || opType == typeof(HttpGet) || IsA(opType, typeof(Get<,>)))
						concurrent.Add((ReceiverTask)typeof(DssNode).GetMethod("MakeDefault", BindingFlags.NonPublic | BindingFlags.Instance)
							.MakeGenericMethod(opType).Invoke(this, new object[] { service, record.Main.Port }));
				}
			}
			Interleave interleave = new Interleave(new TeardownReceiverGroup(teardown.ToArray()), new ExclusiveReceiverGroup(exclusive.ToArray()), new ConcurrentReceiverGroup(concurrent.ToArray()));
			Arbiter.Activate(service.Environment.TaskQueue, interleave);
			return interleave;
		}

		static ReceiverTask MakeReceiver<T>(DsspServiceBase service, MethodInfo m, IPortSet port)
		{
			Port<T> p = (Port<T>)PortOf(port, typeof(T));
			if (m.ReturnType == typeof(IEnumerator<ITask>))
				return Arbiter.ReceiveWithIterator<T>(true, p, (IteratorHandler<T>)Delegate.CreateDelegate(typeof(IteratorHandler<T>), service, m));
			return Arbiter.Receive<T>(true, p, (Handler<T>)Delegate.CreateDelegate(typeof(Handler<T>), service, m));
		}

		ReceiverTask MakeDefault<T>(DsspServiceBase service, IPortSet port)
		{
			return Arbiter.Receive<T>(true, (Port<T>)PortOf(port, typeof(T)), delegate(T item)
			{
				DsspOperation op = (DsspOperation)(object)item;
				if (op is DsspDefaultLookup)
					service.DefaultLookupHandler((DsspDefaultLookup)op);
				else if (op is HttpGet)
					service.DefaultHttpGetHandler((HttpGet)op);
				else
					op.GetResponsePort().PostUnknownType(StateOf(service));
			});
		}

		public static IPort PortOf(IPortSet set, Type itemType)
		{
			foreach (IPort p in set.Ports)
				if (ElementType(p) == itemType) return p;
			return null;
		}

		static Type ElementType(IPort p)
		{
			for (Type t = p.GetType(); t != null; t = t.BaseType)
				if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Port<>)) return t.GetGenericArguments()[0];
			return null;
		}

		/// <summary>The item types a port (or each port of a port set) takes.</summary>
		public static List<Type> ElementTypes(IPort port)
		{
			List<Type> list = new List<Type>();
			IPortSet set = port as IPortSet;
			if (set != null)
				foreach (IPort p in set.Ports) list.Add(ElementType(p));
			else if (ElementType(port) != null)
				list.Add(ElementType(port));
			return list;
		}

		static bool IsA(Type t, Type genericDefinition)
		{
			for (; t != null; t = t.BaseType)
				if (t.IsGenericType && t.GetGenericTypeDefinition() == genericDefinition) return true;
			return false;
		}

		static readonly Type[] _verbs = { typeof(Replace<,>), typeof(Update<,>), typeof(Insert<,>), typeof(Delete<,>), typeof(Upsert<,>), typeof(Submit<,>), typeof(Get<,>) };
		static readonly string[] _actions = { DsspActions.ReplaceRequest, DsspActions.UpdateRequest, DsspActions.InsertRequest, DsspActions.DeleteRequest, DsspActions.UpsertRequest, DsspActions.SubmitRequest, DsspActions.GetRequest };

		public static string ActionOf(Type opType)
		{
			for (int i = 0; i < _verbs.Length; i++)
				if (IsA(opType, _verbs[i])) return _actions[i];
			return DsspActions.UpdateRequest;
		}
		#endregion

		#region Forwarding and notifications
		/// <summary>
		/// A new port of the proxy type: each operation posted on it reaches the target's operation
		/// of the same class name, its body through the registered transforms, and each reply comes
		/// back the same way. A subscribe also registers its notification port. Operations reach the
		/// target in the order they were posted.
		/// </summary>
		public IPortSet Connect(Type portType, ServicePortEntry target)
		{
			IPortSet proxy = (IPortSet)Activator.CreateInstance(portType);
			List<ReceiverTask> forwards = new List<ReceiverTask>();
			foreach (Type t in ElementTypes(proxy))
			{
				forwards.Add((ReceiverTask)typeof(DssNode).GetMethod("Listen", BindingFlags.NonPublic | BindingFlags.Instance).MakeGenericMethod(t).Invoke(this, new object[] { proxy, target }));
			}
			Arbiter.Activate(TaskQueue, new Interleave(new ExclusiveReceiverGroup(forwards.ToArray()), new ConcurrentReceiverGroup()));
			return proxy;
		}

		ReceiverTask Listen<T>(IPortSet proxy, ServicePortEntry target)
		{
			return Arbiter.Receive<T>(true, (Port<T>)PortOf(proxy, typeof(T)), delegate(T op) { Forward(op, target); });
		}

		void Forward(object item, ServicePortEntry target)
		{
			DsspOperation op = item as DsspOperation;
			List<Type> targetTypes = ElementTypes(target.Port);
			if (op == null || targetTypes.Contains(item.GetType()))
			{
				if (op != null) RegisterSubscriber(op, op);
				target.Port.PostUnknownType(item);
				return;
			}
			Type targetType = targetTypes.Find(delegate(Type t) { return t.Name == item.GetType().Name; });
			if (targetType == null)
			{
				op.GetResponsePort().PostUnknownType(Fault.FromCodeSubcodeReason(FaultCodes.Sender, DsspFaultCodes.MessageNotSupported, item.GetType().Name + " is not an operation of " + target.Path));
				return;
			}
			DsspOperation forwarded = (DsspOperation)Activator.CreateInstance(targetType);
			forwarded.SetBody(Convert(op.GetBody(), forwarded.BodyType));
			RegisterSubscriber(op, forwarded);
			IPortSet source = op.GetResponsePort();
			List<Type> wanted = ElementTypes(source);
			foreach (Type t in ElementTypes(forwarded.GetResponsePort()))
			{
				typeof(DssNode).GetMethod("Reply", BindingFlags.NonPublic | BindingFlags.Instance).MakeGenericMethod(t).Invoke(this, new object[] { forwarded.GetResponsePort(), source, wanted });
			}
			target.Port.PostUnknownType(forwarded);
		}

		void Reply<T>(IPortSet from, IPortSet to, List<Type> wanted)
		{
			Arbiter.Activate(TaskQueue, Arbiter.Receive<T>(false, (Port<T>)PortOf(from, typeof(T)), delegate(T reply)
			{
				foreach (Type w in wanted)
				{
					object converted = Convert(reply, w);
					if (converted != null && w.IsInstanceOfType(converted)) { to.PostUnknownType(converted); return; }
				}
				to.PostUnknownType(reply);
			}));
		}

		void RegisterSubscriber(DsspOperation source, DsspOperation target)
		{
			ISubscribe s = source as ISubscribe;
			SubscribeRequestType body = target.GetBody() as SubscribeRequestType;
			if (s == null || s.NotificationPort == null || body == null) return;
			string uri = BaseUri + "/subscriber/" + Guid.NewGuid().ToString("N");
			lock (_lock) { _subscribers[uri] = s.NotificationPort; }
			body.Subscriber = uri;
			SubscribeRequestType sourceBody = source.GetBody() as SubscribeRequestType;
			if (sourceBody != null) sourceBody.Subscriber = uri;
		}

		/// <summary>Delivers a notification to a subscriber as the operation of its notification port that fits the action and the body.</summary>
		public bool Notify(string subscriber, string action, string operationName, object body)
		{
			IPort port;
			lock (_lock) { if (!_subscribers.TryGetValue(subscriber, out port)) return false; }
			Type verb = null;
			for (int i = 0; i < _actions.Length; i++) if (_actions[i] == action) verb = _verbs[i];
			DsspOperation best = null;
			foreach (Type t in ElementTypes(port))
			{
				if (!typeof(DsspOperation).IsAssignableFrom(t) || t.GetConstructor(Type.EmptyTypes) == null) continue;
				if (verb != null && !IsA(t, verb) && t.Name != operationName) continue;
				DsspOperation candidate = (DsspOperation)Activator.CreateInstance(t);
				object converted = Convert(body, candidate.BodyType);
				if (converted == null || !candidate.BodyType.IsInstanceOfType(converted)) continue;
				candidate.SetBody(converted);
				if (best == null || t.Name == operationName || (operationName == null && verb != null && t.Name + "Request" == action.Substring(action.LastIndexOf(':') + 1)))
					best = candidate;
			}
			if (best != null) port.PostUnknownType(best);
			return true;
		}

		/// <summary>Brings a value to the wanted type: as it is, or through a registered transform.</summary>
		public static object Convert(object value, Type wanted)
		{
			if (value == null || wanted.IsInstanceOfType(value)) return value;
			Transform t = TransformBase.GetTransform(value.GetType());
			if (t != null)
			{
				object r = t(value);
				if (r != null && wanted.IsInstanceOfType(r)) return r;
			}
			return null;
		}
		#endregion

		#region Directory, resources, log
		internal void DirectoryInsert(ServiceRecord record)
		{
			lock (_lock) { if (!_directory.Contains(record)) _directory.Add(record); }
			Microsoft.Dss.Services.Directory.DirectoryService.Inserted(this, record);
		}

		public ServiceRecord[] DirectoryRecords { get { lock (_lock) { return _directory.ToArray(); } } }

		internal void Mount(string path, Assembly assembly)
		{
			lock (_lock) { _mounts[path.Trim('/')] = assembly; }
		}

		/// <summary>An embedded resource of a mounted service assembly: /resources/&lt;mount&gt;/&lt;name&gt;.</summary>
		public Stream GetResource(string mount, string name)
		{
			Assembly a;
			lock (_lock) { if (!_mounts.TryGetValue(mount, out a)) return null; }
			foreach (string n in a.GetManifestResourceNames())
				if (string.Equals(n, name, StringComparison.OrdinalIgnoreCase)) return a.GetManifestResourceStream(n);
			return null;
		}

		public void Log(string level, object service, object message, object detail)
		{
			Console.WriteLine("[" + DateTime.Now.ToString("HH:mm:ss.fff") + "] " + level + " " + (service == null ? "node" : service.GetType().Name) + ": " + message + (detail == null ? "" : " " + detail));
		}
		#endregion
	}
}

namespace Microsoft.Dss.Hosting
{
	public static class Replies
	{
		/// <summary>Waits for the first item on any port of a response port set; null when none comes in time.</summary>
		public static object Wait(IPortSet port, int timeoutMilliseconds)
		{
			System.Threading.Tasks.Task<object> reply = Next(port);
			return reply.Wait(timeoutMilliseconds) ? reply.Result : null;
		}

		/// <summary>The first item that comes on any port of a response port set.</summary>
		public static System.Threading.Tasks.Task<object> Next(IPortSet port)
		{
			System.Threading.Tasks.TaskCompletionSource<object> done = new System.Threading.Tasks.TaskCompletionSource<object>();
			List<ReceiverTask> receivers = new List<ReceiverTask>();
			foreach (Type t in DssNode.ElementTypes(port))
			{
				receivers.Add((ReceiverTask)typeof(Replies).GetMethod("Once", BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(t).Invoke(null, new object[] { port, done }));
			}
			Arbiter.Activate(new DispatcherQueue(), Arbiter.Choice(receivers.ToArray()));
			return done.Task;
		}

		static ReceiverTask Once<T>(IPortSet port, System.Threading.Tasks.TaskCompletionSource<object> done)
		{
			return Arbiter.Receive<T>(false, (Port<T>)DssNode.PortOf(port, typeof(T)), delegate(T item) { done.TrySetResult(item); });
		}
	}
}
