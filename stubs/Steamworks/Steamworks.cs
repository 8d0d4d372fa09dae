// Stand-in for the sign-in service's client library (Steamworks). Not the real library: it makes
// a fresh random ticket on this machine and answers every ticket request with k_EResultOK from
// another thread, as the service's callback pump would. Only the members the client calls exist.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading;

namespace Steamworks
{
    /// <summary>
    ///     Result codes of the sign-in service.
    /// </summary>
    public enum EResult
    {
        k_EResultNone = 0,
        k_EResultOK = 1,
        k_EResultFail = 2
    }

    /// <summary>
    ///     Delivered once a requested auth session ticket is ready.
    /// </summary>
    public struct GetAuthSessionTicketResponse_t
    {
        public EResult m_eResult;
    }

    /// <summary>
    ///     A registered handler for callbacks of type <typeparamref name="T"/>.
    /// </summary>
    public class Callback<T>
    {
        private static readonly List<Action<T>> Handlers = new List<Action<T>>();

        private Callback()
        {
        }

        /// <summary>
        ///     Registers a handler that is called for every callback of this type.
        /// </summary>
        public static Callback<T> Create(Action<T> handler)
        {
            lock (Handlers)
                Handlers.Add(handler);

            return new Callback<T>();
        }

        /// <summary>
        ///     Calls every registered handler with the value.
        /// </summary>
        internal static void Dispatch(T value)
        {
            List<Action<T>> handlers;

            lock (Handlers)
                handlers = new List<Action<T>>(Handlers);

            foreach (var handler in handlers)
                handler(value);
        }
    }

    /// <summary>
    ///     The signed-in user.
    /// </summary>
    public static class SteamUser
    {
        /// <summary>
        ///     The length of the tickets this stand-in makes.
        /// </summary>
        private const int TicketLength = 240;

        /// <summary>
        ///     Writes a fresh ticket into <paramref name="pTicket"/> and sets its length. The result
        ///     arrives later, on another thread, as a <see cref="GetAuthSessionTicketResponse_t"/>.
        /// </summary>
        public static void GetAuthSessionTicket(byte[] pTicket, int cbMaxTicket, out uint pcbTicket)
        {
            var length = Math.Min(TicketLength, cbMaxTicket);
            RandomNumberGenerator.Fill(pTicket.AsSpan(0, length));
            pcbTicket = (uint) length;

            new Thread(() => Callback<GetAuthSessionTicketResponse_t>.Dispatch(
                new GetAuthSessionTicketResponse_t {m_eResult = EResult.k_EResultOK})) {IsBackground = true}.Start();
        }
    }
}
