// Forms types that the built code names and no first-commit file declares: the kind and step of a
// scroll bar (TScrollBar), and THintInfo and TCustomHintWindow, which Vcl.Forms.cs names.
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
}
