// The CMPS03 compass service from the host: its poll loop, PollSensor, Replace and the page's form.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Galroro.Tests
{
	public class CMPS03HardwareTests
	{
		/// <summary>
		/// Contract identifier handed to each Rig below; the rig creates the CMPS03 service from
		/// it.
		/// </summary>
		public const string Contract = "http://www.robot-electronics.co.uk/2006/10/cmps03hardware.html";

		/// <summary>
		/// Fetches the service state over SOAP with an empty Get body and waits on .Result, so
		/// callers get the XML text of the state as it is at that moment.
		/// </summary>
		static string Get(Rig rig)
		{
			return rig.Soap("/cmps03hardware", "Get", "").Content.ReadAsStringAsync().Result;
		}

		[Fact]
		public void PollingReadsTheBearingIntoTheState()
		{
			using (Rig rig = new Rig(null, Contract))
			{
				// This test never sets the bearing 123.4, so reaching it shows the loop has read
				// the simulated module at least once. The timestamp check then confirms that the
				// read stamped the state.
				Rig.Until(delegate { return Get(rig).Contains("<Reading>123.4</Reading>"); });
				Assert.DoesNotContain("<Timestamp>0001-01-01T00:00:00</Timestamp>", Get(rig));

				// 0xC0 is the same module address as the 192 used in the Replace bodies further
				// down, and the next poll should pick up this changed Bearing.
				rig.Device.GetModule<UsbI2C.Cmps03>(0xC0).Bearing = 271.5;
				Rig.Until(delegate { return rig.Get("/cmps03hardware").Contains("<Reading>271.5</Reading>"); });
				// A plain GET returns the state page, which links the service's XSLT. That
				// transform in turn carries the EnablePollingChange form field that the form tests
				// post.
				string page = rig.Get("/cmps03hardware");
				Assert.Contains("href=\"/resources/CMPS03Hardware/Galroro.Services.CMPS03.Hardware.CMPS03Hardware.xslt\"", page);
				Assert.Contains("name=\"EnablePollingChange\"", rig.Get("/resources/CMPS03Hardware/Galroro.Services.CMPS03.Hardware.CMPS03Hardware.xslt"));
			}
		}

		[Fact]
		public void PollSensorAndReplace()
		{
			using (Rig rig = new Rig(null, Contract))
			{
				string reply = rig.Soap("/cmps03hardware", "PollSensor", "<PollSensorRequest/>").Content.ReadAsStringAsync().Result;
				// PollSensor reads the module on demand and answers with the bearing in the reply
				// itself.
				Assert.Contains("<Bearing>123.4</Bearing>", reply);

				// Reading 7 is kept as sent, so Replace stores the body's reading rather than
				// taking a fresh one. Polling is off, so nothing overwrites it.
				Assert.Equal(HttpStatusCode.OK, rig.Soap("/cmps03hardware", "Replace", "<CMPS03HardwareState><I2CAddress>192</I2CAddress><EnablePolling>false</EnablePolling><PollDelay>250</PollDelay><Reading>7</Reading></CMPS03HardwareState>").StatusCode);
				string state = Get(rig);
				Assert.Contains("<EnablePolling>false</EnablePolling>", state);
				Assert.Contains("<PollDelay>250</PollDelay>", state);
				Assert.Contains("<Reading>7</Reading>", state);

				// polling back on: the stopped loop starts again
				Thread.Sleep(1200);
				// The 1200 ms wait outlasts a loop tick, so the loop has seen polling off and
				// stopped before the bearing becomes 90. The Replace below must restart it for 90
				// to appear within 3000 ms.
				rig.Device.GetModule<UsbI2C.Cmps03>(0xC0).Bearing = 90;
				rig.Soap("/cmps03hardware", "Replace", "<CMPS03HardwareState><I2CAddress>192</I2CAddress><EnablePolling>true</EnablePolling><PollDelay>250</PollDelay></CMPS03HardwareState>");
				Rig.Until(delegate { return Get(rig).Contains("<Reading>90</Reading>"); }, 3000);
			}
		}

		[Fact]
		public void PollingTurnedOffAndOnAgainRunsOnce()
		{
			using (Rig rig = new Rig(null, Contract))
			{
				Rig.Until(delegate { return Get(rig).Contains("<Reading>123.4</Reading>"); });
				// through the form, before the next tick of the loop (once a second)
				rig.PostForm("/cmps03hardware", "EnablePollingChange", "true");
				rig.PostForm("/cmps03hardware", "EnablePollingChange", "true", "EnablePolling", "on");
				// each poll gives the state a new timestamp
				List<string> polls = new List<string>();
				// 55 samples taken 100 ms apart span about five and a half seconds. One loop
				// ticking once a second gives roughly five or six distinct timestamps, while a
				// second loop running beside it would push the count past the upper bound of 8.
				for (int i = 0; i < 55; i++)
				{
					string timestamp = Regex.Match(Get(rig), "<Timestamp>.*</Timestamp>").Value;
					if (!polls.Contains(timestamp))
						polls.Add(timestamp);
					Thread.Sleep(100);
				}
				Assert.InRange(polls.Count, 4, 8);
			}
		}

		[Fact]
		public void PollSensorFaultsWhenTheBusIsNotOpen()
		{
			// An unopenable port path leaves the bus closed, so reads fail.
			using (Rig rig = new Rig("/nonexistent/port", Contract))
			{
				HttpResponseMessage reply = rig.Soap("/cmps03hardware", "PollSensor", "");
				Assert.Equal(HttpStatusCode.InternalServerError, reply.StatusCode);
				Assert.Contains("before the com port was initialised", reply.Content.ReadAsStringAsync().Result);
				// The default timestamp shows that the failed read left the state untouched.
				Assert.Contains("<Timestamp>0001-01-01T00:00:00</Timestamp>", Get(rig));
			}
		}

		[Fact]
		public void FormTurnsPollingOffAndOnAndSetsTheDelay()
		{
			using (Rig rig = new Rig(null, Contract))
			{
				Rig.Until(delegate { return Get(rig).Contains("<Reading>123.4</Reading>"); });
				// A posted delay of 3 is stored as 10. With EnablePolling absent, polling is
				// switched off, so the bearing change to 90 must not reach the state within the
				// following 300 ms.
				rig.PostForm("/cmps03hardware", "EnablePollingChange", "true", "PollDelay", "3");
				Assert.Contains("<PollDelay>10</PollDelay>", rig.Store("Galroro.Services.CMPS03.Hardware.xml"));
				Thread.Sleep(200);
				rig.Device.GetModule<UsbI2C.Cmps03>(0xC0).Bearing = 90;
				Thread.Sleep(300);
				Assert.Contains("<Reading>123.4</Reading>", Get(rig));

				// The unparseable delay "x" leaves the stored 10 in place, while the checkbox
				// turns polling back on.
				rig.PostForm("/cmps03hardware", "EnablePollingChange", "true", "EnablePolling", "on", "PollDelay", "x");
				Rig.Until(delegate { return Get(rig).Contains("<Reading>90</Reading>"); }, 3000);
				Assert.Contains("<EnablePolling>true</EnablePolling>", Get(rig));
				Assert.Contains("<PollDelay>10</PollDelay>", Get(rig));
			}
		}
	}
}
