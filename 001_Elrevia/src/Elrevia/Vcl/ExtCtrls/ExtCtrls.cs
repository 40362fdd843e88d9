/*
 * A page-switching container control keeps an ordered list of page controls and shows one of them
 * at a time, filling its client area, while the others stay hidden. Callers reach the pages in two
 * ways: by index through PageIndex, or by caption through the Pages string list. That list is a
 * TPageAccess adapter whose strings are the page captions and whose objects are the pages
 * themselves. Adding, deleting or reordering strings creates, frees or swaps pages in the shared
 * TList, and inserts and deletes route back into SetPageIndex to pick the visible page. When
 * streamed, pages are written and read as owned children, and the chosen index is checked only
 * after loading ends.
 */
using System;
using System.Runtime.CompilerServices;
using System.Drawing;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Consts;
namespace Elrevia.Vcl.ExtCtrls
{
  #region Windows-like notebook pages
  /// <summary>
  /// The notebook owns the page list and the string adapter, holds the current index, and raises a
  /// single page-changed callback after each real switch.
  /// </summary>
  public class TNotebook : TCustomControl
  {
    /// <summary>
    /// Ordered pages, shared by reference with the TPageAccess in FAccess, so both always see the
    /// same entries in the same order.
    /// </summary>
    internal TList FPageList;
    /// <summary>
    /// String view over FPageList; reads and edits through it act on the pages directly rather than
    /// on a separate copy of captions.
    /// </summary>
    internal TStrings FAccess;
    /// <summary>
    /// Index of the visible page, or -1 when none is selected; outside loading it only takes values
    /// that were in range when set.
    /// </summary>
    internal int FPageIndex;
    /// <summary>
    /// Single handler invoked after a switch; the OnPageChanged event stores one delegate here, not
    /// a chain.
    /// </summary>
    internal TNotifyEvent FOnPageChanged;

    /// <summary>
    /// Hands Value to the adapter's Assign, so the page set ends up following whatever string edits
    /// Assign performs, each of which TPageAccess turns into page creation or freeing.
    /// </summary>
    internal void SetPages(TStrings Value)
    {
      FAccess.Assign(Value);
    }

    /// <summary>
    /// Looks up the first page with that caption and switches to it; an unknown caption yields -1
    /// from IndexOf, which SetPageIndex ignores.
    /// </summary>
    internal void SetActivePage(string Value)
    {
      SetPageIndex(FAccess.IndexOf(Value));
    }

    /// <summary>
    /// Returns the caption of the current page through the adapter's Get.
    /// </summary>
    internal string GetActivePage()
    {
      return FAccess.get_Strings(FPageIndex);
    }

    /// <summary>
    /// Central switching routine. While loading, the raw value is stored without checks because the
    /// pages may not exist yet, and ReadState validates it afterwards. Otherwise a value equal to
    /// the current index or outside 0..Count-1 is ignored silently. Example: with three pages and
    /// index 0, setting 2 shows and aligns page 2, hides page 0, stores 2 and fires the event;
    /// setting 3 or -1 does nothing.
    /// </summary>
    internal void SetPageIndex(int Value)
    {
      if ((System.Int32)((Elrevia.Vcl.TComponentHelper.get_ComponentState(this)) & (TComponentState.csLoading)) != 0)
        FPageIndex = Value;
      else
      if ((Value != FPageIndex) && (Value >= 0) && (Value < FPageList.Count))
      {
        // If the form's focused control lies inside the notebook, such as one on the page about to
        // be hidden, focus is first moved onto the notebook itself so it does not stay on a hidden
        // control.
        TCustomForm Form = Forms.Unit.GetParentForm(this);
        if ((object)Form != null)
        {
          if (ContainsControl(Form.ActiveControl))
            Form.ActiveControl = this;
        }
        // The new page is brought forward, shown and made to fill the client area before the old
        // one is hidden, so no step in between leaves the notebook with neither page visible.
        TPage Page = (TPage)FPageList[Value];
        Page.BringToFront();
        Page.Visible = true;
        Page.Align = TAlign.alClient;
        // The old index may be -1, so it is range-checked before its page is hidden.
        if ((FPageIndex >= 0) && (FPageIndex < FPageList.Count))
          ((TPage)FPageList[FPageIndex]).Visible = false;
        FPageIndex = Value;
        // If focus was parked on the notebook above, or was already there, SelectFirst hands it on
        // to a control now that the new page is visible.
        if ((object)Form != null)
        {
          if (System.Object.Equals(Form.ActiveControl, this))
            SelectFirst();
        }
        // Fired only on a real change and after FPageIndex holds the new value, so a handler
        // reading PageIndex sees the new page.
        if ((object)FOnPageChanged != null)
          FOnPageChanged(this);
      }
    }

