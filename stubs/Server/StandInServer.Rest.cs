// Stand-in for the game's server, not the real one: its REST calls, answered from what it was
// sent and holds in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Enums;
using Quaver.Server.Common.Objects;

namespace StandIn
{
    public partial class StandInServer
    {
        private class StoredMap
        {
            public int Id, MapsetId;
            public string Md5, Title, Artist, DifficultyName;
            public byte[] File;
        }

        private class StoredScore
        {
            public int Id, UserId, TotalScore, MaxCombo;
            public string Username, Country, MapMd5, ReplayMd5;
            public byte Mode;
            public long Mods;
            public double Accuracy;
            public byte[] Replay;
        }

        private class Playlist
        {
            public string Name, Description;
            public List<int> Maps;
        }

        private readonly List<StoredMap> Maps = new List<StoredMap>();
        private readonly List<StoredScore> Scores = new List<StoredScore>();
        private readonly Dictionary<int, (string FileName, byte[] Data)> Mapsets = new Dictionary<int, (string, byte[])>();
        private readonly Dictionary<int, Playlist> Playlists = new Dictionary<int, Playlist>();
        private byte[] SharedMapset;

        /// <summary>
        ///     The crash logs received, each by its field names.
        /// </summary>
        public List<Dictionary<string, string>> CrashLogs { get; } = new List<Dictionary<string, string>>();

        private void MapRest(WebApplication app)
        {
            app.MapPost("/v1/server/username", ChooseUsername);
            app.MapGet("/v1/mapsets/maps/search", SearchMapsets);
            app.MapGet("/d/server/shared", () => SharedMapset == null ? Results.NotFound() : Results.Bytes(SharedMapset));

            // Every call below carries the session token in the "auth" header.
            var authed = app.MapGroup("").AddEndpointFilter(async (context, next) =>
                UserOf(context.HttpContext) == null ? Results.Json(new {status = 401}, statusCode: 401) : await next(context));

            authed.MapGet("/v1/maps/{key}", (string key) => GetMap(key));
            authed.MapGet("/v1/scores/map/{id}/scoreboard", GetScoreboard);
            authed.MapPost("/submit", (Delegate) SubmitScore);
            authed.MapPost("/v1/maps/unsubmitted/upload", UploadMap);
            authed.MapPost("/v1/mapsets", UploadMapset);
            authed.MapPost("/v1/mapsets/{id:int}/submitrank", (int id) => Status(Mapsets.ContainsKey(id) ? 200 : 404));
            authed.MapGet("/d/server/mapset/{id:int}", (int id) => Download(Mapsets.TryGetValue(id, out var x) ? x.Data : null));
            authed.MapGet("/d/server/map/{id:int}", (int id) => Download(Maps.FirstOrDefault(x => x.Id == id)?.File));
            authed.MapGet("/d/server/replay/{id:int}", (int id) => Download(Scores.FirstOrDefault(x => x.Id == id)?.Replay));
            authed.MapPost("/v1/playlist/ingame/upload", UploadPlaylist);
            authed.MapPost("/v1/playlist/{id:int}/ingame/update", UpdatePlaylist);
            authed.MapPost("/v1/multiplayer/share/upload", ShareMapset);
            authed.MapGet("/v1/multiplayer/share/download", () => SharedMapset == null
                ? Status(404)
                : Results.Json(new {status = 200, url = $"{Address}/d/server/shared"}));
            authed.MapGet("/v1/chat/history/{name}", GetChatHistory);
            authed.MapPost("/v1/logs/crash", SaveCrashLog);
        }

        private static IResult Status(int status) => Results.Json(new {status}, statusCode: status);

        private static IResult Download(byte[] data) => data == null ? Status(404) : Results.Bytes(data);

        /// <summary>
        ///     The user whose session token the request carries, or null.
        /// </summary>
        private OnlineUser UserOf(HttpContext context)
        {
            var token = context.Request.Headers["auth"].ToString();

            lock (StateLock)
                return Online.Values.FirstOrDefault(x => x.Token == token && token != "")?.User;
        }

