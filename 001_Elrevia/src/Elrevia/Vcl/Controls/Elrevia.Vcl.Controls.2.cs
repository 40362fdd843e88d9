// The declarations under FLAT_REPEATS repeat those of flat Elrevia.Vcl (001 Vcl.Controls.cs, ExtCtrls.cs,
// Graphics.cs, Classes.cs, Controls.cs, TDragKind.cs, TUnDockEvent.cs), which are built; they stay out.
namespace Elrevia.Vcl.Controls {
	using System;
	using System.ComponentModel;
	
	public interface IControl
	{
		[Browsable(false)]
		TDragMode DragMode
		{
			get;
			set;
		}
		
		/// <summary>
		/// Hooking by event name means the name is only checked at run time, not by the compiler.
		/// </summary>
		void HookDelegate(string EventName, MulticastDelegate Handler);
		
		[Browsable(false)]
		Elrevia.Vcl.Menus.TPopupMenu PopupMenu
		{
			get;
			set;
		}
		
		void UnhookDelegate(string EventName, MulticastDelegate Handler);
		void WndProc(ref Elrevia.Vcl.Messages.TMessage Msg);
		void RestoreWndProc();
		Elrevia.Vcl.TFont GetFont();
		
		[Browsable(false)]
		bool MouseCapture
		{
			get;
			set;
		}
		
	}
	
	public interface IDockManager
	{
		/// <summary>
		/// Calls are meant to be paired with EndUpdate so that layout work is grouped into one
		/// batch.
		/// </summary>
		void BeginUpdate();
		void EndUpdate();
		void GetControlBounds(TControl Control, out Elrevia.Vcl.Types.TRect CtlBounds);
		void InsertControl(TControl Control, TAlign InsertAt, TControl DropCtl);
		void LoadFromStream(TStream Stream);
		void PaintSite([Elrevia.Vcl.Windows.HDC] uint DC);
		/// <summary>
		/// DockRect comes in by reference and is changed in place to the rectangle that shows where
		/// the drop will land.
		/// </summary>
		void PositionDockRect(TControl Client, TControl DropCtl, TAlign DropAlign, ref Elrevia.Vcl.Types.TRect DockRect);
		void RemoveControl(TControl Control);
		void ResetBounds(bool Force);
		void SaveToStream(TStream Stream);
		void SetReplacingControl(TControl Control);
	}
	
	public interface IWinControl
	{
		void SelectNext(TWinControl CurControl, bool GoForward, bool CheckTabStop);
		void CreateParams(ref TCreateParams Params);
		void FocusChanged(TWinControl NewFocusControl);
	}
	
#if FLAT_REPEATS
	public enum TAlign : byte
	{
		alNone,
		alTop,
		alBottom,
		alLeft,
		alRight,
		alClient,
		alCustom
	}
#endif

	public delegate bool TAlignInsertBeforeEvent(TWinControl Sender, TControl C1, TControl C2);
	public delegate void TAlignPositionEvent(TWinControl Sender, TControl Control, ref int NewLeft, ref int NewTop, ref int NewWidth, ref int NewHeight, ref Elrevia.Vcl.Types.TRect AlignRect, TAlignInfo AlignInfo);

	/// <summary>
	/// Flag set that matches TAlign: each bit is 1 shifted left by the TAlign ordinal, e.g.
	/// alClient (ordinal 5) is 0x20. Both enums must keep the same order.
	/// </summary>
	[Flags]
	[Serializable]
	public enum TAlignSet : byte
	{
		alNone = 0x1,
		alTop = 0x2,
		alBottom = 0x4,
		alLeft = 0x8,
		alRight = 0x10,
		alClient = 0x20,
		alCustom = 0x40
	}

#if FLAT_REPEATS
	public enum TAnchorKind : byte
	{
		akLeft,
		akTop,
		akRight,
		akBottom
	}

	/// <summary>
	/// Bit n matches TAnchorKind ordinal n, e.g. akRight (2) is 0x4.
	/// </summary>
	[Flags]
	[Serializable]
	public enum TAnchors : byte
	{
		akLeft = 0x1,
		akTop = 0x2,
		akRight = 0x4,
		akBottom = 0x8
	}
#endif

