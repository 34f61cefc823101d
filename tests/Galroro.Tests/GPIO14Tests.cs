// The GPIO14 input board (with its proxy and transform) and the GPIO14 contact sensor
// (with its proxy) from the host: polling, notifications, the bus scan, and a change of an input
// on the device reaching the contact sensor's subscribers.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Ccr.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using Xunit;
using contact = Microsoft.Robotics.Services.ContactSensor.Proxy;
using gpio = Galroro.Services.GPIO14.Hardware.Proxy;

namespace Galroro.Tests
{
	public class GPIO14Tests
	{
		const string Hardware = "http://www.robot-electronics.co.uk/2006/10/gpio14hardware.html";
		const string ContactSensor = "http://www.robot-electronics.co.uk/2006/10/gpio14contactsensor.html";

		[Fact]
		public void PollsThePortsAndTheEnabledAnalogueInput()
		{
			using (Rig rig = new Rig(null, Hardware))
			{
				UsbI2C.Gpio14 board = rig.Device.GetModule<UsbI2C.Gpio14>(0x40);
				// The analogue value 100 and the port bytes checked below come from the simulated
				// board at 0x40 without the test setting them, so seeing them means a poll has
				// run.
				Rig.Until(delegate { return rig.Get("/gpio14hardware").Contains("<AN_0>100</AN_0>"); });
				gpio.GPIO14Operations port = rig.Node.Connect<gpio.GPIO14Operations>(Hardware);
				gpio.StateType state = State(port);
				Assert.Equal(0x80, board.AdControl);
				// port A 0x35, port B 0x0C; only analogue input 0 is polled by default
				gpio.GPIOState s = state.Sensors;
				// 0x35 is 0011 0101 in binary, so bits 0, 2, 4 and 5 are set and the rest are
				// clear, matching this array in bit order.
				Assert.Equal(new bool[] { true, false, true, false, true, true, false, false }, new bool[] { s.BIT_A_0, s.BIT_A_1, s.BIT_A_2, s.BIT_A_3, s.BIT_A_4, s.BIT_A_5, s.BIT_A_6, s.BIT_A_7 });
				// 0x0C is 0000 1100, so bits 2 and 3 are set. Bits 1 and 4 are not checked.
				Assert.Equal(new bool[] { false, true, true, false, false, false }, new bool[] { s.BIT_B_0, s.BIT_B_2, s.BIT_B_3, s.BIT_B_5, s.BIT_B_6, s.BIT_B_7 });
				Assert.Equal(0, s.AN_1);
				// LastConversion 0 shows that channel 0 was the one converted, in line with AN_1
				// staying 0.
				Assert.Equal(0, board.LastConversion);

				// a changed input is flagged until the next poll
				board.Analogue[0] = 300;
				// The changed flag marks the input whose value differs from the previous poll, so
				// AN_0 is flagged while BIT_A_0, still false, is not.
				Rig.Until(delegate
				{
					string page = rig.Get("/gpio14hardware");
					return page.Contains("<AN_0>300</AN_0>") && page.Contains("<AN_0_CHANGED>true</AN_0_CHANGED>") && page.Contains("<BIT_A_0_CHANGED>false</BIT_A_0_CHANGED>");
				});
			}
		}

