// Stand-in for the DSS host program, written for this project: it loads every project assembly
// beside it, runs the transforms' registrations, starts the named services on a node and serves
// the node's HTTP interface on 127.0.0.1.
//   DssHost /port:50000 /contract:<uri> [/contract:<uri> ...]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.Loader;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.Hosting;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace DssHost
{
	public class Host : IDisposable
	{
		readonly HttpListener _listener = new HttpListener();
		public readonly DssNode Node;

		/// <summary>Starts a node in the given working folder, loads the assemblies beside the host and starts the services of the contracts.</summary>
		public static Host Start(int port, string root, params string[] contracts)
		{
			Host host = new Host(port, root);
			foreach (string contract in contracts)
			{
				host.Node.CreateService(new ServiceInfoType(contract));
			}
			return host;
		}

		Host(int port, string root)
		{
			Node = new DssNode(root, port);
			foreach (string file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
			{
				Assembly a;
				try { a = AssemblyLoadContext.Default.LoadFromAssemblyName(AssemblyName.GetAssemblyName(file)); }
				catch (Exception) { continue; }
				if (Array.Exists(a.GetReferencedAssemblies(), delegate(AssemblyName n) { return n.Name == "Dss"; }))
				{
					Node.Load(a);
				}
			}
			// This stub serves the node only over HTTP. The DSS runtime's host also opens a TCP
			// port for DSSP messages, and this stub has no such listener.
			_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			_listener.Start();
			new Thread(Serve) { IsBackground = true, Name = "DssHost HTTP" }.Start();
			Console.WriteLine("DssHost: serving http://127.0.0.1:" + port + "/");
		}

		public void Dispose()
		{
			_listener.Close();
			Node.Shutdown();
		}

		void Serve()
		{
			while (_listener.IsListening)
			{
				HttpListenerContext context;
				try { context = _listener.GetContext(); }
				catch (Exception) { return; }
				ThreadPool.QueueUserWorkItem(delegate { Handle(context); });
			}
		}

		void Handle(HttpListenerContext context)
		{
			try
			{
				string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
				if (path.StartsWith("/resources/", StringComparison.OrdinalIgnoreCase))
				{
					string[] parts = path.Split(new char[] { '/' }, 4);
					Stream s = parts.Length == 4 ? Node.GetResource(parts[2], parts[3]) : null;
					if (s == null) { Write(context, HttpStatusCode.NotFound, "text/plain", "No resource " + path); return; }
					context.Response.ContentType = path.EndsWith(".xslt") || path.EndsWith(".xsl") ? "text/xsl" : "application/octet-stream";
					s.CopyTo(context.Response.OutputStream);
					context.Response.Close();
					return;
				}
				ServicePortEntry entry = Node.FindByPath(path);
				if (entry == null)
				{
					StringBuilder list = new StringBuilder("Services:\n");
					foreach (ServiceRecord r in Node.Services)
						foreach (ServicePortEntry p in r.Ports) list.Append(p.Path + "  " + p.Contract + "\n");
					Write(context, path == "/" ? HttpStatusCode.OK : HttpStatusCode.NotFound, "text/plain", list.ToString());
					return;
				}
				string soapAction = context.Request.Headers["SOAPAction"];
				if (context.Request.HttpMethod == "POST" && (soapAction != null || (context.Request.ContentType ?? "").StartsWith("text/xml")))
				{
					Soap(context, entry, (soapAction ?? "").Trim('"'));
				}
				else if (context.Request.HttpMethod == "POST")
				{
					Http(context, entry, new HttpPost(new HttpPostRequestType(context)));
				}
				else
				{
					Http(context, entry, new HttpGet(new HttpGetRequestType(context)));
				}
			}
			catch (Exception e)
			{
				try { Write(context, HttpStatusCode.InternalServerError, "text/plain", e.ToString()); } catch (Exception) { }
			}
		}

		void Http(HttpListenerContext context, ServicePortEntry entry, DsspOperation op)
		{
			if (!DssNode.ElementTypes(entry.Port).Contains(op.GetType()))
			{
				// a port without HttpGet answers a GET with its state from a DSSP Get
				Type get = op is HttpGet ? DssNode.ElementTypes(entry.Port).Find(delegate(Type t) { return DssNode.ActionOf(t) == DsspActions.GetRequest; }) : null;
				if (get == null)
				{
					Write(context, HttpStatusCode.MethodNotAllowed, "text/plain", entry.Path + " takes no " + op.GetType().Name);
					return;
				}
				op = (DsspOperation)Activator.CreateInstance(get);
			}
			entry.Port.PostUnknownType(op);
			System.Threading.Tasks.Task<object> next = Replies.Next(op.GetResponsePort());
			for (int waited = 0; !next.Wait(20) && waited < 30000; waited += 20)
			{
				if (DsspHttpUtilitiesService.IsWritten(context)) return;
			}
			object reply = next.IsCompleted ? next.Result : null;
			HttpResponseType response = reply as HttpResponseType;
			if (response == null && DssNode.ActionOf(op.GetType()) == DsspActions.GetRequest && !(reply is Fault) && reply != null)
				response = new HttpResponseType(reply);
			if (response == null)
			{
				Write(context, HttpStatusCode.InternalServerError, "text/xml", reply == null ? "<Fault>no reply</Fault>" : ToXml(reply, null));
				return;
			}
			if (DsspHttpUtilitiesService.IsWritten(context)) return;
			if (response.Body == null || response.Body is string)
			{
				Write(context, response.StatusCode, "text/plain", (string)response.Body ?? "");
				return;
			}
			string transform = response.XslTransform ?? Node.StateTransformOf(entry.Record.Service);
			Write(context, response.StatusCode, "text/xml", ToXml(response.Body, transform));
		}

		void Soap(HttpListenerContext context, ServicePortEntry entry, string action)
		{
			string name = action.Substring(action.LastIndexOfAny(new char[] { ':', '/', '#' }) + 1);
			Type opType = DssNode.ElementTypes(entry.Port).Find(delegate(Type t) { return t.Name == name; });
			if (opType == null)
			{
				Write(context, HttpStatusCode.BadRequest, "text/xml", ToXml(Fault.FromCodeSubcodeReason(FaultCodes.Sender, DsspFaultCodes.MessageNotSupported, entry.Path + " has no operation " + name), null));
				return;
			}
			DsspOperation op = (DsspOperation)Activator.CreateInstance(opType);
			string text = new StreamReader(context.Request.InputStream).ReadToEnd();
			if (text.Trim().Length > 0)
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(text);
				// A body written without the contract's namespace is read as if it had it.
				XmlTypeMapping mapping = new XmlReflectionImporter().ImportTypeMapping(op.BodyType);
				XmlDocument body = new XmlDocument();
				body.AppendChild(InNamespace(body, doc.DocumentElement, mapping.Namespace ?? "", mapping.ElementName));
				op.SetBody(new XmlSerializer(op.BodyType).Deserialize(new XmlNodeReader(body.DocumentElement)));
			}
			entry.Port.PostUnknownType(op);
			object reply = Replies.Wait(op.GetResponsePort(), 30000);
			HttpStatusCode status = reply is Fault || reply == null ? HttpStatusCode.InternalServerError : HttpStatusCode.OK;
			Write(context, status, "text/xml", reply == null ? "<Fault>no reply</Fault>" : ToXml(reply, null));
		}

		static XmlElement InNamespace(XmlDocument doc, XmlElement from, string ns, string name)
		{
			XmlElement to = doc.CreateElement(name ?? from.LocalName, from.NamespaceURI.Length > 0 ? from.NamespaceURI : ns);
			foreach (XmlAttribute a in from.Attributes) to.SetAttributeNode((XmlAttribute)doc.ImportNode(a, true));
			foreach (XmlNode child in from.ChildNodes)
			{
				XmlElement e = child as XmlElement;
				to.AppendChild(e != null ? InNamespace(doc, e, ns, null) : doc.ImportNode(child, true));
			}
			return to;
		}

		static string ToXml(object body, string transform)
		{
			MemoryStream stream = new MemoryStream();
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.Encoding = new UTF8Encoding(false);
			using (XmlWriter w = XmlWriter.Create(stream, settings))
			{
				w.WriteStartDocument();
				if (transform != null) w.WriteProcessingInstruction("xml-stylesheet", "type=\"text/xsl\" href=\"" + transform + "\"");
				new XmlSerializer(body.GetType()).Serialize(w, body);
			}
			return Encoding.UTF8.GetString(stream.ToArray());
		}

		static void Write(HttpListenerContext context, HttpStatusCode status, string type, string text)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(text);
			context.Response.StatusCode = (int)status;
			context.Response.ContentType = type + "; charset=utf-8";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}

	public static class Program
	{
		public static int Main(string[] args)
		{
			int port = 50000;
			List<string> contracts = new List<string>();
			foreach (string arg in args)
			{
				int colon = arg.IndexOf(':');
				string key = colon < 0 ? arg : arg.Substring(0, colon).TrimStart('/', '-').ToLowerInvariant();
				string value = colon < 0 ? "" : arg.Substring(colon + 1);
				// Only /port (or /p) and /contract (or /c) are accepted here. Any other switch,
				// such as the /tcpport or /manifest that the DSS runtime's own DssHost takes,
				// prints the usage text and exits with code 2.
				if (key == "port" || key == "p") port = int.Parse(value);
				else if (key == "contract" || key == "c") contracts.Add(value);
				else { Console.Error.WriteLine("usage: DssHost /port:50000 /contract:<uri> ..."); return 2; }
			}
			using (Host.Start(port, Directory.GetCurrentDirectory(), contracts.ToArray()))
			{
				ManualResetEvent stop = new ManualResetEvent(false);
				Console.CancelKeyPress += delegate(object s, ConsoleCancelEventArgs e) { e.Cancel = true; stop.Set(); };
				AppDomain.CurrentDomain.ProcessExit += delegate { stop.Set(); };
				stop.WaitOne();
			}
			return 0;
		}
	}
}
