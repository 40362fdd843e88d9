/*
 * Runs the new-project dialog. FormCreate fills four list views with project kinds. FormShow
 * preselects one of them from the unit-level ProjectSelection value and resets the folder.
 * Choosing an item writes a description into Hints, which also enables OK. AllDblClick validates
 * the name and folder and prepares the target folder, then picks a creator by comparing
 * Hints.Caption with those same description texts. Depending on the choice, the creator resets and
 * saves a blank project, copies a template folder and rewrites its project file, copies plug-in
 * skeletons and patches a registry file, or drives the wizard form and emits a whole setup script
 * through mautomate before saving, reloading and optionally building.
 */
using Elrevia.Delphi;
using System;
using Elrevia.Vcl;
namespace mnewproject
{
	public partial class TNewProject : TForm
	{
		/// <summary>
		/// Holds the tabs. FormShow switches it to TabSheet1, TabSheet2 or AllX depending on
		/// ProjectSelection.
		/// </summary>
		public TPageControl PageControl;
		public TTabSheet TabSheet1;
		public TTabSheet TabSheet2;
		public TTabSheet TabSheet3;
		public TLabel Label1;
		/// <summary>
		/// The project name becomes the base name of the .mia script and .mpr project files and
		/// replaces $$$ in template lines. When Subfolder is checked, it is also appended as a
		/// folder to the target path.
		/// </summary>
		public TEdit ProjectName;
		public TLabel Label2;
		/// <summary>
		/// Base folder. Every path built from it first goes through AssertDir, and the code then
		/// appends names straight after that result with no separator of its own.
		/// </summary>
		public TEdit ProjectFolder;
		public TButton Button1;
		/// <summary>
		/// When checked, ProjectName plus a backslash is appended to the folder. The same rule is
		/// repeated in AllDblClick, CreateDelphiProject, CreateVCPPProject, ProjectWizard,
		/// SaveProjectIntoFolder and CloneTemplateProject, so all six must agree or files land in
		/// different folders.
		/// </summary>
		public TCheckBox Subfolder;
		/// <summary>
		/// Enabled only while Hints.Caption is non-empty; WizardsChange sets this at the end of
		/// every call.
		/// </summary>
		public TBitBtn OK;
		public TBitBtn BitBtn2;
		public TImageList ImageList;
		public TLabel Label3;
		public TLabel Label4;
		public TLabel Label5;
		public TTabSheet AllX;
		public TLabel Label6;
		public TGroupBox GroupBox1;
		/// <summary>
		/// Its caption is both the text shown to the user and the key AllDblClick matches to choose
		/// a creator, so any wording change must be made in WizardsChange and AllDblClick together.
		/// </summary>
		public TLabel Hints;
		public TPanel Panel1;
		/// <summary>
		/// Wizards, Templates, PlugIns and All are filled in FormCreate, and All repeats every item
		/// of the other three. FormShow selects items in them by index, so their order matters.
		/// </summary>
		public TListView Wizards;
		public TPanel Panel2;
		public TListView Templates;
		public TPanel Panel3;
		public TListView PlugIns;
		public TPanel Panel4;
		public TListView All;

