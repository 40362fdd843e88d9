/*
 * Fills the form's source trees and lists from the live registry and file system, and turns the
 * user's picks into Write Registry and Install Files script commands. Trees are filled one level
 * at a time. The Populate methods add the root nodes, and the Map...Folders methods add children,
 * giving each child one "peek" node when it has children of its own. Registry reads use TRegistry
 * with read access, folder scans use FindFirstFile, and icons are system image list indexes from
 * the shell, cached per extension in shared lists. Script data lives in flat string lists in
 * mui.Units.mui, with records of 8 strings (WriteReg) or 13 (InstallFiles) whose first string is
 * the reference that IsInsideComponent looks up in ScriptReferences. New records are inserted at
 * the index from GetNewFilesInsertionIndex, and then RehashIndents runs.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace mui
{
    public partial class TUI : TForm
    {
        /// <summary>
        /// Turns each CRLF in the memo into the token $NEWLINE$ so the text fits in one string,
        /// e.g. "a\r\nb" becomes "a$NEWLINE$b"; SetMemoFlat reverses it.
        /// </summary>
        public string GetMemoFlat(TMemo Memo)
        {
            string result;
            result = SysUtils.StringReplace(Memo.Text, "\r\n", "$NEWLINE$", TReplaceFlags.rfReplaceAll);
            return result;
        }

        /// <summary>
        /// Every literal $NEWLINE$ in Flat becomes a line break, including one the user typed as
        /// text.
        /// </summary>
        public void SetMemoFlat(TMemo Memo, string Flat)
        {
            Flat = SysUtils.StringReplace(Flat, "$NEWLINE$", "\r\n", TReplaceFlags.rfReplaceAll);
            Memo.Text = Flat;
        }

        /// <summary>
        /// Appends one entry per string or integer value under Path to four parallel lists, so
        /// index i of Key, Value, Data and AsString all describe the same value; with Recurse it
        /// also walks every subkey.
        /// </summary>
        public void GetAllRegistryData(uint Root, string Path, TStrings Key, TStrings Value, TStrings Data, TStrings AsString, bool Recurse)
        {
            int Loop = 0;
            TStringList SubList = null;
            TRegistry Registry;

            // Path is joined directly with subkey names below, so it is normalised first.
            Path = mUtils.Units.mUtils.AssertDir(Path);

            Registry = new TRegistry();
            Registry.Access = Windows.KEY_READ;
            SubList = new TStringList();
            Registry.RootKey = Root;
            Registry.OpenKeyReadOnly(Path);

            // Subkeys are walked before this key's own values, so values from deeper keys land
            // earlier in the lists; each recursion opens its own TRegistry while this one stays
            // open.
            if (Recurse)
            {
                Registry.GetKeyNames(SubList);
                for (Loop = 1; Loop <= SubList.Count; Loop += 1)
                    GetAllRegistryData(Root, Path + SubList.get_Strings(Loop - 1), Key, Value, Data, AsString, true);
            }

            // SubList is reused for the value names after holding the subkey names.
            Registry.GetValueNames(SubList);
            for (Loop = 1; Loop <= SubList.Count; Loop += 1)
            {
                // Value types other than string and integer are skipped and add nothing to any
                // list.
                if (Registry.GetDataType(SubList.get_Strings(Loop - 1)) == TRegDataType.rdString || Registry.GetDataType(SubList.get_Strings(Loop - 1)) == TRegDataType.rdInteger)
                {
                    Key.Add(Path);
                    Value.Add(SubList.get_Strings(Loop - 1));

                    // AsString records the type: TRUE for string data, FALSE for integers, whose
                    // data is stored as decimal text, e.g. an integer value of 10 gives Data "10"
                    // and AsString "FALSE".
                    if (Registry.GetDataType(SubList.get_Strings(Loop - 1)) == TRegDataType.rdString)
                    {
                        Data.Add(Registry.ReadString(SubList.get_Strings(Loop - 1)));
                        AsString.Add("TRUE");
                    }
                    else
                    {
                        {
                            int I = Registry.ReadInteger(SubList.get_Strings(Loop - 1));
                            string Str = Convert.ToString(I);
                            Data.Add(Str);
                        };
                        AsString.Add("FALSE");
                    };
                }
            }
            Registry.CloseKey();
            Registry.Free();
            SubList.Free();
        }

        /// <summary>
        /// Walks down from the tree's first item by path elements matched case-insensitively
        /// against child captions, and returns the deepest node reached; an empty path returns that
        /// first item, so the tree must not be empty.
        /// </summary>
        public TTreeNode GetNodeAtPathInTree(TTreeView Tree, string Path)
        {
            TTreeNode result;
            TTreeNode Node = null;
            string Element = null;
            int Loop = 0;

            Node = Tree.Items[0];

            if (Path != "")
            {
                // Each pass cuts the text up to the next backslash, so the last element must also
                // end in one, which AssertDir is relied on for.
                Path = mUtils.Units.mUtils.AssertDir(Path);

                // E.g. "C:\Windows\" gives the element "C:" with "Windows\" left, then "Windows"
                // with "" left, which ends the loop.
                while (Path.Length > 1)
                {
                    Element = Path.Substring(0, Path.IndexOf('\\'));
                    Path = Path.Substring(Element.Length + 1);

                    // If no child matches, Node stays where it is and the next element is searched
                    // among the same children.
                    for (Loop = 1; Loop <= Node.Count; Loop += 1)
                    {
                        string NodeText = Node[Loop - 1].Text;
                        if (((NodeText != null) ? NodeText.ToLower() : "") == ((Element != null) ? Element.ToLower() : ""))
                        {
                            Node = Node[Loop - 1];
                            break;
                        }
                    }
                }
            }

            result = Node;

            return result;
        }

        /// <summary>
        /// Replaces the list view's items with the string and integer values of one key: the
        /// caption is the value name and the one subitem is its data.
        /// </summary>
        public void MapRegistryValues(TListView List, uint Root, string Folder)
        {
            TRegistry Registry;
            Registry = new TRegistry();
            Registry.Access = Windows.KEY_READ;
            Registry.RootKey = Root;
            Registry.OpenKeyReadOnly(Folder);
            TStringList values;
            values = new TStringList();
            Registry.GetValueNames(values);
            // BeginUpdate/EndUpdate bracket the clear and refill so the view redraws once.
            List.Items.BeginUpdate();
            List.Items.Clear();
            for (int i = 1; i <= values.Count; i += 1)
            {
                if (Registry.GetDataType(values.get_Strings(i - 1)) == TRegDataType.rdString || Registry.GetDataType(values.get_Strings(i - 1)) == TRegDataType.rdInteger)
                {
                    TListItem item;
                    item = List.Items.Add();
                    item.Caption = values.get_Strings(i - 1);
                    // Image 1 marks string data and image 0 integer data, whose text is its
                    // decimal form.
                    if (Registry.GetDataType(values.get_Strings(i - 1)) == TRegDataType.rdString)
                    {
                        item.SubItems.Add(Registry.ReadString(values.get_Strings(i - 1)));
                        item.ImageIndex = 1;
                    }
                    else
                    {
                        {
                            int I = Registry.ReadInteger(values.get_Strings(i - 1));
                            string Str = Convert.ToString(I);
                            item.SubItems.Add(Str);
                        };
                        item.ImageIndex = 0;
                    };
                }
            }
            List.Items.EndUpdate();
            values.Free();
            Registry.CloseKey();
            Registry.Free();
        }

        /// <summary>
        /// Returns a new list that the caller must free. It holds the subkey names of Path, or in
        /// Peek mode only the single entry "peek" when the key has any subkey. With Recurse it also
        /// holds descendants as relative paths.
        /// </summary>
        public TStringList GetKeys(uint Root, string Path, bool Recurse, bool Peek)
        {
            TStringList result;
            TStringList Keys; TStringList Subs;
            TRegistry Registry;
            TRegKeyInfo RegInfo = default(TRegKeyInfo);
            int A = 0, B = 0;

            Keys = new TStringList();

            Registry = new TRegistry();
            Registry.Access = Windows.KEY_READ;
            Registry.RootKey = Root;
            Registry.OpenKeyReadOnly(Path);
            if (Peek)
            {
                // Peek reads only the subkey count, which is cheaper than listing names when the
                // caller just needs to know whether children exist.
                Registry.GetKeyInfo(ref RegInfo);
                if (RegInfo.NumSubKeys > 0)
                    Keys.Add("peek");
            }
            else
            {
                Registry.GetKeyNames(Keys);
            }
            // The key is closed before recursing, so each level holds no open handle while deeper
            // levels run.
            Registry.CloseKey();
            Registry.Free();
            if (Recurse)
            {
                // The count is taken before the loop, so the relative paths appended below are not
                // themselves recursed into.
                int KeyCount = Keys.Count;
                for (A = 1; A <= KeyCount; A += 1)
                {
                    // E.g. Path "Software" with subkeys A and B, where A has X, gives A, B, A\X.
                    Subs = GetKeys(Root, mUtils.Units.mUtils.AssertDir(Path) + Keys.get_Strings(A - 1), true, Peek);
                    for (B = 1; B <= Subs.Count; B += 1)
                        Keys.Add(mUtils.Units.mUtils.AssertDir(Keys.get_Strings(A - 1)) + Subs.get_Strings(B - 1));
                    Subs.Free();
                }
            }
            result = Keys;
            return result;
        }

        /// <summary>
        /// Adds a child node under Parent for each subkey of Folder and gives each child a "peek"
        /// node if it has subkeys; in Peek mode it only adds that one "peek" node under Parent.
        /// </summary>
        public void MapRegistryFolders(TTreeNode Parent, uint Root, string Folder, bool Peek)
        {
            Folder = mUtils.Units.mUtils.AssertDir(Folder);
            TStringList Folders;
            TTreeNode node;
            int Loop = 0,
                 FolderIcon = 0,
                OpenFolderIcon = 0;
            uint Cursor = 0;

            // Only the outer, non-peek call sets the wait cursor and looks up the folder icons;
            // the peek calls it makes for each child skip both.
            if (Peek == false)
            {
                Cursor = Windows.LoadCursor(0, Windows.IDC_WAIT);
                Cursor = Windows.SetCursor(Cursor);
                // "dummy" has no extension, so GetIconIndex asks the shell each time using only
                // the attribute argument rather than its extension cache.
                FolderIcon = GetIconIndex(false, "dummy", 16);
                OpenFolderIcon = GetIconIndex(true, "dummy", 16);
            }

            try
            {
                Folders = GetKeys(Root, Folder, false, Peek);
                // Update locking is only used for large lists, and the EndUpdate below tests the
                // same count so the calls stay paired.
                if (Folders.Count > 1000)
                    Parent.Owner.BeginUpdate();
                if (Folders.Count > 0)
                {
                    if (Peek)
                        Parent.Owner.AddChild(Parent, "peek");
                    else
                        for (Loop = 1; Loop <= Folders.Count; Loop += 1)
                        {
                            node = Parent.Owner.AddChild(Parent,
                            Folders.get_Strings(Loop - 1));
                            node.ImageIndex = FolderIcon;
                            node.SelectedIndex = OpenFolderIcon;

                            // A child is mapped in Peek mode, so it gets at most one placeholder
                            // and its real subkeys are not read yet.
                            MapRegistryFolders(node, Root, Folder + Folders.get_Strings(Loop - 1), true);
                        }
                }

                if (Folders.Count > 1000)
                    Parent.Owner.EndUpdate();
                Folders.Free();
            }
            finally
            {
                {
                    // Restores the cursor saved when the wait cursor was set; peek calls never
                    // changed it.
                    if (Peek == false)
                        Windows.SetCursor(Cursor);
                }
            }
        }

        /// <summary>
        /// Rebuilds the registry tree as a "Source Keys" root with four hive nodes, each given only
        /// a "peek" placeholder when it has subkeys, then expands and selects the root.
        /// </summary>
        public void PopulateSystemRegistry(TTreeView Tree)
        {
            uint Loop = 0;
            TTreeNode Root = null,
               Node = null;
            uint Cursor = Windows.LoadCursor(0, Windows.IDC_WAIT);
            string temp = null;
            Cursor = Windows.SetCursor(Cursor);
            try
            {
                Tree.Items.BeginUpdate();
                Tree.Items.Clear();

                Root = Tree.Items.Add(null, "Source Keys");
                Root.ImageIndex = GetSpecialIcon(false, ShlObj.CSIDL_NETWORK);
                Root.SelectedIndex = GetSpecialIcon(true, ShlObj.CSIDL_NETWORK);

                // Each pass picks one hive caption; the root handle is computed from the pass
                // number below.
                for (Loop = 1; Loop <= 4; Loop += 1)
                {
                    switch (Loop)
                    {
                        case 1:
                            {
                                temp = "HKEY_CLASSES_ROOT";
                                break;
                            }

                        case 2:
                            {
                                temp = "HKEY_CURRENT_USER";
                                break;
                            }

                        case 3:
                            {
                                temp = "HKEY_LOCAL_MACHINE";
                                break;
                            }

                        case 4:
                            {
                                temp = "HKEY_USERS";
                                break;
                            }
                    }
                    Node = Tree.Items.AddChild(Root, temp);
                    Node.ImageIndex = GetIconIndex(false, "dummy", 16);
                    Node.SelectedIndex = GetIconIndex(true, "dummy", 16);
                    // Relies on the predefined root handles following HKEY_CLASSES_ROOT in the
                    // same order as the captions above, so pass 3 maps HKEY_LOCAL_MACHINE.
                    MapRegistryFolders(Node, Windows.HKEY_CLASSES_ROOT + (Loop - 1), "", true);
                }

                Tree.Items.EndUpdate();

                Tree.Items[0].Expand(false);
                Tree.Selected = Tree.Items[0];
            }
            finally
            {
                Windows.SetCursor(Cursor);
            }
        }

        /// <summary>
        /// Inserts one Write Registry command per entry of the parallel lists, and fills
        /// RegTargetList with entries from the folder shown in RegTargetTree. Returns true once an
        /// entry's key lies outside that folder.
        /// </summary>
        public bool AddNewRegistryItems(string Root, TStrings Key, TStrings Value, TStrings Data, TStrings AsString, string Component)
        {
            TStringList Temp;
            int A = 0, B = 0, Root_ = 0;
            bool result = false;

            B = GetNewFilesInsertionIndex(Component);
            // -1 means the script has no 'Apply Install' command, and nothing is inserted.
            if (B == -1)
            {
                Forms.Application.MessageBox("'" + "Apply Install" + "' " + "command not found in setup script." + "\r" + "This command must be present in your script before you may visually add registry data to your project." + "\r" + "\r" + "To avoid seeing this message, create new projects using the Project Wizard, or add an 'Apply Install' command to your script now.", Forms.Application.Title, 16);
            }
            else
            {
                // Maps the hive name to the root code 0 to 4 stored in the record; a name matching
                // none of these leaves 0.
                if (mUtils.Units.mUtils.AssertDir(Root) == "HKEY_CLASSES_ROOT\\")
                    Root_ = 0;
                if (mUtils.Units.mUtils.AssertDir(Root) == "HKEY_CURRENT_USER\\")
                    Root_ = 1;
                if (mUtils.Units.mUtils.AssertDir(Root) == "HKEY_LOCAL_MACHINE\\")
                    Root_ = 2;
                if (mUtils.Units.mUtils.AssertDir(Root) == "HKEY_USERS\\")
                    Root_ = 3;
                if (mUtils.Units.mUtils.AssertDir(Root) == "HKEY_USER_DEFAULT\\")
                    Root_ = 4;

                RegTargetList.Items.BeginUpdate();
                Temp = new TStringList();
                for (A = 1; A <= Key.Count; A += 1)
                {
                    Temp.Clear();
                    // Row layout after the record's reference: "0", root code, key, value name,
                    // data, AsString, and the opposite of AsString.
                    Temp.Add("0");
                    {
                        int I = Root_;
                        string Str = Convert.ToString(I);
                        Temp.Add(Str);
                    };
                    Temp.Add(Key.get_Strings(A - 1));
                    Temp.Add(Value.get_Strings(A - 1));
                    Temp.Add(Data.get_Strings(A - 1));
                    Temp.Add(AsString.get_Strings(A - 1));
                    if (AsString.get_Strings(A - 1) == "TRUE")
                        Temp.Add("FALSE");
                    else
                        Temp.Add("TRUE");
                    // B is advanced after each insert so the new commands keep the order of the
                    // input lists.
                    RenderInsertScriptEx("Write Registry", mui.Units.mui.WriteReg, Temp, B);
                    B = B + 1;
                    // Until the first entry whose key differs from the selected folder, matching
                    // entries are shown in RegTargetList; from that entry on result is true and no
                    // later entry is added to the list, even if it matches.
                    if (result == false)
                        if (mUtils.Units.mUtils.AssertDir(GetFolderPathFromTree(RegTargetTree.Selected)) != mUtils.Units.mUtils.AssertDir(Root) + mUtils.Units.mUtils.AssertDir(Key.get_Strings(A - 1)))
                            result = true;
                        else
                            AddValueToRegList(RegTargetList, Value.get_Strings(A - 1), Data.get_Strings(A - 1), AsString.get_Strings(A - 1));
                }
                RegTargetList.Items.EndUpdate();

                // Runs once after all inserts.
                RehashIndents();
                Temp.Free();
            };
            return result;
        }

        /// <summary>
        /// Returns the reference of the first WriteReg record matching all of the given fields that
        /// is inside Component, or "" if there is none. A root name not in the table counts as code
        /// 0.
        /// </summary>
        public string LocateWriteRegItemInComponentAsGUID(string Root, string Key, string Value, string Data, string AsString, string Component)
        {
            string result;
            int A = 0, Root_ = 0;

            result = "";

            if (mUtils.Units.mUtils.AssertDir(Root) == "HKEY_CLASSES_ROOT\\")
                Root_ = 0;
            if (mUtils.Units.mUtils.AssertDir(Root) == "HKEY_CURRENT_USER\\")
                Root_ = 1;
            if (mUtils.Units.mUtils.AssertDir(Root) == "HKEY_LOCAL_MACHINE\\")
                Root_ = 2;
            if (mUtils.Units.mUtils.AssertDir(Root) == "HKEY_USERS\\")
                Root_ = 3;
            if (mUtils.Units.mUtils.AssertDir(Root) == "HKEY_USER_DEFAULT\\")
                Root_ = 4;

            Key = mUtils.Units.mUtils.AssertDir(Key);

            // Records are 8 strings long: reference, then the 7 fields from AddNewRegistryItems,
            // so +2 is the root code, +3 the key (compared after AssertDir on both sides), and +4
            // to +6 are compared exactly.
            for (A = 1; A <= mui.Units.mui.WriteReg.Count; A += 8)
            {
                if ((A - 1) % 8 == 0)
                    if (SysUtils.StrToInt(mui.Units.mui.WriteReg.get_Strings(A - 1 + 2)) == Root_)
                        if (mUtils.Units.mUtils.AssertDir(mui.Units.mui.WriteReg.get_Strings(A - 1 + 3)) == Key)
                            if (mui.Units.mui.WriteReg.get_Strings(A - 1 + 4) == Value)
                                if (mui.Units.mui.WriteReg.get_Strings(A - 1 + 5) == Data)
                                    if (mui.Units.mui.WriteReg.get_Strings(A - 1 + 6) == AsString)
                                        if (IsInsideComponent(mui.Units.mui.WriteReg.get_Strings(A - 1), Component) == true)
                                        {
                                            result = mui.Units.mui.WriteReg.get_Strings(A - 1);
                                            break;
                                        }
            }
            return result;
        }

        /// <summary>
        /// Returns the reference of the first InstallFiles record in Component with this source
        /// path and target folder, or "" if there is none.
        /// </summary>
        public string LocateInstallFilesItemInComponentAsGUID(string SourcePath, string TargetPath, string Component)
        {
            string result;
            int A = 0;

            result = "";

            TargetPath = mUtils.Units.mUtils.AssertDir(TargetPath);

            for (A = 1; A <= mui.Units.mui.InstallFiles.Count; A += 13)
            {
                // Records are 13 strings: reference plus the 12 fields from AddNewFiles. +1 is the
                // source, compared exactly, and +3 is the target, compared after AssertDir.
                if ((A - 1) % 13 == 0)
                    if (mui.Units.mui.InstallFiles.get_Strings(A - 1 + 1) == SourcePath)
                        if (mUtils.Units.mUtils.AssertDir(mui.Units.mui.InstallFiles.get_Strings(A - 1 + 3)) == TargetPath)
                            if (IsInsideComponent(mui.Units.mui.InstallFiles.get_Strings(A - 1), Component) == true)
                            {
                                result = mui.Units.mui.InstallFiles.get_Strings(A - 1);
                                break;
                            };
            }

            return result;
        }

        /// <summary>
        /// Decides whether the script line with reference GUID falls under Component by finding the
        /// last 'Get Component State' line above it.
        /// </summary>
        public bool IsInsideComponent(string GUID, string Component)
        {
            bool result;
            int A = 0;
            int Index = 0;

            // With no such line above, an empty Component matches and any other does not.
            result = Component == "" ? true : false;

            Index = mui.Units.mui.ScriptReferences.IndexOf(GUID);

            // Only lines before GUID's line are scanned; a GUID not found gives index -1, so the
            // whole script is scanned.
            for (A = 1; A <= mui.Units.mui.ScriptTypes.Count; A += 1)
            {
                if (A - 1 == Index)
                    break;
                // The component path is the string after the command's reference in GetComponent.
                // E.g. with Get Component State(Core), line g1, Get Component State(Extras), line
                // g2: g2 is inside "Extras" and g1 is not. Any such line makes an empty Component
                // fail.
                if (mui.Units.mui.ScriptTypes.get_Strings(A - 1) == "Get Component State")
                    result = Component == "" ? false : mUtils.Units.mUtils.DeAssertDir(Component) == mUtils.Units.mUtils.DeAssertDir(mui.Units.mui.GetComponent.get_Strings(mui.Units.mui.GetComponent.IndexOf(mui.Units.mui.ScriptReferences.get_Strings(A - 1)) + 1));
            }

            return result;
        }

        /// <summary>
        /// Inserts one Install Files command per file, targeting the folder selected in the Folders
        /// tree and the component chosen in FilesFeatures, and adds each file to the Files list.
        /// </summary>
        public void AddNewFiles(TStrings NewFiles)
        {
            TStringList Temp;
            int A = 0, B = 0;

            B = GetNewFilesInsertionIndex(GetComponentPathFromCombo(FilesFeatures));
            if (B == -1)
            {
                Forms.Application.MessageBox("'" + "Apply Install" + "' " + "command not found in setup script." + "\r" + "This command must be present in your script before you may visually add files to your project." + "\r" + "\r" + "To avoid seeing this message, create new projects using the Project Wizard, or add an 'Apply Install' command to your script now.", Forms.Application.Title, 16);
            }
            else
            {
                Files.Items.BeginUpdate();
                // Every file in this call gets the same target folder, read once from the tree.
                string Temp_ = GetFolderPathFromTree(Folders.Selected);
                Temp = new TStringList();

                for (A = 1; A <= NewFiles.Count; A += 1)
                {
                    // Named on the drive C: as the source pane names them (the open dialog names them as the file system does).
                    NewFiles.set_Strings(A - 1, SysUtils.ExpandFileName(NewFiles.get_Strings(A - 1)));
                    Temp.Clear();
                    // Row layout: full source path, FALSE, target folder, then nine FALSE flags,
                    // 12 strings in all.
                    Temp.Add(NewFiles.get_Strings(A - 1));
                    Temp.Add("FALSE");
                    Temp.Add(Temp_);
                    Temp.Add("FALSE");
                    Temp.Add("FALSE");
                    Temp.Add("FALSE");
                    Temp.Add("FALSE");
                    Temp.Add("FALSE");
                    Temp.Add("FALSE");
                    Temp.Add("FALSE");
                    Temp.Add("FALSE");
                    Temp.Add("FALSE");
                    RenderInsertScriptEx("Install Files", mui.Units.mui.InstallFiles, Temp, B);
                    B = B + 1;
                    // Shown in the list split into directory and file name.
                    AddFileToFileList(Files, SysUtils.ExtractFilePath(NewFiles.get_Strings(A - 1)), System.IO.Path.GetFileName(NewFiles.get_Strings(A - 1)));
                }
                Files.Items.EndUpdate();

                RehashIndents();
                Temp.Free();
            };
        }

        /// <summary>
        /// Inserts one Install Files command that copies a whole folder under the selected target
        /// folder, then selects that folder's node in the Folders tree, adding the node if it is
        /// missing.
        /// </summary>
        public void AddNewFolder(string NewFolder)
        {
            TStringList Temp;
            int A = 0, B = 0;
            TTreeNode Node;
            string TargetPath = "";

            B = GetNewFilesInsertionIndex(GetComponentPathFromCombo(FilesFeatures));
            if (B == -1)
            {
                Forms.Application.MessageBox("'" + "Apply Install" + "' " + "command not found in setup script." + "\r" + "This command must be present in your script before you may visually add files to your project." + "\r" + "\r" + "To avoid seeing this message, create new projects using the Project Wizard, or add an 'Apply Install' command to your script now.", Forms.Application.Title, 16);
            }
            else
            {
                NewFolder = SysUtils.ExpandFileName(NewFolder);
                TargetPath = GetFolderPathFromTree(Folders.Selected);
                // An empty target, meaning no folder path, stays empty so the target name is not
                // given a leading backslash.
                if (TargetPath != "")
                    TargetPath = mUtils.Units.mUtils.AssertDir(TargetPath);
                Temp = new TStringList();
                Temp.Clear();
                // The source is the folder with a *.* wildcard, and the second field is TRUE where
                // file records have FALSE; the other fields match AddNewFiles.
                Temp.Add(mUtils.Units.mUtils.AssertDir(NewFolder) + "*.*");
                Temp.Add("TRUE");
                // A drive root has no last name, so its first character is used instead, e.g.
                // "D:\" under "App\" gives the target "App\D".
                if (System.IO.Path.GetFileName(mUtils.Units.mUtils.DeAssertDir(NewFolder)) == "")
                    Temp.Add(TargetPath + NewFolder[1 - 1]);
                else
                    Temp.Add(TargetPath + System.IO.Path.GetFileName(mUtils.Units.mUtils.DeAssertDir(NewFolder)));
                Temp.Add("FALSE");
                Temp.Add("FALSE");
                Temp.Add("FALSE");
                Temp.Add("FALSE");
                Temp.Add("FALSE");
                Temp.Add("FALSE");
                Temp.Add("FALSE");
                Temp.Add("FALSE");
                Temp.Add("FALSE");
                RenderInsertScriptEx("Install Files", mui.Units.mui.InstallFiles, Temp, B);
                RehashIndents();
                Temp.Free();
                Node = null;

                // Looks for an existing child with the folder's name, ignoring case, so adding the
                // same folder twice does not duplicate the node.
                for (A = 1; A <= Folders.Selected.Count; A += 1)
                {
                    string Folders_Selected = Folders.Selected[A - 1].Text;
                    string Folders_Selected2;
                    if (Folders_Selected != null)
                    {
                        Folders_Selected2 = Folders_Selected.ToLower();
                    }
                    else
                    {
                        Folders_Selected2 = "";
                    }
                    string NewFolder2 = mUtils.Units.mUtils.DeAssertDir(NewFolder);
                    string NewFolder3 = System.IO.Path.GetFileName(NewFolder2);
                    string NewFolder4;
                    if (NewFolder3 != null)
                    {
                        NewFolder4 = NewFolder3.ToLower();
                    }
                    else
                    {
                        NewFolder4 = "";
                    }
                    if (Folders_Selected2 == NewFolder4)
                    {
                        Node = Folders.Selected[A - 1];
                        break;
                    }
                }

                if (Node == null)
                {
                    // A drive root gets a node named by its letter alone, mirroring the target
                    // name chosen above.
                    if (System.IO.Path.GetFileName(mUtils.Units.mUtils.DeAssertDir(NewFolder)) == "")
                        Node = Folders.Items.AddChild(Folders.Selected, NewFolder[1 - 1].ToString());
                    else
                        Node = Folders.Items.AddChild(Folders.Selected, System.IO.Path.GetFileName(mUtils.Units.mUtils.DeAssertDir(NewFolder)));

                    Node.ImageIndex = 1;
                    Node.SelectedIndex = 0;
                }
                // Selecting the node makes it the target for later additions.
                Folders.Selected = Node;
            };
        }

        /// <summary>
        /// Replaces the list view's items with the files found in Folder, showing name only and an
        /// icon taken from the per-extension cache.
        /// </summary>
        public void MapFileSystemFiles(TListView List, string Folder)
        {
            TStringList files;
            TListItem node;
            int Loop = 0;
            uint Cursor = Windows.LoadCursor(0, Windows.IDC_WAIT);
            Cursor = Windows.SetCursor(Cursor);

            try
            {
                files = mUtils.Units.mUtils.FindAllFilesEx(mUtils.Units.mUtils.AssertDir(Folder) + "*.*", false, false);
                List.Items.BeginUpdate();
                List.Items.Clear();
                for (Loop = 1; Loop <= files.Count; Loop += 1)
                {
                    node = List.Items.Add();
                    node.Caption = System.IO.Path.GetFileName(files.get_Strings(Loop - 1));
                    node.ImageIndex = GetIconIndex(false, files.get_Strings(Loop - 1), Windows.FILE_ATTRIBUTE_NORMAL);
                }
                List.Items.EndUpdate();
                files.Free();
            }
            finally
            {
                Windows.SetCursor(Cursor);
            }
        }

        /// <summary>
        /// Returns a new list, owned by the caller, of the full paths (without trailing backslash)
        /// of Path's subfolders. Recurse lists them depth first, each folder followed by its
        /// descendants; JustOneDir stops at the first one found.
        /// </summary>
        public TStringList GetFolders(string Path, bool Recurse, bool JustOneDir)
        {
            TStringList result;
            TStringList folders = new TStringList();
            TStringList sublist;
            int A = 0;
            int res = 0;
            string SubDir = "";

            Path = mUtils.Units.mUtils.AssertDir(Path);

            Elrevia.Vcl.Windows._WIN32_FIND_DATA info = new _WIN32_FIND_DATA();

            // -1 is the invalid handle value, e.g. for a missing folder or an unready drive; an
            // empty list is returned.
            res = Windows.FindFirstFile(Path + "*.*", out info);
            if (res == -1)
            {
                Windows.FindClose(res);
                return folders;
            };

            do
            {
                // "." and ".." and plain files are skipped; JustOneDir returns as soon as one real
                // subfolder is found, which lets peek callers stop early.
                if (info.cFileName != "." && info.cFileName != ".." && (info.dwFileAttributes & Windows.FILE_ATTRIBUTE_DIRECTORY) != 0)
                {
                    folders.Add(Path + info.cFileName);
                    if (JustOneDir)
                    {
                        Windows.FindClose(res);
                        return folders;
                    }
                }

                if (info.cFileName != "." && info.cFileName != ".." && (info.dwFileAttributes & Windows.FILE_ATTRIBUTE_DIRECTORY) != 0)
                {
                    if (Recurse)
                    {
                        // SubDir stays "", so the child path is just the folder name plus a
                        // backslash.
                        sublist = GetFolders(Path + "" + info.cFileName + "\\" + SubDir, true, false);
                        for (A = 1; A <= sublist.Count; A += 1)
                            folders.Add(sublist.get_Strings(A - 1));
                        sublist.Free();
                    }
                }
            }
            while (!(Windows.FindNextFile(res, out info) == 0));

            Windows.FindClose(res);

            result = folders;
            return result;
        }

        /// <summary>
        /// Returns a system image list index for a file, normal or open form. Results are cached by
        /// extension as pairs (extension, then index as text) in one of two shared lists chosen by
        /// Selected. E.g. ".txt" with index 5 is stored as ".txt","5".
        /// </summary>
        public unsafe int GetIconIndex(bool Selected, string AFile, uint Attrs)
        {
            int result;

            TStringList IconCache;
            uint I;
            _SHFILEINFO SFI = new _SHFILEINFO();

            if (Selected)
            {
                I = ShellAPI.SHGFI_OPENICON;
                IconCache = mui.Units.mui.SelectedIconCache;
            }
            else
            {
                I = 0;
                IconCache = mui.Units.mui.IconCache;
            };

            string AFileExt = System.IO.Path.GetExtension(AFile);

            {
                string AFileExt_ = AFileExt;
                // Names without an extension (folders, drive roots, "dummy") are queried every
                // time by the name itself and never cached, since their icons differ.
                if (AFileExt_ == "")
                {
                    ShellAPI.SHGetFileInfo(AFile, Attrs, out SFI, (uint)sizeof(_SHFILEINFO), ShellAPI.SHGFI_SYSICONINDEX | ShellAPI.SHGFI_USEFILEATTRIBUTES | I);
                    result = SFI.iIcon;
                }
                else if (IconCache.IndexOf(AFileExt_) == -1)
                {
                    // The query uses the extension alone with the given attributes, so no real
                    // file needs to exist; a failed query returns -1 and caches nothing, so it is
                    // retried next time.
                    if (ShellAPI.SHGetFileInfo(AFileExt_, Attrs, out SFI, (uint)sizeof(_SHFILEINFO), ShellAPI.SHGFI_SYSICONINDEX | ShellAPI.SHGFI_USEFILEATTRIBUTES | I) != 0)
                    {
                        IconCache.Add(AFileExt_);
                        {
                            int I_ = SFI.iIcon;
                            string Str = Convert.ToString(I_);
                            IconCache.Add(Str);
                        };
                        result = SFI.iIcon;
                    }
                    else
                    {
                        result = -1;
                    }
                }
                else
                {
                    // Extensions start with a dot and the stored indexes are digits, so IndexOf
                    // only finds the extension entry and the next string is its index.
                    result = SysUtils.StrToInt(IconCache.get_Strings(IconCache.IndexOf(AFileExt_) + 1));
                };
            };
            return result;
        }

        /// <summary>
        /// Gets the icon index of a special shell folder, such as the network or drives folder, by
        /// getting its item ID list and passing that to SHGetFileInfo.
        /// </summary>
        public unsafe int GetSpecialIcon(bool Selected, int Special)
        {
            int result;
            _SHFILEINFO SFI = new _SHFILEINFO();
            IntPtr X = IntPtr.Zero;

            ShlObj.SHGetSpecialFolderLocation(Handle, Special, ref X);
            ShellAPI.SHGetFileInfo(X, 0, out SFI, (uint)sizeof(_SHFILEINFO), ShellAPI.SHGFI_PIDL | ShellAPI.SHGFI_LARGEICON | ShellAPI.SHGFI_SYSICONINDEX);

            result = SFI.iIcon;
            return result;
        }

        /// <summary>
        /// Adds a child node under Parent for each subfolder of Folder, each with a "peek" node if
        /// it has subfolders; in Peek mode it only adds that one "peek" node under Parent.
        /// </summary>
        public void MapFileSystemFolders(TTreeNode Parent, string Folder, bool Peek)
        {
            TStringList Folders;
            TTreeNode Node;
            int Loop = 0;
            uint Cursor = 0;

            if (Peek == false)
            {
                Cursor = Windows.LoadCursor(0, Windows.IDC_WAIT);
                Cursor = Windows.SetCursor(Cursor);
            }

            try
            {
                // In Peek mode GetFolders stops at the first subfolder, enough to decide whether a
                // placeholder is needed.
                Folders = GetFolders(Folder, false, Peek);
                if (Folders.Count > 0)
                {
                    if (Peek)
                        Parent.Owner.AddChild(Parent, "peek");
                    else
                        for (Loop = 1; Loop <= Folders.Count; Loop += 1)
                        {
                            Node = Parent.Owner.AddChild(Parent,
                            System.IO.Path.GetFileName(Folders.get_Strings(Loop - 1)));
                            // Icons are looked up by full path with the directory attribute, so
                            // each folder is queried by name and not cached.
                            Node.ImageIndex = GetIconIndex(false, Folders.get_Strings(Loop - 1), Windows.FILE_ATTRIBUTE_DIRECTORY);

                            Node.SelectedIndex = GetIconIndex(true, Folders.get_Strings(Loop - 1), Windows.FILE_ATTRIBUTE_DIRECTORY);
                            MapFileSystemFolders(Node, Folders.get_Strings(Loop - 1), true);
                        }
                }
                Folders.Free();
            }
            finally
            {
                if (Peek == false)
                    Windows.SetCursor(Cursor);
            }
        }

        /// <summary>
        /// Rebuilds the folder tree as a "Source Folders" root with one node per drive letter that
        /// has a root directory, each given only a "peek" placeholder, then expands and selects the
        /// root.
        /// </summary>
        public void PopulateSystemFolders(TTreeView Tree)
        {
            uint Cursor = Windows.LoadCursor(0, Windows.IDC_WAIT);
            Cursor = Windows.SetCursor(Cursor);

            // Critical-error mode keeps probing empty removable drives from raising system error
            // dialogs; it is not reset here.
            Windows.SetErrorMode(Windows.SEM_FAILCRITICALERRORS);
            {
                TTreeNode Root = null, Node;
                char Loop;
                try
                {
                    Tree.Items.BeginUpdate();
                    Tree.Items.Clear();
                    Root = Tree.Items.Add(null, "Source Folders");
                    Root.ImageIndex = GetSpecialIcon(false, ShlObj.CSIDL_DRIVES);
                    Root.SelectedIndex = GetSpecialIcon(true, ShlObj.CSIDL_DRIVES);

                    // Loop runs through the letters A to Z; each letter forms a root like "C:\".
                    for (Loop = 'A'; Loop <= 'Z'; Loop += (char)1)
                    {
                        // Letters with no root directory or an unknown type are skipped, leaving
                        // unused letters out of the tree.
                        if (Windows.GetDriveType(Loop + ":\\") != Windows.DRIVE_NO_ROOT_DIR && Windows.GetDriveType(Loop + ":\\") != Windows.DRIVE_UNKNOWN)
                        {
                            Node = Tree.Items.AddChild(Root, Loop + ":");
                            Node.ImageIndex = GetIconIndex(false, Loop + ":\\", 0);
                            Node.SelectedIndex = GetIconIndex(true, Loop + ":\\", 0);

                            // Peek mode reads at most one subfolder per drive, so building the
                            // tree stays quick.
                            MapFileSystemFolders(Node, Loop + ":\\", true);
                        }
                    }
                    Tree.Items.EndUpdate();

                    Tree.Items[0].Expand(false);
                    Tree.Selected = Tree.Items[0];
                }
                finally
                {
                    Windows.SetCursor(Cursor);
                }
            }
        }
    }
}
