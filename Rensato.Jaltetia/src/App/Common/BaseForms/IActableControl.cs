using System.Windows.Forms;

using Rensato.Jaltetia.App.Common.Data;
using Rensato.Jaltetia.App.Common.Action;

namespace Rensato.Jaltetia.App.Common.BaseForms
{
    /// <summary>
    /// Actionable 한 Control 에 대한 인터페이스를 정의합니다.
    /// </summary>
    public interface IActableControl
    {
        /// <summary>
        /// Control 이 위치한 Screen/Menu Id 를 Get/Set 합니다.
        /// </summary>
        string TaskId { get; set; }

        /// <summary>
        /// Menu id of the screen hosting the control, alongside TaskId.
        /// </summary>
        string MenuId { get; set; }
    }
}
