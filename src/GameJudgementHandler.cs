using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Quaver.API.Enums;
using Quaver.Server.Common.Packets.Server;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the game judgements packets
    /// </summary>
    internal static class GameJudgementHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGameJudgements>();
                // Forwards the user id and judgement list from the packet. Any conversion or event
                // error is printed to the console and the event is dropped.
                client.FireOnGameJudgementsEvent(packet.UserId, packet.Judgements);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        } 
    }
    
    /// <summary>
    ///     Event args for when our judgements are recevievd
    /// </summary>
    public class GameJudgementsEventArgs : EventArgs 
    {
        /// <summary>
        ///     The id of the player
        /// </summary>
        public int UserId { get; set; }
        
        /// <summary>
        ///     The list of judgements
        /// </summary>
        public List<Judgement> Judgements { get; set; }
        
        /// <inheritdoc />
        public GameJudgementsEventArgs(int id, List<Judgement> judgements)
        {
            UserId = id;
            // Keeps the list reference given; no copy is made, and the public setter allows
            // replacing it.
            Judgements = judgements;
        }
    }
}
