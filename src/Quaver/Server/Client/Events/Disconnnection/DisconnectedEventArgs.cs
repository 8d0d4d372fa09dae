using System;
using WebSocketSharp;

namespace Quaver.Server.Client.Events.Disconnnection
{
    /// <summary>
    ///     Carries the code and reason of the socket's close.
    /// </summary>
    public class DisconnectedEventArgs : EventArgs
    {
        public ushort Code { get; }

        public string Reason { get; }

        public DisconnectedEventArgs(CloseEventArgs e)
        {
            Code = e.Code;
            Reason = e.Reason;
        }
    }
}
