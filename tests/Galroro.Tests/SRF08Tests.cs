// The SRF08 sonar (hardware service, proxy, transform) and its sonar, light sensor and
// sonar-as-bumper services, from the host, through the bus service to the device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Hosting;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using Xunit;
using srf = Galroro.Services.SRF08.Hardware.Proxy;
using sonar = Microsoft.Robotics.Services.Sonar.Proxy;
using analog = Microsoft.Robotics.Services.AnalogSensor.Proxy;
using contact = Microsoft.Robotics.Services.ContactSensor.Proxy;

namespace Galroro.Tests
{
	public class SRF08Tests
	{
		/// <summary>
		/// Contract identifiers of the four services under test. Each test hands one to the rig or
		/// to Connect, so the service it starts is also the one the proxy port reaches.
		/// </summary>
		const string Hardware = srf.Contract.Identifier;
		const string Sonar = Galroro.Services.SRF08.Sonar.Contract.Identifier;
		const string Light = Galroro.Services.SRF08.LightSensor.Contract.Identifier;
		const string Bumper = Galroro.Services.SRF08.SonarAsBumper.Contract.Identifier;

		/// <summary>
		/// The device's SRF08 at 0xE0 reads 57 cm and light 120 here. Both values must reach the
		/// hardware page and state through broadcast ranging alone, and a later reading with no
		/// light must be dropped.
		/// </summary>
		[Fact]
		public void BroadcastRangingFillsRangeAndLight()
		{
			using (Rig rig = new Rig(null, Hardware))
			{
				UsbI2C.Srf08 device = rig.Device.GetModule<UsbI2C.Srf08>(0xE0);
				// The page is fetched again inside the predicate, so the wait ends on the first
				// page that carries the 57 cm reading, not on one fetched before ranging began.
				Rig.Until(delegate { return rig.Get("/srf08hardware").Contains("<Range>57</Range>"); });
				string page = rig.Get("/srf08hardware");
				Assert.Contains("<Light>120</Light>", page);
				Assert.Contains("/resources/SRF08Hardware/Galroro.Services.SRF08.Hardware.SRF08Hardware.xslt", page);
				// The stylesheet the page names must hold a form field called EnablePollingChange,
				// which the polling tests below post.
				Assert.Contains("name=\"EnablePollingChange\"", rig.Get("/resources/SRF08Hardware/Galroro.Services.SRF08.Hardware.SRF08Hardware.xslt"));
				Assert.Contains("ranges 57 cm", device.LastLog);

				device.Range = 230;
				device.Light = 33;
				srf.SRF08HardwareOperations hw = rig.Node.Connect<srf.SRF08HardwareOperations>(Hardware);
				// The change to 230 cm is awaited through the service's Get rather than the page.
				// The light is checked only after it, since both values arrive in the same module
				// reading.
				Rig.Until(delegate { return ((srf.SRF08HardwareState)Rig.Reply(hw.Get())).Modules[0].Range == 230; });
				Assert.Equal(33, ((srf.SRF08HardwareState)Rig.Reply(hw.Get())).Modules[0].Light);

				// no light at all: the reading never counts as ready, and the last one stays
				device.Light = 0;
				device.Range = 90;
				int rangings = device.Rangings;
				// The wait is for two rangings past the count, not one. That ensures at least one
				// full ranging ran after both device values were set, so the kept 230 and 33 show
				// the zero-light reading was discarded rather than not yet taken.
				Rig.Until(delegate { return device.Rangings > rangings + 1; });
				srf.Module kept = ((srf.SRF08HardwareState)Rig.Reply(hw.Get())).Modules[0];
				Assert.Equal(230, kept.Range);
				Assert.Equal(33, kept.Light);
			}
		}

