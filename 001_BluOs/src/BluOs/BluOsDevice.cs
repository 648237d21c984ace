/*
 * Controls a BluOS player over HTTP from a Crestron program and reports results through delegate
 * callbacks that the host assigns. StartPolling sends the services, sync-status and browse
 * requests, then starts a one-second timer that requests /Status. That status parser refreshes
 * now-playing text, images, times, volume and transport buttons, and it raises feedback only when
 * a cached value changes. Browse pages (with a history stack), presets and the paged queue all
 * share one main list, chosen by _currentNavSelection, so the list, next, back and context-menu
 * calls dispatch on that selection. HTTP failures stop polling until ErrorOk starts it again.
 */
using Crestron.SimplSharp;
using Crestron.SimplSharp.CrestronXmlLinq;

using System;
using System.Collections.Generic;
using System.Linq;

namespace BluOs {
    public class BluOsDevice {
        // A delegate type for hooking up change notifications.
        public delegate void AnalogSignalDelegate(ushort value);
        /// <summary>
        /// The Join variants carry a one-based row number for the main list or the context menu,
        /// because every list-filling loop here counts its row from 1.
        /// </summary>
        public delegate void AnalogJoinDelegate(ushort join, ushort value);
        public delegate void DigitalSignalDelegate(ushort state);
        public delegate void DigitalJoinDelegate(ushort join, ushort state);
        public delegate void SerialSignalDelegate(SimplSharpString text);
        public delegate void SerialJoinDelegate(ushort join, SimplSharpString text);

        // ANSI escape sequence codes for console printing
        public const string ColorBlack = "\u001B[30;1m";
        public const string ColorRed = "\u001B[31;1m";
        public const string ColorGreen = "\u001B[32;1m";
        public const string ColorYellow = "\u001B[33;1m";
        public const string ColorBlue = "\u001B[34;1m";
        public const string ColorMagenta = "\u001B[35;1m";
        public const string ColorCyan = "\u001B[36;1m";
        public const string ColorWhite = "\u001B[37;1m";
        public const string ColorReset = "\u001B[0m";
        public const string ConsoleClear = "\u001B[2J";

        // Constants
        public const ushort Show = 1;
        /// <summary>
        /// These are passed as ushort values to every Digital visibility delegate, so a UI signal
        /// reads 1 for visible and 0 for hidden.
        /// </summary>
        public const ushort Hide = 0;

        // Main List Navigation
        public const ushort NavBrowse = 0;
        /// <summary>
        /// These values are the only ones stored in _currentNavSelection and sent through
        /// SetNavigationSelectionFeedback. Each dispatch switch below handles exactly these three.
        /// </summary>
        public const ushort NavPresets = 1;
        public const ushort NavQueue = 2;
        /// <summary>
        /// These are sent through SetMainListItemType. Preset and queue rows are forced to Text,
        /// and the queue row that is now playing is switched to Track.
        /// </summary>
        public const ushort ListItemTypeLink = 0;
        public const ushort ListItemTypeAudio = 1;
        public const ushort ListItemTypeArtist = 2;
        public const ushort ListItemTypeComposer = 3;
        public const ushort ListItemTypeAlbum = 4;
        public const ushort ListItemTypePlaylist = 5;
        public const ushort ListItemTypeTrack = 6;
        public const ushort ListItemTypeText = 7;
        public const ushort ListItemTypeSection = 8;
        public const ushort ListItemTypeFolder = 9;

        // Fields
        private bool _debug;
        /// <summary>
        /// Every request path is appended to this value. Image paths that do not contain "http" are
        /// also prefixed with it to make them full URLs.
        /// </summary>
        private string _deviceAddress = string.Empty;
        private readonly HttpComm _httpComm;
        /// <summary>
        /// Keyed by the service name from /Services, plus a "Spotify" entry built from the initial
        /// browse. Status polls look up the device's &lt;service&gt; value here, and queue rows use
        /// it to find their icon.
        /// </summary>
        private readonly Dictionary<string, Service> _services;
        private CTimer _pollTimer;
        /// <summary>
        /// This name prefixes console and error-log lines and is passed to HttpComm when debugging
        /// is turned on, so set it before DebugOn.
        /// </summary>
        public string SymbolName = string.Empty;
        /// <summary>
        /// Set only by the first successful initial browse. Until then NavigationSelect re-requests
        /// setup data instead of switching views.
        /// </summary>
        private bool _initialized;

        // Navigation
        private ushort _currentNavSelection;

        // Browse
        private BrowseContext _browseContext;
        /// <summary>
        /// Each entry holds a browse URL relative to DeviceAddress and the page start to restore.
        /// The bottom entry is always /Browse at 0 after init or BrowseHome, so a Count above 1
        /// means there is a level to go back to.
        /// </summary>
        private readonly Stack<BrowseHistoryItem> _browseHistory;
        /// <summary>
        /// For the browse view this is built from a context-menu response. For the queue view it is
        /// the fixed three-entry list from BrowseContext.QueueContextMenu, whose order matches the
        /// 1/2/3 cases in ContextMenuItemSelect.
        /// </summary>
        private BrowseContext _contextMenuResults;
        public string SearchText = string.Empty;

        // Now Playing Context
        private Service _currentService;
        /// <summary>
        /// 1 means play or stream, 0 means pause or stop, and 2 means connecting. PlayPause sends
        /// nothing while the value is 2.
        /// </summary>
        private ushort _playing;
        /// <summary>
        /// The last shuffle value reported by /Status. Shuffle chooses the opposite state from it,
        /// so a toggle takes effect in the UI only after the next poll reports it.
        /// </summary>
        private ushort _shuffleMode;
        /// <summary>
        /// The last repeat value reported by /Status (0, 1 or 2). Repeat picks the next state in
        /// the cycle from this cached value.
        /// </summary>
        private ushort _repeatMode;
        private string _title1;
        private string _title2;
        private string _title3;
        /// <summary>
        /// This holds the raw value from the device, not the prefixed URL, so each poll compares
        /// like with like. The station-image logic also compares against it.
        /// </summary>
        private string _statusImageUrl;
        private string _stationImageUrl;
        private ushort _trackTotalTime;
        private ushort _trackCurrentTime;
        /// <summary>
        /// Cached so that SetSkipCountText fires only when the count attribute of the skip action
        /// changes.
        /// </summary>
        private string _skipCountText;
        /// <summary>
        /// Recomputed on every status poll before UpdateTransportsVisibility runs, which reads it
        /// to decide the transport buttons for cloud services.
        /// </summary>
        private bool _streamUrlPresent;
        /// <summary>
        /// The device's raw volume, 0 to 100. Feedback is scaled from this value, and it is
        /// compared against both status polls and /Volume responses.
        /// </summary>
        private ushort _volume;
        private string _serviceIconUrl;

        // Preset Context
        private PresetsContext _presetsContext;

        // Queue Context
        private QueueContext _queueContext;

        /// <summary>
        /// Set this before StartPolling, because every URL is built from it. Setting it also
        /// replaces the queue context, so paging and now-playing state from an earlier address are
        /// dropped.
        /// </summary>
        public string DeviceAddress {
            get { return _deviceAddress; }
            set {
                _deviceAddress = value;
                _queueContext = new QueueContext();
            }
        }

        /// <summary>
        /// A nonzero value turns on local console output and also HttpComm debugging, labelled with
        /// SymbolName. Zero clears only the local flag.
        /// </summary>
        public ushort DebugOn {
            set {
                if (value > 0) {
                    _debug = true;
                    _httpComm.TurnDebugOn(SymbolName);
                    Debug(ColorBlue, "Debugging Enabled");
                } else {
                    _debug = false;
                }
            }
        }

