using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Quaver.API.Enums;
using Quaver.API.Maps;
using Quaver.API.Replays;
using Quaver.Server.Client.Events;
using Quaver.Server.Client.Events.Disconnnection;
using Quaver.Server.Client.Events.Login;
using Quaver.Server.Client.Events.Scores;
using Quaver.Server.Client.Handlers;
using Quaver.Server.Client.Helpers;
using Quaver.Server.Client.Structures;
using Quaver.Server.Common.Enums;
using Quaver.Server.Common.Helpers;
using Quaver.Server.Common.Objects;
using Quaver.Server.Common.Objects.Listening;
using Quaver.Server.Common.Objects.Multiplayer;
using Quaver.Server.Common.Packets;
using Quaver.Server.Common.Packets.Client;
using RestSharp;
using RestSharp.Extensions;
using Steamworks;
using WebSocketSharp;

namespace Quaver.Server.Client
{
    /// <summary>
    /// Holds one websocket connection, driven by a background thread. Every 50 ms that thread
    /// handles received packets, then sends queued packets, then runs queued actions, in that
    /// order. Packet handlers and the events they raise therefore run on that thread. The REST
    /// methods below run synchronously on whichever thread calls them.
    /// </summary>
    public class OnlineClient
    {
        /// <summary>
        ///     The URL of the website.
        /// </summary>
        public static string WEBSITE_URL { get; } = "https://rhythmgame.example";

        /// <summary>
        ///     Wss address for the ingame server.
        /// </summary>
        public static string SERVER_ENDPOINT { get; set; } = "wss://s2.rhythmgame.example";

        /// <summary>
        ///     The web client that allows us to communicate to the webserver to perform activities.
        /// </summary>
        public static string API_ENDPOINT { get; set; } = "https://api.rhythmgame.example";

        /// <summary>
        /// </summary>
        public static string CONNECT_TWITCH_URL = "https://twitch.rhythmgame.example";

        /// <summary>
        ///     The web client that allows us to communicate to the webserver to upload and download scores.
        ///     This could include online scoreboards etc.
        /// </summary>
        public static string SCORES_ENDPOINT { get; set; } = "https://scores.rhythmgame.example";

        /// <summary>
        ///     The banner URL for a given mapset based on its ID.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string GetBannerUrl(int id) => $"https://cdn.rhythmgame.example/mapsets/{id}.jpg";

        /// <summary>
        ///     The URL endpoint for getting the scoreboard
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private static string GetScoreboardEndpoint(int id) => $"{API_ENDPOINT}/v1/scores/map/{id}/scoreboard";

        /// <summary>
        ///     The web socket responsible for holding the connection open.
        /// </summary>
        public WebSocket Socket { get; private set; }

        /// <summary>
        ///     True means that the user has cleanly disconnected from the server by themselves.
        /// </summary>
        internal bool UserRequestedDisconnect { get; private set; }

        /// <summary>
        ///     The steam Id that is currently logged in.
        /// </summary>
        internal ulong SteamId { get; set; }

        /// <summary>
        ///     The name of the user on Steam
        /// </summary>
        internal string SteamName { get; set; }

        /// <summary>
        ///     The current session token for the server.
        ///     (This is obtained upon a successful login)
        /// </summary>
        internal string SessionToken { get; set; }

        /// <summary>
        ///     The packets that are enqueued on the client to be sent to the server or currently processing.
        /// </summary>
        internal List<Packet> EnqueuedPackets { get; private set; }

        /// <summary>
        ///     Packet data from the server
        /// </summary>
        private List<string> IncomingPackets { get; set; }

        /// <summary>
        ///     Actions to run on the safe thread
        /// </summary>
        internal List<Action> ActionsToRun { get; private set; }

        /// <summary>
        ///     Event for when a user needs to choose a username
        /// </summary>
        public event EventHandler<ChooseAUsernameEventArgs> OnChooseUsername;

        /// <summary>
        ///     Event fired for when the server responds to our attempt to create a username
        /// </summary>
        public event EventHandler<ChooseAUsernameResponseEventArgs> OnChooseUsernameResponse;

        /// <summary>
        ///     Fired when the client disconnects from the server.
        /// </summary>
        public event EventHandler<DisconnectedEventArgs> OnDisconnection;

        /// <summary>
        ///     Event fired when the login reply is received from the server
        /// </summary>
        public event EventHandler<LoginReplyEventArgs> OnLoginSuccess;

        /// <summary>
        ///     Event for when a user disconnects from the server.
        /// </summary>
        public event EventHandler<UserDisconnectedEventArgs> OnUserDisconnected;

        /// <summary>
        ///     Event for when a user connects to the server.
        /// </summary>
        public event EventHandler<UserConnectedEventArgs> OnUserConnected;

        /// <summary>
        ///     Event for when a chat channel is available for us to join.
        /// </summary>
        public event EventHandler<AvailableChatChannelEventArgs> OnAvailableChatChannel;

        /// <summary>
        ///     Event for when we have successfully joined an available chat channel.
        /// </summary>
        public event EventHandler<JoinedChatChannelEventArgs> OnJoinedChatChannel;

        /// <summary>
        ///     Event for when a chat message is received.
        /// </summary>
        public event EventHandler<ChatMessageEventArgs> OnChatMessageReceived;

        /// <summary>
        ///     Event for when we have left a chat channel
        /// </summary>
        public event EventHandler<LeftChatChannelEventArgs> OnLeftChatChannel;

        /// <summary>
        ///     Event for when we have failed to join a chat channel.
        /// </summary>
        public event EventHandler<FailedToJoinChatChannelEventArgs> OnFailedToJoinChatChannel;

        /// <summary>
        ///     Event for when a client receives their end mute time
        /// </summary>
        public event EventHandler<MuteEndTimeEventArgs> OnMuteEndTimeReceived;

        /// <summary>
        ///     Event for when the client received a system notification
        /// </summary>
        public event EventHandler<NotificationEventArgs> OnNotificationReceived;

        /// <summary>
        ///     Event for when the client receives their Online Scores
        /// </summary>
        public event EventHandler<RetrievedOnlineScoresEventArgs> OnRetrievedOnlineScores;

        /// <summary>
        ///     Event for when we receive the score submission status.
        /// </summary>
        public event EventHandler<ScoreSubmissionEventArgs> OnScoreSubmitted;

        /// <summary>
        ///     Event for whenever the status of the connection changes.
        /// </summary>
        public event EventHandler<ConnectionStatusChangedEventArgs> OnConnectionStatusChanged;

        /// <summary>
        ///     Event for when the users online packet is sent/received.
        /// </summary>
        public event EventHandler<UsersOnlineEventArgs> OnUsersOnline;

        /// <summary>
        ///     Event for when we receive requested user info
        /// </summary>
        public event EventHandler<UserInfoEventArgs> OnUserInfoReceived;

        /// <summary>
        ///     Event for when a user's status changes
        /// </summary>
        public event EventHandler<UserStatusEventArgs> OnUserStatusReceived;

        /// <summary>
        ///     Event fired when the server sends us new info about a game.
        /// </summary>
        public event EventHandler<MultiplayerGameInfoEventArgs> OnMultiplayerGameInfoReceived;

        /// <summary>
        ///     Event fired when we've successfully joined a game.
        /// </summary>
        public event EventHandler<JoinedGameEventArgs> OnJoinedMultiplayerGame;

        /// <summary>
        ///     Fired when the host of the game has changed.
        /// </summary>
        public event EventHandler<GameHostChangedEventArgs> OnGameHostChanged;

        /// <summary>
        ///     Fired when the multiplayer game has been disbanded.
        /// </summary>
        public event EventHandler<GameDisbandedEventArgs> OnGameDisbanded;

        /// <summary>
        ///     Fired when we have failed to join a multiplayer game.
        /// </summary>
        public event EventHandler<JoinGameFailedEventargs> OnJoinGameFailed;

        /// <summary>
        ///     Fired when a user has joined the multiplayer game.
        /// </summary>
        public event EventHandler<UserJoinedGameEventArgs> OnUserJoinedGame;

        /// <summary>
        ///     Fired when a user has left a multiplayer game.
        /// </summary>
        public event EventHandler<UserLeftGameEventArgs> OnUserLeftGame;

        /// <summary>
        ///     Fired when we receive a map change packet from the server for a multiplayer match.
        /// </summary>
        public event EventHandler<GameMapChangedEventArgs> OnGameMapChanged;

        /// <summary>
        ///     When a player in the multiplayer game doesn't have the map.
        /// </summary>
        public event EventHandler<PlayerGameNoMapEventArgs> OnGamePlayerNoMap;

        /// <summary>
        ///     When a player in the multiplayer game's does have the map.
        /// </summary>
        public event EventHandler<GamePlayerHasMapEventArgs> OnGamePlayerHasMap;
        
        /// <summary>
        ///     Event fired when a multiplayer game has started a session and received
        ///     the song map.
        /// </summary>
        public event EventHandler<GameStartedEventArgs> OnGameStarted;

        /// <summary>
        ///     Event fired when a multiplayer game has concluded.
        /// </summary>
        public event EventHandler<GameEndedEventArgs> OnGameEnded;

        /// <summary>
        ///     Event fired when a multiplayer game has received player judgements.
        /// </summary>
        public event EventHandler<GameJudgementsEventArgs> OnGameJudgements;

        /// <summary>
        ///     Event fired when all players in the game have loaded the song into memory
        /// </summary>
        public event EventHandler<AllPlayersLoadedEventArgs> OnAllPlayersLoaded;

        /// <summary>
        ///     When every player in the game has request to skip the intro
        /// </summary>
        public event EventHandler<AllPlayersSkippedEventArgs> OnAllPlayersSkipped;

        /// <summary>
        ///     When a player is ready in a multiplayer game
        /// </summary>
        public event EventHandler<PlayerReadyEventArgs> OnPlayerReady;

        /// <summary>
        ///     When a player is not ready in a multiplayer game
        /// </summary>
        public event EventHandler<PlayerNotReadyEventArgs> OnPlayerNotReady;

        /// <summary>
        ///     When the game starts the countdown
        /// </summary>
        public event EventHandler<StartCountdownEventArgs> OnGameCountdownStart;

        /// <summary>
        ///     When the game stops the countdown
        /// </summary>
        public event EventHandler<StopCountdownEventArgs> OnGameCountdownStop;

        /// <summary>
        ///     When the difficulty range changes in a multiplayer game
        /// </summary>
        public event EventHandler<DifficultyRangeChangedEventArgs> OnDifficultyRangeChanged;

        /// <summary>
        ///     When the max song length changes in a multiplayer game
        /// </summary>
        public event EventHandler<MaxSongLengthChangedEventArgs> OnMaxSongLengthChanged;

        /// <summary>
        ///     When the allowed modes change for the multiplayer game.
        /// </summary>
        public event EventHandler<AllowedModesChangedEventArgs> OnAllowedModesChanged;

        /// <summary>
        ///     When the allowed modifiers change for the multiplayer game.
        /// </summary>
        public event EventHandler<ChangeModifiersEventArgs> OnChangedModifiers;

        /// <summary>
        ///     Gets fired whenever the free mod type has changed for a multiplayer game.
        /// </summary>
        public event EventHandler<FreeModTypeChangedEventArgs> OnFreeModTypeChanged;

        /// <summary>
        ///     When a multiplayer game player has changed their modifier status.
        /// </summary>
        public event EventHandler<PlayerChangedModifiersEventArgs> OnPlayerChangedModifiers;

        /// <summary>
        ///     When the player has been kicked from the game.
        /// </summary>
        public event EventHandler<KickedEventArgs> OnGameKicked;

        /// <summary>
        ///     Even when the game name has been changed.
        /// </summary>
        public event EventHandler<GameNameChangedEventArgs> OnGameNameChanged;

        /// <summary>
        ///     Event for when a user received a game invite.
        /// </summary>
        public event EventHandler<GameInviteEventArgs> OnGameInvite;

        /// <summary>
        ///     When the game health type has been changed.
        /// </summary>
        public event EventHandler<HealthTypeChangedEventArgs> OnGameHealthTypeChanged;

        /// <summary>
        ///     When the game lives count has changed.
        /// </summary>
        public event EventHandler<LivesChangedEventArgs> OnGameLivesChanged;

        /// <summary>
        ///     When the auto host rotation state has changed.
        /// </summary>
        public event EventHandler<HostRotationChangedEventArgs> OnGameHostRotationChanged;

        /// <summary>
        ///     When a player has had their team changed
        /// </summary>
        public event EventHandler<PlayerTeamChangedEventArgs> OnGamePlayerTeamChanged;

        /// <summary>
        ///     When the ruleset has been changed.
        /// </summary>
        public event EventHandler<RulesetChangedEventArgs> OnGameRulesetChanged;

        /// <summary>
        ///     When the min and max percentage of long notes have been changed.
        /// </summary>
        public event EventHandler<LongNotePercentageChangedEventArgs> OnGameLongNotePercentageChanged;

