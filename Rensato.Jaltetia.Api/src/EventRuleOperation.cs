/*
 * Lists event rule operations with fixed values: Add 0, Update 1, Delete 2.
 */
using Newtonsoft.Json;
using RestSharp;

namespace Rensato.Jaltetia.Api
{
    public enum EventRuleOperation
    {
        Add         = 0,
        Update      = 1,
        Delete      = 2
    }
}
