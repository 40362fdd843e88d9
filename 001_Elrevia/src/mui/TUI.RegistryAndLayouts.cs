/*
 * Event handlers for the main form's file picker, registry editor, recent-projects menu and dock
 * layouts. The registry handlers take a tree path such as "HKEY_CURRENT_USER\Software\X" and split
 * it into a root ("HKEY_CURRENT_USER\") and a subpath. They map that root to an index, then hand
 * both to the script helpers that locate, add, update or delete registry entries in the selected
 * component. State shared across handlers lives in mui.Units.mui: SortType, BackShortcut, the
 * WriteReg and ScriptReferences lists, MRUF and CurrentLayout. The recent-file list and control
 * layouts are kept in text files beside the executable and reloaded before each use.
 */
using System;
using System.Linq;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace mui
{
	public partial class TUI : TForm
	{
		/// <summary>
		/// Orders file list items by upper-cased caption, so case is ignored; a null caption sorts
		/// as an empty string.
		/// </summary>
		public void SourceFilesCompare(object Sender, TListItem Item1, TListItem Item2, object Data, ref int Compare)
		{
			string MyItem1="";
			string MyItem2="";
			MyItem1=(Item1.Caption!=null)?Item1.Caption.ToUpper():"";
			MyItem2=(Item2.Caption!=null)?Item2.Caption.ToUpper():"";
			// SortType 0 sorts by full name alone; any SortType other than 0 or 1 leaves Compare
			// as the caller passed it.
			if (mui.Units.mui.SortType ==0) {
				if (String.CompareOrdinal(MyItem1,MyItem2)>0) Compare=1;
				if (String.CompareOrdinal(MyItem1,MyItem2)==0) Compare=0;
				if (String.CompareOrdinal(MyItem1,MyItem2)<0) Compare=-1;
			}
			else
			if (mui.Units.mui.SortType ==1) {
				if (String.CompareOrdinal(System.IO.Path.GetExtension(MyItem1),System.IO.Path.GetExtension(MyItem2))>0) Compare=1;
				if (String.CompareOrdinal(System.IO.Path.GetExtension(MyItem1),System.IO.Path.GetExtension(MyItem2))==0) {
					if (String.CompareOrdinal(MyItem1,MyItem2)>0) Compare=1;
					if (String.CompareOrdinal(MyItem1,MyItem2)==0) Compare=0;
					if (String.CompareOrdinal(MyItem1,MyItem2)<0) Compare=-1;
				}
				if (String.CompareOrdinal(System.IO.Path.GetExtension(MyItem1),System.IO.Path.GetExtension(MyItem2))<0) Compare=-1;
			}
		}

		public void Panel2Resize(object Sender)
		{
			// Centres the button horizontally; a 200-pixel panel and an 80-pixel button give Left
			// = 60.
			BitBtn2.Left =(int)((Panel2.Width-BitBtn2.Width)/2);
		}

		public void Panel1Resize(object Sender)
		{
			BitBtn1.Left=(int)((Panel1.Width-BitBtn1.Width)/2);
		}

		public void SourceFilesChange(object Sender, TListItem Item, TItemChange Change)
		{
			// The add-files button is usable only while at least one file is selected.
			BitBtn2.Enabled=(SourceFiles.SelCount>0);
		}

		public void BitBtn1Click(object Sender)
		{
			AddNewFolder(GetFolderPathFromTree(SourceFolders.Selected));
		}

		public void BitBtn2Click(object Sender)
		{
			int z=0;
			int Lx=0;
			TStringList Addarrayex=null;
			// The selected tree folder, passed through AssertDir, is prefixed directly to each
			// selected caption to form the full path handed to AddNewFiles.
			string Basesubfolder=mUtils.Units.mUtils.AssertDir(GetFolderPathFromTree(SourceFolders.Selected));
			Addarrayex=new TStringList();
			{
				Lx=SourceFiles.Items.Count;
				for (z=1;z<=Lx;z++) {
					// The loop is 1-based, so z-1 is the list index.
					if (SourceFiles.Items[z-1].Selected) Addarrayex.Add(Basesubfolder+SourceFiles.Items[z-1].Caption);
				}
			}
			AddNewFiles(Addarrayex);
			Addarrayex.Free();
		}

		public void FindDialogShow(object Sender)
		{
			// While the find dialog is open, the edit shortcut is parked in the shared
			// BackShortcut and both actions lose their keys, so the keystroke is not taken by
			// them.
			mui.Units.mui.BackShortcut=EditAction1.ShortCut;
			EditAction1.ShortCut=Menus.ShortCut(0,new TShiftState());
			Action2.ShortCut=Menus.ShortCut(0,new TShiftState());
		}

		public void FindDialogClose(object Sender)
		{
			// Both actions get back the single value saved in FindDialogShow, so this relies on
			// FindDialogShow having run first.
			EditAction1.ShortCut=mui.Units.mui.BackShortcut;
			Action2.ShortCut=mui.Units.mui.BackShortcut;
		}

		public void RegistryFeaturesChange(object Sender)
		{
			// Re-runs the tree handler so the value list shows the newly chosen component's data
			// for the same key.
			RegTargetTreeChange(this,RegTargetTree.Selected);
		}

		/// <summary>
		/// Rebuilds the value list for the selected registry key of the current component, wrapped
		/// in BeginUpdate/EndUpdate so the list repaints once.
		/// </summary>
		public void RegTargetTreeChange(object Sender, TTreeNode Node)
		{
			int x=0;
			int Lx=0;
			TStrings Regarrayex=null;
			RegTargetList.Items.BeginUpdate();
			RegTargetList.Items.Clear();
			// The first tree node holds no values, so the list is disabled and shows only a hint
			// row.
			if (object.Equals(Node,RegTargetTree.Items[0])) {
				{
					RegTargetList.Enabled=false;
					TListItem NewItem=null;
					NewItem=RegTargetList.Items.Add();
					NewItem.Caption="Please select a key to view/modify its contents";
					NewItem.ImageIndex=-1;
				}
			}
			else {
				RegTargetList.Enabled=true;
				// The helper returns a flat list of triples: name, data, flag.
				Regarrayex=GetValuesAndDataForComponentInFolder(GetComponentPathFromCombo(RegistryFeatures),GetFolderPathFromTree(RegTargetTree.Selected));
				{
					Lx=Regarrayex.Count;
					for (x=1;x<=Lx;x++) {
						// Only every third index starts a triple: with 6 strings, x=1 reads
						// indices 0,1,2 and x=4 reads 3,4,5. A count that is not a multiple of 3
						// would index past the end.
						if (((x-1)%3)==0) AddValueToRegList(RegTargetList,Regarrayex.get_Strings(x-1),Regarrayex.get_Strings(x),Regarrayex.get_Strings(x+1));
					}
				}
				Regarrayex.Free();
			}
			RegTargetList.Items.EndUpdate();
		}

		public void Panel8Resize(object Sender)
		{
			BitBtn3.Left=(int)((Panel8.Width-BitBtn3.Width)/2);
		}

		public void Panel10Resize(object Sender)
		{
			BitBtn4.Left=(int)((Panel10.Width-BitBtn4.Width)/2);
		}

		/// <summary>
		/// Edits the one selected value: locates its entry in the component's scripts, runs the
		/// update script, then refreshes the row or the whole view.
		/// </summary>
		public void MenuItem4Click(object Sender)
		{
			int z=0;
			string Writestatus=null;
			string Remotefolder=GetFolderPathFromTree(RegTargetTree.Selected);
			string Temproot=null;
			// Pos is 1-based, so Copy keeps the root with its trailing backslash and Delete strips
			// it from the path. A bare root such as "HKEY_USERS" becomes root "HKEY_USERS\" with
			// an empty subpath.
			if (Elrevia.Delphi.Units.System.Pos("\\",Remotefolder)!=0) {
				Temproot=Elrevia.Delphi.Units.System.Copy(Remotefolder,1,Elrevia.Delphi.Units.System.Pos("\\",Remotefolder));
				Elrevia.Delphi.Units.System.Delete(ref Remotefolder,1,Elrevia.Delphi.Units.System.Pos("\\",Remotefolder));
				Remotefolder=mUtils.Units.mUtils.AssertDir(Remotefolder);
			}
			else {
				Temproot=Remotefolder+"\\";
				Remotefolder="";
			}
			// Roots map to 0 to 4 in this order; an unrecognised root keeps 0. The index is
			// compared below with the one stored in the edited record.
			if (System.String.CompareOrdinal(mUtils.Units.mUtils.AssertDir(Temproot),"HKEY_CLASSES_ROOT\\")==0) {
				z=0;
			}
			if (System.String.CompareOrdinal(mUtils.Units.mUtils.AssertDir(Temproot),"HKEY_CURRENT_USER\\")==0) {
				z=1;
			}
			if (System.String.CompareOrdinal(mUtils.Units.mUtils.AssertDir(Temproot),"HKEY_LOCAL_MACHINE\\")==0) {
				z=2;
			}
			if (System.String.CompareOrdinal(mUtils.Units.mUtils.AssertDir(Temproot),"HKEY_USERS\\")==0) {
				z=3;
			}
			if (System.String.CompareOrdinal(mUtils.Units.mUtils.AssertDir(Temproot),"HKEY_USER_DEFAULT\\")==0) {
				z=4;
			}
			// Item image 1 is passed as flag "TRUE", any other image as "FALSE".
			Writestatus=LocateWriteRegItemInComponentAsGUID(Temproot,Remotefolder,RegTargetList.Selected.Caption,RegTargetList.Selected.SubItems.get_Strings(0),(RegTargetList.Selected.ImageIndex==1)?"TRUE":"FALSE",GetComponentPathFromCombo(RegistryFeatures));
			// After the update, the record in WriteReg at Writestatus holds the root index at +2,
			// the folder at +3, the name at +4, the data at +5 and the flag at +6.
			if (RenderUpdateScript(GetScriptPosition(Writestatus))) {
				// The row is patched in place only when the edited value still lives under the key
				// being shown. Otherwise it has moved, and the whole view is rebuilt.
				if ((System.String.CompareOrdinal(mUtils.Units.mUtils.AssertDir(mui.Units.mui.WriteReg.get_Strings(mui.Units.mui.WriteReg.IndexOf(Writestatus)+3)),mUtils.Units.mUtils.AssertDir(Remotefolder))==0) && (SysUtils.StrToInt(mui.Units.mui.WriteReg.get_Strings(mui.Units.mui.WriteReg.IndexOf(Writestatus)+2))==z)) {
					RegTargetList.Selected.Caption=mui.Units.mui.WriteReg.get_Strings(mui.Units.mui.WriteReg.IndexOf(Writestatus)+4);
					RegTargetList.Selected.SubItems.Clear();
					RegTargetList.Selected.SubItems.Add(mui.Units.mui.WriteReg.get_Strings(mui.Units.mui.WriteReg.IndexOf(Writestatus)+5));
					RegTargetList.Selected.ImageIndex=(System.String.CompareOrdinal(mui.Units.mui.WriteReg.get_Strings(mui.Units.mui.WriteReg.IndexOf(Writestatus)+6),"TRUE")==0)?1:0;
				}
				else {
					AdjustVisualUI();
				}
			}
		}

		/// <summary>
		/// Editing needs exactly one selected row, matching the popup's enable rule.
		/// </summary>
		public void RegTargetListDblClick(object Sender)
		{
			if (RegTargetList.SelCount==1) MenuItem4Click(this);
		}

		public void RegistryPopupPopup(object Sender)
		{
			// Modify needs exactly one selected value; delete accepts any number.
			MenuItem4.Enabled=(RegTargetList.SelCount==1);
			MenuItem6.Enabled=(RegTargetList.SelCount>0);
		}

		public void MenuItem6Click(object Sender)
		{
			int Z=0;
			RegTargetList.Items.BeginUpdate();
			{
				// Walks from the last item to the first so that deleting a row does not shift the
				// indices still to be visited. The Z>=1 guard keeps the do-while from running on
				// an empty list.
				Z=RegTargetList.Items.Count;
				if (Z>=1) {
					do {
						if (RegTargetList.Items[Z-1].Selected) {
							string Remotefolder=GetFolderPathFromTree(RegTargetTree.Selected);
							string temproot=null;
							// A bare root like "HKEY_USERS" is the root with an empty subpath, as in MenuItem4Click.
							if (Elrevia.Delphi.Units.System.Pos("\\",Remotefolder)==0) {
								temproot=Remotefolder+"\\";
								Remotefolder="";
							}
							else {
								temproot=Elrevia.Delphi.Units.System.Copy(Remotefolder,1,Elrevia.Delphi.Units.System.Pos("\\",Remotefolder));
								Elrevia.Delphi.Units.System.Delete(ref Remotefolder,1,Elrevia.Delphi.Units.System.Pos("\\",Remotefolder));
								Remotefolder=mUtils.Units.mUtils.AssertDir(Remotefolder);
							}
							string Writestatus2=LocateWriteRegItemInComponentAsGUID(temproot,Remotefolder,RegTargetList.Items[Z-1].Caption,RegTargetList.Items[Z-1].SubItems.get_Strings(0),(RegTargetList.Items[Z-1].ImageIndex==1)?"TRUE":"FALSE",GetComponentPathFromCombo(RegistryFeatures));
							// The delete script is chosen by the entry's index in
							// ScriptReferences, found from the reference returned by the locate
							// call.
							RenderDeleteScriptEx(mui.Units.mui.ScriptReferences.IndexOf(Writestatus2));
							RegTargetList.Items[Z-1].Delete();
						}
						Z--;
					} while(Z!=0);
				}
			}
			// Indents are rehashed once after all deletions; an emptied list triggers a full view
			// refresh.
			RehashIndents();
			RegTargetList.Items.EndUpdate();
			if (RegTargetList.Items.Count==0) AdjustVisualUI();
		}

		/// <summary>
		/// Adds a value typed into the wizard dialog to the selected key of the current component.
		/// </summary>
		public void NewValue1Click(object Sender)
		{
			int z=0;
			mwizardedit.Units.mwizardedit.WizardEdit.ValueName.Text="";
			mwizardedit.Units.mwizardedit.WizardEdit.ValueData.Text="";
			mwizardedit.Units.mwizardedit.WizardEdit.ValueWord.Checked=false;
			z=mwizardedit.Units.mwizardedit.WizardEdit.ShowModal();
			// A ShowModal result of 1 (mrOk in the VCL) means the dialog was confirmed.
			if (z==1) {
				TStringList Rootarrayex=null;
				TStringList Namearrayex=null;
				TStringList Dataarrayex=null;
				TStringList Flagarrayex=null;
				Rootarrayex=new TStringList();
				Namearrayex=new TStringList();
				Dataarrayex=new TStringList();
				Flagarrayex=new TStringList();
				string Remotefolder=GetFolderPathFromTree(RegTargetTree.Selected);
				string Temproot=null;
				{
					if (Elrevia.Delphi.Units.System.Pos("\\",Remotefolder)==0) {
						Temproot=Remotefolder+"\\";
						Remotefolder="";
					}
					else {
						Temproot=Elrevia.Delphi.Units.System.Copy(Remotefolder,1,Elrevia.Delphi.Units.System.Pos("\\",Remotefolder));
						// The subpath is not passed through AssertDir here, unlike in the edit and
						// delete handlers.
						Elrevia.Delphi.Units.System.Delete(ref Remotefolder,1,(Temproot!=null)?Temproot.Length:0);
					}
				}
				Rootarrayex.Add(Remotefolder);
				Namearrayex.Add(mwizardedit.Units.mwizardedit.WizardEdit.ValueName.Text);
				Dataarrayex.Add(mwizardedit.Units.mwizardedit.WizardEdit.ValueData.Text);
				// The wizard's checkbox maps inversely to the flag: checked gives "FALSE",
				// unchecked "TRUE".
				Flagarrayex.Add((mwizardedit.Units.mwizardedit.WizardEdit.ValueWord.Checked)?"FALSE":"TRUE");
				// AddNewRegistryItems takes parallel lists, one entry per value at the same index.
				// On success the view is refreshed and the key just written is reselected.
				if (AddNewRegistryItems(Temproot,Rootarrayex,Namearrayex,Dataarrayex,Flagarrayex,GetComponentPathFromCombo(RegistryFeatures))) {
					AdjustVisualUI();
					RegTargetTree.Selected=GetNodeAtPathInTree(RegTargetTree,Temproot+Rootarrayex.get_Strings(0));
				}
				Rootarrayex.Free();
				Namearrayex.Free();
				Dataarrayex.Free();
				Flagarrayex.Free();
			}
		}

		public void RegTargetListKeyPress(object Sender, ref char Key)
		{
			// Enter in the list acts like a double-click.
			if (Key == '\r')
			RegTargetListDblClick(this);
		}

		/// <summary>
		/// Loads subkeys lazily: a node whose only child is the placeholder "peek" has that child
		/// replaced by the real subkeys on first expansion.
		/// </summary>
		public void RegSourceTreeExpanding(object Sender, TTreeNode Node, ref bool AllowExpansion)
		{
			string Remotefolder=null;
			string Temproot=null;
			uint Regpos=0;
			AllowExpansion=true;
			if ((Node!=null) && (Node.Parent!=null) && (Node.Count==1) && (System.String.CompareOrdinal(Node[0].Text,"peek")==0)) {
				Node.DeleteChildren();
				Remotefolder=GetFolderPathFromTree(Node);
				if (Elrevia.Delphi.Units.System.Pos("\\",Remotefolder)!=0) {
					Temproot=Elrevia.Delphi.Units.System.Copy(Remotefolder,1,Elrevia.Delphi.Units.System.Pos("\\",Remotefolder));
					Elrevia.Delphi.Units.System.Delete(ref Remotefolder,1,(Temproot!=null)?Temproot.Length:0);
				}
				else {
					// With no backslash the root is kept bare; AssertDir is applied only for the
					// comparisons below.
					Temproot=Remotefolder;
					Remotefolder="";
				}
				if (System.String.CompareOrdinal(mUtils.Units.mUtils.AssertDir(Temproot),"HKEY_CLASSES_ROOT\\")==0) Regpos=0;
				if (System.String.CompareOrdinal(mUtils.Units.mUtils.AssertDir(Temproot),"HKEY_CURRENT_USER\\")==0) Regpos=1;
				if (System.String.CompareOrdinal(mUtils.Units.mUtils.AssertDir(Temproot),"HKEY_LOCAL_MACHINE\\")==0) Regpos=2;
				if (System.String.CompareOrdinal(mUtils.Units.mUtils.AssertDir(Temproot),"HKEY_USERS\\")==0) Regpos=3;
				// Adding 2147483648 (0x80000000) turns the index into a Windows predefined root
				// key handle, e.g. HKEY_LOCAL_MACHINE gives 2 + 0x80000000 = 0x80000002. An
				// unrecognised root stays at 0 and so gives the classes root.
				Regpos=(uint)(Regpos+2147483648);
				MapRegistryFolders(Node,Regpos,Remotefolder,false);
			}
		}

		public void RegSourceTreeChange(object Sender, TTreeNode Node)
		{
			bool fail=false;
			int root=0;
			// Values are shown only for nodes at least two levels below the tree's top node;
			// shallower nodes clear the list and disable the add-key button.
			if (Node==null) fail=true;
			else if (Node.Parent==null) fail=true;
			else if (Node.Parent.Parent==null) fail=true;
			if (fail) {
				RegSourceList.Items.BeginUpdate();
				RegSourceList.Items.Clear();
				RegSourceList.Items.EndUpdate();
				BitBtn3.Enabled=false;
			}
			else {
				string Remotefolder=GetFolderPathFromTree(Node);
				string Temproot=null;
				if (Elrevia.Delphi.Units.System.Pos("\\",Remotefolder)!=0) {
					Temproot=Elrevia.Delphi.Units.System.Copy(Remotefolder,1,Elrevia.Delphi.Units.System.Pos("\\",Remotefolder));
					Elrevia.Delphi.Units.System.Delete(ref Remotefolder,1,(Temproot!=null)?Temproot.Length:0);
				}
				else {
					Temproot=Remotefolder;
					Remotefolder="";
				}
				if (System.String.CompareOrdinal(mUtils.Units.mUtils.AssertDir(Temproot),"HKEY_CLASSES_ROOT\\")==0) root=0;
				if (System.String.CompareOrdinal(mUtils.Units.mUtils.AssertDir(Temproot),"HKEY_CURRENT_USER\\")==0) root=1;
				if (System.String.CompareOrdinal(mUtils.Units.mUtils.AssertDir(Temproot),"HKEY_LOCAL_MACHINE\\")==0) root=2;
				if (System.String.CompareOrdinal(mUtils.Units.mUtils.AssertDir(Temproot),"HKEY_USERS\\")==0) root=3;
				// In C#'s default unchecked context the long sum wraps to a negative int, e.g. 1 +
				// 2147483648 becomes -2147483647. The uint cast below restores the bit pattern
				// 0x80000001.
				root=(int)(root+2147483648);
				MapRegistryValues(RegSourceList,(uint)root,Remotefolder);
				BitBtn3.Enabled=true;
			}
			BitBtn4.Enabled=(0<RegSourceList.SelCount);
		}

		public void MenuItem1Click(object Sender)
		{
			PopulateSystemRegistry(RegSourceTree);
		}

		/// <summary>
		/// Copies the selected source values into the current component under the same subpath and
		/// root.
		/// </summary>
		public void BitBtn4Click(object Sender)
		{
			int z=0;
			int Lx=0;
			string Remotefolder=mUtils.Units.mUtils.AssertDir(GetFolderPathFromTree(RegSourceTree.Selected));
			string Temproot=null;
			TStrings Rootarrayex=null;
			TStrings Namearrayex=null;
			TStrings Dataarrayex=null;
			TStrings Flagarrayex=null;
			if (Elrevia.Delphi.Units.System.Pos("\\",Remotefolder)!=0) {
				Temproot=Elrevia.Delphi.Units.System.Copy(Remotefolder,1,Elrevia.Delphi.Units.System.Pos("\\",Remotefolder));
				Elrevia.Delphi.Units.System.Delete(ref Remotefolder,1,(Temproot!=null)?Temproot.Length:0);
			}
			else {
				Temproot=Remotefolder;
				Remotefolder="";
			}
			// When the target tree is showing a path that starts with HKEY_USER_DEFAULT, the
			// values are written under that root instead of the source hive; the subpath is kept.
			if ((Elrevia.Delphi.Units.System.Pos("HKEY_USER_DEFAULT",GetFolderPathFromTree(RegTargetTree.Selected))==1)) Temproot="HKEY_USER_DEFAULT\\";
			Rootarrayex=new TStringList();
			Namearrayex=new TStringList();
			Dataarrayex=new TStringList();
			Flagarrayex=new TStringList();
			{
				Lx=RegSourceList.Items.Count;
				for (z=1;z<=Lx;z++) {
					// Each selected row adds one entry at the same index in all four lists. The
					// button is enabled only while rows are selected (RegSourceListChange).
					if (RegSourceList.Items[z-1].Selected) {
						Rootarrayex.Add(Remotefolder);
						Namearrayex.Add(RegSourceList.Items[z-1].Caption);
						Dataarrayex.Add(RegSourceList.Items[z-1].SubItems.get_Strings(0));
						Flagarrayex.Add((RegSourceList.Items[z-1].ImageIndex==1)?"TRUE":"FALSE");
					}
				}
			}
			if (AddNewRegistryItems(Temproot,Rootarrayex,Namearrayex,Dataarrayex,Flagarrayex,GetComponentPathFromCombo(RegistryFeatures))) {
				AdjustVisualUI();
				RegTargetTree.Selected=GetNodeAtPathInTree(RegTargetTree,Temproot+Rootarrayex.get_Strings(0));
			}
			Rootarrayex.Free();
			Namearrayex.Free();
			Dataarrayex.Free();
			Flagarrayex.Free();
		}

		public void RegSourceListChange(object Sender, TListItem Item, TItemChange Change)
		{
			BitBtn4.Enabled=(RegSourceList.SelCount>0);
		}

		/// <summary>
		/// Copies the selected source key's data, read from the live registry, into the current
		/// component.
		/// </summary>
		public void BitBtn3Click(object Sender)
		{
			int z=0;
			string Remotefolder=mUtils.Units.mUtils.AssertDir(GetFolderPathFromTree(RegSourceTree.Selected));
			string Temproot=null;
			TStrings Rootarrayex=null;
			TStrings Namearrayex=null;
			TStrings Dataarrayex=null;
			TStrings Flagarrayex=null;
			if (Elrevia.Delphi.Units.System.Pos("\\",Remotefolder)!=0) {
				Temproot=Elrevia.Delphi.Units.System.Copy(Remotefolder,1,Elrevia.Delphi.Units.System.Pos("\\",Remotefolder));
				Elrevia.Delphi.Units.System.Delete(ref Remotefolder,1,(Temproot!=null)?Temproot.Length:0);
			}
			else {
				Temproot=Remotefolder;
				Remotefolder="";
			}
			Rootarrayex=new TStringList();
			Namearrayex=new TStringList();
			Dataarrayex=new TStringList();
			Flagarrayex=new TStringList();
			if (System.String.CompareOrdinal(mUtils.Units.mUtils.AssertDir(Temproot),"HKEY_CLASSES_ROOT\\")==0) z=0;
			if (System.String.CompareOrdinal(mUtils.Units.mUtils.AssertDir(Temproot),"HKEY_CURRENT_USER\\")==0) z=1;
			if (System.String.CompareOrdinal(mUtils.Units.mUtils.AssertDir(Temproot),"HKEY_LOCAL_MACHINE\\")==0) z=2;
			if (System.String.CompareOrdinal(mUtils.Units.mUtils.AssertDir(Temproot),"HKEY_USERS\\")==0) z=3;
			// The root handle is computed from the source root before the HKEY_USER_DEFAULT
			// override below. Reading therefore uses the real hive while writing uses the override
			// root.
			z=(int)(z+2147483648);
			if ((Elrevia.Delphi.Units.System.Pos("HKEY_USER_DEFAULT",GetFolderPathFromTree(RegTargetTree.Selected))==1)) {
				Temproot="HKEY_USER_DEFAULT\\";
			}
			// Fills the four parallel lists from the registry under the handle and subpath.
			GetAllRegistryData((uint)z,Remotefolder,Rootarrayex,Namearrayex,Dataarrayex,Flagarrayex,true);
			if (AddNewRegistryItems(Temproot,Rootarrayex,Namearrayex,Dataarrayex,Flagarrayex,GetComponentPathFromCombo(RegistryFeatures))) {
				AdjustVisualUI();
				RegTargetTree.Selected=GetNodeAtPathInTree(RegTargetTree,Temproot+Rootarrayex.get_Strings(0));
			}
			Rootarrayex.Free();
			Namearrayex.Free();
			Dataarrayex.Free();
			Flagarrayex.Free();
		}

		/// <summary>
		/// Keeps the recent-projects file list: reloads it from mruf.txt, places FileName first,
		/// keeps at most 10 entries, saves and repaints.
		/// </summary>
		public void AddToMRUF(string FileName)
		{
			if (uTrans.Units.uTrans.FileExists(mUtils.Units.mUtils.EXEDIR+"mruf.txt")) mui.Units.mui.MRUF.LoadFromFile(mUtils.Units.mUtils.EXEDIR+"mruf.txt");
			else mui.Units.mui.MRUF.Clear();
			// The list's lookup ignores case, so the same file in different case takes one slot;
			// the path is kept as given, since file names can differ by case here. A path already
			// present moves to the top instead of being added again.
			if (mui.Units.mui.MRUF.IndexOf(((FileName!=null)?FileName.ToLower():""))==-1) mui.Units.mui.MRUF.Insert(0,FileName ?? "");
			else mui.Units.mui.MRUF.Move(mui.Units.mui.MRUF.IndexOf(((FileName!=null)?FileName.ToLower():"")),0);
			// Ten entries is the number of reopen actions available in RepaintMRUF (Action54 to
			// Action63).
			while (mui.Units.mui.MRUF.Count>10)
			mui.Units.mui.MRUF.Delete(mui.Units.mui.MRUF.Count-1);
			mui.Units.mui.MRUF.SaveToFile(mUtils.Units.mUtils.EXEDIR+"mruf.txt");
			RepaintMRUF();
		}

		/// <summary>
		/// Rebuilds both the action-bar reopen submenu and the Reopen menu from mruf.txt, so they
		/// always match the file on disk.
		/// </summary>
		public void RepaintMRUF()
		{
			int DXa=0;
			int z=0;
			if (uTrans.Units.uTrans.FileExists(mUtils.Units.mUtils.EXEDIR+"mruf.txt")) mui.Units.mui.MRUF.LoadFromFile(mUtils.Units.mUtils.EXEDIR+"mruf.txt");
			else mui.Units.mui.MRUF.Clear();
			ActionMainMenuBar.ActionClient.Items[0].Items[1].Items.Clear();
			Reopen.Clear();
			{
				DXa=mui.Units.mui.MRUF.Count;
				for (z=1;z<=DXa;z++) {
					TActionClientItem NewAction=null;
					NewAction=ActionMainMenuBar.ActionClient.Items[0].Items[1].Items.Add();
					// Entry z gets action Action54 + (z-1); an entry beyond the tenth gets no
					// action.
					if (z==1) NewAction.Action=Action54;
					if (z==2) NewAction.Action=Action55;
					if (z==3) NewAction.Action=Action56;
					if (z==4) NewAction.Action=Action57;
					if (z==5) NewAction.Action=Action58;
					if (z==6) NewAction.Action=Action59;
					if (z==7) NewAction.Action=Action60;
					if (z==8) NewAction.Action=Action61;
					if (z==9) NewAction.Action=Action62;
					if (z==10) NewAction.Action=Action63;
					NewAction.Caption=mui.Units.mui.MRUF.get_Strings(z-1);
					NewAction.ImageIndex=43;
					TMenuItem NewItem=null;
					NewItem=new TMenuItem(Reopen);
					NewItem.Caption=mui.Units.mui.MRUF.get_Strings(z-1);
					NewItem.set_OnClick(this.ReopenClick);
					NewItem.ImageIndex=43;
					Reopen.Add(NewItem);
				}
			}
			// An empty list gets a single "(empty)" placeholder, disabled in the Reopen menu.
			if (mui.Units.mui.MRUF.Count==0) {
				{
					TActionClientItem NewAction=null;
					NewAction=ActionMainMenuBar.ActionClient.Items[0].Items[1].Items.Add();
					NewAction.Caption="(empty)";
					NewAction.ImageIndex=-1;
					TMenuItem NewItem=null;
					NewItem=new TMenuItem(Reopen);
					NewItem.Caption="(empty)";
					NewItem.Enabled=false;
					NewItem.ImageIndex=-1;
					Reopen.Add(NewItem);
				}
			}
		}

		/// <summary>
		/// Opens a recent project, or offers to drop it from the list when the file is gone.
		/// </summary>
		public void OpenMRUF(string FileName)
		{
			// 36 is MB_YESNO | MB_ICONQUESTION and 6 is IDYES. Answering No leaves the entry in
			// place and opens nothing.
			if (!(uTrans.Units.uTrans.FileExists(FileName)) && (6==Forms.Application.MessageBox("This project can no longer be located. Do you wish to remove it from the Reopen list?",Forms.Application.Title,36))) {
				if (mui.Units.mui.MRUF.IndexOf(((FileName!=null)?FileName.ToLower():""))!=-1) {
					mui.Units.mui.MRUF.Delete(mui.Units.mui.MRUF.IndexOf(((FileName!=null)?FileName.ToLower():"")));
					mui.Units.mui.MRUF.SaveToFile(mUtils.Units.mUtils.EXEDIR+"mruf.txt");
					RepaintMRUF();
				}
			}
			if (uTrans.Units.uTrans.FileExists(FileName)) {
				LoadProject(FileName);
				RepaintMRUF();
			}
		}

		/// <summary>
		/// Writes eight lines in a fixed order that LoadControlState reads back: floating, parent
		/// tag, height, width, top, left, visible, dock orientation.
		/// </summary>
		public void SaveControlState(ref Text t, TControl Control)
		{
			t.WriteBoolean(Control.Floating,0).WriteLn();
			if (Control.Floating) {
				t.WriteInteger(0,0).WriteLn();
			}
			else {
				// A docked control stores its parent's Tag; LoadControlState reads it as 1 = left,
				// 2 = bottom, 3 = right dock panel. A floating control stores 0.
				t.WriteWideString(Convert.ToString(Control.Parent.Tag),0).WriteLn();
			}
			t.WriteInteger(Control.Height,0).WriteLn();
			t.WriteInteger(Control.Width,0).WriteLn();
			t.WriteInteger(Control.Top,0).WriteLn();
			t.WriteInteger(Control.Left,0).WriteLn();
			t.WriteBoolean(Control.Visible,0).WriteLn();
			t.WriteInteger((int)(Control.DockOrientation),0).WriteLn();
		}

		/// <summary>
		/// Restores a control from the eight lines SaveControlState writes; the reads must stay in
		/// that order.
		/// </summary>
		public void LoadControlState(ref Text t, TControl Control)
		{
			int alignment=0;
			int width=0;
			int height=0;
			int lft=0;
			int top=0;
			bool floated=false;
			bool visible=false;
			string Line=null;
			// Each value is read from the current line and ReadLn then moves to the next one.
			floated=mscriptexec.Units.mscriptexec.StrToBool(Line=t.ReadWideString());
			t.ReadLn();
			alignment=t.ReadInteger();
			t.ReadLn();
			height=t.ReadInteger();
			t.ReadLn();
			width=t.ReadInteger();
			t.ReadLn();
			top=t.ReadInteger();
			t.ReadLn();
			lft=t.ReadInteger();
			t.ReadLn();
			visible=mscriptexec.Units.mscriptexec.StrToBool(Line=t.ReadWideString());
			t.ReadLn();
			Line=t.ReadWideString();
			t.ReadLn();
			// A floating control is re-floated at its saved screen rectangle, e.g. left 10, top
			// 20, width 300, height 200 gives Rect(10, 20, 310, 220).
			if (floated) {
				Control.Constraints.MinWidth=TConstraintSize.MinValue;
				Control.Constraints.MaxHeight=TConstraintSize.MinValue;
				Control.ManualFloat(Types.Rect(lft,top,lft+width,top+height));
				if (visible) Control.Show(); else Control.Hide();
			}
			else {
				// A docked control is moved to the dock panel its saved parent tag names, and that
				// panel and its splitter are made visible. Tag 0 leaves the parent unchanged.
				if (alignment==1) {
					SplitterLeft.Visible=true;
					LeftDockPanel.Visible=true;
					Control.Parent=LeftDockPanel;
				}
				if (alignment==2) {
					SplitterBottom.Visible=true;
					BottomDockPanel.Visible=true;
					Control.Parent=BottomDockPanel;
				}
				if (alignment==3) {
					SplitterRight.Visible=true;
					RightDockPanel.Visible=true;
					Control.Parent=RightDockPanel;
				}
				Control.SetBounds(lft,top,width,height);
				if (alignment!=0) {
					// The saved orientation text "1" docks the control at the bottom of its panel;
					// any other value docks it at the right.
					Control.DockOrientation=(TDockOrientation)((byte)(SysUtils.StrToInt(Line)));
					if (System.String.CompareOrdinal(Line,"1")==0) Control.ManualDock(Control.Parent,null,TAlign.alBottom);
					else Control.ManualDock(Control.Parent,null,TAlign.alRight);
				}
				if (visible) Control.Show(); else Control.Hide();
			}
		}

		/// <summary>
		/// Lists the layout files (*.mil) beside the executable by bare name, e.g. "Default.mil"
		/// shows as "Default", and reselects CurrentLayout if it is still present.
		/// </summary>
		public void RefreshLayoutList()
		{
			int x=0;
			int Lx=0;
			TStringList LayoutList=mUtils.Units.mUtils.FindAllFilesEx(mUtils.Units.mUtils.EXEDIR+"*.mil",false,false);
			Layouts.Items.Clear();
			{
				Lx=LayoutList.Count;
				for (x=1;x<=Lx;x++) {
					Layouts.Items.Add(mUtils.Units.mUtils.ExtractFileNameOnly(LayoutList.get_Strings(x-1)));
				}
			}
			if (Layouts.Items.IndexOf(mui.Units.mui.CurrentLayout)!=-1) {
				Layouts.ItemIndex=Layouts.Items.IndexOf(mui.Units.mui.CurrentLayout);
			}
			else {
				Layouts.ItemIndex=-1;
			}
			LayoutList.Free();
			// LayoutsChange runs even when nothing is selected, so controls that depend on the
			// selection are updated in both cases.
			LayoutsChange(this);
		}
	}
}
