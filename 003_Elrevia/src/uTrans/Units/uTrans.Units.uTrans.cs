/*
 * Holds the user-facing text of the installer as public static strings that callers read by field
 * name. The strings cover error and caption text, download and extraction progress messages, and
 * the labels of the retry and proxy dialogs. The class also has two existence checks. Each check
 * switches the process's file APIs to the ANSI code page before it queries the filesystem. The
 * static constructor calls InitializeTranslations, which does nothing, so the fields keep the
 * values set here.
 */
namespace uTrans.Units
{
	using System.Text;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	public class uTrans
	{
		public static string msgX = "\0RAVOZEN-GIDEN-GIDORASH-RAVOZEN-GIDEN-GIDORASH-RAVOZEN-GIDEN-GIDORASH-RAVOZEN-GIDEN-GIDORASH-RAVOZEN-GIDEN-GIDORASH-RAVOZEN-GIDEN-GIDORASH";
		/// <summary>
		/// Fatal messages shown when the setup resources or database cannot be found or unpacked.
		/// </summary>
		public static string PleaseInstallCommonControls = "Please install the common controls update from Microsoft before attempting to install this product.";
		public static string SetupResourceNotFound = "Setup resource not found";
		public static string SetupResourceDecompressFailure = "Setup resource decompression failure";
		public static string SetupDatabaseNotFound = "Setup database not found";
		public static string RuntimeInstallErrorPrefix = "Runtime error in install: ";
		/// <summary>
		/// Size units; KilobytesShort and KilobytesUnit hold the same text.
		/// </summary>
		public static string BytesUnit = "bytes";
		public static string KilobytesShort = "KB";
		public static string KilobytesUnit = "KB";
		/// <summary>
		/// Prefixes that end in a space, so a variable name appended directly after them reads
		/// correctly.
		/// </summary>
		public static string GetUndefinedVariablePrefix = "Attempting to get value of undefined variable ";
		public static string SetUndefinedVariablePrefix = "Attempting to set value of undefined variable ";
		public static string CopyingPrefix = "Copying: ";
		public static string CopyToLocalFailed = "Unable to copy installation data to local folders";
		public static string DownloadingWebPrefix = "Downloading Web Media: ";
		public static string DownloadFromWebFailed = "Unable to download installation data from the web";
		public static string ExtractingWebPrefix = "Extracting Web Media: ";
		public static string ExtractFromWebFailed = "Unable to extract installation data downloaded from the web";
		public static string LocateSetupSources = "Please locate your original setup sources to continue operation";
		public static string SetupSourcesRequired = "Original setup sources required to complete operation, sources not found";
		public static string GeneralSetupFailure = "General setup failure";
		public static string ScriptRuntimeErrorPrefix = "Runtime error in setup script:";
		/// <summary>
		/// Begins with the percent sign, so it reads as a suffix to a number.
		/// </summary>
		public static string PercentComplete = "% complete";
		public static string BytesReceived = "bytes received";
		public static string ConfirmCancelPrompt = "Are you sure you want to cancel?";
		/// <summary>
		/// Titles for message boxes.
		/// </summary>
		public static string FatalErrorCaption = "Fatal Error";
		public static string ErrorCaption = "Error";
		public static string WarningCaption = "Warning";
		public static string MessageCaption = "Message";
		public static string FilesInUseCaption = "Files in Use";
		public static string OutOfDiskSpaceCaption = "Out of Disk Space";
		public static string EmptyMessage = "";
		/// <summary>
		/// Short status phrases, one for each stage of a web download, such as connecting,
		/// redirecting, transferring and verifying.
		/// </summary>
		public static string LocatingResource = "Locating resource";
		public static string ConnectingTo = "Connecting to";
		public static string RedirectingTo = "Redirecting to";
		public static string BeginningDataTransfer = "Beginning data transfer";
		public static string TransferringData = "Transferring data";
		public static string FinishingDataTransfer = "Finishing data transfer";
		public static string BeginningComponentDownload = "Beginning component download";
		public static string InstallingComponents = "Installing components";
		public static string FinishingComponentDownload = "Finishing component download";
		public static string ResumingBrokenDownload = "Resuming broken download";
		public static string RequestingData = "Requesting data";
		public static string ClassIdAvailable = "CLASSID available";
		public static string DownloadDataRecognized = "Download data recognized";
		public static string SavingDownloadInfo = "Saving download information";
		public static string BeginningSyncOperation = "Beginning synchronous operation";
		public static string FinishingSyncOperation = "Finishing synchronous operation";
		public static string BeginningDataUpload = "Beginning data upload";
		public static string UploadingData = "Uploading data";
		public static string FinishingDataUpload = "Finishing data upload";
		public static string ProtocolClassId = "Protocol CLASSID";
		public static string EncodingStatus = "Encoding";
		public static string DownloadDataVerified = "Download data recognized and verified";
		public static string ClassInstallLocation = "Class install location";
		public static string DecodingStatus = "Decoding";
		public static string LoadingDataHandler = "Loading data handler";
		public static string ContentDispositionAttach = "Content disposition attach";
		public static string DownloadDataFiltered = "Download data filtered";
		public static string ClsidCanInstantiate = "CLSID can instantiate";
		public static string ComServicesUnavailable = "COM services unavailable";
		public static string DirectBind = "Direct bind";
		public static string UnrecognizedDownloadData = "Unrecognized download data";
		public static string DetectingProxyInfo = "Detecting proxy information";
		public static string AcceptRanges = "Accept ranges";
		/// <summary>
		/// Text for the wizard start-up notice and for the dialogs that offer a retry after a
		/// failed download or extraction.
		/// </summary>
		public static string InstallWizardCaption = "SyteTor Wizard";
		public static string PreparingWizardMessage = "SyteTor is preparing the SyteTor Installation Wizard which will install this application. Please wait.";
		public static string RetryDownloadTitle = "Retry Download?";
		public static string DownloadFailedRetryPrompt = "Downloading of installation data from the web has failed. Would you like to try again?";
		/// <summary>
		/// The leading and trailing spaces pad the heading text.
		/// </summary>
		public static string ProxyInfoHeading = " Proxy Information (optional) ";
		public static string ProxyServerLabel = "Proxy &Server:";
		public static string ProxyPortLabel = "Proxy &Port:";
		public static string NoExitResumeNote = "If you choose No, setup will exit. However, you will be able to resume your download from where it left off when you re-run setup.";
		/// <summary>
		/// An ampersand marks the next letter as the keyboard accelerator, so "&amp;Yes" is chosen
		/// with Alt+Y.
		/// </summary>
		public static string YesButton = "&Yes";
		public static string NoButton = "&No";
		public static string RetryExtractionTitle = "Retry Extraction?";
		public static string ExtractionFailedPrompt = "Extraction of installation data downloaded from the web has failed. What would you like to do?";
		public static string DownloadFreshCopyOption = "&Download a fresh copy of the installation data.";
		public static string ExtractExistingOption = "Try to &extract the existing download data again.";
		public static string CancelPreserveNote = "If you choose Cancel, setup will exit. Your existing download data will be preserved.";
		public static string OkButton = "&OK";
		public static string CancelButton = "&Cancel";
		public static string ProxyUserLabel = "Proxy &User:";
		public static string ProxyPasswordLabel = "Proxy Pass&word:";
		public static string DownloadFailedConnectionPrompt = "Downloading of installation data from the web has failed. Please make sure you are connected to the Internet.";
		public static string WouldYouLikePrompt = "Would you like to:";
		public static string ResumeBrokenDownloadOption = "Try to &resume the broken download?";
		public static string NewCopyDataOption = "Download a &new copy of the data instead?";
		public static string CancelResumeNote = "If you choose Cancel, setup will exit. However, you will be able to resume your download from where it left off when you re-run setup.";
		static uTrans()
		{
			InitializeTranslations();
		}
		/// <summary>
		/// True when FileAge finds a timestamp; FileAge returns -1 when the name cannot be
		/// resolved.
		/// </summary>
		public static bool FileExists(string FileName)
		{
			// The switch to ANSI applies to the whole process, not just this call.
			Windows.SetFileApisToANSI();
			return !(SysUtils.FileAge(FileName) == -1);
		}
		public static bool DirectoryExists(string DirName)
		{
			int A;
			bool result;
			Windows.SetFileApisToANSI();
			// The "no attributes" result of GetFileAttributes becomes -1 after the cast to int.
			A = (int)Windows.GetFileAttributes(DirName);
			// A missing path (-1) or an entry without the directory bit 16 gives false. An
			// attribute value of 0x10 passes the test; 0x20 alone (a plain archived file) fails
			// it.
			if (A == -1 || (16 & A) == 0)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}
		public static void InitializeTranslations()
		{
		}
	}
}