    /// <summary>
    /// Adjusts window creation: ORs one fixed bit into the window style (33554432 is 2 to the 25th,
    /// a single bit) and ANDs the window class style with 4294967292, which is 0xFFFFFFFC and so
    /// keeps every bit except the lowest two.
    /// </summary>
    protected internal override void CreateParams(ref TCreateParams Params)
    {
      base.CreateParams(ref Params);
      Params.Style = Params.Style | (Convert.ToUInt32(33554432));
      Params.WindowClass.style = Params.WindowClass.style & ((UInt32)4294967292);
    }

    /// <summary>
    /// Makes the notebook, not the form, the owner for children created while streaming, matching
    /// the owner that Insert gives new pages.
    /// </summary>
    protected internal override System.ComponentModel.Component GetChildOwner()
    {
      return this;
    }

    /// <summary>
    /// Before reading, Clear frees every existing page, including the default one the constructor
    /// added, so streamed pages replace it rather than join it. After reading, the index stored raw
    /// during loading is checked: a valid one gets its page shown and aligned as in SetPageIndex,
    /// anything else becomes -1. No page is hidden here and no event fires.
    /// </summary>
    protected internal override void ReadState(TReader Reader)
    {
      Pages.Clear();
      base.ReadState(Reader);
      if ((FPageIndex != (System.Int32)(-1)) && (FPageIndex >= 0) && (FPageIndex < FPageList.Count))
      {
        TPage Page = (TPage)FPageList[FPageIndex];
        Page.BringToFront();
        Page.Visible = true;
        Page.Align = TAlign.alClient;
      }
      else
        FPageIndex = -1;
    }

    /// <summary>
    /// Called when a child asks to be made visible: if it is one of the pages the notebook switches
    /// to it and returns; any other control goes to the base behaviour. Only direct page entries
    /// match, compared through Equals.
    /// </summary>
    protected internal override void ShowControl(TControl AControl)
    {
      for (int I = 0; I <= ((System.Int32)(FPageList.Count - 1)); I++)
      {
        if (System.Object.Equals(FPageList[I], AControl))
        {
          SetPageIndex(I);
          return ;
        }
      }
      base.ShowControl(AControl);
    }

