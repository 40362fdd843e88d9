/*
 * Provides path helpers and folder-wide file operations built on Elrevia's SysUtils and Windows
 * wrappers. AssertDir adds one trailing backslash and DeAssertDirectoryFormat strips one, and the
 * other routines rely on this to join paths as Dir + name. WipeFolder and FindAllFilesEx walk a
 * folder with find-first/find-next loops and recurse when asked. The static constructor calls
 * mUtils(), which sets EXEDIR, WINDIR, WINSYSDIR and TEMPDIR, each ending in a backslash.
 */
using mUtils;
using mautomate;
using ZalnoZa.Codex;
using MSIDBWrap;
using uMIASysInfo;
using uDlgAPIIntfOp;
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Windows;

namespace mUtils
{
	public class Unit
	{
		public static string EXEDIR;
		public static string WINDIR;
		public static string WINSYSDIR;
		public static string TEMPDIR;
		public static string PROJDIR;
		/// <summary>
		/// Elrevia units are initialized first because mUtils() below calls their SysUtils and
		/// Windows functions.
		/// </summary>
		static Unit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
			mUtils();
		}

		public static string DeAssertDir(string Path)
		{
			return DeAssertDirectoryFormat(Path);
		}

		public static string DeAssertDirectoryFormat(string Path)
		{
			if (string.IsNullOrEmpty(Path))
				return "";
			else
			{
				// Strips exactly one trailing backslash, so C:\Temp\ becomes C:\Temp and C:\
				// becomes C:. A path without one is returned as is.
				if (Path[(Path?.Length ?? 0) - 1] == '\\')
					Path = Path.Remove(Path.Length - 1, 1);
				return Path;
			}
		}

		public static void WipeFolder(string Folder, bool Recurse)
		{
			long Result;
			Elrevia.Vcl.SysUtils.TSearchRec Data = default(Elrevia.Vcl.SysUtils.TSearchRec);
			Folder = DeAssertDirectoryFormat(Folder);
			Result = Elrevia.Vcl.SysUtils.Unit.FindFirst(Folder + "\\*.*", 63, ref Data);
			while (Result == 0)
			{
				// Attribute bit 16 is the directory flag, so this branch takes plain files plus
				// the . and .. entries, and the inner test drops those two.
				if (((Data.Attr & 16) ==  0)
					|| Data.Name == "."
					|| Data.Name == "..")
				{
					if ((Data.Name != ".")
						&& (Data.Name != ".."))
					{
						// Attributes are reset to normal (128) first so that a read-only flag does
						// not block DeleteFile. Neither result is checked, so a file that can't be
						// removed is simply left.
						Elrevia.Vcl.Windows.Unit.SetFileAttributes(Folder + "\\" + Data.Name, 128u);
						Elrevia.Vcl.SysUtils.Unit.DeleteFile(Folder + "\\" + Data.Name);
					}
				}
				else if (Recurse)
				{
					// The subfolder is emptied before RemoveDir. With Recurse false, subfolders
					// are left alone, and the top folder itself is never removed.
					WipeFolder(Folder + "\\" + Data.Name, true);
					Elrevia.Vcl.SysUtils.Unit.RemoveDir(Folder + "\\" + Data.Name, false);
				}
				Result = Elrevia.Vcl.SysUtils.Unit.FindNext(ref Data);
			}
			Elrevia.Vcl.SysUtils.Unit.FindClose(ref Data);
		}