        /// <summary>
        /// Builds empty contexts and a blank service so the status and list code can read them
        /// before any response arrives. It also subscribes to HttpComm errors so that failed
        /// requests reach OnHttpError.
        /// </summary>
        public BluOsDevice() {
            // Default Values
            _httpComm = new HttpComm();
            _httpComm.ErrorEvent += OnHttpError;
            _services = new Dictionary<string, Service>();

            _browseContext = new BrowseContext();
            _presetsContext = new PresetsContext();
            _queueContext = new QueueContext();
            // The 100 is only the stack's starting capacity; the history can grow beyond it.
            _browseHistory = new Stack<BrowseHistoryItem>(100);
            _currentService = new Service();

            _currentNavSelection = NavBrowse;
            _playing = 0;
            _shuffleMode = 0;
            _repeatMode = 0;
            _title1 = string.Empty;
            _title2 = string.Empty;
            _title3 = string.Empty;
            _statusImageUrl = string.Empty;
            _stationImageUrl = string.Empty;
            _trackTotalTime = 0;
            _trackCurrentTime = 0;
            _serviceIconUrl = string.Empty;
        }

        /// <summary>
        /// Joins all message parts into one console line, tagged with SymbolName and wrapped in the
        /// given color and a reset code. It prints nothing unless DebugOn has enabled it.
        /// </summary>
        private void Debug(string color, params string[] messages) {
            if (_debug) {
                string concatenatedMessages = messages.Aggregate(string.Empty, (current, s) => current + s);
                CrestronConsole.PrintLine("BluOS " + SymbolName + ": " + color + concatenatedMessages + ColorReset);
            }
        }

        /// <summary>
        /// The three setup requests are sent in this order. Each response goes to its own parser,
        /// which fills services, sets volume visibility and performs the first browse plus name
        /// lookup. Calling this again (as ErrorOk does) re-sends them but never creates a second
        /// timer.
        /// </summary>
        public void StartPolling() {
            // Create Services Context First
            _httpComm.Get(DeviceAddress + "/Services", ParseServicesResponse);
            // Retrieve audio modes
            _httpComm.Get(DeviceAddress + "/SyncStatus", ParseAudiomodesResponse);
            // Get the initial browse context
            _httpComm.Get(DeviceAddress + "/Browse", ParseInitialBrowseResponse);
            // Refresh Current Nav Selection
            switch (_currentNavSelection) {
                // Only presets and queue are re-fetched here. The browse view keeps its last
                // context, and before initialization NavigationSelect just repeats the setup
                // requests.
                case NavPresets:
                case NavQueue: {
                    NavigationSelect(_currentNavSelection);
                    break;
                }
            }
            // Start Polling
            if (_pollTimer == null) {
                Debug(ColorYellow, "Starting Status Polling");
                // The first status request fires after 1000 ms and then every 1000 ms, each one
                // handled by ParseStatusResponse.
                _pollTimer = new CTimer(PollStatusCallback, null, 1000, 1000);
            }
        }

        /// <summary>
        /// Stopping and disposing the timer, then nulling it, is what lets a later StartPolling
        /// create a fresh timer.
        /// </summary>
        public void StopPolling() {
            if (_pollTimer != null) {
                _pollTimer.Stop();
                _pollTimer.Dispose();
                _pollTimer = null;
                Debug(ColorYellow, "Status Polling Stopped");
            }
        }

        /// <summary>
        /// This is the timer callback; the state object is ignored. It uses GetStatus rather than
        /// Get, and the response goes to ParseStatusResponse.
        /// </summary>
        public void PollStatusCallback(object o) {
            _httpComm.GetStatus(DeviceAddress + "/Status", ParseStatusResponse);
        }

        /// <summary>
        /// Adds each named service once. Later calls leave existing Service objects in place, so
        /// action URLs stored on them by UpdateTransportsVisibility survive a restart of polling.
        /// </summary>
        private void ParseServicesResponse(XElement responseData) {
            // Basic error check
            if (responseData.Name == "error") {
                RaiseErrorEvent(responseData, "Services");
                return;
            }

            // Parse the Services
            foreach (XElement s in responseData.Elements("service")) {
                // Exclude "Alarms"
                if (!_services.ContainsKey(s.Attribute("name").Value) && s.Attribute("name").Value != "Alarms") {
                    _services.Add(s.Attribute("name").Value, new Service(s));
                    Debug(ColorCyan, ">>>>> Service Added: ", s.Attribute("name").Value);
                }
            }
        }

        /// <summary>
        /// Reads the /SyncStatus volume attribute. "-1" means the player has a fixed volume and
        /// hides the volume control. A missing attribute also hides it; any other value shows it.
        /// </summary>
        private void ParseAudiomodesResponse(XElement responseData) {
            // Basic error check
            if (responseData.Name == "error") {
                RaiseErrorEvent(responseData, "Audiomodes");
                return;
            }

            if (responseData.Attribute("volume") != null) {
                if (responseData.Attribute("volume").Value == "-1") {
                    SetVolumeVisibility(Hide);
                } else {
                    SetVolumeVisibility(Show);
                }
            } else {
                Debug(ColorRed, ">>>>> AudioModes: Did not return a volume attribute to determine fixed versus variable");
                SetVolumeVisibility(Hide);
            }
        }

        /// <summary>
        /// Runs on every StartPolling and on pre-init NavigationSelect calls. Only the first
        /// successful run builds the browse view; later runs just add Spotify if it is still
        /// missing and refresh the player name.
        /// </summary>
        private void ParseInitialBrowseResponse(XElement responseData) {
            // Basic error check
            if (responseData.Name == "error") {
                RaiseErrorEvent(responseData, "Initial Browse");
                return;
            }

            // Create the Spotify Special Case Service
            if (!_services.ContainsKey("Spotify")) {
                foreach (XElement e in responseData.Elements("item")) {
                    if (e.Attribute("text").Value == "Spotify") {
                        var spotifyService = new Service();
                        spotifyService.Name = "Spotify";
                        spotifyService.DisplayName = "Spotify";
                        spotifyService.Icon = e.Attribute("image").Value;
                        spotifyService.Type = ServiceType.AudioInputs;
                        _services.Add("Spotify", spotifyService);
                        Debug(ColorGreen, ">>>>> Added Spotify Service");
                        break;
                    }
                }
            }

            // Process the initial browse context
            if (!_initialized) {
                _initialized = true;
                // Update the browse context
                _browseContext = new BrowseContext(responseData);
                _browseContext.SetEndpoints(0);
                // Reset the browse history
                _browseHistory.Clear();
                _browseHistory.Push(new BrowseHistoryItem("/Browse", 0));
                // Set Back Button Off and select Browse as default list on main page load
                SetListBackButtonVisibility(Hide);
                NavigationSelect(NavBrowse);
            }
            // Get the Device Name
            _httpComm.Get(DeviceAddress + "/Name", ParseNameResponse);
        }

        private void ParseNameResponse(XElement responseData) {
            // Basic error check
            if (responseData.Name == "error") {
                RaiseErrorEvent(responseData, "Name");
                return;
            }

            Debug(ColorMagenta, ">>>>> Device Name: " + responseData.Value);
            SetPlayerNameFeedback(responseData.Value);
        }

