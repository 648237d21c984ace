/*
 * Connects a control program's signals to a BluOsDevice object. Input events call methods or set
 * properties on that device, and the device's feedback comes back through delegates that write the
 * module's outputs. LogosSplusInitialize builds every input, output and parameter, registers each
 * under its join number and attaches the event handlers. LogosSimplSharpInitialize creates the one
 * BluOsDevice kept in DEVICE. FunctionMain waits for initialization, sets the device's address,
 * symbol name and debug flag, then assigns every feedback delegate. Handlers and callbacks share
 * only DEVICE and the signal objects, and none checks DEVICE for null, so it must exist before any
 * event arrives.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using BluOs;

namespace UserModule_BLUOS_DEVICE_PROCESSOR_V2_4_0
{
    /// <summary>
    /// Each module instance owns its own DEVICE field. Two instances pointed at different players
    /// therefore keep separate device objects and separate sets of signals.
    /// </summary>
    public class UserModuleClass_BLUOS_DEVICE_PROCESSOR_V2_4_0 : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        /// <summary>
        /// Digital input joins 0 to 24 are single signals. The four input arrays start at 25, and
        /// each array begins where the previous one ends. The number given to each signal must
        /// match the number it is registered under in LogosSplusInitialize.
        /// </summary>
        const uint INUSE__DigitalInput__ = 0;
        /// <summary>
        /// Analog and string inputs share one numbering. NAVIGATIONSELECT (analog) is 0,
        /// SEARCHTEXTENTRY (string) is 1, VOLUME (analog) is 2 and IPADDRESS (string) is 3. A new
        /// analog or string input needs a number that neither kind already uses.
        /// </summary>
        const uint NAVIGATIONSELECT__AnalogSerialInput__ = 0;
        const uint BROWSEHOME__DigitalInput__ = 1;
        const uint LISTBACK__DigitalInput__ = 2;
        const uint LISTNEXT__DigitalInput__ = 3;
        const uint SEARCHENTER__DigitalInput__ = 4;
        const uint SEARCHTEXTENTRY__AnalogSerialInput__ = 1;
        const uint PLAYPAUSE__DigitalInput__ = 5;
        const uint PLAY__DigitalInput__ = 6;
        const uint PAUSE__DigitalInput__ = 7;
        const uint STOP__DigitalInput__ = 8;
        const uint BACK__DigitalInput__ = 9;
        const uint SKIP__DigitalInput__ = 10;
        const uint SHUFFLE__DigitalInput__ = 11;
        const uint REPEAT__DigitalInput__ = 12;
        const uint LOVE__DigitalInput__ = 13;
        const uint BAN__DigitalInput__ = 14;
        const uint PLAYALL__DigitalInput__ = 15;
        const uint CONTEXTMENUCLOSE__DigitalInput__ = 16;
        const uint ERROROK__DigitalInput__ = 17;
        const uint NEXTPRESET__DigitalInput__ = 18;
        const uint PREVIOUSPRESET__DigitalInput__ = 19;
        const uint INPUTSELECTBLUETOOTH__DigitalInput__ = 20;
        const uint INPUTSELECTANALOG1__DigitalInput__ = 21;
        const uint INPUTSELECTANALOG2__DigitalInput__ = 22;
        const uint INPUTSELECTSPDIF1__DigitalInput__ = 23;
        const uint INPUTSELECTSPDIF2__DigitalInput__ = 24;
        const uint VOLUME__AnalogSerialInput__ = 2;
        const uint IPADDRESS__AnalogSerialInput__ = 3;
        /// <summary>
        /// MAINLISTITEMSELECT covers 50 joins, 25 to 74. MAINLISTITEMCONTEXTSELECT therefore starts
        /// at 25 + 50 = 75 and runs to 124. Row n of both arrays refers to the same main list row.
        /// </summary>
        const uint MAINLISTITEMSELECT__DigitalInput__ = 25;
        const uint MAINLISTITEMCONTEXTSELECT__DigitalInput__ = 75;
        /// <summary>
        /// CONTEXTMENUITEMSELECT holds 10 joins, 125 to 134. PRESETRECALL's 40 joins then occupy
        /// 135 to 174. Changing an array's length in LogosSplusInitialize means shifting the base
        /// of every array after it.
        /// </summary>
        const uint CONTEXTMENUITEMSELECT__DigitalInput__ = 125;
        const uint PRESETRECALL__DigitalInput__ = 135;
        /// <summary>
        /// Analog and string outputs also share one numbering. Output 0 is the analog
        /// NAVIGATIONSELECTION, 1 and 2 are strings, 3 and 4 are analogs, and so on up to 22. Which
        /// kind each number is follows from the constructor LogosSplusInitialize uses for it.
        /// </summary>
        const uint NAVIGATIONSELECTION__AnalogSerialOutput__ = 0;
        const uint PLAYERNAME__AnalogSerialOutput__ = 1;
        const uint MAINLISTTITLE__AnalogSerialOutput__ = 2;
        const uint MAINLISTSCROLLTOITEM__AnalogSerialOutput__ = 3;
        const uint MAINLISTSIZE__AnalogSerialOutput__ = 4;
        /// <summary>
        /// Digital outputs are numbered apart from analog and string outputs. They start again at 0
        /// and run to 16 for the single signals.
        /// </summary>
        const uint BROWSESERVICEICONVISIBILITY__DigitalOutput__ = 0;
        const uint BROWSESERVICEICONURL__AnalogSerialOutput__ = 5;
        const uint SEARCHBUTTONVISIBILITY__DigitalOutput__ = 1;
        const uint LISTNEXTBUTTONVISIBILITY__DigitalOutput__ = 2;
        const uint LISTBACKBUTTONVISIBILITY__DigitalOutput__ = 3;
        const uint CONTEXTMENUVISIBILITY__DigitalOutput__ = 4;
        const uint CONTEXTMENULISTSIZE__AnalogSerialOutput__ = 6;
        const uint BACKBUTTONVISIBILITY__DigitalOutput__ = 5;
        const uint SKIPBUTTONVISIBILITY__DigitalOutput__ = 6;
        const uint SKIPCOUNTVISIBILITY__DigitalOutput__ = 7;
        const uint SKIPCOUNT__AnalogSerialOutput__ = 7;
        const uint LOVEBUTTONVISIBILITY__DigitalOutput__ = 8;
        const uint BANBUTTONVISIBILITY__DigitalOutput__ = 9;
        const uint SHUFFLEBUTTONVISIBILITY__DigitalOutput__ = 10;
        const uint REPEATBUTTONVISIBILITY__DigitalOutput__ = 11;
        const uint TRACKLENGTHVISIBILITY__DigitalOutput__ = 12;
        const uint TRACKCURRENTTIMETEXT__AnalogSerialOutput__ = 8;
        const uint TRACKTOTALTIMETEXT__AnalogSerialOutput__ = 9;
        const uint TRACKPROGRESS__AnalogSerialOutput__ = 10;
        const uint PLAYBUTTONMODE__AnalogSerialOutput__ = 11;
        const uint SHUFFLEBUTTONMODE__AnalogSerialOutput__ = 12;
        const uint REPEATBUTTONMODE__AnalogSerialOutput__ = 13;
        const uint PLAYALLBUTTONVISIBILITY__DigitalOutput__ = 13;
        const uint STATUSIMAGEURL__AnalogSerialOutput__ = 14;
        const uint TITLE1TEXTFEEDBACK__AnalogSerialOutput__ = 15;
        const uint TITLE2TEXTFEEDBACK__AnalogSerialOutput__ = 16;
        const uint TITLE3TEXTFEEDBACK__AnalogSerialOutput__ = 17;
        const uint STATIONIMAGEURL__AnalogSerialOutput__ = 18;
        const uint SERVICENAME__AnalogSerialOutput__ = 19;
        const uint NOTIFICATIONVISIBILITY__DigitalOutput__ = 14;
        const uint NOTIFICATIONTEXT__AnalogSerialOutput__ = 20;
        const uint ERROREVENT__DigitalOutput__ = 15;
        const uint ERRORMESSAGE__AnalogSerialOutput__ = 21;
        const uint VOLUMEFEEDBACK__AnalogSerialOutput__ = 22;
        const uint VOLUMEVISIBILITY__DigitalOutput__ = 16;
        /// <summary>
        /// MAINLISTITEMIMAGEVISIBILITY spans 50 digital outputs, 17 to 66. That is why
        /// MAINLISTITEMCONTEXTMENUVISIBILITY begins at 17 + 50 = 67 and ends at 116.
        /// </summary>
        const uint MAINLISTITEMIMAGEVISIBILITY__DigitalOutput__ = 17;
        const uint MAINLISTITEMCONTEXTMENUVISIBILITY__DigitalOutput__ = 67;
        const uint MAINLISTITEMTYPE__AnalogSerialOutput__ = 23;
        const uint MAINLISTITEMIMAGEURL__AnalogSerialOutput__ = 73;
        const uint MAINLISTITEMTEXT1__AnalogSerialOutput__ = 123;
        const uint MAINLISTITEMTEXT2__AnalogSerialOutput__ = 173;
        const uint CONTEXTMENUITEMTEXT__AnalogSerialOutput__ = 223;
        /// <summary>
        /// Parameters have their own numbering. ADDRESS and PORT are read once, in FunctionMain,
        /// where they are joined into the device address.
        /// </summary>
        const uint ADDRESS__Parameter__ = 10;
        const uint PORT__Parameter__ = 11;
        
        /// <summary>
        /// A push on INUSE starts polling on the device and a release stops it. No other handler
        /// reads INUSE.
        /// </summary>
        Crestron.Logos.SplusObjects.DigitalInput INUSE;
        /// <summary>
        /// Read through UshortValue when it changes and passed to DEVICE.NavigationSelect.
        /// </summary>
        Crestron.Logos.SplusObjects.AnalogInput NAVIGATIONSELECT;
        Crestron.Logos.SplusObjects.DigitalInput BROWSEHOME;
        Crestron.Logos.SplusObjects.DigitalInput LISTBACK;
        Crestron.Logos.SplusObjects.DigitalInput LISTNEXT;
        Crestron.Logos.SplusObjects.DigitalInput SEARCHENTER;
        /// <summary>
        /// Created with room for 100 characters. Every change is copied to DEVICE.SearchText.
        /// </summary>
        Crestron.Logos.SplusObjects.StringInput SEARCHTEXTENTRY;
        Crestron.Logos.SplusObjects.DigitalInput PLAYPAUSE;
        Crestron.Logos.SplusObjects.DigitalInput PLAY;
        Crestron.Logos.SplusObjects.DigitalInput PAUSE;
        Crestron.Logos.SplusObjects.DigitalInput STOP;
        Crestron.Logos.SplusObjects.DigitalInput BACK;
        Crestron.Logos.SplusObjects.DigitalInput SKIP;
        Crestron.Logos.SplusObjects.DigitalInput SHUFFLE;
        Crestron.Logos.SplusObjects.DigitalInput REPEAT;
        Crestron.Logos.SplusObjects.DigitalInput LOVE;
        Crestron.Logos.SplusObjects.DigitalInput BAN;
        Crestron.Logos.SplusObjects.DigitalInput PLAYALL;
        Crestron.Logos.SplusObjects.DigitalInput CONTEXTMENUCLOSE;
        Crestron.Logos.SplusObjects.DigitalInput ERROROK;
        Crestron.Logos.SplusObjects.DigitalInput NEXTPRESET;
        Crestron.Logos.SplusObjects.DigitalInput PREVIOUSPRESET;
        Crestron.Logos.SplusObjects.DigitalInput INPUTSELECTBLUETOOTH;
        Crestron.Logos.SplusObjects.DigitalInput INPUTSELECTANALOG1;
        Crestron.Logos.SplusObjects.DigitalInput INPUTSELECTANALOG2;
        Crestron.Logos.SplusObjects.DigitalInput INPUTSELECTSPDIF1;
        Crestron.Logos.SplusObjects.DigitalInput INPUTSELECTSPDIF2;
        /// <summary>
        /// Forwarded on every change to DEVICE.SetVolume. It is never copied to VOLUMEFEEDBACK by
        /// this module.
        /// </summary>
        Crestron.Logos.SplusObjects.AnalogInput VOLUME;
        /// <summary>
        /// Created with room for 32 characters. A change replaces the device address that
        /// FunctionMain built from ADDRESS and PORT.
        /// </summary>
        Crestron.Logos.SplusObjects.StringInput IPADDRESS;
        /// <summary>
        /// The four input arrays are 1-based. Element [n] is the nth join from the array's base,
        /// and the handlers pass that n straight to the device.
        /// </summary>
        InOutArray<DigitalInput> MAINLISTITEMSELECT;
        InOutArray<DigitalInput> MAINLISTITEMCONTEXTSELECT;
        InOutArray<DigitalInput> CONTEXTMENUITEMSELECT;
        InOutArray<DigitalInput> PRESETRECALL;
        Crestron.Logos.SplusObjects.AnalogOutput NAVIGATIONSELECTION;
        Crestron.Logos.SplusObjects.StringOutput PLAYERNAME;
        Crestron.Logos.SplusObjects.StringOutput MAINLISTTITLE;
        Crestron.Logos.SplusObjects.AnalogOutput MAINLISTSCROLLTOITEM;
        Crestron.Logos.SplusObjects.AnalogOutput MAINLISTSIZE;
        Crestron.Logos.SplusObjects.DigitalOutput BROWSESERVICEICONVISIBILITY;
        Crestron.Logos.SplusObjects.StringOutput BROWSESERVICEICONURL;
        Crestron.Logos.SplusObjects.DigitalOutput SEARCHBUTTONVISIBILITY;
        Crestron.Logos.SplusObjects.DigitalOutput LISTNEXTBUTTONVISIBILITY;
        Crestron.Logos.SplusObjects.DigitalOutput LISTBACKBUTTONVISIBILITY;
        Crestron.Logos.SplusObjects.DigitalOutput CONTEXTMENUVISIBILITY;
        Crestron.Logos.SplusObjects.AnalogOutput CONTEXTMENULISTSIZE;
        Crestron.Logos.SplusObjects.DigitalOutput BACKBUTTONVISIBILITY;
        Crestron.Logos.SplusObjects.DigitalOutput SKIPBUTTONVISIBILITY;
        Crestron.Logos.SplusObjects.DigitalOutput SKIPCOUNTVISIBILITY;
        Crestron.Logos.SplusObjects.StringOutput SKIPCOUNT;
        Crestron.Logos.SplusObjects.DigitalOutput LOVEBUTTONVISIBILITY;
        Crestron.Logos.SplusObjects.DigitalOutput BANBUTTONVISIBILITY;
        Crestron.Logos.SplusObjects.DigitalOutput SHUFFLEBUTTONVISIBILITY;
        Crestron.Logos.SplusObjects.DigitalOutput REPEATBUTTONVISIBILITY;
        Crestron.Logos.SplusObjects.DigitalOutput TRACKLENGTHVISIBILITY;
        Crestron.Logos.SplusObjects.StringOutput TRACKCURRENTTIMETEXT;
        Crestron.Logos.SplusObjects.StringOutput TRACKTOTALTIMETEXT;
        Crestron.Logos.SplusObjects.AnalogOutput TRACKPROGRESS;
        Crestron.Logos.SplusObjects.AnalogOutput PLAYBUTTONMODE;
        Crestron.Logos.SplusObjects.AnalogOutput SHUFFLEBUTTONMODE;
        Crestron.Logos.SplusObjects.AnalogOutput REPEATBUTTONMODE;
        Crestron.Logos.SplusObjects.DigitalOutput PLAYALLBUTTONVISIBILITY;
        Crestron.Logos.SplusObjects.StringOutput STATUSIMAGEURL;
        Crestron.Logos.SplusObjects.StringOutput TITLE1TEXTFEEDBACK;
        Crestron.Logos.SplusObjects.StringOutput TITLE2TEXTFEEDBACK;
        Crestron.Logos.SplusObjects.StringOutput TITLE3TEXTFEEDBACK;
        Crestron.Logos.SplusObjects.StringOutput STATIONIMAGEURL;
        Crestron.Logos.SplusObjects.StringOutput SERVICENAME;
        Crestron.Logos.SplusObjects.DigitalOutput NOTIFICATIONVISIBILITY;
        Crestron.Logos.SplusObjects.StringOutput NOTIFICATIONTEXT;
        Crestron.Logos.SplusObjects.DigitalOutput ERROREVENT;
        Crestron.Logos.SplusObjects.StringOutput ERRORMESSAGE;
        Crestron.Logos.SplusObjects.AnalogOutput VOLUMEFEEDBACK;
        Crestron.Logos.SplusObjects.DigitalOutput VOLUMEVISIBILITY;
        /// <summary>
        /// The output arrays are filled at positions 1 to 50 (1 to 10 for CONTEXTMENUITEMTEXT). The
        /// JOIN a device callback passes must fall in that range to reach an element that exists.
        /// </summary>
        InOutArray<DigitalOutput> MAINLISTITEMIMAGEVISIBILITY;
        InOutArray<DigitalOutput> MAINLISTITEMCONTEXTMENUVISIBILITY;
        InOutArray<AnalogOutput> MAINLISTITEMTYPE;
        InOutArray<StringOutput> MAINLISTITEMIMAGEURL;
        InOutArray<StringOutput> MAINLISTITEMTEXT1;
        InOutArray<StringOutput> MAINLISTITEMTEXT2;
        InOutArray<StringOutput> CONTEXTMENUITEMTEXT;
        /// <summary>
        /// ADDRESS and PORT are string parameters fixed for the module instance. FunctionMain reads
        /// them once and does not read them again.
        /// </summary>
        StringParameter ADDRESS;
        StringParameter PORT;
        /// <summary>
        /// The single BluOsDevice, created in LogosSimplSharpInitialize. Every input handler and
        /// FunctionMain go through it. It calls back into the feedback methods below through the
        /// delegates FunctionMain assigns.
        /// </summary>
        private BluOsDevice DEVICE;
        
        
        
        
        
        ushort IINITIALIZED = 0;
        
        /// <summary>
        /// An NVRAM structure that declares no fields. LogosSplusInitialize creates it and
        /// publishes it through the NVRAM property.
        /// </summary>
        private SplusNVRAM _SplusNVRAM;
        
        /// <summary>
        /// Feedback for the selected navigation item, assigned to
        /// DEVICE.SetNavigationSelectionFeedback in FunctionMain. Like every callback below, it
        /// runs inside a try with a finally that calls ObjectFinallyHandler. With no catch block,
        /// an exception raised here goes back into the BluOsDevice code that invoked the delegate.
        /// </summary>
        public void NAVIGATIONSELECTIONFEEDBACKCALLBACK (ushort VALUE)
        {
            try
            {
                // Opens the execution context for a call that comes from the device object rather
                // than from a signal event. Signal handlers use SplusThreadStartCode with their
                // event args instead.
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 137;
                // The ushort passes through unchanged, so the whole 0 to 65535 analog range
                // reaches output 0. The cast does nothing to a value that is already a ushort.
                NAVIGATIONSELECTION  .Value = (ushort) ( VALUE ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Player name text delivered through DEVICE.SetPlayerNameFeedback and written to string
        /// output 1.
        /// </summary>
        public void PLAYERNAMEFEEDBACKCALLBACK (SimplSharpString TEXT)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 138;
                // Appending an empty string gives the text in the form UpdateValue takes, with the
                // content unchanged. Every string callback in this class uses the same form.
                PLAYERNAME  .UpdateValue ( TEXT + "" ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Receives the main list heading through DEVICE.SetMainListTitle and writes it to
        /// MAINLISTTITLE, string output 2.
        /// </summary>
        public void MAINLISTTITLECALLBACK (SimplSharpString TEXT)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 140;
                MAINLISTTITLE  .UpdateValue ( TEXT + "" ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Scroll target for the main list, delivered through DEVICE.SetMainListScrollToItem to
        /// analog output 3. The value is forwarded with no check against MAINLISTSIZE.
        /// </summary>
        public void MAINLISTSCROLLTOITEMCALLBACK (ushort VALUE)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 141;
                MAINLISTSCROLLTOITEM  .Value = (ushort) ( VALUE ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Item count for the main list from DEVICE.SetMainListSize, written to analog output 4.
        /// The per-row arrays hold 50 rows each, and this count is passed on exactly as reported.
        /// </summary>
        public void MAINLISTSIZECALLBACK (ushort VALUE)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 142;
                MAINLISTSIZE  .Value = (ushort) ( VALUE ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Sets the type value of one main list row. JOIN is the 1-based row within
        /// MAINLISTITEMTYPE, so JOIN 1 writes analog output 23 and JOIN 50 writes output 72.
        /// </summary>
        public void MAINLISTITEMTYPECALLBACK (ushort JOIN, ushort VALUE)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 143;
                // Indexing goes through the InOutArray, whose elements exist only at positions 1
                // to 50.
                MAINLISTITEMTYPE[ JOIN ]  .Value = (ushort) ( VALUE ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Writes one row's image URL; JOIN 1 is string output 73 and JOIN 50 is 122. The row
        /// numbering matches the other item callbacks, so the type, image and text for row n stay
        /// together.
        /// </summary>
        public void MAINLISTITEMIMAGEURLCALLBACK (ushort JOIN, SimplSharpString TEXT)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 144;
                MAINLISTITEMIMAGEURL[ JOIN ]  .UpdateValue ( TEXT + "" ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Shows or hides one row's image. JOIN n maps to digital output 17 + n - 1, so JOIN 4
        /// lands on output 20.
        /// </summary>
        public void MAINLISTITEMIMAGEVISIBILITYCALLBACK (ushort JOIN, ushort STATE)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 145;
                MAINLISTITEMIMAGEVISIBILITY[ JOIN ]  .Value = (ushort) ( STATE ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// First text line for row JOIN, on string outputs 123 to 172. It is assigned through
        /// DEVICE.SetMainListItemText1.
        /// </summary>
        public void MAINLISTITEMTEXT1CALLBACK (ushort JOIN, SimplSharpString TEXT)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 146;
                MAINLISTITEMTEXT1[ JOIN ]  .UpdateValue ( TEXT + "" ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Second text line for row JOIN, on string outputs 173 to 222. For example, JOIN 10 writes
        /// output 182.
        /// </summary>
        public void MAINLISTITEMTEXT2CALLBACK (ushort JOIN, SimplSharpString TEXT)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 147;
                MAINLISTITEMTEXT2[ JOIN ]  .UpdateValue ( TEXT + "" ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Context menu button visibility for one row. JOIN n writes digital output 67 + n - 1, the
        /// same row n that MAINLISTITEMCONTEXTSELECT[n] later reports to the device.
        /// </summary>
        public void MAINLISTITEMCONTEXTMENUVISIBILITYCALLBACK (ushort JOIN, ushort STATE)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 148;
                MAINLISTITEMCONTEXTMENUVISIBILITY[ JOIN ]  .Value = (ushort) ( STATE ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Browse service icon visibility on digital output 0, set through
        /// DEVICE.SetBrowseServiceIconVisibility. STATE is written unchanged.
        /// </summary>
        public void BROWSESERVICEICONVISIBILITYCALLBACK (ushort STATE)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 150;
                BROWSESERVICEICONVISIBILITY  .Value = (ushort) ( STATE ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Image location of the browse service icon, written as text to string output 5.
        /// </summary>
        public void BROWSESERVICEICONURLCALLBACK (SimplSharpString TEXT)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 151;
                BROWSESERVICEICONURL  .UpdateValue ( TEXT + "" ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Search button visibility on digital output 1. The search itself starts through the
        /// SEARCHENTER handler.
        /// </summary>
        public void SEARCHBUTTONVISIBILITYCALLBACK (ushort STATE)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 152;
                SEARCHBUTTONVISIBILITY  .Value = (ushort) ( STATE ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Visibility of the list-next control on digital output 2. A push on the matching LISTNEXT
        /// input calls DEVICE.ListNext.
        /// </summary>
        public void LISTNEXTBUTTONVISIBILITYCALLBACK (ushort STATE)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 153;
                LISTNEXTBUTTONVISIBILITY  .Value = (ushort) ( STATE ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Visibility of the list-back control on digital output 3. It pairs with the LISTBACK
        /// input, which calls DEVICE.ListBack.
        /// </summary>
        public void LISTBACKBUTTONVISIBILITYCALLBACK (ushort STATE)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 154;
                LISTBACKBUTTONVISIBILITY  .Value = (ushort) ( STATE ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Play-all visibility on digital output 13, assigned through
        /// DEVICE.SetPlayAllButtonVisiblity. The PLAYALL input calls DEVICE.PlayAll.
        /// </summary>
        public void PLAYALLBUTTONVISIBILITYCALLBACK (ushort STATE)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 155;
                PLAYALLBUTTONVISIBILITY  .Value = (ushort) ( STATE ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Back button visibility on digital output 5, fed by DEVICE.SetBackButtonVisibility.
        /// </summary>
        public void BACKBUTTONVISIBILITYCALLBACK (ushort STATE)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 157;
                BACKBUTTONVISIBILITY  .Value = (ushort) ( STATE ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Skip button visibility on digital output 6, fed by DEVICE.SetSkipButtonVisibility.
        /// </summary>
        public void SKIPBUTTONVISIBILITYCALLBACK (ushort STATE)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 158;
                SKIPBUTTONVISIBILITY  .Value = (ushort) ( STATE ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Visibility of the skip count on digital output 7. The count itself arrives as text
        /// through SKIPCOUNTTEXTCALLBACK.
        /// </summary>
        public void SKIPCOUNTVISIBILITYCALLBACK (ushort STATE)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 159;
                SKIPCOUNTVISIBILITY  .Value = (ushort) ( STATE ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Love button visibility on digital output 8. It pairs with the LOVE input, which calls
        /// DEVICE.Love.
        /// </summary>
        public void LOVEBUTTONVISIBILITYCALLBACK (ushort STATE)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 160;
                LOVEBUTTONVISIBILITY  .Value = (ushort) ( STATE ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Ban button visibility on digital output 9. It pairs with the BAN input, which calls
        /// DEVICE.Ban.
        /// </summary>
        public void BANBUTTONVISIBILITYCALLBACK (ushort STATE)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 161;
                BANBUTTONVISIBILITY  .Value = (ushort) ( STATE ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Shuffle button visibility on digital output 10. The shuffle mode number goes to a
        /// separate analog output through SHUFFLEMODECALLBACK.
        /// </summary>
        public void SHUFFLEBUTTONVISIBILITYCALLBACK (ushort STATE)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 162;
                SHUFFLEBUTTONVISIBILITY  .Value = (ushort) ( STATE ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Repeat button visibility on digital output 11. The repeat mode number goes out through
        /// REPEATMODECALLBACK.
        /// </summary>
        public void REPEATBUTTONVISIBILITYCALLBACK (ushort STATE)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 163;
                REPEATBUTTONVISIBILITY  .Value = (ushort) ( STATE ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Play button mode number on analog output 11, assigned through DEVICE.SetPlayButtonMode.
        /// The module passes the number on without interpreting it.
        /// </summary>
        public void PLAYMODECALLBACK (ushort VALUE)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 164;
                PLAYBUTTONMODE  .Value = (ushort) ( VALUE ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Shuffle mode number on analog output 12, passed through unchanged.
        /// </summary>
        public void SHUFFLEMODECALLBACK (ushort VALUE)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 165;
                SHUFFLEBUTTONMODE  .Value = (ushort) ( VALUE ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Repeat mode number on analog output 13, passed through unchanged.
        /// </summary>
        public void REPEATMODECALLBACK (ushort VALUE)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 166;
                REPEATBUTTONMODE  .Value = (ushort) ( VALUE ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Status image location on string output 14, fed by DEVICE.SetStatusImageUrl.
        /// </summary>
        public void STATUSIMAGEURLCALLBACK (SimplSharpString TEXT)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 167;
                STATUSIMAGEURL  .UpdateValue ( TEXT + "" ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// First title line of the now-playing text on string output 15.
        /// </summary>
        public void TITLE1TEXTFEEDBACKCALLBACK (SimplSharpString TEXT)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 168;
                TITLE1TEXTFEEDBACK  .UpdateValue ( TEXT + "" ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Second title line on string output 16, assigned through DEVICE.SetTitle2TextFeedback.
        /// </summary>
        public void TITLE2TEXTFEEDBACKCALLBACK (SimplSharpString TEXT)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 169;
                TITLE2TEXTFEEDBACK  .UpdateValue ( TEXT + "" ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Third title line on string output 17, assigned through DEVICE.SetTitle3TextFeedback.
        /// </summary>
        public void TITLE3TEXTFEEDBACKCALLBACK (SimplSharpString TEXT)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 170;
                TITLE3TEXTFEEDBACK  .UpdateValue ( TEXT + "" ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Station image location on string output 18. It is kept apart from STATUSIMAGEURL, which
        /// has its own callback.
        /// </summary>
        public void STATIONIMAGEURLCALLBACK (SimplSharpString TEXT)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 171;
                STATIONIMAGEURL  .UpdateValue ( TEXT + "" ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Service name on string output 19, fed by DEVICE.SetServiceNameFeedback.
        /// </summary>
        public void SERVICENAMEFEEDBACKCALLBACK (SimplSharpString TEXT)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 172;
                SERVICENAME  .UpdateValue ( TEXT + "" ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Track length visibility on digital output 12. It covers the time texts and the progress
        /// value sent by the next three callbacks.
        /// </summary>
        public void TRACKLENGTHVISIBILITYCALLBACK (ushort STATE)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 173;
                TRACKLENGTHVISIBILITY  .Value = (ushort) ( STATE ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Current play time arrives already formatted as text and is written to string output 8.
        /// No time arithmetic happens in this module.
        /// </summary>
        public void TRACKCURRENTTIMETEXTCALLBACK (SimplSharpString TEXT)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 174;
                TRACKCURRENTTIMETEXT  .UpdateValue ( TEXT + "" ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Total track time as text on string output 9, delivered through
        /// DEVICE.SetTrackTotalTimeText.
        /// </summary>
        public void TRACKTOTALTIMETEXTCALLBACK (SimplSharpString TEXT)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 175;
                TRACKTOTALTIMETEXT  .UpdateValue ( TEXT + "" ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Track progress number on analog output 10. Any ushort the device sends is written as is.
        /// </summary>
        public void TRACKPROGRESSFEEDBACKCALLBACK (ushort VALUE)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 176;
                TRACKPROGRESS  .Value = (ushort) ( VALUE ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Skip count text on string output 7. SKIPCOUNT is declared as a string output, so the
        /// count travels as text rather than as an analog value.
        /// </summary>
        public void SKIPCOUNTTEXTCALLBACK (SimplSharpString TEXT)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 177;
                SKIPCOUNT  .UpdateValue ( TEXT + "" ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Notification visibility on digital output 14, assigned through
        /// DEVICE.SetNotificationVisibility.
        /// </summary>
        public void NOTIFICATIONVISIBLITYCALLBACK (ushort STATE)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 178;
                NOTIFICATIONVISIBILITY  .Value = (ushort) ( STATE ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Notification text on string output 20, paired with the visibility callback above.
        /// </summary>
        public void NOTIFICATIONTEXTCALLBACK (SimplSharpString TEXT)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 179;
                NOTIFICATIONTEXT  .UpdateValue ( TEXT + "" ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Context menu visibility on digital output 4. The close and item-select inputs report
        /// back to the device.
        /// </summary>
        public void CONTEXTMENUVISIBILITYCALLBACK (ushort STATE)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 181;
                CONTEXTMENUVISIBILITY  .Value = (ushort) ( STATE ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Number of context menu entries on analog output 6. Only ten CONTEXTMENUITEMTEXT outputs
        /// exist to show them.
        /// </summary>
        public void CONTEXTMENULISTSIZECALLBACK (ushort VALUE)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 182;
                CONTEXTMENULISTSIZE  .Value = (ushort) ( VALUE ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Text of context menu entry JOIN. JOIN 1 writes string output 223 and JOIN 10 writes 232,
        /// the same positions CONTEXTMENUITEMSELECT reports.
        /// </summary>
        public void CONTEXTMENUITEMTEXTCALLBACK (ushort JOIN, SimplSharpString TEXT)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 183;
                CONTEXTMENUITEMTEXT[ JOIN ]  .UpdateValue ( TEXT + "" ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Error event state on digital output 15. A push on ERROROK calls DEVICE.ErrorOk.
        /// </summary>
        public void ERROREVENTFEEDBACKCALLBACK (ushort STATE)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 185;
                ERROREVENT  .Value = (ushort) ( STATE ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Error message text on string output 21, fed by DEVICE.SetErrorMessageText.
        /// </summary>
        public void ERRORMESSAGETEXTCALLBACK (SimplSharpString TEXT)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 186;
                ERRORMESSAGE  .UpdateValue ( TEXT + "" ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Volume level reported by the device on analog output 22. It is a separate signal from
        /// the VOLUME input, and the module never copies one into the other.
        /// </summary>
        public void VOLUMEFEEDBACKCALLBACK (ushort VALUE)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 188;
                VOLUMEFEEDBACK  .Value = (ushort) ( VALUE ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// Volume control visibility on digital output 16, fed by DEVICE.SetVolumeVisibility.
        /// </summary>
        public void VOLUMEVISIBILITYCALLBACK (ushort STATE)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 189;
                VOLUMEVISIBILITY  .Value = (ushort) ( STATE ) ; 
            }
            finally { ObjectFinallyHandler(); }
        }
        
        /// <summary>
        /// A rising edge on INUSE starts the device's polling. SplusThreadStartCode opens the
        /// execution context for this event. Exceptions go to ObjectCatchHandler instead of
        /// escaping, and ObjectFinallyHandler always receives the event args. Every input handler
        /// below follows this same shape and returns this.
        /// </summary>
        object INUSE_OnPush_0 ( Object __EventInfo__ )
        
            { 
            // The cast happens before the try. An argument that is not a SignalEventArgs would
            // therefore throw outside the catch.
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 192;
                DEVICE . StartPolling ( ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// A falling edge on INUSE stops polling. StartPolling and StopPolling thus follow INUSE's
        /// rising and falling edges.
        /// </summary>
        object INUSE_OnRelease_1 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 193;
                DEVICE . StopPolling ( ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// Sends each new NAVIGATIONSELECT value to DEVICE.NavigationSelect. UshortValue reads the
        /// input's value at the time the handler runs.
        /// </summary>
        object NAVIGATIONSELECT_OnChange_2 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 195;
                DEVICE . NavigationSelect ( (ushort)( NAVIGATIONSELECT  .UshortValue ) ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// Shared by all 50 MAINLISTITEMSELECT elements. GetLastModifiedArrayIndex gives the
        /// 1-based position of the element that fired, so a push on join 27 (base 25) passes 3 to
        /// MainListItemSelect.
        /// </summary>
        object MAINLISTITEMSELECT_OnPush_3 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 196;
                DEVICE . MainListItemSelect ( (ushort)( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// Same pattern for the 50 context-select buttons. Join 75 gives row 1 and join 124 gives
        /// row 50, matching the rows the item callbacks fill.
        /// </summary>
        object MAINLISTITEMCONTEXTSELECT_OnPush_4 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 197;
                DEVICE . MainListItemContextSelect ( (ushort)( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// A push on BROWSEHOME calls DEVICE.BrowseHome and passes no argument.
        /// </summary>
        object BROWSEHOME_OnPush_5 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 199;
                DEVICE . BrowseHome ( ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// A push calls DEVICE.ListBack. The matching visibility arrives through
        /// LISTBACKBUTTONVISIBILITYCALLBACK.
        /// </summary>
        object LISTBACK_OnPush_6 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 200;
                DEVICE . ListBack ( ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// A push calls DEVICE.ListNext. The matching visibility arrives through
        /// LISTNEXTBUTTONVISIBILITYCALLBACK.
        /// </summary>
        object LISTNEXT_OnPush_7 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 201;
                DEVICE . ListNext ( ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// Copies the whole string input to DEVICE.SearchText on every change, replacing the
        /// earlier value. The search itself is started only by a separate push on SEARCHENTER.
        /// </summary>
        object SEARCHTEXTENTRY_OnChange_8 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 202;
                DEVICE . SearchText = (string)( SEARCHTEXTENTRY  .ToString( )) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// A push calls DEVICE.Search with no arguments.
        /// </summary>
        object SEARCHENTER_OnPush_9 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 203;
                DEVICE . Search ( ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// A push calls DEVICE.PlayPause. Separate PLAY and PAUSE inputs call their own methods
        /// below.
        /// </summary>
        object PLAYPAUSE_OnPush_10 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 205;
                DEVICE . PlayPause ( ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// A push calls DEVICE.Play.
        /// </summary>
        object PLAY_OnPush_11 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 206;
                DEVICE . Play ( ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// A push calls DEVICE.Pause.
        /// </summary>
        object PAUSE_OnPush_12 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 207;
                DEVICE . Pause ( ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// A push calls DEVICE.Stop.
        /// </summary>
        object STOP_OnPush_13 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 208;
                DEVICE . Stop ( ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// A push calls DEVICE.Back. Its visibility comes from BACKBUTTONVISIBILITYCALLBACK.
        /// </summary>
        object BACK_OnPush_14 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 209;
                DEVICE . Back ( ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// A push calls DEVICE.Skip. Its visibility and count come from the skip callbacks.
        /// </summary>
        object SKIP_OnPush_15 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 210;
                DEVICE . Skip ( ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// A push calls DEVICE.Shuffle. The resulting mode returns through SHUFFLEMODECALLBACK.
        /// </summary>
        object SHUFFLE_OnPush_16 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 211;
                DEVICE . Shuffle ( ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// A push calls DEVICE.Repeat. The resulting mode returns through REPEATMODECALLBACK.
        /// </summary>
        object REPEAT_OnPush_17 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 212;
                DEVICE . Repeat ( ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// A push calls DEVICE.Love.
        /// </summary>
        object LOVE_OnPush_18 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 213;
                DEVICE . Love ( ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// A push calls DEVICE.Ban.
        /// </summary>
        object BAN_OnPush_19 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 214;
                DEVICE . Ban ( ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// A push calls DEVICE.PlayAll.
        /// </summary>
        object PLAYALL_OnPush_20 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 215;
                DEVICE . PlayAll ( ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// A push calls DEVICE.ContextMenuClose. Visibility then follows whatever
        /// CONTEXTMENUVISIBILITYCALLBACK receives.
        /// </summary>
        object CONTEXTMENUCLOSE_OnPush_21 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 217;
                DEVICE . ContextMenuClose ( ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// Shared by the 10 context menu entries. Join 125 passes 1 and join 134 passes 10 to
        /// ContextMenuItemSelect, the same numbering as CONTEXTMENUITEMTEXT.
        /// </summary>
        object CONTEXTMENUITEMSELECT_OnPush_22 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 218;
                DEVICE . ContextMenuItemSelect ( (ushort)( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// A push calls DEVICE.ErrorOk. ERROREVENT changes only through ERROREVENTFEEDBACKCALLBACK.
        /// </summary>
        object ERROROK_OnPush_23 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 220;
                DEVICE . ErrorOk ( ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// A push calls DEVICE.NextPreset.
        /// </summary>
        object NEXTPRESET_OnPush_24 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 222;
                DEVICE . NextPreset ( ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// A push calls DEVICE.PreviousPreset.
        /// </summary>
        object PREVIOUSPRESET_OnPush_25 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 223;
                DEVICE . PreviousPreset ( ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// Shared by the 40 PRESETRECALL elements. Join 135 passes preset 1 and join 174 passes
        /// preset 40.
        /// </summary>
        object PRESETRECALL_OnPush_26 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 224;
                DEVICE . PresetRecall ( (ushort)( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// Every change of VOLUME is forwarded as a ushort, so the full 0 to 65535 range reaches
        /// SetVolume unscaled.
        /// </summary>
        object VOLUME_OnChange_27 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 226;
                DEVICE . SetVolume ( (ushort)( VOLUME  .UshortValue ) ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// The five input-select handlers differ only in the number passed to SelectInput.
        /// Bluetooth is 0, the two analog inputs are 1 and 2, and the two S/PDIF inputs are 3 and
        /// 4.
        /// </summary>
        object INPUTSELECTBLUETOOTH_OnPush_28 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 228;
                DEVICE . SelectInput ( (ushort)( 0 ) ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// Sends input number 1 to SelectInput.
        /// </summary>
        object INPUTSELECTANALOG1_OnPush_29 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 229;
                DEVICE . SelectInput ( (ushort)( 1 ) ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// Sends input number 2 to SelectInput.
        /// </summary>
        object INPUTSELECTANALOG2_OnPush_30 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 230;
                DEVICE . SelectInput ( (ushort)( 2 ) ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// Sends input number 3 to SelectInput.
        /// </summary>
        object INPUTSELECTSPDIF1_OnPush_31 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 231;
                DEVICE . SelectInput ( (ushort)( 3 ) ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// Sends input number 4 to SelectInput.
        /// </summary>
        object INPUTSELECTSPDIF2_OnPush_32 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 232;
                DEVICE . SelectInput ( (ushort)( 4 ) ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// Replaces DEVICE.DeviceAddress with the entered text, adding a scheme when it is missing.
        /// This overrides the address FunctionMain built from ADDRESS and PORT. Whichever
        /// assignment runs last is the one the device keeps.
        /// </summary>
        object IPADDRESS_OnChange_33 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 236;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  Functions.Left( IPADDRESS , (int)( 7 ) ) != "http://" ) )  ) ) 
                    { 
                    __context__.SourceCodeLine = 238;
                    DEVICE . DeviceAddress = ( "http://" + IPADDRESS ) .ToString( ) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 242;
                    DEVICE . DeviceAddress = IPADDRESS .ToString( ) ; 
                    } 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this; }
        
        
        /// <summary>
        /// Startup sequence for the instance. It waits for initialization, fills in the address,
        /// symbol name and debug flag, then binds every feedback delegate to this instance. Until a
        /// delegate is assigned, this module has nothing attached for the device to call for that
        /// output.
        /// </summary>
        public override object FunctionMain (  object __obj__ ) 
            { 
            try
            {
                SplusExecutionContext __context__ = SplusFunctionMainStartCode();
                
                __context__.SourceCodeLine = 248;
                // Waits for the module's initialization to finish before any parameter is read.
                WaitForInitializationComplete ( ) ; 
                
                __context__.SourceCodeLine = 249;
                DEVICE . DeviceAddress = ( "http://" + ADDRESS + ":" + PORT ) .ToString( ) ; 
                
                __context__.SourceCodeLine = 250;
                // Hands the symbol's instance name to the device as SymbolName.
                DEVICE . SymbolName = GetSymbolInstanceName ( ) .ToString( ) ; 
                
                __context__.SourceCodeLine = 251;
                // Debugging is switched on only when the symbol's reference name is exactly
                // "DEBUG". The comparison is case-sensitive, and DebugOn is not assigned here in
                // any other case.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  GetSymbolReferenceName ( ) == "DEBUG" ) )  ) ) 
                    {__context__.SourceCodeLine = 251;
                    DEVICE . DebugOn = (ushort) ( 1 ) ;} 
                
                __context__.SourceCodeLine = 253;
                // Each assignment turns a method of this instance into a delegate held by the
                // device. From here on, the device can write that output by calling the delegate.
                DEVICE . SetPlayerNameFeedback = PLAYERNAMEFEEDBACKCALLBACK; 
                
                __context__.SourceCodeLine = 254;
                DEVICE . SetNavigationSelectionFeedback = NAVIGATIONSELECTIONFEEDBACKCALLBACK; 
                
                __context__.SourceCodeLine = 256;
                // Main list delegates: title, scroll target, size, and the five per-row setters
                // that carry a 1-based JOIN.
                DEVICE . SetMainListTitle = MAINLISTTITLECALLBACK; 
                
                __context__.SourceCodeLine = 257;
                DEVICE . SetMainListScrollToItem = MAINLISTSCROLLTOITEMCALLBACK; 
                
                __context__.SourceCodeLine = 258;
                DEVICE . SetMainListSize = MAINLISTSIZECALLBACK; 
                
                __context__.SourceCodeLine = 259;
                DEVICE . SetMainListItemType = MAINLISTITEMTYPECALLBACK; 
                
                __context__.SourceCodeLine = 260;
                DEVICE . SetMainListItemImageUrl = MAINLISTITEMIMAGEURLCALLBACK; 
                
                __context__.SourceCodeLine = 261;
                DEVICE . SetMainListItemImageVisibility = MAINLISTITEMIMAGEVISIBILITYCALLBACK; 
                
                __context__.SourceCodeLine = 262;
                DEVICE . SetMainListItemText1 = MAINLISTITEMTEXT1CALLBACK; 
                
                __context__.SourceCodeLine = 263;
                DEVICE . SetMainListItemText2 = MAINLISTITEMTEXT2CALLBACK; 
                
                __context__.SourceCodeLine = 264;
                DEVICE . SetMainListItemContextMenuVisibility = MAINLISTITEMCONTEXTMENUVISIBILITYCALLBACK; 
                
                __context__.SourceCodeLine = 266;
                // Browse screen controls: the service icon, the search button, list paging and
                // play-all visibility.
                DEVICE . SetBrowseServiceIconVisibility = BROWSESERVICEICONVISIBILITYCALLBACK; 
                
                __context__.SourceCodeLine = 267;
                DEVICE . SetBrowseServiceIconUrl = BROWSESERVICEICONURLCALLBACK; 
                
                __context__.SourceCodeLine = 268;
                DEVICE . SetSearchButtonVisibility = SEARCHBUTTONVISIBILITYCALLBACK; 
                
                __context__.SourceCodeLine = 269;
                DEVICE . SetListNextButtonVisibility = LISTNEXTBUTTONVISIBILITYCALLBACK; 
                
                __context__.SourceCodeLine = 270;
                DEVICE . SetListBackButtonVisibility = LISTBACKBUTTONVISIBILITYCALLBACK; 
                
                __context__.SourceCodeLine = 271;
                DEVICE . SetPlayAllButtonVisiblity = PLAYALLBUTTONVISIBILITYCALLBACK; 
                
                __context__.SourceCodeLine = 273;
                // Transport controls: button visibility, the skip count, then the play, shuffle
                // and repeat mode numbers.
                DEVICE . SetBackButtonVisibility = BACKBUTTONVISIBILITYCALLBACK; 
                
                __context__.SourceCodeLine = 274;
                DEVICE . SetSkipButtonVisibility = SKIPBUTTONVISIBILITYCALLBACK; 
                
                __context__.SourceCodeLine = 275;
                DEVICE . SetSkipCountVisibility = SKIPCOUNTVISIBILITYCALLBACK; 
                
                __context__.SourceCodeLine = 276;
                DEVICE . SetLoveButtonVisibility = LOVEBUTTONVISIBILITYCALLBACK; 
                
                __context__.SourceCodeLine = 277;
                DEVICE . SetBanButtonVisibility = BANBUTTONVISIBILITYCALLBACK; 
                
                __context__.SourceCodeLine = 278;
                DEVICE . SetShuffleButtonVisibility = SHUFFLEBUTTONVISIBILITYCALLBACK; 
                
                __context__.SourceCodeLine = 279;
                DEVICE . SetRepeatButtonVisibility = REPEATBUTTONVISIBILITYCALLBACK; 
                
                __context__.SourceCodeLine = 280;
                DEVICE . SetPlayButtonMode = PLAYMODECALLBACK; 
                
                __context__.SourceCodeLine = 281;
                DEVICE . SetShuffleMode = SHUFFLEMODECALLBACK; 
                
                __context__.SourceCodeLine = 282;
                DEVICE . SetRepeatMode = REPEATMODECALLBACK; 
                
                __context__.SourceCodeLine = 283;
                // Now-playing display: status and station images, three title lines, the service
                // name, and track length, time and progress.
                DEVICE . SetStatusImageUrl = STATUSIMAGEURLCALLBACK; 
                
                __context__.SourceCodeLine = 284;
                DEVICE . SetTitle1TextFeedback = TITLE1TEXTFEEDBACKCALLBACK; 
                
                __context__.SourceCodeLine = 285;
                DEVICE . SetTitle2TextFeedback = TITLE2TEXTFEEDBACKCALLBACK; 
                
                __context__.SourceCodeLine = 286;
                DEVICE . SetTitle3TextFeedback = TITLE3TEXTFEEDBACKCALLBACK; 
                
                __context__.SourceCodeLine = 287;
                DEVICE . SetStationImageUrl = STATIONIMAGEURLCALLBACK; 
                
                __context__.SourceCodeLine = 288;
                DEVICE . SetServiceNameFeedback = SERVICENAMEFEEDBACKCALLBACK; 
                
                __context__.SourceCodeLine = 289;
                DEVICE . SetTrackLengthVisibility = TRACKLENGTHVISIBILITYCALLBACK; 
                
                __context__.SourceCodeLine = 290;
                DEVICE . SetTrackCurrentTimeText = TRACKCURRENTTIMETEXTCALLBACK; 
                
                __context__.SourceCodeLine = 291;
                DEVICE . SetTrackTotalTimeText = TRACKTOTALTIMETEXTCALLBACK; 
                
                __context__.SourceCodeLine = 292;
                DEVICE . SetTrackProgressFeedback = TRACKPROGRESSFEEDBACKCALLBACK; 
                
                __context__.SourceCodeLine = 293;
                DEVICE . SetSkipCountText = SKIPCOUNTTEXTCALLBACK; 
                
                __context__.SourceCodeLine = 294;
                // Notification state and text. Each arrives through its own delegate, so the
                // device can change either one on its own.
                DEVICE . SetNotificationVisibility = NOTIFICATIONVISIBLITYCALLBACK; 
                
                __context__.SourceCodeLine = 295;
                DEVICE . SetNotificationText = NOTIFICATIONTEXTCALLBACK; 
                
                __context__.SourceCodeLine = 297;
                // Context menu visibility, entry count and the text of entries 1 to 10.
                DEVICE . SetContextMenuVisibility = CONTEXTMENUVISIBILITYCALLBACK; 
                
                __context__.SourceCodeLine = 298;
                DEVICE . SetContextMenuListSize = CONTEXTMENULISTSIZECALLBACK; 
                
                __context__.SourceCodeLine = 299;
                DEVICE . SetContextMenuItemText = CONTEXTMENUITEMTEXTCALLBACK; 
                
                __context__.SourceCodeLine = 301;
                // Error state and message. They are acknowledged through the ERROROK input.
                DEVICE . SetErrorEventFeedback = ERROREVENTFEEDBACKCALLBACK; 
                
                __context__.SourceCodeLine = 302;
                DEVICE . SetErrorMessageText = ERRORMESSAGETEXTCALLBACK; 
                
                __context__.SourceCodeLine = 304;
                // Volume level and the visibility of the volume control.
                DEVICE . SetVolumeFeedback = VOLUMEFEEDBACKCALLBACK; 
                
                __context__.SourceCodeLine = 305;
                DEVICE . SetVolumeVisibility = VOLUMEVISIBILITYCALLBACK; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( ); }
            // Returns the object that was passed in, which is the value the override hands back
            // when it ends.
            return __obj__; }
        
        
        /// <summary>
        /// Builds every signal and parameter, registers each in the base class lists under its join
        /// number, then attaches the input handlers and the NVRAM structure. Objects must exist
        /// before handlers are attached to them, which is why the attachments come last.
        /// </summary>
        public override void LogosSplusInitialize()
        {
            // Creates socket information for this module and copies its host name resolver into
            // InitialParametersClass.ResolveHostName.
            SocketInfo __socketinfo__ = new SocketInfo( 1, this );
            InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
            _SplusNVRAM = new SplusNVRAM( this );
            
            // Each single signal is built with its join number and added to the matching list
            // under that same number. A mismatch between the two would register the signal under
            // the wrong join.
            INUSE = new Crestron.Logos.SplusObjects.DigitalInput( INUSE__DigitalInput__, this );
            m_DigitalInputList.Add( INUSE__DigitalInput__, INUSE );
            
            BROWSEHOME = new Crestron.Logos.SplusObjects.DigitalInput( BROWSEHOME__DigitalInput__, this );
            m_DigitalInputList.Add( BROWSEHOME__DigitalInput__, BROWSEHOME );
            
            LISTBACK = new Crestron.Logos.SplusObjects.DigitalInput( LISTBACK__DigitalInput__, this );
            m_DigitalInputList.Add( LISTBACK__DigitalInput__, LISTBACK );
            
            LISTNEXT = new Crestron.Logos.SplusObjects.DigitalInput( LISTNEXT__DigitalInput__, this );
            m_DigitalInputList.Add( LISTNEXT__DigitalInput__, LISTNEXT );
            
            SEARCHENTER = new Crestron.Logos.SplusObjects.DigitalInput( SEARCHENTER__DigitalInput__, this );
            m_DigitalInputList.Add( SEARCHENTER__DigitalInput__, SEARCHENTER );
            
            PLAYPAUSE = new Crestron.Logos.SplusObjects.DigitalInput( PLAYPAUSE__DigitalInput__, this );
            m_DigitalInputList.Add( PLAYPAUSE__DigitalInput__, PLAYPAUSE );
            
            PLAY = new Crestron.Logos.SplusObjects.DigitalInput( PLAY__DigitalInput__, this );
            m_DigitalInputList.Add( PLAY__DigitalInput__, PLAY );
            
            PAUSE = new Crestron.Logos.SplusObjects.DigitalInput( PAUSE__DigitalInput__, this );
            m_DigitalInputList.Add( PAUSE__DigitalInput__, PAUSE );
            
            STOP = new Crestron.Logos.SplusObjects.DigitalInput( STOP__DigitalInput__, this );
            m_DigitalInputList.Add( STOP__DigitalInput__, STOP );
            
            BACK = new Crestron.Logos.SplusObjects.DigitalInput( BACK__DigitalInput__, this );
            m_DigitalInputList.Add( BACK__DigitalInput__, BACK );
            
            SKIP = new Crestron.Logos.SplusObjects.DigitalInput( SKIP__DigitalInput__, this );
            m_DigitalInputList.Add( SKIP__DigitalInput__, SKIP );
            
            SHUFFLE = new Crestron.Logos.SplusObjects.DigitalInput( SHUFFLE__DigitalInput__, this );
            m_DigitalInputList.Add( SHUFFLE__DigitalInput__, SHUFFLE );
            
            REPEAT = new Crestron.Logos.SplusObjects.DigitalInput( REPEAT__DigitalInput__, this );
            m_DigitalInputList.Add( REPEAT__DigitalInput__, REPEAT );
            
            LOVE = new Crestron.Logos.SplusObjects.DigitalInput( LOVE__DigitalInput__, this );
            m_DigitalInputList.Add( LOVE__DigitalInput__, LOVE );
            
            BAN = new Crestron.Logos.SplusObjects.DigitalInput( BAN__DigitalInput__, this );
            m_DigitalInputList.Add( BAN__DigitalInput__, BAN );
            
            PLAYALL = new Crestron.Logos.SplusObjects.DigitalInput( PLAYALL__DigitalInput__, this );
            m_DigitalInputList.Add( PLAYALL__DigitalInput__, PLAYALL );
            
            CONTEXTMENUCLOSE = new Crestron.Logos.SplusObjects.DigitalInput( CONTEXTMENUCLOSE__DigitalInput__, this );
            m_DigitalInputList.Add( CONTEXTMENUCLOSE__DigitalInput__, CONTEXTMENUCLOSE );
            
            ERROROK = new Crestron.Logos.SplusObjects.DigitalInput( ERROROK__DigitalInput__, this );
            m_DigitalInputList.Add( ERROROK__DigitalInput__, ERROROK );
            
            NEXTPRESET = new Crestron.Logos.SplusObjects.DigitalInput( NEXTPRESET__DigitalInput__, this );
            m_DigitalInputList.Add( NEXTPRESET__DigitalInput__, NEXTPRESET );
            
            PREVIOUSPRESET = new Crestron.Logos.SplusObjects.DigitalInput( PREVIOUSPRESET__DigitalInput__, this );
            m_DigitalInputList.Add( PREVIOUSPRESET__DigitalInput__, PREVIOUSPRESET );
            
            INPUTSELECTBLUETOOTH = new Crestron.Logos.SplusObjects.DigitalInput( INPUTSELECTBLUETOOTH__DigitalInput__, this );
            m_DigitalInputList.Add( INPUTSELECTBLUETOOTH__DigitalInput__, INPUTSELECTBLUETOOTH );
            
            INPUTSELECTANALOG1 = new Crestron.Logos.SplusObjects.DigitalInput( INPUTSELECTANALOG1__DigitalInput__, this );
            m_DigitalInputList.Add( INPUTSELECTANALOG1__DigitalInput__, INPUTSELECTANALOG1 );
            
            INPUTSELECTANALOG2 = new Crestron.Logos.SplusObjects.DigitalInput( INPUTSELECTANALOG2__DigitalInput__, this );
            m_DigitalInputList.Add( INPUTSELECTANALOG2__DigitalInput__, INPUTSELECTANALOG2 );
            
            INPUTSELECTSPDIF1 = new Crestron.Logos.SplusObjects.DigitalInput( INPUTSELECTSPDIF1__DigitalInput__, this );
            m_DigitalInputList.Add( INPUTSELECTSPDIF1__DigitalInput__, INPUTSELECTSPDIF1 );
            
            INPUTSELECTSPDIF2 = new Crestron.Logos.SplusObjects.DigitalInput( INPUTSELECTSPDIF2__DigitalInput__, this );
            m_DigitalInputList.Add( INPUTSELECTSPDIF2__DigitalInput__, INPUTSELECTSPDIF2 );
            
            // Arrays are filled at i + 1 for i from 0 to 49, so positions run 1 to 50. Element [1]
            // is join 25 and element [50] is join 74.
            MAINLISTITEMSELECT = new InOutArray<DigitalInput>( 50, this );
            for( uint i = 0; i < 50; i++ )
            {
                // Array input elements receive both their own join and the array's first join.
                // Output elements receive only their own join.
                MAINLISTITEMSELECT[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( MAINLISTITEMSELECT__DigitalInput__ + i, MAINLISTITEMSELECT__DigitalInput__, this );
                m_DigitalInputList.Add( MAINLISTITEMSELECT__DigitalInput__ + i, MAINLISTITEMSELECT[i+1] );
            }
            
            MAINLISTITEMCONTEXTSELECT = new InOutArray<DigitalInput>( 50, this );
            for( uint i = 0; i < 50; i++ )
            {
                MAINLISTITEMCONTEXTSELECT[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( MAINLISTITEMCONTEXTSELECT__DigitalInput__ + i, MAINLISTITEMCONTEXTSELECT__DigitalInput__, this );
                m_DigitalInputList.Add( MAINLISTITEMCONTEXTSELECT__DigitalInput__ + i, MAINLISTITEMCONTEXTSELECT[i+1] );
            }
            
            // The 10 context-menu entries take joins 125 to 134 at positions 1 to 10.
            CONTEXTMENUITEMSELECT = new InOutArray<DigitalInput>( 10, this );
            for( uint i = 0; i < 10; i++ )
            {
                CONTEXTMENUITEMSELECT[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( CONTEXTMENUITEMSELECT__DigitalInput__ + i, CONTEXTMENUITEMSELECT__DigitalInput__, this );
                m_DigitalInputList.Add( CONTEXTMENUITEMSELECT__DigitalInput__ + i, CONTEXTMENUITEMSELECT[i+1] );
            }
            
            // 40 preset elements, joins 135 to 174, at positions 1 to 40.
            PRESETRECALL = new InOutArray<DigitalInput>( 40, this );
            for( uint i = 0; i < 40; i++ )
            {
                PRESETRECALL[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( PRESETRECALL__DigitalInput__ + i, PRESETRECALL__DigitalInput__, this );
                m_DigitalInputList.Add( PRESETRECALL__DigitalInput__ + i, PRESETRECALL[i+1] );
            }
            
            // Single digital outputs, registered in m_DigitalOutputList under joins 0 to 16.
            BROWSESERVICEICONVISIBILITY = new Crestron.Logos.SplusObjects.DigitalOutput( BROWSESERVICEICONVISIBILITY__DigitalOutput__, this );
            m_DigitalOutputList.Add( BROWSESERVICEICONVISIBILITY__DigitalOutput__, BROWSESERVICEICONVISIBILITY );
            
            SEARCHBUTTONVISIBILITY = new Crestron.Logos.SplusObjects.DigitalOutput( SEARCHBUTTONVISIBILITY__DigitalOutput__, this );
            m_DigitalOutputList.Add( SEARCHBUTTONVISIBILITY__DigitalOutput__, SEARCHBUTTONVISIBILITY );
            
            LISTNEXTBUTTONVISIBILITY = new Crestron.Logos.SplusObjects.DigitalOutput( LISTNEXTBUTTONVISIBILITY__DigitalOutput__, this );
            m_DigitalOutputList.Add( LISTNEXTBUTTONVISIBILITY__DigitalOutput__, LISTNEXTBUTTONVISIBILITY );
            
            LISTBACKBUTTONVISIBILITY = new Crestron.Logos.SplusObjects.DigitalOutput( LISTBACKBUTTONVISIBILITY__DigitalOutput__, this );
            m_DigitalOutputList.Add( LISTBACKBUTTONVISIBILITY__DigitalOutput__, LISTBACKBUTTONVISIBILITY );
            
            CONTEXTMENUVISIBILITY = new Crestron.Logos.SplusObjects.DigitalOutput( CONTEXTMENUVISIBILITY__DigitalOutput__, this );
            m_DigitalOutputList.Add( CONTEXTMENUVISIBILITY__DigitalOutput__, CONTEXTMENUVISIBILITY );
            
            BACKBUTTONVISIBILITY = new Crestron.Logos.SplusObjects.DigitalOutput( BACKBUTTONVISIBILITY__DigitalOutput__, this );
            m_DigitalOutputList.Add( BACKBUTTONVISIBILITY__DigitalOutput__, BACKBUTTONVISIBILITY );
            
            SKIPBUTTONVISIBILITY = new Crestron.Logos.SplusObjects.DigitalOutput( SKIPBUTTONVISIBILITY__DigitalOutput__, this );
            m_DigitalOutputList.Add( SKIPBUTTONVISIBILITY__DigitalOutput__, SKIPBUTTONVISIBILITY );
            
            SKIPCOUNTVISIBILITY = new Crestron.Logos.SplusObjects.DigitalOutput( SKIPCOUNTVISIBILITY__DigitalOutput__, this );
            m_DigitalOutputList.Add( SKIPCOUNTVISIBILITY__DigitalOutput__, SKIPCOUNTVISIBILITY );
            
            LOVEBUTTONVISIBILITY = new Crestron.Logos.SplusObjects.DigitalOutput( LOVEBUTTONVISIBILITY__DigitalOutput__, this );
            m_DigitalOutputList.Add( LOVEBUTTONVISIBILITY__DigitalOutput__, LOVEBUTTONVISIBILITY );
            
            BANBUTTONVISIBILITY = new Crestron.Logos.SplusObjects.DigitalOutput( BANBUTTONVISIBILITY__DigitalOutput__, this );
            m_DigitalOutputList.Add( BANBUTTONVISIBILITY__DigitalOutput__, BANBUTTONVISIBILITY );
            
            SHUFFLEBUTTONVISIBILITY = new Crestron.Logos.SplusObjects.DigitalOutput( SHUFFLEBUTTONVISIBILITY__DigitalOutput__, this );
            m_DigitalOutputList.Add( SHUFFLEBUTTONVISIBILITY__DigitalOutput__, SHUFFLEBUTTONVISIBILITY );
            
            REPEATBUTTONVISIBILITY = new Crestron.Logos.SplusObjects.DigitalOutput( REPEATBUTTONVISIBILITY__DigitalOutput__, this );
            m_DigitalOutputList.Add( REPEATBUTTONVISIBILITY__DigitalOutput__, REPEATBUTTONVISIBILITY );
            
            TRACKLENGTHVISIBILITY = new Crestron.Logos.SplusObjects.DigitalOutput( TRACKLENGTHVISIBILITY__DigitalOutput__, this );
            m_DigitalOutputList.Add( TRACKLENGTHVISIBILITY__DigitalOutput__, TRACKLENGTHVISIBILITY );
            
            PLAYALLBUTTONVISIBILITY = new Crestron.Logos.SplusObjects.DigitalOutput( PLAYALLBUTTONVISIBILITY__DigitalOutput__, this );
            m_DigitalOutputList.Add( PLAYALLBUTTONVISIBILITY__DigitalOutput__, PLAYALLBUTTONVISIBILITY );
            
            NOTIFICATIONVISIBILITY = new Crestron.Logos.SplusObjects.DigitalOutput( NOTIFICATIONVISIBILITY__DigitalOutput__, this );
            m_DigitalOutputList.Add( NOTIFICATIONVISIBILITY__DigitalOutput__, NOTIFICATIONVISIBILITY );
            
            ERROREVENT = new Crestron.Logos.SplusObjects.DigitalOutput( ERROREVENT__DigitalOutput__, this );
            m_DigitalOutputList.Add( ERROREVENT__DigitalOutput__, ERROREVENT );
            
            VOLUMEVISIBILITY = new Crestron.Logos.SplusObjects.DigitalOutput( VOLUMEVISIBILITY__DigitalOutput__, this );
            m_DigitalOutputList.Add( VOLUMEVISIBILITY__DigitalOutput__, VOLUMEVISIBILITY );
            
            // Per-row image visibility: positions 1 to 50 map to digital outputs 17 to 66.
            MAINLISTITEMIMAGEVISIBILITY = new InOutArray<DigitalOutput>( 50, this );
            for( uint i = 0; i < 50; i++ )
            {
                MAINLISTITEMIMAGEVISIBILITY[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( MAINLISTITEMIMAGEVISIBILITY__DigitalOutput__ + i, this );
                m_DigitalOutputList.Add( MAINLISTITEMIMAGEVISIBILITY__DigitalOutput__ + i, MAINLISTITEMIMAGEVISIBILITY[i+1] );
            }
            
            // Per-row context menu visibility: positions 1 to 50 map to digital outputs 67 to 116.
            MAINLISTITEMCONTEXTMENUVISIBILITY = new InOutArray<DigitalOutput>( 50, this );
            for( uint i = 0; i < 50; i++ )
            {
                MAINLISTITEMCONTEXTMENUVISIBILITY[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( MAINLISTITEMCONTEXTMENUVISIBILITY__DigitalOutput__ + i, this );
                m_DigitalOutputList.Add( MAINLISTITEMCONTEXTMENUVISIBILITY__DigitalOutput__ + i, MAINLISTITEMCONTEXTMENUVISIBILITY[i+1] );
            }
            
            // Analog inputs take numbers 0 and 2. Numbers 1 and 3 belong to the string inputs
            // created further down.
            NAVIGATIONSELECT = new Crestron.Logos.SplusObjects.AnalogInput( NAVIGATIONSELECT__AnalogSerialInput__, this );
            m_AnalogInputList.Add( NAVIGATIONSELECT__AnalogSerialInput__, NAVIGATIONSELECT );
            
            VOLUME = new Crestron.Logos.SplusObjects.AnalogInput( VOLUME__AnalogSerialInput__, this );
            m_AnalogInputList.Add( VOLUME__AnalogSerialInput__, VOLUME );
            
            // Analog outputs take the shared numbers that the string outputs leave free, such as
            // 0, 3, 4, 6 and 10 to 13.
            NAVIGATIONSELECTION = new Crestron.Logos.SplusObjects.AnalogOutput( NAVIGATIONSELECTION__AnalogSerialOutput__, this );
            m_AnalogOutputList.Add( NAVIGATIONSELECTION__AnalogSerialOutput__, NAVIGATIONSELECTION );
            
            MAINLISTSCROLLTOITEM = new Crestron.Logos.SplusObjects.AnalogOutput( MAINLISTSCROLLTOITEM__AnalogSerialOutput__, this );
            m_AnalogOutputList.Add( MAINLISTSCROLLTOITEM__AnalogSerialOutput__, MAINLISTSCROLLTOITEM );
            
            MAINLISTSIZE = new Crestron.Logos.SplusObjects.AnalogOutput( MAINLISTSIZE__AnalogSerialOutput__, this );
            m_AnalogOutputList.Add( MAINLISTSIZE__AnalogSerialOutput__, MAINLISTSIZE );
            
            CONTEXTMENULISTSIZE = new Crestron.Logos.SplusObjects.AnalogOutput( CONTEXTMENULISTSIZE__AnalogSerialOutput__, this );
            m_AnalogOutputList.Add( CONTEXTMENULISTSIZE__AnalogSerialOutput__, CONTEXTMENULISTSIZE );
            
            TRACKPROGRESS = new Crestron.Logos.SplusObjects.AnalogOutput( TRACKPROGRESS__AnalogSerialOutput__, this );
            m_AnalogOutputList.Add( TRACKPROGRESS__AnalogSerialOutput__, TRACKPROGRESS );
            
            PLAYBUTTONMODE = new Crestron.Logos.SplusObjects.AnalogOutput( PLAYBUTTONMODE__AnalogSerialOutput__, this );
            m_AnalogOutputList.Add( PLAYBUTTONMODE__AnalogSerialOutput__, PLAYBUTTONMODE );
            
            SHUFFLEBUTTONMODE = new Crestron.Logos.SplusObjects.AnalogOutput( SHUFFLEBUTTONMODE__AnalogSerialOutput__, this );
            m_AnalogOutputList.Add( SHUFFLEBUTTONMODE__AnalogSerialOutput__, SHUFFLEBUTTONMODE );
            
            REPEATBUTTONMODE = new Crestron.Logos.SplusObjects.AnalogOutput( REPEATBUTTONMODE__AnalogSerialOutput__, this );
            m_AnalogOutputList.Add( REPEATBUTTONMODE__AnalogSerialOutput__, REPEATBUTTONMODE );
            
            VOLUMEFEEDBACK = new Crestron.Logos.SplusObjects.AnalogOutput( VOLUMEFEEDBACK__AnalogSerialOutput__, this );
            m_AnalogOutputList.Add( VOLUMEFEEDBACK__AnalogSerialOutput__, VOLUMEFEEDBACK );
            
            // Item type outputs: positions 1 to 50 map to analog outputs 23 to 72.
            MAINLISTITEMTYPE = new InOutArray<AnalogOutput>( 50, this );
            for( uint i = 0; i < 50; i++ )
            {
                MAINLISTITEMTYPE[i+1] = new Crestron.Logos.SplusObjects.AnalogOutput( MAINLISTITEMTYPE__AnalogSerialOutput__ + i, this );
                m_AnalogOutputList.Add( MAINLISTITEMTYPE__AnalogSerialOutput__ + i, MAINLISTITEMTYPE[i+1] );
            }
            
            // The second argument sets the input's capacity: 100 characters for search text and 32
            // for the address.
            SEARCHTEXTENTRY = new Crestron.Logos.SplusObjects.StringInput( SEARCHTEXTENTRY__AnalogSerialInput__, 100, this );
            m_StringInputList.Add( SEARCHTEXTENTRY__AnalogSerialInput__, SEARCHTEXTENTRY );
            
            IPADDRESS = new Crestron.Logos.SplusObjects.StringInput( IPADDRESS__AnalogSerialInput__, 32, this );
            m_StringInputList.Add( IPADDRESS__AnalogSerialInput__, IPADDRESS );
            
            // String outputs are created without a length and registered in m_StringOutputList.
            PLAYERNAME = new Crestron.Logos.SplusObjects.StringOutput( PLAYERNAME__AnalogSerialOutput__, this );
            m_StringOutputList.Add( PLAYERNAME__AnalogSerialOutput__, PLAYERNAME );
            
            MAINLISTTITLE = new Crestron.Logos.SplusObjects.StringOutput( MAINLISTTITLE__AnalogSerialOutput__, this );
            m_StringOutputList.Add( MAINLISTTITLE__AnalogSerialOutput__, MAINLISTTITLE );
            
            BROWSESERVICEICONURL = new Crestron.Logos.SplusObjects.StringOutput( BROWSESERVICEICONURL__AnalogSerialOutput__, this );
            m_StringOutputList.Add( BROWSESERVICEICONURL__AnalogSerialOutput__, BROWSESERVICEICONURL );
            
            SKIPCOUNT = new Crestron.Logos.SplusObjects.StringOutput( SKIPCOUNT__AnalogSerialOutput__, this );
            m_StringOutputList.Add( SKIPCOUNT__AnalogSerialOutput__, SKIPCOUNT );
            
            TRACKCURRENTTIMETEXT = new Crestron.Logos.SplusObjects.StringOutput( TRACKCURRENTTIMETEXT__AnalogSerialOutput__, this );
            m_StringOutputList.Add( TRACKCURRENTTIMETEXT__AnalogSerialOutput__, TRACKCURRENTTIMETEXT );
            
            TRACKTOTALTIMETEXT = new Crestron.Logos.SplusObjects.StringOutput( TRACKTOTALTIMETEXT__AnalogSerialOutput__, this );
            m_StringOutputList.Add( TRACKTOTALTIMETEXT__AnalogSerialOutput__, TRACKTOTALTIMETEXT );
            
            STATUSIMAGEURL = new Crestron.Logos.SplusObjects.StringOutput( STATUSIMAGEURL__AnalogSerialOutput__, this );
            m_StringOutputList.Add( STATUSIMAGEURL__AnalogSerialOutput__, STATUSIMAGEURL );
            
            TITLE1TEXTFEEDBACK = new Crestron.Logos.SplusObjects.StringOutput( TITLE1TEXTFEEDBACK__AnalogSerialOutput__, this );
            m_StringOutputList.Add( TITLE1TEXTFEEDBACK__AnalogSerialOutput__, TITLE1TEXTFEEDBACK );
            
            TITLE2TEXTFEEDBACK = new Crestron.Logos.SplusObjects.StringOutput( TITLE2TEXTFEEDBACK__AnalogSerialOutput__, this );
            m_StringOutputList.Add( TITLE2TEXTFEEDBACK__AnalogSerialOutput__, TITLE2TEXTFEEDBACK );
            
            TITLE3TEXTFEEDBACK = new Crestron.Logos.SplusObjects.StringOutput( TITLE3TEXTFEEDBACK__AnalogSerialOutput__, this );
            m_StringOutputList.Add( TITLE3TEXTFEEDBACK__AnalogSerialOutput__, TITLE3TEXTFEEDBACK );
            
            STATIONIMAGEURL = new Crestron.Logos.SplusObjects.StringOutput( STATIONIMAGEURL__AnalogSerialOutput__, this );
            m_StringOutputList.Add( STATIONIMAGEURL__AnalogSerialOutput__, STATIONIMAGEURL );
            
            SERVICENAME = new Crestron.Logos.SplusObjects.StringOutput( SERVICENAME__AnalogSerialOutput__, this );
            m_StringOutputList.Add( SERVICENAME__AnalogSerialOutput__, SERVICENAME );
            
            NOTIFICATIONTEXT = new Crestron.Logos.SplusObjects.StringOutput( NOTIFICATIONTEXT__AnalogSerialOutput__, this );
            m_StringOutputList.Add( NOTIFICATIONTEXT__AnalogSerialOutput__, NOTIFICATIONTEXT );
            
            ERRORMESSAGE = new Crestron.Logos.SplusObjects.StringOutput( ERRORMESSAGE__AnalogSerialOutput__, this );
            m_StringOutputList.Add( ERRORMESSAGE__AnalogSerialOutput__, ERRORMESSAGE );
            
            // Image URL outputs: positions 1 to 50 map to string outputs 73 to 122.
            MAINLISTITEMIMAGEURL = new InOutArray<StringOutput>( 50, this );
            for( uint i = 0; i < 50; i++ )
            {
                MAINLISTITEMIMAGEURL[i+1] = new Crestron.Logos.SplusObjects.StringOutput( MAINLISTITEMIMAGEURL__AnalogSerialOutput__ + i, this );
                m_StringOutputList.Add( MAINLISTITEMIMAGEURL__AnalogSerialOutput__ + i, MAINLISTITEMIMAGEURL[i+1] );
            }
            
            // First text line outputs: positions 1 to 50 map to string outputs 123 to 172.
            MAINLISTITEMTEXT1 = new InOutArray<StringOutput>( 50, this );
            for( uint i = 0; i < 50; i++ )
            {
                MAINLISTITEMTEXT1[i+1] = new Crestron.Logos.SplusObjects.StringOutput( MAINLISTITEMTEXT1__AnalogSerialOutput__ + i, this );
                m_StringOutputList.Add( MAINLISTITEMTEXT1__AnalogSerialOutput__ + i, MAINLISTITEMTEXT1[i+1] );
            }
            
            // Second text line outputs: positions 1 to 50 map to string outputs 173 to 222.
            MAINLISTITEMTEXT2 = new InOutArray<StringOutput>( 50, this );
            for( uint i = 0; i < 50; i++ )
            {
                MAINLISTITEMTEXT2[i+1] = new Crestron.Logos.SplusObjects.StringOutput( MAINLISTITEMTEXT2__AnalogSerialOutput__ + i, this );
                m_StringOutputList.Add( MAINLISTITEMTEXT2__AnalogSerialOutput__ + i, MAINLISTITEMTEXT2[i+1] );
            }
            
            // Context menu text outputs: positions 1 to 10 map to string outputs 223 to 232.
            CONTEXTMENUITEMTEXT = new InOutArray<StringOutput>( 10, this );
            for( uint i = 0; i < 10; i++ )
            {
                CONTEXTMENUITEMTEXT[i+1] = new Crestron.Logos.SplusObjects.StringOutput( CONTEXTMENUITEMTEXT__AnalogSerialOutput__ + i, this );
                m_StringOutputList.Add( CONTEXTMENUITEMTEXT__AnalogSerialOutput__ + i, CONTEXTMENUITEMTEXT[i+1] );
            }
            
            // ADDRESS and PORT are registered under parameter numbers 10 and 11.
            ADDRESS = new Crestron.Logos.SplusObjects.StringParameter( ADDRESS__Parameter__, this );
            m_ParameterList.Add( ADDRESS__Parameter__, ADDRESS );
            
            PORT = new Crestron.Logos.SplusObjects.StringParameter( PORT__Parameter__, this );
            m_ParameterList.Add( PORT__Parameter__, PORT );
            
            
            
            // INUSE gets two handlers, one for the push and one for the release. Every other
            // digital input reacts only to a push.
            INUSE.OnDigitalPush.Add( new InputChangeHandlerWrapper( INUSE_OnPush_0, true ) );
            INUSE.OnDigitalRelease.Add( new InputChangeHandlerWrapper( INUSE_OnRelease_1, true ) );
            NAVIGATIONSELECT.OnAnalogChange.Add( new InputChangeHandlerWrapper( NAVIGATIONSELECT_OnChange_2, true ) );
            // One handler object is added to each of the 50 elements. The handler tells the
            // elements apart through GetLastModifiedArrayIndex rather than through separate
            // methods.
            for( uint i = 0; i < 50; i++ )
                MAINLISTITEMSELECT[i+1].OnDigitalPush.Add( new InputChangeHandlerWrapper( MAINLISTITEMSELECT_OnPush_3, true ) );
                
            for( uint i = 0; i < 50; i++ )
                MAINLISTITEMCONTEXTSELECT[i+1].OnDigitalPush.Add( new InputChangeHandlerWrapper( MAINLISTITEMCONTEXTSELECT_OnPush_4, true ) );
                
            BROWSEHOME.OnDigitalPush.Add( new InputChangeHandlerWrapper( BROWSEHOME_OnPush_5, true ) );
            LISTBACK.OnDigitalPush.Add( new InputChangeHandlerWrapper( LISTBACK_OnPush_6, true ) );
            LISTNEXT.OnDigitalPush.Add( new InputChangeHandlerWrapper( LISTNEXT_OnPush_7, true ) );
            // String inputs use OnSerialChange, so the handler runs whenever the text changes
            // rather than on a push.
            SEARCHTEXTENTRY.OnSerialChange.Add( new InputChangeHandlerWrapper( SEARCHTEXTENTRY_OnChange_8, true ) );
            SEARCHENTER.OnDigitalPush.Add( new InputChangeHandlerWrapper( SEARCHENTER_OnPush_9, true ) );
            PLAYPAUSE.OnDigitalPush.Add( new InputChangeHandlerWrapper( PLAYPAUSE_OnPush_10, true ) );
            PLAY.OnDigitalPush.Add( new InputChangeHandlerWrapper( PLAY_OnPush_11, true ) );
            PAUSE.OnDigitalPush.Add( new InputChangeHandlerWrapper( PAUSE_OnPush_12, true ) );
            STOP.OnDigitalPush.Add( new InputChangeHandlerWrapper( STOP_OnPush_13, true ) );
            BACK.OnDigitalPush.Add( new InputChangeHandlerWrapper( BACK_OnPush_14, true ) );
            SKIP.OnDigitalPush.Add( new InputChangeHandlerWrapper( SKIP_OnPush_15, true ) );
            SHUFFLE.OnDigitalPush.Add( new InputChangeHandlerWrapper( SHUFFLE_OnPush_16, true ) );
            REPEAT.OnDigitalPush.Add( new InputChangeHandlerWrapper( REPEAT_OnPush_17, true ) );
            LOVE.OnDigitalPush.Add( new InputChangeHandlerWrapper( LOVE_OnPush_18, true ) );
            BAN.OnDigitalPush.Add( new InputChangeHandlerWrapper( BAN_OnPush_19, true ) );
            PLAYALL.OnDigitalPush.Add( new InputChangeHandlerWrapper( PLAYALL_OnPush_20, true ) );
            CONTEXTMENUCLOSE.OnDigitalPush.Add( new InputChangeHandlerWrapper( CONTEXTMENUCLOSE_OnPush_21, true ) );
            // The 10 context-menu entries share CONTEXTMENUITEMSELECT_OnPush_22 in the same way.
            for( uint i = 0; i < 10; i++ )
                CONTEXTMENUITEMSELECT[i+1].OnDigitalPush.Add( new InputChangeHandlerWrapper( CONTEXTMENUITEMSELECT_OnPush_22, true ) );
                
            ERROROK.OnDigitalPush.Add( new InputChangeHandlerWrapper( ERROROK_OnPush_23, true ) );
            NEXTPRESET.OnDigitalPush.Add( new InputChangeHandlerWrapper( NEXTPRESET_OnPush_24, true ) );
            PREVIOUSPRESET.OnDigitalPush.Add( new InputChangeHandlerWrapper( PREVIOUSPRESET_OnPush_25, true ) );
            // All 40 preset elements share PRESETRECALL_OnPush_26.
            for( uint i = 0; i < 40; i++ )
                PRESETRECALL[i+1].OnDigitalPush.Add( new InputChangeHandlerWrapper( PRESETRECALL_OnPush_26, true ) );
                
            VOLUME.OnAnalogChange.Add( new InputChangeHandlerWrapper( VOLUME_OnChange_27, true ) );
            INPUTSELECTBLUETOOTH.OnDigitalPush.Add( new InputChangeHandlerWrapper( INPUTSELECTBLUETOOTH_OnPush_28, true ) );
            INPUTSELECTANALOG1.OnDigitalPush.Add( new InputChangeHandlerWrapper( INPUTSELECTANALOG1_OnPush_29, true ) );
            INPUTSELECTANALOG2.OnDigitalPush.Add( new InputChangeHandlerWrapper( INPUTSELECTANALOG2_OnPush_30, true ) );
            INPUTSELECTSPDIF1.OnDigitalPush.Add( new InputChangeHandlerWrapper( INPUTSELECTSPDIF1_OnPush_31, true ) );
            INPUTSELECTSPDIF2.OnDigitalPush.Add( new InputChangeHandlerWrapper( INPUTSELECTSPDIF2_OnPush_32, true ) );
            IPADDRESS.OnSerialChange.Add( new InputChangeHandlerWrapper( IPADDRESS_OnChange_33, true ) );
            // Registers the empty NVRAM structure's attributes, then exposes the structure through
            // the NVRAM property.
            _SplusNVRAM.PopulateCustomAttributeList( true );
            
            NVRAM = _SplusNVRAM;
            
        }
        
        /// <summary>
        /// Creates DEVICE. Every handler and FunctionMain call into it without a null check, so it
        /// has to exist before they run.
        /// </summary>
        public override void LogosSimplSharpInitialize()
        {
            
            DEVICE = new BluOsDevice();
            
        }
        
        /// <summary>
        /// Passes the instance name, reference id and string encoding straight to the SplusObject
        /// base class.
        /// </summary>
        public UserModuleClass_BLUOS_DEVICE_PROCESSOR_V2_4_0 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
        
        
        /// <summary>
        /// Returns 1 for null and 0 otherwise, giving an int where a bool would otherwise be used.
        /// </summary>
        public int IsNull( object obj ) { return (obj == null) ? 1 : 0; }
        
        /// <summary>
        /// NVRAM layout for the module. It declares no fields, so nothing is kept in it.
        /// </summary>
        [SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {
        
            public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
            
        }
        
        /// <summary>
        /// Wraps CEvent so that each bool result becomes 1 or 0. For example, Wait(500) returns 1
        /// when the event is signaled within 500 ms and 0 otherwise.
        /// </summary>
        public class __CEvent__ : CEvent
        {
            public __CEvent__() : base() {}
            public void Close() { base.Close(); }
            
            
            public int Reset() { return base.Reset() ? 1 : 0; }
            
            public int Set() { return base.Set() ? 1 : 0; }
            
            public int Wait( int timeOutInMs ){ return base.Wait( timeOutInMs ) ? 1 : 0; }
            
        }
        
        /// <summary>
        /// Wraps CMutex the same way. WaitForMutex returns 1 when the mutex is acquired and 0 when
        /// it is not.
        /// </summary>
        public class __CMutex__ : CMutex
        {
            public __CMutex__() : base() {}
            public void Close() { base.Close(); }
            
            
            public void ReleaseMutex() { base.ReleaseMutex(); }
            
            public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
        }
        
    }
    
}
