/*
 * Covers the client's connection life cycle: logging in with a Steam id, creating an account by
 * choosing a username, refused usernames, and reconnecting after the server drops the socket. It
 * also covers answering pings, surviving malformed packets, and running work on the client's own
 * thread. Several tests build a bare OnlineClient so handlers are attached before Connect. They
 * record connection statuses in a concurrent queue and wait with SpinUntil or short sleeps,
 * because the events arrive asynchronously.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Quaver.Server.Client;
using Quaver.Server.Client.Events;
using Quaver.Server.Client.Events.Disconnnection;
using Quaver.Server.Client.Events.Login;
using Quaver.Server.Client.Handlers;
using Quaver.Server.Client.Helpers;
using Quaver.Server.Client.Structures;
using Quaver.Server.Common.Enums;
using Quaver.Server.Common.Packets;
using Quaver.Server.Common.Packets.Server;
using Xunit;

namespace ClientTests
{
    /// <summary>
    ///     Logging in, choosing a username, disconnecting, pings and the connection thread.
    /// </summary>
    [Collection("Server")]
    public class ConnectionTests
    {
        private ServerFixture Fixture { get; }

        public ConnectionTests(ServerFixture fixture) => Fixture = fixture;

        [Fact]
        public void LogsInAndCarriesTheSessionToken()
        {
            // A throwaway login creates the account for this Steam id; disposing it leaves the
            // account for the fresh client below to log into.
            var first = Fixture.Login();
            var name = first.Self.Username;
            first.Dispose();

            var client = new OnlineClient();
            var statuses = new ConcurrentQueue<ConnectionStatus>();
            client.OnConnectionStatusChanged += (o, e) => statuses.Enqueue(e.Status);
            // Before any login the lookup returns null; after login the same lookup returns a
            // value, as checked further down.
            Assert.Null(client.GetChannelMessageHistory(new ChatChannel {Name = "#lobby"}));

            // The second argument is the Steam name. One containing an ampersand shows the server
            // stores it intact, as SteamNameOf confirms.
            var login = ServerFixture.Next<LoginReplyEventArgs>(h => client.OnLoginSuccess += h,
                () => client.Connect(first.SteamId, "Tom & Jerry", false));

            Assert.Equal(name, login.Self.OnlineUser.Username);
            Assert.Equal(first.SteamId, login.Self.OnlineUser.SteamId);
            Assert.Equal("Tom & Jerry", Fixture.Server.SteamNameOf(first.SteamId));
            // Waits up to five seconds for both status changes, then requires exactly Connecting
            // followed by Connected.
            SpinWait.SpinUntil(() => statuses.Count == 2, 5000);
            Assert.Equal(new[] {ConnectionStatus.Connecting, ConnectionStatus.Connected}, statuses);
            Assert.NotNull(client.GetChannelMessageHistory(new ChatChannel {Name = "#lobby"}));
            client.Disconnect();
        }

        [Fact]
        public void ChoosesAUsernameThenLogsIn()
        {
            // A brand-new Steam id has no account, so Connect raises the choose-username event
            // instead of a login reply.
            var steamId = ServerFixture.NewSteamId();
            var client = new OnlineClient();
            var responses = new List<ChooseAUsernameResponseEventArgs>();
            client.OnChooseUsernameResponse += (o, e) => responses.Add(e);

            ServerFixture.Next<ChooseAUsernameEventArgs>(h => client.OnChooseUsername += h,
                () => client.Connect(steamId, "Steam", false));

            // Choosing the name creates the account and logs straight in. The one response
            // recorded has status 200 and the success text.
            var login = ServerFixture.Next<LoginReplyEventArgs>(h => client.OnLoginSuccess += h,
                () => client.ChooseUsername("chosen" + steamId, steamId, "Steam"));

            Assert.Equal("chosen" + steamId, login.Self.OnlineUser.Username);
            Assert.Equal(200, responses.Single().Status);
            Assert.Equal("Username has been created successfully.", responses.Single().Message);
            client.Disconnect();
        }

        [Theory]
        [InlineData("taken", 409, "Username is already taken")]
        [InlineData("no", 422, "The username chosen is invalid")]
        public void RefusedUsernamesAnswerWithTheirTextAndDisconnect(string name, int status, string message)
        {
            // In the taken case the name is first claimed by a fixture login, and the assignment
            // also rewrites name to the claimed value; that login is disposed at once.
            if (name == "taken")
                Fixture.Login(name = "taken" + ServerFixture.NewSteamId()).Dispose();

            var client = new OnlineClient();
            var statuses = new ConcurrentQueue<ConnectionStatus>();
            client.OnConnectionStatusChanged += (o, e) => statuses.Enqueue(e.Status);

            var steamId = ServerFixture.NewSteamId();
            // The client never connected; ChooseUsername alone yields the refusal, with status and
            // text as listed in the InlineData rows.
            var response = ServerFixture.Next<ChooseAUsernameResponseEventArgs>(h => client.OnChooseUsernameResponse += h,
                () => client.ChooseUsername(name, steamId, "Steam"));

            Assert.Equal(status, response.Status);
            Assert.Equal(message, response.Message);
            // A refused name ends with the client's last reported status being Disconnected.
            Assert.Equal(ConnectionStatus.Disconnected, statuses.Last());
        }

        [Fact]
        public void DisconnectsAndReconnectsAfterADrop()
        {
            using var user = Fixture.Login();
            var statuses = new ConcurrentQueue<ConnectionStatus>();
            user.Client.OnConnectionStatusChanged += (o, e) => statuses.Enqueue(e.Status);

            // Dropping the user on the server side makes the client reconnect and log in again as
            // the same user; the 20 second limit leaves room for that.
            var login = ServerFixture.Next<LoginReplyEventArgs>(h => user.Client.OnLoginSuccess += h,
                () => Fixture.Server.Drop(user.Self.Id), 20000);

            Assert.Equal(user.Self.Id, login.Self.OnlineUser.Id);
            SpinWait.SpinUntil(() => statuses.Last() == ConnectionStatus.Connected, 5000);
            // Statuses before Reconnecting are skipped; from there the order must be exactly
            // Reconnecting, Connecting, Connected.
            Assert.Equal(new[] {ConnectionStatus.Reconnecting, ConnectionStatus.Connecting, ConnectionStatus.Connected},
                statuses.SkipWhile(x => x != ConnectionStatus.Reconnecting));

            // Cleared so the explicit Disconnect below is judged only by its own status changes.
            statuses.Clear();
            ServerFixture.Next<DisconnectedEventArgs>(h => user.Client.OnDisconnection += h, user.Client.Disconnect);
            Thread.Sleep(200);
            Assert.Equal(ConnectionStatus.Disconnected, statuses.Last());
        }

        [Fact]
        public void AnswersAPingWithTheHashedProcesses()
        {
            using var user = Fixture.Login();
            // A bare Ping from the server must be answered with a Pong packet.
            Fixture.Server.Send(user.Self.Id, new Packet(PacketId.Ping));

            // The Pong's Processes field is itself a JSON string holding a Processes array. Each
            // entry's Name is the MD5 of a lower-cased process name, so the test process must
            // appear hashed the same way.
            var processes = JObject.Parse((string) user.Sent(PacketId.Pong)["Processes"])["Processes"];
            var name = CryptoHelper.GetStringMd5(Process.GetCurrentProcess().ProcessName.ToLower());
            Assert.Contains(processes, x => (string) x["Name"] == name);
        }

        [Fact]
        public void DropsABadPacketAndHandlesTheNext()
        {
            using var user = Fixture.Login();
            var changed = false;
            user.Client.OnChangedModifiers += (o, e) => changed = true;
            // Three bad inputs in a row: text that is not JSON, a modifiers packet whose Modifiers
            // is not a number, and a packet whose id is cast from a raw number. None of them may
            // stop the client.
            Fixture.Server.Send(user.Self.Id, "{not json");
            Fixture.Server.Send(user.Self.Id, new ServerPacketGameChangeModifiers {Modifiers = "many"});
            Fixture.Server.Send(user.Self.Id, new Packet((PacketId) 250));

            // The notification that follows is still handled, and the modifiers handler never
            // fired for the unparsable value.
            var notification = user.Receive<NotificationEventArgs>(h => user.Client.OnNotificationReceived += h,
                new ServerNotificationPacket {Type = ServerNotificationType.Info, Content = "still here"});

            Assert.Equal("still here", notification.Content);
            Assert.False(changed);
        }

        [Fact]
        public void RunsActionsOnTheConnectionThread()
        {
            using var user = Fixture.Login();
            var thread = new TaskCompletionSource<string>();
            // The action must run on the client's own thread, whose name is expected to be
            // "Albatross". The name is captured through a TaskCompletionSource and waited for up
            // to five seconds.
            user.Client.PerformActionOnThread(() => thread.SetResult(Thread.CurrentThread.Name));

            Assert.True(thread.Task.Wait(5000));
            Assert.Equal("Albatross", thread.Task.Result);
        }
    }
}
