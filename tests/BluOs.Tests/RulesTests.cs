/*
 * Checks the parsing and paging rules of BrowseContext, QueueContext, BrowseItem, PresetItem,
 * PresetsContext and Service directly, with no rig. Each input is an XElement loaded from literal
 * XML by the Xml helper. Browse builds a browse element holding a given number of items.
 */
using System.Linq;
using Crestron.SimplSharp.CrestronXml;
using Crestron.SimplSharp.CrestronXmlLinq;
using Xunit;

namespace BluOs.Tests
{
    /// <summary>The rules of the library's own classes that the jobs rest on.</summary>
    public class RulesTests
    {
        /// <summary>
        /// Parses the text as a fragment through Crestron's XmlReader, so one literal element can
        /// be loaded.
        /// </summary>
        private static XElement Xml(string text)
        {
            var settings = new XmlReaderSettings();
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            return XElement.Load(new XmlReader(text, settings));
        }

        private static XElement Browse(int items)
        {
            // Items are named I1 to In; for example, Browse(3) gives three item elements.
            return Xml("<browse>" + string.Concat(Enumerable.Range(1, items).Select(i => "<item text=\"I" + i + "\"/>")) + "</browse>");
        }

        [Fact]
        public void BrowseContextPagesFiftyAtATime()
        {
            // Pages hold 50 rows. 120 items give 0-49, 50-99, then 100-119, where End stops at the
            // last index. NextPage on the last page does nothing, and a 50-item list has only one
            // page.
            var context = new BrowseContext(Browse(120));
            context.SetEndpoints(0);
            Assert.Equal(new[] { 0, 49 }, new[] { context.Start, context.End });
            context.NextPage();
            context.NextPage();
            Assert.Equal(new[] { 100, 119 }, new[] { context.Start, context.End });
            context.NextPage();
            Assert.Equal(new[] { 100, 119 }, new[] { context.Start, context.End });
            context.PrevPage();
            Assert.Equal(new[] { 50, 99 }, new[] { context.Start, context.End });

            var single = new BrowseContext(Browse(50));
            single.SetEndpoints(0);
            single.NextPage();
            Assert.Equal(new[] { 0, 49 }, new[] { single.Start, single.End });
        }

        [Fact]
        public void BrowseContextReadsCategoriesAndKeys()
        {
            // A category becomes its own row, with its text in brackets, ahead of its items. The
            // search key has its space encoded as '+', and an empty nextKey reads as null.
            var context = new BrowseContext(Xml("<browse searchKey=\"a b\" nextKey=\"\" playURL=\"/Play?x\">" +
                "<category text=\"Songs\"><item text=\"One\"/></category></browse>"));
            Assert.Equal("[Songs]", context.Items[0].Text1.ToString());
            Assert.Equal("One", context.Items[1].Text1.ToString());
            Assert.Equal("a+b", context.SearchKey);
            Assert.Null(context.NextKey);
            Assert.Equal("/Play?x", context.PlayUrl);
        }

        [Fact]
        public void QueueContextPagesAndFollowsLength()
        {
            var queue = new QueueContext();
            // Queue paging follows the same 50-row rule from the length attribute.
            // UpdateLengthOnly also accepts length as a child element: length 10 gives End 9,
            // while length 0 leaves End at 49.
            queue.UpdateLengthAndEndpoints(Xml("<playlist length=\"120\"/>"));
            Assert.Equal(new[] { 0, 49 }, new[] { queue.Start, queue.End });
            queue.NextPage();
            queue.NextPage();
            Assert.Equal(new[] { 100, 119 }, new[] { queue.Start, queue.End });
            queue.NextPage();
            Assert.Equal(100, queue.Start);
            queue.PrevPage();
            Assert.Equal(new[] { 50, 99 }, new[] { queue.Start, queue.End });

            queue.UpdateLengthOnly(Xml("<playlist><length>10</length></playlist>"));
            Assert.Equal(9, queue.End);
            queue.UpdateLengthOnly(Xml("<playlist length=\"0\"/>"));
            Assert.Equal(49, queue.End);
        }

