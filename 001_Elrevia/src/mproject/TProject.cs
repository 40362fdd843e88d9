/*
 * Shows the open project as a tree and edits the project's file lists through it. The first tree
 * item is the project root, and its first four children are fixed category nodes: script, dialogs,
 * support files and merge modules. Every handler reaches these categories directly as
 * Tree.Items[0][0] through [0][3], so they must exist before any event fires. Menu and key
 * handlers change the shared lists and fields in mui and set mui.Dirty. They then rebuild the
 * affected category through SetScript, SetDialogs, SetSupport or SetMerge, which clear and refill
 * that category's children from the list.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using global::System;
using global::System.ComponentModel;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

namespace mproject
{
	using mui = global::mui.Units.mui;
	using mUtils = global::mUtils.Units.mUtils;

	[TUnitName("mproject")]
	public class TProject : TForm
	{
		/// <summary>
		/// Tree node index 0 is the project root; the handlers below treat its children 0 to 3 as
		/// the category nodes.
		/// </summary>
		public TTreeView Tree;
		public TImageList ImageList;
		public TPopupMenu PopupMenu;
		public TMenuItem SaveProjectAs1;
		public TMenuItem N1;
		public TMenuItem SaveScriptAs1;
		public TMenuItem ChangeScript1;
		public TMenuItem N2;
		public TMenuItem AddDialogstoProject1;
		public TMenuItem RemoveDialog1;
		public TOpenDialog OpenDialog;
		public TSaveDialog SaveDialog;
		public TMenuItem N3;
		public TMenuItem AddFilestoProject1;
		public TMenuItem RemoveFiles1;
		public TMenuItem ProjectOptions1;
		public TOpenDialog OpenDialogSupport;
		public TMenuItem N4;
		public TMenuItem AddMergeModulestoProject1;
		public TMenuItem RemoveMergeModulesfromProject1;
		public TOpenDialog OpenDialogMergeModule;

		/// <summary>
		/// Opens the root one level so that the four category nodes are visible when the form
		/// appears.
		/// </summary>
		public void FormCreate(object Sender)
		{
			Tree.Items[0].Expand(false);
		}

		/// <summary>
		/// While the form is docked in a host site, closing is cancelled, so the panel stays in its
		/// host.
		/// </summary>
		public void FormClose(object Sender, ref TCloseAction Action)
		{
			if (HostDockSite != null)
				Action = TCloseAction.caNone;
		}

		/// <summary>
		/// Disables every action first and then turns on only the pair that belongs to the selected
		/// category node or to a direct child of it. Selecting the root enables only Save Project
		/// As. Only the immediate Parent is checked, so a node two levels below a category gets
		/// nothing.
		/// </summary>
		public void PopupMenuPopup(object Sender)
		{
			SaveProjectAs1.Enabled = false;
			SaveScriptAs1.Enabled = false;
			ChangeScript1.Enabled = false;
			AddDialogstoProject1.Enabled = false;
			RemoveDialog1.Enabled = false;
			AddFilestoProject1.Enabled = false;
			RemoveFiles1.Enabled = false;
			AddMergeModulestoProject1.Enabled = false;
			RemoveMergeModulesfromProject1.Enabled = false;
			if (Tree.Selected != null)
			{
				if (Object.Equals(Tree.Selected, Tree.Items[0]))
					SaveProjectAs1.Enabled = true;
				if (Object.Equals(Tree.Selected, Tree.Items[0][0]))
				{
					SaveScriptAs1.Enabled = true;
					ChangeScript1.Enabled = true;
				}
				if (Object.Equals(Tree.Selected, Tree.Items[0][1]))
				{
					AddDialogstoProject1.Enabled = true;
					RemoveDialog1.Enabled = true;
				}
				if (Object.Equals(Tree.Selected, Tree.Items[0][2]))
				{
					AddFilestoProject1.Enabled = true;
					RemoveFiles1.Enabled = true;
				}
				if (Object.Equals(Tree.Selected, Tree.Items[0][3]))
				{
					AddMergeModulestoProject1.Enabled = true;
					RemoveMergeModulesfromProject1.Enabled = true;
				}
				if (Tree.Selected.Parent != null)
				{
					if (Object.Equals(Tree.Selected.Parent, Tree.Items[0][0]))
					{
						SaveScriptAs1.Enabled = true;
						ChangeScript1.Enabled = true;
					}
					if (Object.Equals(Tree.Selected.Parent, Tree.Items[0][1]))
					{
						AddDialogstoProject1.Enabled = true;
						RemoveDialog1.Enabled = true;
					}
					if (Object.Equals(Tree.Selected.Parent, Tree.Items[0][2]))
					{
						AddFilestoProject1.Enabled = true;
						RemoveFiles1.Enabled = true;
					}
					if (Object.Equals(Tree.Selected.Parent, Tree.Items[0][3]))
					{
						AddMergeModulestoProject1.Enabled = true;
						RemoveMergeModulesfromProject1.Enabled = true;
					}
				}
			}
		}

		public void SaveProjectAs1Click(object Sender)
		{
			mui.ui.SaveProjectAs1Click(this);
		}

		/// <summary>
		/// Only stores the new script path and marks the project dirty; this handler writes no file
		/// itself.
		/// </summary>
		public void SaveScriptAs1Click(object Sender)
		{
			if (SaveDialog.Execute())
			{
				mui.ScriptFile = SaveDialog.FileName;
				mui.Dirty = true;
				mui.ui.AdjustUIProjectChanged();
			}
		}

		/// <summary>
		/// Switches the project to a different script file and reloads the script structures from
		/// it.
		/// </summary>
		public void ChangeScript1Click(object Sender)
		{
			if (OpenDialog.Execute())
			{
				mui.ScriptFile = OpenDialog.FileName;
				// Both directories go through AssertDir and are uppercased, so the comparison
				// ignores case. A null result becomes "" before ToUpper is called.
				string wS = mUtils.AssertDir(SysUtils.ExtractFilePath(mui.ScriptFile));
				string scriptDir;
				if (Elrevia.Delphi.Units.System.WStrCmp(wS, null) != 0)
					scriptDir = wS.ToUpper();
				else
					scriptDir = "";
				string wS2 = mUtils.AssertDir(SysUtils.ExtractFilePath(mui.CurrentProjectName));
				string projectDir;
				if (Elrevia.Delphi.Units.System.WStrCmp(wS2, null) != 0)
					projectDir = wS2.ToUpper();
				else
					projectDir = "";
				// If the script lies in the project's folder, it is stored as a bare file name.
				// For example, project C:\Proj\a.mpj with script c:\proj\s.mia gives equal
				// directories, so ScriptFile becomes "s.mia".
				if (Elrevia.Delphi.Units.System.WStrCmp(scriptDir, projectDir) == 0)
					mui.ScriptFile = SysUtils.ExtractFileName(mui.ScriptFile);
				mui.Dirty = true;
				mui.ui.ClearScriptStructsOnly();
				mui.ui.LoadScript(mui.ScriptFile);
				mui.ui.AdjustUIProjectChanged();
				// After the load, one blank entry per item in Script.Items is appended to each of
				// ScriptComments, ScriptFetches and Breakpoints.
				for (int I = 1, stop = mui.ui.Script.Items.Count; I <= stop; I++)
					mui.ScriptComments.Add("");
				for (int I = 1, stop = mui.ui.Script.Items.Count; I <= stop; I++)
					mui.ScriptFetches.Add("");
				for (int I = 1, stop = mui.ui.Script.Items.Count; I <= stop; I++)
					mui.Breakpoints.Add("");
			}
		}

		/// <summary>
		/// Acts only on child nodes, not on the root or on the category nodes themselves. A script
		/// child switches TabSet to tab 1.
		/// </summary>
		public void TreeDblClick(object Sender)
		{
			if (Tree.Selected != null && Tree.Selected.Parent != null)
			{
				if (Object.Equals(Tree.Selected.Parent, Tree.Items[0][0]))
					mui.ui.TabSet.TabIndex = 1;
				// A dialog child is opened by running interop\miaui.exe from EXEDIR on the quoted
				// PROJDIR + name + ".dfm", with PROJDIR as the working folder.
				if (Object.Equals(Tree.Selected.Parent, Tree.Items[0][1]))
					ShellAPI.ShellExecute(this.Handle, "open",
						mUtils.EXEDIR+"interop\\miaui.exe", 
						"\""+mUtils.PROJDIR+Tree.Selected.Text+".dfm\"", 
						"\""+mUtils.PROJDIR+"\"", Windows.SW_SHOW);
				// A support-file child is handed to the shell's "open" verb, so it opens with the
				// program associated with its type.
				if (Object.Equals(Tree.Selected.Parent, Tree.Items[0][2]))
					ShellAPI.ShellExecute(this.Handle, "open",
						"\""+mUtils.PROJDIR+Tree.Selected.Text+"\"", "",
						"\""+mUtils.PROJDIR+"\"", Windows.SW_SHOW);
			}
		}

		public void AddDialogstoProject1Click(object Sender)
		{
			madddialog.Units.madddialog.AddDialog.ShowModal();
		}

		/// <summary>
		/// Removes the selected dialog nodes from the project and can also delete their files from
		/// disk.
		/// </summary>
		public void RemoveDialog1Click(object Sender)
		{
			int I = 0;
			if (Tree.Selected != null)
			{
				I = Forms.Application.MessageBox("Do you wish to delete removed dialogs from your project folder?", Forms.Application.Title, Windows.MB_YESNOCANCEL | Windows.MB_ICONQUESTION);
				if (I == Windows.IDCANCEL)
					return;
			}
			// Walks every node from last to first and acts on each selected node that is a child
			// of the dialogs category, so a multi-selection is handled in one pass.
			for (int I2 = Tree.Items.Count; I2 >= 1; I2--)
				if (Tree.Items[I2-1].Selected && Tree.Items[I2-1].Parent != null && Object.Equals(Tree.Items[I2-1].Parent, Tree.Items[0][1]))
				{
					// Each dialog occupies two list entries, name.dfm and name.dfm.miaf, so both
					// entries are removed.
					mui.DialogFiles.Delete(mui.DialogFiles.IndexOf(Tree.Items[I2-1].Text + ".dfm"));
					mui.DialogFiles.Delete(mui.DialogFiles.IndexOf(Tree.Items[I2-1].Text + ".dfm.miaf"));
					if (I == Windows.IDYES)
					{
						SysUtils.DeleteFile(mUtils.PROJDIR+Tree.Items[I2-1].Text+".dfm");
						SysUtils.DeleteFile(mUtils.PROJDIR+Tree.Items[I2-1].Text+".dfm.miaf");
					}
				}
			mui.Dirty = true;
			SetDialogs(mui.DialogFiles);
		}

		public void ProjectOptions1Click(object Sender)
		{
			mui.ui.Options1Click(this);
		}

		/// <summary>
		/// Copies the chosen files into the project folder and registers them by bare file name.
		/// </summary>
		public void AddFilestoProject1Click(object Sender)
		{
			if (OpenDialogSupport.Execute())
			{
				string pd;
				// An unnamed project has no folder yet, so EXEDIR is used as the destination.
				if (Elrevia.Delphi.Units.System.WStrCmp(mui.CurrentProjectName, "") == 0)
					pd = mUtils.EXEDIR;
				else
					pd = mUtils.AssertDir(SysUtils.ExtractFilePath(mui.CurrentProjectName));
				for (int I = 1, stop = OpenDialogSupport.Files.Count; I <= stop; I++)
				{
					// The fail-if-exists flag is False, so a file already in the destination is
					// overwritten.
					Windows.CopyFile(OpenDialogSupport.Files[I-1],
						pd + SysUtils.ExtractFileName(OpenDialogSupport.Files[I-1]), LongBool.False);
					mui.SupportFiles.Add(SysUtils.ExtractFileName(OpenDialogSupport.Files[I-1]));
				}
				mui.Dirty = true;
				// Rebuilds the category through the unit-level Project instance rather than
				// through this.
				mproject.Units.mproject.Project.SetSupport(mui.SupportFiles);
			}
		}

		/// <summary>
		/// Works like RemoveDialog1Click, but for support-file children, which have one list entry
		/// each, matched by node text.
		/// </summary>
		public void RemoveFiles1Click(object Sender)
		{
			int I = 0;
			if (Tree.Selected != null)
			{
				I = Forms.Application.MessageBox("Do you wish to delete removed files from your project folder?", Forms.Application.Title, Windows.MB_YESNOCANCEL | Windows.MB_ICONQUESTION);
				if (I == Windows.IDCANCEL)
					return;
			}
			for (int I2 = Tree.Items.Count; I2 >= 1; I2--)
				if (Tree.Items[I2-1].Selected && Tree.Items[I2-1].Parent != null && Object.Equals(Tree.Items[I2-1].Parent, Tree.Items[0][2]))
				{
					mui.SupportFiles.Delete(mui.SupportFiles.IndexOf(Tree.Items[I2-1].Text));
					if (I == Windows.IDYES)
						SysUtils.DeleteFile(mUtils.PROJDIR+Tree.Items[I2-1].Text);
				}
			mui.Dirty = true;
			SetSupport(mui.SupportFiles);
		}

		/// <summary>
		/// Uses Windows virtual-key codes. 13 (Enter) acts like a double-click. With a node
		/// selected below the root, 45 (Insert) on a category node or its child adds entries, and
		/// 46 (Delete) on a child removes the selected ones.
		/// </summary>
		public void TreeKeyUp(object Sender, ref ushort Key, TShiftState Shift)
		{
			if (Key == 13)
				TreeDblClick(this);
			else if (Tree.Selected != null && Tree.Selected.Parent != null)
			{
				if (Object.Equals(Tree.Selected, Tree.Items[0][1]) && Key == 45)
					AddDialogstoProject1Click(this);
				if (Object.Equals(Tree.Selected.Parent, Tree.Items[0][1]) && Key == 45)
					AddDialogstoProject1Click(this);
				if (Object.Equals(Tree.Selected, Tree.Items[0][2]) && Key == 45)
					AddFilestoProject1Click(this);
				if (Object.Equals(Tree.Selected.Parent, Tree.Items[0][2]) && Key == 45)
					AddFilestoProject1Click(this);
				if (Object.Equals(Tree.Selected.Parent, Tree.Items[0][1]) && Key == 46)
					RemoveDialog1Click(this);
				if (Object.Equals(Tree.Selected.Parent, Tree.Items[0][2]) && Key == 46)
					RemoveFiles1Click(this);
				if (Object.Equals(Tree.Selected, Tree.Items[0][3]) && Key == 45)
					AddMergeModulestoProject1Click(this);
				if (Object.Equals(Tree.Selected.Parent, Tree.Items[0][3]) && Key == 45)
					AddMergeModulestoProject1Click(this);
				if (Object.Equals(Tree.Selected.Parent, Tree.Items[0][3]) && Key == 46)
					RemoveMergeModulesfromProject1Click(this);
			}
		}

		/// <summary>
		/// Works like AddFilestoProject1Click, but copies the chosen merge modules and records
		/// their names in mui.MergeFiles.
		/// </summary>
		public void AddMergeModulestoProject1Click(object Sender)
		{
			if (OpenDialogMergeModule.Execute())
			{
				string pd;
				if (Elrevia.Delphi.Units.System.WStrCmp(mui.CurrentProjectName, "") == 0)
					pd = mUtils.EXEDIR;
				else
					pd = mUtils.AssertDir(SysUtils.ExtractFilePath(mui.CurrentProjectName));
				for (int I = 1, stop = OpenDialogMergeModule.Files.Count; I <= stop; I++)
				{
					Windows.CopyFile(OpenDialogMergeModule.Files[I-1],
						pd + SysUtils.ExtractFileName(OpenDialogMergeModule.Files[I-1]), LongBool.False);
					mui.MergeFiles.Add(SysUtils.ExtractFileName(OpenDialogMergeModule.Files[I-1]));
				}
				mui.Dirty = true;
				mproject.Units.mproject.Project.SetMerge(mui.MergeFiles);
			}
		}

		/// <summary>
		/// Works like RemoveFiles1Click, but for children of the merge-modules category and for
		/// mui.MergeFiles.
		/// </summary>
		public void RemoveMergeModulesfromProject1Click(object Sender)
		{
			int I = 0;
			if (Tree.Selected != null)
			{
				I = Forms.Application.MessageBox("Do you wish to delete removed merge modules from your project folder?", Forms.Application.Title, Windows.MB_YESNOCANCEL | Windows.MB_ICONQUESTION);
				if (I == Windows.IDCANCEL)
					return;
			}
			for (int I2 = Tree.Items.Count; I2 >= 1; I2--)
				if (Tree.Items[I2-1].Selected && Tree.Items[I2-1].Parent != null && Object.Equals(Tree.Items[I2-1].Parent, Tree.Items[0][3]))
				{
					mui.MergeFiles.Delete(mui.MergeFiles.IndexOf(Tree.Items[I2-1].Text));
					if (I == Windows.IDYES)
						SysUtils.DeleteFile(mUtils.PROJDIR+Tree.Items[I2-1].Text);
				}
			mui.Dirty = true;
			SetMerge(mui.MergeFiles);
		}

		/// <summary>
		/// Empties all four categories but keeps the root and the category nodes themselves.
		/// </summary>
		public void Clear()
		{
			Tree.Items[0][0].DeleteChildren();
			Tree.Items[0][1].DeleteChildren();
			Tree.Items[0][2].DeleteChildren();
			Tree.Items[0][3].DeleteChildren();
		}

		/// <summary>
		/// An empty name is shown as "untitled".
		/// </summary>
		public void SetProject(string Name)
		{
			if (Elrevia.Delphi.Units.System.WStrCmp(Name, "") == 0)
				Name = "untitled";
			Tree.Items[0].Text = mUtils.ExtractFileNameOnly(Name);
		}

		/// <summary>
		/// The script category always holds one child: it is cleared, and then a single node for
		/// the file is added, defaulting to "untitled.mia".
		/// </summary>
		public void SetScript(string FileName)
		{
			if (Elrevia.Delphi.Units.System.WStrCmp(FileName, "") == 0)
				FileName = "untitled.mia";
			Tree.Items[0][0].DeleteChildren();
			TTreeNode TN = Tree.Items.AddChild(Tree.Items[0][0], mUtils.ExtractFileNameOnly(FileName));
			TN.ImageIndex = 4;
			TN.SelectedIndex = 4;
			Tree.Items[0][0].Expand(false);
		}

		/// <summary>
		/// Entries containing ".miaf" are skipped, so each .dfm/.dfm.miaf pair appears as one node.
		/// Pos is 1-based and returns 0 when the text is absent.
		/// </summary>
		public void SetDialogs(TStrings List)
		{
			Tree.Items[0][1].DeleteChildren();
			for (int I = 1, stop = List.Count; I <= stop; I++)
			{
				if (Elrevia.Delphi.Units.System.Pos(".miaf", List[I-1]) == 0)
				{
					TTreeNode TN = Tree.Items.AddChild(Tree.Items[0][1], mUtils.ExtractFileNameOnly(List[I-1]));
					TN.ImageIndex = 5;
					TN.SelectedIndex = 5;
				}
			}
			Tree.Items[0][1].Expand(false);
		}

		/// <summary>
		/// The node text is the file name part of each entry, so paths in the list are shown
		/// without their folders.
		/// </summary>
		public void SetSupport(TStrings List)
		{
			Tree.Items[0][2].DeleteChildren();
			for (int I = 1, stop = List.Count; I <= stop; I++)
			{
				TTreeNode TN = Tree.Items.AddChild(Tree.Items[0][2], SysUtils.ExtractFileName(List[I-1]));
				TN.ImageIndex = 6;
				TN.SelectedIndex = 6;
			}
			Tree.Items[0][2].Expand(false);
		}

		public void SetMerge(TStrings List)
		{
			Tree.Items[0][3].DeleteChildren();
			for (int I = 1, stop = List.Count; I <= stop; I++)
			{
				TTreeNode TN = Tree.Items.AddChild(Tree.Items[0][3], SysUtils.ExtractFileName(List[I-1]));
				TN.ImageIndex = 9;
				TN.SelectedIndex = 9;
			}
			Tree.Items[0][3].Expand(false);
		}

		/// <summary>
		/// Forces the class constructor of mproject.Units.mproject to run before this form type is
		/// first used.
		/// </summary>
		static TProject()
		{
			RuntimeHelpers.RunClassConstructor(typeof(mproject.Units.mproject).TypeHandle);
		}

		public TProject(Component AOwner) : base(AOwner)
		{
		}

		[TIdentifierAttribute("CreateNew")]
		public TProject(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(TCreateNew))] TCreateNew CreateNew) : base(AOwner, Dummy, CreateNew)
		{
		}

		/// <summary>
		/// Class-reference object for TProject: it records the instance type and the parent class,
		/// and the framework creates forms through its Create overloads.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TFormClass
		{
			public static MetaClass Instance;
			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TProject).TypeHandle;
				FClassParent = TFormClass.Instance;
			}

			static MetaClass()
			{
				// The single Instance is built here, and TProject's own static constructor is run
				// immediately afterwards.
				Instance = new MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TProject).TypeHandle);
			}

			public override object Create(Component AOwner)
			{
				object result = new TProject(AOwner);
				return result;
			}

			public override object Create(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(TCreateNew))] TCreateNew CreateNew)
			{
				object result = new TProject(AOwner, Dummy, CreateNew);
				return result;
			}
		}
	}
}
