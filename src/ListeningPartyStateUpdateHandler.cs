/*
 * Relays a listening-party playback state update. Handle deserializes the packet and passes eight
 * fields to the client's firing method. ListeningPartyStateUpdateEventArgs exposes each field as a
 * get-only property. The fields are the action, the map MD5 and id, the last action time, the song
 * time, the paused flag, and the artist and title.
 */
using System;
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Objects.Listening;
using Quaver.Server.Common.Packets.Server;

namespace Quaver.Server.Client.Handlers
{
    internal static class ListeningPartyStateUpdateHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketListeningPartyStateUpdate>();
                // The eight values are passed by position. Artist and title are both strings, so
                // swapping them would still compile and would go unnoticed. The same argument
                // order must be kept in any change.
                client.FireOnListeningPartyStateUpdateEvent(packet.Action, packet.MapMd5, packet.MapId, packet.LastActionTime, packet.SongTime, packet.IsPaused, packet.SongArtist, packet.SongTitle);
            }
            catch (Exception e)
            {
                // If parsing throws, the event is not raised and the exception is only printed.
                Console.WriteLine(e);
            }
        }
    }

    public class ListeningPartyStateUpdateEventArgs : EventArgs
    {
        public ListeningPartyAction Action { get; }
        public string MapMd5 { get; }
        public int MapId { get; }
        public long LastActionTime { get; }
        public double SongTime { get; }
        public bool IsPaused { get; }
        public string SongArtist { get; }
        public string SongTitle { get; }

        /// <summary>
        /// The parameter order matches the order used by the handler's call, and every property is
        /// get-only, so the values are fixed once the args are constructed.
        /// </summary>
        public ListeningPartyStateUpdateEventArgs(ListeningPartyAction action, string mapMd5, int mapId, long lastActionTime, double songTime, bool isPaused, string songArtist, string songTitle)
        {
            Action = action;
            MapMd5 = mapMd5;
            MapId = mapId;
            LastActionTime = lastActionTime;
            SongTime = songTime;
            IsPaused = isPaused;
            SongArtist = songArtist;
            SongTitle = songTitle;
        }
    }
}
