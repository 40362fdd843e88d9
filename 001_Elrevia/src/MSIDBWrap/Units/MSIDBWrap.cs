/*
 * Declares P/Invoke bindings to MSIDBWrap.dll and the numeric constants passed to them, all as
 * static members of one class. The calls fall into two groups. Database-level calls take an int
 * handle, which CreateMSIDatabase, CreateMSIDatabaseWithInfo or OpenMSIDatabase receive through
 * their ref int argument; that handle then goes to CreateFeature, SetProperty, the SetSummaryInfo_
 * calls, CreateMedia and finally CloseMSIDatabase. Action-level calls take a TMSIDBActionCtx by
 * reference instead. Every entry point returns a uint, and since no CharSet is given, string
 * arguments are marshalled as ANSI C strings.
 */
using System;


using Elrevia.Vcl;




using Elrevia.Delphi;

using Elrevia.Vcl.Forms;

using Elrevia.Vcl.Menus;

using System.Runtime.InteropServices;

namespace MSIDBWrap.Units{
	public class MSIDBWrap{
/// <summary>
/// The DllImport attributes below repeat this file name as a literal rather than referring to the
/// constant, so changing only this value does not redirect any of them.
/// </summary>
public const string 
 WRAPDLL = "MSIDBWrap.dll";
/// <summary>
/// Named codes with consecutive values 100 through 107; they are plain byte constants, not an enum,
/// so nothing limits a uint to this set at compile time.
/// </summary>
public const byte MSIDBWrapERROR_INITSETUP =100;
public const byte      MSIDBWrapERROR_INVALIDCTX = 101;
public const byte      MSIDBWrapERROR_INVALIDARGUMENTS = 102;
public const byte      MSIDBWrapERROR_INVALIDACTION = 103;
public const byte      MSIDBWrapERROR_INVALIDPATH = 104;
public const byte      MSIDBWrapERROR_BROKENFEATURETABLE = 105;
public const byte      MSIDBWrapERROR_INVALIDFORMAT = 106;
public const byte      MSIDBWrapERROR_INVALIDRESOURCEFILE = 107;
/// <summary>
/// Bit flags 8, 16, 64 and 128 that can be OR-ed together; all four combined give 216, which still
/// fits in a byte.
/// </summary>
public const byte      MSIDBActionAttributes_SharedDllRefCount = 8;  /* increment (1) or decrement (0) shared dll ref count */
public const byte      MSIDBActionAttributes_Permanent = 16;         /* never uninstall the dll */
public const byte      MSIDBActionAttributes_Transitive = 64;
public const byte      MSIDBActionAttributes_NeverOverwrite = 128;   /* dont install if file already exists in target path */
/// <summary>
/// These five values run 0 to 4 and are alternatives, not bits: OR-ing RemoveLine (2) with
/// AddCreateLine (1) gives 3, which is AddTag.
/// </summary>
public const byte      MSIDBWrapSetINIAction_AddLine = 0;            /* Adds a Key=Value line inside a section, example Section[foo]      Key='FOO' Value='BAR' = [foo] FOO=BAR */
public const byte      MSIDBWrapSetINIAction_AddCreateLine = 1;      /* same as above, but creates a line if it doesnt exist              Like previous, but: Key doesnt exist.     Then: FOO= */
public const byte      MSIDBWrapSetINIAction_RemoveLine = 2;         /* Remove Key line, from section if Key != NULL,if Key is NULL remove Section */
public const byte      MSIDBWrapSetINIAction_AddTag = 3;             /* Adds a New-Line inside a section if it dont exist                 Section[foo]  Tag='Hello Buddy' = [foo] Hello Buddy */
public const byte      MSIDBWrapSetINIAction_RemoveTag = 4;          /* Removes first occurence of th Tag string                          */
/// <summary>
/// Attribute bits outgrow a byte further down the list: Vital is 512 and Checksum 1024 (ushort),
/// and SelfReg is 1048576 = 2^20 (uint). ReadOnly | Hidden | System = 7, and adding Vital gives
/// 519.
/// </summary>
public const byte      MSIDBWrapInstallFileAttrributes_None = 0;
public const byte      MSIDBWrapInstallFileAttrributes_ReadOnly = 1;
public const byte      MSIDBWrapInstallFileAttrributes_Hidden = 2;
public const byte      MSIDBWrapInstallFileAttrributes_System = 4;
public const ushort      MSIDBWrapInstallFileAttrributes_Vital = 512;
public const ushort      MSIDBWrapInstallFileAttrributes_Checksum = 1024;
public const uint      MSIDBWrapInstallFileAttrributes_SelfReg = 1048576;
public const byte      MSIDBWrapShowWindow_Normal = 0;
public const byte      MSIDBWrapShowWindow_Maximized = 3;
public const byte      MSIDBWrapShowWindow_MinNoActive = 7;
/// <summary>
/// Modifier bits 1, 2 and 4 combine without overlap, so Shift with Alt is 1 | 4 = 5.
/// </summary>
public const byte      MSIDBWrapHotKeyModifiers_Shift = 1;
public const byte      MSIDBWrapHotKeyModifiers_Control = 2;
public const byte      MSIDBWrapHotKeyModifiers_Alt = 4;
/// <summary>
/// Sequential values 0 to 4 that are picked one at a time: CreateKey | DeleteKeyOnUninstall = 3,
/// the value of DeleteKeyOnInstall.
/// </summary>
public const byte      MSIDBWrapSetRegistry_WriteValue = 0;
public const byte      MSIDBWrapSetRegistry_CreateKey = 1;
public const byte      MSIDBWrapSetRegistry_DeleteKeyOnUninstall = 2;
public const byte      MSIDBWrapSetRegistry_DeleteKeyOnInstall = 3;
public const byte      MSIDBWrapSetRegistry_ProductLifetimeCreate = 4;
/// <summary>
/// Root selectors are also sequential, from 0 to 4, so only one can be given.
/// </summary>
public const byte      MSIDBWrapRegistryRoot_Default = 0;
public const byte      MSIDBWrapRegistryRoot_ClassesRoot = 1;
public const byte      MSIDBWrapRegistryRoot_CurrentUser = 2;
public const byte      MSIDBWrapRegistryRoot_LocalMachine = 3;
public const byte      MSIDBWrapRegistryRoot_Users = 4;
/// <summary>
/// Value kinds start at 1, so 0 matches none of them.
/// </summary>
public const byte      MSIDBWrapRegistryValue_Integer = 1;
public const byte      MSIDBWrapRegistryValue_String = 2;
public const byte      MSIDBWrapRegistryValue_StringArray = 3;
public const byte      MSIDBWrapRegistryValue_Binary = 4;
public const byte      MSIDBWrapMoveLocalFiles_Copy = 0;
public const byte      MSIDBWrapMoveLocalFiles_Move = 1;
/// <summary>
/// OnBoth equals OnInstall | OnUninstall (1 | 2 = 3), so a mode can be tested bit by bit or
/// compared as a whole.
/// </summary>
public const byte      MSIDBWrapDeleteLocalFilesMode_OnInstall = 1;
public const byte      MSIDBWrapDeleteLocalFilesMode_OnUninstall = 2;
public const byte      MSIDBWrapDeleteLocalFilesMode_OnBoth = 3;
/// <summary>
/// Start, Stop and Delete (1, 2, 8) are separate bits, and each uninstall counterpart is its
/// install bit shifted left four places (8 becomes 128). WaitCompletion at 256 no longer fits a
/// byte, so Start | WaitCompletion = 257 has to travel in a uint.
/// </summary>
public const byte      MSIDBWrapServiceControlEvent_Start = 1;  /* Starts the service during installation*/
public const byte      MSIDBWrapServiceControlEvent_Stop = 2;
public const byte      MSIDBWrapServiceControlEvent_Delete = 8;
public const byte      MSIDBWrapServiceControlEvent_UninstallStart = 16;  /*Starts the service during uninstallation*/
public const byte      MSIDBWrapServiceControlEvent_UninstallStop = 32;  /*Stops the service during uninstallation*/
public const byte      MSIDBWrapServiceControlEvent_UninstallDelete = 128;  /*Removes the service during uninstallation. */
public const ushort      MSIDBWrapServiceControlEvent_WaitCompletion = 256;  /* Wait for the service action to complete before continuing. (only for start, stop, delete and uninstall.) */
/// <summary>
/// Service types are bits as well: Win32OwnProcess | InteractiveProcess = 16 + 256 = 272, which is
/// why InteractiveProcess is a ushort.
/// </summary>
public const byte      MSIDBWrapServiceType_Win32OwnProcess = 16;
public const byte      MSIDBWrapServiceType_Win32ShareProcess = 32;
public const ushort      MSIDBWrapServiceType_InteractiveProcess = 256;  /* Can be combined with win32 own or share proccess*/
/// <summary>
/// Start types are single choices (2, 3, 4), not flags.
/// </summary>
public const byte      MSIDBWrapServiceStartType_AutoStart = 2;
public const byte      MSIDBWrapServiceStartType_DemandStart = 3;
public const byte      MSIDBWrapServiceStartType_Disabled = 4;
/// <summary>
/// The defined error-control values are 0, 1 and 3; 2 is not among them.
/// </summary>
public const byte      MSIDBWrapServiceErrorControl_Ignore = 0;
public const byte      MSIDBWrapServiceErrorControl_Normal = 1;
public const byte      MSIDBWrapServiceErrorControl_Critical = 3;
public const byte      MSIDBWrapDSNRegistration_PerMachine = 0;
public const byte      MSIDBWrapDSNRegistration_PerUser = 1;