    /// <summary>
    /// Order matters: the list must exist before the adapter that wraps it, and FPageIndex is -1
    /// before the first page is added so the first selection counts as a real change.
    /// </summary>
    public TNotebook(System.ComponentModel.Component AOwner) : base(AOwner)
    {
      Width = 150;
      Height = 150;
      FPageList = new TList();
      FAccess = new TPageAccess(FPageList, this);
      FPageIndex = -1;
      // Every new notebook starts with one page, captioned from a resource string.
      FAccess.Add(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SDefault"));
      // Requests page 0; if adding the default page already made it current, this does nothing
      // because SetPageIndex ignores an unchanged value.
      PageIndex = 0;
      // Clears the lowest bit of the component style flags and leaves the other bits as they were.
      Elrevia.Vcl.TComponentHelper.set_FComponentStyle(this, (TComponentStyle)(byte)((byte)Elrevia.Vcl.TComponentHelper.get_ComponentStyle(this) & ~1));
      ControlStyle = ControlStyle | TControlStyle.csParentBackground;
      {
       // TPage is registered once through a flag shared by all notebooks, so later instances skip
       // the call; registration lets streaming find the TPage class by name when reading pages
       // back.
       if (!Elrevia.Vcl.ExtCtrls.Unit.Registered)
        {
         Elrevia.Vcl.Classes.Unit.RegisterClasses(typeof(TPage));
         Elrevia.Vcl.ExtCtrls.Unit.Registered = true;
        }
      }
    }

    /// <summary>
    /// Guarded by Disposed_, so a second call does nothing. FreeAndNil takes its argument by
    /// reference as object, so each field passes through a local and is cast back afterwards; the
    /// adapter is released before the list it refers to.
    /// </summary>
    public override void Dispose()
    {
      if (!Disposed_)
      {
        object TempAccess = FAccess;
        Elrevia.Vcl.SysUtils.Unit.FreeAndNil(ref TempAccess);
        FAccess = TempAccess as TStrings;
        object TempPageList = FPageList;
        Elrevia.Vcl.SysUtils.Unit.FreeAndNil(ref TempPageList);
        FPageList = TempPageList as TList;
        base.Dispose();
        Disposed_ = true;
      }
    }
    /// <summary>
    /// Hands each page, in list order, to the streaming callback, so saved forms record pages as
    /// the notebook's children; Root is not used.
    /// </summary>
    protected internal override void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
    {
      for (int I = 0; I <= ((System.Int32)(FPageList.Count - 1)); I++)
      {
        Proc(FPageList[I] as TControl);
      }
    }

    #region Property ActivePage
      /// <summary>
      /// Caption of the current page; setting it switches by caption. It is not streamed, so
      /// persistence of the selection relies on PageIndex instead.
      /// </summary>
      public string ActivePage
      {
          get { return GetActivePage(); }
          set { SetActivePage(value); }
      } /* Property */
      
      /// <summary>
      /// Returning false keeps ActivePage out of the stream.
      /// </summary>
      public bool stored_ActivePage()
      {
        return false;
      }
    #endregion Property ActivePage
    #region Property Align
      /// <summary>
      /// Align and the plain properties that follow are redeclared with new only to carry designer
      /// attributes or a stored_ check; each getter and setter forwards straight to the base member
      /// with no extra logic.
      /// </summary>
      [System.ComponentModel.DefaultValue((short)(TAlign.alNone))]
      [System.ComponentModel.Browsable(true)]
      public new TAlign Align
      {
          get { return base.Align; }
          set { base.Align = value; }
      } /* Property */

    #endregion Property Align
    #region Property Anchors
      /// <summary>
      /// The stored_ methods here and below defer to the base class's decision on whether the
      /// property is written when streaming.
      /// </summary>
      public new bool stored_Anchors()
      {
        return base.stored_Anchors();
      }

      public new TAnchors Anchors
      {
          get { return base.Anchors; }
          set { base.Anchors = value; }
      } /* Property */
      
    #endregion Property Anchors
    #region Property Color
      public new bool stored_Color()
      {
        return base.stored_Color();
      }

      public new Elrevia.Vcl.TColor Color
      {
          get { return base.Color; }
          set { base.Color = value; }
      } /* Property */
      
    #endregion Property Color
    #region Property Ctl3D
      public new bool stored_Ctl3D()
      {
        return base.stored_Ctl3D();
      }

      public new bool Ctl3D
      {
          get { return base.Ctl3D; }
          set { base.Ctl3D = value; }
      } /* Property */
      
    #endregion Property Ctl3D
    #region Property DragCursor
      [System.ComponentModel.DefaultValue((short)(-12))]
      [System.ComponentModel.Browsable(true)]
      public new Elrevia.Vcl.TCursor DragCursor
      {
          get { return base.DragCursor; }
          set { base.DragCursor = value; }
      } /* Property */

    #endregion Property DragCursor
    #region Property DragKind
      [System.ComponentModel.DefaultValue((short)(TDragKind.dkDrag))]
      [System.ComponentModel.Browsable(true)]
      public new TDragKind DragKind
      {
          get { return base.DragKind; }
          set { base.DragKind = value; }
      } /* Property */

    #endregion Property DragKind
    #region Property DragMode
      [System.ComponentModel.DefaultValue((short)(TDragMode.dmManual))]
      [System.ComponentModel.Browsable(true)]
      public new TDragMode DragMode
      {
          get { return base.DragMode; }
          set { base.DragMode = value; }
      } /* Property */

    #endregion Property DragMode
    #region Property Font
      public new bool stored_Font()
      {
        return base.stored_Font();
      }

      public new Elrevia.Vcl.TFont Font
      {
          get { return base.Font; }
          set { base.Font = value; }
      } /* Property */
      
    #endregion Property Font
    #region Property Enabled
      public new bool stored_Enabled()
      {
        return base.stored_Enabled();
      }

      public new bool Enabled
      {
          get { return base.Enabled; }
          set { base.Enabled = value; }
      } /* Property */
      
    #endregion Property Enabled
    #region Property Constraints
      [System.ComponentModel.Browsable(true)]
      public new Elrevia.Vcl.TSizeConstraints Constraints
      {
          get { return base.Constraints; }
          set { base.Constraints = value; }
      } /* Property */

    #endregion Property Constraints
    #region Property PageIndex
      /// <summary>
      /// Reading returns the field directly; writing goes through SetPageIndex with all its
      /// loading, range and event rules. The default of 0 matches the page the constructor selects.
      /// </summary>
      [System.ComponentModel.Browsable(true)]
      [System.ComponentModel.DefaultValue((int)(0))]
      public int PageIndex
      {
          get { return FPageIndex; }
          set { SetPageIndex(value); }
      } /* Property */

    #endregion Property PageIndex
    #region Property Pages
      /// <summary>
      /// Pages are not streamed as strings; GetChildren already writes them as child controls.
      /// </summary>
      public bool stored_Pages()
      {
        return false;
      }

      /// <summary>
      /// Live adapter, not a copy: edits through it create, free or reorder pages. Assigning a list
      /// goes through SetPages and Assign.
      /// </summary>
      public TStrings Pages
      {
          get { return FAccess; }
          set { SetPages(value); }
      } /* Property */
      
    #endregion Property Pages
    #region Property ParentColor
      [System.ComponentModel.Browsable(true)]
      [System.ComponentModel.DefaultValue((short)(-1))]
      public new bool ParentColor
      {
          get { return base.ParentColor; }
          set { base.ParentColor = value; }
      } /* Property */

    #endregion Property ParentColor
    #region Property ParentCtl3D
      [System.ComponentModel.DefaultValue((short)(-1))]
      [System.ComponentModel.Browsable(true)]
      public new bool ParentCtl3D
      {
          get { return base.ParentCtl3D; }
          set { base.ParentCtl3D = value; }
      } /* Property */

    #endregion Property ParentCtl3D
    #region Property ParentFont
      [System.ComponentModel.DefaultValue((short)(-1))]
      [System.ComponentModel.Browsable(true)]
      public new bool ParentFont
      {
          get { return base.ParentFont; }
          set { base.ParentFont = value; }
      } /* Property */

    #endregion Property ParentFont
    #region Property ParentShowHint
      [System.ComponentModel.DefaultValue((short)(-1))]
      [System.ComponentModel.Browsable(true)]
      public new bool ParentShowHint
      {
          get { return base.ParentShowHint; }
          set { base.ParentShowHint = value; }
      } /* Property */

    #endregion Property ParentShowHint
    #region Property PopupMenu
      [System.ComponentModel.Browsable(true)]
      public new Elrevia.Vcl.Menus.TPopupMenu PopupMenu
      {
          get { return base.PopupMenu; }
          set { base.PopupMenu = value; }
      } /* Property */

    #endregion Property PopupMenu
    #region Property ShowHint
      public new bool stored_ShowHint()
      {
        return base.stored_ShowHint();
      }

      public new bool ShowHint
      {
          get { return base.ShowHint; }
          set { base.ShowHint = value; }
      } /* Property */
      
    #endregion Property ShowHint
    #region Property TabOrder
      [System.ComponentModel.Browsable(true)]
      [System.ComponentModel.DefaultValue((short)(-1))]
      public new Elrevia.Vcl.Controls.TTabOrder TabOrder
      {
          get { return base.TabOrder; }
          set { base.TabOrder = value; }
      } /* Property */

    #endregion Property TabOrder
    #region Property TabStop
      [System.ComponentModel.DefaultValue((short)(0))]
      [System.ComponentModel.Browsable(true)]
      public new bool TabStop
      {
          get { return base.TabStop; }
          set { base.TabStop = value; }
      } /* Property */

    #endregion Property TabStop
    #region Property Visible
      public new bool stored_Visible()
      {
        return base.stored_Visible();
      }

      public new bool Visible
      {
          get { return base.Visible; }
          set { base.Visible = value; }
      } /* Property */
      
    #endregion Property Visible
    #region Property OnClick
      /// <summary>
      /// The event accessors here and below carry Synchronized, so each call locks on the notebook
      /// instance while forwarding to the base accessor.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new TNotifyEvent get_OnClick()
      {
        return base.get_OnClick();
      }
      
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new void set_OnClick(TNotifyEvent Value)
      {
        base.set_OnClick(Value);
      }
      
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new bool stored_OnClick()
      {
        return base.stored_OnClick();
      }

      /// <summary>
      /// Handlers added or removed here are forwarded to the base event; nothing is stored in this
      /// class.
      /// </summary>
      public new event TNotifyEvent OnClick
      {
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          add { base.OnClick += value; }
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          remove { base.OnClick -= value; }
      } /* Event */
      
    #endregion Property OnClick
    #region Property OnContextPopup
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new TContextPopupEvent get_OnContextPopup()
      {
        return base.get_OnContextPopup();
      }
      
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new void set_OnContextPopup(TContextPopupEvent Value)
      {
        base.set_OnContextPopup(Value);
      }

      public new event TContextPopupEvent OnContextPopup
      {
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          add { base.OnContextPopup += value; }
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          remove { base.OnContextPopup -= value; }
      } /* Event */
      
    #endregion Property OnContextPopup
    #region Property OnDblClick
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new TNotifyEvent get_OnDblClick()
      {
        return base.get_OnDblClick();
      }
      
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new void set_OnDblClick(TNotifyEvent Value)
      {
        base.set_OnDblClick(Value);
      }

      public new event TNotifyEvent OnDblClick
      {
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          add { base.OnDblClick += value; }
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          remove { base.OnDblClick -= value; }
      } /* Event */
      
    #endregion Property OnDblClick
    #region Property OnDragDrop
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new TDragDropEvent get_OnDragDrop()
      {
        return base.get_OnDragDrop();
      }
      
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new void set_OnDragDrop(TDragDropEvent Value)
      {
        base.set_OnDragDrop(Value);
      }

      public new event TDragDropEvent OnDragDrop
      {
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          add { base.OnDragDrop += value; }
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          remove { base.OnDragDrop -= value; }
      } /* Event */
      
    #endregion Property OnDragDrop
    #region Property OnDragOver
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new TDragOverEvent get_OnDragOver()
      {
        return base.get_OnDragOver();
      }
      
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new void set_OnDragOver(TDragOverEvent Value)
      {
        base.set_OnDragOver(Value);
      }

      public new event TDragOverEvent OnDragOver
      {
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          add { base.OnDragOver += value; }
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          remove { base.OnDragOver -= value; }
      } /* Event */
      
    #endregion Property OnDragOver
    #region Property OnEndDock
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new TEndDragEvent get_OnEndDock()
      {
        return base.get_OnEndDock();
      }
      
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new void set_OnEndDock(TEndDragEvent Value)
      {
        base.set_OnEndDock(Value);
      }

      public new event TEndDragEvent OnEndDock
      {
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          add { base.OnEndDock += value; }
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          remove { base.OnEndDock -= value; }
      } /* Event */
      
    #endregion Property OnEndDock
    #region Property OnEndDrag
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new TEndDragEvent get_OnEndDrag()
      {
        return base.get_OnEndDrag();
      }
      
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new void set_OnEndDrag(TEndDragEvent Value)
      {
        base.set_OnEndDrag(Value);
      }

      public new event TEndDragEvent OnEndDrag
      {
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          add { base.OnEndDrag += value; }
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          remove { base.OnEndDrag -= value; }
      } /* Event */
      
    #endregion Property OnEndDrag
    #region Property OnEnter
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new TNotifyEvent get_OnEnter()
      {
        return base.get_OnEnter();
      }
      
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new void set_OnEnter(TNotifyEvent Value)
      {
        base.set_OnEnter(Value);
      }

      public new event TNotifyEvent OnEnter
      {
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          add { base.OnEnter += value; }
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          remove { base.OnEnter -= value; }
      } /* Event */
      
    #endregion Property OnEnter
    #region Property OnExit
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new TNotifyEvent get_OnExit()
      {
        return base.get_OnExit();
      }
      
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new void set_OnExit(TNotifyEvent Value)
      {
        base.set_OnExit(Value);
      }

      public new event TNotifyEvent OnExit
      {
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          add { base.OnExit += value; }
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          remove { base.OnExit -= value; }
      } /* Event */
      
    #endregion Property OnExit
    #region Property OnMouseDown
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new TMouseEvent get_OnMouseDown()
      {
        return base.get_OnMouseDown();
      }
      
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new void set_OnMouseDown(TMouseEvent Value)
      {
        base.set_OnMouseDown(Value);
      }

      public new event TMouseEvent OnMouseDown
      {
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          add { base.OnMouseDown += value; }
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          remove { base.OnMouseDown -= value; }
      } /* Event */
      
    #endregion Property OnMouseDown
    #region Property OnMouseMove
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new TMouseMoveEvent get_OnMouseMove()
      {
        return base.get_OnMouseMove();
      }
      
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new void set_OnMouseMove(TMouseMoveEvent Value)
      {
        base.set_OnMouseMove(Value);
      }

      public new event TMouseMoveEvent OnMouseMove
      {
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          add { base.OnMouseMove += value; }
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          remove { base.OnMouseMove -= value; }
      } /* Event */
      
    #endregion Property OnMouseMove
    #region Property OnMouseUp
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new TMouseEvent get_OnMouseUp()
      {
        return base.get_OnMouseUp();
      }
      
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new void set_OnMouseUp(TMouseEvent Value)
      {
        base.set_OnMouseUp(Value);
      }

      public new event TMouseEvent OnMouseUp
      {
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          add { base.OnMouseUp += value; }
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          remove { base.OnMouseUp -= value; }
      } /* Event */
      
    #endregion Property OnMouseUp
    #region Property OnPageChanged
      /// <summary>
      /// Unlike the forwarded events, OnPageChanged is backed by FOnPageChanged in this class and
      /// called from SetPageIndex.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public TNotifyEvent get_OnPageChanged()
      {
        return FOnPageChanged;
      }
      
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public void set_OnPageChanged(TNotifyEvent Value)
      {
        FOnPageChanged = Value;
      }

      /// <summary>
      /// add replaces any existing handler rather than combining, so only the last one added is
      /// called; remove clears the field only when the given delegate is the one stored, compared
      /// by reference. Example: adding A then B keeps only B; removing A afterwards leaves B in
      /// place.
      /// </summary>
      public event TNotifyEvent OnPageChanged
      {
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          add { set_OnPageChanged(value); }
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          remove { if ((object)get_OnPageChanged() == (object)value) set_OnPageChanged(null); }
      } /* Event */
      
    #endregion Property OnPageChanged
    #region Property OnStartDock
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new TStartDockEvent get_OnStartDock()
      {
        return base.get_OnStartDock();
      }
      
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new void set_OnStartDock(TStartDockEvent Value)
      {
        base.set_OnStartDock(Value);
      }

      public new event TStartDockEvent OnStartDock
      {
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          add { base.OnStartDock += value; }
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          remove { base.OnStartDock -= value; }
      } /* Event */
      
    #endregion Property OnStartDock
    #region Property OnStartDrag
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new TStartDragEvent get_OnStartDrag()
      {
        return base.get_OnStartDrag();
      }
      
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      public new void set_OnStartDrag(TStartDragEvent Value)
      {
        base.set_OnStartDrag(Value);
      }

      public new event TStartDragEvent OnStartDrag
      {
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          add { base.OnStartDrag += value; }
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          remove { base.OnStartDrag -= value; }
      } /* Event */
      
    #endregion Property OnStartDrag

    /// <summary>
    /// Runs the unit's class constructor first, so shared state such as the Registered flag is
    /// initialised before any notebook is built.
    /// </summary>
    static TNotebook()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
    }
  }