        /// <summary>
        /// Runs once per poll. Every section compares the new value with its cached field and calls
        /// the delegate only on change, except track-length visibility, which is hidden on every
        /// poll without a totlen. A parse exception ends that poll's remaining updates.
        /// </summary>
        private void ParseStatusResponse(XElement responseData) {
            // Basic error check
            if (responseData.Name == "error") {
                RaiseErrorEvent(responseData, "Status");
                return;
            }

            try {
                // Service Change?
                if (responseData.Element("service") != null) {
                    string serviceKey = responseData.Element("service").Value;
                    // Special Case to detect Spotify input
                    if (serviceKey == "Capture") {
                        if (responseData.Element("streamUrl") != null) {
                            if (responseData.Element("streamUrl").Value.Contains("spotify")) {
                                serviceKey = "Spotify";
                            }
                        }
                    }
                    // Check for a Service Key change
                    if (_currentService.Name != serviceKey) {
                        if (!_services.ContainsKey(serviceKey)) {
                            Debug(ColorRed, "ParseStatusResponse() Received Unknown Service in Response Data");
                            return;
                        }
                        _currentService = _services[serviceKey];
                        SetServiceNameFeedback(_currentService.DisplayName);
                    }
                } else {
                    // No <service> element means nothing is selected. The blank service is
                    // restored, so its Name compares equal to String.Empty and the station image
                    // falls back to cleared.
                    if (_currentService.Name != String.Empty) {
                        _currentService = new Service();
                        SetServiceNameFeedback(String.Empty);
                    }
                }

                // Update stream presence indicator
                _streamUrlPresent = responseData.Element("streamUrl") != null;

                // Turn transport buttons off and on based on service and actions
                UpdateTransportsVisibility(responseData.Element("actions"));

                // Play State
                if (responseData.Element("state") != null) {
                    // States other than these five leave _playing and the play button mode
                    // unchanged.
                    switch (responseData.Element("state").Value) {
                        case "play":
                        case "stream": {
                            if (_playing != 1) {
                                _playing = 1;
                                SetPlayButtonMode(_playing);
                            }
                            break;
                        }
                        case "pause":
                        case "stop": {
                            if (_playing != 0) {
                                _playing = 0;
                                SetPlayButtonMode(_playing);
                            }
                            break;
                        }
                        case "connecting": {
                            if (_playing != 2) {
                                _playing = 2;
                                SetPlayButtonMode(_playing);
                            }
                            break;
                        }
                    }
                } else {
                    Debug(ColorRed, "!!!! ParseStatusResponse(): <state> Element missing !!!!");
                }

                // Shuffle State
                if (responseData.Element("shuffle") != null) {
                    // ushort.Parse throws on a non-numeric or negative value. The catch at the end
                    // of this method turns that into a debug line and drops the rest of this poll.
                    if (_shuffleMode != ushort.Parse(responseData.Element("shuffle").Value)) {
                        _shuffleMode = ushort.Parse(responseData.Element("shuffle").Value);
                        SetShuffleMode(_shuffleMode);
                    }
                } else {
                    Debug(ColorRed, "!!!! ParseStatusResponse(): <shuffle> Element missing !!!!");
                }

                // Repeat State
                if (responseData.Element("repeat") != null) {
                    if (_repeatMode != ushort.Parse(responseData.Element("repeat").Value)) {
                        _repeatMode = ushort.Parse(responseData.Element("repeat").Value);
                        SetRepeatMode(_repeatMode);
                    }
                } else {
                    Debug(ColorRed, "!!!! ParseStatusResponse(): <repeat> Element missing !!!!");
                }

                // Title1
                if (responseData.Element("title1") != null) {
                    if (_title1 != responseData.Element("title1").Value) {
                        _title1 = responseData.Element("title1").Value;
                        SetTitle1TextFeedback(_title1);
                    }
                } else {
                    if (_title1 != string.Empty) {
                        _title1 = string.Empty;
                        SetTitle1TextFeedback(_title1);
                    }
                }

                // Title2
                if (responseData.Element("title2") != null) {
                    if (_title2 != responseData.Element("title2").Value) {
                        _title2 = responseData.Element("title2").Value;
                        SetTitle2TextFeedback(_title2);
                    }
                } else {
                    if (_title2 != string.Empty) {
                        _title2 = string.Empty;
                        SetTitle2TextFeedback(_title2);
                    }
                }

                // Title3
                if (responseData.Element("title3") != null) {
                    if (_title3 != responseData.Element("title3").Value) {
                        _title3 = responseData.Element("title3").Value;
                        // The cache stores the text after the bullet is replaced with a hyphen,
                        // and that is also the value sent to the UI.
                        _title3 = _title3.Replace('•', '-');
                        SetTitle3TextFeedback(_title3);
                    }
                } else {
                    if (_title3 != string.Empty) {
                        _title3 = string.Empty;
                        SetTitle3TextFeedback(_title3);
                    }
                }

                // Status Image URL
                if (responseData.Element("image") != null) {
                    if (_statusImageUrl != responseData.Element("image").Value) {
                        _statusImageUrl = responseData.Element("image").Value;
                        if (_statusImageUrl.Contains("http")) {
                            SetStatusImageUrl(_statusImageUrl);
                        } else {
                            SetStatusImageUrl(DeviceAddress + _statusImageUrl);
                        }
                    }
                } else if (responseData.Element("currentImage") != null) { // could be CurrentImage on older firmware
                    if (_statusImageUrl != responseData.Element("currentImage").Value) {
                        _statusImageUrl = responseData.Element("currentImage").Value;
                        if (_statusImageUrl.Contains("http")) {
                            SetStatusImageUrl(_statusImageUrl);
                        } else {
                            SetStatusImageUrl(DeviceAddress + _statusImageUrl);
                        }
                    }
                } else {
                    if (_statusImageUrl != string.Empty) {
                        _statusImageUrl = string.Empty;
                        SetStatusImageUrl(_statusImageUrl);
                    }
                }

                // Station Image URL
                if (responseData.Element("stationImage") != null) {
                    if (_stationImageUrl != responseData.Element("stationImage").Value) {
                        // kludge for some devices that present the station image, but our status image is empty, last known good status image, or the service icon
                        if (responseData.Element("stationImage").Value != _statusImageUrl) {
                            _stationImageUrl = responseData.Element("stationImage").Value;
                            if (_stationImageUrl.Contains("http")) {
                                SetStationImageUrl(_stationImageUrl);
                            } else {
                                SetStationImageUrl(DeviceAddress + _stationImageUrl);
                            }
                        } else {
                            // The service icon is always treated as relative and prefixed with
                            // DeviceAddress. The cache stores the unprefixed icon so the
                            // comparison matches on later polls.
                            if (_stationImageUrl != _currentService.Icon) {
                                _stationImageUrl = _currentService.Icon;
                                SetStationImageUrl(DeviceAddress + _currentService.Icon);
                            }
                        }
                    }
                } else {
                    // With no stationImage element, a blank service clears the tile. Otherwise the
                    // tile shows the service icon, sent only when it differs from the cached
                    // value.
                    if (_currentService.Name == string.Empty) {
                        if (_stationImageUrl != string.Empty) {
                            _stationImageUrl = string.Empty;
                            SetStationImageUrl(_stationImageUrl);
                        }
                    } else {
                        if (_stationImageUrl != _currentService.Icon) {
                            _stationImageUrl = _currentService.Icon;
                            SetStationImageUrl(DeviceAddress + _currentService.Icon);
                        }
                    }

                }

                // Track Length
                if (responseData.Element("totlen") != null) {
                    // Only the whole-seconds part before the dot is used. For example "245.7"
                    // gives 245, which splits into 4 minutes and 5 seconds; since 5 is below 10 it
                    // is padded, giving "4:05".
                    ushort totalTime = ushort.Parse(responseData.Element("totlen").Value.Split('.')[0]);
                    if (_trackTotalTime != totalTime) {
                        _trackTotalTime = totalTime;
                        int minutes = _trackTotalTime / 60;
                        int seconds = _trackTotalTime % 60;
                        if (seconds < 10) {
                            SetTrackTotalTimeText(minutes + ":0" + seconds);
                        } else {
                            SetTrackTotalTimeText(minutes + ":" + seconds);
                        }
                    }
                    // Elapsed Time (needs track length)
                    if (responseData.Element("secs") != null) {
                        // Elapsed time is read only when a track length exists. Track-length
                        // visibility is shown only on a change in elapsed seconds, while a missing
                        // totlen hides it on every poll.
                        ushort elapsedTime = ushort.Parse(responseData.Element("secs").Value);
                        if (_trackCurrentTime != elapsedTime) {
                            SetTrackLengthVisibility(Show);
                            _trackCurrentTime = elapsedTime;
                            int minutes = _trackCurrentTime / 60;
                            int seconds = _trackCurrentTime % 60;
                            if (seconds < 10) {
                                SetTrackCurrentTimeText(minutes + ":0" + seconds);
                            } else {
                                SetTrackCurrentTimeText(minutes + ":" + seconds);
                            }
                            // Update Progress feedback
                            SetTrackProgressFeedback((ushort)(_trackTotalTime > 0 ? (_trackCurrentTime * 65535) / _trackTotalTime : 0));
                        }
                    }
                } else {
                    SetTrackLengthVisibility(Hide);
                }

                // Volume
                if (responseData.Element("volume") != null) {
                    short rawVolume = short.Parse(responseData.Element("volume").Value);
                    // A negative raw volume marks a fixed-volume player, and no feedback is sent
                    // for it.
                    if (rawVolume >= 0) {
                        if (_volume != ushort.Parse(responseData.Element("volume").Value)) {
                            _volume = ushort.Parse(responseData.Element("volume").Value);
                            // Maps 0–100 onto the analog range by multiplying by 65536 and
                            // dividing by 101. For example 50 gives 3276800 / 101 = 32443, and 100
                            // gives 64887.
                            SetVolumeFeedback((ushort)((65536 * _volume) / 101));
                        }
                    } else {
                        // Volume fixed
                    }
                }

                // Currently Playing Track
                if (responseData.Element("song") != null) {
                    // <song> is zero-based, so 4 becomes NowPlayingIndex 5. This matches the
                    // one-based test in UpdateQueueItems, and the highlight is redrawn only when
                    // the index changes.
                    int songIndex = int.Parse(responseData.Element("song").Value) + 1; // zero based
                    if (_queueContext.NowPlayingIndex != songIndex) {
                        _queueContext.NowPlayingIndex = songIndex;
                        UpdateQueueCurrentTrack();
                    }
                }
            }
            catch (Exception ex) {
                Debug("ParseStatusResponse()", ex.ToString());
            }
        }

