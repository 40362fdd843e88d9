/*
 * Writes and reads the build files of an installer project, in a line format where every section
 * ends with a $ line. The static state forms three groups, each with its own call order.
 * InitializeBuildContext loads the th lists and thProjectStruct from a project file and the script
 * file it names, and FinalizeBuildContext frees them. InitializeProject, then SetScriptFile,
 * AddProjectDialog and AddProjectSupport, then FinalizeProject copy files and write a project
 * file. InitializeScript, EmitAddCommand and FinalizeScript write a script file. Each Finalize
 * frees the lists its Initialize created, so Initialize must run again before reuse.
 */
using System;
using mUtils;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.SysUtils;
using mautomate;
using Elrevia.Vcl.Windows;
using System.IO;
namespace mautomate
{
    public class Unit
    {
        #region public variables
        #region Build Integration
        public static string thBuildToFolder;
        public static string thCurrentProjectName;
        /// <summary>
        /// Filled by InitializeBuildContext from the settings lines of the project file.
        /// </summary>
        public static TProjectStruct thProjectStruct;

        public static TStringList thScriptTypes;
        public static TStringList thScriptReferences;
        public static TStringList thScriptComments;
        public static TStringList thScriptFetches;
        public static TStringList thProhibitedScriptFetches;
        public static TStringList thDialogFiles;
        public static TStringList thSupportFiles;
        /// <summary>
        /// thGlobal receives the third section of the script file and is also the first entry of
        /// thGlobalLists.
        /// </summary>
        public static TStringList thGlobal;
        public static TList thGlobalLists;
        #endregion
        #endregion
        #region internal variables
        /// <summary>
        /// Types and References are parallel: index n holds a command and the GUID that
        /// EmitAddCommand made for it. Dereferences is a flat run of each GUID followed by that
        /// command's parameters.
        /// </summary>
        internal static TStringList Types;
        internal static TStringList References;
        internal static TStringList Dereferences;
        internal static TProjectStruct Struct;
        internal static TStringList DialogFiles;
        internal static TStringList SupportFiles;
        /// <summary>
        /// Script path set by SetScriptFile; FinalizeProject copies this file under a .mia name.
        /// </summary>
        internal static string Script;
        #endregion

        static Unit() { mautomate(); }

        #region public methods

