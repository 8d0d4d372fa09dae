/*
 * Relays a song request: Handle deserializes the packet and passes eleven fields to the client's
 * firing method. These are the Twitch username, user id, game, map and mapset ids, MD5, artist,
 * title, difficulty name, creator and rating. SongRequestEventArgs packs them into a single
 * SongRequest object.
 */
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Objects.Twitch;
using Quaver.Server.Common.Packets.Server;
using System;

namespace Quaver.Server.Client.Handlers
{
    internal static class SongRequestHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketSongRequest>();
                // All eleven arguments are passed by position. Several adjacent ones share a type:
                // the map and mapset ids, and the artist, title, difficulty name and creator
                // strings. Reordering them would still compile, so the order must match the
                // constructor.
                client.FireOnSongRequestEvent(packet.TwitchUsername, packet.UserId, packet.Game, packet.MapId,
                    packet.MapsetId, packet.MapMd5, packet.Artist, packet.Title, packet.DifficultyName, packet.Creator, packet.DifficultyRating);
            }
            catch (Exception e)
            {
                // A packet that fails to parse is printed and produces no event.
                Console.WriteLine(e);
            }
        }
    }
    public class SongRequestEventArgs : EventArgs
    {
        public SongRequest Request { get; }

        /// <summary>
        /// The game is carried as a byte, and the difficulty rating as a double copied unchanged.
        /// </summary>
        public SongRequestEventArgs(string twitchUsername, int userId, byte game, int mapId, int mapsetId, string mapMd5, string artist,
            string title, string difficultyName, string creator, double difficultyRating)
        {
            // The individual values are not kept as properties, so subscribers read them only
            // through Request.
            Request = new SongRequest
            {
                TwitchUsername = twitchUsername,
                UserId = userId,
                Game = game,
                MapId = mapId,
                MapsetId = mapsetId,
                MapMd5 = mapMd5,
                Artist = artist,
                Title = title,
                DifficultyName = difficultyName,
                Creator = creator,
                DifficultyRating = difficultyRating
            };
        }
    }
}
