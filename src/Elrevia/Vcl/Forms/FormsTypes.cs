// The Forms types that only 001 Forms/Elrevia.Vcl.Forms.cs declares, moved to the flat Elrevia.Vcl
// namespace beside their flat twins (001 Vcl.Forms.cs), the copy that joins the build; that file
// stays out. THintInfo and TCustomHintWindow, which Vcl.Forms.cs names, are here too.
namespace Elrevia.Vcl
{
	using System;
	using System.ComponentModel;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Types;

	public enum TScrollBarKind : byte { sbHorizontal, sbVertical }

	/// <summary>The step of a form's scroll bar (1..32767).</summary>
	[Elrevia.Delphi.TSubrange]
	[Elrevia.Delphi.TSignedSubrange(1, 32767, typeof(short))]
	public enum TScrollBarInc : short { MinValue = 1, MaxValue = 32767 }

	/// <summary>What a hint shows and where (CM_HINTSHOW, OnShowHint).</summary>
	public struct THintInfo
	{
		public TControl HintControl;
		public ClassReference HintWindowClass;
		public TPoint HintPos;
		public int HintMaxWidth;
		public TColor HintColor;
		public TRect CursorRect;
		public TPoint CursorPos;
		public int ReshowTimeout, HideTimeout;
		public string HintStr;
		public object HintData;
	}

	/// <summary>The window a hint is shown in: a small borderless tool window with the text.</summary>
	[TUnitName("Elrevia.Vcl.Forms")]
	public class TCustomHintWindow : TCustomControl
	{
		public TCustomHintWindow(Component AOwner) : base(AOwner) { FColor = Elrevia.Vcl.Units.Graphics.clInfoBk; }
		public virtual void ActivateHint(TRect Rect, string AHint)
		{
			Caption = AHint;
			BoundsRect = Rect;
			Visible = true;
			Invalidate();
		}
		protected internal override void Paint()
		{
			TRect R = ClientRect;
			Canvas.Brush.Color = FColor;
			Canvas.FillRect(R);
			Canvas.TextOut(2, 2, Caption);
		}
	}

	
	public interface IDesignerHook : Elrevia.Vcl.Classes.IDesignerNotify
	{
		[Browsable(false)]
		TCustomForm Form
		{
			get;
			set;
		}
		
		[Browsable(false)]
		bool IsControl
		{
			get;
			set;
		}
		
		bool IsDesignMsg(TControl Sender, ref Elrevia.Vcl.Messages.TMessage Message);
		void PaintGrid();
		void PaintMenu();
		void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.In] string CurName, [System.Runtime.InteropServices.In] string NewName);
		string UniqueName([System.Runtime.InteropServices.In] string BaseName);
		System.ComponentModel.Component GetRoot();
	}

	
	public interface IMDIForm
	{
		TFormStyle GetFormStyle();
		
		[Browsable(false)]
		TForm ActiveMDIChild
		{
			get;
		}
		
		[Browsable(false)]
		int MDIChildCount
		{
			get;
		}
		
		[Browsable(false)]
		[System.Runtime.CompilerServices.IndexerName("MDIChildren")]
		TForm this[int I]
		{
			get;
		}
		
	}

	
	public interface IOleForm
	{
		void OnDestroy();
		void OnResize();
	}

	
	public enum TActiveFormBorderStyle : byte
	{
		afbNone,
		afbSingle,
		afbSunken,
		afbRaised
	}

	public enum TFormBorderStyle : byte
	{
		bsNone,
		bsSingle,
		bsSizeable,
		bsDialog,
		bsToolWindow,
		bsSizeToolWin
	}
}
