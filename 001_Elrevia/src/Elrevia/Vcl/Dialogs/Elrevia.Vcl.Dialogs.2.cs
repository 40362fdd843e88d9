/*
 * Option, button and type enums plus event delegates for the color, find/replace, font, message,
 * open, page setup and print dialogs. Each option enum is paired with a [Flags] set in which each
 * member is 1 shifted left by the matching ordinal, so both must keep the same member order. The
 * set's underlying type grows with its member count: up to eight fit in byte, up to sixteen in
 * ushort, and TOpenOptions, with 22 members, needs uint. Event delegates hand results back through
 * ref parameters such as Include and DoneDrawing.
 */
namespace Elrevia.Vcl.Dialogs {
	using System;
	
	public enum TColorDialogOption : byte
	{
		cdFullOpen,
		cdPreventFullOpen,
		cdShowHelp,
		cdSolidColor,
		cdAnyColor
	}

	/// <summary>
	/// cdAnyColor is ordinal 4 in TColorDialogOption, so its flag here is 1 &lt;&lt; 4 = 0x10.
	/// </summary>
	[Flags]
	[Serializable]
	public enum TColorDialogOptions : byte
	{
		cdFullOpen = 0x1,
		cdPreventFullOpen = 0x2,
		cdShowHelp = 0x4,
		cdSolidColor = 0x8,
		cdAnyColor = 0x10
	}

	public delegate void TFDApplyEvent(Object Sender, [Elrevia.Vcl.Windows.HWND] uint Wnd);

	public enum TFileEditStyle : byte
	{
		fsEdit,
		fsComboBox
	}

	public enum TFindOption : byte
	{
		frDown,
		frFindNext,
		frHideMatchCase,
		frHideWholeWord,
		frHideUpDown,
		frMatchCase,
		frDisableMatchCase,
		frDisableUpDown,
		frDisableWholeWord,
		frReplace,
		frReplaceAll,
		frWholeWord,
		frShowHelp
	}

	/// <summary>
	/// Thirteen flags, reaching frShowHelp = 0x1000, do not fit in a byte, so the set is stored as
	/// ushort.
	/// </summary>
	[Flags]
	[Serializable]
	public enum TFindOptions : ushort
	{
		frDown = 0x1,
		frFindNext = 0x2,
		frHideMatchCase = 0x4,
		frHideWholeWord = 0x8,
		frHideUpDown = 0x10,
		frMatchCase = 0x20,
		frDisableMatchCase = 0x40,
		frDisableUpDown = 0x80,
		frDisableWholeWord = 0x100,
		frReplace = 0x200,
		frReplaceAll = 0x400,
		frWholeWord = 0x800,
		frShowHelp = 0x1000
	}

	/// <summary>
	/// The uint result carries the HWND attribute, and FindReplace is by reference, so the callee
	/// works on the caller's record rather than a copy.
	/// </summary>
	[return: Elrevia.Vcl.Windows.HWND]
	public delegate uint TFindReplaceFunc(ref Elrevia.Vcl.CommDlg.tagFINDREPLACE FindReplace);

	public enum TFontDialogDevice : byte
	{
		fdScreen,
		fdPrinter,
		fdBoth
	}

	public enum TFontDialogOption : byte
	{
		fdAnsiOnly,
		fdTrueTypeOnly,
		fdEffects,
		fdFixedPitchOnly,
		fdForceFontExist,
		fdNoFaceSel,
		fdNoOEMFonts,
		fdNoSimulations,
		fdNoSizeSel,
		fdNoStyleSel,
		fdNoVectorFonts,
		fdShowHelp,
		fdWysiwyg,
		fdLimitSize,
		fdScalableOnly,
		fdApplyButton
	}

	/// <summary>
	/// All sixteen bits of the ushort are in use: fdApplyButton, ordinal 15, is 0x8000, so one more
	/// option would need a wider type.
	/// </summary>
	[Flags]
	[Serializable]
	public enum TFontDialogOptions : ushort
	{
		fdAnsiOnly = 0x1,
		fdTrueTypeOnly = 0x2,
		fdEffects = 0x4,
		fdFixedPitchOnly = 0x8,
		fdForceFontExist = 0x10,
		fdNoFaceSel = 0x20,
		fdNoOEMFonts = 0x40,
		fdNoSimulations = 0x80,
		fdNoSizeSel = 0x100,
		fdNoStyleSel = 0x200,
		fdNoVectorFonts = 0x400,
		fdShowHelp = 0x800,
		fdWysiwyg = 0x1000,
		fdLimitSize = 0x2000,
		fdScalableOnly = 0x4000,
		fdApplyButton = 0x8000
	}

	/// <summary>
	/// Include is by reference, so the handler's answer for the item described by OFN reaches the
	/// caller.
	/// </summary>
	public delegate void TIncludeItemEvent([TOFNotifyEx] Elrevia.Vcl.CommDlg._OFNOTIFYEX OFN, ref bool Include);

	public enum TMsgDlgBtn : byte
	{
		mbYes,
		mbNo,
		mbOK,
		mbCancel,
		mbAbort,
		mbRetry,
		mbIgnore,
		mbAll,
		mbNoToAll,
		mbYesToAll,
		mbHelp
	}

	/// <summary>
	/// mbHelp, ordinal 10, maps to 0x400; eleven buttons do not fit in a byte, so the set is a
	/// ushort.
	/// </summary>
	[Flags]
	[Serializable]
	public enum TMsgDlgButtons : ushort
	{
		mbYes = 0x1,
		mbNo = 0x2,
		mbOK = 0x4,
		mbCancel = 0x8,
		mbAbort = 0x10,
		mbRetry = 0x20,
		mbIgnore = 0x40,
		mbAll = 0x80,
		mbNoToAll = 0x100,
		mbYesToAll = 0x200,
		mbHelp = 0x400
	}

