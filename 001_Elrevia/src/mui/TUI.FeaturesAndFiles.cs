/*
 * Event handlers for the main form: menu commands that open dialogs or launch helper programs, and
 * the visual pages that edit a project's features, registry targets, files and product properties.
 * Choosing a category in CategoriesButtonClicked rebuilds trees from the flat string records in
 * DefComponent, WriteReg, InstallFiles and GetFolderLocation, then shows the matching notebook
 * page. Edits made in the trees and lists are written back by rewriting script lines through the
 * Render* helpers, while the property boxes write straight into ProjectStruct and set Dirty. The
 * shared OffTheHook counter stops StaticPropertyChange from treating the form's own refills as
 * user edits.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using Elrevia.Delphi;
using Elrevia.Vcl;
using SysUtils = Elrevia.Vcl.Units.SysUtils;
using StrUtils = Elrevia.Vcl.Units.StrUtils;
using FileCtrl = Elrevia.Vcl.Units.FileCtrl;
using ActnList = Elrevia.Vcl.Units.ActnList;
using ActnMan = Elrevia.Vcl.Units.ActnMan;
using ActiveX = Elrevia.Vcl.Units.ActiveX;
using Messages = Elrevia.Vcl.Units.Messages;
using IniFiles = Elrevia.Vcl.Units.IniFiles;
using Registry = Elrevia.Vcl.Units.Registry;
using System.Runtime.InteropServices;

namespace mui
{	
	public partial class TUI : TForm
	{
		/// <summary>
		/// Works on copies: the editor's current fonts and colour are loaded into the options
		/// dialog's own font objects. Only when the dialog closes with OK are they copied back and
		/// the script repainted, so Cancel leaves the editor as it was.
		/// </summary>
		public void Options2Click(object Sender)
		{
			mideoptions.Units.mideoptions.IDEOptions.Sample.Font = Script.Font;
			mideoptions.Units.mideoptions.IDEOptions.Script.Color = Script.Color;
			CopyFont(mui.Units.mui.fontComment,mideoptions.Units.mideoptions.pxfontComment);
			CopyFont(mui.Units.mui.fontStatement,mideoptions.Units.mideoptions.pxfontStatement);
			CopyFont(mui.Units.mui.fontLabel,mideoptions.Units.mideoptions.pxfontLabel);
			CopyFont(mui.Units.mui.fontFlowControl,mideoptions.Units.mideoptions.pxfontFlowControl);
			CopyFont(mui.Units.mui.fontDirective,mideoptions.Units.mideoptions.pxfontDirective);
			CopyFont(mui.Units.mui.fontPlugIn,mideoptions.Units.mideoptions.pxfontPlugIn);
			CopyFont(mui.Units.mui.fontWindowsInstaller,mideoptions.Units.mideoptions.pxfontWindowsInstaller);
			CopyFont(mui.Units.mui.fontModifySystem,mideoptions.Units.mideoptions.pxfontModifySystem);
			CopyFont(mui.Units.mui.fontLine,mideoptions.Units.mideoptions.pxfontLine);
			if (mideoptions.Units.mideoptions.IDEOptions.ShowModal() == TModalResult.mrOk)
			{
				Script.Font = mideoptions.Units.mideoptions.IDEOptions.Sample.Font;
				CopyFont(mideoptions.Units.mideoptions.pxfontComment,mui.Units.mui.fontComment);
				CopyFont(mideoptions.Units.mideoptions.pxfontStatement,mui.Units.mui.fontStatement);
				CopyFont(mideoptions.Units.mideoptions.pxfontLabel,mui.Units.mui.fontLabel);
				CopyFont(mideoptions.Units.mideoptions.pxfontFlowControl,mui.Units.mui.fontFlowControl);
				CopyFont(mideoptions.Units.mideoptions.pxfontDirective,mui.Units.mui.fontDirective);
				CopyFont(mideoptions.Units.mideoptions.pxfontPlugIn,mui.Units.mui.fontPlugIn);
				CopyFont(mideoptions.Units.mideoptions.pxfontWindowsInstaller,mui.Units.mui.fontWindowsInstaller);
				CopyFont(mideoptions.Units.mideoptions.pxfontModifySystem,mui.Units.mui.fontModifySystem);
				CopyFont(mideoptions.Units.mideoptions.pxfontLine,mui.Units.mui.fontLine);
				RedrawScript();
			}
		}
		
		public void EmeraldDialogSampler1Click(object Sender)
		{
			// Launches the sample program from its folder under EXEDIR, with no arguments and no
			// working directory.
			Elrevia.Vcl.Units.ShellAPI.ShellExecute(Handle,"open",mUtils.Units.mUtils.EXEDIR + "dialogs\\emerald\\emerald.exe","","",5);
		}

		public void BatchBuild1Click(object Sender)
		{
			mbatchbuild.Units.mbatchbuild.BatchBuild.ShowModal();
		}
		
		public void TimerMaximizeTimer(object Sender)
		{
			// One-shot: the timer turns itself off before sending the message to the form's own
			// window, so the message goes out once each time the timer is enabled.
			TimerMaximize.Enabled = false;
			Elrevia.Vcl.Units.Windows.SendMessage(Handle,274,61488,0);
		}
		
		public void ReopenClick(object Sender)
		{
			int i = 0;
			string Title = "";

			if (IsSafeToCloseProject())
			{
				// The index comes from two characters of the action's name starting at position 7,
				// less 54, so an action whose name carries "54" there opens entry 0 of the
				// recent-project list.
				i = SysUtils.StrToInt(Elrevia.Delphi.Units.System.Copy((Sender as TAction).Name,7,2)) - 54;
				// MRUF holds the recent-project titles; the entry is read before its ampersands
				// are stripped.
				Title = mui.Units.mui.MRUF.get_Strings(i);
				// Pos finds only the first ampersand, so one is deleted per pass until none
				// remain; "A&&B" becomes "AB" after two passes.
				while (Elrevia.Delphi.Units.System.Pos("&",Title) > 0)
				{
					Elrevia.Delphi.Units.System.Delete(ref Title,Elrevia.Delphi.Units.System.Pos("&",Title),1);
				}
				// The cleaned title is moved to the top and the list saved before OpenMRUF runs,
				// so the saved order already reflects this use.
				mui.Units.mui.MRUF.Move(mui.Units.mui.MRUF.IndexOf(Title),0);
				mui.Units.mui.MRUF.SaveToFile(mUtils.Units.mUtils.EXEDIR + "mruf.txt");
				OpenMRUF(Title);
			}
		}

		public void StartTranslator1Click(object Sender)
		{
			// The project directory is passed as the working-directory argument, wrapped in double
			// quotes so that spaces in it survive.
			Elrevia.Vcl.Units.ShellAPI.ShellExecute(Handle,"open",mUtils.Units.mUtils.EXEDIR + "trans\\mTranslator.exe","","\"" + mUtils.Units.mUtils.PROJDIR + "\"",5);
		}
		
		public void Contents1Click(object Sender)
		{
			Elrevia.Vcl.Units.Forms.Application.HelpKeyword("welcome");
		}
		
		public void SyteTorontheWeb1Click(object Sender)
		{
			Elrevia.Vcl.Units.ShellAPI.ShellExecute(Elrevia.Vcl.Units.Forms.Application.Handle,"open","http://www.product.example/","","",5);
		}
		
		public void Licensing1Click(object Sender)
		{
			Elrevia.Vcl.Units.ShellAPI.ShellExecute(Handle,"open","http://www.vendor.example/shop.htm","","",5);
		}
		
		public void ValidatePackage1Click(object Sender)
		{
			// Compile1Click runs with Validating set to true, and the flag is lowered again once
			// the call returns.
			mui.Units.mui.Validating = true;
			Compile1Click(this);
			mui.Units.mui.Validating = false;
		}

		/// <summary>
		/// Builds a separator "---oOo---" with equal dash runs that fits the Actions list. The loop
		/// adds one dash per side until the text is at least ClientWidth wide, then steps back one.
		/// Example: dashes 5 px wide, "oOo" 15 px, width 100: i=9 gives 105 px, so i=8 (95 px) is
		/// used. With a width of 0 the loop never runs, i becomes -1, and the line is plain "oOo".
		/// </summary>
		public void actions_panelResize(object Sender)
		{
			int i = 0;
			string bamboo = "";
			
			while (Actions.Canvas.TextWidth(bamboo) < Actions.ClientWidth)
			{
				i += 1;
				bamboo = "";
				for (int Wend = i; Wend >= 1; Wend--)
				{
					bamboo = bamboo + "-";
				}
				bamboo = bamboo + "oOo" + bamboo;
			}
			i -= 1;
			bamboo = "";
			for (int Wend = i; Wend >= 1; Wend--)
			{
				bamboo = bamboo + "-";
			}
			bamboo = bamboo + "oOo" + bamboo;
			// The new separator is stored globally and then replaces only the first list item that
			// contains "oOo".
			mui.Units.mui.CommandSeperator = bamboo;
			for (i = 0; i < Actions.Items.Count; i++)
			{
				if (Elrevia.Delphi.Units.System.Pos("oOo",Actions.Items.get_Strings(i)) > 0)
				{
					Actions.Items.set_Strings(i,bamboo);
					break;
				}
			}
		}

		public void actions_panelCanResize(object Sender,ref int NewWidth,ref int NewHeight,ref bool Resize)
		{
			// Refuses any width at or below the width of "oOo", so the separator keeps room for
			// its centre mark.
			Resize = Actions.Canvas.TextWidth("oOo") < NewWidth;
		}
		
		public void Action12Execute(object Sender)
		{
		}
		
		public void Action28Execute(object Sender)
		{
		}
		
		public void Action42Execute(object Sender)
		{
		}
		
		public void BejeweledDialogSampler1Click(object Sender)
		{
			Elrevia.Vcl.Units.ShellAPI.ShellExecute(Handle,"open",mUtils.Units.mUtils.EXEDIR + "dialogs\\bejeweled\\bejeweled.exe","","",5);
		}
		
		public void PlainDialogSampler1Click(object Sender)
		{
			Elrevia.Vcl.Units.ShellAPI.ShellExecute(Handle,"open",mUtils.Units.mUtils.EXEDIR + "dialogs\\plain\\plain.exe","","",5);
		}
		
		/// <summary>
		/// Shows the page for the selected category. The header is set from the item. For Features,
		/// Files and Registry the features tree is rebuilt, and Registry and Files also refill
		/// their feature combos and target trees. Every call that has a selection refills the
		/// product property boxes and switches the notebook page by caption. OffTheHook stays
		/// raised for the whole call and is lowered in finally, including on the early return when
		/// nothing is selected.
		/// </summary>
		public void CategoriesButtonClicked(object Sender,[In]TButtonItem Button)
		{
			TStringList CompLookup,byCompLookup;
			int i3 = 0, iz = 0;
			TBitmap Temp;
			TStringList RootKeys;
			string RootKeyString=default(string);

			try
			{
				mui.Units.mui.OffTheHook += 1;
				if (Categories.SelectedItem == null)
				{
					return;
				}
				LabelTop.Caption = Categories.SelectedItem.Caption;
				LabelTopRight.Caption = Categories.SelectedItem.Category.Caption;
				Temp = new TBitmap();
				ImageListEx.GetBitmap(Categories.SelectedItem.ImageIndex, Temp);
				// The top image is forced to 24-bit before the item's bitmap from the image list
				// is drawn onto it at the top-left corner.
				ImageTop.Picture.Bitmap.PixelFormat = TPixelFormat.pf24bit;
				ImageTop.Canvas.Draw(0,0,Temp);
				Temp.Free();
				if (Elrevia.Delphi.Units.System.WStrCmp(Categories.SelectedItem.Caption,"Features") == 0 || Elrevia.Delphi.Units.System.WStrCmp(Categories.SelectedItem.Caption,"Files") == 0 || Elrevia.Delphi.Units.System.WStrCmp(Categories.SelectedItem.Caption,"Registry") == 0)
				{
					CompLookup = new TStringList();
					byCompLookup = new TStringList();
					// DefComponent is a flat list of four-string records. (i3-1) % 4 == 0 picks
					// each record start, and offsets 1 and 2 become parallel entries in the two
					// lookups. Example: 8 strings give records at 0 and 4, reading indexes 1, 2, 5
					// and 6.
					for (i3 = 1, iz = mui.Units.mui.DefComponent.Count; i3 <= iz; i3++)
					{
						if ((i3-1) % 4 == 0)
						{
							CompLookup.Add(mui.Units.mui.DefComponent.get_Strings(i3 - 1 + 1));
							byCompLookup.Add(mui.Units.mui.DefComponent.get_Strings(i3 - 1 + 2));
						}
					}
					GetComponentsTree(Features, CompLookup, byCompLookup);
					CompLookup.Free();
					byCompLookup.Free();
				}
				if (Elrevia.Delphi.Units.System.WStrCmp(Categories.SelectedItem.Caption,"Registry") == 0)
				{
					// The freshly rebuilt Features tree is copied into this page's feature combo,
					// and its first entry is selected.
					mwizard.Units.mwizard.MigrateFeatures(Features, RegistryFeatures);
					RegistryFeatures.ItemIndex = 0;
					RootKeys = new TStringList();
					RootKeys.CaseSensitive = false;
					RootKeys.Duplicates = TDuplicates.dupIgnore;
					// WriteReg records are eight strings long. Offset 2 holds a root number 0–4
					// and offset 3 the key path, joined as root\path; for example "2" and
					// "Software\X" give "HKEY_LOCAL_MACHINE\Software\X".
					for (i3 = 1, iz = mui.Units.mui.WriteReg.Count; i3 <= iz; i3++)
					{
						if ((i3-1) % 8 == 0)
						{
							switch (SysUtils.StrToInt(mui.Units.mui.WriteReg.get_Strings(i3 - 1 + 2)))
							{
								case 0:
									RootKeyString = "HKEY_CLASSES_ROOT";
									break;
								case 1:
									RootKeyString = "HKEY_CURRENT_USER";
									break;
								case 2:
									RootKeyString = "HKEY_LOCAL_MACHINE";
									break;
								case 3:
									RootKeyString = "HKEY_USERS";
									break;
								case 4:
									RootKeyString = "HKEY_USER_DEFAULT";
									break;
							}
							RootKeys.Add(RootKeyString + "\\" + mui.Units.mui.WriteReg.get_Strings(i3 - 1 + 3));
						}
					}
					// The five bare roots are inserted at the front in reverse order, so they end
					// up in the order shown in the switch, ahead of the collected keys. The tree
					// thus has every root even when there are no registry entries.
					RootKeys.Insert(0, "HKEY_USER_DEFAULT\\");
					RootKeys.Insert(0, "HKEY_USERS\\");
					RootKeys.Insert(0, "HKEY_LOCAL_MACHINE\\");
					RootKeys.Insert(0, "HKEY_CURRENT_USER\\");
					RootKeys.Insert(0, "HKEY_CLASSES_ROOT\\");
					GetFoldersTree(RegTargetTree, RootKeys);
					RootKeys.Free();
				}
				if (Elrevia.Delphi.Units.System.WStrCmp(Categories.SelectedItem.Caption,"Files") == 0)
				{
					mwizard.Units.mwizard.MigrateFeatures(Features, FilesFeatures);
					FilesFeatures.ItemIndex = 0;
					RootKeys = new TStringList();
					// Sorted, case-insensitive and ignoring duplicates, so a folder named by
					// several files appears once; "C:\A" and "c:\a" collapse to one entry.
					RootKeys.Sorted = true;
					RootKeys.CaseSensitive = false;
					RootKeys.Duplicates = TDuplicates.dupIgnore;
					// InstallFiles records are thirteen strings long, and offset 3 holds each
					// file's target folder.
					for (i3 = 1, iz = mui.Units.mui.InstallFiles.Count; i3 <= iz; i3++)
					{
						if ((i3-1) % 13 == 0)
						{
							RootKeys.Add(mui.Units.mui.InstallFiles.get_Strings(i3 - 1 + 3));
						}
					}
					for (i3 = 1, iz = mui.Units.mui.GetFolderLocation.Count; i3 <= iz; i3++)
					{
						if ((i3-1) % 4 == 0)
						{
							// Each four-string GetFolderLocation record adds its offset-1 name as
							// a "$name$" folder entry.
							RootKeys.Add("$" + mui.Units.mui.GetFolderLocation.get_Strings(i3 - 1 + 1) + "$");
						}
					}
					GetFoldersTree(Folders, RootKeys);
					RootKeys.Free();
				}
				// The three property pages' boxes all take the open project's values, whichever page
				// is shown, since StaticPropertyChange copies every one of them back.
				{
					ProductName.Text = mui.Units.mui.ProjectStruct.Name;
					ProductVersion.Text = mui.Units.mui.ProjectStruct.Version;
					Manufacturer.Text = mui.Units.mui.ProjectStruct.Manufacturer;
					// Picks the item equal to the project language, ignoring case, and stops
					// there. Any ENGLISH item seen before that is selected as a fallback. If
					// neither exists, ItemIndex keeps its previous value.
					for (i3 = 1, iz = Language.Items.Count; i3 <= iz; i3++)
					{
						if (Elrevia.Delphi.Units.System.WStrCmp((Elrevia.Delphi.Units.System.WStrCmp(Language.Items.get_Strings(i3 - 1),null)==0)?(""):Language.Items.get_Strings(i3 - 1).ToUpper(),((Elrevia.Delphi.Units.System.WStrCmp(mui.Units.mui.ProjectStruct.Language,null)==0)?(""):mui.Units.mui.ProjectStruct.Language.ToUpper())) == 0)
						{
							Language.ItemIndex = i3 - 1;
							break;
						}
						if (Elrevia.Delphi.Units.System.WStrCmp((Elrevia.Delphi.Units.System.WStrCmp(Language.Items.get_Strings(i3 - 1),null)==0)?(""):Language.Items.get_Strings(i3 - 1).ToUpper(),"ENGLISH") == 0)
						{
							Language.ItemIndex = i3 - 1;
						}
					}
					ProductCode.Text = mui.Units.mui.ProjectStruct.Code;
					Revision.Text = mui.Units.mui.ProjectStruct.Revision;
					Title.Text = mui.Units.mui.ProjectStruct.Title;
					Subject.Text = mui.Units.mui.ProjectStruct.Subject;
					Author.Text = mui.Units.mui.ProjectStruct.Author;
					zComments.Text = mui.Units.mui.ProjectStruct.Comments;
					arPublisher.Text = mui.Units.mui.ProjectStruct.arPublisher;
					arContact.Text = mui.Units.mui.ProjectStruct.arContact;
					arHelpLink.Text = mui.Units.mui.ProjectStruct.arHelp;
					arUpdates.Text = mui.Units.mui.ProjectStruct.arUpdates;
					arComments.Text = mui.Units.mui.ProjectStruct.arComments;
				}
				// Notebook page names match the category captions.
				VisualNotebook.ActivePage = Categories.SelectedItem.Caption;
			}
			finally
			{
				mui.Units.mui.OffTheHook -= 1;
			}
		}
		
		public void Button4Click(object Sender)
		{
			ProductCode.Text = mUtils.Units.mUtils.CreateGUIDUp();
		}
		
		public void Button5Click(object Sender)
		{
			Revision.Text = mUtils.Units.mUtils.CreateGUIDUp();
		}

		public void Button1Click(object Sender)
		{
			StartTranslator1Click(this);
		}

		/// <summary>
		/// Copies every property box back into ProjectStruct and marks the project dirty, whichever
		/// box changed. While OffTheHook is above zero, as during CategoriesButtonClicked's refill,
		/// it does nothing, so loading values is not taken for an edit. Language takes the combo's
		/// text, not its index.
		/// </summary>
		public void StaticPropertyChange(object Sender)
		{
			if (mui.Units.mui.OffTheHook <= 0)
			{
				mui.Units.mui.Dirty = true;
				mui.Units.mui.ProjectStruct.Name = ProductName.Text;
				mui.Units.mui.ProjectStruct.Manufacturer = Manufacturer.Text;
				mui.Units.mui.ProjectStruct.Version = ProductVersion.Text;
				mui.Units.mui.ProjectStruct.Language = Language.Text;
				mui.Units.mui.ProjectStruct.Code = ProductCode.Text;
				mui.Units.mui.ProjectStruct.Revision = Revision.Text;
				mui.Units.mui.ProjectStruct.Title = Title.Text;
				mui.Units.mui.ProjectStruct.Subject = Subject.Text;
				mui.Units.mui.ProjectStruct.Author = Author.Text;
				mui.Units.mui.ProjectStruct.Comments = zComments.Text;
				mui.Units.mui.ProjectStruct.arPublisher = arPublisher.Text;
				mui.Units.mui.ProjectStruct.arContact = arContact.Text;
				mui.Units.mui.ProjectStruct.arHelp = arHelpLink.Text;
				mui.Units.mui.ProjectStruct.arUpdates = arUpdates.Text;
				mui.Units.mui.ProjectStruct.arComments = arComments.Text;
			}
		}
		
		public void FeaturesChange(object Sender,TTreeNode Node)
		{
			// New features need only a selection, so they can go under the root. Renaming,
			// deleting and describing need a selected non-root node.
			NewFeature.Enabled = Features.Selected != null;
			RenameFeature.Enabled = !(Features.Selected == null || Object.Equals(Features.Selected,Features.Items[0]));
			DeleteFeature.Enabled = RenameFeature.Enabled;
			FeaturesText.Enabled = RenameFeature.Enabled;
			FeaturesTextCaption.Enabled = RenameFeature.Enabled;
			if (RenameFeature.Enabled)
			{
				try
				{
					// Finds the DefComponent record whose offset-1 string equals the node's path
					// (1 and 4 are the path offset and the record stride) and shows its offset-3
					// description. A failed lookup, such as a feature used but never defined,
					// lands in the catch.
					SetMemoFlat(FeaturesText, GetStringAtListIndexOffset(mui.Units.mui.DefComponent, FindIndexOfStringAtOffset(mui.Units.mui.DefComponent, 1, 4, GetComponentPathFromTree(Node)), 3));
				}
				catch
				{
					// OnChange is detached while the notice is written, so FeaturesTextChange
					// cannot store the notice as a description. It is reattached afterwards.
					FeaturesText.set_OnChange(null);
					FeaturesText.Lines.Clear();
					FeaturesText.Lines.Add("This feature has not been explicitly defined");
					FeaturesText.Lines.Add("Please define it explicitly in your script before using it");
					FeaturesText.set_OnChange(FeaturesTextChange);
					FeaturesText.Enabled = false;
					FeaturesTextCaption.Enabled = false;
					RenameFeature.Enabled = false;
					DeleteFeature.Enabled = false;
				}
			}
			else
			{
				FeaturesText.Lines.Clear();
				FeaturesText.Lines.Add("Please choose a feature before editing its description");
			}
		}
		
		public void FeaturesMouseUp(object Sender,TMouseButton Button,TShiftState Shift,int X,int Y)
		{
			TTreeView Tree = Sender as TTreeView;
			// The popup opens only when the mouse is released over the icon of a selected non-root
			// node. GetCursorPos supplies the screen coordinates that Popup takes, rather than the
			// client X and Y.
			if (Tree.Selected != null && !Object.Equals(Tree.Selected,Tree.Items[0]) && (Tree.GetHitTestInfoAt(X,Y) & THitTests.htOnIcon) != 0)
			{
				TPoint p;
				Elrevia.Vcl.Units.Windows.GetCursorPos(out p);
				FeaturesPopup.Popup(p.X,p.Y);
			}
		}
		
		public void ComponentisSelected1Click(object Sender)
		{
			// Image index 1 marks a feature selected by default and 0 one deselected. Both the
			// normal and the selected images are set, so the icon does not change when the node is
			// highlighted.
			SetDefaultComponentSelectionState(GetComponentPathFromTree(Features.Selected), true);
			Features.Selected.ImageIndex = 1;
			Features.Selected.SelectedIndex = 1;
		}
		
		public void FeatureisInitiallyDeselected1Click(object Sender)
		{
			SetDefaultComponentSelectionState(GetComponentPathFromTree(Features.Selected), false);
			Features.Selected.ImageIndex = 0;
			Features.Selected.SelectedIndex = 0;
		}
		
		/// <summary>
		/// Writes the memo's text into offset 3 of the selected feature's DefComponent record and
		/// marks the project dirty. The root node is skipped.
		/// </summary>
		public void FeaturesTextChange(object Sender)
		{
			if (Features.Selected != null && !Object.Equals(Features.Selected,Features.Items[0]))
			{
				mui.Units.mui.Dirty = true;
				SetStringAtListIndexOffset(mui.Units.mui.DefComponent, FindIndexOfStringAtOffset(mui.Units.mui.DefComponent, 1, 4, GetComponentPathFromTree(Features.Selected)), 3, GetMemoFlat(FeaturesText));
			}
		}
		
		public void RenameFeatureClick(object Sender)
		{
			Features.Selected.EditText();
		}
		
		/// <summary>
		/// Renames a feature and every feature under it. Pairs of old and new paths are gathered in
		/// ReMap; renaming "A\B" to "C" maps "A\B"→"A\C" and "A\B\D"→"A\C\D". Adding the trailing
		/// backslash keeps "A\BX" from matching the prefix test.
		/// </summary>
		public void FeaturesEdited(object Sender,TTreeNode Node,ref string S)
		{
			TStringList ReMap = new TStringList();
			int i3 = 0, iz = 0;
			string SrcPath=GetComponentPathFromTree(Features.Selected);
			string DestPath=Elrevia.Vcl.Units.SysUtils.ExtractFilePath(SrcPath)+S;
            ReMap.Add(SrcPath);
			ReMap.Add(DestPath);
			SrcPath += "\\";
			DestPath += "\\";
			for (i3 = 1, iz = Features.Items.Count; i3 <= iz; i3++)
			{
				if (Elrevia.Delphi.Units.System.Pos(SrcPath,GetComponentPathFromTree(Features.Items[i3 - 1])) == 1)
				{
					ReMap.Add(GetComponentPathFromTree(Features.Items[i3 - 1]));
					ReMap.Add(Elrevia.Vcl.Units.SysUtils.StringReplace(GetComponentPathFromTree(Features.Items[i3 - 1]), SrcPath, DestPath, TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase));
				}
			}
			for (i3 = 1, iz = ReMap.Count; i3 <= iz; i3++)
			{
				// Even indexes hold old paths and the next index the matching new path. Each
				// record gets its new path at offset 1, is found again by that new path, and has
				// its script line re-rendered.
				if ((i3-1) % 2 == 0)
				{
					SetStringAtListIndexOffset(mui.Units.mui.DefComponent, FindIndexOfStringAtOffset(mui.Units.mui.DefComponent, 1, 4, ReMap.get_Strings(i3 - 1)), 1, ReMap.get_Strings(i3));
					RenderLine(GetScriptPosition(GetStringAtListIndexOffset(mui.Units.mui.DefComponent, FindIndexOfStringAtOffset(mui.Units.mui.DefComponent, 1, 4, ReMap.get_Strings(i3)), 0)), true);
				}
			}
			mui.Units.mui.SetHorizontalScrollBar(Script);
			ReMap.Free();
		}
		
		public void FeaturesEditing(object Sender,TTreeNode Node,ref bool AllowEdit)
		{
			// The root node can never be renamed.
			AllowEdit = !Object.Equals(Node,Features.Items[0]);
		}
		
		/// <summary>
		/// Adds a child under the selected node with a name unique among its siblings, ignoring
		/// case. Each clash bumps Counter and restarts the scan: with "New Feature" and "New
		/// Feature (2)" present, the passes yield "(2)" and then "(3)", which is free. A node with
		/// no children skips the loop.
		/// </summary>
		public void NewFeatureClick(object Sender)
		{
			int i = 0;
			int iz = 0;
			string NewFeatureName = "New Feature";
			int Counter = 1;
			bool Crossover = Features.Selected.Count == 0;
			TStringList AddChildData;
			TTreeNode FeatureNode;
			string objaverage;
			while (!Crossover)
			{
				for (i = 1, iz = Features.Selected.Count; i <= iz; i++)
				{
					if ((Elrevia.Delphi.Units.System.WStrCmp((Elrevia.Delphi.Units.System.WStrCmp(Features.Selected[i - 1].Text,null)==0)?(""):Features.Selected[i - 1].Text.ToLower(),(Elrevia.Delphi.Units.System.WStrCmp(NewFeatureName,null)==0)?(""):NewFeatureName.ToLower())) == 0)
					{
						Counter += 1;
						objaverage = Convert.ToString(Counter);
						NewFeatureName = "New Feature (" + objaverage + ")";
						break;
					}
					if (i == Features.Selected.Count)
					{
						Crossover = true;
					}
				}
			}
			FeatureNode = Features.Items.AddChild(Features.Selected, NewFeatureName);
			FeatureNode.ImageIndex = 1;
			FeatureNode.SelectedIndex = 1;
			FeatureNode.Parent.Expand(true);
			AddChildData = new TStringList();
			// Under the root the path is the bare name; otherwise it is the parent path, a
			// backslash and the name.
			if (Elrevia.Delphi.Units.System.WStrCmp(GetComponentPathFromTree(Features.Selected),"") == 0)
			{
				AddChildData.Add(NewFeatureName);
			}
			else
			{
				AddChildData.Add(GetComponentPathFromTree(Features.Selected) + "\\" + NewFeatureName);
			}
			// The record data is the path, the default-selected flag and the description, matching
			// the checked icon set above.
			AddChildData.Add("TRUE");
			AddChildData.Add("Description for feature " + NewFeatureName);
			// The line is inserted at the position chosen for its class, RehashIndents re-aligns
			// the script, and the new node is then put straight into label editing.
			RenderInsertScriptEx("Define Component", mui.Units.mui.DefComponent, AddChildData, GetPositionInClass("Define Component", false));
			RehashIndents();
			AddChildData.Free();
			Features.SetFocus();
			FeatureNode.Selected = true;
			FeatureNode.EditText();
		}
		
		/// <summary>
		/// Removes the script line of the selected feature and of every feature below it, found by
		/// the same path-plus-backslash prefix test used for renaming, then deletes the node from
		/// the tree.
		/// </summary>
		public void DeleteFeatureClick(object Sender)
		{
			TStringList DeleteOrder = new TStringList();
			int i3 = 0, iz = 0;
			string DelPath=GetComponentPathFromTree(Features.Selected);
			DeleteOrder.Add(DelPath);
			DelPath += "\\";
			for (i3 = 1, iz = Features.Items.Count; i3 <= iz; i3++)
			{
				if (Elrevia.Delphi.Units.System.Pos(DelPath,GetComponentPathFromTree(Features.Items[i3 - 1])) == 1)
				{
					DeleteOrder.Add(GetComponentPathFromTree(Features.Items[i3 - 1]));
				}
			}
			for (i3 = 1, iz = DeleteOrder.Count; i3 <= iz; i3++)
			{
				RenderDeleteScriptEx(GetScriptPosition(GetStringAtListIndexOffset(mui.Units.mui.DefComponent, FindIndexOfStringAtOffset(mui.Units.mui.DefComponent, 1, 4, DeleteOrder.get_Strings(i3 - 1)), 0)));
			}
			RehashIndents();
			DeleteOrder.Free();
			Features.Selected.Delete();
		}
		
		/// <summary>
		/// Rebuilds the Files list for the feature chosen in FilesFeatures and the selected folder.
		/// The returned list is owned and freed here, and each entry is split into directory and
		/// file name for AddFileToFileList. BeginUpdate and EndUpdate batch the repaint.
		/// </summary>
		public void FoldersChange(object Sender,TTreeNode Node)
		{
			TStrings FoldersModel;
			int i3 = 0, iz = 0;
			string CompletePath,FilePath;
			Files.Items.BeginUpdate();
			Files.Items.Clear();
			Files.Enabled = true;
			FoldersModel = GetFilesAndSourcesForComponentInFolder(GetComponentPathFromCombo(FilesFeatures),GetFolderPathFromTree(Folders.Selected));
			for (i3 = 1, iz = FoldersModel.Count; i3 <= iz; i3++)
			{
				CompletePath = FoldersModel.get_Strings(i3 - 1);
				FilePath = Path.GetFileName(CompletePath);
				AddFileToFileList(Files,Elrevia.Vcl.Units.SysUtils.ExtractFilePath(FoldersModel.get_Strings(i3 - 1)), FilePath);
			}
			FoldersModel.Free();
			Files.Items.EndUpdate();
		}
		
		public void FilesFeaturesChange(object Sender)
		{
			// Changing the feature re-runs the folder refresh with the current folder.
			FoldersChange(this,Folders.Selected);
		}
		
		public void FilesPopupPopup(object Sender)
		{
			// Editing needs exactly one selected file; deleting needs at least one.
			EditFiles1.Enabled = Files.SelCount == 1;
			DeleteFiles1.Enabled = Files.SelCount > 0;
		}
		
		public void DeleteFiles1Click(object Sender)
		{
			Files.Items.BeginUpdate();
			// Walks backwards so that deleting an item does not shift the indexes still to be
			// visited.
			for (int i = Files.Items.Count; i >= 1; --i)
			{
				if (Files.Items[i - 1].Selected)
				{
					// The file is identified by its destination (directory column plus caption),
					// the selected folder and the current feature. The GUID's position in
					// ScriptReferences is the script line that gets removed.
					string Dest = mUtils.Units.mUtils.AssertDir(Files.Items[i - 1].SubItems.get_Strings(0)) + Files.Items[i - 1].Caption;
					string Folder = mUtils.Units.mUtils.AssertDir(GetFolderPathFromTree(Folders.Selected));
					string GUID = LocateInstallFilesItemInComponentAsGUID(Dest, Folder, GetComponentPathFromCombo(FilesFeatures));
					RenderDeleteScriptEx(mui.Units.mui.ScriptReferences.IndexOf(GUID));
					Files.Items[i - 1].Delete();
				}
			}
			RehashIndents();
			Files.Items.EndUpdate();
			// An emptied list triggers AdjustVisualUI.
			if (Files.Items.Count == 0)
			{
				AdjustVisualUI();
			}
		}
		
		/// <summary>
		/// Opens the script editor on the selected file's line. If the edit moved the file to
		/// another folder (record offset 3), the item no longer belongs in this view and
		/// AdjustVisualUI runs. If only the destination (offset 1) changed, the item's caption and
		/// directory column are updated in place.
		/// </summary>
		public void EditFiles1Click(object Sender)
		{
			string Dest = mUtils.Units.mUtils.AssertDir(Files.Selected.SubItems.get_Strings(0)) + Files.Selected.Caption;
			string Folder = mUtils.Units.mUtils.AssertDir(GetFolderPathFromTree(Folders.Selected));
			string GUID = LocateInstallFilesItemInComponentAsGUID(Dest, Folder, GetComponentPathFromCombo(FilesFeatures));
			if (RenderUpdateScript(GetScriptPosition(GUID)))
			{
				if (Elrevia.Delphi.Units.System.WStrCmp(mUtils.Units.mUtils.AssertDir(mui.Units.mui.InstallFiles.get_Strings(mui.Units.mui.InstallFiles.IndexOf(GUID) + 3)),Folder) != 0)
				{
					AdjustVisualUI();
				}
				else if (Elrevia.Delphi.Units.System.WStrCmp(mui.Units.mui.InstallFiles.get_Strings(mui.Units.mui.InstallFiles.IndexOf(GUID) + 1),Dest) != 0)
				{
					string CompletePath = mui.Units.mui.InstallFiles.get_Strings(mui.Units.mui.InstallFiles.IndexOf(GUID) + 1);
					string FilePath = Path.GetFileName(CompletePath);
					Files.Selected.Caption = FilePath;
					Files.Selected.SubItems.Clear();
					Files.Selected.SubItems.Add(mUtils.Units.mUtils.AssertDir(Elrevia.Vcl.Units.SysUtils.ExtractFilePath(mui.Units.mui.InstallFiles.get_Strings(mui.Units.mui.InstallFiles.IndexOf(GUID) + 1))));
				}
			}
		}
		
		public void FilesKeyPress(object Sender,ref char Key)
		{
			// Enter acts like a double-click, which edits only when exactly one file is selected.
			if (Key == '\r')
			{
				FilesDblClick(this);
			}
		}
		
		public void FilesDblClick(object Sender)
		{
			if (Files.SelCount == 1)
			{
				EditFiles1Click(this);
			}
		}
		
		public void AddFiles1Click(object Sender)
		{
			if (FilesAddDialog.Execute())
			{
				AddNewFiles(FilesAddDialog.Files);
			}
		}
		
		public void AddNewFolder1Click(object Sender)
		{
			string NewFolder=default(string);
			// AddNewFolder runs only when SelectDirectory returns true.
			if (FileCtrl.SelectDirectory("Add New Folder", "", ref NewFolder,new TSelectDirExtOpts(),null))
			{
				AddNewFolder(NewFolder);
			}
		}
		
		/// <summary>
		/// Folders load lazily. On first expansion, a non-root node whose only child is the "peek"
		/// placeholder has it removed and its real subfolders mapped. Later expansions find real
		/// children and skip this. Expansion is always allowed.
		/// </summary>
		public void SourceFoldersExpanding(object Sender,TTreeNode Node,ref bool AllowExpansion)
		{
			AllowExpansion = true;
			if (Node != null && Node.Parent != null && Node.Count == 1 && Elrevia.Delphi.Units.System.WStrCmp(Node[0].Text,"peek") == 0)
			{
				Node.DeleteChildren();
				MapFileSystemFolders(Node, GetFolderPathFromTree(Node), false);
			}
		}
		
		public void RefreshViews1Click(object Sender)
		{
			PopulateSystemFolders(SourceFolders);
		}
		
		public void SourceFoldersChange(object Sender,TTreeNode Node)
		{
			// With no node or the root selected, the file list is cleared and BitBtn1 disabled;
			// otherwise the folder's files are listed. BitBtn2 then follows whether any file is
			// selected.
			if (Node == null || Object.Equals(Node,SourceFolders.Items[0]))
			{
				SourceFiles.Items.BeginUpdate();
				SourceFiles.Items.Clear();
				SourceFiles.Items.EndUpdate();
				BitBtn1.Enabled = false;
			}
			else
			{
				MapFileSystemFiles(SourceFiles, GetFolderPathFromTree(Node));
				BitBtn1.Enabled = true;
			}
			BitBtn2.Enabled = SourceFiles.SelCount > 0;
		}
		
		public void SortbyName1Click(object Sender)
		{
			// SortType is set, and the selected folder's files are listed again so that the new
			// value takes effect.
			mui.Units.mui.SortType = 0;
			SourceFoldersChange(this,SourceFolders.Selected);
		}
		
		public void SortbyType1Click(object Sender)
		{
			mui.Units.mui.SortType = 1;
			SourceFoldersChange(this,SourceFolders.Selected);
		}
	}
}
