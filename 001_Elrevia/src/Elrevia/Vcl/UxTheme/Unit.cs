/*
 * Exposes the uxtheme.dll visual-styles API to the rest of the VCL layer: the flag, part, state
 * and property id constants that the theme functions take, private P/Invoke declarations, and
 * public wrappers with the same names. Each wrapper forwards to its native twin only when
 * ThemeLibraryAvailable is set. Otherwise it returns a fixed fallback value and zeroes any out
 * parameters, so callers can run on systems without the library. ThemeLibraryAvailable is false
 * after the static constructor and only InitThemeLibrary sets it, probing the DLL once and
 * recording that in ThemeLibraryChecked; until InitThemeLibrary has run, every wrapper takes its
 * fallback branch. UseThemes combines that flag with IsAppThemed and IsThemeActive to decide
 * whether themed drawing applies.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.UxTheme {

    /// <summary>
    /// Holds only static members. Its static constructor runs before the first use of any static
    /// field or method, but the const members are inlined at compile time and reading them does not
    /// trigger it.
    /// </summary>
    public class Unit {
        /// <summary>
        /// Bit for the dwTextFlags2 argument of DrawThemeText; test it with (flags &amp;
        /// DTT_GRAYED) != 0.
        /// </summary>
        public const byte DTT_GRAYED = 1; // 1 << 0
        /// <summary>
        /// Hit-test option bits for the dwOptions argument of HitTestThemeBackground.
        /// HTTB_BACKGROUNDSEG is 0, so it is the value with no option set, not a bit that a mask
        /// test can detect.
        /// </summary>
        public const byte HTTB_BACKGROUNDSEG = 0;
        public const byte HTTB_FIXEDBORDER = 2;
        public const byte HTTB_CAPTION = 4;
        /// <summary>
        /// The four side bits fill the upper nibble of a byte, one bit per side, so any subset can
        /// be OR-ed together, e.g. LEFT | TOP = 16 + 32 = 48. A test against HTTB_RESIZINGBORDER
        /// matches if any one side is set.
        /// </summary>
        public const byte HTTB_RESIZINGBORDER_LEFT = 16;
        public const byte HTTB_RESIZINGBORDER_TOP = 32;
        public const byte HTTB_RESIZINGBORDER_RIGHT = 64;
        public const byte HTTB_RESIZINGBORDER_BOTTOM = 128;
        public const byte HTTB_RESIZINGBORDER = 240; // HTTB_RESIZINGBORDER_LEFT | HTTB_RESIZINGBORDER_TOP | HTTB_RESIZINGBORDER_RIGHT | HTTB_RESIZINGBORDER_BOTTOM
        /// <summary>
        /// These two bits sit above the first byte (256 = 1 &lt;&lt; 8, 512 = 1 &lt;&lt; 9), which
        /// is why they are ushort while the lower options fit in byte; all of them still fit the
        /// uint dwOptions.
        /// </summary>
        public const ushort HTTB_SIZINGTEMPLATE = 256;
        public const ushort HTTB_SYSTEMSIZINGMARGINS = 512;
        /// <summary>
        /// Size limit of the integer list that GetThemeIntList fills, as the uxtheme API defines
        /// it.
        /// </summary>
        public const byte MAX_INTLIST_COUNT = 10;
        /// <summary>
        /// Flag bits for the dwFlags argument of EnableThemeDialogTexture. DISABLE and ENABLE are
        /// separate bits (1 and 2), so disabling is a bit of its own and not just the absence of
        /// ENABLE.
        /// </summary>
        public const byte ETDT_DISABLE = 1; // 0x00000001
        public const byte ETDT_ENABLE = 2; // 0x00000002
        public const byte ETDT_USETABTEXTURE = 4; // 0x00000004
        public const byte ETDT_ENABLETAB = 6; // (ETDT_ENABLE | ETDT_USETABTEXTURE)
        /// <summary>
        /// Single-bit flags for SetThemeAppProperties and for the value GetThemeAppProperties
        /// returns; OR-ing all three gives 1 | 2 | 4 = 7.
        /// </summary>
        public const byte STAP_ALLOW_NONCLIENT = 1; // 1 << 0
        public const byte STAP_ALLOW_CONTROLS = 2; // 1 << 1
        public const byte STAP_ALLOW_WEBCONTENT = 4; // 1 << 2
        /// <summary>
        /// Property names for the pszPropertyName argument of GetThemeDocumentationProperty. They
        /// are passed as text, unlike the numeric TMT ids further down.
        /// </summary>
        public const string SZ_THDOCPROP_DISPLAYNAME = "DisplayName";
        public const string SZ_THDOCPROP_CANONICALNAME = "ThemeName";
        public const string SZ_THDOCPROP_TOOLTIP = "ToolTip";
        public const string SZ_THDOCPROP_AUTHOR = "author";
        /// <summary>
        /// Values of the TMT_BGTYPE enum property, as read through GetThemeEnumValue.
        /// </summary>
        public const byte BT_IMAGEFILE = 0;
        public const byte BT_BORDERFILL = 1;
        public const byte BT_NONE = 2;
        /// <summary>
        /// Values of the TMT_IMAGELAYOUT enum property.
        /// </summary>
        public const byte IL_VERTICAL = 0;
        public const byte IL_HORIZONTAL = 1;
        /// <summary>
        /// A second BT_ set, for TMT_BORDERTYPE. It reuses both the prefix and the numbers 0..2 of
        /// the background-type set, so BT_RECT and BT_IMAGEFILE are both 0. Only the property id
        /// that was queried tells them apart.
        /// </summary>
        public const byte BT_RECT = 0;
        public const byte BT_ROUNDRECT = 1;
        public const byte BT_ELLIPSE = 2;
        /// <summary>
        /// Values of the TMT_FILLTYPE enum property, numbered 0..4 in order.
        /// </summary>
        public const byte FT_SOLID = 0;
        public const byte FT_VERTGRADIENT = 1;
        public const byte FT_HORZGRADIENT = 2;
        public const byte FT_RADIALGRADIENT = 3;
        public const byte FT_TILEIMAGE = 4;
        /// <summary>
        /// Values of the TMT_SIZINGTYPE enum property.
        /// </summary>
        public const byte ST_TRUESIZE = 0;
        public const byte ST_STRETCH = 1;
        public const byte ST_TILE = 2;
        /// <summary>
        /// Values of TMT_HALIGN. The CA_ set below, for TMT_CONTENTALIGNMENT, uses the same numbers
        /// 0..2 for the same left, center and right order.
        /// </summary>
        public const byte HA_LEFT = 0;
        public const byte HA_CENTER = 1;
        public const byte HA_RIGHT = 2;
        /// <summary>
        /// Values of the TMT_CONTENTALIGNMENT enum property.
        /// </summary>
        public const byte CA_LEFT = 0;
        public const byte CA_CENTER = 1;
        public const byte CA_RIGHT = 2;
        /// <summary>
        /// Values of the TMT_VALIGN enum property.
        /// </summary>
        public const byte VA_TOP = 0;
        public const byte VA_CENTER = 1;
        public const byte VA_BOTTOM = 2;
        /// <summary>
        /// Values of TMT_OFFSETTYPE, running 0..13 without gaps. The first eight name a point on
        /// the part itself, and the rest are relative to the caption or the last button.
        /// </summary>
        public const byte OT_TOPLEFT = 0;
        public const byte OT_TOPRIGHT = 1;
        public const byte OT_TOPMIDDLE = 2;
        public const byte OT_BOTTOMLEFT = 3;
        public const byte OT_BOTTOMRIGHT = 4;
        public const byte OT_BOTTOMMIDDLE = 5;
        public const byte OT_MIDDLELEFT = 6;
        public const byte OT_MIDDLERIGHT = 7;
        public const byte OT_LEFTOFCAPTION = 8;
        public const byte OT_RIGHTOFCAPTION = 9;
        public const byte OT_LEFTOFLASTBUTTON = 10;
        public const byte OT_RIGHTOFLASTBUTTON = 11;
        public const byte OT_ABOVELASTBUTTON = 12;
        public const byte OT_BELOWLASTBUTTON = 13;
        /// <summary>
        /// Values of the TMT_ICONEFFECT enum property.
        /// </summary>
        public const byte ICE_NONE = 0;
        public const byte ICE_GLOW = 1;
        public const byte ICE_SHADOW = 2;
        public const byte ICE_PULSE = 3;
        public const byte ICE_ALPHA = 4;
        /// <summary>
        /// Values of the TMT_TEXTSHADOWTYPE enum property.
        /// </summary>
        public const byte TST_NONE = 0;
        public const byte TST_SINGLE = 1;
        public const byte TST_CONTINUOUS = 2;
        /// <summary>
        /// Values of the TMT_GLYPHTYPE enum property.
        /// </summary>
        public const byte GT_NONE = 0;
        public const byte GT_IMAGEGLYPH = 1;
        public const byte GT_FONTGLYPH = 2;
        /// <summary>
        /// Values of TMT_IMAGESELECTTYPE. The TSST_ and GFST_ sets that follow repeat the same 0 =
        /// none, 1 = size, 2 = DPI pattern for TMT_TRUESIZESCALINGTYPE and TMT_GLYPHFONTSIZINGTYPE.
        /// </summary>
        public const byte IST_NONE = 0;
        public const byte IST_SIZE = 1;
        public const byte IST_DPI = 2;
        /// <summary>
        /// Values of the TMT_TRUESIZESCALINGTYPE enum property.
        /// </summary>
        public const byte TSST_NONE = 0;
        public const byte TSST_SIZE = 1;
        public const byte TSST_DPI = 2;
        /// <summary>
        /// Values of the TMT_GLYPHFONTSIZINGTYPE enum property.
        /// </summary>
        public const byte GFST_NONE = 0;
        public const byte GFST_SIZE = 1;
        public const byte GFST_DPI = 2;
        public const byte DummyProp = 49; // '1'
        /// <summary>
        /// Primitive type ids 201..211. They name the kind of value a property holds, not a
        /// property, so they are not meant as the iPropId of a GetTheme* reader.
        /// </summary>
        public const byte TMT_STRING = 201;
        public const byte TMT_INT = 202;
        public const byte TMT_BOOL = 203;
        public const byte TMT_COLOR = 204;
        public const byte TMT_MARGINS = 205;
        public const byte TMT_FILENAME = 206;
        public const byte TMT_SIZE = 207;
        public const byte TMT_POSITION = 208;
        public const byte TMT_RECT = 209;
        public const byte TMT_FONT = 210;
        public const byte TMT_INTLIST = 211;
        /// <summary>
        /// From here on the TMT_ values are property ids, and the hundreds step groups them by
        /// kind. This first group, 401..403, lists the colour schemes, sizes and character set.
        /// </summary>
        public const ushort TMT_COLORSCHEMES = 401;
        public const ushort TMT_SIZES = 402;
        public const ushort TMT_CHARSET = 403;
        /// <summary>
        /// Documentation string ids 601..608.
        /// </summary>
        public const ushort TMT_DISPLAYNAME = 601;
        public const ushort TMT_TOOLTIP = 602;
        public const ushort TMT_COMPANY = 603;
        public const ushort TMT_AUTHOR = 604;
        public const ushort TMT_COPYRIGHT = 605;
        public const ushort TMT_URL = 606;
        public const ushort TMT_VERSION = 607;
        public const ushort TMT_DESCRIPTION = 608;
        /// <summary>
        /// Font ids 801..806, usable as the iFontId argument of GetThemeSysFont, which fills a
        /// tagLOGFONT.
        /// </summary>
        public const ushort TMT_CAPTIONFONT = 801;
        public const ushort TMT_SMALLCAPTIONFONT = 802;
        public const ushort TMT_MENUFONT = 803;
        public const ushort TMT_STATUSFONT = 804;
        public const ushort TMT_MSGBOXFONT = 805;
        public const ushort TMT_ICONTITLEFONT = 806;
        /// <summary>
        /// Boolean id, the iBoolId argument of GetThemeSysBool.
        /// </summary>
        public const ushort TMT_FLATMENUS = 1001;
        /// <summary>
        /// Size metric ids 1201..1209, paired as width and height for the caption, small caption
        /// and menu bar.
        /// </summary>
        public const ushort TMT_SIZINGBORDERWIDTH = 1201;
        public const ushort TMT_SCROLLBARWIDTH = 1202;
        public const ushort TMT_SCROLLBARHEIGHT = 1203;
        public const ushort TMT_CAPTIONBARWIDTH = 1204;
        public const ushort TMT_CAPTIONBARHEIGHT = 1205;
        public const ushort TMT_SMCAPTIONBARWIDTH = 1206;
        public const ushort TMT_SMCAPTIONBARHEIGHT = 1207;
        public const ushort TMT_MENUBARWIDTH = 1208;
        public const ushort TMT_MENUBARHEIGHT = 1209;
        /// <summary>
        /// Integer id for the minimum colour depth.
        /// </summary>
        public const ushort TMT_MINCOLORDEPTH = 1301;
        /// <summary>
        /// String ids for the CSS and XML names.
        /// </summary>
        public const ushort TMT_CSSNAME = 1401;
        public const ushort TMT_XMLNAME = 1402;
        /// <summary>
        /// System colour ids, 31 of them in one unbroken run 1601..1631, so a colour's offset from
        /// TMT_SCROLLBAR is its position in that list.
        /// </summary>
        public const ushort TMT_SCROLLBAR = 1601;
        public const ushort TMT_BACKGROUND = 1602;
        public const ushort TMT_ACTIVECAPTION = 1603;
        public const ushort TMT_INACTIVECAPTION = 1604;
        public const ushort TMT_MENU = 1605;
        public const ushort TMT_WINDOW = 1606;
        public const ushort TMT_WINDOWFRAME = 1607;
        public const ushort TMT_MENUTEXT = 1608;
        public const ushort TMT_WINDOWTEXT = 1609;
        public const ushort TMT_CAPTIONTEXT = 1610;
        public const ushort TMT_ACTIVEBORDER = 1611;
        public const ushort TMT_INACTIVEBORDER = 1612;
        public const ushort TMT_APPWORKSPACE = 1613;
        public const ushort TMT_HIGHLIGHT = 1614;
        public const ushort TMT_HIGHLIGHTTEXT = 1615;
        public const ushort TMT_BTNFACE = 1616;
        public const ushort TMT_BTNSHADOW = 1617;
        public const ushort TMT_GRAYTEXT = 1618;
        public const ushort TMT_BTNTEXT = 1619;
        public const ushort TMT_INACTIVECAPTIONTEXT = 1620;
        public const ushort TMT_BTNHIGHLIGHT = 1621;
        public const ushort TMT_DKSHADOW3D = 1622;
        public const ushort TMT_LIGHT3D = 1623;
        public const ushort TMT_INFOTEXT = 1624;
        public const ushort TMT_INFOBK = 1625;
        public const ushort TMT_BUTTONALTERNATEFACE = 1626;
        public const ushort TMT_HOTTRACKING = 1627;
        public const ushort TMT_GRADIENTACTIVECAPTION = 1628;
        public const ushort TMT_GRADIENTINACTIVECAPTION = 1629;
        public const ushort TMT_MENUHILIGHT = 1630;
        public const ushort TMT_MENUBAR = 1631;
        /// <summary>
        /// Five from/to hue pairs. FROMHUEn and TOHUEn differ by 5, e.g. TMT_FROMHUE1 = 1801 and
        /// TMT_TOHUE1 = 1806.
        /// </summary>
        public const ushort TMT_FROMHUE1 = 1801;
        public const ushort TMT_FROMHUE2 = 1802;
        public const ushort TMT_FROMHUE3 = 1803;
        public const ushort TMT_FROMHUE4 = 1804;
        public const ushort TMT_FROMHUE5 = 1805;
        public const ushort TMT_TOHUE1 = 1806;
        public const ushort TMT_TOHUE2 = 1807;
        public const ushort TMT_TOHUE3 = 1808;
        public const ushort TMT_TOHUE4 = 1809;
        public const ushort TMT_TOHUE5 = 1810;
        /// <summary>
        /// Five from/to colour pairs with the same layout as the hues: TOCOLORn = FROMCOLORn + 5,
        /// e.g. 2003 and 2008.
        /// </summary>
        public const ushort TMT_FROMCOLOR1 = 2001;
        public const ushort TMT_FROMCOLOR2 = 2002;
        public const ushort TMT_FROMCOLOR3 = 2003;
        public const ushort TMT_FROMCOLOR4 = 2004;
        public const ushort TMT_FROMCOLOR5 = 2005;
        public const ushort TMT_TOCOLOR1 = 2006;
        public const ushort TMT_TOCOLOR2 = 2007;
        public const ushort TMT_TOCOLOR3 = 2008;
        public const ushort TMT_TOCOLOR4 = 2009;
        public const ushort TMT_TOCOLOR5 = 2010;
        /// <summary>
        /// Boolean property ids 2201..2213, read with GetThemeBool into a LongBool.
        /// </summary>
        public const ushort TMT_TRANSPARENT = 2201;
        public const ushort TMT_AUTOSIZE = 2202;
        public const ushort TMT_BORDERONLY = 2203;
        public const ushort TMT_COMPOSITED = 2204;
        public const ushort TMT_BGFILL = 2205;
        public const ushort TMT_GLYPHTRANSPARENT = 2206;
        public const ushort TMT_GLYPHONLY = 2207;
        public const ushort TMT_ALWAYSSHOWSIZINGBAR = 2208;
        public const ushort TMT_MIRRORIMAGE = 2209;
        public const ushort TMT_UNIFORMSIZING = 2210;
        public const ushort TMT_INTEGRALSIZING = 2211;
        public const ushort TMT_SOURCEGROW = 2212;
        public const ushort TMT_SOURCESHRINK = 2213;
        /// <summary>
        /// Integer property ids 2401..2424, read with GetThemeInt. The numbered runs are
        /// consecutive, so GRADIENTRATIOn = 2405 + n and MINDPIn = 2419 + n, e.g. MINDPI3 = 2422.
        /// </summary>
        public const ushort TMT_IMAGECOUNT = 2401;
        public const ushort TMT_ALPHALEVEL = 2402;
        public const ushort TMT_BORDERSIZE = 2403;
        public const ushort TMT_ROUNDCORNERWIDTH = 2404;
        public const ushort TMT_ROUNDCORNERHEIGHT = 2405;
        public const ushort TMT_GRADIENTRATIO1 = 2406;
        public const ushort TMT_GRADIENTRATIO2 = 2407;
        public const ushort TMT_GRADIENTRATIO3 = 2408;
        public const ushort TMT_GRADIENTRATIO4 = 2409;
        public const ushort TMT_GRADIENTRATIO5 = 2410;
        public const ushort TMT_PROGRESSCHUNKSIZE = 2411;
        public const ushort TMT_PROGRESSSPACESIZE = 2412;
        public const ushort TMT_SATURATION = 2413;
        public const ushort TMT_TEXTBORDERSIZE = 2414;
        public const ushort TMT_ALPHATHRESHOLD = 2415;
        public const ushort TMT_WIDTH = 2416;
        public const ushort TMT_HEIGHT = 2417;
        public const ushort TMT_GLYPHINDEX = 2418;
        public const ushort TMT_TRUESIZESTRETCHMARK = 2419;
        public const ushort TMT_MINDPI1 = 2420;
        public const ushort TMT_MINDPI2 = 2421;
        public const ushort TMT_MINDPI3 = 2422;
        public const ushort TMT_MINDPI4 = 2423;
        public const ushort TMT_MINDPI5 = 2424;
        /// <summary>
        /// Font property id, read with GetThemeFont.
        /// </summary>
        public const ushort TMT_GLYPHFONT = 2601;
        /// <summary>
        /// File name property ids, read with GetThemeFilename into a StringBuilder. IMAGEFILEn for
        /// n = 1..5 equals 3001 + n, e.g. IMAGEFILE2 = 3003.
        /// </summary>
        public const ushort TMT_IMAGEFILE = 3001;
        public const ushort TMT_IMAGEFILE1 = 3002;
        public const ushort TMT_IMAGEFILE2 = 3003;
        public const ushort TMT_IMAGEFILE3 = 3004;
        public const ushort TMT_IMAGEFILE4 = 3005;
        public const ushort TMT_IMAGEFILE5 = 3006;
        public const ushort TMT_STOCKIMAGEFILE = 3007;
        public const ushort TMT_GLYPHIMAGEFILE = 3008;
        /// <summary>
        /// String property id, read with GetThemeString.
        /// </summary>
        public const ushort TMT_TEXT = 3201;
        /// <summary>
        /// Position property ids 3401..3409, read with GetThemePosition into a TPoint; MINSIZEn =
        /// 3403 + n for n = 1..5.
        /// </summary>
        public const ushort TMT_OFFSET = 3401;
        public const ushort TMT_TEXTSHADOWOFFSET = 3402;
        public const ushort TMT_MINSIZE = 3403;
        public const ushort TMT_MINSIZE1 = 3404;
        public const ushort TMT_MINSIZE2 = 3405;
        public const ushort TMT_MINSIZE3 = 3406;
        public const ushort TMT_MINSIZE4 = 3407;
        public const ushort TMT_MINSIZE5 = 3408;
        public const ushort TMT_NORMALSIZE = 3409;
        /// <summary>
        /// Margin property ids, the iPropId argument of GetThemeMargins.
        /// </summary>
        public const ushort TMT_SIZINGMARGINS = 3601;
        public const ushort TMT_CONTENTMARGINS = 3602;
        public const ushort TMT_CAPTIONMARGINS = 3603;
        /// <summary>
        /// Colour property ids 3801..3823, read with GetThemeColor; GRADIENTCOLORn = 3809 + n, e.g.
        /// GRADIENTCOLOR5 = 3814.
        /// </summary>
        public const ushort TMT_BORDERCOLOR = 3801;
        public const ushort TMT_FILLCOLOR = 3802;
        public const ushort TMT_TEXTCOLOR = 3803;
        public const ushort TMT_EDGELIGHTCOLOR = 3804;
        public const ushort TMT_EDGEHIGHLIGHTCOLOR = 3805;
        public const ushort TMT_EDGESHADOWCOLOR = 3806;
        public const ushort TMT_EDGEDKSHADOWCOLOR = 3807;
        public const ushort TMT_EDGEFILLCOLOR = 3808;
        public const ushort TMT_TRANSPARENTCOLOR = 3809;
        public const ushort TMT_GRADIENTCOLOR1 = 3810;
        public const ushort TMT_GRADIENTCOLOR2 = 3811;
        public const ushort TMT_GRADIENTCOLOR3 = 3812;
        public const ushort TMT_GRADIENTCOLOR4 = 3813;
        public const ushort TMT_GRADIENTCOLOR5 = 3814;
        public const ushort TMT_SHADOWCOLOR = 3815;
        public const ushort TMT_GLOWCOLOR = 3816;
        public const ushort TMT_TEXTBORDERCOLOR = 3817;
        public const ushort TMT_TEXTSHADOWCOLOR = 3818;
        public const ushort TMT_GLYPHTEXTCOLOR = 3819;
        public const ushort TMT_GLYPHTRANSPARENTCOLOR = 3820;
        public const ushort TMT_FILLCOLORHINT = 3821;
        public const ushort TMT_BORDERCOLORHINT = 3822;
        public const ushort TMT_ACCENTCOLORHINT = 3823;
        /// <summary>
        /// Enum property ids 4001..4015, read with GetThemeEnumValue. Each one selects which value
        /// set above applies, e.g. TMT_BGTYPE pairs with the first BT_ set and TMT_BORDERTYPE with
        /// the second.
        /// </summary>
        public const ushort TMT_BGTYPE = 4001;
        public const ushort TMT_BORDERTYPE = 4002;
        public const ushort TMT_FILLTYPE = 4003;
        public const ushort TMT_SIZINGTYPE = 4004;
        public const ushort TMT_HALIGN = 4005;
        public const ushort TMT_CONTENTALIGNMENT = 4006;
        public const ushort TMT_VALIGN = 4007;
        public const ushort TMT_OFFSETTYPE = 4008;
        public const ushort TMT_ICONEFFECT = 4009;
        public const ushort TMT_TEXTSHADOWTYPE = 4010;
        public const ushort TMT_IMAGELAYOUT = 4011;
        public const ushort TMT_GLYPHTYPE = 4012;
        public const ushort TMT_IMAGESELECTTYPE = 4013;
        public const ushort TMT_GLYPHFONTSIZINGTYPE = 4014;
        public const ushort TMT_TRUESIZESCALINGTYPE = 4015;
        /// <summary>
        /// Remaining property ids 5001..5003.
        /// </summary>
        public const ushort TMT_USERPICTURE = 5001;
        public const ushort TMT_DEFAULTPANESIZE = 5002;
        public const ushort TMT_BLENDCOLOR = 5003;
        /// <summary>
        /// Part ids of the window class. The Filler0 entry keeps 0 out of the list so real parts
        /// count from 1, and every part and state list below follows the same pattern.
        /// </summary>
        public const byte WINDOWPartFiller0 = 0;
        public const byte WP_CAPTION = 1;
        public const byte WP_SMALLCAPTION = 2;
        public const byte WP_MINCAPTION = 3;
        public const byte WP_SMALLMINCAPTION = 4;
        public const byte WP_MAXCAPTION = 5;
        public const byte WP_SMALLMAXCAPTION = 6;
        public const byte WP_FRAMELEFT = 7;
        public const byte WP_FRAMERIGHT = 8;
        public const byte WP_FRAMEBOTTOM = 9;
        public const byte WP_SMALLFRAMELEFT = 10;
        public const byte WP_SMALLFRAMERIGHT = 11;
        public const byte WP_SMALLFRAMEBOTTOM = 12;
        /// <summary>
        /// Caption-bar button parts, 13..24; most buttons have a normal and an MDI variant numbered
        /// side by side.
        /// </summary>
        public const byte WP_SYSBUTTON = 13;
        public const byte WP_MDISYSBUTTON = 14;
        public const byte WP_MINBUTTON = 15;
        public const byte WP_MDIMINBUTTON = 16;
        public const byte WP_MAXBUTTON = 17;
        public const byte WP_CLOSEBUTTON = 18;
        public const byte WP_SMALLCLOSEBUTTON = 19;
        public const byte WP_MDICLOSEBUTTON = 20;
        public const byte WP_RESTOREBUTTON = 21;
        public const byte WP_MDIRESTOREBUTTON = 22;
        public const byte WP_HELPBUTTON = 23;
        public const byte WP_MDIHELPBUTTON = 24;
        public const byte WP_HORZSCROLL = 25;
        public const byte WP_HORZTHUMB = 26;
        public const byte WP_VERTSCROLL = 27;
        public const byte WP_VERTTHUMB = 28;
        public const byte WP_DIALOG = 29;
        /// <summary>
        /// Sizing-template parts 30..37, in the same caption, left, right and bottom order as the
        /// frame parts 1..12, with each full-size entry followed by its small variant.
        /// </summary>
        public const byte WP_CAPTIONSIZINGTEMPLATE = 30;
        public const byte WP_SMALLCAPTIONSIZINGTEMPLATE = 31;
        public const byte WP_FRAMELEFTSIZINGTEMPLATE = 32;
        public const byte WP_SMALLFRAMELEFTSIZINGTEMPLATE = 33;
        public const byte WP_FRAMERIGHTSIZINGTEMPLATE = 34;
        public const byte WP_SMALLFRAMERIGHTSIZINGTEMPLATE = 35;
        public const byte WP_FRAMEBOTTOMSIZINGTEMPLATE = 36;
        public const byte WP_SMALLFRAMEBOTTOMSIZINGTEMPLATE = 37;
        /// <summary>
        /// States of the frame parts. A state id is only meaningful together with the part id it
        /// belongs to.
        /// </summary>
        public const byte FRAMEStateFiller0 = 0;
        public const byte FS_ACTIVE = 1;
        public const byte FS_INACTIVE = 2;
        /// <summary>
        /// States of the caption parts; MXCS_ and MNCS_ below repeat the same 1..3 layout for the
        /// maximised and minimised captions.
        /// </summary>
        public const byte CAPTIONStateFiller0 = 0;
        public const byte CS_ACTIVE = 1;
        public const byte CS_INACTIVE = 2;
        public const byte CS_DISABLED = 3;
        public const byte MAXCAPTIONStateFiller0 = 0;
        public const byte MXCS_ACTIVE = 1;
        public const byte MXCS_INACTIVE = 2;
        public const byte MXCS_DISABLED = 3;
        public const byte MINCAPTIONStateFiller0 = 0;
        public const byte MNCS_ACTIVE = 1;
        public const byte MNCS_INACTIVE = 2;
        public const byte MNCS_DISABLED = 3;
        /// <summary>
        /// Scroll and thumb states of the window parts, each running normal, hot, pushed, disabled
        /// as 1..4.
        /// </summary>
        public const byte HORZSCROLLStateFiller0 = 0;
        public const byte HSS_NORMAL = 1;
        public const byte HSS_HOT = 2;
        public const byte HSS_PUSHED = 3;
        public const byte HSS_DISABLED = 4;
        public const byte HORZTHUMBStateFiller0 = 0;
        public const byte HTS_NORMAL = 1;
        public const byte HTS_HOT = 2;
        public const byte HTS_PUSHED = 3;
        public const byte HTS_DISABLED = 4;
        public const byte VERTSCROLLStateFiller0 = 0;
        public const byte VSS_NORMAL = 1;
        public const byte VSS_HOT = 2;
        public const byte VSS_PUSHED = 3;
        public const byte VSS_DISABLED = 4;
        public const byte VERTTHUMBStateFiller0 = 0;
        public const byte VTS_NORMAL = 1;
        public const byte VTS_HOT = 2;
        public const byte VTS_PUSHED = 3;
        public const byte VTS_DISABLED = 4;
        /// <summary>
        /// Caption-button states; every button set below uses the same 1..4 order, so the numbers
        /// can be shared across buttons while the names differ.
        /// </summary>
        public const byte SYSBUTTONStateFiller0 = 0;
        public const byte SBS_NORMAL = 1;
        public const byte SBS_HOT = 2;
        public const byte SBS_PUSHED = 3;
        public const byte SBS_DISABLED = 4;
        public const byte MINBUTTONStateFiller0 = 0;
        public const byte MINBS_NORMAL = 1;
        public const byte MINBS_HOT = 2;
        public const byte MINBS_PUSHED = 3;
        public const byte MINBS_DISABLED = 4;
        public const byte MAXBUTTONStateFiller0 = 0;
        public const byte MAXBS_NORMAL = 1;
        public const byte MAXBS_HOT = 2;
        public const byte MAXBS_PUSHED = 3;
        public const byte MAXBS_DISABLED = 4;
        public const byte RESTOREBUTTONStateFiller0 = 0;
        public const byte RBS_NORMAL = 1;
        public const byte RBS_HOT = 2;
        public const byte RBS_PUSHED = 3;
        public const byte RBS_DISABLED = 4;
        public const byte HELPBUTTONStateFiller0 = 0;
        public const byte HBS_NORMAL = 1;
        public const byte HBS_HOT = 2;
        public const byte HBS_PUSHED = 3;
        public const byte HBS_DISABLED = 4;
        /// <summary>
        /// Close-button states. CBS_NORMAL here and CBS_UNCHECKEDNORMAL in the checkbox set are
        /// both 1; the part id passed with the state decides which one is meant.
        /// </summary>
        public const byte CLOSEBUTTONStateFiller0 = 0;
        public const byte CBS_NORMAL = 1;
        public const byte CBS_HOT = 2;
        public const byte CBS_PUSHED = 3;
        public const byte CBS_DISABLED = 4;
        /// <summary>
        /// Part ids of the button class.
        /// </summary>
        public const byte BUTTONPartFiller0 = 0;
        public const byte BP_PUSHBUTTON = 1;
        public const byte BP_RADIOBUTTON = 2;
        public const byte BP_CHECKBOX = 3;
        public const byte BP_GROUPBOX = 4;
        public const byte BP_USERBUTTON = 5;
        /// <summary>
        /// Push-button states; PBS_DEFAULTED (5) follows the four states that most controls share.
        /// </summary>
        public const byte PUSHBUTTONStateFiller0 = 0;
        public const byte PBS_NORMAL = 1;
        public const byte PBS_HOT = 2;
        public const byte PBS_PRESSED = 3;
        public const byte PBS_DISABLED = 4;
        public const byte PBS_DEFAULTED = 5;
        /// <summary>
        /// Radio-button states in two groups of four, where a checked state = the unchecked one +
        /// 4, e.g. RBS_CHECKEDHOT = 2 + 4 = 6.
        /// </summary>
        public const byte RADIOBUTTONStateFiller0 = 0;
        public const byte RBS_UNCHECKEDNORMAL = 1;
        public const byte RBS_UNCHECKEDHOT = 2;
        public const byte RBS_UNCHECKEDPRESSED = 3;
        public const byte RBS_UNCHECKEDDISABLED = 4;
        public const byte RBS_CHECKEDNORMAL = 5;
        public const byte RBS_CHECKEDHOT = 6;
        public const byte RBS_CHECKEDPRESSED = 7;
        public const byte RBS_CHECKEDDISABLED = 8;
        /// <summary>
        /// Checkbox states in three groups of four (unchecked, checked, mixed), so state = group *
        /// 4 + n with n = 1 normal, 2 hot, 3 pressed, 4 disabled; CBS_MIXEDHOT = 2 * 4 + 2 = 10.
        /// </summary>
        public const byte CHECKBOXStateFiller0 = 0;
        public const byte CBS_UNCHECKEDNORMAL = 1;
        public const byte CBS_UNCHECKEDHOT = 2;
        public const byte CBS_UNCHECKEDPRESSED = 3;
        public const byte CBS_UNCHECKEDDISABLED = 4;
        public const byte CBS_CHECKEDNORMAL = 5;
        public const byte CBS_CHECKEDHOT = 6;
        public const byte CBS_CHECKEDPRESSED = 7;
        public const byte CBS_CHECKEDDISABLED = 8;
        public const byte CBS_MIXEDNORMAL = 9;
        public const byte CBS_MIXEDHOT = 10;
        public const byte CBS_MIXEDPRESSED = 11;
        public const byte CBS_MIXEDDISABLED = 12;
        /// <summary>
        /// Group-box states; only two exist, so disabled is 2 here, not 4.
        /// </summary>
        public const byte GROUPBOXStateFiller0 = 0;
        public const byte GBS_NORMAL = 1;
        public const byte GBS_DISABLED = 2;
        /// <summary>
        /// Part ids of the rebar class.
        /// </summary>
        public const byte REBARPartFiller0 = 0;
        public const byte RP_GRIPPER = 1;
        public const byte RP_GRIPPERVERT = 2;
        public const byte RP_BAND = 3;
        public const byte RP_CHEVRON = 4;
        public const byte RP_CHEVRONVERT = 5;
        /// <summary>
        /// States of the rebar chevron parts.
        /// </summary>
        public const byte CHEVRONStateFiller0 = 0;
        public const byte CHEVS_NORMAL = 1;
        public const byte CHEVS_HOT = 2;
        public const byte CHEVS_PRESSED = 3;
        /// <summary>
        /// Part ids of the toolbar class.
        /// </summary>
        public const byte TOOLBARPartFiller0 = 0;
        public const byte TP_BUTTON = 1;
        public const byte TP_DROPDOWNBUTTON = 2;
        public const byte TP_SPLITBUTTON = 3;
        public const byte TP_SPLITBUTTONDROPDOWN = 4;
        public const byte TP_SEPARATOR = 5;
        public const byte TP_SEPARATORVERT = 6;
        /// <summary>
        /// Toolbar states shared by the toolbar parts; the checked pair follows the four basic
        /// states as 5 and 6.
        /// </summary>
        public const byte TOOLBARStateFiller0 = 0;
        public const byte TS_NORMAL = 1;
        public const byte TS_HOT = 2;
        public const byte TS_PRESSED = 3;
        public const byte TS_DISABLED = 4;
        public const byte TS_CHECKED = 5;
        public const byte TS_HOTCHECKED = 6;
        /// <summary>
        /// Part ids of the status bar class.
        /// </summary>
        public const byte STATUSPartFiller0 = 0;
        public const byte SP_PANE = 1;
        public const byte SP_GRIPPERPANE = 2;
        public const byte SP_GRIPPER = 3;
        /// <summary>
        /// Part ids of the menu class.
        /// </summary>
        public const byte MENUPartFiller0 = 0;
        public const byte MP_MENUITEM = 1;
        public const byte MP_MENUDROPDOWN = 2;
        public const byte MP_MENUBARITEM = 3;
        public const byte MP_MENUBARDROPDOWN = 4;
        public const byte MP_CHEVRON = 5;
        public const byte MP_SEPARATOR = 6;
        /// <summary>
        /// Menu item states.
        /// </summary>
        public const byte MENUStateFiller0 = 0;
        public const byte MS_NORMAL = 1;
        public const byte MS_SELECTED = 2;
        public const byte MS_DEMOTED = 3;
        /// <summary>
        /// Part ids of the list view class.
        /// </summary>
        public const byte LISTVIEWPartFiller0 = 0;
        public const byte LVP_LISTITEM = 1;
        public const byte LVP_LISTGROUP = 2;
        public const byte LVP_LISTDETAIL = 3;
        public const byte LVP_LISTSORTEDDETAIL = 4;
        public const byte LVP_EMPTYTEXT = 5;
        /// <summary>
        /// List item states; LIS_SELECTEDNOTFOCUS (5) separates selection in an unfocused control
        /// from LIS_SELECTED.
        /// </summary>
        public const byte LISTITEMStateFiller0 = 0;
        public const byte LIS_NORMAL = 1;
        public const byte LIS_HOT = 2;
        public const byte LIS_SELECTED = 3;
        public const byte LIS_DISABLED = 4;
        public const byte LIS_SELECTEDNOTFOCUS = 5;
        /// <summary>
        /// Part ids of the header class.
        /// </summary>
        public const byte HEADERPartFiller0 = 0;
        public const byte HP_HEADERITEM = 1;
        public const byte HP_HEADERITEMLEFT = 2;
        public const byte HP_HEADERITEMRIGHT = 3;
        public const byte HP_HEADERSORTARROW = 4;
        /// <summary>
        /// Header item states; the left and right edge items repeat the same 1..3 layout.
        /// </summary>
        public const byte HEADERITEMStateFiller0 = 0;
        public const byte HIS_NORMAL = 1;
        public const byte HIS_HOT = 2;
        public const byte HIS_PRESSED = 3;
        public const byte HEADERITEMLEFTStateFiller0 = 0;
        public const byte HILS_NORMAL = 1;
        public const byte HILS_HOT = 2;
        public const byte HILS_PRESSED = 3;
        public const byte HEADERITEMRIGHTStateFiller0 = 0;
        public const byte HIRS_NORMAL = 1;
        public const byte HIRS_HOT = 2;
        public const byte HIRS_PRESSED = 3;
        /// <summary>
        /// Sort-arrow states, used with HP_HEADERSORTARROW.
        /// </summary>
        public const byte HEADERSORTARROWStateFiller0 = 0;
        public const byte HSAS_SORTEDUP = 1;
        public const byte HSAS_SORTEDDOWN = 2;
        /// <summary>
        /// Part ids of the progress bar class; no state list follows them.
        /// </summary>
        public const byte PROGRESSPartFiller0 = 0;
        public const byte PP_BAR = 1;
        public const byte PP_BARVERT = 2;
        public const byte PP_CHUNK = 3;
        public const byte PP_CHUNKVERT = 4;
        /// <summary>
        /// Part ids of the tab class. The four top-row items mirror items 1..4 at an offset of 4,
        /// e.g. TABP_TOPTABITEMRIGHTEDGE = TABP_TABITEMRIGHTEDGE + 4 = 7.
        /// </summary>
        public const byte TABPartFiller0 = 0;
        public const byte TABP_TABITEM = 1;
        public const byte TABP_TABITEMLEFTEDGE = 2;
        public const byte TABP_TABITEMRIGHTEDGE = 3;
        public const byte TABP_TABITEMBOTHEDGE = 4;
        public const byte TABP_TOPTABITEM = 5;
        public const byte TABP_TOPTABITEMLEFTEDGE = 6;
        public const byte TABP_TOPTABITEMRIGHTEDGE = 7;
        public const byte TABP_TOPTABITEMBOTHEDGE = 8;
        public const byte TABP_PANE = 9;
        public const byte TABP_BODY = 10;
        /// <summary>
        /// Tab item states. Each of the eight item parts has its own list with the same 1..5 order,
        /// ending in FOCUSED = 5.
        /// </summary>
        public const byte TABITEMStateFiller0 = 0;
        public const byte TIS_NORMAL = 1;
        public const byte TIS_HOT = 2;
        public const byte TIS_SELECTED = 3;
        public const byte TIS_DISABLED = 4;
        public const byte TIS_FOCUSED = 5;
        public const byte TABITEMLEFTEDGEStateFiller0 = 0;
        public const byte TILES_NORMAL = 1;
        public const byte TILES_HOT = 2;
        public const byte TILES_SELECTED = 3;
        public const byte TILES_DISABLED = 4;
        public const byte TILES_FOCUSED = 5;
        public const byte TABITEMRIGHTEDGEStateFiller0 = 0;
        public const byte TIRES_NORMAL = 1;
        public const byte TIRES_HOT = 2;
        public const byte TIRES_SELECTED = 3;
        public const byte TIRES_DISABLED = 4;
        public const byte TIRES_FOCUSED = 5;
        public const byte TABITEMBOTHEDGESStateFiller0 = 0;
        public const byte TIBES_NORMAL = 1;
        public const byte TIBES_HOT = 2;
        public const byte TIBES_SELECTED = 3;
        public const byte TIBES_DISABLED = 4;
        public const byte TIBES_FOCUSED = 5;
        public const byte TOPTABITEMStateFiller0 = 0;
        public const byte TTIS_NORMAL = 1;
        public const byte TTIS_HOT = 2;
        public const byte TTIS_SELECTED = 3;
        public const byte TTIS_DISABLED = 4;
        public const byte TTIS_FOCUSED = 5;
        public const byte TOPTABITEMLEFTEDGEStateFiller0 = 0;
        public const byte TTILES_NORMAL = 1;
        public const byte TTILES_HOT = 2;
        public const byte TTILES_SELECTED = 3;
        public const byte TTILES_DISABLED = 4;
        public const byte TTILES_FOCUSED = 5;
        public const byte TOPTABITEMRIGHTEDGEStateFiller0 = 0;
        public const byte TTIRES_NORMAL = 1;
        public const byte TTIRES_HOT = 2;
        public const byte TTIRES_SELECTED = 3;
        public const byte TTIRES_DISABLED = 4;
        public const byte TTIRES_FOCUSED = 5;
        public const byte TOPTABITEMBOTHEDGESStateFiller0 = 0;
        public const byte TTIBES_NORMAL = 1;
        public const byte TTIBES_HOT = 2;
        public const byte TTIBES_SELECTED = 3;
        public const byte TTIBES_DISABLED = 4;
        public const byte TTIBES_FOCUSED = 5;
        /// <summary>
        /// Part ids of the trackbar class.
        /// </summary>
        public const byte TRACKBARPartFiller0 = 0;
        public const byte TKP_TRACK = 1;
        public const byte TKP_TRACKVERT = 2;
        public const byte TKP_THUMB = 3;
        public const byte TKP_THUMBBOTTOM = 4;
        public const byte TKP_THUMBTOP = 5;
        public const byte TKP_THUMBVERT = 6;
        public const byte TKP_THUMBLEFT = 7;
        public const byte TKP_THUMBRIGHT = 8;
        public const byte TKP_TICS = 9;
        public const byte TKP_TICSVERT = 10;
        /// <summary>
        /// The trackbar, track and vertical track parts each define only a normal state.
        /// </summary>
        public const byte TRACKBARStateFiller0 = 0;
        public const byte TKS_NORMAL = 1;
        public const byte TRACKStateFiller0 = 0;
        public const byte TRS_NORMAL = 1;
        public const byte TRACKVERTStateFiller0 = 0;
        public const byte TRVS_NORMAL = 1;
        /// <summary>
        /// Thumb states. Unlike most lists here, FOCUSED is 4 and DISABLED is 5; all six thumb
        /// variants use this order.
        /// </summary>
        public const byte THUMBStateFiller0 = 0;
        public const byte TUS_NORMAL = 1;
        public const byte TUS_HOT = 2;
        public const byte TUS_PRESSED = 3;
        public const byte TUS_FOCUSED = 4;
        public const byte TUS_DISABLED = 5;
        public const byte THUMBBOTTOMStateFiller0 = 0;
        public const byte TUBS_NORMAL = 1;
        public const byte TUBS_HOT = 2;
        public const byte TUBS_PRESSED = 3;
        public const byte TUBS_FOCUSED = 4;
        public const byte TUBS_DISABLED = 5;
        public const byte THUMBTOPStateFiller0 = 0;
        public const byte TUTS_NORMAL = 1;
        public const byte TUTS_HOT = 2;
        public const byte TUTS_PRESSED = 3;
        public const byte TUTS_FOCUSED = 4;
        public const byte TUTS_DISABLED = 5;
        public const byte THUMBVERTStateFiller0 = 0;
        public const byte TUVS_NORMAL = 1;
        public const byte TUVS_HOT = 2;
        public const byte TUVS_PRESSED = 3;
        public const byte TUVS_FOCUSED = 4;
        public const byte TUVS_DISABLED = 5;
        public const byte THUMBLEFTStateFiller0 = 0;
        public const byte TUVLS_NORMAL = 1;
        public const byte TUVLS_HOT = 2;
        public const byte TUVLS_PRESSED = 3;
        public const byte TUVLS_FOCUSED = 4;
        public const byte TUVLS_DISABLED = 5;
        public const byte THUMBRIGHTStateFiller0 = 0;
        public const byte TUVRS_NORMAL = 1;
        public const byte TUVRS_HOT = 2;
        public const byte TUVRS_PRESSED = 3;
        public const byte TUVRS_FOCUSED = 4;
        public const byte TUVRS_DISABLED = 5;
        /// <summary>
        /// Tick-mark states, one normal state for each orientation.
        /// </summary>
        public const byte TICSStateFiller0 = 0;
        public const byte TSS_NORMAL = 1;
        public const byte TICSVERTStateFiller0 = 0;
        public const byte TSVS_NORMAL = 1;
        /// <summary>
        /// Part ids of the tooltip class.
        /// </summary>
        public const byte TOOLTIPPartFiller0 = 0;
        public const byte TTP_STANDARD = 1;
        public const byte TTP_STANDARDTITLE = 2;
        public const byte TTP_BALLOON = 3;
        public const byte TTP_BALLOONTITLE = 4;
        public const byte TTP_CLOSE = 5;
        /// <summary>
        /// Tooltip close-button states.
        /// </summary>
        public const byte CLOSEStateFiller0 = 0;
        public const byte TTCS_NORMAL = 1;
        public const byte TTCS_HOT = 2;
        public const byte TTCS_PRESSED = 3;
        /// <summary>
        /// States of the standard tooltip; the balloon list below uses the same normal/link pair.
        /// </summary>
        public const byte STANDARDStateFiller0 = 0;
        public const byte TTSS_NORMAL = 1;
        public const byte TTSS_LINK = 2;
        public const byte BALLOONStateFiller0 = 0;
        public const byte TTBS_NORMAL = 1;
        public const byte TTBS_LINK = 2;
        /// <summary>
        /// Part ids of the tree view class.
        /// </summary>
        public const byte TREEVIEWPartFiller0 = 0;
        public const byte TVP_TREEITEM = 1;
        public const byte TVP_GLYPH = 2;
        public const byte TVP_BRANCH = 3;
        /// <summary>
        /// Tree item states; 1..5 in the same order as the list item states.
        /// </summary>
        public const byte TREEITEMStateFiller0 = 0;
        public const byte TREIS_NORMAL = 1;
        public const byte TREIS_HOT = 2;
        public const byte TREIS_SELECTED = 3;
        public const byte TREIS_DISABLED = 4;
        public const byte TREIS_SELECTEDNOTFOCUS = 5;
        /// <summary>
        /// States of the expand glyph.
        /// </summary>
        public const byte GLYPHStateFiller0 = 0;
        public const byte GLPS_CLOSED = 1;
        public const byte GLPS_OPENED = 2;
        /// <summary>
        /// Part ids of the spin control; the four state lists below are laid out alike, one per
        /// part.
        /// </summary>
        public const byte SPINPartFiller0 = 0;
        public const byte SPNP_UP = 1;
        public const byte SPNP_DOWN = 2;
        public const byte SPNP_UPHORZ = 3;
        public const byte SPNP_DOWNHORZ = 4;
        public const byte UPStateFiller0 = 0;
        public const byte UPS_NORMAL = 1;
        public const byte UPS_HOT = 2;
        public const byte UPS_PRESSED = 3;
        public const byte UPS_DISABLED = 4;
        public const byte DOWNStateFiller0 = 0;
        public const byte DNS_NORMAL = 1;
        public const byte DNS_HOT = 2;
        public const byte DNS_PRESSED = 3;
        public const byte DNS_DISABLED = 4;
        public const byte UPHORZStateFiller0 = 0;
        public const byte UPHZS_NORMAL = 1;
        public const byte UPHZS_HOT = 2;
        public const byte UPHZS_PRESSED = 3;
        public const byte UPHZS_DISABLED = 4;
        public const byte DOWNHORZStateFiller0 = 0;
        public const byte DNHZS_NORMAL = 1;
        public const byte DNHZS_HOT = 2;
        public const byte DNHZS_PRESSED = 3;
        public const byte DNHZS_DISABLED = 4;
        /// <summary>
        /// Part ids of the pager class; no state list follows them.
        /// </summary>
        public const byte PAGEPartFiller0 = 0;
        public const byte PGRP_UP = 1;
        public const byte PGRP_DOWN = 2;
        public const byte PGRP_UPHORZ = 3;
        public const byte PGRP_DOWNHORZ = 4;
        /// <summary>
        /// Part ids of the scroll bar class.
        /// </summary>
        public const byte SCROLLBARPartFiller0 = 0;
        public const byte SBP_ARROWBTN = 1;
        public const byte SBP_THUMBBTNHORZ = 2;
        public const byte SBP_THUMBBTNVERT = 3;
        public const byte SBP_LOWERTRACKHORZ = 4;
        public const byte SBP_UPPERTRACKHORZ = 5;
        public const byte SBP_LOWERTRACKVERT = 6;
        public const byte SBP_UPPERTRACKVERT = 7;
        public const byte SBP_GRIPPERHORZ = 8;
        public const byte SBP_GRIPPERVERT = 9;
        public const byte SBP_SIZEBOX = 10;
        /// <summary>
        /// Arrow-button states: four directions times four states. state = d * 4 + n, with d = 0
        /// up, 1 down, 2 left, 3 right and n = 1 normal, 2 hot, 3 pressed, 4 disabled; ABS_LEFTHOT
        /// = 2 * 4 + 2 = 10.
        /// </summary>
        public const byte ARROWBTNStateFiller0 = 0;
        public const byte ABS_UPNORMAL = 1;
        public const byte ABS_UPHOT = 2;
        public const byte ABS_UPPRESSED = 3;
        public const byte ABS_UPDISABLED = 4;
        public const byte ABS_DOWNNORMAL = 5;
        public const byte ABS_DOWNHOT = 6;
        public const byte ABS_DOWNPRESSED = 7;
        public const byte ABS_DOWNDISABLED = 8;
        public const byte ABS_LEFTNORMAL = 9;
        public const byte ABS_LEFTHOT = 10;
        public const byte ABS_LEFTPRESSED = 11;
        public const byte ABS_LEFTDISABLED = 12;
        public const byte ABS_RIGHTNORMAL = 13;
        public const byte ABS_RIGHTHOT = 14;
        public const byte ABS_RIGHTPRESSED = 15;
        public const byte ABS_RIGHTDISABLED = 16;
        /// <summary>
        /// States of the thumb and track parts of the scroll bar.
        /// </summary>
        public const byte SCROLLBARStateFiller0 = 0;
        public const byte SCRBS_NORMAL = 1;
        public const byte SCRBS_HOT = 2;
        public const byte SCRBS_PRESSED = 3;
        public const byte SCRBS_DISABLED = 4;
        /// <summary>
        /// Size-box states, which give the box's alignment instead of interaction states.
        /// </summary>
        public const byte SIZEBOXStateFiller0 = 0;
        public const byte SZB_RIGHTALIGN = 1;
        public const byte SZB_LEFTALIGN = 2;
        /// <summary>
        /// Part ids of the edit class.
        /// </summary>
        public const byte EDITPartFiller0 = 0;
        public const byte EP_EDITTEXT = 1;
        public const byte EP_CARET = 2;
        /// <summary>
        /// Edit text states; READONLY and ASSIST follow FOCUSED as 6 and 7.
        /// </summary>
        public const byte EDITTEXTStateFiller0 = 0;
        public const byte ETS_NORMAL = 1;
        public const byte ETS_HOT = 2;
        public const byte ETS_SELECTED = 3;
        public const byte ETS_DISABLED = 4;
        public const byte ETS_FOCUSED = 5;
        public const byte ETS_READONLY = 6;
        public const byte ETS_ASSIST = 7;
        /// <summary>
        /// Part ids and states of the combo box drop-down button.
        /// </summary>
        public const byte COMBOBOXPartFiller0 = 0;
        public const byte CP_DROPDOWNBUTTON = 1;
        public const byte COMBOBOXStateFiller0 = 0;
        public const byte CBXS_NORMAL = 1;
        public const byte CBXS_HOT = 2;
        public const byte CBXS_PRESSED = 3;
        public const byte CBXS_DISABLED = 4;
        /// <summary>
        /// Part and state ids of the clock.
        /// </summary>
        public const byte CLOCKPartFiller0 = 0;
        public const byte CLP_TIME = 1;
        public const byte CLOCKStateFiller0 = 0;
        public const byte CLS_NORMAL = 1;
        /// <summary>
        /// Part ids of the tray notification area.
        /// </summary>
        public const byte TRAYNOTIFYPartFiller0 = 0;
        public const byte TNP_BACKGROUND = 1;
        public const byte TNP_ANIMBACKGROUND = 2;
        /// <summary>
        /// Taskbar parts: backgrounds 1..4 and sizing bars 5..8 in the same bottom, right, top,
        /// left order, so a sizing bar = its background + 4.
        /// </summary>
        public const byte TASKBARPartFiller0 = 0;
        public const byte TBP_BACKGROUNDBOTTOM = 1;
        public const byte TBP_BACKGROUNDRIGHT = 2;
        public const byte TBP_BACKGROUNDTOP = 3;
        public const byte TBP_BACKGROUNDLEFT = 4;
        public const byte TBP_SIZINGBARBOTTOM = 5;
        public const byte TBP_SIZINGBARRIGHT = 6;
        public const byte TBP_SIZINGBARTOP = 7;
        public const byte TBP_SIZINGBARLEFT = 8;
        /// <summary>
        /// Part ids of the task band.
        /// </summary>
        public const byte TASKBANDPartFiller0 = 0;
        public const byte TDP_GROUPCOUNT = 1;
        public const byte TDP_FLASHBUTTON = 2;
        public const byte TDP_FLASHBUTTONGROUPMENU = 3;
        /// <summary>
        /// Part ids of the start panel.
        /// </summary>
        public const byte STARTPANELPartFiller0 = 0;
        public const byte SPP_USERPANE = 1;
        public const byte SPP_MOREPROGRAMS = 2;
        public const byte SPP_MOREPROGRAMSARROW = 3;
        public const byte SPP_PROGLIST = 4;
        public const byte SPP_PROGLISTSEPARATOR = 5;
        public const byte SPP_PLACESLIST = 6;
        public const byte SPP_PLACESLISTSEPARATOR = 7;
        public const byte SPP_LOGOFF = 8;
        public const byte SPP_LOGOFFBUTTONS = 9;
        public const byte SPP_USERPICTURE = 10;
        public const byte SPP_PREVIEW = 11;
        /// <summary>
        /// States of the more-programs arrow; the log-off buttons below use the same 1..3 layout.
        /// </summary>
        public const byte MOREPROGRAMSARROWStateFiller0 = 0;
        public const byte SPS_NORMAL = 1;
        public const byte SPS_HOT = 2;
        public const byte SPS_PRESSED = 3;
        public const byte LOGOFFBUTTONSStateFiller0 = 0;
        public const byte SPLS_NORMAL = 1;
        public const byte SPLS_HOT = 2;
        public const byte SPLS_PRESSED = 3;
        /// <summary>
        /// Part ids of the explorer bar.
        /// </summary>
        public const byte EXPLORERBARPartFiller0 = 0;
        public const byte EBP_HEADERBACKGROUND = 1;
        public const byte EBP_HEADERCLOSE = 2;
        public const byte EBP_HEADERPIN = 3;
        public const byte EBP_IEBARMENU = 4;
        public const byte EBP_NORMALGROUPBACKGROUND = 5;
        public const byte EBP_NORMALGROUPCOLLAPSE = 6;
        public const byte EBP_NORMALGROUPEXPAND = 7;
        public const byte EBP_NORMALGROUPHEAD = 8;
        public const byte EBP_SPECIALGROUPBACKGROUND = 9;
        public const byte EBP_SPECIALGROUPCOLLAPSE = 10;
        public const byte EBP_SPECIALGROUPEXPAND = 11;
        public const byte EBP_SPECIALGROUPHEAD = 12;
        /// <summary>
        /// Explorer bar header close states.
        /// </summary>
        public const byte HEADERCLOSEStateFiller0 = 0;
        public const byte EBHC_NORMAL = 1;
        public const byte EBHC_HOT = 2;
        public const byte EBHC_PRESSED = 3;
        /// <summary>
        /// Header pin states; the selected variants are the plain ones + 3, e.g. EBHP_SELECTEDHOT =
        /// 2 + 3 = 5.
        /// </summary>
        public const byte HEADERPINStateFiller0 = 0;
        public const byte EBHP_NORMAL = 1;
        public const byte EBHP_HOT = 2;
        public const byte EBHP_PRESSED = 3;
        public const byte EBHP_SELECTEDNORMAL = 4;
        public const byte EBHP_SELECTEDHOT = 5;
        public const byte EBHP_SELECTEDPRESSED = 6;
        /// <summary>
        /// States of the explorer bar menu and of the normal and special group expand and collapse
        /// parts, each with a normal, hot and pressed state.
        /// </summary>
        public const byte IEBARMENUStateFiller0 = 0;
        public const byte EBM_NORMAL = 1;
        public const byte EBM_HOT = 2;
        public const byte EBM_PRESSED = 3;
        public const byte NORMALGROUPCOLLAPSEStateFiller0 = 0;
        public const byte EBNGC_NORMAL = 1;
        public const byte EBNGC_HOT = 2;
        public const byte EBNGC_PRESSED = 3;
        public const byte NORMALGROUPEXPANDStateFiller0 = 0;
        public const byte EBNGE_NORMAL = 1;
        public const byte EBNGE_HOT = 2;
        public const byte EBNGE_PRESSED = 3;
        public const byte SPECIALGROUPCOLLAPSEStateFiller0 = 0;
        public const byte EBSGC_NORMAL = 1;
        public const byte EBSGC_HOT = 2;
        public const byte EBSGC_PRESSED = 3;
        public const byte SPECIALGROUPEXPANDStateFiller0 = 0;
        public const byte EBSGE_NORMAL = 1;
        public const byte EBSGE_HOT = 2;
        public const byte EBSGE_PRESSED = 3;
        /// <summary>
        /// Part ids of the menu band.
        /// </summary>
        public const byte MENUBANDPartFiller0 = 0;
        public const byte MDP_NEWAPPBUTTON = 1;
        public const byte MDP_SEPERATOR = 2;
        /// <summary>
        /// Menu band states, in the same 1..6 order as the toolbar states.
        /// </summary>
        public const byte MENUBANDStateFiller0 = 0;
        public const byte MDS_NORMAL = 1;
        public const byte MDS_HOT = 2;
        public const byte MDS_PRESSED = 3;
        public const byte MDS_DISABLED = 4;
        public const byte MDS_CHECKED = 5;
        public const byte MDS_HOTCHECKED = 6;
        /// <summary>
        /// Set on the first InitThemeLibrary call. While it is true, later calls skip the probe and
        /// return the recorded ThemeLibraryAvailable, even if that first probe failed.
        /// </summary>
        internal static bool ThemeLibraryChecked;
        /// <summary>
        /// Gate read by every wrapper below. The static constructor sets it to false and only
        /// InitThemeLibrary sets it to true.
        /// </summary>
        internal static bool ThemeLibraryAvailable;

        /// <summary>
        /// Private P/Invoke entry points, each reached through the public wrapper of the same name
        /// without the underscore. CharSet.Auto picks the wide or narrow form of the string
        /// arguments, and SetLastError=true keeps the Win32 error for Marshal.GetLastWin32Error.
        /// The int result here is the theme handle, which the later calls take as hTheme;
        /// pszClassList may name several classes separated by semicolons.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="OpenThemeData", CharSet=CharSet.Auto, SetLastError=true)]
        internal static extern int _OpenThemeData([Elrevia.Vcl.Windows.HWND] uint hwnd, string pszClassList);

        /// <summary>
        /// Releases a handle returned by OpenThemeData; each opened handle needs one close.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="CloseThemeData", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _CloseThemeData(int hTheme);

        /// <summary>
        /// iCharCount is the number of characters to draw, or -1 for the whole string. The
        /// rectangle is passed as a pointer to the struct.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="DrawThemeText", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _DrawThemeText(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, string pszText, int iCharCount, uint dwTextFlags, uint dwTextFlags2, [In] ref Elrevia.Vcl.Types.TRect pRect);

        /// <summary>
        /// Maps a part's outer rectangle to the inner area left for content.
        /// GetThemeBackgroundExtent below does the reverse, from content area to outer rectangle.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemeBackgroundContentRect", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _GetThemeBackgroundContentRect(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, [In] ref Elrevia.Vcl.Types.TRect pBoundingRect, out Elrevia.Vcl.Types.TRect pContentRect);

        /// <summary>
        /// Computes the outer rectangle that a background needs around a given content rectangle.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemeBackgroundExtent", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _GetThemeBackgroundExtent(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, [In] ref Elrevia.Vcl.Types.TRect pContentRect, out Elrevia.Vcl.Types.TRect pExtentRect);

        /// <summary>
        /// Two overloads share one entry point. This one always passes a clip rectangle; the IntPtr
        /// overload below lets a caller pass IntPtr.Zero for no clipping.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="DrawThemeBackground", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _DrawThemeBackground(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, [In] ref Elrevia.Vcl.Types.TRect pRect, [In] ref Elrevia.Vcl.Types.TRect pClipRect);

        /// <summary>
        /// Same native function with the clip rectangle as a raw pointer, so IntPtr.Zero can be
        /// passed.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="DrawThemeBackground", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _DrawThemeBackground(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, [In] ref Elrevia.Vcl.Types.TRect pRect, IntPtr pClipRect);

        /// <summary>
        /// Measures text as the theme would draw it, within pBoundingRect.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemeTextExtent", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _GetThemeTextExtent(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, string pszText, int iCharCount, uint dwTextFlags, [In] ref Elrevia.Vcl.Types.TRect pBoundingRect, out Elrevia.Vcl.Types.TRect pExtentRect);

        /// <summary>
        /// Fills a tagTEXTMETRIC for the font the given part and state would use.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemeTextMetrics", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _GetThemeTextMetrics(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, out Elrevia.Vcl.Windows.tagTEXTMETRIC ptm);

        /// <summary>
        /// Returns through pRegion a region handle for the shape of the background within pRect.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemeBackgroundRegion", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _GetThemeBackgroundRegion(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, [In] ref Elrevia.Vcl.Types.TRect pRect, [Elrevia.Vcl.Windows.HRGN] out uint pRegion);

        /// <summary>
        /// The rectangle overload passes prc by pointer; the IntPtr overload below allows
        /// IntPtr.Zero when no rectangle applies. eSize selects which size is asked for.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemePartSize", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _GetThemePartSize(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, [In] ref Elrevia.Vcl.Types.TRect prc, THEMESIZE eSize, out Elrevia.Vcl.Types.TSize psz);

        /// <summary>
        /// Same native function with prc as a raw pointer.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemePartSize", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _GetThemePartSize(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, IntPtr prc, THEMESIZE eSize, out Elrevia.Vcl.Types.TSize psz);

        /// <summary>
        /// dwOptions takes the HTTB_ bits above. ptTest is passed by value, and the result code
        /// comes back in the 16-bit pwHitTestCode.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="HitTestThemeBackground", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _HitTestThemeBackground(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, uint dwOptions, [In] ref Elrevia.Vcl.Types.TRect pRect, [Elrevia.Vcl.Windows.HRGN] uint hrgn, Elrevia.Vcl.Types.TPoint ptTest, out ushort pwHitTestCode);

        /// <summary>
        /// Draws image iImageIndex of the image list himl within pRect.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="DrawThemeIcon", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _DrawThemeIcon(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, [In] ref Elrevia.Vcl.Types.TRect pRect, int himl, int iImageIndex);

        /// <summary>
        /// Returns a 32-bit LongBool rather than an HRESULT, so there is no error code, only true
        /// or false.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="IsThemePartDefined", CharSet=CharSet.Auto, SetLastError=true)]
        internal static extern Elrevia.Delphi.System.LongBool _IsThemePartDefined(int hTheme, int iPartId, int iStateId);

        /// <summary>
        /// Also returns a LongBool; true means the background has transparent or alpha-blended
        /// pixels.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="IsThemeBackgroundPartiallyTransparent", CharSet=CharSet.Auto, SetLastError=true)]
        internal static extern Elrevia.Delphi.System.LongBool _IsThemeBackgroundPartiallyTransparent(int hTheme, int iPartId, int iStateId);

        /// <summary>
        /// Reads a colour property (the 3801..3823 range) into pColor as a packed uint.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemeColor", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _GetThemeColor(int hTheme, int iPartId, int iStateId, int iPropId, out uint pColor);

        /// <summary>
        /// Like GetThemeInt but takes an hdc, which allows the value to be scaled for that device.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemeMetric", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _GetThemeMetric(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, int iPropId, out int piVal);

        /// <summary>
        /// Writes the string into pszBuff. cchMaxBuffChars tells the library how many characters it
        /// may write, so it must not exceed the StringBuilder's capacity.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemeString", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _GetThemeString(int hTheme, int iPartId, int iStateId, int iPropId, StringBuilder pszBuff, int cchMaxBuffChars);

        /// <summary>
        /// Reads a boolean property into a 32-bit LongBool.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemeBool", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _GetThemeBool(int hTheme, int iPartId, int iStateId, int iPropId, out Elrevia.Delphi.System.LongBool pfVal);

        /// <summary>
        /// Reads an integer property.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemeInt", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _GetThemeInt(int hTheme, int iPartId, int iStateId, int iPropId, out int piVal);

        /// <summary>
        /// Reads an enum property as an int, to compare with the matching value set above.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemeEnumValue", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _GetThemeEnumValue(int hTheme, int iPartId, int iStateId, int iPropId, out int piVal);

        /// <summary>
        /// Reads a position property into a TPoint.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemePosition", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _GetThemePosition(int hTheme, int iPartId, int iStateId, int iPropId, out Elrevia.Vcl.Types.TPoint pPoint);

        /// <summary>
        /// Reads a font property into a tagLOGFONT; the hdc lets sizes match that device.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemeFont", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _GetThemeFont(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, int iPropId, out Elrevia.Vcl.Windows.tagLOGFONT pFont);

        /// <summary>
        /// Reads a rectangle property.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemeRect", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _GetThemeRect(int hTheme, int iPartId, int iStateId, int iPropId, out Elrevia.Vcl.Types.TRect pRect);

        /// <summary>
        /// The out overload returns the area left inside the edge; the IntPtr overload below lets a
        /// caller pass IntPtr.Zero when that area is not needed.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="DrawThemeEdge", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _DrawThemeEdge(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, [In] ref Elrevia.Vcl.Types.TRect pDestRect, uint uEdge, uint uFlags, out Elrevia.Vcl.Types.TRect pContentRect);

        /// <summary>
        /// Same native function with the content rectangle as a raw pointer.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="DrawThemeEdge", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _DrawThemeEdge(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, [In] ref Elrevia.Vcl.Types.TRect pDestRect, uint uEdge, uint uFlags, IntPtr pContentRect);

        /// <summary>
        /// Reads a margins property into _MARGINS. The IntPtr overload below allows IntPtr.Zero in
        /// place of the rectangle.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemeMargins", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _GetThemeMargins(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, int iPropId, [In] ref Elrevia.Vcl.Types.TRect prc, out _MARGINS pMargins);

        /// <summary>
        /// Same native function with prc as a raw pointer.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemeMargins", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _GetThemeMargins(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, int iPropId, IntPtr prc, out _MARGINS pMargins);

        /// <summary>
        /// Reads an integer-list property into an _INTLIST.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemeIntList", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _GetThemeIntList(int hTheme, int iPartId, int iStateId, int iPropId, out _INTLIST pIntList);

        /// <summary>
        /// Reports where a property's value comes from, as a PROPERTYORIGIN value.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemePropertyOrigin", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _GetThemePropertyOrigin(int hTheme, int iPartId, int iStateId, int iPropId, out PROPERTYORIGIN pOrigin);

        /// <summary>
        /// Takes two strings and no theme handle; its effect applies to the window hwnd.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="SetWindowTheme", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _SetWindowTheme([Elrevia.Vcl.Windows.HWND] uint hwnd, string pszSubAppName, string pszSubIdList);

        /// <summary>
        /// Writes a file name property into the buffer, with the same capacity rule as
        /// GetThemeString.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemeFilename", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _GetThemeFilename(int hTheme, int iPartId, int iStateId, int iPropId, StringBuilder pszThemeFileName, int cchMaxBuffChars);

        /// <summary>
        /// Returns the colour directly as a uint, with no HRESULT to check.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemeSysColor", CharSet=CharSet.Auto, SetLastError=true)]
        internal static extern uint _GetThemeSysColor(int hTheme, int iColorId);

        /// <summary>
        /// Returns a brush handle as a uint.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemeSysColorBrush", CharSet=CharSet.Auto, SetLastError=true)]
        [return: Elrevia.Vcl.Windows.HBRUSH]
        internal static extern uint _GetThemeSysColorBrush(int hTheme, int iColorId);

        /// <summary>
        /// Returns a system boolean directly as a LongBool.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemeSysBool", CharSet=CharSet.Auto, SetLastError=true)]
        internal static extern Elrevia.Delphi.System.LongBool _GetThemeSysBool(int hTheme, int iBoolId);

        /// <summary>
        /// Returns a system size directly as an int.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemeSysSize", CharSet=CharSet.Auto, SetLastError=true)]
        internal static extern int _GetThemeSysSize(int hTheme, int iSizeId);

        /// <summary>
        /// Reads a system font, e.g. TMT_CAPTIONFONT, into a tagLOGFONT.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemeSysFont", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _GetThemeSysFont(int hTheme, int iFontId, out Elrevia.Vcl.Windows.tagLOGFONT plf);

        /// <summary>
        /// Writes a system string into pszStringBuff, at most cchMaxStringChars characters.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemeSysString", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _GetThemeSysString(int hTheme, int iStringId, StringBuilder pszStringBuff, int cchMaxStringChars);

        /// <summary>
        /// Reads a system integer into piValue and reports success through the HRESULT.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemeSysInt", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _GetThemeSysInt(int hTheme, int iIntId, out int piValue);

        /// <summary>
        /// UseThemes calls this together with IsAppThemed.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="IsThemeActive", CharSet=CharSet.Auto, SetLastError=true)]
        internal static extern Elrevia.Delphi.System.LongBool _IsThemeActive();

        /// <summary>
        /// The second of the two checks UseThemes makes; it takes no arguments.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="IsAppThemed", CharSet=CharSet.Auto, SetLastError=true)]
        internal static extern Elrevia.Delphi.System.LongBool _IsAppThemed();

        /// <summary>
        /// Returns the theme handle of a window as an int.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetWindowTheme", CharSet=CharSet.Auto, SetLastError=true)]
        internal static extern int _GetWindowTheme([Elrevia.Vcl.Windows.HWND] uint hwnd);

        /// <summary>
        /// dwFlags takes the ETDT_ bits above.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="EnableThemeDialogTexture", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _EnableThemeDialogTexture([Elrevia.Vcl.Windows.HWND] uint hwnd, uint dwFlags);

        /// <summary>
        /// Reports through a LongBool whether the dialog texture is on for hwnd.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="IsThemeDialogTextureEnabled", CharSet=CharSet.Auto, SetLastError=true)]
        internal static extern Elrevia.Delphi.System.LongBool _IsThemeDialogTextureEnabled([Elrevia.Vcl.Windows.HWND] uint hwnd);

        /// <summary>
        /// Returns the STAP_ bits currently in force.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemeAppProperties", CharSet=CharSet.Auto, SetLastError=true)]
        internal static extern uint _GetThemeAppProperties();

        /// <summary>
        /// Returns nothing, so there is no result to check.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="SetThemeAppProperties", CharSet=CharSet.Auto, SetLastError=true)]
        internal static extern void _SetThemeAppProperties(uint dwFlags);

        /// <summary>
        /// Fills three buffers at once, each with its own size argument; each buffer's capacity
        /// must be at least its count.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetCurrentThemeName", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _GetCurrentThemeName(StringBuilder pszThemeFileName, int cchMaxNameChars, StringBuilder pszColorBuff, int cchMaxColorChars, StringBuilder pszSizeBuff, int cchMaxSizeChars);

        /// <summary>
        /// pszPropertyName takes one of the SZ_THDOCPROP_ strings above.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="GetThemeDocumentationProperty", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _GetThemeDocumentationProperty(string pszThemeName, string pszPropertyName, StringBuilder pszValueBuff, int cchMaxValChars);

        /// <summary>
        /// Paints the part of the parent window behind hwnd into hdc. The IntPtr overload below
        /// allows IntPtr.Zero in place of a rectangle.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="DrawThemeParentBackground", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _DrawThemeParentBackground([Elrevia.Vcl.Windows.HWND] uint hwnd, [Elrevia.Vcl.Windows.HDC] uint hdc, [In] ref Elrevia.Vcl.Types.TRect prc);

        /// <summary>
        /// Same native function with prc as a raw pointer.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint="DrawThemeParentBackground", CharSet=CharSet.Auto, SetLastError=true)]
        [return: HRESULT]
        internal static extern int _DrawThemeParentBackground([Elrevia.Vcl.Windows.HWND] uint hwnd, [Elrevia.Vcl.Windows.HDC] uint hdc, IntPtr prc);

        /// <summary>
        /// Runs once before the first use of a static method or field.
        /// </summary>
        static Unit() {
            // Both flags start false, so every wrapper stays on its fallback branch until
            // InitThemeLibrary runs.
            UxTheme.Unit.ThemeLibraryChecked = false;
            UxTheme.Unit.ThemeLibraryAvailable = false;
            // RunClassConstructor makes each named unit's static constructor run now, if it has
            // not already, so those units are set up before this one finishes.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.CommCtrl.Unit).TypeHandle);
            // Called last, after the units this one depends on have been set up.
            InitializeUnit();
        }

        /// <summary>
        /// Unlike the HRESULT wrappers, this returns a theme handle. When the library is
        /// unavailable it returns the same fixed value -2147467263 that the others use as their
        /// failure code.
        /// </summary>
        public static int OpenThemeData([Elrevia.Vcl.Windows.HWND] uint hwnd, string pszClassList) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _OpenThemeData(hwnd, pszClassList); else return -2147467263;
        }

        /// <summary>
        /// When unavailable, returns -2147467263. It is negative, so any check that treats HRESULT
        /// values below 0 as failure sees it as failed. The other HRESULT wrappers use the same
        /// value.
        /// </summary>
        [return: HRESULT]
        public static int CloseThemeData(int hTheme) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _CloseThemeData(hTheme); else return -2147467263;
        }

        /// <summary>
        /// pRect arrives as a copy because it is passed by value. The wrapper passes that copy by
        /// ref, so the caller's rectangle is not changed.
        /// </summary>
        [return: HRESULT]
        public static int DrawThemeText(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, string pszText, int iCharCount, uint dwTextFlags, uint dwTextFlags2, [In] Elrevia.Vcl.Types.TRect pRect) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _DrawThemeText(hTheme, hdc, iPartId, iStateId, pszText, iCharCount, dwTextFlags, dwTextFlags2, ref pRect); else return -2147467263;
        }

        /// <summary>
        /// When unavailable, pContentRect is set to a zeroed rectangle before returning the failure
        /// code, which satisfies C# definite assignment for the out parameter.
        /// </summary>
        [return: HRESULT]
        public static int GetThemeBackgroundContentRect(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, [In] Elrevia.Vcl.Types.TRect pBoundingRect, out Elrevia.Vcl.Types.TRect pContentRect) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemeBackgroundContentRect(hTheme, hdc, iPartId, iStateId, ref pBoundingRect, out pContentRect); else { pContentRect = default(Elrevia.Vcl.Types.TRect); return -2147467263; }
        }

        /// <summary>
        /// Same pattern as GetThemeBackgroundContentRect: the output rectangle is zeroed when the
        /// library is unavailable.
        /// </summary>
        [return: HRESULT]
        public static int GetThemeBackgroundExtent(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, [In] Elrevia.Vcl.Types.TRect pContentRect, out Elrevia.Vcl.Types.TRect pExtentRect) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemeBackgroundExtent(hTheme, hdc, iPartId, iStateId, ref pContentRect, out pExtentRect); else { pExtentRect = default(Elrevia.Vcl.Types.TRect); return -2147467263; }
        }

        /// <summary>
        /// Both rectangles are copies; the caller's structs are never passed to native code
        /// directly.
        /// </summary>
        [return: HRESULT]
        public static int DrawThemeBackground(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, [In] Elrevia.Vcl.Types.TRect pRect, [In] Elrevia.Vcl.Types.TRect pClipRect) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _DrawThemeBackground(hTheme, hdc, iPartId, iStateId, ref pRect, ref pClipRect); else return -2147467263;
        }

        /// <summary>
        /// Pass IntPtr.Zero as pClipRect to draw without a clip rectangle.
        /// </summary>
        [return: HRESULT]
        public static int DrawThemeBackground(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, [In] Elrevia.Vcl.Types.TRect pRect, IntPtr pClipRect) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _DrawThemeBackground(hTheme, hdc, iPartId, iStateId, ref pRect, pClipRect); else return -2147467263;
        }

        /// <summary>
        /// On the fallback branch pExtentRect is all zeros, so a caller must check the result
        /// before using the size.
        /// </summary>
        [return: HRESULT]
        public static int GetThemeTextExtent(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, string pszText, int iCharCount, uint dwTextFlags, [In] Elrevia.Vcl.Types.TRect pBoundingRect, out Elrevia.Vcl.Types.TRect pExtentRect) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemeTextExtent(hTheme, hdc, iPartId, iStateId, pszText, iCharCount, dwTextFlags, ref pBoundingRect, out pExtentRect); else { pExtentRect = default(Elrevia.Vcl.Types.TRect); return -2147467263; }
        }

        /// <summary>
        /// When unavailable, ptm is returned zeroed along with the failure code.
        /// </summary>
        [return: HRESULT]
        public static int GetThemeTextMetrics(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, out Elrevia.Vcl.Windows.tagTEXTMETRIC ptm) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemeTextMetrics(hTheme, hdc, iPartId, iStateId, out ptm); else { ptm = default(Elrevia.Vcl.Windows.tagTEXTMETRIC); return -2147467263; }
        }

        /// <summary>
        /// When unavailable, pRegion is 0, so no region handle comes back.
        /// </summary>
        [return: HRESULT]
        public static int GetThemeBackgroundRegion(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, [In] Elrevia.Vcl.Types.TRect pRect, [Elrevia.Vcl.Windows.HRGN] out uint pRegion) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemeBackgroundRegion(hTheme, hdc, iPartId, iStateId, ref pRect, out pRegion); else { pRegion = default(uint); return -2147467263; }
        }

        /// <summary>
        /// Both overloads zero psz on the fallback branch.
        /// </summary>
        [return: HRESULT]
        public static int GetThemePartSize(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, [In] Elrevia.Vcl.Types.TRect prc, THEMESIZE eSize, out Elrevia.Vcl.Types.TSize psz) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemePartSize(hTheme, hdc, iPartId, iStateId, ref prc, eSize, out psz); else { psz = default(Elrevia.Vcl.Types.TSize); return -2147467263; }
        }

        /// <summary>
        /// Takes prc as a raw pointer so IntPtr.Zero can be passed.
        /// </summary>
        [return: HRESULT]
        public static int GetThemePartSize(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, IntPtr prc, THEMESIZE eSize, out Elrevia.Vcl.Types.TSize psz) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemePartSize(hTheme, hdc, iPartId, iStateId, prc, eSize, out psz); else { psz = default(Elrevia.Vcl.Types.TSize); return -2147467263; }
        }

        /// <summary>
        /// When unavailable, pwHitTestCode is 0 and the result is the failure code.
        /// </summary>
        [return: HRESULT]
        public static int HitTestThemeBackground(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, uint dwOptions, [In] Elrevia.Vcl.Types.TRect pRect, [Elrevia.Vcl.Windows.HRGN] uint hrgn, Elrevia.Vcl.Types.TPoint ptTest, out ushort pwHitTestCode) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _HitTestThemeBackground(hTheme, hdc, iPartId, iStateId, dwOptions, ref pRect, hrgn, ptTest, out pwHitTestCode); else { pwHitTestCode = default(ushort); return -2147467263; }
        }

        /// <summary>
        /// Draws nothing and returns the failure code when the library is unavailable.
        /// </summary>
        [return: HRESULT]
        public static int DrawThemeIcon(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, [In] Elrevia.Vcl.Types.TRect pRect, int himl, int iImageIndex) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _DrawThemeIcon(hTheme, hdc, iPartId, iStateId, ref pRect, himl, iImageIndex); else return -2147467263;
        }

        /// <summary>
        /// The fallback casts 0 to LongBool, which reads as false, so a missing library reports the
        /// part as undefined.
        /// </summary>
        public static Elrevia.Delphi.System.LongBool IsThemePartDefined(int hTheme, int iPartId, int iStateId) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _IsThemePartDefined(hTheme, iPartId, iStateId); else return (Elrevia.Delphi.System.LongBool)0;
        }

        /// <summary>
        /// Falls back to a false LongBool when the library is unavailable.
        /// </summary>
        public static Elrevia.Delphi.System.LongBool IsThemeBackgroundPartiallyTransparent(int hTheme, int iPartId, int iStateId) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _IsThemeBackgroundPartiallyTransparent(hTheme, iPartId, iStateId); else return (Elrevia.Delphi.System.LongBool)0;
        }

        /// <summary>
        /// When unavailable, pColor is 0, so the returned code is the only sign that no colour was
        /// read.
        /// </summary>
        [return: HRESULT]
        public static int GetThemeColor(int hTheme, int iPartId, int iStateId, int iPropId, out uint pColor) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemeColor(hTheme, iPartId, iStateId, iPropId, out pColor); else { pColor = default(uint); return -2147467263; }
        }

        /// <summary>
        /// On the fallback branch piVal is 0.
        /// </summary>
        [return: HRESULT]
        public static int GetThemeMetric(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, int iPropId, out int piVal) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemeMetric(hTheme, hdc, iPartId, iStateId, iPropId, out piVal); else { piVal = default(int); return -2147467263; }
        }

        /// <summary>
        /// The buffer is left untouched on the fallback branch; check the result before reading it.
        /// </summary>
        [return: HRESULT]
        public static int GetThemeString(int hTheme, int iPartId, int iStateId, int iPropId, StringBuilder pszBuff, int cchMaxBuffChars) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemeString(hTheme, iPartId, iStateId, iPropId, pszBuff, cchMaxBuffChars); else return -2147467263;
        }

        /// <summary>
        /// On the fallback branch pfVal is the default LongBool (false).
        /// </summary>
        [return: HRESULT]
        public static int GetThemeBool(int hTheme, int iPartId, int iStateId, int iPropId, out Elrevia.Delphi.System.LongBool pfVal) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemeBool(hTheme, iPartId, iStateId, iPropId, out pfVal); else { pfVal = default(Elrevia.Delphi.System.LongBool); return -2147467263; }
        }

        /// <summary>
        /// On the fallback branch piVal is 0.
        /// </summary>
        [return: HRESULT]
        public static int GetThemeInt(int hTheme, int iPartId, int iStateId, int iPropId, out int piVal) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemeInt(hTheme, iPartId, iStateId, iPropId, out piVal); else { piVal = default(int); return -2147467263; }
        }

        /// <summary>
        /// On the fallback branch piVal is 0, which equals the first value of most enum sets above,
        /// e.g. BT_IMAGEFILE or FT_SOLID, so check the result first.
        /// </summary>
        [return: HRESULT]
        public static int GetThemeEnumValue(int hTheme, int iPartId, int iStateId, int iPropId, out int piVal) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemeEnumValue(hTheme, iPartId, iStateId, iPropId, out piVal); else { piVal = default(int); return -2147467263; }
        }

        /// <summary>
        /// On the fallback branch pPoint is (0, 0).
        /// </summary>
        [return: HRESULT]
        public static int GetThemePosition(int hTheme, int iPartId, int iStateId, int iPropId, out Elrevia.Vcl.Types.TPoint pPoint) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemePosition(hTheme, iPartId, iStateId, iPropId, out pPoint); else { pPoint = default(Elrevia.Vcl.Types.TPoint); return -2147467263; }
        }

        /// <summary>
        /// On the fallback branch pFont is an all-zero tagLOGFONT.
        /// </summary>
        [return: HRESULT]
        public static int GetThemeFont(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, int iPropId, out Elrevia.Vcl.Windows.tagLOGFONT pFont) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemeFont(hTheme, hdc, iPartId, iStateId, iPropId, out pFont); else { pFont = default(Elrevia.Vcl.Windows.tagLOGFONT); return -2147467263; }
        }

        /// <summary>
        /// On the fallback branch pRect is all zeros.
        /// </summary>
        [return: HRESULT]
        public static int GetThemeRect(int hTheme, int iPartId, int iStateId, int iPropId, out Elrevia.Vcl.Types.TRect pRect) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemeRect(hTheme, iPartId, iStateId, iPropId, out pRect); else { pRect = default(Elrevia.Vcl.Types.TRect); return -2147467263; }
        }

        /// <summary>
        /// On the fallback branch no edge is drawn and pContentRect is zeroed.
        /// </summary>
        [return: HRESULT]
        public static int DrawThemeEdge(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, [In] Elrevia.Vcl.Types.TRect pDestRect, uint uEdge, uint uFlags, out Elrevia.Vcl.Types.TRect pContentRect) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _DrawThemeEdge(hTheme, hdc, iPartId, iStateId, ref pDestRect, uEdge, uFlags, out pContentRect); else { pContentRect = default(Elrevia.Vcl.Types.TRect); return -2147467263; }
        }

        /// <summary>
        /// Takes pContentRect as a raw pointer, so IntPtr.Zero can be passed.
        /// </summary>
        [return: HRESULT]
        public static int DrawThemeEdge(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, [In] Elrevia.Vcl.Types.TRect pDestRect, uint uEdge, uint uFlags, IntPtr pContentRect) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _DrawThemeEdge(hTheme, hdc, iPartId, iStateId, ref pDestRect, uEdge, uFlags, pContentRect); else return -2147467263;
        }

        /// <summary>
        /// Both GetThemeMargins overloads zero pMargins on the fallback branch.
        /// </summary>
        [return: HRESULT]
        public static int GetThemeMargins(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, int iPropId, [In] Elrevia.Vcl.Types.TRect prc, out _MARGINS pMargins) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemeMargins(hTheme, hdc, iPartId, iStateId, iPropId, ref prc, out pMargins); else { pMargins = default(_MARGINS); return -2147467263; }
        }

        /// <summary>
        /// Takes prc as a raw pointer, so IntPtr.Zero can be passed.
        /// </summary>
        [return: HRESULT]
        public static int GetThemeMargins(int hTheme, [Elrevia.Vcl.Windows.HDC] uint hdc, int iPartId, int iStateId, int iPropId, IntPtr prc, out _MARGINS pMargins) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemeMargins(hTheme, hdc, iPartId, iStateId, iPropId, prc, out pMargins); else { pMargins = default(_MARGINS); return -2147467263; }
        }

        /// <summary>
        /// On the fallback branch pIntList is a default _INTLIST.
        /// </summary>
        [return: HRESULT]
        public static int GetThemeIntList(int hTheme, int iPartId, int iStateId, int iPropId, out _INTLIST pIntList) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemeIntList(hTheme, iPartId, iStateId, iPropId, out pIntList); else { pIntList = default(_INTLIST); return -2147467263; }
        }

        /// <summary>
        /// On the fallback branch pOrigin is the default PROPERTYORIGIN value.
        /// </summary>
        [return: HRESULT]
        public static int GetThemePropertyOrigin(int hTheme, int iPartId, int iStateId, int iPropId, out PROPERTYORIGIN pOrigin) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemePropertyOrigin(hTheme, iPartId, iStateId, iPropId, out pOrigin); else { pOrigin = default(PROPERTYORIGIN); return -2147467263; }
        }

        /// <summary>
        /// Changes nothing and returns the failure code when the library is unavailable.
        /// </summary>
        [return: HRESULT]
        public static int SetWindowTheme([Elrevia.Vcl.Windows.HWND] uint hwnd, string pszSubAppName, string pszSubIdList) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _SetWindowTheme(hwnd, pszSubAppName, pszSubIdList); else return -2147467263;
        }

        /// <summary>
        /// The buffer is left untouched on the fallback branch.
        /// </summary>
        [return: HRESULT]
        public static int GetThemeFilename(int hTheme, int iPartId, int iStateId, int iPropId, StringBuilder pszThemeFileName, int cchMaxBuffChars) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemeFilename(hTheme, iPartId, iStateId, iPropId, pszThemeFileName, cchMaxBuffChars); else return -2147467263;
        }

        /// <summary>
        /// Returns 0 when unavailable; that is also a valid colour value, so the result alone
        /// cannot tell the two cases apart.
        /// </summary>
        public static uint GetThemeSysColor(int hTheme, int iColorId) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemeSysColor(hTheme, iColorId); else return 0;
        }

        /// <summary>
        /// Returns a zero handle when the library is unavailable.
        /// </summary>
        [return: Elrevia.Vcl.Windows.HBRUSH]
        public static uint GetThemeSysColorBrush(int hTheme, int iColorId) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemeSysColorBrush(hTheme, iColorId); else return 0;
        }

        /// <summary>
        /// Falls back to a false LongBool.
        /// </summary>
        public static Elrevia.Delphi.System.LongBool GetThemeSysBool(int hTheme, int iBoolId) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemeSysBool(hTheme, iBoolId); else return (Elrevia.Delphi.System.LongBool)0;
        }

        /// <summary>
        /// When unavailable, returns -2147467263 in the place of a size.
        /// </summary>
        public static int GetThemeSysSize(int hTheme, int iSizeId) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemeSysSize(hTheme, iSizeId); else return -2147467263;
        }

        /// <summary>
        /// On the fallback branch plf is zeroed.
        /// </summary>
        [return: HRESULT]
        public static int GetThemeSysFont(int hTheme, int iFontId, out Elrevia.Vcl.Windows.tagLOGFONT plf) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemeSysFont(hTheme, iFontId, out plf); else { plf = default(Elrevia.Vcl.Windows.tagLOGFONT); return -2147467263; }
        }

        /// <summary>
        /// The buffer is left untouched on the fallback branch.
        /// </summary>
        [return: HRESULT]
        public static int GetThemeSysString(int hTheme, int iStringId, StringBuilder pszStringBuff, int cchMaxStringChars) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemeSysString(hTheme, iStringId, pszStringBuff, cchMaxStringChars); else return -2147467263;
        }

        /// <summary>
        /// On the fallback branch piValue is 0.
        /// </summary>
        [return: HRESULT]
        public static int GetThemeSysInt(int hTheme, int iIntId, out int piValue) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemeSysInt(hTheme, iIntId, out piValue); else { piValue = default(int); return -2147467263; }
        }

        /// <summary>
        /// Returns a false LongBool when unavailable, which makes UseThemes report false.
        /// </summary>
        public static Elrevia.Delphi.System.LongBool IsThemeActive() {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _IsThemeActive(); else return (Elrevia.Delphi.System.LongBool)0;
        }

        /// <summary>
        /// Same false fallback as IsThemeActive.
        /// </summary>
        public static Elrevia.Delphi.System.LongBool IsAppThemed() {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _IsAppThemed(); else return (Elrevia.Delphi.System.LongBool)0;
        }

        /// <summary>
        /// When unavailable, returns -2147467263 in the place of a theme handle, as OpenThemeData
        /// does.
        /// </summary>
        public static int GetWindowTheme([Elrevia.Vcl.Windows.HWND] uint hwnd) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetWindowTheme(hwnd); else return -2147467263;
        }

        /// <summary>
        /// Returns the failure code without changing the window when unavailable.
        /// </summary>
        [return: HRESULT]
        public static int EnableThemeDialogTexture([Elrevia.Vcl.Windows.HWND] uint hwnd, uint dwFlags) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _EnableThemeDialogTexture(hwnd, dwFlags); else return -2147467263;
        }

        /// <summary>
        /// Falls back to a false LongBool.
        /// </summary>
        public static Elrevia.Delphi.System.LongBool IsThemeDialogTextureEnabled([Elrevia.Vcl.Windows.HWND] uint hwnd) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _IsThemeDialogTextureEnabled(hwnd); else return (Elrevia.Delphi.System.LongBool)0;
        }

        /// <summary>
        /// Returns 2147500033 when unavailable; as a uint this is the same 32 bits as the int
        /// -2147467263 used by the other wrappers.
        /// </summary>
        public static uint GetThemeAppProperties() {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemeAppProperties(); else return 2147500033;
        }

        /// <summary>
        /// Does nothing at all when the library is unavailable.
        /// </summary>
        public static void SetThemeAppProperties(uint dwFlags) {
            if (UxTheme.Unit.ThemeLibraryAvailable) _SetThemeAppProperties(dwFlags);
        }

        /// <summary>
        /// All three buffers are left untouched on the fallback branch.
        /// </summary>
        [return: HRESULT]
        public static int GetCurrentThemeName(StringBuilder pszThemeFileName, int cchMaxNameChars, StringBuilder pszColorBuff, int cchMaxColorChars, StringBuilder pszSizeBuff, int cchMaxSizeChars) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetCurrentThemeName(pszThemeFileName, cchMaxNameChars, pszColorBuff, cchMaxColorChars, pszSizeBuff, cchMaxSizeChars); else return -2147467263;
        }

        /// <summary>
        /// The buffer is left untouched on the fallback branch.
        /// </summary>
        [return: HRESULT]
        public static int GetThemeDocumentationProperty(string pszThemeName, string pszPropertyName, StringBuilder pszValueBuff, int cchMaxValChars) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _GetThemeDocumentationProperty(pszThemeName, pszPropertyName, pszValueBuff, cchMaxValChars); else return -2147467263;
        }

        /// <summary>
        /// Works on a copy of prc, like the other rectangle wrappers.
        /// </summary>
        [return: HRESULT]
        public static int DrawThemeParentBackground([Elrevia.Vcl.Windows.HWND] uint hwnd, [Elrevia.Vcl.Windows.HDC] uint hdc, [In] Elrevia.Vcl.Types.TRect prc) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _DrawThemeParentBackground(hwnd, hdc, ref prc); else return -2147467263;
        }

        /// <summary>
        /// Takes prc as a raw pointer, so IntPtr.Zero can be passed.
        /// </summary>
        [return: HRESULT]
        public static int DrawThemeParentBackground([Elrevia.Vcl.Windows.HWND] uint hwnd, [Elrevia.Vcl.Windows.HDC] uint hdc, IntPtr prc) {
            if (UxTheme.Unit.ThemeLibraryAvailable) return _DrawThemeParentBackground(hwnd, hdc, prc); else return -2147467263;
        }

        /// <summary>
        /// Has an empty body. It leaves both flags as they are, so it neither turns the wrappers
        /// off nor makes InitThemeLibrary probe again.
        /// </summary>
        public static void FreeThemeLibrary() {
        }

        /// <summary>
        /// Probes for uxtheme.dll on the first call and records the answer. Every later call
        /// returns that recorded ThemeLibraryAvailable without probing, so a failed first probe is
        /// never retried.
        /// </summary>
        public static bool InitThemeLibrary() {
            if (!UxTheme.Unit.ThemeLibraryChecked) {
                // Set before loading, so even if LoadLibrary throws, no later call repeats the
                // probe; the exception still leaves the method after the finally block.
                UxTheme.Unit.ThemeLibraryChecked = true;
                // Starts at 0 so the finally block has a value to pass even when LoadLibrary
                // throws before assigning it.
                int libraryHandle = 0;
                try {
                    libraryHandle = Elrevia.Vcl.Windows.Unit.LoadLibrary("uxtheme.dll");
                    // A nonzero handle means the library loaded, e.g. handle 0 leaves the flag
                    // false and every wrapper on its fallback branch.
                    UxTheme.Unit.ThemeLibraryAvailable = libraryHandle != 0;
                } finally {
                    // The handle serves only for this probe and is released straight away; the
                    // DllImport calls load the library through the runtime on their own.
                    Elrevia.Vcl.Windows.Unit.FreeLibrary(libraryHandle);
                }
            }
            return UxTheme.Unit.ThemeLibraryAvailable;
        }

        /// <summary>
        /// Does not call InitThemeLibrary itself, so it returns false until that has run. It is
        /// true only when the library is available, the application is themed and a theme is
        /// active.
        /// </summary>
        public static bool UseThemes() {
            if (UxTheme.Unit.ThemeLibraryAvailable) {
                int themed;
                // The || stops at the first zero, e.g. if IsAppThemed returns 0, IsThemeActive is
                // not called and themed becomes 0, so the method returns false.
                if ((int)UxTheme.Unit.IsAppThemed() == 0 || (int)UxTheme.Unit.IsThemeActive() == 0) themed = 0; else themed = 1;
                return themed != 0;
            } else return false;
        }

        /// <summary>
        /// Called as the last step of the static constructor; its body is empty.
        /// </summary>
        public static void InitializeUnit() {
        }
    }
}
