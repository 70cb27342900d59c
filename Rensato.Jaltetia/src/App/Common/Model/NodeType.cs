using Rensato.Jaltetia.Common.Util.Localization;

namespace Rensato.Jaltetia.App.Common.Model
{
    /// <summary>
    /// Tree node kinds; Unknown sits before Lift, so numeric values depend on this order and
    /// inserting members shifts them.
    /// </summary>
    public enum NodeType
    {
        /// <summary>
        /// SITE
        /// </summary>
        Site,

        /// <summary>
        /// CONTROLLER
        /// </summary>
        Controller,

        /// <summary>
        /// BOARD
        /// </summary>
        Board,

        /// <summary>
        /// BUILDING
        /// </summary>
        Building,

        /// <summary>
        /// FLOOR
        /// </summary>
        Floor,

        /// <summary>
        /// GRAPHIC_MAP
        /// </summary>
        GraphicMap,

        /// <summary>
        /// DOOR
        /// </summary>
        Door,

        /// <summary>
        /// READER
        /// </summary>
        Reader,

        /// <summary>
        /// INPUT
        /// </summary>
        Input,

        /// <summary>
        /// OUTPUT
        /// </summary>
        Output,

        /// <summary>
        /// Unknown
        /// </summary>
        Unknown,

        /// <summary>
        /// LIFT
        /// </summary>
        Lift
    }
}