        /// <summary>
        /// Reads the project layout that FinalizeProject writes. The first line is the script path,
        /// followed by dialog files up to $, then support files up to $. Two more $-ended sections
        /// are skipped, and 23 settings lines follow in fixed order. The section loops also stop at
        /// end of file, where ReadLine returns null.
        /// </summary>
        public static void InitializeBuildContext(string Project)
        {
            StreamReader tf;
            string Line, tLine;
            thScriptTypes = new TStringList();
            thScriptReferences = new TStringList();
            thScriptComments = new TStringList();
            thScriptFetches = new TStringList();
            thProhibitedScriptFetches = new TStringList();
            thDialogFiles = new TStringList();
            thSupportFiles = new TStringList();
            thGlobal = new TStringList();
            thGlobalLists = new TList();
            thGlobalLists.Add(thGlobal);


            thCurrentProjectName = Project;
            tf = new StreamReader(thCurrentProjectName);
            tLine = tf.ReadLine();
            Line = tf.ReadLine();

            while (Line != null && Elrevia.Delphi.System.Unit.WStrCmp(Line, "$") != 0)
            {
                thDialogFiles.Add(Line);
                Line = tf.ReadLine();
            };
            Line = tf.ReadLine();
            while (Line != null && Elrevia.Delphi.System.Unit.WStrCmp(Line, "$") != 0)
            {
                thSupportFiles.Add(Line);
                Line = tf.ReadLine();
            };
            // Skips two sections: FinalizeProject writes the first as ScriptLines blank lines and
            // leaves the second empty.
            Line = tf.ReadLine();
            while (Line != null && Elrevia.Delphi.System.Unit.WStrCmp(Line, "$") != 0) Line = tf.ReadLine();
            Line = tf.ReadLine();

            while (Line != null && Elrevia.Delphi.System.Unit.WStrCmp(Line, "$") != 0) Line = tf.ReadLine();
            // The settings are read positionally in the order FinalizeProject writes them;
            // reordering either side shifts every later field.
            thProjectStruct.BuildLayout = Elrevia.Vcl.SysUtils.Unit.StrToInt(tf.ReadLine());
            thProjectStruct.CompressProfile = tf.ReadLine();
            thProjectStruct.BuildInFolder = Elrevia.Vcl.SysUtils.Unit.StrToBool(tf.ReadLine(), false);
            thProjectStruct.BuildCustomFolder = tf.ReadLine();
            thProjectStruct.Manufacturer = tf.ReadLine();
            thProjectStruct.Name = tf.ReadLine();
            thProjectStruct.Code = tf.ReadLine();
            thProjectStruct.UpgradeCode = tf.ReadLine();
            thProjectStruct.Version = tf.ReadLine();
            thProjectStruct.Language = tf.ReadLine();
            thProjectStruct.Title = tf.ReadLine();
            thProjectStruct.Subject = tf.ReadLine();
            thProjectStruct.Author = tf.ReadLine();
            thProjectStruct.Comments = tf.ReadLine();
            thProjectStruct.Revision = tf.ReadLine();
            thProjectStruct.arPublisher = tf.ReadLine();
            thProjectStruct.arContact = tf.ReadLine();
            thProjectStruct.arHelp = tf.ReadLine();
            thProjectStruct.arUpdates = tf.ReadLine();
            thProjectStruct.arComments = tf.ReadLine();
            thProjectStruct.BuildDebug = Elrevia.Vcl.SysUtils.Unit.StrToBool(tf.ReadLine(), false);
            thProjectStruct.OutputFile = tf.ReadLine();
            thProjectStruct.AutoIncrement = Elrevia.Vcl.SysUtils.Unit.StrToBool(tf.ReadLine(), false);
            tf.Close();

            // A script path without a directory is resolved against the project file's folder,
            // which matches the bare .mia name that FinalizeProject stores.
            if (Elrevia.Delphi.System.Unit.WStrCmp(Elrevia.Vcl.SysUtils.Unit.ExtractFilePath(tLine), "") == 0) tLine = mUtils.Unit.AssertDir(Elrevia.Vcl.SysUtils.Unit.ExtractFilePath(thCurrentProjectName)) + tLine;
            // Line is reset before each section because the loop test would otherwise still see
            // the previous $. Sections in order: types, references, globals, comments, fetches.
            Line = "";
            tf = new StreamReader(tLine);
            while (tf.Peek() != -1 && Elrevia.Delphi.System.Unit.WStrCmp(Line, "$") != 0)
            {
                Line = tf.ReadLine();
                if (Elrevia.Delphi.System.Unit.WStrCmp(Line, "$") != 0) thScriptTypes.Add(Line);
            };
            Line = "";
            while (tf.Peek() != -1 && Elrevia.Delphi.System.Unit.WStrCmp(Line, "$") != 0)
            {
                Line = tf.ReadLine();
                if (Elrevia.Delphi.System.Unit.WStrCmp(Line, "$") != 0) thScriptReferences.Add(Line);
            };
            Line = "";
            while (tf.Peek() != -1 && Elrevia.Delphi.System.Unit.WStrCmp(Line, "$") != 0)
            {
                Line = tf.ReadLine();
                // Breaking on $ has the same effect as the other loops' test: the $ is never
                // stored.
                if (Elrevia.Delphi.System.Unit.WStrCmp(Line, "$") == 0) break;
                thGlobal.Add(Line);
            };
            Line = "";
            while (tf.Peek() != -1 && Elrevia.Delphi.System.Unit.WStrCmp(Line, "$") != 0)
            {
                Line = tf.ReadLine();
                if (Elrevia.Delphi.System.Unit.WStrCmp(Line, "$") != 0) thScriptComments.Add(Line);
            };
            Line = "";
            while (tf.Peek() != -1 && Elrevia.Delphi.System.Unit.WStrCmp(Line, "$") != 0)
            {
                Line = tf.ReadLine();
                if (Elrevia.Delphi.System.Unit.WStrCmp(Line, "$") != 0) thScriptFetches.Add(Line);
            };
            tf.Close();
        }

