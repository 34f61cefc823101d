// The SRF235 sonar services (hardware, sonar and sonar-as-bumper) from the host: polling
// through the bus service, notifications, the address change, the page's form, the bus scan, and
// the generic sonar and contact sensor on top of the hardware service.
using System;
using System.IO;
using System.Net;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Hosting;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using Xunit;
using hw = Galroro.Services.SRF235.Hardware.Proxy;
using bumper = Galroro.Services.SRF235.SonarAsBumper.Proxy;
using contact = Microsoft.Robotics.Services.ContactSensor.Proxy;
using sonar = Microsoft.Robotics.Services.Sonar.Proxy;

namespace Galroro.Tests
{
	public class Srf235Tests
	{
		/// <summary>
		/// Contract identifiers of the three services under test, and of the generic contact sensor
		/// contract under which the bumper is also found.
		/// </summary>
		const string Hardware = "http://www.robot-electronics.co.uk/2006/10/srf235hardware.html";
		const string Sonar = "http://www.robot-electronics.co.uk/2006/10/srf235sonar.html";
		const string Bumper = "http://www.robot-electronics.co.uk/2006/10/srf235sonarasbumper.html";
		const string ContactSensor = "http://schemas.microsoft.com/2006/06/contactsensor.html";

		/// <summary>The bus service, the hardware service's settings listing these modules, then the services, as the host starts them.</summary>
		static Rig Start(string modules, params string[] contracts)
		{
			Rig rig = new Rig();
			// The settings file is written before any service is created, so the hardware service
			// starts with the modules given.
			File.WriteAllText(Path.Combine(rig.Root, "store/Galroro.Services.SRF235.Hardware.xml"), "<SRF235HardwareState><Modules>" + modules + "</Modules></SRF235HardwareState>");
			foreach (string contract in contracts)
				rig.Node.CreateService(new ServiceInfoType(contract));
			return rig;
		}

		static string Module(int address, bool polling, int pollDelay)
		{
			// The address is written in decimal, so Module(0xE2, true, 50) lists I2CAddress 226,
			// EnablePolling true and PollDelay 50, with Range set to -1.
			return "<Module><I2CAddress>" + address + "</I2CAddress><EnablePolling>" + (polling ? "true" : "false") + "</EnablePolling><PollDelay>" + pollDelay + "</PollDelay><Range>-1</Range></Module>";
		}

		static T Next<T>(Port<T> port)
		{
			// Once any item is queued, exactly one is taken; later items stay queued for the next
			// call.
			Rig.Until(delegate { return port.ItemCount > 0; });
			T item;
			port.Test(out item);
			return item;
		}

		static void Clear<T>(Port<T> port)
		{
			T item;
			while (port.Test(out item)) { }
		}

		static hw.Module ModuleIn(hw.Replace notification, int address)
		{
			// Picks the module with the address out of a notification; Find gives null when the
			// notification does not hold it.
			return notification.Body.Modules.Find(delegate(hw.Module m) { return m.I2CAddress == address; });
		}

		[Fact]
		public void PollsEachListedModuleAndShowsItsRange()
		{
			// Both 0xE0 and 0xE2 poll every 50 ms. The page must show both readings, 57 and 35.
			using (Rig rig = Start(Module(0xE0, true, 50) + Module(0xE2, true, 50), Hardware))
			{
				UsbI2C.Srf235 device = rig.Device.GetModule<UsbI2C.Srf235>(0xE2);
				Rig.Until(delegate { string page = rig.Get("/srf235hardware"); return page.Contains("<Range>35</Range>") && page.Contains("<Range>57</Range>"); });
				Assert.Equal(0x51, device.LastCommand);
				Assert.Contains("Galroro.Services.SRF235.Hardware.SRF235Hardware.xslt", rig.Get("/srf235hardware"));

				device.Range = 123;
				hw.SRF235HardwareOperations port = rig.Node.Connect<hw.SRF235HardwareOperations>(Hardware);
				// The check relies on Modules[1] being 0xE2, the second module in the settings.
				Rig.Until(delegate
				{
					hw.Get get = new hw.Get();
					port.Post(get);
					return ((hw.SRF235HardwareState)Rig.Reply(get.ResponsePort)).Modules[1].Range == 123;
				});
			}
		}

