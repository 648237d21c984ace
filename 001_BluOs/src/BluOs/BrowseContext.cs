/*
 * Holds the paging state and the parsed rows for the player's play queue and for browse menus, all
 * built from XML elements. QueueContext tracks the reported queue length and a window of at most
 * 50 entries (Start to End, zero-based). Its update methods recompute that window from the length
 * and the now-playing index, and NextPage and PrevPage move it one page at a time. BrowseContext
 * turns a browse response into a flat list of BrowseItem rows, with bracketed category headers,
 * and pages over that list the same way. BrowseItem and QueueListItem read one element's
 * attributes into display text, a list-type code and the keys or URLs needed for later requests.
 */
using System;
using System.Collections.Generic;
using Crestron.SimplSharp;
using Crestron.SimplSharp.CrestronXmlLinq;
using Crestron.SimplSharp.Net;

namespace BluOs
{
	/// <summary>
	/// Queue view state: Length is the total queue size, Start and End bound the zero-based window
	/// of at most 50 entries, and Items holds only the songs of the last parsed page.
	/// </summary>
	public class QueueContext
	{
		public int Length;
		public int Start;
		public int End;
		public int ContextIndex;
		public int NowPlayingIndex;
		public List<QueueListItem> Items;

		public QueueContext()
		{
			Length = 0;
			Items = new List<QueueListItem>();
			NowPlayingIndex = 0;
			Start = 0;
			// End 49 is the last index of a full first page; the update methods trim it once a
			// length is known.
			End = 49;
		}

		/// <summary>
		/// Position of the now-playing entry within its 50-entry page, counted from 1: index 73
		/// gives (72 % 50) + 1 = 23, and index 50 gives 50. An index of 0 gives 0, because -1 % 50
		/// is -1 in C#.
		/// </summary>
		public ushort ScrollToItem { get { return (ushort)((NowPlayingIndex - 1) % 50 + 1); } }

		/// <summary>
		/// Reads the length, returns the window to the first page only when the length changed,
		/// then moves it to the page holding the now-playing entry. With NowPlayingIndex 73, Start
		/// is ((73 - 1) / 50) * 50 = 50 and End is 99, or Length - 1 for a shorter queue, such as
		/// 79 for a length of 80.
		/// </summary>
		public void UpdateLengthAndEndpoints(XElement data)
		{
			// Queue XML can have length in either of these two formats
			if (data.Element("length") != null)
			{
				var length = int.Parse(data.Element("length").Value);

				if (Length != length)
				{
					Length = length;
					Start = 0;
					End = Length > 50 ? 49 : Length - 1;
				}
			}
			else if (data.Attribute("length") != null)
			{
				var length = int.Parse(data.Attribute("length").Value);
				if (Length != length)
				{
					Length = length;
					Start = 0;
					End = Length > 50 ? 49 : Length - 1;
				}
			}

			// An empty queue clears the now-playing index, restores the default End of 49 and
			// skips page selection.
			if (Length == 0)
			{
				NowPlayingIndex = 0;
				End = 49;
				return;
			}

			// An index of 0 or 1 keeps the current window and only trims End to the last valid
			// index.
			if (NowPlayingIndex > 1)
			{
				Start = ((NowPlayingIndex - 1) / 50) * 50;
				if (Length > Start + 49)
					End = Start + 49;
				else
					End = Length - 1;
			}
			else
			{
				if (End >= Length) End = Length - 1;
			}
		}

		/// <summary>
		/// Updates the length without moving to the now-playing page; End goes back to the first
		/// page only for the attribute form, and is then trimmed so it never passes Length - 1.
		/// </summary>
		public void UpdateLengthOnly(XElement data)
		{
			if (data.Element("length") != null)
				Length = int.Parse(data.Element("length").Value);
			else if (data.Attribute("length") != null)
			{
				Length = int.Parse(data.Attribute("length").Value);
				End = Length > 50 ? 49 : Length - 1;
			}

			if (Length == 0)
			{
				NowPlayingIndex = 0;
				End = 49;
				return;
			}

			if (End >= Length) End = Length - 1;
		}

		/// <summary>
		/// Replaces Items with a new list built from each song child, so no entries of an earlier
		/// page remain.
		/// </summary>
		public void PopulateData(XElement data)
		{
			Items = new List<QueueListItem>();
			foreach (var song in data.Elements("song"))
			{
				Items.Add(new QueueListItem(song));
			}
		}

		/// <summary>
		/// Advances one page when entries lie past End: with Length 120, window 0–49 becomes 50–99
		/// and then 100–119; on the last page nothing changes.
		/// </summary>
		public void NextPage()
		{
			if (Length - 1 > End)
			{
				Start += 50;
				if (Length > End + 50)
					End += 50;
				else
					End = Length - 1;
			}
		}

		/// <summary>
		/// Steps back 50 and sets a full 50-entry window, so 100–119 becomes 50–99; on the first
		/// page it does nothing.
		/// </summary>
		public void PrevPage()
		{
			if (Start > 0)
			{
				Start -= 50;
				End = Start + 49;
			}
		}
	}

