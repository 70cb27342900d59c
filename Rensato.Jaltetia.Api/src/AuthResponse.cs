/*
 * Lists authentication outcomes with fixed values; Success is 0, so a default AuthResponse reads
 * as Success.
 */
namespace Rensato.Jaltetia.Api
{
    public enum AuthResponse
    {
        Success                 = 0,
        UnAuthorized            = 1,
        RequestTimedOut         = 2,
        InvalidToken            = 3,
        FailedWithUnknowResult  = 4,
        LicenseError            = 5,
        RequirePasswordChange   = 6,
        Unknown                 = 7
    }
}