        /// <summary>
        ///     When the max players count has been changed.
        /// </summary>
        public event EventHandler<MaxPlayersChangedEventArgs> OnGameMaxPlayersChanged;

        /// <summary>
        ///     Used primarily for team rules, changes the amount of team wins.
        /// </summary>
        public event EventHandler<TeamWinCountEventArgs> OnGameTeamWinCount;

        /// <summary>
        ///     Used primarily for FFA rules, changes the amount of wins a player currently has.
        /// </summary>
        public event EventHandler<PlayerWinCountEventArgs> OnGamePlayerWinCount;

        /// <summary>
        ///     User stats data
        /// </summary>
        public event EventHandler<UserStatsEventArgs> OnUserStats;

        /// <summary>
        ///     When a player has been eliminated from battle royale.
        /// </summary>
        public event EventHandler<PlayerBattleRoyaleEliminatedEventArgs> OnPlayerBattleRoyaleEliminated;

        /// <summary>
        ///     Called when the game host has changed whether or not they are selecting a map.
        /// </summary>
        public event EventHandler<GameHostSelectingMapEventArgs> OnGameHostSelectingMap;

        /// <summary>
        ///     Setting a new game referee
        /// </summary>
        public event EventHandler<GameSetRefereeEventArgs> OnGameSetReferee;

        /// <summary>
        ///     Fired when the client starts spectating a player.
        /// </summary>
        public event EventHandler<StartSpectatePlayerEventArgs> OnStartedSpectatingPlayer;

        /// <summary>
        ///     Fired when the client stops spectating a player.
        /// </summary>
        public event EventHandler<StopSpectatePlayerEventArgs> OnStoppedSpectatingPlayer;

        /// <summary>
        /// </summary>
        public event EventHandler<SpectatorJoinedEventArgs> OnSpectatorJoined;

        /// <summary>
        /// </summary>
        public event EventHandler<SpectatorLeftEventArgs> OnSpectatorLeft;

        /// <summary>
        ///     When this client receives replay data from the person it's spectating
        /// </summary>
        public event EventHandler<SpectatorReplayFramesEventArgs> OnSpectatorReplayFrames;

        /// <summary>
        ///     When this user receives some info about a listening party
        /// </summary>
        public event EventHandler<JoinedListeningPartyEventArgs> OnJoinedListeningParty;

        /// <summary>
        ///     When this player leaves a listening party
        /// </summary>
        public event EventHandler<ListeningPartyLeftEventArgs> OnLeftListeningParty;

        /// <summary>
        ///     When we receive a state update for the listening party
        /// </summary>
        public event EventHandler<ListeningPartyStateUpdateEventArgs> OnListeningPartyStateUpdate;

        /// <summary>
        ///     When we receive a fellow join event
        /// </summary>
        public event EventHandler<ListeningPartyFellowJoinedEventArgs> OnListeningPartyFellowJoined;

        /// <summary>
        ///     When we receive a fellow left event
        /// </summary>
        public event EventHandler<ListeningPartyFellowLeftEventArgs> OnListeningPartyFellowLeft;

        /// <summary>
        /// </summary>
        public event EventHandler<ListeningPartyChangeHostEventArgs> OnListeningPartyChangeHost;

        /// <summary>
        ///     When a user in the listening party doesn't have a certain song.
        /// </summary>
        public event EventHandler<ListeningPartyUserMissingSongEventArgs> OnListeningPartyUserMissingSong;

        /// <summary>
        ///     When a user in the listening party has a certain song.
        /// </summary>
        public event EventHandler<ListeningPartyUserHasSongEventArgs> OnListeningPartyUserHasSong;
        
        /// <summary>
        /// </summary>
        public event EventHandler<UserFriendsListEventArgs> OnUserFriendsListReceived;

        /// <summary>
        ///     When a song request has been received over twitch.
        /// </summary>
        public event EventHandler<SongRequestEventArgs> OnSongRequestReceived;

        /// <summary>
        ///     For when we receive a twitch connection event.
        /// </summary>
        public event EventHandler<TwitchConnectionEventArgs> OnTwitchConnectionReceived;

        /// <summary>
        ///     Fired when we receive a multiplayer game map set from the host if they were to download it.
        /// </summary>
        public event EventHandler<GameMapsetSharedEventArgs> OnGameMapsetShared;

        /// <summary>
        /// </summary>
        public event EventHandler<SpectateMultiplayerGameEventArgs> OnSpectateMultiplayerGame;

        /// <summary>
        ///     Called when a user changes tournament mode state.
        /// </summary>
        public event EventHandler<TournamentModeEventArgs> OnTournamentModeChanged;

        /// <summary>
        ///     Called when validating steam's auth ticket.
        /// </summary>
        public Callback<GetAuthSessionTicketResponse_t> GetAuthSessionTickResponse { get; set; }

        /// <summary>
        ///     The result of the auth session token ticket response
        /// </summary>
        private EResult AuthSessionTokenResult { get; set; } = EResult.k_EResultNone;

        /// <summary>
        /// </summary>
        public OnlineClient() => GetAuthSessionTickResponse = Callback<GetAuthSessionTicketResponse_t>.Create(OnValidateAuthSessionTicketResponse);

        /// <summary>
        ///     Opens a new connection to the ingame server for the provided user.
        /// </summary>
        /// <param name="steamId"></param>
        /// <param name="steamName"></param>
        public void Connect(ulong steamId, string steamName, bool isReconnection)
        {
            // Only a fresh connect closes a live socket first. Disconnect marks that close as
            // user-requested, so the old socket's close handler takes the clean path and does not
            // schedule a reconnect.
            if (Socket != null && Socket.IsAlive)
            {
                // A reconnection is started from the close handler of the socket that just
                // dropped. Calling Disconnect there would flag the drop as user-requested.
                if (!isReconnection)
                    Disconnect();
            }

            var connectThread = new Thread(() =>
            {
                // The flag is cleared on the new thread, so a drop of this connection is retried
                // instead of being treated as a clean exit.
                UserRequestedDisconnect = false;

                // Set the steam id
                SteamId = steamId;
                SteamName = steamName;

                // Reset the packet lists
                EnqueuedPackets = new List<Packet>();
                // The queues are replaced on every connect, so packets and actions still waiting
                // from the previous connection are dropped. Until the first connect reaches this
                // point the lists are null, and locking on them in SendPacket or
                // PerformActionOnThread throws ArgumentNullException.
                IncomingPackets = new List<string>();
                ActionsToRun = new List<Action>();

                // This is raised on the connection thread, before the Steam ticket is requested.
                // Connected is raised only by FireOnLoginSuccessEvent, not when the socket opens.
                OnConnectionStatusChanged?.Invoke(this, new ConnectionStatusChangedEventArgs(ConnectionStatus.Connecting));

                // Obtain our steam auth token and steam auth ticket length

                (var authTicket, var authTicketSize) = GetSteamAuthTicketData();
                // GetSteamAuthTicketData blocks until Steam answers the ticket request. pt carries
                // the whole 1024-byte buffer, not just the ticket, as BitConverter.ToString hex
                // with dashes: bytes 0x0A,0xFF become "0A-FF", so pt is always 1024 * 3 - 1 = 3071
                // characters long. pcb tells the server how many of those leading bytes are the
                // real ticket.
                var endpoint = $"{SERVER_ENDPOINT}?id={steamId}&u={WebUtility.UrlEncode(steamName)}&pt={BitConverter.ToString(authTicket)}&pcb={authTicketSize}" + "&c=" + ClientHelper.Get();

                endpoint += "&t=" + "<server-test-token>";

                // Event handlers are attached before Connect, so no open, message or close event
                // is missed. Connect blocks, and if it fails the state is never Open, so the loop
                // is skipped and the thread ends. The socket is disposed when the loop ends, but
                // Socket still refers to it, so other methods test IsAlive rather than null.
                using (Socket = new WebSocket(endpoint))
                {
                    // Handle when we successfully connect to the server
                    Socket.OnOpen += HandleSocketOpenEvent;

                    // Handle when we disconnect from the server
                    Socket.OnClose += HandleSocketCloseEvent;

                    // Called when we receive any packet from the servers
                    Socket.OnMessage += (o, e) => HandleIncomingPackets(e);

                    // Errors dude
                    Socket.OnError += HandleSocketErrors;

                    // Connect to the ingame server
                    Socket.Connect();

                    // Keep on processing packets as long as we're connected to the server.
                    while (Socket.ReadyState == WebSocketState.Open)
                    {
                        // Let's do stuff with the incoming server packets
                        lock (IncomingPackets)
                        {
                            // The loop walks a snapshot so it can remove entries from the live
                            // list as it goes. The lock is held while the handlers run, so the
                            // receive thread waits to add new messages until the whole batch has
                            // been handled.
                            var tempList = new List<string>(IncomingPackets);

                            foreach (var packet in tempList)
                            {
                                HandlePackets(packet);
                                // Remove drops the first equal string. Because the snapshot is
                                // walked in order, identical duplicate messages are each handled
                                // and removed once.
                                IncomingPackets.Remove(packet);
                            }
                        }

                        // Let's send out all enqueued packets that we have
                        lock (EnqueuedPackets)
                        {
                            // Packets go out in the order they were queued. A packet queued by a
                            // packet handler during this tick is sent in the same tick, because
                            // the handlers ran just above.
                            var tempList = new List<Packet>(EnqueuedPackets);

                            foreach (var packet in tempList)
                            {
                                // Send runs under the lock, so SendPacket callers on other threads
                                // wait while this batch is being written.
                                Socket.Send(packet.ToString());
                                EnqueuedPackets.Remove(packet);
                            }
                        }
                        
                        // Run our actions that we need to run on the thread
                        lock (ActionsToRun)
                        {
                            // Actions run here on the connection thread, after the tick's packets.
                            // An action that queues another action does not deadlock, because the
                            // lock is re-entrant on the same thread. The new action is not in the
                            // snapshot, so it runs on the next tick.
                            if (ActionsToRun.Count != 0)
                            {
                                var tempList = new List<Action>(ActionsToRun);

                                foreach (var runAction in tempList)
                                {
                                    // Null entries are skipped. Queued actions must catch their
                                    // own exceptions: nothing here catches them, and an unhandled
                                    // exception on this thread terminates the process.
                                    runAction?.Invoke();
                                    ActionsToRun.Remove(runAction);
                                }
                            }
                        }

                        // This sets the tick length. Outgoing packets and queued actions wait up
                        // to 50 ms, and at most about 20 batches are handled per second.
                        Thread.Sleep(50);
                    }
                }
            }) {Name = "Albatross", IsBackground = true};

            // This is a background thread, so it does not keep the process alive at exit.
            connectThread.Start();
        }

        /// <summary>
        ///     Uses steam API calls to fetch a steam auth ticket and its size.
        /// </summary>
        /// <returns></returns>
        private Tuple<byte[], uint> GetSteamAuthTicketData()
        {
            var authToken = new byte[1024];

            // This call returns at once. The result arrives later through
            // OnValidateAuthSessionTicketResponse, and Steamworks only delivers it while its
            // callbacks are being run. Until then the loop below polls every 50 ms with no time
            // limit, blocking the calling thread.
            SteamUser.GetAuthSessionTicket(authToken, authToken.Length, out var authTokenSize);

            // Wait for a valid authentication ticket to be gotten.
            while (AuthSessionTokenResult == EResult.k_EResultNone)
                Thread.Sleep(50);

            // Reset the auth session token result
            AuthSessionTokenResult = EResult.k_EResultNone;

            // Any result ends the wait, including a failure, and the buffer is returned either
            // way. The result was reset to k_EResultNone just before this, so the next call waits
            // for its own callback and does not see this one.
            return new Tuple<byte[], uint>(authToken, authTokenSize);
        }