	internal enum TAnimationStyle : byte
	{
		atSlideNeg,
		atSlidePos,
		atBlend
	}

#if FLAT_REPEATS
	public enum TBevelCut : byte
	{
		bvNone,
		bvLowered,
		bvRaised,
		bvSpace
	}

	public enum TBevelEdge : byte
	{
		beLeft,
		beTop,
		beRight,
		beBottom
	}

	[Flags]
	[Serializable]
	public enum TBevelEdges : byte
	{
		beLeft = 0x1,
		beTop = 0x2,
		beRight = 0x4,
		beBottom = 0x8
	}

	public enum TBevelKind : byte
	{
		bkNone,
		bkTile,
		bkSoft,
		bkFlat
	}

	/// <summary>
	/// A bevel is at least 1 wide; zero is outside the allowed range.
	/// </summary>
	[Elrevia.Delphi.TSubrange]
	[Elrevia.Delphi.TUnsignedSubrange(1u, 2147483647u, typeof(uint))]
	public enum TBevelWidth : uint
	{
		MinValue = 1,
		MaxValue = 2147483647
	}

	/// <summary>
	/// Border width may be 0; the upper bound keeps the value within int range.
	/// </summary>
	[Elrevia.Delphi.TSubrange]
	[Elrevia.Delphi.TUnsignedSubrange(0u, 2147483647u, typeof(uint))]
	public enum TBorderWidth : uint
	{
		MinValue = 0,
		MaxValue = 2147483647
	}

	public delegate void TCanResizeEvent(Object Sender, ref int NewWidth, ref int NewHeight, ref bool Resize);
	public delegate void TConstrainedResizeEvent(Object Sender, ref int MinWidth, ref int MinHeight, ref int MaxWidth, ref int MaxHeight);

	[Elrevia.Delphi.TUnsignedSubrange(0u, 2147483647u, typeof(uint))]
	[Elrevia.Delphi.TSubrange]
	public enum TConstraintSize : uint
	{
		MinValue = 0,
		MaxValue = 2147483647
	}

	public delegate void TContextPopupEvent(Object Sender, Elrevia.Vcl.Types.TPoint MousePos, ref bool Handled);

	/// <summary>
	/// Run-time state bits; at 0x400 the ushort still has room for five more flags.
	/// </summary>
	[Flags]
	[Serializable]
	public enum TControlState : ushort
	{
		csLButtonDown = 0x1,
		csClicked = 0x2,
		csPalette = 0x4,
		csReadingState = 0x8,
		csAlignmentNeeded = 0x10,
		csFocusing = 0x20,
		csCreating = 0x40,
		csPaintCopy = 0x80,
		csCustomPaint = 0x100,
		csDestroyingHandle = 0x200,
		csDocking = 0x400
	}

	/// <summary>
	/// The highest flag is 0x40000, which is over 16 bits, so this type needs uint rather than
	/// ushort.
	/// </summary>
	[Flags]
	[Serializable]
	public enum TControlStyle : uint
	{
		csAcceptsControls = 0x1,
		csCaptureMouse = 0x2,
		csDesignInteractive = 0x4,
		csClickEvents = 0x8,
		csFramed = 0x10,
		csSetCaption = 0x20,
		csOpaque = 0x40,
		csDoubleClicks = 0x80,
		csFixedWidth = 0x100,
		csFixedHeight = 0x200,
		csNoDesignVisible = 0x400,
		csReplicatable = 0x800,
		csNoStdEvents = 0x1000,
		csDisplayDragImage = 0x2000,
		csReflector = 0x4000,
		csActionClient = 0x8000,
		csMenuEvents = 0x10000,
		csNeedsBorderPaint = 0x20000,
		csParentBackground = 0x40000
	}

	public delegate void TDockDropEvent(Object Sender, TDragDockObject Source, int X, int Y);

	public enum TDockOrientation : byte
	{
		doNoOrient,
		doHorizontal,
		doVertical
	}

