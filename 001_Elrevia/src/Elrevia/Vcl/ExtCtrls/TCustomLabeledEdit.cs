/*
 * Implements an edit control that owns a bound label and keeps it placed beside itself. The
 * constructor sets spacing 3 and position lpAbove, then creates the label. From then on SetBounds,
 * LabelPosition and LabelSpacing all end in SetLabelPosition, which derives the label's top-left
 * corner from the edit's bounds and the label's size. Parent, visibility, enabled state and BiDi
 * mode are copied to the label as they change. A removal notification for the label clears the
 * reference to it.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.ExtCtrls
{
    public class TCustomLabeledEdit : Elrevia.Vcl.TCustomEdit
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class TCustomLabeledEditMeta : Elrevia.Vcl.TCustomEdit.sn
        {
            public static TCustomLabeledEdit.TCustomLabeledEditMeta Instance = new TCustomLabeledEdit.TCustomLabeledEditMeta();

            public TCustomLabeledEditMeta()
            {
                FInstanceTypeHandle = typeof(TCustomLabeledEdit).TypeHandle;
                FClassParent = Elrevia.Vcl.TCustomEdit.sn.bjn;
            }

            static TCustomLabeledEditMeta()
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomLabeledEdit).TypeHandle);
            }

            public override System.Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return new TCustomLabeledEdit(AOwner);
            }
        }

/// <summary>
/// Label created by SetupInternalLabel; it becomes null again once a removal notification for it
/// arrives.
/// </summary>
internal TBoundLabel FEditLabel;
internal TLabelPosition FLabelPosition;
/// <summary>
/// Gap between the edit and the label, in the same units as Left and Top; it is 3 after
/// construction.
/// </summary>
internal int FLabelSpacing;

static TCustomLabeledEdit()
{
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
}
/// <summary>
/// When the label is null this does nothing, not even storing Value. Otherwise it places the
/// label's top-left corner. For an edit at Left 10, Top 50 with Height 21, a 40x13 label and
/// spacing 3, lpAbove gives (10, 34) and lpLeft gives (-33, 54), since (21 - 13) / 2 = 4.
/// </summary>
internal void SetLabelPosition([In] TLabelPosition Value)
{
  TPoint vLocation = default(TPoint);
  if(FEditLabel != null)
  {
    FLabelPosition = Value;
    switch(Value)
    {
      case TLabelPosition.lpAbove :
        vLocation = Elrevia.Vcl.Types.Unit.Point(Left, Top - FEditLabel.Height - FLabelSpacing);
        break;
      case TLabelPosition.lpBelow :
        vLocation = Elrevia.Vcl.Types.Unit.Point(Left, Top + Height + FLabelSpacing);
        break;
      case TLabelPosition.lpLeft :
        vLocation = Elrevia.Vcl.Types.Unit.Point(Left - FEditLabel.Width - FLabelSpacing, Top + (Height - FEditLabel.Height) / 2);
        break;
      case TLabelPosition.lpRight :
        vLocation = Elrevia.Vcl.Types.Unit.Point(Left + Width + FLabelSpacing, Top + (Height - FEditLabel.Height) / 2);
        break;
    }
    // The label's own Width and Height are passed back unchanged; a Value outside the four cases
    // leaves vLocation at its default.
    FEditLabel.SetBounds(vLocation.X, vLocation.Y, FEditLabel.Width, FEditLabel.Height);
  }
}
/// <summary>
/// Stores the spacing and immediately re-places the label at the current position.
/// </summary>
internal void SetLabelSpacing([In] int Value)
{
FLabelSpacing = Value;
  SetLabelPosition(FLabelPosition);
}
/// <summary>
/// Keeps the label in the same parent as the edit and makes it visible once it is parented.
/// </summary>
protected internal override void SetParent(Elrevia.Vcl.TWinControl AParent)
{
  base.SetParent(AParent);
  if(FEditLabel != null)
  {
    FEditLabel.Parent = AParent;
    FEditLabel.Visible = true;
  }
}
/// <summary>
/// Pairs with FreeNotification in SetupInternalLabel: on removal the reference is dropped, so
/// SetLabelPosition and SetParent skip the label from then on.
/// </summary>
protected internal override void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation)
{
  base.Notification(AComponent, Operation);
  if(object.Equals(AComponent, FEditLabel) && Operation == Elrevia.Vcl.Classes.TOperation.opRemove) FEditLabel = null;
}
/// <summary>
/// In design state, a caption that is empty or matches the current Name under CompareText follows
/// the rename. This check must run before base.SetName changes Name. The edit's Text is then
/// cleared, again only in design state.
/// </summary>
protected internal override void SetName([In] [Elrevia.Vcl.TComponentName] string Value)
{
  if((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) != 0) if(FEditLabel.GetTextLen() == 0 || Elrevia.Vcl.SysUtils.Unit.CompareText(FEditLabel.Caption, Name) == 0) FEditLabel.Caption = Value;
  base.SetName(Value);
  if((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) != 0) Text = "";
}

[Elrevia.Delphi.MessageMethod(Elrevia.Vcl.Controls.Unit.CM_VISIBLECHANGED)]
public virtual void CMVisiblechanged(ref Elrevia.Vcl.Messages.TMessage Message)
{
  base.CMVisibleChanged(ref Message);
  FEditLabel.Visible = Visible;
}
[Elrevia.Delphi.MessageMethod(Elrevia.Vcl.Controls.Unit.CM_ENABLEDCHANGED)]
public virtual void CMEnabledchanged(ref Elrevia.Vcl.Messages.TMessage Message)
{
  base.CMEnabledChanged(ref Message);
  FEditLabel.Enabled = Enabled;
}
[Elrevia.Delphi.MessageMethod(Elrevia.Vcl.Controls.Unit.CM_BIDIMODECHANGED)]
public virtual void CMBidimodechanged(ref Elrevia.Vcl.Messages.TMessage Message)
{
  base.CMBiDiModeChanged(ref Message);
  FEditLabel.BiDiMode = BiDiMode;
}
/// <summary>
/// Defaults are set before SetupInternalLabel runs; its TBoundLabel(this) call gives the label this
/// edit's Name as its caption.
/// </summary>
public TCustomLabeledEdit(System.ComponentModel.Component AOwner)
    : base(AOwner)
{
  FLabelPosition = TLabelPosition.lpAbove;
  FLabelSpacing = 3;
  SetupInternalLabel();
}
/// <summary>
/// Every move or resize of the edit re-places the label.
/// </summary>
public override void  SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
{
  base.SetBounds(ALeft, ATop, AWidth, AHeight);
  SetLabelPosition(FLabelPosition);
}
/// <summary>
/// Creates the label only once, asks it to send this edit removal notifications, and links the
/// label's FocusControl to this edit.
/// </summary>
public void SetupInternalLabel()
{
  if(FEditLabel == null)
  {
    FEditLabel = new TBoundLabel(this);
    FEditLabel.FreeNotification(this);
    FEditLabel.FocusControl = this;
  }
}
    #region Properties

        /// <summary>
        /// Properties category.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Elrevia.Vcl.ExtCtrls.TBoundLabel EditLabel
        {
            get { return FEditLabel; }
        }

        /// <summary>
        /// Properties category.
        /// </summary>
[System.ComponentModel.Browsable(false)]
 public Elrevia.Vcl.ExtCtrls.TLabelPosition LabelPosition
        {
            get { return FLabelPosition; }
            [param: In]
            set { SetLabelPosition(value); }
        }

        /// <summary>
        /// Properties category.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int LabelSpacing
        {
            get { return FLabelSpacing; }
            [param: In]
            set { SetLabelSpacing(value); }
        }
    #endregion
}
}