        /// <summary>
        ///     This is used for when the client needs to claim a username.
        /// </summary>
        public void ChooseUsername(string username, ulong steamId, string steamName)
        {
            // Set our socket status to connecting
            OnConnectionStatusChanged?.Invoke(this,
                new ConnectionStatusChangedEventArgs(ConnectionStatus.Connecting));

            // This runs synchronously on the caller's thread and blocks on both the Steam ticket
            // and the HTTP request.
            try
            {
                // Obtain our steam auth token and steam auth ticket length
                (var authToken, var authTokenSize) = GetSteamAuthTicketData();

                // Create a request to attempt to create the username
                var request = new RestRequest(API_ENDPOINT + "/v1/server/username", Method.POST);

                // Attach the required parameters
                request.AddParameter("un", username);
                // The Steam id, name and ticket are sent in the same form as the socket query: pt
                // is dash-separated hex of the full buffer and pcb is the real ticket length.
                request.AddParameter("sid", steamId);
                request.AddParameter("u", steamName);
                request.AddParameter("pt", BitConverter.ToString(authToken));
                request.AddParameter("pcb", authTokenSize);

                // Execute our web request
                var client = new RestClient(API_ENDPOINT) {UserAgent = "Quaver"};
                // RestSharp reports transport failures through the response instead of throwing. A
                // request that never reached the server therefore arrives here with status 0, ends
                // with the text "None" and raises Disconnected.
                var response = client.Execute(request);

                // Turn the status code into a string that we can return to the user.
                var status = "None";

                // Handle the status codes respectively
                switch (response.StatusCode)
                {
                    // Only a 200 goes on to open the socket, and Connect fetches a fresh Steam
                    // ticket of its own. Status codes other than the four listed keep the text
                    // "None".
                    case HttpStatusCode.OK:
                        status = "Username has been created successfully.";
                        Connect(steamId, steamName, false);
                        break;
                    case HttpStatusCode.Unauthorized:
                        status = "Unauthorized";
                        break;
                    case HttpStatusCode.Conflict:
                        status = "Username is already taken";
                        break;
                    case HttpStatusCode.UnprocessableEntity:
                        status = "The username chosen is invalid";
                        break;
                }

                // If we failed, disconnect from the client.
                if (response.StatusCode != HttpStatusCode.OK)
                    OnConnectionStatusChanged?.Invoke(this,
                        new ConnectionStatusChangedEventArgs(ConnectionStatus.Disconnected));

                // Fire our web request event to let our client know what we got.
                OnChooseUsernameResponse?.Invoke(this,
                    new ChooseAUsernameResponseEventArgs((int)response.StatusCode, status));
            }
            catch (Exception e)
            {
                // -100 is not an HTTP status; it marks an exception thrown inside the try. The
                // response event is raised before the Disconnected status.
                OnChooseUsernameResponse?.Invoke(this,
                    new ChooseAUsernameResponseEventArgs(-100, "No response from the server"));

                OnConnectionStatusChanged?.Invoke(this,
                    new ConnectionStatusChangedEventArgs(ConnectionStatus.Disconnected));
                Trace.WriteLine(e);
            }
        }

        /// <summary>
        ///     Downloads a replay of an online score based on its ID.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="path"></param>
        public void DownloadReplay(int id, string path)
        {
            var client = new RestClient(API_ENDPOINT) {UserAgent = "Quaver"};
            var request = new RestRequest($"{API_ENDPOINT}/d/server/replay/{id}", Method.GET);
            request.AddHeader("auth", SessionToken);
            
            client.DownloadData(request).SaveAs(path);
        }
        
        /// <summary>
        ///     Submits a mapset for rank
        /// </summary>
        /// <param name="id"></param>
        /// <param name="mapHashes"></param>
        /// <returns></returns>
        public JToken SubmitForRank(int id, List<string> mapHashes)
        {
            var client = new RestClient(API_ENDPOINT) {UserAgent = "Quaver"};
            var request = new RestRequest($"{API_ENDPOINT}/v1/mapsets/{id}/submitrank", Method.POST);
            request.AddHeader("auth", SessionToken);
            request.AddParameter("id", id);
            // The hashes go as one comma-joined field, so ["a1","b2"] is sent as "a1,b2". An empty
            // list sends an empty string.
            request.AddParameter("map_hashes", string.Join(",", mapHashes));

            var response = client.Execute(request);
            // The parsed body is returned for any status code, so the caller must read success
            // from its content.
            if (response == null)
                return null;
            
            return (JToken) JsonConvert.DeserializeObject(response.Content);
        }

        /// <summary>
        ///     Appends an event to the packet handler
        /// </summary>
        /// <param name="e"></param>
        private void HandleIncomingPackets(MessageEventArgs e)
        {
            // This is called on websocket-sharp's receive thread, and the lock pairs with the
            // drain in the connection loop. Messages are only stored here; they are handled on the
            // connection thread's next tick.
            lock (IncomingPackets)
                IncomingPackets.Add(e.Data);
        }

        /// <summary>
        ///     Handles incoming packets from the server
        /// </summary>
        /// <param name="data"></param>
        private void HandlePackets(string data)
        {
            try
            {
                var packet = JObject.Parse(data);
                // The id must parse as a byte, 0 to 255, or the parse throws and the catch below
                // drops the packet. A byte value with no PacketId member still casts, and it falls
                // through to the default case.
                var packetId = (PacketId) byte.Parse(packet["id"].ToString());

                switch (packetId)
                {
                    case PacketId.Ping:
                        PingPacketHandler.Handle(this, packet);
                        break;
                    case PacketId.LoginReply:
                        LoginReplyHandler.Handle(this, packet);
                        break;
                    case PacketId.ChooseUsername:
                        ChooseUsernameHandler.Handle(this, packet);
                        break;
                    case PacketId.Notification:
                        NotificationHandler.Handle(this, packet);
                        break;
                    case PacketId.UsersOnline:
                        UsersOnlineHandler.Handle(this, packet);
                        break;
                    case PacketId.UserConnected:
                        UserConnectedHandler.Handle(this, packet);
                        break;
                    case PacketId.UserDisconnected:
                        UserDisconnectedHandler.Handle(this, packet);
                        break;
                    case PacketId.AvailableChannel:
                        AvailableChatChannelHandler.Handle(this, packet);
                        break;
                    case PacketId.JoinChannel:
                        JoinedChatChannelHandler.Handle(this, packet);
                        break;
                    case PacketId.ChatMessage:
                        ChatMessageHandler.Handle(this, packet);
                        break;
                    case PacketId.RequestLeaveChannel:
                        LeftChatChannelHandler.Handle(this, packet);
                        break;
                    case PacketId.FailJoinChannel:
                        FailedToJoinChatChannelHandler.Handle(this, packet);
                        break;
                    case PacketId.MuteEndTime:
                        MuteEndTimeHandler.Handle(this, packet);
                        break;
                    case PacketId.UserInfo:
                        UserInfoHandler.Handle(this, packet);
                        break;
                    case PacketId.UserStatus:
                        UserStatusHandler.Handle(this, packet);
                        break;
                    case PacketId.MultiplayerGameInfo:
                        MultiplayerGameInfoHandler.Handle(this, packet);
                        break;
                    case PacketId.JoinGame:
                        JoinGameHandler.Handle(this, packet);
                        break;
                    case PacketId.ChangeGameHost:
                        ChangeGameHostHandler.Handle(this, packet);
                        break;
                    case PacketId.DisbandGame:
                        GameDisbandedHandler.Handle(this, packet);
                        break;
                    case PacketId.JoinGameFailed:
                        JoinGameFailedHandler.Handle(this, packet);
                        break;
                    case PacketId.UserJoinedGame:
                        UserJoinedGameHandler.Handle(this, packet);
                        break;
                    case PacketId.UserLeftGame:
                        UserLeftGameHandler.Handle(this, packet);
                        break;
                    case PacketId.GameMapChanged:
                        GameMapChangedHandler.Handle(this, packet);
                        break;
                    case PacketId.PlayerNoMap:
                        PlayerNoMapHandler.Handle(this, packet);
                        break;
                    case PacketId.PlayerHasMap:
                        PlayerHasMapHandler.Handle(this, packet);
                        break;
                    case PacketId.GameStart:
                        GameStartHandler.Handle(this, packet);
                        break;
                    case PacketId.GameEnded:
                        GameEndedHandler.Handle(this, packet);
                        break;
                    case PacketId.GameJudgements:
                        GameJudgementHandler.Handle(this, packet);
                        break;
                    case PacketId.AllPlayersLoaded:
                        AllPlayersLoadedHandler.Handle(this, packet);
                        break;
                    case PacketId.GameAllPlayersSkipped:
                        GameAllPlayersSkippedHandler.Handle(this, packet);
                        break;
                    case PacketId.GamePlayerReady:
                        GamePlayerReadyHandler.Handle(this, packet);
                        break;
                    case PacketId.GamePlayerNotReady:
                        GamePlayerNotReadyHandler.Handle(this, packet);
                        break;
                    case PacketId.StartGameCountdown:
                        GameStartCountdownHandler.Handle(this, packet);
                        break;
                    case PacketId.StopGameCountdown:
                        GameStopCountdownHandler.Handle(this, packet);
                        break;
                    case PacketId.GameDifficultyRangeChanged:
                        GameDifficultyRangeChangedHandler.Handle(this, packet);
                        break;
                    case PacketId.GameMaxSongLengthChanged:
                        GameMaxSongLengthChangedHandler.Handle(this, packet);
                        break;
                    case PacketId.GameAllowedModesChanged:
                        GameAllowedModesChangedHandler.Handle(this, packet);
                        break;
                    case PacketId.GameChangeModifiers:
                        GameChangeModifiersHandler.Handle(this, packet);
                        break;
                    case PacketId.GameFreeModTypeChanged:
                        GameFreeModTypeChangedHandler.Handle(this, packet);
                        break;
                    case PacketId.GamePlayerChangedModifiers:
                        GamePlayerChangeModifiersHandler.Handle(this, packet);
                        break;
                    case PacketId.KickedFromGame:
                        GameKickedHandler.Handle(this, packet);
                        break;
                    case PacketId.GameNameChanged:
                        GameNameChangedHandler.Handle(this, packet);
                        break;
                    case PacketId.GameInvite:
                        GameInviteHandler.Handle(this, packet);
                        break;
                    case PacketId.GameHealthTypeChanged:
                        GameHealthTypeChanged.Handle(this, packet);
                        break;
                    case PacketId.GameLivesChanged:
                        GameLivesChangedHandler.Handle(this, packet);
                        break;
                    case PacketId.GameHostRotationChanged:
                        GameHostRotationChanged.Handle(this, packet);
                        break;
                    case PacketId.GamePlayerTeamChanged:
                        GamePlayerTeamChangedHandler.Handle(this, packet);
                        break;
                    case PacketId.GameRulesetChanged:
                        GameRulesetChanged.Handle(this, packet);
                        break;
                    case PacketId.GameLongNotePercentageChanged:
                        GameLongNotePercentageChangedHandler.Handle(this, packet);
                        break;
                    case PacketId.GameMaxPlayersChanged:
                        GameMaxPlayersChangedHandler.Handle(this, packet);
                        break;
                    case PacketId.GameTeamWinCount:
                        GameTeamWinCountHandler.Handle(this, packet);
                        break;
                    case PacketId.GamePlayerWinCount:
                        GamePlayerWinCountHandler.Handle(this, packet);
                        break;
                    case PacketId.UserStats:
                        UserStatsHandler.Handle(this, packet);
                        break;
                    case PacketId.GamePlayerBattleRoyaleEliminated:
                        GamePlayerBattleRoyaleEliminatedHandler.Handle(this, packet);
                        break;
                    case PacketId.GameHostSelectingMap:
                        GameHostSelectingMapHandler.Handle(this, packet);
                        break;
                    case PacketId.GameSetReferee:
                        GameSetRefereeHandler.Handle(this, packet);
                        break;
                    case PacketId.StartSpectatePlayer:
                        StartSpectatePlayerHandler.Handle(this, packet);
                        break;
                    case PacketId.StopSpectatePlayer:
                        StopSpectatePlayerHandler.Handle(this, packet);
                        break;
                    case PacketId.SpectatorClientJoined:
                        SpectatorJoinedHandler.Handle(this, packet);
                        break;
                    case PacketId.SpectatorClientLeft:
                        SpectatorLeftHandler.Handle(this, packet);
                        break;
                    case PacketId.SpectatorReplayFrames:
                        SpectatorReplayFramesHandler.Handle(this, packet);
                        break;
                    case PacketId.ListeningPartyJoined:
                        ListeningPartyJoinedHandler.Handle(this, packet);
                        break;
                    case PacketId.ListeningPartyLeft:
                        ListeningPartyLeftHandler.Handle(this, packet);
                        break;
                    case PacketId.ListeningPartyStateUpdate:
                        ListeningPartyStateUpdateHandler.Handle(this, packet);
                        break;
                    case PacketId.ListeningPartyFellowJoined:
                        ListeningPartyFellowJoinedHandler.Handle(this, packet);
                        break;
                    case PacketId.ListeningPartyFellowLeft:
                        ListeningPartyFellowLeftHandler.Handle(this, packet);
                        break;
                    case PacketId.ListeningPartyChangeHost:
                        ListeningPartyChangeHostHandler.Handle(this, packet);
                        break;
                    case PacketId.ListeningPartyUserMissingSong:
                        ListeningPartyUserMissingSongHandler.Handle(this, packet);
                        break;
                    case PacketId.ListeningPartyUserHasSong:
                        ListeningPartyUserHasSongHandler.Handle(this, packet);
                        break;
                    case PacketId.UserFriendsList:
                        UserFriendsListHandler.Handle(this, packet);
                        break;
                    case PacketId.SongRequest:
                        SongRequestHandler.Handle(this, packet);
                        break;
                    case PacketId.TwitchConnection:
                        TwitchConnectionHandler.Handle(this, packet);
                        break;
                    case PacketId.GameMapsetShared:
                        GameMapsetSharedHandler.Handle(this, packet);
                        break;
                    case PacketId.SpectateMultiplayerGame:
                        SpectateMultiplayerGameHandler.Handle(this, packet);
                        break;
                    case PacketId.GameTournamentMode:
                        GameTournamentModeHandler.Handle(this, packet);
                        break;
                    // Unknown ids are logged and ignored, so the loop keeps running.
                    default:
                        Console.WriteLine($"Can't handle packet: {packetId}");
                        break;
                }
            }
            catch (Exception e)
            {
                // Parse and handler errors are caught per packet. One bad packet neither stops the
                // loop nor drops the rest of the batch.
                Trace.WriteLine(e);
            }
        }

