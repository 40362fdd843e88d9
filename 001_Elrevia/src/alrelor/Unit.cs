/*
 * Exposes a flat static API that drives the project automation in mautomate and runs a build
 * without user input. The mia methods keep no state of their own: each passes its arguments to
 * mautomate.Unit, which holds the project and script being put together. quataRelProject first
 * sets up a build context for a project file and applies the output folder and layout overrides.
 * It then runs the build form modally with plug-ins loaded, gathers its settings and output text
 * into a log, and reports whether the form closed with result 1.
 */
using System;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;

namespace alrelor
{
    public class Unit
    {
        /// <summary>
        /// Runs once, before this class is first used. It forces the class constructors of the
        /// listed units to run in list order, so every listed unit is set up before any method here
        /// uses it.
        /// </summary>
        static Unit() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mUtils.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mautomate.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscriptexec.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mbuild.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mbuildthread.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mplugins.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uTrans.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uCopyMedia.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uExtractMedia.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uGrabMedia.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uRetryDownload.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uRetryExtract.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uRunApp.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            // Runs last, after all listed units are set up. alrelor() has an empty body, so this
            // call does nothing more.
            Unit.alrelor();
        }

        //{*********************}
        //{     Project Area    }
        //{*********************}
        //{*** These functions make changes to the current project

        public static void miaInitializeProject(
            bool BuildDebug,
        int BuildLayout,
        string CompressProfile,
        bool BuildInFolder,
        string BuildCustomFolder,
        string OutputFile,
        bool AutoIncrement,
        string Manufacturer,
        string Name,
        string Code,
        string UpgradeCode,
        string Version,
        string Language,
        string Title,
        string Subject,
        string Author,
        string Comments,
        string Revision,
        string arPublisher,
        string arContact,
        string arHelp,
        string arUpdates,
        string arComments) {
            // Copies each parameter into the field of the same name on a new TProjectStruct, then
            // hands the whole struct to InitializeProject in one call.
            mautomate.TProjectStruct source = new mautomate.TProjectStruct();
            source.BuildDebug = BuildDebug;
            source.BuildLayout = BuildLayout;
            source.CompressProfile = CompressProfile;
            source.BuildInFolder = BuildInFolder;
            source.BuildCustomFolder = BuildCustomFolder;
            source.OutputFile = OutputFile;
            source.AutoIncrement = AutoIncrement;
            source.Manufacturer = Manufacturer;
            source.Name = Name;
            source.Code = Code;
            source.UpgradeCode = UpgradeCode;
            source.Version = Version;
            source.Language = Language;
            source.Title = Title;
            source.Subject = Subject;
            source.Author = Author;
            source.Comments = Comments;
            source.Revision = Revision;
            source.arPublisher = arPublisher;
            source.arContact = arContact;
            source.arHelp = arHelp;
            source.arUpdates = arUpdates;
            source.arComments = arComments;
            mautomate.Unit.InitializeProject(source);
        }

        public static void miaSetScriptFile(string ScriptFile) {
            mautomate.Unit.SetScriptFile(ScriptFile);
        }

        public static void miaClearDialogFiles() {
            mautomate.Unit.ClearProjectDialogs();
        }

        public static void miaClearSupportFiles() {
            mautomate.Unit.ClearProjectSupport();
        }

        public static void miaAddDialogFile(string Dialog) {
            mautomate.Unit.AddProjectDialog(Dialog);
        }

        public static void miaAddSupportFile(string Support) {
            mautomate.Unit.AddProjectSupport(Support);
        }

        /// <summary>
        /// ScriptLines is passed through unchanged and is not checked against miaGetTotalLines
        /// here.
        /// </summary>
        public static void miaFinalizeProject(string SaveFile, int ScriptLines) {
            mautomate.Unit.FinalizeProject(SaveFile, ScriptLines);
        }

        public static void miaInitializeScript() {
            mautomate.Unit.InitializeScript();
        }

        /// <summary>
        /// The command and its parameters go through as given, with no checks or escaping at this
        /// level.
        /// </summary>
        public static void miaAddCommand(string Command, string Parameters) {
            mautomate.Unit.EmitAddCommand(Command, Parameters);
        }

        public static void miaFinalizeScript(string SaveFile) {
            mautomate.Unit.FinalizeScript(SaveFile);
        }

        public static int miaGetTotalLines() {
            int retVal = mautomate.Unit.GetTotalLines();
            return retVal;
        }

        /// <summary>
        /// Builds Project and returns true only when the build form's ShowModal returned 1. Mode
        /// becomes the build layout. When Log is non-empty, the file gets the settings text, a
        /// blank line, the output text and any error message.
        /// </summary>
        public static bool quataRelProject(string Project, string Output, string Log, int Mode) {
            int i;
            TStringList list = null;
            bool Result;
            // Starts at 0, so an exception raised before ShowModal returns leaves the result
            // false.
            int modalResult = 0;
            try {
                list = new TStringList();
                // Runs first, so PROJDIR and the thProjectStruct overrides below are set only once
                // a build context exists for Project.
                mautomate.Unit.InitializeBuildContext(Project);
                // PROJDIR is the folder part of Project passed through AssertDir. For example,
                // C:\Setup\app.mia gives C:\Setup\ to AssertDir.
                mUtils.Unit.PROJDIR = mUtils.Unit.AssertDir(Elrevia.Vcl.SysUtils.Unit.ExtractFilePath(Project));
                // An empty Output keeps the stored folder settings. A non-empty one turns off
                // building in the project folder and makes Output the custom build folder.
                if (Elrevia.Delphi.System.Unit.WStrCmp(Output, "") != 0) {
                    mautomate.Unit.thProjectStruct.BuildInFolder = false;
                    mautomate.Unit.thProjectStruct.BuildCustomFolder = mUtils.Unit.AssertDir(Output);
                }
                mautomate.Unit.thProjectStruct.BuildLayout = Mode;
                // The plug-ins and the build form are created as globals with no owner, and
                // IsConsole is set to true before ShowModal is called.
                mplugins.Unit.PlugIns = new mplugins.TPlugIns(null);
                mbuild.Unit.Build = new mbuild.T_7(null);
                mbuild.Unit.IsConsole = true;
                modalResult = mbuild.Unit.Build.ShowModal();
                // The log takes the Settings lines, then one empty separator line, then the Output
                // lines. Both are read before Build is freed.
                for (i = 0; i < mbuild.Unit.Build.Settings.Lines.Count; i++)
                    list.Add(mbuild.Unit.Build.Settings.Lines.get_Strings(i));
                list.Add("");
                for (i = 0; i < mbuild.Unit.Build.Output.Lines.Count; i++)
                    list.Add(mbuild.Unit.Build.Output.Lines.get_Strings(i));
                // The objects are freed in reverse order of creation, and the build context is
                // finalized last.
                mbuild.Unit.Build.Free();
                mplugins.Unit.PlugIns.Free();
                mautomate.Unit.FinalizeBuildContext();
            }
            catch (System.Exception E) {
                // The error text is added after any lines already gathered, and the log is still
                // saved below.
                list.Add("ERROR: " + E.Message);
            }
            // For example, a modal result of 2, or the starting 0, gives false.
            if (modalResult == 1)
                Result = true;
            else
                Result = false;
            // With an empty Log the gathered text is not saved.
            if (Elrevia.Delphi.System.Unit.WStrCmp(Log, "") != 0)
                list.SaveToFile(Log);
            list.Free();
            return Result;
        }

        /// <summary>
        /// Empty. Its only call is at the end of the static constructor.
        /// </summary>
        public static void alrelor() {
        }
    }
}