	public enum TMsgDlgType : byte
	{
		mtWarning,
		mtError,
		mtInformation,
		mtConfirmation,
		mtCustom
	}

	public enum TOpenOption : byte
	{
		ofReadOnly,
		ofOverwritePrompt,
		ofHideReadOnly,
		ofNoChangeDir,
		ofShowHelp,
		ofNoValidate,
		ofAllowMultiSelect,
		ofExtensionDifferent,
		ofPathMustExist,
		ofFileMustExist,
		ofCreatePrompt,
		ofShareAware,
		ofNoReadOnlyReturn,
		ofNoTestFileCreate,
		ofNoNetworkButton,
		ofNoLongNames,
		ofOldStyleDialog,
		ofNoDereferenceLinks,
		ofEnableIncludeNotify,
		ofEnableSizing,
		ofDontAddToRecent,
		ofForceShowHidden
	}

	public enum TOpenOptionEx : byte
	{
		ofExNoPlacesBar
	}

	/// <summary>
	/// ofForceShowHidden, ordinal 21, is 1 &lt;&lt; 21 = 0x200000, which is beyond 16 bits, so this
	/// set is a uint.
	/// </summary>
	[Flags]
	[Serializable]
	public enum TOpenOptions : uint
	{
		ofReadOnly = 0x1,
		ofOverwritePrompt = 0x2,
		ofHideReadOnly = 0x4,
		ofNoChangeDir = 0x8,
		ofShowHelp = 0x10,
		ofNoValidate = 0x20,
		ofAllowMultiSelect = 0x40,
		ofExtensionDifferent = 0x80,
		ofPathMustExist = 0x100,
		ofFileMustExist = 0x200,
		ofCreatePrompt = 0x400,
		ofShareAware = 0x800,
		ofNoReadOnlyReturn = 0x1000,
		ofNoTestFileCreate = 0x2000,
		ofNoNetworkButton = 0x4000,
		ofNoLongNames = 0x8000,
		ofOldStyleDialog = 0x10000,
		ofNoDereferenceLinks = 0x20000,
		ofEnableIncludeNotify = 0x40000,
		ofEnableSizing = 0x80000,
		ofDontAddToRecent = 0x100000,
		ofForceShowHidden = 0x200000
	}

	/// <summary>
	/// A one-member set kept apart from TOpenOptions; ofExNoPlacesBar, ordinal 0 in TOpenOptionEx,
	/// is bit 0x1.
	/// </summary>
	[Flags]
	[Serializable]
	public enum TOpenOptionsEx : byte
	{
		ofExNoPlacesBar = 0x1
	}

	public enum TPageMeasureUnits : byte
	{
		pmDefault,
		pmMillimeters,
		pmInches
	}

	/// <summary>
	/// PaperSize is a short, and DoneDrawing is by reference, so its value after the handler
	/// returns is what the caller sees.
	/// </summary>
	public delegate void TPageSetupBeforePaintEvent(Object Sender, short PaperSize, Elrevia.Vcl.Printers.TPrinterOrientation Orientation, TPageType PageType, ref bool DoneDrawing);

	public enum TPageSetupDialogOption : byte
	{
		psoDefaultMinMargins,
		psoDisableMargins,
		psoDisableOrientation,
		psoDisablePagePainting,
		psoDisablePaper,
		psoDisablePrinter,
		psoMargins,
		psoMinMargins,
		psoShowHelp,
		psoWarning,
		psoNoNetworkButton
	}

	/// <summary>
	/// psoNoNetworkButton is ordinal 10, giving 0x400, which is why the set needs a ushort.
	/// </summary>
	[Flags]
	[Serializable]
	public enum TPageSetupDialogOptions : ushort
	{
		psoDefaultMinMargins = 0x1,
		psoDisableMargins = 0x2,
		psoDisableOrientation = 0x4,
		psoDisablePagePainting = 0x8,
		psoDisablePaper = 0x10,
		psoDisablePrinter = 0x20,
		psoMargins = 0x40,
		psoMinMargins = 0x80,
		psoShowHelp = 0x100,
		psoWarning = 0x200,
		psoNoNetworkButton = 0x400
	}

	public enum TPageType : byte
	{
		ptEnvelope,
		ptPaper
	}

	/// <summary>
	/// Uses the same by-reference DoneDrawing as the before-paint event, with the canvas and page
	/// rectangle passed in.
	/// </summary>
	public delegate void TPaintPageEvent(Object Sender, Elrevia.Vcl.TCanvas Canvas, Elrevia.Vcl.Types.TRect PageRect, ref bool DoneDrawing);

	public enum TPrintDialogOption : byte
	{
		poPrintToFile,
		poPageNums,
		poSelection,
		poWarning,
		poHelp,
		poDisablePrintToFile
	}

	/// <summary>
	/// Six flags, the highest being poDisablePrintToFile = 0x20, fit in a byte.
	/// </summary>
	[Flags]
	[Serializable]
	public enum TPrintDialogOptions : byte
	{
		poPrintToFile = 0x1,
		poPageNums = 0x2,
		poSelection = 0x4,
		poWarning = 0x8,
		poHelp = 0x10,
		poDisablePrintToFile = 0x20
	}

	public enum TPrintRange : byte
	{
		prAllPages,
		prSelection,
		prPageNums
	}

	public enum TPrinterKind : byte
	{
		pkDotMatrix,
		pkHPPCL
	}
}