        /// <summary>
        ///     Occurs when we successfully disconnect from the web service.
        /// </summary>
        /// <param name="e"></param>
        private void HandleSocketCloseEvent(object sender, CloseEventArgs e)
        {
            // First fire off the disconnection event handler
            OnDisconnection?.Invoke(this, new DisconnectedEventArgs(e));

            // If the user server requests a disconnect, we want to ensure those that this is a clean exit.
            // Otherwise, attempt to reconnect automatically.
            if (UserRequestedDisconnect)
            {
                // This handler runs on websocket-sharp's thread, not on the connection thread, and
                // OnDisconnection has already fired in both branches. Calling Disconnect again
                // keeps the flag set. Clearing SessionToken means a later drop is not retried
                // until a new token is set.
                Trace.WriteLine("Cleanly disconnected from the server.");

                OnConnectionStatusChanged?.Invoke(this,
                    new ConnectionStatusChangedEventArgs(ConnectionStatus.Disconnected));

                Disconnect();

                SessionToken = null;
            }
            else
            {
                // This is an unexpected close. A null SessionToken, never set or cleared by an
                // earlier clean disconnect, leaves nothing to resume. In that case the close ends
                // as Disconnected and is not retried.
                Trace.WriteLine(e.Reason + " " + e.WasClean + " " + e.Code);

                if (SessionToken == null)
                {
                    OnConnectionStatusChanged?.Invoke(this,
                        new ConnectionStatusChangedEventArgs(ConnectionStatus.Disconnected));

                    return;
                }

                // This sleeps 10 seconds on the thread that raised the close event, then
                // reconnects with isReconnection set. If that attempt drops too, this handler runs
                // again for the new socket. Retries therefore repeat every 10 seconds for as long
                // as SessionToken stays set.
                Trace.WriteLine("Dropped connection. Attempting to reconnect in 10 seconds.");

                OnConnectionStatusChanged?.Invoke(this,
                    new ConnectionStatusChangedEventArgs(ConnectionStatus.Reconnecting));

                // Wait 10 seconds before we attempt to reconnect
                Thread.Sleep(10000);

                // Establish a new connection to the server
                Connect(SteamId, SteamName, true);
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleSocketErrors(object sender, ErrorEventArgs e)
        {
            // Errors are only logged; the close handler decides whether to reconnect.
            Trace.WriteLine($"SOCKET ERROR: {e.Exception} {e.Message} ");
        }

        /// <summary>
        ///     Occurs when we successfully connect to the web socket.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleSocketOpenEvent(object sender, EventArgs e)
        {
        }

        /// <summary>
        ///     Handles closing the connection to the interactive server
        /// </summary>
        public void Disconnect()
        {
            // The flag is set before Close, so the close handler sees a user-requested exit and
            // does not reconnect. Close is only called on a live socket.
            UserRequestedDisconnect = true;

            // Close the connection
            if (Socket != null && Socket.IsAlive)
                Socket.Close();
        }

        /// <summary>
        /// </summary>
        /// <param name="p"></param>
        internal void SendPacket(Packet p)
        {
            // This only queues the packet. It is written on the connection thread's next tick, and
            // only while the socket is open. Packets queued while the socket is closed wait until
            // the next Connect replaces the queue, which drops them.
            lock (EnqueuedPackets)
                EnqueuedPackets.Add(p);
        }

        /// <summary>
        ///     Handles executing actions on our thread to allow interaction between something other than the ingame server.
        /// </summary>
        /// <param name="a"></param>
        public void PerformActionOnThread(Action a)
        {
            // The action runs on the connection thread on its next tick, after that tick's
            // packets. Actions only run while the socket is open.
            lock (ActionsToRun)
                ActionsToRun.Add(a);
        }

        /// <summary>
        ///     Informs the server that the user has left a chat channel.
        /// </summary>
        /// <param name="channel"></param>
        public void LeaveChatChannel(ChatChannel channel) => SendPacket(new ClientPacketRequestLeaveChatChannel(channel.Name));

        /// <summary>
        ///     Informs the server that we want to change the host.
        /// </summary>
        /// <param name="userId"></param>
        public void ChangeListeningPartyHost(int userId) => SendPacket(new ClientPacketListeningPartyChangeHost(userId));

        /// <summary>
        /// Channel names are lowercased before sending, so "#Lobby" is requested as "#lobby".
        /// </summary>
        public void JoinChatChannel(string chan) => SendPacket(new ClientRequestJoinChatChannelPacket(chan.ToLower()));

        public void SendMessage(string to, string message) =>
            SendPacket(new ClientChatMessagePacket(to, message));

        public void KickListeningPartyUser(int userId) => SendPacket(new ClientPacketListeningPartyKickUser(userId));

        public void SendReplaySpectatorFrames(SpectatorClientStatus status, double trackTime, List<ReplayFrame> frames)
        {
            // An empty frame list sends a null payload rather than an empty string.
            if (frames.Count == 0)
            {
                SendPacket(new ClientPacketSpectatorReplayFrames(status, trackTime, null));
                return;
            }

            // Each frame's ToString is followed by a comma, so the result always ends in one; two
            // frames give "a,b,". GetReplayFramesFromString skips the empty last entry this
            // leaves.
            var encoded = "";

            for (var i = 0; i < frames.Count; i++)
                encoded += $"{frames[i]},";

            SendPacket(new ClientPacketSpectatorReplayFrames(status, trackTime, encoded));
        }

        /// <summary>
        ///     Sends a packet to the server with our current activity.
        /// </summary>
        /// <param name="status"></param>
        public void UpdateClientStatus(UserClientStatus status)
        {
            // Status updates are dropped, not queued, while there is no live socket.
            if (Socket == null || !Socket.IsAlive)
                return;
            
            // A null status is replaced by an idle status in 4-key mode.
            if (status == null)
                status = new UserClientStatus(ClientStatus.Idle, -1, "-1", (byte) GameMode.Keys4, "", 0);

            SendPacket(new ClientStatusUpdatePacket(status));
        }

        /// <summary>
        ///     Retrieves the map info from our server based on its ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MapsResponse RetrieveMapInfo(int id)
        {
            // A non-200 status, a transport failure and an unparsable body are all logged and
            // return null, and the caller cannot tell them apart.
            try
            {
                // First create the request
                var request = new RestRequest($"{API_ENDPOINT}/v1/maps/{id}", Method.GET);

                // Add our header parameters which include the user's authentication token.
                request.AddHeader("auth", SessionToken);

                // Create a client.
                var client = new RestClient(API_ENDPOINT) {UserAgent = "Quaver"};

                // Execute the request.
                var response = client.Execute(request);

                // For some reason we don't get a confirmation.
                if (response.StatusCode != HttpStatusCode.OK)
                    throw new Exception($"Could not retrieve map info for: {id}");

                // Parse the response.
                var res = JObject.Parse(response.Content);

                // Convert the object to app's custom data structure.
                return JsonConvert.DeserializeObject<MapsResponse>(res.ToString());
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }

            return null;
        }

        /// <summary>
        ///     Retrieves the map info from our server based on its MD5 hash
        /// </summary>
        /// <param name="md5"></param>
        /// <returns></returns>
        public MapsResponse RetrieveMapInfo(string md5)
        {
            // This behaves like the id overload. The md5 is appended to the path as given.
            try
            {
                // First create the request
                var request = new RestRequest(API_ENDPOINT + "/v1/maps/" + md5, Method.GET);

                // Add our header parameters which include the user's authentication token.
                request.AddHeader("auth", SessionToken);

                // Create a client.
                var client = new RestClient(API_ENDPOINT) {UserAgent = "Quaver"};

                // Execute the request.
                var response = client.Execute(request);

                // For some reason we don't get a confirmation.
                if (response.StatusCode != HttpStatusCode.OK)
                    throw new Exception("Could not retrieve map info for: " + md5);

                // Parse the response.
                var res = JObject.Parse(response.Content);

                // Convert the object to app's custom data structure.
                return JsonConvert.DeserializeObject<MapsResponse>(res.ToString());
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }

            return null;
        }

        /// <summary>
        ///     Handles score submission
        /// </summary>
        /// <param name="score"></param>
        public void Submit(OnlineScore score)
        {
            try
            {
                // First create the request
                var request = new RestRequest(SCORES_ENDPOINT + "/submit", Method.POST);

                // Add our header parameters which include the user's authentication token.
                request.AddHeader("auth", SessionToken);

                // Conver the frames to a string
                var frames = score.Replay.FramesToString(false);

                // This stays null, so no replay is sent, for a failed play outside a tournament
                // game. && binds tighter than ||, so the test below reads !Failed || (Game != null
                // && Game.TournamentMode). When a replay is sent, the frames are ASCII-encoded,
                // LZMA-compressed and then Base64-encoded. replay_md5 is computed from the frames
                // even when no replay is sent, and game_id stays 0 unless the play was in a
                // tournament game.
                string framesCompressed = null;

                // Submit a replay if we didn't fail
                if (!score.ScoreProcessor.Failed || score.Game != null && score.Game.TournamentMode)
                    framesCompressed = Convert.ToBase64String(LZMACoder.Compress(Encoding.ASCII.GetBytes(frames)));

                // Attach our parameters.
                request.AddJsonBody(new
                {
                    // Frames of the replay.
                    replay_data = framesCompressed,

                    replay_md5 = score.Replay.GetMd5(score.Replay.FramesToString(false)),

                    game_id = score.Game != null && score.Game.TournamentMode ? (object) score.Game.GameId : 0,

                    executing_assembly = CryptoHelper.GetFileMd5(Assembly.GetExecutingAssembly().Location),
                    entry_assembly = CryptoHelper.GetFileMd5(Assembly.GetEntryAssembly()?.Location),

                    // Information about the map played
                    map_md5 = score.Md5,
                    map_md5_replay = score.Replay.MapMd5,

                    // Score replay version & extra details
                    replay_version = score.Replay.ReplayVersion,
                    time_play_ended = score.Time,
                    audio_playback_rate = score.AudioPlaybackRate,
                    scroll_speed = score.ScrollSpeed,

                    // Important numbers.
                    game_mode = score.Replay.Mode,
                    mods = (long) score.ScoreProcessor.Mods,
                    failed = score.ScoreProcessor.Failed,
                    total_score = score.ScoreProcessor.Score,
                    accuracy = score.ScoreProcessor.Accuracy,
                    max_combo = score.ScoreProcessor.MaxCombo,
                    count_marv = score.ScoreProcessor.CurrentJudgements[Judgement.Marv],
                    count_perf = score.ScoreProcessor.CurrentJudgements[Judgement.Perf],
                    count_great = score.ScoreProcessor.CurrentJudgements[Judgement.Great],
                    count_good = score.ScoreProcessor.CurrentJudgements[Judgement.Good],
                    count_okay = score.ScoreProcessor.CurrentJudgements[Judgement.Okay],
                    count_miss = score.ScoreProcessor.CurrentJudgements[Judgement.Miss],
                    replay_frame_count = score.Replay.Frames.Count,
                    pause_count = score.Replay.PauseCount,
                    username = score.Replay.PlayerName,
                    combo_at_end = score.ScoreProcessor.Combo,
                    health_at_end = score.ScoreProcessor.Health,
                    time_play_start = score.Replay.TimePlayed
                });

                // Create a client.
                var client = new RestClient(API_ENDPOINT) {UserAgent = "Quaver"};

                // Execute the request.
                var response = client.Execute(request);
                // A 200 raises OnScoreSubmitted with the parsed result. A 400 raises it with null
                // and does not retry. Any other status throws into the catch below.
                switch (response.StatusCode)
                {
                    // If our replay was successfully submitted, show the results screen and update the user's stats
                    case HttpStatusCode.OK:
                        var scoreResponse = JsonConvert.DeserializeObject<ScoreSubmissionResponse>(response.Content);
                        OnScoreSubmitted?.Invoke(this, new ScoreSubmissionEventArgs(scoreResponse));
                        break;
                        // If our replay failed to submit, let the user know what happened (Server validation or bad request).
                    case HttpStatusCode.BadRequest:
                        Trace.WriteLine("Failed to submit score (Bad Request/Duplicae Score)");
                        OnScoreSubmitted?.Invoke(this, new ScoreSubmissionEventArgs(null));
                        break;
                    default:
                        throw new Exception($"Score submission failed with status: {response.StatusCode}");
                }
            }
            catch (Exception e)
            {
                // Every failed attempt raises OnScoreSubmitted with null, so subscribers may see
                // several nulls before the final result. There is no retry limit: each attempt
                // waits 60 seconds on the calling thread and then recurses, adding a stack frame,
                // until one ends in 200 or 400.
                Console.WriteLine($"Failed to submit score. Trying again in 60 seconds - {e}");
                OnScoreSubmitted?.Invoke(this, new ScoreSubmissionEventArgs(null));
                
                // Wait 60 seconds and try to submit the score again
                Thread.Sleep(60 * 1000);
                Submit(score);
            }
        }

        /// <summary>
        ///     Uploads an unsubmitted map to the server.
        /// </summary>
        /// <param name="qua"></param>
        public bool? UploadUnsubmittedMap(Qua qua, string quaMd5, string loadedMd5)
        {
            // First create the request
            var request = new RestRequest(API_ENDPOINT + "/v1/maps/unsubmitted/upload", Method.POST);

            // Add our header parameters which include the user's authentication token.
            request.AddHeader("auth", SessionToken);

            // Add the map
            request.AddFile("map", Encoding.UTF8.GetBytes(qua.Serialize()), "map", null);
            // md5 and loaded are sent as given, and the map itself goes as a UTF-8 file part named
            // "map".
            request.AddParameter("md5", quaMd5);
            request.AddParameter("loaded", loadedMd5);

            // Create a client.
            var client = new RestClient(API_ENDPOINT)
            {
                UserAgent = "Quaver",
                // Five minutes of timeout
                Timeout = 300000,
                ReadWriteTimeout = 300000
            };

            // Execute the request.
            var response = client.Execute(request);
            // Only true or false is returned here, never null, and true means exactly status 200.
            // The client timeouts above are 300000 ms, which is five minutes.
            return response.StatusCode == HttpStatusCode.OK;
        }

        /// <summary>
        ///     Retrieves the full message history for a given channel
        /// </summary>
        /// <param name="channel"></param>
        /// <returns></returns>
        public GetChannelMessageHistoryResponse GetChannelMessageHistory(ChatChannel channel)
        {
            // Every '#' is removed for the path segment, so "#lobby" requests history/lobby. A
            // name without a leading '#' is treated as a private chat and adds private=1.
            try
            {
                // First create the request
                var request = new RestRequest(API_ENDPOINT + "/v1/chat/history/" + channel.Name.Replace("#", ""),
                    Method.GET);

                // Add our header parameters which include the user's authentication token.
                request.AddHeader("auth", SessionToken);

                // Add private chat parameter
                if (!channel.Name.StartsWith("#"))
                    request.AddQueryParameter("private", "1");

                // Create a client.
                var client = new RestClient(API_ENDPOINT) {UserAgent = "Quaver"};

                // Execute the request.
                var response = client.Execute(request);

                // For some reason we don't get a confirmation.
                if (response.StatusCode != HttpStatusCode.OK)
                    throw new Exception("Could not retrieve message history for: " + channel.Name);

                // Parse the response.
                var res = JObject.Parse(response.Content);

                // Convert the object to app's custom data structure.
                return JsonConvert.DeserializeObject<GetChannelMessageHistoryResponse>(res.ToString());
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }

            // Any failure returns null, and the error is written to the console.
            return null;
        }

        /// <summary>
        ///     Sends a crash log to the online server for debugging.
        /// </summary>
        /// <param name="runtime"></param>
        /// <param name="network"></param>
        /// <param name="exception"></param>
        public void SendCrashLog(string runtime, string network, string exception, string version)
        {
            // First create the request
            var request = new RestRequest(API_ENDPOINT + "/v1/logs/crash", Method.POST);

            // Add our header parameters which include the user's authentication token.
            request.AddHeader("auth", SessionToken);

            // Add the necessary parameters.
            request.AddParameter("runtime", runtime);
            request.AddParameter("network", network);
            request.AddParameter("exception", exception);
            // Any status other than 200 throws, so callers sending a crash log must catch that
            // themselves.
            request.AddParameter("version", version);

            // Create a client.
            var client = new RestClient(API_ENDPOINT) {UserAgent = "Quaver"};

            // Execute the request.
            var response = client.Execute(request);

            // For some reason we don't get a confirmation.
            if (response.StatusCode != HttpStatusCode.OK)
                throw new Exception("Failed to submit crash log to the server.");
        }

        /// <summary>
        ///     Sends a packet to the server requesting info about a certain user
        /// </summary>
        /// <param name="userIds"></param>
        public void RequestUserInfo(List<int> userIds)
        {
            // The ids are logged comma-joined before the request is queued.
            Trace.WriteLine($"Requesting user info for IDs: {string.Join(",", userIds)}");
            SendPacket(new ClientRequestUserInfoPacket(userIds));
        }

        /// <summary>
        ///     Sends a packet to the server requesting all user stats for a certain user
        /// </summary>
        /// <param name="userIds"></param>
        public void RequestUserStats(List<int> userIds) => SendPacket(new ClientPacketRequestUserStats(userIds));

        /// <summary>
        ///     Sends a packet to the server requesting info about multiple user statuses
        /// </summary>
        /// <param name="userIds"></param>
        public void RequestUserStatuses(List<int> userIds) => SendPacket(new ClientRequestUserStatusPacket(userIds));

        /// <summary>
        ///     Informs the server that we're joining the lobby.
        /// </summary>
        public void JoinLobby() => SendPacket(new ClientPacketLobbyJoin());

        /// <summary>
        ///     Informs the server that we're leaving the lobby.
        /// </summary>
        public void LeaveLobby() => SendPacket(new ClientPacketLobbyLeave());

        /// <summary>
        ///     Tells the server that we're leaving the game lobby.
        /// </summary>
        public void LeaveGame() => SendPacket(new ClientPacketLeaveGame());

        /// <summary>
        ///     Tells the server that we want to join a multiplayer game.
        /// </summary>
        /// <param name="game"></param>
        /// <param name="password"></param>
        public void JoinGame(MultiplayerGame game, string password = null) =>
            SendPacket(new ClientPacketJoinGame(game, password));

        /// <param name="game"></param>
        /// <param name="password"></param>
        public void SpectateGame(MultiplayerGame game, string password = null) =>
            SendPacket(new ClientPacketSpectateMultiplayerGame(game, password));

        /// <summary>
        ///     Asks the server to create a new multiplayer game.
        /// </summary>
        /// <param name="game"></param>
        public void CreateMultiplayerGame(MultiplayerGame game) => SendPacket(new ClientPacketCreateGame(game));

        /// <summary>
        ///     Tells the server that the client does not have the current session map.
        /// </summary>
        public void DontHaveMultiplayerGameMap() => SendPacket(new ClientPacketGamePlayerNoMap());

        /// <summary>
        ///     Tells the server that the client has the current session map.
        /// </summary>
        public void HasMultiplayerGameMap() => SendPacket(new ClientPacketGamePlayerHasMap());

        /// <summary>
        ///     Tells the server that we've finished the session.
        /// </summary>
        public void FinishMultiplayerGameSession() => SendPacket(new ClientPacketPlayerFinished());

        /// <summary>
        ///     Sends all the judgements of the finished game.
        /// </summary>
        /// <param name="judgements"></param>
        public void SendGameJudgements(List<Judgement> judgements) =>
            SendPacket(new ClientPacketGameJudgements(judgements.Select(x => (byte) x).ToList()));

        /// <summary>
        ///     Tells the server that the client's screen has loaded.
        /// </summary>
        public void MultiplayerGameScreenLoaded() => SendPacket(new ClientPacketGameScreenLoaded());

        /// <summary>
        ///     Requests to skip the song
        /// </summary>
        public void RequestToSkipSong() => SendPacket(new ClientPacketGameSongSkipRequest());

        /// <summary>
        ///     Tells the server that this player is ready.
        /// </summary>
        public void MultiplayerGameIsReady() => SendPacket(new ClientPacketGamePlayerReady());

        /// <summary>
        ///     Tells the server that this player is NOT ready.
        /// </summary>
        public void MultiplayerGameIsNotReady() => SendPacket(new ClientPacketGamePlayerNotReady());

        /// <summary>
        ///     Sends a packet to start the server-side countdown.
        /// </summary>
        public void MultiplayerGameStartCountdown() => SendPacket(new ClientPacketGameStartCountdown());

        /// <summary>
        ///     Tells the server to stop the countdown.
        /// </summary>
        public void MultiplayerGameStopCountdown() => SendPacket(new ClientPacketGameStopCountdown());

        /// <summary>
        ///     Used by the host to change the modifiers of the game.
        /// </summary>
        /// <param name="mods"></param>
        public void MultiplayerChangeGameModifiers(long mods, double diffRating) =>
            SendPacket(new ClientPacketGameChangeModifiers(mods, diffRating));

        /// <summary>
        ///     Tells the server that the user has changed their modifiers.
        /// </summary>
        /// <param name="mods"></param>
        public void MultiplayerChangePlayerModifiers(long mods) =>
            SendPacket(new ClientPacketGamePlayerChangedModifiers(mods));

        /// <summary>
        ///     Accepts the game invite of a matchId
        /// </summary>
        /// <param name="matchId"></param>
        public void AcceptGameInvite(string matchId) => SendPacket(new ClientPacketGameAcceptInvite(matchId));

        /// <summary>
        ///     Informs the server that the user has changed teams.
        /// </summary>
        /// <param name="team"></param>
        public void ChangeGameTeam(MultiplayerTeam team) => SendPacket(new ClientPacketGamePlayerTeamChanged(team));

        /// <summary>
        ///     Kicks a player by user id.
        /// </summary>
        /// <param name="userId"></param>
        public void KickMultiplayerGamePlayer(int userId) => SendPacket(new ClientPacketGameKickPlayer(userId));

        /// <summary>
        ///     Assigns a new host to the game
        /// </summary>
        /// <param name="userId"></param>
        public void TransferMultiplayerGameHost(int userId) => SendPacket(new ClientPacketGameTransferHost(userId));

        /// <summary>
        ///     Changes the team of a player by id.
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="team"></param>
        public void ChangeOtherPlayerTeam(int userId, MultiplayerTeam team) =>
            SendPacket(new ClientPacketGameChangeOtherPlayerTeam(userId, team));

        /// <summary>
        ///     Changes the ruleset of the game.
        /// </summary>
        /// <param name="ruleset"></param>
        public void ChangeGameRuleset(MultiplayerGameRuleset ruleset) =>
            SendPacket(new ClientPacketGameChangeRuleset(ruleset));

        /// <summary>
        ///     Changes the max amount of players allowed in the game.
        /// </summary>
        /// <param name="num"></param>
        public void ChangeGameMaxPlayers(int num) => SendPacket(new ClientPacketGameChangeMaxPlayers(num));

        /// <summary>
        ///     Changes whether or not the host should be rotated automatically.
        /// </summary>
        /// <param name="on"></param>
        public void ChangeGameAutoHostRotation(bool on) => SendPacket(new ClientPacketGameChangeAutoHostRotation(on));

        /// <summary>
        ///     Changes the health type.
        /// </summary>
        /// <param name="t"></param>
        public void ChangeGameHealthType(MultiplayerHealthType t) => SendPacket(new ClientPacketGameChangeHealthType((byte) t));

        /// <summary>
        ///     Changes the lives count if health type is in lives.
        /// </summary>
        /// <param name="lives"></param>
        public void ChangeGameLivesCount(int lives) => SendPacket(new ClientPacketGameChangeLivesCount(lives));

        /// <summary>
        ///     Changes the free mod type.
        /// </summary>
        /// <param name="t"></param>
        public void ChangeGameFreeModType(MultiplayerFreeModType t) => SendPacket(new ClientPacketGameChangeFreeModType(t));

        /// <summary>
        ///     Marks whether or not the host is selecting a map.
        /// </summary>
        /// <param name="isSelecting"></param>
        public void SetGameCurrentlySelectingMap(bool isSelecting) =>
            SendPacket(new ClientPacketGameHostSelectingMap(isSelecting));

        /// <summary>
        ///     Begins spectating a player, and requests their replay from the server.
        /// </summary>
        /// <param name="id"></param>
        public void SpectatePlayer(int id) => SendPacket(new ClientPacketStartSpectatePlayer(id));

        /// <summary>
        ///     Ends spectating a player.
        /// </summary>
        public void StopSpectating() => SendPacket(new ClientPacketStopSpectatePlayer());

        /// <summary>
        ///     Changes the multiplayer game's name
        /// </summary>
        /// <param name="name"></param>
        public void ChangeMultiplayerGameName(string name) => SendPacket(new ClientPacketChangeGameName(name));

        /// <summary>
        ///     Changes the multiplayer game's password
        /// </summary>
        /// <param name="password"></param>
        public void ChangeMultiplayerGamePassword(string password) =>
            SendPacket(new ClientPacketChangeGamePassword(password));
        
        /// <summary>
        ///     Tells server to add a friend.
        /// </summary>
        /// <param name="userId"></param>
        public void AddFriend(int userId) => SendPacket(new ClientPacketFriendsListAction(FriendsListAction.Add, userId));

        /// <summary>
        ///     Tells server to remove a friend.
        /// </summary>
        /// <param name="userId"></param>
        public void RemoveFriend(int userId) => SendPacket(new ClientPacketFriendsListAction(FriendsListAction.Remove, userId));

        /// <summary>
        ///     Informs the server that we want to join the listening party of a user.
        /// </summary>
        /// <param name="userId"></param>
        public void JoinListeningParty(int userId) => SendPacket(new ClientPacketJoinListeningParty(userId));

        /// <summary>
        ///     Informs the server that a user wants to invite someone to a game.
        /// </summary>
        /// <param name="userId"></param>
        public void InviteToGame(int userId) => SendPacket(new ClientPacketInviteToGame(userId));

        /// <summary>
        ///     Informs the server that we want to unlink our twitch account.
        /// </summary>
        public void UnlinkTwitchAccount() => SendPacket(new ClientPacketTwitchUnlink());

        /// <summary>
        ///     Changes the map for the whole multiplayer game.
        /// </summary>
        /// <param name="md5"></param>
        public void ChangeMultiplayerGameMap(string md5, int mapId, int mapsetId, string map, byte mode,
            double difficultyRating, List<double> allDifficultyRatings, int judgementCount, string alternativeMd5) =>
            SendPacket(new ClientPacketChangeGameMap(md5, mapId, mapsetId, map, mode, difficultyRating,
                allDifficultyRatings, judgementCount, alternativeMd5));
       
        /// <summary>
        ///     Searches the online mapsets.
        /// </summary>
        /// <returns></returns>
        public JObject SearchMapsets(GameMode mode, RankedStatus status, string term, int page = 0)
        {
            // The search is sent without the session token or a user agent. Mode and status go as
            // their integer values, and page defaults to 0.
            var request = new RestRequest(API_ENDPOINT + "/v1/mapsets/maps/search", Method.GET);
            request.AddQueryParameter("search", term);
            request.AddQueryParameter("mode", ((int) mode).ToString());
            request.AddQueryParameter("status", ((int) status).ToString());
            request.AddQueryParameter("page", page.ToString());

            // Create a client.
            var client = new RestClient(API_ENDPOINT);

            // Execute the request.
            var response = client.Execute(request);

            // A non-200 status throws here rather than returning null.
            if (response.StatusCode != HttpStatusCode.OK)
                throw new Exception($"Failed to search mapsets w/ status code: {response.StatusCode}");

            return JObject.Parse(response.Content);
        }

        /// <summary>
        ///     Download a mapset from the mapset download endpoint
        /// </summary>
        /// <param name="path"></param>
        /// <param name="id"></param>
        public void DownloadMapset(string path, int id, Action<object, DownloadProgressChangedEventArgs> onDownloadProgressChanged,
            Action<object, AsyncCompletedEventArgs> onDownloadComplete)
        {
            var url = $"{API_ENDPOINT}/d/server/mapset/{id}";

            // DownloadFileAsync returns before the file is written. Progress, completion and
            // errors arrive only through the two callbacks, which must not be null.
            using (var wc = new WebClient())
            {
                // Headers
                wc.Headers.Add("user-agent", "Quaver"); // THIS IS VERY IMPORTANT. HTTPWebRequests wont work without this >:|
                wc.Headers.Add("auth", SessionToken);

                // Event handlers.
                wc.DownloadProgressChanged += (o, e) => onDownloadProgressChanged(o, e);
                // Download failures are reported through AsyncCompletedEventArgs.Error instead of
                // being thrown here.
                wc.DownloadFileCompleted += (o, e) => onDownloadComplete(o, e);

                // Start the download process.
                wc.DownloadFileAsync(new Uri(url), path);
            }
        }

        /// <summary>
        ///     Downloads a single map from the server
        /// </summary>
        /// <param name="path"></param>
        /// <param name="id"></param>
        public void DownloadMap(string path, int id)
        {
            // Download the actual file.
            var url = $"{API_ENDPOINT}/d/server/map/{id}";

            // This blocks until the file is written. WebClient throws a WebException when the
            // server answers with an error status.
            using (var wc = new WebClient())
            {
                // Headers
                wc.Headers.Add("user-agent", "Quaver"); // THIS IS VERY IMPORTANT. HTTPWebRequests wont work without this >:|
                wc.Headers.Add("auth", SessionToken);

                // Start the download process.
                wc.DownloadFile(new Uri(url), path);
            }
        }

        /// <summary>
        ///     Uploads a mapset to the server
        /// </summary>
        /// <param name="file"></param>
        public UploadMapsetResponse UploadMapset(string file)
        {
            // The client timeouts are 600000 ms, which is ten minutes.
            var request = new RestRequest(API_ENDPOINT + "/v1/mapsets", Method.POST);

            // Add our header parameters which include the user's authentication token.
            request.AddHeader("auth", SessionToken);

            // Add the mapset
            request.AddFile("mapset", file, null);

            // Create a client.
            var client = new RestClient(API_ENDPOINT)
            {
                UserAgent = "Quaver",
                // 10 minutes of timeout since we're uploading mapsets
                Timeout = 600000,
                ReadWriteTimeout = 600000
            };

            // Execute the request.
            var response = client.Execute(request);
            // The body is parsed whatever the status code, and a non-JSON body throws to the
            // caller.
            var res = JObject.Parse(response.Content);
            return JsonConvert.DeserializeObject<UploadMapsetResponse>(res.ToString());
        }

        /// <summary>
        ///     Uploads a playlist and returns a response
        /// </summary>
        /// <returns></returns>
        public UploadPlaylistResponse UploadPlaylist(string name, string description, List<int> mapIds)
        {
            var request = new RestRequest(API_ENDPOINT + "/v1/playlist/ingame/upload", Method.POST);

            // Add our header parameters which include the user's authentication token.
            request.AddHeader("auth", SessionToken);

            // Add the playlist info
            request.AddParameter("name", name);
            request.AddParameter("description", description);
            request.AddParameter("maps", string.Join(",", mapIds));

            // Create a client.
            var client = new RestClient(API_ENDPOINT) {UserAgent = "Quaver"};

            // Execute the request.
            var response = client.Execute(request);
            // The body is parsed whatever the status code, and a non-JSON body throws to the
            // caller.
            var res = JObject.Parse(response.Content);
            return JsonConvert.DeserializeObject<UploadPlaylistResponse>(res.ToString());
        }

        /// <summary>
        ///     Updates an existing playlist
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <param name="mapIds"></param>
        /// <param name="removeMissing"></param>
        /// <returns></returns>
        public int UpdatePlaylist(int id, string name, string description, List<int> mapIds, bool removeMissing)
        {
            var request =
                new RestRequest($"{API_ENDPOINT}/v1/playlist/{id}/ingame/update", Method.POST);

            // Add our header parameters which include the user's authentication token.
            request.AddHeader("auth", SessionToken);

            // Add the playlist info
            request.AddParameter("name", name);
            request.AddParameter("description", description);
            request.AddParameter("maps", string.Join(",", mapIds));
            // removeMissing is sent as 1 or 0.
            request.AddParameter("remove", removeMissing ? 1 : 0);

            // Create a client.
            var client = new RestClient(API_ENDPOINT) {UserAgent = "Quaver"};

            // Execute the request.
            var response = client.Execute(request);
            var res = JObject.Parse(response.Content);
            // This returns the "status" field of the body, not the HTTP status code.
            return (int) res["status"];
        }

        /// <summary>
        ///     Informs the server that we want to update our listening party user state.
        /// </summary>
        /// <param name="action"></param>
        /// <param name="md5"></param>
        /// <param name="mapId"></param>
        /// <param name="lastActionTime"></param>
        /// <param name="songTime"></param>
        /// <param name="isPaused"></param>
        /// <param name="songTitle"></param>
        /// <param name="songArtist"></param>
        public void UpdateListeningPartyState(ListeningPartyAction action, string md5, int mapId, long lastActionTime, double songTime,
            bool isPaused, string songArtist, string songTitle)
        {
            SendPacket(new ClientPacketListeningPartyStateUpdate(action, md5, mapId, lastActionTime, songTime, isPaused, songArtist, songTitle));
        }

        /// <summary>
        ///     Informs the server that we do not have the requested listening party song.
        /// </summary>
        public void InformMissingListeningPartySong() => SendPacket(new ClientPacketListeningPartyUserMissingSong());

        /// <summary>
        ///     Informs the server that we have the listening party map.
        /// </summary>
        public void InformListeningPartyHasMap() => SendPacket(new ClientPacketListeningPartyUserHasSong());

        /// <summary>
        ///     Uploads a mapset to the online server
        /// </summary>
        /// <param name="path"></param>
        public bool UploadSharedMultiplayerMapset(string path)
        {
            var request = new RestRequest(API_ENDPOINT + "/v1/multiplayer/share/upload", Method.POST);

            // Add our header parameters which include the user's authentication token.
            request.AddHeader("auth", SessionToken);

            // Add the mapset
            request.AddFile("mapset", path);

            // Create a client.
            var client = new RestClient(API_ENDPOINT)
            {
                UserAgent = "Quaver",
                // 10 minutes of timeout since we're uploading mapsets
                Timeout = 600000,
                ReadWriteTimeout = 600000
            };

            var response = client.Execute(request);
            var res = JObject.Parse(response.Content);
            // This returns true only when the body's "status" field is 200; the HTTP status code
            // is not read.
            return int.Parse(res["status"].ToString()) == 200;
        }

        /// <summary>
        ///     Downloads a shared multiplayer mapset from the server and save it to a path
        /// </summary>
        /// <param name="path"></param>
        public void DownloadSharedMultiplayerMap(string path, Action<object, DownloadProgressChangedEventArgs> onDownloadProgressChanged,
            Action<object, AsyncCompletedEventArgs> onDownloadComplete)
        {
            // Execute Request
            var request = new RestRequest(API_ENDPOINT + "/v1/multiplayer/share/download", Method.GET);
            // There are two steps. This request returns JSON with "status" and "url", and the file
            // is then fetched from that url by a WebClient with no auth header and no user agent.
            request.AddHeader("auth", SessionToken);

            var client = new RestClient(API_ENDPOINT) {UserAgent = "Quaver"};

            var response = client.Execute(request);
            var res = JObject.Parse(response.Content);

            // Throw if status code isn't 200
            if (int.Parse(res["status"].ToString()) != 200)
                throw new ArgumentException("Could not fetch link to download shared mapset");

            // Download the actual file.
            using (var wc = new WebClient())
            {
                // Event handlers.
                wc.DownloadProgressChanged += (o, e) => onDownloadProgressChanged(o, e);
                // DownloadFileAsync returns at once, and results and errors arrive through the
                // callbacks.
                wc.DownloadFileCompleted += (o, e) => onDownloadComplete(o, e);

                // Start the download process.
                wc.DownloadFileAsync(new Uri(res["url"].ToString()), path);
            }
        }

        /// <summary>
        ///     Returns a list of replay frames based off a string
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public List<ReplayFrame> GetReplayFramesFromString(string f)
        {
            // A null string yields an empty list, and malformed entries never throw out of this
            // method.
            if (f == null)
                return new List<ReplayFrame>();

            var frames = new List<ReplayFrame>();

            // Entries are "time|state" pairs separated by commas. For "100|1,150|0," the split
            // gives "100|1", "150|0" and "", and the empty entry is skipped by the length check
            // below. Enum.Parse accepts both member names and numbers, and a number parses even
            // when no member has that value.
            var slist = f.Split(',').ToList();

            foreach (var x in slist)
                try
                {
                    var values = x.Split('|');

                    if (values.Length != 2)
                        continue;

                    frames.Add(new ReplayFrame(int.Parse(values[0]),
                        (ReplayKeyPressState) Enum.Parse(typeof(ReplayKeyPressState), values[1])));
                }
                catch (Exception e)
                {
                    // A bad entry, such as a non-integer time or an unknown state name, is logged
                    // and skipped. The other frames in the string are kept.
                    Console.WriteLine(e);
                }

            return frames;
        }

        /// <summary>
        ///     Called when the calling steam's auth session ticket response.
        /// </summary>
        private void OnValidateAuthSessionTicketResponse(GetAuthSessionTicketResponse_t param) =>
            AuthSessionTokenResult = param.m_eResult;

        /// <summary>
        ///     Fires the login success event.
        /// </summary>
        /// <param name="user"></param>
        internal void FireOnLoginSuccessEvent(User user)
        {
            // Connected is raised only here, after the login event, so the status never reaches
            // Connected just because the socket opened. Like the other Fire methods, this is
            // reached from packet handlers on the connection thread.
            OnLoginSuccess?.Invoke(this, new LoginReplyEventArgs(user));

            OnConnectionStatusChanged?.Invoke(this,
                new ConnectionStatusChangedEventArgs(ConnectionStatus.Connected));
        }

        /// <summary>
        ///     Fires the user disconnected event.
        /// </summary>
        /// <param name="userId"></param>
        internal void FireOnUserDisconnectedEvent(int userId)
        {
            OnUserDisconnected?.Invoke(this, new UserDisconnectedEventArgs(userId));
        }

        /// <summary>
        ///     Fires the user connected event.
        /// </summary>
        /// <param name="user"></param>
        internal void FireOnUserConnectedEvent(User user)
        {
            OnUserConnected?.Invoke(this, new UserConnectedEventArgs(user));
        }

        /// <summary>
        ///     Fires the available chat channel event
        /// </summary>
        /// <param name="chan"></param>
        internal void FireOnAvailableChatChannelEvent(ChatChannel chan)
        {
            OnAvailableChatChannel?.Invoke(this, new AvailableChatChannelEventArgs(chan));
        }

        /// <summary>
        ///     Fires the joined chat channel event
        /// </summary>
        /// <param name="chan"></param>
        internal void FireOnJoinedChatChannelEvent(string chan)
        {
            OnJoinedChatChannel?.Invoke(this, new JoinedChatChannelEventArgs(chan));
        }

        /// <summary>
        ///     Fires the chat message received event
        /// </summary>
        /// <param name="message"></param>
        internal void FireOnChatMessageReceivedEvent(ChatMessage message)
        {
            OnChatMessageReceived?.Invoke(this, new ChatMessageEventArgs(message));
        }

        /// <summary>
        ///     Fires the left chat channel event
        /// </summary>
        /// <param name="chan"></param>
        internal void FireOnLeftChatChannelEvent(string chan)
        {
            OnLeftChatChannel?.Invoke(this, new LeftChatChannelEventArgs(chan));
        }

        /// <summary>
        ///     Fires the failed to join chat channel event
        /// </summary>
        /// <param name="chan"></param>
        internal void FireOnFailedToJoinChatChannelEvent(string chan)
        {
            OnFailedToJoinChatChannel?.Invoke(this, new FailedToJoinChatChannelEventArgs(chan));
        }

        /// <summary>
        ///     Fires the OnMuteEndTimeReceived event
        /// </summary>
        /// <param name="endTime"></param>
        internal void FireOnMuteEndTimeReceivedEvent(int id, long endTime)
        {
            OnMuteEndTimeReceived?.Invoke(this, new MuteEndTimeEventArgs(id, endTime));
        }

        /// <summary>
        ///     Fires the notification received event.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="content"></param>
        internal void FireOnNotificationReceivedEvent(ServerNotificationType type, string content)
        {
            OnNotificationReceived?.Invoke(this, new NotificationEventArgs(type, content));
        }

        /// <summary>
        ///     Fires the OnUserOnline packet event.
        /// </summary>
        /// <param name="userIds"></param>
        internal void FireOnUsersOnlineEvent(List<int> userIds)
        {
            OnUsersOnline?.Invoke(this, new UsersOnlineEventArgs(userIds));
        }

        /// <summary>
        ///     Fires the OnRequestedUserInfoReceived event
        /// </summary>
        /// <param name="users"></param>
        internal void FireOnUserInfoReceivedEvent(List<OnlineUser> users)
        {
            OnUserInfoReceived?.Invoke(this, new UserInfoEventArgs(users));
        }

        /// <summary>
        ///     Fires the OnUserStatusReceived event.
        /// </summary>
        /// <param name="statuses"></param>
        internal void FireOnUserStatusReceivedEvent(Dictionary<int, UserClientStatus> statuses)
        {
            OnUserStatusReceived?.Invoke(this, new UserStatusEventArgs(statuses));
        }

        /// <summary>
        ///     Fires when we've finished the login process and we have to choose a username.
        /// </summary>
        internal void FireChooseUsernameEvent()
        {
            OnChooseUsername?.Invoke(this, new ChooseAUsernameEventArgs());
        }

        /// <summary>
        ///     Fires when info about a multiplayer game/lobby is received.
        /// </summary>
        /// <param name="game"></param>
        internal void FireOnMultiplayerGameInfoEvent(MultiplayerGame game)
        {
            OnMultiplayerGameInfoReceived?.Invoke(this, new MultiplayerGameInfoEventArgs(game));
        }

        /// <summary>
        ///     Fires off event to let waiting listeners know when we've joined a multiplayer game.
        /// </summary>
        /// <param name="gameId"></param>
        internal void FireOnGameJoinedEvent(string gameId)
        {
            OnJoinedMultiplayerGame?.Invoke(this, new JoinedGameEventArgs(gameId));
        }

        /// <summary>
        ///     Fires off an event to let waiting listeners know when the host of the game has changed.
        /// </summary>
        /// <param name="userId"></param>
        internal void FireOnChangeGameHostEvent(int userId)
        {
            OnGameHostChanged?.Invoke(this, new GameHostChangedEventArgs(userId));
        }

        /// <summary>
        ///     Fires off the game disbanded event.
        /// </summary>
        /// <param name="gameId"></param>
        internal void FireOnGameDisbandedEvent(string gameId)
        {
            OnGameDisbanded?.Invoke(this, new GameDisbandedEventArgs(gameId));
        }

        /// <summary>
        ///     Fires of the failed to join game event.
        /// </summary>
        /// <param name="reason"></param>
        internal void FireOnJoinGameFailedEvent(JoinGameFailureReason reason)
        {
            OnJoinGameFailed?.Invoke(this, new JoinGameFailedEventargs(reason));
        }

        /// <summary>
        ///     Fires whenever a user has joined the multiplayer game
        /// </summary>
        /// <param name="id"></param>
        internal void FireOnUserJoinedGameEvent(int id)
        {
            OnUserJoinedGame?.Invoke(this, new UserJoinedGameEventArgs(id));
        }

        /// <summary>
        ///     Fires whenever a user has left a multiplayer game
        /// </summary>
        /// <param name="id"></param>
        internal void FireOnUserLeftGameEvent(int id)
        {
            OnUserLeftGame?.Invoke(this, new UserLeftGameEventArgs(id));
        }

        /// <summary>
        ///     Fires whenever the multiplayer game map has changed.
        /// </summary>
        /// <param name="md5"></param>
        /// <param name="mapId"></param>
        /// <param name="mapsetId"></param>
        /// <param name="map"></param>
        /// <param name="mode"></param>
        /// <param name="difficultyRating"></param>
        /// <param name="allDifficultyRatings"></param>
        internal void FireOnGameMapChangedEvent(string md5, int mapId, int mapsetId, string map, byte mode,
            double difficultyRating, List<double> allDifficultyRatings, string alternativeMd5)
        {
            OnGameMapChanged?.Invoke(this,
                new GameMapChangedEventArgs(md5, mapId, mapsetId, map, mode, difficultyRating, allDifficultyRatings, alternativeMd5));
        }

        /// <summary>
        ///     Fires off whenever a user in the multiplayer game doesn't have the map.
        /// </summary>
        /// <param name="userId"></param>
        internal void FireOnGameNoMapEvent(int userId)
        {
            OnGamePlayerNoMap?.Invoke(this, new PlayerGameNoMapEventArgs(userId));
        }

        /// <summary>
        ///     Fires off whenever a user in the multiplayer game does have the map.
        /// </summary>
        /// <param name="userId"></param>
        internal void FireOnGamePlayerHasMapEvent(int userId)
        {
            OnGamePlayerHasMap?.Invoke(this, new GamePlayerHasMapEventArgs(userId));
        }

        /// <summary>
        ///     Fires off whenever all players have the map and the game session has started.
        /// </summary>
        internal void FireOnGameStartedEvent()
        {
            OnGameStarted?.Invoke(this, new GameStartedEventArgs());
        }

        /// <summary>
        ///     Fires off whenever all players have finished the song.
        /// </summary>
        internal void FireOnGameEndedEvent()
        {
            OnGameEnded?.Invoke(this, new GameEndedEventArgs());
        }

        /// <summary>
        ///     Fires off whenever the game has gotten all the player judgements.
        /// </summary>
        internal void FireOnGameJudgementsEvent(int userId, List<byte> judgements)
        {
            // Each byte is cast back to Judgement, mirroring the byte cast in SendGameJudgements.
            OnGameJudgements?.Invoke(this, new GameJudgementsEventArgs(userId, judgements.Select(x => (Judgement) x).ToList()));
        }

        /// <summary>
        ///     Fires off whenever the game has all the players in the lobby loaded into memory
        /// </summary>
        internal void FireOnAllPlayersLoadedEvent()
        {
            OnAllPlayersLoaded?.Invoke(this, new AllPlayersLoadedEventArgs());
        }

        /// <summary>
        ///     Fires off whenever all players have request to skip the intro
        /// </summary>
        internal void FireOnAllPlayersSkippedEvent()
        {
            OnAllPlayersSkipped?.Invoke(this, new AllPlayersSkippedEventArgs());
        }

        /// <summary>
        ///     Fires off whenever a player is ready
        /// </summary>
        /// <param name="userId"></param>
        internal void FireOnPlayerReadyEvent(int userId)
        {
            OnPlayerReady?.Invoke(this, new PlayerReadyEventArgs(userId));
        }

        /// <summary>
        ///     Fires off whenever a player is not ready
        /// </summary>
        /// <param name="userId"></param>
        internal void FireOnPlayerNotReadyEvent(int userId)
        {
            OnPlayerNotReady?.Invoke(this, new PlayerNotReadyEventArgs(userId));
        }

        /// <summary>
        ///     Fires off whenever the game has started the countdown.
        /// </summary>
        /// <param name="timeStarted"></param>
        internal void FireOnGameCountdownStartEvent(long timeStarted)
        {
            OnGameCountdownStart?.Invoke(this, new StartCountdownEventArgs(timeStarted));
        }

        /// <summary>
        ///     Fires off whenever the game has stopped the countdown.
        /// </summary>
        internal void FireOnGameCountdownStopEvent()
        {
            OnGameCountdownStop?.Invoke(this, new StopCountdownEventArgs());
        }

        /// <summary>
        ///     Fires off whenever the difficulty range has changed for an online game.
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        internal void FireOnDifficultyRangeChangedEvent(double min, double max)
        {
            OnDifficultyRangeChanged?.Invoke(this, new DifficultyRangeChangedEventArgs(min, max));
        }

        /// <summary>
        ///     Fires off whenever the max song length has changed for an online game.
        /// </summary>
        /// <param name="seconds"></param>
        internal void FireOnMaxSongLengthChanged(int seconds)
        {
            OnMaxSongLengthChanged?.Invoke(this, new MaxSongLengthChangedEventArgs(seconds));
        }

        /// <summary>
        ///     Fires off whenever the allowed modes have changed for multiplayer games.
        /// </summary>
        /// <param name="modes"></param>
        internal void FireOnAllowedModesChanged(List<byte> modes)
        {
            OnAllowedModesChanged?.Invoke(this, new AllowedModesChangedEventArgs(modes));
        }

        /// <summary>
        ///     Fires off whenever the modifiers have changed for a multiplayer game.
        /// </summary>
        /// <param name="modifiers"></param>
        internal void FireOnModifiersChanged(long modifiers, double diffRating)
        {
            OnChangedModifiers?.Invoke(this, new ChangeModifiersEventArgs(modifiers, diffRating));
        }

        /// <summary>
        ///     When the free mod type has changed for a multiplayer game.
        /// </summary>
        /// <param name="type"></param>
        internal void FireOnFreeModTypeChanged(MultiplayerFreeModType type)
        {
            OnFreeModTypeChanged?.Invoke(this, new FreeModTypeChangedEventArgs(type));
        }

        /// <summary>
        ///     Fires off whenever a player in a multiplayer game has changed their modifiers.
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="mods"></param>
        internal void FireOnPlayerModifiersChanged(int userId, long mods)
        {
            OnPlayerChangedModifiers?.Invoke(this, new PlayerChangedModifiersEventArgs(userId, mods));
        }

        /// <summary>
        ///     Fires off when the player has been kicked from the game.
        /// </summary>
        internal void FireOnGameKicked()
        {
            OnGameKicked?.Invoke(this, new KickedEventArgs());
        }

        /// <summary>
        ///     Fires off when the game name has been changed.
        /// </summary>
        /// <param name="name"></param>
        internal void FireOnGameNameChanged(string name)
        {
            OnGameNameChanged?.Invoke(this, new GameNameChangedEventArgs(name));
        }

        /// <summary>
        ///     Fires off when the client received a game invite.
        /// </summary>
        /// <param name="matchId"></param>
        /// <param name="sender"></param>
        internal void FireOnGameInvite(string matchId, string sender)
        {
            OnGameInvite?.Invoke(this, new GameInviteEventArgs(matchId, sender));
        }

        /// <summary>
        ///     Fires off when the health type has been changed for a multiplayer game.
        /// </summary>
        /// <param name="type"></param>
        internal void FireOnHealthTypeChanged(byte type)
        {
            OnGameHealthTypeChanged?.Invoke(this, new HealthTypeChangedEventArgs(type));
        }

        /// <summary>
        ///     Fires off when the lives count has been changed for a multiplayer game.
        /// </summary>
        /// <param name="lives"></param>
        internal void FireOnLivesChanged(int lives)
        {
            OnGameLivesChanged?.Invoke(this, new LivesChangedEventArgs(lives));
        }
        
        /// <summary>
        ///     Fires off when the host rotation state has been changed for a multiplayer game.
        /// </summary>
        /// <param name="hostRotation"></param>
        internal void FireOnGameHostRotationChanged(bool hostRotation)
        {
            OnGameHostRotationChanged?.Invoke(this, new HostRotationChangedEventArgs(hostRotation));
        }

        /// <summary>
        ///     Fires off when the player has changed teams.
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="team"></param>
        internal void FireOnPlayerTeamChanged(int userId, MultiplayerTeam team)
        {
            OnGamePlayerTeamChanged?.Invoke(this, new PlayerTeamChangedEventArgs(userId, team));
        }

        /// <summary>
        ///     Fires off when the ruleset has changed for a game.
        /// </summary>
        /// <param name="ruleset"></param>
        internal void FireOnGameRulesetChanged(MultiplayerGameRuleset ruleset)
        {
            OnGameRulesetChanged?.Invoke(this, new RulesetChangedEventArgs(ruleset));
        }

        /// <summary>
        ///     Fires off when the new long note percent has been updated.
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        internal void FireOnGameLongNotePercentageChanged(byte min, byte max)
        {
            OnGameLongNotePercentageChanged?.Invoke(this, new LongNotePercentageChangedEventArgs(min, max));
        }

        /// <summary>
        ///     Fires off when the max players count has changed for a multiplayer game.
        /// </summary>
        /// <param name="players"></param>
        internal void FireOnMaxPlayersChanged(int players)
        {
            OnGameMaxPlayersChanged?.Invoke(this, new MaxPlayersChangedEventArgs(players));
        }

        /// <summary>
        ///     Fired off when the server updates the team win count
        /// </summary>
        /// <param name="red"></param>
        /// <param name="blue"></param>
        internal void FireOnTeamWinCount(int red, int blue)
        {
            OnGameTeamWinCount?.Invoke(this, new TeamWinCountEventArgs(red, blue));
        }

        /// <summary>
        ///     Fired off when the server updates the player win count
        /// </summary>
        /// <param name="id"></param>
        /// <param name="wins"></param>
        internal void FireOnPlayerWinCount(int id, int wins)
        {
            OnGamePlayerWinCount?.Invoke(this, new PlayerWinCountEventArgs(id, wins));
        }

        /// <summary>
        ///     Fired off when user stats are received
        /// </summary>
        /// <param name="stats"></param>
        internal void FireOnUserStats(Dictionary<int, Dictionary<byte, UserStats>> stats)
        {
            OnUserStats?.Invoke(this, new UserStatsEventArgs(stats));
        }

        /// <summary>
        ///     Fired off when a player gets eliminated from battle royale.
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="rank"></param>
        internal void FireOnPlayerBattleRoyaleEliminated(int userId, int rank)
        {
            OnPlayerBattleRoyaleEliminated?.Invoke(this, new PlayerBattleRoyaleEliminatedEventArgs(userId, rank));
        }

        /// <summary>
        ///     Fires off when the host has marked themselves as selecting a new map.
        /// </summary>
        /// <param name="isSelecting"></param>
        internal void FireOnGameHostSelectingMap(bool isSelecting)
        {
            OnGameHostSelectingMap?.Invoke(this, new GameHostSelectingMapEventArgs(isSelecting));
        }

        /// <summary>
        ///     Fires off when the host has set a new referee.
        /// </summary>
        /// <param name="userId"></param>
        internal void FireOnGameSetReferee(int userId)
        {
            OnGameSetReferee?.Invoke(this, new GameSetRefereeEventArgs(userId));
        }

        internal void FireOnStartedSpectatingPlayer(int userId)
        {
            OnStartedSpectatingPlayer?.Invoke(this, new StartSpectatePlayerEventArgs(userId));
        }

        internal void FireOnStoppedSpectatingPlayer(int userId)
        {
            OnStoppedSpectatingPlayer?.Invoke(this, new StopSpectatePlayerEventArgs(userId));
        }

        /// <summary>
        /// </summary>
        /// <param name="userId"></param>
        internal void FireOnSpectatorJoined(int userId)
        {
            OnSpectatorJoined?.Invoke(this, new SpectatorJoinedEventArgs(userId));
        }

        /// <summary>
        /// </summary>
        /// <param name="userId"></param>
        internal void FireOnSpectatorLeft(int userId)
        {
            OnSpectatorLeft?.Invoke(this, new SpectatorLeftEventArgs(userId));
        }

        /// <summary>
        ///     When we receive replay data for spectator mode while spectating this player.
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="frames"></param>
        internal void FireOnSpectatorReplayFrames(
            int userId, SpectatorClientStatus status, double time, List<ReplayFrame> frames)
        {
            OnSpectatorReplayFrames?.Invoke(this, new SpectatorReplayFramesEventArgs(userId, status, time, frames));
        }

        /// <summary>
        ///     Fires when this user has joined a listening party and received info about it
        /// </summary>
        /// <param name="p"></param>
        internal void FireOnListeningPartyJoinedEvent(ListeningParty p)
        {
            OnJoinedListeningParty?.Invoke(this, new JoinedListeningPartyEventArgs(p));
        }

        /// <summary>
        ///     Fires when the client leaves a listening party for less than 60 seconds
        ///     and doesnt get disbanded.
        /// </summary>
        internal void FireOnListeningPartyLeftEvent()
        {
            OnLeftListeningParty?.Invoke(this, new ListeningPartyLeftEventArgs());
        }

        /// <summary>
        ///     Fires when we receive a state update from the listening party
        /// </summary>
        internal void FireOnListeningPartyStateUpdateEvent(ListeningPartyAction action,
            string mapMd5, int mapId, long lastActionTime, double songTime, bool isPaused, string songArtist, string songTitle)
        {
            OnListeningPartyStateUpdate?.Invoke(this,
                new ListeningPartyStateUpdateEventArgs(action, mapMd5, mapId, lastActionTime, songTime, isPaused, songArtist, songTitle));
        }

        /// <summary>
        ///     Fires when a fellow joined the listening party
        /// </summary>
        /// <param name="userId"></param>
        internal void FireOnListeningPartyFellowJoinedEvent(int userId)
        {
            OnListeningPartyFellowJoined?.Invoke(this, new ListeningPartyFellowJoinedEventArgs(userId));
        }

        /// <summary>
        ///     Fires when a fellow left the listening party
        /// </summary>
        /// <param name="userId"></param>
        internal void FireOnListeningPartyFellowLeftEvent(int userId)
        {
            OnListeningPartyFellowLeft?.Invoke(this, new ListeningPartyFellowLeftEventArgs(userId));
        }

        /// <summary>
        ///     Fires when a new host has been assigned to the listening party.
        /// </summary>
        /// <param name="userId"></param>
        internal void FireOnListeningPartyChangeHostEvent(int userId)
        {
            OnListeningPartyChangeHost?.Invoke(this, new ListeningPartyChangeHostEventArgs(userId));
        }

        /// <summary>
        ///     Fired when a user doesn't have the currently requested listening party song.
        /// </summary>
        /// <param name="userId"></param>
        internal void FireOnListeningPartyUserMissingSongEvent(int userId)
        {
            OnListeningPartyUserMissingSong?.Invoke(this, new ListeningPartyUserMissingSongEventArgs(userId));
        }

        /// <summary>
        ///     Fired when a user has the currently requested listening party song.
        /// </summary>
        /// <param name="userId"></param>
        internal void FireOnListeningPartyUserHasSongEvent(int userId)
        {
            OnListeningPartyUserHasSong?.Invoke(this, new ListeningPartyUserHasSongEventArgs(userId));
        }

        /// <summary>
        ///     Fires when we receive a user's friend list.
        /// </summary>
        /// <param name="friends"></param>
        internal void FireOnUserFriendsListEvent(List<int> friends)
        {
            OnUserFriendsListReceived?.Invoke(this, new UserFriendsListEventArgs(friends));
        }

        /// <summary>
        ///     Fires off when a user received a song request from twitch.
        /// </summary>
        /// <param name="userId"></param>
        internal void FireOnSongRequestEvent(string twitchUsername, int userId, byte game, int mapId, int mapsetId, string mapMd5,
            string artist, string title, string difficultyName, string creator, double difficultyRating)
        {
            OnSongRequestReceived?.Invoke(this,
                new SongRequestEventArgs(twitchUsername, userId, game, mapId, mapsetId, mapMd5, artist, title, difficultyName,
                    creator, difficultyRating));
        }

        /// <summary>
        ///     Fires off when we receive a twitch connection packet.
        /// </summary>
        /// <param name="connected"></param>
        /// <param name="twitchUsername"></param>
        internal void FireOnTwitchConnectionEvent(bool connected, string twitchUsername)
        {
            OnTwitchConnectionReceived?.Invoke(this, new TwitchConnectionEventArgs(connected, twitchUsername));
        }

        /// <summary>
        ///     Fires off when we receive the multiplayer game map set if the host tells us we can.
        /// </summary>
        /// <param name="isShared"></param>
        internal void FireOnGameMapsetSharedEvent(bool isShared)
        {
            OnGameMapsetShared?.Invoke(this, new GameMapsetSharedEventArgs(isShared));
        }

        internal void FireOnSpectateMultiplayerGame(string gameId)
        {
            OnSpectateMultiplayerGame?.Invoke(this, new SpectateMultiplayerGameEventArgs(gameId));
        }

        internal void FireOnGameTournamentMode(bool enabled)
        {
            OnTournamentModeChanged?.Invoke(this, new TournamentModeEventArgs(enabled));
        }

        /// <summary>
        ///     Retrieves the specified online scoreboard based on the map's md5
        ///     Function is syncronous to block main thread (Useful for UI thread)
        /// </summary>
        /// <param name="id"></param>
        /// <param name="md5"></param>
        /// <returns></returns>
        public ScoreboardResponse RetrieveScoreboard(int id, string md5, OnlineScoreboard scoreboard,
            ModIdentifier mods = ModIdentifier.None, string country = null)
        {
            // This runs synchronously on the calling thread. OnRetrievedOnlineScores is raised
            // there before the result is returned. Any failure is logged and returns null without
            // raising the event.
            try
            {
                // First create the request
                var request = new RestRequest(GetScoreboardEndpoint(id), Method.GET);

                // Add our header parameters which include the user's authentication token.
                request.AddHeader("auth", SessionToken);

                // Query params
                request.AddQueryParameter("type", ((int) scoreboard).ToString());
                // online=1 is always sent.
                request.AddQueryParameter("md5", md5);

                // Mandatory for grabbing online scores. If it's 0, we're retrieving local scores.
                request.AddQueryParameter("online", "1");

                // Add params depending on the scoreboard selected
                switch (scoreboard)
                {
                    case OnlineScoreboard.Global:
                    case OnlineScoreboard.Friends:
                    case OnlineScoreboard.All:
                        break;
                    // The Mods and Rate boards both send the mods as their numeric value. Country
                    // sends the country string, while Global, Friends and All add nothing.
                    case OnlineScoreboard.Mods:
                    case OnlineScoreboard.Rate:
                        request.AddQueryParameter("mods", ((long) mods).ToString());
                        break;
                    case OnlineScoreboard.Country:
                        request.AddQueryParameter("country", country);
                        break;
                    default:
                        // This is caught below, so an undefined scoreboard value returns null.
                        throw new ArgumentOutOfRangeException(nameof(scoreboard), scoreboard, null);
                }

                // Create a client.
                var client = new RestClient(API_ENDPOINT) {UserAgent = "Quaver"};

                // Sends the request to the server.
                var response = client.Execute(request);

                // Deserialize into a parsable C# object.
                var res = JObject.Parse(response.Content);
                // The status code is not read, and a body that is not a JSON object throws and
                // returns null.
                var resObject = JsonConvert.DeserializeObject<ScoreboardResponse>(res.ToString());

                // Success event to let waiting subscribers know they can update.
                OnRetrievedOnlineScores?.Invoke(this, new RetrievedOnlineScoresEventArgs(resObject, id, md5));

                return resObject;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }

            return null;
        }
    }
}
