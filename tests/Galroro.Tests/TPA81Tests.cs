// The TPA81 thermal sensor and its heat map from the host: polling and panning, the
// notifications and operations a partner uses through the proxy, the page form, the bus
// scan, and the map built from the hardware's notifications.
using System;
using System.Diagnostics;
using System.Net;
using System.Threading;
using Microsoft.Ccr.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using Xunit;
using hw = Galroro.Services.TPA81.Hardware.Proxy;
using map = Galroro.Services.TPA81.Map;

namespace Galroro.Tests
{
	public class TPA81Tests
	{
		const string Hardware = "http://www.robot-electronics.co.uk/2006/10/tpa81hardware.html";
		const string Map = "http://www.robot-electronics.co.uk/2006/10/tpa81map.html";

		[Fact]
		public void PollsTheModuleAndPansTheServoBothWays()
		{
			// The forms post the module address in decimal, so 208 is the module the rig puts at
			// 0xD0, 210 is 0xD2, 212 is 0xD4 and 214 is 0xD6.
			using (Rig rig = new Rig(null, Hardware))
			{
				UsbI2C.Tpa81 device = rig.Device.GetModule<UsbI2C.Tpa81>(0xD0);
				// panning reverses at 31 and at 0
				rig.PostForm("/tpa81hardware", "I2CAddress", "208", "ServoPosition", "29");
				// A start at 29 has to climb to 31 and then turn back to 30. A later start at 2
				// has to fall to 0 and then turn back to 1. Both checks use Passes, so other
				// positions may appear between the ones listed.
				Rig.Until(delegate { return Passes(device.GetLog(), 29, 31, 30); }, 30000);
				rig.PostForm("/tpa81hardware", "I2CAddress", "208", "ServoPosition", "2");
				Rig.Until(delegate { return Passes(device.GetLog(), 29, 31, 30, 2, 0, 1); }, 30000);

				hw.TPA81HardwareOperations port = rig.Node.Connect<hw.TPA81HardwareOperations>(Hardware);
				hw.Module module = State(port).Modules[0];
				// The simulated module answers with these eight pixel values. The hottest one, 35,
				// is at index 3, and the other tests rely on that cell.
				Assert.Equal(new int[] { 20, 22, 24, 35, 26, 27, 28, 30 }, module.Pixels);
				Assert.Equal(21, module.AmbientTemperature);
				Assert.Equal(6, module.SoftwareRevision);
				Assert.Contains("<AmbientTemperature>21</AmbientTemperature>", rig.Get("/tpa81hardware"));
			}
		}

		[Fact]
		public void SubscribersAndSelectiveSubscribersGetEachReading()
		{
			using (Rig rig = new Rig(null, Hardware))
			{
				hw.TPA81HardwareOperations port = rig.Node.Connect<hw.TPA81HardwareOperations>(Hardware);
				// Two notification ports are used: one subscribes to everything, and the other
				// subscribes only to the listed addresses.
				hw.TPA81HardwareOperations all = new hw.TPA81HardwareOperations(), selective = new hw.TPA81HardwareOperations();
				Assert.IsType<SubscribeResponseType>(Rig.Reply(port.Subscribe(all)));
				hw.MySubscribeRequestType request = new hw.MySubscribeRequestType();
				// The filter matches if any listed address belongs to a module. Here 0xD0 is known
				// and 0xD2 is not.
				request.I2CAddresses = new byte[] { 0xD0, 0xD2 };
				Assert.IsType<SubscribeResponseType>(Rig.Reply(port.SelectiveSubscribe(request, selective)));
				foreach (hw.TPA81HardwareOperations notifications in new hw.TPA81HardwareOperations[] { all, selective })
				{
					// On each port, the first message is expected to be a Replace that carries a
					// full reading.
					hw.Replace reading = (hw.Replace)Rig.Reply(notifications);
					Assert.Equal(35, reading.Body.Modules[0].Pixels[3]);
				}

				// none of the addresses is a module of the service
				request = new hw.MySubscribeRequestType();
				request.I2CAddresses = new byte[] { 0xD2 };
				// With only 0xD2 in the list, no module matches, so the subscription is refused
				// with a Fault rather than an empty one.
				Fault refused = (Fault)Rig.Reply(port.SelectiveSubscribe(request, new hw.TPA81HardwareOperations()));
				Assert.Contains("No TPA81s found", refused.Reason[0].Value);
			}
		}

