// Stand-in: simulated I2C modules (compass, I/O, LCD, motor and servo controllers, speech, sonars, thermopile) behind
// the simulated adapter, modelled on how the project's hardware services read and write their registers.
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace UsbI2C
{
    /// <summary>One module on the bus: 256 byte registers; the registers a module defines are computed by its class.</summary>
    public abstract class Module
    {
        public static readonly string[] Types = { "GPIO14", "MD23", "CMPS03", "SD21", "SP03", "LCD03", "TPA81", "SRF08", "SRF235" };

        public readonly string Type;
        /// <summary>Even 8-bit bus address (the write address).</summary>
        public byte Address;
        /// <summary>Software revision (register 0 on most modules).</summary>
        public byte Revision;
        /// <summary>Register file for the registers a module does not define (0 by default).</summary>
        public readonly byte[] Registers = new byte[256];
        internal UsbI2CDevice Device;
        readonly List<string> _log = new List<string>();
        int _changeStep;

        protected Module(string type, byte address, byte revision)
        {
            Type = type;
            Address = address;
            Revision = revision;
        }

        public static Module Create(string type) => type.ToUpperInvariant() switch
        {
            "CMPS03" => new Cmps03(), "GPIO14" => new Gpio14(), "LCD03" => new Lcd03(),
            "MD23" => new Md23(), "SD21" => new Sd21(), "SP03" => new Sp03(),
            "SRF08" => new Srf08(), "SRF235" => new Srf235(), "TPA81" => new Tpa81(),
            _ => null,
        };

        /// <summary>True when the module takes writes to the general-call address 0.</summary>
        public virtual bool ListensToGeneralCall => false;

        public virtual byte Read(int register) => register == 0 ? Revision : Registers[register];

        /// <summary>A write of data from register on (the register pointer increments per byte).</summary>
        public virtual void Write(int register, byte[] data)
        {
            for (int i = 0; i < data.Length; i++)
                Registers[(register + i) & 0xFF] = data[i];
            Print("register " + register + " written: " + UsbI2CDevice.Hex(data));
        }

        public virtual void Tick(double seconds) { }

        /// <summary>Reading values from a settings element; absent attributes leave values unchanged.</summary>
        public virtual void Load(XmlElement e) => Revision = (byte)UsbI2CDevice.Int(e, "revision", Revision);

        /// <summary>The lines printed for this module, oldest first (the last 500).</summary>
        public string[] GetLog() { lock (_log) return _log.ToArray(); }

        public string LastLog { get { lock (_log) return _log.Count == 0 ? null : _log[_log.Count - 1]; } }

        protected void Print(string text)
        {
            string line = string.Format("{0} at 0x{1:X2} {2}", Type, Address, text);
            lock (_log)
            {
                _log.Add(line);
                if (_log.Count > 500)
                    _log.RemoveAt(0);
            }
            Device?.Print(line);
        }

        /// <summary>The address change sequence on the command register: 0xA0, 0xAA, 0xA5, new address.
        /// Returns true when the byte belonged to it.</summary>
        protected bool AddressChange(byte value)
        {
            if (_changeStep == 3)
            {
                _changeStep = 0;
                if (value == 0 || (value & 1) != 0)
                    Print(string.Format("address change to 0x{0:X2} refused (not an even address)", value));
                else
                {
                    Print(string.Format("moves to address 0x{0:X2}", value));
                    Address = value;
                }
                return true;
            }
            _changeStep = value == 0xA0 ? 1 : (_changeStep == 1 && value == 0xAA) ? 2 : (_changeStep == 2 && value == 0xA5) ? 3 : 0;
            if (_changeStep != 0)
                Print(string.Format("address change sequence: 0x{0:X2}", value));
            return _changeStep != 0;
        }

        protected static byte Clamp(double value, int min, int max) => (byte)Math.Max(min, Math.Min(max, (int)Math.Round(value)));

        public override string ToString() => string.Format("{0} at 0x{1:X2}", Type, Address);
    }

    /// <summary>Compass: 0 revision, 1 bearing 0..255, 2-3 bearing in tenths of a degree (high byte first), 0x0C/0x0D read 0.</summary>
    public class Cmps03 : Module
    {
        public double Bearing = 123.4;

        public Cmps03() : base("CMPS03", 0xC0, 14) { }

        int Tenths => (int)Math.Round((Bearing % 360 + 360) % 360 * 10) % 3600;

        public override byte Read(int register) => register switch
        {
            0 => Revision, 1 => (byte)(Tenths * 256 / 3600), 2 => (byte)(Tenths >> 8), 3 => (byte)Tenths,
            0x0C or 0x0D => 0, _ => Registers[register],
        };

        public override void Load(XmlElement e) { base.Load(e); Bearing = UsbI2CDevice.Double(e, "bearing", Bearing); }
    }

    /// <summary>I/O module. Read: 0 revision, 1-2 analogue result (high, low), 3 AD control, 4 port A, 5 port B, 6 PWM.
    /// Write: 0 command (3+n converts analogue input n), 1-2 port masks, 3 AD control, 4-5 port outputs, 6 PWM.</summary>
    public class Gpio14 : Module
    {
        static readonly string[] WriteNames = { "command", "port A mask", "port B mask", "AD control", "port A", "port B", "PWM", "address change" };
        /// <summary>Input readings of the two ports (reads of registers 4 and 5).</summary>
        public byte PortA = 0x35, PortB = 0x0C;
        /// <summary>Analogue inputs 0..4, 0..1023.</summary>
        public readonly int[] Analogue = { 100, 250, 512, 768, 1023 };
        /// <summary>What the module was told.</summary>
        public byte PortAMask, PortBMask, AdControl, PortAOutput, PortBOutput, Pwm;
        public int LastConversion = -1;
        int _result;

        public Gpio14() : base("GPIO14", 0x40, 4) { }

        public override byte Read(int register) => register switch
        {
            0 => Revision, 1 => (byte)(_result >> 8), 2 => (byte)_result, 3 => AdControl,
            4 => PortA, 5 => PortB, 6 => Pwm, _ => Registers[register],
        };

        public override void Write(int register, byte[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                int r = (register + i) & 0xFF;
                byte b = data[i];
                if (r == 0 && b >= 3 && b <= 7)
                {
                    LastConversion = b - 3;
                    _result = Math.Max(0, Math.Min(1023, Analogue[b - 3]));
                    Print("converts analogue input " + (b - 3) + ": " + _result);
                    continue;
                }
                switch (r)
                {
                    case 1: PortAMask = b; break;
                    case 2: PortBMask = b; break;
                    case 3: AdControl = b; break;
                    case 4: PortAOutput = b; break;
                    case 5: PortBOutput = b; break;
                    case 6: Pwm = b; break;
                    default: Registers[r] = b; break;
                }
                Print(string.Format("{0} = 0x{1:X2}", r < WriteNames.Length ? WriteNames[r] : "register " + r, b));
            }
        }

        public override void Load(XmlElement e)
        {
            base.Load(e);
            PortA = (byte)UsbI2CDevice.Int(e, "portA", PortA);
            PortB = (byte)UsbI2CDevice.Int(e, "portB", PortB);
            UsbI2CDevice.Ints(e, "analogue", Analogue);
        }
    }

    /// <summary>4x20 text display; text and control codes are all written to register 0.</summary>
    public class Lcd03 : Module
    {
        public const int Rows = 4, Columns = 20, TabSize = 4;
        readonly char[][] _screen = new char[Rows][];
        public int CursorRow, CursorColumn;
        public bool Backlight;
        /// <summary>Custom characters 128..135: eight pixel rows each.</summary>
        public readonly Dictionary<int, byte[]> CustomChars = new Dictionary<int, byte[]>();
        List<byte> _define;

        public Lcd03() : base("LCD03", 0xC6, 3) => Clear();

        /// <summary>The screen lines (custom characters appear as chars 128..135).</summary>
        public string[] Lines { get { lock (_screen) return Array.ConvertAll(_screen, row => new string(row)); } }

        public string ScreenText => string.Join("\n", Lines);

        void Clear()
        {
            lock (_screen)
                for (int r = 0; r < Rows; r++)
                    _screen[r] = new string(' ', Columns).ToCharArray();
            CursorRow = CursorColumn = 0;
        }

        public override void Write(int register, byte[] data)
        {
            if (register != 0)
            {
                base.Write(register, data);
                return;
            }
            List<string> told = new List<string>();
            StringBuilder text = new StringBuilder();
            foreach (byte b in data)
            {
                string action = Put(b);
                if (action == null)
                    text.Append(b < 128 ? (char)b : '#');
                if (action == null || action.Length == 0)
                    continue;
                if (text.Length > 0)
                    told.Add("text \"" + text + "\"");
                text.Clear();
                told.Add(action);
            }
            if (text.Length > 0)
                told.Add("text \"" + text + "\"");
            StringBuilder sb = new StringBuilder(string.Join(", ", told));
            foreach (string line in Lines)
                sb.Append("\n  |").Append(Array.ConvertAll(line.ToCharArray(), c => c >= (char)128 ? '#' : c)).Append('|');
            Print(sb.ToString());
        }

        void NewLine()
        {
            CursorColumn = 0;
            CursorRow = (CursorRow + 1) % Rows;
        }

        /// <summary>Handles one byte: null for a character put on the screen, "" inside a definition, else what was done.</summary>
        string Put(byte b)
        {
            if (_define != null)
            {
                _define.Add(b);
                if (_define.Count < 9)
                    return "";
                int code = _define[0];
                CustomChars[code] = _define.GetRange(1, 8).ToArray();
                _define = null;
                return "custom character " + code + " = " + UsbI2CDevice.Hex(CustomChars[code]);
            }
            switch (b)
            {
                case 0x0C: Clear(); return "clear screen";
                case 0x0D: NewLine(); return "new line";
                case 0x0A: CursorRow = (CursorRow + 1) % Rows; return "cursor down";
                case 0x0B: CursorRow = (CursorRow + Rows - 1) % Rows; return "cursor up";
                case 0x09:
                    CursorColumn = (CursorColumn / TabSize + 1) * TabSize;
                    if (CursorColumn >= Columns)
                        NewLine();
                    return "tab";
                case 0x13: Backlight = true; return "backlight on";
                case 0x14: Backlight = false; return "backlight off";
                case 0x1B: _define = new List<byte>(); return "";
            }
            if ((b < 0x20 || b >= 0x7F) && (b < 128 || b > 135))
                return string.Format("byte 0x{0:X2} ignored", b);
            lock (_screen)
                _screen[CursorRow][CursorColumn] = (char)b;
            if (++CursorColumn == Columns)
                NewLine();
            return null;
        }
    }

    /// <summary>Dual motor controller: 0-1 speeds, 2-5 and 6-9 encoders (big-endian), 10 battery x10, 11-12 currents,
    /// 13 revision, 14 acceleration, 15 mode, 16 command.</summary>
    public class Md23 : Module
    {
        public byte Speed1 = 128, Speed2 = 128, Mode, Acceleration = 5, LastCommand;
        public bool SpeedRegulation = true, MotorTimeout = true;
        public double BatteryVolts = 12.1;
        public byte Current1 = 12, Current2 = 15;
        double _encoder1, _encoder2;

        public Md23() : base("MD23", 0xB0, 6) { }

        public int Encoder1 { get => (int)_encoder1; set => _encoder1 = value; }
        public int Encoder2 { get => (int)_encoder2; set => _encoder2 = value; }

        public override byte Read(int register) => register switch
        {
            0 => Speed1, 1 => Speed2,
            >= 2 and <= 5 => (byte)(Encoder1 >> (8 * (5 - register))),
            >= 6 and <= 9 => (byte)(Encoder2 >> (8 * (9 - register))),
            10 => Clamp(BatteryVolts * 10, 0, 254), 11 => Current1, 12 => Current2,
            13 => Revision, 14 => Acceleration, 15 => Mode, _ => Registers[register],
        };

        public override void Write(int register, byte[] data)
        {
            List<string> told = new List<string>();
            for (int i = 0; i < data.Length; i++)
            {
                int r = (register + i) & 0xFF;
                byte b = data[i];
                switch (r)
                {
                    case 0: Speed1 = b; told.Add("speed1 = " + b); break;
                    case 1: Speed2 = b; told.Add((Mode >= 2 ? "turn = " : "speed2 = ") + b); break;
                    case 14: Acceleration = b; told.Add("acceleration rate = " + b); break;
                    case 15: Mode = b; told.Add("mode = " + b); break;
                    case 16: LastCommand = b; told.Add(Command(b)); break;
                    default: Registers[r] = b; told.Add(string.Format("register {0} = 0x{1:X2}", r, b)); break;
                }
            }
            Print(string.Join(", ", told));
        }

        string Command(byte b)
        {
            switch (b)
            {
                case 0x20: _encoder1 = _encoder2 = 0; return "reset encoders";
                case 0x30: SpeedRegulation = false; return "speed regulation off";
                case 0x31: SpeedRegulation = true; return "speed regulation on";
                case 0x32: MotorTimeout = false; return "motor timeout off";
                case 0x33: MotorTimeout = true; return "motor timeout on";
                default: return string.Format("unknown command 0x{0:X2}", b);
            }
        }

        /// <summary>Signed drive of each motor, -128..127, from the speed registers as the mode (0..3) reads them.</summary>
        public void MotorDrive(out int motor1, out int motor2)
        {
            bool signed = Mode == 1 || Mode == 3;
            int a = signed ? (sbyte)Speed1 : Speed1 - 128, b = signed ? (sbyte)Speed2 : Speed2 - 128;
            motor1 = Mode >= 2 ? Math.Max(-128, Math.Min(127, a + b)) : a;
            motor2 = Mode >= 2 ? Math.Max(-128, Math.Min(127, a - b)) : b;
        }

        public override void Tick(double seconds)
        {
            MotorDrive(out int m1, out int m2);
            // Every 100 ms an encoder moves by drive/8 counts.
            _encoder1 += m1 / 8.0 * seconds / 0.1;
            _encoder2 += m2 / 8.0 * seconds / 0.1;
        }

        public override void Load(XmlElement e)
        {
            base.Load(e);
            BatteryVolts = UsbI2CDevice.Double(e, "battery", BatteryVolts);
            Current1 = (byte)UsbI2CDevice.Int(e, "current1", Current1);
            Current2 = (byte)UsbI2CDevice.Int(e, "current2", Current2);
        }
    }

    /// <summary>21-servo controller: servo i speed at 3i, position low/high at 3i+1, 3i+2; 64 revision, 65 battery / 0.039 V.</summary>
    public class Sd21 : Module
    {
        public const int Servos = 21;
        public readonly int[] Speed = new int[Servos], Position = new int[Servos];
        public double BatteryVolts = 7.2;

        public Sd21() : base("SD21", 0xC2, 2) { }

        public override byte Read(int register) => register switch
        {
            < Servos * 3 => (register % 3) switch
            {
                0 => (byte)Speed[register / 3], 1 => (byte)Position[register / 3], _ => (byte)(Position[register / 3] >> 8),
            },
            64 => Revision, 65 => Clamp(BatteryVolts / 0.039, 0, 255), _ => Registers[register],
        };

        public override void Write(int register, byte[] data)
        {
            SortedSet<int> told = new SortedSet<int>();
            for (int k = 0; k < data.Length; k++)
            {
                int r = (register + k) & 0xFF, i = r / 3;
                if (r >= Servos * 3)
                    base.Write(r, new byte[] { data[k] });
                else if (r % 3 == 0)
                    Speed[i] = data[k];
                else if (r % 3 == 1)
                    Position[i] = (Position[i] & 0xFF00) | data[k];
                else
                    Position[i] = (Position[i] & 0xFF) | (data[k] << 8);
                if (r < Servos * 3)
                    told.Add(i);
            }
            foreach (int i in told)
                Print("servo " + i + " speed " + Speed[i] + " position " + Position[i]);
        }

        public override void Load(XmlElement e) { base.Load(e); BatteryVolts = UsbI2CDevice.Double(e, "battery", BatteryVolts); }
    }

    /// <summary>Speech module: register 0 takes 0 + (volume, rate, pitch, text..., 0) to load, 0x40 to speak, 1..30 for a phrase.</summary>
    public class Sp03 : Module
    {
        public int Volume, Rate, Pitch, LastPhrase, SpokenCount;
        public string LastText;
        readonly List<byte> _buffer = new List<byte>();

        public Sp03() : base("SP03", 0xC4, 5) { }

        public override void Write(int register, byte[] data)
        {
            if (register != 0 || data.Length == 0)
                base.Write(register, data);
            else if (data[0] == 0)
            {
                // A buffer already holding a terminated text starts afresh; otherwise the text continues.
                if (_buffer.Count >= 3 && _buffer.IndexOf(0, 3) >= 0)
                    _buffer.Clear();
                _buffer.AddRange(new ArraySegment<byte>(data, 1, data.Length - 1));
                Print("loads " + (data.Length - 1) + " bytes");
            }
            else if (data[0] == 0x40 && _buffer.Count < 3)
                Print("told to speak an empty buffer");
            else if (data[0] == 0x40)
            {
                Volume = _buffer[0];
                Rate = _buffer[1];
                Pitch = _buffer[2];
                int end = _buffer.IndexOf(0, 3);
                LastText = Encoding.ASCII.GetString(_buffer.GetRange(3, (end < 0 ? _buffer.Count : end) - 3).ToArray());
                SpokenCount++;
                _buffer.Clear();
                Print(string.Format("says '{0}' (volume {1}, rate {2}, pitch {3})", LastText, Volume, Rate, Pitch));
            }
            else if (data[0] <= 30)
            {
                LastPhrase = data[0];
                SpokenCount++;
                Print("says phrase " + data[0]);
            }
            else
                Print(string.Format("unknown command 0x{0:X2}", data[0]));
        }
    }

    /// <summary>Sonar base: command register 0 (0x50 inches, 0x51 cm, 0x52 us; or the address change sequence), the
    /// result in registers 2-3, high byte first.</summary>
    public abstract class Sonar : Module
    {
        /// <summary>Reading in cm used at the next ranging.</summary>
        public int Range;
        /// <summary>What the last ranging put in registers 2-3 (in the unit asked for).</summary>
        public int MeasuredRange;
        public byte LastCommand;
        public int Rangings;

        protected Sonar(string type, byte address, byte revision, int range) : base(type, address, revision) => Range = MeasuredRange = range;

        protected void Command(byte b)
        {
            if (AddressChange(b))
                return;
            LastCommand = b;
            if (b < 0x50 || b > 0x52)
            {
                Print(string.Format("unknown command 0x{0:X2}", b));
                return;
            }
            double value = b == 0x50 ? Range / 2.54 : b == 0x52 ? Range * 58.0 : Range;
            MeasuredRange = Math.Max(0, Math.Min(0xFFFF, (int)Math.Round(value)));
            Rangings++;
            Ranged();
            Print(string.Format("ranges {0} {1}{2}", MeasuredRange, b == 0x50 ? "in" : b == 0x52 ? "us" : "cm", Extra));
        }

        protected virtual void Ranged() { }
        protected virtual string Extra => "";

        public override void Load(XmlElement e)
        {
            base.Load(e);
            Range = UsbI2CDevice.Int(e, "range", Range);
            if (Rangings == 0)
                MeasuredRange = Range;
        }
    }

    /// <summary>Sonar with light sensor: read 0 revision, 1 light, 2-3 first echo; writes to 1 and 2 set max gain and
    /// range (kept apart from the readings). Listens to the general call.</summary>
    public class Srf08 : Sonar
    {
        /// <summary>Light reading (0..254) used at the next ranging, and what the last ranging measured.</summary>
        public int Light = 120, MeasuredLight = 120;
        /// <summary>What the module was told.</summary>
        public byte Gain = 31, MaxRange = 255;

        public Srf08() : base("SRF08", 0xE0, 10, 57) { }

        public override bool ListensToGeneralCall => true;

        // Light never reads 0x80 (the SRF02/SRF10 scan test) nor 0xFF (nothing there).
        public override byte Read(int register) => register switch
        {
            0 => Revision, 1 => MeasuredLight == 0x80 ? (byte)0x81 : Clamp(MeasuredLight, 0, 0xFE),
            2 => (byte)(MeasuredRange >> 8), 3 => (byte)MeasuredRange, _ => Registers[register],
        };

        public override void Write(int register, byte[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                int r = (register + i) & 0xFF;
                if (r == 0)
                    Command(data[i]);
                else if (r == 1)
                    Print("max gain = " + (Gain = data[i]));
                else if (r == 2)
                    Print("range = " + (MaxRange = data[i]));
                else
                    base.Write(r, new byte[] { data[i] });
            }
        }

        protected override void Ranged() => MeasuredLight = Light;
        protected override string Extra => " (light " + Light + ")";

        public override void Load(XmlElement e)
        {
            base.Load(e);
            Light = UsbI2CDevice.Int(e, "light", Light);
            if (Rangings == 0)
                MeasuredLight = Light;
        }
    }

    /// <summary>Sonar: read 0 revision, 1 0x80, 2-3 range (high byte first), 4 0xFF.</summary>
    public class Srf235 : Sonar
    {
        public Srf235() : base("SRF235", 0xE2, 6, 35) { }

        public override byte Read(int register) => register switch
        {
            0 => Revision, 1 => 0x80, 2 => (byte)(MeasuredRange >> 8), 3 => (byte)MeasuredRange, 4 => 0xFF, _ => Registers[register],
        };

        public override void Write(int register, byte[] data)
        {
            if (register == 0 && data.Length == 1)
                Command(data[0]);
            else
                base.Write(register, data);
        }
    }

    /// <summary>Thermopile array: read 0 revision, 1 ambient, 2-9 pixels (deg C); write 0 servo position 0..31 (or the
    /// address change sequence), 1 servo range.</summary>
    public class Tpa81 : Module
    {
        public int Ambient = 21;
        public readonly int[] Pixels = { 20, 22, 24, 35, 26, 27, 28, 30 };
        public int ServoPosition, ServoRange;

        public Tpa81() : base("TPA81", 0xD0, 6) { }

        public override byte Read(int register) => register switch
        {
            0 => Revision, 1 => Clamp(Ambient, 0, 255), >= 2 and <= 9 => Clamp(Pixels[register - 2], 0, 255), _ => Registers[register],
        };

        public override void Write(int register, byte[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                int r = (register + i) & 0xFF;
                byte b = data[i];
                if (r == 0 && AddressChange(b))
                    continue;
                if (r == 0 && b <= 31)
                    Print("servo position = " + (ServoPosition = b));
                else if (r == 0)
                    Print("servo position " + b + " out of range (0..31), ignored");
                else if (r == 1)
                    Print("servo range = " + (ServoRange = b));
                else
                    base.Write(r, new byte[] { b });
            }
        }

        public override void Load(XmlElement e)
        {
            base.Load(e);
            Ambient = UsbI2CDevice.Int(e, "ambient", Ambient);
            UsbI2CDevice.Ints(e, "pixels", Pixels);
        }
    }
}
