/*
 * Exposes static entry points over the mautomate unit and runs a console build of a saved project.
 * The mia methods write a project in steps. miaInitializeProject creates the lists that the Clear
 * and Add calls fill and that miaFinalizeProject writes and frees. miaInitializeScript opens the
 * command lists that miaAddCommand fills and miaFinalizeScript writes and frees. So each group
 * needs its initialize call first and its finalize call last. quataRelProject instead loads an
 * existing project into mautomate's build state, loads plugins, runs the build form and gathers
 * its text into a log.
 */
using System;
using Elrevia.Delphi;
using mautomate.Units;
using Elrevia.Vcl;
using mscriptexec.Units;
using mbuild.Units;
using mplugins.Units;

namespace alrelor.Units
{
    public class alrelor
    {
        /// <summary>
        /// Runs the static constructors of the listed units in this fixed order before any member
        /// of this class is used, so their initialization does not depend on which unit happens to
        /// be touched first.
        /// </summary>
        static alrelor()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mUtils.Units.mUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mautomate.Units.mautomate).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscriptexec.Units.mscriptexec).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mbuild.Units.mbuild).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mbuildthread.Units.mbuildthread).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mplugins.Units.mplugins).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uTrans.Units.uTrans).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uCopyMedia.Units.uCopyMedia).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uExtractMedia.Units.uExtractMedia).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uGrabMedia.Units.uGrabMedia).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uRetryDownload.Units.uRetryDownload).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uRetryExtract.Units.uRetryExtract).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uRunApp.Units.uRunApp).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uRetryDownloadEx.Units.uRetryDownloadEx).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
        }

        /// <summary>
        /// Packs the arguments into a TProjectStruct and hands it to InitializeProject, which
        /// recreates the dialog, support and merge lists. aSign, aCertificate, aKey, aTimeStamp and
        /// aInfo are not parameters, so they keep their defaults of false and null. FinalizeProject
        /// later writes them as "False" and as empty lines.
        /// </summary>
        public static void miaInitializeProject(bool BuildDebug, int BuildLayout, string CompressProfile, bool BuildInFolder, string BuildCustomFolder, string OutputFile, bool AutoIncrement, string Conditionals, string Manufacturer, string Name, string Code, string UpgradeCode, string Version, string Language, string Title, string Subject, string Author, string Comments, string Revision, string arPublisher, string arContact, string arHelp, string arUpdates, string arComments)
        {
            mautomate.TProjectStruct ProjectStruct = default(mautomate.TProjectStruct);
            ProjectStruct.Conditionals = Conditionals;
            ProjectStruct.BuildDebug = BuildDebug;
            ProjectStruct.BuildLayout = BuildLayout;
            ProjectStruct.CompressProfile = CompressProfile;
            ProjectStruct.BuildInFolder = BuildInFolder;
            ProjectStruct.BuildCustomFolder = BuildCustomFolder;
            ProjectStruct.OutputFile = OutputFile;
            ProjectStruct.AutoIncrement = AutoIncrement;
            ProjectStruct.Manufacturer = Manufacturer;
            ProjectStruct.Name = Name;
            ProjectStruct.Code = Code;
            ProjectStruct.UpgradeCode = UpgradeCode;
            ProjectStruct.Version = Version;
            ProjectStruct.Language = Language;
            ProjectStruct.Title = Title;
            ProjectStruct.Subject = Subject;
            ProjectStruct.Author = Author;
            ProjectStruct.Comments = Comments;
            ProjectStruct.Revision = Revision;
            ProjectStruct.arPublisher = arPublisher;
            ProjectStruct.arContact = arContact;
            ProjectStruct.arHelp = arHelp;
            ProjectStruct.arUpdates = arUpdates;
            ProjectStruct.arComments = arComments;
            mautomate.Units.mautomate.InitializeProject(ProjectStruct);
        }

        public static void miaSetScriptFile(string ScriptFile)
        {
            mautomate.Units.mautomate.SetScriptFile(ScriptFile);
        }

        public static void miaClearDialogFiles()
        {
            mautomate.Units.mautomate.ClearProjectDialogs();
        }

        public static void miaClearSupportFiles()
        {
            mautomate.Units.mautomate.ClearProjectSupport();
        }

        public static void miaClearMergeFiles()
        {
            mautomate.Units.mautomate.ClearProjectMerge();
        }

        public static void miaAddDialogFile(string Dialog)
        {
            mautomate.Units.mautomate.AddProjectDialog(Dialog);
        }

        public static void miaAddSupportFile(string Support)
        {
            mautomate.Units.mautomate.AddProjectSupport(Support);
        }

        public static void miaAddMergeFile(string Merge)
        {
            mautomate.Units.mautomate.AddProjectMerge(Merge);
        }

        /// <summary>
        /// ScriptLines sets how many blank lines FinalizeProject writes into the project's third
        /// section, which InitializeBuildContext later skips.
        /// </summary>
        public static void miaFinalizeProject(string SaveFile, int ScriptLines)
        {
            mautomate.Units.mautomate.FinalizeProject(SaveFile, ScriptLines);
        }

        public static void miaInitializeScript()
        {
            mautomate.Units.mautomate.InitializeScript();
        }

        /// <summary>
        /// Parameters is a comma-separated list; an empty string adds the command without any
        /// parameter lines.
        /// </summary>
        public static void miaAddCommand(string Command, string Parameters)
        {
            mautomate.Units.mautomate.EmitAddCommand(Command, Parameters);
        }

        public static void miaFinalizeScript(string SaveFile)
        {
            mautomate.Units.mautomate.FinalizeScript(SaveFile);
        }

        /// <summary>
        /// Counts commands added since the last miaInitializeScript; it reads the lists that
        /// miaFinalizeScript frees, so it must be called before that.
        /// </summary>
        public static int miaGetTotalLines()
        {
            return mautomate.Units.mautomate.GetTotalLines();
        }

        /// <summary>
        /// Returns true only when the build form's ShowModal returns 1. ShowModalResult starts at
        /// 0, so an exception thrown before ShowModal returns leaves the result false. The log
        /// still gets an ERROR line and is saved if Log is non-empty.
        /// </summary>
        public static bool quataRelProject(string Project, string Output, string Log, string Conditionals, int Mode)
        {
            TStringList HookList;
            TStringList logList = null;
            int ShowModalResult = 0;
            try
            {
                logList = new TStringList();
                mautomate.Units.mautomate.InitializeBuildContext(Project, Conditionals);
                // Sets the shared project directory from the project file's own folder, after
                // InitializeBuildContext has read that file.
                mUtils.Units.mUtils.PROJDIR = mUtils.Units.mUtils.AssertDir(Elrevia.Vcl.Units.SysUtils.ExtractFilePath(Project));
                // A non-empty Output overrides the folder settings just read from the project
                // file: building in the project folder is turned off and the custom folder becomes
                // Output.
                if (Elrevia.Delphi.Units.System.WStrCmp(Output, "") != 0)
                {
                    mautomate.Units.mautomate.thProjectStruct.BuildInFolder = false;
                    mautomate.Units.mautomate.thProjectStruct.BuildCustomFolder = mUtils.Units.mUtils.AssertDir(Output);
                }

                // Mode replaces the BuildLayout value read from the project file.
                mautomate.Units.mautomate.thProjectStruct.BuildLayout = Mode;
                mplugins.Units.mplugins.PlugIns = new mplugins.TPlugIns(null);
                HookList = mplugins.Units.mplugins.PlugIns.ReadPlugListFromRegistry();
                int count = HookList.Count;
                // Each plugin name appends one entry to each of the four lists in the same order,
                // so one index picks the DLL path, action, script and exec of the same plugin. The
                // loop runs from 1 to Count and reads position index - 1, covering 0 to Count - 1;
                // with no plugins it does not run.
                for (int index = 1; index <= count; index++)
                {
                    mplugins.Units.mplugins.PlugDLL.Add(mplugins.Units.mplugins.PlugIns.GetPlugInPathFromName(HookList[index - 1]));
                    mscriptexec.Units.mscriptexec.PlugAct.Add(mplugins.Units.mplugins.PlugIns.GetPlugInActionFromName(HookList[index - 1]));
                    mplugins.Units.mplugins.PlugScript.Add(mplugins.Units.mplugins.PlugIns.GetPlugInScriptFromName(HookList[index - 1]));
                    mplugins.Units.mplugins.PlugExec.Add(mplugins.Units.mplugins.PlugIns.GetPlugInExecFromName(HookList[index - 1]));
                }

                HookList.Free();
                mbuild.Units.mbuild.Build = new mbuild.TBuild(null);
                mbuild.Units.mbuild.IsConsole = true;
                // The form's result is kept in ShowModalResult and decides the return value once
                // the log has been gathered.
                ShowModalResult = mbuild.Units.mbuild.Build.ShowModal();
                // The log holds the Settings lines, one empty line, then the Output lines, copied
                // in order from the form before it is freed.
                int count2 = mbuild.Units.mbuild.Build.Settings.Lines.Count;
                for (int index = 1; index <= count2; index++)
                {
                    logList.Add(mbuild.Units.mbuild.Build.Settings.Lines[index - 1]);
                }

                logList.Add("");
                int count3 = mbuild.Units.mbuild.Build.Output.Lines.Count;
                for (int index = 1; index <= count3; index++)
                {
                    logList.Add(mbuild.Units.mbuild.Build.Output.Lines[index - 1]);
                }

                // Frees the form, the plugin object and the build context; an exception thrown
                // earlier jumps to the catch block and these steps do not run.
                mbuild.Units.mbuild.Build.Free();
                mplugins.Units.mplugins.PlugIns.Free();
                mautomate.Units.mautomate.FinalizeBuildContext();
            }
            catch (System.Exception exception)
            {
                // cqc holds the caught exception only while its message is added to the log and is
                // reset to null afterwards.
                Elrevia.Delphi.Units.System.cqc = exception;
                logList.Add("ERROR: " + exception.Message);
                Elrevia.Delphi.Units.System.cqc = null;
            }

            bool result = ((ShowModalResult != 1) ? false : true);
            // The log is written only when a Log path is given; otherwise it is discarded when
            // logList is freed.
            if (Elrevia.Delphi.Units.System.WStrCmp(Log, "") != 0)
            {
                logList.SaveToFile(Log);
            }

            logList.Free();
            return result;
        }
    }
}