        /// <summary>
        /// Used for every forward browse, search and home request. The new level always opens at
        /// item 0, then the header and rows are redrawn from it.
        /// </summary>
        private void ParseBrowseResponse(XElement responseData) {
            // Basic error check
            if (responseData.Name == "error") {
                RaiseErrorEvent(responseData, "Browse");
                return;
            }
            Debug(ColorYellow, responseData.ToString());
            _browseContext = new BrowseContext(responseData);
            _browseContext.SetEndpoints(0);
            UpdateBrowseContextHeader();
            UpdateBrowseItems();
        }

        /// <summary>
        /// Used only by BrowseBack after it pops a level. The page start is taken from the history
        /// entry now on top, which paging calls keep updated, so the user returns to the page they
        /// left.
        /// </summary>
        private void ParseBrowseBackResponse(XElement responseData) {
            // Basic error check
            if (responseData.Name == "error") {
                RaiseErrorEvent(responseData, "Browse");
                return;
            }
            Debug(ColorYellow, responseData.ToString());
            _browseContext = new BrowseContext(responseData);
            _browseContext.SetEndpoints(_browseHistory.Peek().Start);
            UpdateBrowseContextHeader();
            UpdateBrowseItems();
        }

        /// <summary>
        /// Presets are a single page, so the browse header icon, back, next, search and play-all
        /// are hidden. Each row is reset to plain text with no second line or context menu before
        /// UpdatePresetsItems fills names and images.
        /// </summary>
        private void ParsePresetsResponse(XElement responseData) {
            // Basic error check
            if (responseData.Name == "error") {
                RaiseErrorEvent(responseData, "Presets");
                return;
            }
            Debug(ColorCyan, responseData.ToString());
            _presetsContext = new PresetsContext(responseData);
            SetBrowseServiceIconVisibility(Hide);
            SetListBackButtonVisibility(Hide);
            SetListNextButtonVisibility(Hide);
            SetSearchButtonVisibility(Hide);
            SetPlayAllButtonVisiblity(Hide);
            for (ushort i = 1; i <= _presetsContext.Items.Count; i++) {
                SetMainListItemType(i, ListItemTypeText);
                SetMainListItemText2(i, String.Empty);
                SetMainListItemContextMenuVisibility(i, Hide);
            }
            SetMainListTitle("Presets");
            UpdatePresetsItems();
        }

        /// <summary>
        /// Handles the first length query when the queue opens and the query after Clear. The
        /// length and page endpoints are recomputed from the response, then that window is
        /// requested from /Playlist.
        /// </summary>
        private void ParseQueueLengthResponse(XElement responseData) {
            // Basic error check
            if (responseData.Name == "error") {
                RaiseErrorEvent(responseData, "Queue Length");
                return;
            }
            Debug(ColorBlack, responseData.ToString());
            _queueContext.UpdateLengthAndEndpoints(responseData);
            _httpComm.Get(DeviceAddress + "/Playlist?start=" + _queueContext.Start + "&end=" + _queueContext.End, ParseQueueSectionResponse);
        }

        /// <summary>
        /// Handles the length query after a Delete. Only the length is refreshed, so the same Start
        /// and End window is requested again and the user stays on the current page.
        /// </summary>
        private void ParseQueueUpdateResponse(XElement responseData) {
            // Basic error check
            if (responseData.Name == "error") {
                RaiseErrorEvent(responseData, "Queue Update");
                return;
            }
            Debug(ColorBlack, responseData.ToString());
            _queueContext.UpdateLengthOnly(responseData);
            _httpComm.Get(DeviceAddress + "/Playlist?start=" + _queueContext.Start + "&end=" + _queueContext.End, ParseQueueSectionResponse);
        }

        private void ParseQueueSectionResponse(XElement responseData) {
            // Basic error check
            if (responseData.Name == "error") {
                RaiseErrorEvent(responseData, "Queue Section");
                return;
            }
            Debug(ColorWhite, responseData.ToString());
            _queueContext.PopulateData(responseData);
            if (_queueContext.Length == 0) {
                SetMainListTitle("Queue (Empty)");
            } else {
                // Shows one-based bounds. For example Start 0, End 29 and Length 120 give "Queue
                // (1-30 of 120)".
                SetMainListTitle("Queue (" + (_queueContext.Start + 1) + "-" + (_queueContext.End + 1) + " of " + _queueContext.Length + ")");
            }
            SetBrowseServiceIconVisibility(Hide);
            SetSearchButtonVisibility(Hide);
            SetPlayAllButtonVisiblity(Hide);
            for (ushort i = 1; i <= _queueContext.Items.Count; i++) {
                SetMainListItemType(i, ListItemTypeText);
                SetMainListItemContextMenuVisibility(i, Show);
            }
            UpdateQueueItems();
        }

        /// <summary>
        /// Row texts are filled from row 1 and the list size is set last, so the menu shows exactly
        /// the items this response returned.
        /// </summary>
        private void ParseContextMenuResponse(XElement responseData) {
            // Basic error check
            if (responseData.Name == "error") {
                    RaiseErrorEvent(responseData, "Context Menu");
                    return;
            }
            Debug(ColorBlack, responseData.ToString());
            _contextMenuResults = new BrowseContext(responseData);
            _contextMenuResults.SetEndpoints(0);
            // Set feedback strings and list size
            ushort i = 1;
            foreach (BrowseItem b in _contextMenuResults.Items) {
                SetContextMenuItemText(i, b.Text1);
                i++;
            }
            SetContextMenuListSize((ushort)_contextMenuResults.Items.Count);
        }

        /// <summary>
        /// The /Volume reply body is the new level. It uses the same scaling and change check as
        /// the status poll, so the two sources never both send the same value.
        /// </summary>
        private void ParseVolumeResponse(XElement responseData) {
            // Basic error check
            if (responseData.Name == "error") {
                RaiseErrorEvent(responseData, "Volume");
                return;
            }
            if (_volume != ushort.Parse(responseData.Value)) {
                _volume = ushort.Parse(responseData.Value);
                SetVolumeFeedback((ushort)((65536 * _volume) / 101));
            }
        }

        /// <summary>
        /// Before initialization the selection is not stored or shown; the setup requests are
        /// re-sent instead. After initialization, browse redraws from the cached context, while
        /// presets and queue are fetched fresh each time.
        /// </summary>
        public void NavigationSelect(ushort selection) {
            // Before initialization don't query the endpoint
            if (!_initialized) {
                _httpComm.Get(DeviceAddress + "/Services", ParseServicesResponse);
                _httpComm.Get(DeviceAddress + "/Browse", ParseInitialBrowseResponse);
                return;
            }
            _currentNavSelection = selection;
            SetNavigationSelectionFeedback(_currentNavSelection);
            switch (_currentNavSelection) {
                case NavBrowse: {
                    // A browse() has already been done so update the view with the last known BrowseContext
                    UpdateBrowseContextHeader();
                    UpdateBrowseItems();
                    break;
                }
                case NavPresets: {
                    _httpComm.Get(DeviceAddress + "/Presets", ParsePresetsResponse);
                    break;
                }
                case NavQueue: {
                    // First query for the current length
                    _httpComm.Get(DeviceAddress + "/Playlist?length=1", ParseQueueLengthResponse);
                    break;
                }
            }
        }

