/*
 * Relays replay frames streamed for a spectated player. Handle deserializes the packet and decodes
 * its frame text into ReplayFrame objects through the client. It then fires an event with the user
 * id, the spectator status, the audio time and the decoded frames.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Quaver.API.Replays;
using Quaver.Server.Common.Enums;
using Quaver.Server.Common.Packets.Server;

namespace Quaver.Server.Client.Handlers
{
    internal static class SpectatorReplayFramesHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketSpectatorReplayFrames>();

                // The frames are decoded before the event fires and inside the try, so a decoding
                // exception also stops the event.
                client.FireOnSpectatorReplayFrames(packet.UserId, packet.Status,
                    packet.AudioTime, client.GetReplayFramesFromString(packet.Frames));
            }
            catch (Exception e)
            {
                // Any exception from parsing, decoding or firing is printed and swallowed.
                Console.WriteLine(e);
            }
        }
    }

    public class SpectatorReplayFramesEventArgs : EventArgs
    {
        public int UserId { get; }

        public SpectatorClientStatus Status { get; }

        public double AudioTime { get; }

        /// <summary>
        /// Frames is the list produced by GetReplayFramesFromString, handed over as is.
        /// </summary>
        public List<ReplayFrame> Frames { get; }

        public SpectatorReplayFramesEventArgs(int userId, SpectatorClientStatus status, double time, List<ReplayFrame> frames)
        {
            UserId = userId;
            Status = status;
            AudioTime = time;
            Frames = frames;
        }
    }
}
