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
		static int _nextPort = 50100;
		public readonly string Root;
		public readonly UsbI2CDevice Device;
		public readonly DssHost.Host Host;
		public readonly HttpClient Http = new HttpClient();

		/// <summary>Starts the device and a node with the bus service and the given services.</summary>
		public Rig(params string[] contracts) : this(null, contracts) { }

		/// <summary>comPort: what the stored bus settings name (null: the device's link).</summary>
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
			// a port that another run (another worktree's tests) holds: take the next one
			for (int tries = 0; Host == null; tries++)
			{
				try { Host = DssHost.Host.Start(Interlocked.Increment(ref _nextPort), Root, all.ToArray()); }
				catch (System.Net.HttpListenerException) { if (tries == 20) throw; }
			}
		}

		public DssNode Node { get { return Host.Node; } }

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

		/// <summary>Waits until the condition holds.</summary>
		public static void Until(Func<bool> condition, int milliseconds = 10000)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (!condition())
			{
				Assert.True(DateTime.Now < end, "timed out");
				Thread.Sleep(50);
			}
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
