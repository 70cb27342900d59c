/*
 * Groups the hardware enums used by the models and describes one hardware model entry at
 * "system/hardware/models/", keyed by its code string. Each enum member carries a Description
 * attribute with display text. Controller.Model parses its model string into ControllerType by
 * member name, so renaming a ControllerType member changes which strings parse.
 */
using System;
using System.ComponentModel;

namespace Rensato.Jaltetia.Api.Model
{
    public class DeviceType : JaltetiaBase
    {
        /// <summary>
        /// Numbers are set explicitly, starting with Invalid = 0. The same short names carry other
        /// numbers in ControllerType (V1000 is 1 here but 0 there), so values cannot be cast
        /// between the two enums.
        /// </summary>
        public enum BoardType
        {
            [Description("Invalid Board")]
            Invalid = 0,
            [Description("V1000 Board")]
            V1000 = 1,
            [Description("V2000 Board")]
            V2000 = 2,
            [Description("EH400 Board")]
            EH400 = 3,
            [Description("X1100 Board")]
            X1100 = 4,
            [Description("V100 Board")]
            V100 = 5,
            [Description("V200 Board")]
            V200 = 6,
            [Description("V300 Board")]
            V300 = 7,
            [Description("X100 Board")]
            X100 = 8,
            [Description("X200 Board")]
            X200 = 9,
            [Description("X300 Board")]
            X300 = 10,
            [Description("BioEntry W2Board")]
            BEW2 = 11,
            [Description("Face Station 2 Board")]
            FS2 = 12,
            [Description("BioLite N2Board")]
            BLN2 = 13,
            [Description("XPass 2 Board")]
            XP2 = 14
        }

        /// <summary>
        /// controller type
        /// </summary>
        public enum ControllerType
        {
            /// <summary>
            /// Only the first member is numbered; the rest follow in order, so XP2 is 7.
            /// </summary>
            [Description("V1000 Controller")]
            V1000 = 0,
            [Description("V2000 Controller")]
            V2000,
            [Description("EH400 Controller")]
            EH400,
            [Description("X1100 Controller")]
            X1100,
            [Description("Bio Entry W2")]
            BEW2,
            [Description("Face Station 2")]
            FS2,
            [Description("Bio Lite N2")]
            BLN2,
            [Description("XPass 2")]
            XP2
        }

        /// <summary>
        /// controller baud rate
        /// </summary>
        public enum ControllerBaudRate
        {
            /// <summary>
            /// Each value equals its rate, so casting BaudRate38400 to int gives 38400.
            /// </summary>
            BaudRate9600 = 9600,
            BaudRate19200 = 19200,
            BaudRate38400 = 38400,
            BaudRate115200 = 115200,
        }

        /// <summary>
        /// Model type
        /// </summary>
        public enum ModelType
        {
            [Description("Controller")]
            controller = 0,
            [Description("Board")]
            board
        }

        public override string Uri
        {
            get { return SYSTEM_URI + RESOURCE_URI; }
        }

        /// <summary> 
        /// get the unique key
        /// </summary>
        public override string Key
        {
            // code must be set before Key is read, since calling ToString on a null string throws.
            get { return code.ToString(); }
        }

        /// <summary>
        /// name
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// code
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// type
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// description
        /// </summary>
        public string description { get; set; }

        private readonly string RESOURCE_URI = "hardware/models/";
    }
}