        /// <summary>
        /// The join is the one-based row pressed on the shared list. Its meaning depends on which
        /// view is showing.
        /// </summary>
        public void MainListItemSelect(ushort join) {
            switch (_currentNavSelection) {
                case NavBrowse: {
                    BrowseItemSelect(join);
                    break;
                }
                case NavPresets: {
                    PresetItemSelect(join);
                    break;
                }
                case NavQueue: {
                    QueueItemSelect(join);
                    break;
                }
            }
        }

        /// <summary>
        /// Browse rows index into the full item list, so the page start is added. Queue rows index
        /// into the current page's items, which is why ContextIndex stores the page-relative index.
        /// </summary>
        public void MainListItemContextSelect(ushort join) {
            int joinIndex = join - 1;
            switch (_currentNavSelection) {
                case NavBrowse: {
                    if (_browseContext.Items[joinIndex + _browseContext.Start].ContextMenuKey != null) {
                        SetContextMenuVisibility(Show);
                        // The menu is shown before the request is sent, and its rows are filled
                        // when ParseContextMenuResponse arrives.
                        _httpComm.Get(DeviceAddress + "/Browse?key=" + _browseContext.Items[joinIndex + _browseContext.Start].ContextMenuKey, ParseContextMenuResponse);
                    }
                    break;
                }
                case NavQueue: {
                    _queueContext.ContextIndex = joinIndex;
                    _contextMenuResults = BrowseContext.QueueContextMenu();
                    SetContextMenuItemText(1, _contextMenuResults.Items[0].Text1);
                    SetContextMenuItemText(2, _contextMenuResults.Items[1].Text1);
                    SetContextMenuItemText(3, _contextMenuResults.Items[2].Text1);
                    SetContextMenuListSize(3);
                    SetContextMenuVisibility(Show);
                    break;
                }
                case NavPresets: {
                    // Nothing
                    break;
                }
            }
        }

        /// <summary>
        /// Plays the row's own auto-play URL. The row is offset by the page start, as in the other
        /// browse selections; rows without that URL do nothing.
        /// </summary>
        public void MainListItemPlayAll(ushort join) {
            int joinIndex = join - 1 + _browseContext.Start;
            if (_browseContext.Items[joinIndex].AutoPlayUrl != null) {
                _httpComm.Get(DeviceAddress + _browseContext.Items[joinIndex].AutoPlayUrl, null);
            }
        }

        /// <summary>
        /// Presets are never paged, so next does nothing there.
        /// </summary>
        public void ListNext() {
            switch (_currentNavSelection) {
                case NavBrowse: {
                    BrowseNext();
                    break;
                }
                case NavQueue: {
                    QueueNext();
                    break;
                }
                case NavPresets: {
                    // Nothing to do
                    break;
                }
            }
        }

        /// <summary>
        /// Presets are never paged, so back does nothing there.
        /// </summary>
        public void ListBack() {
            switch (_currentNavSelection) {
                case NavBrowse: {
                    BrowseBack();
                    break;
                }
                case NavQueue: {
                    QueueBack();
                    break;
                }
                case NavPresets: {
                    // Nothing to do
                    break;
                }
            }
        }

        /// <summary>
        /// Resets the history to the single root entry and loads /Browse, so the back button is
        /// hidden until a new level is entered.
        /// </summary>
        public void BrowseHome() {
            _browseHistory.Clear();
            _browseHistory.Push(new BrowseHistoryItem("/Browse", 0));
            _httpComm.Get(DeviceAddress + "/Browse", ParseBrowseResponse);
            SetListBackButtonVisibility(Hide);
        }

        /// <summary>
        /// Rows beyond the loaded items are ignored. Otherwise the first URL the item has wins: a
        /// browse key drills down and records the current page start, then a play URL, then an
        /// action URL, and the last two are sent without a response handler.
        /// </summary>
        private void BrowseItemSelect(ushort join) {
            // Sanity check, sometimes feedback updates from the device aren't quite up to speed
            int selection = join - 1 + _browseContext.Start;
            if (selection >= _browseContext.Items.Count) {
                return;
            }
            if (_browseContext.Items[selection].BrowseKey != null) {
                _browseHistory.Push(new BrowseHistoryItem("/Browse?key=" + _browseContext.Items[selection].BrowseKey, _browseContext.Start));
                _httpComm.Get(DeviceAddress + "/Browse?key=" + _browseContext.Items[selection].BrowseKey, ParseBrowseResponse);
                return;
            }
            if (_browseContext.Items[selection].PlayUrl != null) {
                _httpComm.Get(DeviceAddress + _browseContext.Items[selection].PlayUrl, null);
                return;
            }
            if (_browseContext.Items[selection].ActionUrl != null) {
                _httpComm.Get(DeviceAddress + _browseContext.Items[selection].ActionUrl, null);
            }
        }

        /// <summary>
        /// On the first page the current level is popped and the parent is reloaded through
        /// ParseBrowseBackResponse. On a later page it pages back locally and saves the new start
        /// in the top history entry.
        /// </summary>
        private void BrowseBack() {
            if (_browseContext.Start == 0) {
                _browseHistory.Pop();
                _httpComm.Get(DeviceAddress + _browseHistory.Peek().Url, ParseBrowseBackResponse);
            } else {
                _browseContext.PrevPage();
                _browseHistory.Peek().Start = _browseContext.Start;
                UpdateBrowseContextHeader();
                UpdateBrowseItems();
            }
        }

        /// <summary>
        /// When the device supplies a next key, it is followed as a new history level even if
        /// loaded items remain past End. Otherwise it pages forward locally and saves the new
        /// start.
        /// </summary>
        private void BrowseNext() {
            if (_browseContext.NextKey != null) {
                _browseHistory.Push(new BrowseHistoryItem("/Browse?key=" + _browseContext.NextKey, _browseContext.Start));
                _httpComm.Get(DeviceAddress + "/Browse?key=" + _browseContext.NextKey, ParseBrowseResponse);
            } else {
                _browseContext.NextPage();
                _browseHistory.Peek().Start = _browseContext.Start;
                UpdateBrowseContextHeader();
                UpdateBrowseItems();
            }
        }

        /// <summary>
        /// Does nothing unless the current context offers a search key. The search text is
        /// URL-escaped, and the exact request URL is pushed so back can reload those results.
        /// </summary>
        public void Search() {
            if (_browseContext.SearchKey != null) {
                _browseHistory.Push(new BrowseHistoryItem("/Browse?key=" + _browseContext.SearchKey + "&q=" + Uri.EscapeDataString(SearchText), _browseContext.Start));
                _httpComm.Get(DeviceAddress + "/Browse?key=" + _browseContext.SearchKey + "&q=" + Uri.EscapeDataString(SearchText), ParseBrowseResponse);
            }
        }

        /// <summary>
        /// The icon is updated only when the context's icon differs from the cached URL; a null
        /// icon hides the image. Title, search, back, next and play-all visibility are set from the
        /// context on every call.
        /// </summary>
        private void UpdateBrowseContextHeader() {
            if (_serviceIconUrl != _browseContext.ServiceIcon) {
                if (_browseContext.ServiceIcon != null) {
                    if (_browseContext.ServiceIcon.Contains("http")) {
                        _serviceIconUrl = _browseContext.ServiceIcon;
                        SetBrowseServiceIconUrl(_serviceIconUrl);
                    } else {
                        _serviceIconUrl = DeviceAddress + _browseContext.ServiceIcon;
                        SetBrowseServiceIconUrl(_serviceIconUrl);
                    }
                    SetBrowseServiceIconVisibility(Show);
                } else {
                    // Turn the imagery off
                    SetBrowseServiceIconVisibility(Hide);
                }
            }
            SetMainListTitle(_browseContext.ServiceName ?? string.Empty);
            SetSearchButtonVisibility(_browseContext.SearchKey != null ? Show : Hide);
            SetListBackButtonVisibility(_browseHistory.Count > 1 ? Show : Hide);
            SetListNextButtonVisibility(_browseContext.NextKey != null ? Show : Hide);
            SetPlayAllButtonVisiblity(_browseContext.PlayUrl != null ? Show : Hide);
        }

