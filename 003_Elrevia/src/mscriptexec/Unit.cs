/*
 * Keeps the shared state of script execution in static string lists and flags, turns script values
 * into booleans and language names into numeric codes, and adds single files to an MSI under
 * construction. The static constructor initializes dependent units, passes Finalization to
 * AddFinalization, then calls mscriptexec(), which creates eight lists that Finalization later
 * frees. RenderInstallFilesMSI reads per-file options from mautomate.Unit.thGlobal and hands the
 * file to MSIDBWrap.Unit.InstallFile. It also adds the file's size to a running total and, when a
 * build thread is given, copies the file into the build's data folder.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.CheckLst;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Forms;
using ZalnoZa.Codex;

namespace mscriptexec
{
    public class Unit
    {
        public static TStringList PlugAct;
        
        /// <summary>
        /// Created by mscriptexec() on first use of the class and freed by Finalization. The same
        /// holds for Labels, Lines, Components, Selections, ComponentHints, ComponentSpaces and
        /// OverrideVars.
        /// </summary>
        public static TStringList Variables;
        
        public static TStringList Labels;
        
        public static TStringList Lines;
        
        public static TStringList Components;
        
        public static TStringList Selections;
        
        public static TStringList ComponentHints;
        
        public static TStringList ComponentSpaces;
        
        public static TStringList OverrideVars;
        
        public static bool SilentInstall = false;
        
        public static string LoggedInstall = "";
        
        public static string CommandLine = "";
        
        public static string SFXFileName = "";
        
        /// <summary>
        /// Returns true for "TRUE" in any letter case or for exactly "-1", and false for anything
        /// else. So "true" and "True" give true, while "1", "yes" and " TRUE" with a leading space
        /// give false. RenderInstallFilesMSI applies it to each option it reads from thGlobal.
        /// </summary>
        public static bool StrToBool(string Value)
        {
            return Elrevia.Vcl.SysUtils.Unit.UpperCase(Value) == "TRUE" || Value == "-1";
        }
        
        /// <summary>
        /// Returns a numeric code, as a string, for an English language name; the comparison uses
        /// UpperCase, so letter case does not matter. Every test runs, but the names are distinct,
        /// so at most one matches. A name not in the list, including an empty one, keeps the
        /// default "1033". For example, "german" becomes "GERMAN" and gives "1031", while "Swiss"
        /// gives "1033".
        /// </summary>
        internal static string LangToCode(string Language)
        {
            string Result = "";
            Result = "1033";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "ARABIC") Result = "1025";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "CATALAN") Result = "1027";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "CHINESE (TAIWAN)") Result = "1028";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "CHINESE (PRC)") Result = "2052";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "CZECH") Result = "1029";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "DANISH") Result = "1030";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "GERMAN") Result = "1031";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "GREEK") Result = "1032";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "ENGLISH") Result = "1033";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "SPANISH") Result = "3082";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "ESTONIAN") Result = "1061";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "FINNISH") Result = "1035";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "FRENCH") Result = "1036";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "HEBREW") Result = "1037";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "HUNGARIAN") Result = "1038";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "ITALIAN") Result = "1040";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "JAPANESE") Result = "1041";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "KOREAN") Result = "1042";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "LITHUANIAN") Result = "1063";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "LATVIAN") Result = "1062";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "DUTCH") Result = "1043";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "NORWEGIAN") Result = "1044";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "POLISH") Result = "1045";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "PORTUGESE (BRAZIL)") Result = "1046";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "PORTUGESE (PORTUGAL)") Result = "2070";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "ROMANIAN") Result = "1048";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "RUSSIAN") Result = "1049";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "CROATIAN") Result = "1050";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "SLOVAK") Result = "1051";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "SWEDISH") Result = "1053";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "THAI") Result = "1054";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "TURKISH") Result = "1055";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "SLOVENIAN") Result = "1060";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "VIETNAMESE") Result = "1066";
            if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == "BASQUE") Result = "1069";
            return Result;
        }
        
        /// <summary>
        /// Adds one file to the MSI action context and returns true when Build is null. When Build
        /// is given, the file is also copied and the result is whatever Build.DisplayUpdateEx
        /// returns. Index selects the script reference whose options follow it in thGlobal.
        /// SizeCount is a running total that the caller carries across files. A nonzero InstallFile
        /// result or a failed copy raises an exception instead of returning false.
        /// </summary>
        public static bool RenderInstallFilesMSI(int Index, int SequenceNr, string Source, string Target, MSIDBWrap.TMSIDBActionCtx Context, mbuildthread.TBuildThread Build, string WebStore, ref long SizeCount)
        {
            bool Result = false;
            // : DWORD
            uint MSIFileFlag = 0;
            Result = true;
            MSIFileFlag = 0;
            // Each option is found at the position of the reference string in thGlobal plus a
            // fixed offset. Entries 4 to 9 after it set bits in MSIFileFlag, and entries 10 to 12
            // set bits in Context.dwAttributes. For example, if the reference sits at position 20
            // and entries 24 and 27 read "True", MSIFileFlag becomes 0x1 | 0x200 = 0x201.
            if (StrToBool(mautomate.Unit.thGlobal[mautomate.Unit.thGlobal.IndexOf(mautomate.Unit.thScriptReferences[Index]) + 4])) MSIFileFlag = MSIFileFlag | 0x1;
            if (StrToBool(mautomate.Unit.thGlobal[mautomate.Unit.thGlobal.IndexOf(mautomate.Unit.thScriptReferences[Index]) + 5])) MSIFileFlag = MSIFileFlag | 0x2;
            if (StrToBool(mautomate.Unit.thGlobal[mautomate.Unit.thGlobal.IndexOf(mautomate.Unit.thScriptReferences[Index]) + 6])) MSIFileFlag = MSIFileFlag | 0x4;
            if (StrToBool(mautomate.Unit.thGlobal[mautomate.Unit.thGlobal.IndexOf(mautomate.Unit.thScriptReferences[Index]) + 7])) MSIFileFlag = MSIFileFlag | 0x200;
            if (StrToBool(mautomate.Unit.thGlobal[mautomate.Unit.thGlobal.IndexOf(mautomate.Unit.thScriptReferences[Index]) + 8])) MSIFileFlag = MSIFileFlag | 0x400;
            if (StrToBool(mautomate.Unit.thGlobal[mautomate.Unit.thGlobal.IndexOf(mautomate.Unit.thScriptReferences[Index]) + 9])) MSIFileFlag = MSIFileFlag | 0x100000;
            if (StrToBool(mautomate.Unit.thGlobal[mautomate.Unit.thGlobal.IndexOf(mautomate.Unit.thScriptReferences[Index]) + 10])) Context.dwAttributes = Context.dwAttributes | 0x8;
            if (StrToBool(mautomate.Unit.thGlobal[mautomate.Unit.thGlobal.IndexOf(mautomate.Unit.thScriptReferences[Index]) + 11])) Context.dwAttributes = Context.dwAttributes | 0x10;
            if (StrToBool(mautomate.Unit.thGlobal[mautomate.Unit.thGlobal.IndexOf(mautomate.Unit.thScriptReferences[Index]) + 12])) Context.dwAttributes = Context.dwAttributes | 0x80;
            string SourceDrive = "";
            string DriveLetter = "";
            MSIDBWrap.TMSIDBWrapFileInfo FileInfo = new MSIDBWrap.TMSIDBWrapFileInfo();
            int MajorVersion = 0;
            int MinorVersion = 0;
            int ReleaseVersion = 0;
            int BuildVersion = 0;
            int wMajorVersion = 0;
            int wMinorVersion = 0;
            TFileStream f = null;
            MSIDBWrap.TMSIDBActionCtx CLocal = new MSIDBWrap.TMSIDBActionCtx();
            // SourceDrive keeps the full path for reading the version and size and for the copy.
            // Source and DriveLetter are turned into a relative path that names the file under
            // WebStore and under the build's data folder.
            SourceDrive = Source;
            DriveLetter = Elrevia.Vcl.SysUtils.Unit.ExtractFileDrive(SourceDrive);
            // Cuts the drive plus the separator after it from Source, that is, drive length plus
            // one characters; Math.Min keeps Remove within the string. For "C:\App\bin\a.dll" the
            // drive is "C:", three characters go, and Source becomes "App\bin\a.dll".
            if (Source != null) Source = Source.Remove(0, Math.Min(Source.Length, ((DriveLetter == null)?0:DriveLetter.Length) + 1));
            // Colons and backslashes in the drive become underscores, so the drive can serve as a
            // folder name. "C:" becomes "C_", and a UNC drive such as "\\srv\share" becomes
            // "__srv_share". For the example, the final value is "C_\App\bin\a.dll".
            DriveLetter = Elrevia.Vcl.SysUtils.Unit.StringReplace(DriveLetter, ":", "_", TReplaceFlags.rfReplaceAll);
            DriveLetter = Elrevia.Vcl.SysUtils.Unit.StringReplace(DriveLetter, "\\", "_", TReplaceFlags.rfReplaceAll);
            DriveLetter = ( DriveLetter + "\\" ) + ( Source );
            uWELBEVIOSysInfo.Unit.GetFileVersion(SourceDrive, ref MajorVersion, ref MinorVersion, ref ReleaseVersion, ref BuildVersion, ref wMajorVersion, ref wMinorVersion);
            FileInfo.lpFileVersion = ((((((Elrevia.Vcl.SysUtils.Unit.IntToStr(MajorVersion) + ".") + Elrevia.Vcl.SysUtils.Unit.IntToStr(MinorVersion)) + ".") + Elrevia.Vcl.SysUtils.Unit.IntToStr(ReleaseVersion)) + ".") + Elrevia.Vcl.SysUtils.Unit.IntToStr(BuildVersion));
            // The file is opened only to read its length. That length goes into the MSI file info
            // and is added to SizeCount, and the stream is freed right after.
            f = new TFileStream(SourceDrive, 0x0, 0x20);
            FileInfo.uiFileSize = f.Size;
            SizeCount = SizeCount+f.Size;
            f.Free();
            CLocal = Context;
            // InstallFile gets the source as WebStore plus the relative path, for example WebStore
            // + "C_\App\bin\a.dll", and Target unchanged. Any nonzero return aborts with an
            // exception.
            if (MSIDBWrap.Unit.InstallFile(ref CLocal, (uint)(SequenceNr), WebStore + DriveLetter, Target, ref FileInfo, "", MSIFileFlag) != 0) throw new System.Exception("Unable to compile MSI action install files");
            if (Build != null)
            {
                // CopyFile does not create folders, so the target's parent folders under
                // thBuildToFolder plus "data\" are made first. The false argument lets CopyFile
                // overwrite a file that already exists at that path.
                Elrevia.Vcl.SysUtils.Unit.ForceDirectories(Elrevia.Vcl.SysUtils.Unit.ExtractFilePath(mautomate.Unit.thBuildToFolder + "data\\" + WebStore + DriveLetter));
                if (!Elrevia.Vcl.Windows.Unit.CopyFile(SourceDrive, mautomate.Unit.thBuildToFolder + "data\\" + WebStore + DriveLetter, false)) throw new System.Exception("Unable to copy file " + SourceDrive);
                Result = Build.DisplayUpdateEx("Copied file "+SourceDrive);
            }
            return Result;
        }
        
        /// <summary>
        /// Passed to AddFinalization by the static constructor; frees the eight lists created in
        /// mscriptexec(), in the order they were created.
        /// </summary>
        public static void Finalization()
        {
            try
            {
                Variables.Free();
                Labels.Free();
                Lines.Free();
                Components.Free();
                Selections.Free();
                ComponentHints.Free();
                ComponentSpaces.Free();
                OverrideVars.Free();
            }
            finally
            {
            }
        }
        
        /// <summary>
        /// Runs on first use of the class. It resets the three strings, initializes the dependent
        /// units in the order listed, registers Finalization and only then creates the lists
        /// through mscriptexec(). mbuildthread.Unit and mwatches.Unit run this constructor from
        /// their own, and this one runs mbuildthread.Unit's, so in that cycle one of them starts
        /// while the other is still in progress.
        /// </summary>
        static Unit()
        {
            SFXFileName = "";
            CommandLine = "";
            LoggedInstall = "";
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.CheckLst.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mextend.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscriptexecthread.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uTrans.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uDlgAPIIntfOp.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.MMSystem.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mui.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MSIDBWrap.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mbuildthread.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mplugins.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mautomate.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uExtractMedia.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uRetryExtract.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uGrabMedia.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uCopyMedia.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.FileCtrl.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uWELBEVIOSysInfo.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Registry.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uRetryDownload.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uRunApp.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            Elrevia.Delphi.System.Unit.AddFinalization(new Elrevia.Delphi.System._FinalizeHandler(Finalization));
            mscriptexec();
        }
        
        /// <summary>
        /// Called from the static constructor; Finalization frees the same eight lists.
        /// </summary>
        public static void mscriptexec()
        {
            Variables = new TStringList();
            Labels = new TStringList();
            Lines = new TStringList();
            Components = new TStringList();
            Selections = new TStringList();
            ComponentHints = new TStringList();
            ComponentSpaces = new TStringList();
            OverrideVars = new TStringList();
        }
    }
}
