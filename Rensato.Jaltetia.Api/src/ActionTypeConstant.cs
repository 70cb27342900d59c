/*
 * Lists lock and output action codes with fixed numeric values, UnLock 0 through Off 5.
 */
namespace Rensato.Jaltetia.Api
{
    public enum ActionTypeConstant
    {
        UnLock              = 0,
        Lock                = 1,
        AutoLockAfterUnlock = 2,
        ClearForcedDoorAlarm= 3,
        On                  = 4,
        Off                 = 5
    }
}
