/*
 * Sets up and tears down the editor's shared state in mui.Units.mui and handles the script list's
 * editing commands. FormCreate allocates fonts, the per-line script lists, the section lists
 * (registered in GlobalLists), the file sets and the Language box; FormDestroy frees them again.
 * ScriptTypes, ScriptReferences, RenderCache, ScriptComments, ScriptFetches and Breakpoints are
 * parallel lists indexed by script line, so every insert or delete must touch all of them at the
 * same index. Copy serialises the selected lines as a marker-headed, tilde-wrapped text block.
 * Paste parses that block back, inserts the rows with fresh GUID references, and restores every
 * list from backups if anything throws.
 */
namespace mui
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using System.ComponentModel;
	using System;

	public partial class TUI : Elrevia.Vcl.TForm
	{
		/// <summary>
		/// Must run before any other handler touches the shared lists, since they are only created
		/// here and FormDestroy frees each one.
		/// </summary>
		public void FormCreate(object Sender)
		{
			int K = 0;
			string S = "";
			string ACategory = "";
			Elrevia.Vcl.TStringList FileNames;
			bool EnglishDefined;
			Elrevia.Vcl.ShellAPI._SHFILEINFO FileInfo;

			mui.Units.mui.fontComment = new Elrevia.Vcl.TFont();
			mui.Units.mui.fontStatement = new Elrevia.Vcl.TFont();
			mui.Units.mui.fontLabel = new Elrevia.Vcl.TFont();
			mui.Units.mui.fontFlowControl = new Elrevia.Vcl.TFont();
			mui.Units.mui.fontDirective = new Elrevia.Vcl.TFont();
			mui.Units.mui.fontPlugIn = new Elrevia.Vcl.TFont();
			mui.Units.mui.fontWindowsInstaller = new Elrevia.Vcl.TFont();
			mui.Units.mui.fontModifySystem = new Elrevia.Vcl.TFont();
			mui.Units.mui.fontLine = new Elrevia.Vcl.TFont();
			mui.Units.mui.RenderCache = new Elrevia.Vcl.TStringList();
			// caches for proper basic block indentation
			mui.Units.mui.IndentHash = new Elrevia.Vcl.TStringList();
			// main intermediate code arrays
			mui.Units.mui.ScriptComments = new Elrevia.Vcl.TStringList();
			// Parallel per-line lists: entry N of each describes script line N.
			mui.Units.mui.ScriptTypes = new Elrevia.Vcl.TStringList();
			mui.Units.mui.ScriptReferences = new Elrevia.Vcl.TStringList();
			mui.Units.mui.ScriptFetches = new Elrevia.Vcl.TStringList();
			mui.Units.mui.ProhibitedScriptFetches = new Elrevia.Vcl.TStringList();
			// registry section intermediate code arrays
			mui.Units.mui.Comments = new Elrevia.Vcl.TStringList();
			mui.Units.mui.DefComponent = new Elrevia.Vcl.TStringList();
			mui.Units.mui.SetComponent = new Elrevia.Vcl.TStringList();
			mui.Units.mui.GetComponent = new Elrevia.Vcl.TStringList();
			mui.Units.mui.SetVariable = new Elrevia.Vcl.TStringList();
			mui.Units.mui.CreateFolder = new Elrevia.Vcl.TStringList();
			mui.Units.mui.xIf = new Elrevia.Vcl.TStringList();
			mui.Units.mui.xMessageBox = new Elrevia.Vcl.TStringList();
			mui.Units.mui.DisplayDialog = new Elrevia.Vcl.TStringList();
			mui.Units.mui.ApplyChanges = new Elrevia.Vcl.TStringList();
			mui.Units.mui.GetFolderLocation = new Elrevia.Vcl.TStringList();
			mui.Units.mui.GetSystemSettings = new Elrevia.Vcl.TStringList();
			mui.Units.mui.ConvertPath = new Elrevia.Vcl.TStringList();
			mui.Units.mui.CheckVersion = new Elrevia.Vcl.TStringList();
			mui.Units.mui.EditIni = new Elrevia.Vcl.TStringList();
			mui.Units.mui.InstallFiles = new Elrevia.Vcl.TStringList();
			mui.Units.mui.DoesExist = new Elrevia.Vcl.TStringList();
			mui.Units.mui.RunProgram = new Elrevia.Vcl.TStringList();
			mui.Units.mui.Short = new Elrevia.Vcl.TStringList();
			mui.Units.mui.PlugIn = new Elrevia.Vcl.TStringList();
			mui.Units.mui.ReadReg = new Elrevia.Vcl.TStringList();
			mui.Units.mui.WriteReg = new Elrevia.Vcl.TStringList();
			mui.Units.mui.DeleteFiles = new Elrevia.Vcl.TStringList();
			mui.Units.mui.LocalFiles = new Elrevia.Vcl.TStringList();
			mui.Units.mui.MediaBlock = new Elrevia.Vcl.TStringList();
			mui.Units.mui.eLabel = new Elrevia.Vcl.TStringList();
			mui.Units.mui.gLabel = new Elrevia.Vcl.TStringList();
			mui.Units.mui.Maths = new Elrevia.Vcl.TStringList();
			mui.Units.mui.ReadText = new Elrevia.Vcl.TStringList();
			mui.Units.mui.WriteText = new Elrevia.Vcl.TStringList();
			mui.Units.mui.GetINI = new Elrevia.Vcl.TStringList();
			mui.Units.mui.Service = new Elrevia.Vcl.TStringList();
			mui.Units.mui.Control = new Elrevia.Vcl.TStringList();
			mui.Units.mui.Driver = new Elrevia.Vcl.TStringList();
			mui.Units.mui.DSN = new Elrevia.Vcl.TStringList();
			mui.Units.mui.DeleteReg = new Elrevia.Vcl.TStringList();
			mui.Units.mui.IsMSI = new Elrevia.Vcl.TStringList();
			mui.Units.mui.Kill = new Elrevia.Vcl.TStringList();
			mui.Units.mui.ExtractPath = new Elrevia.Vcl.TStringList();
			// register all registry sections in this aggregate array for batch processing
			mui.Units.mui.GlobalLists = new Elrevia.Vcl.TList();
			// FormDestroy frees each section list by walking GlobalLists, so a new section list
			// must be added here as well as created above.
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.Comments);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.SetVariable);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.xIf);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.xMessageBox);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.DisplayDialog);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.DefComponent);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.SetComponent);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.GetComponent);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.CreateFolder);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.ApplyChanges);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.ConvertPath);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.GetFolderLocation);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.GetSystemSettings);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.CheckVersion);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.EditIni);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.InstallFiles);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.DoesExist);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.RunProgram);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.Short);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.PlugIn);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.ReadReg);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.WriteReg);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.DeleteFiles);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.LocalFiles);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.MediaBlock);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.eLabel);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.gLabel);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.Maths);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.ReadText);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.WriteText);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.GetINI);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.Service);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.Control);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.Driver);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.DSN);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.DeleteReg);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.IsMSI);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.Kill);
			mui.Units.mui.GlobalLists.Add(mui.Units.mui.ExtractPath);
			// recent files list
			mui.Units.mui.MRUF = new Elrevia.Vcl.TStringList();
			mui.Units.mui.DialogFiles = new Elrevia.Vcl.TStringList();
			// Sorted, case-insensitive and dupIgnore together make this a set: adding "A.TXT" when
			// "a.txt" is present is silently dropped.
			mui.Units.mui.DialogFiles.Duplicates = Elrevia.Vcl.Classes.TDuplicates.dupIgnore;
			mui.Units.mui.DialogFiles.CaseSensitive = false;
			mui.Units.mui.DialogFiles.Sorted = true;
			mui.Units.mui.SupportFiles = new Elrevia.Vcl.TStringList();
			mui.Units.mui.SupportFiles.Duplicates = Elrevia.Vcl.Classes.TDuplicates.dupIgnore;
			mui.Units.mui.SupportFiles.CaseSensitive = false;
			mui.Units.mui.SupportFiles.Sorted = true;
			// files to be merged
			mui.Units.mui.MergeFiles = new Elrevia.Vcl.TStringList();
			mui.Units.mui.MergeFiles.Duplicates = Elrevia.Vcl.Classes.TDuplicates.dupIgnore;
			mui.Units.mui.MergeFiles.CaseSensitive = false;
			mui.Units.mui.MergeFiles.Sorted = true;
			mui.Units.mui.CurrentProjectName = "";
			// Until a project is loaded or saved, the project directory defaults to the
			// executable's folder.
			mUtils.Units.mUtils.PROJDIR = mUtils.Units.mUtils.EXEDIR;
			mui.Units.mui.Dirty = false;
			mui.Units.mui.Running = false;
			mui.Units.mui.Breakpoints = new Elrevia.Vcl.TStringList();
			mui.Units.mui.VarWatches = new Elrevia.Vcl.TStringList();
			mui.Units.mui.OpaqueClipboard = new Elrevia.Vcl.TStringList();
			Elrevia.Vcl.Units.Forms.Application.HelpFile = mUtils.Units.mUtils.EXEDIR + "melvirio.chm";
			// update Languages box
			Language.Items.Clear();
			// Each translation file's extension is taken as a language name, e.g.
			// "translations.German" lists "German".
			FileNames = mUtils.Units.mUtils.FindAllFilesEx(mUtils.Units.mUtils.EXEDIR + "trans\\translations.*",false,false);
			for (K = 1; K <= FileNames.Count; K++)
			{
				S = FileNames[K-1];
				ACategory = System.IO.Path.GetExtension(S);
				if ((ACategory != null) && (ACategory.Length > 0))
				{
					// Strips the leading dot from the extension; an extensionless name gives an
					// empty string, which is then listed as an entry.
					ACategory = ACategory.Substring(1);
				}
				// These extensions name auxiliary translation files rather than languages, so they
				// stay out of the box.
				if ((((ACategory != null) ? ACategory.ToUpper() : null) != "MAP")
					&& (((ACategory != null) ? ACategory.ToUpper() : null) != "ORIGINAL")
					&& (((ACategory != null) ? ACategory.ToUpper() : null) != "DEFINITION"))
				{
					Language.Items.Add(ACategory);
				}
			}
			FileNames.Free();
			// always provide for English option
			EnglishDefined = false;
			// The check is case-insensitive, so an existing "english" entry prevents a second
			// "English" from being added.
			for (K = 1; K <= Language.Items.Count; K++)
			{
				S = Language.Items[K-1];
				if (((S != null) ? S.ToUpper() : null) == "ENGLISH")
				{
					EnglishDefined = true;
					break;
				}
			}
			if (EnglishDefined == false)
			{
				Language.Items.Add("English");
			}
			Files.SmallImages = new Elrevia.Vcl.TImageList((System.ComponentModel.Component) this);
			// Flags 16385 are SHGFI_SYSICONINDEX | SHGFI_SMALLICON, so the returned value is the
			// handle of the shell's small system image list rather than an icon for the empty
			// path.
			Files.SmallImages.Handle = (int) Elrevia.Vcl.Units.ShellAPI.SHGetFileInfo("", 0, out FileInfo, 
				(uint) System.Runtime.InteropServices.Marshal.SizeOf(typeof(Elrevia.Vcl.ShellAPI._SHFILEINFO)), 16385);
			// The handle is the shell's shared system list, and ShareImages stops the image list
			// from destroying it when the form frees the component.
			Files.SmallImages.ShareImages = true;
			SourceFiles.SmallImages = new Elrevia.Vcl.TImageList((System.ComponentModel.Component) this);
			SourceFiles.SmallImages.Handle = (int) Elrevia.Vcl.Units.ShellAPI.SHGetFileInfo("", 0, out FileInfo, 
				(uint) System.Runtime.InteropServices.Marshal.SizeOf(typeof(Elrevia.Vcl.ShellAPI._SHFILEINFO)), 16385);
			SourceFiles.SmallImages.ShareImages = true;
			SourceFolders.Images = new Elrevia.Vcl.TImageList((System.ComponentModel.Component) this);
			SourceFolders.Images.Handle = (int) Elrevia.Vcl.Units.ShellAPI.SHGetFileInfo("", 0, out FileInfo, 
				(uint) System.Runtime.InteropServices.Marshal.SizeOf(typeof(Elrevia.Vcl.ShellAPI._SHFILEINFO)), 16385);
			SourceFolders.Images.ShareImages = true;
			RegSourceTree.Images = new Elrevia.Vcl.TImageList((System.ComponentModel.Component) this);
			RegSourceTree.Images.Handle = (int) Elrevia.Vcl.Units.ShellAPI.SHGetFileInfo("", 0, out FileInfo, 
				(uint) System.Runtime.InteropServices.Marshal.SizeOf(typeof(Elrevia.Vcl.ShellAPI._SHFILEINFO)), 16385);
			RegSourceTree.Images.ShareImages = true;
		}

		public void SaveProject1Click(object Sender)
		{
			// Saves into the current project directory, which FormCreate initialises to the
			// executable's folder.
			SaveExistingProject(mUtils.Units.mUtils.PROJDIR);
		}

		public void SaveProjectAs1Click(object Sender)
		{
			SaveExistingProjectAs();
		}

		public void OpenProject1Click(object Sender)
		{
			// Short-circuit order matters: the open dialog is only shown once the current project
			// may be closed.
			if (IsSafeToCloseProject() && OpenProject.Execute())
			{
				LoadProject(OpenProject.FileName);
			}
		}

		/// <summary>
		/// Releases the objects FormCreate allocated; anything still holding these globals
		/// afterwards holds freed objects.
		/// </summary>
		public void FormDestroy(object Sender)
		{
			mui.Units.mui.fontComment.Free();
			mui.Units.mui.fontStatement.Free();
			mui.Units.mui.fontLabel.Free();
			mui.Units.mui.fontFlowControl.Free();
			mui.Units.mui.fontDirective.Free();
			mui.Units.mui.fontPlugIn.Free();
			mui.Units.mui.fontWindowsInstaller.Free();
			mui.Units.mui.fontModifySystem.Free();
			mui.Units.mui.fontLine.Free();
			mui.Units.mui.RenderCache.Free();
			mui.Units.mui.IndentHash.Free();
			mui.Units.mui.ScriptComments.Free();
			mui.Units.mui.ScriptTypes.Free();
			mui.Units.mui.ScriptReferences.Free();
			mui.Units.mui.ScriptFetches.Free();
			mui.Units.mui.ProhibitedScriptFetches.Free();
			// free registry section arrays via aggregate control
			for (int I = 1, loopTo = (mui.Units.mui.GlobalLists.Count); I <= loopTo; I++)
				TObjectHelper.Free((mui.Units.mui.GlobalLists[I - 1]));
			mui.Units.mui.GlobalLists.Free();
			mui.Units.mui.OpaqueClipboard.Free();
			mui.Units.mui.Breakpoints.Free();
			mui.Units.mui.DialogFiles.Free();
			mui.Units.mui.SupportFiles.Free();
			mui.Units.mui.MergeFiles.Free();
			mui.Units.mui.VarWatches.Free();
			mui.Units.mui.MRUF.Free();
		}

		public void ScriptDblClick(object Sender)
		{
			// With Existing set to true, ItemAtPos returns -1 when the point lies below the last
			// item, so a double-click on empty space does nothing.
			if (Script.ItemAtPos(mui.Units.mui.LastCursorPos, true) != -1)
			{
				// Relies on ScriptMouseUp having stored the click position in LastCursorPos before
				// the double-click event arrives.
				RenderUpdateScript(Script.ItemAtPos(mui.Units.mui.LastCursorPos, true));
			}
		}

		public void ScriptMouseUp(object Sender, Elrevia.Vcl.TMouseButton Button, Elrevia.Vcl.Classes.TShiftState Shift, int X, int Y)
		{
			// Attempt to speed up render_update_script slightly by adding in
			// mouse cursor pos so there's no need to query it again. A real kludge.
			mui.Units.mui.LastCursorPos.X = X;
			mui.Units.mui.LastCursorPos.Y = Y;
		}

		public void FormCloseQuery(object Sender, ref bool CanClose)
		{
			// A false result from IsSafeToCloseProject vetoes closing the form.
			CanClose = IsSafeToCloseProject();
		}

		public void Delete1Click(object Sender)
		{
			int I = 0;
			// Only acts while the designer is active; otherwise the command is ignored.
			if (InDesigner())
			{
				// Computes where the cursor lands after deletion: it starts one past the current
				// line and drops one for each selected line, e.g. ItemIndex 5 with three selected
				// lines gives 3.
				I = Script.ItemIndex + 1;
				for (int Index = 1, loopTo = (this.Script.Items.Count); Index <= loopTo; Index++)
				{
					if (Script.get_Selected(Index - 1))
					{
						I = I - 1;
					}
				}
				// do backwards to keep accurate index is going down
				for (int Index = this.Script.Items.Count; Index >= 1; Index--)
				{
					if (Script.get_Selected(Index - 1))
					{
						mui.Units.mui.Dirty = true;
						// Deletes the row from every parallel list at that index; going from the
						// bottom up means earlier indexes are not shifted by the removal.
						RenderDeleteScriptEx(Index - 1);
					}
				}
				// Indentation depends on the block structure, which the deletions may have
				// changed.
				RehashIndents();
				if (this.Script.Items.Count != 0)
				{
					// Clamps the new cursor to the last remaining line; an emptied script keeps no
					// selection.
					if (I >= this.Script.Items.Count)
					{
						I = this.Script.Items.Count - 1;
					}
					this.Script.ItemIndex = I;
					Script.set_Selected(Script.ItemIndex, true);
				}
			}
		}

		public void Copy1Click(object Sender)
		{
			if (InDesigner())
			{
				mui.Units.mui.OpaqueClipboard.Clear();
				// basic items (typeID & referenceID)
				for (int Index = this.Script.Items.Count; Index >= 1; Index--)
				{
					if (this.Script.get_Selected(Index - 1))
					{
						// Each record is the line's type, then its reference, then whatever
						// RenderFunctionToClipboard appends for that line's data.
						mui.Units.mui.OpaqueClipboard.Add(mui.Units.mui.ScriptTypes[Index - 1]);
						mui.Units.mui.OpaqueClipboard.Add(mui.Units.mui.ScriptReferences[Index - 1]);
						RenderFunctionToClipboard(mui.Units.mui.ScriptTypes[Index - 1], mui.Units.mui.ScriptReferences[Index - 1],
						 mui.Units.mui.OpaqueClipboard);
					}
				}
				// The marker line lets Paste reject clipboard text that this editor did not
				// produce.
				mui.Units.mui.OpaqueClipboard.Insert(0, "SyteTor Clipboard Data");
				string S = "";
				for (int I = 1; I <= mui.Units.mui.OpaqueClipboard.Count; I++)
				{
					// Each entry is wrapped in tildes and ends with CRLF, e.g. "X" becomes
					// "~X~\r\n"; Paste strips the first and last character of each trimmed line.
					S = S + "~" + mui.Units.mui.OpaqueClipboard[I-1] + "~" + "\r\n";
				}
				Elrevia.Vcl.Units.Clipbrd.Clipboard().SetTextBuf(S);
			}
		}

		public void Cut1Click(object Sender)
		{
			if (InDesigner())
			{
				// Copy must run first, because Delete removes the very selection that Copy reads.
				Copy1Click(this);
				Delete1Click(this);
			}
		}

		public void Paste1Click(object Sender)
		{
			string S = "";
			string SE = "";
			int I = 0;
			int J = 0;
			int K = 0;
			int L = 0;
			int RowID = 0;
			Elrevia.Vcl.TStringList Compare;
			Elrevia.Vcl.TStringList Cache;
			Elrevia.Vcl.TStringList ACommentBuffer;
			Elrevia.Vcl.TStringList AFetchBuffer;
			Elrevia.Vcl.TStringList ABPBuffer;
			Elrevia.Vcl.TStringList AReferenceBuffer;
			// Format 1 is the standard Windows plain-text clipboard format.
			if (InDesigner() && Elrevia.Vcl.Units.Clipbrd.Clipboard().HasFormat(1))
			{
				S = Elrevia.Vcl.Units.Clipbrd.Clipboard().AsText;
				if (S == null)
				{
					S = "";
				}
				mui.Units.mui.OpaqueClipboard.Clear();
				// reassemble
				while (S.IndexOf("\r\n") != -1)
				{
					SE = S.Substring(0, S.IndexOf("\r\n")).Trim();
					if (SE.Length > 0)
					{
						SE = SE.Substring(1);
					}
					if (SE.Length > 0)
					{
						SE = SE.Substring(0, SE.Length - 1);
					}
					mui.Units.mui.OpaqueClipboard.Add(SE);
					S = S.Substring(S.IndexOf("\r\n") + 2);
				}
				// A trailing fragment with no line break is added as it stands, without removing
				// the tildes.
				if (S != "")
				{
					mui.Units.mui.OpaqueClipboard.Add(S);
				}
				if (mui.Units.mui.OpaqueClipboard.Count != 0 && mui.Units.mui.OpaqueClipboard[0] == "SyteTor Clipboard Data")
				{
					mui.Units.mui.OpaqueClipboard.Delete(0);
					Compare = new Elrevia.Vcl.TStringList();
					Cache = new Elrevia.Vcl.TStringList();
					ACommentBuffer = new Elrevia.Vcl.TStringList();
					AFetchBuffer = new Elrevia.Vcl.TStringList();
					ABPBuffer = new Elrevia.Vcl.TStringList();
					AReferenceBuffer = new Elrevia.Vcl.TStringList();
					try
					{
						// backup store in case the clipboard data is invalid
						Compare.CommaText = mui.Units.mui.ScriptTypes.CommaText;
						Cache.CommaText = mui.Units.mui.RenderCache.CommaText;
						ACommentBuffer.CommaText = mui.Units.mui.ScriptComments.CommaText;
						AFetchBuffer.CommaText = mui.Units.mui.ScriptFetches.CommaText;
						ABPBuffer.CommaText = mui.Units.mui.Breakpoints.CommaText;
						AReferenceBuffer.CommaText = mui.Units.mui.ScriptReferences.CommaText;
						// insert the data items into the arrays
						if (mui.Units.mui.OpaqueClipboard.Count != 0)
						{
							mui.Units.mui.Dirty = true;
						}
						I = 0;
						K = 0;
						// With no current line J is the end of the script, so the items keep their order there too.
						J = this.Script.ItemIndex != -1 ? this.Script.ItemIndex : mui.Units.mui.ScriptTypes.Count;
						// Kept so the error path can put the cursor back where it was before the
						// paste.
						RowID = this.Script.ItemIndex;
						while (I < mui.Units.mui.OpaqueClipboard.Count)
						{
							// Every parallel list gets a row at J; all of them except ScriptTypes
							// and ScriptReferences start with an empty entry.
							mui.Units.mui.ScriptTypes.Insert(J, mui.Units.mui.OpaqueClipboard[I]);
							mui.Units.mui.RenderCache.Insert(J, "");
							mui.Units.mui.ScriptComments.Insert(J, "");
							mui.Units.mui.ScriptFetches.Insert(J, "");
							mui.Units.mui.Breakpoints.Insert(J, "");
							I = I + 1;
							// The copied reference is overwritten with a new GUID, so the pasted
							// line gets its own identity and does not share one with the line it
							// was copied from; an odd record count makes this index run past the
							// end and throw, which triggers the restore below.
							mui.Units.mui.OpaqueClipboard[I] = mUtils.Units.mUtils.CreateGUID();
							mui.Units.mui.ScriptReferences.Insert(J, mui.Units.mui.OpaqueClipboard[I]);
							I = I + 1;
							// Stops when the record ends right after its reference, leaving no
							// function data to read and K not counted for it.
							if (!(mui.Units.mui.OpaqueClipboard.Count >= I + 1))
								break;
							L = RenderFunctionFromClipboard(mui.Units.mui.OpaqueClipboard[I - 2], mui.Units.mui.OpaqueClipboard[I - 1], mui.Units.mui.OpaqueClipboard);
							I = I + L;
							K = K + 1;
						}
						// Rebuilds the display from the lists before the cursor position is
						// checked against the new item count.
						RenderScript();
						RehashIndents();
						if (J + K >= this.Script.Items.Count)
						{
							J = 0;
							K = this.Script.Items.Count - 1;
						}
						this.Script.ItemIndex = J + K;
						this.Script.set_Selected(J + K, true);
					}
					catch (System.Exception)  // improper clipboard data
					{
						// Style 16 shows the message box with the error icon.
						Elrevia.Vcl.Units.Forms.Application.MessageBox("Invalid clipboard data",Elrevia.Vcl.Units.Forms.Application.Title, 16);
						// restore program metadata
						mui.Units.mui.ScriptTypes.CommaText = Compare.CommaText;
						mui.Units.mui.RenderCache.CommaText = Cache.CommaText;
						mui.Units.mui.ScriptComments.CommaText = ACommentBuffer.CommaText;
						mui.Units.mui.ScriptFetches.CommaText = AFetchBuffer.CommaText;
						mui.Units.mui.Breakpoints.CommaText = ABPBuffer.CommaText;
						mui.Units.mui.ScriptReferences.CommaText = AReferenceBuffer.CommaText;
						RenderScript();
						RehashIndents();
						this.Script.ItemIndex = RowID;
						Script.set_Selected(RowID, true);
					}
					// The buffers are freed on both the success and the error path, since the
					// catch does not rethrow.
					Compare.Free();
					Cache.Free();
					ACommentBuffer.Free();
					AFetchBuffer.Free();
					ABPBuffer.Free();
					AReferenceBuffer.Free();
				}
			}
		}
	}
}
