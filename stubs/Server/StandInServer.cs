// Stand-in for the game's server, not the real one: a plain in-memory program that lets the
// client's code run here. It serves the websocket at "/" and the REST calls (StandInServer.Rest.cs)
// on one loopback port, and writes its packets with the client library's own packet classes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json.Linq;
using Quaver.Server.Client.Structures;
using Quaver.Server.Common.Enums;
using Quaver.Server.Common.Objects;
using Quaver.Server.Common.Packets;
using Quaver.Server.Common.Packets.Server;

namespace StandIn
{
    public partial class StandInServer
    {
        /// <summary>
        ///     The chat channels every user may join.
        /// </summary>
        private static readonly string[] Channels = {"#lobby", "#multiplayer"};

        /// <summary>
        ///     The country given to every user: this stand-in has no way to tell.
        /// </summary>
        private const string DefaultCountry = "US";

        private WebApplication App { get; set; }

        /// <summary>
        ///     The http address it serves, e.g. http://127.0.0.1:5080.
        /// </summary>
        public string Address { get; private set; }

        private readonly object StateLock = new object();

        private readonly Dictionary<ulong, OnlineUser> UsersBySteamId = new Dictionary<ulong, OnlineUser>();

        /// <summary>
        ///     The connected sessions, by user id.
        /// </summary>
        private readonly Dictionary<int, Session> Online = new Dictionary<int, Session>();

        /// <summary>
        ///     Every packet each user sent, in order.
        /// </summary>
        private readonly Dictionary<int, List<JObject>> ReceivedPackets = new Dictionary<int, List<JObject>>();

        private readonly Dictionary<int, List<int>> Friends = new Dictionary<int, List<int>>();

        private readonly Dictionary<ulong, string> SteamNames = new Dictionary<ulong, string>();

        private readonly List<ChatMessage> Messages = new List<ChatMessage>();

        private int LastId;

        private int NextId() => Interlocked.Increment(ref LastId);

        /// <summary>
        ///     One open socket of a logged-in user.
        /// </summary>
        private class Session
        {
            public OnlineUser User;
            public WebSocket Socket;
            public HttpContext Context;
            public string Token;
            public readonly SemaphoreSlim SendLock = new SemaphoreSlim(1);
        }

        /// <summary>
        ///     Starts serving; args as for any ASP.NET Core program (e.g. --urls http://127.0.0.1:0).
        /// </summary>
        public async Task StartAsync(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Logging.SetMinimumLevel(LogLevel.Warning);

            App = builder.Build();
            App.Map("/", HandleSocketAsync);
            MapRest(App);

            await App.StartAsync();
            Address = App.Urls.First().TrimEnd('/');
        }

        public Task WaitForShutdownAsync() => App.WaitForShutdownAsync();

        public Task StopAsync() => App.StopAsync();

        /// <summary>
        ///     Sends a packet to a connected user; false when they are not connected.
        /// </summary>
        public bool Send(int userId, Packet packet) => Send(userId, packet.ToString());

        /// <summary>
        ///     Sends any text as one message to a connected user; false when they are not connected.
        /// </summary>
        public bool Send(int userId, string text)
        {
            Session session;

            lock (StateLock)
                Online.TryGetValue(userId, out session);

            if (session == null)
                return false;

            SendAsync(session, text).Wait();
            return true;
        }

        /// <summary>
        ///     Every packet the user has sent so far, in order.
        /// </summary>
        public List<JObject> Received(int userId)
        {
            lock (StateLock)
                return ReceivedPackets.TryGetValue(userId, out var list) ? new List<JObject>(list) : new List<JObject>();
        }

        /// <summary>
        ///     Waits up to five seconds for the first packet with this id from the user that matches;
        ///     null when none arrives.
        /// </summary>
        public JObject WaitFor(int userId, PacketId id, Func<JObject, bool> match = null)
        {
            for (var waited = 0; waited < 5000; waited += 20)
            {
                var packet = Received(userId).FirstOrDefault(x => (int) x["id"] == (int) id && (match == null || match(x)));

                if (packet != null)
                    return packet;

                Thread.Sleep(20);
            }

            return null;
        }

