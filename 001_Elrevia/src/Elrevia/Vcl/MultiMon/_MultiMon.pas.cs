/*
 * Supplies multi-monitor queries (system metrics, monitor lookup by rectangle, window or point,
 * monitor info and monitor enumeration). Each one calls user32 directly when it exports the
 * monitor functions, and otherwise emulates a single primary monitor that covers the screen. The
 * static constructor runs InitMultiMonStubs once to set MMAvailable, the shared flag every public
 * method checks before choosing the native call or the fallback. In fallback mode the lookups
 * return either the fixed HMONITOR_PRIMARY value or 0, the GetMonitorInfo variants accept only
 * that value, and EnumDisplayMonitors reports it to the callback at most once.
 */
using System;
using Elrevia.Vcl;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Windows;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.MultiMon
{
    public class Unit
    {

        /// <summary>
        /// Win32 GetSystemMetrics indexes and MonitorFrom* flags. The fallback GetSystemMetrics
        /// switch and the flag tests in the MonitorFrom* stubs compare against these values.
        /// </summary>
        public const byte SM_XVIRTUALSCREEN = 76;
        public const byte SM_YVIRTUALSCREEN = 77;
        public const byte SM_CXVIRTUALSCREEN = 78;
        public const byte SM_CYVIRTUALSCREEN = 79;
        public const byte SM_CMONITORS = 80;
        public const byte SM_SAMEDISPLAYFORMAT = 81;
        public const byte SM_CMETRICS = 83;
        public const byte MONITOR_DEFAULTTONULL = 0;
        public const byte MONITOR_DEFAULTTOPRIMARY = 1;
        public const byte MONITOR_DEFAULTTONEAREST = 2;
        public const byte MONITORINFOF_PRIMARY = 1;
        public const byte CCHDEVICENAME = 32;
        /// <summary>
        /// Screen width and height indexes, used by the fallbacks to size the single emulated
        /// monitor as (0,0,cx,cy).
        /// </summary>
        private const int SM_CXSCREEN = 0;
        private const int SM_CYSCREEN = 1;
        private const uint SPI_GETWORKAREA = 48;
        /// <summary>
        /// Fixed handle handed out by every fallback lookup. The fallback GetMonitorInfo variants
        /// succeed only when given exactly this value, so handles from the native functions never
        /// match it in fallback mode.
        /// </summary>
        private const int HMONITOR_PRIMARY = 0x12340042;
        /// <summary>
        /// Module handle of user32, filled once by InitMultiMonStubs.
        /// </summary>
        internal static int User32Dll;
        /// <summary>
        /// True when user32 exports MonitorFromWindow. Every public method branches on it, and it
        /// is written only from the static constructor.
        /// </summary>
        internal static bool MMAvailable;

        /// <summary>
        /// Underscore-prefixed externs bind straight to user32 exports and are called only on the
        /// MMAvailable branch of the matching public wrapper.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint = "GetSystemMetrics", CharSet = CharSet.Ansi, SetLastError = true)]
        internal extern static int _GetSystemMetrics(int nIndex);


        [DllImport("USER32.DLL", EntryPoint = "MonitorFromWindow", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HMONITOR()]
        internal extern static int _MonitorFromWindow([HWND()] uint hWnd, uint dwFlags);


        [DllImport("USER32.DLL", EntryPoint = "MonitorFromRect", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HMONITOR()]
        internal extern static int _MonitorFromRect([In]ref TRect lprcScreenCoords, uint dwFlags);


        [DllImport("USER32.DLL", EntryPoint = "MonitorFromPoint", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HMONITOR()]
        internal extern static int _MonitorFromPoint(TPoint ptScreenCoords, uint dwFlags);


        /// <summary>
        /// Both GetMonitorInfo overloads name the same export. CharSet.Auto lets the marshaller
        /// pick the ANSI or wide form, and the struct type picked by overload decides how much data
        /// user32 writes back.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint = "GetMonitorInfo", CharSet = CharSet.Auto, SetLastError = true)]
        internal extern static bool _GetMonitorInfo([HMONITOR()] int hMonitor, ref tagMONITORINFO lpMonitorInfo);


        [DllImport("USER32.DLL", EntryPoint = "GetMonitorInfo", CharSet = CharSet.Auto, SetLastError = true)]
        internal extern static bool _GetMonitorInfo([HMONITOR()] int hMonitor, ref tagMONITORINFOEX lpMonitorInfo);


        [DllImport("USER32.DLL", EntryPoint = "GetMonitorInfoA", CharSet = CharSet.Ansi, SetLastError = true)]
        internal extern static bool _GetMonitorInfoA([HMONITOR()] int hMonitor, ref tagMONITORINFOA lpMonitorInfo);


        [DllImport("USER32.DLL", EntryPoint = "GetMonitorInfoW", CharSet = CharSet.Unicode, SetLastError = true)]
        internal extern static bool _GetMonitorInfoW([HMONITOR()] int hMonitor, ref tagMONITORINFOW lpMonitorInfo);


        /// <summary>
        /// The TRect overload always passes a rectangle. The IntPtr overload below lets a caller
        /// pass IntPtr.Zero so no intersection rectangle reaches user32.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint = "EnumDisplayMonitors", CharSet = CharSet.Ansi, SetLastError = true)]
        internal extern static bool _EnumDisplayMonitors([HDC()] uint hdc, [In]ref TRect lprcIntersect, TMonitorEnumProc lpfnEnumProc, int lData);


        [DllImport("USER32.DLL", EntryPoint = "EnumDisplayMonitors", CharSet = CharSet.Ansi, SetLastError = true)]
        internal extern static bool _EnumDisplayMonitors([HDC()] uint hdc, IntPtr lprcIntersect, TMonitorEnumProc lpfnEnumProc, int lData);

        /// <summary>
        /// Running the probe here guarantees MMAvailable is set before any public member is first
        /// used.
        /// </summary>
        static Unit()
        {
            InitMultiMonStubs();
        }

        /// <summary>
        /// function GetSystemMetrics([in] nIndex: Integer): Integer
        /// </summary>
        public static int GetSystemMetrics(int nIndex)
        {
            int Result;
                    // Native path: the index goes to user32 unchanged.
                    if (MMAvailable)
            {

                Result = _GetSystemMetrics(nIndex);
            }
            else
            {

                // -1 marks "not answered by the switch". Cases that set a value keep it, while the
                // two virtual-size cases only rewrite nIndex and leave -1, so they fall through to
                // the real query below.
                Result = -1;

                switch ( nIndex )
                {
                    case SM_XVIRTUALSCREEN: 
                    case SM_YVIRTUALSCREEN: 
                        Result = 0;
                        break;

                    // Without multi-monitor support the virtual screen equals the primary screen.
                    // For example, index 78 becomes 0 and returns the screen width, such as 1920,
                    // while the virtual origin indexes 76 and 77 give 0.
                    case SM_CXVIRTUALSCREEN: 
                        nIndex = SM_CXSCREEN;
                        break;

                    case SM_CYVIRTUALSCREEN: 
                        nIndex = SM_CYSCREEN;
                        break;

                    // One monitor is reported, and a single monitor trivially shares its own
                    // display format.
                    case SM_CMONITORS: 
                    case SM_SAMEDISPLAYFORMAT: 
                        Result = 1;
                        break;
                }

                // Any index not handled above, including SM_CXSCREEN and SM_CYSCREEN used by the
                // other fallbacks, is forwarded to Elrevia.Vcl.Windows unchanged.
                if ( Result == -1 )
                    Result = Elrevia.Vcl.Windows.Unit.GetSystemMetrics(nIndex);
            }

            return Result;
        }
        /// <summary>
        /// function MonitorFromRect([in] lprcScreenCoords: TRect; dwFlags: DWORD): Integer
        /// </summary>
        [return: HMONITOR()]
        public static int MonitorFromRect([In]TRect lprcScreenCoords, uint dwFlags)
        {
            int Result;
                    if (MMAvailable)
            {

                Result= _MonitorFromRect(ref lprcScreenCoords, dwFlags);
            }
            else
            {

                // 0 stands for "no monitor" and is returned only when neither the flags nor the
                // overlap test select the primary screen.
                Result = 0;
                // Default-to-primary or default-to-nearest always yields the one monitor.
                // Otherwise the rectangle must overlap (0,0,cx,cy), using strict comparisons. On a
                // 1920x1080 screen (1900,1000,2000,1100) overlaps, but (-50,-50,0,10) does not
                // because Right is 0.
                if ( ( dwFlags & ( MONITOR_DEFAULTTOPRIMARY | MONITOR_DEFAULTTONEAREST ) ) != 0
                    || lprcScreenCoords.Right > 0 && lprcScreenCoords.Bottom > 0 && lprcScreenCoords.Left < GetSystemMetrics(SM_CXSCREEN) && lprcScreenCoords.Top < GetSystemMetrics(SM_CYSCREEN) )
                        Result = HMONITOR_PRIMARY;
            }

            return Result;
        }
        /// <summary>
        /// function MonitorFromWindow([in] hWnd: HWND; dwFlags: DWORD): Integer
        /// </summary>
        [return: HMONITOR()]
        public static int MonitorFromWindow([HWND()] uint hWnd, uint dwFlags)
        {
            // Created up front so the placement call and the GetWindowRect call below can both
            // fill its rcNormalPosition field.
            tagWINDOWPLACEMENT wp = new tagWINDOWPLACEMENT();
                    if (MMAvailable)
            {

                return _MonitorFromWindow(hWnd, dwFlags);
            }
            else 
            {

                // With a default-to-primary or default-to-nearest flag the window's position is
                // irrelevant, so no window calls are made.
                if ( ( dwFlags & ( MONITOR_DEFAULTTOPRIMARY | MONITOR_DEFAULTTONEAREST ) ) != 0 )
                    return HMONITOR_PRIMARY;

                // A minimized window's current rectangle does not give its screen area, so its
                // restored rectangle from the placement is used instead. Otherwise GetWindowRect
                // writes the current rectangle into the same field.
                if ( Elrevia.Vcl.Windows.Unit.IsIconic(hWnd) != 0 )
                    Elrevia.Vcl.Windows.Unit.GetWindowPlacement(hWnd, out wp);
                else
                    Elrevia.Vcl.Windows.Unit.GetWindowRect(hWnd, out wp.rcNormalPosition);

                // Delegates the overlap test to MonitorFromRect. Flags reaching here lack the
                // default bits, so the answer depends only on the overlap.
                return MonitorFromRect(wp.rcNormalPosition, dwFlags);
            }
        }
        /// <summary>
        /// function MonitorFromPoint([in] ptScreenCoords: TPoint; dwFlags: DWORD): Integer
        /// </summary>
        [return: HMONITOR()]
        public static int MonitorFromPoint(TPoint ptScreenCoords, uint dwFlags)
        {
            int Result;
                    if (MMAvailable)
            {

                Result = _MonitorFromPoint(ptScreenCoords, dwFlags);
            }
            else
            {

                Result = 0;
                // The point must lie in the half-open screen area: with a 1920x1080 screen,
                // (1919,0) gives the primary handle but (1920,5) gives 0 unless a default flag is
                // set.
                if ( ( dwFlags & ( MONITOR_DEFAULTTOPRIMARY | MONITOR_DEFAULTTONEAREST ) ) != 0
                    || ptScreenCoords.X >= 0 && ptScreenCoords.X < GetSystemMetrics(SM_CXSCREEN) && ptScreenCoords.Y >= 0 && ptScreenCoords.Y < GetSystemMetrics(SM_CYSCREEN) )
                        Result = HMONITOR_PRIMARY;
            }

            return Result;
        }
        /// <summary>
        /// function GetMonitorInfo([in] hMonitor: Integer; var lpMonitorInfo: tagMONITORINFO): BOOL
        /// </summary>
        public static bool GetMonitorInfo([HMONITOR()] int hMonitor, ref tagMONITORINFO lpMonitorInfo)
        {
            bool Result;
            TRect rcWork = new TRect();
                    if (MMAvailable)
            {

                return _GetMonitorInfo(hMonitor, ref lpMonitorInfo);
            }
            else
            {

                // Fails, leaving lpMonitorInfo untouched, unless the handle is the emulated one,
                // the caller has set cbSize large enough, and the work-area query succeeds. The
                // nested ifs stop at the first failed condition.
                Result = false;
                if ( hMonitor == HMONITOR_PRIMARY )
                    if ( lpMonitorInfo.cbSize >= Marshal.SizeOf(typeof(tagMONITORINFO)) )
                        if ( Elrevia.Vcl.Windows.Unit.SystemParametersInfo(SPI_GETWORKAREA, 0, ref rcWork, 0) != 0 )
                        {
                            // The monitor rectangle is the whole screen from the origin, while
                            // rcWork comes from SPI_GETWORKAREA and excludes areas such as the
                            // taskbar.
                            lpMonitorInfo.rcMonitor.Left = 0;
                            lpMonitorInfo.rcMonitor.Top = 0;
                            lpMonitorInfo.rcMonitor.Right = GetSystemMetrics(SM_CXSCREEN);
                            lpMonitorInfo.rcMonitor.Bottom = GetSystemMetrics(SM_CYSCREEN);
                            lpMonitorInfo.rcWork = rcWork;
                            lpMonitorInfo.dwFlags = MONITORINFOF_PRIMARY;
                            Result = true;
                        }
            }

            return Result;
        }
        /// <summary>
        /// function GetMonitorInfo([in] hMonitor: Integer; var lpMonitorInfo: tagMONITORINFOEX): BOOL
        /// </summary>
        public static bool GetMonitorInfo([HMONITOR()] int hMonitor, ref tagMONITORINFOEX lpMonitorInfo)
        {
            bool Result;
            TRect rcWork = new TRect();
            if (MMAvailable)
            {

                return _GetMonitorInfo(hMonitor, ref lpMonitorInfo);
            }
            else
            {

                Result = false;
                // Same gate as the plain variant. The size is compared against tagMONITORINFO, so
                // any cbSize at least that large passes.
                if ( hMonitor == HMONITOR_PRIMARY )
                    if ( lpMonitorInfo.cbSize >= Marshal.SizeOf(typeof(tagMONITORINFO)) )
                        if ( Elrevia.Vcl.Windows.Unit.SystemParametersInfo(SPI_GETWORKAREA, 0, ref rcWork, 0) != 0 )
                        {
                            lpMonitorInfo.rcMonitor.Left = 0;
                            lpMonitorInfo.rcMonitor.Top = 0;
                            lpMonitorInfo.rcMonitor.Right = GetSystemMetrics(SM_CXSCREEN);
                            lpMonitorInfo.rcMonitor.Bottom = GetSystemMetrics(SM_CYSCREEN);
                            lpMonitorInfo.rcWork = rcWork;
                            lpMonitorInfo.dwFlags = MONITORINFOF_PRIMARY;
                            // Besides the shared fields, the extended structure gets a fixed
                            // device name.
                            lpMonitorInfo.szDevice = "DISPLAY";
                            Result = true;
                        }
            }

            return Result;
        }
        /// <summary>
        /// function GetMonitorInfoA([in] hMonitor: Integer; var lpMonitorInfo: tagMONITORINFOA): BOOL
        /// </summary>
        public static bool GetMonitorInfoA([HMONITOR()] int hMonitor, ref tagMONITORINFOA lpMonitorInfo)
        {
            bool Result;
            TRect rcWork = new TRect();
                    if (MMAvailable)
            {

                return _GetMonitorInfoA(hMonitor, ref lpMonitorInfo);
            }
            else
            {

                // Same fallback as the plain GetMonitorInfo, applied to the ANSI structure type.
                Result = false;
                if ( hMonitor == HMONITOR_PRIMARY )
                    if ( lpMonitorInfo.cbSize >= Marshal.SizeOf(typeof(tagMONITORINFO)) )
                        if ( Elrevia.Vcl.Windows.Unit.SystemParametersInfo(SPI_GETWORKAREA, 0, ref rcWork, 0) != 0 )
                        {
                            lpMonitorInfo.rcMonitor.Left = 0;
                            lpMonitorInfo.rcMonitor.Top = 0;
                            lpMonitorInfo.rcMonitor.Right = GetSystemMetrics(SM_CXSCREEN);
                            lpMonitorInfo.rcMonitor.Bottom = GetSystemMetrics(SM_CYSCREEN);
                            lpMonitorInfo.rcWork = rcWork;
                            lpMonitorInfo.dwFlags = MONITORINFOF_PRIMARY;
                            Result = true;
                        }
            }

            return Result;
        }
        /// <summary>
        /// function GetMonitorInfoW([in] hMonitor: Integer; var lpMonitorInfo: tagMONITORINFOW): BOOL
        /// </summary>
        public static bool GetMonitorInfoW([HMONITOR()] int hMonitor, ref tagMONITORINFOW lpMonitorInfo)
        {
            bool Result;
            TRect rcWork = new TRect();
                    if (MMAvailable)
            {

                return _GetMonitorInfoW(hMonitor, ref lpMonitorInfo);
            }
            else
            {

                // Same fallback as the plain GetMonitorInfo, applied to the wide structure type.
                Result = false;
                if ( hMonitor == HMONITOR_PRIMARY )
                    if ( lpMonitorInfo.cbSize >= Marshal.SizeOf(typeof(tagMONITORINFO)) )
                        if ( Elrevia.Vcl.Windows.Unit.SystemParametersInfo(SPI_GETWORKAREA, 0, ref rcWork, 0) != 0 )
                        {
                            lpMonitorInfo.rcMonitor.Left = 0;
                            lpMonitorInfo.rcMonitor.Top = 0;
                            lpMonitorInfo.rcMonitor.Right = GetSystemMetrics(SM_CXSCREEN);
                            lpMonitorInfo.rcMonitor.Bottom = GetSystemMetrics(SM_CYSCREEN);
                            lpMonitorInfo.rcWork = rcWork;
                            lpMonitorInfo.dwFlags = MONITORINFOF_PRIMARY;
                            Result = true;
                        }
            }

            return Result;
        }
        /// <summary>
        /// function EnumDisplayMonitors([in] hdc: HDC; [in] lprcIntersect: TRect; lpfnEnumProc: TMonitorEnumProc; lData: LPARAM): BOOL
        /// </summary>
        public static bool EnumDisplayMonitors([HDC()] uint hdc, [In]TRect lprcIntersect, TMonitorEnumProc lpfnEnumProc, int lData)
        {
            bool Result = false;
            TRect rcScreen;
            TRect rcVirtual;
            int iClip;
            TPoint ptOrg;
                    if (MMAvailable)
            {

                return _EnumDisplayMonitors(hdc, ref lprcIntersect, lpfnEnumProc, lData);
            }
            else
            {

                // With no callback nothing is enumerated and the result stays false.
                if ( lpfnEnumProc != null )
                {
                    // The emulated monitor's rectangle in screen coordinates, before clipping
                    // against the DC or the caller's rectangle.
                    rcVirtual.Left = 0;
                    rcVirtual.Top = 0;
                    rcVirtual.Right = GetSystemMetrics(SM_CXSCREEN);
                    rcVirtual.Bottom = GetSystemMetrics(SM_CYSCREEN);
                    // With a DC, the monitor area is limited to the DC's clip box in DC
                    // coordinates. If GetDCOrgEx fails, the result stays false and the callback is
                    // not called.
                    if ( hdc != 0 )
                    {
                        // The clip box and its region type are read before the origin shift; the
                        // type decides the result when nothing overlaps.
                        iClip = Elrevia.Vcl.Windows.Unit.GetClipBox(hdc, out rcScreen);
                        if ( Elrevia.Vcl.Windows.Unit.GetDCOrgEx(hdc, out ptOrg) != 0 ) // BOOL is a 1 or 0  == != StdCall types
                        {
                            Elrevia.Vcl.Windows.Unit.OffsetRect(ref rcVirtual, -ptOrg.X, -ptOrg.Y);
                            // The screen rectangle is shifted into the DC's coordinates. With
                            // origin (100,50) it becomes (-100,-50,cx-100,cy-50) before being
                            // clipped. The second intersection runs only when the clip-box test
                            // finds an overlap.
                            if ( Elrevia.Vcl.Windows.Unit.IntersectRect(out rcVirtual, ref rcVirtual, ref rcScreen) != 0 && Elrevia.Vcl.Windows.Unit.IntersectRect(out rcVirtual, ref rcVirtual, ref lprcIntersect) != 0 )
                            {// BOOL is a 1 or 0 == != StdCall types
                                // The callback runs once with the emulated handle, the caller's
                                // DC, the clipped rectangle and lData, and its return value
                                // becomes the result.
                                Result = lpfnEnumProc(HMONITOR_PRIMARY, hdc, rcVirtual, lData);
                            }
                            else
                            {
                                // A GetClipBox result of 1 is Win32's empty-region code, so no
                                // overlap is expected and the call reports success. Any other type
                                // with no overlap returns false.
                                if ( iClip == 1 )
                                    Result = true;
                            }
                        }
                    }
                    else
                    {
                        // Without a DC the screen rectangle is clipped only by the caller's
                        // rectangle. An empty intersection means nothing to enumerate, which
                        // counts as success without calling the callback.
                        if ( Elrevia.Vcl.Windows.Unit.IntersectRect(out rcVirtual, ref rcVirtual, ref lprcIntersect) == 0 ) // BOOL is a 1 or 0 == != StdCall types
                        {
                            Result = true;
                        }
                        else
                        {
                            // Receives the screen area clipped to the caller's rectangle, still in
                            // screen coordinates.
                            Result = lpfnEnumProc(HMONITOR_PRIMARY, hdc, rcVirtual, lData);
                        }
                    }
                }
            }

            return Result;
        }
        /// <summary>
        /// function EnumDisplayMonitors([in] hdc: HDC; [in] lprcIntersect: PRect; lpfnEnumProc: TMonitorEnumProc; 
        ///                     lData: LPARAM): BOOL
        /// </summary>
        public static bool EnumDisplayMonitors([HDC()] uint hdc, IntPtr lprcIntersect, TMonitorEnumProc lpfnEnumProc, int lData)
        {
            // Same fallback as the TRect overload, except a zero pointer means "no intersection
            // rectangle".
            bool Result = false;
            TRect rcScreen;
            TRect rcVirtual;
            int iClip;
            TPoint ptOrg;
            if (MMAvailable)
            {

                return _EnumDisplayMonitors(hdc, lprcIntersect, lpfnEnumProc, lData);
            }
            else
            {

                if ( lpfnEnumProc != null )
                {
                    rcVirtual.Left = 0;
                    rcVirtual.Top = 0;
                    rcVirtual.Right = GetSystemMetrics(SM_CXSCREEN);
                    rcVirtual.Bottom = GetSystemMetrics(SM_CYSCREEN);
                    if ( hdc != 0 )
                    {
                        iClip = Elrevia.Vcl.Windows.Unit.GetClipBox(hdc, out rcScreen);
                        if ( Elrevia.Vcl.Windows.Unit.GetDCOrgEx(hdc, out ptOrg) != 0 ) // BOOL is a 1 or 0 == != StdCall types
                        {
                            Elrevia.Vcl.Windows.Unit.OffsetRect(ref rcVirtual, -ptOrg.X, -ptOrg.Y);
                            // The clip box alone decides only when no rectangle pointer is given.
                            // Otherwise the pointed-to rectangle is also tried.
                            if ( Elrevia.Vcl.Windows.Unit.IntersectRect(out rcVirtual, ref rcVirtual, ref rcScreen) != 0 && ( lprcIntersect == IntPtr.Zero || Elrevia.Vcl.Windows.Unit.IntersectRect(out rcVirtual, ref rcVirtual, lprcIntersect) != 0 ) ) // BOOL is a 1 or 0 == != StdCall types
                            {
                                Result = lpfnEnumProc(HMONITOR_PRIMARY, hdc, rcVirtual, lData);
                            }
                            else
                            {
                                if ( iClip == 1 )
                                    Result = true;
                            }
                        }
                    }
                    else
                    {
                        // With no DC and a zero pointer, the first test fails and the callback
                        // receives the full screen rectangle (0,0,cx,cy).
                        if ( lprcIntersect != IntPtr.Zero && Elrevia.Vcl.Windows.Unit.IntersectRect(out rcVirtual, ref rcVirtual, lprcIntersect) == 0 ) // BOOL is a 1 or 0 == != StdCall types
                        {
                            Result = true;
                        }
                        else
                        {
                            Result = lpfnEnumProc(HMONITOR_PRIMARY, hdc, rcVirtual, lData);
                        }
                    }
                }
            }

            return Result;
        }
        /// <summary>
        /// Probes user32 for MonitorFromWindow and records the outcome in MMAvailable. The whole
        /// class relies on this single probe to choose between native calls and the single-monitor
        /// fallbacks.
        /// </summary>
        internal static void InitMultiMonStubs()
        {
            User32Dll = Elrevia.Vcl.Windows.Unit.GetModuleHandle("USER32.DLL");
            // The presence of this one export stands for all of the monitor functions imported
            // above.
            MMAvailable = Elrevia.Vcl.Windows.Unit.GetProcAddress(User32Dll, "MonitorFromWindow") != IntPtr.Zero;
        }
    }
}