 		/// <summary>
 		/// The action context is passed by reference, as in every context-based call here, so
 		/// changes the native code makes to it are visible to the caller after the call.
 		/// </summary>
 		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_ControlService")]
        	public static extern uint ControlService(ref TMSIDBActionCtx lpctx,  string lpServiceName,  uint dwDeleteMode,  string lpArguments);
 		/// <summary>
 		/// All eighteen arguments are positional and most are strings, so the compiler cannot catch
 		/// two swapped string arguments; their order must match the native function's parameter
 		/// list exactly.
 		/// </summary>
 		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_InstallService")]
        	public static extern uint InstallService(ref TMSIDBActionCtx lpctx,  uint uiDiskNr,  string lpSourceServiceFilePath, ref TMSIDBWrapFileInfo lpServiceFileInfo,  string lpTargetPath,  string lpLanguages,  uint dwAttributes,  string lpServiceName,  string lpServiceDisplayName,  uint dwServiceType,  uint dwServiceStartType,  uint dwServiceErrorControl,  string lpLoadOrderGroup,  string lpDependencies,  string lpStartName,  string lpPassword,  string lpArguments,  string lpDescription);
 		/// <summary>
 		/// lpDataSourceAttributes is an IntPtr and passes through without marshalling, so the
 		/// caller builds and owns the memory it points to and must keep it valid until the call
 		/// returns.
 		/// </summary>
 		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_InstallODBCDataSource")]
        	public static extern uint InstallODBCDataSource(ref TMSIDBActionCtx lpctx,  string lpDescription,  string lpDriverDescription,  uint dwRegistration, IntPtr lpDataSourceAttributes);
 		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_InstallODBCDriver")]
        	public static extern uint InstallODBCDriver(ref TMSIDBActionCtx lpctx,  uint uiDiskNr,  string lpSourceDriverFilePath, ref TMSIDBWrapFileInfo lpDriverFileInfo,  string lpSourceDriverSetupFilePath, ref TMSIDBWrapFileInfo lpDriverSetupFileInfo,  string lpTargetPath,  string lpLanguages,  uint dwAttributes,  string lpDriverDescription, IntPtr lpDriverAttributes);
 		/// <summary>
 		/// This is a second binding of MSIDBWrap_InstallODBCDriver. Here the setup file path and
 		/// its file info are IntPtr, so IntPtr.Zero can be passed for both, which the string and
 		/// ref TMSIDBWrapFileInfo parameters of the overload above cannot express.
 		/// </summary>
 		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_InstallODBCDriver")]
        	public static extern uint InstallODBCDriver(ref TMSIDBActionCtx lpctx,  uint uiDiskNr,  string lpSourceDriverFilePath, ref TMSIDBWrapFileInfo lpDriverFileInfo, IntPtr lpSourceDriverSetupFilePath, IntPtr lpDriverSetupFileInfo,  string lpTargetPath,  string lpLanguages,  uint dwAttributes,  string lpDriverDescription, IntPtr lpDriverAttributes);
 		/// <summary>
 		/// The handle comes back through the ref int; the value held afterwards is the hMSIDBHandle
 		/// or hdb argument of the database-level calls below.
 		/// </summary>
 		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_CreateMSIDatabase")]
        	public static extern uint CreateMSIDatabase( string lpMSIDatabaseName, ref int phMSIDBHandle);
 		/// <summary>
 		/// Gives the same handle output as CreateMSIDatabase, followed by six extra strings in
 		/// fixed order.
 		/// </summary>
 		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_CreateMSIDatabaseWithInfo")]
        	public static extern uint CreateMSIDatabaseWithInfo( string lpMSIDatabaseName, ref int phMSIDBHandle,  string lpManufacturer,  string lpProductName,  string lpProductCode,  string lpProductVersion,  string lpProductLanguage,  string lpUpgradeCode);

		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_OpenMSIDatabase")]
        public static extern uint OpenMSIDatabase( string lpMSIDatabaseName, ref int phMSIDBHandle);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_CreateFeature")]
        public static extern uint CreateFeature(int hMSIDBHandle, string lpFeatureName, string lpFeatureParentName, string lpTitle, string lpDescription, int nLevel);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetProperty")]
        public static extern uint SetProperty( int hMSIDBHandle,  string lpProperty,  string lpValue);
		/// <summary>
		/// Each SetSummaryInfo_ call sets one field through the database handle: numeric fields
		/// take an int, text fields a string, and the three time fields a _FILETIME.
		/// </summary>
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_Codepage")]
        public static extern uint SetSummaryInfo_Codepage(int hdb, int codepage);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_Title")]
        public static extern uint SetSummaryInfo_Title(int hdb, string title);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_Subject")]
        public static extern uint SetSummaryInfo_Subject(int hdb, string subject);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_Author")]
        public static extern uint SetSummaryInfo_Author(int hdb, string author);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_Keywords")]
        public static extern uint SetSummaryInfo_Keywords(int hdb,  string keywords);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_Comments")]
        public static extern uint SetSummaryInfo_Comments(int hdb,  string comments);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_Template")]
        public static extern uint SetSummaryInfo_Template(int hdb,  string template_);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_LastSavedBy")]
        public static extern uint SetSummaryInfo_LastSavedBy(int hdb, string lsb);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_RevisionNumber")]
        public static extern uint SetSummaryInfo_RevisionNumber(int hdb, string revnum);
		/// <summary>
		/// The _FILETIME struct is passed by value, so its contents are copied into the call rather
		/// than referenced.
		/// </summary>
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_LastPrinted")]
        public static extern uint SetSummaryInfo_LastPrinted(int hdb, _FILETIME lp);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_CreateTimeDate")]
        public static extern uint SetSummaryInfo_CreateTimeDate(int hdb, _FILETIME ctd);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_LastSaveTimeDate")]
        public static extern uint SetSummaryInfo_LastSaveTimeDate(int hdb, _FILETIME lst);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_PageCount")]
        public static extern uint SetSummaryInfo_PageCount(int hdb, int pc);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_WordCount")]
        public static extern uint SetSummaryInfo_WordCount(int hdb, int wc);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_CharacterCount")]
        public static extern uint SetSummaryInfo_CharacterCount(int hdb, int cc);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_CreatingApplication")]
        public static extern uint SetSummaryInfo_CreatingApplication(int hdb, string creatapp);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_Security")]
        public static extern uint SetSummaryInfo_Security(int hdb, int security);
		/// <summary>
		/// The handle is passed by value, so the caller's int still holds the old number after the
		/// call.
		/// </summary>
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_CloseMSIDatabase")]
        public static extern uint CloseMSIDatabase(int hMSIDBHandle);

		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_CreateFolder")]
        public static extern uint CreateFolder(ref TMSIDBActionCtx lpctx,  string lpFolderName);

		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetINIEntryValue")]
        public static extern uint SetINIEntryValue(ref TMSIDBActionCtx lpctx,  string lpFileName,  string lpSection,  string lpKey,  string lpValue,  uint nAction);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_InstallFile")]
        public static extern uint InstallFile(ref TMSIDBActionCtx lpctx,  uint uiDiskNr,  string lpSourceFilePath,  string lpTargetPath, ref TMSIDBWrapFileInfo lpFileInfo,  string lpLanguages,  uint dwAttributes);
		/// <summary>
		/// lpHotKey is a ref struct, so a hotkey struct must always be supplied; the icon number
		/// and window size are signed ints.
		/// </summary>
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_CreateShortcut")]
        public static extern uint CreateShortcut(ref TMSIDBActionCtx lpctx,  string lpShortcutFilePath,  string lpTargetPath,  string lpCommandOptions,  string lpDefaultDirectory,  string lpDescription,  string lpIconPathName,  int nIconNumber,  int nWindowSize, ref TMSIDBWrapShortcutHotKey lpHotKey);
		/// <summary>
		/// The registry value travels as a ref TMSIDBRegValue, while the root key and the action
		/// are plain uints.
		/// </summary>
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetRegistryEntryValue")]
        public static extern uint SetRegistryEntryValue(ref TMSIDBActionCtx lpctx,  uint dwRegistryRootKey,  string lpKey,  string lpName, ref TMSIDBRegValue lpValue,  uint nAction);
		/// <summary>
		/// Takes the database handle rather than an action context, plus a uiDiskNr of the same
		/// uint type the install calls carry.
		/// </summary>
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_CreateMedia")]
        public static extern uint CreateMedia(int hMSIDBHandle, uint uiDiskNr, string lpDiskPrompt, string lpVolumeLabel);
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_MoveLocalFiles")]
        public static extern uint MoveLocalFiles(ref TMSIDBActionCtx lpctx,  string lpSourceFilePath,  string lpDestinationPath,  string lpDestFileName,  uint nAction);
		/// <summary>
		/// dwDeleteMode is a plain uint, so any combination of bits can be passed.
		/// </summary>
		[DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_DeleteLocalFiles")]
        public static extern uint DeleteLocalFiles(ref TMSIDBActionCtx lpctx,  string lpPath,  uint dwDeleteMode);
public static void dbq(){}

static MSIDBWrap(){dbq();}}

}
