/*
 * Holds placeholder tokens, each prefixed with "@@", that message text can carry for user, time,
 * menu, action and value pieces.
 */
using System;
using System.Windows.Forms;

using Rensato.Jaltetia.Common.Util.Localization;

namespace Rensato.Jaltetia.App.Common.Action
{
    public struct MessagePieces
    {
        public const string UserId = "@@UserId";

        public const string UserName = "@@UserName";

        public const string DateTime = "@@DateTime";

        public const string Date = "@@Date";

        public const string Time = "@@Time";

        public const string MenuName = "@@MenuName";

        public const string MenuId = "@@MenuId";

        public const string ActionName = "@@ActionName";

        public const string Value = "@@Value";

        public const string Value1 = "@@Value1";

        public const string Value2 = "@@Value2";

        public const string Value3 = "@@Value3";
    }
}
