/*
 * Byte-valued register addresses and command codes for a GPIO device. Separate read and write
 * register maps number from 0 and give their shared names the same values, 3 to 7.
 */
namespace Galroro.Services.GPIO14.Hardware
{
    internal enum GPIOReadResgisters : byte
    {
        SOFTWARE_REVISION_NUMBER = 0,
        RESULT_HIGH,
        RESULT_LOW,
        AD_CONTROL,
        PORT_A,
        PORT_B,
        PWM,
        I2C_ADDRESS_CHANGE
    }


    internal enum GPIOWriteResgisters : byte
    {
        COMMAND,
        PORT_A_MASK,
        PORT_B_MASK,
        AD_CONTROL,
        PORT_A,
        PORT_B,
        PWM,
        I2C_ADDRESS_CHANGE
    }


    internal enum GPIOCommands : byte
    {
        /// <summary>
        /// Numbering starts at 3, so GET_AD0 through GET_AD4 take the values 3 to 7.
        /// </summary>
        GET_AD0 = 3,
        GET_AD1,
        GET_AD2,
        GET_AD3,
        GET_AD4
    }

}
