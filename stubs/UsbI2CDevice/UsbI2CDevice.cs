// Stand-in: a simulated USB-to-I2C adapter (serial, 0x55 I2C and 0x5A adapter commands) and the I2C modules on
// its bus, served on a pseudo-terminal, for running and testing the services without the hardware.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml;

namespace UsbI2C
{
    public class UsbI2CDevice : IDisposable
    {
        public const byte I2CCommand = 0x55, AdapterCommand = 0x5A;

        /// <summary>Adapter firmware revision, returned by adapter command 0x01.</summary>
        public byte Revision = 5;
        /// <summary>When false, lines are not written to the console (the Output event still gets them).</summary>
        public bool EchoToConsole = true;
        /// <summary>Every line the device prints.</summary>
        public event Action<string> Output;

        public string LinkPath { get; private set; }
        public string SlavePath { get; private set; }
        public string SettingsPath { get; private set; }

        readonly List<Module> _modules = new List<Module>();
        readonly List<byte> _input = new List<byte>();
        readonly object _sync = new object();
        readonly Stopwatch _clock = Stopwatch.StartNew();
        long _lastInput;
        int _master = -1, _slave = -1;
        volatile bool _stop;
        Thread _thread;
        DateTime _settingsTime;

        UsbI2CDevice(string settingsPath)
        {
            if (settingsPath == null)
            {
                foreach (string type in Module.Types)
                    Add(Module.Create(type));
                return;
            }
            SettingsPath = Path.GetFullPath(settingsPath);
            _settingsTime = File.GetLastWriteTimeUtc(SettingsPath);
            LoadSettings(true);
        }

        /// <summary>A device without a pseudo-terminal: feed it bytes with Process. settingsPath null gives one module
        /// of each type at its default address with built-in readings.</summary>
        public static UsbI2CDevice Create(string settingsPath) => new UsbI2CDevice(settingsPath);

        /// <summary>Opens a pseudo-terminal, links linkPath to its slave and serves the adapter protocol until disposed.</summary>
        public static UsbI2CDevice Start(string linkPath, string settingsPath)
        {
            UsbI2CDevice device = new UsbI2CDevice(settingsPath);
            try
            {
                device.OpenPty(linkPath);
            }
            catch
            {
                device.Dispose();
                throw;
            }
            device._thread = new Thread(device.Run) { IsBackground = true, Name = "UsbI2CDevice" };
            device._thread.Start();
            return device;
        }

        public IList<Module> Modules { get { lock (_sync) return _modules.ToArray(); } }

        /// <summary>The module answering at this address (its even write address), or null.</summary>
        public Module GetModule(byte address) { lock (_sync) return _modules.Find(m => m.Address == (address & 0xFE)); }

        public T GetModule<T>(byte address) where T : Module => GetModule(address) as T;

        /// <summary>The first module of the given class, or null.</summary>
        public T GetModule<T>() where T : Module { lock (_sync) return (T)_modules.Find(m => m is T); }

        public void Add(Module module)
        {
            lock (_sync)
            {
                module.Device = this;
                _modules.Add(module);
            }
        }

        internal void Print(string line)
        {
            if (EchoToConsole)
                lock (Console.Out) Console.WriteLine(line);
            Output?.Invoke(line);
        }

        internal static string Hex(byte[] data) => data.Length == 0 ? "" : "0x" + BitConverter.ToString(data).Replace("-", " 0x");

        /// <summary>Takes bytes as they come from the serial line; returns the replies of the packets they complete.</summary>
        public byte[] Process(byte[] data, int count)
        {
            List<byte> replies = new List<byte>();
            lock (_sync)
            {
                long now = _clock.ElapsedMilliseconds;
                if (_input.Count > 0 && now - _lastInput > 500)
                {
                    Print("UsbI2CDevice: dropped an incomplete packet: " + Hex(_input.ToArray()));
                    _input.Clear();
                }
                _lastInput = now;
                _input.AddRange(new ArraySegment<byte>(data, 0, count));
                while (_input.Count > 0)
                {
                    byte first = _input[0];
                    // Only 0x55 packets, with a one-byte register address, and 0x5A packets are
                    // framed here. The real adapter also takes I2C packets that start with 0x53,
                    // 0x54 and 0x56, for devices without registers and for two-byte register
                    // addresses. This stub logs those as ignored bytes and drops them one byte at
                    // a time.
                    if (first != I2CCommand && first != AdapterCommand)
                    {
                        Print(string.Format("UsbI2CDevice: ignored byte 0x{0:X2}", first));
                        _input.RemoveAt(0);
                        continue;
                    }
                    int length = _input.Count < 4 ? 4 : first == I2CCommand && (_input[1] & 1) == 0 ? 4 + _input[3] : 4;
                    if (_input.Count < length)
                        break;
                    byte[] packet = _input.GetRange(0, length).ToArray();
                    _input.RemoveRange(0, length);
                    replies.AddRange(first == I2CCommand ? HandleI2C(packet) : HandleAdapter(packet));
                }
            }
            return replies.ToArray();
        }

