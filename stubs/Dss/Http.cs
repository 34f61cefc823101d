// Stand-in for the DSS runtime's HTTP operations and HTTP utilities (Microsoft.Dss.Core.DsspHttp,
// Microsoft.Dss.Core.DsspHttpUtilities), written from the project's callers. The host stand-in
// (stubs/DssHost) turns each HTTP request into one of these operations.
using System;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Web;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using W3C.Soap;

namespace Microsoft.Dss.Core.DsspHttp
{
	/// <summary>What the HTTP request types share: the request's context.</summary>
	[DataContract]
	public class HttpRequestType
	{
		public HttpListenerContext Context;
	}

	[DataContract]
	public class HttpGetRequestType : HttpRequestType
	{
		public HttpGetRequestType() { }
		public HttpGetRequestType(HttpListenerContext context) { Context = context; }
	}

	[DataContract]
	public class HttpPostRequestType : HttpRequestType
	{
		public HttpPostRequestType() { }
		public HttpPostRequestType(HttpListenerContext context) { Context = context; }
	}

	[DataContract]
	public class HttpQueryRequestType : HttpRequestType
	{
		public HttpQueryRequestType() { }
		public HttpQueryRequestType(HttpListenerContext context) { Context = context; }
	}

	/// <summary>An HTTP reply: a status, a body (a state to show as XML, or text) and an optional XSLT.</summary>
	public class HttpResponseType
	{
		public HttpStatusCode StatusCode = HttpStatusCode.OK;
		public object Body;
		public string XslTransform;
		public HttpResponseType() { }
		public HttpResponseType(object body) { Body = body; }
		public HttpResponseType(HttpStatusCode status, object body) { StatusCode = status; Body = body; }
		public HttpResponseType(HttpStatusCode status, object body, string xslTransform) : this(status, body) { XslTransform = xslTransform; }
	}

	public class HttpGet : DsspOperation<HttpGetRequestType, PortSet<HttpResponseType, Fault>>
	{
		public HttpGet() { }
		public HttpGet(HttpGetRequestType body) : base(body) { }
		public HttpGet(HttpGetRequestType body, PortSet<HttpResponseType, Fault> responsePort) : base(body, responsePort) { }
	}

	public class HttpPost : DsspOperation<HttpPostRequestType, PortSet<HttpResponseType, Fault>>
	{
		public HttpPost() { }
		public HttpPost(HttpPostRequestType body) : base(body) { }
		public HttpPost(HttpPostRequestType body, PortSet<HttpResponseType, Fault> responsePort) : base(body, responsePort) { }
	}

	public class HttpQuery : DsspOperation<HttpQueryRequestType, PortSet<HttpResponseType, Fault>>
	{
		public HttpQuery() { }
		public HttpQuery(HttpQueryRequestType body) : base(body) { }
		public HttpQuery(HttpQueryRequestType body, PortSet<HttpResponseType, Fault> responsePort) : base(body, responsePort) { }
	}
}

namespace Microsoft.Dss.Core.DsspHttpUtilities
{
	using Microsoft.Dss.Core.DsspHttp;

	/// <summary>Reads the urlencoded form of a POST; the result comes on ResultPort.</summary>
	public class ReadFormData
	{
		public readonly HttpListenerRequest Request;
		public PortSet<NameValueCollection, Exception> ResultPort = new PortSet<NameValueCollection, Exception>();
		/// <summary>The same result, for callers that wait for it with a Fault branch too.</summary>
		public PortSet<NameValueCollection, Exception, Fault> ResponsePort = new PortSet<NameValueCollection, Exception, Fault>();
		public ReadFormData(HttpListenerContext context) { Request = context == null ? null : context.Request; }
		public ReadFormData(HttpListenerRequest request) { Request = request; }
		public ReadFormData(HttpPost post) : this(post.Body.Context) { }
	}

	/// <summary>Writes a stream as the reply to a request, outside the operation's own reply.</summary>
	public class WriteResponseFromStream
	{
		public readonly HttpListenerContext Context;
		public readonly Stream Stream;
		public readonly string MediaType;
		public PortSet<Stream, Exception> ResultPort = new PortSet<Stream, Exception>();
		public WriteResponseFromStream(HttpListenerContext context, Stream stream, string mediaType)
		{
			Context = context;
			Stream = stream;
			MediaType = mediaType;
		}
	}

	public class DsspHttpUtilitiesPort : PortSet<ReadFormData, WriteResponseFromStream> { }

	public static class DsspHttpUtilitiesService
	{
		static readonly ConcurrentDictionary<HttpListenerContext, bool> _written = new ConcurrentDictionary<HttpListenerContext, bool>();

		/// <summary>True once a handler has written the reply of this request itself.</summary>
		public static bool IsWritten(HttpListenerContext context)
		{
			bool b;
			return _written.TryRemove(context, out b);
		}

		public static DsspHttpUtilitiesPort Create(ServiceEnvironment environment)
		{
			DsspHttpUtilitiesPort port = new DsspHttpUtilitiesPort();
			Arbiter.Activate(environment.TaskQueue,
				Arbiter.Receive<ReadFormData>(true, port, Read),
				Arbiter.Receive<WriteResponseFromStream>(true, port, Write));
			return port;
		}

		static void Read(ReadFormData read)
		{
			try
			{
				string text;
				using (StreamReader reader = new StreamReader(read.Request.InputStream, read.Request.ContentEncoding ?? System.Text.Encoding.UTF8))
				{
					text = reader.ReadToEnd();
				}
				NameValueCollection form = HttpUtility.ParseQueryString(text);
				read.ResultPort.Post(form);
				read.ResponsePort.Post(form);
			}
			catch (Exception e)
			{
				read.ResultPort.Post(e);
				read.ResponsePort.Post(e);
			}
		}

		static void Write(WriteResponseFromStream write)
		{
			try
			{
				_written[write.Context] = true;
				write.Context.Response.ContentType = write.MediaType;
				write.Stream.CopyTo(write.Context.Response.OutputStream);
				write.Context.Response.Close();
				write.ResultPort.Post(write.Stream);
			}
			catch (Exception e)
			{
				write.ResultPort.Post(e);
			}
		}
	}
}
