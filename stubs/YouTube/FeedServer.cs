// A stand-in for YouTube's search feed (GData API v2), which can't be reached here.
// It answers every GET with an Atom feed of the videos of a catalog file whose titles hold words of the query q.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace YouTube
{
    public class FeedServer
    {
        private static readonly XNamespace Atom = "http://www.w3.org/2005/Atom";
        private static readonly XNamespace Media = "http://search.yahoo.com/mrss/";
        private static readonly XNamespace YouTube = "http://gdata.youtube.com/schemas/2007";

        static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8090/";
            string catalogFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "videos.txt");
            Start(prefix, catalogFile);
            Console.WriteLine("Serving the YouTube search feed on " + prefix);
            Thread.Sleep(Timeout.Infinite);
        }

        // Starts answering on the prefix from the catalog file (one video a line: id, seconds, title, tab-separated).
        public static HttpListener Start(string prefix, string catalogFile)
        {
            string[][] videos = File.ReadAllLines(catalogFile)
                .Where(line => line.Length > 0)
                .Select(line => line.Split('\t'))
                .ToArray();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    Answer(listener.GetContext(), videos);
                }
            });
            return listener;
        }

        private static void Answer(HttpListenerContext context, string[][] videos)
        {
            // Only the q parameter is read, and the path and v are ignored; hits are ranked by how
            // many distinct words their titles share with the query, unlike YouTube's own
            // relevance search.
            string[] queryWords = Words(context.Request.QueryString["q"] ?? "");
            var found = videos
                .Select(video => new { Video = video, Score = queryWords.Intersect(Words(video[2])).Count() })
                .Where(match => match.Score > 0)
                .OrderByDescending(match => match.Score);
            XElement feed = new XElement(Atom + "feed",
                new XAttribute(XNamespace.Xmlns + "media", Media),
                new XAttribute(XNamespace.Xmlns + "yt", YouTube),
                found.Select(match => new XElement(Atom + "entry",
                    new XElement(Atom + "title", match.Video[2]),
                    new XElement(Atom + "link",
                        new XAttribute("rel", "alternate"),
                        new XAttribute("type", "text/html"),
                        new XAttribute("href", "http://www.youtube.com/watch?v=" + match.Video[0] + "&feature=youtube_gdata")),
                    new XElement(Media + "group",
                        new XElement(YouTube + "duration", new XAttribute("seconds", match.Video[1]))))));

            byte[] body = Encoding.UTF8.GetBytes(feed.ToString());
            context.Response.ContentType = "application/atom+xml; charset=UTF-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private static string[] Words(string text)
        {
            return Regex.Split(text.ToLowerInvariant(), @"\W+").Where(word => word.Length > 0).Distinct().ToArray();
        }
    }
}
