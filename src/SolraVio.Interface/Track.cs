namespace SolraVio.Interface
{
    public class Track
    {
        /// <summary>
        /// Joined after the artist's name, this forms the search query.
        /// </summary>
        public string TrackName { get; set; }

        public Artist RelatedArtist { get; set; }

        // The track's length in seconds.
        public int Duration { get; set; }
    }
}
