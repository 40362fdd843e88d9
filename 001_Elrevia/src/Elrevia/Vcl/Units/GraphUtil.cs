/*
 * Converts colors between packed RGB and a 0–240 hue/luminance/saturation scale. It derives
 * highlight and shadow shades, draws small arrow, chevron and check glyphs on a canvas, fills
 * gradients, resamples 24-bit bitmaps, and maps colors to and from "#RRGGBB" strings and a table
 * of named web colors. Packed colors hold red in the low byte, green in the next byte and blue in
 * the third. ColorRGBToHLS and ColorHLSToRGB are the core pair: ColorAdjustLuma,
 * GetHighLightColor, GetShadowColor and the HLS sort keys in CompareColors all go through them.
 * Several methods keep a one-entry, per-thread cache of their last input and result, and the
 * static constructor builds the lookup tables before any member is used.
 */
using Elrevia.Delphi.Units;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Units
{
    public partial class GraphUtil
    {
        /// <summary>
        /// Equals the length of WebNamedColors; RGBToWebColorName and WebColorNameToColor loop with
        /// the literal 138, so the table, this constant and those loops must change together.
        /// </summary>
        public const byte WebNamedColorsCount = 138;

        /// <summary>
        /// Each Value is packed the same way the rest of the class packs colors, red in the low
        /// byte, and is compared as a whole int. Each Name keeps its "clWeb" prefix, and
        /// WebColorNameToColor matches against that full text. Lookups scan from the start and stop
        /// at the first hit, so order decides which entry wins if two share a value or name.
        /// </summary>
        public static readonly TIdentMapEntry[] WebNamedColors = new TIdentMapEntry[138]
        {
            new TIdentMapEntry
            {
                Value = 16448255,
                Name = "clWebSnow"
            },
            new TIdentMapEntry
            {
                Value = 15792895,
                Name = "clWebFloralWhite"
            },
            new TIdentMapEntry
            {
                Value = 16118015,
                Name = "clWebLavenderBlush"
            },
            new TIdentMapEntry
            {
                Value = 15136253,
                Name = "clWebOldLace"
            },
            new TIdentMapEntry
            {
                Value = 15794175,
                Name = "clWebIvory"
            },
            new TIdentMapEntry
            {
                Value = 14481663,
                Name = "clWebCornSilk"
            },
            new TIdentMapEntry
            {
                Value = 14480885,
                Name = "clWebBeige"
            },
            new TIdentMapEntry
            {
                Value = 14150650,
                Name = "clWebAntiqueWhite"
            },
            new TIdentMapEntry
            {
                Value = 11788021,
                Name = "clWebWheat"
            },
            new TIdentMapEntry
            {
                Value = 16775408,
                Name = "clWebAliceBlue"
            },
            new TIdentMapEntry
            {
                Value = 16775416,
                Name = "clWebGhostWhite"
            },
            new TIdentMapEntry
            {
                Value = 16443110,
                Name = "clWebLavender"
            },
            new TIdentMapEntry
            {
                Value = 15660543,
                Name = "clWebSeashell"
            },
            new TIdentMapEntry
            {
                Value = 14745599,
                Name = "clWebLightYellow"
            },
            new TIdentMapEntry
            {
                Value = 14020607,
                Name = "clWebPapayaWhip"
            },
            new TIdentMapEntry
            {
                Value = 11394815,
                Name = "clWebNavajoWhite"
            },
            new TIdentMapEntry
            {
                Value = 11920639,
                Name = "clWebMoccasin"
            },
            new TIdentMapEntry
            {
                Value = 8894686,
                Name = "clWebBurlywood"
            },
            new TIdentMapEntry
            {
                Value = 16777200,
                Name = "clWebAzure"
            },
            new TIdentMapEntry
            {
                Value = 16449525,
                Name = "clWebMintcream"
            },
            new TIdentMapEntry
            {
                Value = 15794160,
                Name = "clWebHoneydew"
            },
            new TIdentMapEntry
            {
                Value = 15134970,
                Name = "clWebLinen"
            },
            new TIdentMapEntry
            {
                Value = 13499135,
                Name = "clWebLemonChiffon"
            },
            new TIdentMapEntry
            {
                Value = 13495295,
                Name = "clWebBlanchedAlmond"
            },
            new TIdentMapEntry
            {
                Value = 12903679,
                Name = "clWebBisque"
            },
            new TIdentMapEntry
            {
                Value = 12180223,
                Name = "clWebPeachPuff"
            },
            new TIdentMapEntry
            {
                Value = 9221330,
                Name = "clWebTan"
            },
            new TIdentMapEntry
            {
                Value = 65535,
                Name = "clWebYellow"
            },
            new TIdentMapEntry
            {
                Value = 36095,
                Name = "clWebDarkOrange"
            },
            new TIdentMapEntry
            {
                Value = 255,
                Name = "clWebRed"
            },
            new TIdentMapEntry
            {
                Value = 139,
                Name = "clWebDarkRed"
            },
            new TIdentMapEntry
            {
                Value = 128,
                Name = "clWebMaroon"
            },
            new TIdentMapEntry
            {
                Value = 6053069,
                Name = "clWebIndianRed"
            },
            new TIdentMapEntry
            {
                Value = 7504122,
                Name = "clWebSalmon"
            },
            new TIdentMapEntry
            {
                Value = 5275647,
                Name = "clWebCoral"
            },
            new TIdentMapEntry
            {
                Value = 55295,
                Name = "clWebGold"
            },
            new TIdentMapEntry
            {
                Value = 4678655,
                Name = "clWebTomato"
            },
            new TIdentMapEntry
            {
                Value = 3937500,
                Name = "clWebCrimson"
            },
            new TIdentMapEntry
            {
                Value = 2763429,
                Name = "clWebBrown"
            },
            new TIdentMapEntry
            {
                Value = 1993170,
                Name = "clWebChocolate"
            },
            new TIdentMapEntry
            {
                Value = 6333684,
                Name = "clWebSandyBrown"
            },
            new TIdentMapEntry
            {
                Value = 8036607,
                Name = "clWebLightSalmon"
            },
            new TIdentMapEntry
            {
                Value = 8421616,
                Name = "clWebLightCoral"
            },
            new TIdentMapEntry
            {
                Value = 42495,
                Name = "clWebOrange"
            },
            new TIdentMapEntry
            {
                Value = 17919,
                Name = "clWebOrangeRed"
            },
            new TIdentMapEntry
            {
                Value = 2237106,
                Name = "clWebFirebrick"
            },
            new TIdentMapEntry
            {
                Value = 1262987,
                Name = "clWebSaddleBrown"
            },
            new TIdentMapEntry
            {
                Value = 2970272,
                Name = "clWebSienna"
            },
            new TIdentMapEntry
            {
                Value = 4163021,
                Name = "clWebPeru"
            },
            new TIdentMapEntry
            {
                Value = 8034025,
                Name = "clWebDarkSalmon"
            },
            new TIdentMapEntry
            {
                Value = 9408444,
                Name = "clWebRosyBrown"
            },
            new TIdentMapEntry
            {
                Value = 11200750,
                Name = "clWebPaleGoldenrod"
            },
            new TIdentMapEntry
            {
                Value = 13826810,
                Name = "clWebLightGoldenrodYellow"
            },
            new TIdentMapEntry
            {
                Value = 32896,
                Name = "clWebOlive"
            },
            new TIdentMapEntry
            {
                Value = 2263842,
                Name = "clWebForestGreen"
            },
            new TIdentMapEntry
            {
                Value = 3145645,
                Name = "clWebGreenYellow"
            },
            new TIdentMapEntry
            {
                Value = 65407,
                Name = "clWebChartreuse"
            },
            new TIdentMapEntry
            {
                Value = 9498256,
                Name = "clWebLightGreen"
            },
            new TIdentMapEntry
            {
                Value = 13959039,
                Name = "clWebAquamarine"
            },
            new TIdentMapEntry
            {
                Value = 5737262,
                Name = "clWebSeaGreen"
            },
            new TIdentMapEntry
            {
                Value = 2139610,
                Name = "clWebGoldenRod"
            },
            new TIdentMapEntry
            {
                Value = 9234160,
                Name = "clWebKhaki"
            },
            new TIdentMapEntry
            {
                Value = 2330219,
                Name = "clWebOliveDrab"
            },
            new TIdentMapEntry
            {
                Value = 32768,
                Name = "clWebGreen"
            },
            new TIdentMapEntry
            {
                Value = 3329434,
                Name = "clWebYellowGreen"
            },
            new TIdentMapEntry
            {
                Value = 64636,
                Name = "clWebLawnGreen"
            },
            new TIdentMapEntry
            {
                Value = 10025880,
                Name = "clWebPaleGreen"
            },
            new TIdentMapEntry
            {
                Value = 11193702,
                Name = "clWebMediumAquamarine"
            },
            new TIdentMapEntry
            {
                Value = 7451452,
                Name = "clWebMediumSeaGreen"
            },
            new TIdentMapEntry
            {
                Value = 755384,
                Name = "clWebDarkGoldenRod"
            },
            new TIdentMapEntry
            {
                Value = 7059389,
                Name = "clWebDarkKhaki"
            },
            new TIdentMapEntry
            {
                Value = 3107669,
                Name = "clWebDarkOliveGreen"
            },
            new TIdentMapEntry
            {
                Value = 25600,
                Name = "clWebDarkgreen"
            },
            new TIdentMapEntry
            {
                Value = 3329330,
                Name = "clWebLimeGreen"
            },
            new TIdentMapEntry
            {
                Value = 65280,
                Name = "clWebLime"
            },
            new TIdentMapEntry
            {
                Value = 8388352,
                Name = "clWebSpringGreen"
            },
            new TIdentMapEntry
            {
                Value = 10156544,
                Name = "clWebMediumSpringGreen"
            },
            new TIdentMapEntry
            {
                Value = 9419919,
                Name = "clWebDarkSeaGreen"
            },
            new TIdentMapEntry
            {
                Value = 11186720,
                Name = "clWebLightSeaGreen"
            },
            new TIdentMapEntry
            {
                Value = 15658671,
                Name = "clWebPaleTurquoise"
            },
            new TIdentMapEntry
            {
                Value = 16777184,
                Name = "clWebLightCyan"
            },
            new TIdentMapEntry
            {
                Value = 15128749,
                Name = "clWebLightBlue"
            },
            new TIdentMapEntry
            {
                Value = 16436871,
                Name = "clWebLightSkyBlue"
            },
            new TIdentMapEntry
            {
                Value = 15570276,
                Name = "clWebCornFlowerBlue"
            },
            new TIdentMapEntry
            {
                Value = 9109504,
                Name = "clWebDarkBlue"
            },
            new TIdentMapEntry
            {
                Value = 8519755,
                Name = "clWebIndigo"
            },
            new TIdentMapEntry
            {
                Value = 13422920,
                Name = "clWebMediumTurquoise"
            },
            new TIdentMapEntry
            {
                Value = 13688896,
                Name = "clWebTurquoise"
            },
            new TIdentMapEntry
            {
                Value = 16776960,
                Name = "clWebCyan"
            },
            new TIdentMapEntry
            {
                Value = 15130800,
                Name = "clWebPowderBlue"
            },
            new TIdentMapEntry
            {
                Value = 15453831,
                Name = "clWebSkyBlue"
            },
            new TIdentMapEntry
            {
                Value = 14772545,
                Name = "clWebRoyalBlue"
            },
            new TIdentMapEntry
            {
                Value = 13434880,
                Name = "clWebMediumBlue"
            },
            new TIdentMapEntry
            {
                Value = 7346457,
                Name = "clWebMidnightBlue"
            },
            new TIdentMapEntry
            {
                Value = 13749760,
                Name = "clWebDarkTurquoise"
            },
            new TIdentMapEntry
            {
                Value = 10526303,
                Name = "clWebCadetBlue"
            },
            new TIdentMapEntry
            {
                Value = 9145088,
                Name = "clWebDarkCyan"
            },
            new TIdentMapEntry
            {
                Value = 8421376,
                Name = "clWebTeal"
            },
            new TIdentMapEntry
            {
                Value = 16760576,
                Name = "clWebDeepskyBlue"
            },
            new TIdentMapEntry
            {
                Value = 16748574,
                Name = "clWebDodgerBlue"
            },
            new TIdentMapEntry
            {
                Value = 16711680,
                Name = "clWebBlue"
            },
            new TIdentMapEntry
            {
                Value = 8388608,
                Name = "clWebNavy"
            },
            new TIdentMapEntry
            {
                Value = 13828244,
                Name = "clWebDarkViolet"
            },
            new TIdentMapEntry
            {
                Value = 13382297,
                Name = "clWebDarkOrchid"
            },
            new TIdentMapEntry
            {
                Value = 16711935,
                Name = "clWebMagenta"
            },
            new TIdentMapEntry
            {
                Value = 9109643,
                Name = "clWebDarkMagenta"
            },
            new TIdentMapEntry
            {
                Value = 8721863,
                Name = "clWebMediumVioletRed"
            },
            new TIdentMapEntry
            {
                Value = 9662683,
                Name = "clWebPaleVioletRed"
            },
            new TIdentMapEntry
            {
                Value = 14822282,
                Name = "clWebBlueViolet"
            },
            new TIdentMapEntry
            {
                Value = 13850042,
                Name = "clWebMediumOrchid"
            },
            new TIdentMapEntry
            {
                Value = 14381203,
                Name = "clWebMediumPurple"
            },
            new TIdentMapEntry
            {
                Value = 8388736,
                Name = "clWebPurple"
            },
            new TIdentMapEntry
            {
                Value = 9639167,
                Name = "clWebDeepPink"
            },
            new TIdentMapEntry
            {
                Value = 12695295,
                Name = "clWebLightPink"
            },
            new TIdentMapEntry
            {
                Value = 15631086,
                Name = "clWebViolet"
            },
            new TIdentMapEntry
            {
                Value = 14053594,
                Name = "clWebOrchid"
            },
            new TIdentMapEntry
            {
                Value = 14524637,
                Name = "clWebPlum"
            },
            new TIdentMapEntry
            {
                Value = 14204888,
                Name = "clWebThistle"
            },
            new TIdentMapEntry
            {
                Value = 11823615,
                Name = "clWebHotPink"
            },
            new TIdentMapEntry
            {
                Value = 13353215,
                Name = "clWebPink"
            },
            new TIdentMapEntry
            {
                Value = 14599344,
                Name = "clWebLightSteelBlue"
            },
            new TIdentMapEntry
            {
                Value = 15624315,
                Name = "clWebMediumSlateBlue"
            },
            new TIdentMapEntry
            {
                Value = 10061943,
                Name = "clWebLightSlateGray"
            },
            new TIdentMapEntry
            {
                Value = 16777215,
                Name = "clWebWhite"
            },
            new TIdentMapEntry
            {
                Value = 13882323,
                Name = "clWebLightgrey"
            },
            new TIdentMapEntry
            {
                Value = 8421504,
                Name = "clWebGray"
            },
            new TIdentMapEntry
            {
                Value = 11829830,
                Name = "clWebSteelBlue"
            },
            new TIdentMapEntry
            {
                Value = 13458026,
                Name = "clWebSlateBlue"
            },
            new TIdentMapEntry
            {
                Value = 9470064,
                Name = "clWebSlateGray"
            },
            new TIdentMapEntry
            {
                Value = 16119285,
                Name = "clWebWhiteSmoke"
            },
            new TIdentMapEntry
            {
                Value = 12632256,
                Name = "clWebSilver"
            },
            new TIdentMapEntry
            {
                Value = 6908265,
                Name = "clWebDimGray"
            },
            new TIdentMapEntry
            {
                Value = 14804223,
                Name = "clWebMistyRose"
            },
            new TIdentMapEntry
            {
                Value = 9125192,
                Name = "clWebDarkSlateBlue"
            },
            new TIdentMapEntry
            {
                Value = 5197615,
                Name = "clWebDarkSlategray"
            },
            new TIdentMapEntry
            {
                Value = 14474460,
                Name = "clWebGainsboro"
            },
            new TIdentMapEntry
            {
                Value = 11119017,
                Name = "clWebDarkGray"
            },
            new TIdentMapEntry
            {
                Value = 0,
                Name = "clWebBlack"
            }
        };

        /// <summary>
        /// One-entry cache for ColorRGBToHLS: the last packed input and the three values computed
        /// for it. [ThreadStatic] gives each thread its own copy, so threads never see each other's
        /// entries, and any call with a new color overwrites it.
        /// </summary>
        [System.ThreadStatic]
        internal static uint CachedRGBToHLSclrRGB;

        [System.ThreadStatic]
        internal static ushort CachedRGBToHLSHue;

        [System.ThreadStatic]
        internal static ushort CachedRGBToHLSLum;

        [System.ThreadStatic]
        internal static ushort CachedRGBToHLSSat;

        /// <summary>
        /// Key (Luminance argument and input Color) and result of the last GetHighLightColor call
        /// on this thread.
        /// </summary>
        [System.ThreadStatic]
        internal static int CachedHighlightLum;

        [System.ThreadStatic]
        internal static TColor CachedHighlightColor;

        [System.ThreadStatic]
        internal static TColor CachedHighlight;

        /// <summary>
        /// Key (Luminance argument and input Color) and result of the last GetShadowColor call on
        /// this thread.
        /// </summary>
        [System.ThreadStatic]
        internal static int CachedShadowLum;

        [System.ThreadStatic]
        internal static TColor CachedShadowColor;

        [System.ThreadStatic]
        internal static TColor CachedShadow;

        /// <summary>
        /// Key (color as passed, before ColorToRGB, and the n offset) and result of the last
        /// ColorAdjustLuma call on this thread.
        /// </summary>
        [System.ThreadStatic]
        internal static int CachedColorValue;

        [System.ThreadStatic]
        internal static int CachedLumValue;

        [System.ThreadStatic]
        internal static TColor CachedColorAdjustLuma;

        /// <summary>
        /// Four rows of three unit-grid triangle vertices, indexed by (int)TScrollDirection.
        /// DrawArrow and DrawChevronLine scale each vertex by Size and add Location.
        /// </summary>
        internal static readonly TPoint[,] ArrowPts;

        /// <summary>
        /// Maps (int)TGradientDirection to the Win32 GradientFill mode: index 0 gives 0
        /// (GRADIENT_FILL_RECT_H), index 1 gives 1 (GRADIENT_FILL_RECT_V).
        /// </summary>
        internal static readonly uint[] cGradientDirections;

        /// <summary>
        /// Start offset for WebColorStrToColor: index 1, chosen when the string begins with '#',
        /// skips that character.
        /// </summary>
        internal static readonly int[] OffsetValue;

        /// <summary>
        /// All three outputs use a 0–240 scale, and the +255, +(…)/2 and +20-style terms add half a
        /// step before dividing so the later Math.Round lands near the nearest integer. Worked for
        /// pure red (R=255, G=0, B=0): lum = (255·240+255)/510 = 120.5 → 120 (Math.Round rounds
        /// halves to even), sat = 240, hue = 0, giving (0, 120, 240). The cache check at the top
        /// returns stored outputs without recomputing when the input repeats.
        /// </summary>
        public static void ColorRGBToHLS(uint clrRGB, ref ushort Hue, ref ushort Luminance, ref ushort Saturation)
        {
            if (clrRGB == CachedRGBToHLSclrRGB)
            {
                Hue = CachedRGBToHLSHue;
                Luminance = CachedRGBToHLSLum;
                Saturation = CachedRGBToHLSSat;
                return;
            }
            // Unpacks red from the low byte, green from the next and blue from the third, matching
            // how ColorHLSToRGB packs its result.
            ushort red = (byte)clrRGB;
            ushort green = (byte)(clrRGB >> 8);
            ushort blue = (byte)(clrRGB >> 16);
            double maxValue = Math.Max(Math.Max((int)red, (int)green), (int)blue);
            double minValue = Math.Min(Math.Min((int)red, (int)green), (int)blue);
            double lum = ((maxValue + minValue) * 240.0 + 255.0) / 510.0;
            // Gray input (all channels equal) has no hue, so hue is fixed at 160 and saturation at
            // 0. For example R=G=B=128 gives lum = (256·240+255)/510 ≈ 120.97 → 121. This branch
            // also avoids dividing by max − min, which is zero here.
            if (maxValue == minValue)
            {
                Hue = 160;
                Luminance = (ushort)System.Math.Round(lum);
                Saturation = 0;
            }
            else
            {
                double sat;
                // The saturation denominator is max+min in the dark half and 510−max−min in the
                // light half. Neither can be zero here, because max ≠ min.
                if (lum <= 120f)
                {
                    sat = ((maxValue - minValue) * 240.0 + (maxValue + minValue) / 2.0) / (maxValue + minValue);
                }
                else
                {
                    sat = ((maxValue - minValue) * 240.0 + (510.0 - maxValue - minValue) / 2.0) / (510.0 - maxValue - minValue);
                }
                // Each delta measures how far a channel sits below the maximum, scaled to 0–40
                // across one sixth of the 240-step hue circle.
                double redDelta = ((maxValue - red) * 40.0 + (maxValue - minValue) / 2.0) / (maxValue - minValue);
                double greenDelta = ((maxValue - green) * 40.0 + (maxValue - minValue) / 2.0) / (maxValue - minValue);
                double blueDelta = ((maxValue - blue) * 40.0 + (maxValue - minValue) / 2.0) / (maxValue - minValue);
                // The sector is picked by which channel is largest: red centres near 0, green near
                // 80 and blue near 160. The other two deltas then shift hue within that sector.
                // For pure red, blueDelta = greenDelta = 40.5, so hue = 0.
                double hue = (red == maxValue) ? (blueDelta - greenDelta) : ((green == maxValue) ? (80.0 + redDelta - blueDelta) : (160.0 + greenDelta - redDelta));
                // Wraps the result once into 0–240; a value exactly 240 is kept.
                if (hue < 0f)
                {
                    hue += 240.0;
                }
                if (hue > 240f)
                {
                    hue -= 240.0;
                }
                Hue = (ushort)System.Math.Round(hue);
                Luminance = (ushort)System.Math.Round(lum);
                Saturation = (ushort)System.Math.Round(sat);
            }
            // Stores the result as this thread's cached entry so a repeat call with the same
            // clrRGB returns at once.
            CachedRGBToHLSclrRGB = clrRGB;
            CachedRGBToHLSHue = Hue;
            CachedRGBToHLSLum = Luminance;
            CachedRGBToHLSSat = Saturation;
        }

        /// <summary>
        /// Returns one channel on the 0–240 scale from a piecewise ramp over Hue. It rises from Lum
        /// to Sat over 0–40, holds at Sat up to 120, falls back to Lum over 120–160, and stays at
        /// Lum from 160 on. ColorHLSToRGB passes its lower bound as Lum and its upper bound as Sat.
        /// Hue is wrapped once, so inputs from −240 to 480 land in range; the +20 is half of the
        /// 40-step divisor and acts as rounding.
        /// </summary>
        internal static int HueToRGB(double Lum, double Sat, double Hue)
        {
            if (Hue < 0f)
            {
                Hue += 240.0;
            }
            if (Hue > 240f)
            {
                Hue -= 240.0;
            }
            return (int)System.Math.Round((Hue < 40f) ? (Lum + ((Sat - Lum) * Hue + 20.0) / 40.0) : ((Hue < 120f) ? Sat : ((Hue < 160f) ? (Lum + ((Sat - Lum) * (160.0 - Hue) + 20.0) / 40.0) : Lum)));
        }

        /// <summary>
        /// Clamps only from above: anything over 255 becomes 255, and other values are rounded with
        /// Math.Round.
        /// </summary>
        internal static int RoundColor(double Value)
        {
            return (Value > 255f) ? 255 : ((int)System.Math.Round(Value));
        }

        /// <summary>
        /// Inverse of ColorRGBToHLS on the same 0–240 scales. It builds a lower and an upper bound
        /// (magic1, magic2) from luminance and saturation and reads each channel from HueToRGB at
        /// hue +80 (red), hue (green) and hue −80 (blue). It then rescales from 240 to 255 with a
        /// +120 rounding bias. Worked for (0, 120, 240): magic2 = (120·480+120)/240 = 240.5 and
        /// magic1 = −0.5. Red reads 240 → 255.5, clamped to 255; green and blue read 0 → 0.5 → 0.
        /// That gives pure red back.
        /// </summary>
        public static uint ColorHLSToRGB(ushort Hue, ushort Luminance, ushort Saturation)
        {
            double red;
            double green;
            double blue;
            if (Saturation == 0)
            {
                // Zero saturation is gray: every channel is luminance rescaled to 0–255. Luminance
                // 120 gives 127.5, which rounds to 128.
                red = (green = (blue = (uint)(Luminance * 255) / 240.0));
            }
            else
            {
                // Below or at half luminance the upper bound grows with L·(240+S); above it, it is
                // L+S−L·S/240. The +120 is half of 240 for rounding.
                double magic2 = (Luminance <= 120) ? (((uint)(Luminance * (240 + Saturation)) + 120.0) / 240.0) : ((uint)(Luminance + Saturation) - ((uint)(Luminance * Saturation) + 120.0) / 240.0);
                double magic1 = (uint)(2 * Luminance) - magic2;
                red = (HueToRGB(magic1, magic2, Hue + 80.0) * 255 + 120.0) / 240.0;
                green = (HueToRGB(magic1, magic2, Hue) * 255 + 120.0) / 240.0;
                blue = (HueToRGB(magic1, magic2, Hue - 80.0) * 255 + 120.0) / 240.0;
            }
            byte redByte = (byte)RoundColor(red);
            byte greenByte = (byte)RoundColor(green);
            byte blueByte = (byte)RoundColor(blue);
            // Packs red into the low byte, green into the second and blue into the third; the top
            // byte is always zero.
            uint result = redByte | ((uint)greenByte << 8) | ((uint)blueByte << 16);
            return result;
        }

        /// <summary>
        /// Shifts a color's HLS luminance by n, keeping hue and saturation. The color goes through
        /// Graphics.ColorToRGB first, so any TColor accepted there works. Worked for pure red (0,
        /// 120, 240) with n = 19: luminance 139 gives magic2 = 239.5 and magic1 = 38.5, which
        /// yields red 255, green 42, blue 41. The cache is keyed on the color as passed, not on its
        /// resolved RGB.
        /// </summary>
        public static TColor ColorAdjustLuma(TColor clrRGB, int n, LongBool fScale)
        {
            if ((int)clrRGB == CachedColorValue && n == CachedLumValue)
            {
                return CachedColorAdjustLuma;
            }
            ushort hue = 0;
            ushort luminance = 0;
            ushort saturation = 0;
            ColorRGBToHLS((uint)Graphics.ColorToRGB(clrRGB), ref hue, ref luminance, ref saturation);
            // luminance + n is cast straight to ushort, with no range check before ColorHLSToRGB.
            TColor result = (TColor)(int)ColorHLSToRGB(hue, (ushort)(luminance + n), saturation);
            CachedColorValue = (int)clrRGB;
            CachedLumValue = n;
            CachedColorAdjustLuma = result;
            return result;
        }

        /// <summary>
        /// Highly saturated colors (saturation above 220) get their luminance lowered by Luminance
        /// through ColorHLSToRGB; pure red at the default 19 goes from 120 to 101. All other colors
        /// go through ColorAdjustLuma, which adds Luminance instead.
        /// </summary>
        public static TColor GetHighLightColor([In] TColor Color, [DefaultParameterValue(19)] int Luminance)
        {
            TColor result;
            // A repeat of this thread's last Color/Luminance pair returns the cached result. One
            // specific color at the default 19 maps to a fixed TColor, and that path returns
            // without updating the cache.
            if (Color == CachedHighlightColor && Luminance == CachedHighlightLum)
            {
                result = CachedHighlight;
            }
            else if (Color == (TColor)(-16777201) && Luminance == 19)
            {
                result = (TColor)(-16777196);
            }
            else
            {
                uint rgb = (uint)Graphics.ColorToRGB(Color);
                ushort hue = 0;
                ushort luminance = 0;
                ushort saturation = 0;
                ColorRGBToHLS(rgb, ref hue, ref luminance, ref saturation);
                // Passing rgb, not Color, to ColorAdjustLuma means that call's cache is keyed on
                // the resolved RGB value.
                result = ((saturation > 220u) ? ((TColor)(int)ColorHLSToRGB(hue, (ushort)(luminance - Luminance), saturation)) : ColorAdjustLuma((TColor)(int)rgb, Luminance, (LongBool)0));
                CachedHighlightLum = Luminance;
                CachedHighlightColor = Color;
                CachedHighlight = result;
            }
            return result;
        }

        /// <summary>
        /// Both branches add Luminance to the HLS luminance, so the default −50 darkens: pure red
        /// goes from 120 to 70. Colors with saturation of 160 or more are rebuilt directly with
        /// ColorHLSToRGB; the rest go through ColorAdjustLuma.
        /// </summary>
        public static TColor GetShadowColor([In] TColor Color, [DefaultParameterValue(-50)] int Luminance)
        {
            TColor result;
            if (Color == CachedShadowColor && Luminance == CachedShadowLum)
            {
                result = CachedShadow;
            }
            else
            {
                // A fixed input color at the default −50 maps to a fixed TColor. Unlike
                // GetHighLightColor, this result is still written to the cache below.
                if (Color == (TColor)(-16777201) && Luminance == -50)
                {
                    result = (TColor)(-16777200);
                }
                else
                {
                    uint rgb = (uint)Graphics.ColorToRGB(Color);
                    ushort hue = 0;
                    ushort luminance = 0;
                    ushort saturation = 0;
                    ColorRGBToHLS(rgb, ref hue, ref luminance, ref saturation);
                    result = ((saturation >= 160u) ? ((TColor)(int)ColorHLSToRGB(hue, (ushort)(luminance + Luminance), saturation)) : ColorAdjustLuma((TColor)(int)rgb, Luminance, (LongBool)0));
                }
                CachedShadowLum = Luminance;
                CachedShadowColor = Color;
                CachedShadow = result;
            }
            return result;
        }

        /// <summary>
        /// Fills a triangle taken from row (int)Direction of ArrowPts, scaled by Size and moved to
        /// Location. A null canvas draws nothing. The brush is set to the pen color so the interior
        /// matches the outline. Pen width is forced to 1 for the polygon, and brush color and pen
        /// width are put back afterwards.
        /// </summary>
        public static void DrawArrow(TCanvas ACanvas, TScrollDirection Direction, TPoint Location, int Size)
        {
            if (ACanvas != null)
            {
                TColor brushColor = ACanvas.Brush.Color;
                ACanvas.Brush.Color = ACanvas.Pen.Color;
                TPoint[] points = new TPoint[3]
                {
                    Types.Point(ArrowPts[(int)Direction, 0].X * Size + Location.X, ArrowPts[(int)Direction, 0].Y * Size + Location.Y),
                    Types.Point(ArrowPts[(int)Direction, 1].X * Size + Location.X, ArrowPts[(int)Direction, 1].Y * Size + Location.Y),
                    Types.Point(ArrowPts[(int)Direction, 2].X * Size + Location.X, ArrowPts[(int)Direction, 2].Y * Size + Location.Y)
                };
                int penWidth = ACanvas.Pen.Width;
                ACanvas.Pen.Width = 1;
                ACanvas.Polygon(points);
                ACanvas.Pen.Width = penWidth;
                ACanvas.Brush.Color = brushColor;
            }
        }

        /// <summary>
        /// Draws one open chevron stroke from the three scaled ArrowPts vertices of d. d is passed
        /// by reference so DrawChevron's running Location is read without copying, and this method
        /// does not change it.
        /// </summary>
        internal static void DrawChevronLine([In] ref dt d)
        {
            TPoint[] points = new TPoint[3]
            {
                Types.Point(ArrowPts[(int)d.Direction, 0].X * d.Size + d.Location.X, ArrowPts[(int)d.Direction, 0].Y * d.Size + d.Location.Y),
                Types.Point(ArrowPts[(int)d.Direction, 1].X * d.Size + d.Location.X, ArrowPts[(int)d.Direction, 1].Y * d.Size + d.Location.Y),
                Types.Point(ArrowPts[(int)d.Direction, 2].X * d.Size + d.Location.X, ArrowPts[(int)d.Direction, 2].Y * d.Size + d.Location.Y)
            };
            // Moves the third vertex one pixel diagonally, with the direction picked per case.
            // Directions not listed keep the vertex where it is.
            switch (d.Direction)
            {
            case TScrollDirection.sdRight:
                points[2] = Types.Point(points[2].X - 1, points[2].Y + 1);
                break;
            case TScrollDirection.sdUp:
            case TScrollDirection.sdLeft:
                points[2] = Types.Point(points[2].X + 1, points[2].Y + 1);
                break;
            case TScrollDirection.sdDown:
                points[2] = Types.Point(points[2].X + 1, points[2].Y - 1);
                break;
            }
            d.ACanvas.Polyline(points);
        }

        /// <summary>
        /// Bundles its arguments into d so DrawChevronLine can read them. A null canvas draws
        /// nothing. Pen width is set to 1 while drawing and restored afterwards.
        /// </summary>
        public static void DrawChevron(TCanvas ACanvas, TScrollDirection Direction, TPoint Location, int Size)
        {
            dt d = default(dt);
            d.Size = Size;
            d.Location = Location;
            d.Direction = Direction;
            d.ACanvas = ACanvas;
            if (d.ACanvas != null)
            {
                int penWidth = d.ACanvas.Pen.Width;
                d.ACanvas.Pen.Width = 1;
                if (d.Direction == TScrollDirection.sdUp || d.Direction == TScrollDirection.sdDown)
                {
                    // d.Location accumulates across the four strokes, at offsets −Size, +1, +3,
                    // +1, which gives two two-pixel-thick chevrons. With Size = 3 and Location.Y =
                    // 10, the strokes sit at Y = 7, 8, 11 and 12.
                    d.Location.Y -= d.Size;
                    DrawChevronLine(ref d);
                    d.Location.Y += 1;
                    DrawChevronLine(ref d);
                    d.Location.Y += 3;
                    DrawChevronLine(ref d);
                    d.Location.Y += 1;
                    DrawChevronLine(ref d);
                }
                else
                {
                    // Same stepping as the vertical case, along X: with Size = 3 and Location.X =
                    // 10, the strokes sit at X = 7, 8, 11 and 12.
                    d.Location.X -= d.Size;
                    DrawChevronLine(ref d);
                    d.Location.X += 1;
                    DrawChevronLine(ref d);
                    d.Location.X += 3;
                    DrawChevronLine(ref d);
                    d.Location.X += 1;
                    DrawChevronLine(ref d);
                }
                d.ACanvas.Pen.Width = penWidth;
            }
        }

        /// <summary>
        /// Draws a check mark whose short stroke goes down-right by Size and whose long stroke
        /// rises to three times Size to the right. It then comes back one pixel higher, so each
        /// stroke is two pixels thick. With Size = 2 at (10, 10), the points are (10,10), (12,12),
        /// (16,8), (16,7), (12,11), (9,8). A null canvas draws nothing.
        /// </summary>
        public static void DrawCheck(TCanvas ACanvas, TPoint Location, int Size, [DefaultParameterValue(true)] bool Shadow)
        {
            if (ACanvas != null)
            {
                // The pen is handed to penRecall before any pen change, and penRecall is freed in
                // the finally block, so that runs even if a Polyline call throws.
                TPenRecall penRecall = new TPenRecall(ACanvas.Pen);
                try
                {
                    ACanvas.Pen.Width = 1;
                    ACanvas.Polyline(new TPoint[6]
                    {
                        Types.Point(Location.X, Location.Y),
                        Types.Point(Location.X + Size, Location.Y + Size),
                        Types.Point(Location.X + (Size << 1) + Size, Location.Y - Size),
                        Types.Point(Location.X + (Size << 1) + Size, Location.Y - Size - 1),
                        Types.Point(Location.X + Size, Location.Y + Size - 1),
                        Types.Point(Location.X - 1, Location.Y - 2)
                    });
                    // The optional shadow is a second polyline in a fixed color, one pixel left of
                    // and below the check's lower edge.
                    if (Shadow)
                    {
                        ACanvas.Pen.Color = (TColor)16777215;
                        ACanvas.Polyline(new TPoint[7]
                        {
                            Types.Point(Location.X - 1, Location.Y - 1),
                            Types.Point(Location.X - 1, Location.Y),
                            Types.Point(Location.X, Location.Y + 1),
                            Types.Point(Location.X + Size, Location.Y + Size + 1),
                            Types.Point(Location.X + (Size << 1) + Size + 1, Location.Y - Size),
                            Types.Point(Location.X + (Size << 1) + Size + 1, Location.Y - Size - 1),
                            Types.Point(Location.X + (Size << 1) + Size + 1, Location.Y - Size - 2)
                        });
                    }
                }
                finally
                {
                    penRecall.Free();
                }
            }
        }

        /// <summary>
        /// Fills ARect with a two-stop gradient through the Win32 GradientFill call on the canvas
        /// handle. Vertex 0 is the top-left corner with the start color and vertex 1 is the
        /// bottom-right corner with the end color. A single GRADIENT_RECT references vertices 0 and
        /// 1. Direction picks the fill mode through cGradientDirections.
        /// </summary>
        public static void GradientFillCanvas([In] TCanvas ACanvas, [In] TColor AStartColor, [In] TColor AEndColor, [In] TRect ARect, [In] TGradientDirection Direction)
        {
            uint startRGB = (uint)Graphics.ColorToRGB(AStartColor);
            uint endRGB = (uint)Graphics.ColorToRGB(AEndColor);
            _TRIVERTEX[] vertices = new _TRIVERTEX[2]
            {
                new _TRIVERTEX
                {
                    // TRIVERTEX channels are 16-bit, so each 8-bit channel is shifted into the
                    // high byte: 0xFF becomes 0xFF00. Red comes from the low byte of the RGB value
                    // and blue from the third.
                    x = ARect.Left,
                    y = ARect.Top,
                    Red = (ushort)((byte)startRGB << 8),
                    Blue = (ushort)((byte)(startRGB >> 16) << 8),
                    Green = (ushort)((byte)(startRGB >> 8) << 8),
                    Alpha = 0
                },
                new _TRIVERTEX
                {
                    x = ARect.Right,
                    y = ARect.Bottom,
                    Red = (ushort)((byte)endRGB << 8),
                    Blue = (ushort)((byte)(endRGB >> 16) << 8),
                    Green = (ushort)((byte)(endRGB >> 8) << 8),
                    Alpha = 0
                }
            };
            _GRADIENT_RECT gradientRect = default(_GRADIENT_RECT);
            gradientRect.UpperLeft = 0u;
            gradientRect.LowerRight = 1u;
            Windows.GradientFill(ACanvas.Handle, vertices, 2u, ref gradientRect, 1u, cGradientDirections[(int)Direction]);
        }

        /// <summary>
        /// Box-filter downscale of 24-bit bitmaps. Each destination pixel averages the source block
        /// from round(x/Scale) to round((x+1)/Scale)−1 in each axis, and the right and bottom edges
        /// are clamped to the source. With Scale = 0.5, destination column 0 averages source
        /// columns 0–1 and column 1 averages 2–3. Both bitmaps must already be pf24bit, because
        /// pixels are read as three bytes in blue, green, red order.
        /// </summary>
        internal static void ShrinkImage([In] TBitmap SourceBitmap, [In] TBitmap StretchedBitmap, double Scale)
        {
            int width = StretchedBitmap.Width;
            int height = StretchedBitmap.Height;
            // Caches each source scanline pointer the first time that row is needed. A zero entry
            // means the row has not been fetched yet, so each row is looked up once even though
            // neighbouring destination pixels reuse it.
            nint[] sourceRows = new nint[System.Math.Max(SourceBitmap.Height, 0)];
            for (int y = 0; y <= height - 1; y++)
            {
                int top = (int)System.Math.Round(y / Scale);
                int bottom = (int)(System.Math.Round((y + 1) / Scale) - 1.0);
                if (bottom >= SourceBitmap.Height)
                {
                    bottom = SourceBitmap.Height - 1;
                }
                nint destRow = StretchedBitmap[y];
                for (int x = 0; x <= width - 1; x++)
                {
                    int left = (int)System.Math.Round(x / Scale);
                    int right = (int)(System.Math.Round((x + 1) / Scale) - 1.0);
                    int totalBlue = 0;
                    int totalGreen = 0;
                    int totalRed = 0;
                    int count = 0;
                    if (right >= SourceBitmap.Width)
                    {
                        right = SourceBitmap.Width - 1;
                    }
                    for (int sourceY = top; sourceY <= bottom; sourceY++)
                    {
                        if (sourceRows[sourceY] == 0)
                        {
                            sourceRows[sourceY] = SourceBitmap[sourceY];
                        }
                        nint sourceRow = sourceRows[sourceY];
                        for (int sourceX = left; sourceX <= right; sourceX++)
                        {
                            int offset = sourceX * 3;
                            totalBlue += Marshal.ReadByte(sourceRow, offset);
                            totalGreen += Marshal.ReadByte(sourceRow, offset + 1);
                            totalRed += Marshal.ReadByte(sourceRow, offset + 2);
                            count++;
                        }
                    }
                    // Writes the channel averages back as blue, green, red at three bytes per
                    // pixel.
                    int destOffset = x * 3;
                    Marshal.WriteByte(destRow, destOffset, (byte)System.Math.Round((double)totalBlue / (double)count));
                    Marshal.WriteByte(destRow, destOffset + 1, (byte)System.Math.Round((double)totalGreen / (double)count));
                    Marshal.WriteByte(destRow, destOffset + 2, (byte)System.Math.Round((double)totalRed / (double)count));
                }
            }
        }

        /// <summary>
        /// Upscales 24-bit bitmaps by blending each destination pixel from a 2×2 source
        /// neighbourhood. Weights come from the fractional part of x/Scale and y/Scale. With ratio
        /// 2, destination row 1 maps to 0.5, which rounds to 0, so rows 0 and 1 each get weight
        /// 0.5. Row 3 maps to 1.5, which rounds to 2, so the negative fraction is clamped to 0 and
        /// only row 2 is used.
        /// </summary>
        internal static void EnlargeImage([In] TBitmap SourceBitmap, [In] TBitmap StretchedBitmap, double Scale)
        {
            int width = StretchedBitmap.Width;
            int height = StretchedBitmap.Height;
            double[] xWeights = new double[2];
            double[] yWeights = new double[2];
            // The Scale argument is replaced by the actual width ratio of the two bitmaps, so
            // sampling follows the rounded target width. The same ratio is used for rows as well.
            Scale = (double)StretchedBitmap.Width / (double)SourceBitmap.Width;
            nint[] sourceRows = new nint[System.Math.Max(SourceBitmap.Height, 0)];
            for (int y = 0; y <= height - 1; y++)
            {
                double position = y / Scale;
                int top = (int)System.Math.Round(position);
                yWeights[1] = position - top;
                // Math.Round can move up past the position, which would leave a negative fraction;
                // clamping it to 0 puts the full weight on the rounded row.
                if (yWeights[1] < 0f)
                {
                    yWeights[1] = 0.0;
                }
                yWeights[0] = 1.0 - yWeights[1];
                nint destRow = StretchedBitmap[y];
                for (int x = 0; x <= width - 1; x++)
                {
                    position = x / Scale;
                    int left = (int)System.Math.Round(position);
                    xWeights[1] = position - left;
                    if (xWeights[1] < 0f)
                    {
                        xWeights[1] = 0.0;
                    }
                    xWeights[0] = 1.0 - xWeights[1];
                    double blue = 0.0;
                    double green = 0.0;
                    double red = 0.0;
                    for (int k = 0; k < 2; k++)
                    {
                        int sourceY = top + k;
                        // The lower neighbour is clamped to the last source row, so the bottom
                        // edge repeats its last row.
                        if (sourceY >= SourceBitmap.Height)
                        {
                            sourceY = SourceBitmap.Height - 1;
                        }
                        if (sourceRows[sourceY] == 0)
                        {
                            sourceRows[sourceY] = SourceBitmap[sourceY];
                        }
                        nint sourceRow = sourceRows[sourceY];
                        for (int l = 0; l < 2; l++)
                        {
                            // Past the right edge, the neighbour column is clamped to the last
                            // column.
                            int column = left + l;
                            if (column >= SourceBitmap.Width)
                            {
                                column = SourceBitmap.Width - 1;
                            }
                            int offset = column * 3;
                            double weight = xWeights[l] * yWeights[k];
                            blue += Marshal.ReadByte(sourceRow, offset) * weight;
                            green += Marshal.ReadByte(sourceRow, offset + 1) * weight;
                            red += Marshal.ReadByte(sourceRow, offset + 2) * weight;
                        }
                    }
                    int destOffset = x * 3;
                    Marshal.WriteByte(destRow, destOffset, (byte)System.Math.Round(blue));
                    Marshal.WriteByte(destRow, destOffset + 1, (byte)System.Math.Round(green));
                    Marshal.WriteByte(destRow, destOffset + 2, (byte)System.Math.Round(red));
                }
            }
        }

        /// <summary>
        /// Resizes SourceBitmap into ResizedBitmap by ScaleAmount. Source 100×50 at 0.5 gives a
        /// 50×25 target. Both bitmaps are switched to pf24bit, because ShrinkImage and EnlargeImage
        /// read and write three bytes per pixel. The target is painted with a fixed brush color
        /// before resampling. Only the widths decide the method: a narrower target uses
        /// ShrinkImage, and an equal or wider one uses EnlargeImage.
        /// </summary>
        public static void ScaleImage([In] TBitmap SourceBitmap, [In] TBitmap ResizedBitmap, [In] double ScaleAmount)
        {
            int width = (int)System.Math.Round((double)SourceBitmap.Width * ScaleAmount);
            int height = (int)System.Math.Round((double)SourceBitmap.Height * ScaleAmount);
            SourceBitmap.PixelFormat = TPixelFormat.pf24bit;
            ResizedBitmap.Width = width;
            ResizedBitmap.Height = height;
            ResizedBitmap.Canvas.Brush.Color = (TColor)536870911;
            ResizedBitmap.Canvas.FillRect(Types.Rect(0, 0, width, height));
            ResizedBitmap.PixelFormat = TPixelFormat.pf24bit;
            if (ResizedBitmap.Width < SourceBitmap.Width)
            {
                ShrinkImage(SourceBitmap, ResizedBitmap, ScaleAmount);
            }
            else
            {
                EnlargeImage(SourceBitmap, ResizedBitmap, ScaleAmount);
            }
        }

        /// <summary>
        /// Resolves Color with Graphics.ColorToRGB and formats its bytes low to high as two hex
        /// digits each, so red comes first. Bytes 0xAB, 0xCD, 0xEF from low to high give "#ABCDEF".
        /// The text is upper-cased before it is returned.
        /// </summary>
        public static string ColorToWebColorStr(TColor Color)
        {
            int rgb = Graphics.ColorToRGB(Color);
            object[] args = new object[3]
            {
                (byte)((uint)rgb),
                (byte)((uint)rgb >> 8),
                (byte)((uint)rgb >> 16)
            };
            string text = SysUtils.Format("#%.2x%.2x%.2x", args);
            string result = ((Elrevia.Delphi.Units.System.WStrCmp(text, null) != 0) ? text.ToUpper() : "");
            return result;
        }

        /// <summary>
        /// Returns the table name of the resolved RGB value, or its "#RRGGBB" text when no entry
        /// matches; see RGBToWebColorName.
        /// </summary>
        public static string ColorToWebColorName(TColor Color)
        {
            string result = RGBToWebColorName(Graphics.ColorToRGB(Color));
            return result;
        }

        /// <summary>
        /// Writes the bytes low to high as "$" hex and parses that back, which swaps the low and
        /// third bytes and drops the top byte: 0x563412 becomes "$123456" and then 0x123456.
        /// </summary>
        public static int WebColorToRGB(int WebColor)
        {
            object[] args = new object[3]
            {
                (byte)((uint)WebColor),
                (byte)((uint)WebColor >> 8),
                (byte)((uint)WebColor >> 16)
            };
            int result = SysUtils.StrToInt(SysUtils.Format("$%.2x%.2x%.2x", args));
            return result;
        }

        /// <summary>
        /// Same formatting as ColorToWebColorStr without the ColorToRGB step, so RGB must already
        /// hold red in the low byte.
        /// </summary>
        public static string RGBToWebColorStr(int RGB)
        {
            object[] args = new object[3]
            {
                (byte)((uint)RGB),
                (byte)((uint)RGB >> 8),
                (byte)((uint)RGB >> 16)
            };
            string text = SysUtils.Format("#%.2x%.2x%.2x", args);
            string result = ((Elrevia.Delphi.Units.System.WStrCmp(text, null) != 0) ? text.ToUpper() : "");
            return result;
        }

        public static string RGBToWebColorName(int RGB)
        {
            // Emits the bytes low to high, the same as RGBToWebColorStr, so the fallback string
            // shows red first.
            object[] args = new object[3]
            {
                (byte)((uint)RGB),
                (byte)((uint)RGB >> 8),
                (byte)((uint)RGB >> 16)
            };
            string text = SysUtils.Format("#%.2x%.2x%.2x", args);
            string result = ((Elrevia.Delphi.Units.System.WStrCmp(text, null) != 0) ? text.ToUpper() : "");
            // Linear scan from index 0; the first entry with an equal Value wins. The comparison
            // uses the whole int, so a value with any bit set above the third byte never matches
            // and keeps the hex string.
            for (int i = 0; i < 138; i++)
            {
                if (RGB == WebNamedColors[i].Value)
                {
                    result = WebNamedColors[i].Name;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Matches WebColorName against each table Name with SysUtils.CompareText, ignoring case,
        /// and returns the first hit. The name must include the "clWeb" prefix: "clwebred" matches,
        /// "Red" does not. No match throws an Exception carrying the SInvalidColorString resource
        /// text.
        /// </summary>
        public static TColor WebColorNameToColor(string WebColorName)
        {
            for (int i = 0; i < 138; i++)
            {
                if (SysUtils.CompareText(WebColorName, WebNamedColors[i].Name) == 0)
                {
                    return (TColor)WebNamedColors[i].Value;
                }
            }
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SInvalidColorString"));
        }

        /// <summary>
        /// Parses six hex digits, optionally after '#', into a packed color with red in the low
        /// byte. "#FF8000" gives red 255, green 128, blue 0, and so the value 0x0080FF. Null or a
        /// length other than 6 or 7 throws the SInvalidColorString exception.
        /// </summary>
        public static TColor WebColorStrToColor(string WebColor)
        {
            int length = (WebColor == null) ? 0 : WebColor.Length;
            if (length < 6 || length > 7)
            {
                throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SInvalidColorString"));
            }
            for (int i = 0; i < length; i++)
            {
                char ch = WebColor[i];
                // Allows only '#', '0'–'9', 'A'–'F' and 'a'–'f'. ':' and 'G'/'g' are the first
                // characters after '9', 'F' and 'f', so the bounds are exclusive.
                if (ch != '#' && (ch < '0' || ch >= ':') && (ch < 'A' || ch >= 'G') && (ch < 'a' || ch >= 'g'))
                {
                    throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts), "Elrevia.Vcl.Consts:SInvalidColorString"));
                }
            }
            // Pos and Copy are 1-based. With a leading '#', offset 1 makes the three Copy calls
            // start at characters 2, 4 and 6; without it, they start at 1, 3 and 5.
            int offset = OffsetValue[(Elrevia.Delphi.Units.System.Pos("#", WebColor) == 1) ? 1 : 0];
            byte red = (byte)SysUtils.StrToInt("$" + Elrevia.Delphi.Units.System.Copy(WebColor, 1 + offset, 2));
            byte green = (byte)SysUtils.StrToInt("$" + Elrevia.Delphi.Units.System.Copy(WebColor, 3 + offset, 2));
            byte blue = (byte)SysUtils.StrToInt("$" + Elrevia.Delphi.Units.System.Copy(WebColor, 5 + offset, 2));
            uint rgb = red | ((uint)green << 8) | ((uint)blue << 16);
            return (TColor)(int)rgb;
        }

        /// <summary>
        /// Three-way comparison of the entries at indexes A and B of d.ColorArray under d.SortType.
        /// Only the sign matters to SortColorArray. Reverse swaps which entry fills the "1" and "2"
        /// variables, so every key flips sign.
        /// </summary>
        internal static int CompareColors([In] ref gb d, int A, int B)
        {
            int result = 0;
            switch (d.SortType)
            {
            case TColorArraySortType.stHue:
            case TColorArraySortType.stSaturation:
            case TColorArraySortType.stLuminance:
                {
                    // HLS keys call ColorRGBToHLS for both entries, so each comparison overwrites
                    // that method's one-entry cache with A's or B's color.
                    ushort hue1 = 0;
                    ushort lum1 = 0;
                    ushort sat1 = 0;
                    ushort hue2 = 0;
                    ushort lum2 = 0;
                    ushort sat2 = 0;
                    if (d.Reverse)
                    {
                        ColorRGBToHLS((uint)d.ColorArray[A].Value, ref hue2, ref lum2, ref sat2);
                        ColorRGBToHLS((uint)d.ColorArray[B].Value, ref hue1, ref lum1, ref sat1);
                    }
                    else
                    {
                        ColorRGBToHLS((uint)d.ColorArray[A].Value, ref hue1, ref lum1, ref sat1);
                        ColorRGBToHLS((uint)d.ColorArray[B].Value, ref hue2, ref lum2, ref sat2);
                    }
                    // Returns the raw difference of the chosen component on the 0–240 scale; the
                    // ushort values widen to int, so negative results are kept.
                    switch (d.SortType)
                    {
                    case TColorArraySortType.stHue:
                        result = hue1 - hue2;
                        break;
                    case TColorArraySortType.stSaturation:
                        result = sat1 - sat2;
                        break;
                    case TColorArraySortType.stLuminance:
                        result = lum1 - lum2;
                        break;
                    }
                    break;
                }
            case TColorArraySortType.stRed:
            case TColorArraySortType.stGreen:
            case TColorArraySortType.stBlue:
            case TColorArraySortType.stCombo:
                {
                    ushort red1;
                    ushort green1;
                    ushort blue1;
                    ushort red2;
                    ushort green2;
                    ushort blue2;
                    if (d.Reverse)
                    {
                        // RGB keys read red from the low byte, green from the second byte and blue
                        // from the third of each Value.
                        red2 = (byte)d.ColorArray[A].Value;
                        green2 = (byte)(d.ColorArray[A].Value >> 8);
                        blue2 = (byte)(d.ColorArray[A].Value >> 16);
                        red1 = (byte)d.ColorArray[B].Value;
                        green1 = (byte)(d.ColorArray[B].Value >> 8);
                        blue1 = (byte)(d.ColorArray[B].Value >> 16);
                    }
                    else
                    {
                        red1 = (byte)d.ColorArray[A].Value;
                        green1 = (byte)(d.ColorArray[A].Value >> 8);
                        blue1 = (byte)(d.ColorArray[A].Value >> 16);
                        red2 = (byte)d.ColorArray[B].Value;
                        green2 = (byte)(d.ColorArray[B].Value >> 8);
                        blue2 = (byte)(d.ColorArray[B].Value >> 16);
                    }
                    switch (d.SortType)
                    {
                    case TColorArraySortType.stRed:
                        result = red1 - red2;
                        break;
                    case TColorArraySortType.stGreen:
                        result = green1 - green2;
                        break;
                    case TColorArraySortType.stBlue:
                        result = blue1 - blue2;
                        break;
                    case TColorArraySortType.stCombo:
                        // stCombo compares channel sums: A = (255,0,0) gives 255 and B =
                        // (0,128,128) gives 256, so the result is −1 and A sorts first.
                        result = red1 + green1 + blue1 - (red2 + green2 + blue2);
                        break;
                    }
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// In-place quicksort of ColorArray over the inclusive range L..R, ordered by
        /// CompareColors. To sort the whole named table, pass 0 and 137. The left part is handled
        /// by a recursive call and the right part by the outer loop, which resets L and repeats.
        /// </summary>
        public static void SortColorArray(TIdentMapEntry[] ColorArray, int L, int R, TColorArraySortType SortType, [DefaultParameterValue(false)] bool Reverse)
        {
            gb d = default(gb);
            d.Reverse = Reverse;
            d.SortType = SortType;
            d.ColorArray = ColorArray;
            int left;
            do
            {
                left = L;
                int right = R;
                // pivot is an index, not a copied value, so CompareColors always reads the pivot
                // entry's current slot.
                int pivot = (L + R) >> 1;
                do
                {
                    while (CompareColors(ref d, left, pivot) < 0)
                    {
                        left++;
                    }
                    while (CompareColors(ref d, right, pivot) > 0)
                    {
                        right--;
                    }
                    if (left <= right)
                    {
                        TIdentMapEntry entry = d.ColorArray[left];
                        d.ColorArray[left] = d.ColorArray[right];
                        d.ColorArray[right] = entry;
                        // When a swap moves the pivot entry, pivot follows it to its new index.
                        // Without this, later comparisons would be made against whichever entry
                        // took its old slot.
                        if (pivot == left)
                        {
                            pivot = right;
                        }
                        else if (pivot == right)
                        {
                            pivot = left;
                        }
                        left++;
                        right--;
                    }
                }
                while (left <= right);
                // Recurses on L..right while right > L, then continues with left..R as the new
                // range; the loop ends once left reaches R.
                if (L < right)
                {
                    SortColorArray(d.ColorArray, L, right, d.SortType, d.Reverse);
                }
                L = left;
            }
            while (left < R);
        }

        /// <summary>
        /// Clears the highlight, shadow and ColorAdjustLuma cache keys and results for the calling
        /// thread only, since the fields are [ThreadStatic]. The ColorRGBToHLS cache is left as it
        /// is.
        /// </summary>
        public static void ResetCaches()
        {
            CachedHighlightLum = 0;
            CachedHighlightColor = 0;
            CachedHighlight = 0;
            CachedShadowLum = 0;
            CachedShadowColor = 0;
            CachedShadow = 0;
            CachedColorValue = 0;
            CachedLumValue = 0;
            CachedColorAdjustLuma = 0;
        }

        static GraphUtil()
        {
            // Forces the static constructors of the units this class calls into to run first, so
            // their state is set up before the tables below are built.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Math).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            // Rows in order describe triangles pointing left, right, up and down on a 3-unit grid:
            // the odd vertex of each row lies at the 0 edge or the far edge. DrawArrow and
            // DrawChevronLine use (int)TScrollDirection as the row index.
            TPoint[,] arrowPoints = new TPoint[4, 3];
            arrowPoints[0, 0] = new TPoint { X = 1, Y = 0 };
            arrowPoints[0, 1] = new TPoint { X = 0, Y = 1 };
            arrowPoints[0, 2] = new TPoint { X = 1, Y = 2 };
            arrowPoints[1, 0] = new TPoint { X = 0, Y = 0 };
            arrowPoints[1, 1] = new TPoint { X = 1, Y = 1 };
            arrowPoints[1, 2] = new TPoint { X = 0, Y = 2 };
            arrowPoints[2, 0] = new TPoint { X = 0, Y = 1 };
            arrowPoints[2, 1] = new TPoint { X = 1, Y = 0 };
            arrowPoints[2, 2] = new TPoint { X = 2, Y = 1 };
            arrowPoints[3, 0] = new TPoint { X = 0, Y = 0 };
            arrowPoints[3, 1] = new TPoint { X = 1, Y = 1 };
            arrowPoints[3, 2] = new TPoint { X = 2, Y = 0 };
            ArrowPts = arrowPoints;
            cGradientDirections = new uint[2]
            {
                0u,
                1u
            };
            OffsetValue = new int[2]
            {
                0,
                1
            };
            // Runs on the thread that triggers type initialization, so only that thread's
            // [ThreadStatic] caches are cleared here.
            ResetCaches();
        }
    }
}
