// The SP03 speech board service from the host: text and phrases through its proxy as a
// partner, the voice settings and their store file, Get/Replace, the page and its form, the scan.
using System;
using System.Net;
using System.Net.Http;
using Microsoft.Dss.ServiceModel.Dssp;
using UsbI2C;
using W3C.Soap;
using Xunit;
using sp03 = Galroro.Services.SP03.Hardware.Proxy;

namespace Galroro.Tests
{
	/// <summary>
	/// Each test starts a Rig for the SP03 contract, sends requests through the proxy port and then
	/// checks the simulated board module that the rig's device holds at address 0xC4.
	/// </summary>
	public class SP03HardwareTests
	{
		/// <summary>
		/// The same contract identifier starts the service in the Rig, opens the proxy in Connect
		/// and is looked up after a scan.
		/// </summary>
		const string Contract = "http://www.robot-electronics.co.uk/2006/10/sp03hardware.html";

		/// <summary>
		/// Each call opens a new proxy port on the rig's node by contract, so tests that send
		/// several requests keep one port in a local.
		/// </summary>
		static sp03.SP03HardwareOperations Connect(Rig rig)
		{
			return rig.Node.Connect<sp03.SP03HardwareOperations>(Contract);
		}

		static sp03.SayTextRequest Text(string text)
		{
			sp03.SayTextRequest r = new sp03.SayTextRequest();
			r.SpeechText = text;
			return r;
		}

		[Fact]
		public void SayTextSpeaksWithTheVoiceSettings()
		{
			using (Rig rig = new Rig(null, Contract))
			{
				// A successful SayText replies with DefaultUpdateResponseType; the board
				// assertions below then read the voice that was sent with the text.
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(Connect(rig).SayText(Text("Hello robot"))));
				Sp03 board = rig.Device.GetModule<Sp03>(0xC4);
				Assert.Equal("Hello robot", board.LastText);
				// Arrays are compared in the order volume, rate, pitch, so the defaults here are
				// volume 0, rate 5 and pitch 3.
				Assert.Equal(new int[] { 0, 5, 3 }, new int[] { board.Volume, board.Rate, board.Pitch });
			}
		}

