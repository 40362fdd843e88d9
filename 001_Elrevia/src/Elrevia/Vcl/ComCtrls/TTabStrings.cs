/*
 * Exposes the tabs of a tab control as a string list. Each text read, write, insert, delete and
 * clear is sent to the control's window as a message. The objects attached to tabs live in a
 * separate list that must stay index-aligned with the tabs. The count always comes from the
 * control, so the object list stays aligned only because Insert, Delete and Clear change it
 * together with the tabs. Each change ends by notifying the owning control, and SetUpdateState
 * pauses redrawing during batch updates. Members other than the object accessors and Dispose use
 * FTabControl, which the constructor does not assign, so it must be set first.
 */
namespace Elrevia.Vcl.ComCtrls
{
using Elrevia.Delphi;
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.ComStrs;

  internal class TTabStrings : Elrevia.Vcl.TStrings, System.IDisposable
  {
    /// <summary>
    /// Holds one entry per tab at the same index. GetObject and PutObject use only this list and
    /// never query the control.
    /// </summary>
    internal Elrevia.Vcl.TList FObjects;
    internal TCustomTabControl FTabControl;
    protected internal bool Disposed_;
    protected internal override string Get(int Index)
    {
      int R;
      Elrevia.Vcl.CommCtrl.tagTCITEM TI = new Elrevia.Vcl.CommCtrl.tagTCITEM();
      // TabStrRTL is indexed by 0 or 1 from UseRightToLeftReading, so the extra flag bits it adds
      // follow the control's reading order.
      TI.mask = (uint)((int)Elrevia.Vcl.CommCtrl.Unit.TCIF_TEXT | Unit.TabStrRTL[FTabControl.UseRightToLeftReading() ? 1 : 0]);
      // Fixed buffer of 4096 characters; cchTextMax is set to the same count, and the buffer is freed in
      // finally even when TabControlError throws.
      IntPtr Buffer = Marshal.AllocHGlobal(4096 * Marshal.SystemDefaultCharSize);
      try {
        TI.pszText = Buffer;
        TI.cchTextMax = 4096;
        {
          object lTempBoxed1 = TI;
          // The struct is boxed so the call can fill it in and hand it back. It is unboxed
          // afterwards so TI reflects what the control wrote. A reply of zero means the control
          // could not supply item Index.
          R = Elrevia.Vcl.Messages.Unit.SendGetStructMessage(FTabControl.Handle, (uint)Unit._TCM_GETITEM, Index, ref lTempBoxed1, true);
          TI = (Elrevia.Vcl.CommCtrl.tagTCITEM)lTempBoxed1;
        }
        if (R == 0)
          Unit.TabControlError(Elrevia.Vcl.SysUtils.Unit.Format(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sTabFailRetrieve"), new object[] {Index}));
        return Marshal.PtrToStringAuto(TI.pszText);
      }
      finally {
        Marshal.FreeHGlobal(Buffer);
      }
    }
    protected internal override int GetCount()
    {
      int Result = Unit.SendMessage(FTabControl.Handle, Elrevia.Vcl.CommCtrl.Unit.TCM_GETITEMCOUNT, 0, 0);
      return Result;
    }
    protected internal override object GetObject(int Index)
    {
      object Result = FObjects[Index];
      return Result;
    }
    protected internal override void Put(int Index, [In]string S)
    {
      Elrevia.Vcl.CommCtrl.tagTCITEM TI = new Elrevia.Vcl.CommCtrl.tagTCITEM();
      // TCIF_IMAGE is included so the tab's image index is rewritten from GetImageIndex along with
      // the text.
      TI.mask = (uint)(((int)Elrevia.Vcl.CommCtrl.Unit.TCIF_TEXT | Unit.TabStrRTL[FTabControl.UseRightToLeftReading() ? 1 : 0]) | (int)Elrevia.Vcl.CommCtrl.Unit.TCIF_IMAGE);
      // The unmanaged copy of S only has to outlive the message, so finally frees it whether or
      // not the set succeeds.
      TI.pszText = Marshal.StringToHGlobalAuto(S);
      try {
        TI.iImage = FTabControl.GetImageIndex(Index);
        if (Elrevia.Vcl.Messages.Unit.SendStructMessage(FTabControl.Handle, (uint)Unit._TCM_SETITEM, Index, TI) == 0)
          Unit.TabControlError(Elrevia.Vcl.SysUtils.Unit.Format(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sTabFailSet"), new object[] {S, Index}));
        FTabControl.TabsChanged();
      }
      finally {
        Marshal.FreeHGlobal(TI.pszText);
      }
    }
    protected internal override void PutObject(int Index, object AObject)
    {
      FObjects[Index] = AObject;
    }
    protected internal override void SetUpdateState(bool Updating)
    {
      FTabControl.FUpdating = Updating;
      // Convert.ToSByte(!Updating) gives 0 when an update begins, which turns redraw off, and 1
      // when it ends, which turns it back on.
      Unit.SendMessage(FTabControl.Handle, Elrevia.Vcl.Messages.Unit.WM_SETREDRAW, (int)(Convert.ToSByte(!Updating)), 0);
      // Because redraw was off during the batch, the control is repainted and notified once at the
      // end rather than once per change.
      if (!Updating) {
        FTabControl.Invalidate();
        FTabControl.TabsChanged();
      }
    }
    public TTabStrings(): base()
    {
    FObjects = new Elrevia.Vcl.TList();
    }
    public virtual void Dispose()
    {
      // Disposed_ makes a second Dispose call skip freeing FObjects again.
      if (!Disposed_) {
        FObjects.Free();
        Disposed_ = true;
      }
    }
    public override void Clear()
    {
      Elrevia.Vcl.CommCtrl.tagTCITEM TCI = new Elrevia.Vcl.CommCtrl.tagTCITEM();
      TCI.mask = Elrevia.Vcl.CommCtrl.Unit.TCIF_PARAM;
      // A zero reply means the tabs were not removed. FObjects is cleared afterwards so that both
      // lists end up empty together.
      if (Unit.SendMessage(FTabControl.Handle, Elrevia.Vcl.CommCtrl.Unit.TCM_DELETEALLITEMS, 0, 0) == 0)
        Unit.TabControlError(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sTabFailClear"));
      FObjects.Clear();
      FTabControl.TabsChanged();
    }
    public override void Delete(int Index)
    {
      Elrevia.Vcl.CommCtrl.tagTCITEM TCI = new Elrevia.Vcl.CommCtrl.tagTCITEM();
      TCI.mask = Elrevia.Vcl.CommCtrl.Unit.TCIF_PARAM;
      if (Unit.SendMessage(FTabControl.Handle, Elrevia.Vcl.CommCtrl.Unit.TCM_DELETEITEM, Index, 0) == 0)
        Unit.TabControlError(Elrevia.Vcl.SysUtils.Unit.Format(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sTabFailDelete"), new object[] {Index}));
      // Removing the entry at the same index keeps later objects aligned with the tabs that shift
      // down by one.
      FObjects.Delete(Index);
      FTabControl.TabsChanged();
    }
    public override void Insert(int Index, [In]string S)
    {
      Elrevia.Vcl.CommCtrl.tagTCITEM TI = new Elrevia.Vcl.CommCtrl.tagTCITEM();
      TI.mask = (uint)(((int)Elrevia.Vcl.CommCtrl.Unit.TCIF_TEXT | Unit.TabStrRTL[FTabControl.UseRightToLeftReading() ? 1 : 0]) | (int)Elrevia.Vcl.CommCtrl.Unit.TCIF_IMAGE);
      TI.pszText = Marshal.StringToHGlobalAuto(S);
      try {
        TI.iImage = FTabControl.GetImageIndex(Index);
        // The insert reply is the new tab's index, so only a negative value counts as failure. The
        // error text reuses the set-text resource with S and Index.
        if (Elrevia.Vcl.Messages.Unit.SendStructMessage(FTabControl.Handle, (uint)Unit._TCM_INSERTITEM, Index, TI) < 0)
          Unit.TabControlError(Elrevia.Vcl.SysUtils.Unit.Format(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sTabFailSet"), new object[] {S, Index}));
        // A new tab starts with a null object. Inserting at Index shifts later entries up just as
        // the tabs shift: inserting at 1 into three tabs moves the old object 1 to index 2.
        FObjects.Insert(Index, null);
        FTabControl.TabsChanged();
      }
      finally {
        Marshal.FreeHGlobal(TI.pszText);
      }
    }
    
    static TTabStrings()
    {
    // Forces Unit's static constructor to run, so its static members such as TabStrRTL are set up
    // before any instance uses them.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
    
  	/// <summary>
  	/// The static constructor creates one aak and stores it in brb, then runs TTabStrings' class
  	/// constructor. The factory method returns a new TTabStrings.
  	/// </summary>
  	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [CLSCompliant(false)]
    protected internal class aak : Elrevia.Vcl.TStrings.jz
    {
      public static aak brb;
      public aak()
      {
        // Records TTabStrings as the instance type and sets jz.bbo as FClassParent.
        FInstanceTypeHandle = typeof(Elrevia.Vcl.ComCtrls.TTabStrings).TypeHandle;
        FClassParent = Elrevia.Vcl.TStrings.jz.bbo;
      }
      static aak()
      {
        brb = new TTabStrings.aak();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTabStrings).TypeHandle);
      }
      /// <summary>
      /// Returns a fresh TTabStrings whose FTabControl is still unassigned.
      /// </summary>
      public override object __n44d8890f883820620ec58307()
      {
        TTabStrings i = new TTabStrings();
        return i;
      }
    }
  }
}
