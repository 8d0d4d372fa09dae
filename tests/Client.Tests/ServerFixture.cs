using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Quaver.Server.Client;
using Quaver.Server.Client.Handlers;
using Quaver.Server.Common.Objects;
using Quaver.Server.Common.Packets;
using StandIn;
using Xunit;

namespace ClientTests
{
    /// <summary>
    ///     Starts the stand-in server on a free loopback port and points the client at it.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        public StandInServer Server { get; } = new StandInServer();

        private static int LastSteamId = 1000;

        public ServerFixture()
        {
            Server.StartAsync(new[] {"--urls", "http://127.0.0.1:0"}).Wait();
            OnlineClient.SERVER_ENDPOINT = "ws" + Server.Address.Substring("http".Length);
            OnlineClient.API_ENDPOINT = Server.Address;
            OnlineClient.SCORES_ENDPOINT = Server.Address;
        }

        public static ulong NewSteamId() => (ulong) Interlocked.Increment(ref LastSteamId);

        /// <summary>
        ///     A new user, logged in as a program does it: connect, choose a username when asked.
        /// </summary>
        public TestUser Login(string name = null)
        {
            var steamId = NewSteamId();
            var user = new TestUser(this, new OnlineClient(), steamId);
            var choose = new ManualResetEventSlim();
            user.Client.OnChooseUsername += (o, e) => choose.Set();

            var login = Next<LoginReplyEventArgs>(h => user.Client.OnLoginSuccess += h, () =>
            {
                user.Client.Connect(steamId, "Steam" + steamId, false);
                Assert.True(choose.Wait(5000), "The server did not ask for a username");
                user.Client.ChooseUsername(name ?? "user" + steamId, steamId, "Steam" + steamId);
            });

            user.Self = login.Self.OnlineUser;
            return user;
        }

        /// <summary>
        ///     Subscribes, runs the trigger, and returns the first event raised, failing after a timeout.
        /// </summary>
        public static T Next<T>(Action<EventHandler<T>> subscribe, Action trigger, int timeout = 5000)
        {
            var raised = new TaskCompletionSource<T>();
            subscribe((o, e) => raised.TrySetResult(e));
            trigger();
            Assert.True(raised.Task.Wait(timeout), $"No {typeof(T).Name} was raised");
            return raised.Task.Result;
        }

        public void Dispose() => Server.StopAsync().Wait();
    }

    /// <summary>
    ///     A logged-in client and what the server sees of it.
    /// </summary>
    public class TestUser : IDisposable
    {
        private ServerFixture Fixture { get; }

        public OnlineClient Client { get; }

        public ulong SteamId { get; }

        public OnlineUser Self { get; set; }

        public TestUser(ServerFixture fixture, OnlineClient client, ulong steamId)
        {
            Fixture = fixture;
            Client = client;
            SteamId = steamId;
        }

        /// <summary>
        ///     The first packet with this id the server received from the user.
        /// </summary>
        public JObject Sent(PacketId id, Func<JObject, bool> match = null) =>
            Fixture.Server.WaitFor(Self.Id, id, match) ?? throw new Xunit.Sdk.XunitException($"The server got no {id}");

        /// <summary>
        ///     Sends the packet from the server and returns the event it raises.
        /// </summary>
        public T Receive<T>(Action<EventHandler<T>> subscribe, Packet packet) =>
            ServerFixture.Next(subscribe, () => Assert.True(Fixture.Server.Send(Self.Id, packet)));

        public void Dispose() => Client.Disconnect();
    }

    [CollectionDefinition("Server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }
}
