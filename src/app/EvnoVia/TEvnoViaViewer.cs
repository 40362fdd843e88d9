/*
 * Connects the help manager to HTML Help. TEvnoViaViewer accepts keyword, topic, context and
 * table-of-contents requests only when the current help file ends in .chm, and then calls
 * Unit.FHtmlHelpFunction with the matching HtmlHelp command, using the manager's window as owner.
 * The manager gives the viewer its ID through NotifyID, and InternalShutdown returns it through
 * Release after closing every HtmlHelp window. CallWinHelp translates WinHelp calls aimed at a
 * .chm file into HtmlHelp commands. TMinovioWinHelpTester claims only .hlp files, so the two
 * viewers never compete for the same file.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.HelpIntfs;

namespace EvnoVia
{
    /// <summary>
    /// The HTML Help viewer EvnoVia.Unit registers with the help manager: it shows .chm help
    /// through HtmlHelp (hhctrl.ocx, EvnoVia.Unit.FHtmlHelpFunction) by keyword, topic and context,
    /// answers WinHelp calls meant for a .chm file, and is the application's help selector (the
    /// first keyword / viewer offered is taken).
    /// </summary>
    public class TEvnoViaViewer : ICustomHelpViewer, IExtendedHelpViewer, ISpecialWinHelpViewer, IHelpSelector
    {
        /// <summary>
        /// HtmlHelp API command values, passed as the third argument of Unit.FHtmlHelpFunction.
        /// </summary>
        private const uint HH_DISPLAY_TOPIC = 0x0000, HH_DISPLAY_TOC = 0x0001, HH_DISPLAY_INDEX = 0x0002,
            HH_KEYWORD_LOOKUP = 0x000D, HH_HELP_CONTEXT = 0x000F, HH_CLOSE_ALL = 0x0012;
        /// <summary>
        /// WinHelp command numbers that CallWinHelp receives in Command and maps to the HtmlHelp
        /// commands above.
        /// </summary>
        private const int HELP_CONTEXT = 1, HELP_QUIT = 2, HELP_CONTENTS = 3, HELP_KEY = 0x101, HELP_PARTIALKEY = 0x105, HELP_FINDER = 0xB;

        /// <summary>HH_AKLINK: the keyword lookup record of HH_KEYWORD_LOOKUP.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct HH_AKLINK
        {
            /// <summary>
            /// Field order and ANSI strings follow the HtmlHelp HH_AKLINK layout; HtmlHelp reads
            /// cbStruct as the record's size, so LookupKeyword takes it from the marshaled layout.
            /// </summary>
            public int cbStruct; public int fReserved; public string pszKeywords; public string pszUrl;
            public string pszMsgText; public string pszMsgTitle; public string pszWindow; public int fIndexOnFail;
        }

        /// <summary>
        /// Assigned from outside. While it is null, Caller yields 0 and HelpFile has no fallback
        /// file, so every .chm test on an empty name fails.
        /// </summary>
        public IHelpManager FHelpManager;
        /// <summary>
        /// The ID the manager gave through NotifyID; InternalShutdown passes it back to Release.
        /// </summary>
        internal int FViewerID;

        public const string ViewerName = "EvnoVia HTML Help";

        /// <summary>The given file, else the manager's; only a .chm file is this viewer's.</summary>
        internal string HelpFile(string Name)
        {
            // An empty name falls back to the manager's current help file. A null name comes back
            // unchanged, and so does an empty one when there is no manager.
            if (Name == "" && FHelpManager != null) Name = FHelpManager.GetHelpFile();
            return Name;
        }

        internal static bool IsHtmlHelp(string FileName)
        {
            // Case-insensitive extension test: "Guide.CHM" passes, while "Guide.chm.bak" and a
            // name without an extension do not.
            return string.Compare(Elrevia.Vcl.SysUtils.Unit.ExtractFileExt(FileName), ".chm", StringComparison.OrdinalIgnoreCase) == 0;
        }

        internal uint Caller()
        {
            // Owner window for HtmlHelp calls; 0 when no manager is attached.
            return FHelpManager != null ? (uint)FHelpManager.GetHandle() : 0;
        }

        internal bool LookupKeyword(string HelpName, string Keyword, bool IndexOnFail)
        {
            HH_AKLINK Link = new HH_AKLINK { pszKeywords = Keyword, fIndexOnFail = IndexOnFail ? 1 : 0 };
            Link.cbStruct = Marshal.SizeOf(typeof(HH_AKLINK));
            IntPtr P = Marshal.AllocHGlobal(Link.cbStruct);
            try
            {
                // StructureToPtr allocates unmanaged ANSI copies of the strings. DestroyStructure
                // frees them before the block itself is released, so neither leaks, even when the
                // call throws.
                Marshal.StructureToPtr(Link, P, false);
                // HtmlHelp returns the help window handle, so any nonzero value means the keyword
                // was shown; with fIndexOnFail set, a miss opens the index instead.
                return Unit.FHtmlHelpFunction(Caller(), HelpName, HH_KEYWORD_LOOKUP, P) != 0;
            }
            finally
            {
                Marshal.DestroyStructure(P, typeof(HH_AKLINK));
                Marshal.FreeHGlobal(P);
            }
        }

        /// <summary>Releases this viewer from the manager and closes its help windows.</summary>
        public void InternalShutdown()
        {
            // Windows are closed first and the ID is released next; once FHelpManager is cleared,
            // later calls pass owner 0 and have no fallback file.
            SoftShutDown();
            if (FHelpManager != null)
            {
                FHelpManager.Release(FViewerID);
                FHelpManager = null;
            }
        }

        // ICustomHelpViewer
        public string GetViewerName() { return ViewerName; }
        /// <summary>
        /// The count of matches this viewer offers: one for any keyword while the current file is
        /// .chm, otherwise none.
        /// </summary>
        public int UnderstandsKeyword(string HelpString) { return IsHtmlHelp(HelpFile("")) ? 1 : 0; }
        public TStringList GetHelpStrings(string HelpString)
        {
            TStringList Result = new TStringList();
            // The single entry the manager can show in a choice list, e.g. "EvnoVia HTML Help:
            // Printing".
            Result.Add(GetViewerName() + ": " + HelpString);
            return Result;
        }
        public bool CanShowTableOfContents() { return IsHtmlHelp(HelpFile("")); }
        public void ShowTableOfContents() { Unit.FHtmlHelpFunction(Caller(), HelpFile(""), HH_DISPLAY_TOC, 0u); }
        /// <summary>
        /// Opens the index when the keyword is not found; the lookup's result is dropped.
        /// </summary>
        public void ShowHelp(string HelpString) { LookupKeyword(HelpFile(""), HelpString, true); }
        public void NotifyID(int ViewerID) { FViewerID = ViewerID; }
        /// <summary>
        /// HH_CLOSE_ALL closes every HtmlHelp window of the process, so it needs neither a file nor
        /// an owner.
        /// </summary>
        public void SoftShutDown() { Unit.FHtmlHelpFunction(0, null, HH_CLOSE_ALL, 0u); }
        public void ShutDown()
        {
            // Unlike InternalShutdown, this does not call Release; it only closes the windows and
            // detaches from the manager.
            SoftShutDown();
            FHelpManager = null;
        }

        // IExtendedHelpViewer
        public bool UnderstandsTopic(string Topic) { return IsHtmlHelp(HelpFile("")); }
        public void DisplayTopic(string Topic)
        {
            // The topic goes to HtmlHelp as an ANSI string pointer, which is freed after the call
            // returns.
            IntPtr P = Marshal.StringToHGlobalAnsi(Topic);
            try { Unit.FHtmlHelpFunction(Caller(), HelpFile(""), HH_DISPLAY_TOPIC, P); }
            finally { Marshal.FreeHGlobal(P); }
        }
        /// <summary>
        /// The given file name wins; an empty one falls back to the manager's file.
        /// </summary>
        public bool UnderstandsContext(int ContextID, string HelpFileName) { return IsHtmlHelp(HelpFile(HelpFileName)); }
        public void DisplayHelpByContext(int ContextID, string HelpFileName)
        {
            // The context number travels as the data argument, and HtmlHelp maps it to a topic
            // through the .chm file's own tables.
            Unit.FHtmlHelpFunction(Caller(), HelpFile(HelpFileName), HH_HELP_CONTEXT, (uint)ContextID);
        }

        // ISpecialWinHelpViewer: a WinHelp command on a .chm file, translated to HtmlHelp.
        public bool CallWinHelp(int Handle, string HelpFileName, ushort Command, int Data)
        {
            string HelpName = HelpFile(HelpFileName);
            // Returning false for a non-.chm file leaves the call to the WinHelp viewer.
            if (!IsHtmlHelp(HelpName)) return false;
            switch (Command)
            {
                case HELP_CONTEXT:
                    // Here the WinHelp caller's own window is the owner, not the manager's.
                    return Unit.FHtmlHelpFunction((uint)Handle, HelpName, HH_HELP_CONTEXT, (uint)Data) != 0;
                case HELP_CONTENTS:
                case HELP_FINDER:
                    return Unit.FHtmlHelpFunction((uint)Handle, HelpName, HH_DISPLAY_TOC, 0u) != 0;
                case HELP_KEY:
                case HELP_PARTIALKEY:
                    // Both keyword commands only open the index; the keyword carried in Data is
                    // not passed on.
                    return Unit.FHtmlHelpFunction((uint)Handle, HelpName, HH_DISPLAY_INDEX, 0u) != 0;
                case HELP_QUIT:
                    // Closes all HtmlHelp windows and reports success whatever was open.
                    SoftShutDown();
                    return true;
            }
            // Every other WinHelp command is reported as not handled.
            return false;
        }

        // IHelpSelector: no choice dialog; the first keyword / table of contents is taken.
        public int SelectKeyword(TStrings Keywords) { return Keywords.Count > 0 ? 0 : -1; }
        /// <summary>
        /// An empty list gives -1, meaning nothing was chosen; otherwise the first entry, index 0,
        /// is taken.
        /// </summary>
        public int TableOfContents(TStrings Contents) { return Contents.Count > 0 ? 0 : -1; }
    }

    /// <summary>
    /// The WinHelp tester EvnoVia sets "like MS": the WinHelp viewer keeps only .hlp files, so
    /// .chm help goes to TEvnoViaViewer.
    /// </summary>
    public class TMinovioWinHelpTester : IWinHelpTester
    {
        internal static bool IsWinHelp(string HelpFile)
        {
            // Case-insensitive: "HELP.HLP" counts, while .chm and every other extension is left to
            // TEvnoViaViewer.
            return string.Compare(Elrevia.Vcl.SysUtils.Unit.ExtractFileExt(HelpFile), ".hlp", StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// All three tests answer by file extension only; the link, topic or context itself is
        /// never checked.
        /// </summary>
        public bool CanShowALink(string ALink, string FileName) { return IsWinHelp(FileName); }
        public bool CanShowTopic(string Topic, string FileName) { return IsWinHelp(FileName); }
        public bool CanShowContext(int Context, string FileName) { return IsWinHelp(FileName); }
        public TStringList GetHelpStrings(string ALink)
        {
            TStringList Result = new TStringList();
            Result.Add(ALink);
            return Result;
        }
        /// <summary>
        /// The folder of the running module, e.g. the directory holding the executable.
        /// </summary>
        public string GetHelpPath() { return Elrevia.Vcl.SysUtils.Unit.ExtractFileDir(Unit.Minovio_GetModuleName()); }
        /// <summary>
        /// The module's file name with .hlp in place of its extension and no folder, e.g. Setup.exe
        /// gives Setup.hlp.
        /// </summary>
        public string GetDefaultHelpFile() { return Elrevia.Vcl.SysUtils.Unit.ChangeFileExt(Elrevia.Vcl.SysUtils.Unit.ExtractFileName(Unit.Minovio_GetModuleName()), ".hlp"); }
    }
}
