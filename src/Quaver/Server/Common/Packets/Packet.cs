using Newtonsoft.Json;

namespace Quaver.Server.Common.Packets
{
    /// <summary>
    ///     A message on the websocket. On the wire it is its JSON text: the id as "id" and every
    ///     public property of the packet beside it.
    /// </summary>
    public class Packet
    {
        /// <summary>
        ///     What kind of packet this is.
        /// </summary>
        [JsonProperty("id")]
        public PacketId PacketId { get; set; }

        /// <summary>
        ///     A packet that carries nothing but its id.
        /// </summary>
        /// <param name="id"></param>
        public Packet(PacketId id) => PacketId = id;

        /// <summary>
        ///     The JSON text that goes on the socket.
        /// </summary>
        /// <returns></returns>
        public override string ToString() => JsonConvert.SerializeObject(this);
    }
}
