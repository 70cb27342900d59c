/*
 * License tiers: FreeLicense is 0 and the three paid tiers are 2001 to 2003.
 */
namespace Rensato.Jaltetia.Api
{
    public enum JaltetiaLicenseType
    {
        FreeLicense = 0,
        Standard = 2001,
        Professional = 2002,
        Enterprise = 2003,
    }
}
