// The SD21 sonar pan (GalroroSD21SonarPan) and pan-tilt (GalroroSD21SonarPanTilt) services
// through their proxies and transform: the sweep through the SD21 service, the generic
// sonars they listen to (a test sonar below), their pages, raw states and maps, their operations and
// forms, and the pan's own generic sonar output.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Hosting;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Xunit;
using pan = Galroro.Services.SD21.SonarPan.Proxy;
using pantilt = Galroro.Services.SD21.Services.Proxy;
using physical = Microsoft.Robotics.PhysicalModel.Proxy;
using sonar = Microsoft.Robotics.Services.Sonar.Proxy;
using submgr = Microsoft.Dss.Services.SubscriptionManager;

namespace Galroro.Tests
{
	/// <summary>A generic sonar for the tests: answers Get and Subscribe and sends each reading as a Replace.</summary>
	[Contract(sonar.Contract.Identifier)]
	public class TestSonar : DsspServiceBase
	{
		/// <summary>
		/// Readings are built from this state, so the identifier, range, resolution and pose set in
		/// Start travel with each one.
		/// </summary>
		[ServiceState]
		sonar.SonarState _state = new sonar.SonarState();

		/// <summary>
		/// Served at /testsonar under the generic sonar contract, so the pan services see it as an
		/// ordinary sonar.
		/// </summary>
		[ServicePort("/testsonar")]
		sonar.SonarOperations _mainPort = new sonar.SonarOperations();

		/// <summary>
		/// CreateAlways gives this sonar a subscription manager of its own, which holds the
		/// subscribers that Send notifies.
		/// </summary>
		[Partner("SubMgr", Contract = submgr.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways)]
		submgr.SubscriptionManagerPort _subMgr = new submgr.SubscriptionManagerPort();

		public TestSonar(DsspServiceCreationPort creationPort) : base(creationPort) { }

		protected override void Start()
		{
			// The pan tests look for 224 in their raw states. 180 degrees at 10 degrees a segment
			// gives the 18 readings they count. The pose's Z of 0.1 is the offset the pan turns.
			_state.HardwareIdentifier = 224;
			_state.AngularRange = 180;
			_state.AngularResolution = 10;
			_state.MaxDistance = 2;
			_state.Pose = new physical.Pose();
			_state.Pose.Position = new physical.Vector3(0, 0, 0.1f);
			_state.Pose.Orientation = new physical.Quaternion(0, 0, 0, 1);
			// Handlers are activated before DirectoryInsert, so a service that finds the sonar in
			// the directory can subscribe to it at once.
			ActivateDsspOperationHandlers();
			DirectoryInsert();
		}

		/// <summary>
		/// The handler leaves _state untouched. SubscribeHelper registers the subscriber with the
		/// subscription manager and answers on the request's response port.
		/// </summary>
		[ServiceHandler(ServiceHandlerBehavior.Concurrent)]
		public void SubscribeHandler(sonar.Subscribe subscribe)
		{
			SubscribeHelper(_subMgr, subscribe.Body, subscribe.ResponsePort);
		}

		/// <summary>A reading in metres, taken now.</summary>
		public void Send(double metres)
		{
			// Each reading starts from the state's Clone and gets its distance and the current
			// time.
			sonar.SonarState reading = (sonar.SonarState)_state.Clone();
			reading.DistanceMeasurement = metres;
			reading.TimeStamp = DateTime.Now;
			// The reading goes out as a Replace through the subscription manager, which is how the
			// pan services receive it.
			SendNotification(_subMgr, new sonar.Replace(reading));
		}

		/// <summary>Starts a test sonar on the rig's node.</summary>
		public static TestSonar Start(Rig rig)
		{
			// The node must load this test assembly before it can create a service of the sonar
			// contract from it. The cast reaches the instance, so tests can call Send directly.
			rig.Node.Load(typeof(TestSonar).Assembly);
			return (TestSonar)rig.Node.CreateService(new ServiceInfoType(sonar.Contract.Identifier)).Service;
		}
	}