		[Fact]
		public void LongTextGoesInTwoWritesAndTooLongIsAFault()
		{
			using (Rig rig = new Rig(null, Contract))
			{
				sp03.SP03HardwareOperations port = Connect(rig);
				// 55 plus 26 characters gives 81 in all, which is accepted; adding "c" below makes
				// 82, which faults.
				string longest = new string('a', 55) + new string('b', 26);
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(port.SayText(Text(longest))));
				Sp03 board = rig.Device.GetModule<Sp03>(0xC4);
				Assert.Equal(longest, board.LastText);

				Assert.IsType<Fault>(Rig.Reply(port.SayText(Text(longest + "c"))));
				// SpokenCount stays at 1 after the 82-character request, so a faulted text never
				// reaches the board.
				Assert.Equal(1, board.SpokenCount);
			}
		}

		[Fact]
		public void SayPhraseSpeaksAStoredPhrase()
		{
			using (Rig rig = new Rig(null, Contract))
			{
				sp03.SayPhraseRequest r = new sp03.SayPhraseRequest();
				r.Phrase = 30;
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(Connect(rig).SayPhrase(r)));
				// The board is polled with Rig.Until rather than checked at once, so the test
				// allows the phrase to arrive after the reply.
				Rig.Until(delegate { return rig.Device.GetModule<Sp03>(0xC4).LastPhrase == 30; });
			}
		}

		[Fact]
		public void PhraseOutsideOneToThirtyIsAFault()
		{
			using (Rig rig = new Rig(null, Contract))
			{
				sp03.SP03HardwareOperations port = Connect(rig);
				// 0 and 31 sit just outside the accepted range of 1 to 30.
				foreach (int phrase in new int[] { 0, 31 })
				{
					sp03.SayPhraseRequest r = new sp03.SayPhraseRequest();
					r.Phrase = phrase;
					Assert.IsType<Fault>(Rig.Reply(port.SayPhrase(r)));
				}
				// Neither rejected phrase is spoken, so a fault leaves the board untouched.
				Assert.Equal(0, rig.Device.GetModule<Sp03>(0xC4).SpokenCount);
			}
		}

		[Fact]
		public void VoiceSettingsAreSavedAndUsedByTheNextText()
		{
			using (Rig rig = new Rig(null, Contract))
			{
				sp03.SP03HardwareOperations port = Connect(rig);
				sp03.SetVolumeRequest volume = new sp03.SetVolumeRequest();
				volume.Volume = 2;
				sp03.SetPitchRequest pitch = new sp03.SetPitchRequest();
				pitch.Pitch = 6;
				sp03.SetRateRequest rate = new sp03.SetRateRequest();
				rate.Rate = 7;
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(port.SetVolume(volume)));
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(port.SetPitch(pitch)));
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(port.SetRate(rate)));
				// The settings are read back from the store file, so each Set request is also
				// persisted, not only held in memory.
				string stored = rig.Store("Galroro.Services.SP03.Hardware.xml");
				Assert.Contains("<Volume>2</Volume>", stored);
				Assert.Contains("<Pitch>6</Pitch>", stored);
				Assert.Contains("<Rate>7</Rate>", stored);

				Rig.Reply(port.SayText(Text("Slow")));
				Sp03 board = rig.Device.GetModule<Sp03>(0xC4);
				// In volume, rate, pitch order, 2, 7, 6 matches volume 2, rate 7 and pitch 6 as
				// set above.
				Assert.Equal(new int[] { 2, 7, 6 }, new int[] { board.Volume, board.Rate, board.Pitch });
			}
		}

		[Fact]
		public void SettingsAboveSevenAreFaults()
		{
			using (Rig rig = new Rig(null, Contract))
			{
				sp03.SP03HardwareOperations port = Connect(rig);
				sp03.SetVolumeRequest volume = new sp03.SetVolumeRequest();
				// 8 is one above the highest accepted value of 7, for all three settings.
				volume.Volume = 8;
				sp03.SetPitchRequest pitch = new sp03.SetPitchRequest();
				pitch.Pitch = 8;
				sp03.SetRateRequest rate = new sp03.SetRateRequest();
				rate.Rate = 8;
				Assert.IsType<Fault>(Rig.Reply(port.SetVolume(volume)));
				Assert.IsType<Fault>(Rig.Reply(port.SetPitch(pitch)));
				Assert.IsType<Fault>(Rig.Reply(port.SetRate(rate)));
				sp03.SP03HardwareState state = (sp03.SP03HardwareState)Rig.Reply(port.Get());
				// Get still returns the defaults 0, 5, 3, so a faulted Set changes no state.
				Assert.Equal(new int[] { 0, 5, 3 }, new int[] { state.Volume, state.Rate, state.Pitch });
			}
		}

		[Fact]
		public void GetAndReplaceTheState()
		{
			using (Rig rig = new Rig(null, Contract))
			{
				sp03.SP03HardwareOperations port = Connect(rig);
				sp03.SP03HardwareState state = (sp03.SP03HardwareState)Rig.Reply(port.Get());
				// The state reports the same I2C address 0xC4 that the tests use to find the board
				// module.
				Assert.Equal(0xC4, state.I2CAddress);
				state.Volume = 4;
				state.SpeechText = "Replaced";
				// Replace swaps in the whole state, both the voice settings and the speech text,
				// and the new volume is written to the store file as well.
				Assert.IsType<DefaultReplaceResponseType>(Rig.Reply(port.Replace(state)));
				state = (sp03.SP03HardwareState)Rig.Reply(port.Get());
				Assert.Equal(4, state.Volume);
				Assert.Equal("Replaced", state.SpeechText);
				Assert.Contains("<Volume>4</Volume>", rig.Store("Galroro.Services.SP03.Hardware.xml"));
			}
		}

		[Fact]
		public void PageFormSetsTheVoiceAndSpeaks()
		{
			using (Rig rig = new Rig(null, Contract))
			{
				// The service page carries the state XML, so the default rate of 5 shows there.
				string page = rig.Get("/sp03hardware");
				Assert.Contains("<Rate>5</Rate>", page);
				// The stylesheet must name every form field that the posts below send.
				string view = rig.Get("/resources/SP03Hardware/Galroro.Services.SP03.Hardware.SP03Hardware.xslt");
				foreach (string field in new string[] { "SetVolume", "SetPitch", "SetRate", "SayText", "SayPhrase", "SayPhraseBtn" })
					Assert.Contains("name=\"" + field + "\"", view);

				// One form post sets all three voice values together and answers with HTTP OK.
				HttpResponseMessage reply = rig.PostForm("/sp03hardware", "SetVolume", "1", "SetPitch", "2", "SetRate", "3");
				Assert.Equal(HttpStatusCode.OK, reply.StatusCode);
				Assert.Contains("<Pitch>2</Pitch>", rig.Store("Galroro.Services.SP03.Hardware.xml"));
				rig.PostForm("/sp03hardware", "SayText", "From the page");
				Sp03 board = rig.Device.GetModule<Sp03>(0xC4);
				Assert.Equal("From the page", board.LastText);
				// Volume 1, rate 3, pitch 2 come from the earlier form post and are used by the
				// text spoken from the page.
				Assert.Equal(new int[] { 1, 3, 2 }, new int[] { board.Volume, board.Rate, board.Pitch });
				// The phrase number is posted together with the SayPhraseBtn field.
				rig.PostForm("/sp03hardware", "SayPhrase", "12", "SayPhraseBtn", "Say phrase");
				Rig.Until(delegate { return board.LastPhrase == 12; });
			}
		}

		[Fact]
		public void ScanStartsTheService()
		{
			// This Rig is started without the SP03 contract, so the service can only appear
			// through the scan.
			using (Rig rig = new Rig())
			{
				// Starting hardware services is switched on first; the scan that follows then
				// starts the services for the modules it finds.
				rig.PostForm("/i2chardware", "StartHardwareServicesChange", "true", "StartHardwareServices", "on");
				rig.PostForm("/i2chardware", "Scan", "Scan");
				// The test waits, with a longer limit passed to Rig.Until, until the node lists
				// the contract before it connects.
				Rig.Until(delegate { return rig.Node.FindByContract(Contract) != null; }, 60000);
				Rig.Reply(Connect(rig).SayText(Text("Found")));
				Assert.Equal("Found", rig.Device.GetModule<Sp03>(0xC4).LastText);
			}
		}
	}
}