        /// <summary>
        ///     The Steam name ("u") that the steam id last connected with; null when none.
        /// </summary>
        public string SteamNameOf(ulong steamId)
        {
            lock (StateLock)
                return SteamNames.TryGetValue(steamId, out var name) ? name : null;
        }

        /// <summary>
        ///     Cuts a user's connection without a close handshake.
        /// </summary>
        public void Drop(int userId)
        {
            lock (StateLock)
                if (Online.TryGetValue(userId, out var session))
                    session.Context.Abort();
        }

        private async Task HandleSocketAsync(HttpContext context)
        {
            if (context.Features.Get<IHttpUpgradeFeature>()?.IsUpgradableRequest != true)
            {
                context.Response.StatusCode = StatusCodes.Status400BadRequest;
                return;
            }

            var query = context.Request.Query;
            var socket = await AcceptAsync(context);

            if (!ulong.TryParse(query["id"], out var steamId) || !IsValidTicket(query["pt"], query["pcb"]))
            {
                await socket.CloseAsync(WebSocketCloseStatus.PolicyViolation, "Invalid ticket", CancellationToken.None);
                return;
            }

            // The client's open step ends just after its receiving starts, and a message that comes
            // before that end throws on its side: wait a little more before the first one.
            await Task.Delay(200);

            OnlineUser user;

            lock (StateLock)
            {
                SteamNames[steamId] = query["u"];
                UsersBySteamId.TryGetValue(steamId, out user);
            }

            var session = new Session {User = user, Socket = socket, Context = context};

            if (user == null)
                await SendAsync(session, new Packet(PacketId.ChooseUsername));
            else
                await LogInAsync(session);

            await ReceiveAsync(session);

            if (user != null)
                await LogOutAsync(session);
        }

        /// <summary>
        ///     Accepts the websocket by hand so that it can first ping the client: the client's pong
        ///     shows that its receiving has started.
        /// </summary>
        private static async Task<WebSocket> AcceptAsync(HttpContext context)
        {
            var key = context.Request.Headers["Sec-WebSocket-Key"].ToString();
            context.Response.Headers["Upgrade"] = "websocket";
            context.Response.Headers["Sec-WebSocket-Accept"] = Convert.ToBase64String(
                SHA1.HashData(Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));

            var stream = await context.Features.Get<IHttpUpgradeFeature>().UpgradeAsync();

            // A ping with no payload; the pong comes back masked: 2 header bytes and a 4-byte mask.
            await stream.WriteAsync(new byte[] {0x89, 0x00});
            await stream.ReadExactlyAsync(new byte[6]);

            return WebSocket.CreateFromStream(stream, new WebSocketCreationOptions {IsServer = true});
        }

        /// <summary>
        ///     A ticket is the 1024-byte buffer as dash-separated hex, with its length of at most 1024.
        /// </summary>
        private static bool IsValidTicket(string pt, string pcb) =>
            pt != null && Regex.IsMatch(pt, "^[0-9A-F]{2}(-[0-9A-F]{2}){1023}$") &&
            int.TryParse(pcb, out var length) && length > 0 && length <= 1024;

        private async Task LogInAsync(Session session)
        {
            List<Session> others;
            List<int> online;

            lock (StateLock)
            {
                session.Token = Guid.NewGuid().ToString("N");
                others = Online.Values.ToList();
                Online[session.User.Id] = session;
                online = Online.Keys.ToList();
            }

            await SendAsync(session, new ServerPacketLoginReply
            {
                User = session.User, Stats = StatsOf(session.User.Id), SessionToken = session.Token
            });

            await SendAsync(session, new ServerUsersOnlinePacket {UserIds = online});

            foreach (var channel in Channels)
                await SendAsync(session, new ServerAvailableChatChannelPacket
                {
                    Channel = new ChatChannel {Name = channel, Description = $"The {channel} channel"}
                });

            foreach (var other in others)
                await SendAsync(other, new ServerUserConnectedPacket {User = session.User});
        }