        public byte[] Process(params byte[] data) => Process(data, data.Length);

        byte[] HandleI2C(byte[] packet)
        {
            byte address = (byte)(packet[1] & 0xFE);
            int register = packet[2], count = packet[3];
            Module module = address == 0 ? null : _modules.Find(m => m.Address == address);
            if ((packet[1] & 1) != 0)
            {
                byte[] reply = new byte[count];
                for (int i = 0; i < count; i++)
                    reply[i] = module == null ? (byte)0xFF : module.Read((register + i) & 0xFF);
                return reply;
            }
            byte[] data = packet[4..];
            if (address == 0)
                foreach (Module m in _modules.ToArray())
                {
                    if (m.ListensToGeneralCall)
                        m.Write(register, data);
                }
            else if (module != null)
                module.Write(register, data);
            else
                Print(string.Format("UsbI2CDevice: no module at 0x{0:X2} for a write of register {1}: {2}", address, register, Hex(data)));
            return new byte[] { (byte)(address == 0 || module != null ? 1 : 0) };
        }

        byte[] HandleAdapter(byte[] packet)
        {
            // Only adapter command 0x01, the revision, gets a real answer here. Every other 0x5A
            // command replies 0 and changes nothing. On the real adapter, further 0x5A commands
            // read and set its own I/O pins.
            byte reply = packet[1] == 0x01 ? Revision : (byte)0;
            Print(string.Format("UsbI2CDevice: adapter command 0x{0:X2} (0x{1:X2}, 0x{2:X2}) -> {3}{4}", packet[1], packet[2], packet[3],
                reply, packet[1] == 0x01 ? " (revision)" : " (unknown command)"));
            return new byte[] { reply };
        }

        /// <summary>Reads the settings file again and applies its readings to the modules, matched by their order in the file.</summary>
        public void ReloadSettings()
        {
            if (SettingsPath != null)
                LoadSettings(false);
        }

        void LoadSettings(bool create)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(SettingsPath);
            lock (_sync)
            {
                Revision = (byte)Int(doc.DocumentElement, "revision", Revision);
                int index = 0;
                foreach (XmlElement e in doc.DocumentElement.GetElementsByTagName("Module"))
                {
                    string type = e.GetAttribute("type").ToUpperInvariant();
                    Module m = create ? Module.Create(type) : index < _modules.Count ? _modules[index] : null;
                    if (create && m == null)
                        throw new InvalidDataException(SettingsPath + ": unknown module type '" + type + "'");
                    if (create)
                        m.Address = (byte)Int(e, "address", m.Address);
                    if (m != null && m.Type == type)
                        m.Load(e);
                    else
                        Print("UsbI2CDevice: settings reload: module " + index + " (" + type + ") does not match, skipped");
                    if (create)
                        Add(m);
                    index++;
                }
            }
            if (!create)
                Print("UsbI2CDevice: settings reloaded from " + SettingsPath);
        }

        static int Number(string s) => s.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
            ? int.Parse(s.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture)
            : (int)Math.Round(double.Parse(s, CultureInfo.InvariantCulture));

        /// <summary>An integer attribute, decimal or hex (0x..); def when absent.</summary>
        public static int Int(XmlElement e, string name, int def) => e.HasAttribute(name) ? Number(e.GetAttribute(name).Trim()) : def;

        public static double Double(XmlElement e, string name, double def) =>
            e.HasAttribute(name) ? double.Parse(e.GetAttribute(name), CultureInfo.InvariantCulture) : def;

        /// <summary>A list of integers separated by spaces or commas, copied into values (absent: unchanged).</summary>
        public static void Ints(XmlElement e, string name, int[] values)
        {
            string[] parts = e.GetAttribute(name).Split(new[] { ' ', ',', '\t', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < parts.Length && i < values.Length; i++)
                values[i] = Number(parts[i]);
        }

        #region Pseudo-terminal
        const string LibC = "libc";
        const int O_RDWR = 2, O_NOCTTY = 0x100, O_NONBLOCK = 0x800, TCSANOW = 0;
        const short POLLIN = 1;

        [StructLayout(LayoutKind.Sequential)]
        struct PollFd { public int fd; public short events, revents; }

        [DllImport(LibC, SetLastError = true)] static extern int posix_openpt(int flags);
        [DllImport(LibC, SetLastError = true)] static extern int grantpt(int fd);
        [DllImport(LibC, SetLastError = true)] static extern int unlockpt(int fd);
        [DllImport(LibC, SetLastError = true)] static extern int ptsname_r(int fd, byte[] buf, UIntPtr len);
        [DllImport(LibC, SetLastError = true)] static extern int open([MarshalAs(UnmanagedType.LPUTF8Str)] string path, int flags);
        [DllImport(LibC, SetLastError = true)] static extern int close(int fd);
        [DllImport(LibC, SetLastError = true)] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport(LibC, SetLastError = true)] static extern int tcsetattr(int fd, int actions, byte[] termios);
        [DllImport(LibC)] static extern void cfmakeraw(byte[] termios);
        [DllImport(LibC, SetLastError = true)] static extern int poll(ref PollFd fds, UIntPtr nfds, int timeout);
        [DllImport(LibC, SetLastError = true)] static extern IntPtr read(int fd, byte[] buf, UIntPtr count);
        [DllImport(LibC, SetLastError = true)] static extern IntPtr write(int fd, byte[] buf, UIntPtr count);

