/*
 * Lists bootloader command codes as enum values, where each member's number is the code.
 * PROGRAM_DEVICE and WRITE_FLASH share 0x05, so they compare equal.
 */
namespace ThermWin
{
    public enum BootLoaderCommands
    {
        UNLOCK_CONFIG = 0X03,
        PROGRAM_DEVICE = 0X05,
        WRITE_FLASH = 0X05,
        WRITE_DATA = 0X06,
        GET_DATA = 0X07,
        GET_BLID = 0X09,
        GET_BLID0 = 0X10,
        GET_BLID1 = 0X11,
        GET_BLID2 = 0X12,
        GET_BLID3 = 0X13,
        GET_BLID4 = 0X14,
        WRITE_EEPROM = 0x20,
        GET_EEPROM = 0x21,
        GET_ENCRYPTED_FF = 0Xff,
    }
}
