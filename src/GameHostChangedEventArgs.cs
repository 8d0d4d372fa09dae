/*
 * Carries a user id to listeners; its public setter lets listeners overwrite it.
 */
using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;

namespace Quaver.Server.Client.Handlers
{
    public class GameHostChangedEventArgs : EventArgs
    {
        public int UserId { get; set; }
        public GameHostChangedEventArgs(int userId) => UserId = userId;
    }
}