        [Fact]
        public void QueueContextOpensOnThePageOfTheSongPlaying()
        {
            var queue = new QueueContext();
            // Index 75 lies on page 50-99, and ScrollToItem is its place within that page: 75 - 50
            // = 25.
            queue.NowPlayingIndex = 75;
            queue.UpdateLengthAndEndpoints(Xml("<playlist length=\"120\"/>"));
            Assert.Equal(new[] { 50, 99 }, new[] { queue.Start, queue.End });
            Assert.Equal(25, queue.ScrollToItem);
        }

        [Fact]
        public void BrowseItemTypeAutoplayAndContextMenu()
        {
            // Types map album to 4, track to 6, link to 0 and anything unknown to 7. A playURL
            // gives autoplay for an album but not for a track, a link autoplays from autoplayURL,
            // and the context menu key is URL-encoded.
            var album = new BrowseItem(Xml("<item type=\"album\" text=\"A\" playURL=\"/Play?album\"/>"));
            Assert.Equal(4, album.Type);
            Assert.Equal(1, album.AutoPlayState);
            Assert.Equal("/Play?album", album.AutoPlayUrl);

            var track = new BrowseItem(Xml("<item type=\"track\" text=\"T\" playURL=\"/Play?t\" contextMenuKey=\"k/1\"/>"));
            Assert.Equal(6, track.Type);
            Assert.Equal(0, track.AutoPlayState);
            Assert.Equal(1, track.ContextMenuState);
            Assert.Equal("k%2F1", track.ContextMenuKey);

            var link = new BrowseItem(Xml("<item type=\"link\" text=\"L\" autoplayURL=\"/Play?auto\"/>"));
            Assert.Equal(0, link.Type);
            Assert.Equal("/Play?auto", link.AutoPlayUrl);
            Assert.Equal(1, link.AutoPlayState);

            Assert.Equal(7, new BrowseItem(Xml("<item type=\"odd\" text=\"O\"/>")).Type);
            // Text2 longer than 255 characters is cut to 255.
            Assert.Equal(255, new BrowseItem(Xml("<item text=\"x\" text2=\"" + new string('y', 300) + "\"/>")).Text2.ToString().Length);
        }

        [Fact]
        public void PresetItemUrlAndImage()
        {
            // A url without a leading slash gets "Play?url=" in front, itself with no slash; a url
            // already starting with '/' is kept as it is.
            var bare = new PresetItem(Xml("<preset id=\"1\" name=\"Jazz\" url=\"TuneIn:s1\"/>"));
            Assert.Equal("Play?url=TuneIn:s1", bare.Url);
            var full = new PresetItem(Xml("<preset id=\"2\" name=\"Rock\" url=\"/Play?url=x\" image=\"/i.png\"/>"));
            Assert.Equal("/Play?url=x", full.Url);
            Assert.Equal("/i.png", full.Image);
            Assert.Equal(2, new PresetsContext(Xml("<presets><preset id=\"1\" name=\"a\"/><preset id=\"2\" name=\"b\"/></presets>")).Items.Count);
        }

        [Fact]
        public void ServiceTypeNameAndIcon()
        {
            // Name comes from displayname. A service with an unknown type and no icon reads as
            // LocalMusic with the library icon.
            var cloud = new Service(Xml("<service name=\"Tidal\" displayname=\"TIDAL\" type=\"CloudService\" icon=\"/t.png\"/>"));
            Assert.Equal(ServiceType.CloudService, cloud.Type);
            Assert.Equal("/t.png", cloud.Icon);
            var kkbox = new Service(Xml("<service name=\"KKbox\" displayname=\"KKBOX\" type=\"Mystery\"/>"));
            Assert.Equal("KKBOX", kkbox.Name);
            Assert.Equal(ServiceType.LocalMusic, kkbox.Type);
            Assert.Equal("/images/LibraryIcon.png", kkbox.Icon);
            Assert.Equal(ServiceType.AudioInputs, new Service(Xml("<service name=\"Capture\" displayname=\"Inputs\" type=\"AudioInputs\"/>")).Type);
        }
    }
}