		[Fact]
		public void NotifiesSubscribersOfChangedInputsAfterAReplacedState()
		{
			using (Rig rig = new Rig(null, Hardware))
			{
				Rig.Until(delegate { return rig.Get("/gpio14hardware").Contains("<BIT_A_2>true</BIT_A_2>"); });
				gpio.GPIO14Operations port = rig.Node.Connect<gpio.GPIO14Operations>(Hardware);
				gpio.StateType state = State(port);
				// A one-second delay and analogue 1 are sent together, and the store file then
				// shows that the Replace was persisted.
				state.PollDelay = 1000;
				state.EnableAnalogue1Polling = true;
				Assert.IsType<DefaultReplaceResponseType>(Replace(port, state));
				Assert.Contains("<EnableAnalogue1Polling>true</EnableAnalogue1Polling>", rig.Store("Galroro.Services.GPIO14.Hardware.xml"));

				// Two notification ports: one subscribed to the whole state, the other selectively
				// to the name bit_a_1, written here in lower case.
				gpio.GPIO14Operations all = new gpio.GPIO14Operations(), selective = new gpio.GPIO14Operations();
				Assert.IsType<SubscribeResponseType>(Rig.Reply(port.Subscribe(null, all)));
				gpio.MySubscribeRequestType names = new gpio.MySubscribeRequestType();
				names.Names = new List<string>(new string[] { "bit_a_1" });
				Assert.IsType<SubscribeResponseType>(Rig.Reply(port.SelectiveSubscribe(names, selective)));
				// Implicit conversion picks the Replace port out of each port set, so its
				// notifications can be counted and drained.
				Port<gpio.Replace> whole = all, chosen = selective;

				// a change of another input reaches the whole-state subscriber only
				UsbI2C.Gpio14 board = rig.Device.GetModule<UsbI2C.Gpio14>(0x40);
				// Going from 0x35 to 0x31 clears only bit 2. The same polling also reads AN_1 as
				// 250 now that analogue 1 is enabled.
				board.PortA = 0x31;
				Rig.Until(delegate { return Seen(whole, delegate(gpio.GPIOState s) { return !s.BIT_A_2 && s.AN_1 == 250; }); });
				// The selective subscriber got nothing for the bit 2 change, since it named only
				// bit 1.
				Assert.Equal(0, chosen.ItemCount);

				// Going from 0x31 to 0x33 sets bit 1, the input the selective subscriber named.
				board.PortA = 0x33;
				Rig.Until(delegate { return Seen(chosen, delegate(gpio.GPIOState s) { return s.BIT_A_1 && s.BIT_A_1_CHANGED; }); });
			}
		}

		[Fact]
		public void ReplaceTurnsStoppedPollingBackOn()
		{
			using (Rig rig = new Rig(null, Hardware))
			{
				Rig.Until(delegate { return rig.Get("/gpio14hardware").Contains("<AN_0>100</AN_0>"); });
				gpio.GPIO14Operations port = rig.Node.Connect<gpio.GPIO14Operations>(Hardware);
				gpio.StateType state = State(port);
				// Turns off every polled input at a short delay.
				state.PollDelay = 200;
				state.EnableDigitalPolling = false;
				state.EnableAnalogue0Polling = false;
				Replace(port, state);
				// the tick pending from the default delay of 2000 ms ends the chain
				System.Threading.Thread.Sleep(2500);

				// By now the pending tick has run with nothing enabled, so the value 300 can
				// appear only if the second Replace restarts polling.
				rig.Device.GetModule<UsbI2C.Gpio14>(0x40).Analogue[0] = 300;
				state.EnableAnalogue0Polling = true;
				Replace(port, state);
				Rig.Until(delegate { return rig.Get("/gpio14hardware").Contains("<AN_0>300</AN_0>"); });
			}
		}

		[Fact]
		public void BusScanStartsTheGPIO14Service()
		{
			using (Rig rig = new Rig())
			{
				// Enables starting hardware services for found devices, then scans the bus. The
				// service may take a while to appear, hence the 60000 ms wait.
				rig.PostForm("/i2chardware", "StartHardwareServicesChange", "true", "StartHardwareServices", "on");
				rig.PostForm("/i2chardware", "Scan", "Scan");
				Rig.Until(delegate { return rig.Node.FindByContract(Hardware) != null; }, 60000);
				// BIT_B_3 true follows from the board's default port B of 0x0C.
				Rig.Until(delegate { return rig.Get("/gpio14hardware").Contains("<BIT_B_3>true</BIT_B_3>"); });
				Rig.Until(delegate { return rig.Get("/i2chardware").Contains("<ActiveService>gpio14hardware</ActiveService>"); });
			}
		}

