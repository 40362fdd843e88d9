/*
 * Holds the shared static state for two separate jobs, along with the code that reads and writes
 * the line-based project and script files behind them. The th fields serve a build:
 * InitializeBuildContext fills them from a project file and the script file it names, hands them
 * to mscriptexec.SetMakeContext, and FinalizeBuildContext passes them to SetEditContext and frees
 * them. The internal fields serve writing a project: InitializeProject and InitializeScript create
 * the lists, the Add and Clear methods fill them, and FinalizeProject and FinalizeScript write
 * them out and free them, so those calls must come in that order. In both file kinds a line
 * holding only "$" ends a section.
 */
using System;
using mUtils.Units;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mscriptexec.Units;

namespace mautomate.Units
{
    public class mautomate
    {
        static mautomate()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mUtils.Units.mUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscriptexec.Units.mscriptexec).TypeHandle);
        }

        public static string thBuildToFolder;

        public static string thCurrentProjectName;

        /// <summary>
        /// Project settings read by InitializeBuildContext; quataRelProject in alrelor overrides
        /// some of them after that call.
        /// </summary>
        public static TProjectStruct thProjectStruct;

        /// <summary>
        /// thScriptTypes, thScriptReferences, thGlobal, thScriptComments and thScriptFetches
        /// receive, in that order, the five "$"-ended sections of the script file.
        /// </summary>
        public static TStringList thScriptTypes;

        public static TStringList thScriptReferences;

        public static TStringList thScriptComments;

        public static TStringList thScriptFetches;

        public static TStringList thProhibitedScriptFetches;

        public static TStringList thDialogFiles;

        public static TStringList thSupportFiles;

        public static TStringList thMergeFiles;

        public static TStringList thGlobal;

        /// <summary>
        /// List of global string lists; InitializeBuildContext starts it with thGlobal as its only
        /// item and then replaces both with the lists SetMakeContext returns.
        /// </summary>
        public static TList thGlobalLists;

        /// <summary>
        /// Types, References and Dereferences collect script commands between InitializeScript and
        /// FinalizeScript; Types and References gain one line per command and stay index-aligned.
        /// </summary>
        internal static TStringList Types;

        internal static TStringList References;

        internal static TStringList Dereferences;

        /// <summary>
        /// Settings copied in by InitializeProject and written out by FinalizeProject.
        /// </summary>
        internal static TProjectStruct Struct;

        /// <summary>
        /// DialogFiles, SupportFiles and MergeFiles exist from InitializeProject until
        /// FinalizeProject frees them; the Clear and Add methods require them to exist.
        /// </summary>
        internal static TStringList DialogFiles;

        internal static TStringList SupportFiles;

        internal static TStringList MergeFiles;

        /// <summary>
        /// Path of the script file that FinalizeProject copies as name.mia and names on the
        /// project's first line.
        /// </summary>
        internal static string Script;

        /// <summary>
        /// Reads the project file and then its script file into the th fields. The project file
        /// begins with the script file's name. Then come "$"-ended sections of dialog files,
        /// support files and two sections that are read and discarded. After them comes one line
        /// per setting, in the same order FinalizeProject writes.
        /// </summary>
        public static void InitializeBuildContext(string Project, string Conditionals)
        {
            thScriptTypes = new TStringList();
            thScriptReferences = new TStringList();
            thScriptComments = new TStringList();
            thScriptFetches = new TStringList();
            thProhibitedScriptFetches = new TStringList();
            thDialogFiles = new TStringList();
            thSupportFiles = new TStringList();
            thMergeFiles = new TStringList();
            thGlobal = new TStringList();
            thGlobalLists = new TList();
            thGlobalLists.Add(thGlobal);
            thCurrentProjectName = Project;
            System.IO.StreamReader streamReader = new System.IO.StreamReader(thCurrentProjectName);
            string value;
            // The first line names the script file, which is opened only after the project file is
            // closed.
            string text = streamReader.ReadLine();
            for (value = streamReader.ReadLine(); value != null && Elrevia.Delphi.Units.System.WStrCmp(value, "$") != 0; value = streamReader.ReadLine())
            {
                thDialogFiles.Add(value);
            }

            for (value = streamReader.ReadLine(); value != null && Elrevia.Delphi.Units.System.WStrCmp(value, "$") != 0; value = streamReader.ReadLine())
            {
                thSupportFiles.Add(value);
            }

            // These two sections are skipped; FinalizeProject writes the first as ScriptLines
            // blank lines and leaves the second empty.
            for (value = streamReader.ReadLine(); value != null && Elrevia.Delphi.Units.System.WStrCmp(value, "$") != 0; value = streamReader.ReadLine())
            {
            }

            for (value = streamReader.ReadLine(); value != null && Elrevia.Delphi.Units.System.WStrCmp(value, "$") != 0; value = streamReader.ReadLine())
            {
            }

            // From here each setting takes exactly one line, so a missing or extra line shifts
            // every later field. Booleans are parsed with StrToBool from the text FinalizeProject
            // writes with WriteLine.
            thProjectStruct.BuildLayout = SysUtils.StrToInt(streamReader.ReadLine());
            thProjectStruct.CompressProfile = streamReader.ReadLine();
            thProjectStruct.BuildInFolder = mscriptexec.Units.mscriptexec.StrToBool(streamReader.ReadLine());
            thProjectStruct.BuildCustomFolder = streamReader.ReadLine();
            thProjectStruct.Manufacturer = streamReader.ReadLine();
            thProjectStruct.Name = streamReader.ReadLine();
            thProjectStruct.Code = streamReader.ReadLine();
            thProjectStruct.UpgradeCode = streamReader.ReadLine();
            thProjectStruct.Version = streamReader.ReadLine();
            thProjectStruct.Language = streamReader.ReadLine();
            thProjectStruct.Title = streamReader.ReadLine();
            thProjectStruct.Subject = streamReader.ReadLine();
            thProjectStruct.Author = streamReader.ReadLine();
            thProjectStruct.Comments = streamReader.ReadLine();
            thProjectStruct.Revision = streamReader.ReadLine();
            thProjectStruct.arPublisher = streamReader.ReadLine();
            thProjectStruct.arContact = streamReader.ReadLine();
            thProjectStruct.arHelp = streamReader.ReadLine();
            thProjectStruct.arUpdates = streamReader.ReadLine();
            thProjectStruct.arComments = streamReader.ReadLine();
            thProjectStruct.BuildDebug = mscriptexec.Units.mscriptexec.StrToBool(streamReader.ReadLine());
            thProjectStruct.OutputFile = streamReader.ReadLine();
            thProjectStruct.AutoIncrement = mscriptexec.Units.mscriptexec.StrToBool(streamReader.ReadLine());
            // The signing block, the conditionals line and the merge section are read only if the
            // file still has data. A file that ends after AutoIncrement loads with signing off,
            // empty signing fields, empty conditionals and no merge files.
            if (streamReader.Peek() != -1)
            {
                thProjectStruct.aSign = mscriptexec.Units.mscriptexec.StrToBool(streamReader.ReadLine());
                thProjectStruct.aCertificate = streamReader.ReadLine();
                thProjectStruct.aKey = streamReader.ReadLine();
                thProjectStruct.aTimeStamp = streamReader.ReadLine();
                thProjectStruct.aInfo = streamReader.ReadLine();
            }
            else
            {
                thProjectStruct.aSign = false;
                thProjectStruct.aCertificate = "";
                thProjectStruct.aKey = "";
                thProjectStruct.aTimeStamp = "";
                thProjectStruct.aInfo = "";
            }

            if (streamReader.Peek() != -1)
            {
                thProjectStruct.Conditionals = streamReader.ReadLine();
            }
            else
            {
                thProjectStruct.Conditionals = "";
            }

            if (streamReader.Peek() != -1)
            {
                for (value = streamReader.ReadLine(); value != null && Elrevia.Delphi.Units.System.WStrCmp(value, "$") != 0; value = streamReader.ReadLine())
                {
                    thMergeFiles.Add(value);
                }
            }
            else
            {
                thMergeFiles.Clear();
            }

            streamReader.Close();
            // A script name with no directory part is taken as relative to the project file's
            // folder.
            if (Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Vcl.Units.SysUtils.ExtractFilePath(text), "") == 0)
            {
                text = mUtils.Units.mUtils.AssertDir(Elrevia.Vcl.Units.SysUtils.ExtractFilePath(thCurrentProjectName)) + text;
            }

            // Each script section loop starts with value reset to an empty string so the previous
            // "$" does not end it at once; a loop stops at "$" or end of file, and the "$" itself
            // is not stored.
            value = "";
            streamReader = new System.IO.StreamReader(text);
            while (streamReader.Peek() != -1 && Elrevia.Delphi.Units.System.WStrCmp(value, "$") != 0)
            {
                value = streamReader.ReadLine();
                if (Elrevia.Delphi.Units.System.WStrCmp(value, "$") != 0)
                {
                    thScriptTypes.Add(value);
                }
            }

            value = "";
            while (streamReader.Peek() != -1 && Elrevia.Delphi.Units.System.WStrCmp(value, "$") != 0)
            {
                value = streamReader.ReadLine();
                if (Elrevia.Delphi.Units.System.WStrCmp(value, "$") != 0)
                {
                    thScriptReferences.Add(value);
                }
            }

            // This loop breaks on "$" instead of testing before Add, with the same effect: lines
            // go into thGlobal, the first item of thGlobalLists.
            value = "";
            while (streamReader.Peek() != -1 && Elrevia.Delphi.Units.System.WStrCmp(value, "$") != 0)
            {
                value = streamReader.ReadLine();
                if (Elrevia.Delphi.Units.System.WStrCmp(value, "$") == 0)
                {
                    break;
                }

                thGlobal.Add(value);
            }

            value = "";
            while (streamReader.Peek() != -1 && Elrevia.Delphi.Units.System.WStrCmp(value, "$") != 0)
            {
                value = streamReader.ReadLine();
                if (Elrevia.Delphi.Units.System.WStrCmp(value, "$") != 0)
                {
                    thScriptComments.Add(value);
                }
            }

            value = "";
            while (streamReader.Peek() != -1 && Elrevia.Delphi.Units.System.WStrCmp(value, "$") != 0)
            {
                value = streamReader.ReadLine();
                if (Elrevia.Delphi.Units.System.WStrCmp(value, "$") != 0)
                {
                    thScriptFetches.Add(value);
                }
            }

            streamReader.Close();
            // A non-empty Conditionals argument is put in front of the project's own list, joined
            // by a comma: argument "DEBUG" and project value "X,Y" give "DEBUG,X,Y". With an empty
            // project value the argument is used alone.
            if (Elrevia.Delphi.Units.System.WStrCmp(Conditionals, "") != 0)
            {
                if (Elrevia.Delphi.Units.System.WStrCmp(thProjectStruct.Conditionals, "") == 0)
                {
                    thProjectStruct.Conditionals = Conditionals;
                }
                else
                {
                    thProjectStruct.Conditionals = Conditionals + "," + thProjectStruct.Conditionals;
                }
            }

            // SetMakeContext returns a new list of lists through lists. The old thGlobalLists and
            // thGlobal are freed and replaced by that list and its first item, cast to
            // TStringList.
            TList lists = null;
            mscriptexec.Units.mscriptexec.SetMakeContext(thGlobalLists, thScriptTypes, thScriptReferences, thScriptComments, thProjectStruct.Conditionals, ref lists, ref value, thProjectStruct.BuildLayout);
            thGlobalLists.Free();
            thGlobalLists = lists;
            thGlobal.Free();
            thGlobal = (lists[0] as TStringList);
        }

        /// <summary>
        /// Must follow InitializeBuildContext: it hands the global lists and script types to
        /// SetEditContext and then frees the th lists.
        /// </summary>
        public static void FinalizeBuildContext()
        {
            mscriptexec.Units.mscriptexec.SetEditContext(thGlobalLists, thScriptTypes);
            thScriptTypes.Free();
            thScriptReferences.Free();
            thScriptComments.Free();
            thScriptFetches.Free();
            thProhibitedScriptFetches.Free();
            thDialogFiles.Free();
            thSupportFiles.Free();
            thMergeFiles.Free();
            thGlobal.Free();
            thGlobalLists.Free();
        }

        /// <summary>
        /// Writes the project file in the layout InitializeBuildContext reads, copying each listed
        /// file into SaveFile's folder. The script name is written without a folder, which
        /// InitializeBuildContext resolves against the project file's folder. It needs
        /// InitializeProject and SetScriptFile first and frees the three file lists at the end.
        /// </summary>
        public static void FinalizeProject(string SaveFile, int ScriptLines)
        {
            string text = mUtils.Units.mUtils.AssertDir(Elrevia.Vcl.Units.SysUtils.ExtractFilePath(SaveFile));
            Elrevia.Vcl.Units.SysUtils.DeleteFile(SaveFile);
            System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(SaveFile);
            // The script is copied under its own name with the .mia extension, and that name
            // becomes the first line.
            Elrevia.Vcl.Units.Windows.CopyFile(Script, text + mUtils.Units.mUtils.ExtractFileNameOnly(Script) + ".mia", LongBool.MinValue);
            streamWriter.WriteLine(mUtils.Units.mUtils.ExtractFileNameOnly(Script) + ".mia");
            // AddProjectDialog adds two entries per dialog, the file and its .miaf file, so this
            // loop copies and lists both; a .baggage companion is checked for either entry.
            int count = DialogFiles.Count;
            for (int index = 1; index <= count; index++)
            {
                string fileName = System.IO.Path.GetFileName(DialogFiles[index - 1]);
                Elrevia.Vcl.Units.Windows.CopyFile(DialogFiles[index - 1], text + fileName, LongBool.MinValue);
                // A ".baggage" companion names one extra file. That file is copied, its path is
                // appended to SupportFiles so the later loop lists it too, and a companion beside
                // the copied dialog is written to hold only the bare file name.
                if (System.IO.File.Exists(DialogFiles[index - 1] + ".baggage"))
                {
                    System.IO.StreamReader streamReader = new System.IO.StreamReader(DialogFiles[index - 1] + ".baggage");
                    string path = streamReader.ReadLine();
                    streamReader.Close();
                    if (Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Vcl.Units.SysUtils.ExtractFilePath(path), "") == 0)
                    {
                        path = mUtils.Units.mUtils.AssertDir(Elrevia.Vcl.Units.SysUtils.ExtractFilePath(DialogFiles[index - 1])) + path;
                    }

                    Elrevia.Vcl.Units.Windows.CopyFile(path, text + System.IO.Path.GetFileName(path), LongBool.MinValue);
                    SysUtils.DeleteFile(text + fileName + ".baggage");
                    System.IO.StreamWriter streamWriter2 = new System.IO.StreamWriter(text + fileName + ".baggage");
                    streamWriter2.WriteLine(System.IO.Path.GetFileName(path));
                    SupportFiles.Add(path);
                    streamWriter2.Close();
                }

                streamWriter.WriteLine(System.IO.Path.GetFileName(DialogFiles[index - 1]));
            }

            streamWriter.WriteLine('$');
            int count2 = SupportFiles.Count;
            for (int index = 1; index <= count2; index++)
            {
                Elrevia.Vcl.Units.Windows.CopyFile(SupportFiles[index - 1], text + System.IO.Path.GetFileName(SupportFiles[index - 1]), LongBool.MinValue);
                streamWriter.WriteLine(System.IO.Path.GetFileName(SupportFiles[index - 1]));
            }

            streamWriter.WriteLine('$');
            // ScriptLines blank lines fill the third section, which InitializeBuildContext skips;
            // an empty fourth section follows.
            for (int line = 1; line <= ScriptLines; line++)
            {
                streamWriter.WriteLine();
            }

            streamWriter.WriteLine('$');
            streamWriter.WriteLine('$');
            // Settings follow one per line, in the order InitializeBuildContext reads them;
            // WriteLine writes booleans as True or False.
            streamWriter.WriteLine(Struct.BuildLayout);
            streamWriter.WriteLine(Struct.CompressProfile);
            streamWriter.WriteLine(Struct.BuildInFolder);
            streamWriter.WriteLine(Struct.BuildCustomFolder);
            streamWriter.WriteLine(Struct.Manufacturer);
            streamWriter.WriteLine(Struct.Name);
            streamWriter.WriteLine(Struct.Code);
            streamWriter.WriteLine(Struct.UpgradeCode);
            streamWriter.WriteLine(Struct.Version);
            streamWriter.WriteLine(Struct.Language);
            streamWriter.WriteLine(Struct.Title);
            streamWriter.WriteLine(Struct.Subject);
            streamWriter.WriteLine(Struct.Author);
            streamWriter.WriteLine(Struct.Comments);
            streamWriter.WriteLine(Struct.Revision);
            streamWriter.WriteLine(Struct.arPublisher);
            streamWriter.WriteLine(Struct.arContact);
            streamWriter.WriteLine(Struct.arHelp);
            streamWriter.WriteLine(Struct.arUpdates);
            streamWriter.WriteLine(Struct.arComments);
            streamWriter.WriteLine(Struct.BuildDebug);
            streamWriter.WriteLine(Struct.OutputFile);
            streamWriter.WriteLine(Struct.AutoIncrement);
            streamWriter.WriteLine(Struct.aSign);
            streamWriter.WriteLine(Struct.aCertificate);
            streamWriter.WriteLine(Struct.aKey);
            streamWriter.WriteLine(Struct.aTimeStamp);
            streamWriter.WriteLine(Struct.aInfo);
            // Conditionals is the last single line; the merge files, also copied into the output
            // folder, follow as the final "$"-ended section.
            streamWriter.WriteLine(Struct.Conditionals);
            int count5 = MergeFiles.Count;
            for (int index = 1; index <= count5; index++)
            {
                string fileName = System.IO.Path.GetFileName(MergeFiles[index - 1]);
                Elrevia.Vcl.Units.Windows.CopyFile(MergeFiles[index - 1], text + fileName, LongBool.MinValue);
                streamWriter.WriteLine(System.IO.Path.GetFileName(MergeFiles[index - 1]));
            }

            streamWriter.WriteLine('$');
            streamWriter.Close();
            DialogFiles.Free();
            SupportFiles.Free();
            MergeFiles.Free();
        }

        /// <summary>
        /// Recreates the three file lists and copies the settings into Struct; it must come before
        /// the Add, Clear and FinalizeProject calls, which use those lists.
        /// </summary>
        public static void InitializeProject(TProjectStruct ProjectStruct)
        {
            DialogFiles = new TStringList();
            SupportFiles = new TStringList();
            MergeFiles = new TStringList();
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
            Struct.aSign = ProjectStruct.aSign;
            Struct.aCertificate = ProjectStruct.aCertificate;
            Struct.aKey = ProjectStruct.aKey;
            Struct.aTimeStamp = ProjectStruct.aTimeStamp;
            Struct.aInfo = ProjectStruct.aInfo;
            Struct.Conditionals = ProjectStruct.Conditionals;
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

        public static void ClearProjectMerge()
        {
            MergeFiles.Clear();
        }

        /// <summary>
        /// Each dialog adds two entries, the path itself and the path with .miaf appended: "a.dlg"
        /// adds "a.dlg" and "a.dlg.miaf".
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

        public static void AddProjectMerge(string Merge)
        {
            MergeFiles.Add(Merge);
        }

        /// <summary>
        /// Returns the number of commands added since InitializeScript, since Types gains one line
        /// per command.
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
        /// Adds the command to Types and a new GUID to References, one line each, so line n of both
        /// belongs to the nth command. Non-empty Parameters are split by CommaText and written to
        /// Dereferences after the same GUID. Command "Copy" with "a,b" adds "Copy" to Types, G to
        /// References, and G, "a", "b" to Dereferences. Empty Parameters add nothing to
        /// Dereferences.
        /// </summary>
        public static void EmitAddCommand(string Command, string Parameters)
        {
            TStringList tStringList;
            string text = mUtils.Units.mUtils.CreateGUID();
            Types.Add(Command);
            References.Add(text);
            if (Elrevia.Delphi.Units.System.WStrCmp(Parameters, "") != 0)
            {
                Dereferences.Add(text);
                tStringList = new TStringList();
                tStringList.CommaText = Parameters;
                int count = tStringList.Count;
                for (int index = 1; index <= count; index++)
                {
                    Dereferences.Add(tStringList[index - 1]);
                }

                tStringList.Free();
            }
        }

        /// <summary>
        /// Writes the script in five "$"-ended sections: Types, References, Dereferences and two
        /// sections of one blank line per command. InitializeBuildContext reads a script's sections
        /// in the same order into thScriptTypes, thScriptReferences, thGlobal, thScriptComments and
        /// thScriptFetches. The command lists are freed at the end, so InitializeScript is needed
        /// before the next script.
        /// </summary>
        public static void FinalizeScript(string SaveFile)
        {
            Elrevia.Vcl.Units.SysUtils.DeleteFile(SaveFile);
            System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(SaveFile);
            int count = Types.Count;
            for (int index = 1; index <= count; index++)
            {
                streamWriter.WriteLine(Types[index - 1]);
            }

            streamWriter.WriteLine('$');
            count = References.Count;
            for (int index = 1; index <= count; index++)
            {
                streamWriter.WriteLine(References[index - 1]);
            }

            streamWriter.WriteLine('$');
            count = Dereferences.Count;
            for (int index = 1; index <= count; index++)
            {
                streamWriter.WriteLine(Dereferences[index - 1]);
            }

            streamWriter.WriteLine('$');
            int count2 = Types.Count;
            for (int line = 1; line <= count2; line++)
            {
                streamWriter.WriteLine();
            }

            streamWriter.WriteLine('$');
            int count3 = Types.Count;
            for (int line = 1; line <= count3; line++)
            {
                streamWriter.WriteLine();
            }

            streamWriter.WriteLine('$');
            streamWriter.Close();
            Types.Free();
            References.Free();
            Dereferences.Free();
        }
    }
}
