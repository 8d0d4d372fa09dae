/*
 * Carries the server's reply to a username choice as a numeric status and a message.
 */
using System;

namespace Quaver.Server.Client.Events.Login
{
    /// <inheritdoc />
    /// <summary>
    /// Event Arguments for <see cref="OnlineClient.OnChooseUsernameResponse" />
    /// </summary>
    public class ChooseAUsernameResponseEventArgs : EventArgs
    {
        /// <summary>
        /// Status is passed through as a plain int, and this class gives no meaning to any value.
        /// </summary>
        public int Status { get; }
        
        public string Message { get; }

        public ChooseAUsernameResponseEventArgs(int status, string message)
        {
            Status = status;
            Message = message;
        }
    }
}
