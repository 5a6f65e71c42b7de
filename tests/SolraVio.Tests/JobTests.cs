/*
 * Tests the program against a local feed server. Each test points YOUTUBE_FEED_URL at a listener
 * on the loopback prefix and starts that listener over a video catalog. It then either runs the
 * SolraVio entry point or calls the YouTube searcher directly, and checks the result. The listener
 * is disposed when each run ends, so the next test can take the same prefix.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using SolraVio;
using SolraVio.Interface;
using Xunit;
using YouTube;
using YoutubeContentSearcher;

namespace SolraVio.Tests
{
    // Each test starts the YouTube stand-in on the same loopback port, so they stand in one class and run one at a time.
    public class JobTests
    {
        private const string Prefix = "http://127.0.0.1:8091/";

        public JobTests()
        {
            // xUnit builds a new instance for each test, so the variable is set before every test;
            // it is process-wide, and the searcher reads it on each search.
            Environment.SetEnvironmentVariable("YOUTUBE_FEED_URL", Prefix + "feeds/api/videos");
        }

        private static void RunProgram(string catalogFile)
        {
            using (HttpListener server = FeedServer.Start(Prefix, catalogFile))
            {
                // Runs the assembly's entry point with no arguments; anything it throws comes back
                // wrapped in TargetInvocationException, which is why the failing test reads
                // InnerException.
                typeof(CustomCertificatePolicy).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            }
        }

        private static string WriteCatalog(params string[] lines)
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, lines);
            return file;
        }

        [Fact]
        public void CheckListRunFindsEveryListedVideo()
        {
            RunProgram(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "videos.txt"));

            Assert.IsType<CustomCertificatePolicy>(ServicePointManager.CertificatePolicy);
        }

        [Fact]
        public void CheckListRunThrowsWhenTheFirstVideoIsNotTheListedOne()
        {
            string catalogFile = WriteCatalog("AnotherId00\t243\tRihanna - Where Have You Been");

            Exception error = Assert.Throws<TargetInvocationException>(() => RunProgram(catalogFile));

            Assert.Equal("Urls mismathes!", error.InnerException.Message);
        }

        [Fact]
        public void TrackSearchKeepsOnlyVideosOfTheTracksLength()
        {
            // The query words are nirvana, in and bloom. The Metallica line shares none of them
            // and is never served. The 300-second version is 45 seconds off the track's 255 and is
            // dropped, which leaves only the 260-second video.
            string catalogFile = WriteCatalog(
                "LongVersion\t300\tNirvana - In Bloom (Live)",
                "RightLength\t260\tNirvana - In Bloom",
                "OtherSong00\t255\tMetallica - Enter Sandman");
            Track track = new Track() { TrackName = "In Bloom", RelatedArtist = new Artist("Nirvana"), Duration = 255 };
            List<ITrackToken> tokens = new List<ITrackToken>();

            using (HttpListener server = FeedServer.Start(Prefix, catalogFile))
            {
                new YouTubeMusicFileSeacher().SearchFileVersions(track, tokens);
            }

            Assert.Equal(new[] { "http://www.youtube.com/watch?v=RightLength&feature=youtube_gdata" }, tokens.Cast<TrackToken>().Select(t => t.Url));
        }

        [Fact]
        public void CertificatePolicyAcceptsOnlyCertificatesWithNoProblem()
        {
            CustomCertificatePolicy policy = new CustomCertificatePolicy();

            Assert.True(policy.CheckValidationResult(null, null, null, 0));
            // Zero is accepted and a nonzero problem code is rejected.
            Assert.False(policy.CheckValidationResult(null, null, null, -2146762487));
        }
    }
}
