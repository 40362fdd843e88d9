/*
 * Provides helper routines for a control library's extended controls: drawing sunken or raised 3D
 * frames, creating notebook page handles, building and freeing header sections and dock positions,
 * growing rects by insets, and choosing a border colour that contrasts with a fill colour. The
 * static constructor builds a table that pairs colour values with display names loaded from
 * resources. It then forces the class constructors of the units this one depends on to run, in a
 * fixed order, and finally registers class groups. Frame3D draws each ring of its frame through
 * DoRect. CreateDockPos and FreeDockPos work on TDockPos records that can be chained through
 * SubItem.
 */
using static Elrevia.Vcl.Classes.Unit;
using static Elrevia.Vcl.Controls.Unit;
using static Elrevia.Vcl.Forms.Unit;
using static Elrevia.Vcl.Menus.Unit;
using static Elrevia.Vcl.Messages.Unit;
using static Elrevia.Vcl.SysUtils.Unit;
using static Elrevia.Delphi.Units.System;
using static Elrevia.Vcl.Windows.Unit;
using static Elrevia.Vcl.Units.Graphics;
using static Elrevia.Vcl.StdCtrls.Unit;
using static Elrevia.Vcl.Types.Unit;
using static Elrevia.Vcl.Variants.Unit;
using static Elrevia.Vcl.Dialogs.Unit;
using static Elrevia.Vcl.Themes.Unit;
using static Elrevia.Vcl.WinUtils.Unit;
using static Elrevia.Vcl.Consts.Unit;
using static Elrevia.Vcl.TCustomControl;
using static Elrevia.Vcl.TGraphicControl;
using static Elrevia.Vcl.TControl;
using static Elrevia.Vcl.TWinControl;
using static Elrevia.Vcl.TCustomForm;
using static Elrevia.Vcl.TScrollingWinControl;
using static Elrevia.Vcl.TForm;
using static Elrevia.Vcl.TDragDockObject;

