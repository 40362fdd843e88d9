/*
 * Holds the installer's user-visible messages as static strings with English defaults and can
 * replace most of them from a translation file. InitializeLocalizations reads that file line by
 * line into a fixed sequence of fields, so the file's line order must match the order of
 * assignments exactly. Alongside sit a character XOR encoder and two existence checks that switch
 * the process's file APIs to ANSI first.
 */
using System.Text;
using System.Runtime.InteropServices;
using Elrevia;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace uTrans.Units
{
	public class uTrans
	{
		/// <summary>
		/// Compile-time constants, so InitializeLocalizations cannot replace them, and other
		/// assemblies copy their values when they are built.
		/// </summary>
		public const string Brand = "SyteTor";
		public const string BuyURL = "http://www.vendor.example/mshop.htm";
		public const string EmailURL = "sales@vendor.example";

		public static string msgX = "\0RAVOZEN-GIDEN-GIDORASH-RAVOZEN-GIDEN-GIDORASH-RAVOZEN-GIDEN-GIDORASH-RAVOZEN-GIDEN-GIDORASH-RAVOZEN-GIDEN-GIDORASH-RAVOZEN-GIDEN-GIDORASH";

		/// <summary>
		/// Plain static fields rather than constants so InitializeLocalizations can overwrite them;
		/// the text here is what shows when no translation is loaded.
		/// </summary>
		public static string msg0 = "Please install the common controls update from Microsoft before attempting to install this product.";
		public static string msg1 = "Setup resource not found";
		public static string msg2 = "Setup resource decompression failure";
		public static string msg3 = "Setup database not found";
		public static string msg4 = "Runtime error in install: ";
		public static string msg5 = "bytes";
		public static string msg6 = "KB";
		public static string msg7 = "KB";
		public static string msg8 = "Attempting to get value of undefined variable ";
		public static string msg9 = "Attempting to set value of undefined variable ";
		public static string msg10 = "Copying: ";
		public static string msg11 = "Unable to copy installation data to local folders";
		public static string msg12 = "Downloading Web Media: ";
		public static string msg13 = "Unable to download installation data from the web";
		public static string msg14 = "Extracting Web Media: ";
		public static string msg15 = "Unable to extract installation data downloaded from the web";
		public static string msg16 = "Please locate your original setup sources to continue operation";
		public static string msg17 = "Original setup sources required to complete operation, sources not found";
		public static string msg18 = "General setup failure";
		public static string msg19 = "Runtime error in setup script:";
		public static string msg20 = "% complete";
		public static string msg21 = "bytes received";
		public static string dlg0 = "SyteTor Wizard";
		public static string dlg1 = "SyteTor is preparing the SyteTor Installation Wizard which will install this application. Please wait.";
		public static string dlg2 = "Retry Download?";
		public static string dlg3 = "Downloading of installation data from the web has failed. Would you like to try again?";
		public static string dlg4 = " Proxy Information (optional) ";
		public static string dlg5 = "Proxy &Server:";
		public static string dlg6 = "Proxy &Port:";
		public static string dlg7 = "If you choose No, setup will exit. However, you will be able to resume your download from where it left off when you re-run setup.";
		public static string dlg8 = "&Yes";
		public static string dlg9 = "&No";
		public static string dlg10 = "Retry Extraction?";
		public static string dlg11 = "Extraction of installation data downloaded from the web has failed. What would you like to do?";
		public static string dlg12 = "&Download a fresh copy of the installation data.";
		public static string dlg13 = "Try to &extract the existing download data again.";
		public static string dlg14 = "If you choose Cancel, setup will exit. Your existing download data will be preserved.";
		public static string dlg15 = "&OK";
		public static string dlg16 = "&Cancel";
		public static string msg22 = "Are you sure you want to cancel?";
		public static string dlg17 = "Proxy &User:";
		public static string dlg18 = "Proxy Pass&word:";
		public static string msg23 = "Fatal Error";
		public static string msg24 = "Error";
		public static string msg25 = "Warning";
		public static string msg26 = "Message";
		public static string msg27 = "Files in Use";
		public static string msg28 = "Out of Disk Space";
		/// <summary>
		/// msg29 through msg62 are not among the fields InitializeLocalizations reads, so loading a
		/// translation leaves them in English.
		/// </summary>
		public static string msg29 = "";
		public static string msg30 = "Locating resource";
		public static string msg31 = "Connecting to";
		public static string msg32 = "Redirecting to";
		public static string msg33 = "Beginning data transfer";
		public static string msg34 = "Transferring data";
		public static string msg35 = "Finishing data transfer";
		public static string msg36 = "Beginning component download";
		public static string msg37 = "Installing components";
		public static string msg38 = "Finishing component download";
		public static string msg39 = "Resuming broken download";
		public static string msg40 = "Requesting data";
		public static string msg41 = "CLASSID available";
		public static string msg42 = "Download data recognized";
		public static string msg43 = "Saving download information";
		public static string msg44 = "Beginning synchronous operation";
		public static string msg45 = "Finishing synchronous operation";
		public static string msg46 = "Beginning data upload";
		public static string msg47 = "Uploading data";
		public static string msg48 = "Finishing data upload";
		public static string msg49 = "Protocol CLASSID";
		public static string msg50 = "Encoding";
		public static string msg51 = "Download data recognized and verified";
		public static string msg52 = "Class install location";
		public static string msg53 = "Decoding";
		public static string msg54 = "Loading data handler";
		public static string msg55 = "Content disposition attach";
		public static string msg56 = "Download data filtered";
		public static string msg57 = "CLSID can instantiate";
		public static string msg58 = "COM services unavailable";
		public static string msg59 = "Direct bind";
		public static string msg60 = "Unrecognized download data";
		public static string msg61 = "Detecting proxy information";
		public static string msg62 = "Accept ranges";
		public static string dlg19 = "Downloading of installation data from the web has failed. Please make sure you are connected to the Internet.";
		public static string dlg20 = "Would you like to:";
		public static string dlg21 = "Try to &resume the broken download?";
		public static string dlg22 = "Download a &new copy of the data instead?";
		public static string dlg23 = "If you choose Cancel, setup will exit. However, you will be able to resume your download from where it left off when you re-run setup.";

		/// <summary>
		/// XORs the low byte of each character with 39 and appends the result, so a null or empty
		/// Value gives an empty string. For example 'A' (65) becomes 'f' (102), and encoding 'f'
		/// gives 'A' back, so the same call decodes; the byte cast drops any high byte, so only
		/// characters 0 to 255 round-trip.
		/// </summary>
		public static string EncodeStr(string Value)
		{
			int i = 0;
			string Result = "";
			i = 1;
			int S = (Value == null) ? 0 : Value.Length;
			int S0 = i;
			// i runs from 1 to Length, so i - 1 is the zero-based index, and the guard skips the
			// loop for an empty string.
			if (S >= S0) do
				{
					Result = Result + Elrevia.Delphi.Units.System.CharToString((char)((byte)Value[i - 1] ^ 39));
					i = i + 1;
				} while ( !(i == (S + 1)));
			return Result;
		} /* EncodeStr */

		public static bool FileExists(string FileName)
		{
			bool Result = false;
			// SetFileApisToANSI switches how file functions read 8-bit names for the whole
			// process, and the setting stays after this call returns.
			Elrevia.Vcl.Units.Windows.SetFileApisToANSI();
			// FileAge gives -1 when the file's time cannot be read, which is taken to mean the
			// file does not exist.
			Result =   ! (Elrevia.Vcl.Units.SysUtils.FileAge(FileName) == -1);
			return Result;
		} /* FileExists */

		public static bool DirectoryExists(string DirName)
		{
			bool Result = false;
			int A = 0;
			Elrevia.Vcl.Units.Windows.SetFileApisToANSI();
			// GetFileAttributes returns 0xFFFFFFFF on failure, which the int cast makes -1, and 16
			// is the directory bit: a file with attributes 32 gives 0 and false, a folder with 48
			// (directory plus archive) gives 16 and true.
			A = (int)Elrevia.Vcl.Units.Windows.GetFileAttributes(DirName);
			if ((A == -1) || ((16 & A) == 0))
				A = 0;
			else
				A = 1;
			Result = (A != 0);
			return Result;
		} /* DirectoryExists */

		/// <summary>
		/// Overwrites 53 fields from the file named by Trans, one per line in the order below;
		/// lines are matched to fields by position alone, so inserting or removing a line shifts
		/// every later message into the wrong field.
		/// </summary>
		public static void InitializeLocalizations(string Trans)
		{
			Elrevia.Delphi.Text F = default(Elrevia.Delphi.Text);
			// AssignFile binds the name and Reset opens it for reading; both must run before the
			// first read.
			Elrevia.Delphi.Units.System.AssignFile(ref F, Trans);
			Elrevia.Delphi.Units.System.Reset(F);
			// ReadWideString takes the current line's text, and the following ReadLn moves past
			// its line break so the next field starts on the next line.
			msg0 = F.ReadWideString();
			F.ReadLn();
			msg1 = F.ReadWideString();
			F.ReadLn();
			msg2 = F.ReadWideString();
			F.ReadLn();
			msg3 = F.ReadWideString();
			F.ReadLn();
			msg4 = F.ReadWideString();
			F.ReadLn();
			msg5 = F.ReadWideString();
			F.ReadLn();
			msg6 = F.ReadWideString();
			F.ReadLn();
			msg7 = F.ReadWideString();
			F.ReadLn();
			msg8 = F.ReadWideString();
			F.ReadLn();
			msg9 = F.ReadWideString();
			F.ReadLn();
			msg10 = F.ReadWideString();
			F.ReadLn();
			msg11 = F.ReadWideString();
			F.ReadLn();
			msg12 = F.ReadWideString();
			F.ReadLn();
			msg13 = F.ReadWideString();
			F.ReadLn();
			msg14 = F.ReadWideString();
			F.ReadLn();
			msg15 = F.ReadWideString();
			F.ReadLn();
			msg16 = F.ReadWideString();
			F.ReadLn();
			msg17 = F.ReadWideString();
			F.ReadLn();
			msg18 = F.ReadWideString();
			F.ReadLn();
			msg19 = F.ReadWideString();
			F.ReadLn();
			msg20 = F.ReadWideString();
			F.ReadLn();
			msg21 = F.ReadWideString();
			F.ReadLn();
			// After msg21, entries 23 to 39 fill dlg0 through dlg16.
			dlg0 = F.ReadWideString();
			F.ReadLn();
			dlg1 = F.ReadWideString();
			F.ReadLn();
			dlg2 = F.ReadWideString();
			F.ReadLn();
			dlg3 = F.ReadWideString();
			F.ReadLn();
			dlg4 = F.ReadWideString();
			F.ReadLn();
			dlg5 = F.ReadWideString();
			F.ReadLn();
			dlg6 = F.ReadWideString();
			F.ReadLn();
			dlg7 = F.ReadWideString();
			F.ReadLn();
			dlg8 = F.ReadWideString();
			F.ReadLn();
			dlg9 = F.ReadWideString();
			F.ReadLn();
			dlg10 = F.ReadWideString();
			F.ReadLn();
			dlg11 = F.ReadWideString();
			F.ReadLn();
			dlg12 = F.ReadWideString();
			F.ReadLn();
			dlg13 = F.ReadWideString();
			F.ReadLn();
			dlg14 = F.ReadWideString();
			F.ReadLn();
			dlg15 = F.ReadWideString();
			F.ReadLn();
			dlg16 = F.ReadWideString();
			F.ReadLn();
			// msg22 is entry 40, between dlg16 and dlg17, so the field numbering does not follow
			// file order.
			msg22 = F.ReadWideString();
			F.ReadLn();
			dlg17 = F.ReadWideString();
			F.ReadLn();
			dlg18 = F.ReadWideString();
			F.ReadLn();
			// msg23 to msg28 are entries 43 to 48; no message field after msg28 is loaded.
			msg23 = F.ReadWideString();
			F.ReadLn();
			msg24 = F.ReadWideString();
			F.ReadLn();
			msg25 = F.ReadWideString();
			F.ReadLn();
			msg26 = F.ReadWideString();
			F.ReadLn();
			msg27 = F.ReadWideString();
			F.ReadLn();
			msg28 = F.ReadWideString();
			F.ReadLn();
			// The last five entries, 49 to 53, fill dlg19 to dlg23; anything after them in the
			// file is never read.
			dlg19 = F.ReadWideString();
			F.ReadLn();
			dlg20 = F.ReadWideString();
			F.ReadLn();
			dlg21 = F.ReadWideString();
			F.ReadLn();
			dlg22 = F.ReadWideString();
			F.ReadLn();
			dlg23 = F.ReadWideString();
			F.ReadLn();
			Elrevia.Delphi.Units.System.CloseFile(F);
		} /* InitializeLocalizations */
	} /* uTrans */
} /* uTrans.Units */
