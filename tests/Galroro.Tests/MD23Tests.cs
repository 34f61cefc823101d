// The MD23 motor controller from the host: its hardware service as partners and the page
// use it, the bus scan that starts it, and the battery, encoder and motor services on top of it.
using System;
using System.Net;
using System.Threading;
using Microsoft.Ccr.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using Xunit;
using hw = Galroro.Services.MD23.Hardware.Proxy;
using battery = Microsoft.Robotics.Services.Battery.Proxy;
using encoder = Microsoft.Robotics.Services.Encoder.Proxy;
using motor = Microsoft.Robotics.Services.Motor.Proxy;

namespace Galroro.Tests
{
	/// <summary>
	/// Each test starts one MD23 service by contract with Rig(null, ...). The controller at 0xB0 is
	/// reached through rig.Device, and the tests treat 128 on both speed registers as stopped.
	/// </summary>
	public class MD23Tests
	{
		const string Hardware = "http://www.robot-electronics.co.uk/2006/10/md23hardware.html";
		const string Battery = "http://www.robot-electronics.co.uk/2006/10/md23battery.html";
		const string Encoder = "http://www.robot-electronics.co.uk/2006/10/md23encoder.html";
		const string Motor = "http://www.robot-electronics.co.uk/2006/10/md23motor.html";

		/// <summary>
		/// Reads the MD23 module at 0xB0 from the rig's device.
		/// </summary>
		static UsbI2C.Md23 Md23(Rig rig) { return rig.Device.GetModule<UsbI2C.Md23>(0xB0); }

		/// <summary>
		/// Fetches the hardware service state with a Get.
		/// </summary>
		static hw.MD23HardwareState State(hw.MD23HardwareOperations port) { return (hw.MD23HardwareState)Rig.Reply(port.Get()); }