		/// <summary>
		/// Turning polling off and on before the next tick must not leave two poll chains running.
		/// Two chains would range about eleven times in 5.5 s, above the upper bound of seven that
		/// AboutOncePerSecond allows.
		/// </summary>
		[Fact]
		public void PollingTurnedOffAndOnAgainRunsOnce()
		{
			using (Rig rig = new Rig(null, Hardware))
			{
				UsbI2C.Srf08 device = rig.Device.GetModule<UsbI2C.Srf08>(0xE0);
				// broadcast polling, once a second, through the form once a poll is done and before the next tick
				Rig.Until(delegate { return rig.Get("/srf08hardware").Contains("<Range>57</Range>"); });
				// The first post leaves EnableBroadcastPolling out, which turns it off. The
				// second, sent right after, turns it back on while the old chain's tick is still
				// pending.
				rig.PostForm("/srf08hardware", "EnableBroadcastPollingChange", "true");
				rig.PostForm("/srf08hardware", "EnableBroadcastPollingChange", "true", "EnableBroadcastPolling", "on");
				AboutOncePerSecond(device);

				// the module's own polling
				rig.PostForm("/srf08hardware", "I2CAddress", "224", "EnablePollingChange", "true", "EnablePolling", "on");
				// The form takes decimal addresses: 224 is 0xE0. The three posts give on, off, on
				// in quick succession.
				rig.PostForm("/srf08hardware", "I2CAddress", "224", "EnablePollingChange", "true");
				rig.PostForm("/srf08hardware", "I2CAddress", "224", "EnablePollingChange", "true", "EnablePolling", "on");
				AboutOncePerSecond(device);

				// by a Replace, once the chain has ended
				rig.PostForm("/srf08hardware", "I2CAddress", "224", "EnablePollingChange", "true");
				// The predicate holds only once 1.5 s pass with no new ranging. That is longer
				// than the one-second poll, so the last chain has ended before the Replace
				// restarts polling.
				Rig.Until(delegate { int rangings = device.Rangings; System.Threading.Thread.Sleep(1500); return device.Rangings == rangings; });
				srf.SRF08HardwareOperations hw = rig.Node.Connect<srf.SRF08HardwareOperations>(Hardware);
				srf.SRF08HardwareState state = (srf.SRF08HardwareState)Rig.Reply(hw.Get());
				state.Modules[0].EnablePolling = true;
				// A Replace whose module has EnablePolling set must start exactly one fresh chain,
				// which the count that follows checks.
				Assert.IsType<DefaultReplaceResponseType>(Rig.Reply(hw.Replace(state)));
				AboutOncePerSecond(device);
			}
		}

		/// <summary>One ranging about every second, over 5.5 s.</summary>
		internal static void AboutOncePerSecond(UsbI2C.Sonar device)
		{
			// The count is taken before the sleep, so only rangings inside the 5.5 s window count.
			// One per second gives five or six, and the range 4 to 7 leaves one of slack at each
			// end.
			int rangings = device.Rangings;
			System.Threading.Thread.Sleep(5500);
			Assert.InRange(device.Rangings - rangings, 4, 7);
		}

		/// <summary>
		/// Both a plain subscriber and a selective subscriber for 0xE0 must receive the Replace
		/// that carries a new range.
		/// </summary>
		[Fact]
		public void SubscribersHearEachNewReading()
		{
			using (Rig rig = new Rig(null, Hardware))
			{
				srf.SRF08HardwareOperations hw = rig.Node.Connect<srf.SRF08HardwareOperations>(Hardware);
				srf.SRF08HardwareOperations all = new srf.SRF08HardwareOperations(), one = new srf.SRF08HardwareOperations();
				// all and one are local port sets given as notification targets; Next later reads
				// the Replace notifications queued on them.
				Assert.IsType<SubscribeResponseType>(Rig.Reply(hw.Subscribe(all)));
				srf.MySubscribeRequestType selective = new srf.MySubscribeRequestType();
				selective.I2CAddresses = new byte[] { 0xE0 };
				Assert.IsType<SubscribeResponseType>(Rig.Reply(hw.SelectiveSubscribe(selective, one)));

				rig.Device.GetModule<UsbI2C.Srf08>(0xE0).Range = 42;
				// Next drops notifications that still carry the earlier range, so only a Replace
				// showing 42 ends the wait.
				Next<srf.Replace>(all, delegate(srf.Replace r) { return r.Body.Modules[0].Range == 42; });
				Next<srf.Replace>(one, delegate(srf.Replace r) { return r.Body.Modules[0].Range == 42; });
			}
		}

