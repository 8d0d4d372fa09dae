namespace Quaver.Server.Client.Structures
{
    /// <summary>
    ///     The reply of a mapset upload.
    /// </summary>
    public class UploadMapsetResponse
    {
        public int Status { get; set; }

        public int MapsetId { get; set; }
    }
}
