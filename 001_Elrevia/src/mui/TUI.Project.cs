/*
 * Persists and restores the editor's state through line-based text files read and written with
 * Delphi-style Text file calls. LoadUISettings and SaveUISettings handle the same fixed sequence
 * of values: project name, layout, window state and bounds, ten font strings and the panel width.
 * The two must change together, and LoadUISettings may reopen the last project through
 * LoadProject. LoadProject and SaveExistingProject likewise share one project format: the script
 * file name, dollar-terminated file lists, then ProjectStruct fields in fixed order, with trailing
 * sections a shorter file may lack. ClearProjectStructs resets the shared lists and ProjectStruct
 * in the mui unit before a load or a new project, and AdjustUIProjectChanged afterwards refreshes
 * the caption and pushes the file lists into the project object.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace mui
{
	public partial class TUI : TForm
	{
		#region Methods
		/// <summary>
		/// Reads the settings file beside the executable, if it exists. Each value sits on its own
		/// line, so every read is followed by ReadLn to advance. The order must match
		/// SaveUISettings exactly, because nothing in the file names its fields.
		/// </summary>
		public void LoadUISettings()
		{
			if (uTrans.Units.uTrans.FileExists(mUtils.Units.mUtils.EXEDIR + "mia.mix"))
			{
				Text t = default(Text);
				Elrevia.Delphi.Units.System.AssignFile(ref t, mUtils.Units.mUtils.EXEDIR + "mia.mix");
				Elrevia.Delphi.Units.System.Reset(t);
				mui.Units.mui.CurrentProjectName = t.ReadWideString();
				t.ReadLn();
				mui.Units.mui.CurrentLayout = t.ReadWideString();
				t.ReadLn();
				// SaveUISettings writes 0 for normal, 2 for maximized and 1 otherwise. The saved
				// bounds are applied only for 0, but each bound is still read so the fields after
				// them stay aligned.
				int wState = t.ReadInteger();
				t.ReadLn();
				int tmpLeft = t.ReadInteger();
				t.ReadLn();
				if (wState == 0)
				{
					this.Left = tmpLeft;
				}
				tmpLeft = t.ReadInteger();
				t.ReadLn();
				if (wState == 0)
				{
					this.Top = tmpLeft;
				}
				tmpLeft = t.ReadInteger();
				t.ReadLn();
				if (wState == 0)
				{
					this.Width = tmpLeft;
				}
				tmpLeft = t.ReadInteger();
				t.ReadLn();
				if (wState == 0)
				{
					this.Height = tmpLeft;
				}
				string stringFont = t.ReadWideString();
				t.ReadLn();
				// The script font is decoded into a temporary TFont that is freed right after
				// assignment. The nine syntax fonts below are decoded straight into the shared
				// font objects in the mui unit.
				TFont sFont = new TFont();
				mUtils.Units.mUtils.StringToFont(stringFont, sFont);
				this.Script.Font = sFont;
				sFont.Free();
				stringFont = t.ReadWideString();
				t.ReadLn();
				mUtils.Units.mUtils.StringToFont(stringFont, mui.Units.mui.fontComment);
				stringFont = t.ReadWideString();
				t.ReadLn();
				mUtils.Units.mUtils.StringToFont(stringFont, mui.Units.mui.fontStatement);
				stringFont = t.ReadWideString();
				t.ReadLn();
				mUtils.Units.mUtils.StringToFont(stringFont, mui.Units.mui.fontLabel);
				stringFont = t.ReadWideString();
				t.ReadLn();
				mUtils.Units.mUtils.StringToFont(stringFont, mui.Units.mui.fontFlowControl);
				stringFont = t.ReadWideString();
				t.ReadLn();
				mUtils.Units.mUtils.StringToFont(stringFont, mui.Units.mui.fontDirective);
				stringFont = t.ReadWideString();
				t.ReadLn();
				mUtils.Units.mUtils.StringToFont(stringFont, mui.Units.mui.fontPlugIn);
				stringFont = t.ReadWideString();
				t.ReadLn();
				mUtils.Units.mUtils.StringToFont(stringFont, mui.Units.mui.fontWindowsInstaller);
				stringFont = t.ReadWideString();
				t.ReadLn();
				mUtils.Units.mUtils.StringToFont(stringFont, mui.Units.mui.fontModifySystem);
				stringFont = t.ReadWideString();
				t.ReadLn();
				mUtils.Units.mUtils.StringToFont(stringFont, mui.Units.mui.fontLine);
				// Runs once the script font is set, so the character width and row height it
				// measures come from the loaded font.
				this.RedrawScript();
				int panelWidth = t.ReadInteger();
				t.ReadLn();
				this.actions_panel.Width = panelWidth;
				// The settings file is closed before LoadProject opens the project through its own
				// Text variable.
				Elrevia.Delphi.Units.System.CloseFile(t);
				// A remembered project that no longer exists on disk is dropped by blanking its
				// name, so the next SaveUISettings does not write it back.
				if (Elrevia.Delphi.Units.System.WStrCmp(mui.Units.mui.CurrentProjectName, "") != 0)
				{
					if (uTrans.Units.uTrans.FileExists(mui.Units.mui.CurrentProjectName))
					{
						this.LoadProject(mui.Units.mui.CurrentProjectName);
					}
					else
					{
						mui.Units.mui.CurrentProjectName = "";
					}
				}
				this.RefreshLayoutList();
				// For a saved maximized state, maximizing is handed to TimerMaximize with a
				// one-millisecond interval instead of setting WindowState here.
				if (wState == 2)
				{
					this.TimerMaximize.Interval = 1;
					this.TimerMaximize.Enabled = true;
				}
			}
		}


		/// <summary>
		/// Writes, one per line, the same fields in the same order that LoadUISettings reads back.
		/// Rewrite replaces any earlier settings file.
		/// </summary>
		public void SaveUISettings()
		{
			Text t = default(Text);
			Elrevia.Delphi.Units.System.AssignFile(ref t, (mUtils.Units.mUtils.EXEDIR + "mia.mix"));
			Elrevia.Delphi.Units.System.Rewrite(t);
			t.WriteWideString(mui.Units.mui.CurrentProjectName, ((short)(0))).WriteLn();
			t.WriteWideString(mui.Units.mui.CurrentLayout, ((short)(0))).WriteLn();
			// The number written here decides what LoadUISettings does: it restores bounds only
			// for 0 and starts the maximize timer only for 2.
			int wState;
			if (this.WindowState == TWindowState.wsNormal)
			{
				wState = 0;
			}
			else if (this.WindowState == TWindowState.wsMaximized)
			{
				wState = 2;
			}
			else
			{
				wState = 1;
			}
			t.WriteInteger(wState, ((short)(0))).WriteLn();
			// Bounds are written whatever the window state; for a maximized or minimized window
			// the loader reads but ignores them.
			t.WriteInteger(this.Left, ((short)(0))).WriteLn();
			t.WriteInteger(this.Top, ((short)(0))).WriteLn();
			t.WriteInteger(this.Width, ((short)(0))).WriteLn();
			t.WriteInteger(this.Height, ((short)(0))).WriteLn();
			t.WriteWideString(mUtils.Units.mUtils.FontToString(this.Script.Font), ((short)(0))).WriteLn();
			t.WriteWideString(mUtils.Units.mUtils.FontToString(mui.Units.mui.fontComment), ((short)(0))).WriteLn();
			t.WriteWideString(mUtils.Units.mUtils.FontToString(mui.Units.mui.fontStatement), ((short)(0))).WriteLn();
			t.WriteWideString(mUtils.Units.mUtils.FontToString(mui.Units.mui.fontLabel), ((short)(0))).WriteLn();
			t.WriteWideString(mUtils.Units.mUtils.FontToString(mui.Units.mui.fontFlowControl), ((short)(0))).WriteLn();
			t.WriteWideString(mUtils.Units.mUtils.FontToString(mui.Units.mui.fontDirective), ((short)(0))).WriteLn();
			t.WriteWideString(mUtils.Units.mUtils.FontToString(mui.Units.mui.fontPlugIn), ((short)(0))).WriteLn();
			t.WriteWideString(mUtils.Units.mUtils.FontToString(mui.Units.mui.fontWindowsInstaller), ((short)(0))).WriteLn();
			t.WriteWideString(mUtils.Units.mUtils.FontToString(mui.Units.mui.fontModifySystem), ((short)(0))).WriteLn();
			t.WriteWideString(mUtils.Units.mUtils.FontToString(mui.Units.mui.fontLine), ((short)(0))).WriteLn();
			t.WriteInteger(this.actions_panel.Width, ((short)(0))).WriteLn();
			Elrevia.Delphi.Units.System.CloseFile(t);
		}


		/// <summary>
		/// Measures the digit "0" with the script font to get the character width and row height of
		/// the script list, then rebuilds indents, repaints and resizes the horizontal scroll bar.
		/// </summary>
		public void RedrawScript()
		{
			// The canvas takes the script font first so that both measurements below use it and
			// not whatever font the canvas held before.
			this.Script.Canvas.Font = this.Script.Font;
			mui.Units.mui.FontWidth = this.Script.Canvas.TextWidth("0");
			this.Script.ItemHeight = this.Script.Canvas.TextHeight("0");
			this.RehashIndents();
			this.Script.Repaint();
			mui.Units.mui.SetHorizontalScrollBar(this.Script);
		}


		/// <summary>
		/// Copies a font by serialising FromFont with FontToString and decoding that string into
		/// ToFont, so only the attributes that round trip carries reach ToFont.
		/// </summary>
		public void CopyFont(TFont FromFont, TFont ToFont)
		{
			string s = mUtils.Units.mUtils.FontToString(FromFont);
			mUtils.Units.mUtils.StringToFont(s, ToFont);
		}


		/// <summary>
		/// Does nothing unless IsSafeToCloseProject allows it. Otherwise it resets all project
		/// state, marks it clean, updates the caption and project object, and re-renders the now
		/// empty script.
		/// </summary>
		public void CreateNewProject()
		{
			if (this.IsSafeToCloseProject())
			{
				this.ClearProjectStructs();
				mui.Units.mui.Dirty = false;
				this.AdjustUIProjectChanged();
				this.RenderScript();
			}
		}


		/// <summary>
		/// Builds the window and application title from the project's file name, a Running marker
		/// and a fixed suffix. It then refreshes watches and, when the project object exists,
		/// copies the current name, script and file lists into it.
		/// </summary>
		public void AdjustUIProjectChanged()
		{
			string NewTitle;
			// An empty project name shows as "untitled", e.g. "untitled [Running] - SyteTor".
			if (Elrevia.Delphi.Units.System.WStrCmp(mui.Units.mui.CurrentProjectName, "") == 0)
			{
				NewTitle = "untitled";
			}
			else
			{
				NewTitle = mUtils.Units.mUtils.ExtractFileNameOnly(mui.Units.mui.CurrentProjectName);
			}
			if (mui.Units.mui.Running == true)
			{
				NewTitle += " [Running]";
			}
			NewTitle += (" - " + "SyteTor");
			this.Caption = NewTitle;
			Elrevia.Vcl.Units.Forms.Application.Title = NewTitle;
			this.RefreshWatches();
			// Only the copy into the project object depends on it existing; the caption and
			// application title are set either way.
			if (mproject.Units.mproject.Project != null)
			{
				mproject.Units.mproject.Project.SetProject(mui.Units.mui.CurrentProjectName);
				mproject.Units.mproject.Project.SetScript(mui.Units.mui.ScriptFile);
				mproject.Units.mproject.Project.SetDialogs(mui.Units.mui.DialogFiles);
				mproject.Units.mproject.Project.SetSupport(mui.Units.mui.SupportFiles);
				mproject.Units.mproject.Project.SetMerge(mui.Units.mui.MergeFiles);
			}
			this.AdjustVisualUI();
		}


		/// <summary>
		/// Calls the categories button handler with the OffTheHook counter raised by one for the
		/// duration of the call. Being a counter, it survives nested calls, and the finally block
		/// restores it even when the handler throws.
		/// </summary>
		public void AdjustVisualUI()
		{
			try
			{
				mui.Units.mui.OffTheHook++;
				this.CategoriesButtonClicked(this, null);
			}
			finally
			{
				mui.Units.mui.OffTheHook--;
			}
		}


		/// <summary>
		/// Empties every shared project list, points PROJDIR back at the executable's directory and
		/// returns ProjectStruct to defaults. Code and Revision get fresh values from CreateGUIDUp,
		/// so each cleared project starts with new identifiers.
		/// </summary>
		public void ClearProjectStructs()
		{
			mui.Units.mui.ScriptFile = "";
			mui.Units.mui.CurrentProjectName = "";
			mUtils.Units.mUtils.PROJDIR = mUtils.Units.mUtils.EXEDIR;
			mui.Units.mui.IndentHash.Clear();
			mui.Units.mui.RenderCache.Clear();
			mui.Units.mui.Breakpoints.Clear();
			mui.Units.mui.DialogFiles.Clear();
			mui.Units.mui.SupportFiles.Clear();
			mui.Units.mui.MergeFiles.Clear();
			mui.Units.mui.VarWatches.Clear();
			mui.Units.mui.ScriptComments.Clear();
			mui.Units.mui.ScriptFetches.Clear();
			mui.Units.mui.ScriptTypes.Clear();
			mui.Units.mui.ScriptReferences.Clear();
			mui.Units.mui.Comments.Clear();
			mui.Units.mui.SetVariable.Clear();
			mui.Units.mui.DefComponent.Clear();
			mui.Units.mui.CreateFolder.Clear();
			mproject.Units.mproject.Project.Clear();
			mui.Units.mui.ApplyChanges.Clear();
			mui.Units.mui.ConvertPath.Clear();
			mui.Units.mui.GetFolderLocation.Clear();
			mui.Units.mui.GetSystemSettings.Clear();
			mui.Units.mui.CheckVersion.Clear();
			mui.Units.mui.EditIni.Clear();
			mui.Units.mui.InstallFiles.Clear();
			mui.Units.mui.DoesExist.Clear();
			mui.Units.mui.RunProgram.Clear();
			mui.Units.mui.Short.Clear();
			mui.Units.mui.PlugIn.Clear();
			mui.Units.mui.ReadReg.Clear();
			mui.Units.mui.WriteReg.Clear();
			mui.Units.mui.DeleteFiles.Clear();
			mui.Units.mui.LocalFiles.Clear();
			mui.Units.mui.MediaBlock.Clear();
			mui.Units.mui.eLabel.Clear();
			mui.Units.mui.gLabel.Clear();
			mui.Units.mui.Maths.Clear();
			mui.Units.mui.ReadText.Clear();
			mui.Units.mui.WriteText.Clear();
			mui.Units.mui.GetINI.Clear();
			mui.Units.mui.Service.Clear();
			mui.Units.mui.Control.Clear();
			mui.Units.mui.Driver.Clear();
			mui.Units.mui.DSN.Clear();
			mui.Units.mui.DeleteReg.Clear();
			mui.Units.mui.IsMSI.Clear();
			mui.Units.mui.Kill.Clear();
			mui.Units.mui.ExtractPath.Clear();
			mui.Units.mui.ProjectStruct.BuildDebug = false;
			mui.Units.mui.ProjectStruct.BuildLayout = 0;
			// These defaults stand until LoadProject overwrites them field by field.
			mui.Units.mui.ProjectStruct.CompressProfile = "Structured";
			mui.Units.mui.ProjectStruct.BuildInFolder = true;
			mui.Units.mui.ProjectStruct.BuildCustomFolder = "";
			mui.Units.mui.ProjectStruct.Manufacturer = "";
			mui.Units.mui.ProjectStruct.Name = "";
			mui.Units.mui.ProjectStruct.Code = mUtils.Units.mUtils.CreateGUIDUp();
			mui.Units.mui.ProjectStruct.UpgradeCode = "";
			mui.Units.mui.ProjectStruct.Version = "1";
			mui.Units.mui.ProjectStruct.Language = "English";
			mui.Units.mui.ProjectStruct.Title = "";
			mui.Units.mui.ProjectStruct.Subject = "";
			mui.Units.mui.ProjectStruct.Author = "";
			mui.Units.mui.ProjectStruct.Comments = "";
			mui.Units.mui.ProjectStruct.Revision = mUtils.Units.mUtils.CreateGUIDUp();
			mui.Units.mui.ProjectStruct.arPublisher = "";
			mui.Units.mui.ProjectStruct.arContact = "";
			mui.Units.mui.ProjectStruct.arHelp = "";
			mui.Units.mui.ProjectStruct.arUpdates = "";
			mui.Units.mui.ProjectStruct.arComments = "";
			mui.Units.mui.ProjectStruct.OutputFile = "";
			mui.Units.mui.ProjectStruct.AutoIncrement = true;
			mui.Units.mui.ProjectStruct.aSign = false;
			mui.Units.mui.ProjectStruct.aCertificate = "";
			mui.Units.mui.ProjectStruct.aKey = "";
			mui.Units.mui.ProjectStruct.aTimeStamp = "http://timestamp.verisign.com/scripts/timstamp.dll";
			mui.Units.mui.ProjectStruct.aInfo = "";
			mui.Units.mui.ProjectStruct.Conditionals = "";
			// GlobalLists holds TStringList objects; each inner list is emptied while the outer
			// list keeps its entries. The loop counts 1 to Count and indexes at one less, so it
			// covers every entry and skips entirely when there are none.
			int ZZStepStart;
			int ZZStepEnd;
			for (ZZStepStart = 1, ZZStepEnd = mui.Units.mui.GlobalLists.Count; ZZStepStart <= ZZStepEnd; ZZStepStart++)
			{
				((TStringList)mui.Units.mui.GlobalLists[ZZStepStart - 1]).Clear();
			}
		}


		/// <summary>
		/// Clears only script-derived state: indents, render cache, breakpoints, script comments,
		/// fetches, types, references and the global lists. Project settings, file lists and
		/// variable watches stay intact.
		/// </summary>
		public void ClearScriptStructsOnly()
		{
			mui.Units.mui.IndentHash.Clear();
			mui.Units.mui.RenderCache.Clear();
			mui.Units.mui.Breakpoints.Clear();
			mui.Units.mui.ScriptComments.Clear();
			mui.Units.mui.ScriptFetches.Clear();
			mui.Units.mui.ScriptTypes.Clear();
			mui.Units.mui.ScriptReferences.Clear();
			int ZZStepStart;
			int ZZStepEnd;
			for (ZZStepStart = 1, ZZStepEnd = mui.Units.mui.GlobalLists.Count; ZZStepStart <= ZZStepEnd; ZZStepStart++)
			{
				((TStringList)mui.Units.mui.GlobalLists[ZZStepStart - 1]).Clear();
			}
		}


		/// <summary>
		/// Opens the project file twice. The first pass reads only the first line, the script file
		/// name, and checks that the script exists; only then is current state cleared and the
		/// whole file read. A missing script therefore leaves the open project untouched.
		/// </summary>
		public void LoadProject(string FileName)
		{
			Text t = default(Text);
			string fileIn;
			// The previous cursor is saved here; the finally block restores it on every exit,
			// including the early return below.
			int oldCursor = (int)Elrevia.Vcl.Units.Windows.SetCursor((uint)Elrevia.Vcl.Units.Windows.LoadCursor(0, 32514));
			try
			{
				Elrevia.Delphi.Units.System.AssignFile(ref t, FileName);
				Elrevia.Delphi.Units.System.Reset(t);
				// The reader opened by Reset is replaced by one using the code page of
				// Encoding.Default, with byte-order-mark detection on. Only this first read uses
				// the replaced reader; the full read below uses the one Reset creates.
				t.Reader.Close();
				t.Reader = new System.IO.StreamReader(t.Filename, System.Text.Encoding.GetEncoding(((int)System.Text.Encoding.Default.CodePage)), true);
				fileIn = t.ReadWideString();
				t.ReadLn();
				Elrevia.Delphi.Units.System.CloseFile(t);
				// A script name with no directory part is taken relative to the project file's
				// folder. For example, a bare "a.mia" becomes the folder AssertDir returns for the
				// project path followed by "a.mia".
				if (Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Vcl.Units.SysUtils.ExtractFilePath(fileIn), "") == 0)
				{
					fileIn = mUtils.Units.mUtils.AssertDir(Elrevia.Vcl.Units.SysUtils.ExtractFilePath(FileName)) + fileIn;
				}
				if (!uTrans.Units.uTrans.FileExists(fileIn))
				{
					Elrevia.Vcl.Units.Windows.SetCursor((uint)oldCursor);
					Elrevia.Vcl.Units.Forms.Application.MessageBox("Script for project missing", Elrevia.Vcl.Units.Forms.Application.Title, 16);
					return;
				}
				// State is cleared only after the script is known to exist. PROJDIR then takes the
				// project's folder, replacing the executable directory that ClearProjectStructs
				// set.
				this.ClearProjectStructs();
				mui.Units.mui.CurrentProjectName = FileName;
				mUtils.Units.mUtils.PROJDIR = mUtils.Units.mUtils.AssertDir(Elrevia.Vcl.Units.SysUtils.ExtractFilePath(mui.Units.mui.CurrentProjectName));
				Elrevia.Delphi.Units.System.AssignFile(ref t, mui.Units.mui.CurrentProjectName);
				Elrevia.Delphi.Units.System.Reset(t);
				fileIn = t.ReadWideString();
				t.ReadLn();
				// ScriptFile keeps the name exactly as stored, possibly without a directory, and
				// LoadScript receives that stored form.
				mui.Units.mui.ScriptFile = fileIn;
				fileIn = t.ReadWideString();
				t.ReadLn();
				// Each list block ends at a line holding only "$", so a list entry can never be
				// exactly "$". If the file ends before the terminator, the block ends there.
				while (Elrevia.Delphi.Units.System.WStrCmp(fileIn, "$") != 0 && !t.Eof())
				{
					mui.Units.mui.DialogFiles.Add(fileIn);
					fileIn = t.ReadWideString();
					t.ReadLn();
				}
				// The same loop then reads support files, breakpoints and variable watches in
				// turn. Each loop has already read one line ahead, so the line after a "$" starts
				// the next block.
				fileIn = t.ReadWideString();
				t.ReadLn();
				while (Elrevia.Delphi.Units.System.WStrCmp(fileIn, "$") != 0 && !t.Eof())
				{
					mui.Units.mui.SupportFiles.Add(fileIn);
					fileIn = t.ReadWideString();
					t.ReadLn();
				}
				fileIn = t.ReadWideString();
				t.ReadLn();
				while (Elrevia.Delphi.Units.System.WStrCmp(fileIn, "$") != 0 && !t.Eof())
				{
					mui.Units.mui.Breakpoints.Add(fileIn);
					fileIn = t.ReadWideString();
					t.ReadLn();
				}
				fileIn = t.ReadWideString();
				t.ReadLn();
				while (Elrevia.Delphi.Units.System.WStrCmp(fileIn, "$") != 0 && !t.Eof())
				{
					mui.Units.mui.VarWatches.Add(fileIn);
					fileIn = t.ReadWideString();
					t.ReadLn();
				}
				// From here the ProjectStruct fields follow in the order SaveExistingProject
				// writes them. Booleans come back as text and go through StrToBool, because the
				// writer uses WriteBoolean.
				mui.Units.mui.ProjectStruct.BuildLayout = t.ReadInteger();
				t.ReadLn();
				mui.Units.mui.ProjectStruct.CompressProfile = t.ReadWideString();
				t.ReadLn();
				fileIn = t.ReadWideString();
				t.ReadLn();
				mui.Units.mui.ProjectStruct.BuildInFolder = mscriptexec.Units.mscriptexec.StrToBool(fileIn);
				mui.Units.mui.ProjectStruct.BuildCustomFolder = t.ReadWideString();
				t.ReadLn();
				mui.Units.mui.ProjectStruct.Manufacturer = t.ReadWideString();
				t.ReadLn();
				mui.Units.mui.ProjectStruct.Name = t.ReadWideString();
				t.ReadLn();
				mui.Units.mui.ProjectStruct.Code = t.ReadWideString();
				t.ReadLn();
				mui.Units.mui.ProjectStruct.UpgradeCode = t.ReadWideString();
				t.ReadLn();
				mui.Units.mui.ProjectStruct.Version = t.ReadWideString();
				t.ReadLn();
				mui.Units.mui.ProjectStruct.Language = t.ReadWideString();
				t.ReadLn();
				mui.Units.mui.ProjectStruct.Title = t.ReadWideString();
				t.ReadLn();
				mui.Units.mui.ProjectStruct.Subject = t.ReadWideString();
				t.ReadLn();
				mui.Units.mui.ProjectStruct.Author = t.ReadWideString();
				t.ReadLn();
				mui.Units.mui.ProjectStruct.Comments = t.ReadWideString();
				t.ReadLn();
				mui.Units.mui.ProjectStruct.Revision = t.ReadWideString();
				t.ReadLn();
				mui.Units.mui.ProjectStruct.arPublisher = t.ReadWideString();
				t.ReadLn();
				mui.Units.mui.ProjectStruct.arContact = t.ReadWideString();
				t.ReadLn();
				mui.Units.mui.ProjectStruct.arHelp = t.ReadWideString();
				t.ReadLn();
				mui.Units.mui.ProjectStruct.arUpdates = t.ReadWideString();
				t.ReadLn();
				mui.Units.mui.ProjectStruct.arComments = t.ReadWideString();
				t.ReadLn();
				fileIn = t.ReadWideString();
				t.ReadLn();
				mui.Units.mui.ProjectStruct.BuildDebug = mscriptexec.Units.mscriptexec.StrToBool(fileIn);
				mui.Units.mui.ProjectStruct.OutputFile = t.ReadWideString();
				t.ReadLn();
				fileIn = t.ReadWideString();
				t.ReadLn();
				mui.Units.mui.ProjectStruct.AutoIncrement = mscriptexec.Units.mscriptexec.StrToBool(fileIn);
				// A file that ends after AutoIncrement has no signing block; the else branch then
				// sets the same signing defaults as ClearProjectStructs.
				if (!t.Eof())
				{
					fileIn = t.ReadWideString();
					t.ReadLn();
					mui.Units.mui.ProjectStruct.aSign = mscriptexec.Units.mscriptexec.StrToBool(fileIn);
					mui.Units.mui.ProjectStruct.aCertificate = t.ReadWideString();
					t.ReadLn();
					mui.Units.mui.ProjectStruct.aKey = t.ReadWideString();
					t.ReadLn();
					mui.Units.mui.ProjectStruct.aTimeStamp = t.ReadWideString();
					t.ReadLn();
					mui.Units.mui.ProjectStruct.aInfo = t.ReadWideString();
					t.ReadLn();
				}
				else
				{
					mui.Units.mui.ProjectStruct.aSign = false;
					mui.Units.mui.ProjectStruct.aCertificate = "";
					mui.Units.mui.ProjectStruct.aKey = "";
					mui.Units.mui.ProjectStruct.aTimeStamp = "http://timestamp.verisign.com/scripts/timstamp.dll";
					mui.Units.mui.ProjectStruct.aInfo = "";
				}
				// Conditionals and the merge-file list are likewise optional, and each Eof check
				// lets a shorter file load with empty values.
				if (!t.Eof())
				{
					mui.Units.mui.ProjectStruct.Conditionals = t.ReadWideString();
					t.ReadLn();
				}
				else
				{
					mui.Units.mui.ProjectStruct.Conditionals = "";
				}
				if (!t.Eof())
				{
					fileIn = t.ReadWideString();
					t.ReadLn();
					while (Elrevia.Delphi.Units.System.WStrCmp(fileIn, "$") != 0 && !t.Eof())
					{
						mui.Units.mui.MergeFiles.Add(fileIn);
						fileIn = t.ReadWideString();
						t.ReadLn();
					}
				}
				else
				{
					mui.Units.mui.MergeFiles.Clear();
				}
				// After closing, the project joins the recent list and is marked clean before
				// LoadScript runs. The title and project object are refreshed next, and both file
				// dialogs then default to this file.
				Elrevia.Delphi.Units.System.CloseFile(t);
				this.AddToMRUF(FileName);
				mui.Units.mui.Dirty = false;
				this.LoadScript(mui.Units.mui.ScriptFile);
				this.AdjustUIProjectChanged();
				OpenProject.FileName = FileName;
				SaveProject.FileName = FileName;
			}
			finally
			{
				Elrevia.Vcl.Units.Windows.SetCursor((uint)oldCursor);
			}
		}


		/// <summary>
		/// Saves to CurrentProjectName, or hands off to SaveExistingProjectAs when there is no name
		/// and returns its result. When OldDir differs from PROJDIR, each dialog, support and merge
		/// file is copied from OldDir to PROJDIR as its name is written. Writes the project file in
		/// the layout LoadProject reads, then writes the script file.
		/// </summary>
		public bool SaveExistingProject(string OldDir)
		{
			bool Result = true;
			if (Elrevia.Delphi.Units.System.WStrCmp(mui.Units.mui.CurrentProjectName, "") == 0)
			{
				Result = this.SaveExistingProjectAs();
			}
			else if (Result == true)
			{
				// A project without a script name gets one from ExtractFileNameOnly of the project
				// path plus ".mia"; if that returns "Setup", the script becomes "Setup.mia".
				if (Elrevia.Delphi.Units.System.WStrCmp(mui.Units.mui.ScriptFile, "") == 0)
				{
					mui.Units.mui.ScriptFile = mUtils.Units.mUtils.ExtractFileNameOnly(mui.Units.mui.CurrentProjectName) + ".mia";
				}
				Text t = default(Text);
				Elrevia.Delphi.Units.System.AssignFile(ref t, mui.Units.mui.CurrentProjectName);
				Elrevia.Delphi.Units.System.Rewrite(t);
				// The Rewrite writer is replaced by one in the code page of Encoding.Default,
				// matching the reader LoadProject uses for the first line. Its append flag comes
				// from comparing t.Mode with a fixed value.
				t.Writer.Close();
				t.Writer = new System.IO.StreamWriter(t.Filename, t.Mode == 55219, System.Text.Encoding.GetEncoding(((int)System.Text.Encoding.Default.CodePage)));
				t.WriteWideString(mui.Units.mui.ScriptFile, ((short)(0))).WriteLn();
				for (int ind = 1, ZZStepEnd = mui.Units.mui.DialogFiles.Count; ind <= ZZStepEnd; ind++)
				{
					t.WriteWideString(mui.Units.mui.DialogFiles.get_Strings(ind - 1), ((short)(0))).WriteLn();
					if (Elrevia.Delphi.Units.System.WStrCmp(OldDir, mUtils.Units.mUtils.PROJDIR) != 0)
					{
						Elrevia.Vcl.Units.Windows.CopyFile((OldDir + mui.Units.mui.DialogFiles.get_Strings(ind - 1)), (mUtils.Units.mUtils.PROJDIR + mui.Units.mui.DialogFiles.get_Strings(ind - 1)), (LongBool)0);
					}
				}
				// Each list is closed by a lone "$" line, the terminator LoadProject's loops stop
				// at. The blocks come in this order: dialogs, support files, breakpoints, watches.
				t.WriteWideChar('$', ((short)(0))).WriteLn();
				for (int ind = 1, ZZStepEnd = mui.Units.mui.SupportFiles.Count; ind <= ZZStepEnd; ind++)
				{
					t.WriteWideString(mui.Units.mui.SupportFiles.get_Strings(ind - 1), ((short)(0))).WriteLn();
					if (Elrevia.Delphi.Units.System.WStrCmp(OldDir, mUtils.Units.mUtils.PROJDIR) != 0)
					{
						Elrevia.Vcl.Units.Windows.CopyFile((OldDir + mui.Units.mui.SupportFiles.get_Strings(ind - 1)), (mUtils.Units.mUtils.PROJDIR + mui.Units.mui.SupportFiles.get_Strings(ind - 1)), (LongBool)0);
					}
				}
				t.WriteWideChar('$', ((short)(0))).WriteLn();
				// Breakpoints and watches are only written, never copied between directories.
				for (int ind = 1, ZZStepEnd = mui.Units.mui.Breakpoints.Count; ind <= ZZStepEnd; ind++)
				{
					t.WriteWideString(mui.Units.mui.Breakpoints.get_Strings(ind - 1), ((short)(0))).WriteLn();
				}
				t.WriteWideChar('$', ((short)(0))).WriteLn();
				for (int ind = 1, ZZStepEnd = mui.Units.mui.VarWatches.Count; ind <= ZZStepEnd; ind++)
				{
					t.WriteWideString(mui.Units.mui.VarWatches.get_Strings(ind - 1), ((short)(0))).WriteLn();
				}
				t.WriteWideChar('$', ((short)(0))).WriteLn();
				t.WriteInteger(mui.Units.mui.ProjectStruct.BuildLayout, ((short)(0))).WriteLn();
				t.WriteWideString(mui.Units.mui.ProjectStruct.CompressProfile, ((short)(0))).WriteLn();
				t.WriteBoolean(mui.Units.mui.ProjectStruct.BuildInFolder, ((short)(0))).WriteLn();
				t.WriteWideString(mui.Units.mui.ProjectStruct.BuildCustomFolder, ((short)(0))).WriteLn();
				t.WriteWideString(mui.Units.mui.ProjectStruct.Manufacturer, ((short)(0))).WriteLn();
				t.WriteWideString(mui.Units.mui.ProjectStruct.Name, ((short)(0))).WriteLn();
				t.WriteWideString(mui.Units.mui.ProjectStruct.Code, ((short)(0))).WriteLn();
				t.WriteWideString(mui.Units.mui.ProjectStruct.UpgradeCode, ((short)(0))).WriteLn();
				t.WriteWideString(mui.Units.mui.ProjectStruct.Version, ((short)(0))).WriteLn();
				t.WriteWideString(mui.Units.mui.ProjectStruct.Language, ((short)(0))).WriteLn();
				t.WriteWideString(mui.Units.mui.ProjectStruct.Title, ((short)(0))).WriteLn();
				t.WriteWideString(mui.Units.mui.ProjectStruct.Subject, ((short)(0))).WriteLn();
				t.WriteWideString(mui.Units.mui.ProjectStruct.Author, ((short)(0))).WriteLn();
				t.WriteWideString(mui.Units.mui.ProjectStruct.Comments, ((short)(0))).WriteLn();
				t.WriteWideString(mui.Units.mui.ProjectStruct.Revision, ((short)(0))).WriteLn();
				t.WriteWideString(mui.Units.mui.ProjectStruct.arPublisher, ((short)(0))).WriteLn();
				t.WriteWideString(mui.Units.mui.ProjectStruct.arContact, ((short)(0))).WriteLn();
				t.WriteWideString(mui.Units.mui.ProjectStruct.arHelp, ((short)(0))).WriteLn();
				t.WriteWideString(mui.Units.mui.ProjectStruct.arUpdates, ((short)(0))).WriteLn();
				t.WriteWideString(mui.Units.mui.ProjectStruct.arComments, ((short)(0))).WriteLn();
				t.WriteBoolean(mui.Units.mui.ProjectStruct.BuildDebug, ((short)(0))).WriteLn();
				t.WriteWideString(mui.Units.mui.ProjectStruct.OutputFile, ((short)(0))).WriteLn();
				t.WriteBoolean(mui.Units.mui.ProjectStruct.AutoIncrement, ((short)(0))).WriteLn();
				// The signing fields and Conditionals are always written, so a saved file contains
				// every section that LoadProject treats as optional.
				t.WriteBoolean(mui.Units.mui.ProjectStruct.aSign, ((short)(0))).WriteLn();
				t.WriteWideString(mui.Units.mui.ProjectStruct.aCertificate, ((short)(0))).WriteLn();
				t.WriteWideString(mui.Units.mui.ProjectStruct.aKey, ((short)(0))).WriteLn();
				t.WriteWideString(mui.Units.mui.ProjectStruct.aTimeStamp, ((short)(0))).WriteLn();
				t.WriteWideString(mui.Units.mui.ProjectStruct.aInfo, ((short)(0))).WriteLn();
				t.WriteWideString(mui.Units.mui.ProjectStruct.Conditionals, ((short)(0))).WriteLn();
				// Merge files come last with their own terminator and are copied between
				// directories the same way as dialog and support files.
				for (int ind = 1, ZZStepEnd = mui.Units.mui.MergeFiles.Count; ind <= ZZStepEnd; ind++)
				{
					t.WriteWideString(mui.Units.mui.MergeFiles.get_Strings(ind - 1), ((short)(0))).WriteLn();
					if (Elrevia.Delphi.Units.System.WStrCmp(OldDir, mUtils.Units.mUtils.PROJDIR) != 0)
					{
						Elrevia.Vcl.Units.Windows.CopyFile((OldDir + mui.Units.mui.MergeFiles.get_Strings(ind - 1)), (mUtils.Units.mUtils.PROJDIR + mui.Units.mui.MergeFiles.get_Strings(ind - 1)), (LongBool)0);
					}
				}
				t.WriteWideChar('$', ((short)(0))).WriteLn();
				Elrevia.Delphi.Units.System.CloseFile(t);
				// When ScriptFile carries a directory, GetFileName returns something different and
				// the script is written to that path. A bare name is written into the project
				// file's folder. Any existing file is deleted first, then recreated with a
				// StreamWriter.
				string fileExtract = Path.GetFileName(mui.Units.mui.ScriptFile);
				StreamWriter s;
				if (Elrevia.Delphi.Units.System.WStrCmp(fileExtract, mui.Units.mui.ScriptFile) != 0)
				{
					Elrevia.Vcl.Units.SysUtils.DeleteFile(mui.Units.mui.ScriptFile);
					s = new StreamWriter(mui.Units.mui.ScriptFile);
				}
				else
				{
					Elrevia.Vcl.Units.SysUtils.DeleteFile(mUtils.Units.mUtils.AssertDir(Elrevia.Vcl.Units.SysUtils.ExtractFilePath(mui.Units.mui.CurrentProjectName)) + mui.Units.mui.ScriptFile);
					s = new StreamWriter(mUtils.Units.mUtils.AssertDir(Elrevia.Vcl.Units.SysUtils.ExtractFilePath(mui.Units.mui.CurrentProjectName)) + mui.Units.mui.ScriptFile);
				}
				// The script file is a series of blocks, each closed by "$": types, references,
				// every global list run together, comments and fetches. The global lists share one
				// terminator, so nothing in the file marks where one list ends and the next
				// begins.
				for (int ind = 1, ZZStepEnd = mui.Units.mui.ScriptTypes.Count; ind <= ZZStepEnd; ind++)
				{
					((TextWriter)s).WriteLine(mui.Units.mui.ScriptTypes.get_Strings(ind - 1));
				}
				((TextWriter)s).WriteLine('$');
				for (int ind = 1, ZZStepEnd = mui.Units.mui.ScriptReferences.Count; ind <= ZZStepEnd; ind++)
				{
					((TextWriter)s).WriteLine(mui.Units.mui.ScriptReferences.get_Strings(ind - 1));
				}
				((TextWriter)s).WriteLine('$');
				for (int ind = 1, ZZStepEnd = mui.Units.mui.GlobalLists.Count; ind <= ZZStepEnd; ind++)
				{
					for (int i = 1, lineEnd = ((TStringList)mui.Units.mui.GlobalLists[ind - 1]).Count; i <= lineEnd; i++)
					{
						((TextWriter)s).WriteLine(((TStringList)mui.Units.mui.GlobalLists[ind - 1]).get_Strings(i - 1));
					}
				}
				((TextWriter)s).WriteLine('$');
				for (int ind = 1, ZZStepEnd = mui.Units.mui.ScriptComments.Count; ind <= ZZStepEnd; ind++)
				{
					((TextWriter)s).WriteLine(mui.Units.mui.ScriptComments.get_Strings(ind - 1));
				}
				((TextWriter)s).WriteLine('$');
				for (int ind = 1, ZZStepEnd = mui.Units.mui.ScriptFetches.Count; ind <= ZZStepEnd; ind++)
				{
					((TextWriter)s).WriteLine(mui.Units.mui.ScriptFetches.get_Strings(ind - 1));
				}
				((TextWriter)s).WriteLine('$');
				// Only once both files are written is the project marked clean and added to the
				// recent list.
				s.Close();
				mui.Units.mui.Dirty = false;
				this.AddToMRUF(mui.Units.mui.CurrentProjectName);
			}
			return Result;
		}
		#endregion
	}
}