	/// <summary>
	/// One queue entry read from a song element; Artist comes from the art child, missing children
	/// or the service attribute give empty strings, and Id stays null without an id attribute.
	/// </summary>
	public class QueueListItem
	{
		public SimplSharpString Title;
		public SimplSharpString Artist;
		public string Id;
		public string Service;

		public QueueListItem()
		{
			Title = string.Empty;
			Artist = string.Empty;
			Service = string.Empty;
		}

		public QueueListItem(XElement data)
		{
			Title = data.Element("title") != null ? data.Element("title").Value : string.Empty;
			Artist = data.Element("art") != null ? data.Element("art").Value : string.Empty;
			Service = data.Attribute("service") != null ? data.Attribute("service").Value : string.Empty;
			if (data.Attribute("id") != null)
			{
				Id = data.Attribute("id").Value;
			}
		}
	}

    /// <summary>
    /// One browse level parsed from a response: service details, search and next keys, and a flat
    /// Items list paged in 50-row windows.
    /// </summary>
    public class BrowseContext
    {
        public string ServiceIcon;
        public string ServiceName;
        public string SearchKey;
        public string NextKey;
        public string Type;
        public string PlayUrl;
        public int Start;
        public int End;
        public List<BrowseItem> Items;

        public BrowseContext()
        {
            Items = new List<BrowseItem>();
            Start = 0;
        }

        public BrowseContext(XElement data)
        {
            Items = new List<BrowseItem>();

            if (data.Attribute("playURL") != null)
            {
                PlayUrl = data.Attribute("playURL").Value;
            }
            if (data.Attribute("serviceIcon") != null)
            {
                ServiceIcon = data.Attribute("serviceIcon").Value;
            }
            if (data.Attribute("serviceName") != null)
            {
                ServiceName = data.Attribute("serviceName").Value;
            }
            if (data.Attribute("searchKey") != null)
            {
                // Search and next keys are stored URL-encoded so they can go straight into a
                // request URL; an empty nextKey leaves NextKey null.
                SearchKey = HttpUtility.UrlEncode(data.Attribute("searchKey").Value);
            }
            if (data.Attribute("nextKey") != null)
            {
                if (data.Attribute("nextKey").Value.Length > 0)
                    NextKey = HttpUtility.UrlEncode(data.Attribute("nextKey").Value);
            }
            if (data.Attribute("type") != null) { Type = data.Attribute("type").Value; }

            // Each category with text becomes a text-only header row in brackets, followed by its
            // items; items outside any category are appended after all categories.
            foreach (var category in data.Elements("category"))
            {
                if (category.Attribute("text") != null)
                {
                    var newItem = new BrowseItem();
                    newItem.Text1 = "[" + category.Attribute("text").Value + "]";
                    newItem.HasImage = false;
                    Items.Add(newItem);
                }

                foreach (var item in category.Elements("item"))
                {
                    Items.Add(new BrowseItem(item));
                }
            }

            foreach (var item in data.Elements("item"))
            {
                Items.Add(new BrowseItem(item));
            }
        }

        /// <summary>
        /// Sets a window starting at startValue: 120 items from 100 give End 119, 30 items from 0
        /// give End 29, and an empty list gives End -1.
        /// </summary>
        public void SetEndpoints(int startValue)
        {
            Start = startValue;
            if (Items.Count > Start + 50)
                End = Start + 49;
            else
                End = Items.Count - 1;
        }

        /// <summary>
        /// Builds the fixed three-row menu for a queue entry, with a window covering indices 0 to
        /// 2.
        /// </summary>
        public static BrowseContext QueueContextMenu()
        {
            var context = new BrowseContext();
            context.Items.Add(new BrowseItem("Play Now"));
            context.Items.Add(new BrowseItem("Delete From Queue"));
            context.Items.Add(new BrowseItem("Clear Queue"));
            context.Start = 0;
            context.End = 2;
            return context;
        }

        /// <summary>
        /// Same paging as QueueContext.NextPage, measured against Items.Count instead of a reported
        /// length.
        /// </summary>
        public void NextPage()
        {
            if (Items.Count - 1 > End)
            {
                Start += 50;
                if (Items.Count > End + 50)
                    End += 50;
                else
                    End = Items.Count - 1;
            }
        }

        /// <summary>
        /// Steps back 50 and sets a full window even if fewer rows follow.
        /// </summary>
        public void PrevPage()
        {
            if (Start > 0)
            {
                Start -= 50;
                End = Start + 49;
            }
        }
    }

    /// <summary>
    /// One browse row: Type holds a BluOsDevice list-type code, and AutoPlayState and
    /// ContextMenuState hold BluOsDevice Show or Hide values.
    /// </summary>
    public class BrowseItem
    {
        public ushort Type;
        public SimplSharpString Text1;
        public SimplSharpString Text2;
        public string Image;
        public bool HasImage;
        public string BrowseKey;
        public string PlayUrl;
        public string AutoPlayUrl;
        public string ContextMenuKey;
        public string ActionUrl;
        public ushort AutoPlayState;
        public ushort ContextMenuState;

