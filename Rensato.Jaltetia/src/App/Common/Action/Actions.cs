/*
 * Declares two delegate shapes for action handlers, both taking ActionArgs, and a holder of string
 * constants that name toolbar actions.
 */
using System;
using System.Windows.Forms;

using Rensato.Jaltetia.Common.Util.Localization;
using Rensato.Jaltetia.Common.Util.QueryHelper;
using Rensato.Jaltetia.App.Common;
using Rensato.Jaltetia.App.Common.BaseForms;
using Infragistics.Win.UltraWinTree;

namespace Rensato.Jaltetia.App.Common.Action
{
    public delegate void ActionHandler(ActionArgs e);

    /// <summary>
    /// Unlike ActionHandler, this lets the handler pass an ActionResult back to whoever invoked it.
    /// </summary>
    public delegate ActionResult ActionHandlerHavingResult(ActionArgs e);

    /// <summary>
    /// Serves only as a container of const strings, each with the "Tool_" prefix. Code that matches
    /// tool keys against them needs the exact text, including case.
    /// </summary>
    public struct Actions
    {
        public const string DataNew = "Tool_New";
        public const string DataSave = "Tool_Save";
        public const string DataDelete = "Tool_Delete";
        public const string DataReplace = "Tool_Replace";
        public const string ReportView = "Tool_ReportView";
        public const string DataSearch = "Tool_Search";
        public const string Send = "Tool_Send";
        public const string BatchSend = "Tool_BatchSend";
        public const string Receive = "Tool_Receive";
        public const string BatchReceive = "Tool_BatchReceive";
        public const string Previous = "Tool_Prev";
        public const string Current = "Tool_Current";
        public const string Next = "Tool_Next";
        public const string Help = "Tool_Help";
        public const string Close = "Tool_Close";
    }
}
