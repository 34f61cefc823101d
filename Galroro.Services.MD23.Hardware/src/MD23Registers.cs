namespace Galroro.Services.MD23.Hardware
{
    /// <summary>
    /// Registers of the MD23 Dual motor robot drive controller
    /// </summary>
    public static class MD23Registers
    {
        /// <summary>
        /// Address of the register controlling speed of motor 1
        /// </summary>
        public static readonly byte SPEED1 = 0;

        /// <summary>
        /// Address of the register controlling speed of motor 2 or turn direction
        /// The mode of locomotion of the device is controled by the Mode register
        /// </summary>
        public static readonly byte SPEED2ORTURN = 1;

        /// <summary>
        /// Address of the 1st 8bit register of encoder 1
        /// </summary>
        public static readonly byte ENC1A = 2;

        /// <summary>
        /// Address of the 2nd 8bit register of encoder 1
        /// </summary>
        public static readonly byte ENC1B = 3;

        /// <summary>
        /// Address of the 3rd 8bit register of encoder 1
        /// </summary>
        public static readonly byte ENC1C = 4;

        /// <summary>
        /// Address of the 4th 8bit register of encoder 1
        /// </summary>
        public static readonly byte ENC1D = 5;

        /// <summary>
        /// Address of the 1st 8bit register of encoder 2
        /// </summary>
        public static readonly byte ENC2A = 6;

        /// <summary>
        /// Address of the 2nd 8bit register of encoder 2
        /// </summary>
        public static readonly byte ENC2B = 7;

        /// <summary>
        /// Address of the 3rd 8bit register of encoder 2
        /// </summary>
        public static readonly byte ENC2C = 8;

        /// <summary>
        /// Address of the 4th 8bit register of encoder 2
        /// </summary>
        public static readonly byte ENC2D = 9;

        /// <summary>
        /// Address of the register reporting battery voltage
        /// </summary>
        public static readonly byte BATTERY_VOLTS = 10;

        /// <summary>
        /// Address of the register reporting current flowing into motor 1
        /// </summary>
        public static readonly byte MOTOR1_CURRENT = 11;

        /// <summary>
        /// Address of the register reporting current flowing into motor 2
        /// </summary>
        public static readonly byte MOTOR2_CURRENT = 12;

        /// <summary>
        /// Address of the register reporting the revision of the software 
        /// currently programmed into the device
        /// </summary>
        public static readonly byte SOFTWARE_REVISION = 13;

        /// <summary>
        /// Address of the register storing the acceleration rate of the motors
        /// </summary>
        public static readonly byte ACCELERATION_RATE = 14;

        /// <summary>
        /// Address of the register controlling mode of locomotion of the robot.
        /// See MD23Modes for details.
        /// </summary>
        public static readonly byte MODE = 15;

        /// <summary>
        /// Address of the register enabling users to reset encoders
        /// This register becomes active only when the some commands
        /// are written into it.
        /// </summary>
        public static readonly byte COMMAND = 16;

    }
}
