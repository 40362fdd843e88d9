/*
 * Declares two designer-visible actions and one alias type. TNextTab moves a page control or tab
 * control forward. When it cannot advance it raises OnFinish instead, and while the last tab is
 * active it shows LastTabCaption in place of its normal caption. TOpenPicture is a common-dialog
 * action whose dialog type comes from TOpenPictureDialog's meta instance. Most members of both
 * actions only forward to inherited properties and events, marked Browsable for the designer.
 * TNextTab and TOpenPicture each have a static constructor that runs the ExtActns unit's class
 * constructor, and each has a nested factory that links to its parent factory and creates
 * instances for a given owner.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using PascalUnitSystem = Elrevia.Delphi.Units.System;
using PascalUnitWindows = Elrevia.Vcl.Units.Windows;
using PascalUnitMessages = Elrevia.Vcl.Units.Messages;
using PascalUnitExtCtrls = Elrevia.Vcl.Units.ExtCtrls;
using PascalUnitCommDlg = Elrevia.Vcl.Units.CommDlg;
using PascalUnitComCtrls = Elrevia.Vcl.Units.ComCtrls;
using PascalUnitGraphics = Elrevia.Vcl.Units.Graphics;
using PascalUnitStrUtils = Elrevia.Vcl.Units.StrUtils;
namespace Elrevia.Vcl {
/// <summary>
/// When there is no next tab and wrapping is off, executing this action raises OnFinish instead of
/// changing tabs.
/// </summary>
[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ExtActns")]
public class TNextTab : TTabAction {
//
// Common class TNextTab declaration
//

  internal string FOldCaption;
  /// <summary>
  /// FLastTabCaption is the caption shown on the last tab when wrapping is off. If it is null or
  /// empty, UpdateTarget disables the action there. FOldCaption keeps the normal caption while
  /// LastTabCaption is shown, so it can be restored later.
  /// </summary>
  internal string FLastTabCaption;
  /// <summary>
  /// This field holds a single handler, because the OnFinish add accessor replaces it rather than
  /// combining delegates.
  /// </summary>
  internal TNotifyEvent FOnFinish;

  /// <summary>
  /// The Target argument is not used. Example: 3 pages, index 2, Wrap false, LastTabCaption
  /// "Finish" gives no next tab, so OnFinish fires. With an empty LastTabCaption the same call does
  /// nothing.
  /// </summary>
  public override void ExecuteTarget( object Target ) {
  if ( HasNextTab() || FWrap )
    SelectNextTab( true );
  else
    if ( FLastTabCaption?.Length > 0 )
      if ( FOnFinish !=null ) FOnFinish( this );
}

  /// <summary>
  /// The base update runs first. The method then decides Enabled from the stored FEnabled flag
  /// rather than the current Enabled value, so the action can be enabled again when the user leaves
  /// the last tab.
  /// </summary>
  public override void UpdateTarget( object Target ) {
  string currentCaption, oldCaption;
  int compareResult;
  base.UpdateTarget( Target );
  if (!(FWrap) && FEnabled && 
    (FLastTabCaption?.Length ?? 0) == 0 && IsLastTab() )
    Enabled = false;
  else
    Enabled = FEnabled;

  // The caption swap only happens while enabled, so a disabled action keeps whatever caption it
  // last had.
  if ( Enabled ) 
   if (!(FWrap) && IsLastTab() ) {
                  // if current tab is the last and it can't wrap
     if ( PascalUnitSystem.CompareStr( Caption, FLastTabCaption ) != 0 ) {
       FOldCaption = Caption;
       Caption = FLastTabCaption;
     }
   }
   else
     if ( FOldCaption?.Length > 0 ) {
       currentCaption = Caption;
       oldCaption = FOldCaption;
       // This comparison ignores case. If the current caption matches FOldCaption apart from case,
       // nothing changes and FOldCaption stays set.
       compareResult = string.Compare( currentCaption, oldCaption, true );
       if( compareResult != 0 ) {
         Caption = FOldCaption;
         // Clearing FOldCaption makes the restore happen once, until the next swap on the last
         // tab.
         FOldCaption = "";
       }
     }
}

  /// <summary>
  /// A page control is checked through ActivePageIndex and PageCount. Any other control is cast to
  /// TTabControlClass and checked through TabIndex and Tabs.Count. Example: 4 tabs, index 2 gives 2
  /// &lt; 3, true.
  /// </summary>
  private bool HasNextTab() {
  if ( FTabControl is TPageControl ) {
    TPageControl pageControl = FTabControl as TPageControl;
    return pageControl.ActivePageIndex < pageControl.PageCount - 1;
  }
  TTabControlClass tabControl = FTabControl as TTabControlClass;
  return tabControl.TabIndex < tabControl.Tabs.Count - 1;
}

  /// <summary>
  /// This uses the same two paths as HasNextTab but tests equality, so only the final index
  /// matches. Example: 4 tabs, index 3 gives 3 == 3.
  /// </summary>
  private bool IsLastTab() {
  if ( FTabControl is TPageControl ) {
    TPageControl pageControl = FTabControl as TPageControl;
    return pageControl.ActivePageIndex == pageControl.PageCount - 1;
  }
  TTabControlClass tabControl = FTabControl as TTabControlClass;
  return tabControl.TabIndex == tabControl.Tabs.Count - 1;
}

  /// <summary>
  /// This is a plain field accessor with no side effects. A new value only shows in the caption at
  /// the next UpdateTarget.
  /// </summary>
  [Browsable(true)]
  public string LastTabCaption {
    get { return FLastTabCaption; }
    set { FLastTabCaption = value; }
  }
  /// <summary>
  /// From here the properties forward to the inherited members. The DefaultValue attributes tell
  /// the designer which values need not be serialized.
  /// </summary>
  [Browsable(true)]
  public TCustomTabControl TabControl {
    get { return base.TabControl; }
    set { base.TabControl = value; }
  }
  /// <summary>
  /// UpdateTarget writes this property itself. A caption set by code while the last tab is showing
  /// gets saved into FOldCaption and replaced at the next update.
  /// </summary>
  [Browsable(true)]
  public string Caption {
    get { return base.Caption; }
    [param: In] set { base.Caption = value; }
  }
  /// <summary>
  /// UpdateTarget assigns Enabled on every update, so a value set here can be overwritten then.
  /// </summary>
  [Browsable(true), DefaultValue((short)(-1))]
  public bool Enabled {
    get { return base.Enabled; }
    set { base.Enabled = value; }
  }
  [Browsable(true), DefaultValue(0)]
  public THelpContext HelpContext {
    get { return base.HelpContext; }
    set { base.HelpContext = value; }
  }
  [Browsable(true)]
  public string HelpKeyword {
    get { return base.HelpKeyword; }
    [param: In] set { base.HelpKeyword = value; }
  }
  [Browsable(true), DefaultValue((short)0)]
  public THelpType HelpType {
    get { return base.HelpType; }
    set { base.HelpType = value; }
  }
  [Browsable(true)]
  public string Hint {
    get { return base.Hint; }
    [param: In] set { base.Hint = value; }
  }
  [Browsable(true), DefaultValue(-1), TImageIndex]
  public int ImageIndex {
    [return: TImageIndex]get { return base.ImageIndex; }
    [param: TImageIndex] set { base.ImageIndex = value; }
  }
  [Browsable(true), DefaultValue((short)0)]
  public TShortCut ShortCut {
    get { return base.ShortCut; }
    set { base.ShortCut = value; }
  }
  [Browsable(true), DefaultValue((short)(-1))]
  public bool SkipHiddenTabs {
    get { return base.SkipHiddenTabs; }
    set { base.SkipHiddenTabs = value; }
  }
  [Browsable(true), DefaultValue((short)(-1))]
  public bool Visible {
    get { return base.Visible; }
    set { base.Visible = value; }
  }
  /// <summary>
  /// With wrapping on, ExecuteTarget always selects the next tab, UpdateTarget never disables the
  /// action, and it never swaps captions.
  /// </summary>
  [Browsable(true), DefaultValue((short)0)]
  public bool Wrap {
    get { return base.Wrap; }
    set { base.Wrap = value; }
  }
  #region Event accessors methods
  /// <summary>
  /// Every accessor in this region is marked Synchronized, so the runtime locks on the instance
  /// while it runs. Except for OnFinish, they forward to the matching base accessor or event.
  /// </summary>
  [MethodImpl(MethodImplOptions.Synchronized)]
  public TNotifyEvent get_AfterTabChange() { TNotifyEvent result=default(TNotifyEvent); result = base.get_AfterTabChange();
    return result; } // get_AfterTabChange

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_AfterTabChange(TNotifyEvent Value) { base.set_AfterTabChange(Value); } // set_AfterTabChange

  public event TNotifyEvent AfterTabChange {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add { base.AfterTabChange += value; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove { base.AfterTabChange -= value; }
  } // AfterTabChange

  [MethodImpl(MethodImplOptions.Synchronized)]
  public TNotifyEvent get_BeforeTabChange() { TNotifyEvent result=default(TNotifyEvent); result = base.get_BeforeTabChange();
    return result; } // get_BeforeTabChange

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_BeforeTabChange(TNotifyEvent Value) { base.set_BeforeTabChange(Value); } // set_BeforeTabChange

  public event TNotifyEvent BeforeTabChange {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add { base.BeforeTabChange += value; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove { base.BeforeTabChange -= value; }
  } // BeforeTabChange

  [MethodImpl(MethodImplOptions.Synchronized)]
  public TNotifyEvent get_OnFinish() { TNotifyEvent result=default(TNotifyEvent); result = FOnFinish;
    return result; } // get_OnFinish

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_OnFinish(TNotifyEvent Value) { FOnFinish = Value; } // set_OnFinish

  /// <summary>
  /// Adding a handler replaces the previous one. Removing clears the field only when the stored
  /// delegate is the very object passed in, because the check uses ReferenceEquals. Removing any
  /// other delegate leaves the field unchanged.
  /// </summary>
  public event TNotifyEvent OnFinish {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add { set_OnFinish(value); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove { if (object.ReferenceEquals(get_OnFinish(), value)) set_OnFinish(null); }
  } // OnFinish

  [MethodImpl(MethodImplOptions.Synchronized)]
  public THintEvent get_OnHint() { THintEvent result=default(THintEvent); result = base.get_OnHint();
    return result; } // get_OnHint

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_OnHint(THintEvent Value) { base.set_OnHint(Value); } // set_OnHint

  public event THintEvent OnHint {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add { base.OnHint += value; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove { base.OnHint -= value; }
  } // OnHint

  [MethodImpl(MethodImplOptions.Synchronized)]
  public TNotifyEvent get_OnUpdate() { TNotifyEvent result=default(TNotifyEvent); result = base.get_OnUpdate();
    return result; } // get_OnUpdate

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_OnUpdate(TNotifyEvent Value) { base.set_OnUpdate(Value); } // set_OnUpdate

  public event TNotifyEvent OnUpdate {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add { base.OnUpdate += value; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove { base.OnUpdate -= value; }
  } // OnUpdate

  [MethodImpl(MethodImplOptions.Synchronized)]
  public TValidateTabEvent get_OnValidateTab() { TValidateTabEvent result=default(TValidateTabEvent); result = base.get_OnValidateTab();
    return result; } // get_OnValidateTab

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_OnValidateTab(TValidateTabEvent Value) { base.set_OnValidateTab(Value); } // set_OnValidateTab

  public event TValidateTabEvent OnValidateTab {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add { base.OnValidateTab += value; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove { base.OnValidateTab -= value; }
  } // OnValidateTab
  #endregion

/// <summary>
/// This forces the ExtActns unit's class constructor to run before TNextTab is first used.
/// </summary>
static TNextTab() { RuntimeHelpers.RunClassConstructor( typeof( Elrevia.Vcl.Units.ExtActns ).TypeHandle ); }
/// <summary>
/// Only the owner is passed to the base. FOldCaption, FLastTabCaption and FOnFinish start null, and
/// the null checks in the methods treat a null caption like an empty one.
/// </summary>
public TNextTab( global::System.ComponentModel.Component AOwner ) : base( AOwner ) {
  // No non-automatic fields to initialize
}

  #region Type descriptor
  /// <summary>
  /// The factory records TNextTab's type handle and chains to the tab-action factory as its parent.
  /// </summary>
  [CLSCompliant( false ), ComVisible( false )]
  public class NextTabFactory : TTabAction.TabActionFactory {

    public static NextTabFactory Instance;

    public NextTabFactory() {
      FInstanceTypeHandle = typeof( TNextTab ).TypeHandle;
      FClassParent = TTabAction.TabActionFactory.Instance; }

    /// <summary>
    /// Instance is assigned before TNextTab's class constructor is run, which in turn runs the
    /// unit's class constructor.
    /// </summary>
    static NextTabFactory() {
      Instance = new NextTabFactory();
      RuntimeHelpers.RunClassConstructor( typeof( TNextTab ).TypeHandle ); } // .cctor

    /// <summary>
    /// The new action is returned as object, owned by AOwner.
    /// </summary>
    public override object __n44d8890f883820620ec58307(global::System.ComponentModel.Component AOwner) {
      object result = default(object);
      result = new TNextTab( AOwner);
      return result; } // Create

  } // TNextTab.NextTabFactory
  #endregion

} // TNextTab

/// <summary>
/// The dialog is of the type named by GetDialogClass, and this action exposes it through Dialog.
/// </summary>
[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ExtActns")]
public class TOpenPicture : TCommonDialogAction {
//
// Common class TOpenPicture declaration
//

  internal TOpenPictureDialog GetDialog() { return FDialog as TOpenPictureDialog; }

  /// <summary>
  /// The return is annotated with the common-dialog factory alias, matching TCommonDialogClass
  /// below. GetDialog reads FDialog with "as", so it yields null if FDialog is not a
  /// TOpenPictureDialog.
  /// </summary>
  [return: Elrevia.Delphi.TAliasType(typeof(TCommonDialog.CommonDialogFactory))]
  protected internal override TCommonDialog.pz GetDialogClass() {
  return TOpenPictureDialog.TOpenPictureDialogMeta.OpenPictureDialogInstance; }

  /// <summary>
  /// This property is read-only: it only returns GetDialog, so the dialog cannot be replaced
  /// through it.
  /// </summary>
  [Browsable(true)]
  public TOpenPictureDialog Dialog {
    get { return GetDialog(); }
  }
  [Browsable(true)]
  public string Caption {
    get { return base.Caption; }
    [param: In] set { base.Caption = value; }
  }
  [Browsable(true), DefaultValue((short)(-1))]
  public bool Enabled {
    get { return base.Enabled; }
    set { base.Enabled = value; }
  }
  [Browsable(true), DefaultValue(0)]
  public THelpContext HelpContext {
    get { return base.HelpContext; }
    set { base.HelpContext = value; }
  }
  [Browsable(true)]
  public string HelpKeyword {
    get { return base.HelpKeyword; }
    [param: In] set { base.HelpKeyword = value; }
  }
  [Browsable(true), DefaultValue((short)0)]
  public THelpType HelpType {
    get { return base.HelpType; }
    set { base.HelpType = value; }
  }
  [Browsable(true)]
  public string Hint {
    get { return base.Hint; }
    [param: In] set { base.Hint = value; }
  }
  [Browsable(true), DefaultValue(-1), TImageIndex]
  public int ImageIndex {
    [return: TImageIndex]get { return base.ImageIndex; }
    [param: TImageIndex] set { base.ImageIndex = value; }
  }
  [Browsable(true), DefaultValue((short)0)]
  public TShortCut ShortCut {
    get { return base.ShortCut; }
    set { base.ShortCut = value; }
  }
  /// <summary>
  /// SecondaryShortCuts is exposed as SpecialName get_ and set_ methods rather than as a property.
  /// stored_SecondaryShortCuts below returns the base's stored_SecondaryShortCuts result unchanged.
  /// </summary>
  [SpecialName]
  public TShortCutList get_SecondaryShortCuts() { return base.SecondaryShortCuts;
  } // get_SecondaryShortCuts
  [SpecialName]
  public void set_SecondaryShortCuts( [In] TShortCutList Value ) { base.SecondaryShortCuts = Value;
  } // set_SecondaryShortCuts
  public bool stored_SecondaryShortCuts() { return base.stored_SecondaryShortCuts();
  } // stored_SecondaryShortCuts
  [Browsable(true), DefaultValue((short)(-1))]
  public bool Visible {
    get { return base.Visible; }
    set { base.Visible = value; }
  }
  #region Event accessors methods
  [MethodImpl(MethodImplOptions.Synchronized)]
  public THintEvent get_OnHint() { THintEvent result=default(THintEvent); result = base.get_OnHint();
    return result; } // get_OnHint

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_OnHint(THintEvent Value) { base.set_OnHint(Value); } // set_OnHint

  public event THintEvent OnHint {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add { base.OnHint += value; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove { base.OnHint -= value; }
  } // OnHint

  [MethodImpl(MethodImplOptions.Synchronized)]
  public TNotifyEvent get_OnUpdate() { TNotifyEvent result=default(TNotifyEvent); result = base.get_OnUpdate();
    return result; } // get_OnUpdate

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_OnUpdate(TNotifyEvent Value) { base.set_OnUpdate(Value); } // set_OnUpdate

  public event TNotifyEvent OnUpdate {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add { base.OnUpdate += value; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove { base.OnUpdate -= value; }
  } // OnUpdate

  /// <summary>
  /// OnAccept and OnCancel forward to the base events, unlike TNextTab's OnFinish, which keeps its
  /// own single handler.
  /// </summary>
  [MethodImpl(MethodImplOptions.Synchronized)]
  public TNotifyEvent get_OnAccept() { TNotifyEvent result=default(TNotifyEvent); result = base.get_OnAccept();
    return result; } // get_OnAccept

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_OnAccept(TNotifyEvent Value) { base.set_OnAccept(Value); } // set_OnAccept

  public event TNotifyEvent OnAccept {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add { base.OnAccept += value; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove { base.OnAccept -= value; }
  } // OnAccept

  [MethodImpl(MethodImplOptions.Synchronized)]
  public TNotifyEvent get_OnCancel() { TNotifyEvent result=default(TNotifyEvent); result = base.get_OnCancel();
    return result; } // get_OnCancel

  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_OnCancel(TNotifyEvent Value) { base.set_OnCancel(Value); } // set_OnCancel

  public event TNotifyEvent OnCancel {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add { base.OnCancel += value; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove { base.OnCancel -= value; }
  } // OnCancel
  #endregion

/// <summary>
/// This runs the ExtActns unit's class constructor before TOpenPicture is first used.
/// </summary>
static TOpenPicture() { RuntimeHelpers.RunClassConstructor( typeof( Elrevia.Vcl.Units.ExtActns ).TypeHandle ); }
/// <summary>
/// The owner goes to the base. No fields of this class need setting.
/// </summary>
public TOpenPicture( global::System.ComponentModel.Component AOwner ) : base( AOwner ) {
  // No non-automatic fields to initialize
}

  #region Type descriptor
  /// <summary>
  /// The pattern matches NextTabFactory, but the parent is the common-dialog-action factory.
  /// </summary>
  [CLSCompliant( false ), ComVisible( false )]
  public class OpenPictureFactory : TCommonDialogAction.CommonDialogActionFactory {

    public static OpenPictureFactory Instance;

    public OpenPictureFactory() {
      FInstanceTypeHandle = typeof( TOpenPicture ).TypeHandle;
      FClassParent = TCommonDialogAction.CommonDialogActionFactory.Instance; }

    /// <summary>
    /// Instance is created first, then TOpenPicture's class constructor is run.
    /// </summary>
    static OpenPictureFactory() {
      Instance = new OpenPictureFactory();
      RuntimeHelpers.RunClassConstructor( typeof( TOpenPicture ).TypeHandle ); } // .cctor

    /// <summary>
    /// The new TOpenPicture is owned by AOwner and returned as object.
    /// </summary>
    public override object __n44d8890f883820620ec58307(global::System.ComponentModel.Component AOwner) {
      object result = default(object);
      result = new TOpenPicture( AOwner);
      return result; } // Create

  } // TOpenPicture.OpenPictureFactory
  #endregion

} // TOpenPicture

/// <summary>
/// The attributes name TCommonDialog as the referenced class and its factory as the alias, and
/// GetOriginalType returns that factory type.
/// </summary>
[Elrevia.Delphi.TClassRef(typeof(TCommonDialog))]
[Elrevia.Delphi.TAlias(typeof(TCommonDialog.CommonDialogFactory))]
public class TCommonDialogClass : TAliasTypeBase{
  public TCommonDialogClass() { }
public Type GetOriginalType() { Type result=default(Type); result = typeof(TCommonDialog.CommonDialogFactory);
  return result; } // GetOriginalType
} // TCommonDialogClass
} // Elrevia.Vcl
