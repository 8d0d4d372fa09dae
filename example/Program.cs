/*
 * Drives one OnlineClient session from the console. The event handlers only print or set
 * ManualResetEventSlim flags, and Main waits on those flags with timeouts to move step by step:
 * connect, log in, join #lobby, send a message, read the history, disconnect. Only a failed login
 * throws a TimeoutException. The other waits carry on when their time runs out.
 */
using System;
using System.Linq;
using System.Threading;
using Quaver.Server.Client;
using Quaver.Server.Client.Events;
using Quaver.Server.Client.Structures;

namespace Example
{
    /// <summary>
    ///     Does the hosting program's part: logs in to the server at the given address (choosing a
    ///     username on the first run), chats in #lobby, prints the channel's history and disconnects.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The same id goes to both Connect and ChooseUsername, so the name chosen is tied to the
        /// account that connected.
        /// </summary>
        private const ulong SteamId = 76561190000000042;

        public static void Main(string[] args)
        {
            var address = (args.Length > 0 ? args[0] : "http://127.0.0.1:5080").TrimEnd('/');
            OnlineClient.SERVER_ENDPOINT = "ws" + address.Substring("http".Length);
            OnlineClient.API_ENDPOINT = address;
            OnlineClient.SCORES_ENDPOINT = address;

            var client = new OnlineClient();
            var chooseUsername = new ManualResetEventSlim();
            var loggedIn = new ManualResetEventSlim();
            var joined = new ManualResetEventSlim();
            var disconnected = new ManualResetEventSlim();

            client.OnConnectionStatusChanged += (o, e) =>
            {
                Console.WriteLine($"Connection: {e.Status}");

                if (e.Status == ConnectionStatus.Disconnected)
                    disconnected.Set();
            };
            client.OnChooseUsername += (o, e) => chooseUsername.Set();
            client.OnChooseUsernameResponse += (o, e) => Console.WriteLine($"Choose username: {e.Status} {e.Message}");
            client.OnLoginSuccess += (o, e) =>
            {
                Console.WriteLine($"Logged in as {e.Self.OnlineUser.Username} (#{e.Self.OnlineUser.Id})");
                loggedIn.Set();
            };
            client.OnAvailableChatChannel += (o, e) => Console.WriteLine($"Channel available: {e.Channel.Name}");
            client.OnJoinedChatChannel += (o, e) =>
            {
                Console.WriteLine($"Joined {e.Channel}");
                joined.Set();
            };
            client.OnDisconnection += (o, e) => Console.WriteLine($"Disconnected: {e.Code} {e.Reason}");

            client.Connect(SteamId, "Example", false);

            // The first run has no user yet: the server asks for a name, and choosing it logs in.
            if (WaitHandle.WaitAny(new[] {loggedIn.WaitHandle, chooseUsername.WaitHandle}, 10000) == 1)
                client.ChooseUsername("example", SteamId, "Example");

            // Covers both paths: a returning user's login has already set loggedIn, and a new
            // user's login sets it once the chosen name is accepted.
            if (!loggedIn.Wait(10000))
                throw new TimeoutException("Could not log in.");

            client.JoinChatChannel("#lobby");
            joined.Wait(5000);

            var text = $"Hello from the example at {DateTime.Now:T}";
            client.SendMessage("#lobby", text);

            // The message goes out on the client's next tick.
            GetChannelMessageHistoryResponse history = null;

            // Polls at most 50 times, 100 ms apart (about 5 seconds), and stops once a fetched
            // history holds the exact text sent. The != true test counts a null history as not
            // found.
            for (var i = 0; i < 50 && history?.Messages.Any(x => x.Message == text) != true; i++)
            {
                Thread.Sleep(100);
                history = client.GetChannelMessageHistory(new ChatChannel {Name = "#lobby"});
            }

            Console.WriteLine("History of #lobby:");

            foreach (var message in history.Messages)
                Console.WriteLine($"  {message.SenderName}: {message.Message}");

            // Reset first, so that a Disconnected status seen earlier cannot satisfy the wait
            // below before this disconnect is done.
            disconnected.Reset();
            client.Disconnect();
            disconnected.Wait(5000);
        }
    }
}
