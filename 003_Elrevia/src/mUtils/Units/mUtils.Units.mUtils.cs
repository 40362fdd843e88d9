/*
 * Process and filesystem helpers built on the Delphi SysUtils and Windows wrappers. The static
 * constructor fills the five directory fields once, before any member is first used; EXEDIR,
 * WINDIR, WINSYSDIR and TEMPDIR end in a backslash because AssertDir builds them. AssertDir and
 * DeAssertDirectoryFormat add or strip that one trailing backslash, and WipeFolder and
 * FindAllFilesEx depend on them to build child paths by plain concatenation.
 */
namespace mUtils.Units
{
	using System.IO;
	using System.Text;
	using System.Diagnostics;
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	public class mUtils
	{
		public static string EXEDIR;
		public static string WINDIR;
		public static string WINSYSDIR;
		public static string TEMPDIR;
		public static string PROJDIR;
		static mUtils()
		{
			InitializeDirectories();
		}
		/// <summary>
		/// Returns the child's exit code only when Wait is true; otherwise it returns 0 at once.
		/// </summary>
		public static int LaunchAppAndWait(string EXE, string Params, bool Show, bool Wait)
		{
			ProcessStartInfo pSI = null;
			Process p = null;
			int result;
			int ExitCode = 0;
			pSI	= new ProcessStartInfo();
			pSI.FileName	= EXE;
			pSI.Arguments	= Params;
			if (!Show)
			{
				pSI.WindowStyle	= ProcessWindowStyle.Hidden;
			}
			else
			{
				pSI.WindowStyle	= ProcessWindowStyle.Normal;
			}
			p = Process.Start(pSI);
			if (Wait)
			{
				// WaitForInputIdle throws for a process with no message loop, such as a console
				// program, so the error is ignored and the code goes on to WaitForExit.
				try
				{
					p.WaitForInputIdle();
				}
				catch
				{
				}
				p.WaitForExit();
				ExitCode = p.ExitCode;
			}
			TObjectHelper.Free(pSI);
			result = ExitCode;
			return result;
		}
		public static string DeAssertDir(string Path)
		{
			return DeAssertDirectoryFormat(Path);
		}
		/// <summary>
		/// Removes one trailing backslash at most: "C:\\a\\\\" becomes "C:\\a\\". An empty or null
		/// path gives "".
		/// </summary>
		public static string DeAssertDirectoryFormat(string Path)
		{
			string result;
			if (string.IsNullOrEmpty(Path))
			{
				result = "";
			}
			else
			{
				if (Path[(Path != null ? Path.Length : 0) - 1] == '\\')
				{
					Path = Path.Substring(0, (Path != null ? Path.Length : 0) + -1);
				}
				result = Path;
			}
			return result;
		}
		/// <summary>
		/// Deletes the files in Folder and, when Recurse is true, empties and removes each
		/// subfolder. Folder itself is never removed.
		/// </summary>
		public static void WipeFolder(string Folder, bool Recurse)
		{
			long Found;
			TSearchRec F = default(TSearchRec);
			Folder = DeAssertDirectoryFormat(Folder);
			// The mask 63 includes the directory bit 16, so subfolders are returned as well as
			// files.
			Found = SysUtils.FindFirst(Folder + "\\*.*", 63, ref F);
			while (Found == 0)
			{
				// The "." and ".." entries are skipped, or the walk would climb back into this
				// folder or its parent.
				if ((F.Attr & 16) != 0 && F.Name != "." && F.Name != "..")
				{
					if (Recurse)
					{
						WipeFolder(Folder + "\\" + F.Name, true);
						// The subfolder is emptied by the recursive call first, so the directory
						// removal is done on an empty folder.
						SysUtils.RemoveDir(Folder + "\\" + F.Name, false);
					}
				}
				else
				{
					if (F.Name != "." && F.Name != "..")
					{
						// Clears attributes such as read-only (128 is the plain "normal"
						// attribute) so the delete can succeed.
						Windows.SetFileAttributes(Folder + "\\" + F.Name, 128);
						SysUtils.DeleteFile(Folder + "\\" + F.Name);
					}
				}

				Found = SysUtils.FindNext(ref F);
			}
			SysUtils.FindClose(ref F);
		}
		/// <summary>
		/// Path holds a directory and a file pattern, for example "C:\\src\\*.pas". The first pass
		/// lists every entry in the directory to find subfolders. It recurses into each one with
		/// the same pattern, giving "C:\\src\\lib\\*.pas", and adds each folder's path when
		/// AllowDir is true. The second pass adds this folder's non-directory entries that match
		/// the pattern. Matches from subfolders therefore come before the files of the folder
		/// itself. The caller owns the returned list.
		/// </summary>
		public static TStringList FindAllFilesEx(string Path, bool Recurse, bool AllowDir)
		{
			int i;
			int I;
			int UPPER;
			TStringList H;
			var result = new TStringList();
			var Dir = AssertDir(SysUtils.ExtractFilePath(Path));
			var Search = SysUtils.ExtractFileName(Path);
			var SR = default(_WIN32_FIND_DATA);
			i = Windows.FindFirstFile(Dir + "*.*", out SR);
			if (i == -1)
			{
				Windows.FindClose(i);
			}
			else
			{
				do
				{
					if (SR.cFileName != "." && SR.cFileName != ".." && (SR.dwFileAttributes & 16) != 0)
					{
						if (Recurse)
						{
							H = FindAllFilesEx(Dir + SR.cFileName + "\\" + Search, true, AllowDir);
							// Copies the sublist into the result, then frees it.
							for (I = 1, UPPER = H.Count; I <= UPPER; I++)
							{
								result.Add(H.get_Strings(I - 1));
							}
							H.Free();
						}
					}
					if (SR.cFileName != "." && SR.cFileName != ".." && (SR.dwFileAttributes & 16) != 0)
					{
						if (AllowDir)
						{
							result.Add(Dir + SR.cFileName);
						}
					}
				}
				while ((int)Windows.FindNextFile(i, out SR) != 0);
				Windows.FindClose(i);
				// Second search, this time with the caller's pattern, so only matching names are
				// added.
				i = Windows.FindFirstFile(Path, out SR);
				if (i == -1)
				{
					Windows.FindClose(i);
				}
				else
				{
					do
					{
						if (SR.cFileName != "." && SR.cFileName != ".." && (SR.dwFileAttributes & 16) == 0)
						{
							result.Add(Dir + SR.cFileName);
						}
					}
					while ((int)Windows.FindNextFile(i, out SR) != 0);
					Windows.FindClose(i);
				}
			}
			return result;
		}
		/// <summary>
		/// "C:\\dir\\report.txt" becomes "report.txt", Ext is ".txt", and the deletion at the
		/// position where ".txt" occurs leaves "report".
		/// </summary>
		public static string ExtractFileNameOnly(string Name)
		{
			string result;
			Name = SysUtils.ExtractFileName(Name);
			var Ext = SysUtils.ExtractFileExt(Name);
			Elrevia.Delphi.Units.System.Delete(ref Name, Elrevia.Delphi.Units.System.Pos(Ext, Name), Ext != null ? Ext.Length : 0);
			result = Name;
			return result;
		}
		/// <summary>
		/// Appends a backslash unless one is already last: "C:\\temp" becomes "C:\\temp\\". An
		/// empty or null path stays "".
		/// </summary>
		public static string AssertDir(string Path)
		{
			string result;
			if (string.IsNullOrEmpty(Path))
			{
				result = "";
			}
			else
			{
				if (Path[(Path != null ? Path.Length : 0) - 1] != '\\')
				{
					Path = Path + "\\";
				}
				result = Path;
			}
			return result;
		}
		public static void InitializeDirectories()
		{
			// Capacity 261 leaves room for the 260 characters that each API call is allowed to
			// write.
			var Buf = new StringBuilder(261);
			EXEDIR = AssertDir(SysUtils.ExtractFilePath(Elrevia.Delphi.Units.System.ParamStr(0)));
			Windows.GetWindowsDirectory(Buf, 260);
			WINDIR = AssertDir(Buf.ToString());
			Windows.GetSystemDirectory(Buf, 260);
			WINSYSDIR = AssertDir(Buf.ToString());
			Windows.GetTempPath(260, Buf);
			TEMPDIR = AssertDir(Buf.ToString());
			TObjectHelper.Free(Buf);
			// The temp folder is created if it is missing, so callers can write into TEMPDIR
			// straight away.
			SysUtils.ForceDirectories(TEMPDIR);
			PROJDIR = "";
		}
	}
}
