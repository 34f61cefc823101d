// The SD21 servo controller's hardware service through its proxy and transform:
// servo moves and speeds on the device, limits kept and saved, revision and battery at start,
// the state and the page's form, and the bus scan that starts it.
using System.Net;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using Xunit;
using sd21 = Galroro.Services.SD21.Hardware.Proxy;

namespace Galroro.Tests
{
	public class SD21HardwareTests
	{
		const string Contract = "http://www.robot-electronics.co.uk/2006/10/sd21hardware.html";

		[Fact]
		public void MovesAServoAtItsSpeedWithinItsLimits()
		{
			using (Rig rig = new Rig(null, Contract))
			{
				sd21.SD21HardwareOperations port = rig.Node.Connect<sd21.SD21HardwareOperations>(Contract);
				UsbI2C.Sd21 device = rig.Device.GetModule<UsbI2C.Sd21>(0xC2);

				// The device arrays are checked straight after the replies with no wait, so the
				// service has to write to the device before it answers.
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(Post(port, new sd21.SetServoSpeed(Speed(20, 7))).ResponsePort));
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(Post(port, new sd21.SetServoPosition(Position(20, 1234))).ResponsePort));
				Assert.Equal(7, device.Speed[20]);
				Assert.Equal(1234, device.Position[20]);