  #endregion Windows-like notebook pages

  /// <summary>
  /// TStrings adapter over the notebook's page list: each string is a page caption and each object
  /// is the page, so list edits become page creation, freeing and reordering.
  /// </summary>
  internal class TPageAccess : TStrings
  {
    /// <summary>
    /// Same TList instance as the notebook's FPageList, not a copy.
    /// </summary>
    internal TList PageList;
    /// <summary>
    /// Back-reference used to change PageIndex and reach the form's designer after edits.
    /// </summary>
    internal TNotebook Notebook;

    /// <summary>
    /// Count is the page count, so string indices and page indices always line up.
    /// </summary>
    protected internal override int GetCount()
    {
      return PageList.Count;
    }
    
    /// <summary>
    /// Casts each entry to TPage and reads its Caption; index checking is left to the TList
    /// indexer.
    /// </summary>
    protected internal override string Get(int Index)
    {
      return ((TPage)PageList[Index]).Caption;
    }
    
    /// <summary>
    /// Writing a string renames that page in place; no page is created or freed.
    /// </summary>
    protected internal override void Put(int Index, string S)
    {
      ((TPage)PageList[Index]).Caption = S;
    }
    
    /// <summary>
    /// The associated object is the page control itself.
    /// </summary>
    protected internal override object GetObject(int Index)
    {
      return PageList[Index];
    }
    
