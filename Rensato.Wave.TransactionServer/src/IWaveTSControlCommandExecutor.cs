/*
 * Contract for running one Jaltetia control command and returning its response.
 */
using Rensato.Jaltetia.Api;

namespace Rensato.Wave.TransactionServer
{
    interface IWaveTSControlCommandExecutor
    {
        JaltetiaControlCommandResponse Execute(JaltetiaControlCommand command);
    }
}