        private void UpdateBrowseItems() {
            ushort j = 1;
            // Rows run from Start to End inclusive, mapped to joins from 1. For example Start 30
            // and End 59 fill joins 1 through 30.
            for (int i = _browseContext.Start; i <= _browseContext.End; i++) {
                SetMainListItemType(j, _browseContext.Items[i].Type);
                if (_browseContext.Items[i].HasImage) {
                    SetMainListItemImageVisibility(j, Show);
                    if (_browseContext.Items[i].Image.Contains("http")) {
                        SetMainListItemImageUrl(j, _browseContext.Items[i].Image);
                    } else {
                        SetMainListItemImageUrl(j, DeviceAddress + _browseContext.Items[i].Image);
                    }
                } else {
                    SetMainListItemImageVisibility(j, Hide);
                }
                SetMainListItemText1(j, _browseContext.Items[i].Text1);
                SetMainListItemText2(j, _browseContext.Items[i].Text2);
                // Context Menu
                SetMainListItemContextMenuVisibility(j, _browseContext.Items[i].ContextMenuState);
                j++;
            }
            // The loop leaves j one past the last row filled, so this gives the row count; an
            // empty range gives 0.
            j--;
            SetMainListSize(j);
            // Scroll Up and Down to force visible redraw of items since total count is the only masked field
            SetMainListScrollToItem(1);
            SetMainListScrollToItem(0);
            // Next button logic: if we have more items to progress through, set visible true, in the case we have more data on the server keep that showing as active
            if (_browseContext.Items.Count > (_browseContext.End + 1)) {
                SetListNextButtonVisibility(Show);
            } else if (_browseContext.NextKey != null) {
                SetListNextButtonVisibility(Show);
            } else {
                SetListNextButtonVisibility(Hide);
            }
            // Back button logic: if we have a start index greater than zero or have a non-structural navigation history as top, we have pages that can be visited
            if (_browseContext.Start > 0) {
                SetListBackButtonVisibility(Show);
            } else if (_browseHistory.Count > 1) {
                SetListBackButtonVisibility(Show);
            } else {
                SetListBackButtonVisibility(Hide);
            }
        }

        /// <summary>
        /// Joins beyond the loaded presets are ignored. Otherwise the preset's id is sent with no
        /// response handler, and the change appears through the next status poll.
        /// </summary>
        private void PresetItemSelect(ushort join) {
            // Sanity check, sometimes feedback updates from the device aren't quite up to speed
            if (join > _presetsContext.Items.Count) {
                return;
            }
            int presetIndex = join - 1;
            _httpComm.Get(DeviceAddress + "/Preset?id=" + _presetsContext.Items[presetIndex].Id, null);
        }

        /// <summary>
        /// Every preset row gets an image, prefixed when it is not already a full URL. The list
        /// size is set from the item count after all rows are filled.
        /// </summary>
        private void UpdatePresetsItems() {
            ushort j = 1;
            foreach (PresetItem p in _presetsContext.Items) {
                if (p.Image.Contains("http")) {
                    SetMainListItemImageUrl(j, p.Image);
                } else {
                    SetMainListItemImageUrl(j, DeviceAddress + p.Image);
                }
                SetMainListItemImageVisibility(j, Show);
                SetMainListItemText1(j, p.Name);
                j++;
            }
            SetMainListSize((ushort)_presetsContext.Items.Count);
        }

        public void NextPreset() {
            // "+" and "-" ask the device for the next or previous preset relative to the one now
            // playing.
            _httpComm.Get(DeviceAddress + "/Preset?id=+", null);
        }

        public void PreviousPreset() {
            _httpComm.Get(DeviceAddress + "/Preset?id=-", null);
        }

        public void PresetRecall(ushort presetNum) {
            // The number is sent as the preset id as it is; no range check is made here.
            _httpComm.Get(DeviceAddress + "/Preset?id=" + presetNum, null);
        }

        /// <summary>
        /// Joins beyond the current page's items are ignored, and items without an id are skipped.
        /// The join is page-relative because queue pages are fetched one window at a time.
        /// </summary>
        private void QueueItemSelect(ushort join) {
            // Sanity check, sometimes feedback updates from the device aren't quite up to speed
            if (join > _queueContext.Items.Count) {
                return;
            }
            int queueIndex = join - 1;
            if (_queueContext.Items[queueIndex].Id != null) {
                _httpComm.Get(DeviceAddress + "/Play?id=" + _queueContext.Items[queueIndex].Id, null);
            }
        }

        /// <summary>
        /// The context moves its own window, and that window is fetched. ParseQueueSectionResponse
        /// then redraws the rows and the back and next buttons.
        /// </summary>
        private void QueueNext() {
            _queueContext.NextPage();
            _httpComm.Get(DeviceAddress + "/Playlist?start=" + _queueContext.Start + "&end=" + _queueContext.End, ParseQueueSectionResponse);
        }

        private void QueueBack() {
            _queueContext.PrevPage();
            _httpComm.Get(DeviceAddress + "/Playlist?start=" + _queueContext.Start + "&end=" + _queueContext.End, ParseQueueSectionResponse);
        }

        private void UpdateQueueItems() {
            ushort j = 1;
            foreach (QueueListItem q in _queueContext.Items) {
                SetMainListItemText1(j, q.Title);
                SetMainListItemText2(j, q.Artist);

                // A row's icon is the icon of its named service, always prefixed with
                // DeviceAddress. Rows from services missing from _services show no image.
                if (_services.ContainsKey(q.Service)) {
                    SetMainListItemImageUrl(j, DeviceAddress + _services[q.Service].Icon);
                    SetMainListItemImageVisibility(j, Show);
                } else {
                    SetMainListItemImageVisibility(j, Hide);
                }

                j++;
            }
            SetMainListSize((ushort)_queueContext.Items.Count);
            if (_queueContext.Start > 0) {
                SetListBackButtonVisibility(Show);
            } else {
                SetListBackButtonVisibility(Hide);
            }
            // Next shows while the last index, Length − 1, lies beyond End. For example Length 120
            // with End 29 leaves items 30 to 119.
            if ((_queueContext.Length - 1) > _queueContext.End) {
                SetListNextButtonVisibility(Show);
            } else {
                SetListNextButtonVisibility(Hide);
            }
            // Indicate the current track and scroll to better late arriving browse pages
            if (_queueContext.NowPlayingIndex > _queueContext.Start && _queueContext.NowPlayingIndex <= (_queueContext.End + 1)) {
                SetMainListScrollToItem(_queueContext.ScrollToItem);
                SetMainListScrollToItem(0);
                SetMainListItemType(_queueContext.ScrollToItem, ListItemTypeTrack);
            } else {
                SetMainListScrollToItem(1);
                SetMainListScrollToItem(0);
            }
        }

        /// <summary>
        /// Does nothing unless the queue view is showing. Every row on the page is reset to Text
        /// before the now-playing row is marked, so only one row is ever marked Track.
        /// </summary>
        private void UpdateQueueCurrentTrack() {
            if (_currentNavSelection == NavQueue) {
                for (ushort i = 1; i <= _queueContext.Items.Count; i++) {
                    SetMainListItemType(i, ListItemTypeText);
                }
                SetMainListItemType(_queueContext.ScrollToItem, ListItemTypeTrack);
            }
        }

        /// <summary>
        /// Toggles from the cached play state: playing pauses, stopped plays, and connecting sends
        /// nothing.
        /// </summary>
        public void PlayPause() {
            if (_playing == 1) {
                _httpComm.Get(DeviceAddress + "/Pause", null);
            } else if (_playing == 0) {
                _httpComm.Get(DeviceAddress + "/Play", null);
            }
        }

        public void Play() {
            _httpComm.Get(DeviceAddress + "/Play", null);
        }

        public void Pause() {
            _httpComm.Get(DeviceAddress + "/Pause", null);
        }

        public void Stop() {
            _httpComm.Get(DeviceAddress + "/Stop", null);
        }

