/*
 * Sets the unit's defaults, runs the static constructors of its dependencies, and provides
 * Frame3D. Frame3D draws a bevelled frame several pixels thick by calling DrawFrameLines once per
 * ring, shrinking the rectangle by one pixel on each side between rings, and returns the inner
 * rectangle through Rect.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
namespace Elrevia.Vcl.Units {
    public class ExtCtrls {
        static ExtCtrls() {
            ExtCtrls.Registered = false;
            // Defaults to 11 pixels on the left and 2 on each other side.
            ExtCtrls.DefaultInsets.Left = 11;
            ExtCtrls.DefaultInsets.Top = 2;
            ExtCtrls.DefaultInsets.Right = 2;
            ExtCtrls.DefaultInsets.Bottom = 2;
            foreach (Type Unit in new Type[] { (typeof(Elrevia.Delphi.Units.System)), (typeof(Messages)), (typeof(Windows)), (typeof(SysUtils)), (typeof(Classes)), (typeof(Controls)), (typeof(Forms)), (typeof(Menus)), (typeof(Graphics)), (typeof(StdCtrls)), (typeof(Types)), (typeof(Variants)), (typeof(Dialogs)), (typeof(Themes)), (typeof(WinUtils)), (typeof(Consts)) }) {
                RuntimeHelpers.RunClassConstructor(Unit.TypeHandle);
            }
            InitExtCtrls();
        }
        /// <summary>
        /// On return, Rect is inset by Width on every side. Example: (0,0,10,10) with Width 2
        /// becomes (2,2,8,8). A Width of zero or less draws nothing and leaves Rect unchanged.
        /// </summary>
        public static void Frame3D(TCanvas Canvas, ref TRect Rect, TColor TopColor, TColor BottomColor, int Width) {
            GradientDrawState Context = new GradientDrawState();
            Context.BottomColor = BottomColor;
            Context.TopColor = TopColor;
            Context.Canvas = Canvas;
            Context.Canvas.Pen.Width = 1;
            // Right and Bottom are pulled in by one so the lines fall on the rect's last inside
            // pixel; they are restored after the loop.
            Rect.Bottom = Rect.Bottom - 1;
            Rect.Right = Rect.Right - 1;
            if (Width > 0) {
                do {
                    Width--;
                    DrawFrameLines(ref Context, ref Rect);
                    Windows.InflateRect(ref Rect, -1, -1);
                } while (Width > 0);
            }
            Rect.Bottom = Rect.Bottom + 1;
            Rect.Right = Rect.Right + 1;
        }
        /// <summary>
        /// TopColor draws the left edge upward and then the top edge. BottomColor draws the right
        /// edge downward and then the bottom edge.
        /// </summary>
        internal static void DrawFrameLines(ref GradientDrawState LContext, ref TRect Rect) {
            TPoint LHelper = default (TPoint);
            LHelper.X = Rect.Right;
            LHelper.Y = Rect.Top;
            TPoint LOuter = default (TPoint);
            LOuter.X = Rect.Left;
            LOuter.Y = Rect.Bottom;
            LContext.Canvas.Pen.Color = LContext.TopColor;
            LContext.Canvas.Polyline(new TPoint[] { LOuter, Rect.TopLeft, LHelper })
            ;
            LContext.Canvas.Pen.Color = LContext.BottomColor;
            // The bottom line ends one pixel left of Rect.Left, so it extends under the column
            // where the left edge was drawn.
            LOuter.X = LOuter.X - 1;
            LContext.Canvas.Polyline(new TPoint[] { LHelper, Rect.BottomRight, LOuter })
            ;
        }
        internal static bool Registered;
        internal static TRect DefaultInsets;
        public static void InitExtCtrls() {
        }
    }
}
