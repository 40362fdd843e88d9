// The Controls types that only 001 Controls/Elrevia.Vcl.Controls.2.cs declares, moved to the flat
// Elrevia.Vcl namespace beside their flat twins (001 Vcl.Controls.cs, TDragKind.cs, TUnDockEvent.cs,
// Vcl.Forms.cs, Classes.cs), which are the copies that join the build; that file stays out.
namespace Elrevia.Vcl
{
	using System;
	using System.ComponentModel;
	using Elrevia.Delphi;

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

	internal enum TAnimationStyle : byte
	{
		atSlideNeg,
		atSlidePos,
		atBlend
	}

	public delegate void TFinalizeHWNDNotify([Elrevia.Vcl.Windows.HWND] uint Handle);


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

	/// <summary>
	/// WheelDelta is signed, and its sign gives the direction the wheel turned.
	/// </summary>
	public delegate void TMouseWheelEvent(Object Sender, TShiftState Shift, int WheelDelta, Elrevia.Vcl.Types.TPoint MousePos, ref bool Handled);

	public delegate void TMouseWheelUpDownEvent(Object Sender, TShiftState Shift, Elrevia.Vcl.Types.TPoint MousePos, ref bool Handled);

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
}
