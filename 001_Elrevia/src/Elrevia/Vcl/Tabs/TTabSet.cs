/*
 * A tab strip control that keeps a list of captions, lays them out along one edge of its client
 * area and paints them into an off-screen bitmap before copying that bitmap to the screen. Paint
 * calls SetupTabPositions, which sizes MemBitmap and fills TabPositions through CalcTabPositions.
 * One of three painters then draws from TabPositions, FirstIndex and TabIndex. The default painter
 * stamps slanted tab edges from FEdgeImageList, which CreateEdgeParts rebuilds, together with
 * FTabHeight, whenever colours, style, font, images or position change. Layout is worked out as if
 * tabs ran along the width, and DrawLine, PaintEdge, DrawPoints and ItemAtPos swap X and Y for
 * left and right positions. Selection goes through SetTabIndex, which lets OnChange veto the
 * change and brings the selected tab into view through FixTabPos.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.GraphUtil;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Themes;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Tabs
{
	public class TTabSet : TCustomControl
	{
		/// <summary>
		/// Class-reference object for TTabSet: it records TTabSet's type handle, and its creation
		/// override builds a TTabSet for a given owner.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class TTabSetMeta : TCustomControl.kk
		{
			public static TTabSet.TTabSetMeta Instance;

			public TTabSetMeta()
			{
				FInstanceTypeHandle = typeof(TTabSet).TypeHandle;
				FClassParent = TCustomControl.kk.bby;
			}

			/// <summary>
			/// Creates the shared Instance once, then forces TTabSet's static constructor to run,
			/// so the control's static setup is done before any instance is made through this
			/// object.
			/// </summary>
			static TTabSetMeta()
			{
				Instance = new TTabSetMeta();
				RuntimeHelpers.RunClassConstructor(typeof(TTabSet).TypeHandle);
			}

			/// <summary>
			/// Creates a TTabSet owned by AOwner and returns it as object, so callers must cast the
			/// result.
			/// </summary>
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TTabSet(AOwner);
			}
		}

		/// <summary>
		/// Fixed colours used by the painters. clWhite and clOlive are plain RGB values. The
		/// negative values are not RGB triples and are handed to the canvas unchanged. clOlive
		/// serves only as the transparency key for the edge images.
		/// </summary>
		private static readonly TColor clWhite = (TColor)0xFFFFFF;
		private static readonly TColor clOlive = (TColor)0x008080;
		private static readonly TColor clBtnFace = (TColor)(-16777201);
		private static readonly TColor clBtnShadow = (TColor)(-16777200);
		private static readonly TColor clBtnHighlight = (TColor)(-16777196);
		private static readonly TColor clWindow = (TColor)(-16777211);
		private static readonly TColor clWindowFrame = (TColor)(-16777210);
		/// <summary>
		/// Message number that DoDefaultPainting sends so a themed parent can paint its background
		/// into MemBitmap.
		/// </summary>
		private const uint WM_ERASEBKGND = 20;

		/// <summary>
		/// Layout state. The margins are pixels kept free at both ends of the strip. FFirstIndex is
		/// the index of the first tab shown, FVisibleTabs is the count placed by the last
		/// CalcTabPositions, and FTabIndex is the selected tab, or -1 for none.
		/// </summary>
		internal int FStartMargin;
		internal int FEndMargin;
		internal TStrings FTabs;
		internal int FTabIndex;
		internal int FFirstIndex;
		internal int FVisibleTabs;
		internal TColor FSelectedColor;
		internal TColor FUnselectedColor;
		internal TColor FBackgroundColor;
		internal bool FDitherBackground;
		internal bool FAutoScroll;
		internal TTabStyle FStyle;
		/// <summary>
		/// FOwnerDrawHeight is what the TabHeight property reads and writes. FTabHeight is the
		/// height actually used, and CreateEdgeParts derives it from the font and images, or copies
		/// FOwnerDrawHeight for owner draw.
		/// </summary>
		internal int FOwnerDrawHeight;
		internal TMeasureTabEvent FOnMeasureTab;
		internal TDrawTabEvent FOnDrawTab;
		internal TTabChangeEvent FOnChange;
		/// <summary>
		/// FEdgeImageList holds the edge images made by CreateEdgeParts, MemBitmap is the surface
		/// every paint draws into, and BrushBitmap is the 8x8 background tile.
		/// </summary>
		internal TImageList FEdgeImageList;
		internal TBitmap MemBitmap;
		internal TBitmap BrushBitmap;
		/// <summary>
		/// TabPositions holds one TTabPos (start and size along the strip) for each tab drawn,
		/// counted from FFirstIndex. FSortedTabPositions is scratch space for shrink-to-fit.
		/// </summary>
		internal TList TabPositions;
		internal TList FSortedTabPositions;
		internal int FTabHeight;
		internal TScroller FScroller;
		/// <summary>
		/// Set by WMSize so that the next SetupTabPositions runs FixTabPos once, after the new size
		/// is known.
		/// </summary>
		internal bool FDoFix;
		internal bool FSoftTop;
		internal TCustomImageList FImages;
		internal TChangeLink FImageChangeLink;
		internal TTabGetImageEvent FOnGetImageIndex;
		internal bool FShrinkToFit;
		/// <summary>
		/// Gap between tabs that is reserved for the slanted edges, 9 pixels by default. It feeds
		/// layout, hit testing and the size of the edge images.
		/// </summary>
		internal int FEdgeWidth;
		internal TTabPosition FTabPosition;

		/// <summary>
		/// Edge images have the tab colours baked in, so they are rebuilt before repainting. The
		/// equality check skips that work when the colour is unchanged.
		/// </summary>
		internal void SetSelectedColor([In] TColor Value)
		{
			if (Value != FSelectedColor)
			{
				FSelectedColor = Value;
				CreateEdgeParts();
				Invalidate();
			}
		}

		internal void SetUnselectedColor([In] TColor Value)
		{
			if (Value != FUnselectedColor)
			{
				FUnselectedColor = Value;
				CreateEdgeParts();
				Invalidate();
			}
		}

		/// <summary>
		/// The background tile in BrushBitmap is regenerated. DoDefaultPainting later installs it
		/// as MemBitmap's brush bitmap.
		/// </summary>
		internal void SetBackgroundColor([In] TColor Value)
		{
			if (Value != FBackgroundColor)
			{
				FBackgroundColor = Value;
				CreateBrushPattern(BrushBitmap);
				MemBitmap.Canvas.Brush.Style = TBrushStyle.bsSolid;
				Invalidate();
			}
		}

		internal void SetDitherBackground([In] bool Value)
		{
			if (Value != FDitherBackground)
			{
				FDitherBackground = Value;
				CreateBrushPattern(BrushBitmap);
				MemBitmap.Canvas.Brush.Style = TBrushStyle.bsSolid;
				Invalidate();
			}
		}

		/// <summary>
		/// Hides the scroller both through Visible and directly on its window. The next paint's
		/// SetupTabPositions shows it again when AutoScroll is on and the tabs overflow.
		/// </summary>
		internal void SetAutoScroll(bool Value)
		{
			if (Value != FAutoScroll)
			{
				FAutoScroll = Value;
				Scroller.Visible = false;
				Elrevia.Vcl.Windows.Unit.ShowWindow(Scroller.Handle, 0);
				Invalidate();
			}
		}

		internal void SetStartMargin([In] int Value)
		{
			if (Value != FStartMargin)
			{
				FStartMargin = Value;
				Invalidate();
			}
		}

		internal void SetEndMargin([In] int Value)
		{
			if (Value != FEndMargin)
			{
				FEndMargin = Value;
				Invalidate();
			}
		}

		/// <summary>
		/// Values outside 0..Tabs.Count-1 are ignored without error, so nothing is accepted when
		/// there are no tabs. With 5 tabs, 4 is taken and 5 leaves FFirstIndex as it was.
		/// ScrollClick relies on this when it passes the scroller position.
		/// </summary>
		internal void SetFirstIndex(int Value)
		{
			if (Value >= 0 && Value < Tabs.Count)
			{
				FFirstIndex = Value;
				Invalidate();
			}
		}

		/// <summary>
		/// The strings are copied rather than kept. FTabIndex is forced to -1 first so that
		/// assigning TabIndex = 0 differs from the current value. The assignment then goes through
		/// SetTabIndex, with its range check and OnChange veto. An empty list only repaints and
		/// leaves no selection.
		/// </summary>
		internal void SetTabList([In] TStrings Value)
		{
			FTabs.Assign(Value);
			FTabIndex = -1;
			if (FTabs.Count > 0)
				TabIndex = 0;
			else
				Invalidate();
		}

		/// <summary>
		/// Choosing tsSoftTabs also turns FSoftTop on. Leaving that style does not turn it off
		/// again.
		/// </summary>
		internal void SetTabStyle([In] TTabStyle Value)
		{
			if (Value != FStyle)
			{
				FStyle = Value;
				if (FStyle == TTabStyle.tsSoftTabs)
					FSoftTop = true;
				CreateEdgeParts();
				Invalidate();
			}
		}

		/// <summary>
		/// The new value goes to FOwnerDrawHeight, which CreateEdgeParts uses as the tab height
		/// only for tsOwnerDraw. If rebuilding fails, the old height is put back and the exception
		/// is rethrown, so a failed change keeps the previous height.
		/// </summary>
		internal void SetTabHeight([In] int Value)
		{
			if (Value != FOwnerDrawHeight)
			{
				int oldHeight = FOwnerDrawHeight;
				try
				{
					FOwnerDrawHeight = Value;
					CreateEdgeParts();
					Invalidate();
				}
				catch (System.Exception e)
				{
					object e2 = (!(e is RuntimeWrappedException)) ? e : ((RuntimeWrappedException)e).WrappedException;
					Elrevia.Delphi.System.Unit.byc = e2;
					FOwnerDrawHeight = oldHeight;
					throw;
				}
			}
		}

		/// <summary>
		/// Stamps edge images from FEdgeImageList into MemBitmap at (X, Y). Indices 0 to 3 follow
		/// the order in which CreateEdgeParts added the parts. For side positions the coordinates
		/// arrive in strip terms and are swapped. Combined edge types draw two images at one spot,
		/// and the second is drawn over the first where both are opaque.
		/// </summary>
		internal void PaintEdge([In] int X, [In] int Y, [In] int H, [In] TEdgeType Edge)
		{
			if (FTabPosition >= TTabPosition.tpLeft && FTabPosition <= TTabPosition.tpRight)
			{
				int temp = X;
				X = Y;
				Y = temp;
			}
			switch (Edge)
			{
				case TEdgeType.etFirstIsSel:
					FEdgeImageList.Draw(MemBitmap.Canvas, X, Y, 0, true);
					break;
				case TEdgeType.etLastIsSel:
					FEdgeImageList.Draw(MemBitmap.Canvas, X, Y, 2, true);
					break;
				case TEdgeType.etFirstNotSel:
					FEdgeImageList.Draw(MemBitmap.Canvas, X, Y, 1, true);
					break;
				case TEdgeType.etLastNotSel:
					FEdgeImageList.Draw(MemBitmap.Canvas, X, Y, 3, true);
					break;
				// Image 0, the one used alone for a selected first tab, is drawn last so that it
				// lies over image 3.
				case TEdgeType.etNotSelToSel:
					FEdgeImageList.Draw(MemBitmap.Canvas, X, Y, 3, true);
					FEdgeImageList.Draw(MemBitmap.Canvas, X, Y, 0, true);
					break;
				case TEdgeType.etSelToNotSel:
					FEdgeImageList.Draw(MemBitmap.Canvas, X, Y, 1, true);
					FEdgeImageList.Draw(MemBitmap.Canvas, X, Y, 2, true);
					break;
				case TEdgeType.etNotSelToNotSel:
					FEdgeImageList.Draw(MemBitmap.Canvas, X, Y, 1, true);
					FEdgeImageList.Draw(MemBitmap.Canvas, X, Y, 3, true);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Builds an 8x8 tile in FBackgroundColor. With dithering, every pixel whose x and y have
		/// the same parity turns white, giving a checkerboard of 32 white pixels. For example,
		/// (0,0), (1,1) and (2,0) turn white, while (1,0) keeps the background colour.
		/// </summary>
		internal void CreateBrushPattern(TBitmap Bitmap)
		{
			Bitmap.Width = 8;
			Bitmap.Height = 8;
			TCanvas bitmapCanvas = Bitmap.Canvas;
			bitmapCanvas.Brush.Style = TBrushStyle.bsSolid;
			bitmapCanvas.Brush.Color = FBackgroundColor;
			bitmapCanvas.FillRect(Elrevia.Vcl.Types.Unit.Rect(0, 0, Width, Height));
			if (FDitherBackground)
			{
				int y = 0;
				do
				{
					int x = 0;
					do
					{
						if (y % 2 == x % 2)
							bitmapCanvas[x, y] = clWhite;
						x++;
					}
					while (x != 8);
					y++;
				}
				while (y != 8);
			}
		}

		/// <summary>
		/// Lays tabs out from index First, starting at AStart and stopping at AStop. It fills
		/// TabPositions and returns how many tabs were placed. Each tab takes ItemWidth plus
		/// FEdgeWidth. With FullTabs, a tab that would end past AStop is left out. Example: AStart
		/// 14, edge 9, widths 40 and 50, AStop 120. The first tab ends at 63 and the second at 122,
		/// so one tab is placed with FullTabs and two without it.
		/// </summary>
		internal int CalcTabPositions([In] int AStart, [In] int AStop, TCanvas Canvas, int First, bool FullTabs)
		{
			// Both lists are reset, so positions from an earlier layout do not carry over.
			TabPositions.Count = 0;
			FSortedTabPositions.Clear();
			int i;
			int TabIndex = First;
			int Pos = AStart;
			int StopPos = AStop;
			while (Pos < StopPos && TabIndex < Tabs.Count)
			{
				TTabPos Item;
				Item.StartPos = (ushort) Pos;
				Item.Size = (ushort) ItemWidth(TabIndex);
				Pos += Item.Size + FEdgeWidth;
				// Every measured tab goes into FSortedTabPositions, including one that did not
				// fit, so shrink-to-fit can count it.
				if (Pos <= StopPos || !FullTabs)
				{
					TabPositions.Add(Item);
					TabIndex++;
				}
				FSortedTabPositions.Add(Item);
			}
			// Shrink-to-fit: the widths of the tabs that are left over are collected, the total
			// overflow past AStop is computed, and the widest tabs are trimmed step by step until
			// the overflow is gone.
			if (FShrinkToFit && TabIndex < Tabs.Count)
			{
				TabIndex++;
				int TabCount = TabIndex;
				while (TabCount < Tabs.Count)
				{
					TTabPos Item;
					Item.StartPos = (ushort) Pos;
					Item.Size = (ushort) ItemWidth(TabCount);
					Pos += Item.Size + FEdgeWidth;
					FSortedTabPositions.Add(Item);
					TabCount++;
				}
				int OverFlow = Pos - AStop;
				// The trimming loop treats entry 0 as the widest. It counts how many following
				// entries share that size, and all of them shrink together by at most the gap to
				// the next size. Example: sizes 60 and 40 with overflow 10. The gap is 20, so
				// FreePixels is min(20, 10) / 1 = 10 and the 60 becomes 50.
				FSortedTabPositions.Sort(new TListSortCompare(Unit.TabPosCompare));
				while (OverFlow > 0 && FSortedTabPositions.Count > 0)
				{
					TTabPos SortedPos = (TTabPos) FSortedTabPositions[0];
					int FreePixels = OverFlow;
					int NumSizes = 1;
					int TabPositionsCount = FSortedTabPositions.Count - 1;
					i = 1;
					if (TabPositionsCount >= i)
					{
						TabPositionsCount = TabPositionsCount + 1;
						do
						{
							TTabPos CurrSortPos = (TTabPos) FSortedTabPositions[i];
							if (SortedPos.Size != CurrSortPos.Size)
							{
								FreePixels = Elrevia.Vcl.Units.Math.Min(SortedPos.Size - CurrSortPos.Size, OverFlow);
								break;
							}
							NumSizes++;
							i++;
						}
						while (i != TabPositionsCount);
					}
					// Dividing by NumSizes spreads the cut over equally wide tabs. Max(1, ...)
					// keeps the loop moving when the share rounds to zero: an overflow of 1 over
					// two tabs still removes one pixel.
					FreePixels = Elrevia.Vcl.Units.Math.Max(1, FreePixels / NumSizes);
					int TabPositionsCount2 = 0;
					int NumSizesMinus1 = NumSizes - 1;
					i = TabPositionsCount2;
					if (NumSizesMinus1 >= i)
					{
						NumSizesMinus1 = NumSizesMinus1 + 1;
						do
						{
							SortedPos = (TTabPos) FSortedTabPositions[i];
							SortedPos.Size -= (ushort) FreePixels;
							FSortedTabPositions[i] = SortedPos;
							OverFlow -= FreePixels;
							if (OverFlow <= 0)
								break;
							i++;
						}
						while (i != NumSizesMinus1);
					}
				}
				// Layout is redone from First with every tab capped at the size of entry 0 of the
				// trimmed list. In this pass, tabs that would pass AStop are dropped.
				if (FSortedTabPositions.Count > 0)
				{
					int maxTabSize = ((TTabPos) FSortedTabPositions[0]).Size;
					TabPositions.Clear();
					TabIndex = First;
					Pos = AStart;
					StopPos = AStop;
					while (Pos < StopPos && TabIndex < Tabs.Count)
					{
						TTabPos Item;
						Item.StartPos = (ushort) Pos;
						Item.Size = (ushort) Elrevia.Vcl.Units.Math.Min(ItemWidth(TabIndex), maxTabSize);
						Pos += Item.Size + FEdgeWidth;
						if (Pos <= StopPos)
						{
							TabPositions.Add(Item);
							TabIndex++;
						}
					}
				}
			}
			return TabIndex - First;
		}

		/// <summary>
		/// The scroller starts hidden with an empty range. SetupTabPositions sets its place, range
		/// and visibility, and ScrollClick turns its position into FirstIndex.
		/// </summary>
		internal void CreateScroller()
		{
			FScroller = new TScroller(this);
			TScroller Scroller = FScroller;
			Scroller.Parent = this;
			Scroller.Top = 3;
			Scroller.Min = 0;
			Scroller.Max = 0;
			Scroller.Position = 0;
			Scroller.Visible = false;
			Scroller.set_OnClick(new TNotifyEvent(ScrollClick));
		}

		internal void InitBitmaps()
		{
			MemBitmap = new TBitmap();
			BrushBitmap = new TBitmap();
		}

		/// <summary>
		/// FEdgeImageList is freed here too: the control owns it, and CreateEdgeParts replaces it.
		/// </summary>
		internal void DoneBitmaps()
		{
			MemBitmap.Free();
			BrushBitmap.Free();
			FEdgeImageList.Free();
		}

		/// <summary>
		/// Recomputes FTabHeight and rebuilds FEdgeImageList. The height is FOwnerDrawHeight for
		/// owner draw. Otherwise it is the text height of "T" plus 4, raised to the image height
		/// plus 4 if that is larger: 13-pixel text with 16-pixel images gives 20. The new list is
		/// built before the old one is freed, and FTabHeight is rolled back if building fails.
		/// </summary>
		internal void CreateEdgeParts()
		{
			MemBitmap.Canvas.Font = Font;
			fa edgeInfo = new fa();

			int tmpTabHeight = FTabHeight;
			int YOffset;
			int imageWidth;
			int imageHeight;
			TImageList newImageList;
			try
			{
				if (FStyle == TTabStyle.tsOwnerDraw)
				{
					FTabHeight = FOwnerDrawHeight;
				}
				else
				{
					FTabHeight = MemBitmap.Canvas.TextHeight("T") + 4;
					if (FImages != null && FTabHeight < FImages.Height + 4)
						FTabHeight = FImages.Height + 4;
				}
				YOffset = FTabHeight - 1;
				// Edge images are FEdgeWidth wide and one tab tall for top and bottom positions.
				// For side positions the two sizes are swapped to match the rotated strip.
				if (FTabPosition < TTabPosition.tpLeft)
				{
					imageWidth = FEdgeWidth;
					imageHeight = FTabHeight;
				}
				else
				{
					imageWidth = FTabHeight;
					imageHeight = FEdgeWidth;
				}
				newImageList = new TImageList(imageWidth, imageHeight, Elrevia.Vcl.ImgList.ahh.drMask);
			}
			catch (System.Exception e)
			{
				object e2 = (!(e is RuntimeWrappedException)) ? e : ((RuntimeWrappedException)e).WrappedException;
				Elrevia.Delphi.System.Unit.byc = e2;
				FTabHeight = tmpTabHeight;
				throw;
			}
			FEdgeImageList.Free();
			FEdgeImageList = newImageList;
			// The modern styles draw their own outlines and do not call PaintEdge, so they get an
			// image list with nothing added.
			if (FStyle < TTabStyle.tsModernTabs || FStyle > TTabStyle.tsPopoutModernTabs)
			{
				TBitmap tempBitmap = new TBitmap();
				try
				{
					tempBitmap.Width = imageWidth;
					tempBitmap.Height = imageHeight;
					// Each part is drawn over an olive fill and added with olive as the mask
					// colour, so every pixel not drawn becomes transparent when the image is
					// stamped.
					TColor tempColor = clOlive;
					// Y is the starting row, YMod the one-pixel step direction and YEnd the
					// opposite row. The rows run 0 to FTabHeight-1 for bottom and right, and the
					// reverse for top and left. The Draw helpers use only these three values, so
					// one set of drawing code serves both directions.
					if (FTabPosition == TTabPosition.tpBottom || FTabPosition == TTabPosition.tpRight)
					{
						edgeInfo.Y = 0;
						edgeInfo.YMod = 1;
						edgeInfo.YEnd = YOffset;
					}
					else
					{
						edgeInfo.Y = YOffset;
						edgeInfo.YMod = -1;
						edgeInfo.YEnd = 0;
					}
					// Parts are appended in enum order from epSelectedLeft to epUnselectedRight,
					// and that order fixes the indices PaintEdge uses.
					for (TEdgePart Part = TEdgePart.epSelectedLeft; Part <= TEdgePart.epUnselectedRight; Part++)
					{
						TCanvas partCanvas = tempBitmap.Canvas;
						partCanvas.Brush.Color = tempColor;
						partCanvas.Brush.Style = TBrushStyle.bsSolid;
						partCanvas.FillRect(Elrevia.Vcl.Types.Unit.Rect(0, 0, imageWidth, imageHeight));
						switch (Part)
						{
							case TEdgePart.epSelectedLeft:
								DrawSelectedLeft(ref edgeInfo, this, tempBitmap.Canvas);
								break;
							case TEdgePart.epUnselectedLeft:
								DrawUnselectedLeft(ref edgeInfo, this, tempBitmap.Canvas);
								break;
							case TEdgePart.epSelectedRight:
								DrawSelectedRight(ref edgeInfo, this, tempBitmap.Canvas);
								break;
							case TEdgePart.epUnselectedRight:
								DrawUnselectedRight(ref edgeInfo, this, tempBitmap.Canvas);
								break;
						}
						FEdgeImageList.AddMasked(tempBitmap, tempColor);
					}
				}
				finally
				{
					tempBitmap.Free();
				}
			}
		}

		/// <summary>
		/// Moves FFirstIndex so the selected tab is shown, for fixed-width layout only.
		/// FirstVisibleTab holds FFirstIndex + FVisibleTabs - 1, the last index shown. If the
		/// selection is at or past it, FindFirstIndex picks a start from which the selection fits,
		/// with one more step if it still lands past the end. If the selection is before
		/// FFirstIndex, it becomes the first tab. Example: first 2 with 4 visible shows tabs up to
		/// 5, and selecting 1 sets FFirstIndex to 1.
		/// </summary>
		internal void FixTabPos()
		{
			if (!FShrinkToFit && Tabs.Count > 0)
			{
				// FVisibleTabs is refreshed first when not all tabs are shown, because the checks
				// below depend on it.
				if (FVisibleTabs < Tabs.Count)
					SetupTabPositions();
				int FirstVisibleTab = FFirstIndex + FVisibleTabs - 1;
				if (FirstVisibleTab > 0 && FTabIndex >= FirstVisibleTab)
				{
					FFirstIndex = FindFirstIndex(this, CalcStopPos(this), StartMargin, Canvas, FTabIndex);
					FirstVisibleTab = FFirstIndex + FVisibleTabs - 1;
					if (FTabIndex > FirstVisibleTab)
						FFirstIndex++;
				}
				else if (FTabIndex >= 0 && FTabIndex < FFirstIndex)
				{
					FFirstIndex = FTabIndex;
				}
			}
		}

		/// <summary>
		/// The scroller's position is used directly as the first tab index. SetFirstIndex ignores
		/// values out of range and repaints.
		/// </summary>
		internal void ScrollClick(object Sender)
		{
			FirstIndex = (Sender as TScroller).Position;
		}

		/// <summary>
		/// Soft-top changes lines that are baked into the edge images, so those are rebuilt as
		/// well.
		/// </summary>
		internal void SetSoftTop([In] bool Value)
		{
			if (Value != SoftTop)
			{
				FSoftTop = Value;
				CreateEdgeParts();
				Invalidate();
			}
		}

		/// <summary>
		/// Moves the change link from the old list to the new one, so only the current list
		/// triggers ImageListChange. It also asks for a free notification, so Notification can
		/// clear Images when the list is destroyed. Edge parts are rebuilt because image height can
		/// raise FTabHeight.
		/// </summary>
		internal void SetImages([In] TCustomImageList Value)
		{
			if (!object.Equals((object)Images, (object)Value))
			{
				if (Images != null)
					Images.UnRegisterChanges(FImageChangeLink);
				FImages = Value;
				if (Images != null)
				{
					Images.RegisterChanges(FImageChangeLink);
					TComponentHelper.FreeNotification(Images, this);
				}
				CreateEdgeParts();
				Invalidate();
			}
		}

		/// <summary>
		/// Space reserved for the scroller along the strip: its width for top and bottom, its
		/// height for the sides, plus 4 pixels.
		/// </summary>
		internal int ScrollerSize()
		{
			if (FTabPosition < TTabPosition.tpLeft)
				return Scroller.Width + 4;
			return Scroller.Height + 4;
		}

		internal void SetShrinkToFit([In] bool Value)
		{
			if (FShrinkToFit != Value)
			{
				FShrinkToFit = Value;
				Invalidate();
			}
		}

		/// <summary>
		/// Changing the side rotates the text on both the control canvas and MemBitmap and turns
		/// the scroller to match the strip direction. It also rebuilds the edges, whose image width
		/// and height swap.
		/// </summary>
		internal void SetTabPosition([In] TTabPosition Value)
		{
			if (FTabPosition != Value)
			{
				FTabPosition = Value;
				SetFontOrientation(Canvas);
				SetFontOrientation(MemBitmap.Canvas);
				if (FTabPosition < TTabPosition.tpLeft)
					FScroller.ScrollOrientation = TScrollOrientation.soLeftRight;
				else
					FScroller.ScrollOrientation = TScrollOrientation.soUpDown;
				CreateEdgeParts();
				Invalidate();
			}
		}

		/// <summary>
		/// Orientation is given in tenths of a degree: 2700 for right, 900 for left and 0
		/// otherwise, so side captions run along the strip.
		/// </summary>
		internal void SetFontOrientation(TCanvas ACanvas)
		{
			if (FTabPosition == TTabPosition.tpRight)
				ACanvas.Font.Orientation = 270 * 10;
			else if (FTabPosition == TTabPosition.tpLeft)
				ACanvas.Font.Orientation = 090 * 10;
			else
				ACanvas.Font.Orientation = 000 * 10;
		}

		/// <summary>
		/// Callers give coordinates in strip terms (along, across). For side positions both points
		/// are swapped before drawing, which turns a horizontal line into a vertical one.
		/// </summary>
		internal void DrawLine(TCanvas Canvas, int FromX, int FromY, int ToX, int ToY)
		{
			int tmpPos;
			if (FTabPosition >= TTabPosition.tpLeft && FTabPosition <= TTabPosition.tpRight)
			{
				tmpPos = FromX; FromX = FromY; FromY = tmpPos;
				tmpPos = ToX; ToX = ToY; ToY = tmpPos;
			}
			Canvas.MoveTo(FromX, FromY);
			Canvas.LineTo(ToX, ToY);
		}

		internal void ImageListChange(object Sender)
		{
			Invalidate();
		}

		/// <summary>
		/// Draws the classic tab look into MemBitmap: background, the two separator lines, then
		/// each tab's edges, fill, image, caption and outline. bottomY is where the tabs begin
		/// across the strip, edgeTopY is the separator row, edgeBottomY marks the far side and PosY
		/// points from the separator into the strip. For a bottom position with FTabHeight 20, tabs
		/// start at 0, the separators are rows 0 and 1, and the tab outline is row 19.
		/// </summary>
		internal void DoDefaultPainting()
		{
			bool selectedTab;
			int bottomY, edgeBottomY, edgeTopY, PosY;
			TTabPos tabPos;
			TEdgeType edgeBefore, edgeAfter;
			TRect tabRect;
			string oneTab;
			int lastButOne, imgIndex;
			TCanvas canvas, linesCanvas;
			if (FTabPosition == TTabPosition.tpBottom || FTabPosition == TTabPosition.tpRight)
			{
				bottomY = 0;
				edgeTopY = 0;
				edgeBottomY = FTabHeight;
				PosY = 1;
			}
			else if (FTabPosition == TTabPosition.tpTop)
			{
				bottomY = ClientHeight - FTabHeight;
				edgeTopY = ClientHeight - 1;
				PosY = -1;
				edgeBottomY = bottomY - 1;
			}
			else
			{
				bottomY = ClientWidth - FTabHeight;
				edgeTopY = ClientWidth - 1;
				PosY = -1;
				edgeBottomY = bottomY - 1;
			}
			int PaintWidth;
			if (FTabPosition < TTabPosition.tpLeft)
				PaintWidth = MemBitmap.Width;
			else
				PaintWidth = MemBitmap.Height;
			canvas = MemBitmap.Canvas;
			canvas.Brush.Bitmap = BrushBitmap;
			// With themes on and ParentBackground set, the parent paints its background into
			// MemBitmap through WM_ERASEBKGND. Otherwise the bitmap is filled with the BrushBitmap
			// tile installed just above.
			if (Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled && ParentBackground)
			{
				Perform(WM_ERASEBKGND, (int)MemBitmap.Canvas.Handle, 0);
			}
			else
			{
				canvas.FillRect(Elrevia.Vcl.Types.Unit.Rect(0, 0, MemBitmap.Width, MemBitmap.Height));
			}
			canvas.Pen.Width = 1;
			canvas.Pen.Color = clBtnShadow;
			DrawLine(MemBitmap.Canvas, 0, edgeTopY, PaintWidth + 1, edgeTopY);
			if (!FSoftTop)
			{
				canvas.Pen.Color = clWindowFrame;
				DrawLine(MemBitmap.Canvas, 0, edgeTopY + PosY, PaintWidth + 1, edgeTopY + PosY);
			}
			// lastButOne is the width of "X...". A caption is drawn only if its area is at least
			// that wide or the whole caption fits, so a narrow tab whose caption would not fit
			// gets no text at all.
			lastButOne = canvas.TextWidth("X...");
			int tempIndex = TabPositions.Count - 1;
			for (int Index = 0; Index <= tempIndex; ++Index)
			{
				tabPos = (TTabPos) TabPositions[Index];
				// Each tab draws the edge at its start (edgeAfter), which also closes the tab
				// before it. Only the last shown tab draws an edge at its end (edgeBefore).
				// selToNotSel means the previous tab is the selected one.
				bool firstTab = Index == 0;
				bool lastTab = Index == VisibleTabs - 1;
				selectedTab = Index + FirstIndex == TabIndex;
				bool selToNotSel = Index + FirstIndex - 1 == TabIndex;
				edgeBefore = TEdgeType.etNone;
				if (lastTab)
				{
					if (selectedTab)
						edgeBefore = TEdgeType.etLastIsSel;
					else
						edgeBefore = TEdgeType.etLastNotSel;
				}
				if (firstTab)
				{
					if (selectedTab)
						edgeAfter = TEdgeType.etFirstIsSel;
					else
						edgeAfter = TEdgeType.etFirstNotSel;
				}
				else if (selToNotSel)
				{
					edgeAfter = TEdgeType.etSelToNotSel;
				}
				else if (selectedTab)
				{
					edgeAfter = TEdgeType.etNotSelToSel;
				}
				else
				{
					edgeAfter = TEdgeType.etNotSelToNotSel;
				}
				// The start edge sits in the FEdgeWidth gap just before the tab.
				if (edgeAfter != TEdgeType.etNone)
					PaintEdge(tabPos.StartPos - FEdgeWidth, bottomY, FTabHeight - 1, edgeAfter);
				if (FTabPosition < TTabPosition.tpLeft)
					tabRect = Elrevia.Vcl.Types.Unit.Rect(tabPos.StartPos, bottomY, tabPos.StartPos + tabPos.Size, bottomY + FTabHeight);
				else
					tabRect = Elrevia.Vcl.Types.Unit.Rect(bottomY, tabPos.StartPos, bottomY + FTabHeight, tabPos.StartPos + tabPos.Size);
				// The fill also covers the separator rows inside the tab's span. For unselected
				// tabs those rows are drawn again at the end of the loop, so only the selected tab
				// looks joined to the page.
				if (selectedTab)
					MemBitmap.Canvas.Brush.Color = SelectedColor;
				else
					MemBitmap.Canvas.Brush.Color = UnselectedColor;
				MemBitmap.Canvas.FillRect(tabRect);
				if (FStyle == TTabStyle.tsOwnerDraw)
					DrawTab(MemBitmap.Canvas, tabRect, Index + FirstIndex, selectedTab);
				else
				{
					// Caption area: for top and bottom it moves 2 down and 1 right. For left, the
					// origin moves to the tab's far end, because text turned 90 degrees runs
					// upward. For right, it moves across by one text height plus 1.
					canvas = MemBitmap.Canvas;
					if (FTabPosition < TTabPosition.tpLeft)
					{
						tabRect.Top = tabRect.Top + 2;
						tabRect.Left = tabRect.Left + 1;
						tabRect.Right = tabRect.Right + 1;
					}
					else
					{
						if (FTabPosition == TTabPosition.tpRight)
							tabRect.Left = tabRect.Left + (1 + canvas.TextHeight("X"));
						else
						{
							tabRect.Left = tabRect.Left + 2;
							tabRect.Top = tabRect.Top + tabPos.Size;
						}
						tabRect.Right = tabRect.Left + tabPos.Size;
						tabRect.Bottom = tabRect.Top + FTabHeight;
					}
					// The image is drawn at the caption origin, and the caption area then shrinks
					// by the image size plus 2. For side positions the image is placed along the
					// rotated text direction.
					if (FImages != null)
					{
						imgIndex = GetImageIndex(Index + FirstIndex);
						if (imgIndex > -1 && imgIndex < FImages.Count)
						{
							if (FTabPosition < TTabPosition.tpLeft)
							{
								FImages.Draw(MemBitmap.Canvas, tabRect.Left, tabRect.Top, imgIndex, true);
								tabRect.Left = tabRect.Left + (2 + FImages.Width);
								tabRect.Top = tabRect.Top + 2;
							}
							else if (FTabPosition == TTabPosition.tpRight)
							{
								FImages.Draw(MemBitmap.Canvas, tabRect.Left - canvas.TextHeight("X"), tabRect.Top, imgIndex,
									true);
								tabRect.Top = tabRect.Top + (2 + FImages.Height);
								tabRect.Right = tabRect.Right - FImages.Height;
								tabRect.Left = tabRect.Left + 2;
							}
							else
							{
								FImages.Draw(MemBitmap.Canvas, tabRect.Left, tabRect.Top - FImages.Height, imgIndex, true);
								tabRect.Top = tabRect.Top - (2 + FImages.Height);
								tabRect.Right = tabRect.Right - FImages.Height;
								tabRect.Left = tabRect.Left + 2;
							}
						}
					}
					oneTab = Tabs.get_Strings(Index + FirstIndex);
					if (tabRect.Right - tabRect.Left >= lastButOne || canvas.TextWidth(oneTab) <= tabRect.Right - tabRect.Left)
						canvas.TextRect(ref tabRect, ref oneTab, TTextFormat.tfEndEllipsis | TTextFormat.tfNoClip);
				}
				// Only the last shown tab gets a closing edge after its caption.
				if (edgeBefore != TEdgeType.etNone)
					PaintEdge(tabPos.StartPos + tabPos.Size, bottomY, FTabHeight - 1, edgeBefore);
				linesCanvas = MemBitmap.Canvas;
				if (FStyle == TTabStyle.tsSoftTabs)
					linesCanvas.Pen.Color = clBtnShadow;
				else
					linesCanvas.Pen.Color = clWindowFrame;
				DrawLine(MemBitmap.Canvas, tabPos.StartPos, edgeBottomY - PosY, tabPos.StartPos + tabPos.Size,
					edgeBottomY - PosY);
				// For unselected tabs the separator rows are redrawn over the fill. With SoftTop
				// the inner row takes the background colour instead of the frame colour.
				if (!selectedTab)
				{
					if (SoftTop)
						linesCanvas.Pen.Color = BackgroundColor;
					else
						linesCanvas.Pen.Color = clWindowFrame;
					DrawLine(MemBitmap.Canvas, tabPos.StartPos, edgeTopY + PosY, tabPos.StartPos + tabPos.Size, edgeTopY + PosY);
					linesCanvas.Pen.Color = clBtnShadow;
					DrawLine(MemBitmap.Canvas, tabPos.StartPos, edgeTopY, tabPos.StartPos + tabPos.Size + 1, edgeTopY);
				}
			}
		}

		/// <summary>
		/// Flat style. The whole bitmap is filled with a lightened button face and two separator
		/// lines are drawn. Each tab gets a frame and fill only when selected, or a short divider
		/// on its right otherwise, then its image and caption. Rows sit 2 pixels further in than in
		/// the default style. edgeLeftTemp, half of FEdgeWidth (4 by default), spreads each tab
		/// over half the gap on both sides.
		/// </summary>
		internal void DoModernPainting()
		{
			int bottomY, edgeTopY, edgeLeftTemp, lastButOne;
			TCanvas Canvas;
			int PaintWidth;
			TTabPos TabPos;
			bool ShowIcon;
			string OneTab;
			int ImgIndex;
			TRect ItemRect;
			TColor HighlightColor;
			if (FTabPosition == TTabPosition.tpBottom || FTabPosition == TTabPosition.tpRight)
			{
				bottomY = 2;
				edgeTopY = 1;
			}
			else if (FTabPosition == TTabPosition.tpTop)
			{
				bottomY = ClientHeight - FTabHeight - 2;
				edgeTopY = ClientHeight - 2;
			}
			else
			{
				bottomY = ClientWidth - FTabHeight - 2;
				edgeTopY = ClientWidth - 2;
			}
			if (FTabPosition < TTabPosition.tpLeft)
				PaintWidth = MemBitmap.Width;
			else
				PaintWidth = MemBitmap.Height;
			Canvas = MemBitmap.Canvas;
			HighlightColor = Elrevia.Vcl.GraphUtil.Unit.GetHighLightColor(clBtnFace, 33);
			Canvas.Brush.Color = HighlightColor;
			Canvas.Pen.Width = 1;
			Canvas.Pen.Color = BackgroundColor;
			ItemRect = Elrevia.Vcl.Types.Unit.Rect(0, 0, MemBitmap.Width, MemBitmap.Height);
			Canvas.Rectangle(ItemRect);
			DrawLine(MemBitmap.Canvas, 0, edgeTopY, PaintWidth, edgeTopY);
			// The second separator is one row further into the strip than the first.
			if (FTabPosition == TTabPosition.tpBottom || FTabPosition == TTabPosition.tpRight)
				edgeTopY++;
			else
				edgeTopY--;
			Canvas.Pen.Color = clWindowFrame;
			DrawLine(MemBitmap.Canvas, 0, edgeTopY, PaintWidth, edgeTopY);
			lastButOne = Canvas.TextWidth("X...");
			edgeLeftTemp = FEdgeWidth / 2;
			int TempIndex = TabPositions.Count - 1;
			for (int Index = 0; Index <= TempIndex; ++Index)
			{
				TabPos = (TTabPos) TabPositions[Index];
				var selectedTab = Index + FirstIndex == TabIndex;
				// previousSelectedTab means the next tab is the selected one. That tab draws its
				// own left border, so no divider is drawn at this tab's end.
				var previousSelectedTab = Index + FirstIndex + 1 == TabIndex;
				if (selectedTab)
				{
					MemBitmap.Canvas.Pen.Color = clWindowFrame;
					DrawLine(MemBitmap.Canvas, TabPos.StartPos - edgeLeftTemp + 1, bottomY, TabPos.StartPos - edgeLeftTemp + 1,
						bottomY + FTabHeight);
					MemBitmap.Canvas.Pen.Color = Elrevia.Vcl.GraphUtil.Unit.GetHighLightColor(SelectedColor, 19);
					DrawLine(MemBitmap.Canvas, TabPos.StartPos - edgeLeftTemp + 2, bottomY, TabPos.StartPos - edgeLeftTemp + 2,
						bottomY + FTabHeight);
					MemBitmap.Canvas.Pen.Color = clWindowFrame;
					if (FTabPosition == TTabPosition.tpBottom || FTabPosition == TTabPosition.tpRight)
						DrawLine(MemBitmap.Canvas, TabPos.StartPos + 1 - edgeLeftTemp, bottomY + FTabHeight - 1,
							TabPos.StartPos + TabPos.Size + 1 + edgeLeftTemp, bottomY + FTabHeight - 1);
					else
						DrawLine(MemBitmap.Canvas, TabPos.StartPos + 1 - edgeLeftTemp + 1, bottomY,
							TabPos.StartPos + TabPos.Size + 1 + edgeLeftTemp, bottomY);
					DrawLine(MemBitmap.Canvas, TabPos.StartPos + TabPos.Size + edgeLeftTemp, bottomY,
						TabPos.StartPos + TabPos.Size + edgeLeftTemp, bottomY + FTabHeight - 1);
					MemBitmap.Canvas.Brush.Color = SelectedColor;
					if (FTabPosition < TTabPosition.tpLeft)
						ItemRect = Elrevia.Vcl.Types.Unit.Rect(TabPos.StartPos + 2 - edgeLeftTemp, bottomY,
							TabPos.StartPos + TabPos.Size + edgeLeftTemp, bottomY + FTabHeight - 1);
					else
						ItemRect = Elrevia.Vcl.Types.Unit.Rect(bottomY, TabPos.StartPos + 2 - edgeLeftTemp, bottomY + FTabHeight - 1,
							TabPos.StartPos + TabPos.Size + edgeLeftTemp);
					// A one-pixel shift that depends on the side lines the fill up with the frame
					// lines drawn just above.
					if (FTabPosition == TTabPosition.tpTop)
					{
						ItemRect.Left = ItemRect.Left + 1;
						ItemRect.Top = ItemRect.Top + 1;
						ItemRect.Bottom = ItemRect.Bottom + 1;
					}
					else if (FTabPosition == TTabPosition.tpLeft)
					{
						ItemRect.Left = ItemRect.Left + 1;
						ItemRect.Top = ItemRect.Top + 1;
						ItemRect.Right = ItemRect.Right + 1;
					}
					else if (FTabPosition == TTabPosition.tpRight)
						ItemRect.Top = ItemRect.Top + 1;
					else
						ItemRect.Left = ItemRect.Left + 1;
					MemBitmap.Canvas.FillRect(ItemRect);
				}
				else if (!previousSelectedTab)
				{
					MemBitmap.Canvas.Pen.Color = clBtnShadow;
					DrawLine(MemBitmap.Canvas, TabPos.StartPos + TabPos.Size + edgeLeftTemp, bottomY + 3,
						TabPos.StartPos + TabPos.Size + edgeLeftTemp, bottomY + FTabHeight - 1 - 2);
				}
				if (FTabPosition < TTabPosition.tpLeft)
					ItemRect = Elrevia.Vcl.Types.Unit.Rect((int) TabPos.StartPos, bottomY, TabPos.StartPos + TabPos.Size, bottomY + FTabHeight);
				else
					ItemRect = Elrevia.Vcl.Types.Unit.Rect(bottomY, (int) TabPos.StartPos, bottomY + FTabHeight, TabPos.StartPos + TabPos.Size);
				Canvas = MemBitmap.Canvas;
				// A clear brush lets the image and caption go over the tab fill without painting a
				// box behind them.
				Canvas.Brush.Style = TBrushStyle.bsClear;
				if (FTabPosition < TTabPosition.tpLeft)
				{
					ItemRect.Top = ItemRect.Top + 2;
					ItemRect.Left = ItemRect.Left + 1;
					ItemRect.Right = ItemRect.Right + 1;
				}
				else
				{
					if (FTabPosition == TTabPosition.tpRight)
						ItemRect.Left = ItemRect.Left + (1 + Canvas.TextHeight("X"));
					else
					{
						ItemRect.Left = ItemRect.Left + 2;
						ItemRect.Top = ItemRect.Top + TabPos.Size;
					}
					ItemRect.Right = ItemRect.Left + TabPos.Size + 2;
					ItemRect.Bottom = ItemRect.Top + FTabHeight;
				}
				if (FImages != null)
				{
					ImgIndex = GetImageIndex(Index + FirstIndex);
					if (ImgIndex > -1 && ImgIndex < FImages.Count)
						ShowIcon = true;
					else
						ShowIcon = false;
					if (FTabPosition < TTabPosition.tpLeft)
					{
						// Horizontal tabs draw the image only if it leaves room: its left edge
						// plus 2 plus the image width must stay left of the area's right edge.
						if (ShowIcon && (ItemRect.Left + 2) + FImages.Width < ItemRect.Right)
						{
							FImages.Draw(MemBitmap.Canvas, ItemRect.Left, ItemRect.Top, ImgIndex, true);
							ItemRect.Left = ItemRect.Left + (2 + FImages.Width);
						}
						ItemRect.Top = ItemRect.Top + 2;
					}
					else if (FTabPosition == TTabPosition.tpRight)
					{
						if (ShowIcon)
						{
							FImages.Draw(MemBitmap.Canvas, ItemRect.Left - Canvas.TextHeight("X") + 2, ItemRect.Top, ImgIndex,
								true);
							ItemRect.Top = ItemRect.Top + (2 + FImages.Height);
							ItemRect.Right = ItemRect.Right - FImages.Height;
						}
						ItemRect.Left = ItemRect.Left + 2;
					}
					else
					{
						if (ShowIcon)
						{
							FImages.Draw(MemBitmap.Canvas, ItemRect.Left, ItemRect.Top - FImages.Height, ImgIndex, true);
							ItemRect.Top = ItemRect.Top - (2 + FImages.Height);
							ItemRect.Right = ItemRect.Right - FImages.Height;
						}
						ItemRect.Left = ItemRect.Left + 2;
					}
				}
				OneTab = Tabs.get_Strings(Index + FirstIndex);
				if (ItemRect.Right - ItemRect.Left >= lastButOne || Canvas.TextWidth(OneTab) <= ItemRect.Right - ItemRect.Left)
					Canvas.TextRect(ref ItemRect, ref OneTab, TTextFormat.tfEndEllipsis | TTextFormat.tfNoClip);
			}
		}

		/// <summary>
		/// Each tab is a rectangle with a shadow border covering its share of the gap. The selected
		/// tab is filled with the highlight colour and grows by one pixel outward: up for top, down
		/// for bottom, left for left and right for right. Image and caption placement follow
		/// DoModernPainting with slightly different insets.
		/// </summary>
		internal void DoPopoutModernPainting()
		{
			int bottomY;
			TCanvas Canvas;
			int lastButOne;
			int TempIndex, edgeLeftTemp;
			bool selectedTab;
			TTabPos TabPos;
			TRect ItemRect;
			string OneTab;
			int ImgIndex;
			bool ShowIcon;
			int ImgPos;
			if (FTabPosition == TTabPosition.tpBottom || FTabPosition == TTabPosition.tpRight)
				bottomY = 0;
			else if (FTabPosition == TTabPosition.tpTop)
				bottomY = ClientHeight - FTabHeight;
			else
				bottomY = ClientWidth - FTabHeight;
			MemBitmap.Canvas.Brush.Color = Elrevia.Vcl.GraphUtil.Unit.GetHighLightColor(clBtnFace, 33);
			ItemRect = Elrevia.Vcl.Types.Unit.Rect(0, 0, MemBitmap.Width, MemBitmap.Height);
			MemBitmap.Canvas.FillRect(ItemRect);
			lastButOne = MemBitmap.Canvas.TextWidth("X...");
			edgeLeftTemp = FEdgeWidth / 2;
			MemBitmap.Canvas.Pen.Width = 1;
			TempIndex = TabPositions.Count - 1;
			for (int Index = 0; Index <= TempIndex; ++Index)
			{
				TabPos = (TTabPos) TabPositions[Index];
				selectedTab = Index + FirstIndex == TabIndex;
				if (FTabPosition < TTabPosition.tpLeft)
					ItemRect = Elrevia.Vcl.Types.Unit.Rect(TabPos.StartPos - edgeLeftTemp, bottomY, TabPos.StartPos + TabPos.Size + 2 + edgeLeftTemp,
						bottomY + FTabHeight);
				else
					ItemRect = Elrevia.Vcl.Types.Unit.Rect(bottomY, TabPos.StartPos - edgeLeftTemp, bottomY + FTabHeight,
						TabPos.StartPos + TabPos.Size + 2 + edgeLeftTemp);
				if (selectedTab)
				{
					switch (TabPosition)
					{
						case TTabPosition.tpTop:
							ItemRect.Top = ItemRect.Top - 1;
							break;
						case TTabPosition.tpLeft:
							ItemRect.Left = ItemRect.Left - 1;
							break;
						case TTabPosition.tpBottom:
							ItemRect.Bottom = ItemRect.Bottom + 1;
							break;
						case TTabPosition.tpRight:
							ItemRect.Right = ItemRect.Right + 1;
							break;
					}
				}
				Canvas = MemBitmap.Canvas;
				Canvas.Pen.Color = clBtnShadow;
				Canvas.Pen.Width = 1;
				if (selectedTab)
					Canvas.Brush.Color = clBtnHighlight;
				else
					Canvas.Brush.Color = clBtnFace;
				Canvas.Rectangle(ItemRect);
				Canvas.Brush.Style = TBrushStyle.bsClear;
				if (selectedTab)
				{
					if (TabPosition == TTabPosition.tpRight)
						ItemRect.Left = ItemRect.Left + 1;
					else if (TabPosition == TTabPosition.tpBottom)
						ItemRect.Top = ItemRect.Top + 1;
				}
				if (FTabPosition < TTabPosition.tpLeft)
				{
					ItemRect.Top = ItemRect.Top + 1;
					ItemRect.Left = ItemRect.Left + 3;
				}
				else
				{
					ItemRect.Top = ItemRect.Top + 2;
					if (FTabPosition == TTabPosition.tpRight)
						ItemRect.Left = ItemRect.Left + (1 + Canvas.TextHeight("X"));
					else
					{
						ItemRect.Left = ItemRect.Left + 2;
						ItemRect.Top = ItemRect.Top + TabPos.Size + edgeLeftTemp;
					}
					ItemRect.Right = ItemRect.Left + TabPos.Size + edgeLeftTemp;
					ItemRect.Bottom = ItemRect.Top + FTabHeight;
				}
				if (FImages != null)
				{
					ImgIndex = GetImageIndex(Index + FirstIndex);
					ShowIcon = ImgIndex > -1 && ImgIndex < FImages.Count;
					if (FTabPosition < TTabPosition.tpLeft)
					{
						if (ShowIcon)
						{
							FImages.Draw(MemBitmap.Canvas, ItemRect.Left, ItemRect.Top + 1, ImgIndex, true);
							ItemRect.Left = ItemRect.Left + (2 + FImages.Width);
						}
						ItemRect.Top = ItemRect.Top + 2;
					}
					else if (FTabPosition == TTabPosition.tpRight)
					{
						if (ShowIcon)
						{
							FImages.Draw(MemBitmap.Canvas, ItemRect.Left - Canvas.TextHeight("X") + 2, ItemRect.Top, ImgIndex,
								true);
							ItemRect.Top = ItemRect.Top + (2 + FImages.Height);
							ItemRect.Right = ItemRect.Right - FImages.Height;
						}
						ItemRect.Left = ItemRect.Left + 2;
					}
					else
					{
						// For the left position the image goes above the caption origin, and it is
						// drawn only if it stays within the tab's span.
						ImgPos = ItemRect.Top - FImages.Height;
						if ((ShowIcon != false) && (ImgPos >= (ItemRect.Top - TabPos.Size - edgeLeftTemp)))
						{
							FImages.Draw(MemBitmap.Canvas, ItemRect.Left, ImgPos, ImgIndex, true);
							ItemRect.Top = ItemRect.Top - (2 + FImages.Height);
							ItemRect.Right = ItemRect.Right - FImages.Height;
						}
						ItemRect.Left = ItemRect.Left + 2;
					}
				}
				OneTab = Tabs.get_Strings(Index + FirstIndex);
				if (ItemRect.Right - ItemRect.Left >= lastButOne || Canvas.TextWidth(OneTab) <= ItemRect.Right - ItemRect.Left)
					Canvas.TextRect(ref ItemRect, ref OneTab, TTextFormat.tfEndEllipsis | TTextFormat.tfNoClip);
			}
		}

		/// <summary>
		/// Does nothing until a window handle exists. It sizes MemBitmap to the client area, at
		/// least FTabHeight+5 across the strip, and places the scroller at the far end. Tabs are
		/// then laid out between StartMargin+FEdgeWidth and the length minus EndMargin. If the
		/// scroller is needed, layout is redone in the shorter space, and a cut-off last tab is
		/// allowed.
		/// </summary>
		internal void SetupTabPositions()
		{
			if (HandleAllocated())
			{
				int MinPos, MaxPos, LastFirst;
				if (FTabPosition < TTabPosition.tpLeft)
				{
					MemBitmap.Width = this.ClientWidth;
					if (ClientHeight < FTabHeight + 5)
						MemBitmap.Height = FTabHeight + 5;
					else
						MemBitmap.Height = ClientHeight;
					MaxPos = Width;
					Scroller.Left = MaxPos - Scroller.Width - 2;
					Scroller.Top = 3;
				}
				else
				{
					MemBitmap.Height = this.ClientHeight;
					if (ClientWidth < FTabHeight + 5)
						MemBitmap.Width = FTabHeight + 5;
					else
						MemBitmap.Width = ClientWidth;
					MaxPos = Height;
					Scroller.Top = MaxPos - Scroller.Height - 2;
					if (FTabPosition == TTabPosition.tpRight)
						Scroller.Left = 3;
					else
						Scroller.Left = Width - Scroller.Width - 2;
				}
				SetFontOrientation(this.Canvas);
				MemBitmap.Canvas.Font = Canvas.Font;
				MinPos = StartMargin + FEdgeWidth;
				MaxPos = MaxPos - FEndMargin;
				FVisibleTabs = CalcTabPositions(MinPos, MaxPos, MemBitmap.Canvas, FirstIndex, true);
				if (ScrollerShown())
				{
					MaxPos -= ScrollerSize();
					// LastFirst keeps the count of whole tabs that fit without the scroller, and
					// the scroll range covers the rest. With 10 tabs and 6 fitting, the range is 0
					// to 4.
					LastFirst = FVisibleTabs;
					FVisibleTabs = CalcTabPositions(MinPos, MaxPos, MemBitmap.Canvas, FirstIndex, false);
					Scroller.Visible = true;
					Elrevia.Vcl.Windows.Unit.ShowWindow(Scroller.Handle, 5);
					Scroller.Min = 0;
					Scroller.Max = Tabs.Count - LastFirst;
					Scroller.Position = FirstIndex;
				}
				else if (VisibleTabs >= Tabs.Count)
				{
					// The scroller is hidden here only when every tab is shown. Otherwise its
					// state is left as it is.
					Scroller.Visible = false;
					Elrevia.Vcl.Windows.Unit.ShowWindow(Scroller.Handle, 0);
				}
				// A pending FDoFix request from WMSize is handled once, now that the positions are
				// current. Layout is then redone from the possibly new FirstIndex, allowing a
				// partial tab only while the scroller shows.
				if (FDoFix)
				{
					FDoFix = false;
					FixTabPos();
					FVisibleTabs = CalcTabPositions(MinPos, MaxPos, MemBitmap.Canvas, FirstIndex, !Scroller.Visible);
				}
			}
		}

		internal bool ScrollerShown()
		{
			var shown = AutoScroll && FVisibleTabs < Tabs.Count;
			return shown;
		}

		/// <summary>
		/// A nonzero result keeps the hint from showing. With ShrinkToFit, a hint is allowed only
		/// over a tab whose caption was cut. The caption is measured with tfCalcRect in the tab's
		/// rectangle, less any image. If the needed right edge passes the tab's, the hint shows the
		/// full caption and is tied to that tab's rectangle.
		/// </summary>
		[MessageMethod(45360)]
		public virtual void CMHintShow(ref TCMHintInfo Message)
		{
			Message.Result = 1;
			if (FShrinkToFit)
			{
				if (object.Equals((object)Message.HintInfo.HintControl, (object)this))
				{
					THintInfo HintInfo = Message.HintInfo;
					int item = ItemAtPos(HintInfo.CursorPos, false);
					if (item != -1)
					{
						TRect itemRect = ItemRect(item);
						if (FImages != null && GetImageIndex(item) != -1)
							itemRect.Left = itemRect.Left + (FImages.Width + 2);
						var r = itemRect;
						string s = FTabs.get_Strings(item);
						Canvas.TextRect(ref r, ref s, TTextFormat.tfCalcRect);
						if (itemRect.Right < r.Right)
						{
							Message.Result = 0;
							HintInfo.CursorRect = itemRect;
							HintInfo.HintStr = FTabs.get_Strings(item);
							Message.HintInfo = HintInfo;
						}
					}
				}
			}
		}

		/// <summary>
		/// For fixed-width layout with at least two tabs, the number that fit from index 0 is
		/// counted again. If more fit than before, or all fit, FirstIndex moves back so the last
		/// tabs fill the strip: 10 tabs with 7 fitting gives FirstIndex 3. FDoFix asks the next
		/// paint to bring the selection back into view.
		/// </summary>
		[MessageMethod(5)]
		public virtual void WMSize(ref TWMSize Message)
		{
			base.WMSize(ref Message);
			if ((!FShrinkToFit) && (Tabs.Count > 1))
			{
				int Visible;
				if (FTabPosition < TTabPosition.tpLeft)
					Visible = Width - EndMargin;
				else
					Visible = Height - EndMargin;
				Visible = CountFittingTabs(this, StartMargin + FEdgeWidth, Visible, Canvas, 0);
				if (FTabIndex == Tabs.Count || Visible > FVisibleTabs ||
				    Visible == Tabs.Count)
					FirstIndex = Tabs.Count - Visible;
				FDoFix = true;
			}
			Invalidate();
		}

		/// <summary>
		/// Edge images and the background tile are drawn with colours that include system colours,
		/// so both are rebuilt when those change.
		/// </summary>
		[MessageMethod(45092)]
		public virtual void CMSysColorChange(ref TMessage Message)
		{
			base.CMSysColorChange(ref Message);
			CreateEdgeParts();
			CreateBrushPattern(BrushBitmap);
			MemBitmap.Canvas.Brush.Style = TBrushStyle.bsSolid;
		}

		/// <summary>
		/// Tab height comes from the font's text height, so the font is copied to the canvas and
		/// the edge images are rebuilt.
		/// </summary>
		[MessageMethod(45070)]
		public virtual void CMFontChanged(ref TMessage Message)
		{
			base.CMFontChanged(ref Message);
			Canvas.Font = Font;
			CreateEdgeParts();
			Invalidate();
		}

		[MessageMethod(135)]
		public virtual void WMGetDlgCode(ref TWMNoParams Message)
		{
			Message.Result = 4;
		}

		/// <summary>
		/// Looks for the first caption whose accelerator matches the key. On a match the message is
		/// marked handled, even if that tab is already selected, and OnChange can still veto the
		/// switch. Unmatched keys go to the base handler.
		/// </summary>
		[MessageMethod(45062)]
		public virtual void CMDialogChar(ref TWMKey Message)
		{
			for (int i = 0; i <= (FTabs.Count - 1); ++i)
			{
				if (Elrevia.Vcl.Forms.Unit.IsAccel(Message.CharCode, FTabs.get_Strings(i)))
				{
					Message.Result = 1;
					if (FTabIndex == i)
					{
						return;
					}
					SetTabIndex(i);
					return;
				}
			}
			base.CMDialogChar(ref Message);
		}

		/// <summary>
		/// The change is allowed by default. An OnChange handler can clear the flag to veto
		/// NewIndex.
		/// </summary>
		protected internal bool CanChange(int NewIndex)
		{
			bool Result = true;

			if (FOnChange != null)
				FOnChange(this, NewIndex, ref Result);

			return Result;
		}

		protected internal override void CreateParams(ref TCreateParams Params)
		{
			// After the base class fills Params, the two lowest bits of the window class style are
			// cleared and the rest is kept.
			base.CreateParams(ref Params);
			(Params.WindowClass.style) &= (4294967292u);
		}

		/// <summary>
		/// Runs once, guarded by Disposed_. Owned objects are freed through FreeAndNil on a
		/// temporary and the null is written back, so the fields are null afterwards. DoneBitmaps
		/// frees the bitmaps and edge list before the base class disposes.
		/// </summary>
		public override void Dispose()
		{
			if (!base.Disposed_)
			{
				object NullPointer = (FTabs) as object;
				Elrevia.Vcl.SysUtils.Unit.FreeAndNil(ref NullPointer);
				this.FTabs = (NullPointer) as TStrings;
				object NullPointer2 = (TabPositions) as object;
				Elrevia.Vcl.SysUtils.Unit.FreeAndNil(ref NullPointer2);
				this.TabPositions = (NullPointer2) as TList;
				object NullPointer3 = (FSortedTabPositions) as object;
				Elrevia.Vcl.SysUtils.Unit.FreeAndNil(ref NullPointer3);
				this.FSortedTabPositions = (NullPointer3) as TList;
				DoneBitmaps();
				object NullPointer4 = (FImageChangeLink) as object;
				Elrevia.Vcl.SysUtils.Unit.FreeAndNil(ref NullPointer4);
				this.FImageChangeLink = (NullPointer4) as TChangeLink;
				base.Dispose();
				base.Disposed_ = true;
			}
		}

		/// <summary>
		/// Overrides must return a TTabList, because the constructor casts the result to set its
		/// Tabs back-reference.
		/// </summary>
		protected internal virtual TStrings CreateTabs()
		{
			return new TTabList();
		}

		/// <summary>
		/// Called only for tsOwnerDraw, after the tab rectangle has been filled with its colour.
		/// Without a handler the tab stays empty.
		/// </summary>
		protected internal virtual void DrawTab(TCanvas TabCanvas, TRect R, int Index, bool Selected)
		{
			if (FOnDrawTab != null)
				FOnDrawTab(this, TabCanvas, R, Index, Selected);
		}

		/// <summary>
		/// The body is empty, so no child, the internal scroller included, is passed to Proc.
		/// </summary>
		protected internal override void GetChildren(TGetChildProc Proc, Component Root)
		{
		}

		/// <summary>
		/// By default tab i uses image i. OnGetImageIndex can replace that, and callers skip the
		/// image when the value is outside the list.
		/// </summary>
		protected internal virtual int GetImageIndex(int TabIndex)
		{
			int Result = TabIndex;
			if (FOnGetImageIndex != null)
				FOnGetImageIndex(this, TabIndex, ref Result);
			return Result;
		}

		/// <summary>
		/// ItemWidth calls this only for the owner-draw style, passing the width it computed so the
		/// handler can change it.
		/// </summary>
		protected internal virtual void MeasureTab(int Index, ref int TabWidth)
		{
			if (FOnMeasureTab != null)
				FOnMeasureTab(this, Index, ref TabWidth);
		}

		/// <summary>
		/// Only the left button selects, and only inside the tab band. Clicks in the gaps or beside
		/// the strip leave the selection as it is.
		/// </summary>
		protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseDown(Button, Shift, X, Y);
			if (Button == TMouseButton.mbLeft)
			{
				int Item = ItemAtPos(Elrevia.Vcl.Types.Unit.Point(X, Y), false);
				if (Item != -1)
					SetTabIndex(Item);
			}
		}

		/// <summary>
		/// Clears Images when that image list is freed. Assigning null goes through SetImages,
		/// which unregisters the change link.
		/// </summary>
		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if ((Operation == TOperation.opRemove) && (object.Equals((object)AComponent, (object)Images)))
			{
				Images = null;
			}
		}

		/// <summary>
		/// Layout is refreshed on every paint, and any FDoFix request is handled during it. The
		/// painter is chosen by style: tsModernTabs and later use the modern painters. The finished
		/// bitmap reaches the screen in one Draw call.
		/// </summary>
		protected internal override void Paint()
		{
			SetupTabPositions();
			FDoFix = false;
			if (FStyle < TTabStyle.tsModernTabs)
				DoDefaultPainting();
			else if (FStyle == TTabStyle.tsModernTabs)
				DoModernPainting();
			else
				DoPopoutModernPainting();
			Canvas.Draw(0, 0, MemBitmap);
		}

		protected internal TScroller Scroller
		{
			get { return FScroller; }
		}

		/// <summary>
		/// Accepts -1 (no selection) up to Tabs.Count-1 and throws otherwise. Setting the current
		/// value does nothing, not even the range check. OnChange may veto the change. Before the
		/// change, cancel mode is sent through the parent form, or to the control itself when there
		/// is no form. The tab is brought into view only once a handle exists, then OnClick fires
		/// and the control repaints.
		/// </summary>
		protected internal virtual void SetTabIndex(int Value)
		{
			if (Value != FTabIndex)
			{
				if ((Value < -1) || (Value >= Tabs.Count))
				{
					throw new System.Exception(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SInvalidTabIndex"));
				}
				if (CanChange(Value))
				{
					if (Visible)
					{
						TCustomForm Form = Elrevia.Vcl.Forms.Unit.GetParentForm(this, true);
						if (Form != null)
							Form.SendCancelMode(this);
						else SendCancelMode(this);
					}
					FTabIndex = Value;
					if (HandleAllocated())
						FixTabPos();
					Click();
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Order matters here. The lists and the tab list exist before any layout, and the bitmaps
		/// before CreateBrushPattern and CreateEdgeParts draw into them. The scroller exists before
		/// a position change can turn it, and FEdgeWidth and the colours are set before the edge
		/// images that use them. Defaults are 185 by 21 pixels, no selection, margins of 5, tabs at
		/// the bottom and a dithered button-face background.
		/// </summary>
		public TTabSet(Component AOwner) : base(AOwner)
		{
			this.ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csOpaque | TControlStyle.csDoubleClicks;
			this.Width = 185;
			this.Height = 21;
			this.TabPositions = new TList();
			this.FSortedTabPositions = new TList();
			this.FTabHeight = 20;
			this.FTabs = CreateTabs();
			((this.FTabs) as TTabList).Tabs = this;
			InitBitmaps();
			CreateScroller();
			this.FTabIndex = -1;
			this.FFirstIndex = 0;
			this.FVisibleTabs = 0;
			this.FStartMargin = 5;
			this.FEndMargin = 5;
			this.FTabPosition = TTabPosition.tpBottom;
			this.FImageChangeLink = new TChangeLink();
			this.FImageChangeLink.set_OnChange(new TNotifyEvent(this.ImageListChange));
			this.FEdgeWidth = 9;
			this.FSelectedColor = clBtnFace;
			this.FUnselectedColor = clWindow;
			this.FBackgroundColor = clBtnFace;
			this.FDitherBackground = true;
			CreateBrushPattern(BrushBitmap);
			this.FAutoScroll = true;
			this.FStyle = TTabStyle.tsStandard;
			this.FOwnerDrawHeight = 20;
			// The font is set explicitly rather than taken from the parent, and it feeds
			// FTabHeight in the final CreateEdgeParts.
			this.ParentFont = false;
			this.Font.Name = Elrevia.Vcl.Graphics.Unit.DefFontData.Name;
			this.Font.Height = Elrevia.Vcl.Graphics.Unit.DefFontData.Height;
			this.Font.Style = default(TFontStyles);
			CreateEdgeParts();
		}

		/// <summary>
		/// Returns the tab index under Pos, or -1. The point must lie inside the client area and,
		/// unless IgnoreTabHeight is set, inside the tab band. Side positions swap X and Y into
		/// strip terms. Each tab's span is widened by FEdgeWidth/3 in the half of the band nearer
		/// MinBottom and by FEdgeWidth/2 in the other half, which is 3 or 4 pixels by default.
		/// Spans are checked in order, so the earlier tab wins where two overlap.
		/// </summary>
		public int ItemAtPos(TPoint Pos, [DefaultParameterValue(false)] bool IgnoreTabHeight)
		{
			int AtPos = -1;
			if (((((Pos.X >= 0) && (Pos.X <= ClientWidth)) && (Pos.Y >= 0)) && (Pos.Y <= ClientHeight)))
			{
				int MinBottom;
				int tempPos;
				switch (FTabPosition)
				{
					case TTabPosition.tpBottom:
						MinBottom = 0;
						break;
					case TTabPosition.tpTop:
						MinBottom = ClientHeight - FTabHeight;
						break;
					case TTabPosition.tpLeft:
						{
							tempPos = Pos.X;
							Pos.X = Pos.Y;
							Pos.Y = tempPos;
							MinBottom = ClientWidth - FTabHeight;
							break;
						}
					case TTabPosition.tpRight:
						{
							tempPos = Pos.X;
							Pos.X = Pos.Y;
							Pos.Y = tempPos;
							MinBottom = 0;
							break;
						}
					default:
						{
							MinBottom = 0;
							break;
						}
				}
				if (IgnoreTabHeight || (((Pos.Y >= MinBottom) && (Pos.Y <= (MinBottom + FTabHeight)))))
				{
					int Left, i;
					TTabPos tabPos;
					int Offset;
					if (Pos.Y < (MinBottom + FTabHeight / 2))
						Offset = FEdgeWidth / 3;
					else
						Offset = FEdgeWidth / 2;

					int tempIndex = TabPositions.Count - 1;
					for (i = 0; i <= tempIndex; ++i)
					{
						tabPos = (TTabPos) TabPositions[i];
						Left = tabPos.StartPos - Offset;
						int Right = tabPos.StartPos + tabPos.Size + Offset;
						if (((Pos.X >= Left) && (Pos.X <= Right)))
						{
							AtPos = FirstIndex + i;
							break;
						}
					}
				}
			}
			return AtPos;
		}

		/// <summary>
		/// Takes an absolute tab index and subtracts FFirstIndex to find its slot in TabPositions:
		/// with FFirstIndex 3, Item 5 reads slot 2. A tab that is not laid out gives an empty
		/// rectangle. For top and bottom the result is widened by 1 along the strip and trimmed by
		/// 2 across it. For the sides it is trimmed by 1 across and widened by 1 along.
		/// </summary>
		public TRect ItemRect(int Item)
		{
			if (FFirstIndex > 0)
				Item -= FFirstIndex;
			TRect Result;
			if ((TabPositions.Count > 0) && (Item >= 0) && (Item < TabPositions.Count))
			{
				int Bottom;
				TTabPos Pos = (TTabPos) TabPositions[Item];
				if (TabPosition == TTabPosition.tpBottom || TabPosition == TTabPosition.tpRight)
					Bottom = 0;
				else if (FTabPosition == TTabPosition.tpTop)
					Bottom = ClientHeight - FTabHeight;
				else
					Bottom = ClientWidth - FTabHeight;
				if (FTabPosition < TTabPosition.tpLeft)
				{
					Result = Elrevia.Vcl.Types.Unit.Rect(Pos.StartPos, Bottom, Pos.StartPos + Pos.Size, Bottom + FTabHeight);
					Elrevia.Vcl.Windows.Unit.InflateRect(ref Result, 1, -2);
				}
				else
				{
					Result = Elrevia.Vcl.Types.Unit.Rect(Bottom, Pos.StartPos, Bottom + FTabHeight, Pos.StartPos + Pos.Size);
					Elrevia.Vcl.Windows.Unit.InflateRect(ref Result, -1, 1);
				}
			}
			else
				Result = Elrevia.Vcl.Types.Unit.Rect(0, 0, 0, 0);
			return Result;
		}

		/// <summary>
		/// Caption width plus image width and 2 pixels of padding. Owner-draw tabs may override it
		/// through OnMeasureTab. The font orientation is set first, because rotated text is
		/// measured along its own axis. The caption is drawn 1 pixel in from the tab's start, so
		/// that pixel is counted too: else its last column lies under the edge drawn at the end.
		/// </summary>
		public int ItemWidth(int Index)
		{
			// Measures on the control canvas, whose font CMFontChanged updates and
			// SetupTabPositions copies to MemBitmap, so widths match what is drawn.
			TCanvas tempCanvas = Canvas;
			SetFontOrientation(Canvas);
			int imgIndex;
			int w = tempCanvas.TextWidth(Tabs.get_Strings(Index)) + 1;
			if (FImages != null)
			{
				imgIndex = GetImageIndex(Index);
				if (imgIndex > -1 && imgIndex < FImages.Count)
					w += FImages.Width + 2;
			}
			if (FStyle == TTabStyle.tsOwnerDraw)
				MeasureTab(Index, ref w);
			return w;
		}

		/// <summary>
		/// Covers all tabs, without space for the scroller.
		/// </summary>
		public TRect MinClientRect()
		{
			return MinClientRect(FTabs.Count, false);
		}

		public TRect MinClientRect(bool IncludeScroller)
		{
			return MinClientRect(FTabs.Count, IncludeScroller);
		}

		/// <summary>
		/// Smallest client rectangle that holds the first TabCount tabs, the margins and optionally
		/// the scroller. For side positions Right and Bottom are swapped, so the length ends up in
		/// Bottom.
		/// </summary>
		public TRect MinClientRect(int TabCount, [DefaultParameterValue(false)] bool IncludeScroller)
		{
			int i, Count;
			// Example: StartMargin 5, tab widths 40 and 50, FEdgeWidth 9, EndMargin 5 and
			// FTabHeight 20 give Right 5+49+59+5 = 118 and Bottom 25.
			TRect R = Elrevia.Vcl.Types.Unit.Rect(0, 0, StartMargin, FTabHeight + 5);
			int tempIndex0 = ((TabCount - 1));
			for (i = 0; i <= tempIndex0; ++i)
				R.Right = R.Right + (ItemWidth(i) + FEdgeWidth);
			R.Right = (R.Right + FEndMargin);
			if (IncludeScroller)
				R.Right = (R.Right + ScrollerSize());
			if (FTabPosition >= TTabPosition.tpLeft && FTabPosition <= TTabPosition.tpRight)
			{
				Count = R.Right;
				R.Right = R.Bottom;
				R.Bottom = Count;
			}
			return R;
		}

		/// <summary>
		/// Moves one tab forward or back and wraps around: forward from the last tab gives 0, and
		/// back from 0 gives the last tab. With no selection (-1), forward gives 0 and back gives
		/// the last tab. With fewer than two tabs nothing happens.
		/// </summary>
		public void SelectNext(bool Direction)
		{
			if (Tabs.Count > 1)
			{
				int NewIndex = TabIndex;
				if (Direction)
					NewIndex++;
				else
					NewIndex--;
				if (NewIndex == Tabs.Count)
					NewIndex = 0;
				else if (NewIndex < 0)
					NewIndex = Tabs.Count - 1;
				SetTabIndex(NewIndex);
			}
		}

		[Browsable(false)]
		public TCanvas Canvas
		{
			get { return base.Canvas; }
		}

		[Browsable(false)]
		public int FirstIndex
		{
			get { return FFirstIndex; }
			set { SetFirstIndex(value); }
		}

		/// <summary>
		/// The redeclared properties below only forward to the base control, and their attributes
		/// make them browsable with the given defaults.
		/// </summary>
		[DefaultValue((short)0)]
		[Browsable(true)]
		public new TAlign Align { get { return base.Align; } set { base.Align = value; } }

		public new TAnchors Anchors
		{
			get { return base.Anchors; }
			set { base.Anchors = value; }
		}

		public bool stored_Anchors()
		{
			bool Result = base.stored_Anchors();
			return Result;
		}

		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public bool AutoScroll { get { return FAutoScroll; } set { SetAutoScroll(value); } }

		[DefaultValue(-16777201)]
		[Browsable(true)]
		public TColor BackgroundColor { get { return FBackgroundColor; } set { SetBackgroundColor(value); } }

		[Browsable(true)]
		public new TSizeConstraints Constraints { get { return base.Constraints; } set { base.Constraints = value; } }

		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public bool DitherBackground { get { return FDitherBackground; } set { SetDitherBackground(value); } }

		[DefaultValue((short)(-12))]
		[Browsable(true)]
		public new TCursor DragCursor { get { return base.DragCursor; } set { base.DragCursor = value; } }

		[DefaultValue((short)0)]
		[Browsable(true)]
		public new TDragKind DragKind { get { return base.DragKind; } set { base.DragKind = value; } }

		[DefaultValue((short)0)]
		[Browsable(true)]
		public new TDragMode DragMode { get { return base.DragMode; } set { base.DragMode = value; } }

		public bool get_Enabled()
		{
			bool Result = base.Enabled;
			return Result;
		}

		public void set_Enabled([In] bool Value)
		{
			base.Enabled = Value;
		}

		public bool stored_Enabled()
		{
			bool Result = base.stored_Enabled();
			return Result;
		}

		[DefaultValue(5)]
		[Browsable(true)]
		public int EndMargin { get { return FEndMargin; } set { SetEndMargin(value); } }

		public new TFont Font
		{
			get { return base.Font; }
			set { base.Font = value; }
		}

		public bool stored_Font()
		{
			bool Result = base.stored_Font();
			return Result;
		}

		[Browsable(true)]
		public TCustomImageList Images { get { return FImages; } set { SetImages(value); } }

		[DefaultValue((short)0)]
		[Browsable(true)]
		public new bool ParentBackground { get { return base.ParentBackground; } set { base.ParentBackground = value; } }

		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public new bool ParentShowHint { get { return base.ParentShowHint; } set { base.ParentShowHint = value; } }

		[Browsable(true)]
		public new TPopupMenu PopupMenu { get { return base.PopupMenu; } set { base.PopupMenu = value; } }

		public bool get_ShowHint()
		{
			bool Result = base.ShowHint;
			return Result;
		}

		public void set_ShowHint([In] bool Value)
		{
			base.ShowHint = Value;
		}

		public bool stored_ShowHint()
		{
			bool Result = base.stored_ShowHint();
			return Result;
		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		public bool ShrinkToFit { get { return FShrinkToFit; } set { SetShrinkToFit(value); } }

		[DefaultValue(5)]
		[Browsable(true)]
		public int StartMargin { get { return FStartMargin; } set { SetStartMargin(value); } }

		[DefaultValue(-16777201)]
		[Browsable(true)]
		public TColor SelectedColor { get { return FSelectedColor; } set { SetSelectedColor(value); } }

		[DefaultValue((short)0)]
		[Browsable(true)]
		public bool SoftTop { get { return FSoftTop; } set { SetSoftTop(value); } }

		[DefaultValue((short)0)]
		[Browsable(true)]
		public TTabStyle Style { get { return FStyle; } set { SetTabStyle(value); } }

		/// <summary>
		/// Reads and writes FOwnerDrawHeight. The height actually used is FTabHeight, which equals
		/// this value only for owner draw.
		/// </summary>
		[DefaultValue(20)]
		[Browsable(true)]
		public int TabHeight { get { return FOwnerDrawHeight; } set { SetTabHeight(value); } }

		[Browsable(true)]
		public TStrings Tabs { get { return FTabs; } set { SetTabList(value); } }

		[DefaultValue(-1)]
		[Browsable(true)]
		public int TabIndex { get { return FTabIndex; } set { SetTabIndex(value); } }

		[DefaultValue((short)1)]
		[Browsable(true)]
		public TTabPosition TabPosition { get { return FTabPosition; } set { SetTabPosition(value); } }

		[DefaultValue(-16777211)]
		[Browsable(true)]
		public TColor UnselectedColor { get { return FUnselectedColor; } set { SetUnselectedColor(value); } }

		public bool get_Visible()
		{
			bool Result = base.Visible;
			return Result;
		}

		public void set_Visible([In] bool Value)
		{
			base.Visible = Value;
		}

		public bool stored_Visible()
		{
			bool Result = base.stored_Visible();
			return Result;
		}

		/// <summary>
		/// Read-only, and it reflects the last layout, so it is current only after
		/// SetupTabPositions has run.
		/// </summary>
		[Browsable(true)]
		public int VisibleTabs { get { return FVisibleTabs; } }

		/// <summary>
		/// These accessor pairs forward to the base control. MethodImplOptions.Synchronized makes
		/// each call hold the lock on the instance while it runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TAlignInsertBeforeEvent get_OnAlignInsertBefore()
		{
			TAlignInsertBeforeEvent Result = base.get_OnAlignInsertBefore();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnAlignInsertBefore([In] TAlignInsertBeforeEvent Value)
		{
			base.set_OnAlignInsertBefore(Value);
		}

		public event TAlignInsertBeforeEvent OnAlignInsertBefore
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnAlignInsertBefore += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnAlignInsertBefore -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TAlignPositionEvent get_OnAlignPosition()
		{
			TAlignPositionEvent Result = base.get_OnAlignPosition();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnAlignPosition([In] TAlignPositionEvent Value)
		{
			base.set_OnAlignPosition(Value);
		}

		public event TAlignPositionEvent OnAlignPosition
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnAlignPosition += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnAlignPosition -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClick()
		{
			TNotifyEvent Result = base.get_OnClick();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClick([In] TNotifyEvent Value)
		{
			base.set_OnClick(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool stored_OnClick()
		{
			bool Result = base.stored_OnClick();
			return Result;
		}
		
		public event TNotifyEvent OnClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnClick += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnClick -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TTabChangeEvent get_OnChange()
		{
			TTabChangeEvent Result = FOnChange;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChange([In] TTabChangeEvent Value)
		{
			FOnChange = Value;
		}
		
		/// <summary>
		/// Holds a single handler: adding replaces any earlier one, and removing clears it only
		/// when the same delegate is passed.
		/// </summary>
		public event TTabChangeEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnChange(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (object.ReferenceEquals(get_OnChange(), value)) set_OnChange(null); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDragDropEvent get_OnDragDrop()
		{
			TDragDropEvent Result = base.get_OnDragDrop();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDragDrop([In] TDragDropEvent Value)
		{
			base.set_OnDragDrop(Value);
		}
		
		public event TDragDropEvent OnDragDrop
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnDragDrop += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnDragDrop -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDragOverEvent get_OnDragOver()
		{
			TDragOverEvent Result = base.get_OnDragOver();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDragOver([In] TDragOverEvent Value)
		{
			base.set_OnDragOver(Value);
		}
		
		public event TDragOverEvent OnDragOver
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnDragOver += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnDragOver -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDrawTabEvent get_OnDrawTab()
		{
			TDrawTabEvent Result = FOnDrawTab;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDrawTab([In] TDrawTabEvent Value)
		{
			FOnDrawTab = Value;
		}
		
		/// <summary>
		/// Single handler, like OnChange. DoDefaultPainting calls it through DrawTab only in
		/// owner-draw style.
		/// </summary>
		public event TDrawTabEvent OnDrawTab
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnDrawTab(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (object.ReferenceEquals(get_OnDrawTab(), value)) set_OnDrawTab(null); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDock()
		{
			TEndDragEvent Result = base.get_OnEndDock();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEndDock([In] TEndDragEvent Value)
		{
			base.set_OnEndDock(Value);
		}
		
		public event TEndDragEvent OnEndDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnEndDock += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnEndDock -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDrag()
		{
			TEndDragEvent Result = base.get_OnEndDrag();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEndDrag([In] TEndDragEvent Value)
		{
			base.set_OnEndDrag(Value);
		}
		
		public event TEndDragEvent OnEndDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnEndDrag += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnEndDrag -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnEnter()
		{
			TNotifyEvent Result = base.get_OnEnter();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEnter([In] TNotifyEvent Value)
		{
			base.set_OnEnter(Value);
		}
		
		public event TNotifyEvent OnEnter
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnEnter += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnEnter -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnExit()
		{
			TNotifyEvent Result = base.get_OnExit();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnExit([In] TNotifyEvent Value)
		{
			base.set_OnExit(Value);
		}
		
		public event TNotifyEvent OnExit
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnExit += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnExit -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TTabGetImageEvent get_OnGetImageIndex()
		{
			TTabGetImageEvent Result = FOnGetImageIndex;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnGetImageIndex([In] TTabGetImageEvent Value)
		{
			FOnGetImageIndex = Value;
		}
		
		/// <summary>
		/// Single handler, like OnChange. Without a handler, GetImageIndex returns the tab's own
		/// index.
		/// </summary>
		public event TTabGetImageEvent OnGetImageIndex
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnGetImageIndex(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (object.ReferenceEquals(get_OnGetImageIndex(), value)) set_OnGetImageIndex(null); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseDown()
		{
			TMouseEvent Result = base.get_OnMouseDown();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseDown([In] TMouseEvent Value)
		{
			base.set_OnMouseDown(Value);
		}
		
		public event TMouseEvent OnMouseDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnMouseDown += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnMouseDown -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseMoveEvent get_OnMouseMove()
		{
			TMouseMoveEvent Result = base.get_OnMouseMove();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseMove([In] TMouseMoveEvent Value)
		{
			base.set_OnMouseMove(Value);
		}
		
		public event TMouseMoveEvent OnMouseMove
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnMouseMove += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnMouseMove -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseUp()
		{
			TMouseEvent Result = base.get_OnMouseUp();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseUp([In] TMouseEvent Value)
		{
			base.set_OnMouseUp(Value);
		}
		
		public event TMouseEvent OnMouseUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnMouseUp += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnMouseUp -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMeasureTabEvent get_OnMeasureTab()
		{
			TMeasureTabEvent Result = FOnMeasureTab;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMeasureTab([In] TMeasureTabEvent Value)
		{
			FOnMeasureTab = Value;
		}
		
		/// <summary>
		/// Single handler, like OnChange. It takes effect only in owner-draw style, through
		/// MeasureTab.
		/// </summary>
		public event TMeasureTabEvent OnMeasureTab
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnMeasureTab(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (object.ReferenceEquals(get_OnMeasureTab(), value)) set_OnMeasureTab(null); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TStartDockEvent get_OnStartDock()
		{
			TStartDockEvent Result = base.get_OnStartDock();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStartDock([In] TStartDockEvent Value)
		{
			base.set_OnStartDock(Value);
		}
		
		public event TStartDockEvent OnStartDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnStartDock += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnStartDock -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TStartDragEvent get_OnStartDrag()
		{
			TStartDragEvent Result = base.get_OnStartDrag();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStartDrag([In] TStartDragEvent Value)
		{
			base.set_OnStartDrag(Value);
		}
		
		public event TStartDragEvent OnStartDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnStartDrag += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnStartDrag -= value; }
		}

		/// <summary>
		/// Forces Unit's static constructor to run first, so members such as TabPosCompare are
		/// ready before the control uses them.
		/// </summary>
		static TTabSet()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		/// <summary>
		/// Points arrive in strip terms and are swapped in place for side positions, which changes
		/// the array passed in. Then either a filled polygon or an open polyline is drawn. A null
		/// array gives a loop bound of -1, so nothing is swapped.
		/// </summary>
		private static void DrawPoints([In] TTabSet Self, TCanvas Canvas, bool Polygon, params TPoint[] Points)
		{
			if (Self.FTabPosition >= TTabPosition.tpLeft && Self.FTabPosition <= TTabPosition.tpRight)
			{
				int lastIndex = (Points != null ? Points.Length : 0) - 1;
				for (int i = 0; i <= lastIndex; ++i)
				{
					int temp = Points[i].X;
					Points[i].X = Points[i].Y;
					Points[i].Y = temp;
				}
			}
			if (Polygon)
				Canvas.Polygon(Points);
			else
				Canvas.Polyline(Points);
		}

		/// <summary>
		/// Unselected left part. It draws a shadow line along row Y, then a slanted fill in the
		/// unselected colour from x 3 at the row next to Y to FEdgeWidth-1 at YEnd, then the
		/// slanted outline. With SoftTop, the row next to Y is painted in the background colour and
		/// the outline leaves out the horizontal segment.
		/// </summary>
		private static void DrawUnselectedLeft([In] ref fa Edge, [In] TTabSet Self, TCanvas Canvas)
		{
			Canvas.Pen.Color = clBtnShadow;
			DrawPoints(Self, Canvas, false,
				Elrevia.Vcl.Types.Unit.Point(0, Edge.Y),
				Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth + 1, Edge.Y));
			Canvas.Pen.Color = Self.UnselectedColor;
			Canvas.Brush.Color = Self.UnselectedColor;
			DrawPoints(Self, Canvas, true,
				Elrevia.Vcl.Types.Unit.Point(3, Edge.Y + Edge.YMod),
				Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth - 1, Edge.YEnd),
				Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth, Edge.YEnd),
				Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth, Edge.Y + Edge.YMod),
				Elrevia.Vcl.Types.Unit.Point(3, Edge.Y + Edge.YMod));
			if (Self.SoftTop)
			{
				Canvas.Pen.Color = Self.BackgroundColor;
				DrawPoints(Self, Canvas, false,
					Elrevia.Vcl.Types.Unit.Point(4, Edge.Y + Edge.YMod),
					Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth + 1, Edge.Y + Edge.YMod));
				if (Self.FStyle == TTabStyle.tsSoftTabs)
					Canvas.Pen.Color = clBtnShadow;
				else
					Canvas.Pen.Color = clWindowFrame;
				DrawPoints(Self, Canvas, false,
					Elrevia.Vcl.Types.Unit.Point(3, Edge.Y + Edge.YMod),
					Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth - 1, Edge.YEnd),
					Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth, Edge.YEnd));
			}
			else
			{
				if (Self.FStyle == TTabStyle.tsSoftTabs)
					Canvas.Pen.Color = clBtnShadow;
				else
					Canvas.Pen.Color = clWindowFrame;
				DrawPoints(Self, Canvas, false,
					Elrevia.Vcl.Types.Unit.Point(0, Edge.Y + Edge.YMod),
					Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth + 1, Edge.Y + Edge.YMod),
					Elrevia.Vcl.Types.Unit.Point(3, Edge.Y + Edge.YMod),
					Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth - 1, Edge.YEnd),
					Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth, Edge.YEnd));
			}
		}

		/// <summary>
		/// Selected left part. The fill starts on row Y itself, so it covers the separator row.
		/// Outside the soft-tab style, a short shadow segment and a highlight diagonal are added
		/// before the frame-coloured outline.
		/// </summary>
		private static void DrawSelectedLeft([In] ref fa Edge, [In] TTabSet Self, TCanvas Canvas)
		{
			Canvas.Pen.Color = Self.SelectedColor;
			Canvas.Brush.Color = Self.SelectedColor;
			DrawPoints(Self, Canvas, true,
				Elrevia.Vcl.Types.Unit.Point(3, Edge.Y),
				Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth - 1, Edge.YEnd),
				Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth, Edge.YEnd),
				Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth, Edge.Y),
				Elrevia.Vcl.Types.Unit.Point(3, Edge.Y));
			Canvas.Pen.Color = clBtnShadow;
			if (Self.FStyle != TTabStyle.tsSoftTabs)
			{
				DrawPoints(Self, Canvas, false,
					Elrevia.Vcl.Types.Unit.Point(0, Edge.Y),
					Elrevia.Vcl.Types.Unit.Point(4, Edge.Y));
				Canvas.Pen.Color = clBtnHighlight;
				DrawPoints(Self, Canvas, false,
					Elrevia.Vcl.Types.Unit.Point(4, Edge.Y + Edge.YMod),
					Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth, Edge.YEnd + 1));
				Canvas.Pen.Color = clWindowFrame;
			}
			if (Self.SoftTop)
			{
				DrawPoints(Self, Canvas, false,
					Elrevia.Vcl.Types.Unit.Point(3, Edge.Y + Edge.YMod),
					Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth - 1, Edge.YEnd),
					Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth, Edge.YEnd));
			}
			else
			{
				DrawPoints(Self, Canvas, false,
					Elrevia.Vcl.Types.Unit.Point(0, Edge.Y + Edge.YMod),
					Elrevia.Vcl.Types.Unit.Point(3, Edge.Y + Edge.YMod),
					Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth - 1, Edge.YEnd),
					Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth, Edge.YEnd));
			}
		}

		/// <summary>
		/// Mirror of DrawUnselectedLeft: the slant runs from x FEdgeWidth-3 down to 1. The shadow
		/// line is drawn again after the fill, so the fill does not cover it. Points at x -1 reach
		/// one pixel past the image and are clipped by the bitmap.
		/// </summary>
		private static void DrawUnselectedRight([In] ref fa Edge, [In] TTabSet Self, TCanvas Canvas)
		{
			Canvas.Pen.Color = clBtnShadow;
			DrawPoints(Self, Canvas, false,
				Elrevia.Vcl.Types.Unit.Point(-1, Edge.Y),
				Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth + 1, Edge.Y));
			Canvas.Pen.Color = Self.UnselectedColor;
			Canvas.Brush.Color = Self.UnselectedColor;
			DrawPoints(Self, Canvas, true,
				Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth - 3, Edge.Y + Edge.YMod),
				Elrevia.Vcl.Types.Unit.Point(1, Edge.YEnd),
				Elrevia.Vcl.Types.Unit.Point(0, Edge.YEnd),
				Elrevia.Vcl.Types.Unit.Point(0, Edge.Y + Edge.YMod),
				Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth - 3, Edge.Y + Edge.YMod));
			Canvas.Pen.Color = clBtnShadow;
			DrawPoints(Self, Canvas, false,
				Elrevia.Vcl.Types.Unit.Point(-1, Edge.Y),
				Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth + 1, Edge.Y));
			if (Self.SoftTop)
			{
				Canvas.Pen.Color = Self.BackgroundColor;
				DrawPoints(Self, Canvas, false,
					Elrevia.Vcl.Types.Unit.Point(0, Edge.Y + Edge.YMod),
					Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth - 1, Edge.Y + Edge.YMod));
				if (Self.FStyle == TTabStyle.tsSoftTabs)
					Canvas.Pen.Color = clBtnShadow;
				else
					Canvas.Pen.Color = clWindowFrame;
				DrawPoints(Self, Canvas, false,
					Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth - 2, Edge.Y + Edge.YMod),
					Elrevia.Vcl.Types.Unit.Point(2, Edge.YEnd),
					Elrevia.Vcl.Types.Unit.Point(-1, Edge.YEnd));
			}
			else
			{
				if (Self.FStyle == TTabStyle.tsSoftTabs)
					Canvas.Pen.Color = clBtnShadow;
				else
					Canvas.Pen.Color = clWindowFrame;
				DrawPoints(Self, Canvas, false,
					Elrevia.Vcl.Types.Unit.Point(0, Edge.Y + Edge.YMod),
					Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth + 1, Edge.Y + Edge.YMod),
					Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth - 2, Edge.Y + Edge.YMod),
					Elrevia.Vcl.Types.Unit.Point(2, Edge.YEnd),
					Elrevia.Vcl.Types.Unit.Point(-1, Edge.YEnd));
			}
		}

		/// <summary>
		/// Mirror of DrawSelectedLeft. In the soft-tab style, only a short shadow stub on row Y is
		/// drawn, through DrawLine, which swaps coordinates the same way DrawPoints does.
		/// </summary>
		private static void DrawSelectedRight([In] ref fa Edge, [In] TTabSet Self, TCanvas Canvas)
		{
			Canvas.Pen.Color = Self.SelectedColor;
			Canvas.Brush.Color = Self.SelectedColor;
			DrawPoints(Self, Canvas, true,
				Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth - 3, Edge.Y + Edge.YMod),
				Elrevia.Vcl.Types.Unit.Point(2, Edge.YEnd),
				Elrevia.Vcl.Types.Unit.Point(0, Edge.YEnd),
				Elrevia.Vcl.Types.Unit.Point(0, Edge.Y),
				Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth + 1, Edge.Y));
			Canvas.Pen.Color = clBtnShadow;
			if (Self.FStyle == TTabStyle.tsSoftTabs)
				Self.DrawLine(Canvas, Self.FEdgeWidth + 1, Edge.Y, Self.FEdgeWidth - 2, Edge.Y);
			else
			{
				DrawPoints(Self, Canvas, false,
					Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth + 1, Edge.Y),
					Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth - 3, Edge.Y),
					Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth - 3, Edge.Y + Edge.YMod),
					Elrevia.Vcl.Types.Unit.Point(1, Edge.YEnd),
					Elrevia.Vcl.Types.Unit.Point(-1, Edge.YEnd));
				Canvas.Pen.Color = clWindowFrame;
			}
			if (Self.SoftTop)
			{
				DrawPoints(Self, Canvas, false,
					Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth - 2, Edge.Y + Edge.YMod),
					Elrevia.Vcl.Types.Unit.Point(2, Edge.YEnd),
					Elrevia.Vcl.Types.Unit.Point(-1, Edge.YEnd));
			}
			else
			{
				DrawPoints(Self, Canvas, false,
					Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth, Edge.Y + Edge.YMod),
					Elrevia.Vcl.Types.Unit.Point(Self.FEdgeWidth - 2, Edge.Y + Edge.YMod),
					Elrevia.Vcl.Types.Unit.Point(2, Edge.YEnd),
					Elrevia.Vcl.Types.Unit.Point(-1, Edge.YEnd));
			}
		}

		/// <summary>
		/// End of the usable strip for FixTabPos: the length minus EndMargin, less the scroller's
		/// space when AutoScroll is on and FVisibleTabs is below Tabs.Count - 1. Width 185, margin
		/// 5 and a ScrollerSize of 30 give 150.
		/// </summary>
		private static int CalcStopPos([In] TTabSet Self)
		{
			int Result;
			if (Self.FTabPosition < TTabPosition.tpLeft)
				Result = Self.Width - Self.EndMargin;
			else
				Result = Self.Height - Self.EndMargin;
			if (Self.AutoScroll && Self.FVisibleTabs < Self.Tabs.Count - 1)
				Result -= Self.ScrollerSize();
			return Result;
		}

		/// <summary>
		/// Walks back from tab Last, spending each tab's width plus FEdgeWidth from Start. It
		/// returns the lowest index from which Last still fits before Stop, or FFirstIndex when
		/// there is no handle. Example: Start 175, Stop 5, each tab 60 including its gap, Last 7.
		/// Spending tabs 7 and 6 leaves 55, tab 5 would drop to -5, so the result is 6.
		/// </summary>
		private static int FindFirstIndex([In] TTabSet Self, int Start, int Stop, TCanvas Canvas, int Last)
		{
			int Result;
			if (Self.HandleAllocated())
			{
				Result = Last;
				while (Start >= Stop && Result >= 0)
				{
					int tabWidth = Self.ItemWidth(Result) + Self.FEdgeWidth;
					Start -= tabWidth;
					if (Start >= Stop)
						Result--;
				}
				if (Start < Stop || Result < 0)
					Result++;
			}
			else
				Result = Self.FFirstIndex;
			return Result;
		}

		/// <summary>
		/// Returns the index just past the last tab that fits completely between Start and Stop,
		/// counting from First; with First 0 that is the number of fitting tabs. Example: Start 14,
		/// Stop 180, each tab 60 including its gap. The tabs reach 74 and 134, the next would reach
		/// 194, so the result is 2.
		/// </summary>
		private static int CountFittingTabs([In] TTabSet Self, int Start, int Stop, TCanvas Canvas, int First)
		{
			int Result = First;
			while (Start < Stop && Result < Self.Tabs.Count)
			{
				Start += Self.ItemWidth(Result) + Self.FEdgeWidth;
				if (Start <= Stop)
					Result++;
			}
			return Result;
		}
	}
}