		/// <summary>
		/// Only passes the owner to the base form; the list items are added later in FormCreate,
		/// not here.
		/// </summary>
		public TNewProject(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// Reacts to a change of a list item. For a state change on an item that is now selected,
		/// it looks up the description for the item's caption. For any other change it clears
		/// Hints. It then recomputes whether OK is enabled.
		/// </summary>
		public void WizardsChange(System.Object Sender, TListItem Item, TItemChange Change)
		{
			// A state change on an item that is not selected, or any change that is not a state
			// change, falls to the else branch. A selected item whose caption matches none of the
			// texts below leaves Hints as it was.
			if (Change == TItemChange.ctState && Item.Selected)
			{
				// String.Compare with two arguments is case-sensitive and culture-sensitive, so
				// these captions must match the ones set in FormCreate character for character.
				if (System.String.Compare(Item.Caption, @"Project Wizard") == 0)
					Hints.Caption = @"The project wizard will guide you through the creation of a setup visually. You may then further refine the setup in the script editor.";

				if (System.String.Compare(Item.Caption, @"Blank Script") == 0)
					Hints.Caption = @"Generates a blank setup script. Useful for creating custom actions and/or highly customized installations.";

				if (System.String.Compare(Item.Caption, @"Win32 Script") == 0)
					Hints.Caption = @"Generates a setup script for a typical Win32 Application, with support for installing the Windows Installer runtime.";

				if (System.String.Compare(Item.Caption, @".NET Script") == 0)
					Hints.Caption = @"Generates a setup script for a typical .NET Application, with support for installing the Windows Installer runtime and the .NET framework.";

				if (System.String.Compare(Item.Caption, @"Java Script") == 0)
					Hints.Caption = @"Generates a setup script for a typical Java Application, with support for installing the Windows Installer and Java runtimes.";

				if (System.String.Compare(Item.Caption, @"Delphi Plug-In") == 0)
					Hints.Caption = @"Creates a Delphi project with skeleton declarations for required DLL exports. See the plug-in authoring guide for more information.";

				if (System.String.Compare(Item.Caption, @"Visual C++ Plug-In") == 0)
					Hints.Caption = @"Creates a Visual C++ project with skeleton declarations for required DLL exports. See the plug-in authoring guide for more information.";

				if (System.String.Compare(Item.Caption, @"Visual Basic Plug-In") == 0)
					Hints.Caption = @"Creates a Visual Basic project with skeleton declarations for required DLL exports. See the plug-in authoring guide for more information.";
			}
			else
			{
				// An empty caption means there is no usable choice, and the comparison below then
				// disables OK.
				Hints.Caption = @"";
			}
			// OK follows Hints. For example, selecting Blank Script sets a non-empty hint and
			// enables OK, while a change that clears Hints disables it again.
			OK.Enabled = System.String.Compare(Hints.Caption, @"") != 0;
		}

		/// <summary>
		/// Lets the user browse for the base folder. The dialog starts from an empty d, and only a
		/// confirmed choice is written back after AssertDir has normalized it.
		/// </summary>
		public void Button1Click(System.Object Sender)
		{
			string d = default(string);
			// SelectDirectory returns false when the dialog is cancelled, leaving ProjectFolder
			// untouched. sdNewFolder allows a new folder to be made from inside the dialog.
			if (Elrevia.Vcl.Units.FileCtrl.SelectDirectory(@"Choose project folder", @"", ref d, TSelectDirExtOpts.sdNewFolder, null))
			{
				ProjectFolder.Text = mUtils.Units.mUtils.AssertDir(d);
			}
		}

		/// <summary>
		/// Creates the project that matches the current hint. Validation failures show a message
		/// and return with the dialog still open. Reaching the end sets ModalResult to mrOk, which
		/// closes the modal form.
		/// </summary>
		public void AllDblClick(System.Object Sender)
		{
			string n = default(string);
			// A sender that is not a TListView skips the selection test. From a list view, the
			// method does nothing unless an item is selected; for example, a double-click on empty
			// space leaves Selected null.
			if (!(Sender is TListView) || (Sender as TListView).Selected != null)
			{
				// Asks the main UI whether the open project may be closed first. A refusal cancels
				// the whole dialog through mrCancel instead of only returning.
				if (!mui.Units.mui.ui.IsSafeToCloseProject())
				{
					ModalResult = TModalResult.mrCancel;
					return;
				}

				// An empty name or folder is rejected before any disk access, so the user can
				// correct it and try again.
				if (System.String.Compare(ProjectName.Text, @"") == 0)
				{
					Elrevia.Vcl.Units.Forms.Application.MessageBox(@"Please enter a project name.", @"SyteTor", Elrevia.Vcl.Units.Windows.MB_OK | Elrevia.Vcl.Units.Windows.MB_ICONWARNING);
					return;
				}

				if (System.String.Compare(ProjectFolder.Text, @"") == 0)
				{
					Elrevia.Vcl.Units.Forms.Application.MessageBox(@"Please enter a project folder.", @"SyteTor", Elrevia.Vcl.Units.Windows.MB_OK | Elrevia.Vcl.Units.Windows.MB_ICONWARNING);
					return;
				}
				// n is the final project folder: the base folder plus, when Subfolder is checked,
				// the project name. For example, base folder C:\Work\ and name Demo give
				// C:\Work\Demo\.
				n = mUtils.Units.mUtils.AssertDir(ProjectFolder.Text);
				if (Subfolder.Checked)
					n = n + ProjectName.Text + @"\";

				// An existing folder is reused only after a Yes answer and is then emptied by
				// WipeFolder. A No returns with nothing on disk changed.
				if (System.IO.Directory.Exists(n))
				{
					if (Elrevia.Vcl.Units.Forms.Application.MessageBox("Specified folder already exists. Use folder for new project?\r\rWarning: All folder contents will be erased!", @"SyteTor", Elrevia.Vcl.Units.Windows.MB_YESNO | Elrevia.Vcl.Units.Windows.MB_ICONQUESTION) == Elrevia.Vcl.Units.Windows.IDNO)
						return;
					// The same WipeFolder call is made three times with the same arguments. No
					// result is read, and the ForceDirectories call and Directory.Exists test that
					// follow decide whether the folder is usable.
					mUtils.Units.mUtils.WipeFolder(n, true);
					mUtils.Units.mUtils.WipeFolder(n, true);
					mUtils.Units.mUtils.WipeFolder(n, true);
				}
				// ForceDirectories also creates any missing parent folders. Success is judged only
				// by the existence check right after it, which stops with an error box when the
				// folder is still absent.
				Elrevia.Vcl.Units.FileCtrl.ForceDirectories(n);
				if (!System.IO.Directory.Exists(n))
				{
					Elrevia.Vcl.Units.Forms.Application.MessageBox(@"Unable to create target folder.", @"SyteTor", Elrevia.Vcl.Units.Windows.MB_OK | Elrevia.Vcl.Units.Windows.MB_ICONSTOP);
					return;
				}
				// The name must contain neither a backslash nor a slash, because it is appended to
				// paths as a single folder or file name. This test runs after the project folder
				// has already been created.
				if (ProjectName.Text.IndexOf('\\') != -1 || ProjectName.Text.IndexOf('/') != -1)
				{
					Elrevia.Vcl.Units.Forms.Application.MessageBox(@"Please choose a valid project name.", @"SyteTor", Elrevia.Vcl.Units.Windows.MB_OK | Elrevia.Vcl.Units.Windows.MB_ICONSTOP);
					return;
				}
				// This probes the name: a folder named after the project is created inside n and
				// must exist afterwards, so names the file system refuses fail here. For example,
				// with Subfolder checked n is C:\Work\Demo\, so the probe is C:\Work\Demo\Demo.
				Elrevia.Vcl.Units.FileCtrl.ForceDirectories(n + ProjectName.Text);
				if (!System.IO.Directory.Exists(n + ProjectName.Text))
				{
					Elrevia.Vcl.Units.Forms.Application.MessageBox(@"Please choose a valid project name.", @"SyteTor", Elrevia.Vcl.Units.Windows.MB_OK | Elrevia.Vcl.Units.Windows.MB_ICONSTOP);
					return;
				}
				// Removes only the probe folder; the Win32 RemoveDirectory call deletes an empty
				// directory, so the project folder itself stays.
				Elrevia.Vcl.Units.Windows.RemoveDirectory(n + ProjectName.Text);
				// Dispatch compares Hints.Caption with the same literal texts that WizardsChange
				// assigns, and the two sets must stay identical. A caption that matches none of
				// these branches calls no creator.
				if (System.String.Compare(Hints.Caption, @"The project wizard will guide you through the creation of a setup visually. You may then further refine the setup in the script editor.") == 0)
					ProjectWizard();

				if (System.String.Compare(Hints.Caption, @"Generates a blank setup script. Useful for creating custom actions and/or highly customized installations.") == 0)
					CreateBlankProject();

				if (System.String.Compare(Hints.Caption, @"Generates a setup script for a typical Win32 Application, with support for installing the Windows Installer runtime.") == 0)
					CreateWin32Project();

				if (System.String.Compare(Hints.Caption, @"Generates a setup script for a typical .NET Application, with support for installing the Windows Installer runtime and the .NET framework.") == 0)
					CreateDotNetProject();

				if (System.String.Compare(Hints.Caption, @"Generates a setup script for a typical Java Application, with support for installing the Windows Installer and Java runtimes.") == 0)
					CreateJavaProject();

				if (System.String.Compare(Hints.Caption, @"Creates a Delphi project with skeleton declarations for required DLL exports. See the plug-in authoring guide for more information.") == 0)
					CreateDelphiProject();

				if (System.String.Compare(Hints.Caption, @"Creates a Visual C++ project with skeleton declarations for required DLL exports. See the plug-in authoring guide for more information.") == 0)
					CreateVCPPProject();

				// mrOk is set after whichever creator ran, including ProjectWizard when its wizard
				// form was closed without OK.
				ModalResult = TModalResult.mrOk;
			}
		}

		/// <summary>
		/// Prepares the dialog each time it is shown. ProjectSelection from the mnewproject unit
		/// picks the default name, page and preselected item, and then the folder and Subfolder are
		/// reset.
		/// </summary>
		public void FormShow(System.Object Sender)
		{
			string f = default(string);
			// Values 0 to 3 are handled. Any other value leaves the name, page and selection as
			// they were from the previous showing.
			if (mnewproject.Units.mnewproject.ProjectSelection == 0)
			{
				ProjectName.Text = @"My Installation Project";
				PageControl.ActivePage = TabSheet1;
				// The list gets focus, its selection is cleared and Items[0] is selected. Items[0]
				// is Project Wizard, the only entry FormCreate adds to Wizards.
				Wizards.SetFocus();
				Wizards.ClearSelection();
				Wizards.Items[0].Selected = true;
			}

			if (mnewproject.Units.mnewproject.ProjectSelection == 1)
			{
				ProjectName.Text = @"My Win32 Script";
				PageControl.ActivePage = TabSheet2;
				Templates.SetFocus();
				Templates.ClearSelection();
				// Index 1 of Templates is the second item FormCreate adds (Win32 Script; Blank
				// Script is 0), so FormCreate's order must stay in step with these indexes.
				Templates.Items[1].Selected = true;
			}

			if (mnewproject.Units.mnewproject.ProjectSelection == 2)
			{
				ProjectName.Text = @"My dotNET Script";
				PageControl.ActivePage = TabSheet2;
				Templates.SetFocus();
				Templates.ClearSelection();
				// Index 2 is the third item added to Templates, the .NET Script entry.
				Templates.Items[2].Selected = true;
			}

			if (mnewproject.Units.mnewproject.ProjectSelection == 3)
			{
				ProjectName.Text = @"My Project";
				PageControl.ActivePage = AllX;
				All.SetFocus();
				// No item is preselected on this page, unlike the other three cases, so the user
				// must pick one.
				All.ClearSelection();
			}
			// f receives a folder path from GetSpecialFolder for code 5 and is normalized into
			// ProjectFolder by AssertDir. Subfolder is checked again on every show, overriding the
			// previous choice.
			uMIASysInfo.Units.uMIASysInfo.GetSpecialFolder(5, ref f);
			Subfolder.Checked = true;
			ProjectFolder.Text = mUtils.Units.mUtils.AssertDir(f);
		}

		/// <summary>
		/// Fills the four list views. Each caption must equal a string tested in WizardsChange, and
		/// ImageIndex picks an image by its position in the form's image list. d is reused for each
		/// newly added item.
		/// </summary>
		public void FormCreate(System.Object Sender)
		{
			TListItem d;
			d = Wizards.Items.Add();
			d.Caption = @"Project Wizard";
			d.ImageIndex = 1;

			// Templates order is Blank, Win32, .NET, Java; FormShow selects indexes 1 and 2 of
			// this list.
			d = Templates.Items.Add();
			d.Caption = @"Blank Script";
			d.ImageIndex = 2;

			d = Templates.Items.Add();
			d.Caption = @"Win32 Script";
			d.ImageIndex = 0;

			d = Templates.Items.Add();
			d.Caption = @".NET Script";
			d.ImageIndex = 3;

			d = Templates.Items.Add();
			d.Caption = @"Java Script";
			d.ImageIndex = 7;

			// PlugIns gets two entries, and their captions are matched in both WizardsChange and
			// AllDblClick.
			d = PlugIns.Items.Add();
			d.Caption = @"Visual C++ Plug-In";
			d.ImageIndex = 5;

			d = PlugIns.Items.Add();
			d.Caption = @"Delphi Plug-In";
			d.ImageIndex = 4;

			// All gets a copy of every item above, in the order wizard, templates, plug-ins, with
			// the same captions and images, so both routes lead to the same hints and creators.
			d = All.Items.Add();
			d.Caption = @"Project Wizard";
			d.ImageIndex = 1;

			d = All.Items.Add();
			d.Caption = @"Blank Script";
			d.ImageIndex = 2;

			d = All.Items.Add();
			d.Caption = @"Win32 Script";
			d.ImageIndex = 0;

			d = All.Items.Add();
			d.Caption = @".NET Script";
			d.ImageIndex = 3;

			d = All.Items.Add();
			d.Caption = @"Java Script";
			d.ImageIndex = 7;

			d = All.Items.Add();
			d.Caption = @"Visual C++ Plug-In";
			d.ImageIndex = 5;

			d = All.Items.Add();
			d.Caption = @"Delphi Plug-In";
			d.ImageIndex = 4;
		}

		/// <summary>
		/// Builds an empty project. It clears the shared project structures, marks them unchanged,
		/// refreshes the UI and script view, then saves under the dialog's name and folder. The
		/// reset must come before SaveProjectIntoFolder, which saves whatever state the structures
		/// hold.
		/// </summary>
		public void CreateBlankProject()
		{
			mui.Units.mui.ui.ClearProjectStructs();
			// Dirty is cleared before the UI refresh and the save, so the new project starts out
			// unmodified.
			mui.Units.mui.Dirty = false;
			mui.Units.mui.ui.AdjustUIProjectChanged();
			mui.Units.mui.ui.RenderScript();
			SaveProjectIntoFolder();
		}

		public void CreateWin32Project()
		{
			// The template creators differ only in the folder under EXEDIR\Templates.
			// CloneTemplateProject takes that folder's last name as the template file base name,
			// so this folder must hold Win32.mia and Win32.mpr.
			CloneTemplateProject(mUtils.Units.mUtils.EXEDIR + @"Templates\Win32");
		}

		public void CreateDotNetProject()
		{
			// The base name is dotNET, so the folder must contain dotNET.mia and dotNET.mpr.
			CloneTemplateProject(mUtils.Units.mUtils.EXEDIR + @"Templates\dotNET");
		}

		public void CreateJavaProject()
		{
			// The base name is Java, so the folder must contain Java.mia and Java.mpr.
			CloneTemplateProject(mUtils.Units.mUtils.EXEDIR + @"Templates\Java");
		}

		/// <summary>
		/// Copies a plug-in skeleton from EXEDIR\Templates\Plug-Ins into the project folder,
		/// including its 2copy subfolder. It then rewrites register.reg with the project's name and
		/// DLL path. A wait cursor shows during the copy, and afterwards it offers to open the
		/// folder. AllDblClick has already created or emptied that folder.
		/// </summary>
		public void CreateDelphiProject()
		{
			int i = 0;
			TStringList s = default(TStringList);
			Elrevia.Delphi.Text t = default(Elrevia.Delphi.Text), x = default(Elrevia.Delphi.Text);
			string n = default(string), y = default(string), l = default(string);
			uint q = default(uint);
			uint o = default(uint);
			// Loads the system wait cursor. o keeps the cursor that was active so it can be
			// restored before the closing message box.
			q = Elrevia.Vcl.Units.Windows.LoadCursor(0, Elrevia.Vcl.Units.Windows.IDC_WAIT);
			o = Elrevia.Vcl.Units.Windows.SetCursor(q);
			// Recomputes the project folder exactly as AllDblClick did, so both places must use
			// the same Subfolder rule.
			n = mUtils.Units.mUtils.AssertDir(ProjectFolder.Text);
			if (Subfolder.Checked)
				n = n + ProjectName.Text + @"\";
			// FindAllFilesEx returns a new list. This method frees it after each copy loop and
			// then fetches the next one.
			s = mUtils.Units.mUtils.FindAllFilesEx(mUtils.Units.mUtils.EXEDIR + @"Templates\Plug-Ins\Delphi\*.*", false, false);
			// i counts from 1 to Count and reads s[i-1], a 1-based counter over a 0-based list. An
			// empty list skips the loop.
			for (i = 1; i < (s.Count + 1); i++)
			{
				y = s[i - 1];
				{
					string _ = System.IO.Path.GetFileName(y);
					// Each file keeps its own name. The false last argument of CopyFile lets it
					// overwrite an existing file of the same name.
					Elrevia.Vcl.Units.Windows.CopyFile(s[i - 1], n + _, false);
				}
			}

			s.Free();
			s = mUtils.Units.mUtils.FindAllFilesEx(mUtils.Units.mUtils.EXEDIR + @"Templates\Plug-Ins\Delphi\2copy\*.*", false, false);
			// The subfolder is created before copying into it, because CopyFile does not create
			// missing folders.
			Elrevia.Vcl.Units.FileCtrl.ForceDirectories(n + @"2copy\");
			for (i = 1; i < (s.Count + 1); i++)
			{
				y = s[i - 1];
				{
					string _ = System.IO.Path.GetFileName(y);
					Elrevia.Vcl.Units.Windows.CopyFile(s[i - 1], n + @"2copy\" + _, false);
				}
			}

			s.Free();
			// x reads the copied register.reg and t writes registerx.reg beside it. The original
			// is replaced only after both files are closed.
			Elrevia.Delphi.Units.System.AssignFile(ref x, n + @"register.reg");
			Elrevia.Delphi.Units.System.AssignFile(ref t, n + @"registerx.reg");
			Elrevia.Delphi.Units.System.Reset(x);
			Elrevia.Delphi.Units.System.Rewrite(t);
			// Each pass reads one whole line and then consumes its line break with ReadLn before
			// substituting.
			while (!x.Eof())
			{
				l = x.ReadWideString();
				x.ReadLn();
				// $$$ becomes the project name. %%% becomes the full path of mIDEPlug.dll in the
				// project folder with every backslash doubled, as string values in .reg files
				// need. For example, folder C:\P\ yields C:\\P\\mIDEPlug.dll.
				l = Elrevia.Vcl.Units.SysUtils.StringReplace(l, @"$$$", ProjectName.Text, TReplaceFlags.rfReplaceAll);
				l = Elrevia.Vcl.Units.SysUtils.StringReplace(l, @"%%%", Elrevia.Vcl.Units.SysUtils.StringReplace(n + @"mIDEPlug.dll", @"\", @"\\", TReplaceFlags.rfReplaceAll), TReplaceFlags.rfReplaceAll);
				t.WriteWideString(l, 0).WriteLn();
			}

			Elrevia.Delphi.Units.System.CloseFile(x);
			Elrevia.Delphi.Units.System.CloseFile(t);
			// The copied template file is deleted and the rewritten one is renamed to take its
			// place.
			System.IO.File.Delete(n + @"register.reg");
			Elrevia.Vcl.Units.SysUtils.RenameFile(n + @"registerx.reg", n + @"register.reg");
			// The original cursor comes back before the modal question, so the box is not shown
			// with a wait cursor.
			Elrevia.Vcl.Units.Windows.SetCursor(o);
			if (Elrevia.Vcl.Units.Forms.Application.MessageBox(@"Delphi project created. Would you like to open an Explorer window to browse the project folder?", @"SyteTor", Elrevia.Vcl.Units.Windows.MB_YESNO | Elrevia.Vcl.Units.Windows.MB_ICONQUESTION) == Elrevia.Vcl.Units.Windows.IDYES)
				Elrevia.Vcl.Units.ShellAPI.ShellExecute(Handle, @"open", n, @"", @"""" + n + @"""", 5);
		}

		/// <summary>
		/// Follows the same steps as CreateDelphiProject, but copies from the VCPP template folder
		/// and its Debug subfolder instead of 2copy. Both methods patch register.reg with the same
		/// $$$ and %%% placeholders.
		/// </summary>
		public void CreateVCPPProject()
		{
			int i = 0;
			TStringList s = default(TStringList);
			Elrevia.Delphi.Text t = default(Elrevia.Delphi.Text), x = default(Elrevia.Delphi.Text);
			string n = default(string), y = default(string), l = default(string);
			uint q = default(uint);
			uint o = default(uint);
			q = Elrevia.Vcl.Units.Windows.LoadCursor(0, Elrevia.Vcl.Units.Windows.IDC_WAIT);
			o = Elrevia.Vcl.Units.Windows.SetCursor(q);
			n = mUtils.Units.mUtils.AssertDir(ProjectFolder.Text);
			if (Subfolder.Checked)
				n = n + ProjectName.Text + @"\";
			// The plug-in template files are copied flat into the project folder, overwriting
			// existing names.
			s = mUtils.Units.mUtils.FindAllFilesEx(mUtils.Units.mUtils.EXEDIR + @"Templates\Plug-Ins\VCPP\*.*", false, false);
			for (i = 1; i < (s.Count + 1); i++)
			{
				y = s[i - 1];
				{
					string _ = System.IO.Path.GetFileName(y);
					Elrevia.Vcl.Units.Windows.CopyFile(s[i - 1], n + _, false);
				}
			}

			s.Free();
			s = mUtils.Units.mUtils.FindAllFilesEx(mUtils.Units.mUtils.EXEDIR + @"Templates\Plug-Ins\VCPP\Debug\*.*", false, false);
			// Debug is created before its files are copied in, since CopyFile needs the folder to
			// exist.
			Elrevia.Vcl.Units.FileCtrl.ForceDirectories(n + @"Debug\");
			for (i = 1; i < (s.Count + 1); i++)
			{
				y = s[i - 1];
				{
					string _ = System.IO.Path.GetFileName(y);
					Elrevia.Vcl.Units.Windows.CopyFile(s[i - 1], n + @"Debug\" + _, false);
				}
			}

			s.Free();
			Elrevia.Delphi.Units.System.AssignFile(ref x, n + @"register.reg");
			Elrevia.Delphi.Units.System.AssignFile(ref t, n + @"registerx.reg");
			Elrevia.Delphi.Units.System.Reset(x);
			Elrevia.Delphi.Units.System.Rewrite(t);
			while (!x.Eof())
			{
				l = x.ReadWideString();
				x.ReadLn();
				// The substitution is the same as in CreateDelphiProject: the project name for $$$
				// and the escaped path of mIDEPlug.dll for %%%.
				l = Elrevia.Vcl.Units.SysUtils.StringReplace(l, @"$$$", ProjectName.Text, TReplaceFlags.rfReplaceAll);
				l = Elrevia.Vcl.Units.SysUtils.StringReplace(l, @"%%%", Elrevia.Vcl.Units.SysUtils.StringReplace(n + @"mIDEPlug.dll", @"\", @"\\", TReplaceFlags.rfReplaceAll), TReplaceFlags.rfReplaceAll);
				t.WriteWideString(l, 0).WriteLn();
			}

			Elrevia.Delphi.Units.System.CloseFile(x);
			Elrevia.Delphi.Units.System.CloseFile(t);
			System.IO.File.Delete(n + @"register.reg");
			Elrevia.Vcl.Units.SysUtils.RenameFile(n + @"registerx.reg", n + @"register.reg");
			Elrevia.Vcl.Units.Windows.SetCursor(o);
			if (Elrevia.Vcl.Units.Forms.Application.MessageBox(@"Visual C++ project created. Would you like to open an Explorer window to browse the project folder?", @"SyteTor", Elrevia.Vcl.Units.Windows.MB_YESNO | Elrevia.Vcl.Units.Windows.MB_ICONQUESTION) == Elrevia.Vcl.Units.Windows.IDYES)
				Elrevia.Vcl.Units.ShellAPI.ShellExecute(Handle, @"open", n, @"", @"""" + n + @"""", 5);
		}

		/// <summary>
		/// Resets and shows the wizard form, and on OK turns its answers into project settings and
		/// a complete setup script. The script is emitted command by command through
		/// EmitAddCommand. Every If, Wizard Loop or Else must be closed by a matching End, and each
		/// Label name must equal its GoTo targets. The method ends by saving the project,
		/// finalizing the script to ProjectName.mia, reloading the .mpr and optionally building.
		/// </summary>
		public void ProjectWizard()
		{
			TTreeNode root = default(TTreeNode), defaultNode = default(TTreeNode);
			TStringList dirs = default(TStringList), plugins = default(TStringList);
			string setting = default(string);
			string themeText = default(string), themeLower = default(string);
			string source = default(string), target = default(string), link = default(string);
			string shortcutText = default(string), sourceText = default(string);
			bool forcePrereq = false, wizardLoop = false, loopTheme = false;
			int memIndex = 0, f = 0, d = 0, i = 0, components = 0, total = 0;
			// The wizard's file, shortcut and registry lists are read later when install commands
			// are emitted. Clearing them here drops entries left over from an earlier run.
			mwizard.Units.mwizard.slFiles.Clear();
			mwizard.Units.mwizard.slShortcuts.Clear();
			mwizard.Units.mwizard.slReg.Clear();
			// Defaults are written into the wizard's controls on every call, so values typed in a
			// previous run are not kept.
			mwizard.Units.mwizard.Wizard.ProductName.Text = ProjectName.Text;
			mwizard.Units.mwizard.Wizard.Version.Text = @"1.0";
			mwizard.Units.mwizard.Wizard.Manufacturer.Text = @"My Company";
			mwizard.Units.mwizard.Wizard.Copyright.Text = @"Copyright(C) 2004 My Company. All rights reserved.";
			mwizard.Units.mwizard.Wizard.Website.Text = @"http://www.mywebsite.com/";
			mwizard.Units.mwizard.Wizard.MinimumOS.ItemIndex = 0;
			mwizard.Units.mwizard.Wizard.MinimumIE.ItemIndex = 0;
			mwizard.Units.mwizard.Wizard.MinimumMem.ItemIndex = 0;
			mwizard.Units.mwizard.Wizard.MinimumRes.ItemIndex = 0;
			mwizard.Units.mwizard.Wizard.msi20.Checked = true;
			mwizard.Units.mwizard.Wizard.dotNET.Checked = false;
			mwizard.Units.mwizard.Wizard.JSharp.Checked = false;
			mwizard.Units.mwizard.Wizard.DirectX.Checked = false;
			mwizard.Units.mwizard.Wizard.MDAC.Checked = false;
			mwizard.Units.mwizard.Wizard.VB.Checked = false;
			mwizard.Units.mwizard.Wizard.VC.Checked = false;
			// The feature tree is rebuilt with a root at index 0 and a Default child at index 1.
			// Later loops rely on these positions: component definitions start at index 1 and
			// setup-type state changes start at index 2.
			mwizard.Units.mwizard.Wizard.Features.Items.Clear();
			root = mwizard.Units.mwizard.Wizard.Features.Items.Add(null, @"All Features");
			root.ImageIndex = 2;
			root.SelectedIndex = 2;
			setting = @"";
			defaultNode = mwizard.Units.mwizard.Wizard.Features.Items.AddChild(root, @"Default");
			defaultNode.ImageIndex = 1;
			defaultNode.SelectedIndex = 1;
			root.Expand(true);
			mwizard.Units.mwizard.Wizard.Features.Selected = root;
			// Expands the first node of the Folders tree and asks the wizard to refresh its files
			// page after the lists were cleared.
			mwizard.Units.mwizard.Wizard.Folders.Items[0].Expand(true);
			mwizard.Units.mwizard.Wizard.UpdateFilesPage();
			// The dialogs folder under EXEDIR is listed, and only entries that are directories
			// become theme names, using their last path part. For example, EXEDIR\dialogs\modern
			// yields the theme modern.
			dirs = mUtils.Units.mUtils.FindAllFilesEx(mUtils.Units.mUtils.EXEDIR + @"dialogs\*.*", false, true);
			mwizard.Units.mwizard.Wizard.Theme.Items.Clear();
			for (f = 1; f < (dirs.Count + 1); f++)
			{
				if (System.IO.Directory.Exists(dirs[f - 1]))
				{
					string _ = System.IO.Path.GetFileName(dirs[f - 1]);
					mwizard.Units.mwizard.Wizard.Theme.Items.Add(_);
				}
			}

			dirs.Free();
			// Selects the first theme and calls ThemeChange directly, so the wizard reacts to the
			// preselected theme before it is shown.
			mwizard.Units.mwizard.Wizard.Theme.ItemIndex = 0;
			mwizard.Units.mwizard.Wizard.ThemeChange(this);
			mwizard.Units.mwizard.Wizard.Maintenance.Checked = true;
			mwizard.Units.mwizard.Wizard.CustomSetup.Checked = true;
			mwizard.Units.mwizard.Wizard.CDBuild.Checked = true;
			mwizard.Units.mwizard.Wizard.BuildNow.Checked = true;
			// The modal result is compared with IDOK. Any other result leaves the project
			// untouched, and the method returns with nothing emitted.
			if (mwizard.Units.mwizard.Wizard.ShowModal() == Elrevia.Vcl.Units.Windows.IDOK)
			{
				// From here on, the shared ProjectStruct is reset and filled again from the
				// wizard's fields.
				mui.Units.mui.ui.ClearProjectStructs();
				mui.Units.mui.ProjectStruct.Name = mwizard.Units.mwizard.Wizard.ProductName.Text;
				mui.Units.mui.ProjectStruct.BuildDebug = false;
				// The three build checks are tested in order, so if more than one is checked the
				// last one wins. With none checked, BuildLayout keeps the value left by
				// ClearProjectStructs.
				if (mwizard.Units.mwizard.Wizard.CDBuild.Checked)
					mui.Units.mui.ProjectStruct.BuildLayout = 0;

				if (mwizard.Units.mwizard.Wizard.SFXBuild.Checked)
					mui.Units.mui.ProjectStruct.BuildLayout = 1;

				if (mwizard.Units.mwizard.Wizard.WebBuild.Checked)
					mui.Units.mui.ProjectStruct.BuildLayout = 2;
				mui.Units.mui.ProjectStruct.BuildCustomFolder = mwizard.Units.mwizard.Wizard.BuildFolder.Text;
				// BuildInFolder is the inverse of CustomBuild. The custom folder text is stored
				// either way.
				mui.Units.mui.ProjectStruct.BuildInFolder = !mwizard.Units.mwizard.Wizard.CustomBuild.Checked;
				mui.Units.mui.ProjectStruct.Manufacturer = mwizard.Units.mwizard.Wizard.Manufacturer.Text;
				// Code and Revision each get a separate fresh value from CreateGUIDUp on every
				// wizard run, while UpgradeCode and OutputFile are left empty.
				mui.Units.mui.ProjectStruct.Code = mUtils.Units.mUtils.CreateGUIDUp();
				mui.Units.mui.ProjectStruct.UpgradeCode = @"";
				mui.Units.mui.ProjectStruct.Version = mwizard.Units.mwizard.Wizard.Version.Text;
				mui.Units.mui.ProjectStruct.Language = @"English";
				mui.Units.mui.ProjectStruct.Title = mwizard.Units.mwizard.Wizard.ProductName.Text;
				mui.Units.mui.ProjectStruct.Subject = mwizard.Units.mwizard.Wizard.ProductName.Text + @" Installation";
				mui.Units.mui.ProjectStruct.Author = mwizard.Units.mwizard.Wizard.Manufacturer.Text;
				mui.Units.mui.ProjectStruct.Comments = @"All rights reserved";
				mui.Units.mui.ProjectStruct.Revision = mUtils.Units.mUtils.CreateGUIDUp();
				mui.Units.mui.ProjectStruct.arPublisher = mwizard.Units.mwizard.Wizard.Manufacturer.Text;
				mui.Units.mui.ProjectStruct.arContact = mwizard.Units.mwizard.Wizard.Manufacturer.Text;
				mui.Units.mui.ProjectStruct.arHelp = mwizard.Units.mwizard.Wizard.Website.Text;
				mui.Units.mui.ProjectStruct.arUpdates = mwizard.Units.mwizard.Wizard.Website.Text;
				mui.Units.mui.ProjectStruct.arComments = @"All rights reserved";
				mui.Units.mui.ProjectStruct.OutputFile = @"";
				mui.Units.mui.ProjectStruct.AutoIncrement = true;
				// PROJDIR is the shared project folder used by the save and load calls at the end.
				// It follows the same Subfolder rule as AllDblClick and is created if missing.
				mUtils.Units.mUtils.PROJDIR = mUtils.Units.mUtils.AssertDir(ProjectFolder.Text);
				if (Subfolder.Checked)
					mUtils.Units.mUtils.PROJDIR = mUtils.Units.mUtils.PROJDIR + ProjectName.Text + @"\";
				Elrevia.Vcl.Units.FileCtrl.ForceDirectories(mUtils.Units.mUtils.PROJDIR);
				mui.Units.mui.CurrentProjectName = mUtils.Units.mUtils.PROJDIR + ProjectName.Text + @".mpr";
				mui.Units.mui.ScriptFile = ProjectName.Text + @".mia";
				// Drives the add-dialog form without showing it. It ticks Auto, copies the
				// wizard's theme list and index, then calls its OK handler as if the button had
				// been pressed.
				madddialog.Units.madddialog.AddDialog.Auto.Checked = true;
				madddialog.Units.madddialog.AddDialog.Themes.Items.CommaText = mwizard.Units.mwizard.Wizard.Theme.Items.CommaText;
				madddialog.Units.madddialog.AddDialog.Themes.ItemIndex = mwizard.Units.mwizard.Wizard.Theme.ItemIndex;
				madddialog.Units.madddialog.AddDialog.OKClick(this);
				// InitializeScript must run before any EmitAddCommand call. Breakpoints is cleared
				// here and filled again once the script's line count is known.
				mautomate.Units.mautomate.InitializeScript();
				mui.Units.mui.Breakpoints.Clear();
				// The script header is a run of Comment commands, and the product name is spliced
				// into one of its lines.
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @""" """);
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @""" M     M  SSSSSS  IIIIII""");
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @""" MM   MM  SS        II         ZalnoZa International""");
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @""" M M M M  SSSSSS    II         Copyright(c) 1996-2004""");
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @""" M  M  M      SS    II         All rights reserved""");
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @""" M     M  SSSSSS  IIIIII""");
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @""" """);
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""            Project Name: " + mwizard.Units.mwizard.Wizard.ProductName.Text + @"""");
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""             Description: SyteTor Installation Script""");
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""                Comments: Generated by the Project Wizard""");
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""""");
				// Each minimum-requirement check is emitted only for a non-zero index. The switch
				// turns the chosen index into the code passed to Get System Settings; for example,
				// index 3 emits "CHECKOS","21". An index that is not listed leaves setting as the
				// empty string set earlier.
				if (mwizard.Units.mwizard.Wizard.MinimumOS.ItemIndex != 0)
				{
					switch (mwizard.Units.mwizard.Wizard.MinimumOS.ItemIndex)
					{
					case 1:
						{
							setting = @"19";
						}
						break;
					case 2:
						{
							setting = @"20";
						}
						break;
					case 3:
						{
							setting = @"21";
						}
						break;
					case 4:
						{
							setting = @"22";
						}
						break;
					case 5:
						{
							setting = @"23";
						}
						break;
					case 6:
						{
							setting = @"24";
						}
						break;
					case 7:
						{
							setting = @"25";
						}
						break;
					case 8:
						{
							setting = @"26";
						}
						break;
					case 9:
						{
							setting = @"17";
						}
						break;
					case 10:
						{
							setting = @"18";
						}
						break;
					case 0:
						break;
					}
					// Every check block has the same shape: fetch a value into a variable, test
					// it, show an error box and terminate, then End and a blank comment.
					mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""Check system has at least " + mwizard.Units.mwizard.Wizard.MinimumOS.Text + @"""");
					mautomate.Units.mautomate.EmitAddCommand(@"Get System Settings", @"""CHECKOS"",""" + setting + @"""");
					mautomate.Units.mautomate.EmitAddCommand(@"If", @"""CHECKOS"",""0"",""TRUE"",""TRUE""");
					mautomate.Units.mautomate.EmitAddCommand(@"MessageBox", @"""$TITLE$ Setup Error"",""This product cannot be installed on versions of Windows older than " + mwizard.Units.mwizard.Wizard.MinimumOS.Text + @". Please upgrade your operating system and try again."",""3"",""1"",""""");
					mautomate.Units.mautomate.EmitAddCommand(@"Terminate Install", @"");
					mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
					mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""""");
				}

				if (mwizard.Units.mwizard.Wizard.MinimumIE.ItemIndex != 0)
				{
					// The IE-version list maps indexes 1 to 16 onto codes 37 to 52, one step per
					// index.
					switch (mwizard.Units.mwizard.Wizard.MinimumIE.ItemIndex)
					{
					case 1:
						{
							setting = @"37";
						}
						break;
					case 2:
						{
							setting = @"38";
						}
						break;
					case 3:
						{
							setting = @"39";
						}
						break;
					case 4:
						{
							setting = @"40";
						}
						break;
					case 5:
						{
							setting = @"41";
						}
						break;
					case 6:
						{
							setting = @"42";
						}
						break;
					case 7:
						{
							setting = @"43";
						}
						break;
					case 8:
						{
							setting = @"44";
						}
						break;
					case 9:
						{
							setting = @"45";
						}
						break;
					case 10:
						{
							setting = @"46";
						}
						break;
					case 11:
						{
							setting = @"47";
						}
						break;
					case 12:
						{
							setting = @"48";
						}
						break;
					case 13:
						{
							setting = @"49";
						}
						break;
					case 14:
						{
							setting = @"50";
						}
						break;
					case 15:
						{
							setting = @"51";
						}
						break;
					case 16:
						{
							setting = @"52";
						}
						break;
					case 0:
						break;
					}
					mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""Check system has at least " + mwizard.Units.mwizard.Wizard.MinimumIE.Text + @"""");
					mautomate.Units.mautomate.EmitAddCommand(@"Get System Settings", @"""CHECKIE"",""" + setting + @"""");
					mautomate.Units.mautomate.EmitAddCommand(@"If", @"""CHECKIE"",""0"",""TRUE"",""TRUE""");
					mautomate.Units.mautomate.EmitAddCommand(@"MessageBox", @"""$TITLE$ Setup Error"",""This product requires " + mwizard.Units.mwizard.Wizard.MinimumIE.Text + @" or later. Please install it and try again."",""3"",""1"",""""");
					mautomate.Units.mautomate.EmitAddCommand(@"Terminate Install", @"");
					mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
					mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""""");
				}

				if (mwizard.Units.mwizard.Wizard.MinimumMem.ItemIndex != 0)
				{
					// Unlike the other checks, the memory code is the item index itself; for
					// example, index 3 gives setting "3".
					memIndex = mwizard.Units.mwizard.Wizard.MinimumMem.ItemIndex;
					setting = System.Convert.ToString(memIndex);
					mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""Check system has at least " + mwizard.Units.mwizard.Wizard.MinimumMem.Text + @"""");
					mautomate.Units.mautomate.EmitAddCommand(@"Get System Settings", @"""CHECKMEM"",""" + setting + @"""");
					mautomate.Units.mautomate.EmitAddCommand(@"If", @"""CHECKMEM"",""0"",""TRUE"",""TRUE""");
					mautomate.Units.mautomate.EmitAddCommand(@"MessageBox", @"""$TITLE$ Setup Error"",""This product requires at least " + mwizard.Units.mwizard.Wizard.MinimumMem.Text + @". Setup cannot continue."",""3"",""1"",""""");
					mautomate.Units.mautomate.EmitAddCommand(@"Terminate Install", @"");
					mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
					mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""""");
				}

				if (mwizard.Units.mwizard.Wizard.MinimumRes.ItemIndex != 0)
				{
					// The resolution list maps indexes 1 to 5 onto codes 8 to 12.
					switch (mwizard.Units.mwizard.Wizard.MinimumRes.ItemIndex)
					{
					case 1:
						{
							setting = @"8";
						}
						break;
					case 2:
						{
							setting = @"9";
						}
						break;
					case 3:
						{
							setting = @"10";
						}
						break;
					case 4:
						{
							setting = @"11";
						}
						break;
					case 5:
						{
							setting = @"12";
						}
						break;
					case 0:
						break;
					}
					mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""Check system has at least " + mwizard.Units.mwizard.Wizard.MinimumRes.Text + @"""");
					mautomate.Units.mautomate.EmitAddCommand(@"Get System Settings", @"""CHECKRES"",""" + setting + @"""");
					mautomate.Units.mautomate.EmitAddCommand(@"If", @"""CHECKRES"",""0"",""TRUE"",""TRUE""");
					mautomate.Units.mautomate.EmitAddCommand(@"MessageBox", @"""$TITLE$ Setup Error"",""This product requires at least " + mwizard.Units.mwizard.Wizard.MinimumRes.Text + @". Setup cannot continue."",""3"",""1"",""""");
					mautomate.Units.mautomate.EmitAddCommand(@"Terminate Install", @"");
					mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
					mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""""");
				}

				// Theme.Text is lower-cased each time it is tested, and null becomes empty. All
				// theme comparisons are against lower-case names, so a folder named Impact still
				// matches impact.
				themeText = mwizard.Units.mwizard.Wizard.Theme.Text;
				if (System.String.Compare(themeText, null) != 0)
					themeLower = themeText.ToLower();
				else
					themeLower = "";
				// The prerequisite section is emitted for every theme except impact. forcePrereq
				// is set to true just before the test, so the long condition always holds inside
				// this branch, whether or not any runtime is ticked.
				if (System.String.Compare(themeLower, @"impact") != 0)
				{
					forcePrereq = true;
					if (mwizard.Units.mwizard.Wizard.msi20.Checked || mwizard.Units.mwizard.Wizard.dotNET.Checked || mwizard.Units.mwizard.Wizard.JSharp.Checked || mwizard.Units.mwizard.Wizard.DirectX.Checked || mwizard.Units.mwizard.Wizard.MDAC.Checked || mwizard.Units.mwizard.Wizard.VB.Checked || mwizard.Units.mwizard.Wizard.VC.Checked || forcePrereq)
					{
						// PREREQ and PRELIST start as FALSE and empty. Each ticked runtime then
						// gets its own variable set to TRUE, followed by a detection command for
						// it.
						mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""Check setup pre-requisites""");
						mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""PREREQ"",""FALSE""");
						mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""PRELIST"",""""");
						if (mwizard.Units.mwizard.Wizard.msi20.Checked)
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""WINST20"",""TRUE""");

						if (mwizard.Units.mwizard.Wizard.dotNET.Checked)
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""DOTNET11"",""TRUE""");

						if (mwizard.Units.mwizard.Wizard.JSharp.Checked)
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""JS11"",""TRUE""");

						if (mwizard.Units.mwizard.Wizard.DirectX.Checked)
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""DX9"",""TRUE""");

						if (mwizard.Units.mwizard.Wizard.MDAC.Checked)
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""MDAC28"",""TRUE""");

						if (mwizard.Units.mwizard.Wizard.VB.Checked)
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""VBSP6"",""TRUE""");

						if (mwizard.Units.mwizard.Wizard.VC.Checked)
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""VCSP6"",""TRUE""");

						if (mwizard.Units.mwizard.Wizard.msi20.Checked)
							mautomate.Units.mautomate.EmitAddCommand(@"Windows Installer", @"""TRUE,FALSE,WINST20"",""mWinRun.dll\mWinRunExec.dll""");

						if (mwizard.Units.mwizard.Wizard.dotNET.Checked)
							mautomate.Units.mautomate.EmitAddCommand(@".NET Framework", @"""TRUE,FALSE,DOTNET11"",""mDotNet.dll\mDotNetExec.dll""");

						if (mwizard.Units.mwizard.Wizard.JSharp.Checked)
							mautomate.Units.mautomate.EmitAddCommand(@"JSharp Runtime", @"""TRUE,JS11"",""mJS.dll\mJSExec.dll""");

						if (mwizard.Units.mwizard.Wizard.DirectX.Checked)
							mautomate.Units.mautomate.EmitAddCommand(@"DirectX Runtime", @"""FALSE,TRUE,FALSE,FALSE,DX9"",""mdxrun.dll\mdxexec.dll""");

						if (mwizard.Units.mwizard.Wizard.MDAC.Checked)
							mautomate.Units.mautomate.EmitAddCommand(@"MDAC Refresh", @"""TRUE,FALSE,FALSE,MDAC28"",""mmdacrun.dll\mmdacexec.dll""");

						if (mwizard.Units.mwizard.Wizard.VB.Checked)
							mautomate.Units.mautomate.EmitAddCommand(@"Visual Basic VM", @"""FALSE,TRUE,FALSE,VBSP6"",""mvb.dll\mvbexec.dll""");

						if (mwizard.Units.mwizard.Wizard.VC.Checked)
							mautomate.Units.mautomate.EmitAddCommand(@"Visual C++ Runtime", @"""TRUE,VCSP6"",""mmfc.dll\mmfcexec.dll""");
						// When an earlier version needs upgrading, PREREQ becomes TRUE and PRELIST
						// gains a line. Each $PRELIST$$NEWLINE$ append adds one entry, so two
						// missing items give two lines after the empty start.
						mautomate.Units.mautomate.EmitAddCommand(@"If", @"""NEEDSUPGRADE"",""0"",""TRUE"",""FALSE""");
						mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""PREREQ"",""TRUE""");
						mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""PRELIST"",""$PRELIST$$NEWLINE$Previous Version Uninstallation""");
						mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
						// For each ticked runtime whose variable is still FALSE after detection,
						// PREREQ becomes TRUE and its display name is appended to PRELIST.
						if (mwizard.Units.mwizard.Wizard.msi20.Checked)
						{
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""WINST20"",""0"",""FALSE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""PREREQ"",""TRUE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""PRELIST"",""$PRELIST$$NEWLINE$Windows Installer 2.0""");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
						}

						if (mwizard.Units.mwizard.Wizard.dotNET.Checked)
						{
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""DOTNET11"",""0"",""FALSE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""PREREQ"",""TRUE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""PRELIST"",""$PRELIST$$NEWLINE$Microsoft .NET Framework 1.1""");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
						}