        /// <summary>
        /// Uses the back URL the device last offered in the status actions, and falls back to the
        /// generic /Back.
        /// </summary>
        public void Back() {
            if (_currentService.BackUrl != null) {
                _httpComm.Get(DeviceAddress + _currentService.BackUrl, null);
            } else {
                _httpComm.Get(DeviceAddress + "/Back", null);
            }
        }

        /// <summary>
        /// Uses the skip URL the device last offered in the status actions, and falls back to the
        /// generic /Skip.
        /// </summary>
        public void Skip() {
            if (_currentService.SkipUrl != null) {
                _httpComm.Get(DeviceAddress + _currentService.SkipUrl, null);
            } else {
                _httpComm.Get(DeviceAddress + "/Skip", null);
            }
        }

        /// <summary>
        /// Sends the opposite of the cached shuffle state. Any nonzero cached value counts as on.
        /// </summary>
        public void Shuffle() {
            if (_shuffleMode == 0) {
                _httpComm.Get(DeviceAddress + "/Shuffle?state=1", null);
            } else {
                _httpComm.Get(DeviceAddress + "/Shuffle?state=0", null);
            }
        }

        public void Repeat() {
            // Cycles 0 → 1 → 2 → 0 from the cached repeat state. Cached values outside 0 to 2
            // match no case.
            switch (_repeatMode) {
                case 0: {
                    _httpComm.Get(DeviceAddress + "/Repeat?state=1", null);
                    break;
                }
                case 1: {
                    _httpComm.Get(DeviceAddress + "/Repeat?state=2", null);
                    break;
                }
                case 2: {
                    _httpComm.Get(DeviceAddress + "/Repeat?state=0", null);
                    break;
                }
            }
            if (_repeatMode == 0) {
                _httpComm.Get(DeviceAddress + "/Repeat", null);
            }
        }

        /// <summary>
        /// The love URL is sent only if the status actions supplied one. Any notification is shown
        /// for four seconds by sleeping the calling thread between Show and Hide.
        /// </summary>
        public void Love() {
            if (_currentService.LoveUrl != null) {
                _httpComm.Get(DeviceAddress + _currentService.LoveUrl, null);
                if (_currentService.LoveNotification != null) {
                    SetNotificationText(_currentService.LoveNotification);
                    SetNotificationVisibility(Show);
                    CrestronEnvironment.Sleep(4000);
                    SetNotificationVisibility(Hide);
                }
            }
        }

        /// <summary>
        /// Same pattern as Love: the URL comes from the status actions, and any notification is
        /// held for four seconds on the calling thread.
        /// </summary>
        public void Ban() {
            if (_currentService.BanUrl != null) {
                _httpComm.Get(DeviceAddress + _currentService.BanUrl, null);
                if (_currentService.BanNotification != null) {
                    SetNotificationText(_currentService.BanNotification);
                    SetNotificationVisibility(Show);
                    CrestronEnvironment.Sleep(4000);
                    SetNotificationVisibility(Hide);
                }
            }
        }

        /// <summary>
        /// The value is sent as the device level (0–100). The reply goes to ParseVolumeResponse,
        /// which updates the cached level and the scaled feedback.
        /// </summary>
        public void SetVolume(ushort value) {
            _httpComm.Get(DeviceAddress + "/Volume?level=" + value, ParseVolumeResponse);
        }

        /// <summary>
        /// Starts from defaults for the current service's type, then lets the device's actions turn
        /// back, skip, skip count, love and ban on or off. The action URLs are stored on the
        /// current service for the transport methods. Service types without a case leave every
        /// button hidden.
        /// </summary>
        private void UpdateTransportsVisibility(XElement actions) {
            // Initialize the controls
            ushort back = Hide;
            ushort skip = Hide;
                ushort skipCount = Hide;
                ushort love = Hide;
                ushort ban = Hide;
            ushort shuffle = Hide;
            ushort repeat = Hide;

            // Switch button visibilities depending on service
            switch (_currentService.Type) {
                case ServiceType.LocalMusic: {
                    back = Show;
                    skip = Show;
                    skipCount = Hide;
                    love = Hide;
                    ban = Hide;
                    shuffle = Show;
                    repeat = Show;
                    break;
                }
                case ServiceType.Alarms: {
                    back = Hide;
                    skip = Hide;
                    skipCount = Hide;
                    love = Hide;
                    ban = Hide;
                    shuffle = Hide;
                    repeat = Hide;
                    break;
                }
                case ServiceType.AudioInputs: {
                    back = Hide;
                    skip = Hide;
                    skipCount = Hide;
                    love = Hide;
                    ban = Hide;
                    shuffle = Hide;
                    repeat = Hide;
                    break;
                }
                case ServiceType.RadioService: {
                    back = Hide;
                    skip = Hide;
                    skipCount = Hide;
                    love = Hide;
                    ban = Hide;
                    shuffle = Hide;
                    repeat = Hide;
                    break;
                }
                // A cloud service that arrives with a stream URL hides back, skip, shuffle and
                // repeat. One played from a local queue shows them. The actions below can still
                // show back and skip.
                case ServiceType.CloudService: {
                    // skipcount, love and ban are action driven for cloud services as they do not span service types
                    skipCount = Hide;
                    love = Hide;
                    ban = Hide;
                    // However Cloud services such as Tidal present via the local media management so check streamUrl
                    if (_streamUrlPresent) {
                        back = Hide;
                        skip = Hide;
                        shuffle = Hide;
                        repeat = Hide;
                    } else {
                        back = Show;
                        skip = Show;
                        shuffle = Show;
                        repeat = Show;
                    }
                    break;
                }
            }
            // Refine based on actions from endpoint response
            if (actions != null) {
                foreach (XElement a in actions.Elements()) {
                    switch (a.Attribute("name").Value) {
                        case "back": {
                            if (a.Attribute("url") != null) {
                                back = Show;
                                _currentService.BackUrl = a.Attribute("url").Value;
                            } else {
                                back = Hide;
                            }
                            break;
                        }
                        case "skip": {
                            if (a.Attribute("url") != null) {
                                skip = Show;
                                _currentService.SkipUrl = a.Attribute("url").Value;
                                // The count is shown only next to a skip action that has a URL.
                                // The text is sent only when it changes.
                                if (a.Attribute("count") != null) {
                                    skipCount = Show;
                                    if (_skipCountText != a.Attribute("count").Value) {
                                        _skipCountText = a.Attribute("count").Value;
                                        SetSkipCountText(_skipCountText);
                                    }
                                }
                            } else {
                                skip = Hide;
                            }
                            break;
                        }
                        case "love": {
                            if (a.Attribute("url") != null) {
                                love = Show;
                                _currentService.LoveUrl = a.Attribute("url").Value;
                                if (a.Attribute("notification") != null) {
                                    _currentService.LoveNotification = a.Attribute("notification").Value;
                                }
                            } else {
                                love = Hide;
                            }
                            break;
                        }
                        case "ban": {
                            if (a.Attribute("url") != null) {
                                ban = Show;
                                _currentService.BanUrl = a.Attribute("url").Value;
                                if (a.Attribute("notification") != null) {
                                    _currentService.BanNotification = a.Attribute("notification").Value;
                                }
                            } else {
                                ban = Hide;
                            }
                            break;
                        }
                    }
                }
            }
            // All seven visibilities are sent on every status poll, whether or not they changed.
            SetBackButtonVisibility(back);
            SetSkipButtonVisibility(skip);
                SetSkipCountVisibility(skipCount);
                SetLoveButtonVisibility(love);
                SetBanButtonVisibility(ban);
            SetShuffleButtonVisibility(shuffle);
            SetRepeatButtonVisibility(repeat);
        }

        /// <summary>
        /// Plays the whole current browse context through its play URL, if it has one.
        /// </summary>
        public void PlayAll() {
            if (_browseContext.PlayUrl != null) {
                _httpComm.Get(DeviceAddress + _browseContext.PlayUrl, null);
            }
        }

        public void ContextMenuClose() {
            SetContextMenuVisibility(Hide);
        }

