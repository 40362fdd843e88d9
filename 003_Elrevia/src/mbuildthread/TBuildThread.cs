/*
 * Builds an installer package on a background thread. It clears the output folder, compiles a
 * Windows Installer database, merges modules into it, and writes a stub executable followed by a
 * text trailer of build data. It then compresses the runtime files and, for BuildForm 1 or 2
 * outside debug builds, packs everything into a self-extracting executable, with optional code
 * signing at the end. Each stage sets UpdateString, posts it to the main thread through
 * Synchronize(DisplayUpdate), then checks Cancelled and throws to abort. Any exception is reported
 * through the same path, and Finished is set on both outcomes.
 */
using System;
using System.Text;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Elrevia.Delphi.Units;
using ZalnoZa.Units;
using DelphiSystem = Elrevia.Delphi.Units.System;

namespace mbuildthread
{
	using static mbuildthread.Units.mbuildthread;
	using static mautomate.Units.mautomate;
	using static mbuild.Units.mbuild;

	[TUnitName("mbuildthread")]
	public class TBuildThread : TThread
	{
		/// <summary>
		/// BuildStub catches Exception itself, so Finished is set here whether the build succeeded,
		/// failed or was cancelled.
		/// </summary>
		protected internal override void Execute()
		{
			BuildStub();
			mbuildthread.Units.mbuildthread.Finished = true;
		}

		/// <summary>
		/// Copies Source's strings in order and adds no separator; BuildStub adds the "$" section
		/// markers itself.
		/// </summary>
		private static void AppendLines(TStringList Target, TStrings Source)
		{
			for (int i = 0; i < Source.Count; i++)
				Target.Add(Source.get_Strings(i));
		}

		/// <summary>
		/// Reads the whole source file into one buffer sized to the file and writes it at the
		/// target's current position. Repeated calls therefore concatenate files, which is how the
		/// stub trailer and the translated mia.dll are assembled.
		/// </summary>
		private static void AppendFile(TFileStream Target, string FileName)
		{
			TFileStream source = new TFileStream(FileName, (ushort)32);
			byte[] buffer = new byte[(int) source.Size];
			source.Read(ref buffer, 0, (int) source.Size);
			Target.Write(buffer, 0, (int) source.Size);
			source.Free();
		}

		/// <summary>
		/// Quotes one argument by the Windows command-line rules. A run of backslashes is doubled
		/// plus one when a quote follows, so the quote stays escaped. A run before any other
		/// character is copied unchanged. A trailing run is doubled because the closing quote
		/// follows it. Examples: C:\dir\ becomes "C:\dir\\", a"b becomes "a\"b", and null or empty
		/// becomes "".
		/// </summary>
		private static string QuoteArg(string Value)
		{
			StringBuilder quoted = new StringBuilder("\"");
			int slashes = 0;
			if (Value != null)
			{
				foreach (char c in Value)
				{
					if (c == '\\')
					{
						slashes++;
						continue;
					}
					if (c == '"')
						quoted.Append('\\', slashes * 2 + 1);
					else
						quoted.Append('\\', slashes);
					slashes = 0;
					quoted.Append(c);
				}
			}
			quoted.Append('\\', slashes * 2);
			quoted.Append('"');
			return quoted.ToString();
		}

