using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;
using System.Diagnostics;
using Quaver.Server.Common.Objects.Multiplayer;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the join game failed event
    /// </summary>
    internal static class JoinGameFailedHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketJoinGameFailed>();
                // The reason arrives as a JoinGameFailureReason. Conversion or event errors are
                // traced and swallowed, so listeners get neither the failure nor its reason.
                client.FireOnJoinGameFailedEvent(packet.Reason);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }
        } 
    }
    
    /// <summary>
    ///     Event args that are triggered when joining a game fails
    /// </summary>
    public class JoinGameFailedEventargs : EventArgs
    {
        /// <summary>
        ///     The reason why the lobby failed to be joined.
        /// </summary>
        public JoinGameFailureReason Reason { get; }

        /// <inheritdoc />
        public JoinGameFailedEventargs(JoinGameFailureReason reason)
        {
            Reason = reason;
        }
    }
}
