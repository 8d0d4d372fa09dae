/*
 * Carries the new ConnectionStatus value to subscribers when the connection status changes.
 */
using System;

namespace Quaver.Server.Client.Events
{
    public class ConnectionStatusChangedEventArgs : EventArgs
    {
        public ConnectionStatus Status { get; }

        public ConnectionStatusChangedEventArgs(ConnectionStatus status) => Status = status;
    }
}