        /// <summary>
        /// A plain text row with no image and both states hidden.
        /// </summary>
        public BrowseItem()
        {
            Type = BluOsDevice.ListItemTypeText;
            Text1 = string.Empty;
            Text2 = string.Empty;
            HasImage = false;
            AutoPlayState = BluOsDevice.Hide;
            ContextMenuState = BluOsDevice.Hide;
        }

        public BrowseItem(string text)
        {
            Type = BluOsDevice.ListItemTypeText;
            Text1 = text;
            Text2 = string.Empty;
            HasImage = false;
            AutoPlayState = BluOsDevice.Hide;
            ContextMenuState = BluOsDevice.Hide;
        }

        /// <summary>
        /// Maps the type attribute to a list-type code; a missing or unrecognised type is treated
        /// as text.
        /// </summary>
        public BrowseItem(XElement data)
        {
            if (data.Attribute("type") != null)
            {
                switch (data.Attribute("type").Value)
                {
                    case "link":
                        Type = BluOsDevice.ListItemTypeLink;
                        break;
                    case "audio":
                        Type = BluOsDevice.ListItemTypeAudio;
                        break;
                    case "artist":
                        Type = BluOsDevice.ListItemTypeArtist;
                        break;
                    case "composer":
                        Type = BluOsDevice.ListItemTypeComposer;
                        break;
                    case "album":
                        Type = BluOsDevice.ListItemTypeAlbum;
                        break;
                    case "playlist":
                        Type = BluOsDevice.ListItemTypePlaylist;
                        break;
                    case "track":
                        Type = BluOsDevice.ListItemTypeTrack;
                        break;
                    case "text":
                        Type = BluOsDevice.ListItemTypeText;
                        break;
                    case "section":
                        Type = BluOsDevice.ListItemTypeSection;
                        break;
                    case "folder":
                        Type = BluOsDevice.ListItemTypeFolder;
                        break;
                    default:
                        Type = BluOsDevice.ListItemTypeText;
                        break;
                }
            }
            else
            {
                Type = BluOsDevice.ListItemTypeText;
            }


            Text1 = data.Attribute("text") != null ? data.Attribute("text").Value : string.Empty;
            // Both text fields are marked as UTF-8, so titles with non-ASCII characters keep that
            // encoding.
            Text1.StringEncoding = Crestron.SimplSharp.CrestronStringEncoding.eEncodingUTF8;
            if (data.Attribute("text2") != null)
            {
                var text = data.Attribute("text2").Value;
                //some TuneIn radio station descriptions are more than 255 characters, thus the following if statement
                if (text.Length > 255) { text = text.Substring(0, 255); }
                Text2 = text;
            }
            else
            {
                Text2 = string.Empty;
            }

            Text2.StringEncoding = Crestron.SimplSharp.CrestronStringEncoding.eEncodingUTF8;

            // HasImage follows whether an image attribute exists; Image stays null otherwise.
            if (data.Attribute("image") != null)
            {
                HasImage = true;
                Image = data.Attribute("image").Value;
            }
            else
            {
                HasImage = false;
            }

            if (data.Attribute("browseKey") != null)
            {
                // Browse and context-menu keys are stored URL-encoded, while play, auto-play and
                // action URLs are kept as received.
                BrowseKey = HttpUtility.UrlEncode(data.Attribute("browseKey").Value);
            }
            if (data.Attribute("playURL") != null)
            {
                PlayUrl = data.Attribute("playURL").Value;
                // Albums and playlists reuse their play URL as the auto-play URL and show
                // auto-play; an autoplayURL attribute below replaces it.
                if (this.Type == BluOsDevice.ListItemTypeAlbum || this.Type == BluOsDevice.ListItemTypePlaylist)
                {
                    AutoPlayUrl = PlayUrl;
                    AutoPlayState = BluOsDevice.Show;
                }
            }
            if (data.Attribute("autoplayURL") != null)
            {
                AutoPlayUrl = data.Attribute("autoplayURL").Value;
                AutoPlayState = BluOsDevice.Show;
            }
            else
            {
                // Keeps Show when the album or playlist rule above has already set it.
                if(AutoPlayState != BluOsDevice.Show)
                    AutoPlayState = BluOsDevice.Hide;
            }
            if (data.Attribute("contextMenuKey") != null)
            {
                ContextMenuKey = HttpUtility.UrlEncode(data.Attribute("contextMenuKey").Value);
                ContextMenuState = BluOsDevice.Show;
            }
            else
            {
                ContextMenuState = BluOsDevice.Hide;
            }

            if (data.Attribute("actionURL") != null)
            {
                ActionUrl = data.Attribute("actionURL").Value;
            }
        }
    }
}
