/*
 * Keeps a registry of help viewers and routes keyword, context, topic, table-of-contents and
 * WinHelp-style requests to them. THelpManager holds each registered viewer in a main list and
 * also in an extended list or a special WinHelp list when the viewer implements those interfaces,
 * all tagged with one shared ID. When several viewers can answer a request, an optional selector
 * picks one; without a selector, a fixed fallback is used. Viewers leave through Release, which
 * removes every node carrying their ID. THelpViewerNode is the list entry pairing a viewer with
 * its ID.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Reflection;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
  /// <summary>
  /// Manager behind IHelpSystem and IHelpManager; a viewer registered once appears in up to three
  /// lists through separate node objects that share a ViewerID, so removal must scan every list.
  /// </summary>
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.HelpIntfs")]
  internal class THelpManager : IHelpSystem, IHelpManager, IDisposable
  {
    /// <summary>
    /// Optional chooser used when several viewers match; null makes each multi-match path take its
    /// fallback instead of asking.
    /// </summary>
    internal IHelpSelector FHelpSelector;
    /// <summary>
    /// Every registered viewer, in registration order; keyword help, table of contents and shutdown
    /// work from this list.
    /// </summary>
    internal TObjectList FViewerList;
    /// <summary>
    /// Only viewers that implement IExtendedHelpViewer; context and topic help search this list
    /// alone.
    /// </summary>
    internal TObjectList FExtendedViewerList;
    /// <summary>
    /// Only viewers that implement ISpecialWinHelpViewer; CallSpecialWinHelp forwards to the first
    /// of them.
    /// </summary>
    internal TObjectList FSpecialWinHelpViewerList;
    /// <summary>
    /// Next ID to hand out; it starts at 1 and is only ever incremented, so an ID is not given to a
    /// second viewer while this manager lives.
    /// </summary>
    internal Int32 FMinCookie;
    internal Int32 FHandle;
    /// <summary>
    /// Last non-empty help file name passed in; an empty argument leaves the stored name unchanged.
    /// </summary>
    internal String FHelpFile;
    /// <summary>
    /// Set at the end of Dispose so a second Dispose call returns at once.
    /// </summary>
    protected internal Boolean Disposed_;

    /// <summary>
    /// Shuts down and forgets every viewer, last registered first; Dispose calls it before freeing
    /// the lists.
    /// </summary>
    internal void UnloadAllViewers()
    {
      // Count is re-read on every pass, so this loop ends only if each ShutDown call removes that
      // viewer's node from FViewerList, for example by calling Release with its ID.
      while (this.FViewerList.Count > 0)
        (this.FViewerList[this.FViewerList.Count - 1] as THelpViewerNode).Viewer.ShutDown();
      this.FViewerList.Clear();
      this.FExtendedViewerList.Clear();
      this.FSpecialWinHelpViewerList.Clear();
    }

    /// <summary>
    /// Asks every registered viewer, in registration order, to soft-shut down, without removing any
    /// from the lists.
    /// </summary>
    internal void DoSoftShutDown()
    {
      Int32 first = 0;
      Int32 last = this.FViewerList.Count - 1;
      Int32 index = first;
      if (index <= last)
        do
        {
          (this.FViewerList[index] as THelpViewerNode).Viewer.SoftShutDown();
          ++index;
        }
        while (index <= last);
    }

    /// <summary>
    /// With exactly one viewer, shows its table of contents if it can and silently does nothing
    /// otherwise; with several, the selector is offered the viewers that can, and without a
    /// selector only the first viewer is tried and an EHelpSystemException is raised if it cannot.
    /// </summary>
    internal void DoTableOfContents()
    {
      if (this.FViewerList.Count == 1)
      {
        if ((this.FViewerList[0] as THelpViewerNode).Viewer.CanShowTableOfContents())
          (this.FViewerList[0] as THelpViewerNode).Viewer.ShowTableOfContents();
      }
      else
      {
        // Also reached with zero viewers; then, with no selector, the final branch raises the
        // no-table-of-contents exception.
        if (this.FHelpSelector != null)
        {
          TStringList names = new TStringList();
          try
          {
            Int32 first = 0;
            Int32 last = this.FViewerList.Count - 1;
            Int32 index = first;
            if (index <= last)
              do
              {
                THelpViewerNode node = this.FViewerList[index] as THelpViewerNode;
                if (node.Viewer.CanShowTableOfContents())
                  names.AddObject(node.Viewer.GetViewerName(), (Object)node);
                ++index;
              }
              while (index <= last);
            // Sorting happens only when there is a real choice, and the index the selector returns
            // refers to the sorted order; with a single candidate it is shown without asking.
            if (names.Count > 1)
            {
              names.Sort();
              Int32 selected = this.FHelpSelector.TableOfContents(names);
              (names.get_Objects(selected) as THelpViewerNode).Viewer.ShowTableOfContents();
            }
            else
              (names.get_Objects(0) as THelpViewerNode).Viewer.ShowTableOfContents();
          }
          finally
          {
            // The list only holds references to nodes, so freeing it leaves the viewers untouched.
            names.Free();
          }
        }
        else if (this.FViewerList.Count > 0 && (this.FViewerList[0] as THelpViewerNode).Viewer.CanShowTableOfContents())
          (this.FViewerList[0] as THelpViewerNode).Viewer.ShowTableOfContents();
        else
          throw new EHelpSystemException(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:hNoTableOfContents"));
      }
    }

    /// <summary>
    /// Forwards a WinHelp-style call to the first special WinHelp viewer and returns its answer;
    /// returns false when no such viewer is registered.
    /// </summary>
    internal Boolean CallSpecialWinHelp(Int32 Handle, [In] String HelpFile, UInt16 Command, Int32 Data)
    {
      Boolean result = false;
      // A non-empty name is remembered for later calls, but the call itself is forwarded with the
      // argument as given, even when empty.
      if (Elrevia.Delphi.Units.System.WStrCmp(HelpFile, "") != 0)
        this.FHelpFile = HelpFile;
      if (this.FSpecialWinHelpViewerList.Count > 0)
      {
        if (this.FSpecialWinHelpViewerList.Count == 1)
        {
          ICustomHelpViewer viewer = (this.FSpecialWinHelpViewerList[0] as THelpViewerNode).Viewer;
          result = (viewer as ISpecialWinHelpViewer).CallWinHelp(Handle, HelpFile, Command, Data);
        }
        else
        {
          ICustomHelpViewer viewer = (this.FSpecialWinHelpViewerList[0] as THelpViewerNode).Viewer;
          result = (viewer as ISpecialWinHelpViewer).CallWinHelp(Handle, HelpFile, Command, Data);
        }
      }
      return result;
    }

    /// <summary>
    /// Creates the three empty lists and starts IDs at 1; no selector is assigned until
    /// AssignHelpSelector is called.
    /// </summary>
    public THelpManager()
    {
      this.FViewerList = new TObjectList();
      this.FExtendedViewerList = new TObjectList();
      this.FSpecialWinHelpViewerList = new TObjectList();
      this.FHelpFile = "";
      this.FMinCookie = 1;
    }

    /// <summary>
    /// Appends the viewer to the main list and, by interface checks, to the extended and special
    /// lists, each with a new node carrying the same ID; returns this manager so the viewer can
    /// call back into it.
    /// </summary>
    public IHelpManager RegisterViewer([In] ICustomHelpViewer newViewer)
    {
      THelpViewerNode node = new THelpViewerNode(newViewer);
      node.ViewerID = this.FMinCookie;
      this.FViewerList.Insert(this.FViewerList.Count, node);
      // The viewer learns its ID here, after joining the main list but before its extended or
      // special nodes are added; it needs this ID later to call Release.
      newViewer.NotifyID(node.ViewerID);
      if (newViewer is IExtendedHelpViewer)
      {
        node = new THelpViewerNode(newViewer);
        node.ViewerID = this.FMinCookie;
        this.FExtendedViewerList.Insert(this.FExtendedViewerList.Count, node);
      }
      if (newViewer is ISpecialWinHelpViewer)
      {
        node = new THelpViewerNode(newViewer);
        node.ViewerID = this.FMinCookie;
        this.FSpecialWinHelpViewerList.Insert(this.FSpecialWinHelpViewerList.Count, node);
      }
      // Incremented once per registration no matter how many lists the viewer joined: registering
      // A then B gives A the ID 1 in every list it joined and B the ID 2.
      ++this.FMinCookie;
      IHelpManager result = (IHelpManager) this;
      return result;
    }

    /// <summary>
    /// Counts viewers whose UnderstandsKeyword result is positive: none raises an exception, one
    /// shows help directly, and several gather each matching viewer's help strings into one choice
    /// list.
    /// </summary>
    public void ShowHelp([In] String HelpKeyword, [In] String HelpFileName)
    {
      Int32 matchIndex = 0;
      Int32 matchCount = 0;
      if (Elrevia.Delphi.Units.System.WStrCmp(HelpFileName, "") != 0)
        this.HelpFile = HelpFileName;
      if (this.FViewerList.Count > 0)
      {
        Int32 first = 0;
        Int32 last = this.FViewerList.Count - 1;
        Int32 index = first;
        if (index <= last)
          do
          {
            Int32 understood = (this.FViewerList[index] as THelpViewerNode).Viewer.UnderstandsKeyword(HelpKeyword);
            // Only a positive result counts as a match; matchIndex ends at the last matching
            // viewer, so with viewers 0 and 2 matching, matchCount is 2 and matchIndex is 2.
            if (understood > 0)
            {
              matchIndex = index;
              ++matchCount;
            }
            ++index;
          }
          while (index <= last);
        // An empty viewer list skips this whole block, so no exception is raised and nothing is
        // shown when no viewers are registered.
        if (matchCount == 0)
          throw EHelpSystemException.CreateFmt(EHelpSystemException.ly.atg, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:hNothingFound"), new Object[1] {(Object) HelpKeyword});
        if (matchCount == 1)
          (this.FViewerList[matchIndex] as THelpViewerNode).Viewer.ShowHelp(HelpKeyword);
        if (matchCount > 1)
        {
          // Each entry stores the keyword string together with the node that supplied it, so a
          // choice made later still reaches the viewer that offered it.
          TStringList choices = new TStringList();
          Int32 firstViewer = 0;
          Int32 lastViewer = this.FViewerList.Count - 1;
          Int32 viewerIndex = firstViewer;
          if (viewerIndex <= lastViewer)
            do
            {
              THelpViewerNode node = this.FViewerList[viewerIndex] as THelpViewerNode;
              // UnderstandsKeyword is asked a second time here, so the viewers used for the choice
              // list are those that match on this pass.
              Int32 understood = node.Viewer.UnderstandsKeyword(HelpKeyword);
              if (understood > 0)
              {
                TStringList helpStrings = node.Viewer.GetHelpStrings(HelpKeyword);
                Int32 firstString = 0;
                Int32 lastString = helpStrings.Count - 1;
                Int32 stringIndex = firstString;
                if (stringIndex <= lastString)
                  do
                  {
                    choices.AddObject(helpStrings.get_Strings(stringIndex), (Object) node);
                    ++stringIndex;
                  }
                  while (stringIndex <= lastString);
                // The strings returned by GetHelpStrings are copied into choices and then freed
                // here, so each viewer must return a fresh list.
                helpStrings.Free();
              }
              ++viewerIndex;
            }
            while (viewerIndex <= lastViewer);
          if (this.FHelpSelector != null)
          {
            choices.Sort();
            Int32 selected = this.FHelpSelector.SelectKeyword(choices);
            // A negative selection shows nothing and raises nothing.
            if (selected >= 0)
            {
              Object selectedNode = choices.get_Objects(selected);
              String selectedKeyword = choices.get_Strings(selected);
              (selectedNode as THelpViewerNode).Viewer.ShowHelp(selectedKeyword);
            }
          }
          else
          {
            // Without a selector the list is not sorted, so entry 0 is the first help string of
            // the earliest registered matching viewer.
            Object selectedNode = choices.get_Objects(0);
            String selectedKeyword = choices.get_Strings(0);
            (selectedNode as THelpViewerNode).Viewer.ShowHelp(selectedKeyword);
          }
          choices.Free();
        }
      }
    }

    /// <summary>
    /// Searches only extended viewers for one that understands the context ID; the file name is
    /// passed to each viewer as received.
    /// </summary>
    public void ShowContextHelp([In] Int32 ContextID, [In] String HelpFileName)
    {
      Int32 matchIndex = 0;
      Int32 matchCount = 0;
      if (Elrevia.Delphi.Units.System.WStrCmp(HelpFileName, "") != 0)
        this.HelpFile = HelpFileName;
      // Raised before any search, so a manager with only plain viewers can never show context
      // help.
      if (this.FExtendedViewerList.Count == 0)
        throw new EHelpSystemException(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:hNoContext"));
      Int32 first = 0;
      Int32 last = this.FExtendedViewerList.Count - 1;
      Int32 index = first;
      if (index <= last)
        do
        {
          ICustomHelpViewer viewer = (this.FExtendedViewerList[index] as THelpViewerNode).Viewer;
          if ((viewer as IExtendedHelpViewer).UnderstandsContext(ContextID, HelpFileName))
          {
            matchIndex = index;
            ++matchCount;
          }
          ++index;
        }
        while (index <= last);
      if (matchCount == 0)
        throw new EHelpSystemException(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:hNoContextFound"));
      // One match displays in the matching viewer. Every fallback below displays in the first
      // extended viewer in registration order.
      if (matchCount == 1)
        ((this.FExtendedViewerList[matchIndex] as THelpViewerNode).Viewer as IExtendedHelpViewer).DisplayHelpByContext(ContextID, HelpFileName);
      else if (this.FHelpSelector != null)
      {
        // Choosing between contexts needs IHelpSelector2; a selector that lacks it falls back to
        // the first extended viewer without being asked.
        IHelpSelector2 selector = (this.FHelpSelector as IHelpSelector2);
        if (selector != null)
        {
          TStringList names = new TStringList();
          try
          {
            Int32 firstViewer = 0;
            Int32 lastViewer = this.FExtendedViewerList.Count - 1;
            Int32 viewerIndex = firstViewer;
            if (viewerIndex <= lastViewer)
              do
              {
                THelpViewerNode node = this.FExtendedViewerList[viewerIndex] as THelpViewerNode;
                ICustomHelpViewer viewer = node.Viewer;
                if ((viewer as IExtendedHelpViewer).UnderstandsContext(ContextID, HelpFileName))
                  names.AddObject(node.Viewer.GetViewerName(), (Object) node);
                ++viewerIndex;
              }
              while (viewerIndex <= lastViewer);
            // The names are passed in registration order and not sorted, so the returned index
            // matches the order in which the extended viewers were scanned.
            Int32 selected = selector.SelectContext(names);
            if (selected >= 0)
            {
              Object selectedNode = names.get_Objects(selected);
              ICustomHelpViewer selectedViewer = (selectedNode as THelpViewerNode).Viewer;
              (selectedViewer as IExtendedHelpViewer).DisplayHelpByContext(ContextID, HelpFileName);
            }
            else
              THelpManager.ShowContextInFirstViewer(this, ContextID, HelpFileName);
          }
          finally
          {
            names.Free();
          }
        }
        else
          THelpManager.ShowContextInFirstViewer(this, ContextID, HelpFileName);
      }
      else
        THelpManager.ShowContextInFirstViewer(this, ContextID, HelpFileName);
    }

    /// <summary>
    /// Same entry point as the table-of-contents command in Hook.
    /// </summary>
    public void ShowTableOfContents()
    {
      this.DoTableOfContents();
    }

    /// <summary>
    /// Hands the topic to the first extended viewer that understands it and stops there; if none
    /// does, the call returns without showing anything or raising an exception.
    /// </summary>
    public void ShowTopicHelp([In] String Topic, [In] String HelpFileName)
    {
      if (Elrevia.Delphi.Units.System.WStrCmp(HelpFileName, "") != 0)
        this.HelpFile = HelpFileName;
      // An exception is raised only when no extended viewer exists at all, not when none
      // understands the topic.
      if (this.FExtendedViewerList.Count == 0)
        throw new EHelpSystemException(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:hNoTopics"));
      Int32 first = 0;
      Int32 last = this.FExtendedViewerList.Count - 1;
      Int32 index = first;
      if (index <= last)
        do
        {
          ICustomHelpViewer viewer = (this.FExtendedViewerList[index] as THelpViewerNode).Viewer;
          if ((viewer as IExtendedHelpViewer).UnderstandsTopic(Topic))
          {
            (viewer as IExtendedHelpViewer).DisplayTopic(Topic);
            break;
          }
          else
            ++index;
        }
        while (index <= last);
    }

    /// <summary>
    /// Replaces any earlier selector; passing null restores the fallback behaviour of every
    /// multi-match path.
    /// </summary>
    public void AssignHelpSelector(IHelpSelector Selector)
    {
      if (this.FHelpSelector != null)
        this.FHelpSelector = (IHelpSelector) null;
      this.FHelpSelector = Selector;
    }

    /// <summary>
    /// Translates a WinHelp-style command number into a manager action and returns true whatever
    /// that action did.
    /// </summary>
    public Boolean Hook(Int32 Handle, String HelpFile, UInt16 Command, Int32 Data)
    {
      if (Elrevia.Delphi.Units.System.WStrCmp(HelpFile, "") != 0)
        this.FHelpFile = HelpFile;
      switch (Command)
      {
        // Commands 1 and 8 both treat Data as the context ID for ShowContextHelp, which raises
        // when no extended viewer matches, so this method can raise instead of returning.
        case 1:
          this.ShowContextHelp(Data, HelpFile);
          break;
        case 2:
          this.DoSoftShutDown();
          break;
        case 3:
          this.DoTableOfContents();
          break;
        case 8:
          this.ShowContextHelp(Data, HelpFile);
          break;
        default:
          // Any other command goes to the special WinHelp viewers; its Boolean result is
          // discarded.
          this.CallSpecialWinHelp(Handle, HelpFile, Command, Data);
          break;
      }
      Boolean result = true;
      return result;
    }

    /// <summary>
    /// Returns FHandle as set through the Handle property; Hook and CallSpecialWinHelp never change
    /// it.
    /// </summary>
    public Int32 GetHandle()
    {
      Int32 result = this.Handle;
      return result;
    }

    public String GetHelpFile()
    {
      String result = this.HelpFile;
      return result;
    }

    /// <summary>
    /// Removes every node whose ID matches from all three lists; each list is walked from the end
    /// so that deleting an entry does not shift the ones still to be checked.
    /// </summary>
    public void Release([In] Int32 ViewerID)
    {
      Int32 viewerIndex = this.FViewerList.Count - 1;
      if (viewerIndex >= 0)
      {
        // Only reached when the list is non-empty; it counts down to -1, so index 0 is checked
        // too.
        do
        {
          if ((this.FViewerList[viewerIndex] as THelpViewerNode).ViewerID == ViewerID)
            this.FViewerList.Delete(viewerIndex);
          --viewerIndex;
        }
        while (viewerIndex != -1);
      }
      Int32 extendedIndex = this.FExtendedViewerList.Count - 1;
      if (extendedIndex >= 0)
      {
        do
        {
          if ((this.FExtendedViewerList[extendedIndex] as THelpViewerNode).ViewerID == ViewerID)
            this.FExtendedViewerList.Delete(extendedIndex);
          --extendedIndex;
        }
        while (extendedIndex != -1);
      }
      Int32 specialIndex = this.FSpecialWinHelpViewerList.Count - 1;
      // No special viewers means nothing left to remove.
      if (specialIndex < 0)
        return;
      do
      {
        if ((this.FSpecialWinHelpViewerList[specialIndex] as THelpViewerNode).ViewerID == ViewerID)
          this.FSpecialWinHelpViewerList.Delete(specialIndex);
        --specialIndex;
      }
      while (specialIndex != -1);
    }

    [Browsable(false)]
    public Int32 Handle
    {
      get
      {
        Int32 result = this.FHandle;
        return result;
      }
      set
      {
        this.FHandle = value;
      }
    }

    [Browsable(false)]
    public String HelpFile
    {
      get
      {
        String result = this.FHelpFile;
        return result;
      }
      set
      {
        this.FHelpFile = value;
      }
    }

    /// <summary>
    /// Viewers are shut down while the lists still exist, since a ShutDown may call back into
    /// Release; only then are the lists freed.
    /// </summary>
    public virtual void Dispose()
    {
      if (this.Disposed_)
        return;
      this.UnloadAllViewers();
      if (this.FHelpSelector != null)
        this.FHelpSelector = (IHelpSelector) null;
      this.FSpecialWinHelpViewerList.Free();
      this.FExtendedViewerList.Free();
      this.FViewerList.Free();
      this.Disposed_ = true;
    }

    /// <summary>
    /// Delegates to the shared object helper, which is expected to end up in Dispose for this
    /// class.
    /// </summary>
    public void Free()
    {
      Elrevia.Delphi.TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      ClassReference result = Elrevia.Delphi.TObjectHelper.ClassType(this);
      return result;
    }

    /// <summary>
    /// Class-level reflection helpers take the metaclass as Self and delegate to TObjectHelper.
    /// </summary>
    [TMethod(4u)]
    public static String ClassName(THelpManager.HelpManagerMetaclass Self)
    {
      String result = Elrevia.Delphi.TObjectHelper.ClassName(Self);
      return result;
    }

    [TMethod(4u)]
    public static Boolean ClassNameIs(THelpManager.HelpManagerMetaclass Self, [In] String Name)
    {
      Boolean result = Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
      return result;
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(THelpManager.HelpManagerMetaclass Self)
    {
      ClassReference result = Elrevia.Delphi.TObjectHelper.ClassParent(Self);
      return result;
    }

    [TMethod(4u)]
    public static System.Type ClassInfo(THelpManager.HelpManagerMetaclass Self)
    {
      System.Type result = Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
      return result;
    }

    [TMethod(4u)]
    public static Boolean InheritsFrom(THelpManager.HelpManagerMetaclass Self, ClassReference AClass)
    {
      Boolean result = Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
      return result;
    }

    [TMethod(4u)]
    public static MemberInfo MethodAddress(THelpManager.HelpManagerMetaclass Self, [In] String AName)
    {
      MemberInfo result = Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
      return result;
    }

    [TMethod(4u)]
    public static String MethodName(THelpManager.HelpManagerMetaclass Self, MemberInfo ACode)
    {
      String result = Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
      return result;
    }

    public Object FieldAddress([In] String AName)
    {
      Object result = Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
      return result;
    }

    public void Dispatch(ref Object Message)
    {
      Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Ensures the unit's class constructor has run before this class is used.
    /// </summary>
    static THelpManager()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Elrevia.Vcl.Units.HelpIntfs).TypeHandle);
    }

    /// <summary>
    /// Shows context help in the first extended viewer whether or not it understood the context;
    /// callers ensure the extended list is not empty.
    /// </summary>
    private static void ShowContextInFirstViewer([In] THelpManager Self, [In] Int32 ContextId, [In] String HelpFileName)
    {
      ICustomHelpViewer viewer = (Self.FExtendedViewerList[0] as THelpViewerNode).Viewer;
      (viewer as IExtendedHelpViewer).DisplayHelpByContext(ContextId, HelpFileName);
    }

    /// <summary>
    /// Class reference for THelpManager, letting code create managers through a metaclass object
    /// instead of a constructor call.
    /// </summary>
    [ComVisible(false)]
    [CLSCompliant(false)]
    protected internal class HelpManagerMetaclass : ClassReference
    {
      public static HelpManagerMetaclass Instance;

      public HelpManagerMetaclass()
      {
        this.FInstanceTypeHandle = typeof (THelpManager).TypeHandle;
      }

      /// <summary>
      /// Builds the single shared Instance, then runs THelpManager's static constructor, which in
      /// turn initializes the unit.
      /// </summary>
      static HelpManagerMetaclass()
      {
        THelpManager.HelpManagerMetaclass.Instance = new THelpManager.HelpManagerMetaclass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (THelpManager).TypeHandle);
      }

      /// <summary>
      /// Returns a new manager with empty lists and IDs starting at 1, typed as Object.
      /// </summary>
      public virtual Object CreateManager()
      {
        Object result = (object) new THelpManager();
        return result;
      }
    }
  }

  /// <summary>
  /// List entry pairing a viewer with its registration ID; the viewer is fixed at construction
  /// while the ID is assigned afterwards by RegisterViewer.
  /// </summary>
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.HelpIntfs")]
  internal class THelpViewerNode
  {
    internal ICustomHelpViewer FViewer;
    internal Int32 FViewerID;

    /// <summary>
    /// ViewerID stays 0 until RegisterViewer sets it, and 0 is never given out as a real ID.
    /// </summary>
    public THelpViewerNode([In] ICustomHelpViewer Viewer)
    {
      this.FViewer = Viewer;
    }

    [Browsable(false)]
    public ICustomHelpViewer Viewer
    {
      get
      {
        ICustomHelpViewer result = this.FViewer;
        return result;
      }
    }

    /// <summary>
    /// Release compares this value to find every node belonging to one viewer.
    /// </summary>
    [Browsable(false)]
    public Int32 ViewerID
    {
      get
      {
        Int32 result = this.FViewerID;
        return result;
      }
      set
      {
        this.FViewerID = value;
      }
    }

    public void Free()
    {
      Elrevia.Delphi.TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      ClassReference result = Elrevia.Delphi.TObjectHelper.ClassType(this);
      return result;
    }

    [TMethod(4u)]
    public static String ClassName(THelpViewerNode.HelpViewerNodeMetaclass Self)
    {
      String result = Elrevia.Delphi.TObjectHelper.ClassName(Self);
      return result;
    }

    [TMethod(4u)]
    public static Boolean ClassNameIs(THelpViewerNode.HelpViewerNodeMetaclass Self, [In] String Name)
    {
      Boolean result = Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
      return result;
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(THelpViewerNode.HelpViewerNodeMetaclass Self)
    {
      ClassReference result = Elrevia.Delphi.TObjectHelper.ClassParent(Self);
      return result;
    }

    [TMethod(4u)]
    public static System.Type ClassInfo(THelpViewerNode.HelpViewerNodeMetaclass Self)
    {
      System.Type result = Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
      return result;
    }

    [TMethod(4u)]
    public static Boolean InheritsFrom(THelpViewerNode.HelpViewerNodeMetaclass Self, ClassReference AClass)
    {
      Boolean result = Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
      return result;
    }

    [TMethod(4u)]
    public static MemberInfo MethodAddress(THelpViewerNode.HelpViewerNodeMetaclass Self, [In] String AName)
    {
      MemberInfo result = Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
      return result;
    }

    [TMethod(4u)]
    public static String MethodName(THelpViewerNode.HelpViewerNodeMetaclass Self, MemberInfo ACode)
    {
      String result = Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
      return result;
    }

    public Object FieldAddress([In] String AName)
    {
      Object result = Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
      return result;
    }

    public void Dispatch(ref Object Message)
    {
      Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }

    static THelpViewerNode()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Elrevia.Vcl.Units.HelpIntfs).TypeHandle);
    }

    /// <summary>
    /// Class reference for THelpViewerNode; its static constructor builds the shared Instance and
    /// initializes the node class.
    /// </summary>
    [CLSCompliant(false)]
    [ComVisible(false)]
    protected internal class HelpViewerNodeMetaclass : ClassReference
    {
      public static HelpViewerNodeMetaclass Instance;

      public HelpViewerNodeMetaclass()
      {
        this.FInstanceTypeHandle = typeof (THelpViewerNode).TypeHandle;
      }

      static HelpViewerNodeMetaclass()
      {
        THelpViewerNode.HelpViewerNodeMetaclass.Instance = new THelpViewerNode.HelpViewerNodeMetaclass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (THelpViewerNode).TypeHandle);
      }

      /// <summary>
      /// Returns a node for the viewer with ViewerID still 0, typed as Object.
      /// </summary>
      public virtual Object CreateNode([In] ICustomHelpViewer Viewer)
      {
        Object result = (object) new THelpViewerNode(Viewer);
        return result;
      }
    }
  }
}