    /// <summary>
    /// Empty override: begin and end update calls have no batching effect on pages.
    /// </summary>
    protected internal override void SetUpdateState(bool Updating)
    {
    }
    
    /// <summary>
    /// Stores references only; the notebook frees this adapter before the list it shares.
    /// </summary>
    public TPageAccess(TList APageList, TNotebook ANotebook)
    {
      PageList = APageList;
      Notebook = ANotebook;
    }

    /// <summary>
    /// Frees every page, then empties the list, so no freed page stays reachable through it.
    /// ReadState relies on this to drop existing pages before loading.
    /// </summary>
    public override void Clear()
    {
      for (int I = 0; I <= (PageList.Count - 1); I++)
      {
        ((TPage)PageList[I]).Free();
      }
      PageList.Clear();
    }

    /// <summary>
    /// Frees the page, removes its entry, then requests page 0. Example: three pages with 2
    /// current; deleting 2 leaves two pages, SetPageIndex(0) sees 0 differs from 2 and shows page
    /// 0, and skips hiding because 2 is no longer below Count. If the list is now empty, 0 is out
    /// of range and the request does nothing.
    /// </summary>
    public override void Delete(int Index)
    {
      ((TPage)PageList[Index]).Free();
      PageList.Delete(Index);
      Notebook.PageIndex = 0;
      // In design mode the form's designer, if there is one, is told the form changed.
      if ((System.Int32)((Elrevia.Vcl.TComponentHelper.get_ComponentState(Notebook)) & (TComponentState.csDesigning)) != 0)
      {
        TCustomForm Form = Elrevia.Vcl.Forms.Unit.GetParentForm(Notebook);
        if ((object)Form != null)
        {
          if (Form.Designer != null)
            Form.Designer.Modified();
        }
      }
    }

