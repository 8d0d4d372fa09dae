using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     When the long note percentage has been changed
    /// </summary>
    internal static class GameLongNotePercentageChangedHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGameLongNotePercentageChanged>();
                // Minimum and maximum are bytes, so each holds 0 to 255; a JSON number outside
                // that range fails conversion, is printed, and no event fires.
                client.FireOnGameLongNotePercentageChanged(packet.Minimum, packet.Maximum);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }                   
        } 
    }
    
    /// <summary>
    ///     Event Args for when the long note percentage is changed
    /// </summary>
    public class LongNotePercentageChangedEventArgs : EventArgs
    {
        /// <summary>
        ///     The percentage
        /// </summary>
        public byte Minimum { get; }

        /// <summary>
        /// Upper bound, paired with Minimum.
        /// </summary>
        public byte Maximum { get; }
        
        /// <inheritdoc />
        public LongNotePercentageChangedEventArgs(byte min, byte max)
        {
            Minimum = min;
            Maximum = max;
        }
    }
}