		public static TStringList FindAllFilesEx(string Path, bool Recurse, bool AllowDir)
		{
			int I;
			int Range0;
			int Range1;
			TStringList Subdirs;
			TStringList Files;
			string Dir;
			string FileMask;
			int Data;
			_WIN32_FIND_DATA FileData;
			Files = new TStringList();
			Dir = AssertDir(Elrevia.Vcl.SysUtils.Unit.ExtractFilePath( Path));
			FileMask = Elrevia.Vcl.SysUtils.Unit.ExtractFileName( Path);
			// The first pass lists every entry with *.* to find subdirectories, whatever the mask
			// is. If this lookup fails, the file pass is skipped too and an empty list is
			// returned.
			Data = Elrevia.Vcl.Windows.Unit.FindFirstFile(Dir + "*.*", out FileData);
			if (Data == -1)
				Elrevia.Vcl.Windows.Unit.FindClose(Data);
			else
			{
				do
				{
					if ((FileData.cFileName != ".")
						&& (FileData.cFileName != "..")
						&& ((FileData.dwFileAttributes & 16) != 0))
					{
						if (Recurse)
						{
							Subdirs = FindAllFilesEx(Dir + FileData.cFileName + "\\" + FileMask, true, AllowDir);
							try
							{
								Range0 = 1;
								Range1 = Subdirs.Count;
								I = Range0;
								if (I <= Range1)
								{
									Range1++;
									do {
										Files.Add(Subdirs.get_Strings( I - 1));
										++I;
									}
									while (!(I ==  Range1));
								}
							}
							finally
							{
								Subdirs.Free();
							}
						}
						// With AllowDir, a subdirectory's own path is added after its contents,
						// even when Recurse is false.
						if (AllowDir)
							Files.Add(Dir + FileData.cFileName);
					}
				}
				while ((int)Elrevia.Vcl.Windows.Unit.FindNextFile(Data, out FileData) != 0);
				Elrevia.Vcl.Windows.Unit.FindClose(Data);
				// The second pass applies the mask (for C:\src\*.pas, the mask is *.pas) and adds
				// only non-directories, so a folder's files come after its subfolders' results.
				Data = Elrevia.Vcl.Windows.Unit.FindFirstFile(Path, out FileData);
				if (Data == -1)
					Elrevia.Vcl.Windows.Unit.FindClose(Data);
				else
				{
					do
					{
						if ((FileData.cFileName != ".")
							&& (FileData.cFileName != "..")
							&& ((FileData.dwFileAttributes & 16) ==  0))
							Files.Add(Dir + FileData.cFileName);
					}
					while ((int)Elrevia.Vcl.Windows.Unit.FindNextFile(Data, out FileData) != 0);
					Elrevia.Vcl.Windows.Unit.FindClose(Data);
				}
			}
			return Files;
		}

		public static string ExtractFileNameOnly(string Name)
		{
			string Ext;
			int ExtPos;
			Name = Elrevia.Vcl.SysUtils.Unit.ExtractFileName( Name);
			Ext = Elrevia.Vcl.SysUtils.Unit.ExtractFileExt( Name);
			// Pos is 1-based, hence the - 1. For report.txt, Ext .txt is found at 7, so four
			// characters are cut from index 6, leaving report. When Pos gives 0, the name is
			// returned unchanged.
			ExtPos = Elrevia.Delphi.System.Unit.Pos( Ext, Name);
			if (ExtPos > 0)
				Name = Name.Remove(ExtPos - 1, Ext?.Length ?? 0);
			return Name;
		}

		public static string AssertDir(string Path)
		{
			if (string.IsNullOrEmpty(Path))
				return "";
			else
			{
				// Adds a backslash only when it is missing; empty or null input gives an empty
				// string rather than a lone backslash.
				if (Path[(Path?.Length ?? 0) - 1] != '\\')
					Path = Path + "\\";
				return Path;
			}
		}

		public static void mUtils()
		{
			EXEDIR = AssertDir(Elrevia.Vcl.SysUtils.Unit.ExtractFilePath( Elrevia.Delphi.System.Unit.ParamStr( 0)));
			// One buffer of 261 chars is reused for three calls, each told it may hold 260;
			// GetTempPath takes the size as its first argument.
			System.Text.StringBuilder Buffer = new System.Text.StringBuilder(260 + 1);
			Elrevia.Vcl.Windows.Unit.GetWindowsDirectory(Buffer, 260u);
			WINDIR = AssertDir(Buffer.ToString());
			Elrevia.Vcl.Windows.Unit.GetSystemDirectory(Buffer, 260u);
			WINSYSDIR = AssertDir(Buffer.ToString());
			Elrevia.Vcl.Windows.Unit.GetTempPath(260u, Buffer);
			TEMPDIR = AssertDir(Buffer.ToString());
			Elrevia.Delphi.System.TObjectHelper.Free(Buffer);
			PROJDIR = "";
		}
	}
}