	public class SD21SonarPanTests
	{
		/// <summary>
		/// Used both to start the services with the Rig and to connect to them.
		/// </summary>
		const string SD21 = "http://www.robot-electronics.co.uk/2006/10/sd21hardware.html";
		const string Pan = "http://www.robot-electronics.co.uk/2006/10/sd21sonarpan.html";
		const string PanTilt = "http://www.robot-electronics.co.uk/2006/10/sd21sonarpantilt.html";

		[Fact]
		public void PanSweepsItsServoThroughTheSD21()
		{
			using (Rig rig = new Rig(null, SD21, Pan))
			{
				UsbI2C.Sd21 device = rig.Device.GetModule<UsbI2C.Sd21>(0xC2);
				pan.SD21SonarPanOperations port = rig.Node.Connect<pan.SD21SonarPanOperations>(Pan);
				pan.SetPanConfigRequest config = new pan.SetPanConfigRequest();
				config.ServoChannel = 6;
				config.PanTime = 500;
				config.MinPulseWidth = 1200;
				config.MaxPulseWidth = 1800;
				// Channel 6, 500 ms a sweep and ends of 1200 and 1800 replace the pan's start-up
				// settings.
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(port.SetPanConfig(config)));

				// the first sweep (channel 0, 4 s) ends, then channel 6 goes both ways at 20 x 600 / 500
				Rig.Until(delegate { return device.Position[6] != 0; }, 15000);
				Rig.Until(delegate { return device.Position[6] == 1800 || device.Position[6] == 1200; });
				int first = device.Position[6];
				// The two ends add up to 1200 + 1800 = 3000. If the first end seen is 1800, the
				// test waits for 1200, and the other way round.
				Rig.Until(delegate { return device.Position[6] == 3000 - first; });
				// 600 is 1800 − 1200, and 20 × 600 / 500 = 24.
				Assert.Equal(24, device.Speed[6]);
			}
		}

		[Fact]
		public void PanFilesTheReadingsOfTheSonarsItFindsAndDrawsThem()
		{
			using (Rig rig = new Rig(null, SD21, Pan))
			{
				TestSonar sensor = TestSonar.Start(rig);
				// The test waits for the raw state to show the subscription before any reading is
				// sent.
				Rig.Until(delegate { return rig.Get("/sd21sonarpan/raw").Contains("<Subscribed>true</Subscribed>"); });
				// Send is inside the condition, so a reading goes out on every try until the raw
				// state files 0.57 as 57.
				Rig.Until(delegate { sensor.Send(0.57); return rig.Get("/sd21sonarpan/raw").Contains("<int>57</int>"); });

				string raw = rig.Get("/sd21sonarpan/raw");
				Assert.DoesNotContain("xml-stylesheet", raw);
				// Only the DistanceMeasurements element is cut out, so only its ints are counted:
				// 180 / 10 from the test sonar gives 18.
				string readings = raw.Substring(raw.IndexOf("<DistanceMeasurements>"), raw.IndexOf("</DistanceMeasurements>") - raw.IndexOf("<DistanceMeasurements>"));
				Assert.Equal(18, readings.Split("<int>").Length - 1);
				Assert.Contains("Galroro.Services.SD21.SonarPan.SD21SonarPan.xslt", rig.Get("/sd21sonarpan"));
				// The path is asked for in both cases and names the same transform.
				Assert.Contains("Galroro.Services.SD21.SonarPan.SD21SonarPan.xslt", rig.Get("/SD21SonarPan"));
				// The transform links one map per sonar, numbered from map0.png by position() − 1.
				Assert.Contains("map{position() - 1}.png", rig.Get("/resources/SD21SonarPan/Galroro.Services.SD21.SonarPan.SD21SonarPan.xslt"));

				byte[] map = rig.Http.GetByteArrayAsync(rig.Url("/sd21sonarpan/map0.png")).Result;
				// These are the first four bytes of the PNG signature. With one sonar, map1.png is
				// past the end and answers ExpectationFailed.
				Assert.Equal("89-50-4E-47", BitConverter.ToString(map, 0, 4));
				Assert.Equal(HttpStatusCode.ExpectationFailed, rig.Http.GetAsync(rig.Url("/sd21sonarpan/map1.png")).Result.StatusCode);
			}
		}

