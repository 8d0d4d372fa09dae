// Stand-in for the game's server: see StandInServer.cs.
using System;
using System.Threading.Tasks;

namespace StandIn
{
    public static class Program
    {
        public static async Task Main(string[] args)
        {
            var server = new StandInServer();
            await server.StartAsync(args);

            Console.WriteLine($"Stand-in server listening on {server.Address}");
            await server.WaitForShutdownAsync();
        }
    }
}
