/*
 * Defines a label that lives as a subcomponent of another component, normally the
 * TCustomLabeledEdit in the next file, which creates it with itself as owner. The constructor
 * names it, flags it as a subcomponent and copies the owner's name into its caption. Its position
 * is driven by that owner. Left and Top are read-only on this class, and Width and Height go
 * through SetBounds. Each AdjustBounds asks an owning TCustomLabeledEdit to re-place the label at
 * its current LabelPosition. The nested meta class records the type and its parent descriptor and
 * builds instances for a given owner, while the remaining members pass properties, stored_ checks
 * and event handlers straight to the base label.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.ExtCtrls
{
    public class TBoundLabel : Elrevia.Vcl.TCustomLabel
    {
        /// <summary>
        /// Class-level descriptor for TBoundLabel. It carries the runtime type handle and the
        /// parent descriptor taken from TCustomLabel.rv, and can create a TBoundLabel for a given
        /// owner on request.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class TBoundLabelMeta : Elrevia.Vcl.TCustomLabel.rv
        {
            /// <summary>
            /// One shared descriptor, created by this static field initializer when the meta class
            /// is initialized.
            /// </summary>
            public static TBoundLabel.TBoundLabelMeta Instance = new TBoundLabel.TBoundLabelMeta();

            public TBoundLabelMeta()
            {
                // Points the descriptor at TBoundLabel and sets its class parent to the descriptor
                // held in TCustomLabel.rv.biv.
                FInstanceTypeHandle = typeof(TBoundLabel).TypeHandle;
                FClassParent = Elrevia.Vcl.TCustomLabel.rv.biv;
            }

            static TBoundLabelMeta()
            {
                // Forces TBoundLabel's static constructor to run, and through it the Unit class
                // constructor, before the descriptor is used.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBoundLabel).TypeHandle);
            }

            /// <summary>
            /// Factory override that returns a fresh TBoundLabel built with the given owner, so the
            /// constructor's naming, subcomponent flag and caption setup all apply.
            /// </summary>
            public override System.Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return new TBoundLabel(AOwner);
            }
        }

/// <summary>
/// Runs the Unit class constructor before any TBoundLabel member is used, so that unit's static
/// initialization has completed first.
/// </summary>
static TBoundLabel()
{
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
}
/// <summary>
/// Every instance is named "SubLabel" and marked as a subcomponent. With a non-null owner the
/// caption starts as the owner's Name, so an edit named LabeledEdit1 gives the caption
/// LabeledEdit1. With a null owner the caption keeps whatever the base constructor set.
/// </summary>
public TBoundLabel(System.ComponentModel.Component AOwner)
    : base(AOwner)
{
  Name = "SubLabel";
  this.SetSubComponent(true);
  if(AOwner != null) Caption = Elrevia.Vcl.TComponentHelper.get_Name(AOwner);
}
/// <summary>
/// These four readers back the Top, Left, Width and Height properties declared below and return the
/// base control's values.
/// </summary>
internal int GetTop()
{
  return base.Top;
}
internal int GetLeft()
{
  return base.Left;
}
internal int GetWidth()
{
return base.Width;
}
internal int GetHeight()
{
  return base.Height;
}
/// <summary>
/// Changes only the height by calling SetBounds with the current Left, Top and Width. For a label
/// at (10, 34) sized 40x13, SetHeight(20) becomes SetBounds(10, 34, 40, 20).
/// </summary>
internal void SetHeight([In] int Value)
{
  SetBounds(Left, Top, Width, Value);
}
/// <summary>
/// Same pattern for width: Left, Top and Height are kept and only the width changes.
/// </summary>
internal void SetWidth([In] int Value)
{
  SetBounds(Left, Top, Value, Height);
}
/// <summary>
/// Runs the base adjustment first. Then, when the owner is a TCustomLabeledEdit, that edit
/// re-places the label at its current LabelPosition, so the label's new Width and Height feed into
/// the offsets computed there. With any other owner, or no owner, the position is left as it is.
/// </summary>
protected internal override void AdjustBounds()
{
  base.AdjustBounds();
  if(Elrevia.Vcl.TComponentHelper.get_Owner(this) is TCustomLabeledEdit)
    ((TCustomLabeledEdit) Elrevia.Vcl.TComponentHelper.get_Owner(this)).SetLabelPosition(((TCustomLabeledEdit) Elrevia.Vcl.TComponentHelper.get_Owner(this)).LabelPosition);
}
#region Properties
  /// <summary>
  /// Properties category.
  /// </summary>
 public Elrevia.Vcl.Classes.TBiDiMode BiDiMode
  {
    // Like the other properties in this region, BiDiMode is redeclared on TBoundLabel and simply
    // reads and writes the base property.
    get { return base.BiDiMode; }
    set { base.BiDiMode = value; }
  }

  public bool stored_BiDiMode()
  {
    // Each stored_ method here returns the base class's answer for its property unchanged.
    return base.stored_BiDiMode();
  }

  /// <summary>
  /// Properties category.
  /// </summary>
 public string Caption
  {
    // The TCaption attributes mark the getter's return value and the setter's parameter, while the
    // text itself is held by the base label; the constructor writes through this setter.
    [return: Elrevia.Vcl.TCaption]
    get { return base.Caption; }
    [param: In]
    [param: Elrevia.Vcl.TCaption]
    set { base.Caption = value; }
  }

  public bool stored_Caption()
  {
    return base.stored_Caption();
  }

  /// <summary>
  /// Properties category.
  /// </summary>
 public Elrevia.Vcl.TColor Color
  {
    get { return base.Color; }
    set { base.Color = value; }
  }

  public bool stored_Color()
  {
    return base.stored_Color();
  }

  /// <summary>
  /// Properties category.
  /// </summary>
[System.ComponentModel.Browsable(true)]
[System.ComponentModel.DefaultValue((short)(-12))]
 public Elrevia.Vcl.TCursor DragCursor
  {
    // The DefaultValue attributes in this region declare a default through System.ComponentModel
    // metadata, but the value itself is still held by the base control.
    get { return base.DragCursor; }
    set { base.DragCursor = value; }
  }

  /// <summary>
  /// Properties category.
  /// </summary>
[System.ComponentModel.Browsable(true)]
[System.ComponentModel.DefaultValue((short)0)]
 public Elrevia.Vcl.TDragKind DragKind
  {
    get { return base.DragKind; }
    set { base.DragKind = value; }
  }

  /// <summary>
  /// Properties category.
  /// </summary>
[System.ComponentModel.Browsable(true)]
[System.ComponentModel.DefaultValue((short)0)]
 public Elrevia.Vcl.TDragMode DragMode
  {
    get { return base.DragMode; }
    set { base.DragMode = value; }
  }

  /// <summary>
  /// Properties category.
  /// </summary>
 public Elrevia.Vcl.TFont Font
  {
    get { return base.Font; }
    set { base.Font = value; }
  }

  public bool stored_Font()
  {
    return base.stored_Font();
  }

  /// <summary>
  /// Properties category.
  /// </summary>
[System.ComponentModel.Browsable(true)]
 public int Height
  {
    // Reads through GetHeight and writes through SetHeight, so a new height keeps Left, Top and
    // Width and is applied with one SetBounds call.
    get { return GetHeight(); }
    [param: In]
    set { SetHeight(value); }
  }

  /// <summary>
  /// Properties category.
  /// </summary>
[System.ComponentModel.Browsable(true)]
 public int Left
  {
    // Only a getter is declared, so code holding a TBoundLabel moves it through SetBounds, which
    // an owning TCustomLabeledEdit calls from SetLabelPosition.
    get { return GetLeft(); }
  }

  /// <summary>
  /// Properties category.
  /// </summary>
[System.ComponentModel.Browsable(true)]
[System.ComponentModel.DefaultValue((short)(-1))]
 public bool ParentBiDiMode
  {
    get { return base.ParentBiDiMode; }
    set { base.ParentBiDiMode = value; }
  }

  /// <summary>
  /// Properties category.
  /// </summary>
[System.ComponentModel.Browsable(true)]
[System.ComponentModel.DefaultValue((short)(-1))]
 public bool ParentColor
  {
    get { return base.ParentColor; }
    set { base.ParentColor = value; }
  }

  /// <summary>
  /// Properties category.
  /// </summary>
[System.ComponentModel.Browsable(true)]
[System.ComponentModel.DefaultValue((short)(-1))]
 public bool ParentFont
  {
    get { return base.ParentFont; }
    set { base.ParentFont = value; }
  }

  /// <summary>
  /// Properties category.
  /// </summary>
[System.ComponentModel.Browsable(true)]
[System.ComponentModel.DefaultValue((short)(-1))]
 public bool ParentShowHint
  {
    get { return base.ParentShowHint; }
    set { base.ParentShowHint = value; }
  }

  /// <summary>
  /// Properties category.
  /// </summary>
[System.ComponentModel.Browsable(true)]
 public Elrevia.Vcl.Menus.TPopupMenu PopupMenu
  {
    get { return base.PopupMenu; }
    set { base.PopupMenu = value; }
  }

  /// <summary>
  /// Properties category.
  /// </summary>
[System.ComponentModel.Browsable(true)]
[System.ComponentModel.DefaultValue((short)(-1))]
 public bool ShowAccelChar
  {
    get { return base.ShowAccelChar; }
    set { base.ShowAccelChar = value; }
  }

  /// <summary>
  /// Properties category.
  /// </summary>
 public bool ShowHint
  {
    get { return base.ShowHint; }
    set { base.ShowHint = value; }
  }

  public bool stored_ShowHint()
  {
    return base.stored_ShowHint();
  }

  /// <summary>
  /// Properties category.
  /// </summary>
[System.ComponentModel.Browsable(true)]
 public int Top
  {
    // Read-only like Left. The vertical position is assigned by the owning edit's
    // SetLabelPosition, for example Top minus label height minus spacing for lpAbove.
    get { return GetTop(); }
  }

  /// <summary>
  /// Properties category.
  /// </summary>
 public bool Transparent
  {
    get { return base.Transparent; }
    set { base.Transparent = value; }
  }

  public bool stored_Transparent()
  {
    return base.stored_Transparent();
  }

  /// <summary>
  /// Properties category.
  /// </summary>
[System.ComponentModel.Browsable(true)]
[System.ComponentModel.DefaultValue((short)0)]
 public Elrevia.Vcl.TTextLayout Layout
  {
    get { return base.Layout; }
    set { base.Layout = value; }
  }

  /// <summary>
  /// Properties category.
  /// </summary>
[System.ComponentModel.Browsable(true)]
[System.ComponentModel.DefaultValue((short)0)]
 public bool WordWrap
  {
    get { return base.WordWrap; }
    set { base.WordWrap = value; }
  }

  /// <summary>
  /// Properties category.
  /// </summary>
[System.ComponentModel.Browsable(true)]
 public int Width
  {
    // Width changes go through SetWidth, which keeps the current position and Height.
    get { return GetWidth(); }
    [param: In]
    set { SetWidth(value); }
  }
#endregion

#region Events
  /// <summary>
  /// Events category.
  /// </summary>
  [MethodImpl(MethodImplOptions.Synchronized)]
  public Elrevia.Vcl.Classes.TNotifyEvent get_OnClick()
  {
    // Each handler accessor in this region carries MethodImplOptions.Synchronized, so every call
    // holds a lock on this label object while it runs. The accessors return or assign the base
    // handler unchanged.
    return base.get_OnClick();
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_OnClick(Elrevia.Vcl.Classes.TNotifyEvent Value)
  {
    base.set_OnClick(Value);
  }

  /// <summary>
  /// Reports whether the OnClick handler is stored by deferring to the base class; it is the only
  /// event here with a stored_ method.
  /// </summary>
  [MethodImpl(MethodImplOptions.Synchronized)]
  public bool stored_OnClick()
  {
    return base.stored_OnClick();
  }

  /// <summary>
  /// The add and remove accessors are also synchronized on the instance and attach or detach the
  /// delegate on the base OnClick event.
  /// </summary>
  public event Elrevia.Vcl.Classes.TNotifyEvent OnClick
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add { base.OnClick += value; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove { base.OnClick -= value; }
  }

  /// <summary>
  /// Events category.
  /// </summary>
  [MethodImpl(MethodImplOptions.Synchronized)]
  public Elrevia.Vcl.TContextPopupEvent get_OnContextPopup()
  {
    return base.get_OnContextPopup();
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_OnContextPopup(Elrevia.Vcl.TContextPopupEvent Value)
  {
    base.set_OnContextPopup(Value);
  }

  /// <summary>
  /// Context-popup handlers use TContextPopupEvent and are attached to and detached from the base
  /// event under the same instance lock.
  /// </summary>
  public event Elrevia.Vcl.TContextPopupEvent OnContextPopup
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add { base.OnContextPopup += value; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove { base.OnContextPopup -= value; }
  }

  /// <summary>
  /// Events category.
  /// </summary>
  [MethodImpl(MethodImplOptions.Synchronized)]
  public Elrevia.Vcl.Classes.TNotifyEvent get_OnDblClick()
  {
    return base.get_OnDblClick();
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_OnDblClick(Elrevia.Vcl.Classes.TNotifyEvent Value)
  {
    base.set_OnDblClick(Value);
  }

  public event Elrevia.Vcl.Classes.TNotifyEvent OnDblClick
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add { base.OnDblClick += value; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove { base.OnDblClick -= value; }
  }

  /// <summary>
  /// Events category.
  /// </summary>
  [MethodImpl(MethodImplOptions.Synchronized)]
  public Elrevia.Vcl.TDragDropEvent get_OnDragDrop()
  {
    return base.get_OnDragDrop();
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_OnDragDrop(Elrevia.Vcl.TDragDropEvent Value)
  {
    base.set_OnDragDrop(Value);
  }

  /// <summary>
  /// Drag-drop handlers go straight to the base OnDragDrop event, as do the drag-over handlers that
  /// follow.
  /// </summary>
  public event Elrevia.Vcl.TDragDropEvent OnDragDrop
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add { base.OnDragDrop += value; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove { base.OnDragDrop -= value; }
  }

  /// <summary>
  /// Events category.
  /// </summary>
  [MethodImpl(MethodImplOptions.Synchronized)]
  public Elrevia.Vcl.TDragOverEvent get_OnDragOver()
  {
    return base.get_OnDragOver();
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_OnDragOver(Elrevia.Vcl.TDragOverEvent Value)
  {
    base.set_OnDragOver(Value);
  }

  public event Elrevia.Vcl.TDragOverEvent OnDragOver
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add { base.OnDragOver += value; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove { base.OnDragOver -= value; }
  }

  /// <summary>
  /// Events category.
  /// </summary>
  [MethodImpl(MethodImplOptions.Synchronized)]
  public Elrevia.Vcl.TEndDragEvent get_OnEndDock()
  {
    return base.get_OnEndDock();
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_OnEndDock(Elrevia.Vcl.TEndDragEvent Value)
  {
    base.set_OnEndDock(Value);
  }

  /// <summary>
  /// OnEndDock uses the TEndDragEvent handler type, which is the same type OnEndDrag uses below.
  /// </summary>
  public event Elrevia.Vcl.TEndDragEvent OnEndDock
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add { base.OnEndDock += value; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove { base.OnEndDock -= value; }
  }

  /// <summary>
  /// Events category.
  /// </summary>
  [MethodImpl(MethodImplOptions.Synchronized)]
  public Elrevia.Vcl.TEndDragEvent get_OnEndDrag()
  {
    return base.get_OnEndDrag();
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_OnEndDrag(Elrevia.Vcl.TEndDragEvent Value)
  {
    base.set_OnEndDrag(Value);
  }

  public event Elrevia.Vcl.TEndDragEvent OnEndDrag
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add { base.OnEndDrag += value; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove { base.OnEndDrag -= value; }
  }

  /// <summary>
  /// Events category.
  /// </summary>
  [MethodImpl(MethodImplOptions.Synchronized)]
  public Elrevia.Vcl.TMouseEvent get_OnMouseDown()
  {
    return base.get_OnMouseDown();
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_OnMouseDown(Elrevia.Vcl.TMouseEvent Value)
  {
    base.set_OnMouseDown(Value);
  }

  /// <summary>
  /// The mouse-down and mouse-up handlers share TMouseEvent, while mouse-move uses TMouseMoveEvent.
  /// </summary>
  public event Elrevia.Vcl.TMouseEvent OnMouseDown
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add { base.OnMouseDown += value; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove { base.OnMouseDown -= value; }
  }

  /// <summary>
  /// Events category.
  /// </summary>
  [MethodImpl(MethodImplOptions.Synchronized)]
  public Elrevia.Vcl.TMouseMoveEvent get_OnMouseMove()
  {
    return base.get_OnMouseMove();
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_OnMouseMove(Elrevia.Vcl.TMouseMoveEvent Value)
  {
    base.set_OnMouseMove(Value);
  }

  public event Elrevia.Vcl.TMouseMoveEvent OnMouseMove
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add { base.OnMouseMove += value; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove { base.OnMouseMove -= value; }
  }

  /// <summary>
  /// Events category.
  /// </summary>
  [MethodImpl(MethodImplOptions.Synchronized)]
  public Elrevia.Vcl.TMouseEvent get_OnMouseUp()
  {
    return base.get_OnMouseUp();
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_OnMouseUp(Elrevia.Vcl.TMouseEvent Value)
  {
    base.set_OnMouseUp(Value);
  }

  public event Elrevia.Vcl.TMouseEvent OnMouseUp
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add { base.OnMouseUp += value; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove { base.OnMouseUp -= value; }
  }

  /// <summary>
  /// Events category.
  /// </summary>
  [MethodImpl(MethodImplOptions.Synchronized)]
  public Elrevia.Vcl.Controls.TStartDockEvent get_OnStartDock()
  {
    return base.get_OnStartDock();
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_OnStartDock(Elrevia.Vcl.Controls.TStartDockEvent Value)
  {
    base.set_OnStartDock(Value);
  }

  /// <summary>
  /// Dock start uses TStartDockEvent from Elrevia.Vcl.Controls, and drag start below uses
  /// TStartDragEvent from the same namespace.
  /// </summary>
  public event Elrevia.Vcl.Controls.TStartDockEvent OnStartDock
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add { base.OnStartDock += value; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove { base.OnStartDock -= value; }
  }

  /// <summary>
  /// Events category.
  /// </summary>
  [MethodImpl(MethodImplOptions.Synchronized)]
  public Elrevia.Vcl.Controls.TStartDragEvent get_OnStartDrag()
  {
    return base.get_OnStartDrag();
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_OnStartDrag(Elrevia.Vcl.Controls.TStartDragEvent Value)
  {
    base.set_OnStartDrag(Value);
  }

  /// <summary>
  /// This is the last forwarded event; like the others, add and remove act on the base event while
  /// holding the instance lock.
  /// </summary>
  public event Elrevia.Vcl.Controls.TStartDragEvent OnStartDrag
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add { base.OnStartDrag += value; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove { base.OnStartDrag -= value; }
  }
#endregion
}
}
