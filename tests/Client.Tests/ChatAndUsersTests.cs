/*
 * Exercises the online client's chat, notification, user lookup, presence and friends features
 * against the shared test server. Each test logs in fresh users through the fixture and checks
 * both directions of traffic. Outgoing traffic is what a client call put on the wire, read back by
 * packet id through Sent. Incoming traffic is the event the client raised, either for a packet the
 * test pushes through Receive or for a real server reply awaited with Next. Tests in the "Server"
 * collection share one fixture, so message texts include the logged-in user's id to keep them
 * unique.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Quaver.Server.Client;
using Quaver.Server.Client.Handlers;
using Quaver.Server.Client.Structures;
using Quaver.Server.Common.Enums;
using Quaver.Server.Common.Objects;
using Quaver.Server.Common.Packets;
using Quaver.Server.Common.Packets.Server;
using Xunit;

namespace ClientTests
{
    /// <summary>
    ///     Chat, notifications, users and presence, and friends.
    /// </summary>
    [Collection("Server")]
    public class ChatAndUsersTests
    {
        /// <summary>
        /// xUnit injects this for the "Server" collection; every test logs in its own users through
        /// it rather than reusing another test's.
        /// </summary>
        private ServerFixture Fixture { get; }

        public ChatAndUsersTests(ServerFixture fixture) => Fixture = fixture;

        [Fact]
        public void Chats()
        {
            // Two separate logins, so that what one sends can be observed arriving at the other.
            using var sender = Fixture.Login();
            using var receiver = Fixture.Login();

            // Next is given the subscription and the call that should trigger the event, and
            // yields that event's arguments. The channel is requested as "#Lobby", but the join
            // request and the joined event both carry "#lobby", so the name is lower-cased before
            // it is sent.
            var joined = ServerFixture.Next<JoinedChatChannelEventArgs>(h => sender.Client.OnJoinedChatChannel += h,
                () => sender.Client.JoinChatChannel("#Lobby"));
            Assert.Equal("#lobby", joined.Channel);
            Assert.Equal("#lobby", (string) sender.Sent(PacketId.RequestJoinChatChannel)["ChannelName"]);

            // Appending the sender's id makes the text unique to this user, so the history check
            // below cannot match a message from another test.
            var text = "hello " + sender.Self.Id;
            var message = ServerFixture.Next<ChatMessageEventArgs>(h => receiver.Client.OnChatMessageReceived += h,
                () => sender.Client.SendMessage("#lobby", text)).Message;
            Assert.Equal((sender.Self.Id, sender.Self.Username, "#lobby", text),
                (message.SenderId, message.SenderName, message.To, message.Message));

            // Addressing a username instead of a "#" channel makes this a private message; the
            // receiver's event is only awaited here, not inspected.
            var privateText = "psst " + sender.Self.Id;
            ServerFixture.Next<ChatMessageEventArgs>(h => receiver.Client.OnChatMessageReceived += h,
                () => sender.Client.SendMessage(receiver.Self.Username, privateText));

            // The channel history kept by the client must contain the public message sent above,
            // with the sender's id attached.
            var history = sender.Client.GetChannelMessageHistory(new ChatChannel {Name = "#lobby"});
            Assert.Contains(history.Messages, x => x.Message == text && x.SenderId == sender.Self.Id);
            // The receiver files the private message under the sender's username. Single requires
            // it to be the only entry, which holds because the sender is a fresh login.
            history = receiver.Client.GetChannelMessageHistory(new ChatChannel {Name = sender.Self.Username});
            Assert.Equal(privateText, history.Messages.Single().Message);

            var left = ServerFixture.Next<LeftChatChannelEventArgs>(h => sender.Client.OnLeftChatChannel += h,
                () => sender.Client.LeaveChatChannel(new ChatChannel {Name = "#lobby"}));
            Assert.Equal("#lobby", left.ChannelName);

            // Joining a channel the server does not offer raises the failed-to-join event naming
            // the channel, instead of throwing.
            var failed = ServerFixture.Next<FailedToJoinChatChannelEventArgs>(h => sender.Client.OnFailedToJoinChatChannel += h,
                () => sender.Client.JoinChatChannel("#nowhere"));
            Assert.Equal("#nowhere", failed.Channel);

            // Receive pushes the packet to this client and returns the raised event; the mute end
            // time reaches the event's EndTime unchanged.
            var mute = sender.Receive<MuteEndTimeEventArgs>(h => sender.Client.OnMuteEndTimeReceived += h,
                new ServerMuteEndTimePacket {UserId = sender.Self.Id, MuteEndTime = 1234567890123});
            Assert.Equal((sender.Self.Id, 1234567890123), (mute.UserId, mute.EndTime));
        }

        [Fact]
        public void OffersTheChannelsAtLogin()
        {
            // A bare OnlineClient is used so the channel handler is attached before Connect and
            // sees every channel offered during login.
            var channels = new List<string>();
            var client = new OnlineClient();
            client.OnAvailableChatChannel += (o, e) => channels.Add(e.Channel.Name);

            // The fixture login creates the account; the bare client then connects with the same
            // Steam id.
            using var user = Fixture.Login();
            ServerFixture.Next<LoginReplyEventArgs>(h => client.OnLoginSuccess += h, () => client.Connect(user.SteamId, "Steam", false));
            // The channel offers follow the login reply, so the short sleep lets them arrive.
            // Exactly "#lobby" then "#multiplayer" are expected, in that order.
            Thread.Sleep(200);

            Assert.Equal(new[] {"#lobby", "#multiplayer"}, channels);
            client.Disconnect();
        }

        [Fact]
        public void ReceivesNotifications()
        {
            using var user = Fixture.Login();

            var notification = user.Receive<NotificationEventArgs>(h => user.Client.OnNotificationReceived += h,
                new ServerNotificationPacket {Type = ServerNotificationType.Error, Content = "Server restarting"});

            Assert.Equal((ServerNotificationType.Error, "Server restarting"), (notification.Type, notification.Content));
        }

        [Fact]
        public void RequestsAndReceivesUsersAndPresence()
        {
            using var user = Fixture.Login();
            // 99 need not belong to a logged-in user; all three request packets carry the id list
            // exactly as given.
            var ids = new List<int> {user.Self.Id, 99};

            user.Client.RequestUserInfo(ids);
            user.Client.RequestUserStatuses(ids);
            user.Client.RequestUserStats(ids);
            // As the checks below show, the arguments map in order to Status, MapId, MapMd5,
            // GameMode, Content and Mods.
            user.Client.UpdateClientStatus(new UserClientStatus(ClientStatus.Playing, 12, "abc", 2, "Song", 4));

            Assert.Equal(ids, user.Sent(PacketId.RequestUserInfo)["UserIds"].ToObject<List<int>>());
            Assert.Equal(ids, user.Sent(PacketId.RequestUserStatus)["UserIds"].ToObject<List<int>>());
            Assert.Equal(ids, user.Sent(PacketId.RequestUserStats)["UserIds"].ToObject<List<int>>());
            var status = user.Sent(PacketId.StatusUpdate)["Status"];
            // Mods is compared as a long (4L), matching how it is read from the sent JSON.
            Assert.Equal(((int) ClientStatus.Playing, 12, "abc", 2, "Song", 4L),
                ((int) status["Status"], (int) status["MapId"], (string) status["MapMd5"], (int) status["GameMode"],
                    (string) status["Content"], (long) status["Mods"]));

            var other = new OnlineUser {Id = 99, Username = "other", Country = "CA"};
            var info = user.Receive<UserInfoEventArgs>(h => user.Client.OnUserInfoReceived += h,
                new ServerUserInfoPacket {Users = new List<OnlineUser> {other}});
            Assert.Equal("other", info.Users.Single().Username);

            // Statuses arrive keyed by user id, so user 99's entry is looked up directly.
            var statuses = user.Receive<UserStatusEventArgs>(h => user.Client.OnUserStatusReceived += h, new ServerUserStatusPacket
            {
                UserStatuses = new Dictionary<int, UserClientStatus> {[99] = new UserClientStatus(ClientStatus.Editing, 5, "m", 1, "", 0)}
            });
            Assert.Equal((ClientStatus.Editing, 5), (statuses.Statuses[99].Status, statuses.Statuses[99].MapId));

            // Stats are keyed first by user id and then by a byte; here user 99's entry 1 carries
            // Rank 3.
            var stats = user.Receive<UserStatsEventArgs>(h => user.Client.OnUserStats += h, new ServerPacketUserStats
            {
                Users = new Dictionary<int, Dictionary<byte, UserStats>> {[99] = new Dictionary<byte, UserStats> {[1] = new UserStats {Rank = 3}}}
            });
            Assert.Equal(3, stats.Stats[99][1].Rank);

            var online = user.Receive<UsersOnlineEventArgs>(h => user.Client.OnUsersOnline += h,
                new ServerUsersOnlinePacket {UserIds = new List<int> {99, 100}});
            Assert.Equal(new[] {99, 100}, online.UserIds);

            // another is assigned inside the first trigger so that the second trigger can dispose
            // the same user. Disposing it is what raises the disconnected event on user.
            TestUser another = null;
            var connected = ServerFixture.Next<UserConnectedEventArgs>(h => user.Client.OnUserConnected += h, () => another = Fixture.Login());
            var disconnected = ServerFixture.Next<UserDisconnectedEventArgs>(h => user.Client.OnUserDisconnected += h, () => another.Dispose());
            Assert.Equal(another.Self.Id, connected.User.OnlineUser.Id);
            Assert.Equal(another.Self.Id, disconnected.UserId);
        }

        [Fact]
        public void UpdatesTheFriendsList()
        {
            using var user = Fixture.Login();

            // Adding 77 answers with a friends list of exactly [77]; removing it leaves the list
            // empty.
            var added = ServerFixture.Next<UserFriendsListEventArgs>(h => user.Client.OnUserFriendsListReceived += h,
                () => user.Client.AddFriend(77));
            Assert.Equal(new[] {77}, added.Friends);

            var removed = ServerFixture.Next<UserFriendsListEventArgs>(h => user.Client.OnUserFriendsListReceived += h,
                () => user.Client.RemoveFriend(77));
            Assert.Empty(removed.Friends);
            // Both calls send a FriendsListAction packet, so the predicate selects the one whose
            // Action is Remove.
            Assert.Equal((int) FriendsListAction.Remove,
                (int) user.Sent(PacketId.FriendsListAction, x => (int) x["Action"] == (int) FriendsListAction.Remove)["Action"]);
        }

        [Fact]
        public void StatusUpdatesFallBackToIdleAndNeedALiveSocket()
        {
            using var user = Fixture.Login();
            // A null status is replaced by an idle one: Status Idle, MapId -1, MapMd5 "-1" and
            // GameMode 1, as asserted below.
            user.Client.UpdateClientStatus(null);

            var status = user.Sent(PacketId.StatusUpdate)["Status"];
            Assert.Equal(((int) ClientStatus.Idle, -1, "-1", 1),
                ((int) status["Status"], (int) status["MapId"], (string) status["MapMd5"], (int) status["GameMode"]));

            // A client that never connected has no queue to put the status in.
            new OnlineClient().UpdateClientStatus(new UserClientStatus(ClientStatus.Playing, 1, "x", 1, "", 0));
        }
    }
}