		/// <summary>
		/// Runs every build stage in sequence inside one try block. A failure or cancel at any
		/// stage skips all later stages, and Success stays unset.
		/// </summary>
		protected internal void BuildStub()
		{
			TStringList files, folders, plugInFiles;
			TFileStream source, target;
			TList scriptLists = null;
			string makeContext = null;
			string fileName;
			Text textFile = default;
			_WIN32_FIND_DATA findData;
			int findHandle;
			int exitCode;
			StringBuilder shortPath;
			try
			{
				// Paths below are built by plain concatenation, so thBuildToFolder is expected to
				// end with a backslash. The folder is wiped and then recreated, so it exists and
				// is empty.
				mUtils.Units.mUtils.WipeFolder(thBuildToFolder, true);
				SysUtils.ForceDirectories(thBuildToFolder);
				UpdateString = "Cleared output folder " + thBuildToFolder;
				Synchronize(new TThreadMethod(DisplayUpdate));
				// Throwing here routes a cancel into the catch block, which reports "Error during
				// build: Aborted by user".
				if (Cancelled)
					throw new Exception("Aborted by user");
				plugInFiles = new TStringList();
				// Only script types listed in PlugAct need a plug-in. Its executable is copied
				// into PROJDIR, and its original path is kept so it is packed into the runtime
				// archive later.
				for (int d = 0; d < thScriptTypes.Count; d++)
				{
					string scriptType = thScriptTypes.get_Strings(d);
					if (mscriptexec.Units.mscriptexec.PlugAct.IndexOf(scriptType) != -1)
					{
						string plugInFile = mUtils.Units.mUtils.AssertDir(SysUtils.ExtractFilePath(mplugins.Units.mplugins.PlugIns.GetPlugInPathFromName(scriptType))) + mplugins.Units.mplugins.PlugIns.GetPlugInExecFromName(scriptType);
						Windows.CopyFile(plugInFile, mUtils.Units.mUtils.PROJDIR + mplugins.Units.mplugins.PlugIns.GetPlugInExecFromName(scriptType), false);
						plugInFiles.Add(plugInFile);
					}
				}
				// Output name precedence is OutputFile, then the project name, then "untitled".
				// For example, OutputFile "MyApp" gives thBuildToFolder + "MyApp.msi".
				if (DelphiSystem.WStrCmp(thProjectStruct.OutputFile, "") == 0)
				{
					if (DelphiSystem.WStrCmp(thCurrentProjectName, "") == 0)
						fileName = "untitled.msi";
					else
						fileName = mUtils.Units.mUtils.ExtractFileNameOnly(thCurrentProjectName) + ".msi";
				}
				else
					fileName = thProjectStruct.OutputFile + ".msi";
				fileName = thBuildToFolder + fileName;
				// SetupMSI is recorded only after compilation. The Error and ActionText tables are
				// then dropped, and null file-table versions are removed from the finished
				// database.
				mscriptexec.Units.mscriptexec.CompileMSI(fileName, this, BuildForm == 2, thGlobalLists, thScriptTypes, thScriptReferences, thScriptComments, thProjectStruct.Conditionals, thProjectStruct.BuildLayout);
				SetupMSI = fileName;
				uDlgAPIIntfOp.Units.uDlgAPIIntfOp.DropMSITable(fileName, "Error");
				uDlgAPIIntfOp.Units.uDlgAPIIntfOp.DropMSITable(fileName, "ActionText");
				uMIASysInfo.Units.uMIASysInfo.RemoveNullFileTableVersions(fileName);
				UpdateString = "Created Windows Installer database";
				Synchronize(new TThreadMethod(DisplayUpdate));
				if (Cancelled)
					throw new Exception("Aborted by user");
				// Each merge module lands in data\MERGEMOD\ when BuildLayout is 2, otherwise in
				// data\. The first module that fails to merge aborts the build with that module's
				// name.
				for (int d = 0; d < thMergeFiles.Count; d++)
				{
					string mergeModule = thMergeFiles.get_Strings(d);
					if (thProjectStruct.BuildLayout == 2)
						fileName = mUtils.Units.mUtils.AssertDir(SysUtils.ExtractFilePath(SetupMSI)) + "data\\MERGEMOD\\";
					else
						fileName = mUtils.Units.mUtils.AssertDir(SysUtils.ExtractFilePath(SetupMSI)) + "data\\";
					if (!umergemod.Units.umergemod.MergeMSMWithMSI(SetupMSI, mUtils.Units.mUtils.PROJDIR + mergeModule, "", fileName, "FEATURE_ID", ""))
						throw new Exception("Unable to merge Windows Installer database with module " + mUtils.Units.mUtils.ExtractFileNameOnly(mergeModule));
					UpdateString = "Merged Windows Installer database with module " + mUtils.Units.mUtils.ExtractFileNameOnly(mergeModule);
					Synchronize(new TThreadMethod(DisplayUpdate));
					if (Cancelled)
						throw new Exception("Aborted by user");
				}
				// The stub is miastub.exe from the interop folder beside the running program. Its
				// bytes are copied into the new setup executable, whose name follows the same
				// precedence as the .msi.
				source = new TFileStream(mUtils.Units.mUtils.AssertDir(SysUtils.ExtractFilePath(DelphiSystem.ParamStr(0))) + "interop\\miastub.exe", (ushort)32);
				if (DelphiSystem.WStrCmp(thProjectStruct.OutputFile, "") == 0)
				{
					if (DelphiSystem.WStrCmp(thCurrentProjectName, "") == 0)
						fileName = "untitled.exe";
					else
						fileName = mUtils.Units.mUtils.ExtractFileNameOnly(thCurrentProjectName) + ".exe";
				}
				else
					fileName = thProjectStruct.OutputFile + ".exe";
				fileName = thBuildToFolder + fileName;
				SetupEXE = fileName;
				target = new TFileStream(fileName, (unchecked((ushort)65535)));
				byte[] buffer = new byte[(int) source.Size];
				source.Read(ref buffer, 0, (int) source.Size);
				target.Write(buffer, 0, (int) source.Size);
				source.Free();
				// Fills scriptLists and makeContext; the loop that copies the script lists relies
				// on scriptLists being set by this call.
				mscriptexec.Units.mscriptexec.SetMakeContext(thGlobalLists, thScriptTypes, thScriptReferences, thScriptComments, thProjectStruct.Conditionals, ref scriptLists, ref makeContext, thProjectStruct.BuildLayout);
				// Builds the trailer appended after the stub. Sections come in a fixed order, and
				// list sections end with a lone "$" line. Single values such as Code, Name, the
				// publisher fields, BuildLayout and Revision sit at fixed positions between the
				// sections, so adding or reordering entries changes this layout.
				files = new TStringList();
				AppendLines(files, thScriptTypes);
				files.Add("$");
				AppendLines(files, thScriptReferences);
				files.Add("$");
				for (int d = 0; d < scriptLists.Count; d++)
					AppendLines(files, scriptLists[d] as TStringList);
				files.Add("$");
				AppendLines(files, thScriptComments);
				files.Add("$");
				mscriptexec.Units.mscriptexec.SetEditContext(scriptLists, thScriptTypes);
				files.Add(thProjectStruct.Code);
				files.Add(thProjectStruct.Name);
				AppendLines(files, mscriptexec.Units.mscriptexec.PlugAct);
				files.Add("$");
				files.Add(thProjectStruct.arPublisher);
				files.Add(thProjectStruct.arContact);
				files.Add(thProjectStruct.arHelp);
				files.Add(thProjectStruct.arUpdates);
				files.Add(thProjectStruct.arComments);
				AppendLines(files, thScriptFetches);
				files.Add("$");
				files.Add(Convert.ToString(thProjectStruct.BuildLayout));
				AppendLines(files, mscriptexec.Units.mscriptexec.ComponentSpaces);
				files.Add("$");
				files.Add(thProjectStruct.Revision);
				AppendLines(files, mscriptexec.Units.mscriptexec.NewSourceListSource);
				files.Add("$");
				// The list is saved to temp.lst, appended after the stub bytes, and then deleted.
				// target stays open until the append, so the executable is exactly stub followed
				// by list text.
				files.SaveToFile(mUtils.Units.mUtils.EXEDIR + "temp.lst");
				AppendFile(target, mUtils.Units.mUtils.EXEDIR + "temp.lst");
				files.Free();
				target.Free();
				Windows.DeleteFile(mUtils.Units.mUtils.EXEDIR + "temp.lst");
				UpdateString = "Built installation executable";
				Synchronize(new TThreadMethod(DisplayUpdate));
				if (Cancelled)
					throw new Exception("Aborted by user");
				string setupFolder = mUtils.Units.mUtils.AssertDir(SysUtils.ExtractFilePath(SetupEXE));
				// mia.dll is copied next to the setup executable. When a translation file exists
				// for the project language (e.g. Language "de" gives trans\translations.de), the
				// dll and the translation are concatenated into mia.dll.inj, which then replaces
				// mia.dll.
				Windows.CopyFile(mUtils.Units.mUtils.AssertDir(SysUtils.ExtractFilePath(DelphiSystem.ParamStr(0))) + "interop\\mia.dll", setupFolder + "mia.dll", false);
				string translationFile = mUtils.Units.mUtils.EXEDIR + "trans\\translations." + thProjectStruct.Language;
				if (SysUtils.FileExists(translationFile))
				{
					target = new TFileStream(setupFolder + "mia.dll.inj", (unchecked((ushort)65535)));
					AppendFile(target, setupFolder + "mia.dll");
					AppendFile(target, translationFile);
					target.Free();
					Windows.DeleteFile(setupFolder + "mia.dll");
					SysUtils.RenameFile(setupFolder + "mia.dll.inj", setupFolder + "mia.dll");
				}
				// This status is posted even when no translation file was found.
				UpdateString = "Injected setup language";
				Synchronize(new TThreadMethod(DisplayUpdate));
				if (Cancelled)
					throw new Exception("Aborted by user");
				// Gathers the runtime archive inputs: dialog files, support files and plug-in
				// executables. setup.bmp, matched case-insensitively, is not archived but copied
				// straight into the output folder.
				Codex.LoadPlugIns();
				files = new TStringList();
				for (int d = 0; d < thDialogFiles.Count; d++)
					files.Add(mUtils.Units.mUtils.PROJDIR + thDialogFiles.get_Strings(d));
				for (int d = 0; d < thSupportFiles.Count; d++)
				{
					string supportFile = thSupportFiles.get_Strings(d);
					string lowerName = DelphiSystem.WStrCmp(supportFile, null) != 0 ? supportFile.ToLower() : "";
					if (DelphiSystem.WStrCmp(lowerName, "setup.bmp") != 0)
						files.Add(mUtils.Units.mUtils.PROJDIR + supportFile);
					else
						Windows.CopyFile(mUtils.Units.mUtils.PROJDIR + "setup.bmp", thBuildToFolder + "setup.bmp", false);
				}
				for (int d = 0; d < plugInFiles.Count; d++)
					files.Add(plugInFiles.get_Strings(d));
				plugInFiles.Free();
				// If no inputs were collected, an empty mia.tmp is created so the archive call
				// still gets one file; it is deleted right after.
				if (files.Count == 0)
				{
					DelphiSystem.AssignFile(ref textFile, mUtils.Units.mUtils.PROJDIR + "mia.tmp");
					DelphiSystem.Rewrite(textFile);
					DelphiSystem.CloseFile(textFile);
					files.Add(mUtils.Units.mUtils.PROJDIR + "mia.tmp");
				}
				Codex.CreateMergedArchive(thBuildToFolder + "runtime.7zip", "", files.CommaText, thProjectStruct.CompressProfile);
				Windows.DeleteFile(mUtils.Units.mUtils.PROJDIR + "mia.tmp");
				files.Free();
				Codex.FreePlugIns();
				// The archive's final name depends on BuildForm. BuildForm 0 gives <setup
				// name>.res. Other forms give mia.res, and debug builds also keep a copy as <setup
				// name>.res.
				if (!SysUtils.FileExists(thBuildToFolder + "runtime.7zip"))
					throw new Exception("Unable to build runtime files");
				if (BuildForm == 0)
					SysUtils.RenameFile(thBuildToFolder + "runtime.7zip", thBuildToFolder + mUtils.Units.mUtils.ExtractFileNameOnly(SetupEXE) + ".res");
				else if (!thProjectStruct.BuildDebug)
					SysUtils.RenameFile(thBuildToFolder + "runtime.7zip", thBuildToFolder + "mia.res");
				else
				{
					SysUtils.RenameFile(thBuildToFolder + "runtime.7zip", thBuildToFolder + "mia.res");
					Windows.CopyFile(thBuildToFolder + "mia.res", thBuildToFolder + mUtils.Units.mUtils.ExtractFileNameOnly(SetupEXE) + ".res", false);
				}
				UpdateString = "Compressed runtime files";
				Synchronize(new TThreadMethod(DisplayUpdate));
				if (Cancelled)
					throw new Exception("Aborted by user");
				// For BuildForm 0 the database also goes into the data folder beside the other
				// output.
				if (BuildForm == 0)
					Windows.CopyFile(SetupMSI, thBuildToFolder + "data\\" + SysUtils.ExtractFileName(SetupMSI), false);
				// Only BuildForm 1 and 2 outside debug builds produce a self-extracting package.
				// The exe and msi are renamed to mia.exe and mia.msi, and EXEFILENAME is updated
				// so the database names the renamed executable.
				if (BuildForm == 1 || BuildForm == 2)
				{
					if (!thProjectStruct.BuildDebug)
					{
						SysUtils.RenameFile(SetupEXE, thBuildToFolder + "mia.exe");
						SysUtils.RenameFile(SetupMSI, thBuildToFolder + "mia.msi");
						uDlgAPIIntfOp.Units.uDlgAPIIntfOp.SetMSIProperty(thBuildToFolder + "mia.msi", "EXEFILENAME", "mia.exe");
						Codex.LoadPlugIns();
						files = new TStringList();
						folders = new TStringList();
						// Lists the top level of the output folder, where the do-while handles the
						// first match before calling FindNextFile. Every file is collected.
						// Subfolders are added whole only for BuildForm 1; BuildForm 2 adds only
						// data\OFFLINE and data\MERGEMOD if present, leaving fetch folders for the
						// web blocks.
						findHandle = Windows.FindFirstFile(thBuildToFolder + "*.*", out findData);
						do
						{
							if (DelphiSystem.WStrCmp(findData.cFileName, ".") != 0 && DelphiSystem.WStrCmp(findData.cFileName, "..") != 0)
							{
								if (SysUtils.DirectoryExists(thBuildToFolder + findData.cFileName))
								{
									if (BuildForm == 1)
										folders.Add(thBuildToFolder + findData.cFileName + "\\*.*");
								}
								else
									files.Add(thBuildToFolder + findData.cFileName);
							}
						}
						while (Windows.FindNextFile(findHandle, out findData));
						Windows.FindClose(findHandle);
						if (BuildForm == 2 && SysUtils.DirectoryExists(thBuildToFolder + "data\\OFFLINE"))
							folders.Add(thBuildToFolder + "data\\OFFLINE\\*.*");
						if (BuildForm == 2 && SysUtils.DirectoryExists(thBuildToFolder + "data\\MERGEMOD"))
							folders.Add(thBuildToFolder + "data\\MERGEMOD\\*.*");
						Codex.CreateMergedArchive(thBuildToFolder + "sfx.7zip", folders.CommaText, files.CommaText, thProjectStruct.CompressProfile);
						folders.Free();
						files.Free();
						// A missing sfx.7zip after archiving is treated as failure.
						if (!SysUtils.FileExists(thBuildToFolder + "sfx.7zip"))
							throw new Exception("Unable to build setup files");
						UpdateString = "Compressed setup files";
						Synchronize(new TThreadMethod(DisplayUpdate));
						if (Cancelled)
							throw new Exception("Aborted by user");
						Codex.FreePlugIns();
						if (BuildForm == 2)
						{
							Codex.LoadPlugIns();
							folders = new TStringList();
							files = new TStringList();
							// The duplicate check ignores case; the folder keeps its spelling on
							// disk, and its spec is data\<fetch>\*.* (a fetch name may end in \).
							// Empty fetch names and prohibited fetches get no block.
							for (int d = 0; d < thScriptFetches.Count; d++)
							{
								string fetch = thScriptFetches.get_Strings(d);
								if (DelphiSystem.WStrCmp(fetch, "") != 0)
								{
									string fetchFolder = mUtils.Units.mUtils.AssertDir(thBuildToFolder + "data\\" + fetch);
									string lowerFolder = DelphiSystem.WStrCmp(fetchFolder, null) != 0 ? fetchFolder.ToLower() : "";
									if (folders.IndexOf(lowerFolder + "*.*") == -1 && thProhibitedScriptFetches.IndexOf(fetch) == -1)
										folders.Add(fetchFolder + "*.*");
								}
							}
							// Each fetch folder becomes its own archive beside the folder. For
							// fetch "pkg1", data\pkg1 is packed into data\pkg1.7zip, with block
							// name "pkg1". The folder is passed by its short path, and the empty
							// files list means only the folder contents are archived.
							for (int d = 0; d < folders.Count; d++)
							{
								string blockFolder = SysUtils.ExtractFilePath(folders.get_Strings(d));
								string blockName = mUtils.Units.mUtils.ExtractFileNameOnly(mUtils.Units.mUtils.DeAssertDir(blockFolder));
								shortPath = new StringBuilder(260);
								Windows.GetShortPathName(mUtils.Units.mUtils.AssertDir(blockFolder), shortPath, 260);
								Codex.CreateMergedArchive(mUtils.Units.mUtils.DeAssertDir(blockFolder) + ".7zip", mUtils.Units.mUtils.AssertDir(shortPath.ToString()) + "*.*", files.CommaText, thProjectStruct.CompressProfile);
								TObjectHelper.Free(shortPath);
								// Lists and plug-ins are released before throwing, because the
								// catch block does not free them.
								if (!SysUtils.FileExists(mUtils.Units.mUtils.DeAssertDir(blockFolder) + ".7zip"))
								{
									files.Free();
									folders.Free();
									Codex.FreePlugIns();
									throw new Exception("Unable to build web media block " + blockName);
								}
								// After a block is archived, its source folder is wiped and
								// removed so only the .7zip remains.
								mUtils.Units.mUtils.WipeFolder(blockFolder, true);
								mUtils.Units.mUtils.WipeFolder(blockFolder, true);
								mUtils.Units.mUtils.WipeFolder(blockFolder, true);
								Windows.RemoveDirectory(blockFolder);
								UpdateString = "Compressed web media block " + blockName;
								Synchronize(new TThreadMethod(DisplayUpdate));
								// A cancel breaks out of the loop instead of throwing, so the
								// lists and plug-ins below are still freed; the check after that
								// then throws.
								if (Cancelled)
									break;
							}
							files.Free();
							folders.Free();
							Codex.FreePlugIns();
							UpdateString = "Finished generating web media blocks";
							Synchronize(new TThreadMethod(DisplayUpdate));
							if (Cancelled)
								throw new Exception("Aborted by user");
						}
						// Writes the 7-Zip SFX configuration block. RunProgram names mia.exe, the
						// renamed setup executable inside the archive.
						DelphiSystem.AssignFile(ref textFile, thBuildToFolder + "sfx.txt");
						DelphiSystem.Rewrite(textFile);
						textFile.WriteWideString(";!@Install@!UTF-8!", 0).WriteLn();
						textFile.WriteWideString("RunProgram=\"mia.exe\"", 0).WriteLn();
						textFile.WriteWideString(";!@InstallEnd@!", 0).WriteLn();
						DelphiSystem.CloseFile(textFile);
						UpdateString = "Prepared SFX data";
						Synchronize(new TThreadMethod(DisplayUpdate));
						if (Cancelled)
							throw new Exception("Aborted by user");
						// SetupEXE still holds the original name, since its file was renamed to
						// mia.exe, so it is recreated here. The order is the SFX module
						// dependent.exe, then sfx.txt, then sfx.7zip, which is the layout a 7-Zip
						// SFX expects.
						source = new TFileStream(mUtils.Units.mUtils.EXEDIR + "dependent.exe", (ushort)32);
						target = new TFileStream(SetupEXE, (unchecked((ushort)65535)));
						target.CopyFrom(source, source.Size);
						source.Free();
						source = new TFileStream(thBuildToFolder + "sfx.txt", (ushort)32);
						target.CopyFrom(source, source.Size);
						source.Free();
						source = new TFileStream(thBuildToFolder + "sfx.7zip", (ushort)32);
						target.CopyFrom(source, source.Size);
						source.Free();
						target.Free();
						UpdateString = "Created SFX file";
						Synchronize(new TThreadMethod(DisplayUpdate));
						if (Cancelled)
							throw new Exception("Aborted by user");
						// Removes every top-level entry except SetupEXE, compared
						// case-insensitively. For BuildForm 2 a directory goes to DeleteFile
						// instead of being wiped, which leaves data and its web media blocks in
						// place.
						if (!thProjectStruct.BuildDebug)
						{
							files = mUtils.Units.mUtils.FindAllFilesEx(thBuildToFolder + "*.*", false, true);
							for (int d = 0; d < files.Count; d++)
							{
								string entry = files.get_Strings(d);
								string lowerEntry = DelphiSystem.WStrCmp(entry, null) != 0 ? entry.ToLower() : "";
								string lowerSetup = DelphiSystem.WStrCmp(SetupEXE, null) != 0 ? SetupEXE.ToLower() : "";
								if (DelphiSystem.WStrCmp(lowerEntry, lowerSetup) != 0)
								{
									if (SysUtils.DirectoryExists(entry) && BuildForm != 2)
									{
										mUtils.Units.mUtils.WipeFolder(entry, true);
										Windows.RemoveDirectory(entry);
									}
									else
										Windows.DeleteFile(entry);
								}
							}
							files.Free();
						}
						UpdateString = "Cleaned up";
						Synchronize(new TThreadMethod(DisplayUpdate));
						if (Cancelled)
							throw new Exception("Aborted by user");
					}
				}
				// Builds signcode arguments with each value quoted by QuoteArg, adding timestamp
				// and info only when set. Example: -spc "a.spc" -v "k" -n "Name"
				// "C:\out\Setup.exe".
				if (thProjectStruct.aSign)
				{
					string arguments = "-spc " + QuoteArg(thProjectStruct.aCertificate) + " ";
					arguments = arguments + "-v " + QuoteArg(thProjectStruct.aKey) + " ";
					if (DelphiSystem.WStrCmp(thProjectStruct.aTimeStamp, "") != 0)
						arguments = arguments + "-t " + QuoteArg(thProjectStruct.aTimeStamp) + " ";
					if (DelphiSystem.WStrCmp(thProjectStruct.aInfo, "") != 0)
						arguments = arguments + "-i " + QuoteArg(thProjectStruct.aInfo) + " ";
					arguments = arguments + "-n " + QuoteArg(thProjectStruct.Name) + " ";
					arguments = arguments + QuoteArg(SetupEXE);
					UpdateString = "Signing installation";
					Synchronize(new TThreadMethod(DisplayUpdate));
					if (Cancelled)
						throw new Exception("Aborted by user");
					// signcode's exit code is not read. chktrust -q on the signed file decides
					// success, and any nonzero code fails the build.
					mUtils.Units.mUtils.LaunchAppAndWait(mUtils.Units.mUtils.EXEDIR + "authenticode\\signcode.exe", arguments, false, true);
					if (Cancelled)
						throw new Exception("Aborted by user");
					exitCode = mUtils.Units.mUtils.LaunchAppAndWait(mUtils.Units.mUtils.EXEDIR + "authenticode\\chktrust.exe", "-q " + QuoteArg(SetupEXE), false, true);
					if (exitCode != 0)
						throw new Exception("Unable to sign package");
				}
				// Success is set only here, after every stage has completed.
				mbuildthread.Units.mbuildthread.Finished = true;
				Success = true;
			}
			catch (Exception error)
			{
				// bem holds the caught exception while the error status is posted and is cleared
				// afterwards. Finished is set so waiters see the build end even on failure.
				DelphiSystem.bem = error;
				UpdateString = "Error during build: " + error.Message;
				Synchronize(new TThreadMethod(DisplayUpdate));
				mbuildthread.Units.mbuildthread.Finished = true;
				DelphiSystem.bem = null;
			}
		}
		public TBuildThread(bool CreateSuspended) : base(CreateSuspended) { }
		/// <summary>
		/// Runs on the main thread through Synchronize and reads the shared UpdateString, so each
		/// caller sets UpdateString before synchronizing.
		/// </summary>
		public void DisplayUpdate()
		{
			Build.Output.Lines.Add(UpdateString);
		}
		/// <summary>
		/// Posts a status synchronously and returns false once Cancelled is set, letting a caller
		/// use it as a progress check that also signals whether to stop.
		/// </summary>
		public bool DisplayUpdateEx(string Status)
		{
			UpdateString = Status;
			Synchronize(new TThreadMethod((DisplayUpdate)));
			bool d = !Cancelled;
			return d;
		}
	}
}