        /// <summary>
        /// thProjectStruct and thCurrentProjectName keep their values after the lists are freed.
        /// </summary>
        public static void FinalizeBuildContext()
        {
            thScriptTypes.Free();
            thScriptReferences.Free();
            thScriptComments.Free();
            thScriptFetches.Free();
            thProhibitedScriptFetches.Free();
            thDialogFiles.Free();
            thSupportFiles.Free();
            thGlobal.Free();
            thGlobalLists.Free();
        }

        /// <summary>
        /// Copies every listed file into SaveFile's folder and writes only bare names, so the
        /// project file resolves relative to that folder. The third section is ScriptLines blank
        /// lines, followed by an empty fourth section and the settings from Struct.
        /// InitializeProject and SetScriptFile must be called first.
        /// </summary>
        public static void FinalizeProject(string SaveFile, int ScriptLines)
        {
            int i;
            StreamWriter tf;
            int _to;
            string Target;
            string tPath;
            tPath = mUtils.Unit.AssertDir(Elrevia.Vcl.SysUtils.Unit.ExtractFilePath(SaveFile));
            Elrevia.Vcl.SysUtils.Unit.DeleteFile(SaveFile);
            tf = new StreamWriter(SaveFile);
            // The false argument lets CopyFile overwrite an existing file of the same name.
            Elrevia.Vcl.Windows.Unit.CopyFile(Script, tPath + (mUtils.Unit.ExtractFileNameOnly(Script)) + ".mia", false);
            tf.WriteLine(mUtils.Unit.ExtractFileNameOnly(Script) + ".mia");
            _to = DialogFiles.Count;
            for (i = 1; i <= _to; i++)
            {
                Elrevia.Vcl.Windows.Unit.CopyFile(DialogFiles[i - 1], tPath + (Elrevia.Vcl.SysUtils.Unit.ExtractFileName(DialogFiles[i - 1])), false);
                // A dialog's .baggage file names one extra file. That file is copied and added to
                // the support files, so the support loop copies it again. The .baggage file is
                // then written to the output folder with the bare name so that it resolves there.
                if (Elrevia.Vcl.SysUtils.Unit.FileExists(DialogFiles[i - 1] + (".baggage")))
                {
                    StreamReader pf;
                    pf = new StreamReader(DialogFiles[i - 1] + (".baggage"));
                    Target = pf.ReadLine();
                    pf.Close();
                    // A bare target name in the .baggage file is taken relative to the dialog's
                    // own folder.
                    if (Elrevia.Delphi.System.Unit.WStrCmp(Elrevia.Vcl.SysUtils.Unit.ExtractFilePath(Target), "") == 0) Target = mUtils.Unit.AssertDir(Elrevia.Vcl.SysUtils.Unit.ExtractFilePath(DialogFiles[i - 1])) + Target;
                    Elrevia.Vcl.Windows.Unit.CopyFile(Target, tPath + (Elrevia.Vcl.SysUtils.Unit.ExtractFileName(Target)), false);
                    Elrevia.Vcl.SysUtils.Unit.DeleteFile(tPath + (Elrevia.Vcl.SysUtils.Unit.ExtractFileName(DialogFiles[i - 1])) + (".baggage"));
                    StreamWriter pf2;
                    pf2 = new StreamWriter(tPath + (Elrevia.Vcl.SysUtils.Unit.ExtractFileName(DialogFiles[i - 1])) + (".baggage"));
                    pf2.WriteLine(Elrevia.Vcl.SysUtils.Unit.ExtractFileName(Target));
                    SupportFiles.Add(Target);
                    pf2.Close();
                };
                tf.WriteLine(Elrevia.Vcl.SysUtils.Unit.ExtractFileName(DialogFiles[i - 1]));
            };
            tf.WriteLine('$');
            // The count is read after the dialog loop, so baggage targets added there are copied
            // and listed too.
            _to = SupportFiles.Count;
            for (i = 1; i <= _to; i++)
            {
                Elrevia.Vcl.Windows.Unit.CopyFile(SupportFiles[i - 1], tPath + (Elrevia.Vcl.SysUtils.Unit.ExtractFileName(SupportFiles[i - 1])), false);
                tf.WriteLine(Elrevia.Vcl.SysUtils.Unit.ExtractFileName(SupportFiles[i - 1]));
            };
            tf.WriteLine('$');
            _to = ScriptLines;
            for (i = 1; i <= _to; i++) tf.WriteLine();
            tf.WriteLine('$');
            tf.WriteLine('$');
            // Same 23 settings in the order InitializeBuildContext reads them; the bool values are
            // written as the .NET text True or False.
            tf.WriteLine(Struct.BuildLayout);
            tf.WriteLine(Struct.CompressProfile);
            tf.WriteLine(Struct.BuildInFolder);
            tf.WriteLine(Struct.BuildCustomFolder);
            tf.WriteLine(Struct.Manufacturer);
            tf.WriteLine(Struct.Name);
            tf.WriteLine(Struct.Code);
            tf.WriteLine(Struct.UpgradeCode);
            tf.WriteLine(Struct.Version);
            tf.WriteLine(Struct.Language);
            tf.WriteLine(Struct.Title);
            tf.WriteLine(Struct.Subject);
            tf.WriteLine(Struct.Author);
            tf.WriteLine(Struct.Comments);
            tf.WriteLine(Struct.Revision);
            tf.WriteLine(Struct.arPublisher);
            tf.WriteLine(Struct.arContact);
            tf.WriteLine(Struct.arHelp);
            tf.WriteLine(Struct.arUpdates);
            tf.WriteLine(Struct.arComments);
            tf.WriteLine(Struct.BuildDebug);
            tf.WriteLine(Struct.OutputFile);
            tf.WriteLine(Struct.AutoIncrement);
            tf.Close();
            DialogFiles.Free();
            SupportFiles.Free();
        }

