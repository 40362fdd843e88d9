namespace Elrevia.Vcl.ComCtrls {
	using System;
	
	/// <summary>
	/// Returning with DefaultDraw left true lets the tree view do its own painting of the whole
	/// control after the handler runs.
	/// </summary>
	public delegate void TTVCustomDrawEvent(TCustomTreeView Sender, Elrevia.Vcl.Types.TRect ARect, ref bool DefaultDraw);
	/// <summary>
	/// Per-node form of the draw event; clearing DefaultDraw leaves the painting of that one node
	/// to the handler.
	/// </summary>
	public delegate void TTVCustomDrawItemEvent(TCustomTreeView Sender, TTreeNode Node, TCustomDrawState State, ref bool DefaultDraw);
#if NS_REPEATS
	/// <summary>
	/// S is passed by reference, so the handler can rewrite the edited caption before it is stored
	/// on the node.
	/// </summary>
	public delegate void TTVEditedEvent(Object Sender, TTreeNode Node, ref string S);
#endif
	public delegate void TTVEditingEvent(Object Sender, TTreeNode Node, ref bool AllowEdit);
	public delegate void TTVExpandedEvent(Object Sender, TTreeNode Node);
	/// <summary>
	/// Setting AllowExpansion to false stops the node from expanding, so the expanded event is
	/// never raised for it.
	/// </summary>
	public delegate void TTVExpandingEvent(Object Sender, TTreeNode Node, ref bool AllowExpansion);
	public delegate void TTabChangingEvent(Object Sender, ref bool AllowChange);
	/// <summary>
	/// ImageIndex is by reference so the handler picks the image shown on the tab at TabIndex.
	/// </summary>
	public delegate void TTabGetImageEvent(Object Sender, int TabIndex, ref int ImageIndex);
	
	public enum TTabPosition : byte
	{
		tpTop,
		tpBottom,
		tpLeft,
		tpRight
	}

#if NS_REPEATS
	public enum TTabStyle : byte
	{
		tsTabs,
		tsButtons,
		tsFlatButtons
	}
#endif

#if NS_REPEATS
	public enum TTickMark : byte
	{
		tmBottomRight,
		tmTopLeft,
		tmBoth
	}
#endif

#if NS_REPEATS
	public enum TTickStyle : byte
	{
		tsNone,
		tsAuto,
		tsManual
	}
#endif

#if NS_REPEATS
	/// <summary>
	/// Member order gives each state's bit position if a matching set is built over it, so new
	/// members go at the end.
	/// </summary>
	public enum TToolButtonState : byte
	{
		tbsChecked,
		tbsPressed,
		tbsEnabled,
		tbsHidden,
		tbsIndeterminate,
		tbsWrap,
		tbsEllipses,
		tbsMarked
	}
#endif

#if NS_REPEATS
	public enum TToolButtonStyle : byte
	{
		tbsButton,
		tbsCheck,
		tbsDropDown,
		tbsSeparator,
		tbsDivider
	}
#endif

#if NS_REPEATS
	public enum TTrackBarOrientation : byte
	{
		trHorizontal,
		trVertical
	}
#endif

#if NS_REPEATS
	public enum TUDAlignButton : byte
	{
		udLeft,
		udRight
	}
#endif

#if NS_REPEATS
	public enum TUDBtnType : byte
	{
		btNext,
		btPrev
	}
#endif

#if NS_REPEATS
	public delegate void TUDChangingEvent(Object Sender, ref bool AllowChange);
#endif
#if NS_REPEATS
	/// <summary>
	/// NewValue is a short, so positions outside -32768..32767 cannot be reported through this
	/// event.
	/// </summary>
	public delegate void TUDChangingEventEx(Object Sender, ref bool AllowChange, short NewValue, TUpDownDirection Direction);
#endif
#if NS_REPEATS
	public delegate void TUDClickEvent(Object Sender, TUDBtnType Button);
#endif

#if NS_REPEATS
	public enum TUDOrientation : byte
	{
		udHorizontal,
		udVertical
	}
#endif

#if NS_REPEATS
	public enum TUpDownDirection : byte
	{
		updNone,
		updUp,
		updDown
	}
#endif

#if NS_REPEATS
	public enum TViewStyle : byte
	{
		vsIcon,
		vsSmallIcon,
		vsList,
		vsReport
	}
#endif

	/// <summary>
	/// Width subrange from -2 up to int.MaxValue; the values below zero lie outside any real pixel
	/// width.
	/// </summary>
	[Elrevia.Delphi.TSignedSubrange(-2, 2147483647, typeof(int))]
	[Elrevia.Delphi.TSubrange]
	public enum TWidth : int
	{
		MinValue = -2,
		MaxValue = 2147483647
	};
}
