/*
 * Exercises the client's REST calls against a shared server fixture, with fresh users logged in
 * per test and random hex strings used as map hashes so runs never collide. Helpers build a
 * minimal map, a score whose replay is always distinct, and temporary paths. Score submission is
 * awaited through its event rather than a return value. Downloads are checked byte for byte,
 * except replays, which are decompressed from LZMA-alone and compared as frame text. Within each
 * test, maps, mapsets and scores must be created before they are retrieved, ranked or downloaded.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Quaver.API.Enums;
using Quaver.API.Maps;
using Quaver.API.Replays;
using Quaver.API.Scoring;
using Quaver.Server.Client;
using Quaver.Server.Client.Events.Scores;
using Quaver.Server.Client.Handlers;
using Quaver.Server.Client.Structures;
using Quaver.Server.Common.Enums;
using Quaver.Server.Common.Objects.Multiplayer;
using SharpCompress.Compressors.LZMA;
using Xunit;

namespace ClientTests
{
    /// <summary>
    ///     Maps, scores, uploads, downloads, search, playlists, the shared mapset and crash logs.
    /// </summary>
    [Collection("Server")]
    public class RestTests
    {
        private ServerFixture Fixture { get; }

        public RestTests(ServerFixture fixture) => Fixture = fixture;

        /// <summary>
        /// A GUID in "N" format is 32 hex digits without dashes, the same shape as an MD5 hex
        /// string, so it serves as a hash that no other test uses.
        /// </summary>
        private static string NewMd5() => Guid.NewGuid().ToString("N");

        private static string TempFile(string name, byte[] data = null)
        {
            // Each call gets its own random directory, so equal file names from different tests
            // never clash; with no data the file is not created, leaving a bare target path for
            // downloads.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));

            if (data != null)
                File.WriteAllBytes(path, data);

            return path;
        }

        /// <summary>
        /// A new but identical map on every call, so a later Map().Serialize() can be compared with
        /// what an earlier upload stored.
        /// </summary>
        private static Qua Map() => new Qua
        {
            Title = "Title", Artist = "Artist", Creator = "Mapper", DifficultyName = "Hard", Mode = GameMode.Keys7
        };

        /// <summary>
        /// Shared by all tests; Interlocked.Increment gives every built replay a different first
        /// frame time even when tests run in parallel, so the server never sees the same replay
        /// twice.
        /// </summary>
        private static int LastFrameTime;

        /// <summary>
        ///     A score whose replay differs from every other one, as the server rejects a replay twice.
        /// </summary>
        private static OnlineScore Score(string md5, int total, ModIdentifier mods = ModIdentifier.None) => new OnlineScore
        {
            Md5 = md5, Time = 1700000000, AudioPlaybackRate = 1, ScrollSpeed = 20,
            Replay = new Replay
            {
                Mode = GameMode.Keys4, MapMd5 = md5, PlayerName = "player", ReplayVersion = "1", TimePlayed = 1700000000,
                Frames = {new ReplayFrame(Interlocked.Increment(ref LastFrameTime), ReplayKeyPressState.K1), new ReplayFrame(total, ReplayKeyPressState.K2)}
            },
            ScoreProcessor = new ScoreProcessor {Score = total, Accuracy = 98.5, MaxCombo = 321, Mods = mods}
        };

        /// <summary>
        /// The submission result arrives through OnScoreSubmitted; ServerFixture.Next gets the
        /// subscription and the submit call, and the event's Response is returned, which is null
        /// for a rejected score.
        /// </summary>
        private static ScoreSubmissionResponse Submit(TestUser user, OnlineScore score) =>
            ServerFixture.Next<ScoreSubmissionEventArgs>(h => user.Client.OnScoreSubmitted += h, () => user.Client.Submit(score)).Response;

        [Fact]
        public void RetrievesMapInfo()
        {
            using var user = Fixture.Login();
            var md5 = NewMd5();
            Assert.True(user.Client.UploadUnsubmittedMap(Map(), md5, md5));

            var byMd5 = user.Client.RetrieveMapInfo(md5);
            Assert.Equal((200, md5, "Title", "Artist", "Hard"),
                (byMd5.Status, byMd5.Map.Md5, byMd5.Map.Title, byMd5.Map.Artist, byMd5.Map.DifficultyName));
            // Lookup by numeric id must reach the same map as lookup by hash.
            Assert.Equal(md5, user.Client.RetrieveMapInfo(byMd5.Map.Id).Map.Md5);

            // Unknown hashes and ids give null rather than throwing.
            Assert.Null(user.Client.RetrieveMapInfo(NewMd5()));
            Assert.Null(user.Client.RetrieveMapInfo(int.MaxValue));
        }

        [Fact]
        public void RetrievesScoreboards()
        {
            using var player = Fixture.Login();
            using var friend = Fixture.Login();
            var md5 = NewMd5();
            Submit(player, Score(md5, 1000));
            Submit(friend, Score(md5, 2000));
            // Waiting for the friends list event makes sure the friendship exists before the
            // Friends board is read below.
            ServerFixture.Next<UserFriendsListEventArgs>(h => player.Client.OnUserFriendsListReceived += h,
                () => player.Client.AddFriend(friend.Self.Id));

            var retrieved = ServerFixture.Next<RetrievedOnlineScoresEventArgs>(h => player.Client.OnRetrievedOnlineScores += h,
                () => player.Client.RetrieveScoreboard(5, md5, OnlineScoreboard.Global));
            // The id 5 passed in is echoed back so responses can be matched to requests.
            Assert.Equal((5, md5), (retrieved.Id, retrieved.Md5));
            // The Global board is ordered by score, highest first: the friend's 2000 before the
            // player's 1000.
            Assert.Equal(new[] {friend.Self.Id, player.Self.Id}, retrieved.Response.Scores.Select(x => x.UserId));
            Assert.Equal(new[] {2000, 1000}, retrieved.Response.Scores.Select(x => x.TotalScore));

            // Only the friend's score appears on the Friends board, not the player's own.
            var friends = player.Client.RetrieveScoreboard(5, md5, OnlineScoreboard.Friends);
            Assert.Equal(friend.Self.Id, friends.Scores.Single().UserId);
        }

        [Fact]
        public void FiltersScoreboardsByModsRateAndCountry()
        {
            using var user = Fixture.Login();
            var md5 = NewMd5();
            Submit(user, Score(md5, 1000));
            Submit(user, Score(md5, 2000, ModIdentifier.Mirror));

            // Both scores have rate 1, yet the Mods board with Mirror yields only the 2000 score
            // and the Rate board only the unmodded 1000 one.
            Assert.Equal(2000, user.Client.RetrieveScoreboard(1, md5, OnlineScoreboard.Mods, ModIdentifier.Mirror).Scores.Single().TotalScore);
            Assert.Equal(1000, user.Client.RetrieveScoreboard(1, md5, OnlineScoreboard.Rate).Scores.Single().TotalScore);
            // The user's own country matches both scores; "XX" matches none.
            Assert.Equal(2, user.Client.RetrieveScoreboard(1, md5, OnlineScoreboard.Country, country: user.Self.Country).Scores.Count);
            Assert.Empty(user.Client.RetrieveScoreboard(1, md5, OnlineScoreboard.Country, country: "XX").Scores);
        }

        [Fact]
        public void SubmitsAScore()
        {
            using var user = Fixture.Login();
            var md5 = NewMd5();
            Submit(user, Score(md5, 5000));

            // A second, higher score on the same map must come back as rank 1.
            var response = Submit(user, Score(md5, 7000));

            Assert.Equal((200, 1), (response.Status, response.Rank));
            // Both scores may be on the All board, so the new one is found by its ScoreId.
            Assert.Equal(7000, user.Client.RetrieveScoreboard(1, md5, OnlineScoreboard.All).Scores.Single(x => x.Id == response.ScoreId).TotalScore);
        }

        [Fact]
        public void ARejectedScoreRaisesNull()
        {
            using var user = Fixture.Login();
            var score = Score(NewMd5(), 3000);
            Assert.NotNull(Submit(user, score));

            // Resubmitting the same object sends an identical replay, which the server rejects, so
            // Response is null.
            Assert.Null(Submit(user, score));
        }

        [Fact]
        public void SendsTheReplayOfAFailedPlayOnlyInATournament()
        {
            using var user = Fixture.Login();
            var path = TempFile("replay");
            var failed = Score(NewMd5(), 100);
            failed.ScoreProcessor.Failed = true;

            // For a failed play outside a tournament no replay is kept, and the downloaded file
            // holds a JSON 404 body instead.
            user.Client.DownloadReplay(Submit(user, failed).ScoreId, path);
            Assert.Equal("{\"status\":404}", File.ReadAllText(path));

            failed = Score(NewMd5(), 100);
            failed.ScoreProcessor.Failed = true;
            // A tournament-mode game makes the server keep the replay of a failed play.
            failed.Game = new MultiplayerGame {GameId = "tournament", TournamentMode = true};

            user.Client.DownloadReplay(Submit(user, failed).ScoreId, path);
            Assert.Equal(failed.Replay.FramesToString(false), Decompress(File.ReadAllBytes(path)));
        }

        [Fact]
        public void UploadsMapsAndMapsets()
        {
            using var user = Fixture.Login();
            var md5 = NewMd5();
            Assert.True(user.Client.UploadUnsubmittedMap(Map(), md5, md5));
            Assert.Equal("Title", user.Client.RetrieveMapInfo(md5).Map.Title);

            var uploaded = user.Client.UploadMapset(TempFile("set.qp", new byte[] {1, 2, 3}));
            Assert.Equal(200, uploaded.Status);

            // SubmitForRank returns a JSON object read by its "status" key; an unknown mapset id
            // gives 404.
            Assert.Equal(200, (int) user.Client.SubmitForRank(uploaded.MapsetId, new[] {md5}.ToList())["status"]);
            Assert.Equal(404, (int) user.Client.SubmitForRank(int.MaxValue, new[] {md5}.ToList())["status"]);
        }

        [Fact]
        public void DownloadsMapsetsMapsAndReplays()
        {
            using var user = Fixture.Login();
            var mapset = new byte[] {9, 8, 7, 6};
            var id = user.Client.UploadMapset(TempFile("download.qp", mapset)).MapsetId;
            var path = TempFile("mapset.qp");

            var completed = new TaskCompletionSource<AsyncCompletedEventArgs>();
            // The download is asynchronous: progress is ignored and the completion handler
            // resolves the task, and the 5-second wait keeps a lost callback from hanging the
            // test.
            user.Client.DownloadMapset(path, id, (o, e) => { }, (o, e) => completed.SetResult(e));
            Assert.True(completed.Task.Wait(5000));
            Assert.Null(completed.Task.Result.Error);
            Assert.Equal(mapset, File.ReadAllBytes(path));

            var md5 = NewMd5();
            user.Client.UploadUnsubmittedMap(Map(), md5, md5);
            user.Client.DownloadMap(path, user.Client.RetrieveMapInfo(md5).Map.Id);
            // The map downloaded by id must match the serialized form of the map that was
            // uploaded.
            Assert.Equal(Map().Serialize(), File.ReadAllText(path));

            var score = Score(md5, 4000);
            user.Client.DownloadReplay(Submit(user, score).ScoreId, path);
            Assert.Equal(score.Replay.FramesToString(false), Decompress(File.ReadAllBytes(path)));

            // Banner URLs end with the mapset id, e.g. 42 gives ".../42.jpg".
            Assert.EndsWith("/42.jpg", OnlineClient.GetBannerUrl(42));
        }

        /// <summary>
        ///     Reads LZMA-alone data: 5 property bytes, the length, then the stream.
        /// </summary>
        private static string Decompress(byte[] data)
        {
            // The 8-byte uncompressed length starts at offset 5 and the compressed stream at 13; a
            // 20-byte file therefore has 7 compressed bytes.
            var length = BitConverter.ToInt64(data, 5);

            // ASCII is enough because the payload is the replay's frame text.
            using (var lzma = new LzmaStream(data.Take(5).ToArray(), new MemoryStream(data, 13, data.Length - 13), data.Length - 13, length))
            using (var reader = new StreamReader(lzma, Encoding.ASCII))
                return reader.ReadToEnd();
        }

        [Fact]
        public void SearchesMapsets()
        {
            using var user = Fixture.Login();
            var term = NewMd5();
            // The random term goes into the file name, so searching for it should find only this
            // mapset; the second upload is a decoy that must not match.
            var id = user.Client.UploadMapset(TempFile($"Song {term}.qp", new byte[] {1})).MapsetId;
            user.Client.UploadMapset(TempFile("Other song.qp", new byte[] {2}));

            var found = user.Client.SearchMapsets(GameMode.Keys4, RankedStatus.Ranked, term);

            // Exactly one mapset is expected, and it must be the one whose name carries the term.
            Assert.Equal(id, (int) found["mapsets"].Single()["id"]);
        }

        [Fact]
        public void UploadsAndUpdatesPlaylists()
        {
            using var user = Fixture.Login();

            var playlist = user.Client.UploadPlaylist("Favourites", "Songs I like", new[] {1, 2}.ToList());
            Assert.Equal(200, playlist.Status);

            // UpdatePlaylist returns the status code directly; an unknown playlist id gives 404.
            Assert.Equal(200, user.Client.UpdatePlaylist(playlist.PlaylistId, "Favourites", "More", new[] {3}.ToList(), true));
            Assert.Equal(404, user.Client.UpdatePlaylist(int.MaxValue, "None", "", new[] {3}.ToList(), false));
        }

        [Fact]
        public void SharesTheMultiplayerMapset()
        {
            using var user = Fixture.Login();
            var path = TempFile("shared.qp");
            // Before this test uploads a shared mapset, downloading it throws ArgumentException.
            Assert.Throws<ArgumentException>(() => user.Client.DownloadSharedMultiplayerMap(path, (o, e) => { }, (o, e) => { }));

            var mapset = new byte[] {4, 5, 6};
            Assert.True(user.Client.UploadSharedMultiplayerMapset(TempFile("upload.qp", mapset)));

            var completed = new TaskCompletionSource<AsyncCompletedEventArgs>();
            user.Client.DownloadSharedMultiplayerMap(path, (o, e) => { }, (o, e) => completed.SetResult(e));
            // As with mapsets, completion is awaited with a time limit before the file is
            // compared.
            Assert.True(completed.Task.Wait(5000));
            Assert.Equal(mapset, File.ReadAllBytes(path));
        }

        [Fact]
        public void SendsCrashLogs()
        {
            using var user = Fixture.Login();
            var exception = "NullReferenceException " + NewMd5();

            user.Client.SendCrashLog("runtime", "network", exception, "1.0");

            // The server records crash logs for all tests, and the random exception text picks out
            // this test's entry.
            Assert.Contains(Fixture.Server.CrashLogs, x => x["exception"] == exception && x["version"] == "1.0");
            // Empty exception text makes the call throw.
            Assert.Throws<Exception>(() => user.Client.SendCrashLog("runtime", "network", "", "1.0"));
        }
    }
}