						if (mwizard.Units.mwizard.Wizard.JSharp.Checked)
						{
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""JS11"",""0"",""FALSE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""PREREQ"",""TRUE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""PRELIST"",""$PRELIST$$NEWLINE$JSharp Runtime 1.1""");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
						}

						if (mwizard.Units.mwizard.Wizard.DirectX.Checked)
						{
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""DX9"",""0"",""FALSE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""PREREQ"",""TRUE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""PRELIST"",""$PRELIST$$NEWLINE$DirectX 9b""");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
						}

						if (mwizard.Units.mwizard.Wizard.MDAC.Checked)
						{
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""MDAC28"",""0"",""FALSE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""PREREQ"",""TRUE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""PRELIST"",""$PRELIST$$NEWLINE$MDAC Refresh 2.8""");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
						}

						if (mwizard.Units.mwizard.Wizard.VB.Checked)
						{
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""VBSP6"",""0"",""FALSE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""PREREQ"",""TRUE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""PRELIST"",""$PRELIST$$NEWLINE$Visual Basic 6 Virtual Machine, Service Pack 6""");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
						}

						if (mwizard.Units.mwizard.Wizard.VC.Checked)
						{
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""VCSP6"",""0"",""FALSE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""PREREQ"",""TRUE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""PRELIST"",""$PRELIST$$NEWLINE$Visual C++ 6 Runtime, Service Pack 6""");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
						}
						mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""""");
						mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""Install setup pre-requisites""");
						// Opens the block that shows the prereq dialog and terminates on CANCEL,
						// then shows the progress dialog. The End emitted after Hide Dialog closes
						// this block.
						mautomate.Units.mautomate.EmitAddCommand(@"If", @"""PREREQ"",""0"",""FALSE"",""TRUE""");
						mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""prereq"",""WIZARD"",""TRUE"","""",""TRUE"",""FALSE""");
						mautomate.Units.mautomate.EmitAddCommand(@"If", @"""WIZARD"",""0"",""CANCEL"",""FALSE""");
						mautomate.Units.mautomate.EmitAddCommand(@"Terminate Install", @"");
						mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
						mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""progressprereq"",""WIZARD"",""FALSE"","""",""TRUE"",""FALSE""");
						// The old-version removal block is emitted only when the plug-in list from
						// the registry contains the "(Un)Install MSI Setup" command. The returned
						// list is freed right after.
						plugins = mplugins.Units.mplugins.PlugIns.ReadPlugListFromRegistry();
						if (plugins.IndexOf(@"(Un)Install MSI Setup") != -1)
						{
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""NEEDSUPGRADE"",""0"",""TRUE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""REMOVEOLD"",""""");
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""ERROROLD"",""""");
							// The removal result in REMOVEOLD chooses between a warning that
							// includes ERROROLD and a reboot prompt. MAINTENANCE is set to FALSE
							// before the NEEDSUPGRADE block ends.
							mautomate.Units.mautomate.EmitAddCommand(@"(Un)Install MSI Setup", @"""REMOVE=ALL,TRUE,$PRODUCTCODE$,FALSE,,,REMOVEOLD,ERROROLD,TRUE"",""mMSI.dll\mMSIExec.dll""");
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""REMOVEOLD"",""0"",""ERROR"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"MessageBox", @"""$TITLE$ Setup"",""Unable to uninstall old version of $TITLE$. Some old files and settings may be orphaned.$NEWLINE$$NEWLINE$$ERROROLD$"",""2"",""1"",""""");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""REMOVEOLD"",""0"",""REBOOT"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"MessageBox", @"""$TITLE$ Setup"",""Your computer needs to be restarted before $TITLE$ Setup can continue.$NEWLINE$$NEWLINE$Please save your work in all running programs and click OK to restart your computer. Setup will resume once your computer restarts.$NEWLINE$$NEWLINE$If you click CANCEL, setup will exit. You will have to run setup again at a later time to install $TITLE$."",""2"",""2"",""REBOOTNOW""");
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""REBOOTNOW"",""0"",""OK"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Reboot and Resume", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"Else", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"Terminate Install", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""MAINTENANCE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
						}
						plugins.Free();
						// Each runtime install block starts with a web media block whose URL is
						// the website from AssertURL plus a fixed archive name. With an empty
						// website the URL is just the archive name, for example msirun.7zip.
						if (mwizard.Units.mwizard.Wizard.msi20.Checked)
						{
							mautomate.Units.mautomate.EmitAddCommand(@"Web Media Block", @"""MSIRUN"",""" + AssertURL(mwizard.Units.mwizard.Wizard.Website.Text) + @"msirun.7zip"",""FALSE""");
							// Three nested Ifs close with the three Ends below. The install runs
							// when detection left the variable FALSE, a test against SUCCESS
							// guards the reboot prompt, and the REBOOTNOW answer chooses between
							// rebooting and terminating.
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""WINST20"",""0"",""FALSE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""PROGRESSTEXT"",""Installing Windows Installer 2.0""");
							mautomate.Units.mautomate.EmitAddCommand(@"Windows Installer", @"""FALSE,FALSE,WINST20"",""mWinRun.dll\mWinRunExec.dll""");
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""WINST20"",""0"",""SUCCESS"",""TRUE""");
							mautomate.Units.mautomate.EmitAddCommand(@"MessageBox", @"""$TITLE$ Setup"",""Your computer needs to be restarted before $TITLE$ Setup can continue.$NEWLINE$$NEWLINE$Please save your work in all running programs and click OK to restart your computer. Setup will resume once your computer restarts.$NEWLINE$$NEWLINE$If you click CANCEL, setup will exit. You will have to run setup again at a later time to install $TITLE$."",""2"",""2"",""REBOOTNOW""");
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""REBOOTNOW"",""0"",""OK"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Reboot and Resume", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"Else", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"Terminate Install", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
						}

						if (mwizard.Units.mwizard.Wizard.dotNET.Checked)
						{
							mautomate.Units.mautomate.EmitAddCommand(@"Web Media Block", @"""DNETRUN"",""" + AssertURL(mwizard.Units.mwizard.Wizard.Website.Text) + @"dnetrun.7zip"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""DOTNET11"",""0"",""FALSE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""PROGRESSTEXT"",""Installing Microsoft .NET Framework 1.1""");
							mautomate.Units.mautomate.EmitAddCommand(@".NET Framework", @"""FALSE,FALSE,DOTNET11"",""mDotNet.dll\mDotNetExec.dll""");
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""DOTNET11"",""0"",""SUCCESS"",""TRUE""");
							mautomate.Units.mautomate.EmitAddCommand(@"MessageBox", @"""$TITLE$ Setup"",""Your computer needs to be restarted before $TITLE$ Setup can continue.$NEWLINE$$NEWLINE$Please save your work in all running programs and click OK to restart your computer. Setup will resume once your computer restarts.$NEWLINE$$NEWLINE$If you click CANCEL, setup will exit. You will have to run setup again at a later time to install $TITLE$."",""2"",""2"",""REBOOTNOW""");
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""REBOOTNOW"",""0"",""OK"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Reboot and Resume", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"Else", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"Terminate Install", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
						}

						if (mwizard.Units.mwizard.Wizard.JSharp.Checked)
						{
							mautomate.Units.mautomate.EmitAddCommand(@"Web Media Block", @"""JSRUN"",""" + AssertURL(mwizard.Units.mwizard.Wizard.Website.Text) + @"jsrun.7zip"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""JS11"",""0"",""FALSE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""PROGRESSTEXT"",""Installing Microsoft JSharp Redistributable 1.1""");
							mautomate.Units.mautomate.EmitAddCommand(@"JSharp Runtime", @"""FALSE,JS11"",""mJS.dll\mJSExec.dll""");
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""JS11"",""0"",""SUCCESS"",""TRUE""");
							mautomate.Units.mautomate.EmitAddCommand(@"MessageBox", @"""$TITLE$ Setup"",""Your computer needs to be restarted before $TITLE$ Setup can continue.$NEWLINE$$NEWLINE$Please save your work in all running programs and click OK to restart your computer. Setup will resume once your computer restarts.$NEWLINE$$NEWLINE$If you click CANCEL, setup will exit. You will have to run setup again at a later time to install $TITLE$."",""2"",""2"",""REBOOTNOW""");
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""REBOOTNOW"",""0"",""OK"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Reboot and Resume", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"Else", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"Terminate Install", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
						}

						if (mwizard.Units.mwizard.Wizard.DirectX.Checked)
						{
							mautomate.Units.mautomate.EmitAddCommand(@"Web Media Block", @"""DXRUN"",""" + AssertURL(mwizard.Units.mwizard.Wizard.Website.Text) + @"dxrun.7zip"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""DX9"",""0"",""FALSE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""PROGRESSTEXT"",""Installing DirectX 9b""");
							mautomate.Units.mautomate.EmitAddCommand(@"DirectX Runtime", @"""FALSE,FALSE,FALSE,TRUE,DX9"",""mDXRun.dll\mDXExec.dll""");
							// The DirectX and MDAC blocks test for REBOOT instead, and add an Else
							// holding a failure message and termination. That adds one more If and
							// End inside them.
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""DX9"",""0"",""REBOOT"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"MessageBox", @"""$TITLE$ Setup"",""Your computer needs to be restarted before $TITLE$ Setup can continue.$NEWLINE$$NEWLINE$Please save your work in all running programs and click OK to restart your computer. Setup will resume once your computer restarts.$NEWLINE$$NEWLINE$If you click CANCEL, setup will exit. You will have to run setup again at a later time to install $TITLE$."",""2"",""2"",""REBOOTNOW""");
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""REBOOTNOW"",""0"",""OK"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Reboot and Resume", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"Else", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"Terminate Install", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"Else", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""DX9"",""0"",""SUCCESS"",""TRUE""");
							mautomate.Units.mautomate.EmitAddCommand(@"MessageBox", @"""$TITLE$ Setup"",""DirectX 9b installation failed. Please check for sufficient disk space.$NEWLINE$$NEWLINE$Setup cannot continue."",""2"",""1"",""""");
							mautomate.Units.mautomate.EmitAddCommand(@"Terminate Install", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
						}

						if (mwizard.Units.mwizard.Wizard.MDAC.Checked)
						{
							mautomate.Units.mautomate.EmitAddCommand(@"Web Media Block", @"""MDACRUN"",""" + AssertURL(mwizard.Units.mwizard.Wizard.Website.Text) + @"mdacrun.7zip"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""MDAC28"",""0"",""FALSE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""PROGRESSTEXT"",""Installing MDAC Refresh 2.8""");
							mautomate.Units.mautomate.EmitAddCommand(@"MDAC Refresh", @"""FALSE,FALSE,TRUE,MDAC28"",""mMDACRun.dll\mMDACExec.dll""");
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""MDAC28"",""0"",""REBOOT"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"MessageBox", @"""$TITLE$ Setup"",""Your computer needs to be restarted before $TITLE$ Setup can continue.$NEWLINE$$NEWLINE$Please save your work in all running programs and click OK to restart your computer. Setup will resume once your computer restarts.$NEWLINE$$NEWLINE$If you click CANCEL, setup will exit. You will have to run setup again at a later time to install $TITLE$."",""2"",""2"",""REBOOTNOW""");
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""REBOOTNOW"",""0"",""OK"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Reboot and Resume", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"Else", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"Terminate Install", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"Else", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""MDAC28"",""0"",""SUCCESS"",""TRUE""");
							mautomate.Units.mautomate.EmitAddCommand(@"MessageBox", @"""$TITLE$ Setup"",""MDAC Refresh 2.8 installation failed. Please check for sufficient disk space.$NEWLINE$$NEWLINE$Setup cannot continue."",""2"",""1"",""""");
							mautomate.Units.mautomate.EmitAddCommand(@"Terminate Install", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
						}

						if (mwizard.Units.mwizard.Wizard.VB.Checked)
						{
							mautomate.Units.mautomate.EmitAddCommand(@"Web Media Block", @"""VBRUN"",""" + AssertURL(mwizard.Units.mwizard.Wizard.Website.Text) + @"vbrun.7zip"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""VBSP6"",""0"",""FALSE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""PROGRESSTEXT"",""Installing Visual Basic 6 Virtual Machine""");
							mautomate.Units.mautomate.EmitAddCommand(@"Visual Basic VM", @"""FALSE,FALSE,TRUE,VBSP6"",""mVB.dll\mVBExec.dll""");
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""VBSP6"",""0"",""SUCCESS"",""TRUE""");
							mautomate.Units.mautomate.EmitAddCommand(@"MessageBox", @"""$TITLE$ Setup"",""Your computer needs to be restarted before $TITLE$ Setup can continue.$NEWLINE$$NEWLINE$Please save your work in all running programs and click OK to restart your computer. Setup will resume once your computer restarts.$NEWLINE$$NEWLINE$If you click CANCEL, setup will exit. You will have to run setup again at a later time to install $TITLE$."",""2"",""2"",""REBOOTNOW""");
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""REBOOTNOW"",""0"",""OK"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Reboot and Resume", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"Else", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"Terminate Install", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
						}

						if (mwizard.Units.mwizard.Wizard.VC.Checked)
						{
							mautomate.Units.mautomate.EmitAddCommand(@"Web Media Block", @"""VCRUN"",""" + AssertURL(mwizard.Units.mwizard.Wizard.Website.Text) + @"vcrun.7zip"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""VCSP6"",""0"",""FALSE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""PROGRESSTEXT"",""Installing Visual C++ 6 Runtime""");
							mautomate.Units.mautomate.EmitAddCommand(@"Visual C++ Runtime", @"""FALSE,VCSP6"",""mMFC.dll\mMFCExec.dll""");
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""VCSP6"",""0"",""SUCCESS"",""TRUE""");
							mautomate.Units.mautomate.EmitAddCommand(@"MessageBox", @"""$TITLE$ Setup"",""Your computer needs to be restarted before $TITLE$ Setup can continue.$NEWLINE$$NEWLINE$Please save your work in all running programs and click OK to restart your computer. Setup will resume once your computer restarts.$NEWLINE$$NEWLINE$If you click CANCEL, setup will exit. You will have to run setup again at a later time to install $TITLE$."",""2"",""2"",""REBOOTNOW""");
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""REBOOTNOW"",""0"",""OK"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Reboot and Resume", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"Else", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"Terminate Install", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
						}
						// Hide Dialog closes the progress dialog, and the End closes the If on
						// PREREQ that was opened before the prereq dialog.
						mautomate.Units.mautomate.EmitAddCommand(@"Hide Dialog", @"");
						mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
						mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""""");
					}
				}

				// components counts the feature nodes after the root, and later sets how many
				// component blocks the install loop emits.
				components = 0;
				if (mwizard.Units.mwizard.Wizard.Features.Items.Count > 1)
					mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""Define Setup Components""");

				// f runs from 2 to Count and reads Items[f-1], which covers every node except the
				// root. For example, root plus Default plus one user feature gives Count 3, two
				// Define Component lines and components equal to 2.
				for (f = 2; f < (mwizard.Units.mwizard.Wizard.Features.Items.Count + 1); f++)
				{
					// The name and the description both use GetComponentNodePath of the same node.
					// Get Component State and Set Component State use the same call, so the names
					// agree across commands.
					mautomate.Units.mautomate.EmitAddCommand(@"Define Component", @"""" + mnewproject.Units.mnewproject.GetComponentNodePath(mwizard.Units.mwizard.Wizard.Features.Items[f - 1]) + @""",""TRUE"",""Description for " + mnewproject.Units.mnewproject.GetComponentNodePath(mwizard.Units.mwizard.Wizard.Features.Items[f - 1]) + @"""");
					components = components + 1;
				}

				if (mwizard.Units.mwizard.Wizard.Features.Items.Count > 1)
					mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""""");
				// The globals use fixed folder and setting codes. SHORTCUTFILESALL falls back to
				// SHORTCUTFILES when it comes back empty.
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""Initialize Setup Globals""");
				mautomate.Units.mautomate.EmitAddCommand(@"Get System Settings", @"""ISNT"",""18""");
				mautomate.Units.mautomate.EmitAddCommand(@"Get Folder Location", @"""PROGRAMFILES"",""20"",""FALSE""");
				mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""COMMONFILES"",""$PROGRAMFILES$\Common Files\""");
				mautomate.Units.mautomate.EmitAddCommand(@"Get Folder Location", @"""SHORTCUTFILESALL"",""14"",""TRUE""");
				mautomate.Units.mautomate.EmitAddCommand(@"Get Folder Location", @"""SHORTCUTFILES"",""14"",""FALSE""");
				mautomate.Units.mautomate.EmitAddCommand(@"If", @"""SHORTCUTFILESALL"",""0"","""",""FALSE""");
				mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""SHORTCUTFILESALL"",""$SHORTCUTFILES$""");
				mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
				mautomate.Units.mautomate.EmitAddCommand(@"Get Folder Location", @"""DESKTOPDIR"",""17"",""FALSE""");
				mautomate.Units.mautomate.EmitAddCommand(@"Get Folder Location", @"""WINDIR"",""25"",""FALSE""");
				mautomate.Units.mautomate.EmitAddCommand(@"Get Folder Location", @"""WINSYSDIR"",""23"",""FALSE""");
				mautomate.Units.mautomate.EmitAddCommand(@"Get Folder Location", @"""QUICKLAUNCHDIR"",""26"",""FALSE""");
				mautomate.Units.mautomate.EmitAddCommand(@"Get Folder Location", @"""WWWROOTDIR"",""27"",""FALSE""");
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""""");
				// On maintenance runs the script jumps to the Maintenance label. Otherwise it sets
				// TARGETDIR under PROGRAMFILES and sets STARTMENU from the manufacturer and
				// product names; manufacturer M and product P give "M P".
				mautomate.Units.mautomate.EmitAddCommand(@"If", @"""MAINTENANCE"",""0"",""TRUE"",""FALSE""");
				mautomate.Units.mautomate.EmitAddCommand(@"GoTo Label", @"""Maintenance""");
				mautomate.Units.mautomate.EmitAddCommand(@"Else", @"");
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""First Time Install""");
				mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""TARGETDIR"",""$PROGRAMFILES$\" + mwizard.Units.mwizard.Wizard.Manufacturer.Text + @" " + mwizard.Units.mwizard.Wizard.ProductName.Text + @"""");
				mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""STARTMENU"",""" + mwizard.Units.mwizard.Wizard.Manufacturer.Text + @" " + mwizard.Units.mwizard.Wizard.ProductName.Text + @"""");
				mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""""");
				// wizardLoop is true when CustomSetup is unchecked; when it is checked, it is true
				// only for the impact or modern themes. For example, CustomSetup checked with any
				// other theme gives false and leads to the labelled dialog chain below.
				if (!mwizard.Units.mwizard.Wizard.CustomSetup.Checked)
					wizardLoop = true;
				else
				{
					themeText = mwizard.Units.mwizard.Wizard.Theme.Text;
					if (System.String.Compare(themeText, null) != 0)
						themeLower = themeText.ToLower();
					else
						themeLower = "";
					if (System.String.Compare(themeLower, @"impact") == 0)
						loopTheme = true;
					else
					{
						themeText = mwizard.Units.mwizard.Wizard.Theme.Text;
						if (System.String.Compare(themeText, null) != 0)
							themeLower = themeText.ToLower();
						else
							themeLower = "";
						loopTheme = System.String.Compare(themeLower, @"modern") == 0;
					}

					wizardLoop = loopTheme;
				}
				if (wizardLoop)
				{
					// Inside a Wizard Loop the dialogs are listed in order with no explicit Back
					// handling. Impact shows two, modern shows eight including componentstree, and
					// other themes show seven. The loop's End is followed by a jump to Main
					// Install.
					mautomate.Units.mautomate.EmitAddCommand(@"Wizard Loop", @"");
					themeText = mwizard.Units.mwizard.Wizard.Theme.Text;
					if (System.String.Compare(themeText, null) != 0)
						themeLower = themeText.ToLower();
					else
						themeLower = "";
					if (System.String.Compare(themeLower, @"impact") == 0)
					{
						mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""registration"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
						mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""destination"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
					}
					else
					{
						themeText = mwizard.Units.mwizard.Wizard.Theme.Text;
						if (System.String.Compare(themeText, null) != 0)
							themeLower = themeText.ToLower();
						else
							themeLower = "";
						if (System.String.Compare(themeLower, @"modern") == 0)
						{
							mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""welcome"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""licensecheck"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""readme"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""registration"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""componentstree"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""destination"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""startmenu"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""startinstallation"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
						}
						else
						{
							mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""welcome"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""licensecheck"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""readme"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""registration"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""destination"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""startmenu"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""startinstallation"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
						}
					}
					mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
					mautomate.Units.mautomate.EmitAddCommand(@"GoTo Label", @"""Main Install""");
				}
				else
				{
					// This is the path without a loop. For impact it emits a short Wizard Loop.
					// Otherwise each dialog gets its own Label: Back jumps to the previous label,
					// and Cancel jumps to Main Install, whose first test terminates when WIZARD is
					// CANCEL.
					themeText = mwizard.Units.mwizard.Wizard.Theme.Text;
					if (System.String.Compare(themeText, null) != 0)
						themeLower = themeText.ToLower();
					else
						themeLower = "";
					if (System.String.Compare(themeLower, @"impact") == 0)
					{
						mautomate.Units.mautomate.EmitAddCommand(@"Wizard Loop", @"");
						mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""registration"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
						mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""destination"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
						mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
					}
					else
					{
						// Each Label name here is a GoTo target elsewhere in this method, so
						// renaming one means renaming every GoTo Label string that points at it.
						mautomate.Units.mautomate.EmitAddCommand(@"Label", @"""Welcome Dialog""");
						mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""welcome"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
						mautomate.Units.mautomate.EmitAddCommand(@"If", @"""WIZARD"",""0"",""CANCEL"",""FALSE""");
						mautomate.Units.mautomate.EmitAddCommand(@"GoTo Label", @"""Main Install""");
						mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
						mautomate.Units.mautomate.EmitAddCommand(@"Label", @"""License Check""");
						mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""licensecheck"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
						mautomate.Units.mautomate.EmitAddCommand(@"If", @"""WIZARD"",""0"",""BACK"",""FALSE""");
						mautomate.Units.mautomate.EmitAddCommand(@"GoTo Label", @"""Welcome Dialog""");
						mautomate.Units.mautomate.EmitAddCommand(@"Else If", @"""WIZARD"",""0"",""CANCEL"",""FALSE""");
						mautomate.Units.mautomate.EmitAddCommand(@"GoTo Label", @"""Main Install""");
						mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
						mautomate.Units.mautomate.EmitAddCommand(@"Label", @"""ReadMe Information""");
						mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""readme"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
						mautomate.Units.mautomate.EmitAddCommand(@"If", @"""WIZARD"",""0"",""BACK"",""FALSE""");
						mautomate.Units.mautomate.EmitAddCommand(@"GoTo Label", @"""License Check""");
						mautomate.Units.mautomate.EmitAddCommand(@"Else If", @"""WIZARD"",""0"",""CANCEL"",""FALSE""");
						mautomate.Units.mautomate.EmitAddCommand(@"GoTo Label", @"""Main Install""");
						mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
						mautomate.Units.mautomate.EmitAddCommand(@"Label", @"""User Registration""");
						mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""registration"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
						mautomate.Units.mautomate.EmitAddCommand(@"If", @"""WIZARD"",""0"",""BACK"",""FALSE""");
						mautomate.Units.mautomate.EmitAddCommand(@"GoTo Label", @"""ReadMe Information""");
						mautomate.Units.mautomate.EmitAddCommand(@"Else If", @"""WIZARD"",""0"",""CANCEL"",""FALSE""");
						mautomate.Units.mautomate.EmitAddCommand(@"GoTo Label", @"""Main Install""");
						mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
						themeText = mwizard.Units.mwizard.Wizard.Theme.Text;
						if (System.String.Compare(themeText, null) != 0)
							themeLower = themeText.ToLower();
						else
							themeLower = "";
						// The Setup Type step is emitted only for themes other than modern. When
						// it is present, Back from Custom Setup goes to Setup Type; otherwise it
						// goes to User Registration.
						if (System.String.Compare(themeLower, @"modern") != 0)
						{
							mautomate.Units.mautomate.EmitAddCommand(@"Label", @"""Setup Type""");
							mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""setuptype"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""WIZARD"",""0"",""BACK"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"GoTo Label", @"""User Registration""");
							mautomate.Units.mautomate.EmitAddCommand(@"Else If", @"""WIZARD"",""0"",""CANCEL"",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"GoTo Label", @"""Main Install""");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
							// MINIMUM turns off and COMPLETE turns on every feature from Items[2]
							// onward, leaving the root and Items[1] as they are. For example, with
							// Count 4 both loops touch only Items[2] and Items[3].
							mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""TO-DO: Customize your minimum setup here""");
							mautomate.Units.mautomate.EmitAddCommand(@"If", @"""MINIMUM"",""0"",""TRUE"",""FALSE""");
							for (f = 3; f < (mwizard.Units.mwizard.Wizard.Features.Items.Count + 1); f++)
								mautomate.Units.mautomate.EmitAddCommand(@"Set Component State", @"""" + mnewproject.Units.mnewproject.GetComponentNodePath(mwizard.Units.mwizard.Wizard.Features.Items[f - 1]) + @""",""FALSE""");
							mautomate.Units.mautomate.EmitAddCommand(@"Else If", @"""COMPLETE"",""0"",""TRUE"",""FALSE""");
							for (f = 3; f < (mwizard.Units.mwizard.Wizard.Features.Items.Count + 1); f++)
								mautomate.Units.mautomate.EmitAddCommand(@"Set Component State", @"""" + mnewproject.Units.mnewproject.GetComponentNodePath(mwizard.Units.mwizard.Wizard.Features.Items[f - 1]) + @""",""TRUE""");
							mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
						}
						mautomate.Units.mautomate.EmitAddCommand(@"Label", @"""Custom Setup""");
						themeText = mwizard.Units.mwizard.Wizard.Theme.Text;
						if (System.String.Compare(themeText, null) != 0)
							themeLower = themeText.ToLower();
						else
							themeLower = "";
						if (System.String.Compare(themeLower, @"modern") != 0)
						{
							// Themes other than modern pass PERSONALIZED as the fourth dialog
							// argument, and modern passes an empty one.
							mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""componentstree"",""WIZARD"",""TRUE"",""" + @"PERSONALIZED"",""TRUE"",""FALSE""");
						}
						else
						{
							mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""componentstree"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
						}

						mautomate.Units.mautomate.EmitAddCommand(@"If", @"""WIZARD"",""0"",""BACK"",""FALSE""");
						themeText = mwizard.Units.mwizard.Wizard.Theme.Text;
						if (System.String.Compare(themeText, null) != 0)
							themeLower = themeText.ToLower();
						else
							themeLower = "";
						if (System.String.Compare(themeLower, @"modern") != 0)
						{
							mautomate.Units.mautomate.EmitAddCommand(@"GoTo Label", @"""Setup Type""");
						}
						else
						{
							mautomate.Units.mautomate.EmitAddCommand(@"GoTo Label", @"""User Registration""");
						}

						mautomate.Units.mautomate.EmitAddCommand(@"Else If", @"""WIZARD"",""0"",""CANCEL"",""FALSE""");
						mautomate.Units.mautomate.EmitAddCommand(@"GoTo Label", @"""Main Install""");
						mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
						mautomate.Units.mautomate.EmitAddCommand(@"Label", @"""Destination Directory""");
						mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""destination"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
						mautomate.Units.mautomate.EmitAddCommand(@"If", @"""WIZARD"",""0"",""BACK"",""FALSE""");
						mautomate.Units.mautomate.EmitAddCommand(@"GoTo Label", @"""Custom Setup""");
						mautomate.Units.mautomate.EmitAddCommand(@"Else If", @"""WIZARD"",""0"",""CANCEL"",""FALSE""");
						mautomate.Units.mautomate.EmitAddCommand(@"GoTo Label", @"""Main Install""");
						mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
						mautomate.Units.mautomate.EmitAddCommand(@"Label", @"""Start Menu""");
						mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""startmenu"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
						mautomate.Units.mautomate.EmitAddCommand(@"If", @"""WIZARD"",""0"",""BACK"",""FALSE""");
						mautomate.Units.mautomate.EmitAddCommand(@"GoTo Label", @"""Destination Directory""");
						mautomate.Units.mautomate.EmitAddCommand(@"Else If", @"""WIZARD"",""0"",""CANCEL"",""FALSE""");
						mautomate.Units.mautomate.EmitAddCommand(@"GoTo Label", @"""Main Install""");
						mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
						mautomate.Units.mautomate.EmitAddCommand(@"Label", @"""Start Installation""");
						// The Else on the last step sends every result other than Back to Main
						// Install, where only CANCEL stops the install.
						mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""startinstallation"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
						mautomate.Units.mautomate.EmitAddCommand(@"If", @"""WIZARD"",""0"",""BACK"",""FALSE""");
						mautomate.Units.mautomate.EmitAddCommand(@"GoTo Label", @"""Start Menu""");
						mautomate.Units.mautomate.EmitAddCommand(@"Else", @"");
						mautomate.Units.mautomate.EmitAddCommand(@"GoTo Label", @"""Main Install""");
						mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
					}
				}
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""""");
				// The Maintenance label is reached by the GoTo on MAINTENANCE. The End emitted
				// after both branches closes either the Wizard Loop or the If on UNINSTALL, so
				// each branch must leave exactly one block open.
				mautomate.Units.mautomate.EmitAddCommand(@"Label", @"""Maintenance""");
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""Maintenance Install/Uninstall""");
				if (mwizard.Units.mwizard.Wizard.Maintenance.Checked)
				{
					mautomate.Units.mautomate.EmitAddCommand(@"Wizard Loop", @"");
					themeText = mwizard.Units.mwizard.Wizard.Theme.Text;
					if (System.String.Compare(themeText, null) != 0)
						themeLower = themeText.ToLower();
					else
						themeLower = "";
					if (System.String.Compare(themeLower, @"impact") == 0)
					{
						mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""maintenance"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
						mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""destination"",""WIZARD"",""TRUE"",""" + @"MODIFY"",""TRUE"",""FALSE""");
					}
					else
					{
						mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""maintenance"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
						// componentstree with MODIFY is offered in maintenance only when
						// CustomSetup was checked.
						if (mwizard.Units.mwizard.Wizard.CustomSetup.Checked)
							mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""componentstree"",""WIZARD"",""TRUE"",""" + @"MODIFY"",""TRUE"",""FALSE""");
						mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""startinstallation"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
					}
				}
				else
				{
					// Without the maintenance option, a confirmation box replaces the dialogs. An
					// answer of NO terminates; otherwise REMOVE is set to TRUE.
					mautomate.Units.mautomate.EmitAddCommand(@"MessageBox", @"""$TITLE$ Uninstall"",""Are you sure you want to uninstall the selected application and all of its components?"",""1"",""4"",""UNINSTALL""");
					mautomate.Units.mautomate.EmitAddCommand(@"If", @"""UNINSTALL"",""0"",""NO"",""FALSE""");
					mautomate.Units.mautomate.EmitAddCommand(@"Terminate Install", @"");
					mautomate.Units.mautomate.EmitAddCommand(@"Else", @"");
					mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""REMOVE"",""TRUE""");
				}
				mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""""");
				// Main Install is the join point for the GoTos from the wizard dialogs, and its
				// first block stops the install when WIZARD is CANCEL.
				mautomate.Units.mautomate.EmitAddCommand(@"Label", @"""Main Install""");
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""Exit Setup if Wizard Loop cancelled""");
				mautomate.Units.mautomate.EmitAddCommand(@"If", @"""WIZARD"",""0"",""CANCEL"",""FALSE""");
				mautomate.Units.mautomate.EmitAddCommand(@"Terminate Install", @"");
				mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""""");
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""Prepare to install""");
				mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""PROGRESSTEXT"",""Installing $TITLE$""");
				mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""SUCCESS"",""""");
				mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""LASTERROR"",""""");
				// SHORTCUTFOLDER takes the all-users or the per-user shortcut root according to
				// ALLUSERS, then appends STARTMENU.
				mautomate.Units.mautomate.EmitAddCommand(@"If", @"""ALLUSERS"",""0"",""TRUE"",""FALSE""");
				mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""SHORTCUTFOLDER"",""$SHORTCUTFILESALL$\$STARTMENU$""");
				mautomate.Units.mautomate.EmitAddCommand(@"Else", @"");
				mautomate.Units.mautomate.EmitAddCommand(@"Set Variable", @"""SHORTCUTFOLDER"",""$SHORTCUTFILES$\$STARTMENU$""");
				mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
				mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""progress"",""WIZARD"",""FALSE"",""""" + @",""TRUE"",""FALSE""");
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""""");
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""Modify Target System""");
				// With REMOVE TRUE, only the uninstall steps and Apply Changes run. The Else holds
				// the per-component install loop and is closed by the End after the final Apply
				// Changes.
				mautomate.Units.mautomate.EmitAddCommand(@"If", @"""REMOVE"",""0"",""TRUE"",""FALSE""");
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""Uninstall product""");
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""TO-DO: Insert any additional uninstall commands here""");
				mautomate.Units.mautomate.EmitAddCommand(@"Apply Changes", @"""progress"",""SUCCESS"",""FALSE"",""TRUE""");
				mautomate.Units.mautomate.EmitAddCommand(@"Else", @"");
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""Install/Re-Install product""");
				// f equal to 0 covers files and registry entries tagged with component 0 and gets
				// no surrounding If. Each f from 1 to components gets a web media block named
				// COMPTf and an If on the component's SELECTED state, closed at the end of the
				// loop body. For example, components 2 emits COMPT1 and COMPT2.
				for (f = 0; f < (components + 1); f++)
				{
					if (f != 0)
					{
						mautomate.Units.mautomate.EmitAddCommand(@"Web Media Block", "\"COMPT" + System.Convert.ToString(f) + "\",\"" + AssertURL(mwizard.Units.mwizard.Wizard.Website.Text) + "compt" + System.Convert.ToString(f) + ".7zip\",\"FALSE\"");
						// Items[f] lines up with Define Component, since component f is the f-th
						// node after the root at Items[0].
						mautomate.Units.mautomate.EmitAddCommand(@"Get Component State", @"""" + mnewproject.Units.mnewproject.GetComponentNodePath(mwizard.Units.mwizard.Wizard.Features.Items[f]) + @""",""SELECTED""");
						mautomate.Units.mautomate.EmitAddCommand(@"If", @"""SELECTED"",""0"",""TRUE"",""FALSE""");
					}
					else
						mautomate.Units.mautomate.EmitAddCommand(@"Web Media Block", @"""""" + @",""""" + @",""FALSE""");
					// slFiles is read as records of three strings: component number, target code
					// and source path. d walks every string, but only record starts, where d-1 is
					// divisible by 3, are used, and StrToInt must be able to parse them.
					for (d = 1; d < (mwizard.Units.mwizard.slFiles.Count + 1); d++)
					{
						if ((((d - 1) % 3) == 0) && (Elrevia.Vcl.Units.SysUtils.StrToInt(mwizard.Units.mwizard.slFiles[d - 1]) == f))
						{
							// For example, a record "1","3","C:\App\*.*" matched at d 1 gives
							// source C:\App\*.* and target code 3, which becomes $TARGETDIR$.
							source = mwizard.Units.mwizard.slFiles[d + 1];
							target = mwizard.Units.mwizard.slFiles[d];
							// Target codes 1 to 5 become script folder variables. Code 0 or any
							// other value leaves the code text itself as the target.
							switch (Elrevia.Vcl.Units.SysUtils.StrToInt(target))
							{
							case 1:
								{
									target = @"$PROGRAMFILES$";
								}
								break;
							case 2:
								{
									target = @"$COMMONFILES$";
								}
								break;
							case 3:
								{
									target = @"$TARGETDIR$";
								}
								break;
							case 4:
								{
									target = @"$WINDIR$";
								}
								break;
							case 5:
								{
									target = @"$WINSYSDIR$";
								}
								break;
							case 0:
								break;
							}
							// A source containing *.* installs a whole folder: setting becomes
							// TRUE, and the target gets a subfolder named from the source's folder
							// path through DeAssertDir and ExtractFileNameOnly. A single file
							// keeps setting FALSE and the plain target.
							if (Elrevia.Delphi.Units.System.Pos(@"*.*", source) != 0)
							{
								setting = @"TRUE";
								target = mUtils.Units.mUtils.AssertDir(target) + mUtils.Units.mUtils.ExtractFileNameOnly(mUtils.Units.mUtils.DeAssertDir(Elrevia.Vcl.Units.SysUtils.ExtractFilePath(source)));
							}
							else
							{
								setting = @"FALSE";
							}
							// Install Files receives the source, the folder flag, the target and
							// nine fixed FALSE options.
							mautomate.Units.mautomate.EmitAddCommand(@"Install Files", "\"" + source + "\",\"" + setting + "\",\"" + target + "\",\"FALSE\",\"FALSE\",\"FALSE\",\"FALSE\",\"FALSE\",\"FALSE\",\"FALSE\",\"FALSE\",\"FALSE\"");
							// slShortcuts is read as records of six strings keyed by source path,
							// compared lower-cased so differences of case still match. After the
							// key come the start menu flag, the desktop flag, the association
							// flag, the extension, and the value used as the second argument of
							// Create Shortcut.
							for (i = 1; i < (mwizard.Units.mwizard.slShortcuts.Count + 1); i++)
							{
								if ((((i - 1) % 6) == 0))
								{
									shortcutText = mwizard.Units.mwizard.slShortcuts[i - 1];
									if (System.String.Compare(shortcutText, null) != 0)
										shortcutText = shortcutText.ToLower();
									else
										shortcutText = "";
									if (System.String.Compare(source, null) != 0)
										sourceText = source.ToLower();
									else
										sourceText = "";
									if (System.String.Compare(shortcutText, sourceText) == 0)
									{
										// link is the path of the installed file. For a folder
										// source GetFileName yields *.*, and those three
										// characters are cut, so the link ends at the folder's
										// trailing backslash.
										link = mUtils.Units.mUtils.AssertDir(target) + System.IO.Path.GetFileName(source);
										if (Elrevia.Delphi.Units.System.Pos(@"*.*", link) != 0)
											link = link.Remove(link.Length - 3, 3);
										if (System.String.Compare(mwizard.Units.mwizard.slShortcuts[i], @"TRUE") == 0)
										{
											mautomate.Units.mautomate.EmitAddCommand(@"Create Shortcut", "\"" + link + "\",\"" + mwizard.Units.mwizard.slShortcuts[i + 4] + "\",\"$SHORTCUTFOLDER$\",\"Link to " + System.IO.Path.GetFileName(source) + "\",\"\",\"" + target + "\",\"\",\"\",\"0\"");
										}

										if (System.String.Compare(mwizard.Units.mwizard.slShortcuts[i + 1], @"TRUE") == 0)
										{
											mautomate.Units.mautomate.EmitAddCommand(@"Create Shortcut", "\"" + link + "\",\"" + mwizard.Units.mwizard.slShortcuts[i + 4] + "\",\"$DESKTOPDIR$\",\"Link to " + System.IO.Path.GetFileName(source) + "\",\"\",\"" + target + "\",\"\",\"\",\"0\"");
										}

										// The association is written only when its flag is TRUE
										// and the extension is non-empty. Three registry writes
										// set the description, DefaultIcon from the link, and
										// Shell\Open\Command running the link with "%1"; for
										// example, extension abc gives key .abc.
										if (System.String.Compare(mwizard.Units.mwizard.slShortcuts[i + 2], @"TRUE") == 0 && System.String.Compare(mwizard.Units.mwizard.slShortcuts[i + 3], @"") != 0)
										{
											mautomate.Units.mautomate.EmitAddCommand(@"Write Registry", "\"0\",\"0\",\"." + mwizard.Units.mwizard.slShortcuts[i + 3] + "\",\"\",\"Opens with " + System.IO.Path.GetFileName(source) + "\",\"TRUE\",\"FALSE\"");
											mautomate.Units.mautomate.EmitAddCommand(@"Write Registry", "\"0\",\"0\",\"." + mwizard.Units.mwizard.slShortcuts[i + 3] + "\\DefaultIcon\",\"\",\"" + link + ",0\",\"TRUE\",\"FALSE\"");
											mautomate.Units.mautomate.EmitAddCommand(@"Write Registry", "\"0\",\"0\",\"." + mwizard.Units.mwizard.slShortcuts[i + 3] + "\\Shell\\Open\\Command\",\"\",\"\"\"" + link + "\"\" \"\"%1\"\"\",\"TRUE\",\"FALSE\"");
										}
									}
								}
							}
						}
					}

					// slReg records have six strings: the component number, four values copied
					// into Write Registry, and a boolean text. The last two emitted flags are that
					// boolean's inverse and the boolean itself, parsed with false as the fallback.
					for (d = 1; d < (mwizard.Units.mwizard.slReg.Count + 1); d++)
					{
						if ((((d - 1) % 6) == 0) && (Elrevia.Vcl.Units.SysUtils.StrToInt(mwizard.Units.mwizard.slReg[d - 1]) == f))
						{
							mautomate.Units.mautomate.EmitAddCommand(@"Write Registry", "\"0\",\"" + mwizard.Units.mwizard.slReg[d] + "\",\"" + mwizard.Units.mwizard.slReg[d + 1] + "\",\"" + mwizard.Units.mwizard.slReg[d + 2] + "\",\"" + mwizard.Units.mwizard.slReg[d + 3] + "\",\"" + mUtils.Units.mUtils.BoolToStr(!Elrevia.Vcl.Units.SysUtils.StrToBool(mwizard.Units.mwizard.slReg[d + 4], false)) + "\",\"" + mUtils.Units.mUtils.BoolToStr(Elrevia.Vcl.Units.SysUtils.StrToBool(mwizard.Units.mwizard.slReg[d + 4], false)) + "\"");
						}
					}

					// Closes the component's If; component 0 opened none.
					if (f != 0)
						mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
				}
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""TO-DO: Insert any additional install commands here""");
				// Apply Changes with the install flags ends the install branch, and the End after
				// it closes the If on REMOVE.
				mautomate.Units.mautomate.EmitAddCommand(@"Apply Changes", @"""progress"",""SUCCESS"",""TRUE"",""FALSE""");
				mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""""");
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""End of Installation""");
				// Shows the finish dialog, then reboots only when SILENT is FALSE, REBOOTCOMPUTER
				// is TRUE and SUCCESS is REBOOT. The SILENT If stays open across both groups and
				// is closed by the last of the four Ends that follow RUNAPP.
				mautomate.Units.mautomate.EmitAddCommand(@"Hide Dialog", @"");
				mautomate.Units.mautomate.EmitAddCommand(@"Display Dialog", @"""finish"",""WIZARD"",""TRUE"",""""" + @",""TRUE"",""FALSE""");
				mautomate.Units.mautomate.EmitAddCommand(@"If", @"""SILENT"",""0"",""FALSE"",""FALSE""");
				mautomate.Units.mautomate.EmitAddCommand(@"If", @"""" + @"REBOOTCOMPUTER"",""0"",""TRUE"",""FALSE""");
				mautomate.Units.mautomate.EmitAddCommand(@"If", @"""SUCCESS"",""0"",""REBOOT"",""FALSE""");
				mautomate.Units.mautomate.EmitAddCommand(@"Reboot Computer", @"");
				mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
				mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
				mautomate.Units.mautomate.EmitAddCommand(@"If", @"""RUNAPP"",""0"",""TRUE"",""FALSE""");
				mautomate.Units.mautomate.EmitAddCommand(@"If", @"""REMOVE"",""0"",""FALSE"",""FALSE""");
				mautomate.Units.mautomate.EmitAddCommand(@"If", @"""SUCCESS"",""0"",""COMPLETE"",""FALSE""");
				mautomate.Units.mautomate.EmitAddCommand(@"Comment", @"""TO-DO: Insert command that starts your application here""");
				mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
				mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
				mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
				mautomate.Units.mautomate.EmitAddCommand(@"End", @"");
				// Breakpoints gets one empty entry per emitted line so it stays aligned with the
				// script; 120 lines give 120 entries.
				total = mautomate.Units.mautomate.GetTotalLines();
				for (f = 1; f < (total + 1); f++)
					mui.Units.mui.Breakpoints.Add(@"");
				// Order matters here: the project is saved into PROJDIR, the script is finalized
				// to ProjectName.mia, and only then is the .mpr loaded, so both files exist when
				// it is read.
				mui.Units.mui.ui.SaveExistingProject(mUtils.Units.mUtils.PROJDIR);
				mautomate.Units.mautomate.FinalizeScript(mUtils.Units.mUtils.PROJDIR + ProjectName.Text + @".mia");
				mui.Units.mui.ui.LoadProject(mUtils.Units.mUtils.PROJDIR + ProjectName.Text + @".mpr");
				// When BuildNow is ticked, the method calls Build1Click directly on the loaded
				// project.
				if (mwizard.Units.mwizard.Wizard.BuildNow.Checked)
				{
					mui.Units.mui.ui.Build1Click(this);
				}
			}
		}

		/// <summary>
		/// Points the shared project globals at the dialog's name and folder, saves, refreshes the
		/// UI and passes the .mpr path to AddToMRUF. For example, folder C:\Work\, name Demo and
		/// Subfolder checked give PROJDIR C:\Work\Demo\ and project C:\Work\Demo\Demo.mpr.
		/// </summary>
		public void SaveProjectIntoFolder()
		{
			mui.Units.mui.ProjectStruct.Name = ProjectName.Text;
			mUtils.Units.mUtils.PROJDIR = mUtils.Units.mUtils.AssertDir(ProjectFolder.Text);
			if (Subfolder.Checked)
				mUtils.Units.mUtils.PROJDIR = mUtils.Units.mUtils.PROJDIR + ProjectName.Text + @"\";
			// ScriptFile is a bare file name, while CurrentProjectName is a full path under
			// PROJDIR.
			mui.Units.mui.ScriptFile = ProjectName.Text + @".mia";
			mui.Units.mui.CurrentProjectName = mUtils.Units.mUtils.PROJDIR + ProjectName.Text + @".mpr";
			mui.Units.mui.ui.SaveExistingProject(mUtils.Units.mUtils.PROJDIR);
			mui.Units.mui.ui.AdjustUIProjectChanged();
			mui.Units.mui.ui.AddToMRUF(mui.Units.mui.CurrentProjectName);
		}

		/// <summary>
		/// Copies every listed file of the template folder into the project folder and renames the
		/// template's .mia after the project. It writes a new .mpr whose first line names that .mia
		/// and whose other lines have $$$ replaced by the project name. Finally it erases the
		/// copied template .mpr and loads the new project. The template's .mia and .mpr must be
		/// named after the template folder.
		/// </summary>
		public void CloneTemplateProject(string Location)
		{
			int i = 0;
			TStringList s = default(TStringList);
			string folder = default(string), templateName = default(string), line = default(string);
			Elrevia.Delphi.Text n = default(Elrevia.Delphi.Text), j = default(Elrevia.Delphi.Text);
			string z = default(string);
			uint q = default(uint);
			uint t = default(uint);
			q = Elrevia.Vcl.Units.Windows.LoadCursor(0, Elrevia.Vcl.Units.Windows.IDC_WAIT);
			t = Elrevia.Vcl.Units.Windows.SetCursor(q);
			folder = mUtils.Units.mUtils.AssertDir(ProjectFolder.Text);
			if (Subfolder.Checked)
				folder = folder + ProjectName.Text + @"\";
			// AssertDir plus *.* lists the template folder's files. The returned list is freed
			// near the end of the method.
			s = mUtils.Units.mUtils.FindAllFilesEx(mUtils.Units.mUtils.AssertDir(Location) + @"*.*", false, false);
			string x = default(string), y = default(string);
			for (i = 1; i < (s.Count + 1); i++)
			{
				x = s[i - 1];
				{
					y = System.IO.Path.GetFileName(x);
					Elrevia.Vcl.Units.Windows.CopyFile(s[i - 1], folder + y, false);
				}
			}

			// Deletes any ProjectName.mia already in the folder first, so the name the template
			// script is renamed to is free.
			Elrevia.Vcl.Units.SysUtils.DeleteFile(folder + ProjectName.Text + @".mia");
			// templateName is the last part of Location. For example, ...\Templates\dotNET gives
			// dotNET, so dotNET.mia and dotNET.mpr are expected among the copies.
			templateName = System.IO.Path.GetFileName(mUtils.Units.mUtils.DeAssertDir(Location));
			Elrevia.Vcl.Units.SysUtils.RenameFile(folder + templateName + @".mia", folder + ProjectName.Text + @".mia");
			Elrevia.Delphi.Units.System.AssignFile(ref n, folder + templateName + @".mpr");
			Elrevia.Delphi.Units.System.AssignFile(ref j, folder + ProjectName.Text + @".mpr");
			z = folder + ProjectName.Text + @".mpr";
			// n reads the copied template .mpr and j writes the new one. Right after Rewrite, j's
			// writer is reopened on the same file with an explicit encoding, and whether it
			// appends depends on j.Mode.
			Elrevia.Delphi.Units.System.Reset(n);
			Elrevia.Delphi.Units.System.Rewrite(j);
			j.Writer.Close();
			j.Writer = new System.IO.StreamWriter(j.Filename, j.Mode == 55219, System.Text.Encoding.GetEncoding(0));
			// The template's first line is skipped and replaced by the new script name, so the
			// .mpr's first line always names ProjectName.mia.
			n.ReadLn();
			j.WriteWideString(ProjectName.Text + @".mia", 0).WriteLn();
			while (!n.Eof())
			{
				line = n.ReadWideString();
				n.ReadLn();
				line = Elrevia.Vcl.Units.SysUtils.StringReplace(line, @"$$$", ProjectName.Text, TReplaceFlags.rfReplaceAll);
				j.WriteWideString(line, 0).WriteLn();
			}

			Elrevia.Delphi.Units.System.CloseFile(n);
			Elrevia.Delphi.Units.System.CloseFile(j);
			// Erase removes the copied template .mpr from the project folder, leaving the template
			// folder itself untouched.
			Elrevia.Delphi.Units.System.Erase(ref n);
			s.Free();
			// LoadProject opens the new .mpr, and the cursor is restored only after loading has
			// finished.
			mui.Units.mui.ui.LoadProject(z);
			Elrevia.Vcl.Units.Windows.SetCursor(t);
		}

		/// <summary>
		/// Returns the URL with a slash appended when it does not already end in one, and an empty
		/// string for empty input. For example, abc gives abc/, abc/ stays abc/, and empty stays
		/// empty, so media block URLs then hold only the archive name.
		/// </summary>
		public string AssertURL(string URL)
		{
			string result = default(string);
			result = "";
			if (System.String.Compare(URL, @"") != 0)
			{
				// Only the last character is checked, and the input is non-empty at this point, so
				// the index is at least 0.
				if (URL[(URL?.Length ?? 0) - 1] == '/')
					result = URL;
				else
					result = URL + @"/";
			}

			return result;
		}
	}
}
