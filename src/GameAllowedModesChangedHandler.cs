using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;
using System.Diagnostics;
using System.Collections.Generic;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the game allowed modes changed packet
    /// </summary>
    internal static class GameAllowedModesChangedHandler
    {
        /// <summary>
        /// Passes the packet's mode list straight through. Conversion or event errors are traced
        /// and swallowed, so listeners see no change.
        /// </summary>
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGameAllowedModesChanged>();
                client.FireOnAllowedModesChanged(packet.Modes);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }                   
        }
    }
    
    /// <summary>
    ///     All allowed modes changed event args
    /// </summary>
    public class AllowedModesChangedEventArgs : EventArgs
    {
        /// <summary>
        ///     The allowed modes
        /// </summary>
        public List<byte> Modes { get; }
    
        /// <inheritdoc />
        public AllowedModesChangedEventArgs(List<byte> modes)
        {
            // Stores the given list itself rather than a copy, so later changes to it show here.
            Modes = modes;
        }
    }
}
