/*
 * Keeps the installer's user-facing strings in static fields, starting from English defaults set
 * in the static constructor, and can replace every one of them from a translation text file read
 * line by line in a fixed order. It also supplies file and directory existence checks that first
 * switch the process's file APIs to the ANSI code page.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Windows;
using Elrevia.Delphi.System;
using Elrevia.Vcl.SysUtils;

namespace uTrans
{
	public class Unit
	{
		/// <summary>
		/// Several msg texts end with ": " or a trailing space, so they read as prefixes for a
		/// value shown after them.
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
		public static void uTrans()
		{
		}

		public static bool FileExists(string FileName)
		{
			// SetFileApisToANSI changes how the ANSI file functions interpret names for the whole
			// process, not only for this call.
			Elrevia.Vcl.Windows.Unit.SetFileApisToANSI();
			// FileAge returns -1 when it cannot get a time for the name; any other value counts as
			// present.
			return !(Elrevia.Vcl.SysUtils.Unit.FileAge(FileName) == (-1));
		}

		public static bool DirectoryExists(string DirName)
		{
			Elrevia.Vcl.Windows.Unit.SetFileApisToANSI();
			int attributes = (int) Elrevia.Vcl.Windows.Unit.GetFileAttributes(DirName);
			bool result;
			// -1 is the Win32 failure value from GetFileAttributes and 16 is the directory
			// attribute bit. For example 17 (read-only directory) gives 16 & 17 = 16 and returns
			// true, while 32 (an archived file) gives 0 and returns false.
			if ((attributes == (-1)) || ((16 & attributes) == 0))
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		private static string ReadLocalizedLine(Elrevia.Delphi.System.Text Source)
		{
			// ReadWideString stops at the end of the line without consuming it, so ReadLn is
			// needed to step past the line break; without it every later read would return an
			// empty string.
			string line = Source.ReadWideString();
			Source.ReadLn();
			return line;
		}

		/// <summary>
		/// The file must hold 42 lines in exactly this order: msg0 to msg21, dlg0 to dlg16, then
		/// msg22, dlg17 and dlg18, so msg22 is the 40th line read. Adding or moving a string means
		/// changing the file and this sequence together, or every later field gets the wrong text.
		/// </summary>
		public static void InitializeLocalizations(string Trans)
		{
			Elrevia.Delphi.System.Text translations = default(Elrevia.Delphi.System.Text);
			Elrevia.Delphi.System.Unit.AssignFile(ref translations, Trans);
			Elrevia.Delphi.System.Unit.Reset(translations);
			msg0 = ReadLocalizedLine(translations);
			msg1 = ReadLocalizedLine(translations);
			msg2 = ReadLocalizedLine(translations);
			msg3 = ReadLocalizedLine(translations);
			msg4 = ReadLocalizedLine(translations);
			msg5 = ReadLocalizedLine(translations);
			msg6 = ReadLocalizedLine(translations);
			msg7 = ReadLocalizedLine(translations);
			msg8 = ReadLocalizedLine(translations);
			msg9 = ReadLocalizedLine(translations);
			msg10 = ReadLocalizedLine(translations);
			msg11 = ReadLocalizedLine(translations);
			msg12 = ReadLocalizedLine(translations);
			msg13 = ReadLocalizedLine(translations);
			msg14 = ReadLocalizedLine(translations);
			msg15 = ReadLocalizedLine(translations);
			msg16 = ReadLocalizedLine(translations);
			msg17 = ReadLocalizedLine(translations);
			msg18 = ReadLocalizedLine(translations);
			msg19 = ReadLocalizedLine(translations);
			msg20 = ReadLocalizedLine(translations);
			msg21 = ReadLocalizedLine(translations);
			dlg0 = ReadLocalizedLine(translations);
			dlg1 = ReadLocalizedLine(translations);
			dlg2 = ReadLocalizedLine(translations);
			dlg3 = ReadLocalizedLine(translations);
			dlg4 = ReadLocalizedLine(translations);
			dlg5 = ReadLocalizedLine(translations);
			dlg6 = ReadLocalizedLine(translations);
			dlg7 = ReadLocalizedLine(translations);
			dlg8 = ReadLocalizedLine(translations);
			dlg9 = ReadLocalizedLine(translations);
			dlg10 = ReadLocalizedLine(translations);
			dlg11 = ReadLocalizedLine(translations);
			dlg12 = ReadLocalizedLine(translations);
			dlg13 = ReadLocalizedLine(translations);
			dlg14 = ReadLocalizedLine(translations);
			dlg15 = ReadLocalizedLine(translations);
			dlg16 = ReadLocalizedLine(translations);
			msg22 = ReadLocalizedLine(translations);
			dlg17 = ReadLocalizedLine(translations);
			dlg18 = ReadLocalizedLine(translations);
			Elrevia.Delphi.System.Unit.CloseFile(translations);
		}

		static Unit()
		{
			// Dialog defaults are assigned before the dependency units are initialized and message
			// defaults after; both sets are in place before any member of this type can be used
			// and before InitializeLocalizations overwrites them.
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
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			uTrans();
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
			// This text begins with "%" so it reads as a suffix placed right after a number.
			msg20 = "% complete";
			msg21 = "bytes received";
			msg22 = "Are you sure you want to cancel?";
		}
	}
}
