using SolraVio.Interface;

namespace YoutubeContentSearcher
{
    /// <summary>
    /// The YouTube searcher adds one for each video of matching length.
    /// </summary>
    public class TrackToken : ITrackToken
    {
        // The video's watch address, as YouTube's feed gives it.
        public string Url { get; set; }
    }
}
