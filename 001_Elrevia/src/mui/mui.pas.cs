/*
 * Part of the TUI form that edits a script and fills tree and list views from backslash paths. The
 * script is held as parallel static lists in mui.Units.mui: ScriptTypes, ScriptReferences,
 * ScriptComments, ScriptFetches, Breakpoints, RenderCache and the Script control's items. Each
 * command's parameters sit in a per-command list (GetComponent, xIf, WriteReg, InstallFiles,
 * ApplyChanges and others) as the line's GUID followed by its values. RenderInsertScriptEx writes
 * a line into all of these at one position. The query methods walk ScriptTypes and read parameters
 * at fixed offsets past the GUID. The tree builders split paths into nodes, and the path getters
 * join them back.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using mui.Units;
using mUtils.Units;

namespace mui
{
    public partial class TUI : TForm
    {
        /// <summary>
        /// Forces the static initializer of mui.Units.mui to run before any TUI member does,
        /// because every script method here reads that type's static lists.
        /// </summary>
        static TUI()
        {
            RuntimeHelpers.RunClassConstructor(typeof(mui.Units.mui).TypeHandle);
        }

        /// <summary>
        /// Plain owner constructor. MetaClass also calls it from its first factory override.
        /// </summary>
        public TUI(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// Passes all three arguments straight to the base constructor, with Dummy defaulting to 0.
        /// MetaClass calls this one from its second factory override.
        /// </summary>
        [TIdentifier("CreateNew")]
        public TUI(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(apq))] apq d) : base(AOwner, Dummy, d)
        {
        }

        /// <summary>
        /// Class-reference object for TUI. It records TUI's type handle and a parent entry, and its
        /// overrides build TUI instances on request.
        /// </summary>
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaClass : TForm.po
        {
            /// <summary>
            /// Single shared instance. Creating it at type load runs the constructor below, which
            /// fills in the type handle and parent.
            /// </summary>
            public static MetaClass Instance = new mui.TUI.MetaClass();

            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TUI).TypeHandle;
                FClassParent = Elrevia.Vcl.TForm.po.bqa;
            }

            /// <summary>
            /// Makes sure TUI's own static constructor, and through it the mui.Units.mui one, has
            /// run before this metaclass hands out instances.
            /// </summary>
            static MetaClass()
            {
                RuntimeHelpers.RunClassConstructor(typeof(TUI).TypeHandle);
            }

            /// <summary>
            /// Builds a TUI through the single-argument constructor and returns it as object.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                object form = new TUI(AOwner);
                return form;
            }

            /// <summary>
            /// Builds a TUI through the three-argument constructor, forwarding Dummy and d
            /// unchanged.
            /// </summary>
            public override object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(apq))] apq d)
            {
                object form = new TUI(AOwner, Dummy, d);
                return form;
            }
        }

        /// <summary>
        /// Returns the 0-based script position where new lines for Feature should go, or -1 when
        /// none is found. First it looks for an existing "Get Component State" for Feature whose
        /// next line is an "If" testing SELECTED, and answers the line after that If. Otherwise it
        /// finds the first "Apply Changes" whose third parameter is TRUE. For a non-empty Feature
        /// it builds a Get Component State, If and End block there and returns the End's position,
        /// so callers insert inside the block.
        /// </summary>
        public int GetNewFilesInsertionIndex(string Feature)
        {
            int index, last;

            int result = -1;
            int first = 1;
            last = mui.Units.mui.ScriptTypes.Count;
            index = first;
            if (last >= index)
            {
                // The loops in this class come from 1-based for loops: the bound is raised by one,
                // so index runs from first to the original count, and index - 1 is the 0-based
                // list slot.
                last++;
                do
                {
                    // With an empty Feature, the first Get Component State line found is the
                    // answer, so feature-independent lines go just before any feature block.
                    if (Elrevia.Delphi.Units.System.WStrCmp(mui.Units.mui.ScriptTypes.get_Strings(index - 1), "Get Component State") == 0)
                    {
                        if (Elrevia.Delphi.Units.System.WStrCmp(Feature, "") == 0)
                        {
                            result = index - 1;
                            break;
                        }

                        // GetComponent.IndexOf(reference) + 1 is the feature name stored right
                        // after this line's GUID. The If check reads xIf the same way and needs
                        // its first operand to be SELECTED. The count test ensures a line exists
                        // after the If. Example: types [Get Component State(A), If, Install Files,
                        // End] with Feature A give result 2.
                        if (Elrevia.Delphi.Units.System.WStrCmp(Feature, mui.Units.mui.GetComponent.get_Strings(mui.Units.mui.GetComponent.IndexOf(mui.Units.mui.ScriptReferences.get_Strings(index - 1)) + 1)) == 0)
                            if ((mui.Units.mui.ScriptTypes.Count - 1 >= index) && Elrevia.Delphi.Units.System.WStrCmp(mui.Units.mui.ScriptTypes.get_Strings(index), "If") == 0)
                                if (Elrevia.Delphi.Units.System.WStrCmp(mui.Units.mui.xIf.get_Strings(mui.Units.mui.xIf.IndexOf(mui.Units.mui.ScriptReferences.get_Strings(index)) + 1), "SELECTED") == 0)
                                    if (mui.Units.mui.ScriptTypes.Count - 1 >= index + 1)
                                    {
                                        result = index + 1;
                                        break;
                                    }
                    }

                    index++;
                } while (index != last);
            }

            // Fallback when no matching block exists: anchor on the first Apply Changes line
            // instead.
            if (result == -1)
            {
                int start = 1;
                TStringList values;
                int count = mui.Units.mui.ScriptTypes.Count;
                index = start;
                if (count >= index)
                {
                    count++;
                    do
                    {
                        // ApplyChanges entry + 3 is the third value stored after the line's GUID.
                        // Only Apply Changes lines with TRUE there count as the anchor.
                        if (Elrevia.Delphi.Units.System.WStrCmp(mui.Units.mui.ScriptTypes.get_Strings(index - 1), "Apply Changes") == 0 &&
                            Elrevia.Delphi.Units.System.WStrCmp(mui.Units.mui.ApplyChanges.get_Strings(mui.Units.mui.ApplyChanges.IndexOf(mui.Units.mui.ScriptReferences.get_Strings(index - 1)) + 3), "TRUE") == 0)
                        {
                            result = index - 1;

                            // An empty Feature needs no wrapping block, so the Apply Changes
                            // position is returned as-is and later lines go in just before it. If
                            // no such line exists, result stays -1.
                            if (Elrevia.Delphi.Units.System.WStrCmp(Feature, "") == 0)
                                return result;
                            else
                                break;
                        }

                        index++;
                    } while (index != count);
                }

                // Builds a new block at the anchor position. Each insert pushes the Apply Changes
                // line down, and result advances so the three lines land in order. Example: anchor
                // 5 puts Get Component State at 5, If at 6 and End at 7, and 7 is returned.
                if (result != -1)
                {
                    values = new TStringList();
                    values.Add(Feature);
                    values.Add("SELECTED");
                    // Parameters are stored as GUID, Feature, SELECTED. This matches the + 1 read
                    // used when searching for an existing block.
                    RenderInsertScriptEx("Get Component State", mui.Units.mui.GetComponent, values, result);
                    result++;
                    values.Clear();
                    values.Add("SELECTED");
                    values.Add("0");
                    values.Add("TRUE");
                    values.Add("FALSE");
                    // Stored as GUID, SELECTED, 0, TRUE, FALSE. The first value, SELECTED, is what
                    // the block search above tests at + 1.
                    RenderInsertScriptEx("If", mui.Units.mui.xIf, values, result);
                    result++;
                    values.Free();
                    // End takes no parameter list, so only the parallel script lists get a row
                    // with a fresh GUID.
                    RenderInsertScriptEx("End", null, null, result);
                    // Indentation depends on the block structure just changed, so it is recomputed
                    // after all three inserts.
                    RehashIndents();
                }
            }

            // At this point result is the End line's position, or -1 when no anchor was found.
            return result;
        }

        /// <summary>
        /// Rebuilds the tree under the first node (Into.Items[0]) from backslash-separated paths.
        /// Each path is split into parts, and existing children are reused by a case-insensitive
        /// text match. Example: "C:\Temp\A" gives root, C:, Temp, A, and "c:\temp\B" then adds only
        /// B under the same Temp.
        /// </summary>
        public void GetFoldersTree(TTreeView Into, TStrings Folders)
        {
            TTreeNode node;
            int childIndex, childCount;
            TTreeNode found = default;
            int index;
            string rest, part;

            Into.Items.BeginUpdate();
            // Only the root's children are cleared. The root node itself stays and becomes the
            // parent of every path.
            Into.Items[0].DeleteChildren();
            int first = 1;
            int count = Folders.Count;
            index = first;

            if (count >= index)
            {
                count++;
                do
                {
                    rest = Folders.get_Strings((index) - 1);
                    node = Into.Items[0];
                    // Empty entries are skipped entirely, so no node gets the folder icon for
                    // them.
                    if (Elrevia.Delphi.Units.System.WStrCmp(rest, "") != 0)
                    {
                        // Consumes rest one part at a time. A trailing backslash leaves rest empty
                        // after the last part, so "Temp\" yields just Temp.
                        while (Elrevia.Delphi.Units.System.WStrCmp(rest, "") != 0)
                        {
                            if ((Elrevia.Delphi.Units.System.Pos(@"\", rest)) == 0)
                            {
                                part = rest;
                                rest = "";
                            }
                            else
                            {
                                // part is the text before the first backslash. The Delete call then
                                // removes that text and the backslash from rest.
                                part =  Elrevia.Delphi.Units.System.Copy(rest, 1, (Elrevia.Delphi.Units.System.Pos(@"\", rest)) - 1);
                                Elrevia.Delphi.Units.System.Delete(ref rest, 1, (Elrevia.Delphi.Units.System.Pos(@"\", rest)));
                            }

                            // Reset for each part, so a match from the previous level cannot be
                            // reused by mistake.
                            found = null;
                            if (node != null)
                            {
                                int childStart = 1;
                                childCount = node.Count;
                                childIndex = childStart;
                                if (childCount >= childIndex)
                                {
                                    childCount++;
                                    do
                                    {
                                        // Quick search for same folder
                                        string text = node[childIndex - 1].Text;
                                        string upperText;
                                        if (text != null)
                                        {
                                            upperText = text.ToUpper();
                                        }
                                        else
                                        {
                                            upperText = "";
                                        }

                                        string upperPart;
                                        if (part != null)
                                        {
                                            upperPart = part.ToUpper();
                                        }
                                        else
                                        {
                                            upperPart = "";
                                        }

                                        // Both sides are upper-cased, and null is treated as
                                        // empty, so folder names that differ only in letter case
                                        // share one node.
                                        if (Elrevia.Delphi.Units.System.WStrCmp(upperText, upperPart) == 0)
                                        {
                                            found = node[childIndex - 1];
                                            // Don't add a folder already there
                                            break;
                                        }

                                        childIndex++;
                                    } while (childIndex != childCount);
                                }
                            }

                            // No matching child, so the part is added under the current node. The
                            // new or matched node then becomes the parent for the next part.
                            if (found == null)
                            {
                                if (node != null)
                                    found = Into.Items.AddChild(node, part);
                                else
                                    found = Into.Items.Add(Into.Items[0], part);
                            }

                            node = found;
                        }

                        // Enable "manually added folder" folder icon
                        found.ImageIndex = 1;
                        // Only the node for the last part of each path gets these indexes.
                        // Intermediate nodes keep their defaults unless another path ends at them.
                        found.SelectedIndex = 0;
                    }

                    index++;
                } while (index != count);
            }

            // EndUpdate must pair with the BeginUpdate at the top and come before Expand and
            // Selected, so the tree repaints once with the full result.
            Into.Items.EndUpdate();
            Into.Items[0].Expand(true);
            Into.Items[0].Selected = true;
            // Selecting the root by code is followed by a manual OnChange call, if a handler is
            // set, so the dependent view refreshes for the root.
            if (Into.get_OnChange() != null)
            {
                Into.get_OnChange()(this, Into.Items[0]);
            }
        }

        /// <summary>
        /// Reverses GetFoldersTree: joins node texts from the root down with backslashes, then
        /// deletes a prefix as long as AssertDir of the root's text. A null node gives an empty
        /// string.
        /// </summary>
        public string GetFolderPathFromTree(TTreeNode Node)
        {
            string path = "";
            TTreeNode current = (Node);
            if (current != null)
            {
                path = current.Text;
                while ((current.Parent) != null)
                {
                    current = current.Parent;
                    path = current.Text + @"\" + path;
                }

                int start = 1;
                // The root's text is the first part of path, so deleting this many characters from
                // position 1 makes the result relative to the root.
                string root = mUtils.Units.mUtils.AssertDir(current.Text);
                Elrevia.Delphi.Units.System.Delete(ref path, start, (root)?.Length ?? 0);
            }

            return path;
        }

        /// <summary>
        /// Rebuilds a path from a flat combo whose hierarchy is shown only by indent. It needs a
        /// selected item, because ItemIndex is used directly. Example: items Root(0), Sub(1),
        /// Leaf(2) with Leaf selected give "Root\Sub\Leaf". Sibling items with equal indent are
        /// passed over because their indent is not smaller.
        /// </summary>
        public string GetComponentPathFromCombo(TComboBoxEx Combo)
        {
            int index, indent;
            /* This is an Exotic(TM) method. */
            /* Logic: step backwards from current index for the first item with indent smaller than the current one, write, repeat until indent = 0 */
            string path = Combo.ItemsEx[Combo.ItemIndex].Caption;
            indent = Combo.ItemsEx[Combo.ItemIndex].Indent;
            index = Combo.ItemIndex;
            // The loop reads index - 1 and stops at 0, so every item above the selection is
            // checked once. Selecting item 0 skips it and leaves the bare caption.
            if (index >= 1)
            {
                do
                {
                    if (Combo.ItemsEx[index - 1].Indent < indent)
                    {
                        indent = Combo.ItemsEx[index - 1].Indent;
                        path = Combo.ItemsEx[index - 1].Caption + @"\" + path;
                    }

                    index--;
                } while (index != 0);
            }

            // The Feature Independent entry maps to an empty path, the same value
            // GetNewFilesInsertionIndex and the Get...ForComponentInFolder methods use for
            // feature-independent lines.
            if (Elrevia.Delphi.Units.System.WStrCmp(path, "Feature Independent") == 0)
            {
                path = "";
            }

            return path;
        }

        /// <summary>
        /// Adds a row whose caption is FileName and whose first sub-item is FilePath, and takes its
        /// icon index from the shell. A name containing "*.*" counts as a folder entry, and any
        /// other name as a file.
        /// </summary>
        public unsafe TListItem AddFileToFileList(TListView List, string FilePath, string FileName)
        {
            TListItem item = List.Items.Add();
            int attributes;
            // 16 and 128 are the Win32 directory and normal file attributes. They tell the shell
            // which kind of icon to look up.
            if ((Elrevia.Delphi.Units.System.Pos("*.*", FileName)) != 0)
            {
                attributes = 16;
            }
            else
            {
                attributes = 128;
            }

            item.Caption = FileName;
            item.SubItems.Add(FilePath);
            /* Microsoft's idiotic API return code checking is SO damn unreliable. It's better not to check, with the added bonus that we'll get folder/file icons for foreign extensions. */
            if (attributes == 16)
                FileName = "Bogus";

            // The name is only used for the icon lookup. The caption was already set above from
            // the original FileName.
            _SHFILEINFO info;
            // With SHGFI_SYSICONINDEX | SHGFI_USEFILEATTRIBUTES the shell picks the
            // icon from the name and attributes alone, so the file need not exist and "Bogus"
            // works for folders.
            Elrevia.Vcl.Units.ShellAPI.SHGetFileInfo(FileName, (uint) attributes, out info, (uint) sizeof(_SHFILEINFO), Elrevia.Vcl.Units.ShellAPI.SHGFI_SYSICONINDEX | Elrevia.Vcl.Units.ShellAPI.SHGFI_USEFILEATTRIBUTES);
            // iIcon is an index into the system image list, so it is only meaningful if the list
            // view's image list is the system one.
            item.ImageIndex = info.iIcon;

            return item;
        }

        /// <summary>
        /// Adds a row with Value as caption and Data as the first sub-item. The image is 1 only
        /// when AsString is exactly TRUE and 0 otherwise, so any other text counts as not-a-string.
        /// </summary>
        public TListItem AddValueToRegList(TListView List, string Value, string Data, string AsString)
        {
            TListItem item = List.Items.Add();
            item.Caption = Value;
            item.SubItems.Add(Data);
            if (Elrevia.Delphi.Units.System.WStrCmp(AsString, "TRUE") == 0)
                item.ImageIndex = 1;
            else
                item.ImageIndex = 0;

            return item;
        }

        /// <summary>
        /// Builds the component tree the same way GetFoldersTree builds folders, splitting on
        /// backslashes and reusing children by a case-insensitive match. Selections must run
        /// parallel to Components: entry i holds TRUE or another value for component i and sets the
        /// icon of that component's last node.
        /// </summary>
        public void GetComponentsTree(TTreeView Into, TStrings Components, TStrings Selections)
        {
            TTreeNode node;
            int childIndex, childCount;
            TTreeNode found = default;
            int index;
            string rest, part;

            Into.Items.BeginUpdate();
            Into.Items[0].DeleteChildren();
            int first = 1;
            int count = Components.Count;
            index = first;
            if (count >= index)
            {
                count++;
                do
                {
                    rest = Components.get_Strings(index - 1);
                    node = Into.Items[0];

                    // Unlike GetFoldersTree there is no outer empty check, so an empty entry just
                    // skips this loop and leaves found from the previous entry.
                    while (Elrevia.Delphi.Units.System.WStrCmp(rest, "") != 0)
                    {
                        if ((Elrevia.Delphi.Units.System.Pos(@"\", rest)) == 0)
                        {
                            part = rest;
                            rest = "";
                        }
                        else
                        {
                            part =  Elrevia.Delphi.Units.System.Copy(rest, 1, (Elrevia.Delphi.Units.System.Pos(@"\", rest)) - 1);
                            Elrevia.Delphi.Units.System.Delete(ref rest, 1, (Elrevia.Delphi.Units.System.Pos(@"\", rest)));
                        }

                        found = null;
                        if (node != null)
                        {
                            int childStart = 1;
                            childCount = node.Count;
                            childIndex = childStart;
                            if (childCount >= childIndex)
                            {
                                childCount++;
                                do
                                {
                                    // Quick search for same folder
                                    string text = node[childIndex - 1].Text;
                                    string upperText;
                                    if (text != null)
                                    {
                                        upperText = text.ToUpper();
                                    }
                                    else
                                    {
                                        upperText = "";
                                    }

                                    string upperPart;
                                    if (part != null)
                                    {
                                        upperPart = part.ToUpper();
                                    }
                                    else
                                    {
                                        upperPart = "";
                                    }

                                    if (Elrevia.Delphi.Units.System.WStrCmp(upperText, upperPart) == 0)
                                    {
                                        found = node[childIndex - 1];
                                        break;
                                    }

                                    childIndex++;
                                } while (childIndex != childCount);
                            }
                        }

                        if (found == null)

                        {
                            if (node != null)
                                found = Into.Items.AddChild(node, part);
                            else
                                found = Into.Items.Add(Into.Items[0], part);
                        }

                        node = found;
                    }

                    // The nested if keeps empty component entries from touching any icon. The else
                    // belongs to the inner test, so a non-empty component with anything but TRUE
                    // gets images 0 and 0.
                    if (Elrevia.Delphi.Units.System.WStrCmp(Components.get_Strings(index - 1), "") != 0)
                    if (Elrevia.Delphi.Units.System.WStrCmp(Selections.get_Strings(index - 1), "TRUE") == 0)
                    {
                        found.ImageIndex = 1;
                        found.SelectedIndex = 1;
                    }
                    else
                    {
                        found.ImageIndex = 0;
                        found.SelectedIndex = 0;
                    }

                    index++;
                } while (index != count);
            }

            Into.Items.EndUpdate();
            Into.Items[0].Expand(true);
            Into.Items[0].Selected = true;
            // Calls FeaturesChange directly with the root, instead of the tree's OnChange property
            // as GetFoldersTree does, so the feature view refreshes after the rebuild.
            FeaturesChange(this, Into.Items[0]);
        }

        /// <summary>
        /// Joins node texts from the root down with backslashes, then deletes the first 13
        /// characters of the joined path. A null node gives an empty string.
        /// </summary>
        public string GetComponentPathFromTree(TTreeNode Node)
        {
            string path = "";
            TTreeNode current = (Node);

            if (current != null)
            {
                path = current.Text;
                while ((current.Parent) != null)
                {
                    current = current.Parent;
                    path = current.Text + @"\" + path;
                }

                Elrevia.Delphi.Units.System.Delete(ref path, 1, 13);
            }

            return path;
        }

        /// <summary>
        /// Sets Dirty before looking the component up. If the name is missing,
        /// FindIndexOfStringAtOffset throws, but Dirty is already true.
        /// </summary>
        public void SetDefaultComponentSelectionState(string Component, bool Selected)
        {
            mui.Units.mui.Dirty = true;
            string state;
            if (Selected)
            {
                state = "TRUE";
            }
            else
            {
                state = "FALSE";
            }

            // DefComponent is treated as records of 4 strings, with the component name at offset 1
            // and the state written at offset 2. Example: name found in the record starting at 8,
            // so index 10 gets TRUE or FALSE.
            SetStringAtListIndexOffset(mui.Units.mui.DefComponent,
                FindIndexOfStringAtOffset(mui.Units.mui.DefComponent, 1, 4, Component), 2, state);
        }

        /// <summary>
        /// Returns a new list, which the caller then owns, with three strings per matching Write
        /// Registry line. Only lines in the section for Feature count, and only those whose full
        /// key path equals Folder. An empty Feature means the lines before the first Get Component
        /// State.
        /// </summary>
        public TStrings GetValuesAndDataForComponentInFolder(string Feature, string Folder)
        {
            int index, last;
            bool inFeature;
            TStrings values = new TStringList();
            // With an empty Feature, lines count from the start of the script, before any feature
            // block has been seen.
            if (Elrevia.Delphi.Units.System.WStrCmp(Feature, "") == 0)
            {
                inFeature = true;
            }
            else
            {
                inFeature = false;
            }

            int first = 1;
            last = mui.Units.mui.ScriptTypes.Count;
            index = first;
            string keyPath = default;
            if (last >= index)
            {
                last++;
                do
                {
                    // A Get Component State line switches inFeature to whether its feature name
                    // (GUID + 1 in GetComponent) equals Feature. That value holds until the next
                    // such line.
                    if (Elrevia.Delphi.Units.System.WStrCmp(mui.Units.mui.ScriptTypes.get_Strings(index - 1),
                        "Get Component State") == 0)
                    {
                        // With an empty Feature the scan stops at the first feature block, since
                        // later lines belong to some feature.
                        if (Elrevia.Delphi.Units.System.WStrCmp(Feature, "") == 0)
                        {
                            break;
                        }

                        inFeature =
                            Elrevia.Delphi.Units.System.WStrCmp(Feature,
                                mui.Units.mui.GetComponent.get_Strings(
                                    mui.Units.mui.GetComponent.IndexOf(mui.Units.mui.ScriptReferences.get_Strings(index - 1)) +
                                    1)) == 0;
                    }
                    else if (Elrevia.Delphi.Units.System.WStrCmp(mui.Units.mui.ScriptTypes.get_Strings(index - 1),
                        "Write Registry") == 0 && inFeature)
                    {
                        // WriteReg entry + 2 is a number selecting the root key name. Example: 2
                        // with key "Software\X" at + 3 gives "HKEY_LOCAL_MACHINE\Software\X".
                        switch (Elrevia.Vcl.Units.SysUtils.StrToInt(
                            mui.Units.mui.WriteReg.get_Strings(
                                mui.Units.mui.WriteReg.IndexOf(mui.Units.mui.ScriptReferences.get_Strings(index - 1)) + 2)))
                        {
                            case 0:
                                keyPath = "HKEY_CLASSES_ROOT";
                                break;
                            case 1:
                                keyPath = "HKEY_CURRENT_USER";
                                break;
                            case 2:
                                keyPath = "HKEY_LOCAL_MACHINE";
                                break;
                            case 3:
                                keyPath = "HKEY_USERS";
                                break;
                            case 4:
                                keyPath = "HKEY_USER_DEFAULT";
                                break;
                        }

                        keyPath = keyPath + @"\" + mui.Units.mui.WriteReg.get_Strings(
                                mui.Units.mui.WriteReg.IndexOf(mui.Units.mui.ScriptReferences.get_Strings(index - 1)) + 3);
                        // Both sides go through AssertDir, so a trailing-separator difference
                        // between Folder and the built key path does not prevent a match.
                        if (Elrevia.Delphi.Units.System.WStrCmp(mUtils.Units.mUtils.AssertDir(Folder), mUtils.Units.mUtils.AssertDir(keyPath)) == 0)
                        {
                            // The three strings at + 4, + 5 and + 6 are appended in order, so the
                            // result holds them as consecutive triples, one per matching line.
                            values.Add(mui.Units.mui.WriteReg.get_Strings(
                                mui.Units.mui.WriteReg.IndexOf(mui.Units.mui.ScriptReferences.get_Strings(index - 1)) + 4));
                            values.Add(mui.Units.mui.WriteReg.get_Strings(
                                mui.Units.mui.WriteReg.IndexOf(mui.Units.mui.ScriptReferences.get_Strings(index - 1)) + 5));
                            values.Add(mui.Units.mui.WriteReg.get_Strings(
                                mui.Units.mui.WriteReg.IndexOf(mui.Units.mui.ScriptReferences.get_Strings(index - 1)) + 6));
                        }
                    }

                    index++;
                } while (index != last);
            }

            return values;
        }

        /// <summary>
        /// Same walk as GetValuesAndDataForComponentInFolder, but for Install Files lines. For each
        /// line in the feature whose target folder (InstallFiles entry + 3) matches Folder after
        /// AssertDir, it adds the entry at + 1. The returned list is new and owned by the caller.
        /// </summary>
        public TStrings GetFilesAndSourcesForComponentInFolder(string Feature, string Folder)
        {
            int index, last;
            bool inFeature;
            TStrings files = new TStringList();
            if (Elrevia.Delphi.Units.System.WStrCmp(Feature, "") == 0)
            {
                inFeature = true;
            }
            else
            {
                inFeature = false;
            }

            int first = 1;
            last = mui.Units.mui.ScriptTypes.Count;
            index = first;
            if (last >= index)
            {
                last++;
                do
                {
                    // As in the registry walk, an empty Feature stops the scan at the first Get
                    // Component State. A non-empty one switches inFeature on each such line.
                    if (Elrevia.Delphi.Units.System.WStrCmp(mui.Units.mui.ScriptTypes.get_Strings(index - 1),
                                        "Get Component State") == 0)
                    {
                        if (Elrevia.Delphi.Units.System.WStrCmp(Feature, "") == 0)
                        {
                            break;
                        }

                        inFeature =
                            (Elrevia.Delphi.Units.System.WStrCmp(Feature,
                                mui.Units.mui.GetComponent.get_Strings(
                                    mui.Units.mui.GetComponent.IndexOf(
                                        mui.Units.mui.ScriptReferences.get_Strings(index - 1)) + 1)) == 0);
                    }
                    else
                    if ((Elrevia.Delphi.Units.System.WStrCmp(mui.Units.mui.ScriptTypes.get_Strings(index - 1),
                                        "Install Files") == 0 & inFeature) && Elrevia.Delphi.Units.System.WStrCmp(mUtils.Units.mUtils.AssertDir(Folder),
                                        mUtils.Units.mUtils.AssertDir(
                                            mui.Units.mui.InstallFiles.get_Strings(
                                                mui.Units.mui.InstallFiles.IndexOf(
                                                    mui.Units.mui.ScriptReferences.get_Strings(index - 1)) + 3))) == 0)
                    {
                        // One string per matching line, read from GUID + 1 in the InstallFiles
                        // entry.
                        files.Add(mui.Units.mui.InstallFiles.get_Strings(
                            mui.Units.mui.InstallFiles.IndexOf(mui.Units.mui.ScriptReferences.get_Strings(index - 1)) + 1));
                    }

                    index++;
                } while (index != last);
            }

            return files;
        }

        /// <summary>
        /// Reads List[Index + Offset] and throws when that slot is past the end, rather than
        /// returning an empty value.
        /// </summary>
        public string GetStringAtListIndexOffset(TStrings List, int Index, int Offset)
        {
            string value = "";
            if ((Index + Offset) > (List.Count - 1))
            {
                throw new System.Exception("Attempting to read past available strings in list!");
            }

            value = List.get_Strings(Index + Offset);
            return value;
        }

        /// <summary>
        /// Write counterpart of GetStringAtListIndexOffset, with the same end-of-list check before
        /// set_Strings.
        /// </summary>
        public void SetStringAtListIndexOffset(TStrings List, int Index, int Offset, string Value)
        {
            if ((Index + Offset) > (List.Count - 1))
            {
                throw new System.Exception("Attempting to write past available strings in list!");
            }

            List.set_Strings(Index + Offset, Value);
        }

        /// <summary>
        /// Treats List as fixed-size records of TotalOffset strings and returns the start index of
        /// the first record whose string at ItemOffset equals Value. It throws when the count is
        /// not a multiple of TotalOffset or nothing matches. A TotalOffset of zero makes the modulo
        /// throw DivideByZeroException.
        /// </summary>
        public int FindIndexOfStringAtOffset(TStrings List, int ItemOffset, int TotalOffset, string Value)
        {
            int index, last;
            int result = -1;
            if ((List.Count % TotalOffset) != 0)
            {
                throw new System.Exception("List does not contain complete values per item and offset!");
            }

            int first = 1;
            last = List.Count;
            index = first;
            if (last >= index)
            {
                last++;
                do
                {
                    // (index - 1) % TotalOffset == 0 keeps the test to record starts. Example: 8
                    // strings with TotalOffset 4 test slots 1 and 5 for ItemOffset 1.
                    if ((((index - 1) % TotalOffset) == 0) && Elrevia.Delphi.Units.System.WStrCmp(List.get_Strings(index - 1 + ItemOffset), Value) == 0)
                    {
                        result = index - 1;
                        break;
                    }

                    index++;
                } while (index != last);
            }

            // A miss is reported by an exception rather than -1, so callers such as
            // SetDefaultComponentSelectionState can use the result without checking it.
            if (result == -1)
            {
                throw new System.Exception("Attempting to find string in string list failed!");
            }

            return result;
        }

        /// <summary>
        /// The GUID's position in ScriptReferences is also the line's row in every parallel script
        /// list, because RenderInsertScriptEx inserts into all of them at one index.
        /// </summary>
        public int GetScriptPosition(string GUID)
        {
            int position = mui.Units.mui.ScriptReferences.IndexOf(GUID);
            return position;
        }

        /// <summary>
        /// Returns the 0-based position of the last (Last true) or first line whose type is
        /// ItemClass. When none matches it returns the script length for Last and 0 otherwise, so
        /// new lines go at the end or the start. Example: types A, B, A for class A give 2 or 0,
        /// and for class C give 3 or 0.
        /// </summary>
        public int GetPositionInClass(string ItemClass, bool Last)
        {
            int index, last, result;
            if (Last)
            {
                result = mui.Units.mui.ScriptTypes.Count;
                index = mui.Units.mui.ScriptTypes.Count;
                if (index >= 1)
                {
                    do
                    {
                        if (Elrevia.Delphi.Units.System.WStrCmp(mui.Units.mui.ScriptTypes.get_Strings(index - 1), ItemClass) == 0)
                        {
                            result = index - 1;
                            break;
                        }

                        index--;
                    } while (index != 0);
                }
            }
            else
            {
                result = 0;
                int first = 1;
                last = mui.Units.mui.ScriptTypes.Count;
                index = first;
                if (last >= index)
                {
                    last++;
                    do
                    {
                        if (Elrevia.Delphi.Units.System.WStrCmp(mui.Units.mui.ScriptTypes.get_Strings(index - 1), ItemClass) == 0)
                        {
                            result = index - 1;
                            break;
                        }

                        index++;
                    } while (index != last);
                }
            }

            return result;
        }

        /// <summary>
        /// Adds one script line at Position. It creates a fresh GUID, appends that GUID and then
        /// every Params value to ItemClass when both are given, and inserts the command and GUID
        /// into all parallel lists. Position must be within 0 and the current line count for the
        /// inserts to succeed.
        /// </summary>
        public void RenderInsertScriptEx(string Command, TStrings ItemClass, TStrings Params, int Position)
        {
            int count, index;
            string reference = mUtils.Units.mUtils.CreateGUID();
            // If either list is null, nothing is stored, and the line has only a type and a GUID,
            // as End does.
            if ((Params != null) && (ItemClass != null))
            {
                ItemClass.Add(reference);
                int first = 1;
                count = Params.Count;
                index = first;
                if (count >= index)
                {
                    count++;
                    do
                    {
                        ItemClass.Add(Params.get_Strings(index - 1));
                        index++;
                    } while (index != count);
                }
            }

            // All seven inserts use the same Position so row i means the same line in each list.
            // Leaving any one out would shift every later line out of step.
            mui.Units.mui.ScriptComments.Insert(Position, "");
            mui.Units.mui.ScriptFetches.Insert(Position, "");
            mui.Units.mui.ScriptTypes.Insert(Position, Command);
            mui.Units.mui.ScriptReferences.Insert(Position, reference);
            Script.Items.Insert(Position, "");
            mui.Units.mui.Breakpoints.Insert(Position, "");
            mui.Units.mui.RenderCache.Insert(Position, "");
            // The line is drawn only after its type and reference are in place, because rendering
            // reads them at Position. Setting Dirty afterwards flags the script as changed.
            RenderLine(Position, true);
            mui.Units.mui.Dirty = true;
        }
    }
}