        private async Task<IResult> ChooseUsername(HttpRequest request)
        {
            var form = await request.ReadFormAsync();
            string name = form["un"];

            if (!ulong.TryParse(form["sid"], out var steamId) || !IsValidTicket(form["pt"], form["pcb"]))
                return Status(401);

            if (name == null || !Regex.IsMatch(name, "^[A-Za-z0-9_\\- ]{3,15}$"))
                return Status(422);

            lock (StateLock)
            {
                if (UsersBySteamId.ContainsKey(steamId) ||
                    UsersBySteamId.Values.Any(x => x.Username.Equals(name, StringComparison.OrdinalIgnoreCase)))
                    return Status(409);

                UsersBySteamId[steamId] = new OnlineUser {Id = NextId(), SteamId = steamId, Username = name, Country = DefaultCountry};
            }

            return Status(200);
        }

        private IResult GetMap(string key)
        {
            var map = Maps.FirstOrDefault(x => int.TryParse(key, out var id) ? x.Id == id : x.Md5 == key);

            if (map == null)
                return Status(404);

            return Results.Json(new
            {
                status = 200,
                map = new {id = map.Id, mapsetId = map.MapsetId, md5 = map.Md5, map.Title, map.Artist, map.DifficultyName}
            });
        }

        private IResult GetScoreboard(HttpContext context, int id, string md5, int type, long? mods, string country)
        {
            var user = UserOf(context);
            List<StoredScore> scores;

            lock (StateLock)
            {
                var friends = Friends.TryGetValue(user.Id, out var list) ? list : new List<int>();

                scores = Scores.Where(x => x.MapMd5 == md5)
                    .Where(x => (OnlineScoreboard) type != OnlineScoreboard.Friends || friends.Contains(x.UserId))
                    .Where(x => mods == null || x.Mods == mods)
                    .Where(x => country == null || x.Country == country)
                    .OrderByDescending(x => x.TotalScore)
                    .ToList();
            }

            return Results.Json(new
            {
                status = 200,
                scores = scores.Select(x => new
                {
                    id = x.Id, userId = x.UserId, username = x.Username, country = x.Country, mods = x.Mods,
                    totalScore = x.TotalScore, accuracy = x.Accuracy, maxCombo = x.MaxCombo
                })
            });
        }

        private async Task<IResult> SubmitScore(HttpContext context)
        {
            var user = UserOf(context);
            var body = JObject.Parse(await new StreamReader(context.Request.Body).ReadToEndAsync());
            var md5 = (string) body["map_md5"];
            var replayMd5 = (string) body["replay_md5"];

            lock (StateLock)
            {
                if (string.IsNullOrEmpty(md5) || Scores.Any(x => x.ReplayMd5 == replayMd5))
                    return Status(400);

                var replay = (string) body["replay_data"];

                var score = new StoredScore
                {
                    Id = NextId(), UserId = user.Id, Username = user.Username, Country = user.Country, MapMd5 = md5,
                    ReplayMd5 = replayMd5, Mode = (byte) body["game_mode"], Mods = (long) body["mods"],
                    TotalScore = (int) body["total_score"], Accuracy = (double) body["accuracy"], MaxCombo = (int) body["max_combo"],
                    Replay = replay == null ? null : Convert.FromBase64String(replay)
                };

                Scores.Add(score);

                var rank = 1 + Scores.Count(x => x.MapMd5 == md5 && x.TotalScore > score.TotalScore);
                return Results.Json(new {status = 200, scoreId = score.Id, rank});
            }
        }

        /// <summary>
        ///     The stats of a user in each game mode, from the scores they submitted.
        /// </summary>
        private Dictionary<byte, UserStats> StatsOf(int userId)
        {
            lock (StateLock)
                return new byte[] {1, 2}.ToDictionary(mode => mode, mode =>
                {
                    var scores = Scores.Where(x => x.UserId == userId && x.Mode == mode).ToList();

                    return new UserStats
                    {
                        TotalScore = scores.Sum(x => (long) x.TotalScore), PlayCount = scores.Count,
                        OverallAccuracy = scores.Count == 0 ? 0 : scores.Average(x => x.Accuracy)
                    };
                });
        }

