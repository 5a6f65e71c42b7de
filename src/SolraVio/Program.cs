/*
 * Runs an end-to-end check of the YouTube search code. For each track in a fixed table, it asks
 * the searcher for candidate videos and requires that the first candidate's URL contain the
 * address listed for that track. Main first installs a process-wide certificate policy. It then
 * walks the table, creating a new searcher and a new token list for every entry, so no result
 * carries over from one track to the next. The run prints nothing of its own: it ends normally
 * only when every entry matches, and the first mismatch, empty result or non-TrackToken first
 * result stops it with an unhandled exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolraVio.Interface;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Collections.Concurrent;

using System.Xml.Linq;
using System.Net.Http;
using YoutubeContentSearcher;

namespace SolraVio
{
    /// <summary>
    /// Certificate policy for the ServicePointManager hook. Once Main assigns it, it is consulted
    /// for server certificates on connections made through the WebRequest-based networking stack in
    /// this process. It has no fields, so one instance serves every connection.
    /// </summary>
    public class CustomCertificatePolicy : ICertificatePolicy
    {
        /// <summary>
        /// Receives the certificate under check and an integer problem code. The ServicePoint,
        /// certificate and request arguments are never read, so the verdict depends on the code
        /// alone and is the same for every host and every request.
        /// </summary>
        public bool CheckValidationResult(ServicePoint sp, X509Certificate cert, WebRequest req, int problem)
        {
            // Zero means the platform found nothing wrong with the certificate. This accepts
            // exactly those certificates and rejects the connection for any nonzero code, whatever
            // that code stands for. For example, a call with problem 0 returns true and the
            // request proceeds, while any other value returns false and the request fails instead
            // of reaching the searcher's caller with data.
            return problem == 0;
        }
    }

    /// <summary>
    /// Console entry point. Its only job is to drive the searcher over CheckList and stop with an
    /// exception at the first entry whose result disagrees with the table.
    /// </summary>
    class Program
    {

        /// <summary>
        /// Expected results. Each key is the query handed to the searcher (track name, artist and
        /// Duration), and each value is the address that the searcher's first hit must contain. The
        /// collection initializer calls Dictionary.Add once per entry, so two keys that Track's
        /// equality treats as equal would throw while Program's static fields are initialized. That
        /// throw would surface as a TypeInitializationException before any check runs. Values may
        /// repeat freely.
        /// </summary>
        public static Dictionary<Track, string> CheckList = new Dictionary<Track, string>()
        {
            {new Track()
             {
                 // Every entry has this shape. The strings reach the searcher exactly as written,
                 // with their case and punctuation, and nothing in this file trims or normalizes
                 // them.
                 TrackName = "where have you been",
                 RelatedArtist = new Artist("rihanna"),
                 Duration = 243
             },"http://www.youtube.com/watch?v=HBxt_v0WF6Y"},

             {new Track()
             {
                 // This track appears again near the end in capitals, with Duration 188 instead of
                 // 183. Both entries carry the same expected address, so the run only passes if
                 // the searcher reaches that same video from either spelling and from either
                 // duration.
                 TrackName = "Call Me Maybe",
                 RelatedArtist = new Artist("Carly Rae Jepsen"),
                 Duration = 183
             },"http://www.youtube.com/watch?v=fWNaR-rxAic"},

             {new Track()
             {
                 TrackName = "Ai Se Eu Te Pego",
                 RelatedArtist = new Artist("Michel Telo"),
                 Duration = 165
             },"http://www.youtube.com/watch?v=hcm55lU9knw"},

             {new Track()
             {
                 TrackName = "Back In Time",
                 RelatedArtist = new Artist("Pitbull"),
                 Duration = 206
             },"http://www.youtube.com/watch?v=LIDwgpBh0Aw"},

             {new Track()
             {
                 // Artist strings here include featured performers joined with FEAT, and many
                 // entries are in all capitals. Any case or punctuation handling is left entirely
                 // to the searcher.
                 TrackName = "ALONE AGAIN",
                 RelatedArtist = new Artist("ALYSSA REID FEAT JUMP SMOKERS"),
                 Duration = 229
             },"http://www.youtube.com/watch?v=MJZX_fYV3ZI"},

             {new Track()
             {
                 TrackName = "ANGEL",
                 RelatedArtist = new Artist("ADRIAN SINA FEAT. SANDRA N."),
                 Duration = 203
             },"http://www.youtube.com/watch?v=HEjyHlAEiEs"},

             {new Track()
             {
                 TrackName = "DU TEMPS",
                 RelatedArtist = new Artist("MYLENE FARMER"),
                 Duration = 217
             },"http://www.youtube.com/watch?v=x_THOAo2RJg"},

             {new Track()
             {
                 TrackName = "GIVE ME ALL YOUR LUV IN'",
                 RelatedArtist = new Artist("MADONNA"),
                 Duration = 286
             },"http://www.youtube.com/watch?v=cItHOl5LRWg"},

             {new Track()
             {
                 TrackName = "IN YOUR HEAD",
                 RelatedArtist = new Artist("MOHOMBI"),
                 Duration = 193
             },"http://www.youtube.com/watch?v=vn1z5mlzF-U"},

             {new Track()
             {
                 TrackName = "IT WILL RAIN",
                 RelatedArtist = new Artist("BRUNO MARS"),
                 Duration = 256
             },"http://www.youtube.com/watch?v=W-w3WfgpcGg"},

             {new Track()
             {
                 TrackName = "On the Floor (feat. Pitbull)",
                 RelatedArtist = new Artist("Jennifer Lopez"),
                 Duration = 230
             },"http://www.youtube.com/watch?v=t4H_Zoh7G5A"},

             {new Track()
             {
                 // Uses the same lowercase artist string as the first entry, but through a
                 // separate Artist instance. Entries share no objects, so changing one entry
                 // cannot affect another.
                 TrackName = "we found love",
                 RelatedArtist = new Artist("rihanna"),
                 Duration = 215
             },"http://www.youtube.com/watch?v=tg00YEETFzg"},

             {new Track()
             {
                 // Cyrillic titles and artists are stored as ordinary string literals. The
                 // compiler must read the source in an encoding that keeps these characters
                 // intact; otherwise the query text changes and the expected match can fail for
                 // reasons unrelated to the searcher.
                 TrackName = "ОРЗ",
                 RelatedArtist = new Artist("Кожаный Олень"),
                 Duration = 147
             },"http://www.youtube.com/watch?v=2Lvu9KrwGgc"},

             {new Track()
             {
                 TrackName = "Who's Your Daddy",
                 RelatedArtist = new Artist("Lordi"),
                 Duration = 218
             },"http://www.youtube.com/watch?v=ah7sWtnOJvQ"},

             {new Track()
             {
                 TrackName = "Heart Shaped Box",
                 RelatedArtist = new Artist("Nirvana"),
                 Duration = 279
             },"http://www.youtube.com/watch?v=n6P0SitRwy8"},

             {new Track()
             {
                 TrackName = "LOVE YOU LIKE A LOVE SONG",
                 RelatedArtist = new Artist("SELENA GOMEZ"),
                 Duration = 188
             },"http://www.youtube.com/watch?v=EgT_us6AsDg"},

             {new Track()
             {
                 TrackName = "30 seconds to mars",
                 RelatedArtist = new Artist("Oblivion"),
                 Duration = 208
             },"http://www.youtube.com/watch?v=svceOen4yWg"},

             {new Track()
             {
                 // Several consecutive entries share one artist and differ only in name, Duration
                 // and expected address. Each must still produce its own video as the first hit,
                 // so the artist alone cannot decide the result.
                 TrackName = "Landing In London",
                 RelatedArtist = new Artist("3 Doors Down"),
                 Duration = 272
             },"http://www.youtube.com/watch?v=rguhxKEBlr4"},

             {new Track()
             {
                 TrackName = "Here Without You",
                 RelatedArtist = new Artist("3 Doors Down"),
                 Duration = 238
             },"http://www.youtube.com/watch?v=kPBzTxZQG5Q"},

             {new Track()
             {
                 TrackName = "It's Not My Time",
                 RelatedArtist = new Artist("3 Doors Down"),
                 Duration = 242
             },"http://www.youtube.com/watch?v=qpfhcljJ9bQ"},

             {new Track()
             {
                 TrackName = "When I'm Gone",
                 RelatedArtist = new Artist("3 Doors Down"),
                 Duration = 260
             },"http://www.youtube.com/watch?v=pFq1eT9tMJ4"},

             {new Track()
             {
                 TrackName = "Ticket to Heaven",
                 RelatedArtist = new Artist("3 Doors Down"),
                 Duration = 207
             },"http://www.youtube.com/watch?v=N5cQK1tqy9w"},

             {new Track()
             {
                 TrackName = "Осколки",
                 RelatedArtist = new Artist("AMATORY"),
                 Duration = 211
             },"http://www.youtube.com/watch?v=1Wi0896Unq0"},

             {new Track()
             {
                 TrackName = "Дыши Со Мной",
                 RelatedArtist = new Artist("AMATORY"),
                 Duration = 195
             },"http://www.youtube.com/watch?v=jLJZfcdE_qc"},

             {new Track()
             {
                 TrackName = "The Only",
                 RelatedArtist = new Artist("Static-X"),
                 Duration = 171
             },"http://www.youtube.com/watch?v=vMCbJB4yNXo"},

             {new Track()
             {
                 TrackName = "Doomsday",
                 RelatedArtist = new Artist("Overseer"),
                 Duration = 193
             },"http://www.youtube.com/watch?v=Dj7Gxdb7NFo"},

             {new Track()
             {
                 TrackName = "Broken Promises",
                 RelatedArtist = new Artist("Element Eighty"),
                 Duration = 197
             },"http://www.youtube.com/watch?v=2LTxgx3KR30"},

             {new Track()
             {
                 TrackName = "Texas Cries",
                 RelatedArtist = new Artist("Element Eighty"),
                 Duration = 181
             },"http://www.youtube.com/watch?v=JK6e4NsDAOE"},

             {new Track()
             {
                 TrackName = "Scars",
                 RelatedArtist = new Artist("Element Eighty"),
                 Duration = 298
             },"http://www.youtube.com/watch?v=zdteqk3Zlx0"},

             {new Track()
             {
                 TrackName = "My Immortal",
                 RelatedArtist = new Artist("Evanescence"),
                 Duration = 262
             },"http://www.youtube.com/watch?v=5anLPw0Efmo"},

             {new Track()
             {
                 TrackName = "Going Under",
                 RelatedArtist = new Artist("Evanescence"),
                 Duration = 215
             },"http://www.youtube.com/watch?v=CdhqVtpR2ts"},

             {new Track()
             {
                 TrackName = "Bring Me To Life",
                 RelatedArtist = new Artist("Evanescence"),
                 Duration = 235
             },"http://www.youtube.com/watch?v=3YxaaGgTQYM"},

             {new Track()
             {
                 TrackName = "Lithium",
                 RelatedArtist = new Artist("Evanescence"),
                 Duration = 223
             },"http://www.youtube.com/watch?v=PJGpsL_XYQI"},

             {new Track()
             {
                 TrackName = "Call Me When You're Sober",
                 RelatedArtist = new Artist("Evanescence"),
                 Duration = 214
             },"http://www.youtube.com/watch?v=_RrA-R5VHQs"},

             {new Track()
             {
                 TrackName = "Breathe",
                 RelatedArtist = new Artist("The Prodigy"),
                 Duration = 333
             },"http://www.youtube.com/watch?v=6_PAHbqq-o4"},

             {new Track()
             {
                 TrackName = "Omen",
                 RelatedArtist = new Artist("The Prodigy"),
                 Duration = 235
             },"http://www.youtube.com/watch?v=olHnyslc-OM"},

             {new Track()
             {
                 TrackName = "Spitfire",
                 RelatedArtist = new Artist("The Prodigy"),
                 Duration = 306
             },"http://www.youtube.com/watch?v=aQZDbBGBJsM"},

             {new Track()
             {
                 TrackName = "Invaders Must Die",
                 RelatedArtist = new Artist("The Prodigy"),
                 Duration = 295
             },"http://www.youtube.com/watch?v=gTw2YvutJRA"},

             {new Track()
             {
                 TrackName = "Thunder",
                 RelatedArtist = new Artist("The Prodigy"),
                 Duration = 247
             },"http://www.youtube.com/watch?v=erog0qc1REI"},

             {new Track()
             {
                 TrackName = "Take Me To The Hospital",
                 RelatedArtist = new Artist("The Prodigy"),
                 Duration = 182
             },"http://www.youtube.com/watch?v=ncaNlxvTFzg"},

             {new Track()
             {
                 TrackName = "Diesel Power",
                 RelatedArtist = new Artist("The Prodigy"),
                 Duration = 259
             },"http://www.youtube.com/watch?v=VSygqiOyD9M"},

             {new Track()
             {
                 TrackName = "Smack My Bitch Up",
                 RelatedArtist = new Artist("The Prodigy"),
                 Duration = 341
             },"http://www.youtube.com/watch?v=JgGA-hHWxtA"},

             {new Track()
             {
                 TrackName = "The Kids Aren't Alright",
                 RelatedArtist = new Artist("The Offspring"),
                 Duration = 181
             },"http://www.youtube.com/watch?v=VrZ4sMRYimw"},

             {new Track()
             {
                 TrackName = "Head Around You",
                 RelatedArtist = new Artist("The Offspring"),
                 Duration = 134
             },"http://www.youtube.com/watch?v=Wq0H-1IuaY8"},

             {new Track()
             {
                 TrackName = "Знаешь ли ты",
                 RelatedArtist = new Artist("МакSим"),
                 Duration = 241
             },"http://www.youtube.com/watch?v=Q8WJz-DmPVg"},

             {new Track()
             {
                 TrackName = "Трудный возраст",
                 RelatedArtist = new Artist("МакSим"),
                 Duration = 223
             },"http://www.youtube.com/watch?v=pnnLyQf3y6E"},

             {new Track()
             {
                 TrackName = "Наверно это мой рай",
                 RelatedArtist = new Artist("МакSим"),
                 Duration = 220
             },"http://www.youtube.com/watch?v=6XYTZBh52lI"},

             {new Track()
             {
                 TrackName = "Не отдам",
                 RelatedArtist = new Artist("МакSим"),
                 Duration = 186
             },"http://www.youtube.com/watch?v=UoLvYDK8p_Q"},

             {new Track()
             {
                 TrackName = "Выше",
                 RelatedArtist = new Artist("Нюша"),
                 Duration = 228
             },"http://www.youtube.com/watch?v=PgPmm3vr1Mc"},

             {new Track()
             {
                 TrackName = "Выбирать чудо",
                 RelatedArtist = new Artist("Нюша"),
                 Duration = 266
             },"http://www.youtube.com/watch?v=15Py3uxsbLQ"},

             {new Track()
             {
                 TrackName = "Не перебивай",
                 RelatedArtist = new Artist("Нюша"),
                 Duration = 219
             },"http://www.youtube.com/watch?v=wf9Eb3HqW8o"},

             {new Track()
             {
                 TrackName = "Вою на луну",
                 RelatedArtist = new Artist("Нюша"),
                 Duration = 163
             },"http://www.youtube.com/watch?v=BXmBbk1O9Jg"},

             {new Track()
             {
                 TrackName = "Не по силам",
                 RelatedArtist = new Artist("Toxicola"),
                 Duration = 214
             },"http://www.youtube.com/watch?v=kTpVZaPDq70"},

             {new Track()
             {
                 TrackName = "Nobody's Home",
                 RelatedArtist = new Artist("Avril Lavigne"),
                 Duration = 212
             },"http://www.youtube.com/watch?v=NGFSNE18Ywc"},

             {new Track()
             {
                 TrackName = "Smile",
                 RelatedArtist = new Artist("Avril Lavigne"),
                 Duration = 202
             },"http://www.youtube.com/watch?v=KagvExF-ijc"},

             {new Track()
             {
                 TrackName = "Wish You Were Here",
                 RelatedArtist = new Artist("Avril Lavigne"),
                 Duration = 224
             },"http://www.youtube.com/watch?v=VT1-sitWRtY"},

             {new Track()
             {
                 TrackName = "Hot",
                 RelatedArtist = new Artist("Avril Lavigne"),
                 Duration = 203
             },"http://www.youtube.com/watch?v=fzb75m8NuMQ"},

             {new Track()
             {
                 TrackName = "What The Hell",
                 RelatedArtist = new Artist("Avril Lavigne"),
                 Duration = 229
             },"http://www.youtube.com/watch?v=tQmEd_UeeIk"},

             {new Track()
             {
                 TrackName = "Complicated",
                 RelatedArtist = new Artist("Avril Lavigne"),
                 Duration = 244
             },"http://www.youtube.com/watch?v=5NPBIwQyPWE"},

             {new Track()
             {
                 TrackName = "Paradise",
                 RelatedArtist = new Artist("Coldplay"),
                 Duration = 278
             },"http://www.youtube.com/watch?v=1G4isv_Fylg"},

             {new Track()
             {
                 TrackName = "EUPHORIA",
                 RelatedArtist = new Artist("LOREEN"),
                 Duration = 181
             },"http://www.youtube.com/watch?v=t5qURKt4maw"},

             {new Track()
             {
                 TrackName = "СТЫЦАМЭН",
                 RelatedArtist = new Artist("ИВАН ДОРН"),
                 Duration = 231
             },"http://www.youtube.com/watch?v=QzEvc6W6bYk"},

             {new Track()
             {
                 TrackName = "RIO DE JANEIRO",
                 RelatedArtist = new Artist("MICHAEL MIND"),
                 Duration = 336
             },"http://www.youtube.com/watch?v=SXrgkI5px7Y"},

             {new Track()
             {
                 TrackName = "LEVELS",
                 RelatedArtist = new Artist("AVICII"),
                 Duration = 194
             },"http://www.youtube.com/watch?v=_ovdm2yX4MA"},

             {new Track()
             {
                 TrackName = "TITANIUM",
                 RelatedArtist = new Artist("DAVID GUETTA & SIA"),
                 Duration = 246
             },"http://www.youtube.com/watch?v=JRfuAukYTKg"},

             {new Track()
             {
                 TrackName = "FALLIN",
                 RelatedArtist = new Artist("PLAYMEN"),
                 Duration = 237
             },"http://www.youtube.com/watch?v=m8Am9gfAzQM"},

             {new Track()
             {
                 TrackName = "FEELS SO GOOD",
                 RelatedArtist = new Artist("MISHELLE"),
                 Duration = 185
             },"http://www.youtube.com/watch?v=ImciMhung8U"},

             {new Track()
             {
                 TrackName = "MASTERPIECE",
                 RelatedArtist = new Artist("MADONNA"),
                 Duration = 238
             },"http://www.youtube.com/watch?v=txj3eRoDT5o"},

             {new Track()
             {
                 TrackName = "МОСКВА",
                 RelatedArtist = new Artist("DJ SMASH & ВИНТАЖ"),
                 Duration = 224
             },"http://www.youtube.com/watch?v=cEGcNACF4G8"},

             {new Track()
             {
                 TrackName = "CALL ME MAYBE",
                 RelatedArtist = new Artist("CARLY RAE JEPSEN"),
                 Duration = 188
             },"http://www.youtube.com/watch?v=fWNaR-rxAic"},

             {new Track()
             {
                 TrackName = "ANTI HERO",
                 RelatedArtist = new Artist("MARLON ROUDETTE"),
                 Duration = 228
             },"http://www.youtube.com/watch?v=cjpoqFm1yrU"},

             {new Track()
             {
                 TrackName = "ВСЁ РЕШЕНО",
                 RelatedArtist = new Artist("ELVIRA T"),
                 Duration = 237
             },"http://www.youtube.com/watch?v=k5pbWv5m__4"},

             {new Track()
             {
                 TrackName = "NEVER CLOSE OUR EYES",
                 RelatedArtist = new Artist("ADAM LAMBERT"),
                 Duration = 248
             },"http://www.youtube.com/watch?v=u3dkVk3F57c"},

             {new Track()
             {
                 TrackName = "AGAIN AND AGAIN",
                 RelatedArtist = new Artist("BASTO!"),
                 Duration = 181
             },"http://www.youtube.com/watch?v=IZlfVSTFx_g"},

             {new Track()
             {
                 TrackName = "INTERNATIONAL LOVE",
                 RelatedArtist = new Artist("PITBULL & CHRIS BROWN"),
                 Duration = 209
             },"http://www.youtube.com/watch?v=CdXesX6mYUE"},

             {new Track()
             {
                 TrackName = "BURN IT DOWN",
                 RelatedArtist = new Artist("LINKIN PARK"),
                 Duration = 234
             },"http://www.youtube.com/watch?v=dxytyRy-O1k"},

             {new Track()
             {
                 TrackName = "CHASING THE SUN",
                 RelatedArtist = new Artist("THE WANTED"),
                 Duration = 200
             },"http://www.youtube.com/watch?v=RFS5N_yAGTo"},

             {new Track()
             {
                 TrackName = "HONEY",
                 RelatedArtist = new Artist("ДИМА БИЛАН"),
                 Duration = 196
             },"http://www.youtube.com/watch?v=vF2e3d7D0Ro"},

             {new Track()
             {
                 TrackName = "PRIMADONNA",
                 RelatedArtist = new Artist("MARINA AND THE DIAMO"),
                 Duration = 217
             },"http://www.youtube.com/watch?v=Gj5L9SYhoSE"},

             {new Track()
             {
                 TrackName = "WHEN WE STAND TOGETHER",
                 RelatedArtist = new Artist("NICKELBACK"),
                 Duration = 192
             },"http://www.youtube.com/watch?v=76RbWuFll0Y"},

             {new Track()
             {
                 TrackName = "READ ALL ABOUT IT",
                 RelatedArtist = new Artist("PROFESSOR GREEN"),
                 Duration = 236
             },"http://www.youtube.com/watch?v=-_oLfC5Z_Ys"},

             {new Track()
             {
                 TrackName = "HOT RIGHT NOW",
                 RelatedArtist = new Artist("DJ FRESH & RITA ORA"),
                 Duration = 182
             },"http://www.youtube.com/watch?v=N7OPZOBJZyI"},

             {new Track()
             {
                 TrackName = "EN APESANTEUR",
                 RelatedArtist = new Artist("SHY'M"),
                 Duration = 230
             },"http://www.youtube.com/watch?v=X2f2c0J5BBM"},

             {new Track()
             {
                 TrackName = "ОКОЛО ТЕБЯ",
                 RelatedArtist = new Artist("ЁЛКА"),
                 Duration = 200
             },"http://www.youtube.com/watch?v=-IhQRKbPQsg"},

             {new Track()
             {
                 TrackName = "I'M CRAZY IN LOVE",
                 RelatedArtist = new Artist("DJ PROJECT & GIULIA"),
                 Duration = 244
             },"http://www.youtube.com/watch?v=fS5Ai6FBlc4"},

             {new Track()
             {
                 TrackName = "HANGOVER",
                 RelatedArtist = new Artist("TAIO CRUZ FEAT. FLO RIDA"),
                 Duration = 120
             },"http://www.youtube.com/watch?v=dLhFDYQHDQY"},

             {new Track()
             {
                 TrackName = "Nothing Else Matters",
                 RelatedArtist = new Artist("metallica"),
                 Duration = 389
             },"http://www.youtube.com/watch?v=bAsA00-5KoI"},

             {new Track()
             {
                 TrackName = "Enter Sandman",
                 RelatedArtist = new Artist("metallica"),
                 Duration = 330
             },"http://www.youtube.com/watch?v=1QP-SIW6iKY"},

             {new Track()
             {
                 // With 516, this is the largest Duration in the table; the smallest is 120,
                 // further up. Any range the searcher applies to Duration has to accept values
                 // from 120 through 516 for every entry to pass.
                 TrackName = "Master of Puppets",
                 RelatedArtist = new Artist("metallica"),
                 Duration = 516
             },"http://www.youtube.com/watch?v=_z-hEyVQDRA"},

             {new Track()
             {
                 TrackName = "Sad But True",
                 RelatedArtist = new Artist("metallica"),
                 Duration = 324
             },"http://www.youtube.com/watch?v=l8BRbM52gpc"},

             {new Track()
             {
                 TrackName = "Fade to Black",
                 RelatedArtist = new Artist("metallica"),
                 Duration = 416
             },"http://www.youtube.com/watch?v=Q7C90sLh5Ok"},

             {new Track()
             {
                 TrackName = "Wind Of Change",
                 RelatedArtist = new Artist("Scorpions"),
                 Duration = 312
             },"http://www.youtube.com/watch?v=n4RjJKxsamQ"},

             {new Track()
             {
                 TrackName = "Rock You Like A Hurricane",
                 RelatedArtist = new Artist("Scorpions"),
                 Duration = 253
             },"http://www.youtube.com/watch?v=sxdmw4tJJ1Y"},

             {new Track()
             {
                 TrackName = "Still Loving You",
                 RelatedArtist = new Artist("Scorpions"),
                 Duration = 386
             },"http://www.youtube.com/watch?v=SUMcA--ejOc"},

             {new Track()
             {
                 TrackName = "No One Like You",
                 RelatedArtist = new Artist("Scorpions"),
                 Duration = 237
             },"http://www.youtube.com/watch?v=-YNUu7w-WpU"},

             {new Track()
             {
                 TrackName = "Holiday",
                 RelatedArtist = new Artist("Scorpions"),
                 Duration = 410
             },"http://www.youtube.com/watch?v=V2smLdYfe-o"},

             {new Track()
             {
                 TrackName = "Smells Like Teen Spirit",
                 RelatedArtist = new Artist("Nirvana"),
                 Duration = 302
             },"http://www.youtube.com/watch?v=hTWKbfoikeg"},

             {new Track()
             {
                 TrackName = "Come as You Are",
                 RelatedArtist = new Artist("Nirvana"),
                 Duration = 219
             },"http://www.youtube.com/watch?v=vabnZ9-ex7o"},

             {new Track()
             {
                 // This track name already appears earlier for another artist, with a different
                 // expected address. The artist therefore has to steer the search: a searcher that
                 // looked only at TrackName could pass at most one of the two entries.
                 TrackName = "Lithium",
                 RelatedArtist = new Artist("Nirvana"),
                 Duration = 257
             },"http://www.youtube.com/watch?v=pkcJEvMcnEg"},

             {new Track()
             {
                 // Last entry. The trailing comma after it is legal in a collection initializer,
                 // so new pairs can be appended below it in the same form.
                 TrackName = "In Bloom",
                 RelatedArtist = new Artist("Nirvana"),
                 Duration = 255
             },"http://www.youtube.com/watch?v=PbgKEjNBHqM"},
           
        };

        /// <summary>
        /// Arguments are ignored; the checks are fixed entirely by CheckList. Success is signalled
        /// only by returning normally, and any failure leaves the method as an unhandled exception,
        /// which ends the process with a failure.
        /// </summary>
        static void Main(string[] args)
        {
            // Set before any search so that every request issued inside the loop is checked
            // against this policy. The assignment replaces whatever policy the process had and
            // stays in force for the rest of the process's life, including for code unrelated to
            // this loop.
            ServicePointManager.CertificatePolicy = new CustomCertificatePolicy();
            // Dictionary enumeration order is not something to rely on, and the thrown message
            // names no track. When a run fails, the failing entry has to be identified by other
            // means, such as a debugger or the state of entry at the throw.
            foreach (var entry in CheckList)
            {

                // A new searcher per entry, so whatever state an instance holds cannot influence
                // the next track's result.
                YouTubeMusicFileSeacher searcher = new YouTubeMusicFileSeacher();

                // A new list each time, because the searcher writes its results into the list it
                // is given. FirstOrDefault below must see only this entry's results, never
                // leftovers from the previous track.
                List<ITrackToken> tokens = new List<ITrackToken>();
                // The whole key object is passed, so name, artist and Duration are all available
                // to the search. The call returns nothing and reports only through the list, and
                // any exception it throws ends the run the same way a mismatch does.
                searcher.SearchFileVersions(entry.Key, tokens);  

                if ((tokens.FirstOrDefault() as TrackToken).Url.Contains(entry.Value) == false)
                    throw new Exception("Urls mismathes!");   
            }
        }
    }
}
