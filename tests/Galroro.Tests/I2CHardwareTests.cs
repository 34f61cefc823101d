// The bus service from the host: its stored port, the generic I2C contract as partners use
// it, the adapter command, Get/Replace and the page's form.
using System;
using System.Net;
using Galroro.Services.I2C.Hardware;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;
using Xunit;
using generic = Generic.Protocols.I2C.Proxy;

namespace Galroro.Tests
{
	/// <summary>
	/// Each test builds its own Rig and disposes of it, so nothing carries over between tests. The
	/// asserts read back the modules behind rig.Device directly.
	/// </summary>
	public class I2CHardwareTests
	{
		/// <summary>
		/// This is the contract a partner uses to reach the bus service through the generic I2C
		/// proxy instead of through the bus service's own operations.
		/// </summary>
		const string Generic = "http://www.tempuri.com/2006/10/generici2c.html";

		[Fact]
		public void StartsOnTheStoredPortAndShowsItsState()
		{
			// With no arguments the rig opens the bus on its default port. The page reports that
			// port as the store path under rig.Root.
			using (Rig rig = new Rig())
			{
				string page = rig.Get("/i2chardware");
				Assert.Contains("<Initialised>true</Initialised>", page);
				Assert.Contains("<ComPort>" + rig.Root + "/store/usbi2c</ComPort>", page);
				Assert.Contains("Galroro.Services.I2C.Hardware.I2CHardware.xslt", page);
				// The page names its stylesheet. The stylesheet served under /resources must carry
				// the StartHardwareServicesChange field that FormSettingsAreSaved posts.
				Assert.Contains("name=\"StartHardwareServicesChange\"", rig.Get("/resources/I2CHardware/Galroro.Services.I2C.Hardware.I2CHardware.xslt"));
			}
		}

		[Fact]
		public void ReadsAndWritesThroughTheGenericPortAsAPartner()
		{
			using (Rig rig = new Rig())
			{
				generic.GenericI2COperations i2c = rig.Node.Connect<generic.GenericI2COperations>(Generic);
				// Two bytes, starting at register 2 of the module at 0xC0, come back in register
				// order.
				generic.ReturnData data = (generic.ReturnData)Rig.Reply(i2c.ReadData(Read(0xC0, 2, 2)));
				Assert.Equal(new byte[] { 0x04, 0xD2 }, data.Data);

				// A successful write is answered with DefaultUpdateResponseType, and the LCD03 at
				// 0xC6 then shows the written characters.
				Assert.IsType<DefaultUpdateResponseType>(Rig.Reply(i2c.WriteData(Write(0xC6, 0, new byte[] { 0x0C, (byte)'H', (byte)'i' }))));
				Assert.StartsWith("Hi", rig.Device.GetModule<UsbI2C.Lcd03>(0xC6).ScreenText);

				// nothing answers at 0x64: the adapter says 0
				Fault refused = (Fault)Rig.Reply(i2c.WriteData(Write(0x64, 0, new byte[] { 1 })));
				// The refusal arrives as a Fault on the response port, not as an exception, and
				// its first reason names the zero response.
				Assert.Contains("zero response", refused.Reason[0].Value);
			}
		}

		[Fact]
		public void ReadBeforeThePortIsOpenIsAFault()
		{
			// The service still answers on this port, but requests are refused because the port
			// never opened.
			using (Rig rig = new Rig("/nonexistent/port"))
			{
				generic.GenericI2COperations i2c = rig.Node.Connect<generic.GenericI2COperations>(Generic);
				Fault f = (Fault)Rig.Reply(i2c.ReadData(Read(0xC0, 2, 2)));
				// Passing f.ToString() as the message shows the whole fault if the reason text
				// differs.
				Assert.True(f.Reason[0].Value.Contains("before the com port was initialised"), f.ToString());
			}
		}

		[Fact]
		public void AdapterCommandReadsTheRevision()
		{
			using (Rig rig = new Rig())
			{
				// no Data: both parameter bytes go as zero
				string reply = rig.Soap("/i2chardware", "GalroroReadData", "<GalroroReadDataRequest><Command>1</Command><NumBytes>1</NumBytes></GalroroReadDataRequest>").Content.ReadAsStringAsync().Result;
				Assert.Contains("<Data>BQ==</Data>", reply);
			}
		}

		[Fact]
		public void GetAndReplaceTheState()
		{
			using (Rig rig = new Rig())
			{
				// The bus service's own port is found by its contract, and Get and Replace are
				// posted to it directly.
				I2CHardwareOperations port = (I2CHardwareOperations)rig.Node.FindByContract(Rig.BusContract).Port;
				Get get = new Get();
				port.Post(get);
				StateType state = (StateType)Rig.Reply(get.ResponsePort);
				// One field is changed on the fetched copy so that the page can show the Replace
				// took effect.
				state.EnableHealthMonitoring = true;
				Replace replace = new Replace();
				replace.Body = state;
				port.Post(replace);
				Assert.IsType<DefaultReplaceResponseType>(Rig.Reply(replace.ResponsePort));
				Assert.Contains("<EnableHealthMonitoring>true</EnableHealthMonitoring>", rig.Get("/i2chardware"));
			}
		}

