using System;

namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// One holiday of a HolidayGroup; no member is read by the programs.
    /// </summary>
    public class Holiday
    {
    }
}
