/*
 * Paints push-button faces in either a framed look or a 3-D edge look, and lazily loads the stock
 * glyph bitmaps for bitmap-button kinds. DrawButtonFace draws onto the given canvas and returns
 * the inner rectangle left for caption and glyph, shifted down and right when pressed.
 * GetBitBtnGlyph fills the shared BitBtnGlyphs cache on the first request for each kind, taking
 * resource names from BitBtnResNames. Both tables and BitBtnModalResults are indexed by the same
 * kind value.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Units
{
    public class Buttons
    {
        /// <summary>
        /// Indexed by (int)TBitBtnKind. Entry 0 is empty because the custom kind loads no resource.
        /// </summary>
        internal static string[] BitBtnResNames = { "", "BBOK", "BBCANCEL", "BBHELP", "BBYES", "BBNO", "BBCLOSE", "BBABORT", "BBRETRY", "BBIGNORE", "BBALL" };
        /// <summary>
        /// Runs parallel to BitBtnResNames by index. The help and close entries map to mrNone.
        /// </summary>
        internal static TModalResult[] BitBtnModalResults = { TModalResult.mrNone, TModalResult.mrOk, TModalResult.mrCancel, TModalResult.mrNone, TModalResult.mrYes, TModalResult.mrNo, TModalResult.mrNone, TModalResult.mrAbort, TModalResult.mrRetry, TModalResult.mrIgnore, TModalResult.mrAll };
        /// <summary>
        /// Holds one slot per kind, matching the 11 resource names. A slot stays null until
        /// GetBitBtnGlyph first asks for that kind.
        /// </summary>
        internal static TBitmap[] BitBtnGlyphs = new TBitmap[11];
        internal static TGlyphCache GlyphCache = null;
        internal static int ButtonCount = 0;

        internal static readonly int[] DownStyles = {Windows.BDR_RAISEDINNER, Windows.BDR_SUNKENOUTER};
        internal static readonly int[] FillStyles = {Windows.BF_MIDDLE, 0};

        public static TRect DrawButtonFace(TCanvas Canvas, [In] TRect Client, int BevelWidth, TButtonStyle Style, bool IsRounded, bool IsDown, bool IsFocused)
        {
            int i;
            // The 3-D edge look is chosen when Style is bsNew, or when it is bsAutoDetect while
            // Controls.NewStyleControls is true; every other combination draws the framed look.
            if ((Style != TButtonStyle.bsAutoDetect || !Controls.NewStyleControls) && Style != TButtonStyle.bsNew)
                i = 0;
            else
                i = 1;
            bool NewBtnStyle = i != 0;
            TRect result;
            TRect R = Client;
            if (NewBtnStyle)
            {
                Canvas.Brush.Color = TColor.clBtnFace;
                Canvas.Brush.Style = TBrushStyle.bsSolid;
                int hDC = (int)Canvas.Handle;
                // Pressed: sunken edges go on the top-left and bottom-right. After shrinking one
                // pixel per side, a second sunken top-left edge with BF_MIDDLE also fills the
                // interior.
                if (IsDown)
                {
                    Windows.DrawEdge((uint)hDC, ref R, Windows.BDR_SUNKENINNER, Windows.BF_TOPLEFT);
                    Windows.DrawEdge((uint)hDC, ref R, Windows.BDR_SUNKENOUTER, Windows.BF_BOTTOMRIGHT);
                    R.Bottom--;
                    R.Right--;
                    R.Top++;
                    R.Left++;
                    Windows.DrawEdge((uint)hDC, ref R, Windows.BDR_SUNKENOUTER, Windows.BF_TOPLEFT | Windows.BF_MIDDLE);
                }
                else
                {
                    // Raised: the outer bottom-right edge is drawn before those sides shrink, so
                    // the inner edges nest inside it.
                    Windows.DrawEdge((uint)hDC, ref R, Windows.BDR_RAISEDOUTER, Windows.BF_BOTTOMRIGHT);
                    R.Bottom--;
                    R.Right--;
                    Windows.DrawEdge((uint)hDC, ref R, Windows.BDR_RAISEDINNER, Windows.BF_TOPLEFT);
                    R.Top++;
                    R.Left++;
                    Windows.DrawEdge((uint)hDC, ref R, Windows.BDR_RAISEDINNER, Windows.BF_BOTTOMRIGHT | Windows.BF_MIDDLE);
                }
            }
            else
            {
                Canvas.Pen.Color = TColor.clWindowFrame;
                Canvas.Brush.Color = TColor.clBtnFace;
                Canvas.Brush.Style = TBrushStyle.bsSolid;
                Canvas.Rectangle(R.Left, R.Top, R.Right, R.Bottom);
                // Repainting the four corner pixels with the face colour clips the frame's corners
                // so that it reads as rounded.
                if (IsRounded)
                {
                    Canvas[R.Left, R.Top] = TColor.clBtnFace;
                    Canvas[R.Left, R.Bottom - 1] = TColor.clBtnFace;
                    Canvas[R.Right - 1, R.Top] = TColor.clBtnFace;
                    Canvas[R.Right - 1, R.Bottom - 1] = TColor.clBtnFace;
                }
               // Focus adds a second outline one pixel inside the frame. The clear brush keeps the
               // face fill that is already painted.
               if (IsFocused)
               {
                    Windows.InflateRect(ref R, -1, -1);
                    Canvas.Brush.Style = TBrushStyle.bsClear;
                    Canvas.Rectangle(R.Left, R.Top, R.Right, R.Bottom);
                }
                Windows.InflateRect(ref R, -1, -1);
                
                // A raised face gets a highlight/shadow bevel BevelWidth pixels wide. A pressed
                // face gets only a shadow line running from (Left, Bottom-1) through TopLeft to
                // (Right, Top).
                if (!IsDown)
                {
                    ExtCtrls.Frame3D(Canvas, ref R, TColor.clBtnHighlight, TColor.clBtnShadow, BevelWidth);
                }
                else
                {
                    Canvas.Pen.Color = TColor.clBtnShadow;
                    Canvas.Polyline(new[] {
                        Types.Point(R.Left, R.Bottom - 1),
                        R.TopLeft,
                        Types.Point(R.Right, R.Top)
                    });
                }
            }
            
            // The content rectangle comes from Client alone, so style and bevel width do not
            // affect it. Client (0,0,75,25) gives (1,1,73,23), and a pressed button gets
            // (2,2,74,24).
            result = Types.Rect(Client.Left + 1, Client.Top + 1, Client.Right - 2, Client.Bottom - 2);
            if (IsDown)
            {
                Types.OffsetRect(ref result, 1, 1);
            }
            return result;
        }
        
        /// <summary>
        /// Repeated calls for one kind return the same cached instance. Kind must index within the
        /// 11-entry tables.
        /// </summary>
        internal static TBitmap GetBitBtnGlyph(TBitBtnKind Kind)
        {
            if (BitBtnGlyphs[(int)Kind] == null)
            {
                BitBtnGlyphs[(int)Kind]= new TBitmap();
                // bkCustom keeps an empty bitmap. Every other kind loads its named bitmap from
                // this assembly's Elrevia.Vcl.Buttons resources.
                if (Kind != TBitBtnKind.bkCustom)
                    BitBtnGlyphs[(int)Kind].LoadFromResourceName(BitBtnResNames[(int)Kind], "Elrevia.Vcl.Buttons", Assembly.GetExecutingAssembly(), (CultureInfo)null);
            }
            TBitmap result = BitBtnGlyphs[(int)Kind];
            return result;
        }
    }
}
