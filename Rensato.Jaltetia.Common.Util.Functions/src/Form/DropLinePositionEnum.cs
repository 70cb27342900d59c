/*
 * Combinable bit flags for on, above and below a node; All sets all three.
 */
using System;

namespace Rensato.Jaltetia.Common.Util.Functions.Form
{
    [Flags]
    public enum DropLinePositionEnum
    {
        None = 0,
        OnNode = (1 << 0),
        AboveNode = (1 << 1),
        BelowNode = (1 << 2),
        All = (AboveNode | BelowNode | OnNode)
    }
}
