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
        /// <summary>When false, module actions are not written to the console (the Output event still fires).</summary>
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
            SettingsPath = settingsPath == null ? null : Path.GetFullPath(settingsPath);
            if (SettingsPath == null)
            {
                foreach (string type in Module.Types)
                    Add(Module.Create(type));
            }
            else
            {
                _settingsTime = File.GetLastWriteTimeUtc(SettingsPath);
                LoadSettings(true);
            }
        }

        /// <summary>A device without a pseudo-terminal: feed it bytes with Process.</summary>
        public static UsbI2CDevice Create(string settingsPath)
        {
            return new UsbI2CDevice(settingsPath);
        }

        /// <summary>Opens a pseudo-terminal, links linkPath to its slave and serves the adapter protocol until disposed.
        /// settingsPath null gives one module of each type with built-in readings.</summary>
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

        public IList<Module> Modules
        {
            get { lock (_sync) return _modules.ToArray(); }
        }

        /// <summary>The module answering at this (even) address, or null.</summary>
        public Module GetModule(byte address)
        {
            lock (_sync)
                return _modules.Find(m => m.Address == (address & 0xFE));
        }

        public T GetModule<T>(byte address) where T : Module
        {
            return GetModule(address) as T;
        }

        /// <summary>The first module of the given class, or null.</summary>
        public T GetModule<T>() where T : Module
        {
            lock (_sync)
                return (T)_modules.Find(m => m is T);
        }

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
            Action<string> output = Output;
            if (output != null)
                output(line);
        }

        #region Protocol
        /// <summary>Takes bytes as they come from the serial line and returns the replies of the packets they complete.</summary>
        public byte[] Process(byte[] data, int count)
        {
            List<byte> replies = new List<byte>();
            lock (_sync)
            {
                long now = _clock.ElapsedMilliseconds;
                if (_input.Count > 0 && count > 0 && now - _lastInput > 500)
                {
                    Print("UsbI2CDevice: dropped an incomplete packet: " + Hex(_input.ToArray()));
                    _input.Clear();
                }
                _lastInput = now;
                for (int i = 0; i < count; i++)
                    _input.Add(data[i]);
                while (_input.Count > 0)
                {
                    byte first = _input[0];
                    if (first != I2CCommand && first != AdapterCommand)
                    {
                        Print(string.Format("UsbI2CDevice: ignored byte 0x{0:X2}", first));
                        _input.RemoveAt(0);
                        continue;
                    }
                    if (_input.Count < 4)
                        break;
                    int length = 4;
                    if (first == I2CCommand && (_input[1] & 1) == 0)
                        length += _input[3];
                    if (_input.Count < length)
                        break;
                    byte[] packet = _input.GetRange(0, length).ToArray();
                    _input.RemoveRange(0, length);
                    replies.AddRange(first == I2CCommand ? HandleI2C(packet) : HandleAdapter(packet));
                }
            }
            return replies.ToArray();
        }

        public byte[] Process(params byte[] data)
        {
            return Process(data, data.Length);
        }

        byte[] HandleI2C(byte[] packet)
        {
            byte address = (byte)(packet[1] & 0xFE);
            int register = packet[2], count = packet[3];
            if ((packet[1] & 1) != 0)
            {
                byte[] reply = new byte[count];
                Module module = address == 0 ? null : _modules.Find(m => m.Address == address);
                for (int i = 0; i < count; i++)
                    reply[i] = module == null ? (byte)0xFF : module.Read((register + i) & 0xFF);
                return reply;
            }
            byte[] data = new byte[count];
            Array.Copy(packet, 4, data, 0, count);
            if (address == 0)
            {
                foreach (Module m in _modules.ToArray())
                    if (m.ListensToGeneralCall)
                        m.Write(register, data);
                return new byte[] { 1 };
            }
            Module target = _modules.Find(m => m.Address == address);
            if (target == null)
            {
                Print(string.Format("UsbI2CDevice: no module at 0x{0:X2} for a write of register {1}: {2}", address, register, Hex(data)));
                return new byte[] { 0 };
            }
            target.Write(register, data);
            return new byte[] { 1 };
        }

        byte[] HandleAdapter(byte[] packet)
        {
            byte reply = packet[1] == 0x01 ? Revision : (byte)0;
            Print(string.Format("UsbI2CDevice: adapter command 0x{0:X2} (0x{1:X2}, 0x{2:X2}) -> {3}{4}", packet[1], packet[2], packet[3],
                reply, packet[1] == 0x01 ? " (revision)" : " (unknown command)"));
            return new byte[] { reply };
        }

        internal static string Hex(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in data)
                sb.AppendFormat("{0}0x{1:X2}", sb.Length > 0 ? " " : "", b);
            return sb.ToString();
        }
        #endregion

        #region Settings
        /// <summary>Reads the settings file again and applies the readings to the modules, matched by their order in the file.</summary>
        public void ReloadSettings()
        {
            if (SettingsPath != null)
                LoadSettings(false);
        }

        void LoadSettings(bool create)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(SettingsPath);
            XmlElement root = doc.DocumentElement;
            lock (_sync)
            {
                Revision = (byte)Int(root, "revision", Revision);
                int index = 0;
                foreach (XmlNode node in root.ChildNodes)
                {
                    XmlElement e = node as XmlElement;
                    if (e == null || e.Name != "Module")
                        continue;
                    string type = e.GetAttribute("type").ToUpperInvariant();
                    if (create)
                    {
                        Module m = Module.Create(type);
                        if (m == null)
                            throw new InvalidDataException(SettingsPath + ": unknown module type '" + type + "'");
                        m.Address = (byte)Int(e, "address", m.Address);
                        m.Load(e);
                        Add(m);
                    }
                    else if (index < _modules.Count && _modules[index].Type == type)
                        _modules[index].Load(e);
                    else
                        Print("UsbI2CDevice: settings reload: module " + index + " (" + type + ") does not match, skipped");
                    index++;
                }
            }
            if (!create)
                Print("UsbI2CDevice: settings reloaded from " + SettingsPath);
        }

        void CheckSettings()
        {
            try
            {
                DateTime time = File.GetLastWriteTimeUtc(SettingsPath);
                if (time == _settingsTime)
                    return;
                _settingsTime = time;
                LoadSettings(false);
            }
            catch (Exception e)
            {
                Print("UsbI2CDevice: settings not reloaded: " + e.Message);
            }
        }

        /// <summary>An integer attribute, decimal or hex (0x..), or def when absent.</summary>
        public static int Int(XmlElement e, string name, int def)
        {
            string s = e.GetAttribute(name).Trim();
            if (s.Length == 0)
                return def;
            if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return int.Parse(s.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return (int)Math.Round(double.Parse(s, CultureInfo.InvariantCulture));
        }

        public static double Double(XmlElement e, string name, double def)
        {
            string s = e.GetAttribute(name).Trim();
            return s.Length == 0 ? def : double.Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>A list of integers separated by spaces or commas, copied into values (absent: unchanged).</summary>
        public static void Ints(XmlElement e, string name, int[] values)
        {
            string[] parts = e.GetAttribute(name).Split(new char[] { ' ', ',', '\t', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < parts.Length && i < values.Length; i++)
                values[i] = parts[i].StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                    ? int.Parse(parts[i].Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture)
                    : int.Parse(parts[i], CultureInfo.InvariantCulture);
        }
        #endregion

        #region Pseudo-terminal
        const string LibC = "libc";
        const int O_RDWR = 2, O_NOCTTY = 0x100, O_NONBLOCK = 0x800, TCSANOW = 0, EINTR = 4, EAGAIN = 11;
        const short POLLIN = 1;

        [StructLayout(LayoutKind.Sequential)]
        struct PollFd
        {
            public int fd;
            public short events, revents;
        }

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

        static void Check(int result, string what)
        {
            if (result < 0)
                throw new IOException(what + " failed, errno " + Marshal.GetLastPInvokeError());
        }

        void OpenPty(string linkPath)
        {
            _master = posix_openpt(O_RDWR | O_NOCTTY | O_NONBLOCK);
            Check(_master, "posix_openpt");
            Check(grantpt(_master), "grantpt");
            Check(unlockpt(_master), "unlockpt");
            byte[] name = new byte[128];
            Check(ptsname_r(_master, name, (UIntPtr)name.Length), "ptsname");
            SlavePath = Encoding.ASCII.GetString(name, 0, Array.IndexOf(name, (byte)0));
            // Our own slave descriptor stays open so the master never reads EIO while the client closes and reopens.
            _slave = open(SlavePath, O_RDWR | O_NOCTTY);
            Check(_slave, "open " + SlavePath);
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
                int r = poll(ref pfd, (UIntPtr)1, 20);
                if (r > 0 && (pfd.revents & POLLIN) != 0)
                {
                    long n = (long)read(_master, buffer, (UIntPtr)buffer.Length);
                    if (n > 0)
                    {
                        byte[] reply = Process(buffer, (int)n);
                        if (reply.Length > 0)
                            WriteAll(reply);
                    }
                    else if (n < 0 && Marshal.GetLastPInvokeError() != EAGAIN && Marshal.GetLastPInvokeError() != EINTR)
                        Thread.Sleep(20);
                }
                else if (r > 0)
                    Thread.Sleep(20); // hang-up or error without data: wait for the client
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

        void WriteAll(byte[] data)
        {
            int done = 0, tries = 0;
            while (done < data.Length && !_stop)
            {
                byte[] rest = done == 0 ? data : data[done..];
                long n = (long)write(_master, rest, (UIntPtr)rest.Length);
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
            if (LinkPath != null)
            {
                FileInfo link = new FileInfo(LinkPath);
                if (link.LinkTarget == SlavePath)
                    link.Delete();
                LinkPath = null;
            }
            if (_slave >= 0)
                close(_slave);
            if (_master >= 0)
                close(_master);
            _slave = _master = -1;
        }
    }
}
