/*
 * Lists the actions an event rule can take, numbered 0 to 3.
 */
using Newtonsoft.Json;
using RestSharp;

namespace Rensato.Jaltetia.Api
{
    public enum EventRuleActionType
    {
        WriteToLog          = 0,
        ShowTextOverlay     = 1,
        Bookmark            = 2,
        DoHttpRequest       = 3,
    }
}