		[Fact]
		public void SubscribersGetEachNewReadingOfTheirModules()
		{
			// Only 0xE2 polls, so subscribers for 0xE0 hear nothing until a reading for 0xE0 is
			// posted by hand.
			using (Rig rig = Start(Module(0xE0, false, 50) + Module(0xE2, true, 50), Hardware))
			{
				hw.SRF235HardwareOperations port = rig.Node.Connect<hw.SRF235HardwareOperations>(Hardware);
				hw.SRF235HardwareOperations all = new hw.SRF235HardwareOperations(), e0 = new hw.SRF235HardwareOperations(), e2 = new hw.SRF235HardwareOperations();
				Assert.IsType<SubscribeResponseType>(Rig.Reply(port.Subscribe(all)));
				hw.MySubscribeRequestType request = new hw.MySubscribeRequestType();
				request.I2CAddresses = new byte[] { 0xE0 };
				Assert.IsType<SubscribeResponseType>(Rig.Reply(port.SelectiveSubscribe(request, e0)));
				request = new hw.MySubscribeRequestType();
				request.I2CAddresses = new byte[] { 0xE2 };
				Assert.IsType<SubscribeResponseType>(Rig.Reply(port.SelectiveSubscribe(request, e2)));

				// The selective subscriber for 0xE2 and the plain one both get 0xE2's reading of
				// 35.
				Assert.Equal(35, ModuleIn(Next<hw.Replace>(e2), 0xE2).Range);
				Assert.Equal(35, ModuleIn(Next<hw.Replace>(all), 0xE2).Range);
				rig.Device.GetModule<UsbI2C.Srf235>(0xE2).Range = 80;
				// Each failed check takes one notification off, so earlier readings of 35 are
				// passed over until one shows 80.
				Rig.Until(delegate { return ModuleIn(Next<hw.Replace>(e2), 0xE2).Range == 80; });
				// The selective subscriber for 0xE0 must have no Replace queued, since 0xE0 never
				// ranged.
				Assert.Equal(0, ((Port<hw.Replace>)e0).ItemCount);

				// a reading of 0xE0 (SensorInput, as a poll posts it) reaches its subscribers
				hw.Module reading = new hw.Module();
				reading.I2CAddress = 0xE0;
				reading.Range = 250;
				hw.SensorInput input = new hw.SensorInput(reading);
				port.Post(input);
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(input.ResponsePort));
				Assert.Equal(250, ModuleIn(Next<hw.Replace>(e0), 0xE0).Range);
			}
		}

		[Fact]
		public void ReplaceSavesAndNotifies()
		{
			using (Rig rig = Start(Module(0xE2, false, 50), Hardware))
			{
				hw.SRF235HardwareOperations port = rig.Node.Connect<hw.SRF235HardwareOperations>(Hardware);
				hw.SRF235HardwareOperations notified = new hw.SRF235HardwareOperations();
				Rig.Reply(port.Subscribe(notified));
				// The new state lists only 0xE6 in place of 0xE2. The subscriber must hear it as a
				// Replace, and the store must keep its PollDelay of 700.
				hw.SRF235HardwareState state = new hw.SRF235HardwareState();
				state.Modules = new System.Collections.Generic.List<hw.Module>();
				state.Modules.Add(new hw.Module());
				state.Modules[0].I2CAddress = 0xE6;
				state.Modules[0].PollDelay = 700;
				hw.Replace replace = new hw.Replace(state);
				port.Post(replace);
				Assert.IsType<DefaultReplaceResponseType>(Rig.Reply(replace.ResponsePort));
				Assert.Equal(0xE6, Next<hw.Replace>(notified).Body.Modules[0].I2CAddress);
				Assert.Contains("<PollDelay>700</PollDelay>", rig.Store("Galroro.Services.SRF235.Hardware.xml"));
			}
		}

