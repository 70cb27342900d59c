/*
 * Single-character codes for device types, from site and controller to camera and graphic map; the
 * struct holds only constants and no instance data.
 */
namespace Rensato.Wave.TransactionServer.Util
{
    struct DeviceTypeCodes
    {
        public const char Site = 'S';
        public const char Controller = 'L';
        public const char Board = 'C';
        public const char Biometric = 'B';
        public const char Door = 'D';
        public const char Reader = 'R';
        public const char Input = 'I';
        public const char Output = 'O';
        public const char Camera = 'M';
        public const char GraphicMap = 'G';
    }
}