	/// <summary>
	/// Accept is by reference; the State value tells whether the drag is entering, moving over or
	/// leaving the target.
	/// </summary>
	public delegate void TDockOverEvent(Object Sender, TDragDockObject Source, int X, int Y, TDragState State, ref bool Accept);
	public delegate void TDragDropEvent(Object Sender, object Source, int X, int Y);

	public enum TDragKind : byte
	{
		dkDrag,
		dkDock
	}

	public enum TDragMessage : byte
	{
		dmDragEnter,
		dmDragLeave,
		dmDragMove,
		dmDragDrop,
		dmDragCancel,
		dmFindTarget
	}

	public enum TDragMode : byte
	{
		dmManual,
		dmAutomatic
	}

	internal enum TDragOperation : byte
	{
		dopNone,
		dopDrag,
		dopDock
	}

	public delegate void TDragOverEvent(Object Sender, object Source, int X, int Y, TDragState State, ref bool Accept);

	public enum TDragState : byte
	{
		dsDragEnter,
		dsDragLeave,
		dsDragMove
	}

	public delegate void TEndDragEvent(Object Sender, object Target, int X, int Y);
#endif

	public delegate void TFinalizeHWNDNotify([Elrevia.Vcl.Windows.HWND] uint Handle);
#if DOCK_TREE // TDockZone, the dock tree's zone, is declared nowhere, and nothing uses this type
	public delegate void TForEachZoneProc(TDockZone Zone);
#endif
	public delegate void TGetSiteInfoEvent(Object Sender, TControl DockClient, ref Elrevia.Vcl.Types.TRect InfluenceRect, Elrevia.Vcl.Types.TPoint MousePos, ref bool CanDock);

	public enum TImeMode : byte
	{
		imDisable,
		imClose,
		imOpen,
		imDontCare,
		imSAlpha,
		imAlpha,
		imHira,
		imSKata,
		imKata,
		imChinese,
		imSHanguel,
		imHanguel
	}

#if FLAT_REPEATS
	/// <summary>
	/// Key is by reference, so a handler can change it or set it to 0 to consume the key stroke.
	/// </summary>
	public delegate void TKeyEvent(Object Sender, ref ushort Key, Elrevia.Vcl.Classes.TShiftState Shift);
	public delegate void TKeyPressEvent(Object Sender, ref char Key);

	public enum TMouseButton : byte
	{
		mbLeft,
		mbRight,
		mbMiddle
	}

	public delegate void TMouseEvent(Object Sender, TMouseButton Button, Elrevia.Vcl.Classes.TShiftState Shift, int X, int Y);
	public delegate void TMouseMoveEvent(Object Sender, Elrevia.Vcl.Classes.TShiftState Shift, int X, int Y);
#endif
	/// <summary>
	/// WheelDelta is signed, and its sign gives the direction the wheel turned.
	/// </summary>
	public delegate void TMouseWheelEvent(Object Sender, Elrevia.Vcl.Classes.TShiftState Shift, int WheelDelta, Elrevia.Vcl.Types.TPoint MousePos, ref bool Handled);
	public delegate void TMouseWheelUpDownEvent(Object Sender, Elrevia.Vcl.Classes.TShiftState Shift, Elrevia.Vcl.Types.TPoint MousePos, ref bool Handled);

	[Flags]
	[Serializable]
	public enum TScalingFlags : byte
	{
		sfLeft = 0x1,
		sfTop = 0x2,
		sfWidth = 0x4,
		sfHeight = 0x8,
		sfFont = 0x10,
		sfDesignSize = 0x20
	}

	public delegate void TStartDockEvent(Object Sender, ref TDragDockObject DragObject);
	public delegate void TStartDragEvent(Object Sender, ref TDragObject DragObject);

	/// <summary>
	/// -1 is allowed below the valid positions, which run from 0 to short.MaxValue.
	/// </summary>
	[Elrevia.Delphi.TSubrange]
	[Elrevia.Delphi.TSignedSubrange(-1, 32767, typeof(short))]
	public enum TTabOrder : short
	{
		MinValue = -1,
		MaxValue = 32767
	}

#if FLAT_REPEATS
	public delegate void TUnDockEvent(Object Sender, TControl Client, TWinControl NewTarget, ref bool Allow);
#endif
}