		[Fact]
		public void ConfigureSensorPollingStartsAndStopsPolling()
		{
			using (Rig rig = Start(Module(0xE2, false, 50), Hardware))
			{
				UsbI2C.Srf235 device = rig.Device.GetModule<UsbI2C.Srf235>(0xE2);
				hw.SRF235HardwareOperations port = rig.Node.Connect<hw.SRF235HardwareOperations>(Hardware);
				// With polling off in the settings, the module has not ranged yet.
				Assert.Equal(0, device.Rangings);

				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(Configure(port, 0xE2, true, 50)));
				// More than two rangings show polling repeats instead of running once.
				Rig.Until(delegate { return device.Rangings > 2; });
				// After polling is disabled, a poll already under way may still add a ranging. The
				// wait ends once 400 ms, eight poll delays of 50 ms, pass without one.
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(Configure(port, 0xE2, false, 50)));
				// a poll under way ends; then no more
				Rig.Until(delegate { int rangings = device.Rangings; System.Threading.Thread.Sleep(400); return device.Rangings == rangings; });

				// a module the state does not list
				Fault fault = (Fault)Rig.Reply(Configure(port, 0xE4, true, 50));
				Assert.Contains("Could not find the specified SRF235", fault.Reason[0].Value);
			}
		}

		/// <summary>
		/// Posts the request and returns its response port for the caller to read.
		/// </summary>
		static PortSet<DefaultUpdateResponseType, Fault> Configure(hw.SRF235HardwareOperations port, byte address, bool polling, int pollDelay)
		{
			hw.ConfigureSensorPollingRequest body = new hw.ConfigureSensorPollingRequest();
			body.I2CAddress = address;
			body.EnablePolling = polling;
			body.PollDelay = pollDelay;
			hw.ConfigureSensorPolling op = new hw.ConfigureSensorPolling(body);
			port.Post(op);
			return op.ResponsePort;
		}

		[Fact]
		public void SelectiveSubscribeNeedsAListedModule()
		{
			using (Rig rig = Start(Module(0xE2, false, 50), Hardware))
			{
				hw.SRF235HardwareOperations port = rig.Node.Connect<hw.SRF235HardwareOperations>(Hardware);
				hw.MySubscribeRequestType request = new hw.MySubscribeRequestType();
				request.I2CAddresses = new byte[] { 0xE4 };
				Fault fault = (Fault)Rig.Reply(port.SelectiveSubscribe(request, new hw.SRF235HardwareOperations()));
				Assert.Contains("No SRF235s found", fault.Reason[0].Value);
				// A request that names no address at all is refused with its own reason.
				fault = (Fault)Rig.Reply(port.SelectiveSubscribe(new hw.MySubscribeRequestType(), new hw.SRF235HardwareOperations()));
				Assert.Contains("No I2C address supplied", fault.Reason[0].Value);
			}
		}

		[Fact]
		public void ChangeI2CAddressMovesTheOnlyModule()
		{
			using (Rig rig = Start(Module(0xE2, false, 50), Hardware))
			{
				hw.SRF235HardwareOperations port = rig.Node.Connect<hw.SRF235HardwareOperations>(Hardware);
				// 0xE5 is odd and 0xD0 lies below 0xE0, so both requests fault and the module
				// stays at 0xE2.
				Assert.IsType<Fault>(Rig.Reply(ChangeAddress(port, 0xE2, 0xE5)));
				Assert.IsType<Fault>(Rig.Reply(ChangeAddress(port, 0xE2, 0xD0)));
				Assert.IsType<UsbI2C.Srf235>(rig.Device.GetModule(0xE2));

				DateTime start = DateTime.Now;
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(ChangeAddress(port, 0xE2, 0xE4)));
				// The change must take at least 300 ms before its reply, with no slack allowed
				// here.
				Assert.True(DateTime.Now - start >= TimeSpan.FromMilliseconds(300));
				Assert.IsType<UsbI2C.Srf235>(rig.Device.GetModule(0xE4));
				// 228 is 0xE4.
				Assert.Contains("<I2CAddress>228</I2CAddress>", rig.Get("/srf235hardware"));
			}
		}

		[Fact]
		public void ChangeI2CAddressRefusesWithSeveralModules()
		{
			using (Rig rig = Start(Module(0xE0, false, 50) + Module(0xE2, false, 50), Hardware))
			{
				hw.SRF235HardwareOperations port = rig.Node.Connect<hw.SRF235HardwareOperations>(Hardware);
				// With two modules listed, the change faults even for a valid target, and the
				// module stays at 0xE2.
				Assert.IsType<Fault>(Rig.Reply(ChangeAddress(port, 0xE2, 0xE4)));
				Assert.IsType<UsbI2C.Srf235>(rig.Device.GetModule(0xE2));

				// the page's form asks the same: the state keeps the address
				rig.PostForm("/srf235hardware", "NewI2CAddress", "228");
				// Both the page and the store must keep 224 for the first module, and the store
				// must not take 228.
				Rig.Until(delegate { return rig.Get("/srf235hardware").Contains("<I2CAddress>224</I2CAddress>") && !rig.Store("Galroro.Services.SRF235.Hardware.xml").Contains("<I2CAddress>228</I2CAddress>"); });
			}
		}

		static PortSet<DefaultUpdateResponseType, Fault> ChangeAddress(hw.SRF235HardwareOperations port, byte from, byte to)
		{
			hw.ChangeI2CAddressRequest body = new hw.ChangeI2CAddressRequest();
			body.Old_I2CAddress = from;
			body.New_I2CAddress = to;
			hw.ChangeI2CAddress op = new hw.ChangeI2CAddress(body);
			port.Post(op);
			return op.ResponsePort;
		}

		[Fact]
		public void ThePageFormSetsPollingAndTheAddress()
		{
			using (Rig rig = Start(Module(0xE2, false, 50), Hardware))
			{
				UsbI2C.Srf235 device = rig.Device.GetModule<UsbI2C.Srf235>(0xE2);
				// The stylesheet must carry a form field with each of these names.
				string view = rig.Get("/resources/SRF235Hardware/Galroro.Services.SRF235.Hardware.SRF235Hardware.xslt");
				foreach (string field in new string[] { "I2CAddress", "EnablePollingChange", "EnablePolling", "PollDelay", "NewI2CAddress" })
					Assert.Contains("name=\"" + field + "\"", view);

				// 226 is 0xE2. A PollDelay posted alone is answered OK and later found saved.
				Assert.Equal(HttpStatusCode.OK, rig.PostForm("/srf235hardware", "I2CAddress", "226", "PollDelay", "60").StatusCode);
				Assert.Equal(HttpStatusCode.OK, rig.PostForm("/srf235hardware", "I2CAddress", "226", "EnablePollingChange", "true", "EnablePolling", "on").StatusCode);
				Rig.Until(delegate { return device.Rangings > 0; });
				string stored = rig.Store("Galroro.Services.SRF235.Hardware.xml");
				Assert.Contains("<PollDelay>60</PollDelay>", stored);
				Assert.Contains("<EnablePolling>true</EnablePolling>", stored);
				// A post with EnablePollingChange but no EnablePolling turns polling off in the
				// store.
				Assert.Equal(HttpStatusCode.OK, rig.PostForm("/srf235hardware", "I2CAddress", "226", "EnablePollingChange", "true").StatusCode);
				Assert.Contains("<EnablePolling>false</EnablePolling>", rig.Store("Galroro.Services.SRF235.Hardware.xml"));

				// 228 is not a listed module, so setting its delay answers ExpectationFailed. 231
				// is odd and is refused the same way, while 230 (0xE6) is taken and the module
				// moves there.
				Assert.Equal(HttpStatusCode.ExpectationFailed, rig.PostForm("/srf235hardware", "I2CAddress", "228", "PollDelay", "60").StatusCode);
				Assert.Equal(HttpStatusCode.ExpectationFailed, rig.PostForm("/srf235hardware", "NewI2CAddress", "231").StatusCode);
				Assert.Equal(HttpStatusCode.OK, rig.PostForm("/srf235hardware", "NewI2CAddress", "230").StatusCode);
				Rig.Until(delegate { return rig.Device.GetModule(0xE6) is UsbI2C.Srf235; });
				Assert.Contains("<I2CAddress>230</I2CAddress>", rig.Get("/srf235hardware"));
			}
		}

		[Fact]
		public void PollingTurnedOffAndOnAgainRunsOnce()
		{
			// A PollDelay of 1000 gives one ranging a second, the rate AboutOncePerSecond counts
			// against.
			using (Rig rig = Start(Module(0xE2, true, 1000), Hardware))
			{
				UsbI2C.Srf235 device = rig.Device.GetModule<UsbI2C.Srf235>(0xE2);
				Rig.Until(delegate { return device.Rangings > 0; });
				// through the form, before the next tick
				rig.PostForm("/srf235hardware", "I2CAddress", "226", "EnablePollingChange", "true");
				rig.PostForm("/srf235hardware", "I2CAddress", "226", "EnablePollingChange", "true", "EnablePolling", "on");
				SRF08Tests.AboutOncePerSecond(device);

				// by a Replace, once the chain has ended
				rig.PostForm("/srf235hardware", "I2CAddress", "226", "EnablePollingChange", "true");
				// 1.5 s with no ranging, longer than the 1000 ms poll delay, shows the chain has
				// ended.
				Rig.Until(delegate { int rangings = device.Rangings; System.Threading.Thread.Sleep(1500); return device.Rangings == rangings; });
				hw.SRF235HardwareOperations port = rig.Node.Connect<hw.SRF235HardwareOperations>(Hardware);
				hw.Get get = new hw.Get();
				port.Post(get);
				hw.SRF235HardwareState state = (hw.SRF235HardwareState)Rig.Reply(get.ResponsePort);
				state.Modules[0].EnablePolling = true;
				hw.Replace replace = new hw.Replace(state);
				port.Post(replace);
				Assert.IsType<DefaultReplaceResponseType>(Rig.Reply(replace.ResponsePort));
				SRF08Tests.AboutOncePerSecond(device);
			}
		}

		[Fact]
		public void TheBusScanStartsTheServiceForAnSrf235()
		{
			// The settings list 0xE2, but no service is created. The scan, with hardware services
			// on, must start the hardware service itself and poll the module.
			using (Rig rig = Start(Module(0xE2, true, 500)))
			{
				rig.PostForm("/i2chardware", "StartHardwareServicesChange", "true", "StartHardwareServices", "on");
				rig.PostForm("/i2chardware", "Scan", "Scan");
				Rig.Until(delegate { return rig.Node.FindByContract(Hardware) != null; }, 60000);
				Rig.Until(delegate { return rig.Device.GetModule<UsbI2C.Srf235>(0xE2).Rangings > 0; });
				string page = null;
				// page is captured by the delegate, so the fetch that first shows scanning stopped
				// is the one checked below.
				Rig.Until(delegate { page = rig.Get("/i2chardware"); return page.Contains("<IsScanning>false</IsScanning>"); }, 60000);
				// The cut from the opening tag to the closing one limits the checks to the recent
				// modules list.
				page = page.Substring(page.IndexOf("<RecentModules>"), page.IndexOf("</RecentModules>") - page.IndexOf("<RecentModules>"));
				Assert.Contains("<ModuleTypeName>SRF10/235</ModuleTypeName>", page);
				Assert.Contains("<ActiveService>srf235hardware</ActiveService>", page);
				Assert.Contains("<ModuleTypeName>SRF08</ModuleTypeName>", page);
				Assert.DoesNotContain("SRF02", page);
			}
		}

		[Fact]
		public void SonarGivesTheRangeInMetres()
		{
			// the sonar's default module (224) is not listed: it subscribes once its state names 226
			using (Rig rig = Start(Module(0xE2, true, 50), Hardware, Sonar))
			{
				sonar.SonarOperations port = rig.Node.Connect<sonar.SonarOperations>(Sonar);
				sonar.SonarState state = new sonar.SonarState();
				// 0xE2 is 226. Once the Replace names this listed module, the page must show its
				// 35 cm as 0.35 m.
				state.HardwareIdentifier = 0xE2;
				state.MaxDistance = 2;
				sonar.Replace replace = new sonar.Replace(state);
				port.Post(replace);
				Assert.IsType<DefaultReplaceResponseType>(Rig.Reply(replace.ResponsePort));
				Rig.Until(delegate { return rig.Get("/srf235sonar").Contains("<DistanceMeasurement>0.35</DistanceMeasurement>"); });

				sonar.SonarOperations notified = new sonar.SonarOperations();
				Rig.Reply(port.Subscribe(notified));
				rig.Device.GetModule<UsbI2C.Srf235>(0xE2).Range = 150;
				// 150 cm arrives as 1.5 m. Each failed check takes one older notification off.
				Rig.Until(delegate { return Next<sonar.Replace>(notified).Body.DistanceMeasurement == 1.5; });
				sonar.Get get = new sonar.Get();
				port.Post(get);
				// The MaxDistance of 2 from the Replace must survive the readings.
				Assert.Equal(2, ((sonar.SonarState)Rig.Reply(get.ResponsePort)).MaxDistance);

				// subscribed: a Replace is refused and the state stays
				state = new sonar.SonarState();
				state.HardwareIdentifier = 0xE4;
				replace = new sonar.Replace(state);
				port.Post(replace);
				// Unlike the SRF08 sonar, which answers a subscribed Replace with a Fault, this
				// sonar must give no reply within the 500 handed to Replies.Wait, and the page
				// must keep 226.
				Assert.Null(Replies.Wait(replace.ResponsePort, 500));
				Assert.Contains("<HardwareIdentifier>226</HardwareIdentifier>", rig.Get("/srf235sonar"));
			}
		}

		[Fact]
		public void SonarPanFilesTheSonarsReadingOnItsDefaults()
		{
			// the default module (224) is the device's SRF08 at 0xE0, 57 cm away
			using (Rig rig = new Rig(null, "http://www.robot-electronics.co.uk/2006/10/sd21hardware.html", Hardware, Sonar, "http://www.robot-electronics.co.uk/2006/10/sd21sonarpan.html"))
			{
				// the buffer files the reading, and the pan's own SonarState (before its Sonars) carries it
				Rig.Until(delegate
				{
					// The raw view is cut at "<Sonars", so 0.57 must appear in the pan's own state
					// and not only among its sonars.
					string raw = rig.Get("/sd21sonarpan/raw");
					return raw.Contains("<int>57</int>") && raw.Substring(0, raw.IndexOf("<Sonars")).Contains("<DistanceMeasurement>0.57</DistanceMeasurement>");
				}, 30000);
				// The sonar's page must show the AngularResolution of 15 it starts with.
				Assert.Contains("<AngularResolution>15</AngularResolution>", rig.Get("/srf235sonar"));
			}
		}

		[Fact]
		public void SonarAsBumperIsPressedWithinItsThreshold()
		{
			// the bumper's default sensor (0xE0) is not listed: it subscribes once its state names 0xE2
			using (Rig rig = Start(Module(0xE2, true, 50), Hardware, Bumper))
			{
				UsbI2C.Srf235 device = rig.Device.GetModule<UsbI2C.Srf235>(0xE2);
				bumper.SRF235SonarAsBumperOperations port = rig.Node.Connect<bumper.SRF235SonarAsBumperOperations>(Bumper);
				// The Replace names 0xE2 with a threshold of 20 cm; the bumper subscribes only
				// after it.
				Assert.IsType<DefaultReplaceResponseType>(Rig.Reply(port.Replace(BumperState(0xE2, 20))));

				contact.ContactSensorArrayOperations bumpers = rig.Node.Connect<contact.ContactSensorArrayOperations>(ContactSensor);
				// The generic contact sensor contract resolves to the bumper, at /SRF235Bumper.
				Assert.Equal("/SRF235Bumper", rig.Node.FindByContract(ContactSensor).Path);
				contact.ContactSensorArrayOperations notified = new contact.ContactSensorArrayOperations();
				contact.Subscribe subscribe = new contact.Subscribe();
				subscribe.NotificationPort = notified;
				bumpers.Post(subscribe);
				Assert.IsType<SubscribeResponseType>(Rig.Reply(subscribe.ResponsePort));
				// The first Replace after subscribing must name 226.
				Assert.Equal(0xE2, Next<contact.Replace>(notified).Body.Sensors[0].HardwareIdentifier);

				device.Range = 20;
				// A range of 20 equals the threshold and counts as pressed; 0 counts as free.
				Assert.True(Next<contact.Update>(notified).Body.Pressed);
				device.Range = 0;
				Assert.False(Next<contact.Update>(notified).Body.Pressed);
				device.Range = 21;
				// 21 is just over the threshold and, like the 0 before it, not pressed. With no
				// change, no Update may arrive during the 300 ms sleep.
				System.Threading.Thread.Sleep(300);
				Assert.Equal(0, ((Port<contact.Update>)notified).ItemCount);
				device.Range = 5;
				// 5 cm is under 20, so the sensor is pressed again.
				Assert.True(Next<contact.Update>(notified).Body.Pressed);

				bumper.SRF235SonarAsBumperState state = (bumper.SRF235SonarAsBumperState)Rig.Reply(port.Get());
				// The state keeps the last distance, 5, and the pressed flag, and the page shows
				// them too.
				Assert.Equal(5, state.DistanceMeasurements[0]);
				Assert.True(state.Sensors[0].Pressed);
				Assert.Contains("<Pressed>true</Pressed>", rig.Get("/srf235bumper"));
			}
		}

		[Fact]
		public void SonarAsBumperRefusesAnInvalidOrLateReplace()
		{
			using (Rig rig = Start(Module(0xE2, true, 50), Hardware, Bumper))
			{
				bumper.SRF235SonarAsBumperOperations port = rig.Node.Connect<bumper.SRF235SonarAsBumperOperations>(Bumper);
				contact.ContactSensorArrayOperations bumpers = rig.Node.Connect<contact.ContactSensorArrayOperations>(ContactSensor);
				// 0xE3 is odd: the bumper's own Replace gets no reply within 500, and the generic
				// Replace faults.
				Assert.Null(Replies.Wait(port.Replace(BumperState(0xE3, 20)), 500));
				Assert.IsType<Fault>(Rig.Reply(ContactReplace(bumpers, 0xE3)));
				Assert.IsType<DefaultReplaceResponseType>(Rig.Reply(port.Replace(BumperState(0xE2, 20))));
				// After the valid Replace naming 0xE2, the page must show that module's 35 cm.
				Rig.Until(delegate { return rig.Get("/srf235bumper").Contains("<int>35</int>"); });
				// Once the bumper is subscribed, a Replace naming 0xE4 gets no reply and the
				// generic one faults. The page must keep 226.
				Assert.Null(Replies.Wait(port.Replace(BumperState(0xE4, 20)), 500));
				Assert.IsType<Fault>(Rig.Reply(ContactReplace(bumpers, 0xE4)));
				Assert.Contains("<HardwareIdentifier>226</HardwareIdentifier>", rig.Get("/srf235bumper"));
			}
		}

		[Fact]
		public void SonarAsBumperTakesAContactSensorStateThroughTheGenericPort()
		{
			using (Rig rig = Start(Module(0xE2, true, 50), Hardware, Bumper))
			{
				contact.ContactSensorArrayOperations bumpers = rig.Node.Connect<contact.ContactSensorArrayOperations>(ContactSensor);
				// A plain contact sensor state naming 0xE2, sent through the generic port, must
				// make the bumper subscribe to that module's 35 cm readings.
				Assert.IsType<DefaultReplaceResponseType>(Rig.Reply(ContactReplace(bumpers, 0xE2)));
				Rig.Until(delegate { return rig.Get("/srf235bumper").Contains("<int>35</int>"); });
			}
		}

		/// <summary>Replaces the bumper's sensors through the generic contact sensor port with a plain state naming one address.</summary>
		static IPortSet ContactReplace(contact.ContactSensorArrayOperations port, int address)
		{
			contact.ContactSensorArrayState state = new contact.ContactSensorArrayState();
			// Only the sensor list is copied from a bumper state; the generic state carries no
			// thresholds or distances.
			state.Sensors = BumperState(address, 20).Sensors;
			contact.Replace replace = new contact.Replace(state);
			port.Post(replace);
			return replace.ResponsePort;
		}

		static bumper.SRF235SonarAsBumperState BumperState(int address, int threshold)
		{
			// One sensor named front at the given address, one threshold, and a starting distance
			// of 1000.
			bumper.SRF235SonarAsBumperState state = new bumper.SRF235SonarAsBumperState();
			contact.ContactSensor sensor = new contact.ContactSensor();
			sensor.HardwareIdentifier = address;
			sensor.Name = "front";
			state.Sensors = new System.Collections.Generic.List<contact.ContactSensor>(new contact.ContactSensor[] { sensor });
			state.Thresholds = new System.Collections.Generic.List<int>(new int[] { threshold });
			state.DistanceMeasurements = new System.Collections.Generic.List<int>(new int[] { 1000 });
			return state;
		}
	}
}
