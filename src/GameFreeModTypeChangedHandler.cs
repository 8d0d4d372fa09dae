using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Objects.Multiplayer;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the free modstype changed event
    /// </summary>
    internal static class GameFreeModTypeChangedHandler
    {
        /// <summary>
        /// Raises the free-mod type change. Any exception while converting or raising goes to the
        /// console and is otherwise ignored, so listeners get no event.
        /// </summary>
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGameFreeModTypeChanged>();
                client.FireOnFreeModTypeChanged(packet.FreeModType);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        } 
    }
    
    /// <summary>
    ///     Containing info about changing allowed mods
    /// </summary>
    public class FreeModTypeChangedEventArgs : EventArgs
    {
        /// <summary>
        ///     The type
        /// </summary>
        public MultiplayerFreeModType Type { get; }

        /// <inheritdoc />
        public FreeModTypeChangedEventArgs(MultiplayerFreeModType type)
        {
            Type = type;
        }
    }
}
