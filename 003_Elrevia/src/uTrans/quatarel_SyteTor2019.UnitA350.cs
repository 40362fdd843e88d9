/*
 * Holds the installer's user-facing texts as public static strings set in the static constructor.
 * It also offers two Win32-based checks for whether a path names a file or a directory. Both
 * checks switch the process's file APIs to the ANSI code page before querying the path.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.SysUtils;
namespace uTrans
{
	public class Unit
	{
		/// <summary>
		/// msg0 to msg22 are status, progress and error texts; several end in a space or colon,
		/// ready for a name or detail to be appended.
		/// </summary>
		public static string msg0;
		public static string msg1;
		public static string msg2;
		public static string msg3;
		public static string msg4;
		public static string msg5;
		public static string msg6;
		public static string msg7;
		public static string msg8;
		public static string msg9;
		public static string msg10;
		public static string msg11;
		public static string msg12;
		public static string msg13;
		public static string msg14;
		public static string msg15;
		public static string msg16;
		public static string msg17;
		public static string msg18;
		public static string msg19;
		public static string msg20;
		public static string msg21;
		public static string msg22;
		/// <summary>
		/// dlg0 to dlg18 are dialog titles, prompts and control captions; an ampersand marks the
		/// next letter as the keyboard accelerator when Windows draws the caption.
		/// </summary>
		public static string dlg0;
		public static string dlg1;
		public static string dlg2;
		public static string dlg3;
		public static string dlg4;
		public static string dlg5;
		public static string dlg6;
		public static string dlg7;
		public static string dlg8;
		public static string dlg9;
		public static string dlg10;
		public static string dlg11;
		public static string dlg12;
		public static string dlg13;
		public static string dlg14;
		public static string dlg15;
		public static string dlg16;
		public static string dlg17;
		public static string dlg18;
		/// <summary>
		/// Because the class declares a static constructor, it runs before any field is first read,
		/// so callers never see these strings as null. The strings are set before the other units
		/// are initialized.
		/// </summary>
		static Unit()
		{
			msg0 = "Please install the common controls update from Microsoft before attempting to install this product.";
			msg1 = "Setup resource not found";
			msg2 = "Setup resource decompression failure";
			msg3 = "Setup database not found";
			msg4 = "Runtime error in install: ";
			msg5 = "bytes";
			msg6 = "KB";
			msg7 = "KB";
			msg8 = "Attempting to get value of undefined variable ";
			msg9 = "Attempting to set value of undefined variable ";
			msg10 = "Copying: ";
			msg11 = "Unable to copy installation data to local folders";
			msg12 = "Downloading Web Media: ";
			msg13 = "Unable to download installation data from the web";
			msg14 = "Extracting Web Media: ";
			msg15 = "Unable to extract installation data downloaded from the web";
			msg16 = "Please locate your original setup sources to continue operation";
			msg17 = "Original setup sources required to complete operation, sources not found";
			msg18 = "General setup failure";
			msg19 = "Runtime error in setup script:";
			msg20 = "% complete";
			msg21 = "bytes received";
			msg22 = "Are you sure you want to cancel?";
			dlg0 = "SyteTor Wizard";
			dlg1 = "ZalnoZa SyteTor™ is preparing the SyteTor™ Wizard which will install this application. Please wait.";
			dlg2 = "Retry Download?";
			dlg3 = "Downloading of installation data from the web has failed. Would you like to try again?";
			dlg4 = " Proxy Information (optional) ";
			dlg5 = "Proxy &Server:";
			dlg6 = "Proxy &Port:";
			dlg7 = "If you choose No, setup will exit. However, you will be able to resume your download from where it left off when you re-run setup.";
			dlg8 = "&Yes";
			dlg9 = "&No";
			dlg10 = "Retry Extraction?";
			dlg11 = "Extraction of installation data downloaded from the web has failed. What would you like to do?";
			dlg12 = "&Download a fresh copy of the installation data.";
			dlg13 = "Try to &extract the existing download data again.";
			dlg14 = "If you choose Cancel, setup will exit. Your existing download data will be preserved.";
			dlg15 = "&OK";
			dlg16 = "&Cancel";
			dlg17 = "Proxy &User:";
			dlg18 = "Proxy Pass&word:";
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			uTrans();
		}
		
		/// <summary>
		/// Check for existence of a file
		/// </summary>
		public static bool FileExists(string  FileName)
		{
			bool Result = false;
			// SetFileApisToANSI affects file functions for the whole process, not just this call.
			Elrevia.Vcl.Windows.Unit.SetFileApisToANSI();
			// A FileAge result of -1 is taken as not found; any other value counts as an existing
			// file.
			Result = !(Elrevia.Vcl.SysUtils.Unit.FileAge(FileName) == -1);
			return Result;
		}
		
		/// <summary>
		/// Check for existence of a directory
		/// </summary>
		public static bool DirectoryExists(string  DirName)
		{
			bool Result = false;
			int A = 0;
			Elrevia.Vcl.Windows.Unit.SetFileApisToANSI();
			// GetFileAttributes fails with all bits set, which this cast turns into -1.
			A = (int) Elrevia.Vcl.Windows.Unit.GetFileAttributes(DirName);
			// 16 is the directory attribute bit, so the result is true only when the call
			// succeeded and that bit is set. For example, 0x10 gives true, 0x20 gives false and -1
			// gives false.
			Result = !((A == -1) || ((16 & A) == 0));
			return Result;
		}
		
		public static void uTrans()
		{
		}
	}
}