        static int Check(int result, string what)
        {
            if (result < 0)
                throw new IOException(what + " failed, errno " + Marshal.GetLastPInvokeError());
            return result;
        }

        void OpenPty(string linkPath)
        {
            _master = Check(posix_openpt(O_RDWR | O_NOCTTY | O_NONBLOCK), "posix_openpt");
            Check(grantpt(_master), "grantpt");
            Check(unlockpt(_master), "unlockpt");
            byte[] name = new byte[128];
            Check(ptsname_r(_master, name, (UIntPtr)name.Length), "ptsname");
            SlavePath = Encoding.ASCII.GetString(name, 0, Array.IndexOf(name, (byte)0));
            // Our own slave descriptor stays open so the master never reads EIO while the client closes and reopens.
            _slave = Check(open(SlavePath, O_RDWR | O_NOCTTY), "open " + SlavePath);
            byte[] termios = new byte[256];
            Check(tcgetattr(_slave, termios), "tcgetattr");
            cfmakeraw(termios);
            Check(tcsetattr(_slave, TCSANOW, termios), "tcsetattr");

            string full = Path.GetFullPath(linkPath);
            Directory.CreateDirectory(Path.GetDirectoryName(full));
            FileInfo existing = new FileInfo(full);
            if (existing.LinkTarget != null)
                existing.Delete();
            else if (existing.Exists)
                throw new IOException(full + " exists and is not a symbolic link");
            File.CreateSymbolicLink(full, SlavePath);
            LinkPath = full;
            Print("UsbI2CDevice: " + linkPath + " -> " + SlavePath);
        }

        void Run()
        {
            byte[] buffer = new byte[4096];
            long lastTick = _clock.ElapsedMilliseconds, lastCheck = lastTick;
            while (!_stop)
            {
                PollFd pfd = new PollFd { fd = _master, events = POLLIN };
                int ready = poll(ref pfd, (UIntPtr)1, 20);
                long n = ready > 0 && (pfd.revents & POLLIN) != 0 ? (long)read(_master, buffer, (UIntPtr)buffer.Length) : 0;
                if (n > 0)
                {
                    byte[] reply = Process(buffer, (int)n);
                    if (reply.Length > 0)
                        WriteAll(reply);
                }
                else if (ready > 0)
                    Thread.Sleep(20); // hang-up, error or nothing read: wait for the client
                long now = _clock.ElapsedMilliseconds;
                if (now - lastTick >= 100)
                {
                    lock (_sync)
                        foreach (Module m in _modules)
                            m.Tick((now - lastTick) / 1000.0);
                    lastTick = now;
                }
                if (SettingsPath != null && now - lastCheck >= 500)
                {
                    lastCheck = now;
                    CheckSettings();
                }
            }
        }

        void CheckSettings()
        {
            try
            {
                DateTime time = File.GetLastWriteTimeUtc(SettingsPath);
                if (time != _settingsTime)
                {
                    _settingsTime = time;
                    LoadSettings(false);
                }
            }
            catch (Exception e)
            {
                Print("UsbI2CDevice: settings not reloaded: " + e.Message);
            }
        }

        void WriteAll(byte[] data)
        {
            for (int done = 0, tries = 0; done < data.Length && !_stop; )
            {
                long n = (long)write(_master, data[done..], (UIntPtr)(data.Length - done));
                if (n > 0)
                    done += (int)n;
                else if (++tries > 100)
                {
                    Print("UsbI2CDevice: nobody reads the port, reply dropped");
                    return;
                }
                else
                    Thread.Sleep(10);
            }
        }
        #endregion

        public void Dispose()
        {
            _stop = true;
            if (_thread != null && _thread != Thread.CurrentThread)
                _thread.Join();
            _thread = null;
            if (LinkPath != null && new FileInfo(LinkPath).LinkTarget == SlavePath)
                File.Delete(LinkPath);
            LinkPath = null;
            if (_slave >= 0)
                close(_slave);
            if (_master >= 0)
                close(_master);
            _slave = _master = -1;
        }
    }
}
