/*
 * Carries an accepted client's socket and its remote IP text to connection event handlers.
 */
using System;
using System.Net.Sockets;

namespace Rensato.Jaltetia.Common.Lib.Network.Tcp
{
    public class TCPClientConnectedEventArgs : EventArgs
    {
        public Socket ClientSocket { get; set; }
        public string Address { get; set; }
    }
}
