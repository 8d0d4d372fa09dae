namespace Quaver.Server.Client.Structures
{
    /// <summary>
    ///     The reply of the map info call.
    /// </summary>
    public class MapsResponse
    {
        public int Status { get; set; }

        public MapInfo Map { get; set; }

        /// <summary>
        ///     A map the server holds.
        /// </summary>
        public class MapInfo
        {
            public int Id { get; set; }

            public int MapsetId { get; set; }

            public string Md5 { get; set; }

            public string Title { get; set; }

            public string Artist { get; set; }

            public string DifficultyName { get; set; }
        }
    }
}
