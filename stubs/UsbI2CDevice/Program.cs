// Stand-in: a simulated USB-to-I2C adapter and the I2C modules behind it, for running and testing the services.
// Usage: UsbI2CDevice <link path> [settings.xml]
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace UsbI2C
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: UsbI2CDevice <link path> [settings.xml]");
                return 2;
            }
            using (UsbI2CDevice device = UsbI2CDevice.Start(args[0], args.Length > 1 ? args[1] : null))
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            using (PosixSignalRegistration sigint = PosixSignalRegistration.Create(PosixSignal.SIGINT, c => { c.Cancel = true; done.Set(); }))
            using (PosixSignalRegistration sigterm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; done.Set(); }))
            {
                done.Wait();
                Console.WriteLine("UsbI2CDevice: stopping");
            }
            return 0;
        }
    }
}
