/*
 * Event args with no data, used only to signal that a username must be chosen.
 */
using System;

namespace Quaver.Server.Client.Events.Login
{
    public class ChooseAUsernameEventArgs : EventArgs
    {
    }
}
