// Stand-in for a BluOS player, a device: it keeps a small library, a queue, presets and what is playing,
// and answers the HTTP requests of the BluOS module with the XML that the module reads.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace BluOsPlayer
{
    public class Player
    {
        private class Track
        {
            public string Title;
            public string Artist;
            public int Album;
            public int Length;
        }

        private const int Albums = 60;
        private const int SongsPage = 30;
        private static readonly string[] Stations = { "Jazz FM", "Rock Radio", "Classic Hits", "News Talk", "Ambient Waves" };
        private static readonly string[] CloudTracks = { "Tidal Song 1", "Tidal Song 2", "Tidal Song 3", "Tidal Song 4", "Tidal Song 5" };
        private static readonly string[][] Presets =
        {
            new[] { "1", "Jazz FM", "/Play?url=TuneIn:s1", "/images/tunein-s1.png" },
            new[] { "2", "Rock Radio", "TuneIn:s2", "/images/tunein-s2.png" },
            new[] { "3", "Album 7", "/Play?album=7", null },
            new[] { "4", "Tidal Mix", "/Play?url=Tidal:t1", "/images/TidalIcon.png" },
        };

        private readonly int _port;
        private readonly Action<string> _log;
        private readonly List<Track> _library = new List<Track>();
        private HttpListener _listener;

        private List<Track> _queue;
        private int _song = -1;
        private string _state;
        private string _service;
        private string _title1, _title2, _title3, _image, _stationImage, _streamUrl;
        private int _totalLength;
        private double _secs;
        private readonly Stopwatch _clock = new Stopwatch();
        private int _volume = 30;
        private int _shuffle;
        private int _repeat;
        private int _preset;
        private int _cloudTrack;
        private int _skipsLeft = 6;

        public Player(int port, Action<string> log)
        {
            _port = port;
            _log = log;
            for (int album = 1; album <= Albums; album++)
            {
                for (int track = 1; track <= 3; track++)
                {
                    _library.Add(new Track { Title = "Song " + album + "-" + track, Artist = "Artist " + ((album - 1) % 6 + 1), Album = album, Length = 180 + album + track });
                }
            }
            _queue = _library.Take(Albums).ToList();
            PlaySong(0);
            _state = "play";
        }

        public void Start()
        {
            _listener = new HttpListener();
            _listener.Prefixes.Add("http://127.0.0.1:" + _port + "/");
            _listener.Start();
            var thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                _log("GET " + context.Request.RawUrl);
                XElement answer;
                try
                {
                    answer = Answer(context.Request.Url.AbsolutePath, Query(context.Request.Url.Query));
                }
                catch (Exception e)
                {
                    answer = Error(e.Message);
                }
                var body = Encoding.UTF8.GetBytes(answer.ToString());
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        /// <summary>The query's names and values; a '+' stays a '+', as in /Preset?id=+.</summary>
        private static NameValueCollection Query(string query)
        {
            var values = new NameValueCollection();
            foreach (var pair in query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = pair.Split(new[] { '=' }, 2);
                values[Uri.UnescapeDataString(parts[0])] = parts.Length > 1 ? Uri.UnescapeDataString(parts[1]) : string.Empty;
            }
            return values;
        }

        private static XElement Error(string message)
        {
            return new XElement("error", new XElement("message", message));
        }

        private XElement Answer(string path, NameValueCollection query)
        {
            switch (path)
            {
                case "/Services":
                    return new XElement("services",
                        Service("LocalMusic", "Library", "LocalMusic", "/images/LibraryIcon.png"),
                        Service("TuneIn", "TuneIn", "RadioService", "/images/TuneInIcon.png"),
                        Service("Tidal", "TIDAL", "CloudService", "/images/TidalIcon.png"),
                        Service("Capture", "Inputs", "AudioInputs", "/images/CaptureIcon.png"),
                        Service("Alarms", "Alarms", "Alarms", null));
                case "/SyncStatus":
                    return new XElement("SyncStatus", new XAttribute("name", "Stand-in Player"), new XAttribute("volume", _volume));
                case "/Name":
                    return new XElement("name", "Stand-in Player");
                case "/Status":
                    // A real player's /Status takes timeout and etag for long polling and holds
                    // the reply until something changes or the timeout ends. Here the query is
                    // ignored, the reply comes at once and has no etag attribute.
                    return Status();
                case "/Browse":
                    return Browse(query["key"] ?? string.Empty, query["q"] ?? string.Empty);
                case "/Presets":
                    return new XElement("presets", Presets.Select(p => new XElement("preset", new XAttribute("id", p[0]), new XAttribute("name", p[1]),
                        new XAttribute("url", p[2]), p[3] == null ? null : new XAttribute("image", p[3]))));
                case "/Preset":
                    var id = query["id"];
                    _preset = id == "+" ? _preset % Presets.Length + 1 : id == "-" ? (_preset + Presets.Length - 2) % Presets.Length + 1 : int.Parse(id);
                    var url = Presets[_preset - 1][2];
                    var target = new Uri("http://player" + (url.StartsWith("/") ? url : "/Play?url=" + url));
                    return Answer(target.AbsolutePath, Query(target.Query));
                case "/Playlist":
                    return Playlist(query);
                case "/Play":
                    return Play(query);
                case "/Pause":
                    SetState("pause");
                    return new XElement("state", _state);
                case "/Stop":
                    SetState("stop");
                    return new XElement("state", _state);
                case "/Skip":
                case "/Back":
                    return Move(path == "/Skip" ? 1 : -1);
                case "/Ban":
                    return Move(1);
                case "/Love":
                    return new XElement("loved", _title1);
                case "/Shuffle":
                    _shuffle = int.Parse(query["state"]);
                    return new XElement("shuffle", _shuffle);
                case "/Repeat":
                    if (query["state"] != null) _repeat = int.Parse(query["state"]);
                    return new XElement("repeat", _repeat);
                case "/Volume":
                    // On a real player, /Volume with no parameters reports the current volume, and
                    // db, abs_db and mute are also accepted. Here only level is read, and a
                    // missing level makes int.Parse throw, so the reply is an error element.
                    _volume = int.Parse(query["level"]);
                    return new XElement("volume", _volume);
                case "/Add":
                    var songs = AlbumTracks(int.Parse(query["album"]));
                    _queue.InsertRange(query["where"] == "next" && _song >= 0 ? _song + 1 : _queue.Count, songs);
                    return new XElement("addsong", new XAttribute("length", _queue.Count));
                case "/Delete":
                    var index = int.Parse(query["id"]);
                    _queue.RemoveAt(index);
                    if (index < _song) _song--;
                    else if (index == _song) PlayQueued(Math.Min(_song, _queue.Count - 1));
                    return new XElement("playlist", new XAttribute("length", _queue.Count));
                case "/Clear":
                    _queue.Clear();
                    PlayQueued(-1);
                    return new XElement("playlist", new XAttribute("length", 0));
            }
            return Error("Unknown request " + path);
        }

        private static XElement Service(string name, string displayName, string type, string icon)
        {
            return new XElement("service", new XAttribute("name", name), new XAttribute("displayname", displayName), new XAttribute("type", type),
                icon == null ? null : new XAttribute("icon", icon));
        }

        private XElement Status()
        {
            if (_state == "play")
            {
                _secs += _clock.Elapsed.TotalSeconds;
            }
            _clock.Restart();
            if (_totalLength > 0) _secs = Math.Min(_secs, _totalLength);

            var status = new XElement("status", new XElement("state", _state == "play" && _streamUrl != null ? "stream" : _state),
                new XElement("volume", _volume), new XElement("shuffle", _shuffle), new XElement("repeat", _repeat));
            if (_service == null) return status;
            status.Add(new XElement("service", _service), new XElement("title1", _title1), new XElement("title2", _title2),
                new XElement("title3", _title3), new XElement("image", _image));
            if (_stationImage != null) status.Add(new XElement("stationImage", _stationImage));
            if (_streamUrl != null) status.Add(new XElement("streamUrl", _streamUrl));
            // An input has no length: its seconds count against a length of 0
            if (_totalLength > 0 || _service == "Capture") status.Add(new XElement("totlen", _totalLength), new XElement("secs", (int)_secs));
            if (_song >= 0) status.Add(new XElement("song", _song));
            if (_service == "Tidal")
            {
                status.Add(new XElement("actions",
                    new XElement("action", new XAttribute("name", "back"), new XAttribute("url", "/Back")),
                    new XElement("action", new XAttribute("name", "skip"), new XAttribute("url", "/Skip"), new XAttribute("count", _skipsLeft)),
                    new XElement("action", new XAttribute("name", "love"), new XAttribute("url", "/Love?track=" + (_cloudTrack + 1)), new XAttribute("notification", "Added to your favourites")),
                    new XElement("action", new XAttribute("name", "ban"), new XAttribute("url", "/Ban?track=" + (_cloudTrack + 1)), new XAttribute("notification", "You won't hear this track again"))));
            }
            return status;
        }

        private XElement Play(NameValueCollection query)
        {
            var url = query["url"] ?? string.Empty;
            if (query["id"] != null && query["inputType"] == null)
            {
                PlayQueued(int.Parse(query["id"]));
            }
            else if (query["album"] != null)
            {
                _queue = AlbumTracks(int.Parse(query["album"]));
                PlayQueued(query["track"] == null ? 0 : int.Parse(query["track"]) - 1);
            }
            else if (url.StartsWith("TuneIn:s"))
            {
                var station = int.Parse(url.Substring(8));
                Now("TuneIn", Stations[station - 1], "Now on air", "TuneIn", "/images/tunein-s" + station + "-now.png", 0);
                _stationImage = "/images/tunein-s" + station + ".png";
                _streamUrl = url;
            }
            else if (url.StartsWith("Tidal:t"))
            {
                _cloudTrack = int.Parse(url.Substring(7)) - 1;
                PlayCloud();
            }
            else if (query["inputType"] != null)
            {
                var names = new Dictionary<string, string> { { "bluetooth", "Bluetooth" }, { "analog", "Analog Input" }, { "spdif", "Optical Input" } };
                var input = names[query["inputType"]] + (query["id"] == null ? string.Empty : " " + query["id"]);
                Now("Capture", input, string.Empty, string.Empty, "/images/capture-" + query["inputType"] + ".png", 0);
                _streamUrl = "Capture:" + query["inputType"] + ":" + (query["id"] ?? "1");
            }
            SetState("play");
            return new XElement("state", _state);
        }

        private XElement Move(int step)
        {
            if (_service == "Tidal")
            {
                if (step > 0) _skipsLeft--;
                _cloudTrack = (_cloudTrack + step + CloudTracks.Length) % CloudTracks.Length;
                PlayCloud();
            }
            else if (_song >= 0)
            {
                PlayQueued((_song + step + _queue.Count) % _queue.Count);
            }
            return new XElement("id", _song);
        }

        private void PlayCloud()
        {
            Now("Tidal", CloudTracks[_cloudTrack], "Tidal Artist", "Tidal Album", "/images/tidal-t" + (_cloudTrack + 1) + ".png", 200 + _cloudTrack);
        }

        private void PlayQueued(int index)
        {
            if (index < 0)
            {
                _song = -1;
                _service = null;
                _state = "stop";
                return;
            }
            PlaySong(index);
        }

        private void PlaySong(int index)
        {
            var track = _queue[index];
            Now("LocalMusic", track.Title, track.Artist, "Album " + track.Album, "/Artwork?album=" + track.Album, track.Length);
            _song = index;
        }

        private void Now(string service, string title1, string title2, string title3, string image, int totalLength)
        {
            _service = service;
            _title1 = title1;
            _title2 = title2;
            _title3 = title3;
            _image = image;
            _totalLength = totalLength;
            _secs = 0;
            _song = -1;
            _stationImage = null;
            _streamUrl = null;
        }

        private void SetState(string state)
        {
            Status();
            _state = _service == null ? "stop" : state;
        }

        private XElement Playlist(NameValueCollection query)
        {
            var playlist = new XElement("playlist", new XAttribute("name", "Queue"), new XAttribute("length", _queue.Count));
            if (query["start"] != null)
            {
                var start = int.Parse(query["start"]);
                var end = Math.Min(int.Parse(query["end"]), _queue.Count - 1);
                for (int i = start; i <= end; i++)
                {
                    playlist.Add(new XElement("song", new XAttribute("id", i), new XAttribute("service", "LocalMusic"),
                        new XElement("title", _queue[i].Title), new XElement("art", _queue[i].Artist), new XElement("alb", "Album " + _queue[i].Album)));
                }
            }
            return playlist;
        }

        private List<Track> AlbumTracks(int album)
        {
            return _library.Where(t => t.Album == album).ToList();
        }

        private static XElement Item(string type, string text, params object[] attributes)
        {
            return new XElement("item", new XAttribute("type", type), new XAttribute("text", text), attributes);
        }

        private XElement AlbumItem(int album)
        {
            return Item("album", "Album " + album, new XAttribute("text2", "Artist " + ((album - 1) % 6 + 1)), new XAttribute("image", "/Artwork?album=" + album),
                new XAttribute("browseKey", "LocalMusic:album?id=" + album), new XAttribute("playURL", "/Play?album=" + album),
                new XAttribute("autoplayURL", "/Play?album=" + album + "&track=1"), new XAttribute("contextMenuKey", "LocalMusic:album-menu?id=" + album));
        }

        private XElement SongItem(Track track)
        {
            return Item("track", track.Title, new XAttribute("text2", track.Artist), new XAttribute("playURL", "/Play?album=" + track.Album + "&track=" + track.Title.Split('-')[1]));
        }

        private XElement Browse(string key, string search)
        {
            var library = new object[] { new XAttribute("serviceName", "Library"), new XAttribute("serviceIcon", "/images/LibraryIcon.png"), new XAttribute("searchKey", "LocalMusic:search") };
            if (key == string.Empty)
            {
                return new XElement("browse",
                    Item("link", "Library", new XAttribute("image", "/images/LibraryIcon.png"), new XAttribute("browseKey", "LocalMusic:")),
                    Item("link", "TuneIn", new XAttribute("image", "/images/TuneInIcon.png"), new XAttribute("browseKey", "TuneIn:")),
                    Item("link", "TIDAL", new XAttribute("image", "/images/TidalIcon.png"), new XAttribute("browseKey", "Tidal:")),
                    Item("link", "Spotify", new XAttribute("image", "/images/SpotifyIcon.png")),
                    Item("link", "Qobuz", new XAttribute("image", "/images/QobuzIcon.png"), new XAttribute("browseKey", "Qobuz:")));
            }
            if (key == "LocalMusic:")
            {
                return new XElement("browse", library, Item("link", "Albums", new XAttribute("browseKey", "LocalMusic:albums")),
                    Item("link", "Artists", new XAttribute("browseKey", "LocalMusic:artists")), Item("link", "Songs", new XAttribute("browseKey", "LocalMusic:songs?page=1")));
            }
            if (key == "LocalMusic:albums")
            {
                return new XElement("browse", library, Enumerable.Range(1, Albums).Select(AlbumItem));
            }
            if (key == "LocalMusic:artists")
            {
                return new XElement("browse", library, Enumerable.Range(1, 6).Select(a => Item("artist", "Artist " + a, new XAttribute("browseKey", "LocalMusic:artist?id=" + a))));
            }
            if (key.StartsWith("LocalMusic:artist?id="))
            {
                var artist = int.Parse(key.Substring(21));
                return new XElement("browse", library, Enumerable.Range(1, Albums).Where(a => (a - 1) % 6 + 1 == artist).Select(AlbumItem));
            }
            if (key.StartsWith("LocalMusic:album?id="))
            {
                var album = int.Parse(key.Substring(20));
                return new XElement("browse", library, new XAttribute("playURL", "/Play?album=" + album), AlbumTracks(album).Select(SongItem));
            }
            if (key.StartsWith("LocalMusic:album-menu?id="))
            {
                var album = key.Substring(25);
                return new XElement("browse", new XAttribute("type", "contextMenu"),
                    Item("link", "Play Now", new XAttribute("actionURL", "/Play?album=" + album)),
                    Item("link", "Add Next", new XAttribute("actionURL", "/Add?album=" + album + "&where=next")),
                    Item("link", "Add Last", new XAttribute("actionURL", "/Add?album=" + album + "&where=last")));
            }
            if (key.StartsWith("LocalMusic:songs?page="))
            {
                var page = int.Parse(key.Substring(22));
                var songs = new XElement("browse", library, _library.Skip((page - 1) * SongsPage).Take(SongsPage).Select(SongItem));
                if (page * SongsPage < _library.Count) songs.Add(new XAttribute("nextKey", "LocalMusic:songs?page=" + (page + 1)));
                return songs;
            }
            if (key == "LocalMusic:search")
            {
                Func<string, bool> match = text => text.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0;
                var albums = Enumerable.Range(1, Albums).Where(a => match("Album " + a)).Select(AlbumItem).ToList();
                var songs = _library.Where(t => match(t.Title)).Select(SongItem).ToList();
                return new XElement("browse", library, albums.Count == 0 ? null : new XElement("category", new XAttribute("text", "Albums"), albums),
                    songs.Count == 0 ? null : new XElement("category", new XAttribute("text", "Songs"), songs));
            }
            if (key == "TuneIn:")
            {
                return new XElement("browse", new XAttribute("serviceName", "TuneIn"), new XAttribute("serviceIcon", "/images/TuneInIcon.png"),
                    Stations.Select((s, i) => Item("audio", s, new XAttribute("image", "/images/tunein-s" + (i + 1) + ".png"), new XAttribute("playURL", "/Play?url=TuneIn:s" + (i + 1)))));
            }
            if (key == "Tidal:")
            {
                return new XElement("browse", new XAttribute("serviceName", "TIDAL"), new XAttribute("serviceIcon", "/images/TidalIcon.png"),
                    CloudTracks.Select((s, i) => Item("track", s, new XAttribute("text2", "Tidal Artist"), new XAttribute("playURL", "/Play?url=Tidal:t" + (i + 1)))));
            }
            return Error("Unknown browse key: " + key);
        }
    }
}