		[Fact]
		public void ContactSensorPassesOnAChangedInput()
		{
			using (Rig rig = new Rig(null, ContactSensor))
			{
				contact.ContactSensorArrayOperations port = rig.Node.Connect<contact.ContactSensorArrayOperations>(ContactSensor);
				// One plain and one reliable subscription to the contact sensor; both must receive
				// the update.
				contact.ContactSensorArrayOperations plain = new contact.ContactSensorArrayOperations(), reliable = new contact.ContactSensorArrayOperations();
				contact.Subscribe subscribe = new contact.Subscribe();
				subscribe.NotificationPort = plain;
				port.Post(subscribe);
				Assert.IsType<SubscribeResponseType>(Rig.Reply(subscribe.ResponsePort));
				contact.ReliableSubscribe reliableSubscribe = new contact.ReliableSubscribe();
				reliableSubscribe.NotificationPort = reliable;
				port.Post(reliableSubscribe);
				Assert.IsType<SubscribeResponseType>(Rig.Reply(reliableSubscribe.ResponsePort));
				// Waiting for a polled reading puts the baseline port B into the state before it
				// changes, so the change registers as one. The value of before then bounds the
				// contact's timestamp.
				Rig.Until(delegate { return rig.Get("/gpio14hardware").Contains("<BIT_B_3>true</BIT_B_3>"); });
				DateTime before = DateTime.Now;

				// the default bumper is port B bit 0
				rig.Device.GetModule<UsbI2C.Gpio14>(0x40).PortB = 0x0D;
				// Going from 0x0C to 0x0D sets only bit 0, the default bumper, so each subscriber
				// gets an Update with Pressed true.
				Port<contact.Update> a = plain, b = reliable;
				Rig.Until(delegate { return a.ItemCount > 0 && b.ItemCount > 0; });
				contact.Update update;
				Assert.True(a.Test(out update));
				Assert.True(update.Body.Pressed);
				Assert.Equal("Default Bumper 1 (on channel b0)", update.Body.Name);

				contact.Get get = new contact.Get();
				port.Post(get);
				// The state read back holds the pressed bumper, with a timestamp taken after the
				// change.
				contact.ContactSensorArrayState state = (contact.ContactSensorArrayState)Rig.Reply(get.ResponsePort);
				Assert.True(state.Sensors[0].Pressed);
				Assert.True(state.Sensors[0].TimeStamp >= before);
				Assert.Contains("<Pressed>true</Pressed>", rig.Get("/gpio14contactsensor"));
			}
		}

		[Fact]
		public void ContactSensorStateIsReplacedAndSaved()
		{
			using (Rig rig = new Rig(null, ContactSensor))
			{
				// A SOAP Replace renames the one sensor to Front. The reply names the default
				// replace response, and the new name shows on the page and in the saved store
				// file.
				string reply = rig.Soap("/gpio14contactsensor", "Replace", "<ContactSensorArrayState><Sensors><ContactSensor><HardwareIdentifier>0</HardwareIdentifier><Name>Front</Name></ContactSensor></Sensors></ContactSensorArrayState>").Content.ReadAsStringAsync().Result;
				Assert.Contains("DefaultReplaceResponseType", reply);
				Assert.Contains("<Name>Front</Name>", rig.Get("/gpio14contactsensor"));
				Assert.Contains("<Name>Front</Name>", rig.Store("Galroro.Services.GPIO14.ContactSensor.GalroroGPIO14ContactSensor.xml"));
			}
		}

		[Fact]
		public void StoredStateWithoutSensorsPollsOnlyWhatItEnables()
		{
			using (Rig rig = new Rig())
			{
				// The store file is written before the service is created, so the service starts
				// from it. It has no Sensors element and enables only analogue input 4.
				File.WriteAllText(Path.Combine(rig.Root, "store/Galroro.Services.GPIO14.Hardware.xml"),
					"<StateType><I2CAddress>64</I2CAddress><PollDelay>200</PollDelay><EnableDigitalPolling>false</EnableDigitalPolling>"
					+ "<EnableAnalogue0Polling>false</EnableAnalogue0Polling><EnableAnalogue4Polling>true</EnableAnalogue4Polling></StateType>");
				rig.Node.CreateService(new ServiceInfoType(Hardware));
				Rig.Until(delegate { return rig.Get("/gpio14hardware").Contains("<AN_4>1023</AN_4>"); });
				string page = rig.Get("/gpio14hardware");
				// The board still reports 100 on input 0 and 0x35 on port A, yet the state keeps 0
				// and false because those inputs are not polled. LastConversion 4 shows that
				// channel 4 was the one converted.
				Assert.Contains("<AN_0>0</AN_0>", page);
				Assert.Contains("<BIT_A_0>false</BIT_A_0>", page);
				Assert.Equal(4, rig.Device.GetModule<UsbI2C.Gpio14>(0x40).LastConversion);
			}
		}

