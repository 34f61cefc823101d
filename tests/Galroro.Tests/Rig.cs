// The tests' start: the device stand-in on a pseudo-terminal and a node started as the host
// starts it, in a working folder of the test's own with the bus service's shipped settings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Hosting;
using UsbI2C;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Galroro.Tests
{
	public sealed class Rig : IDisposable
	{
		public const string BusContract = "http://www.robot-electronics.co.uk/2006/10/i2chardware.html";
		public readonly string Root;
		public readonly UsbI2CDevice Device;
		public readonly DssHost.Host Host;
		public readonly HttpClient Http = new HttpClient();

		/// <summary>Starts the device and a node with the bus service.</summary>
		public Rig() : this(null) { }

		/// <summary>Starts the device and a node with the bus service and the given services; comPort: what the stored bus settings name (null: the device's link).</summary>
		public Rig(string comPort, params string[] contracts)
		{
			Root = Path.Combine(Path.GetTempPath(), "galroro-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(Root, "store"));
			string repo = Repo();
			string settings = File.ReadAllText(Path.Combine(repo, "store/Galroro.Services.I2C.Hardware.xml"));
			File.WriteAllText(Path.Combine(Root, "store/Galroro.Services.I2C.Hardware.xml"), settings.Replace("store/usbi2c", comPort ?? Path.Combine(Root, "store/usbi2c")));
			File.Copy(Path.Combine(repo, "stubs/UsbI2CDevice/modules.xml"), Path.Combine(Root, "modules.xml"));
			Device = UsbI2CDevice.Start(Path.Combine(Root, "store/usbi2c"), Path.Combine(Root, "modules.xml"));
			Device.EchoToConsole = false;
			List<string> all = new List<string>();
			all.Add(BusContract);
			all.AddRange(contracts);
			Host = DssHost.Host.Start(FreePort(), Root, all.ToArray());
		}

		public DssNode Node { get { return Host.Node; } }

		/// <summary>A port no one listens on (tests of several checkouts may run at once).</summary>
		static int FreePort()
		{
			System.Net.Sockets.TcpListener l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			l.Start();
			int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		static string Repo()
		{
			string dir = AppContext.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "Galroro.sln"))) dir = Path.GetDirectoryName(dir);
			return dir;
		}

		public string Url(string path) { return Node.BaseUri + path; }

		public string Get(string path)
		{
			return Http.GetStringAsync(Url(path)).Result;
		}

		public HttpResponseMessage PostForm(string path, params string[] fields)
		{
			List<KeyValuePair<string, string>> form = new List<KeyValuePair<string, string>>();
			for (int i = 0; i < fields.Length; i += 2) form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
			return Http.PostAsync(Url(path), new FormUrlEncodedContent(form)).Result;
		}

		/// <summary>Runs an operation by name with an XML body, as a user does with curl.</summary>
		public HttpResponseMessage Soap(string path, string operation, string body)
		{
			StringContent content = new StringContent(body, Encoding.UTF8, "text/xml");
			content.Headers.Add("SOAPAction", operation);
			return Http.PostAsync(Url(path), content).Result;
		}

		/// <summary>The reply on a response port set, within the time.</summary>
		public static object Reply(IPortSet port, int milliseconds = 10000)
		{
			object reply = Replies.Wait(port, milliseconds);
			Assert.True(reply != null, "no reply");
			return reply;
		}

		/// <summary>Waits until the condition holds (a page that fails while a scan changes the state is asked again).</summary>
		public static void Until(Func<bool> condition, int milliseconds = 10000)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (!Holds(condition))
			{
				Assert.True(DateTime.Now < end, "timed out");
				Thread.Sleep(50);
			}
		}

		static bool Holds(Func<bool> condition)
		{
			try { return condition(); }
			catch (AggregateException) { return false; }
		}

		public string Store(string file)
		{
			return File.ReadAllText(Path.Combine(Root, "store", file));
		}

		public void Dispose()
		{
			Host.Dispose();
			Device.Dispose();
			try { Directory.Delete(Root, true); } catch (Exception) { }
		}
	}
}
