/*
 * Declares P/Invoke bindings into MSIDBWrap.dll for building an MSI database and adding install
 * actions to it. Every binding marshals strings as ANSI and returns the native result as a uint,
 * and the class adds no checks around these calls. Some calls take an int database handle, of the
 * kind CreateMSIDatabaseWithInfo writes back through its ref parameter. Others take a
 * TMSIDBActionCtx by ref. The static constructor starts the System and Windows units before any
 * call into the class.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MSIDBWrap.Units
{
    /// <summary>
    /// The first use of any static member, extern calls included, triggers the static constructor,
    /// so the unit chain always runs before native code is reached.
    /// </summary>
    public class MSIDBWrap
    {
        [DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_ControlService", CharSet = CharSet.Ansi)]
        public static extern uint ControlService(ref TMSIDBActionCtx lpctx, string lpServiceName, uint dwDeleteMode, string lpArguments);

        /// <summary>
        /// P/Invoke does not check the native signature, so these eighteen parameters must match
        /// the export's order exactly. lpServiceFileInfo is by ref, so the caller must pass a
        /// variable.
        /// </summary>
        [DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_InstallService", CharSet = CharSet.Ansi)]
        public static extern uint InstallService(ref TMSIDBActionCtx lpctx, uint uiDiskNr, string lpSourceServiceFilePath, ref TMSIDBWrapFileInfo lpServiceFileInfo, string lpTargetPath, string lpLanguages, uint dwAttributes, string lpServiceName, string lpServiceDisplayName, uint dwServiceType, uint dwServiceStartType, uint dwServiceErrorControl, string lpLoadOrderGroup, string lpDependencies, string lpStartName, string lpPassword, string lpArguments, string lpDescription);

        /// <summary>
        /// lpDataSourceAttributes is a raw IntPtr, so the caller allocates and frees that block and
        /// must keep it valid for the whole call.
        /// </summary>
        [DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_InstallODBCDataSource", CharSet = CharSet.Ansi)]
        public static extern uint InstallODBCDataSource(ref TMSIDBActionCtx lpctx, string lpDescription, string lpDriverDescription, uint dwRegistration, IntPtr lpDataSourceAttributes);

        /// <summary>
        /// This overload and the next both bind MSIDBWrap_InstallODBCDriver. This one passes a
        /// setup file path and its info struct.
        /// </summary>
        [DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_InstallODBCDriver", CharSet = CharSet.Ansi)]
        public static extern uint InstallODBCDriver(ref TMSIDBActionCtx lpctx, uint uiDiskNr, string lpSourceDriverFilePath, ref TMSIDBWrapFileInfo lpDriverFileInfo, string lpSourceDriverSetupFilePath, ref TMSIDBWrapFileInfo lpDriverSetupFileInfo, string lpTargetPath, string lpLanguages, uint dwAttributes, string lpDriverDescription, IntPtr lpDriverAttributes);

        /// <summary>
        /// A ref struct cannot be null, so this overload takes IntPtr in both setup-file slots and
        /// lets a caller pass IntPtr.Zero for each.
        /// </summary>
        [DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_InstallODBCDriver", CharSet = CharSet.Ansi)]
        public static extern uint InstallODBCDriver(ref TMSIDBActionCtx lpctx, uint uiDiskNr, string lpSourceDriverFilePath, ref TMSIDBWrapFileInfo lpDriverFileInfo, IntPtr lpSourceDriverSetupFilePath, IntPtr lpDriverSetupFileInfo, string lpTargetPath, string lpLanguages, uint dwAttributes, string lpDriverDescription, IntPtr lpDriverAttributes);

        /// <summary>
        /// phMSIDBHandle is ref so the native call can write a handle into the caller's int. The
        /// hMSIDBHandle and hdb parameters below take an int of that kind.
        /// </summary>
        [DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_CreateMSIDatabaseWithInfo", CharSet = CharSet.Ansi)]
        public static extern uint CreateMSIDatabaseWithInfo(string lpMSIDatabaseName, ref int phMSIDBHandle, string lpManufacturer, string lpProductName, string lpProductCode, string lpProductVersion, string lpProductLanguage, string lpUpgradeCode);

        [DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_CreateFeature", CharSet = CharSet.Ansi)]
        public static extern uint CreateFeature(int hMSIDBHandle, string lpFeatureName, string lpFeatureParentName, string lpTitle, string lpDescription, int nLevel);

        [DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetProperty", CharSet = CharSet.Ansi)]
        public static extern uint SetProperty(int hMSIDBHandle, string lpProperty, string lpValue);

        /// <summary>
        /// Each SetSummaryInfo_* binding has its own export and takes the int handle plus one
        /// value. The string values go as ANSI, and PageCount, WordCount and Security take ints as
        /// given.
        /// </summary>
        [DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_Title", CharSet = CharSet.Ansi)]
        public static extern uint SetSummaryInfo_Title(int hdb, string title);

        [DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_Subject", CharSet = CharSet.Ansi)]
        public static extern uint SetSummaryInfo_Subject(int hdb, string subject);

        [DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_Author", CharSet = CharSet.Ansi)]
        public static extern uint SetSummaryInfo_Author(int hdb, string author);

        [DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_Keywords", CharSet = CharSet.Ansi)]
        public static extern uint SetSummaryInfo_Keywords(int hdb, string keywords);

        [DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_Comments", CharSet = CharSet.Ansi)]
        public static extern uint SetSummaryInfo_Comments(int hdb, string comments);

        [DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_Template", CharSet = CharSet.Ansi)]
        public static extern uint SetSummaryInfo_Template(int hdb, string template_);

        [DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_RevisionNumber", CharSet = CharSet.Ansi)]
        public static extern uint SetSummaryInfo_RevisionNumber(int hdb, string revnum);

        [DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_PageCount", CharSet = CharSet.Ansi)]
        public static extern uint SetSummaryInfo_PageCount(int hdb, int pc);

        [DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_WordCount", CharSet = CharSet.Ansi)]
        public static extern uint SetSummaryInfo_WordCount(int hdb, int wc);

        [DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_CreatingApplication", CharSet = CharSet.Ansi)]
        public static extern uint SetSummaryInfo_CreatingApplication(int hdb, string creatapp);

        [DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetSummaryInfo_Security", CharSet = CharSet.Ansi)]
        public static extern uint SetSummaryInfo_Security(int hdb, int security);

        /// <summary>
        /// The handle is passed by value, so the caller's int keeps its old value after this call.
        /// </summary>
        [DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_CloseMSIDatabase", CharSet = CharSet.Ansi)]
        public static extern uint CloseMSIDatabase(int hMSIDBHandle);

        [DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_CreateFolder", CharSet = CharSet.Ansi)]
        public static extern uint CreateFolder(ref TMSIDBActionCtx lpctx, string lpFolderName);

        [DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetINIEntryValue", CharSet = CharSet.Ansi)]
        public static extern uint SetINIEntryValue(ref TMSIDBActionCtx lpctx, string lpFileName, string lpSection, string lpKey, string lpValue, uint nAction);

        [DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_InstallFile", CharSet = CharSet.Ansi)]
        public static extern uint InstallFile(ref TMSIDBActionCtx lpctx, uint uiDiskNr, string lpSourceFilePath, string lpTargetPath, ref TMSIDBWrapFileInfo lpFileInfo, string lpLanguages, uint dwAttributes);

        /// <summary>
        /// lpHotKey is by ref, so a TMSIDBWrapShortcutHotKey variable must be supplied on every
        /// call.
        /// </summary>
        [DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_CreateShortcut", CharSet = CharSet.Ansi)]
        public static extern uint CreateShortcut(ref TMSIDBActionCtx lpctx, string lpShortcutFilePath, string lpTargetPath, string lpCommandOptions, string lpDefaultDirectory, string lpDescription, string lpIconPathName, int nIconNumber, int nWindowSize, ref TMSIDBWrapShortcutHotKey lpHotKey);

        [DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_SetRegistryEntryValue", CharSet = CharSet.Ansi)]
        public static extern uint SetRegistryEntryValue(ref TMSIDBActionCtx lpctx, uint dwRegistryRootKey, string lpKey, string lpName, ref TMSIDBRegValue lpValue, uint nAction);

        [DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_MoveLocalFiles", CharSet = CharSet.Ansi)]
        public static extern uint MoveLocalFiles(ref TMSIDBActionCtx lpctx, string lpSourceFilePath, string lpDestinationPath, string lpDestFileName, uint nAction);

        [DllImport("MSIDBWrap.dll", EntryPoint = "MSIDBWrap_DeleteLocalFiles", CharSet = CharSet.Ansi)]
        public static extern uint DeleteLocalFiles(ref TMSIDBActionCtx lpctx, string lpPath, uint dwDeleteMode);

        /// <summary>
        /// Runs System, then Windows, then InitializeMsiDatabase. RunClassConstructor does nothing
        /// for a type whose static constructor has already run, so other units can list the same
        /// units.
        /// </summary>
        static MSIDBWrap()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            InitializeMsiDatabase();
        }

        /// <summary>
        /// The body is empty, so a direct call does nothing beyond triggering the static
        /// constructor on first use.
        /// </summary>
        public static void InitializeMsiDatabase()
        {
        }
    }
}