		[Fact]
		public void EachPollReadsEveryAnalogueInputItsOwnValue()
		{
			using (Rig rig = new Rig())
			{
				// Four analogue inputs are enabled at a 2000 ms delay, and each read must land on
				// its own channel.
				File.WriteAllText(Path.Combine(rig.Root, "store/Galroro.Services.GPIO14.Hardware.xml"),
					"<StateType><I2CAddress>64</I2CAddress><PollDelay>2000</PollDelay><EnableDigitalPolling>false</EnableDigitalPolling><EnableAnalogue0Polling>false</EnableAnalogue0Polling>"
					+ "<EnableAnalogue1Polling>true</EnableAnalogue1Polling><EnableAnalogue2Polling>true</EnableAnalogue2Polling><EnableAnalogue3Polling>true</EnableAnalogue3Polling><EnableAnalogue4Polling>true</EnableAnalogue4Polling></StateType>");
				rig.Node.CreateService(new ServiceInfoType(Hardware));
				gpio.GPIO14Operations port = rig.Node.Connect<gpio.GPIO14Operations>(Hardware), notified = new gpio.GPIO14Operations();
				Assert.IsType<SubscribeResponseType>(Rig.Reply(port.Subscribe(null, notified)));
				Port<gpio.Replace> polls = notified;

				// every poll (five here) sends the whole state; the state sent on subscribing may be unread
				int right = 0;
				Rig.Until(delegate
				{
					gpio.Replace r;
					while (polls.Test(out r))
					{
						gpio.GPIOState s = r.Body.Sensors;
						// An all-zero state, as sent before the inputs are read, is skipped. Every
						// other state must carry 250, 512, 768 and 1023 in channel order, so a
						// reading placed on the wrong channel fails the test.
						if (s.AN_1 == 0 && s.AN_2 == 0 && s.AN_3 == 0 && s.AN_4 == 0) continue;
						Assert.Equal(new int[] { 250, 512, 768, 1023 }, new int[] { s.AN_1, s.AN_2, s.AN_3, s.AN_4 });
						right++;
					}
					// Ten right notifications at 2000 ms apart take about 20 s, within the 60000
					// ms limit.
					return right >= 10;
				}, 60000);
				string page = rig.Get("/gpio14hardware");
				Assert.Contains("<AN_1>250</AN_1>", page);
				Assert.Contains("<AN_4>1023</AN_4>", page);
			}
		}

		/// <summary>Takes the notifications that have come; true when one of them matches.</summary>
		static gpio.StateType State(gpio.GPIO14Operations port)
		{
			// Posts a Get and returns what Rig.Reply gives for its response port, cast to the full
			// state type.
			gpio.Get get = new gpio.Get();
			port.Post(get);
			return (gpio.StateType)Rig.Reply(get.ResponsePort);
		}

		static object Replace(gpio.GPIO14Operations port, gpio.StateType state)
		{
			// Posts the state as a Replace and returns the untyped response, so callers can check
			// whether it is the default replace response or a fault.
			gpio.Replace replace = new gpio.Replace();
			replace.Body = state;
			port.Post(replace);
			return Rig.Reply(replace.ResponsePort);
		}

		/// <summary>
		/// Drains queued notifications in order and stops at the first whose sensors match.
		/// Notifications that don't match are removed, so repeated calls from Rig.Until see only
		/// newer ones, and those after a match stay queued.
		/// </summary>
		static bool Seen(Port<gpio.Replace> port, Predicate<gpio.GPIOState> match)
		{
			gpio.Replace r;
			while (port.Test(out r))
				if (match(r.Body.Sensors)) return true;
			return false;
		}
	}
}