				// held within the servo's Min..Max (1000..2000 by default)
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(Post(port, new sd21.SetServoPosition(Position(3, 2500))).ResponsePort));
				// 2500 is above the default Max of 2000, so servo 3 is driven to 2000; on the next
				// step, 400 is below Min 1000 and gives 1000.
				Assert.Equal(2000, device.Position[3]);
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(Post(port, new sd21.SetServoPosition(Position(3, 400))).ResponsePort));
				Assert.Equal(1000, device.Position[3]);
			}
		}

		[Fact]
		public void AServoIndexOutside0To20IsAFault()
		{
			using (Rig rig = new Rig(null, Contract))
			{
				sd21.SD21HardwareOperations port = rig.Node.Connect<sd21.SD21HardwareOperations>(Contract);
				// Indexes 21 and -1 both lie outside 0..20. The Min request below carries only an
				// index and still faults on 21.
				Assert.IsType<Fault>(Rig.Reply(Post(port, new sd21.SetServoPosition(Position(21, 1500))).ResponsePort));
				Assert.IsType<Fault>(Rig.Reply(Post(port, new sd21.SetServoSpeed(Speed(-1, 5))).ResponsePort));
				sd21.SetServoMin min = new sd21.SetServoMin();
				min.Body.ServoIndex = 21;
				Assert.IsType<Fault>(Rig.Reply(Post(port, min).ResponsePort));
				// Servo 0 still reads 0, so the rejected requests wrote nothing to it.
				Assert.Equal(0, rig.Device.GetModule<UsbI2C.Sd21>(0xC2).Position[0]);
			}
		}

		[Fact]
		public void LimitsAndHomeAreKeptAndSaved()
		{
			using (Rig rig = new Rig(null, Contract))
			{
				sd21.SD21HardwareOperations port = rig.Node.Connect<sd21.SD21HardwareOperations>(Contract);
				sd21.SetServoMin min = new sd21.SetServoMin();
				min.Body.ServoIndex = 2;
				min.Body.Min = 1100;
				sd21.SetServoMax max = new sd21.SetServoMax();
				max.Body.ServoIndex = 2;
				max.Body.Max = 1900;
				sd21.SetServoHome home = new sd21.SetServoHome();
				home.Body.ServoIndex = 2;
				home.Body.Home = 1400;
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(Post(port, min).ResponsePort));
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(Post(port, max).ResponsePort));
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(Post(port, home).ResponsePort));

				// Get returns all three values together, so no update reset the other two.
				sd21.Servo servo = State(port).Servos[2];
				Assert.Equal(new int[] { 1100, 1900, 1400 }, new int[] { servo.Min, servo.Max, servo.Home });
				// Stored waits because the save file may still be in the writing after the reply.
				Stored(rig, "<Home>1400</Home>");

				// the new limits hold the position
				Rig.Reply(Post(port, new sd21.SetServoPosition(Position(2, 1950))).ResponsePort);
				// 1950 is above the new Max of 1900, so the device receives 1900.
				Assert.Equal(1900, rig.Device.GetModule<UsbI2C.Sd21>(0xC2).Position[2]);
			}
		}

		[Fact]
		public void ReadsRevisionAndBatteryAtStart()
		{
			using (Rig rig = new Rig(null, Contract))
			{
				sd21.SD21HardwareOperations port = rig.Node.Connect<sd21.SD21HardwareOperations>(Contract);
				// The revision is read at start, which can come after Connect returns, so the
				// state is polled rather than read once.
				Rig.Until(delegate { return State(port).SoftwareRevision == 2; });
				// 7.2 V reads as 185 (185 x 0.039 V)
				Rig.Until(delegate { return System.Math.Abs(State(port).BatteryVolts - 7.215) < 1e-9; });
			}
		}

		[Fact]
		public void ReplaceAndThePageWithItsForm()
		{
			using (Rig rig = new Rig(null, Contract))
			{
				sd21.SD21HardwareOperations port = rig.Node.Connect<sd21.SD21HardwareOperations>(Contract);
				sd21.SD21HardwareState state = State(port);
				state.Servos[5].Max = 1700;
				// Replace sends back the whole state read by Get, with servo 5's Max lowered to
				// 1700.
				Assert.IsType<DefaultReplaceResponseType>(Rig.Reply(Post(port, new sd21.Replace(state)).ResponsePort));

				string page = rig.Get("/sd21hardware");
				Assert.Contains("Galroro.Services.SD21.Hardware.SD21Hardware.xslt", page);
				Assert.Contains("<Max>1700</Max>", page);
				string view = rig.Get("/resources/SD21Hardware/Galroro.Services.SD21.Hardware.SD21Hardware.xslt");
				Assert.Contains("name=\"key\"", view);
				Assert.Contains("name=\"value\"", view);

				// The form's key names a setting and a servo index. Position-5 asks for 1800, but
				// Replace set servo 5's Max to 1700, so the device gets 1700.
				Assert.Equal(HttpStatusCode.OK, rig.PostForm("/sd21hardware", "key", "Speed-5", "value", "9").StatusCode);
				Assert.Equal(HttpStatusCode.OK, rig.PostForm("/sd21hardware", "key", "Position-5", "value", "1800").StatusCode);
				UsbI2C.Sd21 device = rig.Device.GetModule<UsbI2C.Sd21>(0xC2);
				Rig.Until(delegate { return device.Speed[5] == 9 && device.Position[5] == 1700; });
				rig.PostForm("/sd21hardware", "key", "Min-5", "value", "1200");
				Stored(rig, "<Min>1200</Min>");

				// An index of 21 or an empty value gives ExpectationFailed rather than OK.
				Assert.Equal(HttpStatusCode.ExpectationFailed, rig.PostForm("/sd21hardware", "key", "Home-21", "value", "1500").StatusCode);
				Assert.Equal(HttpStatusCode.ExpectationFailed, rig.PostForm("/sd21hardware", "key", "Home-5", "value", "").StatusCode);
			}
		}

		[Fact]
		public void TheBusScanStartsTheService()
		{
			// Only the bus service starts here, so the SD21 service can appear only through the
			// scan.
			using (Rig rig = new Rig())
			{
				// The starting of hardware services is switched on before the scan is asked for.
				// The wait for the service allows up to a minute.
				rig.PostForm("/i2chardware", "StartHardwareServicesChange", "true", "StartHardwareServices", "on");
				rig.PostForm("/i2chardware", "Scan", "Scan");
				Rig.Until(delegate { return rig.Node.FindByContract(Contract) != null; }, 60000);
				Rig.Until(delegate { return rig.Get("/i2chardware").Contains("<ActiveService>sd21hardware</ActiveService>"); });
				Assert.Contains("<SD21HardwareState", rig.Get("/sd21hardware"));
			}
		}

		/// <summary>Waits until the saved state holds the text (the service may be writing it).</summary>
		static void Stored(Rig rig, string text)
		{
			// Rig.Until catches only AggregateException, so an IOException while the file is in
			// use is turned into false here, and the file is read again.
			Rig.Until(delegate
			{
				try { return rig.Store("Galroro.Services.SD21.Hardware.xml").Contains(text); }
				catch (System.IO.IOException) { return false; }
			});
		}

		/// <summary>
		/// PostUnknownType lets one helper post any operation type. Returning the operation gives
		/// the caller its ResponsePort.
		/// </summary>
		static T Post<T>(sd21.SD21HardwareOperations port, T op) where T : DsspOperation
		{
			port.PostUnknownType(op);
			return op;
		}

		/// <summary>
		/// Rig.Reply fails the test if the Get has no answer within 10 s.
		/// </summary>
		static sd21.SD21HardwareState State(sd21.SD21HardwareOperations port)
		{
			sd21.Get get = new sd21.Get();
			port.Post(get);
			return (sd21.SD21HardwareState)Rig.Reply(get.ResponsePort);
		}

		static sd21.SetServoPositionRequest Position(int servo, int position)
		{
			sd21.SetServoPositionRequest r = new sd21.SetServoPositionRequest();
			r.ServoIndex = servo;
			r.Position = position;
			return r;
		}

		static sd21.SetServoSpeedRequest Speed(int servo, int speed)
		{
			sd21.SetServoSpeedRequest r = new sd21.SetServoSpeedRequest();
			r.ServoIndex = servo;
			r.Speed = speed;
			return r;
		}
	}
}