		[Fact]
		public void DrivesTheMotorsAsAPartner()
		{
			using (Rig rig = new Rig(null, Hardware))
			{
				hw.MD23HardwareOperations port = rig.Node.Connect<hw.MD23HardwareOperations>(Hardware);
				// Motor ids start at 0, so id 1 drives Speed2 and Motors[1].
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(port.SetMotorPower(1, 200)));
				Assert.Equal(200, Md23(rig).Speed2);
				Assert.Equal(200, State(port).Motors[1].Power);

				Rig.Reply(port.SetMotorPowers(new hw.SetMotorPowersRequest { Power1 = 10, Power2 = 20 }));
				Assert.Equal(new byte[] { 10, 20 }, new byte[] { Md23(rig).Speed1, Md23(rig).Speed2 });

				// Speed goes to Speed1 and turn goes to Speed2, both exactly as sent.
				Rig.Reply(port.SetSpeedAndTurn(new hw.SetSpeedAndTurnRequest { Speed = 150, Turn = 90 }));
				Assert.Equal(new byte[] { 150, 90 }, new byte[] { Md23(rig).Speed1, Md23(rig).Speed2 });

				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(port.AllStop()));
				// The stop is polled for rather than checked straight after the reply.
				Rig.Until(delegate { return Md23(rig).Speed1 == 128 && Md23(rig).Speed2 == 128; });
			}
		}

		[Fact]
		public void AnUnknownMotorIsAFault()
		{
			using (Rig rig = new Rig(null, Hardware))
			{
				hw.MD23HardwareOperations port = rig.Node.Connect<hw.MD23HardwareOperations>(Hardware);
				// Only ids 0 and 1 are accepted, and the fault leaves both speeds at 128.
				Fault fault = (Fault)Rig.Reply(port.SetMotorPower(2, 200));
				Assert.Contains("Invalid motor id", fault.Reason[0].Value);
				Assert.Equal(new byte[] { 128, 128 }, new byte[] { Md23(rig).Speed1, Md23(rig).Speed2 });
			}
		}

		[Fact]
		public void SettingsReachTheDevice()
		{
			using (Rig rig = new Rig(null, Hardware))
			{
				hw.MD23HardwareOperations port = rig.Node.Connect<hw.MD23HardwareOperations>(Hardware);
				UsbI2C.Md23 md23 = Md23(rig);
				// One request sets the mode, speed regulation and motor timeout together.
				Rig.Reply(port.SetConfiguration(new hw.SetConfigurationRequest { Mode = 2, AutomaticSpeed = false, AutomaticMotorTimeout = false }));
				Assert.Equal(2, md23.Mode);
				Assert.False(md23.SpeedRegulation);
				Assert.False(md23.MotorTimeout);

				Rig.Reply(port.SetAccelerationRate(new hw.SetAccelerationRateRequest { AccelerationRate = 9 }));
				Assert.Equal(9, md23.Acceleration);
				Rig.Reply(port.SetAutomaticSpeed(new hw.SetAutomaticSpeedRequest { Enabled = true }));
				Assert.True(md23.SpeedRegulation);
				Rig.Reply(port.SetAutomaticMotorTimeout(new hw.SetAutomaticMotorTimeoutRequest { Enabled = true }));
				Assert.True(md23.MotorTimeout);
				// the value it already has: a reply, and nothing is sent
				string last = md23.LastLog;
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(port.SetAutomaticSpeed(new hw.SetAutomaticSpeedRequest { Enabled = true })));
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(port.SetAutomaticMotorTimeout(new hw.SetAutomaticMotorTimeoutRequest { Enabled = true })));
				Assert.Equal(last, md23.LastLog);

				// The encoder is set by hand so the reset has a value to zero.
				md23.Encoder1 = 5000;
				Rig.Reply(port.ResetEncoders());
				Assert.Equal(0, md23.Encoder1);
				Assert.Equal("MD23 at 0xB0 reset encoders", md23.LastLog);

				Rig.Reply(port.SetPollDelay(new hw.SetPollDelayRequest { Delay = 100 }));
				Assert.Equal(100, State(port).Delay);
				Rig.Reply(port.Enable(new hw.EnableRequest { Enabled = false }));
				// With polling off, the timestamp stays put across 300 ms. Turning polling back on
				// makes it move again.
				Thread.Sleep(300);
				DateTime stopped = State(port).Timestamp;
				Thread.Sleep(300);
				Assert.Equal(stopped, State(port).Timestamp);
				Rig.Reply(port.Enable(new hw.EnableRequest { Enabled = true }));
				Rig.Until(delegate { return State(port).Timestamp != stopped; });
			}
		}

		[Fact]
		public void PollsTheReadingsAndNotifiesSubscribers()
		{
			using (Rig rig = new Rig(null, Hardware))
			{
				hw.MD23HardwareOperations port = rig.Node.Connect<hw.MD23HardwareOperations>(Hardware);
				// Readings arrive by polling, so the test waits until the module's 12.1 V appears
				// in the state.
				Rig.Until(delegate { return State(port).BatteryVoltage == 12.1; });
				hw.MD23HardwareState state = State(port);
				Assert.Equal(1.2, state.Motors[0].Current);
				Assert.Equal(1.5, state.Motors[1].Current);

				hw.MD23HardwareOperations all = new hw.MD23HardwareOperations();
				hw.MD23HardwareOperations batteryOnly = new hw.MD23HardwareOperations();
				// A plain subscription receives each change as a Replace of the whole state.
				Rig.Reply(port.Subscribe(all));
				hw.MySubscribeRequestType request = new hw.MySubscribeRequestType();
				request.Sensors = new System.Collections.Generic.List<hw.SensorDefinition>();
				// The selective subscription asks only for the battery sensor on port 0.
				request.Sensors.Add(new hw.SensorDefinition { Type = "battery", Port = 0 });
				Assert.IsType<SubscribeResponseType>(Rig.Reply(port.SelectiveSubscribe(request, batteryOnly)));

				// encoders count as changed on every poll; the battery only when it changes
				Rig.Reply(port.SetMotorPower(0, 228));
				// Power 228 drives motor 0 forward, and notifications are drained until one shows
				// encoder ticks.
				Rig.Until(delegate { return ((hw.Replace)Rig.Reply(all)).Body.Motors[0].EncoderTicks > 0; });
				Assert.IsType<hw.Replace>(Rig.Reply(all));
				Md23(rig).BatteryVolts = 11.4;
				// The first message on the battery-only port carries the new 11.4 V. So nothing
				// was sent to that port while the voltage held at 12.1.
				Assert.Equal(11.4, ((hw.Replace)Rig.Reply(batteryOnly)).Body.BatteryVoltage);
			}
		}

		[Fact]
		public void GetReplaceAndThePage()
		{
			using (Rig rig = new Rig(null, Hardware))
			{
				hw.MD23HardwareOperations port = rig.Node.Connect<hw.MD23HardwareOperations>(Hardware);
				hw.MD23HardwareState state = State(port);
				state.Delay = 700;
				state.AccelerationRate = 3;
				// A whole-state Replace is accepted, and the page then shows the new delay and
				// acceleration rate.
				Assert.IsType<DefaultReplaceResponseType>(Rig.Reply(port.Replace(state)));
				string page = rig.Get("/md23hardware");
				Assert.Contains("<Delay>700</Delay>", page);
				Assert.Contains("<AccelerationRate>3</AccelerationRate>", page);
				Assert.Contains("href=\"/resources/MD23Hardware/Galroro.Services.MD23.Hardware.MD23Hardware.xslt\"", page);
				string view = rig.Get("/resources/MD23Hardware/Galroro.Services.MD23.Hardware.MD23Hardware.xslt");
				// Every field name the page's form posts must appear in the stylesheet.
				foreach (string field in new string[] { "mode", "automaticspeed", "automaticmotortimeout", "action", "motorpower1", "motorpower2", "power", "delay", "value" })
					Assert.Contains("name=\"" + field + "\"", view);
			}
		}

		[Fact]
		public void ThePageFormDrivesAndConfigures()
		{
			using (Rig rig = new Rig(null, Hardware))
			{
				UsbI2C.Md23 md23 = Md23(rig);
				// The form replies with the updated page, which shows the second motor at 60.
				Shows(rig.PostForm("/md23hardware", "action", "SetMotorPowers", "motorpower1", "200", "motorpower2", "60"), "<Power>60</Power>");
				Assert.Equal(new byte[] { 200, 60 }, new byte[] { md23.Speed1, md23.Speed2 });
				rig.PostForm("/md23hardware", "action", "Stop");
				Rig.Until(delegate { return md23.Speed1 == 128 && md23.Speed2 == 128; });
				// A single power value sets both motors to that value.
				rig.PostForm("/md23hardware", "power", "90");
				Assert.Equal(new byte[] { 90, 90 }, new byte[] { md23.Speed1, md23.Speed2 });
				// text that is no byte stops the motors
				rig.PostForm("/md23hardware", "power", "fast");
				Assert.Equal(new byte[] { 128, 128 }, new byte[] { md23.Speed1, md23.Speed2 });

				// The mode and both automatic flags are taken from one post.
				Shows(rig.PostForm("/md23hardware", "mode", "2", "automaticspeed", "false", "automaticmotortimeout", "true"), "<AutomaticSpeed>false</AutomaticSpeed>");
				Assert.Equal(2, md23.Mode);
				Assert.False(md23.SpeedRegulation);
				Shows(rig.PostForm("/md23hardware", "delay", "400"), "<Delay>400</Delay>");
				md23.Encoder2 = 77;
				rig.PostForm("/md23hardware", "action", "ResetEncoders");
				Assert.Equal(0, md23.Encoder2);
				// EnableControl without a delay field polls with no pause; the service still answers
				Shows(rig.PostForm("/md23hardware", "action", "EnableControl", "value", "true"), "<Delay>0</Delay>");
				// A delay posted afterwards replaces the zero.
				Shows(rig.PostForm("/md23hardware", "delay", "250"), "<Delay>250</Delay>");
				// Disabling through the same action shows Enabled as false.
				Shows(rig.PostForm("/md23hardware", "action", "EnableControl", "value", "false"), "<Enabled>false</Enabled>");
			}
		}

		/// <summary>
		/// Checks that a form reply is OK and that its body contains text.
		/// </summary>
		static void Shows(System.Net.Http.HttpResponseMessage response, string text)
		{
			Assert.Equal(HttpStatusCode.OK, response.StatusCode);
			Assert.Contains(text, response.Content.ReadAsStringAsync().Result);
		}

		[Fact]
		public void TheBusScanStartsTheService()
		{
			using (Rig rig = new Rig())
			{
				// The checkbox is turned on before the scan, so the recognised MD23 gets its
				// service started.
				rig.PostForm("/i2chardware", "StartHardwareServicesChange", "true", "StartHardwareServices", "on");
				rig.PostForm("/i2chardware", "Scan", "Scan");
				Rig.Until(delegate { return rig.Node.FindByContract(Hardware) != null; }, 60000);
				// The started service polls the module, so its page eventually shows the 12.1 V
				// reading.
				Rig.Until(delegate { return rig.Get("/md23hardware").Contains("<BatteryVoltage>12.1</BatteryVoltage>"); });
			}
		}

		[Fact]
		public void BatteryFollowsTheVoltage()
		{
			using (Rig rig = new Rig(null, Battery))
			{
				battery.BatteryOperations port = rig.Node.Connect<battery.BatteryOperations>(Battery);
				UsbI2C.Md23 md23 = Md23(rig);
				// 6.0 and 6.1 V are both half of 12 V: each change reaches the battery once it has subscribed
				Rig.Until(delegate { md23.BatteryVolts = md23.BatteryVolts == 6.0 ? 6.1 : 6.0; return Get(port).PercentBatteryPower == 0.5; });
				// The page shows the same percentage as the Get.
				Assert.Contains("<PercentBatteryPower>0.5</PercentBatteryPower>", rig.Get("/md23battery"));

				battery.BatteryState state = Get(port);
				// The new 24 V maximum is used for the percentage checked below.
				state.MaxBatteryPower = 24;
				battery.Replace replace = new battery.Replace(state);
				port.Post(replace);
				Rig.Reply(replace.ResponsePort);
				battery.BatteryOperations notifications = new battery.BatteryOperations();
				battery.Subscribe subscribe = new battery.Subscribe();
				subscribe.NotificationPort = notifications;
				port.Post(subscribe);
				Assert.IsType<SubscribeResponseType>(Rig.Reply(subscribe.ResponsePort));
				// A new subscriber first receives a Replace with the current state, which here
				// carries the 24 V maximum.
				Assert.Equal(24, ((battery.Replace)Rig.Reply(notifications)).Body.MaxBatteryPower);
				md23.BatteryVolts = 18.0;
				// 18 / 24 is 0.75 and is expected as 0.8, just as 6.1 / 12 showed as 0.5 above:
				// the percentage is kept to one decimal place.
				Assert.Equal(0.8, ((battery.Update)Rig.Reply(notifications)).Body.PercentBatteryPower);
			}
		}

		/// <summary>
		/// Fetches the battery state with a Get message.
		/// </summary>
		static battery.BatteryState Get(battery.BatteryOperations port)
		{
			battery.Get get = new battery.Get();
			port.Post(get);
			return (battery.BatteryState)Rig.Reply(get.ResponsePort);
		}

		[Fact]
		public void EncoderCountsTicksOfItsMotor()
		{
			using (Rig rig = new Rig(null, Encoder))
			{
				encoder.EncoderOperations port = rig.Node.Connect<encoder.EncoderOperations>(Encoder);
				encoder.EncoderState state = new encoder.EncoderState();
				// Identifier 1 selects the second motor, whose count is read from Encoder2 further
				// down.
				state.HardwareIdentifier = 1;
				encoder.Replace replace = new encoder.Replace(state);
				port.Post(replace);
				Assert.IsType<DefaultReplaceResponseType>(Rig.Reply(replace.ResponsePort));

				encoder.EncoderOperations plain = new encoder.EncoderOperations(), reliable = new encoder.EncoderOperations();
				encoder.Subscribe subscribe = new encoder.Subscribe();
				subscribe.NotificationPort = plain;
				port.Post(subscribe);
				encoder.ReliableSubscribe reliableSubscribe = new encoder.ReliableSubscribe();
				reliableSubscribe.NotificationPort = reliable;
				port.Post(reliableSubscribe);
				// Both kinds of subscription start with a Replace that carries the state.
				Assert.IsType<encoder.Replace>(Rig.Reply(plain));
				Assert.IsType<encoder.Replace>(Rig.Reply(reliable));

				// motor 2 backwards: the count still goes up
				hw.MD23HardwareOperations hardware = rig.Node.Connect<hw.MD23HardwareOperations>(Hardware);
				// Power 28 is below the stop value of 128, so the motor runs backwards, yet the
				// tick count sent to both subscribers is still above zero.
				Rig.Reply(hardware.SetMotorPower(1, 28));
				Assert.True(((encoder.UpdateTickCount)Rig.Reply(plain)).Body.Count > 0);
				Assert.True(((encoder.UpdateTickCount)Rig.Reply(reliable)).Body.Count > 0);
				// A second Replace with the same state is answered with a Fault.
				replace = new encoder.Replace(state);
				port.Post(replace);
				Assert.IsType<Fault>(Rig.Reply(replace.ResponsePort));
				Rig.Reply(hardware.SetMotorPower(1, 128));
				UsbI2C.Md23 md23 = Md23(rig);
				// After the stop, the wait lets polling catch up with the module's encoder value.
				Rig.Until(delegate { return Get(port).CurrentReading == md23.Encoder2; });
				// TicksSinceReset is the negated reading: a reading of -40 would count as 40
				// ticks.
				Assert.Equal(-md23.Encoder2, Get(port).TicksSinceReset);
				Assert.Contains("<HardwareIdentifier>1</HardwareIdentifier>", rig.Get("/md23encoder"));

				encoder.Reset reset = new encoder.Reset();
				port.Post(reset);
				Rig.Reply(reset.ResponsePort);
				// Reset zeroes the count of ticks since the last reset.
				Assert.Equal(0, Get(port).TicksSinceReset);
			}
		}

		/// <summary>
		/// Fetches the encoder state with a Get message.
		/// </summary>
		static encoder.EncoderState Get(encoder.EncoderOperations port)
		{
			encoder.Get get = new encoder.Get();
			port.Post(get);
			return (encoder.EncoderState)Rig.Reply(get.ResponsePort);
		}

		[Fact]
		public void MotorPassesItsPowerToTheHardware()
		{
			using (Rig rig = new Rig(null, Motor))
			{
				motor.MotorOperations port = rig.Node.Connect<motor.MotorOperations>(Motor);
				Assert.IsType<DefaultUpdateResponseType>(SetPower(port, 0.5));
				// Power 0.5 on motor 0 becomes 192, and -1 below becomes 1. Both are spread around
				// the stop value of 128.
				Assert.Equal(192, Md23(rig).Speed1);

				// Switching the identifier to 1 sends later power commands to Speed2.
				Replace(port, 1);
				Assert.IsType<DefaultUpdateResponseType>(SetPower(port, -1));
				Assert.Equal(1, Md23(rig).Speed2);
				Assert.Contains("<HardwareIdentifier>1</HardwareIdentifier>", rig.Get("/md23motor"));
			}
		}

		[Fact]
		public void MotorFaultsOnPowerOutOfRangeAndOnAnUnknownMotor()
		{
			using (Rig rig = new Rig(null, Motor))
			{
				motor.MotorOperations port = rig.Node.Connect<motor.MotorOperations>(Motor);
				// Power 1.5 lies outside the accepted range; it faults and leaves the module as it
				// was.
				Assert.IsType<Fault>(SetPower(port, 1.5));
				Replace(port, 2);
				// Replace accepts identifier 2, but setting power then fails with the same message
				// the hardware service gives.
				Assert.Contains("Invalid motor id", ((Fault)SetPower(port, 1)).Reason[0].Value);
				Assert.Equal(new byte[] { 128, 128 }, new byte[] { Md23(rig).Speed1, Md23(rig).Speed2 });
			}
		}

		/// <summary>
		/// Points the motor service at a motor by replacing its state with only the identifier set.
		/// </summary>
		static void Replace(motor.MotorOperations port, int motorId)
		{
			motor.Replace replace = new motor.Replace(new motor.MotorState { HardwareIdentifier = motorId });
			port.Post(replace);
			Assert.IsType<DefaultReplaceResponseType>(Rig.Reply(replace.ResponsePort));
		}

		/// <summary>
		/// Returns the reply as an object so callers can check for either a response or a Fault.
		/// </summary>
		static object SetPower(motor.MotorOperations port, double power)
		{
			motor.SetMotorPower set = new motor.SetMotorPower(new motor.SetMotorPowerRequest(power));
			port.Post(set);
			return Rig.Reply(set.ResponsePort);
		}
	}
}
