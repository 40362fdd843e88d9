/*
 * Implements a bar that holds child controls as movable bands laid out in rows, each tracked by a
 * TDockPos entry in FItems. Entries with no Parent are top-level bands; extra rows of a multi-row
 * band hang below them through SubItem/Parent links. UpdateItems and InsertDockPos build the
 * entries. The mouse handlers run the band-move cycle: MouseDown picks an entry and calls
 * StickControls, MouseMove repositions it and realigns through DoAlignControl, and MouseUp clears
 * FDragControl, calls StickControls again and raises OnEndBandMove. Painting tiles Picture behind
 * the bands, and palette changes in that picture are forwarded to the parent form.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Forms;
namespace Elrevia.Vcl.ExtCtrls
{
	public partial class TCustomControlBar : TCustomControl
	{
		/// <summary>
		/// Computes a hit result of 1 while a band drag is in progress (FDragControl set) or when
		/// HitTest finds a band control at the message point, and 0 otherwise.
		/// </summary>
		[MessageMethod(45084)]
		public virtual void CMDesignHitTest(ref TWMMouse Message)
		{
			TWMMouse Msg = Message;
			Msg.Result = (((FDragControl != null) || (HitTest(Message.XPos, Message.YPos) != null)) ? 1 : 0);
		}
		
		/// <summary>
		/// After base handling, a key code of 17 at run time restarts the band currently being
		/// moved as a drag operation. This needs AutoDrag on and a top-level entry for
		/// FDragControl.
		/// </summary>
		[MessageMethod(48384)]
		public virtual void CNKeyDown(ref TWMKey Message)
		{
			TPoint P;
			TDockPos DockPos;
            base.CNKeyDown(ref Message);
			if(Message.CharCode == 17)
			{
				if((_componentState & TComponentState.csDesigning) == 0)
				{
					if((AutoDrag) && (FDragControl != null))
					{
						DockPos = FindPos(FDragControl);
						if((DockPos != null) && (DockPos.Control != null))
						{
							Windows.Unit.GetCursorPos(out P);
							Windows.Unit.MapWindowPoints(0, Handle, new TPoint[]{ P }, 1);
							DragControl(DockPos.Control, P.X, P.Y, true);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// With a graphic, the picture is tiled from the client origin. For example, a client width
		/// of 250 and a picture width of 100 give I = 0..2, so tiles start at x 0, 100 and 200, and
		/// the last one is clipped. Without a graphic, the area is filled with Color. A DC passed
		/// in the message is borrowed by the canvas and released afterwards.
		/// </summary>
		[MessageMethod(20)]
		public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message)
		{
			TRect R;
			int I;
			int J;
			bool OldDrawing;
			
			if(Message.DC != 0)
				Canvas.Handle = Message.DC;
			if(Picture.Graphic != null)
			{
				try
				{
					R = ClientRect;
					// While FDrawing is true, DoPaletteChange sends the palette query
					// synchronously and PictureChanged skips Invalidate. The prior value is
					// restored in finally so nested paints keep their state.
					OldDrawing = FDrawing;
					FDrawing = true;
					try
					{
						for(I = 0; I <= (R.Right - R.Left)/Picture.Width; I++)
							for(J = 0; J <= (R.Bottom - R.Top)/Picture.Height; J++)
								Canvas.Draw(I*Picture.Width, J*Picture.Height, Picture.Graphic);
					}
					finally
					{
						FDrawing = OldDrawing;
					}
				}
				finally
				{
					if(Message.DC != 0)
						Canvas.Handle = 0;
					// Setting Result to 1 marks the background as erased, so on this path the base
					// handler is not called.
					Message.Result = 1;
				}
			}
			else
			{
				Canvas.Brush.Color = Color;
				Canvas.Brush.Style = TBrushStyle.bsSolid;
				Canvas.FillRect(ClientRect);
				if(Message.DC != 0)
					Canvas.Handle = 0;
				base.WMEraseBkgnd(ref Message);
			}
		}
		
		/// <summary>
		/// A WParam of 0 also invalidates every child control before base handling; any other value
		/// leaves the children alone.
		/// </summary>
		[MessageMethod(45108)]
		public virtual void CMInvalidate(ref TMessage Message)
		{
			int I;
			if(Message.WParam == 0)
				for(I = 0; I <= ControlCount - 1; I++)
					get_Controls(I).Invalidate();
			base.CMInvalidate(ref Message);
		}
		
		/// <summary>
		/// Only removal needs extra work here. The child stops being the drag target, its dock
		/// entry is removed (UnDockControl also records it in FDockingControl), and the bar resizes
		/// when AutoSize is on and then repaints.
		/// </summary>
		protected internal override void ControlListChange(bool Inserting, TControl Child)
		{
            base.ControlListChange(Inserting, Child);
			if(!Inserting)
			{
				if(FDragControl == Child)
					FDragControl = null;
				UnDockControl(Child);
				if(AutoSize)
					AdjustSize();
				Invalidate();
			}
		}
		
		/// <summary>
		/// Grows the bar to hold its bands. Align alLeft or alRight recomputes the width; every
		/// other Align recomputes the height. Only top-level entries count. Example: TempPos.Y 26,
		/// control height 22 and insets 2/2 give 52. Without a handle, or at design time with no
		/// controls, the sizes stay unchanged. The result is always true.
		/// </summary>
		protected internal override bool CanAutoSize(ref int NewWidth, ref int NewHeight)
		{
            bool Result;
			TDockPos DockPos;
			int I;
            Result = true;
			if(HandleAllocated())
			{
				if((((_componentState & TComponentState.csDesigning) == 0) || (ControlCount > 0)))
				{
					switch(Align)
					{
						case TAlign.alLeft: case TAlign.alRight: 
							NewWidth = 0;
							for(I = 0; I <= FItems.Count - 1; I++)
							{
								DockPos = (TDockPos) FItems[I];
								// Hidden controls count only at design time.
								if(DockPos.Parent == null)
									if((_componentState & TComponentState.csDesigning) != 0 || DockPos.Control.Visible)
										if(DockPos.TempPos.X + DockPos.Control.Width + DockPos.Insets.Left + DockPos.Insets.Right > NewWidth)
											NewWidth = DockPos.TempPos.X + DockPos.Control.Width + DockPos.Insets.Left + DockPos.Insets.Right;
							}
							// Adds the non-client difference so that the requested size is the
							// outer width, not the client width.
							NewWidth += Width - ClientWidth;
							break;
						default: 
							NewHeight = 0;
							for(I = 0; I <= FItems.Count - 1; I++)
							{
								DockPos = (TDockPos) FItems[I];
								if(DockPos.Parent == null)
									if((_componentState & TComponentState.csDesigning) != 0 || DockPos.Control.Visible)
										if(DockPos.TempPos.Y + DockPos.Control.Height + DockPos.Insets.Top + DockPos.Insets.Bottom > NewHeight)
											NewHeight = DockPos.TempPos.Y + DockPos.Control.Height + DockPos.Insets.Top + DockPos.Insets.Bottom;
							}
							// Same conversion from client height to outer height.
							NewHeight += Height - ClientHeight;
							break;
					}
				}
			}
			return Result;
		}
		
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			// drop CS_VREDRAW and CS_HREDRAW
			unsafe{fixed(Elrevia.Vcl.Windows.TWndClassInfo* WndClass = &Params.WindowClass){WndClass->style &= ~3u;}}
		}
		
		protected internal virtual void DoBandMove(TControl Control, ref TRect ARect)
		{
			if(FOnBandMove != null)
				FOnBandMove(this, Control, ref ARect);
		}
		
		protected internal virtual void DoBandPaint(TControl Control, TCanvas Canvas, ref TRect ARect, ref TBandPaintOptions Options)
		{
			if(FOnBandPaint != null)
				FOnBandPaint(this, Control, Canvas, ref ARect, ref Options);
		}
		
		/// <summary>
		/// Returns true unless an OnBeginBandMove handler sets it to false; MouseDown starts a band
		/// move only on true.
		/// </summary>
		protected internal virtual bool DoBeginBandMove(TControl Control)
		{
			bool Result;
			Result = true;
			if(FOnBeginBandMove != null)
				FOnBeginBandMove(this, Control, ref Result);
			return Result;
		}
		
		protected internal virtual void DoEndBandMove(TControl Control)
		{
			if(FOnEndBandMove != null)
				FOnEndBandMove(this, Control);
		}
		
		/// <summary>
		/// When a floating control enters as a dock drag with AutoDrag and AutoDock on, its dock
		/// drag ends and it becomes FDragControl. A posted button-down at its Left/Top then lets
		/// MouseDown continue it as a band move.
		/// </summary>
		protected internal override void DockOver(TDragDockObject Source, int X, int Y, TDragState State, ref bool Accept)
		{
			base.DockOver(Source, X, Y, State, ref Accept);
			if(AutoDrag)
				if((Accept) && (State == TDragState.dsDragEnter))
					if((AutoDock) && (Source.Control.Floating))
					{
						FDragControl = Source.Control;
						FDragControl.EndDrag(true);
						// WM_LBUTTONDOWN
						Windows.Unit.PostMessage(Handle, 0x0201, 1, Windows.Unit.MakeLong((ushort) FDragControl.Left, (ushort) FDragControl.Top));
					}
		}
		
		/// <summary>
		/// Returns true only when the bar is visible, not loading, the graphic's palette is marked
		/// modified and non-zero, and the parent form is active with a handle. A zero palette just
		/// clears the modified flag.
		/// </summary>
		protected internal bool DoPaletteChange()
		{
            bool Result;
			TGraphic G;
			TCustomForm F;
            Result = false;
			G = Picture.Graphic;
			if((Visible) && ((_componentState & TComponentState.csLoading) == 0) && ((G != null) && (G.PaletteModified == true)))
			{
				if(G.Palette == 0)
					G.PaletteModified = false;
				else
				{
					F = Forms.Unit.GetParentForm(this, true);
					if((F != null) && (F.Active == true) && (F.HandleAllocated()))
					{
						// WM_QUERYNEWPALETTE
						if(FDrawing)
							F.Perform(0x030F, 0, 0);
						else
							Windows.Unit.PostMessage(F.Handle, 0x030F, 0, 0);
						Result = true;
						G.PaletteModified = false;
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// An OnBandDrag handler can veto by setting Result to false. Otherwise BeginDrag(true, -1)
		/// starts the drag at once. CNKeyDown, a double-click in MouseDown, and dragging far
		/// outside the client area in MouseMove reach this method.
		/// </summary>
		protected internal virtual bool DragControl(TControl AControl, int X, int Y, [DefaultParameterValue(false)] bool KeepCapture)
		{
            bool Result;
            Result = true;
			if((AControl != null) && (FOnBandDrag != null))
				FOnBandDrag(this, AControl, ref Result);
			if(Result)
				AControl.BeginDrag(true, -1);
			return Result;
		}
		
		/// <summary>
		/// RowCount is raised to 1 when it arrives as 0 before OnBandInfo sees it. The handler may
		/// change the insets, preferred size and row count.
		/// </summary>
		protected internal virtual void GetControlInfo(TControl AControl, ref TRect Insets, ref int PreferredSize, ref int RowCount)
		{
			if(RowCount == 0)
				RowCount = 1;
			if(FOnBandInfo != null)
				FOnBandInfo(this, AControl, ref Insets, ref PreferredSize, ref RowCount);
		}
		
		/// <summary>
		/// Returns the picture graphic's palette handle, or 0 when there is no graphic.
		/// </summary>
		[return: HPALETTE]
		protected internal override uint GetPalette()
		{
			uint Result;
            Result = 0;
			if(FPicture.Graphic != null)
				Result = FPicture.Graphic.Palette;
			return Result;
		}
		
		protected internal override void GetSiteInfo(TControl Client, ref TRect InfluenceRect, TPoint MousePos, ref bool CanDock)
		{
			base.GetSiteInfo(Client, ref InfluenceRect, MousePos, ref CanDock);
			// Docking is refused while FFloating is set, whatever the base decided.
			CanDock = (CanDock) && (!FFloating) ? true : false;
		}
		
		/// <summary>
		/// Returns the control of the entry HitTest2 finds, or null when there is none.
		/// </summary>
		protected internal TControl HitTest(int X, int Y)
		{
			TDockPos DockPos;
			DockPos = HitTest2(X, Y) as TDockPos;
			if(DockPos != null)
				return DockPos.Control;
			return null;
		}
		
		/// <summary>
		/// Runs only while the base has captured the mouse. FDragControl is already set when the
		/// posted button-down from DockOver arrives; otherwise the band under the cursor is taken.
		/// </summary>
		protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			TDockPos DockPos;
			base.MouseDown(Button, Shift, X, Y);
			if(MouseCapture)
			{
				// FindPos and HitTest2 below look at the current dock entries.
				if(FDragControl != null)
				{
					DockPos = FindPos(FDragControl);
				}
				else
				{
					DockPos = HitTest2(X, Y) as TDockPos;
				}
				if(DockPos != null)
					if(((Shift & TShiftState.ssDouble) == 0) || (!AutoDrag || ((_componentState & TComponentState.csDesigning) != 0 || !DragControl(DockPos.Control, X, Y, false))))
						if(DoBeginBandMove(DockPos.Control))
						{
							FDragControl = DockPos.Control;
							// A move that follows an undock of this same control (FDockingControl)
							// only clears that marker. Any other move first commits all entry
							// positions with StickControls.
							if(FDockingControl == FDragControl)
								FDockingControl = null;
							else
								StickControls();
							// The offset keeps the grab point fixed. For an entry at (40,26)
							// clicked at (50,30), the offset is (-10,-4).
							FDragOffset.X = DockPos.TempPos.X - X;
							FDragOffset.Y = DockPos.TempPos.Y - Y;
						}
			}
		}
		
		/// <summary>
		/// Places the dragged entry at the mouse plus FDragOffset. For example, mouse (80,35) with
		/// offset (-10,-4) gives Pos (70,31). It then realigns the bands around the new position.
		/// </summary>
		protected internal override void MouseMove(TShiftState Shift, int X, int Y)
		{
			TDockPos DockPos;
			int W;
			base.MouseMove(Shift, X, Y);
			if(MouseCapture)
				if(FDragControl != null)
				{
					DockPos = FindPos(FDragControl);
					if(DockPos != null)
					{
						DockPos.Pos.X = X + FDragOffset.X;
						DockPos.Pos.Y = Y + FDragOffset.Y;
						DockPos.TempPos = DockPos.Pos;
						DockPos.TempWidth = DockPos.Control.Width + DockPos.Insets.Left + DockPos.Insets.Right;
						if((_componentState & TComponentState.csDesigning) == 0)
						{
							if(AutoDrag)
							{
								// Control height is the tolerance. With height 22, going past x
								// -22 or past ClientWidth + 22 (and the same for y) turns the move
								// into a drag. When DragControl allows it, realigning is skipped.
								W = DockPos.Control.Height;
								if((DockPos.Pos.X < -W || DockPos.Pos.Y < -W || DockPos.Pos.X > ClientWidth + W || DockPos.Pos.Y > ClientHeight + W) && DragControl(DockPos.Control, X, Y, true))
								{
									return;
								}
							}
						}
						DoAlignControl(DockPos.Control);
					}
				}
		}
		
		/// <summary>
		/// FDragControl is cleared before StickControls and OnEndBandMove run, so the handler sees
		/// no move in progress; the base releases capture afterwards.
		/// </summary>
		protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			TControl TempControl;
			if(FDragControl != null)
			{
				TempControl = FDragControl;
				FDragControl = null;
				if(FDockingControl == TempControl)
					FDockingControl = null;
				else
					StickControls();
				DoEndBandMove(TempControl);
			}
			base.MouseUp(Button, Shift, X, Y);
		}
		
		/// <summary>
		/// Options start with grabber and frame; OnBandPaint may clear either bit or change ARect.
		/// The grabber strip for ARect (0,0,100,26) is (3,2,5,23).
		/// </summary>
		protected internal virtual void PaintControlFrame(TCanvas Canvas, TControl AControl, ref TRect ARect)
		{
			TBandPaintOptions Options;
			ee Frame = new ee();
			Frame.Canvas = Canvas;
			Options = TBandPaintOptions.bpoGrabber | TBandPaintOptions.bpoFrame;
			DoBandPaint(AControl, Frame.Canvas, ref ARect, ref Options);
			// BDR_RAISEDINNER, BF_RECT
			if((Options & TBandPaintOptions.bpoFrame) != 0)
				Windows.Unit.DrawEdge(Frame.Canvas.Handle, ref ARect, 4, 15);
			if((Options & TBandPaintOptions.bpoGrabber) != 0)
			{
				Frame.R = Types.Unit.Rect(ARect.Left + 3, ARect.Top + 2, ARect.Left + 3 + 2, ARect.Bottom - 3);
				DrawGrabber(ref Frame);
			}
		}
		
		// Instance/non-static part:
		public TCustomControlBar(Component AOwner) : base(AOwner)
		{
			// A row size of 26 with row snapping is the default layout; PictureChanged is hooked
			// so any picture edit repaints.
			ControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csOpaque | TControlStyle.csDoubleClicks | TControlStyle.csParentBackground;
			{Width = 100;}
			{Height = 50;}
			FAutoDrag = true;
			FAutoDock = true;
			FItems = new TList();
			FPicture = new TPicture();
			FPicture.set_OnChange(new TNotifyEvent(PictureChanged));
			FRowSize = (TRowSize) 26;
			FRowSnap = true;
			{BevelKind = TBevelKind.bkTile;}
			DoubleBuffered = true;
			DockSite = true;
		}
		
		static TCustomControlBar()
		{
			// Forces the Unit type's static constructor to run before this class is first used.
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		/// <summary>
		/// Disposed_ makes repeated calls harmless. Each entry is freed before the list that holds
		/// it.
		/// </summary>
		public override void Dispose()
		{
			if(!Disposed_)
			{
				for(int I = 0; I <= FItems.Count - 1; I++)
				{
					if(FItems[I] != null)
						((TDockPos) FItems[I]).Free();
				}
				FItems.Free();
				FPicture.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Left empty on purpose, so a right-to-left flip leaves the band positions unchanged.
		/// </summary>
		public override void FlipChildren(bool AllLevels)
		{
		}
		
		/// <summary>
		/// Commits positions into Pos, Width and Break. A top-level entry takes its control's
		/// top-left minus its insets. A sub-entry is placed directly under its parent, at the
		/// parent's Pos.Y plus its Height. Width is the control width plus the left and right
		/// insets.
		/// </summary>
		public virtual void StickControls()
		{
			int I;
			TDockPos P;
			for(I = 0; I <= FItems.Count - 1; I++)
			{
				if(FItems[I] != null)
				{
					P = (TDockPos) FItems[I];
					if(P.Parent != null)
						P.Pos = Types.Unit.Point(P.Parent.Pos.X, P.Parent.Pos.Y + P.Parent.Height);
					else
					{
						P.Pos = P.Control.BoundsRect.TopLeft;
						P.Pos.X -= P.Insets.Left;
						P.Pos.Y -= P.Insets.Top;
					}
					P.Width = P.Control.Width + P.Insets.Left + P.Insets.Right;
					P.Break = P.TempBreak;
				}
			}
		}
		
		/// <summary>
		/// The setter copies with Assign, so the bar keeps its own TPicture and the OnChange hook
		/// stays attached.
		/// </summary>
		[Browsable(false)]
		public TPicture Picture
		{
			get
			{
				return FPicture;
			}
			[param:In]
			set
			{
				SetPicture(value);
			}
		}
		
		protected internal bool AutoDock
		{
			get
			{
				return FAutoDock;
			}
			set
			{
				FAutoDock = value;
			}
		}
		
		protected internal bool AutoDrag
		{
			get
			{
				return FAutoDrag;
			}
			set
			{
				FAutoDrag = value;
			}
		}
		
		protected internal bool AutoSize
		{
			get
			{
				return base.AutoSize;
			}
			set
			{
				base.AutoSize = value;
			}
		}
		
		protected internal TBevelKind BevelKind
		{
			get
			{
				return base.BevelKind;
			}
			[param:In]
			set
			{
				base.BevelKind = value;
			}
		}
		
		protected internal bool DockSite
		{
			get
			{
				return base.DockSite;
			}
			set
			{
				base.DockSite = value;
			}
		}
		
		/// <summary>
		/// Row height used for new entries while RowSnap is on, and the step between the rows of a
		/// multi-row band.
		/// </summary>
		protected internal TRowSize RowSize
		{
			get
			{
				return FRowSize;
			}
			set
			{
				SetRowSize(value);
			}
		}
		
		protected internal bool RowSnap
		{
			get
			{
				return FRowSnap;
			}
			set
			{
				SetRowSnap(value);
			}
		}
		
		[method:MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TBandDragEvent get_OnBandDrag(){return FOnBandDrag;}
		
		[method:MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnBandDrag(TBandDragEvent Value){FOnBandDrag = Value;}
		
		/// <summary>
		/// Each event here holds one handler. Add replaces it, and remove clears it only when the
		/// same delegate is passed. The events below follow the same pattern.
		/// </summary>
		[Browsable(false)]
		protected internal new event TBandDragEvent OnBandDrag
		{
			[method:MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnBandDrag(value);
			}
			[method:MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if(get_OnBandDrag() == value)
					set_OnBandDrag(null);
			}
		}
		[method:MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TBandInfoEvent get_OnBandInfo(){return FOnBandInfo;}
		
		[method:MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnBandInfo(TBandInfoEvent Value){FOnBandInfo = Value;}
		
		[Browsable(false)]
		protected internal new event TBandInfoEvent OnBandInfo
		{
			[method:MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnBandInfo(value);
			}
			[method:MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if(get_OnBandInfo() == value)
					set_OnBandInfo(null);
			}
		}
		[method:MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TBandMoveEvent get_OnBandMove(){return FOnBandMove;}
		
		[method:MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnBandMove(TBandMoveEvent Value){FOnBandMove = Value;}
		
		[Browsable(false)]
		protected internal new event TBandMoveEvent OnBandMove
		{
			[method:MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnBandMove(value);
			}
			[method:MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if(get_OnBandMove() == value)
					set_OnBandMove(null);
			}
		}
		[method:MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TBandPaintEvent get_OnBandPaint(){return FOnBandPaint;}
		
		[method:MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnBandPaint(TBandPaintEvent Value){FOnBandPaint = Value;}
		
		[Browsable(false)]
		protected internal new event TBandPaintEvent OnBandPaint
		{
			[method:MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnBandPaint(value);
			}
			[method:MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if(get_OnBandPaint() == value)
					set_OnBandPaint(null);
			}
		}
		[method:MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TBeginBandMoveEvent get_OnBeginBandMove(){return FOnBeginBandMove;}
		
		[method:MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnBeginBandMove(TBeginBandMoveEvent Value){FOnBeginBandMove = Value;}
		
		[Browsable(false)]
		protected internal new event TBeginBandMoveEvent OnBeginBandMove
		{
			[method:MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnBeginBandMove(value);
			}
			[method:MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if(get_OnBeginBandMove() == value)
					set_OnBeginBandMove(null);
			}
		}
		[method:MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TEndBandMoveEvent get_OnEndBandMove(){return FOnEndBandMove;}
		
		[method:MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnEndBandMove(TEndBandMoveEvent Value){FOnEndBandMove = Value;}
		
		[Browsable(false)]
		protected internal new event TEndBandMoveEvent OnEndBandMove
		{
			[method:MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnEndBandMove(value);
			}
			[method:MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if(get_OnEndBandMove() == value)
					set_OnEndBandMove(null);
			}
		}
		[method:MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnPaint(){return FOnPaint;}
		
		[method:MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnPaint(TNotifyEvent Value){FOnPaint = Value;}
		
		[Browsable(false)]
		protected internal new event TNotifyEvent OnPaint
		{
			[method:MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnPaint(value);
			}
			[method:MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if(get_OnPaint() == value)
					set_OnPaint(null);
			}
		}
		internal bool FAligning;
		internal bool FAutoDrag;
		internal bool FAutoDock;
		/// <summary>
		/// Control just undocked by UnDockControl; the next MouseDown or MouseUp for it clears this
		/// instead of calling StickControls.
		/// </summary>
		internal TControl FDockingControl;
		/// <summary>
		/// Control whose band is being moved, or null when no move is in progress.
		/// </summary>
		internal TControl FDragControl;
		/// <summary>
		/// Entry position minus the mouse point, set on MouseDown.
		/// </summary>
		internal TPoint FDragOffset;
		internal bool FDrawing;
		/// <summary>
		/// Read by GetSiteInfo to refuse docking.
		/// </summary>
		internal bool FFloating;
		/// <summary>
		/// TDockPos entries in layout order. Parent is null for top-level entries; SubItem links
		/// the extra rows.
		/// </summary>
		internal TList FItems;
		internal TPicture FPicture;
		internal TRowSize FRowSize;
		internal bool FRowSnap;
		internal TBandDragEvent FOnBandDrag;
		internal TBandInfoEvent FOnBandInfo;
		internal TBandMoveEvent FOnBandMove;
		internal TBandPaintEvent FOnBandPaint;
		internal TBeginBandMoveEvent FOnBeginBandMove;
		internal TEndBandMoveEvent FOnEndBandMove;
		internal TNotifyEvent FOnPaint;
		/// <summary>
		/// Does nothing without a handle or while the bar is being destroyed.
		/// DisableAlign/EnableAlign bracket a single AlignControls pass, and one control-state bit
		/// (16) is cleared before alignment is re-enabled.
		/// </summary>
		internal void DoAlignControl(TControl AControl)
		{
			if(HandleAllocated() && (ComponentState & TComponentState.csDestroying) == 0)
			{
				DisableAlign();
				try
				{
					TRect R = GetClientRect();
					AlignControls(AControl, ref R);
				}
				finally
				{
					ControlState = (TControlState) (ushort) ((ushort) ControlState & ~16);
					EnableAlign();
				}
			}
		}
		
		/// <summary>
		/// Returns the first top-level entry for the control, or null; sub-entries are ignored.
		/// </summary>
		internal TDockPos FindPos(TControl AControl)
		{
			int I;
			TDockPos Result;
			for(I = 0; I <= FItems.Count - 1; I++)
			{
				Result = (TDockPos) FItems[I];
				if(Result.Parent == null && Result.Control == AControl)
					return (TDockPos) FItems[I];
			}
			return null;
		}
		
		/// <summary>
		/// A palette change made during drawing forces an immediate Update. Outside drawing, every
		/// change invalidates the bar.
		/// </summary>
		internal void PictureChanged(System.Object Sender)
		{
			if(Picture.Graphic != null)
				if((DoPaletteChange() == true) && FDrawing)
					Update();
			if(!FDrawing)
				Invalidate();
		}
		
		internal void SetPicture([In] TPicture Value)
		{
			FPicture.Assign(Value);
		}
		
		internal void SetRowSize(TRowSize Value)
		{
			if(Value != RowSize)
				FRowSize = Value;
		}
		
		internal void SetRowSnap(bool Value)
		{
			if(Value != RowSnap)
				FRowSnap = Value;
		}
		
		/// <summary>
		/// Removes only the first entry found for the control. If that entry started a row and is
		/// not last, the next entry takes over the row start so it does not merge into the previous
		/// row.
		/// </summary>
		internal void UnDockControl(TControl AControl)
		{
			int I;
			TDockPos DockPos;
			FDockingControl = AControl;
			for(I = 0; I <= FItems.Count - 1; I++)
			{
				DockPos = (TDockPos) FItems[I];
				if(DockPos.Control == AControl)
				{
					if(DockPos.Break && I < FItems.Count - 1)
						((TDockPos) FItems[I + 1]).Break = true;
					Unit.FreeDockPos(FItems, DockPos);
					break;
				}
			}
		}
		
		/// <summary>
		/// Brings FItems in line with the children and refreshes each entry's Visible flag.
		/// Children without an entry are docked in screen order. AControl's existing entry is taken
		/// out along with its row data and docked again last. Returns true when AControl had no
		/// entry. Any visibility change triggers a repaint.
		/// </summary>
		internal bool UpdateItems(TControl AControl)
		{
			int I;
			int DockPosIndex;
			TDockPos DockPos;
			int PreviousIndex;
			TControl TempControl;
			bool Result = false;
			int H;
			int W;
			bool DockBreak, Visible;
			TList CentralList;
			TDockPos FirstDockPos;
			TRect BR = new TRect(), NR;
			bool Changed;
			TDockPos N;
			bool[] BreakList = default(bool[]);
			int[] IndexList = default(int[]);
			int[] SizeList = default(int[]);
			bool NeedBreak = false;
			
			CentralList = new TList();
			try
			{
				CentralList.Capacity = ControlCount;
				DockPosIndex = -1;
				Changed = false;
				for(W = 0; W <= ControlCount - 1; W++)
				{
					TempControl = get_Controls(W);
					Visible = ((_componentState & TComponentState.csDesigning) != 0 || TempControl.Visible) ? true : false;
					H = 0;
					PreviousIndex = 0;
					for(I = 0; I <= FItems.Count - 1; I++)
					{
						if(((TDockPos) FItems[I]).Parent == null && ((TDockPos) FItems[I]).Control == TempControl)
						{
							if(Changed || ((TDockPos) FItems[I]).Visible != Visible)
								Changed = true;
							((TDockPos) FItems[I]).Visible = Visible;
							PreviousIndex = I;
							// H acts as a found flag, and PreviousIndex holds the matching entry's
							// index.
							H = 1;
							break;
						}
					}
					// At design time with no AControl, every existing entry is dropped, so each
					// child is docked again from its bounds.
					if((_componentState & TComponentState.csDesigning) != 0 && H != 0 && AControl == null)
					{
						H = 0;
						Unit.FreeDockPos(FItems, (TDockPos) FItems[PreviousIndex]);
					}
					if(H != 0 && TempControl == AControl)
					{
						DockPosIndex = PreviousIndex;
						DockPos = (TDockPos) FItems[PreviousIndex];
						AppendInt(ref SizeList, DockPos.Insets.Top + DockPos.Insets.Bottom);
						// During a move, the target rect comes from the entry position inside its
						// insets. Pos (70,31), width 100, insets left 11, top 2 and right 2, with
						// height 22, give (81,33,168,55).
						if(FDragControl != null)
							BR = Types.Unit.Rect(DockPos.Pos.X + DockPos.Insets.Left, DockPos.Pos.Y + DockPos.Insets.Top, DockPos.Pos.X + DockPos.Width - DockPos.Insets.Right, DockPos.Pos.Y + DockPos.Insets.Top + DockPos.Control.Height);
						else
							BR = DockPos.Control.BoundsRect;
						DockBreak = DockPos.Break;
						// The next entry takes over the row start, with TempBreak set so that
						// StickControls keeps it; NeedBreak is passed on to DockControl.
						if(DockBreak && PreviousIndex + 1 < FItems.Count)
						{
							FirstDockPos = (TDockPos) FItems[PreviousIndex + 1];
							if(!FirstDockPos.Break)
							{
								FirstDockPos.Break = true;
								FirstDockPos.TempBreak = true;
								NeedBreak = true;
							}
						}
						AppendBool(ref BreakList, DockBreak);
						AppendInt(ref IndexList, PreviousIndex);
						// Walks the SubItem chain and records each row's break, index and vertical
						// insets. Each following entry inherits a row start the same way.
						FirstDockPos = DockPos.SubItem;
						if(FirstDockPos != null)
							for(;;)
							{
								AppendBool(ref BreakList, FirstDockPos.Break);
								PreviousIndex = FItems.IndexOf(FirstDockPos);
								AppendInt(ref IndexList, PreviousIndex);
								AppendInt(ref SizeList, FirstDockPos.Insets.Top + FirstDockPos.Insets.Bottom);
								if(FirstDockPos.Break && PreviousIndex + 1 < FItems.Count)
								{
									N = (TDockPos) FItems[PreviousIndex + 1];
									if(!N.Break)
										N.Break = true;
								}
								if(FirstDockPos.SubItem == null)
									break;
								else
									FirstDockPos = FirstDockPos.SubItem;
							}
						Unit.FreeDockPos(FItems, DockPos);
					}
					else
						if(!(H != 0))
						{
							if(TempControl == AControl)
								Result = true;
							// New controls collect in top-then-left order before docking.
							InsertSorted(ref CentralList, TempControl);
						}
				}
				for(I = 0; I <= CentralList.Count - 1; I++)
				{
					NR = ((TControl) CentralList[I]).BoundsRect;
					DockControl((TControl) CentralList[I], NR, ref BreakList, ref IndexList, ref SizeList, null, NeedBreak, Unit.DefaultInsets, -1, -1, false);
				}
				// The moved control docks after the new ones, with its recorded lists and the
				// final flag set to true.
				if(DockPosIndex >= 0)
					DockControl(AControl, BR, ref BreakList, ref IndexList, ref SizeList, null, NeedBreak, Unit.DefaultInsets, -1, -1, true);
				if(Changed)
					Invalidate();
			}
			finally
			{
				CentralList.Free();
			}
			return Result;
		}
		
		/// <summary>
		/// When the parent entry's TempPos.X or TempWidth differ from the given values, they are
		/// copied to the parent and every ancestor above it. Info.Redo is left at the topmost
		/// ancestor, and the result is true.
		/// </summary>
		private static bool SyncParentPos([In] ref ed Info, TDockPos DockPos, [In] TPoint Pos, int Width)
		{
			if(DockPos.Parent != null)
				if(Pos.X != DockPos.Parent.TempPos.X || Width != DockPos.Parent.TempWidth)
				{
					DockPos = DockPos.Parent;
					do
					{
						DockPos.TempPos.X = Pos.X;
						DockPos.TempWidth = Width;
						Info.Redo = DockPos;
						DockPos = DockPos.Parent;
					}
					while(DockPos != null);
					return true;
				}
			return false;
		}
		
		/// <summary>
		/// Orders by Top, then Left. A control equal to an existing one goes after it. For example,
		/// top 26 left 10 goes before top 26 left 50.
		/// </summary>
		private static void InsertSorted(ref TList List, TControl Control)
		{
			int I;
			TControl TempControl;
			for(I = 0; I <= List.Count - 1; I++)
			{
				TempControl = (TControl) List[I];
				if((Control.Top) < TempControl.Top || Control.Top == TempControl.Top && (Control.Left) < TempControl.Left)
				{
					List.Insert(I, Control);
					return;
				}
			}
			List.Add(Control);
		}
		
		/// <summary>
		/// A null list counts as empty; Array.Resize grows it by one slot, and the value fills that
		/// slot.
		/// </summary>
		private static void AppendInt(ref int[] List, int Value)
		{
			int L;
			L = (List != null ? List.Length : 0);
			Array.Resize(ref List, L + 1);
			List[L] = Value;
		}
		
		private static void AppendBool(ref bool[] List, bool Value)
		{
			int L;
			L = (List != null ? List.Length : 0);
			Array.Resize(ref List, L + 1);
			List[L] = Value;
		}
		
		/// <summary>
		/// Position 0 always starts a row. A moved entry that starts a row takes the row start from
		/// the entry at its slot, unless NewLine is set. The height is RowSize while snapping,
		/// otherwise the rect height. With RowCount greater than 1 it recurses one RowSize lower,
		/// linked as a sub-entry. For example, RowCount 3 with RowSize 26 from top 0 adds rows at
		/// 26 and 52.
		/// </summary>
		private static void InsertDockPos([In] ref int[] SizeList, [In] ref int[] IndexList, [In] ref bool[] BreakList, [In] TCustomControlBar Self, [In] ref ec Info)
		{
			if(Info.InsPos == 0)
				Info.DockBreak = true;
			if(Info.PrevIndex != Info.InsPos || Info.ChangedPriorBreak)
				if(Info.DockBreak && Info.InsPos < Self.FItems.Count)
				{
					TDockPos D = (TDockPos) Self.FItems[Info.InsPos];
					if(!Info.NewLine && D.Break)
					{
						D.Break = false;
						D.TempBreak = false;
					}
				}
			int I;
			if(Self.RowSnap)
				I = (int) Self.RowSize;
			else
				I = Info.NewControlRect.Bottom - Info.NewControlRect.Top;
			TDockPos V = Unit.CreateDockPos(Info.AControl, Info.DockBreak, Info.IsVisible, Info.NewControlRect.TopLeft, Info.NewControlRect.Right - Info.NewControlRect.Left, I, Info.Parent, Info.Insets, Info.RowCount);
			if(Info.Parent != null)
				Info.Parent.SubItem = V;
			Self.FItems.Insert(Info.InsPos, V);
			if(Info.RowCount > 1)
			{
				Info.RowCount = Info.RowCount - 1;
				Info.NewControlRect.Top += (int) Self.RowSize;
				Self.DockControl(Info.AControl, Info.NewControlRect, ref BreakList, ref IndexList, ref SizeList, V, false, Info.Insets, Info.PreferredSize, Info.RowCount, false);
			}
		}
		
		/// <summary>
		/// Highlight on the top and left and shadow on the right and bottom give the grabber a
		/// raised look.
		/// </summary>
		private static void DrawGrabber([In] ref ee Frame)
		{
			Frame.Canvas.Pen.Color = TColor.clBtnHighlight;
			Frame.Canvas.MoveTo(Frame.R.Left + 2, Frame.R.Top);
			Frame.Canvas.LineTo(Frame.R.Left, Frame.R.Top);
			Frame.Canvas.LineTo(Frame.R.Left, Frame.R.Bottom + 1);
			Frame.Canvas.Pen.Color = TColor.clBtnShadow;
			Frame.Canvas.MoveTo(Frame.R.Right, Frame.R.Top);
			Frame.Canvas.LineTo(Frame.R.Right, Frame.R.Bottom);
			Frame.Canvas.LineTo(Frame.R.Left, Frame.R.Bottom);
		}
		/// <summary>
		/// Frees the entries from last to first, clears the drag and dock markers, then realigns
		/// with no particular control.
		/// </summary>
		private static void ClearItems([In] TCustomControlBar Self)
		{
			int I;
			for(I = Self.FItems.Count - 1; I >= 0; I--)
				((TDockPos) Self.FItems[I]).Free();
			Self.FItems.Clear();
			Self.FDragControl = null;
			Self.FDockingControl = null;
			Self.DoAlignControl(null);
		}
		/// <summary>
		/// The constructor points the type handle at TCustomControlBar; the override creates a
		/// TCustomControlBar for the given owner.
		/// </summary>
		[ComVisible(false)][CLSCompliant(false)]public class ys:TCustomControl.kk
		{
			public static ys bpj;
			public ys()
			{
				FInstanceTypeHandle = typeof(TCustomControlBar).TypeHandle;
				FClassParent = TCustomControl.kk.bby;
			}
			
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TCustomControlBar(AOwner);
			}
			
			/// <summary>
			/// Creates the single bpj instance and runs TCustomControlBar's static constructor.
			/// </summary>
			static ys()
			{
				bpj = new ys();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomControlBar).TypeHandle);
			}
		}
	}
}
