/*
 * Looks up versions of a track in a video feed. It queries the feed with the artist's name and the
 * track name, then parses the Atom reply. For each entry whose length is within DurationTolerance
 * seconds of the track's, it appends a TrackToken holding the entry's alternate link to the
 * caller's list, which it does not clear. The feed address comes from YOUTUBE_FEED_URL when set,
 * else the default, and the call blocks until the reply arrives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Xml.Linq;
using SolraVio.Interface;

namespace YoutubeContentSearcher
{
    public class YouTubeMusicFileSeacher
    {
        // How far, in seconds, a video's length may be from the track's and still be a version of it.
        private const int DurationTolerance = 30;

        private const string DefaultFeedUrl = "http://gdata.youtube.com/feeds/api/videos";

        private static readonly XNamespace Atom = "http://www.w3.org/2005/Atom";
        private static readonly XNamespace YouTube = "http://gdata.youtube.com/schemas/2007";

        public void SearchFileVersions(Track track, List<ITrackToken> tokens)
        {
            string feedUrl = Environment.GetEnvironmentVariable("YOUTUBE_FEED_URL") ?? DefaultFeedUrl;
            string query = track.RelatedArtist.Name + " " + track.TrackName;
            string feed;
            using (HttpClient client = new HttpClient())
            {
                feed = client.GetStringAsync(feedUrl + "?v=2&q=" + Uri.EscapeDataString(query)).Result;
            }

            foreach (XElement entry in XDocument.Parse(feed).Root.Elements(Atom + "entry"))
            {
                int seconds = (int)entry.Descendants(YouTube + "duration").First().Attribute("seconds");
                // The bound is inclusive; for example, a 255-second track keeps a 260-second video
                // (5 off) and drops a 300-second one (45 off).
                if (Math.Abs(seconds - track.Duration) <= DurationTolerance)
                {
                    XElement link = entry.Elements(Atom + "link").First(l => (string)l.Attribute("rel") == "alternate");
                    tokens.Add(new TrackToken() { Url = (string)link.Attribute("href") });
                }
            }
        }
    }
}