		[Fact]
		public void SelectiveSubscribeNeedsAKnownAddress()
		{
			using (Rig rig = new Rig(null, Hardware))
			{
				srf.SRF08HardwareOperations hw = rig.Node.Connect<srf.SRF08HardwareOperations>(Hardware);
				srf.MySubscribeRequestType unknown = new srf.MySubscribeRequestType();
				// 0xE8 (232) is not a listed module, so the selective subscription is answered
				// with a Fault instead of a subscribe response.
				unknown.I2CAddresses = new byte[] { 0xE8 };
				Assert.Contains("No SRF08s found", ((Fault)Rig.Reply(hw.SelectiveSubscribe(unknown, new srf.SRF08HardwareOperations()))).Reason[0].Value);
			}
		}

		/// <summary>
		/// With broadcast ranging off, the state changes only through the operations posted here,
		/// so each Get shows what the last operation set.
		/// </summary>
		[Fact]
		public void PartnerOperationsChangeTheState()
		{
			using (Rig rig = new Rig())
			{
				srf.SRF08HardwareOperations hw = StartQuiet(rig, 0xE0);
				srf.SRF08HardwareState state = (srf.SRF08HardwareState)Rig.Reply(hw.Get());
				state.BroadcastPollDelay = 700;
				Assert.IsType<DefaultReplaceResponseType>(Rig.Reply(hw.Replace(state)));
				// The Replace must also be written to the service's store file, which rig.Store
				// reads back.
				Assert.Contains("<BroadcastPollDelay>700</BroadcastPollDelay>", rig.Store("Galroro.Services.SRF08.Hardware.xml"));

				srf.Module reading = new srf.Module();
				reading.I2CAddress = 0xE0;
				reading.Range = 123;
				reading.Light = 45;
				reading.Pose = new Microsoft.Robotics.PhysicalModel.Proxy.Pose();
				// SensorInput takes a reading as a poll would post it. The following Get must show
				// its range of 123 in the listed module.
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(hw.SensorInput(reading)));
				Assert.Equal(123, ((srf.SRF08HardwareState)Rig.Reply(hw.Get())).Modules[0].Range);

				srf.SetSonarPropertiesRequest properties = new srf.SetSonarPropertiesRequest();
				properties.I2CAddress = 0xE0;
				properties.FriendlyName = "front";
				properties.MaxDistance = 2.5;
				properties.AngularRange = 30;
				properties.AngularResolution = 5;
				properties.PositionZ = 0.1f;
				properties.OrientationW = 1;
				// Each request field lands in the module: the name, maximum distance and angles
				// directly, and PositionZ and OrientationW inside the module's Pose.
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(hw.SetSonarProperties(properties)));
				srf.Module m = ((srf.SRF08HardwareState)Rig.Reply(hw.Get())).Modules[0];
				Assert.Equal("front", m.FriendlyName);
				Assert.Equal(2.5, m.MaxDistance);
				Assert.Equal(30, m.AngularRange);
				Assert.Equal(5, m.AngularResolution);
				Assert.Equal(0.1f, m.Pose.Position.Z);
				Assert.Equal(1, m.Pose.Orientation.W);

				// turning polling on starts the module's own ranging
				UsbI2C.Srf08 device = rig.Device.GetModule<UsbI2C.Srf08>(0xE0);
				// The range is set before polling is enabled, so 77 can only reach the state
				// through the module's own polling, as broadcast ranging is off.
				device.Range = 77;
				srf.ConfigureSensorPollingRequest polling = new srf.ConfigureSensorPollingRequest();
				polling.I2CAddress = 0xE0;
				polling.EnablePolling = true;
				polling.PollDelay = 100;
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(hw.ConfigureSensorPolling(polling)));
				Rig.Until(delegate { return ((srf.SRF08HardwareState)Rig.Reply(hw.Get())).Modules[0].Range == 77; });