		[Fact]
		public void PanOperationsChangeItsState()
		{
			using (Rig rig = new Rig(null, SD21, Pan))
			{
				TestSonar.Start(rig);
				// The wait gives the pan a buffer for sonar 224 that the identifier change below
				// can remove.
				Rig.Until(delegate { return rig.Get("/sd21sonarpan/raw").Contains("<Subscribed>true</Subscribed>"); });
				pan.SD21SonarPanOperations port = rig.Node.Connect<pan.SD21SonarPanOperations>(Pan);

				pan.SetDrawScaleRequest scale = new pan.SetDrawScaleRequest();
				scale.DrawScale = 2.5;
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(port.SetDrawScale(scale)));
				pan.SetServoPoseRequest pose = new pan.SetServoPoseRequest();
				pose.ServoPose = new physical.Pose();
				pose.ServoPose.Position = new physical.Vector3(0, 0.2f, 0);
				pose.ServoPose.Orientation = new physical.Quaternion(0, 0, 0, 1);
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(port.SetServoPose(pose)));
				pan.EnableRequest enable = new pan.EnableRequest();
				enable.Enabled = false;
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(port.Enable(enable)));
				// a sonar no longer listed loses its buffer
				pan.SetHardwareIdentifiersRequest ids = new pan.SetHardwareIdentifiersRequest();
				// 224 is not in the new list, so the state's Sonars end up empty.
				ids.HardwareIdentifiers = new List<int>(new int[] { 7 });
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(port.SetHardwareIdentifiers(ids)));

				pan.SD21SonarPanState state = PanState(port);
				Assert.Equal(2.5, state.DrawScale);
				Assert.Equal(0.2f, state.ServoPose.Position.Y);
				Assert.False(state.Enabled);
				Assert.Equal(new int[] { 7 }, state.HardwareIdentifiers.ToArray());
				Assert.Empty(state.Sonars);

				// Replace sends the whole state back with only PanTime changed, and the raw page
				// shows it.
				state.PanTime = 1234;
				Assert.IsType<DefaultReplaceResponseType>(Rig.Reply(port.Replace(state)));
				Assert.Contains("<PanTime>1234</PanTime>", rig.Get("/sd21sonarpan/raw"));
			}
		}

		[Fact]
		public void PanFormSetsEachSetting()
		{
			using (Rig rig = new Rig(null, SD21, Pan))
			{
				string view = rig.Get("/resources/SD21SonarPan/Galroro.Services.SD21.SonarPan.SD21SonarPan.xslt");
				// Each of the pan's settings has a form field under its own name in the transform.
				foreach (string field in new string[] { "Enabled", "PanTime", "MinPulseWidth", "MaxPulseWidth", "ServoChannel", "DrawScale", "HardwareIdentifier", "ServoOrientation", "ServoPosition" })
					Assert.Contains("name=\"" + field + "\"", view);

				// the handler reads the current setting and switches it: True turns panning off
				string page = Form(rig, "/sd21sonarpan", "Enabled", "True");
				Assert.Contains("<Enabled>false</Enabled>", page);
				// One post can carry several settings, and each shows in the page returned.
				page = Form(rig, "/sd21sonarpan", "PanTime", "3000", "MinPulseWidth", "1100", "MaxPulseWidth", "1900", "ServoChannel", "4");
				Assert.Contains("<PanTime>3000</PanTime>", page);
				Assert.Contains("<MinPulseWidth>1100</MinPulseWidth>", page);
				Assert.Contains("<MaxPulseWidth>1900</MaxPulseWidth>", page);
				Assert.Contains("<ServoChannel>4</ServoChannel>", page);
				Assert.Contains("<DrawScale>0.5</DrawScale>", Form(rig, "/sd21sonarpan", "DrawScale", "0.5"));
				// A comma list becomes one int per identifier. The carriage returns are dropped,
				// so the check holds whatever the line endings.
				Assert.Contains("<int>224</int>\n    <int>226</int>", Form(rig, "/sd21sonarpan", "HardwareIdentifier", "224,226").Replace("\r", ""));
				// This orientation is a quarter turn about Y, and the page shows its 0.7071068 as
				// Y. The position's first value shows as X.
				page = Form(rig, "/sd21sonarpan", "ServoOrientation", "0,0.7071068,0,0.7071068", "ServoPosition", "0.1,0,0");
				Assert.Contains("<X>0.1</X>", page);
				Assert.Contains("<Y>0.7071068</Y>", page);
				// Enabled was false after the first post, so posting False turns it back on.
				page = Form(rig, "/sd21sonarpan", "Enabled", "False");
				Assert.Contains("<Enabled>true</Enabled>", page);
			}
		}

		[Fact]
		public void EnablingAPanningServiceStartsNoSecondSweep()
		{
			using (Rig rig = new Rig(null, SD21, Pan))
			{
				UsbI2C.Sd21 device = rig.Device.GetModule<UsbI2C.Sd21>(0xC2);
				pan.SD21SonarPanOperations port = rig.Node.Connect<pan.SD21SonarPanOperations>(Pan);
				Rig.Until(delegate { return device.LastLog != null && device.LastLog.EndsWith("position 2000"); });
				int told = device.GetLog().Length;
				pan.EnableRequest enable = new pan.EnableRequest();
				enable.Enabled = true;
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(port.Enable(enable)));
				// a second sweep would set the speed and the position again at once
				System.Threading.Thread.Sleep(500);
				// With 500 ms and no new log lines, no second sweep began.
				Assert.Equal(told, device.GetLog().Length);
			}
		}

		[Fact]
		public void PanOffersTheSonarReadingTurnedByThePanAngle()
		{
			using (Rig rig = new Rig(null, SD21, Pan))
			{
				TestSonar sensor = TestSonar.Start(rig);
				pan.SD21SonarPanOperations port = rig.Node.Connect<pan.SD21SonarPanOperations>(Pan);
				pan.SetServoPoseRequest pose = new pan.SetServoPoseRequest();
				pose.ServoPose = new physical.Pose();
				pose.ServoPose.Position = new physical.Vector3(0, 0.2f, 0);
				pose.ServoPose.Orientation = new physical.Quaternion(0, 0, 0, 1);
				// The servo sits 0.2 along Y, which the output pose must carry.
				Rig.Reply(port.SetServoPose(pose));
				Rig.Until(delegate { return rig.Get("/sd21sonarpan/raw").Contains("<Subscribed>true</Subscribed>"); });

				// The pan offers its own generic sonar at /sonar. The entry found by path is
				// connected with the sonar operations type.
				ServicePortEntry output = rig.Node.FindByPath("/sonar");
				sonar.SonarOperations sonarPort = (sonar.SonarOperations)rig.Node.Connect(typeof(sonar.SonarOperations), output);
				sonar.SonarState state = null;
				// Each try sends 0.57 and reads the output, until the reading has passed through
				// the pan.
				Rig.Until(delegate
				{
					sensor.Send(0.57);
					sonar.Get get = new sonar.Get();
					sonarPort.Post(get);
					state = (sonar.SonarState)Rig.Reply(get.ResponsePort);
					return state.DistanceMeasurement == 0.57;
				});
				// The output carries its own identifier, 555, not the test sonar's 224.
				Assert.Equal(555, state.HardwareIdentifier);
				// a turn about the vertical axis by the pan angle, within the sweep's +-90 degrees
				physical.Quaternion q = state.Pose.Orientation;
				Assert.Equal(0f, q.X);
				Assert.Equal(0f, q.Z);
				// With X and Z at zero, the quaternion turns about Y only, and twice atan2(Y, W)
				// gives the angle. 0.2 rad of slack is allowed beyond ±π/2.
				double angle = 2 * Math.Atan2(q.Y, q.W);
				Assert.InRange(angle, -Math.PI / 2 - 0.2, Math.PI / 2 + 0.2);
				// the sonar's offset (0, 0, 0.1) turned by that angle, then moved by the servo's position
				physical.Vector3 p = state.Pose.Position;
				// At angle 0 this is (0, 0.2, 0.1); at π/2 it is (0.1, 0.2, 0). The test compares
				// to three decimal places.
				Assert.Equal(0.1 * Math.Sin(angle), p.X, 3);
				Assert.Equal(0.2, p.Y, 3);
				Assert.Equal(0.1 * Math.Cos(angle), p.Z, 3);

				// subscribers take the current reading at once
				sonar.SonarOperations notifications = new sonar.SonarOperations();
				sonar.Subscribe subscribe = new sonar.Subscribe(new SubscribeRequestType());
				subscribe.NotificationPort = notifications;
				sonarPort.Post(subscribe);
				Assert.IsType<SubscribeResponseType>(Rig.Reply(subscribe.ResponsePort));
				// The first notification is the current reading, sent at subscribe time.
				Assert.Equal(555, ((sonar.Replace)Rig.Reply(notifications)).Body.HardwareIdentifier);
				sonar.SonarOperations reliable = new sonar.SonarOperations();
				sonar.ReliableSubscribe subscribeReliably = new sonar.ReliableSubscribe(new ReliableSubscribeRequestType());
				subscribeReliably.NotificationPort = reliable;
				sonarPort.Post(subscribeReliably);
				Assert.IsType<SubscribeResponseType>(Rig.Reply(subscribeReliably.ResponsePort));
				// The reliable subscription also gets the current reading at once, checked here by
				// its distance of 0.57.
				Assert.Equal(0.57, ((sonar.Replace)Rig.Reply(reliable)).Body.DistanceMeasurement);

				string page = rig.Get("/sonar");
				Assert.Contains("<HardwareIdentifier>555</HardwareIdentifier>", page);
				Assert.Contains("<DistanceMeasurement>0.57</DistanceMeasurement>", page);
			}
		}

		[Fact]
		public void PanTiltSweepsAndFilesItsSonarsReadings()
		{
			using (Rig rig = new Rig(null, SD21))
			{
				// The sonar starts before the pan-tilt, which is created afterwards by its
				// contract rather than at Rig start.
				TestSonar sensor = TestSonar.Start(rig);
				rig.Node.CreateService(new ServiceInfoType(PanTilt));
				UsbI2C.Sd21 device = rig.Device.GetModule<UsbI2C.Sd21>(0xC2);
				// Speed 5 and position 2000 on channel 0 come from the pan-tilt's first sweep with
				// its start-up settings.
				Rig.Until(delegate { return device.Speed[0] == 5 && device.Position[0] == 2000; });
				Rig.Until(delegate { sensor.Send(0.57); return rig.Get("/sd21sonarpantilt/raw").Contains("<int>57</int>"); });

				string raw = rig.Get("/sd21sonarpantilt/raw");
				Assert.DoesNotContain("xml-stylesheet", raw);
				// The pan-tilt's raw state carries the test sonar's identifier 224.
				Assert.Contains("<HardwareIdentifier>224</HardwareIdentifier>", raw);
				Assert.Contains("Galroro.Services.SD21.Services.SD21SonarPanTilt.xslt", rig.Get("/sd21sonarpantilt"));
				Assert.Contains("Galroro.Services.SD21.Services.SD21SonarPanTilt.xslt", rig.Get("/SD21SonarPanTilt"));
				// Unlike the pan, with its map per sonar, the pan-tilt draws a single map.png.
				Assert.Contains("map.png", rig.Get("/resources/SD21SonarPanTilt/Galroro.Services.SD21.Services.SD21SonarPanTilt.xslt"));
				byte[] map = rig.Http.GetByteArrayAsync(rig.Url("/sd21sonarpantilt/map.png")).Result;
				Assert.Equal("89-50-4E-47", BitConverter.ToString(map, 0, 4));
			}
		}

		[Fact]
		public void PanTiltFormSetsOneSettingAtATime()
		{
			using (Rig rig = new Rig(null, SD21, PanTilt))
			{
				string view = rig.Get("/resources/SD21SonarPanTilt/Galroro.Services.SD21.Services.SD21SonarPanTilt.xslt");
				// Each field is posted alone, with the value at the same index in the array below.
				string[] fields = { "DrawScale", "PanTime", "PanMin", "PanMax", "TiltMin", "TiltMax", "AngularRange", "AngularResolution", "PanServoChannel", "TiltServoChannel" };
				string[] values = { "2", "3000", "1100", "1900", "1300", "1700", "90", "5", "7", "8" };
				Assert.Contains("name=\"EnabledChange\"", view);
				// One template draws each field and takes its name as a parameter.
				Assert.Contains("name=\"{$name}\"", view);
				for (int i = 0; i < fields.Length; i++)
				{
					Assert.Contains("<xsl:with-param name=\"name\">" + fields[i] + "<", view);
					Assert.Contains("<" + fields[i] + ">" + values[i] + "</" + fields[i] + ">", Form(rig, "/sd21sonarpantilt", fields[i], values[i]));
				}
				// 90 degrees at 5 degrees a segment
				Assert.Equal(18, rig.Get("/sd21sonarpantilt/raw").Split("<int>").Length - 1);
				// a checkbox left empty switches panning off; a draw scale under 0.25 is held at 0.25
				Assert.Contains("<Enabled>false</Enabled>", Form(rig, "/sd21sonarpantilt", "EnabledChange", "true"));
				Assert.Contains("<DrawScale>0.25</DrawScale>", Form(rig, "/sd21sonarpantilt", "DrawScale", "0.1"));
				// EnabledChange marks the checkbox as present in the post. With Enabled "on",
				// panning is back on.
				Assert.Contains("<Enabled>true</Enabled>", Form(rig, "/sd21sonarpantilt", "EnabledChange", "true", "Enabled", "on"));
			}
		}

		[Fact]
		public void PanTiltStartPanEndPanAndReplace()
		{
			using (Rig rig = new Rig(null, SD21, PanTilt))
			{
				UsbI2C.Sd21 device = rig.Device.GetModule<UsbI2C.Sd21>(0xC2);
				pantilt.SD21SonarPanTiltOperations port = rig.Node.Connect<pantilt.SD21SonarPanTiltOperations>(PanTilt);
				// The test waits for the first sweep to reach 2000 on channel 0 before the state
				// is read and replaced.
				Rig.Until(delegate { return device.Position[0] == 2000; });
				pantilt.Get get = new pantilt.Get();
				port.Post(get);
				pantilt.SD21SonarPanTiltState state = (pantilt.SD21SonarPanTiltState)Rig.Reply(get.ResponsePort);
				// Channel 9 with ends 1150 and 1850 means the device values below can come only
				// from these settings.
				state.PanServoChannel = 9;
				state.PanMin = 1150;
				state.PanMax = 1850;
				Assert.IsType<DefaultReplaceResponseType>(Rig.Reply(port.Replace(state)));

				// StartPan moves the pan servo to the end it pans to; EndPan turns round and starts again
				Assert.IsType<DefaultSubmitResponseType>(Rig.Reply(port.StartPan()));
				// PanningRight as read before Replace decides the end: panning right goes to 1850,
				// left to 1150.
				Assert.Equal(state.PanningRight ? 1850 : 1150, device.Position[9]);
				Assert.IsType<DefaultSubmitResponseType>(Rig.Reply(port.EndPan()));
				// After EndPan turns round, the servo heads for the other end.
				Rig.Until(delegate { return device.Position[9] == (state.PanningRight ? 1150 : 1850); });
				// The raw state's PanningRight is now the opposite. ToLower matches the lower-case
				// booleans in the XML.
				Assert.Contains("<PanningRight>" + (!state.PanningRight).ToString().ToLower() + "</PanningRight>", rig.Get("/sd21sonarpantilt/raw"));
			}
		}

		static pan.SD21SonarPanState PanState(pan.SD21SonarPanOperations port)
		{
			pan.Get get = new pan.Get();
			port.Post(get);
			return (pan.SD21SonarPanState)Rig.Reply(get.ResponsePort);
		}

		/// <summary>Posts a form and returns the page that comes back.</summary>
		static string Form(Rig rig, string path, params string[] fields)
		{
			HttpResponseMessage response = rig.PostForm(path, fields);
			// Any status but OK fails the test before the body is read.
			Assert.Equal(HttpStatusCode.OK, response.StatusCode);
			return response.Content.ReadAsStringAsync().Result;
		}
	}
}
