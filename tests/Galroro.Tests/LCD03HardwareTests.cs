// The LCD03 display service from the host: text, backlight and custom characters through its proxy as a
// partner sends them, Get and the page's form.
using System;
using Galroro.Services.LCD03.Hardware.Proxy;
using Microsoft.Dss.ServiceModel.Dssp;
using Xunit;

namespace Galroro.Tests
{
	/// <summary>
	/// Rig(null, Contract) starts the LCD03 service on the default port. The display module at 0xC6
	/// is read back through rig.Device.
	/// </summary>
	public class LCD03HardwareTests
	{
		public const string Contract = "http://www.robot-electronics.co.uk/2006/10/lcd03hardware.html";

		static UpdateDisplayTextRequest Text(string text)
		{
			UpdateDisplayTextRequest r = new UpdateDisplayTextRequest();
			r.Text = text;
			return r;
		}

		[Fact]
		public void UpdateDisplayTextClearsAndWritesWithEscapes()
		{
			using (Rig rig = new Rig(null, Contract))
			{
				LCD03HardwareOperations lcd = rig.Node.Connect<LCD03HardwareOperations>(Contract);
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(lcd.UpdateDisplayText(Text("First text"))));
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(lcd.UpdateDisplayText(Text(@"Hi\rthere\tX\dY\uZ"))));
				string[] lines = rig.Device.GetModule<UsbI2C.Lcd03>(0xC6).Lines;
				Assert.Equal("Hi".PadRight(20), lines[0]);
				Assert.Equal("there   X Z".PadRight(20), lines[1]);
				Assert.Equal("Y".PadLeft(10).PadRight(20), lines[2]);
				// The state keeps the text as it was sent, with the escapes unexpanded.
				Assert.Equal(@"Hi\rthere\tX\dY\uZ", ((LCD03HardwareState)Rig.Reply(lcd.Get())).DisplayText);
			}
		}

		[Fact]
		public void UnknownEscapesAndATrailingBackslashStayAsText()
		{
			using (Rig rig = new Rig(null, Contract))
			{
				LCD03HardwareOperations lcd = rig.Node.Connect<LCD03HardwareOperations>(Contract);
				// \x is printed as it stands. In \\r the first backslash is printed and \r still
				// breaks the line. The lone final backslash is printed too.
				Rig.Reply(lcd.UpdateDisplayText(Text(@"a\xb\\rc\")));
				Assert.Equal(@"a\xb\", rig.Device.GetModule<UsbI2C.Lcd03>(0xC6).Lines[0].TrimEnd());
				Assert.Equal(@"c\", rig.Device.GetModule<UsbI2C.Lcd03>(0xC6).Lines[1].TrimEnd());
			}
		}

		[Fact]
		public void UpdateBackLightSwitchesTheLight()
		{
			using (Rig rig = new Rig(null, Contract))
			{
				LCD03HardwareOperations lcd = rig.Node.Connect<LCD03HardwareOperations>(Contract);
				UpdateBackLightRequest on = new UpdateBackLightRequest();
				on.On = true;
				Rig.Reply(lcd.UpdateBackLight(on));
				Assert.True(rig.Device.GetModule<UsbI2C.Lcd03>(0xC6).Backlight);
				Assert.True(((LCD03HardwareState)Rig.Reply(lcd.Get())).BackLight);
				// A fresh request has On false, so it switches the light off.
				Rig.Reply(lcd.UpdateBackLight(new UpdateBackLightRequest()));
				Assert.False(rig.Device.GetModule<UsbI2C.Lcd03>(0xC6).Backlight);
			}
		}

		[Fact]
		public void UpdateCustomCharDefinesTheCharacter()
		{
			using (Rig rig = new Rig(null, Contract))
			{
				LCD03HardwareOperations lcd = rig.Node.Connect<LCD03HardwareOperations>(Contract);
				UpdateCustomCharRequest c = new UpdateCustomCharRequest();
				// The eight row bytes are stored on the device, unchanged, under character id 130.
				c.CharId = 130;
				c.Lines = new byte[] { 0x80, 0x8A, 0x80, 0x91, 0x8E, 0x80, 0x80, 0x80 };
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(lcd.UpdateCustomChar(c)));
				Assert.Equal(c.Lines, rig.Device.GetModule<UsbI2C.Lcd03>(0xC6).CustomChars[130]);
			}
		}

		[Fact]
		public void PageFormSetsTheLightAndTheText()
		{
			using (Rig rig = new Rig(null, Contract))
			{
				rig.PostForm("/lcd03hardware", "BackLight", "true", "DisplayText", @"From\rthe form");
				UsbI2C.Lcd03 device = rig.Device.GetModule<UsbI2C.Lcd03>(0xC6);
				Assert.True(device.Backlight);
				Assert.Equal("the form", device.Lines[1].TrimEnd());

				// a BackLight that is no boolean leaves the light as it is
				rig.PostForm("/lcd03hardware", "BackLight", "dim");
				Assert.True(device.Backlight);
				string page = rig.Get("/lcd03hardware");
				// After the rejected post the page still shows the earlier light and text.
				Assert.Contains("<BackLight>true</BackLight>", page);
				Assert.Contains(@"<DisplayText>From\rthe form</DisplayText>", page);
				Assert.Contains("href=\"/resources/LCD03Hardware/Galroro.Services.LCD03.Hardware.LCD03Hardware.xslt\"", page);
				string view = rig.Get("/resources/LCD03Hardware/Galroro.Services.LCD03.Hardware.LCD03Hardware.xslt");
				Assert.Contains("name=\"BackLight\"", view);
				Assert.Contains("name=\"DisplayText\"", view);
			}
		}

		[Fact]
		public void AFailedWriteIsAFaultAndNotKept()
		{
			// The port cannot open, so each of the three writes below comes back as a Fault.
			using (Rig rig = new Rig("/nonexistent/port", Contract))
			{
				LCD03HardwareOperations lcd = rig.Node.Connect<LCD03HardwareOperations>(Contract);
				Assert.IsType<W3C.Soap.Fault>(Rig.Reply(lcd.UpdateDisplayText(Text("lost"))));
				UpdateBackLightRequest on = new UpdateBackLightRequest();
				on.On = true;
				Assert.IsType<W3C.Soap.Fault>(Rig.Reply(lcd.UpdateBackLight(on)));
				UpdateCustomCharRequest c = new UpdateCustomCharRequest();
				c.Lines = new byte[8];
				Assert.IsType<W3C.Soap.Fault>(Rig.Reply(lcd.UpdateCustomChar(c)));
				// Failed writes must not reach the state: the text and the light keep their
				// starting values.
				LCD03HardwareState state = (LCD03HardwareState)Rig.Reply(lcd.Get());
				Assert.NotEqual("lost", state.DisplayText);
				Assert.False(state.BackLight);
			}
		}
	}
}
