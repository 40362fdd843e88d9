/*
 * Drive, file attribute and directory-selection types; each attribute or option enum is paired
 * with a [Flags] set where bit n matches ordinal n, e.g. ftDirectory, ordinal 4, is 0x10.
 */
namespace Elrevia.Vcl.FileCtrl {
	using System;
	using Elrevia.Vcl.Windows;
	
	public enum TDriveType : byte
	{
		dtUnknown,
		dtNoDrive,
		dtFloppy,
		dtFixed,
		dtNetwork,
		dtCDROM,
		dtRAM
	}

	public enum TFileAttr : byte
	{
		ftReadOnly,
		ftHidden,
		ftSystem,
		ftVolumeID,
		ftDirectory,
		ftArchive,
		ftNormal
	}

	[Flags]
	[Serializable]
	public enum TFileType : byte
	{
		ftReadOnly = 0x1,
		ftHidden = 0x2,
		ftSystem = 0x4,
		ftVolumeID = 0x8,
		ftDirectory = 0x10,
		ftArchive = 0x20,
		ftNormal = 0x40
	}

	public enum TSelectDirExtOpt : byte
	{
		sdNewFolder,
		sdShowEdit,
		sdShowShares,
		sdNewUI,
		sdShowFiles,
		sdValidateDir
	}

	[Flags]
	[Serializable]
	public enum TSelectDirExtOpts : byte
	{
		sdNewFolder = 0x1,
		sdShowEdit = 0x2,
		sdShowShares = 0x4,
		sdNewUI = 0x8,
		sdShowFiles = 0x10,
		sdValidateDir = 0x20
	}

	public enum TSelectDirOpt : byte
	{
		sdAllowCreate,
		sdPerformCreate,
		sdPrompt
	}

	[Flags]
	[Serializable]
	public enum TSelectDirOpts : byte
	{
		sdAllowCreate = 0x1,
		sdPerformCreate = 0x2,
		sdPrompt = 0x4
	}

	public enum TTextCase : byte
	{
		tcLowerCase,
		tcUpperCase
	}

	/// <summary>
	/// Internal delegate whose first argument is a parent window handle passed as an HWND-marked
	/// uint; IType and the result are ints.
	/// </summary>
	internal delegate int TWNetConnectDialog([HWND] uint WndParent, int IType);
}
