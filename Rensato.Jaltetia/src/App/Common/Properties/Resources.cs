/*
 * Supplies the screens' images as blank bitmaps of fixed sizes. The icon is built in memory by
 * writing an icon file byte by byte and loading it with the Icon class.
 */
using System.Drawing;
using System.IO;

namespace Rensato.Jaltetia.App.Common.Properties
{
    /// <summary>
    /// The images and icons the screens name. They are blank placeholders: the product's own
    /// artwork is not part of this code base.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Each call makes a new Bitmap, so every read of a property below returns a separate
        /// image.
        /// </summary>
        private static Image Blank(int width, int height) => new Bitmap(width, height);

        internal static Image im_title => Blank(400, 260);
        internal static Image cm_title => Blank(400, 260);
        internal static Image vm_title => Blank(400, 260);
        internal static Image BallonAlarm => Blank(32, 32);
        internal static Image BallonInformation => Blank(32, 32);
        internal static Image search => Blank(16, 16);

        /// <summary>A blank 16x16 icon (32-bit, fully transparent).</summary>
        internal static Icon SearchIcon
        {
            get
            {
                var stream = new MemoryStream();
                var writer = new BinaryWriter(stream);
                writer.Write((short)0); writer.Write((short)1); writer.Write((short)1);
                writer.Write((byte)16); writer.Write((byte)16); writer.Write((byte)0); writer.Write((byte)0);
                // The image size is the 40-byte bitmap header plus 16x16 pixels of 4 bytes (1024)
                // plus a 16-row mask of 4 bytes per row (64), 1128 in all. The image starts at
                // byte 22, after the 6-byte file header and one 16-byte directory entry.
                writer.Write((short)1); writer.Write((short)32); writer.Write(40 + 16 * 16 * 4 + 16 * 4); writer.Write(22);
                // The bitmap header gives a height of 32, twice the icon's 16, because the icon
                // format counts the colour image and the mask together.
                writer.Write(40); writer.Write(16); writer.Write(32); writer.Write((short)1); writer.Write((short)32);
                writer.Write(new byte[24]);
                writer.Write(new byte[16 * 16 * 4]);
                // Each mask row sets 16 bits to 1 and pads to 4 bytes; set mask bits mark pixels
                // as transparent.
                for (int row = 0; row < 16; row++) writer.Write(new byte[] { 0xFF, 0xFF, 0, 0 });
                // The stream is rewound so the Icon constructor reads from the first byte.
                stream.Position = 0;
                return new Icon(stream);
            }
        }
    }
}