        private async Task LogOutAsync(Session session)
        {
            List<Session> others;

            lock (StateLock)
            {
                if (Online.TryGetValue(session.User.Id, out var current) && current == session)
                    Online.Remove(session.User.Id);

                others = Online.Values.ToList();
            }

            foreach (var other in others)
                await SendAsync(other, new ServerUserDisconnectedPacket {UserId = session.User.Id});
        }

        private async Task ReceiveAsync(Session session)
        {
            var buffer = new byte[64 * 1024];

            try
            {
                while (session.Socket.State == WebSocketState.Open)
                {
                    var text = new StringBuilder();
                    WebSocketReceiveResult result;

                    do
                    {
                        result = await session.Socket.ReceiveAsync(buffer, CancellationToken.None);
                        text.Append(Encoding.UTF8.GetString(buffer, 0, result.Count));
                    } while (!result.EndOfMessage);

                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        await session.Socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
                        break;
                    }

                    if (session.User != null)
                        await HandlePacketAsync(session, JObject.Parse(text.ToString()));
                }
            }
            catch (Exception e) when (e is WebSocketException || e is OperationCanceledException)
            {
                // The connection was cut.
            }
        }

        /// <summary>
        ///     Keeps the packet, then gives the plain replies of this stand-in.
        /// </summary>
        private async Task HandlePacketAsync(Session session, JObject packet)
        {
            var user = session.User;

            lock (StateLock)
            {
                if (!ReceivedPackets.ContainsKey(user.Id))
                    ReceivedPackets[user.Id] = new List<JObject>();

                ReceivedPackets[user.Id].Add(packet);
            }

            switch ((PacketId) (int) packet["id"])
            {
                case PacketId.RequestJoinChatChannel:
                    var channel = (string) packet["ChannelName"];

                    if (Channels.Contains(channel))
                        await SendAsync(session, new ServerJoinedChatChannelPacket {ChannelName = channel});
                    else
                        await SendAsync(session, new ServerFailedToJoinChannelPacket {ChannelName = channel});
                    break;
                case PacketId.RequestLeaveChatChannel:
                    await SendAsync(session, new ServerLeftChatChannelPacket {ChannelName = (string) packet["ChannelName"]});
                    break;
                case PacketId.ChatMessage:
                    await RelayChatMessageAsync(session, (string) packet["To"], (string) packet["Message"]);
                    break;
                case PacketId.FriendsListAction:
                    List<int> friends;

                    lock (StateLock)
                    {
                        if (!Friends.ContainsKey(user.Id))
                            Friends[user.Id] = new List<int>();

                        friends = Friends[user.Id];
                        var friend = (int) packet["UserId"];
                        friends.Remove(friend);

                        if ((FriendsListAction) (int) packet["Action"] == FriendsListAction.Add)
                            friends.Add(friend);

                        friends = new List<int>(friends);
                    }

                    await SendAsync(session, new ServerPacketUserFriendsList {Friends = friends});
                    break;
            }
        }

        /// <summary>
        ///     Keeps the message for the history and sends it to the other users online, or to the
        ///     named user for a private message.
        /// </summary>
        private async Task RelayChatMessageAsync(Session session, string to, string text)
        {
            var message = new ChatMessage(session.User.Id, session.User.Username, to, text,
                DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());

            List<Session> receivers;

            lock (StateLock)
            {
                Messages.Add(message);
                receivers = Online.Values.Where(x => x != session && (to.StartsWith("#") || x.User.Username == to)).ToList();
            }

            foreach (var receiver in receivers)
                await SendAsync(receiver, new ServerChatMessagePacket
                {
                    SenderId = message.SenderId, SenderName = message.SenderName, To = message.To,
                    Message = message.Message, Time = message.Time
                });
        }

        private static Task SendAsync(Session session, Packet packet) => SendAsync(session, packet.ToString());

        private static async Task SendAsync(Session session, string text)
        {
            await session.SendLock.WaitAsync();

            try
            {
                if (session.Socket.State == WebSocketState.Open)
                    await session.Socket.SendAsync(Encoding.UTF8.GetBytes(text), WebSocketMessageType.Text, true,
                        CancellationToken.None);
            }
            catch (WebSocketException)
            {
                // The connection was cut; its close is handled by its own receive loop.
            }
            finally
            {
                session.SendLock.Release();
            }
        }
    }
}