        private static async Task<byte[]> ReadFileAsync(IFormFile file)
        {
            using (var stream = new MemoryStream())
            {
                await file.CopyToAsync(stream);
                return stream.ToArray();
            }
        }

        private async Task<IResult> UploadMap(HttpRequest request)
        {
            var form = await request.ReadFormAsync();
            var file = form.Files["map"];

            if (file == null)
                return Status(400);

            var data = await ReadFileAsync(file);

            // The map's text has one "Key: value" line per field.
            var fields = System.Text.Encoding.UTF8.GetString(data).Split('\n')
                .Select(x => x.Split(new[] {':'}, 2)).Where(x => x.Length == 2)
                .GroupBy(x => x[0].Trim()).ToDictionary(x => x.Key, x => x.First()[1].Trim());

            lock (StateLock)
            {
                Maps.RemoveAll(x => x.Md5 == form["md5"]);

                Maps.Add(new StoredMap
                {
                    Id = NextId(), MapsetId = NextId(), Md5 = form["md5"], File = data,
                    Title = fields.GetValueOrDefault("Title"), Artist = fields.GetValueOrDefault("Artist"),
                    DifficultyName = fields.GetValueOrDefault("DifficultyName")
                });
            }

            return Status(200);
        }

        private async Task<IResult> UploadMapset(HttpRequest request)
        {
            var file = (await request.ReadFormAsync()).Files["mapset"];

            if (file == null)
                return Status(400);

            var id = NextId();
            var data = await ReadFileAsync(file);

            lock (StateLock)
                Mapsets[id] = (file.FileName, data);

            return Results.Json(new {status = 200, mapsetId = id});
        }

        private IResult SearchMapsets(string search, int page)
        {
            const int pageSize = 50;

            lock (StateLock)
                return Results.Json(new
                {
                    status = 200,
                    mapsets = Mapsets.Where(x => x.Value.FileName.Contains(search ?? "", StringComparison.OrdinalIgnoreCase))
                        .OrderBy(x => x.Key).Skip(page * pageSize).Take(pageSize)
                        .Select(x => new {id = x.Key, fileName = x.Value.FileName})
                });
        }

        private static List<int> MapIds(string maps) =>
            (maps ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();

        private async Task<IResult> UploadPlaylist(HttpRequest request)
        {
            var form = await request.ReadFormAsync();
            var id = NextId();

            lock (StateLock)
                Playlists[id] = new Playlist {Name = form["name"], Description = form["description"], Maps = MapIds(form["maps"])};

            return Results.Json(new {status = 200, playlistId = id});
        }

        private async Task<IResult> UpdatePlaylist(HttpRequest request, int id)
        {
            var form = await request.ReadFormAsync();

            lock (StateLock)
            {
                if (!Playlists.TryGetValue(id, out var playlist))
                    return Status(404);

                var maps = MapIds(form["maps"]);
                playlist.Name = form["name"];
                playlist.Description = form["description"];

                // Without "remove", maps missing from the list stay in the playlist.
                playlist.Maps = form["remove"] == "1" ? maps : playlist.Maps.Union(maps).ToList();
            }

            return Status(200);
        }

        private async Task<IResult> ShareMapset(HttpRequest request)
        {
            var file = (await request.ReadFormAsync()).Files["mapset"];

            if (file == null)
                return Status(400);

            SharedMapset = await ReadFileAsync(file);
            return Status(200);
        }

        private IResult GetChatHistory(HttpContext context, string name, int? @private)
        {
            var user = UserOf(context);

            lock (StateLock)
                return Results.Json(new
                {
                    status = 200,
                    messages = Messages.Where(x => @private == 1
                        ? x.To == name && x.SenderId == user.Id || x.To == user.Username && x.SenderName == name
                        : x.To == "#" + name).ToList()
                });
        }

        private async Task<IResult> SaveCrashLog(HttpRequest request)
        {
            var form = await request.ReadFormAsync();
            var fields = new[] {"runtime", "network", "exception", "version"};

            if (fields.Any(x => string.IsNullOrEmpty(form[x])))
                return Status(400);

            lock (StateLock)
                CrashLogs.Add(fields.ToDictionary(x => x, x => form[x].ToString()));

            return Status(200);
        }
    }
}