        /// <summary>
        /// Browse items run from the context menu's own first item, so no page offset is added; the
        /// menu closes only when the chosen item has an action URL. Queue rows map 1 to play, 2 to
        /// delete and 3 to clear, using the row saved when the menu opened.
        /// </summary>
        public void ContextMenuItemSelect(ushort join) {
            int joinIndex = join - 1;
            switch (_currentNavSelection) {
                case NavBrowse: {
                    if (_contextMenuResults.Items[joinIndex].ActionUrl != null) {
                        _httpComm.Get(DeviceAddress + _contextMenuResults.Items[joinIndex].ActionUrl, null);
                        SetContextMenuVisibility(Hide);
                    }
                    break;
                }
                case NavQueue: {
                    switch (join) {
                        case 1: {
                            _httpComm.Get(DeviceAddress + "/Play?id=" + _queueContext.Items[_queueContext.ContextIndex].Id, null);
                            break;
                        }
                        case 2: {
                            // After a delete, the length is re-queried through the update parser
                            // so the current page is reloaded in place.
                            _httpComm.Get(DeviceAddress + "/Delete?id=" + _queueContext.Items[_queueContext.ContextIndex].Id, null);
                            _httpComm.Get(DeviceAddress + "/Playlist?length=1", ParseQueueUpdateResponse);
                            break;
                        }
                        case 3: {
                            _httpComm.Get(DeviceAddress + "/Clear", null);
                            // After a clear, the length parser recomputes the endpoints from the
                            // new, empty length.
                            _httpComm.Get(DeviceAddress + "/Playlist?length=1", ParseQueueLengthResponse);
                            break;
                        }
                    }
                    SetContextMenuVisibility(Hide);
                    break;
                }
            }
        }

        public void SelectInput(ushort inputNum) {
            // Numbers 0 to 4 select Bluetooth, two analog inputs or two S/PDIF inputs. Other
            // numbers send nothing.
            switch (inputNum) {
                case 0 : { _httpComm.Get(DeviceAddress + "/Play?inputType=bluetooth", null); break; }
                case 1 : { _httpComm.Get(DeviceAddress + "/Play?inputType=analog&id=1", null); break;}
                case 2: { _httpComm.Get(DeviceAddress + "/Play?inputType=analog&id=2", null); break; }
                case 3: { _httpComm.Get(DeviceAddress + "/Play?inputType=spdif&id=1", null); break; }
                case 4: { _httpComm.Get(DeviceAddress + "/Play?inputType=spdif&id=2", null); break; }
            }
        }

        /// <summary>
        /// Callbacks assigned by the host. They are invoked directly without null checks, so each
        /// one a code path uses must be set before that path runs.
        /// </summary>
        public AnalogSignalDelegate SetNavigationSelectionFeedback { get; set; }
        public SerialSignalDelegate SetPlayerNameFeedback { get; set; }
        public SerialSignalDelegate SetMainListTitle { get; set; }
        public AnalogSignalDelegate SetMainListScrollToItem { get; set; }
        public AnalogSignalDelegate SetMainListSize { get; set; }
        public SerialJoinDelegate SetMainListItemText1 { get; set; }
        public SerialJoinDelegate SetMainListItemText2 { get; set; }
        public SerialJoinDelegate SetMainListItemImageUrl { get; set; }
        public DigitalJoinDelegate SetMainListItemImageVisibility { get; set; }
        public AnalogJoinDelegate SetMainListItemType { get; set; }
        public DigitalJoinDelegate SetMainListItemAutoPlayVisibility { get; set; }
        public DigitalJoinDelegate SetMainListItemContextMenuVisibility { get; set; }
        public DigitalSignalDelegate SetBrowseServiceIconVisibility { get; set; }
        public SerialSignalDelegate SetBrowseServiceIconUrl { get; set; }
        public DigitalSignalDelegate SetSearchButtonVisibility { get; set; }
        public DigitalSignalDelegate SetListNextButtonVisibility { get; set; }
        public DigitalSignalDelegate SetListBackButtonVisibility { get; set; }
        public DigitalSignalDelegate SetPlayAllButtonVisiblity { get; set; }
        public DigitalSignalDelegate SetContextMenuVisibility { get; set; }
        public SerialJoinDelegate SetContextMenuItemText { get; set; }
        public AnalogSignalDelegate SetContextMenuListSize { get; set; }
        public DigitalSignalDelegate SetBackButtonVisibility { get; set; }
        public DigitalSignalDelegate SetSkipButtonVisibility { get; set; }
            public DigitalSignalDelegate SetSkipCountVisibility { get; set; }
            public SerialSignalDelegate SetSkipCountText { get; set; }
            public DigitalSignalDelegate SetLoveButtonVisibility { get; set; }
            public DigitalSignalDelegate SetBanButtonVisibility { get; set; }
        public DigitalSignalDelegate SetShuffleButtonVisibility { get; set; }
        public DigitalSignalDelegate SetRepeatButtonVisibility { get; set; }
        public DigitalSignalDelegate SetTrackLengthVisibility { get; set; }
        public SerialSignalDelegate SetTrackCurrentTimeText { get; set; }
        public SerialSignalDelegate SetTrackTotalTimeText { get; set; }
        public AnalogSignalDelegate SetTrackProgressFeedback { get; set; }
        public AnalogSignalDelegate SetPlayButtonMode { get; set; }
        public AnalogSignalDelegate SetShuffleMode { get; set; }
        public AnalogSignalDelegate SetRepeatMode { get; set; }
        public SerialSignalDelegate SetStatusImageUrl { get; set; }
        public SerialSignalDelegate SetTitle1TextFeedback { get; set; }
        public SerialSignalDelegate SetTitle2TextFeedback { get; set; }
        public SerialSignalDelegate SetTitle3TextFeedback { get; set; }
        public SerialSignalDelegate SetStationImageUrl { get; set; }
        public SerialSignalDelegate SetServiceNameFeedback { get; set; }
        public DigitalSignalDelegate SetNotificationVisibility { get; set; }
        public SerialSignalDelegate SetNotificationText { get; set; }
        public DigitalSignalDelegate SetErrorEventFeedback { get; set; }
        public SerialSignalDelegate SetErrorMessageText { get; set; }
        public AnalogSignalDelegate SetVolumeFeedback { get; set; }
        public DigitalSignalDelegate SetVolumeVisibility { get; set; }

        /// <summary>
        /// Any HTTP failure stops polling first, so no further status requests are sent until
        /// ErrorOk calls StartPolling.
        /// </summary>
        private void OnHttpError(object o, HttpComm.ErrorEventArgs args) {
            StopPolling();
            Debug(ColorRed, args.Message);
            SetErrorMessageText(args.Message);
            // Show then Hide is sent as a pulse, so each error gives a fresh rising edge.
            SetErrorEventFeedback(Show);
            SetErrorEventFeedback(Hide);
            // Log to System Log
            ErrorLog.Notice("BluOS @ " + SymbolName + ": " + args.Message);
        }

        /// <summary>
        /// The message is taken from a &lt;message&gt; child first, then from a message attribute,
        /// and stays empty if neither exists. Unlike OnHttpError, this does not stop polling.
        /// </summary>
        private void RaiseErrorEvent(XElement responseData, string description) {
            string errorMessage = "";
            if (responseData.Element("message") != null) {
                errorMessage = "Error with " + description + " request: " + responseData.Element("message").Value;
            } else if (responseData.Attribute("message") != null) {
                errorMessage = "Error with " + description + " request: " + responseData.Attribute("message").Value;
            }
            Debug(ColorRed, errorMessage);
            SetErrorMessageText(errorMessage);
            SetErrorEventFeedback(Show);
            SetErrorEventFeedback(Hide);
            ErrorLog.Notice("BluOS @ " + SymbolName + ": " + errorMessage);
        }

        /// <summary>
        /// Restarts polling and re-sends the setup requests. Cached services and the browse state
        /// are kept.
        /// </summary>
        public void ErrorOk() {
            StartPolling();
        }

        /// <summary>
        /// One browse level for the back stack. Start is a public field that BrowseNext and
        /// BrowseBack update in place, so the entry on top always records the page being viewed at
        /// that level.
        /// </summary>
        private class BrowseHistoryItem {
            public string Url;
            public int Start;

            public BrowseHistoryItem(string url, int start) {
                Url = url;
                Start = start;
            }
        }
    }
}
