/*
 * Enums, subranges and event delegates for bands, bevels, color boxes, labels and shapes.
 * Subranges are enums marked with TSubrange and a TUnsignedSubrange that gives the bounds, and
 * their MinValue and MaxValue members repeat those bounds. Event handlers return changes through
 * ref parameters such as ARect, Options, NewSize and Accept.
 */
namespace Elrevia.Vcl.ExtCtrls {
	using System;
	
	/// <summary>
	/// Starts at 1, so zero is out of range; the top, 2147483647, is int.MaxValue, so every
	/// in-range value fits an int.
	/// </summary>
	[Elrevia.Delphi.TSubrange]
	[Elrevia.Delphi.TUnsignedSubrange(1u, 2147483647u, typeof(uint))]
	public enum NaturalNumber : uint 
	{
		MinValue = 1,
		MaxValue = 2147483647
	};
	public delegate void TBandDragEvent(Object Sender, Elrevia.Vcl.TControl Control, ref bool Drag);
	public delegate void TBandInfoEvent(Object Sender, Elrevia.Vcl.TControl Control, ref Elrevia.Vcl.Types.TRect Insets, ref int PreferredSize, ref int RowCount);
	public delegate void TBandMoveEvent(Object Sender, Elrevia.Vcl.TControl Control, ref Elrevia.Vcl.Types.TRect ARect);
	public delegate void TBandPaintEvent(Object Sender, Elrevia.Vcl.TControl Control, Elrevia.Vcl.TCanvas Canvas, ref Elrevia.Vcl.Types.TRect ARect, ref TBandPaintOptions Options);

	public enum TBandPaintOption : byte
	{
		bpoGrabber,
		bpoFrame
	}

	[Flags]
	[Serializable]
	public enum TBandPaintOptions : byte
	{
		bpoGrabber = 0x1,
		bpoFrame = 0x2
	}

	public delegate void TBeginBandMoveEvent(Object Sender, Elrevia.Vcl.TControl Control, ref bool AllowMove);

	public enum TBevelShape : byte
	{
		bsBox,
		bsFrame,
		bsTopLine,
		bsBottomLine,
		bsLeftLine,
		bsRightLine,
		bsSpacer
	}

	public enum TBevelStyle : byte
	{
		bsLowered,
		bsRaised
	}

	public delegate void TCanResizeEvent(Object Sender, ref int NewSize, ref bool Accept);
	
	/// <summary>
	/// Here the [Flags] type has the singular name and TColorBoxStyles holds the ordinals; bit n
	/// still matches ordinal n, e.g. cbPrettyNames, ordinal 6, is 0x40.
	/// </summary>
	[Flags]
	[Serializable]
	public enum TColorBoxStyle : byte
	{
		cbStandardColors = 0x1,
		cbExtendedColors = 0x2,
		cbSystemColors = 0x4,
		cbIncludeNone = 0x8,
		cbIncludeDefault = 0x10,
		cbCustomColor = 0x20,
		cbPrettyNames = 0x40,
		cbCustomColors = 0x80
	}

	public enum TColorBoxStyles : byte
	{
		cbStandardColors,
		cbExtendedColors,
		cbSystemColors,
		cbIncludeNone,
		cbIncludeDefault,
		cbCustomColor,
		cbPrettyNames,
		cbCustomColors
	}

	public delegate void TEndBandMoveEvent(Object Sender, Elrevia.Vcl.TControl Control);
	public delegate void TGetColorsEvent(TCustomColorBox Sender, Elrevia.Vcl.TStrings Items);
	public delegate void TLBGetColorsEvent(TCustomColorListBox Sender, Elrevia.Vcl.TStrings Items);

	public enum TLabelPosition : byte
	{
		lpAbove,
		lpBelow,
		lpLeft,
		lpRight
	}

	public enum TResizeStyle : byte
	{
		rsNone,
		rsLine,
		rsUpdate,
		rsPattern
	}

	/// <summary>
	/// Has the same 1 to int.MaxValue bounds as NaturalNumber, so a row size of 0 is out of range.
	/// </summary>
	[Elrevia.Delphi.TSubrange]
	[Elrevia.Delphi.TUnsignedSubrange(1u, 2147483647u, typeof(uint))]
	public enum TRowSize : uint 
	{
		MinValue = 1,
		MaxValue = 2147483647
	};

	public delegate void TSectionEvent(Object Sender, int ASection, int AWidth);

	public enum TShapeType : byte
	{
		stRectangle,
		stSquare,
		stRoundRect,
		stRoundSquare,
		stEllipse,
		stCircle
	}
}
