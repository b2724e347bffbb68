/*
 * Integer status codes grouped into separate numeric ranges by the stage they report; the class
 * holds only constants, so callers compare results against them directly.
 */
namespace LiveUpdateUI
{
    public class ReturnCodes
    {
        public const int ENABLE_BOOTLOADER_MODE_FAILED = 1;
        public const int CAN_NOT_GET_HANDLE = 2;         

        /// <summary>
        /// Bootloader block results take 16 to 19 and app block results take 32 to 35, so the two
        /// ranges never overlap.
        /// </summary>
        public const int BOOTLOADER_BLOCK_ERASE_FAILED = 16;
        public const int BOOTLOADER_BLOCK_WRITE_TO_FLASH_FAILED = 17;
        public const int BOOTLOADER_BLOCK_TIME_OUT = 18;
        public const int BOOTLOADER_BLOCK_OK = 19;

        public const int APP_BLOCK_ERASE_FAILED = 32;
        public const int APP_BLOCK_WRITE_TO_FLASH_FAILED = 33;
        public const int APP_BLOCK_TIME_OUT = 34;
        public const int APP_BLOCK_OK = 35;

        /// <summary>
        /// Command errors sit at 0xE0 (224) and 0xF0 (240) and up, below the 251 to 254 codes that
        /// follow.
        /// </summary>
        public const int BOOTLOADER_BLOCK_ERASE_CMD_ERROR = 0xE0;
        public const int BOOTLOADER_BLOCK_WRITE_TO_FLASH_CMD_ERROR = 0xE1;
        public const int APP_BLOCK_ERASE_CMD_ERROR = 0xF0;
        public const int APP_BLOCK_WRITE_TO_FLASH_CMD_ERROR = 0xF1;

        public const int EXIT = 0;

        public const int APP_MB_OK = 254;
        public const int APP_MB_NO = 253;
        public const int APP_PROGRESS_FINISH = 252;
        public const int APP_TRY_AGAIN = 251;
        public const int INSTALLING = 0x30;
    }
}