    /// <summary>
    /// Creates a page owned by and parented to the notebook, captions it, inserts it at Index and
    /// then requests that index as current; SetPageIndex ignores the request when Index already
    /// equals the current index.
    /// </summary>
    public override void Insert(int Index, string S)
    {
      TPage AObject = new TPage(Notebook);
      AObject.Parent = Notebook;
      AObject.Caption = S;
      PageList.Insert(Index, AObject);
      Notebook.PageIndex = Index;
      // Same designer notification as in Delete.
      if ((System.Int32)((Elrevia.Vcl.TComponentHelper.get_ComponentState(Notebook)) & (TComponentState.csDesigning)) != 0)
      {
        TCustomForm Form = Elrevia.Vcl.Forms.Unit.GetParentForm(Notebook);
        if ((object)Form != null)
        {
          if (Form.Designer != null)
            Form.Designer.Modified();
        }
      }
    }

    /// <summary>
    /// Exchanges the two entries rather than shifting the ones between them. Example: pages A, B, C
    /// with Move(0, 2) become C, B, A; equal indices leave the list unchanged.
    /// </summary>
    public override void Move(int CurIndex, int NewIndex)
    {
      if (CurIndex != NewIndex)
      {
        object TempObj = PageList[CurIndex];
        PageList[CurIndex] = PageList[NewIndex];
        PageList[NewIndex] = TempObj;
      }
    }

    /// <summary>
    /// Same unit initialisation as the notebook's static constructor, run before this type is first
    /// used.
    /// </summary>
    static TPageAccess()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
    }
  }
}