        /// <summary>
        /// Creates empty dialog and support lists and copies each of the 23 project fields into
        /// Struct.
        /// </summary>
        public static void InitializeProject(TProjectStruct ProjectStruct)
        {
            DialogFiles = new TStringList();
            SupportFiles = new TStringList();
            Struct.BuildDebug = ProjectStruct.BuildDebug;
            Struct.BuildLayout = ProjectStruct.BuildLayout;
            Struct.CompressProfile = ProjectStruct.CompressProfile;
            Struct.BuildInFolder = ProjectStruct.BuildInFolder;
            Struct.BuildCustomFolder = ProjectStruct.BuildCustomFolder;
            Struct.Manufacturer = ProjectStruct.Manufacturer;
            Struct.Name = ProjectStruct.Name;
            Struct.Code = ProjectStruct.Code;
            Struct.UpgradeCode = ProjectStruct.UpgradeCode;
            Struct.Version = ProjectStruct.Version;
            Struct.Language = ProjectStruct.Language;
            Struct.Title = ProjectStruct.Title;
            Struct.Subject = ProjectStruct.Subject;
            Struct.Author = ProjectStruct.Author;
            Struct.Comments = ProjectStruct.Comments;
            Struct.Revision = ProjectStruct.Revision;
            Struct.arPublisher = ProjectStruct.arPublisher;
            Struct.arContact = ProjectStruct.arContact;
            Struct.arHelp = ProjectStruct.arHelp;
            Struct.arUpdates = ProjectStruct.arUpdates;
            Struct.arComments = ProjectStruct.arComments;
            Struct.OutputFile = ProjectStruct.OutputFile;
            Struct.AutoIncrement = ProjectStruct.AutoIncrement;
        }