using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.ExtCtrls
{
	/// <summary>
	/// Static holder for this unit's constants, shared tables and free-standing routines; its
	/// static constructor runs the first time any member is used.
	/// </summary>
	public class Unit
	{
		/// <summary>
		/// Public constant holding clScrollBar; the name-table entry for clNameScrollBar describes
		/// a colour under the same name.
		/// </summary>
		public const Elrevia.Vcl.TColor NoColorSelected = Elrevia.Vcl.TColor.clScrollBar;
		internal static bool Registered = false;
		/// <summary>
		/// Each TRect argument is an inset for one side. Passed to AdjustControlRect, these values
		/// turn a rect (20,20,100,50) into (9,18,102,52).
		/// </summary>
		internal static Elrevia.Vcl.Types.TRect DefaultInsets = new TRect(11, 2, 2, 2);
		/// <summary>
		/// Each clName constant is a resource key, not display text. The static constructor passes
		/// the key to LoadResString with this type to fetch the name that is actually shown.
		/// </summary>
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameBlack = "Elrevia.Vcl.ExtCtrls:clNameBlack";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameMaroon = "Elrevia.Vcl.ExtCtrls:clNameMaroon";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameGreen = "Elrevia.Vcl.ExtCtrls:clNameGreen";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameOlive = "Elrevia.Vcl.ExtCtrls:clNameOlive";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameNavy = "Elrevia.Vcl.ExtCtrls:clNameNavy";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNamePurple = "Elrevia.Vcl.ExtCtrls:clNamePurple";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameTeal = "Elrevia.Vcl.ExtCtrls:clNameTeal";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameGray = "Elrevia.Vcl.ExtCtrls:clNameGray";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameSilver = "Elrevia.Vcl.ExtCtrls:clNameSilver";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameRed = "Elrevia.Vcl.ExtCtrls:clNameRed";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameLime = "Elrevia.Vcl.ExtCtrls:clNameLime";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameYellow = "Elrevia.Vcl.ExtCtrls:clNameYellow";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameBlue = "Elrevia.Vcl.ExtCtrls:clNameBlue";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameFuchsia = "Elrevia.Vcl.ExtCtrls:clNameFuchsia";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameAqua = "Elrevia.Vcl.ExtCtrls:clNameAqua";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameWhite = "Elrevia.Vcl.ExtCtrls:clNameWhite";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameMoneyGreen = "Elrevia.Vcl.ExtCtrls:clNameMoneyGreen";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameSkyBlue = "Elrevia.Vcl.ExtCtrls:clNameSkyBlue";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameCream = "Elrevia.Vcl.ExtCtrls:clNameCream";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameMedGray = "Elrevia.Vcl.ExtCtrls:clNameMedGray";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameActiveBorder = "Elrevia.Vcl.ExtCtrls:clNameActiveBorder";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameActiveCaption = "Elrevia.Vcl.ExtCtrls:clNameActiveCaption";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameAppWorkSpace = "Elrevia.Vcl.ExtCtrls:clNameAppWorkSpace";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameBackground = "Elrevia.Vcl.ExtCtrls:clNameBackground";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameBtnFace = "Elrevia.Vcl.ExtCtrls:clNameBtnFace";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameBtnHighlight = "Elrevia.Vcl.ExtCtrls:clNameBtnHighlight";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameBtnShadow = "Elrevia.Vcl.ExtCtrls:clNameBtnShadow";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameBtnText = "Elrevia.Vcl.ExtCtrls:clNameBtnText";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameCaptionText = "Elrevia.Vcl.ExtCtrls:clNameCaptionText";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameDefault = "Elrevia.Vcl.ExtCtrls:clNameDefault";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameGrayText = "Elrevia.Vcl.ExtCtrls:clNameGrayText";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameHighlight = "Elrevia.Vcl.ExtCtrls:clNameHighlight";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameHighlightText = "Elrevia.Vcl.ExtCtrls:clNameHighlightText";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameInactiveBorder = "Elrevia.Vcl.ExtCtrls:clNameInactiveBorder";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameInactiveCaption = "Elrevia.Vcl.ExtCtrls:clNameInactiveCaption";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameInactiveCaptionText = "Elrevia.Vcl.ExtCtrls:clNameInactiveCaptionText";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameInfoBk = "Elrevia.Vcl.ExtCtrls:clNameInfoBk";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameInfoText = "Elrevia.Vcl.ExtCtrls:clNameInfoText";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameMenu = "Elrevia.Vcl.ExtCtrls:clNameMenu";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameMenuText = "Elrevia.Vcl.ExtCtrls:clNameMenuText";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameNone = "Elrevia.Vcl.ExtCtrls:clNameNone";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameScrollBar = "Elrevia.Vcl.ExtCtrls:clNameScrollBar";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clName3DDkShadow = "Elrevia.Vcl.ExtCtrls:clName3DDkShadow";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clName3DLight = "Elrevia.Vcl.ExtCtrls:clName3DLight";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameWindow = "Elrevia.Vcl.ExtCtrls:clNameWindow";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameWindowFrame = "Elrevia.Vcl.ExtCtrls:clNameWindowFrame";
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string clNameWindowText = "Elrevia.Vcl.ExtCtrls:clNameWindowText";
		/// <summary>
		/// Pairs a colour value with its display name. It is filled once in the static constructor,
		/// so the names reflect the resources as they stood when the type was initialised.
		/// </summary>
		internal readonly static Elrevia.Vcl.TIdentMapEntry[] ColorToPrettyName;
		static Unit()
		{
			// Each name is loaded from resources as its entry is built. All of these loads happen
			// before the dependent units are forced to initialise below.
			ColorToPrettyName = new[] {
				new TIdentMapEntry { Value = 0, Name = LoadResString(typeof(Unit), clNameBlack) },
				new TIdentMapEntry { Value = 128, Name = LoadResString(typeof(Unit), clNameMaroon) },
				new TIdentMapEntry { Value = 32768, Name = LoadResString(typeof(Unit), clNameGreen) },
				new TIdentMapEntry { Value = 32896, Name = LoadResString(typeof(Unit), clNameOlive) },
				new TIdentMapEntry { Value = 8388608, Name = LoadResString(typeof(Unit), clNameNavy) },
				new TIdentMapEntry { Value = 8388736, Name = LoadResString(typeof(Unit), clNamePurple) },
				new TIdentMapEntry { Value = 8421376, Name = LoadResString(typeof(Unit), clNameTeal) },
				new TIdentMapEntry { Value = 8421504, Name = LoadResString(typeof(Unit), clNameGray) },
				new TIdentMapEntry { Value = 12632256, Name = LoadResString(typeof(Unit), clNameSilver) },
				new TIdentMapEntry { Value = 255, Name = LoadResString(typeof(Unit), clNameRed) },
				new TIdentMapEntry { Value = 65280, Name = LoadResString(typeof(Unit), clNameLime) },
				new TIdentMapEntry { Value = 65535, Name = LoadResString(typeof(Unit), clNameYellow) },
				new TIdentMapEntry { Value = 16711680, Name = LoadResString(typeof(Unit), clNameBlue) },
				new TIdentMapEntry { Value = 16711935, Name = LoadResString(typeof(Unit), clNameFuchsia) },
				new TIdentMapEntry { Value = 16776960, Name = LoadResString(typeof(Unit), clNameAqua) },
				new TIdentMapEntry { Value = 16777215, Name = LoadResString(typeof(Unit), clNameWhite) },
				new TIdentMapEntry { Value = 12639424, Name = LoadResString(typeof(Unit), clNameMoneyGreen) },
				new TIdentMapEntry { Value = 15780518, Name = LoadResString(typeof(Unit), clNameSkyBlue) },
				new TIdentMapEntry { Value = 15793151, Name = LoadResString(typeof(Unit), clNameCream) },
				new TIdentMapEntry { Value = 10789024, Name = LoadResString(typeof(Unit), clNameMedGray) },
				new TIdentMapEntry { Value = -16777206, Name = LoadResString(typeof(Unit), clNameActiveBorder) },
				new TIdentMapEntry { Value = -16777214, Name = LoadResString(typeof(Unit), clNameActiveCaption) },
				new TIdentMapEntry { Value = -16777204, Name = LoadResString(typeof(Unit), clNameAppWorkSpace) },
				new TIdentMapEntry { Value = -16777215, Name = LoadResString(typeof(Unit), clNameBackground) },
				new TIdentMapEntry { Value = -16777201, Name = LoadResString(typeof(Unit), clNameBtnFace) },
				new TIdentMapEntry { Value = -16777196, Name = LoadResString(typeof(Unit), clNameBtnHighlight) },
				new TIdentMapEntry { Value = -16777200, Name = LoadResString(typeof(Unit), clNameBtnShadow) },
				new TIdentMapEntry { Value = -16777198, Name = LoadResString(typeof(Unit), clNameBtnText) },
				new TIdentMapEntry { Value = -16777207, Name = LoadResString(typeof(Unit), clNameCaptionText) },
				new TIdentMapEntry { Value = 536870912, Name = LoadResString(typeof(Unit), clNameDefault) },
				new TIdentMapEntry { Value = -16777199, Name = LoadResString(typeof(Unit), clNameGrayText) },
				new TIdentMapEntry { Value = -16777203, Name = LoadResString(typeof(Unit), clNameHighlight) },
				new TIdentMapEntry { Value = -16777202, Name = LoadResString(typeof(Unit), clNameHighlightText) },
				new TIdentMapEntry { Value = -16777205, Name = LoadResString(typeof(Unit), clNameInactiveBorder) },
				new TIdentMapEntry { Value = -16777213, Name = LoadResString(typeof(Unit), clNameInactiveCaption) },
				new TIdentMapEntry { Value = -16777197, Name = LoadResString(typeof(Unit), clNameInactiveCaptionText) },
				new TIdentMapEntry { Value = -16777192, Name = LoadResString(typeof(Unit), clNameInfoBk) },
				new TIdentMapEntry { Value = -16777193, Name = LoadResString(typeof(Unit), clNameInfoText) },
				new TIdentMapEntry { Value = -16777212, Name = LoadResString(typeof(Unit), clNameMenu) },
				new TIdentMapEntry { Value = -16777209, Name = LoadResString(typeof(Unit), clNameMenuText) },
				new TIdentMapEntry { Value = 536870911, Name = LoadResString(typeof(Unit), clNameNone) },
				new TIdentMapEntry { Value = -16777216, Name = LoadResString(typeof(Unit), clNameScrollBar) },
				new TIdentMapEntry { Value = -16777195, Name = LoadResString(typeof(Unit), clName3DDkShadow) },
				new TIdentMapEntry { Value = -16777194, Name = LoadResString(typeof(Unit), clName3DLight) },
				new TIdentMapEntry { Value = -16777211, Name = LoadResString(typeof(Unit), clNameWindow) },
				new TIdentMapEntry { Value = -16777210, Name = LoadResString(typeof(Unit), clNameWindowFrame) },
				new TIdentMapEntry { Value = -16777208, Name = LoadResString(typeof(Unit), clNameWindowText) }
			};
			// Forces the listed units' static constructors to run in this exact order, so their
			// shared state exists before RegisterClassGroups runs. A class constructor that has
			// already run is not run again.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Themes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.WinUtils.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Consts.Unit).TypeHandle);
			// Runs last, after every dependent unit above has been initialised.
			RegisterClassGroups();
		}
		/// <summary>
		/// Draws one rectangle ring in two polylines. The top and left edges run from bottom-left
		/// up through top-left to top-right in TopColor. The right and bottom edges run from
		/// top-right down through bottom-right back to the left in BottomColor. Rect is read only;
		/// it is passed by ref only to avoid a copy.
		/// </summary>
		internal static void DoRect(ref FrameColors Colors, ref Elrevia.Vcl.Types.TRect Rect)
		{
			Elrevia.Vcl.Types.TPoint topRight = new TPoint(Rect.Right, Rect.Top);
			Elrevia.Vcl.Types.TPoint bottomLeft = new TPoint(Rect.Left, Rect.Bottom);
			Colors.Canvas.Pen.Color = Colors.TopColor;
			Colors.Canvas.Polyline(new[] {bottomLeft, Rect.TopLeft, topRight});
			Colors.Canvas.Pen.Color = Colors.BottomColor;
			// Ends the second polyline one pixel left of Rect.Left, so the bottom edge still
			// covers the Left column even if the last point of a polyline is not painted.
			bottomLeft.X = bottomLeft.X - 1;
			Colors.Canvas.Polyline(new[] {topRight, Rect.BottomRight, bottomLeft});
		}
		/// <summary>
		/// Draws Width nested rings and hands Rect back shrunk to the area inside them. For
		/// example, (0,0,10,10) with Width 2 becomes (0,0,9,9). The first ring is drawn and the
		/// rect inflates to (1,1,8,8); the second ring is drawn and it inflates to (2,2,7,7). Right
		/// and Bottom are then restored by one, giving (2,2,8,8). When Width is zero or negative,
		/// nothing is drawn and Rect is unchanged.
		/// </summary>
		public static void Frame3D(Elrevia.Vcl.TCanvas Canvas, ref Elrevia.Vcl.Types.TRect Rect, Elrevia.Vcl.TColor TopColor, Elrevia.Vcl.TColor BottomColor, int Width)
		{
			FrameColors _frame;
			_frame.BottomColor = BottomColor;
			_frame.TopColor = TopColor;
			_frame.Canvas = Canvas;
			// The canvas pen is left at width 1 after the call returns.
			_frame.Canvas.Pen.Width = 1;
			// Turns Right and Bottom into the coordinates of the last pixel column and row, so the
			// polylines land on the rect's own edge. The adjustment is undone after the loop.
			Rect.Bottom = Rect.Bottom - 1;
			Rect.Right = Rect.Right - 1;
			if (Width > 0)
			{
				do
				{
					Width--;
					DoRect(ref _frame, ref Rect);
					// Moves every side in by one pixel, so the next ring is drawn just inside the
					// previous one.
					InflateRect(ref Rect, -1, -1);
				}
				while (Width > 0);
			}
			Rect.Bottom = Rect.Bottom + 1;
			Rect.Right = Rect.Right + 1;
		}
		/// <summary>
		/// Creates the window handle of every page in the notebook's page list. A null notebook
		/// does nothing, and an empty list skips the loop because last is -1.
		/// </summary>
		public static void NotebookHandlesNeeded(TNotebook Notebook)
		{
			if (Notebook != null)
			{
				for (int first = 0, last = Notebook.FPageList.Count - 1, i = first; i <= last; i++)
				{
					TPage page = Notebook.FPageList[i] as TPage;
					// Alignment is held off while the handle is created. Any csAlignmentNeeded
					// flag on the page is cleared before alignment is turned back on. The finally
					// block keeps DisableAlign and EnableAlign paired even when HandleNeeded
					// throws.
					page.DisableAlign();
					try
					{
						page.HandleNeeded();
						page.ControlState = page.ControlState & ~Elrevia.Vcl.TControlState.csAlignmentNeeded;
					}
					finally
					{
						page.EnableAlign();
					}
				}
			}
		}
		/// <summary>
		/// Frees a header section and does nothing for null, so callers need no null test of their
		/// own.
		/// </summary>
		internal static void FreeSection(THeaderSection Section)
		{
			if (Section != null)
				Section.Free();
		}
		/// <summary>
		/// Builds a header section from a title, a width in whatever units the caller uses, and an
		/// object kept in FObject.
		/// </summary>
		internal static THeaderSection NewSection([In] string ATitle, int AWidth, object AObject) => (new THeaderSection() {Title = ATitle, Width = AWidth, FObject = AObject});
		/// <summary>
		/// Builds a dock position whose Temp fields start as copies of Break, Pos and Width, with
		/// TempRow set to 1. SubItem starts null, so the new record is a chain of one until a
		/// caller links more records to it.
		/// </summary>
		internal static TDockPos CreateDockPos(Elrevia.Vcl.TControl AControl, bool Break, bool Visible, [In] Elrevia.Vcl.Types.TPoint APos, int AWidth, int AHeight, TDockPos Parent, [In] Elrevia.Vcl.Types.TRect Insets, int RowCount) => (new TDockPos() {
		Control = AControl,
		Insets = Insets,
		Visible = Visible,
		Break = Break,
		Pos = APos,
		Width = AWidth,
		Height = AHeight,
		RowCount = RowCount,
		TempRow = 1,
		TempBreak = Break,
		TempPos = APos,
		TempWidth = AWidth,
		Parent = Parent,
		SubItem = null
	});
		/// <summary>
		/// Frees a whole SubItem chain starting at DockPos, removing each record from Items first
		/// so the list never holds a freed entry. A null DockPos does nothing.
		/// </summary>
		internal static void FreeDockPos(TList Items, TDockPos DockPos)
		{
			if (DockPos != null)
			{
				do
				{
					// Keeps the current record so SubItem can be read before that record is freed.
					TDockPos item = DockPos;
					Items.Remove(DockPos);
					DockPos = DockPos.SubItem;
					item.Free();
				}
				while (DockPos != null);
			}
		}
		/// <summary>
		/// Grows ARect outward by Insets on every side: Left and Top are reduced, while Right and
		/// Bottom are increased. Insets of zero leave it unchanged.
		/// </summary>
		internal static void AdjustControlRect(ref Elrevia.Vcl.Types.TRect ARect, [In] Elrevia.Vcl.Types.TRect Insets)
		{
			ARect.Left = ARect.Left - Insets.Left;
			ARect.Top = ARect.Top - Insets.Top;
			ARect.Right = ARect.Right + Insets.Right;
			ARect.Bottom = ARect.Bottom + Insets.Bottom;
		}
		/// <summary>
		/// Returns clBlack if any of the lowest three bytes of AColor is above 192. Otherwise it
		/// returns clWhite when State includes odSelected, and AColor itself when it does not. For
		/// example, 200 has a low byte of 200 and gives clBlack. The value 128 has all three bytes
		/// at or below 192, so it gives clWhite when selected and 128 otherwise. The highest byte
		/// is never tested.
		/// </summary>
		internal static Elrevia.Vcl.TColor ColorToBorderColor(Elrevia.Vcl.TColor AColor, Elrevia.Vcl.Windows.TOwnerDrawState State) => ((((byte)AColor > 192 || (byte)((int)AColor >> 8) > 192) || (byte)((int)AColor >> 16) > 192) ? Elrevia.Vcl.TColor.clBlack : (((State & Elrevia.Vcl.Windows.TOwnerDrawState.odSelected) != 0) ? Elrevia.Vcl.TColor.clWhite : AColor));
		/// <summary>
		/// Starts a class group rooted at TControl, then puts TTimer and its descendants in the
		/// same group as TControl. The static constructor calls this as its final step.
		/// </summary>
		public static void RegisterClassGroups()
		{
			StartClassGroup(Elrevia.Vcl.TControl.MetaTControl.Instance);
			GroupDescendentsWith(TTimer.MetaTTimer.Instance, Elrevia.Vcl.TControl.MetaTControl.Instance);
		}
	}
}
