/*
 * Raises the client's choose-username event when this packet arrives; the packet body is ignored,
 * so none of it reaches listeners.
 */
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;
using Quaver.Server.Client.Structures;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the choose username packet
    /// </summary>
    internal static class ChooseUsernameHandler
    {
        internal static void Handle(OnlineClient client, JObject data) => client.FireChooseUsernameEvent();
    }
}
