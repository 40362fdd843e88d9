// ComCtrls' tree view (TCustomTreeView, TTreeView, TTreeNodes, TTreeNode), which the copy lacks.
// Written on the Windows Forms TreeView directly (not by TVM_ messages): every TTreeNode owns a
// WinForms TreeNode from its creation, so the tree exists before and across the window.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using WF = System.Windows.Forms;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl
{
  /// <summary>
  /// One node of the tree, wrapping a WinForms TreeNode whose Tag points back at this object. Every
  /// tree query (parent, children, siblings, order) is answered from that WinForms node, so the two
  /// always agree and the node works the same with or without a window.
  /// </summary>
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
  public class TTreeNode : MarshalByRefObject, IDisposable
  {
    /// <summary>
    /// The collection the node was made for. It stays set after the node is removed, so TreeView
    /// still answers for a deleted node.
    /// </summary>
    internal TTreeNodes FOwner;
    internal WF.TreeNode FNode;
    internal object FData;
    /// <summary>
    /// These are kept here as well as on the WinForms node. StateIndex and OverlayIndex live only
    /// here, and -1 in FSelectedIndex means "follow ImageIndex".
    /// </summary>
    internal int FImageIndex = -1, FSelectedIndex = -1, FStateIndex = -1, FOverlayIndex = -1;
    internal bool FDeleting;

    public TTreeNode(TTreeNodes AOwner)
    {
      FOwner = AOwner;
      // Tag = this is the link that Of() follows back from a WinForms node, and it must be set
      // before the node enters any collection.
      FNode = new WF.TreeNode { Tag = this, ImageIndex = -1, SelectedImageIndex = -1 };
    }

    /// <summary>
    /// Gives null for a null node and for a WinForms node whose Tag is not a TTreeNode.
    /// </summary>
    internal static TTreeNode Of(WF.TreeNode N) { return N == null ? null : N.Tag as TTreeNode; }

    public TTreeNodes Owner { get { return FOwner; } }
    public TCustomTreeView TreeView { get { return FOwner.FOwner; } }
    public string Text { get { return FNode.Text; } set { FNode.Text = value ?? ""; } }
    public object Data { get { return FData; } set { FData = value; } }
    /// <summary>
    /// While SelectedIndex was never set (FSelectedIndex &lt; 0), the selected image follows
    /// ImageIndex. Setting ImageIndex to 3 also shows image 3 when the node is selected.
    /// </summary>
    public int ImageIndex { get { return FImageIndex; } set { FImageIndex = value; FNode.ImageIndex = value; if (FSelectedIndex < 0) FNode.SelectedImageIndex = value; } }
    public int SelectedIndex { get { return FSelectedIndex; } set { FSelectedIndex = value; FNode.SelectedImageIndex = value; } }
    public int StateIndex { get { return FStateIndex; } set { FStateIndex = value; } }
    public int OverlayIndex { get { return FOverlayIndex; } set { FOverlayIndex = value; } }
    public TTreeNode Parent { get { return Of(FNode.Parent); } }
    public int Count { get { return FNode.Nodes.Count; } }
    public TTreeNode this[int Index] { get { return Of(FNode.Nodes[Index]); } }
    public bool HasChildren { get { return FNode.Nodes.Count > 0; } set { } }
    /// <summary>
    /// Counts parents up to a top-level node, so a root gives 0 and its child gives 1. It walks up
    /// on every call.
    /// </summary>
    public int Level { get { TTreeNode P = Parent; return P == null ? 0 : P.Level + 1; } }
    /// <summary>
    /// Looks the node up among its siblings on each call. A node that is in no collection gives -1.
    /// </summary>
    public int Index { get { return Siblings().IndexOf(FNode); } }
    public int IndexOf(TTreeNode Value) { return Value == null ? -1 : FNode.Nodes.IndexOf(Value.FNode); }
    public bool Deleting { get { return FDeleting; } }
    public uint ItemId { get { return (uint)GetHashCode(); } }

    /// <summary>The node's place in the whole tree, counting every node before it (GetNext order).</summary>
    public int AbsoluteIndex
    {
      // Steps back with GetPrev until null, starting at -1. For root A with children A1 and A2, A2
      // steps back to A1 and then to A, so the result is 2. It is linear in the tree size.
      get
      {
        int I = -1;
        for (TTreeNode N = this; N != null; N = N.GetPrev()) I++;
        return I;
      }
    }

    internal WF.TreeNodeCollection Siblings()
    {
      // Top-level nodes have no WinForms parent, so their siblings are the roots collection, which
      // may be the window's or the hidden holder's.
      return FNode.Parent != null ? FNode.Parent.Nodes : FOwner.FRoots;
    }

    public bool Expanded
    {
      get { return FNode.IsExpanded; }
      // Setting false collapses only this node. Expanding goes through WinForms, so BeforeExpand
      // and OnExpanding can still refuse it.
      set { if (value) Expand(false); else Collapse(false); }
    }

    public void Expand(bool Recurse)
    {
      if (Recurse) FNode.ExpandAll(); else FNode.Expand();
    }

    public void Collapse(bool Recurse)
    {
      // WinForms' argument means "ignore children", so it is the opposite of Recurse.
      // Collapse(false) leaves the expanded state of the children as it is.
      FNode.Collapse(!Recurse);
    }

    public bool Selected
    {
      get { return TreeView != null && TreeView.Selected == this; }
      // Setting false does nothing. Another node must be selected, or Selected of the tree view
      // set to null.
      set { if (value && TreeView != null) TreeView.Selected = this; }
    }

    public bool Focused { get { return Selected; } set { Selected = value; } }

    public TTreeNode getFirstChild() { return FNode.Nodes.Count > 0 ? Of(FNode.Nodes[0]) : null; }
    public TTreeNode GetLastChild() { return FNode.Nodes.Count > 0 ? Of(FNode.Nodes[FNode.Nodes.Count - 1]) : null; }
    /// <summary>
    /// Index is found first, so the node at I + 1 in the same collection is the next sibling, or
    /// null when this is the last one.
    /// </summary>
    public TTreeNode GetNextSibling() { int I = Index; WF.TreeNodeCollection S = Siblings(); return I + 1 < S.Count ? Of(S[I + 1]) : null; }
    public TTreeNode GetPrevSibling() { int I = Index; return I > 0 ? Of(Siblings()[I - 1]) : null; }

    /// <summary>The next node in the whole tree: the first child, else the next sibling of this
    /// node or of the nearest parent that has one.</summary>
    public TTreeNode GetNext()
    {
      // A node with children always goes down first. Otherwise the loop climbs until some ancestor
      // has a next sibling, and a last node returns null.
      TTreeNode N = getFirstChild();
      if (N != null) return N;
      for (TTreeNode P = this; P != null; P = P.Parent)
      {
        N = P.GetNextSibling();
        if (N != null) return N;
      }
      return null;
    }

    public TTreeNode GetPrev()
    {
      TTreeNode N = GetPrevSibling();
      // With no earlier sibling, the parent comes before this node, and for the first root that
      // parent is null.
      if (N == null) return Parent;
      while (N.Count > 0) N = N.GetLastChild();
      return N;
    }

    public bool IsVisible { get { return FNode.IsVisible; } }
    public void MakeVisible() { FNode.EnsureVisible(); }

    public bool EditText()
    {
      // Editing needs a window and a tree that is not ReadOnly. Otherwise false is returned and
      // nothing starts.
      if (TreeView == null || TreeView.FWindow == null || TreeView.ReadOnly) return false;
      ((WF.TreeView)TreeView.FWindow).LabelEdit = true;
      FNode.BeginEdit();
      return true;
    }

    public void EndEdit(bool Cancel) { if (FNode.IsEditing) FNode.EndEdit(Cancel); }

    public TRect DisplayRect(bool TextOnly)
    {
      System.Drawing.Rectangle R = FNode.Bounds;
      // TextOnly keeps the label's own left edge. Otherwise the rectangle starts at the control's
      // left edge and still ends at the label's right.
      return new TRect(TextOnly ? R.Left : 0, R.Top, R.Right, R.Bottom);
    }

    /// <summary>Moves the node (with its children) beside or under Destination.</summary>
    public virtual void MoveTo(TTreeNode Destination, TNodeAttachMode Mode)
    {
      // Moving a node onto itself is ignored. Otherwise Remove would drop the relative that Attach
      // places against.
      if (Destination == this) return;
      // Removing the selected node moves the WinForms selection, so the flag is read before Remove
      // and given back after the move.
      bool WasSelected = Selected;
      FNode.Remove();
      // Attach re-sorts the receiving siblings when sorting is on and fires OnAddition again for
      // the moved node.
      FOwner.Attach(this, Destination, Mode);
      if (WasSelected) Selected = true;
    }

    public void DeleteChildren()
    {
      // Walks backwards because each Delete takes the child out of this same collection, so later
      // indexes never shift under the loop.
      for (int I = FNode.Nodes.Count - 1; I >= 0; I--) Of(FNode.Nodes[I]).Delete();
    }

    /// <summary>Removes the node and its children from the tree (TreeView.OnDeletion for each).</summary>
    public void Delete()
    {
      // FDeleting is never cleared. A second Delete of the same node, also one from an OnDeletion
      // handler, returns at once.
      if (FDeleting) return;
      FDeleting = true;
      // Children go first, deepest first, so OnDeletion sees each child before its parent while
      // the parent is still in the tree.
      DeleteChildren();
      TCustomTreeView TV = TreeView;
      // Reaches the tree view before Remove, so OnDeletion sees the node still placed and
      // FLastSelected drops it.
      if (TV != null) TV.Delete(this);
      FNode.Remove();
      // Mono's tree moves its pixels when a removal scrolls it, also rows not yet painted anew: the
      // whole window is painted again, or old rows stay on screen.
      if (TV != null && TV.FWindow != null) TV.FWindow.Invalidate();
    }

    /// <summary>
    /// Disposing a node removes it from the tree, with the same events as Delete.
    /// </summary>
    public void Dispose() { Delete(); }

    /// <summary>
    /// Copies only the node's own values, not its children or its place. Anything other than a
    /// TTreeNode goes to the shared assign helper.
    /// </summary>
    public virtual void Assign(MarshalByRefObject Source)
    {
      TTreeNode S = Source as TTreeNode;
      if (S == null) { TPersistentHelper.Assign(this, Source); return; }
      Text = S.Text; Data = S.Data; ImageIndex = S.ImageIndex; SelectedIndex = S.SelectedIndex;
      StateIndex = S.StateIndex; OverlayIndex = S.OverlayIndex;
    }

    public override string ToString() { return Text; }
  }

  /// <summary>
  /// The node list of a tree view. It owns the top-level nodes and offers adding, deleting, loading
  /// and saving, walking the whole tree in GetNext order.
  /// </summary>
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
  public class TTreeNodes : MarshalByRefObject, IDisposable, Elrevia.Vcl.Classes.IPersistent
  {
    internal TCustomTreeView FOwner;
    /// <summary>
    /// A WinForms node that is never shown. Its Nodes hold the top-level nodes while the tree has
    /// no window, and CreateWnd and DestroyWnd move them in and out of it.
    /// </summary>
    internal WF.TreeNode FRootHolder = new WF.TreeNode();
    /// <summary>
    /// The nesting depth of BeginUpdate/EndUpdate. Only the step from 0 to 1 and back reaches the
    /// window.
    /// </summary>
    internal int FUpdateCount;

    public TTreeNodes(TCustomTreeView AOwner) { FOwner = AOwner; }

    /// <summary>The top-level nodes (held under a hidden node while the tree has no window).</summary>
    internal WF.TreeNodeCollection FRoots
    {
      // Switches as the window comes and goes, so callers never need to know which collection is
      // live.
      get { return FOwner.FWindow is WF.TreeView ? ((WF.TreeView)FOwner.FWindow).Nodes : FRootHolder.Nodes; }
    }

    public TCustomTreeView Owner { get { return FOwner; } }

    /// <summary>Every node of the tree, in GetNext order.</summary>
    public int Count
    {
      get
      {
        // Walks every node each time, so reading Count is linear in the tree size.
        int N = 0;
        for (TTreeNode I = GetFirstNode(); I != null; I = I.GetNext()) N++;
        return N;
      }
    }

    public TTreeNode this[int Index]
    {
      get
      {
        // As Delphi's GetNodeFromIndex: an index past the last node gives nil.
        if (Index < 0) throw new EListError("List index out of bounds (" + Index + ")");
        // Steps forward Index times. For the nodes A, A1, B, index 2 gives B, and index 3 runs off
        // the end and returns null.
        TTreeNode N = GetFirstNode();
        while (N != null && Index-- > 0) N = N.GetNext();
        return N;
      }
    }

    public TTreeNode GetFirstNode() { return FRoots.Count > 0 ? TTreeNode.Of(FRoots[0]) : null; }

    internal TTreeNode NewNode(string S, object Ptr)
    {
      // Goes through CreateNode, so OnCreateNodeClass or a subclass decides the node's class.
      TTreeNode N = FOwner.CreateNode();
      N.Text = S;
      N.Data = Ptr;
      return N;
    }

    internal void Attach(TTreeNode Node, TTreeNode Relative, TNodeAttachMode Mode)
    {
      WF.TreeNodeCollection Into;
      int At;
      if (Relative == null)
      {
        Into = FRoots;
        // With no relative, only naAddFirst and naAddChildFirst go to the front of the roots.
        // Every other mode appends.
        At = Mode == TNodeAttachMode.naAddFirst || Mode == TNodeAttachMode.naAddChildFirst ? 0 : Into.Count;
      }
      else switch (Mode)
      {
        case TNodeAttachMode.naAddChild: Into = Relative.FNode.Nodes; At = Into.Count; break;
        case TNodeAttachMode.naAddChildFirst: Into = Relative.FNode.Nodes; At = 0; break;
        case TNodeAttachMode.naAddFirst: Into = Relative.Siblings(); At = 0; break;
        // Inserting at Relative's index puts the new node just before Relative among its siblings.
        case TNodeAttachMode.naInsert: Into = Relative.Siblings(); At = Relative.Index; break;
        // naAdd and any other mode append the node at the end of Relative's siblings.
        default: Into = Relative.Siblings(); At = Into.Count; break;
      }
      Into.Insert(At, Node.FNode);
      // Only the collection that received the node is re-sorted, and only for stText and stBoth.
      // stData leaves the insert order as it is.
      if (FOwner.FSortType != TSortType.stNone && FOwner.FSortType != TSortType.stData) FOwner.SortSiblings(Into);
      // OnAddition fires after the node is placed and sorted, so handlers see its final parent and
      // position.
      FOwner.Added(Node);
    }

    public TTreeNode AddNode(TTreeNode Node, TTreeNode Relative, string S, object Ptr, TNodeAttachMode Method)
    {
      // A node passed in is reused, and its Text and Data are overwritten with S and Ptr.
      if (Node == null) Node = NewNode(S, Ptr); else { Node.Text = S; Node.Data = Ptr; }
      Attach(Node, Relative, Method);
      return Node;
    }

    public TTreeNode Add(TTreeNode Sibling, string S) { return AddNode(null, Sibling, S, null, TNodeAttachMode.naAdd); }
    public TTreeNode AddObject(TTreeNode Sibling, string S, object Ptr) { return AddNode(null, Sibling, S, Ptr, TNodeAttachMode.naAdd); }
    public TTreeNode AddChild(TTreeNode Parent, string S) { return AddNode(null, Parent, S, null, TNodeAttachMode.naAddChild); }
    public TTreeNode AddChildObject(TTreeNode Parent, string S, object Ptr) { return AddNode(null, Parent, S, Ptr, TNodeAttachMode.naAddChild); }
    public TTreeNode Insert(TTreeNode Sibling, string S) { return AddNode(null, Sibling, S, null, TNodeAttachMode.naInsert); }
    public TTreeNode InsertObject(TTreeNode Sibling, string S, object Ptr) { return AddNode(null, Sibling, S, Ptr, TNodeAttachMode.naInsert); }

    public void Delete(TTreeNode Node) { if (Node != null) Node.Delete(); }

    public void Clear()
    {
      BeginUpdate();
      // Deletes the roots backwards, with every node's OnDeletion. The update bracket keeps the
      // window from redrawing per node.
      try { for (int I = FRoots.Count - 1; I >= 0; I--) TTreeNode.Of(FRoots[I]).Delete(); }
      finally { EndUpdate(); }
    }

    /// <summary>
    /// The count rises even with no window, so a matching EndUpdate is still needed.
    /// </summary>
    public void BeginUpdate() { if (FUpdateCount++ == 0 && FOwner.FWindow is WF.TreeView) ((WF.TreeView)FOwner.FWindow).BeginUpdate(); }
    /// <summary>
    /// An EndUpdate with no open BeginUpdate does nothing, since the count never goes below 0.
    /// </summary>
    public void EndUpdate() { if (FUpdateCount > 0 && --FUpdateCount == 0 && FOwner.FWindow is WF.TreeView) ((WF.TreeView)FOwner.FWindow).EndUpdate(); }

    public virtual void Assign(MarshalByRefObject Source)
    {
      TTreeNodes S = Source as TTreeNodes;
      if (S == null) { TPersistentHelper.Assign(this, Source); return; }
      BeginUpdate();
      try
      {
        Clear();
        // Copies whole subtrees through the normal add path, so sorting and OnAddition apply to
        // each copied node.
        foreach (WF.TreeNode R in S.FRoots) CopyNode(TTreeNode.Of(R), null);
      }
      finally { EndUpdate(); }
    }

    void CopyNode(TTreeNode From, TTreeNode ToParent)
    {
      // A null ToParent makes the copy a top-level node. Assign then brings over the image indexes
      // that AddChildObject does not set.
      TTreeNode N = AddChildObject(ToParent, From.Text, From.Data);
      N.Assign(From);
      foreach (WF.TreeNode C in From.FNode.Nodes) CopyNode(TTreeNode.Of(C), N);
    }

    /// <summary>The tree as text: one node per line, indented by one tab per level (Delphi's format).</summary>
    public void SaveToFile(string FileName)
    {
      TStringList L = new TStringList();
      try
      {
        // Only Text is saved, after N.Level tab characters. Data and image indexes are not
        // written.
        for (TTreeNode N = GetFirstNode(); N != null; N = N.GetNext()) L.Add(new string('\t', N.Level) + N.Text);
        L.SaveToFile(FileName);
      }
      finally { L.Free(); }
    }

    public void LoadFromFile(string FileName)
    {
      TStringList L = new TStringList();
      try
      {
        // The file is read before Clear, so a file that fails to load leaves the current tree in
        // place.
        L.LoadFromFile(FileName);
        BeginUpdate();
        try
        {
          Clear();
          TTreeNode Last = null;
          for (int I = 0; I < L.Count; I++)
          {
            string S = L[I];
            int Level = 0;
            while (Level < S.Length && (S[Level] == '\t' || S[Level] == ' ')) Level++;
            // The first line and every unindented line become top-level nodes, whatever their
            // indent would ask for.
            if (Last == null || Level == 0) { Last = AddChild(null, S.Substring(Level)); continue; }
            TTreeNode P = Last;
            while (P != null && P.Level >= Level) P = P.Parent;
            Last = AddChild(P, S.Substring(Level));
          }
        }
        finally { EndUpdate(); }
      }
      finally { L.Free(); }
    }

    /// <summary>
    /// Disposing the collection deletes every node, with OnDeletion for each.
    /// </summary>
    public void Dispose() { Clear(); }

    // ---- the nodes in a form layout: Items.Data = {...} (Delphi's binary node stream: Int32 count
    // of top nodes, then per node Int32 size, Int32 ImageIndex, SelectedIndex, StateIndex,
    // OverlayIndex, Data, child Count, ShortString Text; children follow their parent)
    void Elrevia.Vcl.Classes.IPersistent.DefineProperties(TFiler Filer) { Filer.DefineBinaryProperty("Data", ReadData, null, false); } // read only: no form is written
    void Elrevia.Vcl.Classes.IPersistent.AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }
    MarshalByRefObject Elrevia.Vcl.Classes.IPersistent.GetOwner() { return FOwner; }

    /// <summary>
    /// Reads four bytes as an Int32 in the machine's byte order, as BitConverter does.
    /// </summary>
    static int ReadInt(TStream S) { byte[] B = new byte[4]; S.ReadBuffer(B, 4); return BitConverter.ToInt32(B, 0); }

    internal void ReadData(TStream Stream)
    {
      BeginUpdate();
      try
      {
        // Loading replaces the tree: existing nodes are deleted first, and then the count of top
        // nodes is read.
        Clear();
        int N = ReadInt(Stream);
        for (int I = 0; I < N; I++) ReadNode(Stream, null);
      }
      finally { EndUpdate(); }
    }

    void ReadNode(TStream Stream, TTreeNode Parent)
    {
      // Reads Size bytes as one record, so the stream stays in step for the next node even when
      // the record holds more than is used here.
      int Size = ReadInt(Stream);
      byte[] B = new byte[Size];
      Stream.ReadBuffer(B, Size);
      // The text's length is the byte at offset 24, and the text starts at 25. The length is
      // capped at Size - 25 so it stays inside the record.
      TTreeNode N = AddChild(Parent, System.Text.Encoding.Default.GetString(B, 25, Math.Min(B[24], Size - 25)));
      N.ImageIndex = BitConverter.ToInt32(B, 0);
      N.SelectedIndex = BitConverter.ToInt32(B, 4);
      N.StateIndex = BitConverter.ToInt32(B, 8);
      N.OverlayIndex = BitConverter.ToInt32(B, 12);
      int Data = BitConverter.ToInt32(B, 16);
      // A zero Data leaves Data null. Any other value is stored as a boxed int.
      if (Data != 0) N.Data = Data;
      int Count = BitConverter.ToInt32(B, 20);
      // Each node's children follow it at once in the stream, so reading them recursively here
      // keeps the order.
      for (int I = 0; I < Count; I++) ReadNode(Stream, N);
    }
  }

  /// <summary>
  /// The tree view control. It keeps its settings and nodes in fields while there is no window,
  /// copies them onto the WinForms TreeView in CreateWnd, and turns the WinForms events into the
  /// On... events.
  /// </summary>
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
  public class TCustomTreeView : TWinControl
  {
    internal TTreeNodes FTreeNodes;
    internal TCustomImageList FImages, FStateImages;
    internal TChangeLink FImageChangeLink;
    internal bool FReadOnly, FHideSelection = true, FShowLines = true, FShowRoot = true, FShowButtons = true;
    internal bool FRowSelect, FHotTrack, FAutoExpand, FRightClickSelect, FCheckBoxes;
    internal TSortType FSortType;
    internal int FIndent = 19;
    internal TBorderStyle FBorderStyle = TBorderStyle.bsSingle;
    internal TTVChangedEvent FOnChange, FOnDeletion, FOnAddition, FOnExpanded, FOnCollapsed;
    internal TTVChangingEvent FOnChanging;
    internal TTVEditedEvent FOnEdited;
    internal TTVEditingEvent FOnEditing;
    internal TTVExpandingEvent FOnExpanding;
    internal TTVCollapsingEvent FOnCollapsing;
    internal TTVCompareEvent FOnCompare;
    internal TTVCreateNodeClassEvent FOnCreateNodeClass;
    /// <summary>
    /// The selection while there is no window. It is saved by DestroyWnd, given back by CreateWnd,
    /// and cleared when that node is deleted.
    /// </summary>
    internal TTreeNode FLastSelected;
    /// <summary>
    /// The WinForms nodes that were expanded when the window was destroyed, expanded again by the
    /// next CreateWnd.
    /// </summary>
    List<WF.TreeNode> FExpanded = new List<WF.TreeNode>();

    public TCustomTreeView(Component AOwner) : base(AOwner)
    {
      ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csDoubleClicks;
      Width = 121;
      Height = 97;
      TabStop = true;
      ParentColor = false;
      Color = TColor.clWindow;
      FTreeNodes = CreateNodes();
      FImageChangeLink = new TChangeLink();
      FImageChangeLink.set_OnChange(ImageListChange);
    }

    protected internal virtual TTreeNodes CreateNodes() { return new TTreeNodes(this); }

    protected internal virtual TTreeNode CreateNode()
    {
      TTreeNode N = null;
      // The handler gets N as null by reference and may put in a node of its own. If it leaves
      // null, a plain TTreeNode is made.
      if (FOnCreateNodeClass != null) FOnCreateNodeClass(this, ref N);
      return N ?? new TTreeNode(FTreeNodes);
    }

    protected internal override void CreateParams(ref TCreateParams Params)
    {
      base.CreateParams(ref Params);
      CreateSubClass(ref Params, "SysTreeView32");
    }

    /// <summary>Makes the WinForms TreeView and moves the nodes into it.</summary>
    protected internal override void CreateWnd()
    {
      List<WF.TreeNode> Roots = new List<WF.TreeNode>();
      // The roots are taken out of the holder before base.CreateWnd, because once FWindow is set
      // FRoots points at the window's collection, and a WinForms node can belong to only one
      // collection.
      foreach (WF.TreeNode N in FTreeNodes.FRootHolder.Nodes) Roots.Add(N);
      FTreeNodes.FRootHolder.Nodes.Clear();
      base.CreateWnd();
      WF.TreeView W = FWindow as WF.TreeView;
      if (W == null) return;
      W.HideSelection = FHideSelection;
      W.LabelEdit = !FReadOnly;
      W.ShowLines = FShowLines; W.ShowRootLines = FShowRoot; W.ShowPlusMinus = FShowButtons;
      W.FullRowSelect = FRowSelect; W.HotTracking = FHotTrack; W.CheckBoxes = FCheckBoxes;
      W.Indent = FIndent;
      W.BorderStyle = FBorderStyle == TBorderStyle.bsSingle ? WF.BorderStyle.Fixed3D : WF.BorderStyle.None;
      W.ImageList = ToImageList(FImages);
      W.Nodes.AddRange(Roots.ToArray());
      // Expansion is given back only after the nodes are in the window's tree.
      foreach (WF.TreeNode N in FExpanded) N.Expand();
      W.BeforeSelect += (s, e) =>
      {
        // A select event with no node and no known action is let through without asking
        // OnChanging.
        if (e.Action == WF.TreeViewAction.Unknown && e.Node == null) return;
        if (!CanChange(TTreeNode.Of(e.Node))) e.Cancel = true;
      };
      W.AfterSelect += (s, e) => Guard(() => Change(TTreeNode.Of(e.Node)));
      W.BeforeLabelEdit += (s, e) =>
      {
        bool Allow = !FReadOnly;
        if (Allow && FOnEditing != null) Guard(() => FOnEditing(this, TTreeNode.Of(e.Node), ref Allow));
        if (!Allow) e.CancelEdit = true;
      };
      W.AfterLabelEdit += (s, e) =>
      {
        // A null Label means the edit was cancelled or left the text unchanged, so OnEdited is not
        // called.
        if (e.Label == null) return;
        string S = e.Label;
        Guard(() => { if (FOnEdited != null) FOnEdited(this, TTreeNode.Of(e.Node), ref S); });
        // The WinForms edit is cancelled and the text set directly, so the text OnEdited returned
        // in S is the one kept, not the typed label.
        e.CancelEdit = true;
        TTreeNode.Of(e.Node).Text = S;
      };
      W.BeforeExpand += (s, e) =>
      {
        bool Allow = true;
        if (FOnExpanding != null) Guard(() => FOnExpanding(this, TTreeNode.Of(e.Node), ref Allow));
        if (!Allow) e.Cancel = true;
      };
      W.AfterExpand += (s, e) => Guard(() => { if (FOnExpanded != null) FOnExpanded(this, TTreeNode.Of(e.Node)); });
      W.BeforeCollapse += (s, e) =>
      {
        bool Allow = true;
        if (FOnCollapsing != null) Guard(() => FOnCollapsing(this, TTreeNode.Of(e.Node), ref Allow));
        if (!Allow) e.Cancel = true;
      };
      W.AfterCollapse += (s, e) => Guard(() => { if (FOnCollapsed != null) FOnCollapsed(this, TTreeNode.Of(e.Node)); });
      // A right click selects the node under the mouse when RightClickSelect is on (Delphi).
      W.NodeMouseClick += (s, e) => { if (e.Button == WF.MouseButtons.Right && FRightClickSelect) W.SelectedNode = e.Node; };
      // Gives back the selection only if that node was placed in this window's tree. A node
      // deleted or moved out meanwhile is skipped.
      if (FLastSelected != null && FLastSelected.FNode.TreeView == W) W.SelectedNode = FLastSelected.FNode;
    }

    /// <summary>Keeps the nodes (the selection and the expanded ones too) while the window goes.</summary>
    protected internal override void DestroyWnd()
    {
      WF.TreeView W = FWindow as WF.TreeView;
      if (W != null)
      {
        // Kept so the Selected getter still answers while there is no window.
        FLastSelected = TTreeNode.Of(W.SelectedNode);
        FExpanded.Clear();
        // Only descends into expanded nodes, so an expanded child under a collapsed parent is not
        // recorded and comes back collapsed.
        void Keep(WF.TreeNodeCollection Nodes) { foreach (WF.TreeNode N in Nodes) if (N.IsExpanded) { FExpanded.Add(N); Keep(N.Nodes); } }
        Keep(W.Nodes);
        List<WF.TreeNode> Roots = new List<WF.TreeNode>();
        foreach (WF.TreeNode N in W.Nodes) Roots.Add(N);
        // The roots leave the window's collection before going into the holder, since a node can
        // be in only one collection, and this happens before base.DestroyWnd.
        W.Nodes.Clear();
        FTreeNodes.FRootHolder.Nodes.AddRange(Roots.ToArray());
      }
      base.DestroyWnd();
    }

    internal static WF.ImageList ToImageList(TCustomImageList L)
    {
      if (L == null) return null;
      // A new WinForms list is built each time, sized as the source, with every image copied
      // across.
      WF.ImageList R = new WF.ImageList { ImageSize = new System.Drawing.Size(L.Width, L.Height), ColorDepth = WF.ColorDepth.Depth32Bit };
      for (int I = 0; I < L.Count; I++)
      {
        System.Drawing.Image Img = L.GetImage(I);
        // A missing image is filled with a blank bitmap so indexes stay aligned. If image 2 is
        // missing, image 3 still sits at index 3.
        if (Img != null) R.Images.Add(Img); else R.Images.Add(new System.Drawing.Bitmap(L.Width, L.Height));
      }
      return R;
    }

    void ImageListChange(object Sender)
    {
      // Rebuilds the window's list on every change. With no window nothing is done, since
      // CreateWnd builds it then.
      if (FWindow is WF.TreeView) ((WF.TreeView)FWindow).ImageList = ToImageList(FImages);
    }

    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      // Going through the Images setter also unregisters the change link and clears the window's
      // list.
      if (Operation == TOperation.opRemove && AComponent == FImages) Images = null;
      if (Operation == TOperation.opRemove && AComponent == FStateImages) FStateImages = null;
    }

    internal void Added(TTreeNode Node) { if (FOnAddition != null) Guard(() => FOnAddition(this, Node)); }

    protected internal virtual bool CanChange(TTreeNode Node)
    {
      bool Allow = true;
      if (FOnChanging != null) Guard(() => FOnChanging(this, Node, ref Allow));
      return Allow;
    }

    protected internal virtual void Change(TTreeNode Node) { if (FOnChange != null) FOnChange(this, Node); }

    protected internal virtual void Delete(TTreeNode Node)
    {
      // Keeps CreateWnd from selecting a node that is no longer in the tree.
      if (FLastSelected == Node) FLastSelected = null;
      if (FOnDeletion != null) Guard(() => FOnDeletion(this, Node));
    }

    internal void SortSiblings(WF.TreeNodeCollection Nodes)
    {
      List<WF.TreeNode> L = new List<WF.TreeNode>();
      foreach (WF.TreeNode N in Nodes) L.Add(N);
      L.Sort((A, B) => CompareNodes(TTreeNode.Of(A), TTreeNode.Of(B)));
      bool Same = true;
      // Checks whether sorting moved anything, so the collection is cleared and refilled only when
      // the order really changed. List.Sort is not stable, so nodes that compare equal may swap.
      for (int I = 0; I < L.Count; I++) if (Nodes[I] != L[I]) Same = false;
      if (Same) return;
      Nodes.Clear();
      Nodes.AddRange(L.ToArray());
    }

    int CompareNodes(TTreeNode A, TTreeNode B)
    {
      int R = 0;
      // OnCompare gets 0 as its data argument, and R starts at 0, so a handler that sets nothing
      // treats the two nodes as equal.
      if (FOnCompare != null) FOnCompare(this, A, B, 0, ref R);
      else R = string.Compare(A.Text, B.Text, StringComparison.CurrentCultureIgnoreCase);
      return R;
    }

    /// <summary>Sorts every level of the tree by text (or OnCompare).</summary>
    public bool AlphaSort() { return AlphaSort(true); }
    public bool AlphaSort(bool ARecurse)
    {
      // Always returns true. With ARecurse false only the top-level nodes are sorted.
      SortAll(FTreeNodes.FRoots, ARecurse);
      return true;
    }

    void SortAll(WF.TreeNodeCollection Nodes, bool Recurse)
    {
      SortSiblings(Nodes);
      if (Recurse) foreach (WF.TreeNode N in Nodes) SortAll(N.Nodes, true);
    }

    /// <summary>
    /// Setting Items copies the given collection's nodes into this one. The collection object
    /// itself is never replaced.
    /// </summary>
    public TTreeNodes Items { get { return FTreeNodes; } set { FTreeNodes.Assign(value); } }

    [Browsable(false)]
    public TTreeNode Selected
    {
      get
      {
        WF.TreeView W = FWindow as WF.TreeView;
        // With no window, the selection saved in FLastSelected is returned.
        return W != null ? TTreeNode.Of(W.SelectedNode) : FLastSelected;
      }
      set
      {
        WF.TreeView W = FWindow as WF.TreeView;
        // Stored even with a window, so a later DestroyWnd/CreateWnd cycle or deletion check stays
        // correct.
        FLastSelected = value;
        if (W != null) W.SelectedNode = value == null ? null : value.FNode;
      }
    }

    /// <summary>
    /// With no window the first node is treated as the top one.
    /// </summary>
    [Browsable(false)] public TTreeNode TopItem { get { WF.TreeView W = FWindow as WF.TreeView; return W != null ? TTreeNode.Of(W.TopNode) : FTreeNodes.GetFirstNode(); } }

    public TTreeNode GetNodeAt(int X, int Y)
    {
      WF.TreeView W = FWindow as WF.TreeView;
      return W == null ? null : TTreeNode.Of(W.GetNodeAt(X, Y));
    }

    public THitTests GetHitTestInfoAt(int X, int Y)
    {
      WF.TreeView W = FWindow as WF.TreeView;
      if (W == null) return THitTests.htNowhere;
      WF.TreeViewHitTestInfo I = W.HitTest(X, Y);
      switch (I.Location)
      {
        case WF.TreeViewHitTestLocations.Image: return THitTests.htOnItem | THitTests.htOnIcon;
        case WF.TreeViewHitTestLocations.Label: return THitTests.htOnItem | THitTests.htOnLabel;
        case WF.TreeViewHitTestLocations.PlusMinus: return THitTests.htOnButton;
        case WF.TreeViewHitTestLocations.Indent: return THitTests.htOnIndent;
        case WF.TreeViewHitTestLocations.StateImage: return THitTests.htOnItem | THitTests.htOnStateIcon;
        case WF.TreeViewHitTestLocations.RightOfLabel: return THitTests.htOnRight;
        case WF.TreeViewHitTestLocations.AboveClientArea: return THitTests.htAbove;
        case WF.TreeViewHitTestLocations.BelowClientArea: return THitTests.htBelow;
        case WF.TreeViewHitTestLocations.LeftOfClientArea: return THitTests.htToLeft;
        case WF.TreeViewHitTestLocations.RightOfClientArea: return THitTests.htToRight;
        default: return THitTests.htNowhere;
      }
    }

    /// <summary>
    /// Only the selected node is checked, since label editing here starts on it.
    /// </summary>
    public bool IsEditing() { WF.TreeView W = FWindow as WF.TreeView; return W != null && W.SelectedNode != null && W.SelectedNode.IsEditing; }
    public void SaveToFile(string FileName) { FTreeNodes.SaveToFile(FileName); }
    public void LoadFromFile(string FileName) { FTreeNodes.LoadFromFile(FileName); }

    public TCustomImageList Images
    {
      get { return FImages; }
      set
      {
        // The old list stops notifying this tree before the new one is registered.
        // FreeNotification makes Notification run when the list is freed.
        if (FImages != null) FImages.UnRegisterChanges(FImageChangeLink);
        FImages = value;
        if (FImages != null) { FImages.RegisterChanges(FImageChangeLink); TComponentHelper.FreeNotification(FImages, this); }
        ImageListChange(this);
      }
    }
    /// <summary>
    /// Only stored. It is not passed to the window.
    /// </summary>
    public TCustomImageList StateImages { get { return FStateImages; } set { FStateImages = value; } }

    /// <summary>
    /// Applies a setting only while the window exists. The field setters below keep the value for
    /// CreateWnd either way.
    /// </summary>
    void SetWF(Action<WF.TreeView> A) { if (FWindow is WF.TreeView) A((WF.TreeView)FWindow); }
    public bool ReadOnly { get { return FReadOnly; } set { FReadOnly = value; SetWF(W => W.LabelEdit = !value); } }
    public bool HideSelection { get { return FHideSelection; } set { FHideSelection = value; SetWF(W => W.HideSelection = value); } }
    public bool ShowLines { get { return FShowLines; } set { FShowLines = value; SetWF(W => W.ShowLines = value); } }
    public bool ShowRoot { get { return FShowRoot; } set { FShowRoot = value; SetWF(W => W.ShowRootLines = value); } }
    public bool ShowButtons { get { return FShowButtons; } set { FShowButtons = value; SetWF(W => W.ShowPlusMinus = value); } }
    public bool RowSelect { get { return FRowSelect; } set { FRowSelect = value; SetWF(W => W.FullRowSelect = value); } }
    public bool HotTrack { get { return FHotTrack; } set { FHotTrack = value; SetWF(W => W.HotTracking = value); } }
    public bool CheckBoxes { get { return FCheckBoxes; } set { FCheckBoxes = value; SetWF(W => W.CheckBoxes = value); } }
    public int Indent { get { return FIndent; } set { FIndent = value; SetWF(W => W.Indent = value); } }
    public TBorderStyle BorderStyle { get { return FBorderStyle; } set { FBorderStyle = value; SetWF(W => W.BorderStyle = value == TBorderStyle.bsSingle ? WF.BorderStyle.Fixed3D : WF.BorderStyle.None); } }
    public bool AutoExpand { get { return FAutoExpand; } set { FAutoExpand = value; } }
    public bool RightClickSelect { get { return FRightClickSelect; } set { FRightClickSelect = value; } }
    /// <summary>
    /// Setting stText or stBoth sorts the whole tree at once. stNone and stData leave the current
    /// order.
    /// </summary>
    public TSortType SortType { get { return FSortType; } set { FSortType = value; if (value == TSortType.stText || value == TSortType.stBoth) AlphaSort(); } }
    public bool ToolTips { get; set; }
    public bool MultiSelect { get; set; }
    /// <summary>
    /// Only one node can be selected here, so the count is 0 or 1.
    /// </summary>
    public int SelectionCount { get { return Selected != null ? 1 : 0; } }

    /// <summary>
    /// The get_/set_ pairs read or replace the whole handler, while the event accessors add or
    /// remove one handler from the same field.
    /// </summary>
    public TTVChangedEvent get_OnChange() { return FOnChange; }
    public void set_OnChange(TTVChangedEvent Value) { FOnChange = Value; }
    public event TTVChangedEvent OnChange { add { FOnChange += value; } remove { FOnChange -= value; } }
    public TTVChangingEvent get_OnChanging() { return FOnChanging; }
    public void set_OnChanging(TTVChangingEvent Value) { FOnChanging = Value; }
    public event TTVChangingEvent OnChanging { add { FOnChanging += value; } remove { FOnChanging -= value; } }
    public TTVEditedEvent get_OnEdited() { return FOnEdited; }
    public void set_OnEdited(TTVEditedEvent Value) { FOnEdited = Value; }
    public event TTVEditedEvent OnEdited { add { FOnEdited += value; } remove { FOnEdited -= value; } }
    public TTVEditingEvent get_OnEditing() { return FOnEditing; }
    public void set_OnEditing(TTVEditingEvent Value) { FOnEditing = Value; }
    public event TTVEditingEvent OnEditing { add { FOnEditing += value; } remove { FOnEditing -= value; } }
    public TTVExpandingEvent get_OnExpanding() { return FOnExpanding; }
    public void set_OnExpanding(TTVExpandingEvent Value) { FOnExpanding = Value; }
    public event TTVExpandingEvent OnExpanding { add { FOnExpanding += value; } remove { FOnExpanding -= value; } }
    public TTVChangedEvent get_OnExpanded() { return FOnExpanded; }
    public void set_OnExpanded(TTVChangedEvent Value) { FOnExpanded = Value; }
    public event TTVChangedEvent OnExpanded { add { FOnExpanded += value; } remove { FOnExpanded -= value; } }
    public TTVCollapsingEvent get_OnCollapsing() { return FOnCollapsing; }
    public void set_OnCollapsing(TTVCollapsingEvent Value) { FOnCollapsing = Value; }
    public event TTVCollapsingEvent OnCollapsing { add { FOnCollapsing += value; } remove { FOnCollapsing -= value; } }
    public TTVChangedEvent get_OnCollapsed() { return FOnCollapsed; }
    public void set_OnCollapsed(TTVChangedEvent Value) { FOnCollapsed = Value; }
    public event TTVChangedEvent OnCollapsed { add { FOnCollapsed += value; } remove { FOnCollapsed -= value; } }
    public TTVChangedEvent get_OnDeletion() { return FOnDeletion; }
    public void set_OnDeletion(TTVChangedEvent Value) { FOnDeletion = Value; }
    public event TTVChangedEvent OnDeletion { add { FOnDeletion += value; } remove { FOnDeletion -= value; } }
    public TTVChangedEvent get_OnAddition() { return FOnAddition; }
    public void set_OnAddition(TTVChangedEvent Value) { FOnAddition = Value; }
    public event TTVChangedEvent OnAddition { add { FOnAddition += value; } remove { FOnAddition -= value; } }
    public TTVCompareEvent get_OnCompare() { return FOnCompare; }
    public void set_OnCompare(TTVCompareEvent Value) { FOnCompare = Value; }
    public event TTVCompareEvent OnCompare { add { FOnCompare += value; } remove { FOnCompare -= value; } }
    public TTVCreateNodeClassEvent get_OnCreateNodeClass() { return FOnCreateNodeClass; }
    public void set_OnCreateNodeClass(TTVCreateNodeClassEvent Value) { FOnCreateNodeClass = Value; }
  }

  /// <summary>
  /// The concrete tree view class. All of its behaviour comes from TCustomTreeView.
  /// </summary>
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
  public class TTreeView : TCustomTreeView
  {
    public TTreeView(Component AOwner) : base(AOwner) { }
  }
}