				polling.I2CAddress = 0xE8;
				// The same request aimed at 0xE8 faults because that address is not listed.
				Assert.Contains("No SRF08 found", ((Fault)Rig.Reply(hw.ConfigureSensorPolling(polling))).Reason[0].Value);
			}
		}

		[Fact]
		public void ChangeI2CAddressMovesTheModule()
		{
			using (Rig rig = new Rig())
			{
				srf.SRF08HardwareOperations hw = StartQuiet(rig, 0xE0);
				UsbI2C.Srf08 device = rig.Device.GetModule<UsbI2C.Srf08>(0xE0);
				// The clock is read just before the request, and the reply is awaited before the
				// elapsed time is checked.
				DateTime start = DateTime.Now;
				object changed = Rig.Reply(hw.ChangeI2CAddress(Change(0xE0, 0xE4)));
				// changed.ToString() is the failure message, so a Fault's text shows if the change
				// is refused. The timing check that follows accepts 290 ms for the 300 ms that
				// three 100 ms gaps between four writes add up to.
				Assert.True(changed is DefaultUpdateResponseType, changed.ToString());
				// four writes, 100 ms apart
				Assert.True(DateTime.Now - start >= TimeSpan.FromMilliseconds(290));
				// Assert.Same demands the very module object now answers at 0xE4 (228). Its log
				// must hold three sequence writes at the old address, then the move.
				Assert.Same(device, rig.Device.GetModule(0xE4));
				Assert.Equal(new string[] { "SRF08 at 0xE0 address change sequence: 0xA0", "SRF08 at 0xE0 address change sequence: 0xAA", "SRF08 at 0xE0 address change sequence: 0xA5", "SRF08 at 0xE0 moves to address 0xE4" }, device.GetLog());
				// The listed module must follow the device to the new address.
				Assert.Equal(0xE4, ((srf.SRF08HardwareState)Rig.Reply(hw.Get())).Modules[0].I2CAddress);
			}
		}

		/// <summary>
		/// Invalid targets, several listed modules, and a module that does not answer must each end
		/// in a fault, with the state keeping its address.
		/// </summary>
		[Fact]
		public void ChangeI2CAddressRefusals()
		{
			using (Rig rig = new Rig())
			{
				srf.SRF08HardwareOperations hw = StartQuiet(rig, 0xE0);
				// odd, below the sonar range, unchanged
				foreach (byte wrong in new byte[] { 0xE5, 0xD0, 0xE0 })
					Assert.Contains("Invalid address", ((Fault)Rig.Reply(hw.ChangeI2CAddress(Change(0xE0, wrong)))).Reason[0].Value);

				// more than one module listed: the sequence would reach them all
				srf.SRF08HardwareState state = (srf.SRF08HardwareState)Rig.Reply(hw.Get());
				// The second module is a clone of the first moved to 0xE6 (230), so the two differ
				// only in address.
				srf.Module second = (srf.Module)state.Modules[0].Clone();
				second.I2CAddress = 0xE6;
				state.Modules.Add(second);
				Rig.Reply(hw.Replace(state));
				// With two modules listed the request faults even though 0xE0 to 0xE4 is otherwise
				// a valid change.
				Assert.IsType<Fault>(Rig.Reply(hw.ChangeI2CAddress(Change(0xE0, 0xE4))));
				// the page's form asks the same: the state keeps the address
				rig.PostForm("/srf08hardware", "NewI2CAddress", "228");
				// The form post's reply is not checked, so the wait is on the state instead; 228
				// would be 0xE4.
				Rig.Until(delegate { return ((srf.SRF08HardwareState)Rig.Reply(hw.Get())).Modules[0].I2CAddress == 0xE0; });

				// nothing answers at the old address: the state keeps it
				state.Modules.RemoveAt(0);
				// Only the clone at 0xE6 is listed now, while the device's module still sits at
				// 0xE0, so the sequence goes to an address where nothing answers.
				Rig.Reply(hw.Replace(state));
				Assert.Contains("Failed to change the I2C Address", ((Fault)Rig.Reply(hw.ChangeI2CAddress(Change(0xE6, 0xE4)))).Reason[0].Value);
				Assert.Equal(0xE6, ((srf.SRF08HardwareState)Rig.Reply(hw.Get())).Modules[0].I2CAddress);
				// The device's module must not have moved.
				Assert.NotNull(rig.Device.GetModule<UsbI2C.Srf08>(0xE0));
			}
		}

		/// <summary>
		/// Form posts must set polling, poll delay, geometry, the address and the broadcast
		/// settings, and the page must show each one.
		/// </summary>
		[Fact]
		public void PageFormSetsPollingGeometryAndAddress()
		{
			using (Rig rig = new Rig(null, Hardware))
			{
				UsbI2C.Srf08 device = rig.Device.GetModule<UsbI2C.Srf08>(0xE0);
				// Turning the module's own polling on must leave broadcast polling off, as the
				// next two checks show; the broadcast post further down checks the reverse.
				Assert.Equal(HttpStatusCode.OK, rig.PostForm("/srf08hardware", "I2CAddress", "224", "EnablePollingChange", "true", "EnablePolling", "on").StatusCode);
				string page = rig.Get("/srf08hardware");
				Assert.Contains("<EnableBroadcastPolling>false</EnableBroadcastPolling>", page);
				Assert.Contains("<EnablePolling>true</EnablePolling>", page);
				rig.PostForm("/srf08hardware", "I2CAddress", "224", "PollDelay", "200");
				device.Range = 99;
				// Range 99 can only reach the page through the module's own polling, since
				// broadcast is off.
				Rig.Until(delegate { return rig.Get("/srf08hardware").Contains("<Range>99</Range>"); });

				// Position and orientation go into the module's Pose; the page shows them among
				// the other fields, for example Z 0.3 and W 1.
				rig.PostForm("/srf08hardware", "I2CAddress", "224", "FriendlyName", "left", "MaxDistance", "1.5", "AngularRange", "40", "AngularResolution", "10",
					"PositionX", "0.1", "PositionY", "0.2", "PositionZ", "0.3", "OrientationX", "0", "OrientationY", "0", "OrientationZ", "0", "OrientationW", "1");
				page = rig.Get("/srf08hardware");
				foreach (string s in new string[] { "<PollDelay>200</PollDelay>", "<FriendlyName>left</FriendlyName>", "<MaxDistance>1.5</MaxDistance>", "<AngularRange>40</AngularRange>", "<AngularResolution>10</AngularResolution>", "<Z>0.3</Z>", "<W>1</W>" })
					Assert.Contains(s, page);

				rig.PostForm("/srf08hardware", "NewI2CAddress", "228");
				// The wait compares module objects, so it ends only when the same device answers
				// at 0xE4 (228).
				Rig.Until(delegate { return rig.Device.GetModule(0xE4) == device; });
				Assert.Contains("<I2CAddress>228</I2CAddress>", rig.Get("/srf08hardware"));

				// Enabling broadcast polling must turn the module's own polling off. The
				// BroadcastPollDelay of 300 must be saved to the store.
				rig.PostForm("/srf08hardware", "EnableBroadcastPollingChange", "true", "EnableBroadcastPolling", "on");
				rig.PostForm("/srf08hardware", "BroadcastPollDelay", "300");
				page = rig.Get("/srf08hardware");
				Assert.Contains("<EnableBroadcastPolling>true</EnableBroadcastPolling>", page);
				Assert.Contains("<EnablePolling>false</EnablePolling>", page);
				Assert.Contains("<BroadcastPollDelay>300</BroadcastPollDelay>", rig.Store("Galroro.Services.SRF08.Hardware.xml"));
				device.Range = 12;
				// Range 12 must now arrive through broadcast ranging.
				Rig.Until(delegate { return rig.Get("/srf08hardware").Contains("<Range>12</Range>"); });
			}
		}

		/// <summary>
		/// A bus scan with hardware services enabled must start the SRF08 hardware service for the
		/// SRF08 it finds, and mark that service as active on the bus page.
		/// </summary>
		[Fact]
		public void ScanStartsTheHardwareService()
		{
			using (Rig rig = new Rig())
			{
				rig.PostForm("/i2chardware", "StartHardwareServicesChange", "true", "StartHardwareServices", "on");
				rig.PostForm("/i2chardware", "Scan", "Scan");
				// Finding the service by contract gets 60000 ms, the longest wait here. The range
				// and ActiveService checks follow only once the service exists.
				Rig.Until(delegate { return rig.Node.FindByContract(Hardware) != null; }, 60000);
				Rig.Until(delegate { return rig.Get("/srf08hardware").Contains("<Range>57</Range>"); });
				Rig.Until(delegate { return rig.Get("/i2chardware").Contains("<ActiveService>srf08hardware</ActiveService>"); });
			}
		}

		[Fact]
		public void SonarGivesTheDistanceInMetres()
		{
			using (Rig rig = new Rig(null, Sonar))
			{
				sonar.SonarOperations port = rig.Node.Connect<sonar.SonarOperations>(sonar.Contract.Identifier);
				// The sonar reports metres, so 57 cm shows as 0.57. The match leaves the closing
				// tag out, accepting any further digits.
				Rig.Until(delegate { return rig.Get("/srf08sonar").Contains("<DistanceMeasurement>0.57"); });
				sonar.Get get = new sonar.Get();
				port.Post(get);
				// HardwareIdentifier 224 is the module's address, 0xE0.
				Assert.Equal(224, ((sonar.SonarState)Rig.Reply(get.ResponsePort)).HardwareIdentifier);

				sonar.SonarOperations plain = new sonar.SonarOperations(), reliable = new sonar.SonarOperations();
				Assert.IsType<SubscribeResponseType>(Rig.Reply(port.Subscribe(plain)));
				// A reliable subscription uses its own request type and message. Its notification
				// port is set on the message before it is posted.
				sonar.ReliableSubscribe subscribe = new sonar.ReliableSubscribe(new ReliableSubscribeRequestType());
				subscribe.NotificationPort = reliable;
				port.Post(subscribe);
				Assert.IsType<SubscribeResponseType>(Rig.Reply(subscribe.ResponsePort));

				rig.Device.GetModule<UsbI2C.Srf08>(0xE0).Range = 150;
				// 150 cm over 100 gives 1.5 m. The comparison allows 1e-9 of floating-point error.
				Next<sonar.Replace>(plain, delegate(sonar.Replace r) { return Math.Abs(r.Body.DistanceMeasurement - 1.5) < 1e-9; });
				Next<sonar.Replace>(reliable, delegate(sonar.Replace r) { return Math.Abs(r.Body.DistanceMeasurement - 1.5) < 1e-9; });
			}
		}

		/// <summary>
		/// A sonar Replace must be taken while the sonar has no hardware subscription, and refused
		/// with a Fault once it has one.
		/// </summary>
		[Fact]
		public void SonarReplaceIsTakenOnlyWhileUnsubscribed()
		{
			using (Rig rig = new Rig())
			{
				// no module listed: the sonar's subscription fails
				StartQuiet(rig);
				// The sonar is created after the hardware service started with an empty module
				// list.
				rig.Node.CreateService(new ServiceInfoType(Sonar));
				sonar.SonarOperations port = rig.Node.Connect<sonar.SonarOperations>(sonar.Contract.Identifier);
				sonar.SonarState state = new sonar.SonarState();
				state.HardwareIdentifier = 226;
				state.MaxDistance = 3;
				sonar.Replace replace = new sonar.Replace(state);
				port.Post(replace);
				Assert.IsType<DefaultReplaceResponseType>(Rig.Reply(replace.ResponsePort));
				// The replaced MaxDistance of 3 must show on the sonar page.
				Assert.Contains("<MaxDistance>3</MaxDistance>", rig.Get("/srf08sonar"));
			}
			using (Rig rig = new Rig(null, Sonar))
			{
				// subscribed: a replace is refused with a fault
				sonar.SonarOperations port = rig.Node.Connect<sonar.SonarOperations>(sonar.Contract.Identifier);
				Rig.Until(delegate { return rig.Get("/srf08sonar").Contains("<DistanceMeasurement>0.57"); });
				sonar.Replace replace = new sonar.Replace(new sonar.SonarState());
				port.Post(replace);
				// The Replace, carrying an empty state, is refused, and the identifier must stay
				// at 224.
				Assert.IsType<Fault>(Rig.Reply(replace.ResponsePort));
				Assert.Contains("<HardwareIdentifier>224</HardwareIdentifier>", rig.Get("/srf08sonar"));
			}
		}

		/// <summary>
		/// The light sensor normalizes the light byte against 255 and notifies subscribers of each
		/// new value.
		/// </summary>
		[Fact]
		public void LightSensorGivesTheLightByte()
		{
			using (Rig rig = new Rig(null, Light))
			{
				analog.AnalogSensorOperations port = rig.Node.Connect<analog.AnalogSensorOperations>(analog.Contract.Identifier);
				Rig.Until(delegate { return rig.Get("/srf08lightsensor").Contains("<RawMeasurement>120</RawMeasurement>"); });
				analog.Get get = new analog.Get();
				port.Post(get);
				// 120 over 255 gives about 0.47.
				Assert.Equal(120.0 / 255, ((analog.AnalogSensorState)Rig.Reply(get.ResponsePort)).NormalizedMeasurement);

				analog.AnalogSensorOperations notifications = new analog.AnalogSensorOperations();
				analog.Subscribe subscribe = new analog.Subscribe(new SubscribeRequestType());
				subscribe.NotificationPort = notifications;
				port.Post(subscribe);
				Assert.IsType<SubscribeResponseType>(Rig.Reply(subscribe.ResponsePort));
				rig.Device.GetModule<UsbI2C.Srf08>(0xE0).Light = 51;
				// A light of 51 over 255 is one fifth, the 0.2 the match expects.
				Next<analog.Replace>(notifications, delegate(analog.Replace r) { return r.Body.NormalizedMeasurement == 0.2; });
			}
		}

		[Fact]
		public void LightSensorReplaceSubscribesAgain()
		{
			using (Rig rig = new Rig(null, Hardware))
			{
				// the stored address lists no SRF08: no subscription
				File.WriteAllText(Path.Combine(rig.Root, "store/Galroro.Services.SRF08.LightSensor.xml"),
					"<AnalogSensorState><HardwareIdentifier>232</HardwareIdentifier><RawMeasurementRange>255</RawMeasurementRange></AnalogSensorState>");
				rig.Node.CreateService(new ServiceInfoType(Light));
				analog.AnalogSensorOperations port = rig.Node.Connect<analog.AnalogSensorOperations>(analog.Contract.Identifier);
				analog.AnalogSensorState state = new analog.AnalogSensorState();
				state.HardwareIdentifier = 224;
				// With a range of 240, the device's light of 120 gives 120/240 = 0.5, which the
				// page must show once the new subscription delivers a reading.
				state.RawMeasurementRange = 240;
				analog.Replace replace = new analog.Replace(state);
				port.Post(replace);
				Assert.IsType<DefaultReplaceResponseType>(Rig.Reply(replace.ResponsePort));
				Rig.Until(delegate { return rig.Get("/srf08lightsensor").Contains("<NormalizedMeasurement>0.5</NormalizedMeasurement>"); });
				Assert.Contains("<HardwareIdentifier>224</HardwareIdentifier>", rig.Store("Galroro.Services.SRF08.LightSensor.xml"));
			}
		}

		/// <summary>
		/// The bumper must report the sensor at 0xE0 free at 57 cm, then pressed at 20 cm, then
		/// free again when the range reads 0.
		/// </summary>
		[Fact]
		public void SonarAsBumperPressesAtItsThreshold()
		{
			using (Rig rig = new Rig(null, Bumper))
			{
				contact.ContactSensorArrayOperations port = rig.Node.Connect<contact.ContactSensorArrayOperations>(contact.Contract.Identifier);
				Rig.Until(delegate { return rig.Get("/srf08sonarasbumper").Contains("<int>57</int>"); });
				contact.Get get = new contact.Get();
				port.Post(get);
				contact.ContactSensor sensor = ((contact.ContactSensorArrayState)Rig.Reply(get.ResponsePort)).Sensors[0];
				Assert.Equal(224, sensor.HardwareIdentifier);
				Assert.False(sensor.Pressed);

				contact.ContactSensorArrayOperations notifications = new contact.ContactSensorArrayOperations();
				contact.Subscribe subscribe = new contact.Subscribe(new SubscribeRequestType());
				subscribe.NotificationPort = notifications;
				port.Post(subscribe);
				Assert.IsType<SubscribeResponseType>(Rig.Reply(subscribe.ResponsePort));
				// Waiting for the Replace confirms the subscription delivered the whole state
				// before the range is changed.
				Next<contact.Replace>(notifications, null);

				UsbI2C.Srf08 device = rig.Device.GetModule<UsbI2C.Srf08>(0xE0);
				device.Range = 20;
				// An Update with Pressed set must arrive once the range falls to 20.
				Assert.True(Next<contact.Update>(notifications, null).Body.Pressed);
				// no echo (0) reads as free
				device.Range = 0;
				Assert.False(Next<contact.Update>(notifications, null).Body.Pressed);
			}
		}

		/// <summary>
		/// A SOAP Replace naming 224 must make the bumper subscribe. Against the stored threshold
		/// of 60, the device's 57 cm then presses the sensor.
		/// </summary>
		[Fact]
		public void SonarAsBumperReplaceTakesAValidState()
		{
			using (Rig rig = new Rig(null, Hardware))
			{
				// a stored sensor outside 0xE0..0xFE: no subscription until a valid replace
				string state = "<SRF08SonarAsBumperState><Sensors><ContactSensor><HardwareIdentifier>{0}</HardwareIdentifier><Name>front</Name></ContactSensor></Sensors>"
					+ "<Thresholds><int>60</int></Thresholds><DistanceMeasurements><int>1000</int></DistanceMeasurements></SRF08SonarAsBumperState>";
				// string.Format puts 16 into the placeholder, an identifier below 0xE0.
				File.WriteAllText(Path.Combine(rig.Root, "store/Galroro.Services.SRF08.SonarAsBumper.xml"), string.Format(state, 16));
				rig.Node.CreateService(new ServiceInfoType(Bumper));
				// The same template with 224 is sent as a SOAP Replace. The page must then show
				// Pressed true, because 57 cm is within the threshold of 60.
				Assert.Equal(HttpStatusCode.OK, rig.Soap("/srf08sonarasbumper", "Replace", string.Format(state, 224)).StatusCode);
				Rig.Until(delegate { return rig.Get("/srf08sonarasbumper").Contains("<Pressed>true</Pressed>"); });
				// The replaced state must be saved with its new identifier.
				Assert.Contains("<HardwareIdentifier>224</HardwareIdentifier>", rig.Store("Galroro.Services.SRF08.SonarAsBumper.xml"));
			}
		}

		/// <summary>Starts the hardware service from a stored state without broadcast ranging, listing the modules.</summary>
		static srf.SRF08HardwareOperations StartQuiet(Rig rig, params int[] modules)
		{
			// Each address is appended in decimal, so 0xE0 becomes 224 in the XML. With no
			// addresses the Modules element stays empty.
			string list = "";
			foreach (int m in modules)
				list += "<Module><I2CAddress>" + m + "</I2CAddress><Pose/></Module>";
			// The store file is written before the service is created, with broadcast polling off,
			// so the service starts from this module list.
			File.WriteAllText(Path.Combine(rig.Root, "store/Galroro.Services.SRF08.Hardware.xml"),
				"<SRF08HardwareState><EnableBroadcastPolling>false</EnableBroadcastPolling><Modules>" + list + "</Modules></SRF08HardwareState>");
			rig.Node.CreateService(new ServiceInfoType(Hardware));
			return rig.Node.Connect<srf.SRF08HardwareOperations>(Hardware);
		}

		static srf.ChangeI2CAddressRequest Change(byte from, byte to)
		{
			// Builds only the request body; callers post it through the proxy's ChangeI2CAddress.
			srf.ChangeI2CAddressRequest change = new srf.ChangeI2CAddressRequest();
			change.Old_I2CAddress = from;
			change.New_I2CAddress = to;
			return change;
		}

		/// <summary>The next notification of the type on the port that matches (any, when match is null).</summary>
		static T Next<T>(IPortSet notifications, Predicate<T> match)
		{
			// PortOf picks the one port in the set that carries T, for example the Replace port of
			// a notification port set.
			Port<T> port = (Port<T>)DssNode.PortOf(notifications, typeof(T));
			T found = default(T);
			// Each pass drains every queued item. Items that do not match are dropped for good,
			// and the first match is stored in found, which the delegate captures, ending the
			// wait.
			Rig.Until(delegate
			{
				T item;
				while (port.Test(out item))
				{
					if (match == null || match(item)) { found = item; return true; }
				}
				return false;
			});
			return found;
		}
	}
}
