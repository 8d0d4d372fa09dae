namespace Quaver.Server.Common.Enums
{
    /// <summary>
    ///     A change to the friends list.
    /// </summary>
    public enum FriendsListAction
    {
        Add,
        Remove
    }
}
