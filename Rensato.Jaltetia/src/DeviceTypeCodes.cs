/*
 * Gives single-character codes for device kinds. Board is 'C' and Controller is 'L', so the codes
 * do not follow name initials, and callers should compare against these constants.
 */
namespace Rensato.Jaltetia
{
    public struct DeviceTypeCodes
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