		[Fact]
		public void PartnerRunsReplacePollSensorAndSensorInput()
		{
			using (Rig rig = new Rig(null, Hardware))
			{
				hw.TPA81HardwareOperations port = rig.Node.Connect<hw.TPA81HardwareOperations>(Hardware);
				hw.TPA81State state = State(port);
				// Polling and panning are switched off so that nothing overwrites the values this
				// test posts by hand.
				state.Configs[0].EnablePolling = false;
				state.Configs[0].EnablePanning = false;
				hw.Replace replace = new hw.Replace(state);
				port.Post(replace);
				Assert.IsType<DefaultReplaceResponseType>(Rig.Reply(replace.ResponsePort));
				// Quiet waits until any poll still in flight has finished before the hand-made
				// input is sent.
				Quiet(port);

				hw.Module input = new hw.Module();
				input.I2CAddress = 0xD0;
				input.AmbientTemperature = 99;
				input.Pixels = new int[8];
				hw.SensorInputRequest body = new hw.SensorInputRequest();
				body.Modules = new hw.Module[] { input };
				hw.SensorInput sensorInput = new hw.SensorInput(body);
				port.Post(sensorInput);
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(sensorInput.ResponsePort));
				// The SensorInput value, 99, replaces the polled ambient reading of 21.
				Assert.Equal(99, State(port).Modules[0].AmbientTemperature);

				hw.PollSensorRequest poll = new hw.PollSensorRequest();
				poll.I2CAddress = 0xD0;
				hw.PollSensor pollSensor = new hw.PollSensor(poll);
				port.Post(pollSensor);
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(pollSensor.ResponsePort));
				// A single PollSensor reads the device again, bringing the ambient reading back to
				// 21.
				Rig.Until(delegate { return State(port).Modules[0].AmbientTemperature == 21; });
				// The one-off poll must not turn periodic polling back on.
				Assert.False(State(port).Configs[0].EnablePolling);
			}
		}

		[Fact]
		public void SetsServoPositionAndRangeAndFaultsForAnUnknownModule()
		{
			using (Rig rig = new Rig(null, Hardware))
			{
				UsbI2C.Tpa81 device = rig.Device.GetModule<UsbI2C.Tpa81>(0xD0);
				hw.TPA81HardwareOperations port = rig.Node.Connect<hw.TPA81HardwareOperations>(Hardware);
				// Sending the change flags without a checkbox value switches polling and panning
				// off.
				rig.PostForm("/tpa81hardware", "I2CAddress", "208", "EnablePollingChange", "true", "EnablePanningChange", "true");
				Quiet(port);
				// The local Post helper is used so that any operation can be sent and its response
				// port awaited in one call.
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(Post(port, new hw.SetServoPosition(Position(0xD0, 7)))));
				Assert.Equal(7, device.ServoPosition);
				// The requested position has to reach both the device and the service state.
				Assert.Equal(7, State(port).Modules[0].ServoPosition);
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(Post(port, new hw.SetServoRange(Range(0xD0, 50)))));
				Assert.Equal(50, device.ServoRange);

				// 0xD2 is not a module of the service, so both servo operations fault.
				Assert.IsType<Fault>(Rig.Reply(Post(port, new hw.SetServoPosition(Position(0xD2, 7)))));
				Assert.IsType<Fault>(Rig.Reply(Post(port, new hw.SetServoRange(Range(0xD2, 50)))));
			}
		}

		[Fact]
		public void ChangesTheAddressAndKeepsPolling()
		{
			using (Rig rig = new Rig(null, Hardware))
			{
				UsbI2C.Tpa81 device = rig.Device.GetModule<UsbI2C.Tpa81>(0xD0);
				hw.TPA81HardwareOperations port = rig.Node.Connect<hw.TPA81HardwareOperations>(Hardware);
				Stopwatch watch = Stopwatch.StartNew();
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(Post(port, new hw.ChangeI2CAddress(Change(0xD0, 0xD4)))));
				// Changing the address is expected to take at least 300 ms in total.
				Assert.True(watch.ElapsedMilliseconds >= 300);
				Assert.Equal(0xD4, device.Address);
				string log = string.Join("\n", device.GetLog());
				// The device log has to show the three-byte change sequence, sent in this order to
				// the old address, before the move.
				Assert.Contains("sequence: 0xA0\nTPA81 at 0xD0 address change sequence: 0xAA\nTPA81 at 0xD0 address change sequence: 0xA5\nTPA81 at 0xD0 moves to address 0xD4", log);
				Assert.Equal(0xD4, State(port).Modules[0].I2CAddress);
				DateTime changed = DateTime.Now;
				// Polling has to carry on at the new address. Success needs a fresh contact and a
				// servo move logged at 0xD4.
				Rig.Until(delegate { return State(port).Modules[0].LastContact > changed && device.LastLog.StartsWith("TPA81 at 0xD4 servo position"); });

				// not a TPA81 address: nothing is sent
				Assert.IsType<Fault>(Rig.Reply(Post(port, new hw.ChangeI2CAddress(Change(0xD4, 0xE0)))));
				Assert.Equal(0xD4, device.Address);

				// the page's form, where nothing answers at the old address: the state keeps it
				hw.TPA81State state = State(port);
				// The state is pointed at 0xD2, where no module answers. The form then asks to
				// move it to 214 (0xD6), and the state is expected to keep 0xD2 because the change
				// fails.
				state.Modules[0].I2CAddress = 0xD2;
				Rig.Reply(Post(port, new hw.Replace(state)));
				rig.PostForm("/tpa81hardware", "NewI2CAddress", "214");
				Rig.Until(delegate { return State(port).Modules[0].I2CAddress == 0xD2; });
			}
		}

		[Fact]
		public void PollingTurnedOffAndOnAgainRunsOnce()
		{
			using (Rig rig = new Rig(null, Hardware))
			{
				UsbI2C.Tpa81 device = rig.Device.GetModule<UsbI2C.Tpa81>(0xD0);
				hw.TPA81HardwareOperations port = rig.Node.Connect<hw.TPA81HardwareOperations>(Hardware);
				// Setting PollDelay to 1000 gives about one servo move per second, which is what
				// AboutOncePerSecond counts on.
				rig.PostForm("/tpa81hardware", "I2CAddress", "208", "PollDelay", "1000");
				int moves = Moves(device);
				Rig.Until(delegate { return Moves(device) > moves; });
				// through the form, before the next tick
				rig.PostForm("/tpa81hardware", "I2CAddress", "208", "EnablePollingChange", "true", "EnablePanningChange", "true");
				// Polling is switched off and straight back on. If the old chain were still
				// running alongside a new one, there would be about two moves per second, which
				// would break the 4 to 7 bound.
				rig.PostForm("/tpa81hardware", "I2CAddress", "208", "EnablePollingChange", "true", "EnablePolling", "on", "EnablePanningChange", "true", "EnablePanning", "on");
				AboutOncePerSecond(device);

				// by a Replace, once the chain has ended
				rig.PostForm("/tpa81hardware", "I2CAddress", "208", "EnablePollingChange", "true", "EnablePanningChange", "true");
				// Here, unlike the form case above, the Replace is sent only after polling has
				// fully stopped.
				Quiet(port);
				hw.TPA81State state = State(port);
				state.Configs[0].EnablePolling = true;
				state.Configs[0].EnablePanning = true;
				Assert.IsType<DefaultReplaceResponseType>(Rig.Reply(Post(port, new hw.Replace(state))));
				AboutOncePerSecond(device);
			}
		}

		static int Moves(UsbI2C.Tpa81 device)
		{
			// Every poll logs one servo-position line, so this count stands for the number of
			// ticks so far.
			return Array.FindAll(device.GetLog(), delegate(string line) { return line.Contains("servo position"); }).Length;
		}

		static void AboutOncePerSecond(UsbI2C.Tpa81 device)
		{
			int moves = Moves(device);
			// At one move per 1000 ms, a 5.5 s wait should give about 5 moves. The range 4 to 7
			// allows for timing jitter, while a doubled chain, at about 10 moves, would fall
			// outside it.
			Thread.Sleep(5500);
			Assert.InRange(Moves(device) - moves, 4, 7);
		}

		[Fact]
		public void PageFormSetsTheModuleAndItsAddress()
		{
			using (Rig rig = new Rig(null, Hardware))
			{
				UsbI2C.Tpa81 device = rig.Device.GetModule<UsbI2C.Tpa81>(0xD0);
				hw.TPA81HardwareOperations port = rig.Node.Connect<hw.TPA81HardwareOperations>(Hardware);
				// Without EnablePolling and EnablePanning values, both are switched off. The
				// PollDelay of 300 has to be written to the saved state file.
				string page = rig.PostForm("/tpa81hardware", "I2CAddress", "208", "EnablePollingChange", "true", "EnablePanningChange", "true", "PollDelay", "300").Content.ReadAsStringAsync().Result;
				Assert.Contains("<EnablePolling>false</EnablePolling>", page);
				Assert.Contains("<EnablePanning>false</EnablePanning>", page);
				Assert.Contains("<PollDelay>300</PollDelay>", rig.Store("Galroro.Services.TPA81.Hardware.xml"));
				Quiet(port);

				rig.PostForm("/tpa81hardware", "I2CAddress", "208", "ServoPosition", "9", "ServoRange", "60");
				Rig.Until(delegate { return device.ServoPosition == 9 && device.ServoRange == 60; });
				// out of range: ignored
				rig.PostForm("/tpa81hardware", "I2CAddress", "208", "ServoPosition", "40", "ServoRange", "121");
				Assert.Equal(9, State(port).Modules[0].ServoPosition);
				Assert.Equal(60, State(port).Modules[0].ServoRange);
				// A form aimed at 210 (0xD2), where there is no module, gets ExpectationFailed as
				// its status.
				Assert.Equal(HttpStatusCode.ExpectationFailed, rig.PostForm("/tpa81hardware", "I2CAddress", "210").StatusCode);

				// polling back on, then a new address: it goes on at the new one
				DateTime restarted = DateTime.Now;
				rig.PostForm("/tpa81hardware", "I2CAddress", "208", "EnablePollingChange", "true", "EnablePolling", "on");
				Rig.Until(delegate { return State(port).Modules[0].LastContact > restarted; });
				// 212 is 0xD4. The page returned from the form already shows the new address.
				Assert.Contains("<I2CAddress>212</I2CAddress>", rig.PostForm("/tpa81hardware", "NewI2CAddress", "212").Content.ReadAsStringAsync().Result);
				Rig.Until(delegate { return device.Address == 0xD4; });
				DateTime changed = DateTime.Now;
				Rig.Until(delegate { return State(port).Modules[0].LastContact > changed; });

				string view = rig.Get("/resources/TPA81Hardware/Galroro.Services.TPA81.Hardware.TPA81Hardware.xslt");
				Assert.Contains("/resources/TPA81Hardware/Galroro.Services.TPA81.Hardware.TPA81Hardware.xslt", rig.Get("/tpa81hardware"));
				// The stylesheet has to contain an input named after each field the form handler
				// reads.
				foreach (string field in new string[] { "I2CAddress", "EnablePollingChange", "EnablePolling", "EnablePanningChange", "EnablePanning", "ServoPosition", "ServoRange", "PollDelay", "NewI2CAddress" })
					Assert.Contains("name=\"" + field + "\"", view);
			}
		}

		[Fact]
		public void BusScanStartsTheHardwareService()
		{
			using (Rig rig = new Rig())
			{
				// Hardware services only start from a scan once this option is on, which is why it
				// is posted before Scan.
				rig.PostForm("/i2chardware", "StartHardwareServicesChange", "true", "StartHardwareServices", "on");
				rig.PostForm("/i2chardware", "Scan", "Scan");
				Rig.Until(delegate { return rig.Node.FindByContract(Hardware) != null; }, 60000);
				hw.TPA81HardwareOperations port = rig.Node.Connect<hw.TPA81HardwareOperations>(Hardware);
				// The started service has to reach a real reading. Pixel 3 at 35 shows that the
				// simulated module was polled.
				Rig.Until(delegate { return State(port).Modules[0].Pixels[3] == 35; }, 30000);
			}
		}

		[Fact]
		public void MapBuildsTheHeatMapFromTheHardware()
		{
			using (Rig rig = new Rig(null, Map))
			{
				Rig.Until(delegate { return rig.Get("/tpa81map").Contains("<MaxTemp>35</MaxTemp>"); });
				string page = rig.Get("/tpa81map");
				// The vertical position of the maximum is the pixel index, which is 3 for the
				// value 35.
				Assert.Contains("<MaxTempVPos>3</MaxTempVPos>", page);
				Assert.Contains("<AmbientTemperature>21</AmbientTemperature>", page);
				Assert.Contains("/resources/TPA81Map/Galroro.Services.TPA81.Map.TPA81Map.xslt", page);
				Assert.Contains("MaxTempHAngle", rig.Get("/resources/TPA81Map/Galroro.Services.TPA81.Map.TPA81Map.xslt"));

				map.TPA81MapState state = MapState(rig);
				// There is one polar map for each of the eight pixels, each with 32 readings, one
				// for each servo position from 0 to 31.
				Assert.Equal(8, state.SphericalMaps[0].PolarMaps.Length);
				Assert.Equal(32, state.SphericalMaps[0].PolarMaps[0].Readings.Length);
				Assert.Equal(35, state.SphericalMaps[0].PolarMaps[3].Readings[state.SphericalMaps[0].MaxTempHPos]);
			}
		}

		[Fact]
		public void MapHottestCellFallsWhenItCools()
		{
			using (Rig rig = new Rig(null, Map))
			{
				UsbI2C.Tpa81 device = rig.Device.GetModule<UsbI2C.Tpa81>(0xD0);
				hw.TPA81HardwareOperations port = rig.Node.Connect<hw.TPA81HardwareOperations>(Hardware);
				// Polling and panning are stopped and the map is emptied, so that only the
				// readings taken after this point fill it.
				rig.PostForm("/tpa81hardware", "I2CAddress", "208", "EnablePollingChange", "true", "EnablePanningChange", "true");
				Quiet(port);
				map.Replace replace = new map.Replace();
				replace.Body = new map.TPA81MapState();
				((map.TPA81MapOperations)rig.Node.FindByContract(Map).Port).Post(replace);
				Assert.IsType<DefaultReplaceResponseType>(Rig.Reply(replace.ResponsePort));
				// Polling comes back on with panning left off, so every reading lands in column
				// 31.
				rig.PostForm("/tpa81hardware", "I2CAddress", "208", "ServoPosition", "31", "EnablePollingChange", "true", "EnablePolling", "on", "PollDelay", "1000");

				Rig.Until(delegate { return MapState(rig).SphericalMaps[0].MaxTemp == 35; });
				map.SphericalMap hot = MapState(rig).SphericalMaps[0];
				Assert.Equal(31, hot.MaxTempHPos);
				// Only these angle values are checked here; the test does not show how they are
				// worked out.
				Assert.Equal(84, hot.MaxTempHAngle);
				Assert.Equal(-6, hot.MaxTempVAngle);

				// the reading that cools the hottest cell brings the maximum down with it
				device.Pixels[3] = 25;
				Rig.Until(delegate { return MapState(rig).SphericalMaps[0].PolarMaps[3].Readings[31] == 25; });
				Rig.Until(delegate { return MapState(rig).SphericalMaps[0].MaxTemp == 30; }, 500);
				Assert.Equal(7, MapState(rig).SphericalMaps[0].MaxTempVPos);
				Assert.Equal(18, MapState(rig).SphericalMaps[0].MaxTempVAngle);
			}
		}

		/// <summary>True when the module was sent these servo positions in this order (others may come between).</summary>
		static bool Passes(string[] log, params int[] positions)
		{
			// The method steps through the expected positions in order, advancing only on an exact
			// line match. For example, log 29, 30, 31, 30 against 29, 31, 30 matches at 29, skips
			// the first 30, then matches 31 and 30, so it returns true.
			int next = 0;
			foreach (string line in log)
				if (next < positions.Length && line == "TPA81 at 0xD0 servo position = " + positions[next]) next++;
			return next == positions.Length;
		}

		static hw.TPA81State State(hw.TPA81HardwareOperations port)
		{
			// The state comes back from a Get on the hardware port. The casts assume that the
			// reply is not a Fault.
			return (hw.TPA81State)Rig.Reply(port.Get());
		}

		static map.TPA81MapState MapState(Rig rig)
		{
			map.Get get = new map.Get();
			((map.TPA81MapOperations)rig.Node.FindByContract(Map).Port).Post(get);
			return (map.TPA81MapState)Rig.Reply(get.ResponsePort);
		}

		/// <summary>Waits until polling has stopped: the last contact holds still for a second.</summary>
		static void Quiet(hw.TPA81HardwareOperations port)
		{
			// MinValue makes sure the first check never counts as still, so there is always at
			// least one 1 s wait.
			DateTime last = DateTime.MinValue;
			Rig.Until(delegate
			{
				DateTime now = State(port).Modules[0].LastContact;
				bool still = now == last;
				last = now;
				// The wait runs only while the value is still changing. Success means that two
				// reads taken about a second apart are equal.
				if (!still) Thread.Sleep(1000);
				return still;
			});
		}

		static IPortSet Post(hw.TPA81HardwareOperations port, DsspOperation op)
		{
			// PostUnknownType lets one helper send any operation on this port, and the caller then
			// waits on the returned response port.
			port.PostUnknownType(op);
			return op.GetResponsePort();
		}

		static hw.SetServoPositionRequest Position(byte address, byte position)
		{
			hw.SetServoPositionRequest r = new hw.SetServoPositionRequest();
			r.I2CAddress = address;
			r.Position = position;
			return r;
		}

		static hw.SetServoRangeRequest Range(byte address, byte range)
		{
			hw.SetServoRangeRequest r = new hw.SetServoRangeRequest();
			r.I2CAddress = address;
			r.Range = range;
			return r;
		}

		static hw.ChangeI2CAddressRequest Change(byte from, byte to)
		{
			hw.ChangeI2CAddressRequest r = new hw.ChangeI2CAddressRequest();
			// The old address picks which module to move, and the new address is where it should
			// answer next.
			r.Old_I2CAddress = from;
			r.New_I2CAddress = to;
			return r;
		}
	}
}
