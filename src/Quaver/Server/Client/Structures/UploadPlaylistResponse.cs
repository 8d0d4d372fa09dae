namespace Quaver.Server.Client.Structures
{
    /// <summary>
    ///     The reply of a playlist upload.
    /// </summary>
    public class UploadPlaylistResponse
    {
        public int Status { get; set; }

        public int PlaylistId { get; set; }
    }
}
