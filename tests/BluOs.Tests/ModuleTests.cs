/*
 * Runs the BluOS module end to end through a ModuleRig. Each test connects, then sets digital,
 * analog or serial inputs on rig.Processor or presses joins. It then waits for named outputs to
 * reach expected text, or checks the HTTP request lines the rig recorded. Most checks use WaitFor,
 * which takes a timeout, rather than a plain assert, because outputs are expected to change some
 * time after an input. Every rig sits in a using block, so each test starts from a fresh one.
 * DebugTraceTests replaces Console.Out, so it runs in a collection of its own.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using BluOs;
using Xunit;

namespace BluOs.Tests
{
    /// <summary>Each job of the module, through the processor stand-in, against the player stand-in.</summary>
    public class ModuleTests
    {
        /// <summary>
        /// Expected ERRORMESSAGE when no player answers; the text has two spaces after the first
        /// sentence.
        /// </summary>
        private const string NotCommunicating = "Device is not communicating.  Press OK button to retry.";

        [Fact]
        public void ConnectShowsNowPlayingAndInUseLowStopsPolling()
        {
            using (var rig = new ModuleRig())
            {
                // The waits below expect the first song of album 1, two seconds into a track of
                // 3:02.
                rig.Connect();
                rig.WaitFor("VOLUMEVISIBILITY", "1");
                rig.WaitFor("TITLE1TEXTFEEDBACK", "Song 1-1");
                rig.WaitFor("TITLE2TEXTFEEDBACK", "Artist 1");
                rig.WaitFor("TITLE3TEXTFEEDBACK", "Album 1");
                rig.WaitFor("SERVICENAME", "Library");
                rig.WaitFor("STATUSIMAGEURL", rig.Url("/Artwork?album=1"));
                rig.WaitFor("STATIONIMAGEURL", rig.Url("/images/LibraryIcon.png"));
                rig.WaitFor("PLAYBUTTONMODE", "1");
                rig.WaitFor("TRACKTOTALTIMETEXT", "3:02");
                rig.WaitFor("TRACKCURRENTTIMETEXT", "0:02");
                rig.WaitFor("TRACKLENGTHVISIBILITY", "1");
                // TRACKPROGRESS is read once without waiting. Any nonzero value passes, because
                // the elapsed time is 0:02 rather than zero.
                Assert.NotEqual("0", rig.Processor.Output("TRACKPROGRESS"));
                rig.WaitFor("VOLUMEFEEDBACK", "19466");
                rig.WaitFor("BACKBUTTONVISIBILITY", "1");
                rig.WaitFor("SKIPBUTTONVISIBILITY", "1");
                rig.WaitFor("SHUFFLEBUTTONVISIBILITY", "1");
                rig.WaitFor("REPEATBUTTONVISIBILITY", "1");
                // The love button stays hidden for a library song; it is shown only for the
                // streaming preset in the transport test.
                Assert.Equal("0", rig.Processor.Output("LOVEBUTTONVISIBILITY"));

                // Dropping INUSE should stop status polling. The first sleep lets a request
                // already in flight land, and the count taken then must stay the same over the
                // next 2.5 seconds.
                rig.Processor.SetDigital("INUSE", 0, false);
                Thread.Sleep(1500);
                var polls = rig.Requests.Count(r => r == "GET /Status");
                Thread.Sleep(2500);
                Assert.Equal(polls, rig.Requests.Count(r => r == "GET /Status"));
            }
        }

        [Fact]
        public void BrowseEntersPagesGoesBackAndPlays()
        {
            using (var rig = new ModuleRig())
            {
                rig.Connect();
                // On the home list, row 1 opens Library. Row 1 of Library then opens an album list
                // of 60 albums, paged as 50 rows and then 10.
                rig.Press("MAINLISTITEMSELECT", 1);
                rig.WaitFor("MAINLISTTITLE", "Library");
                rig.WaitFor("BROWSESERVICEICONURL", rig.Url("/images/LibraryIcon.png"));
                rig.WaitFor("BROWSESERVICEICONVISIBILITY", "1");
                rig.WaitFor("SEARCHBUTTONVISIBILITY", "1");
                rig.WaitFor("LISTBACKBUTTONVISIBILITY", "1");
                rig.Press("MAINLISTITEMSELECT", 1);
                rig.WaitFor("MAINLISTITEMTEXT1[1]", "Album 1");
                rig.WaitFor("MAINLISTSIZE", "50");
                rig.WaitFor("MAINLISTITEMTYPE[1]", "4");
                rig.WaitFor("MAINLISTITEMTEXT2[1]", "Artist 1");
                rig.WaitFor("MAINLISTITEMIMAGEURL[1]", rig.Url("/Artwork?album=1"));
                rig.WaitFor("LISTNEXTBUTTONVISIBILITY", "1");

                // LISTNEXT shows rows 51 to 60, so row 1 reads Album 51 and the next button hides
                // on the last page. LISTBACK returns to the first page rather than leaving the
                // list.
                rig.Press("LISTNEXT");
                rig.WaitFor("MAINLISTITEMTEXT1[1]", "Album 51");
                rig.WaitFor("MAINLISTSIZE", "10");
                rig.WaitFor("LISTNEXTBUTTONVISIBILITY", "0");
                rig.Press("LISTBACK");
                rig.WaitFor("MAINLISTITEMTEXT1[1]", "Album 1");

                // Row 3 opens the songs of album 3, where PLAYALL appears. A plain select on a
                // song row then plays that song, so row 2 gives Song 3-2.
                rig.Press("MAINLISTITEMSELECT", 3);
                rig.WaitFor("MAINLISTITEMTEXT1[1]", "Song 3-1");
                rig.WaitFor("PLAYALLBUTTONVISIBILITY", "1");
                rig.Press("PLAYALL");
                rig.WaitFor("TITLE1TEXTFEEDBACK", "Song 3-1");
                rig.Press("MAINLISTITEMSELECT", 2);
                rig.WaitFor("TITLE1TEXTFEEDBACK", "Song 3-2");

                // Backing out of the song list hides PLAYALL again. A second LISTBACK reaches the
                // level whose first row is Albums.
                rig.Press("LISTBACK");
                rig.WaitFor("MAINLISTITEMTEXT1[1]", "Album 1");
                rig.WaitFor("PLAYALLBUTTONVISIBILITY", "0");
                rig.Press("LISTBACK");
                rig.WaitFor("MAINLISTITEMTEXT1[1]", "Albums");
                // Row 3 at that level gives 30 rows, and LISTNEXT is still expected to load a
                // further page starting at Song 11-1.
                rig.Press("MAINLISTITEMSELECT", 3);
                rig.WaitFor("MAINLISTSIZE", "30");
                rig.Press("LISTNEXT");
                rig.WaitFor("MAINLISTITEMTEXT1[1]", "Song 11-1");

                // BROWSEHOME returns to the home list from any depth, hides LISTBACK and resets
                // NAVIGATIONSELECTION to 0.
                rig.Press("BROWSEHOME");
                rig.WaitFor("MAINLISTITEMTEXT1[1]", "Library");
                rig.WaitFor("LISTBACKBUTTONVISIBILITY", "0");
                rig.WaitFor("NAVIGATIONSELECTION", "0");
            }
        }

        [Fact]
        public void SearchListsTheMatches()
        {
            using (var rig = new ModuleRig())
            {
                rig.Connect();
                rig.Press("MAINLISTITEMSELECT", 1);
                rig.WaitFor("SEARCHBUTTONVISIBILITY", "1");
                // The search text is set as a serial input first and is only sent by SEARCHENTER.
                // Results open with a [Songs] category row, so the first match sits on row 2.
                rig.Processor.SetSerial("SEARCHTEXTENTRY", "7-2");
                rig.Press("SEARCHENTER");
                rig.WaitFor("MAINLISTITEMTEXT1[1]", "[Songs]");
                rig.WaitFor("MAINLISTITEMTEXT1[2]", "Song 7-2");
                rig.WaitFor("MAINLISTSIZE", "7");
                // A second search checks that spaces and the ampersand reach the player
                // percent-encoded, and that the colon of the search key becomes %3A, so the whole
                // text arrives as one q value.
                rig.Processor.SetSerial("SEARCHTEXTENTRY", "Rock & Roll");
                rig.Press("SEARCHENTER");
                ModuleRig.WaitUntil(() => rig.Requests.Contains("GET /Browse?key=LocalMusic%3Asearch&q=Rock%20%26%20Roll"), 8000, "the whole search text");
            }
        }

        [Fact]
        public void ContextMenusOfBrowseItemsAndQueueSongs()
        {
            using (var rig = new ModuleRig())
            {
                rig.OpenAlbums();
                rig.WaitFor("MAINLISTITEMCONTEXTMENUVISIBILITY[2]", "1");
                // Each browse row has its own context button. The menu for row 2 has three
                // entries, with Add Last third, and entry 1 plays album 2 and closes the menu.
                rig.Press("MAINLISTITEMCONTEXTSELECT", 2);
                rig.WaitFor("CONTEXTMENUVISIBILITY", "1");
                rig.WaitFor("CONTEXTMENUITEMTEXT[3]", "Add Last");
                rig.WaitFor("CONTEXTMENULISTSIZE", "3");
                // CONTEXTMENUCLOSE hides the menu without acting, so row 2 is opened again before
                // an entry is chosen.
                rig.Press("CONTEXTMENUCLOSE");
                rig.WaitFor("CONTEXTMENUVISIBILITY", "0");
                rig.Press("MAINLISTITEMCONTEXTSELECT", 2);
                rig.WaitFor("CONTEXTMENUVISIBILITY", "1");
                rig.Press("CONTEXTMENUITEMSELECT", 1);
                rig.WaitFor("CONTEXTMENUVISIBILITY", "0");
                rig.WaitFor("TITLE1TEXTFEEDBACK", "Song 2-1");

                // Playing album 2 leaves three songs queued. On the queue, entry 1 plays the
                // chosen row and entry 2 deletes it, so deleting row 1 leaves two rows with Song
                // 2-2 first. Entry 3 empties the queue, hides the menu and clears SERVICENAME.
                rig.Processor.SetAnalog("NAVIGATIONSELECT", 2);
                rig.WaitFor("MAINLISTTITLE", "Queue (1-3 of 3)");
                rig.Press("MAINLISTITEMCONTEXTSELECT", 3);
                rig.WaitFor("CONTEXTMENUITEMTEXT[2]", "Delete From Queue");
                rig.Press("CONTEXTMENUITEMSELECT", 1);
                rig.WaitFor("TITLE1TEXTFEEDBACK", "Song 2-3");
                rig.Press("MAINLISTITEMCONTEXTSELECT", 1);
                rig.Press("CONTEXTMENUITEMSELECT", 2);
                rig.WaitFor("MAINLISTTITLE", "Queue (1-2 of 2)");
                rig.WaitFor("MAINLISTITEMTEXT1[1]", "Song 2-2");
                rig.Press("MAINLISTITEMCONTEXTSELECT", 1);
                rig.Press("CONTEXTMENUITEMSELECT", 3);
                rig.WaitFor("MAINLISTTITLE", "Queue (Empty)");
                rig.WaitFor("CONTEXTMENUVISIBILITY", "0");
                rig.WaitFor("SERVICENAME", "");
                // A preset recalled after the queue is emptied still plays, with the library icon
                // as the station image.
                rig.Press("PRESETRECALL", 3);
                rig.WaitFor("TITLE1TEXTFEEDBACK", "Song 7-1");
                rig.WaitFor("STATIONIMAGEURL", rig.Url("/images/LibraryIcon.png"));
            }
        }

        [Fact]
        public void PresetsListPlayAndStep()
        {
            using (var rig = new ModuleRig())
            {
                rig.Connect();
                // Analog NAVIGATIONSELECT 1 lists the four presets. Row 1 is a TuneIn station,
                // which shows no track length.
                rig.Processor.SetAnalog("NAVIGATIONSELECT", 1);
                rig.WaitFor("MAINLISTTITLE", "Presets");
                rig.WaitFor("MAINLISTSIZE", "4");
                rig.WaitFor("MAINLISTITEMTEXT1[2]", "Rock Radio");
                rig.WaitFor("MAINLISTITEMIMAGEURL[1]", rig.Url("/images/tunein-s1.png"));
                rig.Press("MAINLISTITEMSELECT", 1);
                rig.WaitFor("TITLE1TEXTFEEDBACK", "Jazz FM");
                rig.WaitFor("SERVICENAME", "TuneIn");
                rig.WaitFor("STATIONIMAGEURL", rig.Url("/images/tunein-s1.png"));
                rig.WaitFor("TRACKLENGTHVISIBILITY", "0");
                // NEXTPRESET and PREVIOUSPRESET step from the preset playing, from 1 to 2 and
                // back.
                rig.Press("NEXTPRESET");
                rig.WaitFor("TITLE1TEXTFEEDBACK", "Rock Radio");
                rig.Press("PREVIOUSPRESET");
                rig.WaitFor("TITLE1TEXTFEEDBACK", "Jazz FM");
                rig.Press("PRESETRECALL", 3);
                rig.WaitFor("TITLE1TEXTFEEDBACK", "Song 7-1");
            }
        }

        [Fact]
        public void QueuePagesAndPlaysASong()
        {
            using (var rig = new ModuleRig())
            {
                rig.Connect();
                rig.WaitFor("TITLE1TEXTFEEDBACK", "Song 1-1");
                // The 60-song queue opens on rows 1-50 with items of type 6, and page 2 holds 10
                // rows. Row 10 there is queue index 59, the third song of album 20 at three songs
                // per album.
                rig.Processor.SetAnalog("NAVIGATIONSELECT", 2);
                rig.WaitFor("NAVIGATIONSELECTION", "2");
                rig.WaitFor("MAINLISTTITLE", "Queue (1-50 of 60)");
                rig.WaitFor("MAINLISTITEMTYPE[1]", "6");
                rig.WaitFor("LISTNEXTBUTTONVISIBILITY", "1");
                rig.Press("LISTNEXT");
                rig.WaitFor("MAINLISTTITLE", "Queue (51-60 of 60)");
                rig.WaitFor("MAINLISTSIZE", "10");
                rig.WaitFor("LISTBACKBUTTONVISIBILITY", "1");
                rig.Press("MAINLISTITEMSELECT", 10);
                rig.WaitFor("TITLE1TEXTFEEDBACK", "Song 20-3");
                rig.WaitFor("MAINLISTITEMTYPE[10]", "6");
                // On the queue, LISTBACK goes to the previous page, not out of the queue.
                rig.Press("LISTBACK");
                rig.WaitFor("MAINLISTTITLE", "Queue (1-50 of 60)");
            }
        }

        [Fact]
        public void TransportButtonsDriveThePlayer()
        {
            using (var rig = new ModuleRig())
            {
                rig.Connect();
                // PLAYBUTTONMODE reads 1 while playing and 0 after pause or stop, so each
                // transport press is checked through that state.
                rig.WaitFor("PLAYBUTTONMODE", "1");
                rig.Press("PLAYPAUSE");
                rig.WaitFor("PLAYBUTTONMODE", "0");
                rig.Press("PLAYPAUSE");
                rig.WaitFor("PLAYBUTTONMODE", "1");
                rig.Press("PAUSE");
                rig.WaitFor("PLAYBUTTONMODE", "0");
                rig.Press("PLAY");
                rig.WaitFor("PLAYBUTTONMODE", "1");
                rig.Press("STOP");
                rig.WaitFor("PLAYBUTTONMODE", "0");
                rig.Press("SKIP");
                rig.WaitFor("TITLE1TEXTFEEDBACK", "Song 1-2");
                rig.Press("BACK");
                rig.WaitFor("TITLE1TEXTFEEDBACK", "Song 1-1");
                rig.Press("SHUFFLE");
                rig.WaitFor("SHUFFLEBUTTONMODE", "1");
                rig.Press("SHUFFLE");
                rig.WaitFor("SHUFFLEBUTTONMODE", "0");
                // REPEAT cycles its mode through 0, 1, 2 and back to 0.
                rig.Press("REPEAT");
                rig.WaitFor("REPEATBUTTONMODE", "1");
                rig.Press("REPEAT");
                rig.WaitFor("REPEATBUTTONMODE", "2");
                rig.Press("REPEAT");
                rig.WaitFor("REPEATBUTTONMODE", "0");

                // Preset 4 is a stream with love, ban and a skip count of 6. A skip moves to the
                // next song and lowers the count to 5.
                rig.Press("PRESETRECALL", 4);
                rig.WaitFor("LOVEBUTTONVISIBILITY", "1");
                rig.WaitFor("BANBUTTONVISIBILITY", "1");
                rig.WaitFor("SKIPCOUNTVISIBILITY", "1");
                rig.WaitFor("SKIPCOUNT", "6");
                rig.Press("SKIP");
                rig.WaitFor("TITLE1TEXTFEEDBACK", "Tidal Song 2");
                rig.WaitFor("SKIPCOUNT", "5");
                // The notification text is read straight after LOVE and BAN, with no wait. BAN
                // also moves on to the next song.
                rig.Press("LOVE");
                Assert.Equal("Added to your favourites", rig.Processor.Output("NOTIFICATIONTEXT"));
                Assert.Equal(1, rig.Count("NOTIFICATIONVISIBILITY", "0"));
                rig.Press("BAN");
                Assert.Equal("You won't hear this track again", rig.Processor.Output("NOTIFICATIONTEXT"));
                rig.WaitFor("TITLE1TEXTFEEDBACK", "Tidal Song 3");
            }
        }

        [Fact]
        public void VolumeSetsTheLevel()
        {
            using (var rig = new ModuleRig())
            {
                rig.Connect();
                // Level 50 goes out as /Volume?level=50 and comes back on VOLUMEFEEDBACK as 32443.
                // A change sent by SendFromApp also reaches the feedback.
                rig.Processor.SetAnalog("VOLUME", 50);
                rig.WaitFor("VOLUMEFEEDBACK", "32443");
                Assert.Contains("GET /Volume?level=50", rig.Requests);
                rig.SendFromApp("/Volume?level=0");
                rig.WaitFor("VOLUMEFEEDBACK", "0");
            }
        }

        [Fact]
        public void InputSelectPlaysEachInput()
        {
            using (var rig = new ModuleRig())
            {
                rig.Connect();
                // inputs and titles are paired by index. Each press must set both the title and
                // the Inputs service name before the next press.
                var inputs = new[] { "BLUETOOTH", "ANALOG1", "ANALOG2", "SPDIF1", "SPDIF2" };
                var titles = new[] { "Bluetooth", "Analog Input 1", "Analog Input 2", "Optical Input 1", "Optical Input 2" };
                for (int i = 0; i < inputs.Length; i++)
                {
                    rig.Press("INPUTSELECT" + inputs[i]);
                    rig.WaitFor("TITLE1TEXTFEEDBACK", titles[i]);
                    rig.WaitFor("SERVICENAME", "Inputs");
                }
                // Inputs hide SKIP, and volume feedback still follows changes sent from outside
                // while an input plays.
                rig.WaitFor("SKIPBUTTONVISIBILITY", "0");
                rig.SendFromApp("/Volume?level=10");
                rig.WaitFor("VOLUMEFEEDBACK", "6488");
            }
        }

        [Fact]
        public void ErrorAnswerGivesItsMessage()
        {
            using (var rig = new ModuleRig())
            {
                rig.Connect();
                // Row 5 of the home list is a service whose browse fails. The module shows the
                // player's error text, pulses ERROREVENT and leaves the list as it was.
                rig.Press("MAINLISTITEMSELECT", 5);
                rig.WaitFor("ERRORMESSAGE", "Error with Browse request: Unknown browse key: Qobuz:");
                ModuleRig.WaitUntil(() => rig.Count("ERROREVENT", "0") > 0, 4000, "ERROREVENT to fall");
                Assert.Equal("Library", rig.Processor.Output("MAINLISTITEMTEXT1[1]"));
            }
        }

        [Fact]
        public void UnreachablePlayerStopsPollingAndErrorOkResumes()
        {
            // With no player running, raising INUSE starts polling that cannot connect, so the
            // not-communicating message gets up to 45 seconds.
            using (var rig = new ModuleRig(withPlayer: false))
            {
                rig.Processor.SetDigital("INUSE", 0, true);
                rig.WaitFor("ERRORMESSAGE", NotCommunicating, 45000);
                ModuleRig.WaitUntil(() => rig.Count("ERROREVENT", "0") > 0, 4000, "ERROREVENT to fall");
                Assert.True(rig.Count("ERROREVENT", "1") > 0);

                // Once the error is shown, polling stays off: a player started afterwards gets no
                // /Status within 2 seconds. Only ERROROK resumes it, and the player name and now
                // playing are then read.
                Thread.Sleep(2500);
                rig.StartPlayer();
                Thread.Sleep(2000);
                Assert.DoesNotContain("GET /Status", rig.Requests);
                rig.Press("ERROROK");
                rig.WaitFor("PLAYERNAME", "Stand-in Player");
                rig.WaitFor("TITLE1TEXTFEEDBACK", "Song 1-1");
            }
        }

        [Fact]
        public void IpAddressTypedWithoutHttpConnects()
        {
            using (var rig = new ModuleRig(address: "invalid"))
            {
                rig.Processor.SetSerial("IPADDRESS", "127.0.0.1:" + rig.Port);
                rig.Connect();
                rig.Processor.SetSerial("IPADDRESS", "http://127.0.0.1:" + rig.Port);
                rig.Press("BROWSEHOME");
                ModuleRig.WaitUntil(() => rig.Requests.Count(r => r == "GET /Browse") == 2, 8000, "a second /Browse");
            }
        }

        [Fact]
        public void MainListItemPlayAllPlaysTheAutoplayUrl()
        {
            using (var rig = new ModuleRig())
            {
                rig.OpenAlbums();
                // The device object reached through Device is called directly, and row 2 plays the
                // item's autoplay URL, album 2 from track 1.
                Device(rig).MainListItemPlayAll(2);
                rig.WaitFor("TITLE1TEXTFEEDBACK", "Song 2-1");
                Assert.Contains("GET /Play?album=2&track=1", rig.Requests);
            }
        }

        [Fact]
        public void SecondBrowsePageRowsOpenAndAutoplayTheirOwnItems()
        {
            using (var rig = new ModuleRig())
            {
                // On page 2, row numbers count from the page start: row 1 is Album 51 and row 2
                // plays Album 52.
                rig.OpenAlbums();
                rig.WaitFor("LISTNEXTBUTTONVISIBILITY", "1");
                rig.Press("LISTNEXT");
                rig.WaitFor("MAINLISTITEMTEXT1[1]", "Album 51");
                rig.Press("MAINLISTITEMCONTEXTSELECT", 1);
                rig.WaitFor("CONTEXTMENUITEMTEXT[1]", "Play Now");
                rig.Press("CONTEXTMENUITEMSELECT", 1);
                rig.WaitFor("TITLE1TEXTFEEDBACK", "Song 51-1");
                Device(rig).MainListItemPlayAll(2);
                rig.WaitFor("TITLE1TEXTFEEDBACK", "Song 52-1");
            }
        }

        [Fact]
        public void FiftiethQueuedSongIsMarkedOnTheFirstPage()
        {
            using (var rig = new ModuleRig())
            {
                // Row 50 is queue index 49, which is Song 17-2 at three songs per album. Leaving
                // and re-entering the queue must reopen on rows 1-50, the page holding index 49,
                // not on page 2.
                rig.Connect();
                rig.Processor.SetAnalog("NAVIGATIONSELECT", 2);
                rig.WaitFor("MAINLISTTITLE", "Queue (1-50 of 60)");
                rig.Press("MAINLISTITEMSELECT", 50);
                rig.WaitFor("TITLE1TEXTFEEDBACK", "Song 17-2");
                rig.WaitFor("MAINLISTITEMTYPE[50]", "6");
                rig.Processor.SetAnalog("NAVIGATIONSELECT", 0);
                rig.WaitFor("NAVIGATIONSELECTION", "0");
                rig.Processor.SetAnalog("NAVIGATIONSELECT", 2);
                rig.WaitFor("NAVIGATIONSELECTION", "2");
                // The sleep gives a wrong page time to load before the title is read once.
                Thread.Sleep(1000);
                Assert.Equal("Queue (1-50 of 60)", rig.Processor.Output("MAINLISTTITLE"));
            }
        }

        [Fact]
        public void PresetWithoutImageShowsTheNoArtworkImage()
        {
            using (var rig = new ModuleRig())
            {
                rig.Connect();
                rig.Processor.SetAnalog("NAVIGATIONSELECT", 1);
                rig.WaitFor("MAINLISTITEMTEXT1[3]", "Album 7");
                rig.WaitFor("MAINLISTITEMIMAGEURL[3]", rig.Url("/images/noartwork.jpg"));
            }
        }

        /// <summary>
        /// Reads the module's nonpublic DEVICE instance field by reflection. If no such field
        /// exists, GetField returns null and the next line throws a NullReferenceException.
        /// </summary>
        internal static BluOsDevice Device(ModuleRig rig)
        {
            var field = rig.Processor.Module.GetType().GetField("DEVICE", BindingFlags.Instance | BindingFlags.NonPublic);
            return (BluOsDevice)field.GetValue(rig.Processor.Module);
        }
    }

    /// <summary>
    /// Tests in this collection do not run alongside other collections, because DebugTraceTests
    /// replaces the process-wide Console.Out.
    /// </summary>
    [CollectionDefinition("Console", DisableParallelization = true)]
    public class ConsoleCollection
    {
    }

    [Collection("Console")]
    public class DebugTraceTests
    {
        [Fact]
        public void DebugReferenceNameTracesToTheConsole()
        {
            // Output goes to a synchronized writer, since trace lines may come from other threads.
            // The old writer is restored in finally even when Connect throws.
            var console = Console.Out;
            var trace = new StringWriter();
            Console.SetOut(TextWriter.Synchronized(trace));
            try
            {
                using (var rig = new ModuleRig(referenceName: "DEBUG"))
                {
                    rig.Connect();
                }
            }
            finally
            {
                Console.SetOut(console);
            }
            // Lines are split on '\n' only; a trailing '\r' does not affect the StartsWith and
            // Contains checks. Each expected line carries the "BluOS Test1: " prefix.
            var lines = trace.ToString().Split('\n');
            Assert.Contains(lines, l => l.StartsWith("BluOS Test1: ") && l.Contains("Debugging Enabled"));
            Assert.Contains(lines, l => l.StartsWith("BluOS Test1: >>>>> Sending: http://127.0.0.1:"));
        }
    }
}