		[Fact]
		public void ScanNamesTheModulesOnTheBus()
		{
			using (Rig rig = new Rig())
			{
				Assert.Equal(HttpStatusCode.OK, rig.PostForm("/i2chardware", "Scan", "Scan").StatusCode);
				// The scan goes on after the form's OK reply, so the test polls the page: first
				// until SRF10/235 appears, then until IsScanning drops to false.
				Rig.Until(delegate { return rig.Get("/i2chardware").Contains("<ModuleTypeName>SRF10/235</ModuleTypeName>"); }, 60000);
				Rig.Until(delegate { return rig.Get("/i2chardware").Contains("<IsScanning>false</IsScanning>"); }, 60000);
				string page = rig.Get("/i2chardware");
				// Cutting the page down to the RecentModules section keeps the checks away from
				// the rest of the page.
				page = page.Substring(page.IndexOf("<RecentModules>"), page.IndexOf("</RecentModules>") - page.IndexOf("<RecentModules>"));
				foreach (string type in new string[] { "GPIO14", "MD23", "CMPS03", "SD21", "SP03", "LCD03", "TPA81", "SRF08" })
					Assert.Contains("<ModuleTypeName>" + type + "</ModuleTypeName>", page);
				Assert.DoesNotContain("MD22", page);
				Assert.DoesNotContain("SRF02", page);

				// a second scan replaces each known module's entry, keeping its name
				rig.PostForm("/i2chardware", "Scan", "Scan");
				// Waiting to see IsScanning turn true first stops the next wait from passing on
				// the flag left over from the first scan.
				Rig.Until(delegate { return rig.Get("/i2chardware").Contains("<IsScanning>true</IsScanning>"); }, 5000);
				Rig.Until(delegate { return rig.Get("/i2chardware").Contains("<IsScanning>false</IsScanning>"); }, 60000);
				// The eight names checked above plus SRF10/235 make nine. Counting nine Module
				// elements after the rescan shows the entries were replaced, not doubled.
				Assert.Equal(9, rig.Get("/i2chardware").Split("<Module>").Length - 1);
			}
		}

		[Fact]
		public void FormSettingsAreSaved()
		{
			using (Rig rig = new Rig())
			{
				// Each post sends name/value pairs; the stored file is checked once all four posts
				// are done.
				rig.PostForm("/i2chardware", "StopBitsValue", "Two");
				rig.PostForm("/i2chardware", "EnableHealthMonitoringChange", "true", "EnableHealthMonitoring", "on");
				// The Change marker sent without a StartHardwareServices field reads as an
				// unchecked box and is stored as false. The health monitoring post above sends
				// "on" and is stored as true.
				rig.PostForm("/i2chardware", "StartHardwareServicesChange", "true");
				rig.PostForm("/i2chardware", "ComPort", "/dev/ttyUSB7");
				string stored = rig.Store("Galroro.Services.I2C.Hardware.xml");
				Assert.Contains("<StopBitsValue>Two</StopBitsValue>", stored);
				Assert.Contains("<EnableHealthMonitoring>true</EnableHealthMonitoring>", stored);
				Assert.Contains("<StartHardwareServices>false</StartHardwareServices>", stored);
				Assert.Contains("<ComPort>/dev/ttyUSB7</ComPort>", stored);
			}
		}

		[Fact]
		public void FormStartsAServiceByItsContract()
		{
			using (Rig rig = new Rig())
			{
				// The post returns OK before the service exists, so the test waits for the
				// contract to appear.
				Assert.Equal(HttpStatusCode.OK, rig.PostForm("/i2chardware", "ServiceContract", CMPS03HardwareTests.Contract).StatusCode);
				Rig.Until(delegate { return rig.Node.FindByContract(CMPS03HardwareTests.Contract) != null; });
				// The CMPS03 service started from the form reports I2C address 192.
				Assert.Contains("<I2CAddress>192</I2CAddress>", rig.Get("/cmps03hardware"));
			}
		}

		[Fact]
		public void ScanStartsTheServiceOfEachModuleItRecognises()
		{
			using (Rig rig = new Rig())
			{
				// The checkbox is turned on before the scan, so that recognised modules get their
				// services started.
				rig.PostForm("/i2chardware", "StartHardwareServicesChange", "true", "StartHardwareServices", "on");
				rig.PostForm("/i2chardware", "Scan", "Scan");
				Rig.Until(delegate { return rig.Node.FindByContract(CMPS03HardwareTests.Contract) != null && rig.Node.FindByContract(LCD03HardwareTests.Contract) != null; }, 60000);
				Rig.Until(delegate { return rig.Get("/i2chardware").Contains("<IsScanning>false</IsScanning>"); }, 60000);
				string page = rig.Get("/i2chardware");
				Assert.Contains("<ActiveService>cmps03hardware</ActiveService>", page);
				Assert.Contains("<ActiveService>lcd03hardware</ActiveService>", page);
				// The LCD03 service started by the scan comes up with its light off.
				Assert.Contains("<BackLight>false</BackLight>", rig.Get("/lcd03hardware"));
			}
		}

		/// <summary>
		/// Builds a generic read of count bytes at address, starting from register.
		/// </summary>
		static generic.ReadDataRequest Read(byte address, byte register, int count)
		{
			generic.ReadDataRequest r = new generic.ReadDataRequest();
			r.I2CAddress = address;
			r.RegisterAddress = register;
			r.NumBytes = count;
			return r;
		}

		/// <summary>
		/// Builds a generic write of data to register at address.
		/// </summary>
		static generic.WriteDataRequest Write(byte address, byte register, byte[] data)
		{
			generic.WriteDataRequest w = new generic.WriteDataRequest();
			w.I2CAddress = address;
			w.RegisterAddress = register;
			w.Data = data;
			return w;
		}
	}
}