        public static void SetScriptFile(string ScriptFile)
        {
            Script = ScriptFile;
        }

        public static void ClearProjectDialogs()
        {
            DialogFiles.Clear();
        }

        public static void ClearProjectSupport()
        {
            SupportFiles.Clear();
        }

        /// <summary>
        /// Each dialog brings a companion with .miaf appended; FinalizeProject copies and lists
        /// both and checks each for a .baggage file.
        /// </summary>
        public static void AddProjectDialog(string Dialog)
        {
            DialogFiles.Add(Dialog);
            DialogFiles.Add(Dialog + ".miaf");
        }

        public static void AddProjectSupport(string Support)
        {
            SupportFiles.Add(Support);
        }

        /// <summary>
        /// Counts commands emitted since InitializeScript; only valid until FinalizeScript frees
        /// Types.
        /// </summary>
        public static int GetTotalLines()
        {
            return Types.Count;
        }

        public static void InitializeScript()
        {
            Types = new TStringList();
            References = new TStringList();
            Dereferences = new TStringList();
        }

        /// <summary>
        /// Records one command with a new GUID that links its Types and References entries.
        /// Nonempty Parameters are split by CommaText and follow the GUID in Dereferences. For
        /// example, Copy with a,b adds Copy to Types, the GUID to References, and the GUID, a and b
        /// to Dereferences. Without parameters, Dereferences gets nothing.
        /// </summary>
        public static void EmitAddCommand(string Command, string Parameters)
        {
            int i;
            TStringList lList = null;
            int _to;
            string tRef;
            tRef = mUtils.Unit.CreateGUID();
            Types.Add(Command);
            References.Add(tRef);
            if (Elrevia.Delphi.System.Unit.WStrCmp(Parameters, "") != 0)
            {
                Dereferences.Add(tRef);
                lList = new TStringList();
                lList.CommaText = Parameters;
                _to = lList.Count;
                for (i = 1; i <= _to; i++) Dereferences.Add(lList[i - 1]);
            };
            if (lList != null) lList.Free();
        }

        /// <summary>
        /// Writes five $-ended sections: types, references, dereferences, then two runs of one
        /// blank line per command. InitializeBuildContext reads a file of this shape section by
        /// section into thScriptTypes, thScriptReferences, thGlobal, thScriptComments and
        /// thScriptFetches.
        /// </summary>
        public static void FinalizeScript(string SaveFile)
        {
            int i;
            StreamWriter tf;
            int _to;
            Elrevia.Vcl.SysUtils.Unit.DeleteFile(SaveFile);
            tf = new StreamWriter(SaveFile);
            _to = Types.Count;
            for (i = 1; i <= _to; i++) tf.WriteLine(Types[i - 1]);
            tf.WriteLine('$');
            _to = References.Count;
            for (i = 1; i <= _to; i++) tf.WriteLine(References[i - 1]);
            tf.WriteLine('$');
            _to = Dereferences.Count;
            for (i = 1; i <= _to; i++) tf.WriteLine(Dereferences[i - 1]);
            tf.WriteLine('$');
            _to = Types.Count;
            for (i = 1; i <= _to; i++) tf.WriteLine();
            tf.WriteLine('$');
            _to = Types.Count;
            for (i = 1; i <= _to; i++) tf.WriteLine();
            tf.WriteLine('$');
            tf.Close();
            Types.Free();
            References.Free();
            Dereferences.Free();
        }
        #endregion
        #region internal methods
        /// <summary>
        /// Empty, so the static constructor that calls it does no work.
        /// </summary>
        public static void mautomate() { }
        #endregion
    }
}
