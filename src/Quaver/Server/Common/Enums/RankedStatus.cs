namespace Quaver.Server.Common.Enums
{
    /// <summary>
    ///     The ranked status of a mapset.
    /// </summary>
    public enum RankedStatus
    {
        NotSubmitted,
        Unranked,
        Ranked
    }
}
