/*
 * Checks the online client's multiplayer surface in both directions: lobby and match control,
 * match settings, spectating, listening parties and stream song requests. Each test first calls a
 * batch of client methods, then reads each outgoing packet back by id through Sent and compares
 * its JSON fields to the arguments given. It then pushes server packets built in the test through
 * Receive and checks that the matching event fires with the packet's values. Some values are
 * converted on the way, such as string modifiers parsed to longs, or byte lists turned into enums.
 * No match, party or spectated player has to exist on the server, since the incoming packets are
 * made up by the test.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Quaver.API.Enums;
using Quaver.API.Replays;
using Quaver.Server.Client.Handlers;
using Quaver.Server.Common.Enums;
using Quaver.Server.Common.Objects.Listening;
using Quaver.Server.Common.Objects.Multiplayer;
using Quaver.Server.Common.Packets;
using Quaver.Server.Common.Packets.Server;
using Xunit;

namespace ClientTests
{
    /// <summary>
    ///     The multiplayer lobby and match, spectating, listening parties and stream requests.
    /// </summary>
    [Collection("Server")]
    public class MultiplayerTests
    {
        private ServerFixture Fixture { get; }

        public MultiplayerTests(ServerFixture fixture) => Fixture = fixture;

        [Fact]
        public void UsesTheLobby()
        {
            using var user = Fixture.Login();
            var client = user.Client;
            // The game is only a value object carried inside packets; the server is never asked to
            // confirm it exists.
            var game = new MultiplayerGame {GameId = "g-1", Name = "Friday night"};

            // All calls are made before any packet is checked; each check below looks its packet
            // up by id, not by position.
            client.JoinLobby();
            client.CreateMultiplayerGame(game);
            // JoinGame sends the whole game plus the password, so the checks read GameId from
            // inside Game and Password beside it.
            client.JoinGame(game, "secret");
            client.SpectateGame(game);
            client.InviteToGame(42);
            // An invite is accepted by id alone, and that id travels in a field named MatchId
            // rather than GameId.
            client.AcceptGameInvite("g-2");
            client.LeaveGame();
            client.LeaveLobby();

            // This Sent call compares no field; only the packet with that id is looked up, as with
            // LeaveGame and LobbyLeave below.
            user.Sent(PacketId.LobbyJoin);
            Assert.Equal("Friday night", (string) user.Sent(PacketId.CreateGame)["Game"]["Name"]);
            var join = user.Sent(PacketId.JoinGame);
            Assert.Equal(("g-1", "secret"), ((string) join["Game"]["GameId"], (string) join["Password"]));
            Assert.Equal("g-1", (string) user.Sent(PacketId.SpectateMultiplayerGame)["Game"]["GameId"]);
            Assert.Equal(42, (int) user.Sent(PacketId.InviteToGame)["UserId"]);
            Assert.Equal("g-2", (string) user.Sent(PacketId.AcceptGameInvite)["MatchId"]);
            user.Sent(PacketId.LeaveGame);
            user.Sent(PacketId.LobbyLeave);

            // Each Receive below pushes one server packet and returns the raised event's
            // arguments. The asserted value is the one the packet carried, for example GameId
            // "g-1" from the join packet.
            Assert.Equal("Friday night", user.Receive<MultiplayerGameInfoEventArgs>(h => client.OnMultiplayerGameInfoReceived += h,
                new ServerPacketMultiplayerGameInfo {Game = game}).Game.Name);
            Assert.Equal("g-1", user.Receive<JoinedGameEventArgs>(h => client.OnJoinedMultiplayerGame += h,
                new ServerPacketJoinGame {GameId = "g-1"}).GameId);
            // The failure reason passes through as the same enum value, here Full.
            Assert.Equal(JoinGameFailureReason.Full, user.Receive<JoinGameFailedEventargs>(h => client.OnJoinGameFailed += h,
                new ServerPacketJoinGameFailed {Reason = JoinGameFailureReason.Full}).Reason);
            // Both the invite's match id and the sender's name must reach the event.
            var invite = user.Receive<GameInviteEventArgs>(h => client.OnGameInvite += h,
                new ServerPacketGameInvite {MatchId = "g-3", Sender = "host"});
            Assert.Equal(("g-3", "host"), (invite.MatchId, invite.Sender));
            Assert.Equal(5, user.Receive<UserJoinedGameEventArgs>(h => client.OnUserJoinedGame += h,
                new ServerPacketUserJoinedGame {UserId = 5}).UserId);
            Assert.Equal(6, user.Receive<UserLeftGameEventArgs>(h => client.OnUserLeftGame += h,
                new ServerPacketUserLeftGame {UserId = 6}).UserId);
            Assert.Equal("g-4", user.Receive<SpectateMultiplayerGameEventArgs>(h => client.OnSpectateMultiplayerGame += h,
                new ServerPacketSpectateMultiplayerGame {GameId = "g-4"}).GameId);
            Assert.Equal("g-5", user.Receive<GameDisbandedEventArgs>(h => client.OnGameDisbanded += h,
                new ServerPacketGameDisbanded {GameId = "g-5"}).GameId);
        }

        [Fact]
        public void PlaysAMatch()
        {
            using var user = Fixture.Login();
            var client = user.Client;

            // Arguments are, in order: MapMd5, MapId, MapsetId, the map's display text, GameMode,
            // DifficultyRating, all difficulty ratings, JudgementCount and AlternativeMd5, as the
            // field checks below confirm.
            client.ChangeMultiplayerGameMap("md5", 3, 4, "Artist - Title [Hard]", 2, 12.5, new List<double> {1.5, 12.5}, 900, "alt");
            // These no-argument calls each send a packet with nothing to compare; the loop below
            // only confirms each one by id.
            client.HasMultiplayerGameMap();
            client.DontHaveMultiplayerGameMap();
            client.MultiplayerGameScreenLoaded();
            client.RequestToSkipSong();
            client.MultiplayerGameIsReady();
            client.MultiplayerGameIsNotReady();
            client.MultiplayerGameStartCountdown();
            client.MultiplayerGameStopCountdown();
            client.FinishMultiplayerGameSession();
            // Judgements go out as their integer values, so Marv and Miss are compared as ints in
            // the same order.
            client.SendGameJudgements(new List<Judgement> {Judgement.Marv, Judgement.Miss});

            var map = user.Sent(PacketId.GameMapChanged);
            // Every scalar field must come back exactly as given; the list of all difficulty
            // ratings is compared separately as an array.
            Assert.Equal(("md5", 3, 4, "Artist - Title [Hard]", 2, 12.5, 900, "alt"),
                ((string) map["MapMd5"], (int) map["MapId"], (int) map["MapsetId"], (string) map["Map"], (int) map["GameMode"],
                    (double) map["DifficultyRating"], (int) map["JudgementCount"], (string) map["AlternativeMd5"]));
            Assert.Equal(new[] {1.5, 12.5}, map["AllDifficultyRatings"].ToObject<double[]>());
            foreach (var id in new[] {PacketId.PlayerHasMap, PacketId.PlayerNoMap, PacketId.GameScreenLoaded, PacketId.GameSongSkipRequest,
                         PacketId.GamePlayerReady, PacketId.GamePlayerNotReady, PacketId.StartGameCountdown, PacketId.StopGameCountdown,
                         PacketId.PlayerFinished})
                user.Sent(id);
            Assert.Equal(new[] {(int) Judgement.Marv, (int) Judgement.Miss}, user.Sent(PacketId.GameJudgements)["Judgements"].ToObject<int[]>());

            // On the receiving side GameMode arrives as a byte, so the expected tuple casts 1 to
            // byte.
            var changed = user.Receive<GameMapChangedEventArgs>(h => client.OnGameMapChanged += h, new ServerPacketGameMapChanged
            {
                MapMd5 = "md5", MapId = 3, MapsetId = 4, Map = "Map", GameMode = 1, DifficultyRating = 2.5,
                AllDifficultyRatings = new List<double> {2.5}, AlternativeMd5 = "alt"
            });
            Assert.Equal(("md5", 3, 4, "Map", (byte) 1, 2.5, "alt"),
                (changed.MapMd5, changed.MapId, changed.MapsetId, changed.Map, changed.GameMode, changed.DifficultyRating, changed.AlternativeMd5));
            Assert.Equal(7, user.Receive<GamePlayerHasMapEventArgs>(h => client.OnGamePlayerHasMap += h,
                new ServerPacketGamePlayerHasMap {UserId = 7}).UserId);
            Assert.Equal(8, user.Receive<PlayerGameNoMapEventArgs>(h => client.OnGamePlayerNoMap += h,
                new ServerPacketGamePlayerNoMap {UserId = 8}).UserId);
            // These packets have no payload; the test only needs their events to fire.
            user.Receive<AllPlayersLoadedEventArgs>(h => client.OnAllPlayersLoaded += h, new ServerPacketAllPlayersLoaded());
            user.Receive<AllPlayersSkippedEventArgs>(h => client.OnAllPlayersSkipped += h, new ServerPacketAllPlayersSkipped());
            Assert.Equal(9, user.Receive<PlayerReadyEventArgs>(h => client.OnPlayerReady += h,
                new ServerPacketGamePlayerReady {UserId = 9}).UserId);
            Assert.Equal(10, user.Receive<PlayerNotReadyEventArgs>(h => client.OnPlayerNotReady += h,
                new ServerPacketGamePlayerNotReady {UserId = 10}).UserId);
            // The countdown packet's Time appears on the event as TimeStarted, unchanged.
            Assert.Equal(1700000000000, user.Receive<StartCountdownEventArgs>(h => client.OnGameCountdownStart += h,
                new ServerPacketGameStartCountdown {Time = 1700000000000}).TimeStarted);
            user.Receive<StopCountdownEventArgs>(h => client.OnGameCountdownStop += h, new ServerPacketGameStopCountdown());
            user.Receive<GameStartedEventArgs>(h => client.OnGameStarted += h, new ServerPacketGameStart());
            user.Receive<GameEndedEventArgs>(h => client.OnGameEnded += h, new ServerPacketGameEnded());
            // Judgements arrive as bytes and come out on the event as Judgement values, in the
            // same order: Perf then Good.
            var judgements = user.Receive<GameJudgementsEventArgs>(h => client.OnGameJudgements += h,
                new ServerPacketGameJudgements {UserId = 11, Judgements = new List<byte> {(byte) Judgement.Perf, (byte) Judgement.Good}});
            Assert.Equal(11, judgements.UserId);
            Assert.Equal(new[] {Judgement.Perf, Judgement.Good}, judgements.Judgements);
        }

        [Fact]
        public void ChangesMatchSettings()
        {
            using var user = Fixture.Login();
            var client = user.Client;

            // Game modifiers go out as a number, read back as the long 1024, together with the
            // difficulty rating 3.5.
            client.MultiplayerChangeGameModifiers(1024, 3.5);
            client.MultiplayerChangePlayerModifiers(64);
            client.ChangeGameRuleset(MultiplayerGameRuleset.Team);
            client.ChangeGameMaxPlayers(8);
            client.ChangeGameAutoHostRotation(true);
            client.ChangeGameHealthType(MultiplayerHealthType.Lives);
            client.ChangeGameLivesCount(3);
            client.ChangeGameFreeModType(MultiplayerFreeModType.Rate);
            client.ChangeMultiplayerGameName("New name");
            client.ChangeMultiplayerGamePassword("pw");
            // The host's map-selecting flag is sent as IsSelecting.
            client.SetGameCurrentlySelectingMap(true);
            client.KickMultiplayerGamePlayer(12);
            client.TransferMultiplayerGameHost(13);
            client.ChangeGameTeam(MultiplayerTeam.Blue);
            // Changing another player's team sends the user id and the team together in one
            // packet, unlike ChangeGameTeam, which sends only the team.
            client.ChangeOtherPlayerTeam(14, MultiplayerTeam.Red);

            var mods = user.Sent(PacketId.GameChangeModifiers);
            // Modifiers are read as longs here, since modifier values are compared as 64-bit
            // numbers throughout these tests.
            Assert.Equal((1024L, 3.5), ((long) mods["Modifiers"], (double) mods["DifficultyRating"]));
            Assert.Equal(64, (long) user.Sent(PacketId.GamePlayerChangedModifiers)["Modifiers"]);
            Assert.Equal((int) MultiplayerGameRuleset.Team, (int) user.Sent(PacketId.GameRulesetChanged)["Ruleset"]);
            Assert.Equal(8, (int) user.Sent(PacketId.GameMaxPlayersChanged)["MaxPlayers"]);
            Assert.True((bool) user.Sent(PacketId.GameHostRotationChanged)["HostRotation"]);
            Assert.Equal((int) MultiplayerHealthType.Lives, (int) user.Sent(PacketId.GameHealthTypeChanged)["HealthType"]);
            Assert.Equal(3, (int) user.Sent(PacketId.GameLivesChanged)["Lives"]);
            Assert.Equal((int) MultiplayerFreeModType.Rate, (int) user.Sent(PacketId.GameFreeModTypeChanged)["FreeModType"]);
            Assert.Equal("New name", (string) user.Sent(PacketId.GameNameChanged)["Name"]);
            Assert.Equal("pw", (string) user.Sent(PacketId.GameChangePassword)["Password"]);
            Assert.True((bool) user.Sent(PacketId.GameHostSelectingMap)["IsSelecting"]);
            Assert.Equal(12, (int) user.Sent(PacketId.GameKickPlayer)["UserId"]);
            Assert.Equal(13, (int) user.Sent(PacketId.GameTransferHost)["UserId"]);
            Assert.Equal((int) MultiplayerTeam.Blue, (int) user.Sent(PacketId.GamePlayerTeamChanged)["Team"]);
            var other = user.Sent(PacketId.GameChangeOtherPlayerTeam);
            Assert.Equal((14, (int) MultiplayerTeam.Red), ((int) other["UserId"], (int) other["Team"]));

            // Server modifiers arrive as a string; "2048" is parsed to the long 2048 on the event.
            // A player's modifiers work the same way, "128" becoming 128.
            var changed = user.Receive<ChangeModifiersEventArgs>(h => client.OnChangedModifiers += h,
                new ServerPacketGameChangeModifiers {Modifiers = "2048", DifficultyRating = 4.5});
            Assert.Equal((2048L, 4.5), (changed.Modifiers, changed.DifficultyRating));
            var player = user.Receive<PlayerChangedModifiersEventArgs>(h => client.OnPlayerChangedModifiers += h,
                new ServerPacketGamePlayerChangeModifiers {UserId = 15, Modifiers = "128"});
            Assert.Equal((15, 128L), (player.UserId, player.Modifiers));
            Assert.Equal(MultiplayerGameRuleset.Battle_Royale, user.Receive<RulesetChangedEventArgs>(h => client.OnGameRulesetChanged += h,
                new ServerPacketGameRulesetChanged {Ruleset = MultiplayerGameRuleset.Battle_Royale}).Ruleset);
            // The packet's Players field surfaces on the event as MaxPlayers.
            Assert.Equal(16, user.Receive<MaxPlayersChangedEventArgs>(h => client.OnGameMaxPlayersChanged += h,
                new ServerPacketGameMaxPlayersChanged {Players = 16}).MaxPlayers);
            Assert.True(user.Receive<HostRotationChangedEventArgs>(h => client.OnGameHostRotationChanged += h,
                new ServerPacketGameHostRotationChanged {HostRotation = true}).HostRotation);
            // HealthType stays a plain number on both packet and event, 1 here, rather than the
            // enum used when sending.
            Assert.Equal(1, user.Receive<HealthTypeChangedEventArgs>(h => client.OnGameHealthTypeChanged += h,
                new ServerPacketHealthTypeChanged {HealthType = 1}).HealthType);
            Assert.Equal(5, user.Receive<LivesChangedEventArgs>(h => client.OnGameLivesChanged += h,
                new ServerPacketGameLivesChanged {Lives = 5}).Lives);
            // The packet's FreeModType appears on the event under the shorter name Type.
            Assert.Equal(MultiplayerFreeModType.Regular, user.Receive<FreeModTypeChangedEventArgs>(h => client.OnFreeModTypeChanged += h,
                new ServerPacketGameFreeModTypeChanged {FreeModType = MultiplayerFreeModType.Regular}).Type);
            Assert.Equal("Renamed", user.Receive<GameNameChangedEventArgs>(h => client.OnGameNameChanged += h,
                new ServerPacketGameNameChanged {Name = "Renamed"}).Name);
            Assert.True(user.Receive<GameHostSelectingMapEventArgs>(h => client.OnGameHostSelectingMap += h,
                new ServerPacketGameHostSelectingMap {IsSelecting = true}).IsSelecting);
            // Being kicked carries no data; only the event firing matters.
            user.Receive<KickedEventArgs>(h => client.OnGameKicked += h, new ServerPacketGameKicked());
            Assert.Equal(17, user.Receive<GameHostChangedEventArgs>(h => client.OnGameHostChanged += h,
                new ServerPacketChangeGameHost {UserId = 17}).UserId);
            var team = user.Receive<PlayerTeamChangedEventArgs>(h => client.OnGamePlayerTeamChanged += h,
                new ServerPacketGamePlayerTeamChanged {UserId = 18, Team = MultiplayerTeam.Blue});
            Assert.Equal((18, MultiplayerTeam.Blue), (team.UserId, team.Team));
            // The remaining settings each copy their packet values onto the event unchanged,
            // including pairs such as the difficulty range 1.5 to 9.5.
            var range = user.Receive<DifficultyRangeChangedEventArgs>(h => client.OnDifficultyRangeChanged += h,
                new ServerPacketGameDifficultyRangeChanged {MinimumDifficulty = 1.5, MaximumDifficulty = 9.5});
            Assert.Equal((1.5, 9.5), (range.MinimumDifficulty, range.MaximumDifficulty));
            Assert.Equal(300, user.Receive<MaxSongLengthChangedEventArgs>(h => client.OnMaxSongLengthChanged += h,
                new ServerPacketGameMaxSongLengthChanged {Seconds = 300}).Seconds);
            // The allowed modes list of bytes comes out as the same bytes, 1 and 2, in order.
            Assert.Equal(new byte[] {1, 2}, user.Receive<AllowedModesChangedEventArgs>(h => client.OnAllowedModesChanged += h,
                new ServerPacketGameAllowedModesChanged {Modes = new List<byte> {1, 2}}).Modes);
            // Long note limits keep their minimum and maximum, 10 and 90, as separate fields.
            var notes = user.Receive<LongNotePercentageChangedEventArgs>(h => client.OnGameLongNotePercentageChanged += h,
                new ServerPacketGameLongNotePercentageChanged {Minimum = 10, Maximum = 90});
            Assert.Equal((10, 90), (notes.Minimum, notes.Maximum));
            var teams = user.Receive<TeamWinCountEventArgs>(h => client.OnGameTeamWinCount += h,
                new ServerPacketGameTeamWinCount {RedTeamWins = 2, BlueTeamWins = 3});
            Assert.Equal((2, 3), (teams.RedTeamWins, teams.BlueTeamWins));
            var wins = user.Receive<PlayerWinCountEventArgs>(h => client.OnGamePlayerWinCount += h,
                new ServerPacketGamePlayerWinCount {UserId = 19, Wins = 4});
            Assert.Equal((19, 4), (wins.UserId, wins.Wins));
            // An elimination carries both the player and the finishing rank.
            var eliminated = user.Receive<PlayerBattleRoyaleEliminatedEventArgs>(h => client.OnPlayerBattleRoyaleEliminated += h,
                new ServerPacketGamePlayerBattleRoyaleEliminated {UserId = 20, Rank = 6});
            Assert.Equal((20, 6), (eliminated.UserId, eliminated.Rank));
            Assert.Equal(21, user.Receive<GameSetRefereeEventArgs>(h => client.OnGameSetReferee += h,
                new ServerPacketGameSetReferee {UserId = 21}).UserId);
            Assert.True(user.Receive<TournamentModeEventArgs>(h => client.OnTournamentModeChanged += h,
                new ServerPacketGameTournamentMode {TournamentMode = true}).TournamentMode);
            Assert.True(user.Receive<GameMapsetSharedEventArgs>(h => client.OnGameMapsetShared += h,
                new ServerPacketGameMapsetShared {IsShared = true}).IsShared);
        }

        [Fact]
        public void Spectates()
        {
            using var user = Fixture.Login();
            var client = user.Client;

            client.SpectatePlayer(22);
            // Frames are sent as time|keys pairs, each ending in a comma. K1 alone gives 100|1 and
            // K1|K3 gives 150|5, so the key state is written as its combined flag value.
            client.SendReplaySpectatorFrames(SpectatorClientStatus.Playing, 1234.5,
                new List<ReplayFrame> {new ReplayFrame(100, ReplayKeyPressState.K1), new ReplayFrame(150, ReplayKeyPressState.K1 | ReplayKeyPressState.K3)});
            client.StopSpectating();

            Assert.Equal(22, (int) user.Sent(PacketId.StartSpectatePlayer)["UserId"]);
            var frames = user.Sent(PacketId.SpectatorReplayFrames);
            // Status goes out as its integer value and AudioTime as the double given.
            Assert.Equal(((int) SpectatorClientStatus.Playing, 1234.5, "100|1,150|5,"),
                ((int) frames["Status"], (double) frames["AudioTime"], (string) frames["Frames"]));
            user.Sent(PacketId.StopSpectatePlayer);

            // Incoming frames use the same text form. "10|2,20|64," parses to two frames whose
            // ToString gives the pairs back without the trailing comma.
            var received = user.Receive<SpectatorReplayFramesEventArgs>(h => client.OnSpectatorReplayFrames += h, new ServerPacketSpectatorReplayFrames
            {
                UserId = 22, Status = SpectatorClientStatus.Paused, AudioTime = 99.5, Frames = "10|2,20|64,"
            });
            Assert.Equal((22, SpectatorClientStatus.Paused, 99.5), (received.UserId, received.Status, received.AudioTime));
            Assert.Equal(new[] {"10|2", "20|64"}, received.Frames.Select(x => x.ToString()));
            // Start and stop events each carry the spectated user's id.
            Assert.Equal(22, user.Receive<StartSpectatePlayerEventArgs>(h => client.OnStartedSpectatingPlayer += h,
                new ServerPacketStartSpectatePlayer {UserId = 22}).UserId);
            Assert.Equal(22, user.Receive<StopSpectatePlayerEventArgs>(h => client.OnStoppedSpectatingPlayer += h,
                new ServerPacketStopSpectatePlayer {UserId = 22}).UserId);
            // Joined and left events each carry the spectator's id.
            Assert.Equal(23, user.Receive<SpectatorJoinedEventArgs>(h => client.OnSpectatorJoined += h,
                new ServerPacketSpectatorJoined {UserId = 23}).UserId);
            Assert.Equal(23, user.Receive<SpectatorLeftEventArgs>(h => client.OnSpectatorLeft += h,
                new ServerPacketSpectatorLeft {UserId = 23}).UserId);
        }

        [Fact]
        public void DecodesReplayFramesAndSendsNoneAsNull()
        {
            using var user = Fixture.Login();

            // Entries that do not parse, such as "bad", "x|2" and "200|Nope", are skipped, as is
            // the empty piece after the trailing comma. That leaves 100|1 and 300|3 in order, and
            // a null string gives an empty list.
            Assert.Equal(new[] {"100|1", "300|3"},
                user.Client.GetReplayFramesFromString("100|1,bad,x|2,200|Nope,300|3,").Select(x => x.ToString()));
            Assert.Empty(user.Client.GetReplayFramesFromString(null));

            // An empty frame list is sent as a JSON null in Frames, not as an empty string.
            user.Client.SendReplaySpectatorFrames(SpectatorClientStatus.SelectingSong, 0, new List<ReplayFrame>());
            Assert.Equal(JTokenType.Null, user.Sent(PacketId.SpectatorReplayFrames)["Frames"].Type);
        }

        [Fact]
        public void ListensTogether()
        {
            using var user = Fixture.Login();
            var client = user.Client;

            client.JoinListeningParty(24);
            // Arguments are, in order: Action, MapMd5, MapId, LastActionTime, SongTime, IsPaused,
            // SongArtist and SongTitle. LastActionTime is read back as a long.
            client.UpdateListeningPartyState(ListeningPartyAction.Play, "song", 25, 1000, 12.5, false, "Artist", "Title");
            client.ChangeListeningPartyHost(26);
            client.KickListeningPartyUser(27);
            // Reporting a missing song and having the map send packets with no fields; they are
            // confirmed by id below.
            client.InformMissingListeningPartySong();
            client.InformListeningPartyHasMap();

            Assert.Equal(24, (int) user.Sent(PacketId.JoinListeningParty)["UserId"]);
            var state = user.Sent(PacketId.ListeningPartyStateUpdate);
            Assert.Equal(((int) ListeningPartyAction.Play, "song", 25, 1000L, 12.5, false, "Artist", "Title"),
                ((int) state["Action"], (string) state["MapMd5"], (int) state["MapId"], (long) state["LastActionTime"],
                    (double) state["SongTime"], (bool) state["IsPaused"], (string) state["SongArtist"], (string) state["SongTitle"]));
            Assert.Equal(26, (int) user.Sent(PacketId.ListeningPartyChangeHost)["UserId"]);
            Assert.Equal(27, (int) user.Sent(PacketId.ListeningPartyKickUser)["UserId"]);
            user.Sent(PacketId.ListeningPartyUserMissingSong);
            user.Sent(PacketId.ListeningPartyUserHasSong);

            // The joined event exposes the whole party object; only HostId is checked.
            Assert.Equal(24, user.Receive<JoinedListeningPartyEventArgs>(h => client.OnJoinedListeningParty += h,
                new ServerPacketListeningPartyJoined {Party = new ListeningParty {HostId = 24}}).Party.HostId);
            // Every field of an incoming state update must reach the event unchanged, with
            // LastActionTime as a long.
            var update = user.Receive<ListeningPartyStateUpdateEventArgs>(h => client.OnListeningPartyStateUpdate += h,
                new ServerPacketListeningPartyStateUpdate
                {
                    Action = ListeningPartyAction.Pause, MapMd5 = "song", MapId = 25, LastActionTime = 2000, SongTime = 30.5,
                    IsPaused = true, SongArtist = "Artist", SongTitle = "Title"
                });
            Assert.Equal((ListeningPartyAction.Pause, "song", 25, 2000L, 30.5, true, "Artist", "Title"),
                (update.Action, update.MapMd5, update.MapId, update.LastActionTime, update.SongTime, update.IsPaused, update.SongArtist, update.SongTitle));
            Assert.Equal(28, user.Receive<ListeningPartyFellowJoinedEventArgs>(h => client.OnListeningPartyFellowJoined += h,
                new ServerPacketListeningPartyFellowJoined {UserId = 28}).UserId);
            Assert.Equal(28, user.Receive<ListeningPartyFellowLeftEventArgs>(h => client.OnListeningPartyFellowLeft += h,
                new ServerPacketListeningPartyFellowLeft {UserId = 28}).UserId);
            Assert.Equal(29, user.Receive<ListeningPartyChangeHostEventArgs>(h => client.OnListeningPartyChangeHost += h,
                new ServerPacketListeningPartyChangeHost {UserId = 29}).UserId);
            Assert.Equal(30, user.Receive<ListeningPartyUserMissingSongEventArgs>(h => client.OnListeningPartyUserMissingSong += h,
                new ServerPacketListeningPartyUserMissingSong {UserId = 30}).UserId);
            Assert.Equal(31, user.Receive<ListeningPartyUserHasSongEventArgs>(h => client.OnListeningPartyUserHasSong += h,
                new ServerPacketListeningPartyUserHasSong {UserId = 31}).UserId);
            // Leaving carries no data; only the event firing matters.
            user.Receive<ListeningPartyLeftEventArgs>(h => client.OnLeftListeningParty += h, new ServerPacketListeningPartyLeft());
        }

        [Fact]
        public void TakesStreamRequests()
        {
            using var user = Fixture.Login();
            var client = user.Client;

            // Unlinking sends a TwitchUnlink packet with no fields to check.
            client.UnlinkTwitchAccount();
            user.Sent(PacketId.TwitchUnlink);

            // A song request's fields land on the event's Request object. Game comes out as a
            // byte, and every other value is compared as given.
            var request = user.Receive<SongRequestEventArgs>(h => client.OnSongRequestReceived += h, new ServerPacketSongRequest
            {
                TwitchUsername = "viewer", UserId = 32, Game = 1, MapId = 33, MapsetId = 34, MapMd5 = "md5", Artist = "Artist",
                Title = "Title", DifficultyName = "Hard", Creator = "Mapper", DifficultyRating = 7.5
            }).Request;
            Assert.Equal(("viewer", 32, (byte) 1, 33, 34, "md5", "Artist", "Title", "Hard", "Mapper", 7.5),
                (request.TwitchUsername, request.UserId, request.Game, request.MapId, request.MapsetId, request.MapMd5, request.Artist,
                    request.Title, request.DifficultyName, request.Creator, request.DifficultyRating));

            // The connection event carries both the linked state and the Twitch username.
            var connection = user.Receive<TwitchConnectionEventArgs>(h => client.OnTwitchConnectionReceived += h,
                new ServerPacketTwitchConnection {Connected = true, TwitchUsername = "streamer"});
            Assert.Equal((true, "streamer"), (connection.Connected, connection.TwitchUsername));
        }
    }
}
