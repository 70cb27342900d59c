/*
 * Declares the callback signature that delivers a controller's status with its sender.
 */
using Rensato.Jaltetia.Api.Model.Status;

namespace Rensato.Jaltetia.Api
{
    public delegate void ControllerStatusHandler(object sender, ControllerStatus controllerStatus);
}
