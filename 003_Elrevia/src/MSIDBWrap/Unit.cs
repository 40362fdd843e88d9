/*
 * Declares P/Invoke bindings to the native MSIDBWrap.dll, where each static method maps to one
 * exported MSIDBWrap_* function and returns its uint result unchanged. One group works on an int
 * database handle: create, set properties and summary info, then close. The other group passes a
 * TMSIDBActionCtx by ref to add files, services, ODBC entries, shortcuts, registry and INI values.
 * No CharSet is set, so strings marshal as ANSI by default.
 */
using static MSIDBWrap.Unit;
using ZalnoZa.Codex;
using uMIASysInfo;
using uDlgAPIIntfOp;
using mUtils;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Windows;

namespace MSIDBWrap
{
	public class Unit
	{
		/// <summary>
		/// The context struct goes by ref, so native code gets a pointer and any changes it makes
		/// are copied back into the caller's variable; every action call below follows this
		/// pattern.
		/// </summary>
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_ControlService")]
		public static extern uint ControlService(ref TMSIDBActionCtx lpctx, string lpServiceName, uint dwDeleteMode, string lpArguments);
		/// <summary>
		/// File details travel in a TMSIDBWrapFileInfo by ref beside the source path, while all
		/// service settings are plain string and uint arguments forwarded as given.
		/// </summary>
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_InstallService")]
		public static extern uint InstallService(ref TMSIDBActionCtx lpctx, uint uiDiskNr, string lpSourceServiceFilePath, ref TMSIDBWrapFileInfo lpServiceFileInfo, string lpTargetPath, string lpLanguages, uint dwAttributes, string lpServiceName, string lpServiceDisplayName, uint dwServiceType, uint dwServiceStartType, uint dwServiceErrorControl, string lpLoadOrderGroup, string lpDependencies, string lpStartName, string lpPassword, string lpArguments, string lpDescription);
		/// <summary>
		/// Attributes arrive as a raw IntPtr, so the caller builds that unmanaged block and must
		/// keep it valid for the whole call.
		/// </summary>
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_InstallODBCDataSource")]
		public static extern uint InstallODBCDataSource(ref TMSIDBActionCtx lpctx, string lpDescription, string lpDriverDescription, uint dwRegistration, IntPtr lpDataSourceAttributes);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_InstallODBCDriver")]
		public static extern uint InstallODBCDriver(ref TMSIDBActionCtx lpctx, uint uiDiskNr, string lpSourceDriverFilePath, ref TMSIDBWrapFileInfo lpDriverFileInfo, string lpSourceDriverSetupFilePath, ref TMSIDBWrapFileInfo lpDriverSetupFileInfo, string lpTargetPath, string lpLanguages, uint dwAttributes, string lpDriverDescription, IntPtr lpDriverAttributes);
		/// <summary>
		/// Uses the same native entry point as the overload above, but the setup path and setup
		/// file info are IntPtr, so a caller without a separate setup file can pass IntPtr.Zero to
		/// send null pointers.
		/// </summary>
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_InstallODBCDriver")]
		public static extern uint InstallODBCDriver(ref TMSIDBActionCtx lpctx, uint uiDiskNr, string lpSourceDriverFilePath, ref TMSIDBWrapFileInfo lpDriverFileInfo, IntPtr lpSourceDriverSetupFilePath, IntPtr lpDriverSetupFileInfo, string lpTargetPath, string lpLanguages, uint dwAttributes, string lpDriverDescription, IntPtr lpDriverAttributes);
		/// <summary>
		/// The new database handle is written back through phMSIDBHandle. That int is the value
		/// taken by the hMSIDBHandle and hdb parameters of the property, summary info and close
		/// calls below.
		/// </summary>
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_CreateMSIDatabaseWithInfo")]
		public static extern uint CreateMSIDatabaseWithInfo(string lpMSIDatabaseName, ref int phMSIDBHandle, string lpManufacturer, string lpProductName, string lpProductCode, string lpProductVersion, string lpProductLanguage, string lpUpgradeCode);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetProperty")]
		public static extern uint SetProperty(int hMSIDBHandle, string lpProperty, string lpValue);
		/// <summary>
		/// Each summary info setter writes one field for the database in hdb. Most take strings,
		/// while page count, word count and security take ints.
		/// </summary>
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_Title")]
		public static extern uint SetSummaryInfo_Title(int hdb, string title);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_Subject")]
		public static extern uint SetSummaryInfo_Subject(int hdb, string subject);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_Author")]
		public static extern uint SetSummaryInfo_Author(int hdb, string author);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_Keywords")]
		public static extern uint SetSummaryInfo_Keywords(int hdb, string keywords);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_Comments")]
		public static extern uint SetSummaryInfo_Comments(int hdb, string comments);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_Template")]
		public static extern uint SetSummaryInfo_Template(int hdb, string template_);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_RevisionNumber")]
		public static extern uint SetSummaryInfo_RevisionNumber(int hdb, string revnum);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_PageCount")]
		public static extern uint SetSummaryInfo_PageCount(int hdb, int pc);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_WordCount")]
		public static extern uint SetSummaryInfo_WordCount(int hdb, int wc);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_CreatingApplication")]
		public static extern uint SetSummaryInfo_CreatingApplication(int hdb, string creatapp);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_Security")]
		public static extern uint SetSummaryInfo_Security(int hdb, int security);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_CloseMSIDatabase")]
		public static extern uint CloseMSIDatabase(int hMSIDBHandle);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_CreateFolder")]
		public static extern uint CreateFolder(ref TMSIDBActionCtx lpctx, string lpFolderName);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetINIEntryValue")]
		public static extern uint SetINIEntryValue(ref TMSIDBActionCtx lpctx, string lpFileName, string lpSection, string lpKey, string lpValue, uint nAction);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_InstallFile")]
		public static extern uint InstallFile(ref TMSIDBActionCtx lpctx, uint uiDiskNr, string lpSourceFilePath, string lpTargetPath, ref TMSIDBWrapFileInfo lpFileInfo, string lpLanguages, uint dwAttributes);
		/// <summary>
		/// The hot key goes by ref as a TMSIDBWrapShortcutHotKey struct, and the icon number and
		/// window size are plain ints passed straight through.
		/// </summary>
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_CreateShortcut")]
		public static extern uint CreateShortcut(ref TMSIDBActionCtx lpctx, string lpShortcutFilePath, string lpTargetPath, string lpCommandOptions, string lpDefaultDirectory, string lpDescription, string lpIconPathName, int nIconNumber, int nWindowSize, ref TMSIDBWrapShortcutHotKey lpHotKey);
		/// <summary>
		/// The value is a TMSIDBRegValue struct passed by ref rather than a string, and the root
		/// key and nAction go as uint codes that this wrapper does not check.
		/// </summary>
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetRegistryEntryValue")]
		public static extern uint SetRegistryEntryValue(ref TMSIDBActionCtx lpctx, uint dwRegistryRootKey, string lpKey, string lpName, ref TMSIDBRegValue lpValue, uint nAction);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_MoveLocalFiles")]
		public static extern uint MoveLocalFiles(ref TMSIDBActionCtx lpctx, string lpSourceFilePath, string lpDestinationPath, string lpDestFileName, uint nAction);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_DeleteLocalFiles")]
		public static extern uint DeleteLocalFiles(ref TMSIDBActionCtx lpctx, string lpPath, uint dwDeleteMode);
		static Unit()
		{
			// RunClassConstructor runs each named type's static constructor now if it has not run
			// yet, so these units are set up before MSIDBWrap() executes.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			MSIDBWrap();
		}

		/// <summary>
		/// Initialization hook called from the static constructor; its body is empty.
		/// </summary>
		public static void MSIDBWrap()
		{
		}
	}
}
